<%@ WebService Language="C#" Class="TxWebService.TxWebBase.WS_OPRegistration, TxWebService" %>
