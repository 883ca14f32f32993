<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.WorkOrders" Title="My Work Orders" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadServices" runat="server">
    <title>My Work Orders</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Work Orders</h1>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <p><asp:Label ID="lblDesc" runat="server" /></p>
                <asp:CheckBox ID="chkShowClosed" runat="server" AutoPostBack="true" Text="Show closed sites" />
                <asp:CheckBox ID="chkFinishedWorkOrders" runat="server" AutoPostBack="true" Text="Show finished work orders" OnCheckedChanged="chkFinishedWorkOrders_CheckedChanged" />
                <asp:Label ID="lblInvoicePeriod" runat="server" />
                <asp:GridView ID="gvSiteList" runat="server" AutoGenerateColumns="false" DataKeyNames="CM04_SITE" AllowPaging="true" PageSize="10" ShowHeader="false" CssClass="mGrid" GridLines="None"
                    OnDataBound="gvSiteList_DataBound" OnPageIndexChanging="gvSiteList_PageIndexChanging">
                    <Columns>
                        <asp:BoundField DataField="SITEINFO" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
