<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acDefaultMain2.aspx.cs" Inherits="ac_acDefaultMain2" Title="Home" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Alarm Company <asp:Label ID="lblAccount" runat="server" /></h1>
    <p><asp:Label ID="lblNameAddress" runat="server" /></p>
    <table>
        <tr><td>Linked accounts</td><td><asp:Label ID="lblAccounts" runat="server" /></td></tr>
        <tr><td>False alarms</td><td><asp:Label ID="lblARFAs" runat="server" /></td></tr>
        <tr><td>AR outstanding</td><td><asp:Label ID="lblAROutstanding" runat="server" /></td></tr>
        <tr><td>Amount owed</td><td><asp:Label ID="lblOwed" runat="server" /></td></tr>
    </table>
</asp:Content>
