<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.DisposalTickets" Title="My Disposal Tickets" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadMyTickets" runat="server">
    <title>My Disposal Tickets</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Disposal Tickets</h1>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:CheckBox ID="chkShowAllTickets" runat="server" AutoPostBack="true" Text="Show billed tickets" OnCheckedChanged="chkShowAllTickets_CheckedChanged" />
                <asp:Label ID="lblTicketPeriod" runat="server" />
                <asp:GridView ID="gvDisposalTicketList" runat="server" AutoGenerateColumns="false" CssClass="mGrid" GridLines="None"
                    RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers">
                    <Columns>
                        <asp:TemplateField HeaderText="Ticket #"><ItemTemplate><a href='Handlers/DisposalTicket.ashx?disposalFacility=<%# HttpUtility.UrlEncode(Eval("disposalFacility").ToString()) %>&amp;ticketNumber=<%# HttpUtility.UrlEncode(Eval("Ticket Number").ToString()) %>' target="_blank"><%# HttpUtility.HtmlEncode(Eval("Ticket Number")) %></a></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="Facility" HeaderText="Facility" />
                        <asp:BoundField DataField="Date" HeaderText="Date" DataFormatString="{0:d}" />
                        <asp:BoundField DataField="Material" HeaderText="Material" />
                        <asp:BoundField DataField="Qty" HeaderText="Qty" />
                        <asp:BoundField DataField="Rate" HeaderText="Rate" />
                        <asp:BoundField DataField="Amount" HeaderText="Amount" DataFormatString="{0:C2}" />
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
