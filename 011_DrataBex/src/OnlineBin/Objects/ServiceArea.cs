/*
 * Serializable holder pairing a company code with a web-service geocode result.
 */
using DrataBex.WSOnlineBin;

namespace DrataBex.OnlineBin.Objects
{
    [System.Serializable]
    public class ServiceArea
    {
        public string CompanyCode { get; set; }

        public GEOCODE_RESULT GeocodeResult { get; set; }
    }
}
