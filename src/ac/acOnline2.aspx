<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" Src="ac_acOnline2.aspx.cs" Inherits="ac_acOnline2" Title="Pay online" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <asp:UpdatePanel ID="updateAll" runat="server"><ContentTemplate>
    <asp:Panel ID="Panel1" runat="server">
    <h1>Alarm Company <asp:Label ID="lblAccount" runat="server" /></h1>
    <p><asp:Label ID="lblNameAddress" runat="server" /></p>
    Amount owed: <asp:Label ID="lblOwed" runat="server" /><br />
        <asp:Label ID="Label2" runat="server" Text="Invoices: " /><asp:Label ID="lblInvoicesPaid" runat="server" /><br />
        <asp:Label ID="Label3" runat="server" Text="Total: " /><asp:Label ID="lblTotalPaid" runat="server" /><br />
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <asp:Label ID="Label1" runat="server" Text="Cards accepted: " /><asp:Label ID="lblAllowed" runat="server" /><br />
        Card #: <asp:TextBox ID="c1txtCCNumber" runat="server" />
        <cc1:MaskedEditExtender ID="CCMask" runat="server" TargetControlID="c1txtCCNumber" /><br />
        <asp:Label ID="lblCVV" runat="server" Text="CVV: " /><asp:TextBox ID="txtCVV" runat="server" />
        <cc1:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtCVV" />
        <asp:HyperLink ID="lblCVV2" runat="server" Text="What is this?" /><br />
        Expires: <asp:DropDownList ID="cbMonth" runat="server" /> <asp:DropDownList ID="cbYear" runat="server" /><br />
        Last name: <asp:TextBox ID="txtCCLastName" runat="server" /><br />
        First name: <asp:TextBox ID="txtCCFirstName" runat="server" /><br />
        Address: <asp:TextBox ID="txtCCAddress" runat="server" /><br />
        City: <asp:TextBox ID="txtCCCity" runat="server" /><br />
        State: <asp:TextBox ID="txtCCState" runat="server" /><br />
        Zip: <asp:TextBox ID="c1txtZip" runat="server" /><br />
        <asp:Button ID="btnSubmit" runat="server" Text="Pay now" OnClick="btnSubmit_Click" />
        <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    </asp:Panel>
    <cc1:RoundedCornersExtender ID="Panel2_RoundedCornersExtender" runat="server" TargetControlID="Panel2" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="updateAll"><ProgressTemplate>Processing...</ProgressTemplate></asp:UpdateProgress>
</asp:Content>
