/*
 * Loads a route's starting location from the SL01 table into a read-only object that only its
 * static factories can create. One factory takes the location ID; the other reads that ID from the
 * route's RM01 row, passes it back through the ref parameter and delegates to the first. Each
 * factory opens its own database connection from the logged-in user's settings and returns null,
 * not an object, when the row or either coordinate is missing.
 */
using System;
using System.Data;
using MelveZo;

namespace TxObjects
{
    public class TxRouteStart
    {
        protected bool _Active;

        public bool Active
        {
            get { return _Active; }
        }
        protected double _Longitude;

        public double Longitude
        {
            get { return _Longitude; }
        }
        protected string _Name;

        public string Name
        {
            get { return _Name; }
        }
        protected string _Address;

        public string Address
        {
            get { return _Address; }
        }
        protected string _Zip;

        public string Zip
        {
            get { return _Zip; }
        }

        protected double _Latitude;

        public double Latitude
        {
            get { return _Latitude; }
        }
        protected string _City;

        public string City
        {
            get { return _City; }
        }
        protected string _State;

        public string State
        {
            get { return _State; }
        }

        /// <summary>
        /// Private, so every instance comes from the factories, which fill the protected fields
        /// directly.
        /// </summary>
        private TxRouteStart()
        {
        }

        public static TxRouteStart GetTxRouteStart(int nID)
        {
            Database localDb = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            DataView vLctn = localDb.GetDataView("SELECT * FROM SL01 WHERE SL01_ID=" + nID, "SL01");
            if (vLctn.Count > 0)
            {
                TxRouteStart SL01_START = new TxRouteStart();
                DataRowView drv = vLctn[0];

                SL01_START._Name = drv["SL01_NAME"].ToString();
                SL01_START._Active = (bool)drv["SL01_ACTIVE"];
                SL01_START._Address = drv["SL01_ADDS"].ToString();
                SL01_START._City = drv["SL01_CITY"].ToString();
                SL01_START._State = drv["SL01_STAT"].ToString();
                SL01_START._Zip = drv["SL01_PZIP"].ToString();
                // The column is unboxed as decimal and then converted to double; a database null
                // becomes 0, which the check below treats as missing.
                SL01_START._Latitude = drv["SL01_LATT"] == System.DBNull.Value ? 0 : (double)(decimal)drv["SL01_LATT"];
                SL01_START._Longitude = drv["SL01_LONG"] == System.DBNull.Value ? 0 : (double)(decimal)drv["SL01_LONG"];
                // A coordinate of exactly 0 rejects the whole location, so a point lying exactly
                // on the equator or the prime meridian also yields null.
                if (SL01_START._Latitude == 0 || SL01_START._Longitude == 0)
                {
                    return null;
                }
                else
                {
                    return SL01_START;
                }
            }
            else
            {
                return null;
            }
        }

        public static TxRouteStart GetTxRouteStart(int nRoute, ref int nID)
        {
            Database localDb = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            DataView vRoute = localDb.GetDataView("SELECT RM01_SLID FROM RM01 WHERE RM01_NUMB=" + nRoute, "RM01");

            if (vRoute.Count  > 0 && vRoute[0]["RM01_SLID"] != System.DBNull.Value)
            {
                // nID is written as soon as the route row supplies an ID, even if the location
                // lookup then returns null; when the route is missing or the column is null, nID
                // keeps the caller's value.
                nID = (int)vRoute[0]["RM01_SLID"];
                return GetTxRouteStart(nID);
            }
            else
            {
                return null;
            }

        }
    }
}
