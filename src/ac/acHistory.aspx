<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acHistory.aspx.cs" Inherits="ac_acHistory" Title="Company history" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <c1:C1Window ID="c1rpt" runat="server" />
</asp:Content>
