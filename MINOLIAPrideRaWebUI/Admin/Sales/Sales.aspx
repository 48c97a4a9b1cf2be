<%@ Page Title="Sales" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Sales.Sales" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Orders</h2>
    <asp:GridView ID="grdOrders" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
        <Columns>
            <asp:BoundField DataField="CreatedDate" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:BoundField DataField="OrderNumber" HeaderText="Order" />
            <asp:BoundField DataField="InvoiceNo" HeaderText="Invoice" />
            <asp:BoundField DataField="FirstName" HeaderText="Customer" />
            <asp:BoundField DataField="Total" HeaderText="Total" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="OrderStatus" HeaderText="Status" />
            <asp:HyperLinkField Text="Invoice" DataNavigateUrlFields="UniqueID" DataNavigateUrlFormatString="~/Admin/POS/PrintInvoice.aspx?UniqueID={0}" Target="_blank" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lnkDeliveryOrder" runat="server" Text="Delivery order" CommandArgument='<%# Eval("UniqueID") %>' OnClick="lnkDeliveryOrder_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <h2>Quotations</h2>
    <asp:GridView ID="grdQuotations" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
        <Columns>
            <asp:BoundField DataField="CreatedDate" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:HyperLinkField DataTextField="QuotationsNumber" HeaderText="Quotation" DataNavigateUrlFields="UniqueID" DataNavigateUrlFormatString="~/Admin/Sales/Quotations/QuotationDetails.aspx?UniqueID={0}" />
            <asp:BoundField DataField="FirstName" HeaderText="Customer" />
            <asp:BoundField DataField="Total" HeaderText="Total" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="QuotationsStatus" HeaderText="Status" />
        </Columns>
    </asp:GridView>
</asp:Content>
