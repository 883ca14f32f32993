<%@ WebService Language="C#" Class="WSVehicle.WSVehicle_PMScheduling.WS_PMScheduling, WSVehicle" %>
