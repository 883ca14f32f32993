<%@ WebService Language="C#" Class="WSCustomer.WSCust_CreateService.WS_CreateService, WSCustomer" %>
