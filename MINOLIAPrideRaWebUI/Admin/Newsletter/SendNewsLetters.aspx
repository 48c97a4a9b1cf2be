<%@ Page Title="Send newsletter" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Newsletter.SendNewsletters" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Send newsletter</h2>
    <div class="radio"><asp:RadioButton ID="radioAll" runat="server" GroupName="SendTo" Text="Send to all subscribers" Checked="true" /></div>
    <div class="radio"><asp:RadioButton ID="radioSelected" runat="server" GroupName="SendTo" Text="Send to the subscribers ticked below" /></div>
    <asp:GridView ID="grdCustomers" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chkSelect" runat="server" />
                    <asp:HiddenField ID="hdUserAccountID" runat="server" Value='<%# Eval("UniqueID") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="FirstName" HeaderText="First name" />
            <asp:BoundField DataField="LastName" HeaderText="Last name" />
            <asp:BoundField DataField="Email" HeaderText="E-mail" />
            <asp:BoundField DataField="CreatedDate" HeaderText="Registered" DataFormatString="{0:dd/MM/yyyy}" />
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnProceed" runat="server" Text="Send" CssClass="btn btn-primary" OnClick="btnProceed_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" CssClass="btn btn-default" OnClick="btnCancel_Click" />
</asp:Content>
