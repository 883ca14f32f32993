/*
 * Plain data holder pairing cust and site integers with lat and lng doubles, with no validation.
 */
using System;

namespace WSRouting.WSRout_Android
{
    public class CustSiteLatLong
    {
        public int cust;
        public int site;
        public Double lat;
        public Double lng;
    }
}
