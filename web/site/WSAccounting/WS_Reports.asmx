<%@ WebService Language="C#" Class="WSAccounting.WSAcct_Report.WS_AccountingReport, WSAccounting" %>
