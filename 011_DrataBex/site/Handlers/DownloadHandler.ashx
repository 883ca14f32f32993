<%@ WebHandler Language="C#" Class="DrataBex.Handlers.DownloadHandler" %>
