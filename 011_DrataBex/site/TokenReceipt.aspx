<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.TokenReceipt" %>
<!DOCTYPE html>
<html>
<head>
    <title>Card</title>
    <script type="text/javascript">
        var receiptKey = '<%= HttpUtility.JavaScriptStringEncode(ReceiptKey) %>';
        var receiptData = '<%= HttpUtility.JavaScriptStringEncode(ReceiptData) %>';
        if (receiptData != '' && window.opener) { window.opener.postMessage({ key: receiptKey, data: receiptData }, '*'); }
    </script>
</head>
<body>
<form id="form1" runat="server">
    <asp:Label ID="lblStatus" runat="server" />
    <asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
</form>
</body>
</html>
