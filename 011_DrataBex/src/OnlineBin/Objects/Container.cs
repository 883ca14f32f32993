/*
 * Serializable data for one container offer: company, type and description, size and its unit,
 * service id, material rate, cap and unit, and DemmurageDays and DemmurageRate.
 */
using System;
using System.Web;

namespace DrataBex.OnlineBin.Objects
{
    [Serializable]
    public class Container
    {
        public string CompanyCode { get; set; }
        public string ContainerType { get; set; }
        public string ContainerDesc { get; set; }
        public decimal ContainerSize { get; set; }
        public string ContainerUom { get; set; }
        public string ContainerUomDesc { get; set; }
        public int ServiceId { get; set; }
        public decimal MaterialRate { get; set; }
        public decimal MaterialCap { get; set; }
        public string MaterialUom { get; set; }
        public string MaterialUomDesc { get; set; }
        public int DemmurageDays { get; set; }
        public decimal DemmurageRate { get; set; }
    }
}
