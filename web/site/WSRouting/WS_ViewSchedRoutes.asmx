<%@ WebService Language="C#" Class="WSRouting.WSRout_ViewSchedRoutes.WS_ViewSchedRoutes, WSRouting" %>
