<%@ WebService Language="C#" Class="WSCustomer.WSCust_CreateSite.WS_CreateSite, WSCustomer" %>
