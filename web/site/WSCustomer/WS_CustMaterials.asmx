<%@ WebService Language="C#" Class="WSCustomer.WSCust_CustMaterials.WS_CustMaterials, WSCustomer" %>
