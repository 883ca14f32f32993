<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.MyTickets" Title="My Tickets" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadMyTickets" runat="server">
    <title>My Tickets</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Tickets</h1>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" Text="Show billed tickets" OnCheckedChanged="CheckBox1_CheckedChanged" />
                <asp:Label ID="lblInvoicePeriod" runat="server" />
                <asp:GridView ID="gvTicketList" runat="server" AutoGenerateColumns="false" DataKeyNames="ticketID" OnDataBound="gvTicketList_DataBound" CssClass="mGrid" GridLines="None"
                    RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers">
                    <Columns>
                        <asp:BoundField DataField="ticketNumber" HeaderText="Ticket #" />
                        <asp:BoundField DataField="facility" HeaderText="Facility" />
                        <asp:BoundField DataField="ticketDate" HeaderText="Date" DataFormatString="{0:d}" />
                        <asp:BoundField DataField="vehicle" HeaderText="Vehicle" />
                        <asp:BoundField DataField="materialSubtotal" HeaderText="Material" DataFormatString="{0:C2}" />
                        <asp:BoundField DataField="materialTaxtotal" HeaderText="Material Tax" DataFormatString="{0:C2}" />
                        <asp:BoundField DataField="miscSubtotal" HeaderText="Misc." DataFormatString="{0:C2}" />
                        <asp:BoundField DataField="miscTaxtotal" HeaderText="Misc. Tax" DataFormatString="{0:C2}" />
                        <asp:BoundField DataField="ticketTotal" HeaderText="Total" DataFormatString="{0:C2}" />
                        <asp:TemplateField HeaderText="Unbilled"><ItemTemplate><asp:CheckBox ID="chkUnbilled" runat="server" Enabled="false" Checked='<%# Convert.ToBoolean(Eval("unbilled")) %>' /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="PDF"><ItemTemplate><asp:Image ID="imgTicket" runat="server" ImageUrl="~/_images/pdf.png" AlternateText="PDF" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Attachments"><ItemTemplate><a runat="server" visible='<%# Convert.ToBoolean(Eval("hasAttachments")) %>' href='<%# "Handlers/TicketAttachments.ashx?ticketId=" + Eval("ticketID") + "&ticketNumber=" + HttpUtility.UrlEncode(Eval("ticketNumber").ToString()) + "&disposalFacility=" + HttpUtility.UrlEncode(Eval("facility").ToString()) %>' target="_blank">Attachments</a></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
