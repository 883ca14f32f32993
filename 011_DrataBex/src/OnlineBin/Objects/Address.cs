/*
 * Serializable postal address held by BinOrder, so it can travel with an order kept in ViewState.
 */
using System;

namespace DrataBex.OnlineBin.Objects
{
    [Serializable]
    public class Address
    {
        public String AddressLine1 { get; set; }
        public String AddressLine2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String Zip { get; set; }
    }
}
