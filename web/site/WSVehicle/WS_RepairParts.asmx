<%@ WebService Language="C#" Class="WSVehicle.WSVehicle_RepairParts.WS_RepairParts, WSVehicle" %>
