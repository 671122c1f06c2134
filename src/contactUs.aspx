<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" Src="contactUs.aspx.cs" Inherits="contactUs" Title="Contact us" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Contact Us</h1>
    <asp:Panel ID="Panel1" runat="server">
        Name: <asp:TextBox ID="txtName" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="Name is required">*</asp:RequiredFieldValidator><br />
        Address: <asp:TextBox ID="txtAddress" runat="server" /><br />
        Phone: <asp:TextBox ID="txtPhoneNo" runat="server" /><br />
        eMail: <asp:TextBox ID="txtEmail" runat="server" />
        <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ErrorMessage="eMail address is not valid" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*">*</asp:RegularExpressionValidator>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtEmail" ErrorMessage="eMail address is required">*</asp:RequiredFieldValidator><br />
        Comments: <asp:TextBox ID="txtComments" runat="server" TextMode="MultiLine" /><br />
        <asp:Button ID="btnSubmit" runat="server" Text="Send" OnClick="btnSubmit_Click" />
    </asp:Panel>
    <cc1:RoundedCornersExtender ID="Panel1_RoundedCornersExtender" runat="server" TargetControlID="Panel1" />
    <asp:Panel ID="Panel2" runat="server">
        <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
        <asp:Label ID="lblComment" runat="server" />
    </asp:Panel>
</asp:Content>
