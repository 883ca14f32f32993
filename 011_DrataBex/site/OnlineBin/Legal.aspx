<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.Legal" %>
<!DOCTYPE html>
<html>
<head>
    <title>Terms Of Use</title>
</head>
<body>
    <div id="txtLegal" runat="server"></div>
</body>
</html>
