<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Dashboard" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Dashboard</h2>
    <p>Signed in as <%= HttpUtility.HtmlEncode(MINOLIA.PrideRa.WebUI.WebSession.CurrentAdminUser == null ? "" : MINOLIA.PrideRa.WebUI.WebSession.CurrentAdminUser.UserName) %>.</p>
</asp:Content>
