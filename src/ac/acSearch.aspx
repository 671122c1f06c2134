<%@ Page Language="C#" MasterPageFile="~/ac/MasterPage.master" AutoEventWireup="true" 
    CodeFile="acSearch.aspx.cs" Inherits="ac_acSearch" Title="Search" %>

<%@ Reference VirtualPath="~/ac/acDefaultMain2.aspx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" Runat="Server">
    <!--  Start - inside content area  -->
    <div style="width:320px; float:left">
        <h1>Company Lookup</h1>
        <h3>Search by:</h3>
        <fieldset id="contactdetails">
            <ol>
                <li>
                    <asp:RadioButton ID="opname" runat="server" OnCheckedChanged="ckRadioButton" 
                        Text="record number" AutoPostBack="True" Checked="True" 
                        GroupName="GSearch" />
                    <asp:RadioButton ID="opaddress" runat="server" OnCheckedChanged="ckRadioButton"
                        Text="company name" AutoPostBack="True" Checked="False" 
                        GroupName="GSearch" />
                    <asp:RadioButton ID="opaccount" runat="server" OnCheckedChanged="ckRadioButton" 
                        Text="account number" AutoPostBack="True" GroupName="GSearch" />
                    <asp:RadioButton ID="opHistory" runat="server" OnCheckedChanged="ckRadioButton" 
                        Text="AR history"  AutoPostBack="True" GroupName="GSearch" />
                    <asp:RadioButton ID="opAREditOrClose" runat="server" OnCheckedChanged="ckRadioButton" 
                        Text="account edit or close"  AutoPostBack="True" GroupName="GSearch" />
                    <asp:RadioButton ID="opstatus" runat="server" OnCheckedChanged="ckRadioButton"
                        Text="account status" AutoPostBack="True" Checked="False" 
                        GroupName="GSearch" />
                    <asp:RadioButton ID="oplocation" runat="server" OnCheckedChanged="ckRadioButton"
                        Text="license type" AutoPostBack="True" Checked="False" 
                        GroupName="GSearch" />
                </li>
                <li>
                    <asp:Panel ID="Panel1" runat="server" GroupingText="Click magnifying glass to search records">
                        <table>
                            <asp:TextBox ID="txtSearch" runat="server" ValidationGroup="vgsearch" 
                                BackColor="White" ForeColor="#990000" Font-Bold="True" Font-Size="12pt" 
                                style="float:left; margin-left:5px;" ToolTip="Click magnifying glass to search records"></asp:TextBox>
                            <asp:Button id="btnSubmit" runat="server" CssClass="submit" 
                                OnClick="btnSubmit_Click" CommandName="Query" ValidationGroup="vgsearch" 
                                BorderStyle="None" Width="30px" />
                            <asp:DropDownList ID="cbValues" runat="server" AutoPostBack="True" 
                                onselectedindexchanged="cbValues_SelectedIndexChanged">
                            </asp:DropDownList>
                        </table>
                    </asp:Panel>
                </li>
            </ol>
        </fieldset>
        <br />
        <asp:Panel ID="Panel2" runat="Server" GroupingText="Search (by* letters) for:">
            By record number, a full or partial AC Number belonging to the 
        company<br />
    By company name, a full or partial Company Name<br />
    By account number, a full or partial account built configured at the local 
        level<br />
    By AR history, a full Account Number<br />
    By account edit or close, the current account number<br />
    By account status, not-activated, active, inactive, closed, suspended, or shelved<br />
    By translation of any location type accepted, Residential, Business, or 
        Vehicle -- only registrars can use vehicle -- <br />
    * or, wildcard entry is optional.
        </asp:Panel>
    </div>
        <!--  End - inside content area  -->

</asp:Content>
