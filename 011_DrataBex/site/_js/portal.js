// Page helpers called by the portal's markup and by scripts the code-behinds register.
function showhideElement(action, id) {
    var el = document.getElementById(id);
    if (el) el.style.display = (action == 'show') ? 'block' : 'none';
}
function HideShowPanel(id) {
    var el = document.getElementById(id);
    if (el) el.style.display = (el.style.display == 'none') ? 'block' : 'none';
}
function generatePDF(invoiceNumber) {
    window.open('Handlers/DownloadHandler.ashx?method=generateInvoiceStream&invoiceNumber=' + encodeURIComponent(invoiceNumber));
}
function generateTicket(ticketID) {
    window.open('Handlers/DownloadHandler.ashx?method=generateTicketStream&ticketID=' + encodeURIComponent(ticketID));
}
