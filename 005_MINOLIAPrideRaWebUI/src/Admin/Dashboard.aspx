<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Dashboard" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Dashboard</h2>
    <p>Signed in as <%= HttpUtility.HtmlEncode(MINOLIA.PrideRa.WebUI.WebSession.CurrentAdminUser == null ? "" : MINOLIA.PrideRa.WebUI.WebSession.CurrentAdminUser.UserName) %>.</p>
    <div class="list-group">
        <a class="list-group-item" href="Masters/Product/Products.aspx">Products</a>
        <a class="list-group-item" href="Sales/Sales.aspx">Sales</a>
        <a class="list-group-item" href="Newsletter/Newsletters.aspx">Newsletters</a>
        <a class="list-group-item" href="Settings/TableSettings.aspx">Tables</a>
    </div>
</asp:Content>
