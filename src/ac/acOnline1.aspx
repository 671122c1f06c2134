<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acOnline1.aspx.cs" Inherits="ac_acOnline1" Title="Pay online" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Alarm Company <asp:Label ID="lblAccount" runat="server" /></h1>
    <p><asp:Label ID="lblNameAddress" runat="server" /></p>
    Amount owed: <asp:Label ID="lblOwed" runat="server" /><br />
    <asp:GridView ID="grdOwed" runat="server" AutoGenerateColumns="False">
        <Columns>
            <asp:TemplateField HeaderText="Pay"><ItemTemplate><asp:CheckBox ID="ckPayNow" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="InvoiceNo" HeaderText="Invoice" />
            <asp:BoundField DataField="LetterType" HeaderText="For" />
            <asp:BoundField DataField="tOwed" HeaderText="Owed" />
            <asp:BoundField DataField="Charge" HeaderText="Charge" DataFormatString="{0:C}" />
            <asp:BoundField DataField="ActionDate" HeaderText="Date" DataFormatString="{0:d}" />
        </Columns>
    </asp:GridView>
    <asp:Label ID="lblNote" runat="server" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Continue" OnClick="btnSubmit_Click" />
</asp:Content>
