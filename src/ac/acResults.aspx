<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acResults.aspx.cs" Inherits="ac_acResults" Title="Results" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <asp:HyperLink ID="csvFile" runat="server" />
    <c1:C1Window ID="c1rpt" runat="server" />
</asp:Content>
