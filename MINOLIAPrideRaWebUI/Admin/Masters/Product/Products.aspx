<%@ Page Title="Products" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" EnableEventValidation="false" Inherits="MINOLIA.PrideRa.WebUI.Admin.Masters.Product.Products" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Products</h2>
    <div class="form-inline" style="margin-bottom: 10px;">
        <asp:TextBox ID="txtSearch" runat="server" CssClass="form-control" placeholder="Search word" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" CssClass="btn btn-default" OnClick="btnSearch_Click" />
        <asp:Button ID="btnShowAll" runat="server" Text="Show all" CssClass="btn btn-default" OnClick="btnShowAll_Click" />
        <asp:Button ID="btnExport" runat="server" Text="Export to Excel" CssClass="btn btn-default" OnClick="btnExportToExcel" />
    </div>
    <asp:GridView ID="grdProducts" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" CssClass="table table-striped"
        OnPageIndexChanging="grdProducts_PageIndexChanging" OnRowDataBound="grdProducts_RowDataBound">
        <Columns>
            <asp:BoundField DataField="ProductName" HeaderText="Product" />
            <asp:TemplateField HeaderText="Category"><ItemTemplate><asp:Label ID="lblCategoryName" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Brand"><ItemTemplate><asp:Label ID="lblBrandName" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="Size"><ItemTemplate><asp:Label ID="lblSizeName" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="UnitPrice" HeaderText="Unit price" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="HappyHourPrice" HeaderText="Happy hour price" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="ActualStock" HeaderText="Stock" />
        </Columns>
    </asp:GridView>
    <h4>Update inventory from a spreadsheet</h4>
    <p>Columns: product name, size, brand, unit price, happy hour price, stock, reserve stock, low stock indication; the first row is a header.</p>
    <div class="form-inline">
        <asp:FileUpload ID="uplInventoryExcel" runat="server" accept=".xls,.xlsx" CssClass="form-control" />
        <asp:Button ID="btnUploadInventoryExcel" runat="server" Text="Upload" CssClass="btn btn-default" OnClick="btnUploadInventoryExcel_Click" />
    </div>
    <div id="divConfirmation" class="modal fade" tabindex="-1">
        <div class="modal-dialog modal-lg">
            <div class="modal-content">
                <div class="modal-header"><h4 class="modal-title">Review the inventory update</h4></div>
                <div class="modal-body">
                    <asp:Label ID="lblError" runat="server" CssClass="text-danger" Visible="false" />
                    <asp:GridView ID="gvInventory" runat="server" AutoGenerateColumns="false" CssClass="table" OnRowDataBound="gvInventory_RowDataBound">
                        <Columns>
                            <asp:TemplateField HeaderText="Product">
                                <ItemTemplate>
                                    <asp:HiddenField ID="hdnProductID" runat="server" Value='<%# Eval("UniqueID") %>' />
                                    <%# HttpUtility.HtmlEncode(Eval("ProductName")) %>
                                </ItemTemplate>
                            </asp:TemplateField>
                            <asp:TemplateField HeaderText="Size"><ItemTemplate><asp:Label ID="lblProductSize" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Brand"><ItemTemplate><asp:Label ID="lblProductBrand" runat="server" /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Unit price"><ItemTemplate><asp:TextBox ID="txtUnitPrice" runat="server" Width="80" Text='<%# Eval("UnitPrice") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Happy hour price"><ItemTemplate><asp:TextBox ID="txtHappyHourPrice" runat="server" Width="80" Text='<%# Eval("HappyHourPrice") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Stock"><ItemTemplate><asp:TextBox ID="txtActualStock" runat="server" Width="60" Text='<%# Eval("ActualStock") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Reserve"><ItemTemplate><asp:TextBox ID="txtReserveStock" runat="server" Width="60" Text='<%# Eval("ReserveStock") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Low stock"><ItemTemplate><asp:TextBox ID="txtLowStockIndication" runat="server" Width="60" Text='<%# Eval("LowStockIndication") %>' /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </div>
                <div class="modal-footer">
                    <button type="button" class="btn btn-default" data-dismiss="modal">Cancel</button>
                    <asp:Button ID="btnConfirmUpdate" runat="server" Text="Confirm" CssClass="btn btn-primary" OnClick="btnConfirmUpdate_Click" />
                </div>
            </div>
        </div>
    </div>
    <script>
        function OpenConfirmation() { $('#divConfirmation').modal('show'); }
    </script>
</asp:Content>
