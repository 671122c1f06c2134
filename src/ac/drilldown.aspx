<%@ Page Language="C#" AutoEventWireup="true" CodeFile="drilldown.aspx.cs" Inherits="ac_Drilldown" %>
