<%@ WebService Language="C#" Class="WSCustomer.WSCustomer_Cust.WS_Cust, WSCustomer" %>
