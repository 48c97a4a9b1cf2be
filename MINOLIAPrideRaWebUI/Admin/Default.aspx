<%@ Page Language="C#" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>MINOLIA PrideRa - Sign in</title>
    <link rel="stylesheet" href="/node_modules/bootstrap/dist/css/bootstrap.min.css" />
</head>
<body>
    <form id="form1" runat="server" class="container" style="max-width: 360px; margin-top: 80px;">
        <h3>MINOLIA PrideRa</h3>
        <div class="form-group">
            <asp:Label runat="server" AssociatedControlID="txtUserName" Text="User name" />
            <asp:TextBox ID="txtUserName" runat="server" CssClass="form-control" />
        </div>
        <div class="form-group">
            <asp:Label runat="server" AssociatedControlID="txtPassword" Text="Password" />
            <asp:TextBox ID="txtPassword" runat="server" CssClass="form-control" TextMode="Password" />
        </div>
        <asp:Label ID="lblError" runat="server" CssClass="text-danger" Visible="false" />
        <asp:Button ID="btnSignIn" runat="server" Text="Sign in" CssClass="btn btn-primary" OnClick="btnSignIn_Click" />
    </form>
</body>
</html>
