<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acEditARAccount.aspx.cs" Inherits="ac_acEditARAccount" Title="Edit account" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Account <asp:Label ID="lblAlarmNo" runat="server" /></h1>
    Status: <asp:Label ID="lblCurrentStatus" runat="server" />
    <asp:Label ID="lblMessageWhenDone" runat="server" ForeColor="Green" />
    <cc1:TabContainer ID="TabContainer1" runat="server">
        <cc1:TabPanel ID="TabPanel1" runat="server" HeaderText="Account">
        Location type <asp:TextBox ID="txtLocationType" runat="server" /><br />
        Last name <asp:TextBox ID="txtLastName" runat="server" /><br />
        First name <asp:TextBox ID="txtFirstName" runat="server" /><br />
        Street # <asp:TextBox ID="txtStrNum" runat="server" /><br />
        Street <asp:TextBox ID="txtStreet" runat="server" /><br />
        Suite <asp:TextBox ID="txtSuite" runat="server" /><br />
        City <asp:TextBox ID="txtCity" runat="server" /><br />
        State <asp:TextBox ID="txtState" runat="server" /><br />
        Zip <asp:TextBox ID="txtZip" runat="server" /><br />
        eMail <asp:TextBox ID="txtEmail" runat="server" /><br />
        Phone 1 <asp:TextBox ID="txtPhone1" runat="server" /><br />
        Phone 2 <asp:TextBox ID="txtPhone2" runat="server" /><br />
        Comments <asp:TextBox ID="txtComments" runat="server" /><br />
        Monitored by <asp:TextBox ID="txtMonitoredBy" runat="server" /> <asp:TextBox ID="txtMonitoredByName" runat="server" ReadOnly="True" /><br />
        Sold by <asp:TextBox ID="txtSoldBy" runat="server" /> <asp:TextBox ID="txtSoldByName" runat="server" ReadOnly="True" /><br />
        Serviced by <asp:TextBox ID="txtServicedBy" runat="server" /> <asp:TextBox ID="txtServicedByName" runat="server" ReadOnly="True" /><br />
        Installed by <asp:TextBox ID="txtInstalledBy" runat="server" /> <asp:TextBox ID="txtInstalledByName" runat="server" ReadOnly="True" /><br />
        </cc1:TabPanel>
        <cc1:TabPanel ID="TabPanel2" runat="server" HeaderText="Responsible party">
        <asp:Label ID="lblRPPersonID" runat="server" Visible="False" />
        Last name <asp:TextBox ID="txtRPLastName" runat="server" /><br />
        First name <asp:TextBox ID="txtRPFirstName" runat="server" /><br />
        Street # <asp:TextBox ID="txtRPStrNum" runat="server" /><br />
        Street <asp:TextBox ID="txtRPStreet" runat="server" /><br />
        Suite <asp:TextBox ID="txtRPSuite" runat="server" /><br />
        City <asp:TextBox ID="txtRPCity" runat="server" /><br />
        State <asp:TextBox ID="txtRPState" runat="server" /><br />
        Zip <asp:TextBox ID="txtRPZip" runat="server" /><br />
        eMail <asp:TextBox ID="txtRPEmail" runat="server" /><br />
        Phone 1 <asp:TextBox ID="txtRPPhone1" runat="server" /><br />
        Phone 2 <asp:TextBox ID="txtRPPhone2" runat="server" /><br />
        Phone 3 <asp:TextBox ID="txtRPPhone3" runat="server" /><br />
        Phone 4 <asp:TextBox ID="txtRPPhone4" runat="server" /><br />
        </cc1:TabPanel>
        <cc1:TabPanel ID="TabPanel3" runat="server" HeaderText="Contact 1">
        <asp:Label ID="lblC1PersonID" runat="server" Visible="False" />
        Last name <asp:TextBox ID="txtC1LastName" runat="server" /><br />
        First name <asp:TextBox ID="txtC1FirstName" runat="server" /><br />
        Street # <asp:TextBox ID="txtC1StrNum" runat="server" /><br />
        Street <asp:TextBox ID="txtC1Street" runat="server" /><br />
        Suite <asp:TextBox ID="txtC1Suite" runat="server" /><br />
        City <asp:TextBox ID="txtC1City" runat="server" /><br />
        State <asp:TextBox ID="txtC1State" runat="server" /><br />
        Zip <asp:TextBox ID="txtC1Zip" runat="server" /><br />
        eMail <asp:TextBox ID="txtC1Email" runat="server" /><br />
        Phone 1 <asp:TextBox ID="txtC1Phone1" runat="server" /><br />
        Phone 2 <asp:TextBox ID="txtC1Phone2" runat="server" /><br />
        Phone 3 <asp:TextBox ID="txtC1Phone3" runat="server" /><br />
        Phone 4 <asp:TextBox ID="txtC1Phone4" runat="server" /><br />
        </cc1:TabPanel>
        <cc1:TabPanel ID="TabPanel4" runat="server" HeaderText="Contact 2">
        <asp:Label ID="lblC2PersonID" runat="server" Visible="False" />
        Last name <asp:TextBox ID="txtC2LastName" runat="server" /><br />
        First name <asp:TextBox ID="txtC2FirstName" runat="server" /><br />
        Street # <asp:TextBox ID="txtC2StrNum" runat="server" /><br />
        Street <asp:TextBox ID="txtC2Street" runat="server" /><br />
        Suite <asp:TextBox ID="txtC2Suite" runat="server" /><br />
        City <asp:TextBox ID="txtC2City" runat="server" /><br />
        State <asp:TextBox ID="txtC2State" runat="server" /><br />
        Zip <asp:TextBox ID="txtC2Zip" runat="server" /><br />
        eMail <asp:TextBox ID="txtC2Email" runat="server" /><br />
        Phone 1 <asp:TextBox ID="txtC2Phone1" runat="server" /><br />
        Phone 2 <asp:TextBox ID="txtC2Phone2" runat="server" /><br />
        Phone 3 <asp:TextBox ID="txtC2Phone3" runat="server" /><br />
        Phone 4 <asp:TextBox ID="txtC2Phone4" runat="server" /><br />
        </cc1:TabPanel>
    </cc1:TabContainer>
    <asp:CheckBox ID="ckCloseAccount" runat="server" Text="Close this account" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
</asp:Content>
