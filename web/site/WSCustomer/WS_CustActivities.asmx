<%@ WebService Language="C#" Class="WSCustomer.WSCust_CustActivities.WS_CustActivities, WSCustomer" %>
