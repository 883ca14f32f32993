<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.BillAndPayments" Title="My Invoices" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadBillPayment" runat="server">
    <title>My Invoices</title>
    <link href="_css/portal.css" rel="stylesheet" type="text/css" />
    <script src="_js/portal.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>My Invoices</h1>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <table class="mGrid" id="aging">
            <tr class="col_headers">
                <th><asp:Label ID="lblAgingBucket1" runat="server" /></th><th><asp:Label ID="lblAgingBucket2" runat="server" /></th>
                <th><asp:Label ID="lblAgingBucket3" runat="server" /></th><th><asp:Label ID="lblAgingBucket4" runat="server" /></th>
                <th><asp:Label ID="lblAgingBucket5" runat="server" /></th><th>Total</th><th>Credit</th>
            </tr>
            <tr>
                <td><asp:Label ID="lbl30" runat="server" /></td><td><asp:Label ID="lbl60" runat="server" /></td>
                <td><asp:Label ID="lbl90" runat="server" /></td><td><asp:Label ID="lbl120" runat="server" /></td>
                <td><asp:Label ID="lblOver120" runat="server" /></td><td><asp:Label ID="lblTotal" runat="server" /></td>
                <td><asp:Label ID="lblCredit" runat="server" /></td>
            </tr>
        </table>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:CheckBox ID="CheckBox1" runat="server" AutoPostBack="true" Text="Show paid invoices" OnCheckedChanged="CheckBox1_CheckedChanged" />
                <asp:Label ID="lblInvoicePeriod" runat="server" />
                <p><asp:Label ID="lblLastPayment" runat="server" /></p>
                <asp:GridView ID="gvInvoiceList" runat="server" AutoGenerateColumns="false" DataKeyNames="dm01_invc" CssClass="mGrid" GridLines="None"
                    RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers">
                    <Columns>
                        <asp:BoundField DataField="dm01_invc" HeaderText="Invoice #" />
                        <asp:BoundField DataField="dm01_date" HeaderText="Date" DataFormatString="{0:d}" />
                        <asp:BoundField DataField="invamnt" HeaderText="Invoice Amount" DataFormatString="{0:C2}" />
                        <asp:BoundField DataField="paymts" HeaderText="Payments" DataFormatString="{0:C2}" />
                        <asp:TemplateField><ItemTemplate><asp:Image ID="imgPayment" runat="server" ImageUrl="~/_images/pdf.png" AlternateText="Payments" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="adjmts" HeaderText="Adjustments" DataFormatString="{0:C2}" />
                        <asp:TemplateField><ItemTemplate><asp:Image ID="imgAdjustment" runat="server" ImageUrl="~/_images/pdf.png" AlternateText="Adjustments" /></ItemTemplate></asp:TemplateField>
                        <asp:BoundField DataField="dm01_amnt" HeaderText="Balance" DataFormatString="{0:C2}" />
                        <asp:TemplateField HeaderText="PDF"><ItemTemplate><asp:Image ID="imgPdf" runat="server" ImageUrl="~/_images/pdf.png" AlternateText="PDF" /></ItemTemplate></asp:TemplateField>
                        <asp:TemplateField HeaderText="Apply"><ItemTemplate><asp:TextBox ID="colApplied" runat="server" Columns="10" /></ItemTemplate></asp:TemplateField>
                    </Columns>
                </asp:GridView>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="btnPay" runat="server" Text="Pay" OnClick="btnPay_Click" />
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
