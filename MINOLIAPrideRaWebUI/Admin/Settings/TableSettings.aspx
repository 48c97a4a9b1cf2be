<%@ Page Title="Tables" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Settings.TableSettings" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Tables</h2>
    <div class="form-inline" style="margin-bottom: 10px;">
        <asp:TextBox ID="txtTableName" runat="server" CssClass="form-control" placeholder="Table name" />
        <asp:TextBox ID="txtTableCapacity" runat="server" CssClass="form-control" placeholder="Capacity" />
        <asp:Button ID="btnSaveTableSetting" runat="server" Text="Add table" CssClass="btn btn-primary" OnClick="btnSaveTableSetting_Click" />
    </div>
    <asp:GridView ID="gvTables" runat="server" AutoGenerateColumns="false" DataKeyNames="TableID" CssClass="table table-striped"
        OnRowEditing="gvTables_RowEditing" OnRowUpdating="gvTables_RowUpdating" OnRowCancelingEdit="gvTables_RowCancelingEdit" OnRowDeleting="gvTables_RowDeleting">
        <Columns>
            <asp:CommandField ShowEditButton="true" />
            <asp:TemplateField HeaderText="Table">
                <ItemTemplate><%# HttpUtility.HtmlEncode(Eval("TableName")) %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtNameEdit" runat="server" Text='<%# Eval("TableName") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Capacity">
                <ItemTemplate><%# Eval("TableCapacity") %></ItemTemplate>
                <EditItemTemplate><asp:TextBox ID="txtTableCapacityEdit" runat="server" Text='<%# Eval("TableCapacity") %>' /></EditItemTemplate>
            </asp:TemplateField>
            <asp:CommandField ShowDeleteButton="true" />
        </Columns>
    </asp:GridView>
    <div id="divConfirmDelete" class="modal fade" tabindex="-1">
        <div class="modal-dialog">
            <div class="modal-content">
                <div class="modal-body">Remove this table?</div>
                <div class="modal-footer">
                    <button type="button" class="btn btn-default" data-dismiss="modal">No</button>
                    <asp:Button ID="btnDeleteTable" runat="server" Text="Yes" CssClass="btn btn-danger" OnClick="btnDeleteTable_Click" />
                </div>
            </div>
        </div>
    </div>
    <script>
        function ConfirmDelete() { $('#divConfirmDelete').modal('show'); }
    </script>
</asp:Content>
