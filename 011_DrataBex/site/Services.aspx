<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.Services" Title="My Services" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadServices" runat="server">
    <title>My Services</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Services</h1>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <p><asp:Label ID="lblDesc" runat="server" /></p>
                <asp:Label ID="lblAddressMessage" runat="server" CssClass="message" />
                <asp:Button ID="btnOrderTempService" runat="server" Text="Order a bin (temporary service)" OnClick="btnOrderTempService_Click" />
                <asp:CheckBox ID="chkShowClosed" runat="server" AutoPostBack="true" Text="Show closed" OnCheckedChanged="chkShowClosed_CheckedChanged" />
                <asp:GridView ID="gvSiteList" runat="server" AutoGenerateColumns="false" DataKeyNames="CM04_SITE" AllowPaging="true" PageSize="10" ShowHeader="false" CssClass="mGrid" GridLines="None"
                    OnRowDataBound="gvSiteList_RowDataBound" OnPageIndexChanging="gvSiteList_PageIndexChanging" OnRowCommand="gvSiteList_RowCommand">
                    <Columns>
                        <asp:BoundField DataField="SITEINFO" ItemStyle-CssClass="hidden" />
                        <asp:TemplateField>
                            <ItemTemplate>
                                <div id="SiteHeader" runat="server"><asp:Label ID="lblSiteInfo" runat="server" Text='<%# Eval("SITEINFO") %>' /></div>
                                <asp:Button ID="btnBinOrder" runat="server" Text="Order bin" CommandName="BinOrder" CommandArgument='<%# Eval("CM04_SITE") %>' Visible='<%# _onlineBinEnabled %>' />
                                <asp:GridView ID="gvServiceList" runat="server" AutoGenerateColumns="false" CssClass="mGrid" GridLines="None"
                                    RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers">
                                    <Columns>
                                        <asp:BoundField DataField="Service" HeaderText="Service" />
                                        <asp:BoundField DataField="Description" HeaderText="Description" />
                                        <asp:BoundField DataField="Size" HeaderText="Size" />
                                        <asp:BoundField DataField="Qty" HeaderText="Qty" />
                                        <asp:BoundField DataField="Schedule" HeaderText="Schedule" />
                                        <asp:BoundField DataField="Frequency" HeaderText="Frequency" />
                                        <asp:BoundField DataField="Last Activity Date" HeaderText="Last Activity" />
                                        <asp:BoundField DataField="End Date" HeaderText="End Date" DataFormatString="{0:d}" />
                                    </Columns>
                                </asp:GridView>
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
