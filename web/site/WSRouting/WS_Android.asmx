<%@ WebService Language="C#" Class="WSRouting.WSRout_Android.WS_Android, WSRouting" %>
