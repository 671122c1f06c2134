<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="ac_Default" Title="Sign in" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Alarm Company Sign-in</h1>
    Account #: <asp:TextBox ID="txtAccount" runat="server" /><br />
    Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Sign in" OnClick="btnSubmit_Click" />
    <asp:Label ID="lblFailed" runat="server" ForeColor="Red" />
</asp:Content>
