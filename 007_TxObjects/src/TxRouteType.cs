/*
 * Holds one route type code from CD14 with its fuel, distance, volume and weight units, and
 * answers two membership questions against the same database. The code constructor opens the
 * connection kept in _dbData and loads the row; both query methods reuse that connection.
 */
using System;
using System.Data;
using MelveZo;
namespace TxObjects
{
    public class TxRouteType : TxCode
    {
        private string _fuelUOM;
        public string fuelUOM { get { return _fuelUOM; } }

        private string _distUOM;
        public string DistUOM { get { return _distUOM; } }

        private string _volUOM;
        public string VolUOM { get { return _volUOM; } }

        private string _weightUOM;
        public string WeightUOM { get { return _weightUOM; } }

        Database _dbData;






        /// <summary>
        /// Leaves _dbData null, so calling either query method on an instance built this way throws
        /// NullReferenceException.
        /// </summary>
        public TxRouteType() { }

        public TxRouteType(string strCode)
        {
            _code = strCode;

            _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            string strSQL = "SELECT * FROM CD14 WHERE CD14_CODE = '" + (_code ?? "").Replace("'", "''") + "'";
            DataSet ds = _dbData.GetDataSet(strSQL);

            // Exactly one row must match; zero or duplicate rows leave the description and units
            // unset and clear _code, which later queries then search with.
            if (ds.Tables[0].Rows.Count == 1)
            {
                DataRow dr = ds.Tables[0].Rows[0];

                _desc = dr["CD14_DESC"].ToString();
                _active = Convert.ToBoolean(dr["CD14_ACTIVE"]);
                _fuelUOM = dr["CD14_FUELUOM"].ToString();
                _distUOM = dr["CD14_DISTUOM"].ToString();
                _volUOM = dr["CD14_VOLUOM"].ToString();
                _weightUOM = dr["CD14_WEIGHTUOM"].ToString();
            }
            else
            {
                _code = "";
            }
        }

        /// <summary>
        ///  This method will check whether the particular service type is in that group
        /// </summary>
        /// <param name="serviceTypeCode">EAch Service typeCode</param>
        /// <returns></returns>

        public bool IsServiceTypeInGroup(string serviceTypeCode)
        {
            // Quotes in both codes are doubled before they are inlined; a service counts as in the
            // group only when exactly one rm00a row matches, so duplicate rows also give false.
            string str = " SELECT RM00A_SERV FROM rm00a WHERE RM00A_ROUT = '" + (_code ?? "").Replace("'", "''") + "' AND RM00A_SERV = '" + (serviceTypeCode ?? "").Replace("'", "''") + "'";
            DataView vServices = _dbData.GetDataView(str, "rm00a");

            // No single match, return false
            if (vServices == null || vServices.Count != 1)
                return false;

            return true;
        }

        public  bool IsTypeValidforOpenRouteModels(string route)
        {
            // Filters on the route argument, not on _code; returns false when any model linked to
            // that route has status C, L, N or U, or when the query returns no view.
            string strInactiveModels = " SELECT RMODH_ID\r\nFROM RMODH\r\nLEFT OUTER JOIN RMODS ON RMODS_LINK = RMODH_ID\r\nWHERE RMODS_ROUT =  '" + (route ?? "").Replace("'", "''") + "' AND RMODH_STATUS IN ('C', 'L', 'N', 'U')";
            var vFormVersion = _dbData.GetDataView(strInactiveModels, "MODEL");
            if ((vFormVersion == null || vFormVersion.Count > 0))
            {
                return false;
            }

            return true;
        }
    }
}
