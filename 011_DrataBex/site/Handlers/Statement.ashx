<%@ WebHandler Language="C#" Class="DrataBex.Handlers.Statement" %>
