<%@ WebService Language="C#" Class="WSCustomer.WSCust_AssignContainer.WS_AssignContainer, WSCustomer" %>
