<%@ WebService Language="C#" Class="WSRouting.WSRout_CancelSchedCall.WS_CancelSchedCall, WSRouting" %>
