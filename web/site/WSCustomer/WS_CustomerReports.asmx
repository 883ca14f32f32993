<%@ WebService Language="C#" Class="WSCustomer.WSCust_Reports.WS_CustomerReports, WSCustomer" %>
