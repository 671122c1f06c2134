<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" CodeFile="acOnline3.aspx.cs" Inherits="ac_acOnline3" Title="Receipt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <h1>Payment Receipt</h1>
    <h1>Alarm Company <asp:Label ID="lblAccount" runat="server" /></h1>
    <p><asp:Label ID="lblNameAddress" runat="server" /></p>
    Amount owed: <asp:Label ID="lblOwed" runat="server" /><br />
    False alarms: <asp:Label ID="lblFAs" runat="server" /><br />
    Reference number: <asp:Label ID="lblReferenceNumber" runat="server" /><br />
    Invoices paid: <asp:Label ID="lblInvoicesPaid" runat="server" /><br />
    Total paid: <asp:Label ID="lblTotalPaid" runat="server" /><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Done" OnClick="btnSubmit_Click" />
</asp:Content>
