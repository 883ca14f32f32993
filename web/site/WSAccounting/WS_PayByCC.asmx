<%@ WebService Language="C#" Class="WSAccounting.WSAcct_PayByCreditCard.WS_PayByCreditCard, WSAccounting" %>
