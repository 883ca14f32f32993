/*
 * Plain data holders for subcontracting work, one job record and one image record, with public
 * get/set properties and no validation or behavior of their own.
 */
namespace WSRouting.WSRout_Subcontracting
{
    using System;
    /// <summary>
    /// Every member is an auto-property with no initializer, so unset DateTime properties stay at
    /// DateTime.MinValue, numeric ones at zero and strings at null.
    /// </summary>
    public class SubcontractingJob
    {
        public string CallImage { get; set; }
        public string DispoalImage { get; set; }
        public string ServicePONumber { get; set; }
        /// <summary>
        /// Tonnage is a decimal, so weights keep exact decimal fractions rather than binary
        /// floating-point approximations.
        /// </summary>
        public decimal Tonnage { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime FinishTime { get; set; }
        public string WorkOrderID { get; set; }
        public string VendorCode { get; set; }
        public string BrokerAccount { get; set; }
        public bool IsScheduled { get; set; }
        public string Status { get; set; }
        public string Material { get; set; }
        public string EquipmentType { get; set; }
        public string Volume { get; set; }
        public string VolumeUOM { get; set; }
        public System.DateTime RequestTimestamp { get; set; }
        public int JobNumber { get; set; }
        public string CustomerID { get; set; }
        public string BrokerCode { get; set; }
        public string StatusDescription { get; set; }
        public System.DateTime ServiceDate { get; set; }
        public string Reason { get; set; }
        public string EquipmentDescription { get; set; }
        public int UpdateRef { get; set; }
    }

    /// <summary>
    /// Image holds raw bytes and stays null until it is assigned.
    /// </summary>
    public class SubcontractingImage
    {
        public string SubcontractingID { get; set; }
        public string MelterenID { get; set; }
        public byte[] Image { get; set; }
    }
}
