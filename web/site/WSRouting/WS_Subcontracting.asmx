<%@ WebService Language="C#" Class="WSRouting.WSRout_Subcontracting.WS_Subcontracting, WSRouting" %>
