// Namespaces of web references the pages still name in their using directives; nothing in them is used.
namespace DrataBex.WsAsp { }
namespace DrataBex.WSBillPay { }
namespace DrataBex.WSStatemnts { }
namespace DrataBex.OTPInvoice { }
namespace DrataBex.WSLatLongLookup { }
namespace DrataBex.Common.Objects { }
