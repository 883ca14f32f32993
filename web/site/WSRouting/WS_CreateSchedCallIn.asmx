<%@ WebService Language="C#" Class="WSRouting.WSRout_SchedCallIn.WS_CreateSchedCallIn, WSRouting" %>
