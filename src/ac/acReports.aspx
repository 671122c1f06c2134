<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acReports.aspx.cs" Inherits="ac_acReports" Title="Reports" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Reports</h1>
    <asp:ListBox ID="lbReports" runat="server" AutoPostBack="True" OnSelectedIndexChanged="lbReports_SelectedIndexChanged" Rows="7">
        <asp:ListItem Value="Workload_Snapshot" Text="Workload snapshot" />
        <asp:ListItem Value="Alarm_Statistics" Text="Alarm statistics" />
        <asp:ListItem Value="Delinquent_Accounts" Text="Delinquent accounts" />
        <asp:ListItem Value="Aging_Report" Text="Aging report" />
        <asp:ListItem Value="Escrow_Report" Text="Escrow report" />
        <asp:ListItem Value="Payment_Tally" Text="Payment tally" />
        <asp:ListItem Value="Top_Offenders" Text="Top offenders" />
    </asp:ListBox><br />
    From <c1:C1DateInput ID="c1dtFrom" runat="server" /> thru <c1:C1DateInput ID="c1dtThru" runat="server" /><br />
    <asp:DropDownList ID="cbOptions" runat="server">
        <asp:ListItem Value="GE" Text="at least" />
        <asp:ListItem Value="EQ" Text="exactly" />
    </asp:DropDownList>
    <c1:C1NumericInput ID="c1txtCnt" runat="server" /> alarms<br />
    <asp:Button ID="btnSubmit" runat="server" Text="Run report" OnClick="btnSubmit_Click" />
</asp:Content>
