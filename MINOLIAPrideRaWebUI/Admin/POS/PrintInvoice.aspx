<%@ Page Language="C#" AutoEventWireup="true" Inherits="MINOLIA.PrideRa.WebUI.Admin.POS.PrintInvoice" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Print invoice</title>
    <script>
        // Prints the invoice in the frame once it has loaded.
        function PrintPage() {
            var frame = document.getElementById('framePDF');
            frame.onload = function () { frame.contentWindow.focus(); frame.contentWindow.print(); };
        }
    </script>
</head>
<body style="margin: 0;">
    <form id="form1" runat="server">
        <iframe id="framePDF" runat="server" style="border: 0; width: 100%; height: 100vh;"></iframe>
    </form>
</body>
</html>
