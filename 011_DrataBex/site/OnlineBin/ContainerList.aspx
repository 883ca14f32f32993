<%@ Page Language="C#" AutoEventWireup="true" Inherits="DrataBex.OnlineBin.ContainerList" Title="Container List" %>
<%@ Register Src="~/Header.ascx" TagPrefix="uc" TagName="Header" %>
<%@ Register Src="~/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head id="HeadLogin" runat="server">
    <title>Container List</title>
    <link href="../_css/portal.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
    <uc:Header ID="Hdr1" runat="server" />
    <div id="content">
        <h1>Choose a container</h1>
        <p><asp:Label ID="lblAddress" runat="server" /></p>
        <p><asp:Label ID="lblDesc" runat="server" /></p>
        <asp:GridView ID="gvContainers" runat="server" AutoGenerateColumns="false" CssClass="mGrid" GridLines="None" OnRowCommand="gvContainers_RowCommand"
            RowStyle-CssClass="row" AlternatingRowStyle-CssClass="alt_row" HeaderStyle-CssClass="col_headers">
            <Columns>
                <asp:BoundField DataField="CONT_DESC" HeaderText="Container" />
                <asp:BoundField DataField="CONT_SIZE" HeaderText="Size" />
                <asp:BoundField DataField="CONT_UOM_DESC" HeaderText="" />
                <asp:BoundField DataField="CONT_NOTE" HeaderText="Note" />
                <asp:BoundField DataField="ACTV_RATE" HeaderText="Rate" DataFormatString="{0:C2}" />
                <asp:TemplateField><ItemTemplate><asp:Button ID="btnSelect" runat="server" Text="Select" CommandName="SelectBin" CommandArgument='<%# Container.DataItemIndex %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </div>
    <uc:Footer ID="Ftr1" runat="server" />
</form>
</body>
</html>
