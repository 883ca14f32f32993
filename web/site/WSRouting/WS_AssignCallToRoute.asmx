<%@ WebService Language="C#" Class="WSRouting.WSRout_AssignCallToRoute.WS_AssignCallToRoute, WSRouting" %>
