<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.Announcements" Title="Announcements" %>
<!DOCTYPE html>
<html>
<head id="HeadMyTickets" runat="server">
    <title>Announcements</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="Panel1" runat="server" />
</form>
</body>
</html>
