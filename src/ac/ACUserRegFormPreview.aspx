<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="RegFormPreview.aspx.cs" Inherits="RegForm_RegFormPreview" Title="Registration form" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <c1:C1Window ID="c1rpt" runat="server" />
</asp:Content>
