<%@ WebService Language="C#" Class="WSComm.WSComm_CustSearch.WS_CustSearch, WSComm" %>
