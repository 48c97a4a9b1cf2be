<%@ Page Title="Newsletters" Language="C#" MasterPageFile="~/PrideRa.Master" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Newsletter.Newsletters" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Newsletters</h2>
    <asp:GridView ID="grdNewsLetters" runat="server" AutoGenerateColumns="false" CssClass="table table-striped">
        <Columns>
            <asp:HyperLinkField DataTextField="EmailSubject" HeaderText="Subject" DataNavigateUrlFields="UniqueID" DataNavigateUrlFormatString="SendNewsLetters.aspx?UniqueID={0}" />
            <asp:CheckBoxField DataField="IsNewsLetterSent" HeaderText="Sent" />
        </Columns>
    </asp:GridView>
</asp:Content>
