<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="privacy.aspx.cs" Inherits="privacy" Title="Privacy" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Privacy Statement</h1>
    <p>The information you enter on this site is used only to administer the alarm program: alarm company and
    alarm user accounts, false alarm responses, invoices and payments. It is not sold or shared outside the program.
    Card numbers entered for online payments are passed to the payment processor and are not stored here.</p>
</asp:Content>
