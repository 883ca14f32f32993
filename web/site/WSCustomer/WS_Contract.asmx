<%@ WebService Language="C#" Class="WSCustomer.WSCust_Contract.WS_Contract, WSCustomer" %>
