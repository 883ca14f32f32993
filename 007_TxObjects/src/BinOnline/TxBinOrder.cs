using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Net;
using MelveZo;
using Newtonsoft.Json.Linq;

namespace TxObjects.BinOnline
{
    /// <summary>
    /// Online bin order: finds the zone of an address, the bins, activities and materials the
    /// company's price class offers in that zone, and the payment summary of an order.
    /// Prices come from the price class (PC02 services, PC03 activity rates, PC04 material rates);
    /// a rate belongs to a zone through PCZONE, a rate without PCZONE row to no zone.
    /// </summary>
    public class TxBinOrder
    {
        [Serializable]
        public class GEOCODE_RESULT
        {
            public double Latitude { get; set; }
            public double Longitude { get; set; }
        }

        #region Geocoding and zones
        /// <summary>
        /// Geocodes an address through the geocoding server (appSettings "GeocodeUrl", Google
        /// geocoding JSON). Needs the company's Google licence (User.bGoogleKey, set by
        /// InitializeGoogleKey); without it, or when the address is not found, Latitude and
        /// Longitude stay 0.
        /// </summary>
        public GEOCODE_RESULT Geocode(string companyCode, string address, string city, string state, string zip)
        {
            GEOCODE_RESULT result = new GEOCODE_RESULT();
            string sUrl = ConfigurationManager.AppSettings["GeocodeUrl"];
            if (!User.bGoogleKey || string.IsNullOrEmpty(sUrl))
                return result;

            string sAddress = string.Join(", ", new[] { address, city, state, zip });
            string sRequest = sUrl + (sUrl.Contains("?") ? "&" : "?") + "address=" + Uri.EscapeDataString(sAddress) + "&key=" + Uri.EscapeDataString(User.strGoogleAPIKey ?? "");

            using (WebClient wc = new WebClient())
            {
                JObject reply = JObject.Parse(wc.DownloadString(sRequest));
                if ((string)reply["status"] == "OK" && reply["results"] is JArray results && results.Count > 0)
                {
                    result.Latitude = (double)results[0]["geometry"]["location"]["lat"];
                    result.Longitude = (double)results[0]["geometry"]["location"]["lng"];
                }
            }
            return result;
        }

        /// <summary>
        /// The code of the active map zone (ZONEH type 1, outline in ZONED) that contains the
        /// point; where zones nest, the innermost one. "" when no zone contains it.
        /// </summary>
        public string GetZone(string companyCode, double latitude, double longitude)
        {
            DataTable dtZones = _Query(companyCode, "SELECT ZONEH_CODE, ZONEH_PARENT FROM ZONEH WHERE ZONEH_TYPE = 1 AND ZONEH_ACTIVE = 1", null);
            DataTable dtPoints = _Query(companyCode, "SELECT ZONED_LINK, ZONED_PNUM, ZONED_VAL1, ZONED_VAL2 FROM ZONED WHERE ZONED_PNUM IS NOT NULL ORDER BY ZONED_LINK, ZONED_PNUM, ZONED_VSEQ", null);

            Dictionary<string, string> parents = new Dictionary<string, string>();
            foreach (DataRow dr in dtZones.Rows)
                parents[dr["ZONEH_CODE"].ToString()] = dr["ZONEH_PARENT"] == DBNull.Value ? "" : dr["ZONEH_PARENT"].ToString();

            // one polygon per zone and part number
            Dictionary<string, List<double[]>> polygons = new Dictionary<string, List<double[]>>();
            foreach (DataRow dr in dtPoints.Rows)
            {
                string sZone = dr["ZONED_LINK"].ToString();
                if (!parents.ContainsKey(sZone))
                    continue;
                string sPart = sZone + "\n" + dr["ZONED_PNUM"].ToString();
                if (!polygons.ContainsKey(sPart))
                    polygons[sPart] = new List<double[]>();
                polygons[sPart].Add(new double[] { _ToDouble(dr["ZONED_VAL1"]), _ToDouble(dr["ZONED_VAL2"]) });
            }

            string sFound = "";
            int iFoundDepth = -1;
            foreach (KeyValuePair<string, List<double[]>> polygon in polygons)
            {
                if (!_Contains(polygon.Value, latitude, longitude))
                    continue;

                string sZone = polygon.Key.Substring(0, polygon.Key.IndexOf('\n'));
                int iDepth = 0;
                for (string p = parents[sZone]; p != "" && parents.ContainsKey(p) && iDepth < parents.Count; p = parents[p])
                    iDepth++;
                if (iDepth > iFoundDepth)
                {
                    sFound = sZone;
                    iFoundDepth = iDepth;
                }
            }
            return sFound;
        }
        #endregion

        #region Containers, activities and materials
        public DataView GetContainers(string companyCode, string zone)
        {
            return _GetContainers(companyCode, zone, _GetPriceClass(companyCode, -1, -1)).DefaultView;
        }

        public DataView GetContainers(string companyCode, string zone, int customer, int site)
        {
            return _GetContainers(companyCode, zone, _GetPriceClass(companyCode, customer, site)).DefaultView;
        }

        public DataView GetContainerSizes(string companyCode, string zone)
        {
            return _Distinct(GetContainers(companyCode, zone), "CONT_SIZE", "CONT_UOM", "COMP");
        }

        public DataView GetContainerSizes(string companyCode, string zone, int customer, int site)
        {
            return _Distinct(GetContainers(companyCode, zone, customer, site), "CONT_SIZE", "CONT_UOM", "COMP");
        }

        public DataView GetContainerTypes(string companyCode, string zone)
        {
            return _Distinct(GetContainers(companyCode, zone), "CONT_TYPE", "CONT_DESC", "COMP");
        }

        public DataView GetContainerTypes(string companyCode, string zone, int customer, int site)
        {
            return _Distinct(GetContainers(companyCode, zone, customer, site), "CONT_TYPE", "CONT_DESC", "COMP");
        }

        /// <summary>
        /// Activity rates of the service (PC02_ID) in the zone: ACTV_ID (PC03_ID), ACTV_CODE,
        /// ACTV_DESC, ACTV_RATE, INV_ACTION ('A' drop-off, 'U' pick-up).
        /// </summary>
        public DataView GetActivities(string companyCode, string zone, string serviceId)
        {
            return _Query(companyCode, @"SELECT PC03_ID AS ACTV_ID, PC03_ACTIVITY AS ACTV_CODE, CM12_DESC AS ACTV_DESC, PC03_RATE AS ACTV_RATE, CM12_INVN AS INV_ACTION
                FROM PC03
                INNER JOIN CM12 ON CM12_CODE = PC03_ACTIVITY
                LEFT OUTER JOIN PCZONE ON PCZONE_PC03LINK = PC03_ID
                WHERE PC03_PCSID = @SERVICE AND ISNULL(PCZONE_ZONE, '') = @ZONE
                ORDER BY PC03_ID",
                new object[] { "@SERVICE", int.Parse(serviceId), "@ZONE", zone ?? "" }).DefaultView;
        }

        /// <summary>
        /// Material rates of the service in the zone: MATL_ID (PC04_ID), MATL_CODE, MATL_DESC,
        /// MATL_RATE, MATL_CAP (the included quantity), MATL_UOM, UOM_DESC.
        /// </summary>
        public DataView GetMaterials(string companyCode, string zone, string serviceId)
        {
            return _Query(companyCode, @"SELECT PC04_ID AS MATL_ID, PC04_MATERIAL AS MATL_CODE, LM04_DESC AS MATL_DESC, PC04_RATE AS MATL_RATE,
                    ISNULL(PC04_MINQTY, PC04_MAXQTY) AS MATL_CAP, PC04_UNIT AS MATL_UOM, CD04_DESC AS UOM_DESC
                FROM PC04
                LEFT OUTER JOIN LM04 ON LM04_CODE = PC04_MATERIAL
                LEFT OUTER JOIN CD04 ON CD04_CODE = PC04_UNIT
                LEFT OUTER JOIN PCZONE ON PCZONE_PC04LINK = PC04_ID
                WHERE PC04_PCSID = @SERVICE AND ISNULL(PCZONE_ZONE, '') = @ZONE
                ORDER BY PC04_ID",
                new object[] { "@SERVICE", int.Parse(serviceId), "@ZONE", zone ?? "" }).DefaultView;
        }
        #endregion

        #region Payment summary
        /// <summary>
        /// Payment summary (DESC, AMOUNT) of an order for a new site in the zone.
        /// </summary>
        public DataTable GetPaymentSummary(string companyCode, string serviceId, string dropOffActivityId, string pickupActivityId,
            DateTime dropOffDate, DateTime pickupDate, decimal demurrageRate, int demurrageDays, string zone)
        {
            DataTable dtSummary = new DataTable("PAYMENTSUMMARY");
            dtSummary.Columns.Add("DESC", typeof(string));
            dtSummary.Columns.Add("AMOUNT", typeof(decimal));

            DataView dvActivities = GetActivities(companyCode, zone, serviceId);
            foreach (string sActivityId in new[] { dropOffActivityId, pickupActivityId })
            {
                dvActivities.RowFilter = "ACTV_ID = " + int.Parse(sActivityId).ToString();
                if (dvActivities.Count > 0)
                    dtSummary.Rows.Add(dvActivities[0]["ACTV_DESC"].ToString(), _ToDecimal(dvActivities[0]["ACTV_RATE"]));
            }

            // Rent is free for demurrageDays; from the day the free days end up to the pick-up day
            // each day is charged (a pick-up on the first day past the free days is one day).
            int iChargedDays = (pickupDate.Date - dropOffDate.Date).Days - demurrageDays + 1;
            if ((pickupDate.Date - dropOffDate.Date).Days >= demurrageDays && iChargedDays > 0 && demurrageRate > 0)
            {
                dtSummary.Rows.Add("Demurrage (" + iChargedDays.ToString() + " day" + (iChargedDays == 1 ? "" : "s") + " @ " + demurrageRate.ToString("0.00", CultureInfo.InvariantCulture) + ")",
                    Math.Round(iChargedDays * demurrageRate, 2));
            }
            return dtSummary;
        }

        /// <summary>
        /// Payment summary for an existing site: priced in the site's zone (CM04_ZONE).
        /// </summary>
        public DataTable GetPaymentSummary(string companyCode, string serviceId, string dropOffActivityId, string pickupActivityId,
            DateTime dropOffDate, DateTime pickupDate, decimal demurrageRate, int demurrageDays, int customer, int site)
        {
            DataTable dtSite = _Query(companyCode, "SELECT ISNULL(CM04_ZONE, '') AS ZONE FROM CM04 WHERE CM04_CUST = @CUST AND CM04_SITE = @SITE",
                new object[] { "@CUST", customer, "@SITE", site });
            string sZone = dtSite.Rows.Count > 0 ? dtSite.Rows[0]["ZONE"].ToString() : "";
            return GetPaymentSummary(companyCode, serviceId, dropOffActivityId, pickupActivityId, dropOffDate, pickupDate, demurrageRate, demurrageDays, sZone);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Price class of the order: the site's (else its customer's) default price class, or for
        /// a new customer that of the generic cash account (CM03_GENCASHACCT).
        /// </summary>
        private int _GetPriceClass(string companyCode, int customer, int site)
        {
            DataTable dt = customer < 0
                ? _Query(companyCode, "SELECT CM03_DEFPC AS PC FROM CM03 WHERE CM03_GENCASHACCT = 1", null)
                : _Query(companyCode, "SELECT ISNULL(CM04_DEFPC, CM03_DEFPC) AS PC FROM CM04 INNER JOIN CM03 ON CM03_CUST = CM04_CUST WHERE CM04_CUST = @CUST AND CM04_SITE = @SITE",
                    new object[] { "@CUST", customer, "@SITE", site });
            if (dt.Rows.Count == 0 || dt.Rows[0]["PC"] == DBNull.Value)
                return -1;
            return Convert.ToInt32(dt.Rows[0]["PC"]);
        }

        /// <summary>
        /// The bins (PC02 services) of the price class that have a drop-off rate in the zone, with
        /// their first drop-off rate, first material rate, inventory and primary image.
        /// </summary>
        private DataTable _GetContainers(string companyCode, string zone, int priceClass)
        {
            DataTable dtServices = _Query(companyCode, @"SELECT PC02_ID AS SERVICE_ID, RM00B_CONT AS CONT_TYPE, PC02_SIZE AS CONT_SIZE, PC02_UOM AS CONT_UOM,
                    CD04_DESC AS CONT_UOM_DESC, CD16_DESC AS CONT_DESC, PC02_DEMDAYS AS DEM_DAYS, PC02_DEMRATE AS DEM_RATE
                FROM PC02
                INNER JOIN RM00B ON RM00B_SERV = PC02_SERVICE
                LEFT OUTER JOIN CD16 ON CD16_CODE = RM00B_CONT
                LEFT OUTER JOIN CD04 ON CD04_CODE = PC02_UOM
                WHERE PC02_PCID = @PC
                ORDER BY PC02_ID", new object[] { "@PC", priceClass });

            DataTable dtContainers = dtServices.Clone();
            dtContainers.TableName = "CONTAINERS";
            foreach (string sCol in new[] { "CONT_NOTE", "CONT_FILE", "CONTIMG_EXT" })
                dtContainers.Columns.Add(sCol, typeof(string));
            dtContainers.Columns.Add("AVAILABLE", typeof(decimal));
            foreach (string sCol in new[] { "MATL_RATE", "MATL_CAP", "ACTV_RATE" })
                dtContainers.Columns.Add(sCol, typeof(decimal));
            foreach (string sCol in new[] { "MATL_UOM", "UOM_DESC", "COMP" })
                dtContainers.Columns.Add(sCol, typeof(string));

            foreach (DataRow drService in dtServices.Rows)
            {
                string sServiceId = drService["SERVICE_ID"].ToString();
                DataView dvDropOff = GetActivities(companyCode, zone, sServiceId);
                dvDropOff.RowFilter = "INV_ACTION = 'A'";
                if (dvDropOff.Count == 0)
                    continue;

                DataRow dr = dtContainers.NewRow();
                foreach (DataColumn col in dtServices.Columns)
                    dr[col.ColumnName] = drService[col];
                dr["ACTV_RATE"] = _ToDecimal(dvDropOff[0]["ACTV_RATE"]);
                dr["COMP"] = companyCode;

                DataView dvMaterials = GetMaterials(companyCode, zone, sServiceId);
                if (dvMaterials.Count > 0)
                {
                    dr["MATL_RATE"] = dvMaterials[0]["MATL_RATE"];
                    dr["MATL_CAP"] = dvMaterials[0]["MATL_CAP"];
                    dr["MATL_UOM"] = dvMaterials[0]["MATL_UOM"];
                    dr["UOM_DESC"] = dvMaterials[0]["UOM_DESC"];
                }

                object[] typeSize = new object[] { "@TYPE", drService["CONT_TYPE"].ToString(), "@SIZE", drService["CONT_SIZE"] };
                DataTable dtInventory = _Query(companyCode, "SELECT SUM(CD16I_QTY) AS QTY FROM CD16I WHERE CD16I_TYPE = @TYPE AND CD16I_SIZE = @SIZE", typeSize);
                dr["AVAILABLE"] = dtInventory.Rows.Count > 0 ? _ToDecimal(dtInventory.Rows[0]["QTY"]) : 0.00M;

                DataTable dtImage = _Query(companyCode, @"SELECT CD16IMG_NOTE, CD16IMG_FILE, CD16IMG_NAME FROM CD16I
                    INNER JOIN CD16IMG ON CD16IMG_LINK = CD16I_ID
                    WHERE CD16I_TYPE = @TYPE AND CD16I_SIZE = @SIZE
                    ORDER BY CD16IMG_PRIMARY DESC", typeSize);
                if (dtImage.Rows.Count > 0)
                {
                    dr["CONT_NOTE"] = dtImage.Rows[0]["CD16IMG_NOTE"].ToString();
                    dr["CONT_FILE"] = dtImage.Rows[0]["CD16IMG_FILE"].ToString();
                    dr["CONTIMG_EXT"] = Path.GetExtension(dtImage.Rows[0]["CD16IMG_NAME"].ToString()).TrimStart('.');
                }
                dtContainers.Rows.Add(dr);
            }
            return dtContainers;
        }

        private DataTable _Query(string companyCode, string sql, object[] nameValues)
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_" + companyCode + "_COMP", User.bUseSSPISecurity);
            DataTable dt = new DataTable("TBL");
            using (SqlConnection conn = new SqlConnection(db.strConnect))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                for (int i = 0; nameValues != null && i < nameValues.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
                da.Fill(dt);
            }
            return dt;
        }

        private static DataView _Distinct(DataView dv, params string[] columns)
        {
            return dv.ToTable(true, columns).DefaultView;
        }

        /// <summary>
        /// Ray casting: true when the point (lat, lng) lies inside the polygon of [lat, lng] vertices.
        /// </summary>
        private static bool _Contains(List<double[]> polygon, double lat, double lng)
        {
            bool bInside = false;
            for (int i = 0, j = polygon.Count - 1; i < polygon.Count; j = i++)
            {
                double[] a = polygon[i];
                double[] b = polygon[j];
                if ((a[1] > lng) != (b[1] > lng) && lat < (b[0] - a[0]) * (lng - a[1]) / (b[1] - a[1]) + a[0])
                    bInside = !bInside;
            }
            return bInside;
        }

        private static double _ToDouble(object o)
        {
            return Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }

        private static decimal _ToDecimal(object o)
        {
            return o == null || o == DBNull.Value ? 0.00M : Convert.ToDecimal(o, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
