<%@ WebService Language="C#" Class="WSCustomer.WSCust_OnlineBin.WS_OnlineBin, WSCustomer" %>
