<%@ WebService Language="C#" Class="WSRouting.WSRout_UnassignCalls.WS_UnassignCalls, WSRouting" %>
