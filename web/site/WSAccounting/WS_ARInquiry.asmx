<%@ WebService Language="C#" Class="WSAccounting.ARInquiry.WS_ARInquiry, WSAccounting" %>
