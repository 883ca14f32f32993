<%@ WebService Language="C#" Class="WSRouting.WSRout_RFID.WS_RFID, WSRouting" %>
