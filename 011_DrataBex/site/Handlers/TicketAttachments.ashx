<%@ WebHandler Language="C#" Class="DrataBex.Handlers.TicketAttachments" %>
