<%@ WebService Language="C#" Class="TxWebService.TxWebBase.WS_UserComp, TxWebService" %>
