/*
 * Serializable state of one bin order, kept in ViewState and checked field by field on the receipt
 * page. The nullable dates, actions and BinOrderId stay null until set, and that check treats such
 * an order as incomplete.
 */
using System;
using System.Collections.Generic;
using DrataBex.WSOnlineBin;

namespace DrataBex.OnlineBin.Objects
{
    [Serializable]
    public class BinOrder
    {
        public BinOrder()
        {
            OrderId = Guid.NewGuid();
        }
        /// <summary>
        /// Gets a fresh Guid in the constructor and can be set only inside the class; its text
        /// serves as a Session key on the receipt page.
        /// </summary>
        public Guid OrderId { get; private set; }
        public bool BillToInvoice { get; set; }
        public Int32 CustomerNumber { get; set; }
        public Int32 SiteNumber { get; set; }
        public Int32 CountryCode { get; set; }
        public Address Address { get; set; }
        public GEOCODE_RESULT Location { get; set; }
        public Container SelectedBin { get; set; }
        public DateTime? DropOffDate { get; set; }
        public DateTime? PickUpDate { get; set; }
        public Int32? DropOffAction { get; set; }
        public Int32? PickUpAction { get; set; }
        public Int32? Material { get; set; }
        public String MaterialDescription { get; set; }
        public Int32? BinOrderId { get; set; }
        public Dictionary<String, String> CompanyZones { get; set; }
    }
}
