<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" Src="ac_acReset.aspx.cs" Inherits="ac_acReset" Title="Change password" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Change Password</h1>
    <asp:Label ID="lblFailed" runat="server" />
    Account #: <asp:TextBox ID="txtAccount" runat="server" /><br />
    Current password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
    New password: <asp:TextBox ID="txtNewPassword" runat="server" TextMode="Password" /><br />
    <cc1:PasswordStrength ID="txtNewPassword_PasswordStrength" runat="server" TargetControlID="txtNewPassword" />
    Repeat new password: <asp:TextBox ID="txtNewPassword2" runat="server" TextMode="Password" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Change password" OnClick="btnSubmit_Click" />
    <asp:Label ID="lblNote" runat="server" />
</asp:Content>
