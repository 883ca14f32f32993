<%@ WebHandler Language="C#" Class="DrataBex.Handlers.DisposalTicket" %>
