<%@ Page Title="Quotation" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Sales.Quotations.QuotationDetails" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Quotation</h2>
    <asp:HiddenField ID="hdQuotationDetailsID" runat="server" />
    <asp:HiddenField ID="hdQuotationID" runat="server" />
    <asp:GridView ID="grdQuotationDetails" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
        <Columns>
            <asp:BoundField DataField="ProductName" HeaderText="Product" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="UnitPrice" HeaderText="Unit price" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="OrderPrice" HeaderText="Quoted price" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="Amount" HeaderText="Amount" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="Remarks" HeaderText="Remarks" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lnkEditOrder" runat="server" Text="Edit" CommandArgument='<%# Eval("UniqueID") %>' OnClick="lnkEditOrder_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnDownLoadQuotation" runat="server" Text="Download quotation" CssClass="btn btn-primary" OnClick="btnDownLoadQuotation_Click" />
    <asp:HyperLink ID="lnkViewQuotation" runat="server" Text="View quotation" CssClass="btn btn-default" Target="_blank" />
    <asp:HyperLink ID="lnkBackToSales" runat="server" Text="Back to sales" NavigateUrl="~/Admin/Sales/Sales.aspx" CssClass="btn btn-default" />
    <div id="divReviseItem" class="modal fade" tabindex="-1">
        <div class="modal-dialog">
            <div class="modal-content">
                <div class="modal-header"><h4 class="modal-title">Revise the item</h4></div>
                <div class="modal-body">
                    <asp:Label ID="lblEditError" runat="server" CssClass="text-danger" />
                    <p>Current price: <asp:Label ID="lblProductUnitPrice" runat="server" /></p>
                    <div class="form-group"><label>New price</label><asp:TextBox ID="txtQuotationPrice" runat="server" CssClass="form-control" /></div>
                    <div class="form-group"><label>Remarks</label><asp:TextBox ID="txtRemarks" runat="server" CssClass="form-control" TextMode="MultiLine" /></div>
                </div>
                <div class="modal-footer">
                    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CssClass="btn btn-default" OnClick="btnCancel_Click" />
                    <asp:Button ID="btnSave" runat="server" Text="Save" CssClass="btn btn-primary" OnClick="btnSave_Click" />
                </div>
            </div>
        </div>
    </div>
</asp:Content>
