<%@ WebHandler Language="C#" Class="DrataBex.Handlers.WorkOrder" %>
