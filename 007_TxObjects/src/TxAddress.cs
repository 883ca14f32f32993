/*
 * Looks up the city and state for a postal code by counting matching rows in cm04 and cm03 and
 * taking the most frequent city/state pair. The constructor builds a connection from the static
 * User settings, attaches the select command to an adapter, then runs RefreshAllAddressInfo, which
 * can be called again later with another zip. Results are exposed through read-only properties.
 * Two static helpers run similar queries through their own Database object: one lists every
 * matching pair with a readable label, the other checks one zip/city/state combination.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    public class TxAddress
    {
        //Private Instances
        private string _pzip;
        private string _city;
        private string _state;
        private DataTable _address;
        private SqlDataAdapter _sqlDA_address;
        private SqlConnection _sqlConn_MELTEREN_COMP;
        private SqlCommand _sqlSelect_address;
        private MelveZo.Database dbMELTEREN_COMP;

        #region Properties
        /// <summary>
        /// Holds the zip last passed to the constructor or RefreshAllAddressInfo, unchanged, with
        /// no trimming.
        /// </summary>
        public string pzip
        {
            get { return _pzip; }
        }

        /// <summary>
        /// Empty before a lookup, null when the lookup finds no row, otherwise the city of the
        /// top-ranked row.
        /// </summary>
        public string city
        {
            get { return _city; }
        }

        public string state
        {
            get { return _state; }
        }
        #endregion

        #region Constructors
        public TxAddress(string pzip)
        {
            _pzip = pzip;
            ResetAllAddressInfo();

            _sqlConn_MELTEREN_COMP = new SqlConnection();
            _sqlDA_address = new SqlDataAdapter();
            _sqlSelect_address = new SqlCommand();

            // Only the connection string is taken from this Database object; the adapter's Fill
            // opens and closes the connection itself.
            dbMELTEREN_COMP = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            _sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;
            _sqlSelect_address.Connection = _sqlConn_MELTEREN_COMP;
            _sqlDA_address.SelectCommand = _sqlSelect_address;

            // The command text is set only inside RefreshAllAddressInfo, so this call must come
            // after the command and adapter are wired up.
            RefreshAllAddressInfo(_pzip);
        }
        #endregion

        #region Methods
        public void RefreshAllAddressInfo(string pzip)
        {
            ResetAllAddressInfo();
            //Refresh the address info whenever there is any change in address table
            _address = new DataTable();

            // The lookup uses the pzip argument, which also becomes the stored zip.
            // Doubling each single quote keeps the zip inside its SQL literal, so O'1 becomes
            // O''1.
            _pzip = pzip;
            string safeZip = (_pzip ?? "").Replace("'", "''");

            // The outer query adds the per-table counts for each postal/state/city and keeps the
            // one with the highest sum. For example, 3 cm04 rows plus 2 cm03 rows for one city
            // give CNT 5, which beats another city with 4. Among equal sums, the query sets no
            // order.
            _sqlSelect_address.CommandText = "select top 1 sum(total) as CNT, state, city, postal from (";

            //Select count number based on zip code
            _sqlSelect_address.CommandText += "select count(*) as total, CM04_CITY AS CITY, CM04_STAT AS STATE, replace(CM04_PZIP, ' ', '') AS POSTAL from cm04 ";
            // The zip must equal the stored value exactly; spaces are stripped only in the
            // returned POSTAL column, not in the comparison.
            _sqlSelect_address.CommandText += "where cm04_PZIP is not null and cm04_City is not null and cm04_stat is not null and cm04_pzip = '" + safeZip + "' group by cm04_pzip, cm04_stat, cm04_city ";
            // With UNION ALL, a cm04 row and a cm03 row with the same count, city, state and
            // postal are both kept, so that pair's total is counted twice.
            _sqlSelect_address.CommandText += "union all select count(*) as total, CM03_CITY AS CITY, CM03_STAT AS STATE, replace(CM03_PZIP, ' ', '') as POSTAL from cm03 ";
            _sqlSelect_address.CommandText += "where CM03_PZIP is not null and CM03_CITY is not null and CM03_STAT is not null and cm03_pzip = '" + safeZip + "' group by cm03_pzip, cm03_stat, cm03_city) temp ";
            _sqlSelect_address.CommandText += "Group by postal, state, city order by CNT desc ";
            // Fill errors are shown in a dialog and not rethrown, so the table stays empty and
            // city and state end up null.
            try { _sqlDA_address.Fill(_address); }
            catch (Exception ex) {
                TxMessageDialog.Show(ex.Message);
            }

            //If nothing found, clear the city and state
            if (_address.Rows.Count == 0)
            {
                _city = null;
                _state = null;
            }
            else
            {
                // DataRow column lookup ignores case, so "CITY" finds the outer query's lowercase
                // city column.
                _city = _address.Rows[0]["CITY"].ToString();
                _state = _address.Rows[0]["STATE"].ToString();
            }
        }

        private void ResetAllAddressInfo()
        {
            _city = "";
            _state = "";
        }

        public static DataTable GetAllMatchingLocations(string zip)
        {
            // Same union as the instance lookup but without TOP 1, joined on the state code to
            // sy08 in melteren_data to build "city, name" text; states with no sy08 row are
            // dropped by the inner join.
            string sql = string.Format(@"
				select sum(total) as CNT, state, city, postal, city + ', ' + sy08_name as readable 
				from 
				(
					select count(*) as total, CM04_CITY AS CITY, CM04_STAT AS STATE, replace(CM04_PZIP, ' ', '') AS POSTAL 
					from cm04 
					where cm04_PZIP is not null and cm04_City is not null and cm04_stat is not null and cm04_pzip = '{0}' 
					group by cm04_pzip, cm04_stat, cm04_city 
					union all 
					select count(*) as total, CM03_CITY AS CITY, CM03_STAT AS STATE, replace(CM03_PZIP, ' ', '') as POSTAL from cm03 
					where CM03_PZIP is not null and CM03_CITY is not null and CM03_STAT is not null and cm03_pzip = '{0}' 
					group by cm03_pzip, cm03_stat, cm03_city
				) 
				temp 
				inner join melteren_data.dbo.sy08 on sy08_code = state
				Group by postal, state, city, sy08_name order by CNT desc ", (zip ?? "").Replace("'", "''")
            );
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            DataSet ds = db.GetDataSet(sql);
            // Only the first table of the returned data set is used.
            return ds.Tables[0];
        }

        public static int GetMatchingCount(string zip, string city, string state)
        {
            // UNION removes duplicates and every selected value equals the given city, so the
            // count is 0 or 1.
            string sql = string.Format(@"
select count(*) from
(
select cm04_city as city
from cm04 
where cm04_PZIP  ='{0}' and cm04_City = '{1}' and cm04_stat = '{2}' 
union 
select cm03_city as city
from cm03 
where CM03_PZIP ='{0}' and CM03_CITY = '{1}' and CM03_STAT = '{2}' 
) a", (zip ?? "").Replace("'", "''"), CommonUtility.CheckSingleQuotation(city), CommonUtility.CheckSingleQuotation(state));
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            return (int)(db.ExecuteScalar(sql));
        }
        #endregion 
    }//end class
}//end namespace
