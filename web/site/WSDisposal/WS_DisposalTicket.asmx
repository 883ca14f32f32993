<%@ WebService Language="C#" Class="WSDisposal.WSDisp_Ticket.WS_DisposalTicket, WSDisposal" %>
