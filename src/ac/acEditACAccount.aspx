<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acEditACAccount.aspx.cs" Inherits="ac_acEditACAccount" Title="Edit company" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Alarm Company <asp:Label ID="lblACNo" runat="server" /></h1>
    Company name <asp:TextBox ID="txtCompanyName" runat="server" /><br />
    Street # <asp:TextBox ID="txtStrNum" runat="server" /><br />
    Street <asp:TextBox ID="txtStreet" runat="server" /><br />
    Suite <asp:TextBox ID="txtSuite" runat="server" /><br />
    City <asp:TextBox ID="txtCity" runat="server" /><br />
    State <asp:TextBox ID="txtState" runat="server" /><br />
    Zip <asp:TextBox ID="txtZip" runat="server" /><br />
    eMail <asp:TextBox ID="txtEmail" runat="server" /><br />
    Phone 1 <asp:TextBox ID="txtPhone1" runat="server" /><br />
    Phone 2 <asp:TextBox ID="txtPhone2" runat="server" /><br />
    <h3>Responsible party</h3>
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
    <h3>Contact 1</h3>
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
    <h3>Contact 2</h3>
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
    <asp:Button ID="btnSubmit" runat="server" Text="Save" OnClick="btnSubmit_Click" />
    <asp:Label ID="lblDone" runat="server" />
</asp:Content>
