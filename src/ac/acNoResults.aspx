<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" Src="ac_acNoResults.aspx.cs" Inherits="ac_acNoResults" Title="No results" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1><asp:Label ID="lblMessage" runat="server" /></h1>
    <a href="acSearch.aspx">Search again</a>
</asp:Content>
