/*
 * Answers asset-transfer questions for a vehicle (by number) or a container (by unit code), and
 * writes shared usage, PM and rollover records. Transfer periods in AT01, or AT01_Test when the
 * logged-in company is flagged as test, say which company holds an asset over which dates.
 * AssetInCompany loads the matching period's dates and meter bounds into instance fields. The
 * validation and last-reading methods read those fields afterwards, so it must run first on the
 * same instance. Readings come from each company's own database, opened into _m_dbCompany before
 * use, while AT02, AT03 and AT04 rows live in the shared data database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;

namespace TxObjects
{
	/// <summary>
	/// Instances hold state. AssetInCompany fills the period fields below and later validation and
	/// reading calls read them. _m_dbCompany is replaced by whichever method last opened a company
	/// database. Keep one instance to one asset and one sequence of calls. Interleaving assets can
	/// leave one asset's period bounds in place while another asset is checked.
	/// </summary>
	public class TxAssetTransfer
	{
		/// <summary>
		/// Connection to the shared data database, built in the constructor. It serves the SY03
		/// company list, the AT01/AT02/AT03 tables (or their _Test twins) and, for transfer
		/// companies, the AT04 rollover markers.
		/// </summary>
		private Database _m_dbData;
		/// <summary>
		/// Connection to one company's own database. It is null until a method such as
		/// ValidateMeterReadingsGlobal, GetLastReading, GetLastReading_local,
		/// UpdateLatestPMInfo(comp) or CheckRollover assigns it, and each of those overwrites it.
		/// GetLinkedPMCode and the seven-argument ValidateMeterReadingsInComp therefore query
		/// whichever company was opened last.
		/// </summary>
		private Database _m_dbCompany;
        private string  _startdate	= "";
		private string _enddate		= "";
		/// <summary>
		/// Start and end odometer of the loaded period, kept as strings and parsed with
		/// decimal.Parse when checked. AssetInCompany overwrites the start only when the column has
		/// a value, so a null start keeps whatever an earlier call left (initially "0"). A null end
		/// becomes "10000000.00".
		/// </summary>
		private string	_startodom	= "0";
        private string	_endodom	= "0";
		/// <summary>
		/// Same scheme as the odometer pair, for engine hours: the start is kept from earlier calls
		/// when the column is null, and the end is set to "10000000.00" when null.
		/// </summary>
		private string	_startenginehour	= "0";
		private string	_endenginehour		= "0";
        /// <summary>
        /// Set to true by ValidateMeterReadingsInPeriod when the user accepts a reading below the
        /// period's start value. ValidateMeterReadingsInComp then skips its "less than last
        /// reading" prompt for that meter. Only true is ever assigned to these in this class.
        /// </summary>
        private bool _rollover_odom_period;
        private bool _rollover_enginehour_period;
        /// <summary>
        /// 0 or 1, from IsTestComp for the logged-in company. Every query picks the plain table
        /// name when 0 and the _Test twin when 1. GetTransferCompany also compares it directly with
        /// SY03_TEST, so a test company lists only test companies and works on the _Test tables.
        /// </summary>
        private int _testDB;
        /// <summary>
        /// Serves as the "no row" marker returned by GetLatestUsageDate and GetLatestPMDate, and as
        /// the open start of the date window when no period applies. Most methods that take a date
        /// raise anything earlier to this day before use.
        /// </summary>
        private DateTime MIN_DATE = new DateTime(1900, 1, 1);
        private DateTime MAX_DATE = new DateTime(2079, 6, 6);

		/// <summary>
		/// Only the data connection is opened here, and the company connection is left null.
		/// IsTestComp runs a query, so the server settings and logged-in company code in User must
		/// already be set before construction. The test flag is read once and stays fixed for the
		/// object's lifetime, even if the logged-in company changes later.
		/// </summary>
		public TxAssetTransfer()
		{		
            // Uses the logged-in user's server credentials and the data database name from User.
            // Every SY03 and AT query in this class goes through this connection unless stated
            // otherwise.
            _m_dbData     = new Database(User.strServer,User.strUserId,User.strPassWord,User.strDataBase_DATA);
            _testDB = IsTestComp(MelveZo.User.strLoggedInCompanyCode);//use AT01 or AT01_test table
		}

		/// <summary>
		/// Returns whether the asset is in company comp on date dt, judged by the transfer periods
		/// covering that date. On a match it also loads the period's dates and meter bounds into
		/// the instance fields, which ValidateMeterReadingsInPeriod and GetLastReading depend on.
		/// With no matching period and msgsuppress false, it shows a dialog naming the company of
		/// the last covering row it saw, if any.
		/// </summary>
		public bool AssetInCompany(int vehicle, string container, DateTime dt, string comp, bool msgsuppress)
		{
			string strWhere = "";
			bool incomp = false;
			string errcomp = "";
			DataView comDv = new DataView();
            // Dates before 1900-01-01, for example DateTime.MinValue, are raised to 1900-01-01.
            // They then fall on the first day of an initial period created by
            // AddIntialTransferPeroid instead of before every period.
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			// An empty container string selects the vehicle filter. Any other value filters by
			// container unit and ignores vehicle.
			if (container == "")
			{
				strWhere = "  and AT01_VID=" + vehicle.ToString() + " ";
			}
			else
			{
				strWhere = "  and AT01_CID='" + container + "' ";
			}
			// Selects every period that starts on or before dt and is either open-ended or ends on
			// or after dt. Both bounds are inclusive, so on a changeover day where one period ends
			// and the next starts, two rows can come back; the loop keeps the one belonging to
			// comp.
			comDv = _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where " +
			"AT01_StartDate<='" +
			dt.ToShortDateString() +
			"' and (AT01_EndDate is null or AT01_EndDate>='" +
			dt.ToShortDateString() +
			"') " +
			strWhere, "COMPLIST");
			if (comDv.Count > 0)
			{
				foreach (DataRowView rtDv in comDv)
				{
					// Updated for every row examined, so when nothing matches it ends as the
					// company of the last covering row. It is used only in the dialog text.
					errcomp = rtDv["AT01_COMP"].ToString();
                    // Company codes are compared case-insensitively. The first matching row wins,
                    // because both outcomes of the end-hour check below break out of the loop.
                    if (rtDv["AT01_COMP"].ToString().ToUpper() == comp.ToUpper())
					{
						incomp = true;
						// The start checks treat null, DBNull and empty text alike. When a start
						// value is missing the field is not reset, so the previous call's value
						// (or the initial empty date and "0" readings) stays in place.
						if (rtDv["AT01_StartDate"] != null && rtDv["AT01_StartDate"] != System.DBNull.Value && rtDv["AT01_StartDate"].ToString() != "")
						{
                            _startdate = Convert.ToDateTime(rtDv["AT01_StartDate"]).ToShortDateString();
						}
						if (rtDv["AT01_EndDate"] != null && rtDv["AT01_EndDate"] != System.DBNull.Value && rtDv["AT01_EndDate"].ToString() != "")
						{
                            _enddate = Convert.ToDateTime(rtDv["AT01_EndDate"]).ToShortDateString();
						}
                        else
                        {
                            // An open period gets MAX_DATE as its end, so @period_end in the later
                            // reading queries reaches that date.
                            _enddate = MAX_DATE.ToShortDateString();
                        }

						if (rtDv["AT01_StartOdom"] != null && rtDv["AT01_StartOdom"] != System.DBNull.Value && rtDv["AT01_StartOdom"].ToString() != "")
						{
							_startodom = rtDv["AT01_StartOdom"].ToString();
						}
                        if (rtDv["AT01_EndOdom"] != null && rtDv["AT01_EndOdom"] != System.DBNull.Value && rtDv["AT01_EndOdom"].ToString() != "")
						{
                            _endodom = rtDv["AT01_EndOdom"].ToString();
						}
                        else
                        {
                            // With no end odometer the bound becomes 10000000.00, so
                            // ValidateMeterReadingsInPeriod's upper check fires only for readings
                            // above that figure.
                            _endodom = "10000000.00";
                        }
						if (rtDv["AT01_StartHour"] != null && rtDv["AT01_StartHour"] != System.DBNull.Value && rtDv["AT01_StartHour"].ToString() != "")
						{
							_startenginehour = rtDv["AT01_StartHour"].ToString();
						}
                        if (rtDv["AT01_EndHour"] != null && rtDv["AT01_EndHour"] != System.DBNull.Value && rtDv["AT01_EndHour"].ToString() != "")
						{
                            _endenginehour = rtDv["AT01_EndHour"].ToString();
                            // Both the found and not-found outcomes for the end hour break, which
                            // ends the scan after the first matching company row.
                            break;
						}
                        _endenginehour = "10000000.00";
                        break;
                    }
				}
			}
			if (!incomp)
			{
				if (!msgsuppress)
				{
                    // Example: comp "B01" with one covering row for "A01" gives "The asset is not
                    // in company B01 on '<date>'. It is/was in company A01". With no covering row
                    // at all, the second sentence is left off.
                    string strMsg = "The asset is not in company " + comp + " on '" + dt.ToShortDateString() + "'.";
					if (errcomp != "")
					{
						strMsg = strMsg + " It is/was in company " + errcomp;
					}
                    TxMessageDialog.Show(strMsg, "Asset Transfer Validation");
				}
				return false;
			}
			return true;
		}

        /// <summary>
        /// Same period lookup as AssetInCompany, but results go to the ref parameters instead of
        /// the instance fields, and no dialog is shown. Missing start readings become -1 and
        /// missing end readings 10000000. A missing end date becomes MAX_DATE, while a missing
        /// start date leaves pstart as the caller passed it. Returns false, with every ref
        /// untouched, when no covering period belongs to comp.
        /// </summary>
        public bool GetPeriodInfo(int vehicle, string container, DateTime dt, string comp, ref DateTime pstart, ref DateTime pend, ref int pstartodom, ref int pendodom, ref int pstarthour, ref int pendhour)
        {
            string strWhere = "";
            bool incomp = false;
            DataView comDv = new DataView();
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            if (container == "")
            {
                strWhere = "  and AT01_VID=" + vehicle.ToString() + " ";
            }
            else
            {
                strWhere = "  and AT01_CID='" + container + "' ";
            }
            comDv = _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where " +
            "AT01_StartDate<='" +
            dt.ToShortDateString() +
            "' and (AT01_EndDate is null or AT01_EndDate>='" +
            dt.ToShortDateString() +
            "') " +
            strWhere, "COMPLIST");
            if (comDv.Count > 0)
            {
                foreach (DataRowView rtDv in comDv)
                {
                    if (rtDv["AT01_COMP"].ToString().ToUpper() == comp.ToUpper())
                    {
                        incomp = true;
                        if (rtDv["AT01_StartDate"] != null && rtDv["AT01_StartDate"] != System.DBNull.Value && rtDv["AT01_StartDate"].ToString() != "")
                        {
                            pstart = DateTime.Parse(rtDv["AT01_StartDate"].ToString());
                        }
                        if (rtDv["AT01_EndDate"] != null && rtDv["AT01_EndDate"] != System.DBNull.Value && rtDv["AT01_EndDate"].ToString() != "")
                        {
                            pend = DateTime.Parse(rtDv["AT01_EndDate"].ToString());
                        }
                        else
                        {
                            pend = MAX_DATE;
                        }

                        if (rtDv["AT01_StartOdom"] != null && rtDv["AT01_StartOdom"] != System.DBNull.Value && rtDv["AT01_StartOdom"].ToString() != "")
                        {
                            // Convert.ToInt32 rounds a fractional value to the nearest integer,
                            // with midpoints going to the even neighbour: 1234.5 becomes 1234 and
                            // 1235.5 becomes 1236.
                            pstartodom = Convert.ToInt32(rtDv["AT01_StartOdom"]);
                        }
                        else
                        {
                            pstartodom = -1;
                        }
                        if (rtDv["AT01_EndOdom"] != null && rtDv["AT01_EndOdom"] != System.DBNull.Value && rtDv["AT01_EndOdom"].ToString() != "")
                        {
                            pendodom = Convert.ToInt32(rtDv["AT01_EndOdom"]);
                        }
                        else
                        {
                            pendodom = 10000000;
                        }
                        if (rtDv["AT01_StartHour"] != null && rtDv["AT01_StartHour"] != System.DBNull.Value && rtDv["AT01_StartHour"].ToString() != "")
                        {
                            pstarthour = Convert.ToInt32(rtDv["AT01_StartHour"]);
                        }
                        else
                        {
                            pstarthour = -1;
                        }
                        if (rtDv["AT01_EndHour"] != null && rtDv["AT01_EndHour"] != System.DBNull.Value && rtDv["AT01_EndHour"].ToString() != "")
                        {
                            pendhour = Convert.ToInt32(rtDv["AT01_EndHour"]);
                            break;
                        }
                        else
                        {
                            pendhour = 10000000;
                            break;
                        }
                    }
                }
            }
            if (!incomp)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads SY03_Test for the company and parses its text with Boolean.Parse. That accepts
        /// "True" or "False" in any case and throws FormatException for other text. The 1/0 result
        /// matches the _testDB convention.
        /// </summary>
        public int IsTestComp(string compcode)
        {
            if ((Boolean.Parse(_m_dbData.ExcuteScalar("Select SY03_Test from SY03 where SY03_CODE='" + compcode + "'").ToString())) == true)
                return 1;
            return 0;
        }
        /// <summary>
        /// True when the third character of SY03_HWR is "1", since Substring(2,1) is zero-based.
        /// GetTransferCompany's onlyMaintainIT filter tests the same character with SQL's one-based
        /// SUBSTRING(SY03_HWR,3,1). A value shorter than three characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool IsMaintainITComp(string compcode)
        {
            if (_m_dbData.ExcuteScalar("Select SY03_HWR from SY03 where SY03_CODE='" + compcode + "'").ToString().Substring(2, 1) == "1")
                return true;
            return false;
        }

        /// <summary>
        /// Checks the asset's record in company comp's own database, whose name is built from the
        /// code. A vehicle counts when an active TR01 row has its number, and a container counts
        /// when a CI01 row with CI01_AVBL=1 has its unit. The query runs over the data connection
        /// with a three-part name, so the company database must be on the same server.
        /// </summary>
        public bool IsMasterComp(int vehicle, string container, string comp)
        {
            bool ismaster = false;
            if (container == "")
            {
                if (Int32.Parse(_m_dbData.ExcuteScalar("Select count(*) from MELTEREN_" + comp + "_COMP.dbo.TR01 where TR01_ACTIVE=1 and TR01_NUMB=" + vehicle).ToString()) > 0)
                {
                    ismaster = true;
                }
            }
            else
            {
                if (Int32.Parse(_m_dbData.ExcuteScalar("Select count(*) from " + " MELTEREN_" + comp + "_COMP.dbo.CI01 where CI01_AVBL =1 and CI01_UNIT='" + container + "'").ToString()) > 0)
                {
                    ismaster = true;
                }
            }
            return ismaster;
        }

        /// <summary>
        /// True as soon as any transfer company, the logged-in one included, passes IsMasterComp.
        /// It runs one query per company in SY03_NAME order until the first hit.
        /// </summary>
        public bool HasMasterComp(int vehicle, string container)
        {
            bool hasmaster = false;
            DataView dv = GetTransferCompany(true, false);
            foreach (DataRowView rowView in dv)
            {
                if (IsMasterComp(vehicle, container, rowView["SY03_CODE"].ToString()))
                {
                    hasmaster = true;
                    break;
                }
            }
            return hasmaster;
        }
        
        /// <summary>
        /// Like HasMasterComp, but returns the first company in SY03_NAME order that holds the
        /// asset. It falls back to the logged-in company when none does, so the result alone cannot
        /// tell "none" apart from "the logged-in company".
        /// </summary>
        public string GetMasterComp(int vehicle, string container)
        {
            string mastercomp = User.strLoggedInCompanyCode;
            DataView dv = GetTransferCompany(true, false);
            foreach (DataRowView rowView in dv)
            {
                if (IsMasterComp(vehicle, container, rowView["SY03_CODE"].ToString()))
                {
                    mastercomp = rowView["SY03_CODE"].ToString();
                    break;
                }
            }
            return mastercomp;
        }

        /// <summary>
        /// Returns the company of a period with no end date. Top 1 has no ORDER BY, so if several
        /// open periods exist the server decides which row comes back. Any exception is swallowed
        /// and leaves the result as an empty string.
        /// </summary>
        public string GetCurrentComp(int vehicle, string container)
        {
            string currcomp = "";
            try
            {
                currcomp = _m_dbData.ExcuteScalar("select Top 1 AT01_COMP from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where AT01_EndDate is null and " + (container == "" ? "AT01_VID=" + vehicle.ToString() : "AT01_CID='" + container + "'")).ToString();
            }
            catch (Exception)
            {
            }
            return currcomp;
        }

        /// <summary>
        /// Returns the company of the first period covering dt, using the same inclusive window as
        /// AssetInCompany, or an empty string when none covers it. No ORDER BY is applied, so on a
        /// changeover day with two covering periods either company may be returned.
        /// </summary>
        public string GetAssetCompByDate(int vehicle, string container, DateTime dt)
        {
            string strWhere = "";
            string currcomp = "";
            DataView comDv = new DataView();
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            if (container == "")
            {
                strWhere = "  and AT01_VID=" + vehicle.ToString() + " ";
            }
            else
            {
                strWhere = "  and AT01_CID='" + container + "' ";
            }
            comDv = _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where " +
                "AT01_StartDate<='" +
                dt.ToShortDateString() +
                "' and (AT01_EndDate is null or AT01_EndDate>='" +
                dt.ToShortDateString() +
                "') " +
                strWhere, "COMPLIST");
            if (comDv.Count > 0)
            {
                currcomp = comDv[0]["AT01_COMP"].ToString();              
            }
            return currcomp;
        }

        /// <summary>
        /// Returns the company of the second-latest period that starts on or before dt. Example:
        /// periods for A from 1/1, B from 3/1 and C from 6/1 with dt 4/15 give rows B then A, so
        /// the result is A. With only one such period the result is empty.
        /// </summary>
        public string GetAssetPrevCompByDate(int vehicle, string container, DateTime dt)
        {
            string strWhere = "";
            string currcomp = "";
            DataView comDv = new DataView();
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            if (container == "")
            {
                strWhere = "  and AT01_VID=" + vehicle.ToString() + " ";
            }
            else
            {
                strWhere = "  and AT01_CID='" + container + "' ";
            }
            // Periods starting on the same day are ordered by AT01_ID, and the higher id counts as
            // later.
            comDv = _m_dbData.GetDataView("Select Top 2 " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where AT01_StartDate<='" + dt.ToShortDateString() + "'" +
                strWhere +" Order by AT01_StartDate desc, AT01_ID desc ", "COMPLIST");
            if (comDv.Count > 1)
            {
                currcomp = comDv[1]["AT01_COMP"].ToString();
            }
            return currcomp;
        }

        /// <summary>
        /// Returns the company of the second period, ordered by start date then AT01_ID, among
        /// those starting on or after dt. Example with periods for A from 1/1, B from 3/1 and C
        /// from 6/1: dt 3/1 gives rows B, C and returns C, while dt 4/15 gives only C and returns
        /// an empty string.
        /// </summary>
        public string GetAssetNextCompByDate(int vehicle, string container, DateTime dt)
        {
            string strWhere = "";
            string currcomp = "";
            DataView comDv = new DataView();
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            if (container == "")
            {
                strWhere = "  and AT01_VID=" + vehicle.ToString() + " ";
            }
            else
            {
                strWhere = "  and AT01_CID='" + container + "' ";
            }
            comDv = _m_dbData.GetDataView("Select Top 2 " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where AT01_StartDate>='" + dt.ToShortDateString() + "'" +
                strWhere +" Order by AT01_StartDate, AT01_ID ", "COMPLIST");
            if (comDv.Count > 1)
            {
                currcomp = comDv[1]["AT01_COMP"].ToString();
            }
            return currcomp;
        }

        /// <summary>
        /// Lists asset-transfer companies as SY03 rows plus SY03_COMB ("CODE - NAME"), ordered by
        /// name. The join with master..sysdatabases keeps only companies whose own database, named
        /// from the code, exists on the server, and SY03_TEST must equal _testDB. includeSelf=false
        /// drops the logged-in company, and onlyMaintainIT keeps rows whose SY03_HWR has "1" as its
        /// third character.
        /// </summary>
        public DataView GetTransferCompany(bool includeSelf, bool onlyMaintainIT)
        {
            string extraWhere = "";
            if (onlyMaintainIT)
            {
                extraWhere = " and SUBSTRING(SY03_HWR,3,1)='1' ";
            }
            if (includeSelf)
            {
                return _m_dbData.GetDataView(" SELECT SY03.*, SY03_CODE + ' - ' + SY03_NAME AS SY03_COMB FROM SY03 " +
                                            " inner join master..sysdatabases dbinfo on dbinfo.name='melteren_'+SY03_CODE+'_comp'  "+
                                            " where SY03_ASSETTRANSFER= 1 and SY03_TEST="+_testDB+extraWhere+" order by SY03_NAME", "SY03");
            }
            return _m_dbData.GetDataView(" SELECT SY03.*, SY03_CODE + ' - ' + SY03_NAME AS SY03_COMB FROM SY03 " +
                                                " inner join master..sysdatabases dbinfo on dbinfo.name='melteren_'+SY03_CODE+'_comp'  " +
                                                " where SY03_CODE !='" + User.strLoggedInCompanyCode + "' and SY03_ASSETTRANSFER= 1 " +
                                                " and SY03_TEST="+_testDB+extraWhere+" order by SY03_NAME", "SY03");

        }

        /// <summary>
        /// Codes come in the same name order as GetTransferCompany. GetTransferCompanyComb called
        /// with the same flags gives labels at matching indexes, as long as SY03 does not change
        /// between the two queries.
        /// </summary>
        public string[] GetTransferCompanyCode(bool includeSelf, bool onlyMaintainIT)
        {
            DataView dv = GetTransferCompany(includeSelf, onlyMaintainIT);
            string[] companycode = new string[dv.Count];
            for (int i = 0; i < dv.Count; i++)
            {
                companycode[i] = dv[i]["SY03_CODE"].ToString();
            }
            return companycode;
        }

        /// <summary>
        /// Display labels "CODE - NAME" for the same list. See GetTransferCompanyCode for how the
        /// indexes pair up.
        /// </summary>
        public string[] GetTransferCompanyComb(bool includeSelf, bool onlyMaintainIT)
        {
            DataView dv = GetTransferCompany(includeSelf, onlyMaintainIT);
            string[] companycomb = new string[dv.Count];
            for (int i = 0; i < dv.Count; i++)
            {
                companycomb[i] = dv[i]["SY03_COMB"].ToString();
            }
            return companycomb;
        }
        
        /// <summary>
        /// True when SY03 has a row for the code with SY03_ASSETTRANSFER set. Unlike
        /// GetTransferCompany, it checks neither the test flag nor whether the company database
        /// exists.
        /// </summary>
        public bool IsTransferrableComp(string compcode)
        {
            if (Int32.Parse(_m_dbData.ExcuteScalar(" SELECT Count(*) FROM SY03 where SY03_ASSETTRANSFER= 1 and " +
                                                    " SY03_CODE='"+ compcode + "'").ToString()) > 0)
            {
				return true;
            }
			return false;
        }
			
		/// <summary>
		/// Get companies which use the asset currently
		/// </summary>
		public string AssetCompany(int vehicle, string container, bool onlyactive)
		{
			// Builds a comma-separated list of the transfer companies, the logged-in one included
			// and in name order, whose database has the asset, for example "A01,C03". onlyactive
			// restricts vehicles to active TR01 rows and containers to CI01 rows with CI01_AVBL=1.
			// Returns an empty string when no company has it.
			string assetcomp = "";
			int result = 0;
			DataView dv = GetTransferCompany(true, false);
			foreach(DataRowView rowView in dv)
			{
				result = 0;
				if (container == "")
				{
					result = Int32.Parse(_m_dbData.ExcuteScalar("select count(*) from MELTEREN_" + rowView["SY03_CODE"].ToString() + "_COMP.dbo.TR01 where TR01_NUMB=" + vehicle.ToString() + (onlyactive ? " and TR01_ACTIVE=1" : "")).ToString());
				}
				else
				{
					result = Int32.Parse(_m_dbData.ExcuteScalar("select count(*) from MELTEREN_" + rowView["SY03_CODE"].ToString() + "_COMP.dbo.CI01 where CI01_UNIT='" + container + "'" + (onlyactive ? " and CI01_AVBL=1" : "")).ToString());
				}

				if (result > 0)
				{
					// The first code is added without a leading comma and later ones with one.
					if (assetcomp == "")
					{
						assetcomp = assetcomp + rowView["SY03_CODE"].ToString();
					}
					else
					{
						assetcomp = assetcomp + "," + rowView["SY03_CODE"].ToString();
					}
				}
			}
			return assetcomp;
		}

		/// <summary>
		/// Returns every transfer period of the asset, in no set order, with extra display columns.
		/// These are the start date in SQL Server style 101 (mm/dd/yyyy), "CODE-NAME", and copies
		/// of the start odometer and start hour. The inner join drops periods whose company has no
		/// SY03 row, so Count can be lower than the raw AT01 row count.
		/// </summary>
		public DataView GetTransferPeriod(int vehicle, string container)
		{
			string strWhere = "";		
			if (container == "")
			{
				strWhere = " where  AT01_VID=" + vehicle;
			}
			else
			{
				strWhere = " where AT01_CID='" + container + "'";
			}
            return _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".*,convert(varchar, AT01_StartDate, 101) as StartDate_Disp, SY03_CODE+'-'+SY03_NAME as CompName, AT01_StartOdom as AT01_StartOdom_Oring, AT01_StartHour as AT01_StartHour_Oring from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " inner join SY03 on AT01_COMP=SY03_CODE  " +
                strWhere, "TransferPeriod");
		}

		/// <summary>
		/// Returns "From &lt;start&gt; to &lt;end&gt;" for comp's latest period that starts
		/// strictly before Date_Interest, or an empty string when there is none. Only the first row
		/// of the descending list is read.
		/// </summary>
		public string GetPreviousTransferPeriod(int vehicle, string container, string comp, DateTime  Date_Interest)
		{
			string strWhere = "";
	
			if (container == "")
			{
				strWhere = " where AT01_COMP='" + comp + "'  and AT01_StartDate<'" + Date_Interest.ToShortDateString() + "' and AT01_VID=" + vehicle + " order by AT01_StartDate desc ";
			}
			else
			{
				strWhere = " where AT01_COMP='" + comp + "'  and AT01_StartDate<'" + Date_Interest.ToShortDateString() + "' and AT01_CID='" + container + "'  order by AT01_StartDate desc ";
			}

            DataView dv = _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* From " + (_testDB == 0 ? "AT01" : "AT01_Test") + strWhere, "TransferPeriod");

			if (dv.Count > 0)
			{
				return "From " + DateTime.Parse(dv[0]["AT01_StartDate"].ToString()).ToShortDateString() + " to " + DateTime.Parse(dv[0]["AT01_EndDate"].ToString()).ToShortDateString();
			}
			return "";
		}

		/// <summary>
		/// Returns comp's earliest period starting strictly after Date_Interest as "From
		/// &lt;start&gt; to &lt;end&gt;". It ends with "to Now" when that period has no end date
		/// and returns an empty string when no such period exists.
		/// </summary>
		public string GetNextTransferPeriod(int vehicle, string container, string comp, DateTime  Date_Interest)
		{
			string strWhere = "";
		
			if (container == "")
			{
				strWhere = " where AT01_COMP='" + comp + "' and AT01_StartDate>'" + Date_Interest.ToShortDateString() + "' and AT01_VID=" + vehicle + " order by AT01_StartDate asc ";
			}
			else
			{
				strWhere = " where AT01_COMP='" + comp + "' and AT01_StartDate>'" + Date_Interest.ToShortDateString() + "' and AT01_CID='" + container + "' order by AT01_StartDate asc ";
			}

            DataView dv = _m_dbData.GetDataView("Select " + (_testDB == 0 ? "AT01" : "AT01_Test") + ".* From " + (_testDB == 0 ? "AT01" : "AT01_Test") + strWhere, "TransferPeriod");

			if (dv.Count > 0)
			{
                string strretval = "From " + DateTime.Parse(dv[0]["AT01_StartDate"].ToString()).ToShortDateString();
				if (dv[0]["AT01_EndDate"] != null && dv[0]["AT01_EndDate"] != System.DBNull.Value)
				{
					strretval = strretval + " to " + DateTime.Parse(dv[0]["AT01_EndDate"].ToString()).ToShortDateString();
				}
                else
                {
                    strretval = strretval + " to Now";
                }
				return strretval;
			}
			return "";
		}

		/// <summary>
		/// True when exactly one period for the asset starts on 1/1/1900 and ends on or after dt. A
		/// comparison with a null end date is never true in SQL, so an initial period that is still
		/// open does not count.
		/// </summary>
		public bool InInitialPeriod(int vehicle, string container, DateTime dt)
		{
			string strWhere = "";
            // Unlike the other date-taking methods, an earlier date is rejected outright here
            // instead of being raised to 1900-01-01.
            if(dt < new DateTime(1900,1,1,0,0,0,0))
            {
                return false;
            }
			if (container == "")
			{
				strWhere = " where  AT01_VID=" + vehicle;
			}
			else
			{
				strWhere = " where AT01_CID='" + container + "'";
			}

            // The SY03 join leaves out periods of companies with no SY03 row, matching
            // GetTransferPeriod.
            string returnStr = (_m_dbData.ExcuteScalar("Select Count(*) from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " inner join SY03 on AT01_COMP=SY03_CODE  " +
                                                        strWhere +
                                                        " and AT01_StartDate='1/1/1900' and AT01_EndDate>='"  + dt.ToShortDateString() + "'"
                                                        )).ToString();
            // The count is compared as text, so two matching initial periods give "2" and the
            // method returns false.
            if (returnStr == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary>
		/// Creates the open-ended initial period for an asset that has no period yet, owned by comp
		/// and starting 1900-01-01. The existence check runs in the same batch, so an asset with
		/// any period is left unchanged and repeated calls add nothing. Vehicles start at odometer
		/// 0 and hour 0, while containers get only the hour.
		/// </summary>
		public void AddIntialTransferPeroid(int vehicle, string container, string comp)
		{
			if (container == "")
			{
                _m_dbData.ExecuteSqlNonQuery("if(not exists(Select * from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where AT01_VID=" + vehicle.ToString() + ")) begin Insert into " + (_testDB == 0 ? "AT01" : "AT01_Test") + "(AT01_VID,AT01_COMP,AT01_StartDate,AT01_StartOdom,AT01_StartHour) values( " + vehicle.ToString() + ",'" + comp + "','1900-01-01',0,0) end");
			}
			else
			{
                _m_dbData.ExecuteSqlNonQuery("if(not exists(Select * from " + (_testDB == 0 ? "AT01" : "AT01_Test") + " where AT01_CID='" + container + "')) begin Insert into " + (_testDB == 0 ? "AT01" : "AT01_Test") + "(AT01_CID,AT01_COMP,AT01_StartDate,AT01_StartHour) values('" + container + "','" + comp + "','1900-01-01',0) end");
			}
		}

		/// <summary>
		/// Compares the integers read from characters 4 to 6 of each company's SY03_DBVERSION.
		/// Example: values whose 4th to 6th characters read "205" and "205" are equal, while "205"
		/// and "210" are not. Convert.ToInt32 throws when those characters are not numeric text.
		/// </summary>
		public bool IsDBVersionSame(string db1, string db2)
		{
			string strSql="";

			strSql	=	" select SUBSTRING(sy03_dbversion,4,3) as dbversion " + 
						"   from SY03 " +
						"  where sy03_CODE='"+db1+"'";
			int db1_version=Convert.ToInt32(	_m_dbData.ExecuteScalar(strSql)	);

			strSql	=	" SELECT substring(sy03_dbversion,4,3) as dbversion" +
						"   from sy03 " +
						"  where sy03_CODE='"+db2+"'";
			int db2_version=Convert.ToInt32( _m_dbData.ExecuteScalar(strSql)		);

			if (db1_version==db2_version)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Entry point for checking a new odometer or hour reading for an asset in company comp on
		/// dt. Period checks are skipped when comp is not a transfer company, when the asset has no
		/// periods, or when it has several and dt falls in its initial period. In those cases only
		/// the company history is checked, over the whole date range. Otherwise AssetInCompany must
		/// succeed (showing its dialog if not) and the reading must pass the period bounds before
		/// the company's own history is checked.
		/// </summary>
		public bool ValidateMeterReadingsGlobal(int vehicle, string container, DateTime dt, string comp, 
                                                bool validateodom, decimal odom, bool validateenginehour, decimal enginehour)
		{
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			bool valid = false;
			// The first true test skips the rest. GetTransferPeriod can run twice, because the
			// third test queries it again.
			if(!IsTransferrableComp(comp))
			{
				valid = true;
			}
			else if(GetTransferPeriod(vehicle, container).Count == 0)
			{
				valid = true;
			}
			else if(GetTransferPeriod(vehicle, container).Count > 1 && InInitialPeriod(vehicle, container, dt))
            {
                valid = true;
            }

			if (!valid)
            {
				// This call loads _startdate, _enddate and the meter bounds that
				// ValidateMeterReadingsInPeriod reads next, so the two calls must stay in this
				// order.
				if(AssetInCompany(vehicle, container, dt, comp, false))
				{
					//validate odom and engine hours readings in global period
					if(ValidateMeterReadingsInPeriod(vehicle, container, dt, validateodom, odom, validateenginehour, enginehour))
					{
						//validate odom and engine hours readings in local company
						_m_dbCompany = new Database(User.strServer,User.strUserId,User.strPassWord,"melteren_"+comp+"_comp");			
						// The company connection is opened just before the seven-argument
						// overload, which reads _m_dbCompany without opening it.
						return ValidateMeterReadingsInComp(vehicle, container, dt, validateodom, odom, validateenginehour, enginehour);
					}
				}
				return false;
			}
            else
            {
                // On the skip path the odometer and hour bounds are not reloaded. The company
                // check reads only the date window and the rollover flags, and the window is
                // widened here to MIN_DATE through MAX_DATE.
                _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, "melteren_" + comp + "_comp");
                _startdate	= MIN_DATE.ToShortDateString();
                _enddate    = MAX_DATE.ToShortDateString();
                //validate odom and engine hours readings in local company
                return ValidateMeterReadingsInComp(vehicle, container, dt, validateodom, odom, validateenginehour, enginehour);
            }
		}

		/// <summary>
		/// Compares the reading with the bounds AssetInCompany loaded and asks the user through
		/// Yes/No dialogs. When validateodom or validateenginehour is true, failing that meter's
		/// check is final. When false, a second dialog lets the user keep the reading anyway.
		/// Saying Yes to a below-start warning sets the matching rollover flag. The result is false
		/// only when the user declines or a required check fails.
		/// </summary>
		public	bool ValidateMeterReadingsInPeriod(int vehicle, string container, DateTime dt, 
                                                    bool validateodom, decimal odom, bool validateenginehour, decimal enginehour)
		{
			bool valid=true;
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			// An empty _startdate means no period was loaded. The window is widened and the
			// reading passes without any bound check.
			if(_startdate != "")
			{
				// Odometer bounds apply only to vehicles, and only when the loaded start is not
				// negative and the end is positive. Example: start "50000", open end "10000000.00"
				// and a reading of 49000 on a day after the period start triggers the below-start
				// warning.
				if(vehicle != 0 && decimal.Parse(_startodom) >= 0 && decimal.Parse(_endodom) > 0)
				{
                    // A reading dated on the period's own start day is exempt. The comparison uses
                    // the formatted short date strings.
                    if (odom < decimal.Parse(_startodom) && dt.ToShortDateString() != _startdate)
                    {
						DialogResult dlgresult = TxMessageDialog.Show("The Odometer reading is less than the start odometer reading of the transfer period. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
						if (dlgresult == DialogResult.No)
						{
							if(!validateodom)
							{
                                DialogResult dlgresult1 = TxMessageDialog.Show("The Odometer reading should be at least greater than the start odometer reading of the transfer period(" + _startodom + "). Do you want to continue?", "Warning", MessageBoxButtons.YesNo);

                                if (dlgresult1 == DialogResult.No)
                                {
                                    return false;
                                }
							}
							else
							{
                                TxMessageDialog.Show("The Odometer reading must be greater than " + _startodom, "Warning");
								return false;
							}
						}
						else
						{
                            // Saying Yes marks an odometer rollover for the rest of this
                            // instance's use, which suppresses the company check's "less than last
                            // reading" prompt.
                            _rollover_odom_period = true;
                        }
                    }

                    // The upper check still runs after a rollover was accepted above, and readings
                    // on the period's end day are exempt. Example: end "80000" and a reading of
                    // 81000 with validateodom true shows "must be less than 80000" and returns
                    // false.
                    if (odom > decimal.Parse(_endodom) && dt.ToShortDateString() != _enddate)
                    {
						if(!validateodom)
						{
							DialogResult dlgresult = TxMessageDialog.Show("The Odometer reading should be less than the end odometer reading of the transfer period" + _endodom + ". Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
							if (dlgresult == DialogResult.No)
							{
								return false;
							}
						}
						else
						{
                            TxMessageDialog.Show("The Odometer reading must be less than " + _endodom, "Warning");
							return false;
						}
                    }
				}
				// Engine-hour bounds are checked for vehicles and containers alike, following the
				// same pattern as the odometer block.
				if(decimal.Parse(_startenginehour) >= 0 && decimal.Parse(_endenginehour) > 0)
				{
                    if (enginehour < decimal.Parse(_startenginehour) && dt.ToShortDateString() != _startdate)
                    {
                        DialogResult dlgresult1 = TxMessageDialog.Show("The Engine Hour reading is less than the start engine hour reading of the transfer period. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);

						if (dlgresult1 == DialogResult.No)
						{
							if(!validateenginehour)
							{
                                DialogResult dlgresult = TxMessageDialog.Show("The Engine Hour reading should be greater than " + _startenginehour + ". Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
                                if (dlgresult == DialogResult.No)
                                {
                                    return false;
                                }
							}
							else
							{
                                TxMessageDialog.Show("The Engine Hour reading must be greater than " + _startenginehour , "Warning");
								return false;
							}
						}
						else
						{
                            // Accepting a below-start hour reading likewise sets the hour rollover
                            // flag used by the company check.
                            _rollover_enginehour_period = true;
                        }
                    }                     
                    if (enginehour > decimal.Parse(_endenginehour) && dt.ToShortDateString() != _enddate)
                    {
						if(!validateenginehour)
						{
							DialogResult dlgresult = TxMessageDialog.Show("The Engine Hour reading should be less than " + _endenginehour + ". Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
							if (dlgresult == DialogResult.No)
							{
								return false;
							}
						}
						else
						{
                            TxMessageDialog.Show("The Engine Hour reading must be less than " + _endenginehour , "Warning");
							return false;
						}
                    }
				}
			}
            else
            {
                _startdate = MIN_DATE.ToShortDateString();
                _enddate = MAX_DATE.ToShortDateString();
            }
			return valid;
		}

        /// <summary>
        /// Opens company comp's database, then loads period bounds with AssetInCompany, whose
        /// dialog shows if the asset is not in comp. A false result only widens the date window to
        /// MIN_DATE through MAX_DATE, and the company check below still runs.
        /// </summary>
        public bool ValidateMeterReadingsInComp(int vehicle, string container, DateTime dt, string comp, 
                                                 bool validateodom, decimal odom, bool validateenginehour, decimal enginehour)
        {
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			_m_dbCompany = new Database(User.strServer,User.strUserId,User.strPassWord,"melteren_"+comp+"_comp");	
			if(!AssetInCompany(vehicle, container, dt, comp, false))
			{
				_startdate	= MIN_DATE.ToShortDateString();
				_enddate	= MAX_DATE.ToShortDateString();
			}
            return ValidateMeterReadingsInComp(vehicle, container, dt, validateodom, odom, validateenginehour, enginehour);
		}

		/// <summary>
		/// Checks the reading against the asset's history in the company database last opened into
		/// _m_dbCompany, within _startdate through _enddate. It finds the nearest earlier reading
		/// (sodom/shours) and nearest later reading (nodom/nhours). It warns when the new value
		/// falls below the earlier one or above the later one, with the same
		/// required-versus-confirm split as ValidateMeterReadingsInPeriod.
		/// </summary>
		public bool ValidateMeterReadingsInComp(int vehicle, string container, DateTime dt, 
                                                    bool validateodom, decimal odom, bool validateenginehour, decimal enginehour)
		{
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			// A required reading of exactly zero fails here, before any query. A zero reading that
			// is not required skips its range check further down.
			if(validateodom)
			{
				if(odom == 0)
				{
                    TxMessageDialog.Show("Odometer reading is required.", "Odometer Reading Missing", MessageBoxButtons.OK);
					return false;	
				}
			}
			if(validateenginehour)
			{
				if(enginehour == 0)
				{
                    TxMessageDialog.Show("Engine Hours reading is required.", "Engine Hours Reading Required", MessageBoxButtons.OK);
					return false;
				}
			}
			string strSql = "";
			// Vehicle query. It starts from the TR01 row that has TR01_MI=1 and a reason code
			// outside CD15's REPAIR=0/TUCK=1 list. Across ME01, RM05 and non-voided RO01 it takes
			// the latest date strictly before @date and the earliest strictly after it, both
			// inside the window, with each source's highest reading on that date. A missing side
			// comes back as -1, and readings dated @date itself are ignored by both sides.
			if(vehicle  != 0)
			{
                strSql = "declare @date smalldatetime\r\n"+
                       "                        declare @period_start smalldatetime\r\n"+
                       "                        declare @period_end smalldatetime\r\n"+
                       "                    set @date = '" + dt.ToShortDateString() + "'\r\n"+
                       "                    set @period_start = '" + _startdate + "'\r\n"+
                       "                    set @period_end = '" + (_enddate) + "'\r\n"+
                       "\r\n"+
                       "                    select startodom.recdate as lastrecdate, tr01.tr01_numb, tr01.tr01_type, cast(tr01.tr01_numb as varchar) + ' - ' + tr01_desc as truk, \r\n"+
                       "                        case when startOdom.endodom is null then -1 else startOdom.endodom end as sodom, \r\n"+
                       "                        case when nextOdom.nodom is null then -1 else nextodom.nodom end as nodom,\r\n"+
                       "                        case when startOdom.endhour is null then -1 else startOdom.endhour end as shours, \r\n"+
                       "                        case when nextOdom.nHour is null then -1 else nextodom.nHour end as nhours,\r\n"+
                       "                        isnull(TR01_ODOMRO,0) as odomro, isnull(TR01_HOURRO, 0.00) as hourro,origin\r\n"+
                       "                    from (select * from tr01 where (TR01_REACODE is null or TR01_REACODE not in (select CD15_CODE from CD15 where CD15_REPAIR=0 "+
                       "and CD15_TUCK=1)) AND TR01_MI=1 and TR01_NUMB=" + vehicle + ")tr01\r\n"+
                       "                    LEFT OUTER JOIN (SELECT TR01_NUMB AS ROUTEDVehicle, tr01_type FROM "+
                       "TR01 WHERE TR01_NUMB IN (SELECT RM01_TRUK FROM RM01 WHERE RM01_ACTIVE = 1)) A ON ROUTEDVehicle = tr01.TR01_NUMB\r\n"+ 
                       "                    left outer join (\tselect r.* \r\n"+
                       "                                        from (\tselect MAX(y.currdate) as maxDate, y.truk \r\n"+
                       "                                                from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION \r\n"+
                       "                                                        SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
                       "                                                        SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n"+
                       "                                                WHERE Y.CURRDATE < @date and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n"+
                       "                                                group by y.TRUK\r\n"+
                       "                                             )z\r\n"+           
                       "                                        inner join (select * from\r\n"+
                       "                                                    (\tSELECT ME01_ID AS origin, ME01_ENDODOM AS endOdom, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION\r\n"+
                       "                                                        SELECT null as origin, RM05_ODM2 AS endOdom, RM05_ENDHOUR AS endHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
                       "                                                        SELECT null as origin, RO01_ODOM AS endOdom, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n"+
                       "                                                    where [rank]=1 AND recDate < @date and recDate>=@period_start and recDate<=@period_end \r\n"+
                       "                                        )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n"+
                       "                                    )startodom on startodom.TRUK=TR01_NUMB\r\n"+
                       "                    left outer join (\tselect r.* \r\n"+
                       "                                        from (\tselect MIN(y.currdate) as maxDate, y.truk \r\n"+
                       "                                                from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION \r\n"+
                       "                                                        SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
                       "                                                        SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n"+
                       "                                                WHERE Y.CURRDATE > @date and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n"+
                       "                                                group by y.TRUK\r\n"+
                       "                                             )z\r\n"+
                       "                                        inner join (select * from\r\n"+
                       "                                                    (\tSELECT ME01_ENDODOM AS nOdom, ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION\r\n"+
                                           "                                                        SELECT RM05_ODM2 AS nOdom, RM05_ENDHOUR AS nHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
                       "                                                        SELECT RO01_ODOM AS nOdom, RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n"+
                       "                                                        where [rank]=1 AND recDate > @date and recDate>=@period_start and recDate<=@period_end \r\n"+
                       "                                            )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n"+
                       "                                        )nextodom on nextodom.TRUK=TR01_NUMB\r\n"+
                       "                    order by tr01_numb";
			}
			else
			{
                // Container query. It has the same shape but uses only engine hours from ME01 and
                // non-voided RO01 keyed by container, for a CI01 row with CI01_MI=1 that has a
                // matching CD16 type row.
                strSql = "declare @date smalldatetime\r\n"+
                        "                        declare @period_start smalldatetime\r\n"+
                        "                        declare @period_end smalldatetime\r\n"+ 
                        "                        set @date = '" + dt.ToShortDateString() + "'\r\n"+
                        "                        set @period_start = '" + _startdate + "'\r\n"+
                        "                        set @period_end = '" + (_enddate) + "'\r\n"+
                        "\r\n"+
                        "                        select startodom.recdate as lastrecdate, ci01.ci01_unit, ci01.ci01_type, ci01_Unit + ' - ' + cd16_desc as [desc],\r\n"+
                        "                            case when startOdom.endhour is null then -1 else startOdom.endhour end as shours, \r\n"+
                        "                            case when nextOdom.nHour is null then -1 else nextodom.nHour end as nhours, origin\r\n"+
                        "                        from (select * from ci01 where CI01_MI=1 and ci01_unit='" + container + "')ci01\r\n"+
                        "                        inner join cd16 on CD16_CODE=CI01_TYPE\r\n"+
                        "                        left outer join (\tselect r.* \r\n"+
                        "                                            from (\tselect MAX(y.currdate) as maxDate, y.cont \r\n"+
                        "                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n"+
                        "                                                            SELECT RO01_SDTE AS CURRDATE, RO01_cont AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n"+
                        "                                                    WHERE Y.CURRDATE < @date and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n"+
                        "                                                    group by y.cont\r\n"+
                        "                                                 )z\r\n"+
                        "                                            inner join (select * from\r\n"+
                        "                                                        (\tSELECT ME01_ID AS origin, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_CONT AS cont, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n"+
                        "                                                            SELECT null as origin, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_CONT AS cont, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n"+
                        "                                                        where [rank]=1 AND recDate < @date and recDate>=@period_start and recDate<=@period_end \r\n"+
                        "                                            )r on r.recDate = z.maxDate and r.cont = z.cont\r\n"+
                        "                                        )startodom on startodom.cont=CI01_UNIT\r\n"+
                        "                        left outer join (\tselect r.* \r\n"+
                        "                                            from (\tselect MIN(y.currdate) as maxDate, y.cont\r\n"+
                        "                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n"+
                        "                                                            SELECT RO01_SDTE AS CURRDATE, RO01_CONT AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n"+
                        "                                                    WHERE Y.CURRDATE > @date and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n"+
                        "                                                    group by y.cont\r\n"+
                        "                                                 )z\r\n"+
                        "                                            inner join (select * from\r\n"+
                        "                                                        (\tSELECT ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_cont AS CONT, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n"+
                        "                                                            SELECT RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_cont AS CONT, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n"+
                        "                                                        where [rank]=1 AND recDate > @date and recDate>=@period_start and recDate<=@period_end \r\n"+
                        "                                            )r on r.recDate = z.maxDate and r.CONT = z.cont\r\n"+
                        "                                        )nextodom on nextodom.CONT = CI01_UNIT\r\n"+
                        "                        order by ci01.ci01_unit";
            }


			// Each side joins a union of per-source rows for the same date, so readings from two
			// sources on that date can produce several rows, and only row 0 is read. With no rows
			// at all (the asset filtered out or missing), no range check runs and the result is
			// true.
			DataView dv = _m_dbCompany.GetDataView(strSql, "VALID");
			if (dv.Count > 0)
			{
				if(vehicle != 0)
				{
					// These casts unbox the column values directly, so SODOM, NODOM and ODOMRO
					// must arrive as int and the hour columns below as decimal.
					int	sodom	= (int)dv[0]["SODOM"];
					int	nodom	= (int)dv[0]["NODOM"];
					int newOdom = (int)odom;
					int	odomrovalue	= (int)dv[0]["ODOMRO"];

					// The odometer is checked only when a reading was entered or is required.
					if(odom > 0 || validateodom)
					{					
						// sodom -1 means there is no earlier reading in the window, and an
						// accepted rollover from the period check also skips this branch. Example:
						// sodom 120000, nodom 125000 and a reading of 118000. If the user answers
						// No with validateodom true, "must be between 120000 and 125000" is shown
						// and the result is false.
						if(sodom > -1 && newOdom < sodom && !_rollover_odom_period)
						{
						    DialogResult res = TxMessageDialog.Show("The Odometer reading is less than last Odometer reading. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
							if(res == DialogResult.No)
							{
								string strMessage = "";
                                if (validateodom)
                                {
                                    // The "between" wording is used only when a later reading
                                    // exists and is not below the earlier one. Otherwise only the
                                    // lower limit is named.
                                    if ((nodom > -1) && (sodom <= nodom))
                                    {
                                        strMessage = "The Odometer reading must be between " + sodom.ToString() + " and " + nodom.ToString();
                                    }
                                    else
                                    {
                                        strMessage = "The Odometer reading must be greater than " + sodom.ToString();
                                    }
                                    TxMessageDialog.Show(strMessage, "Invalid Odometer");
                                    return false;
                                }
                                else
                                {
                                    if ((nodom > -1) && (sodom <= nodom))
                                    {
                                        strMessage = "The Odometer reading should be between " + sodom.ToString() + " and " + nodom.ToString() + ". Do you want to continue?";
                                    }
                                    else
                                    {
                                        strMessage = "The Odometer reading should be greater than " + sodom.ToString() + ". Do you want to continue?";
                                    }
                                    DialogResult dlgRes = TxMessageDialog.Show(strMessage, "Warning", MessageBoxButtons.YesNo);
                                    if (dlgRes == DialogResult.No)
                                    {
                                        return false;
                                    }

                                }				
							}
							else if((nodom > -1) && (newOdom > nodom))
							{
								// This branch is reached after the user answered Yes to the
								// below-last warning. It applies the above-next check, which can
								// only hit when the later reading is lower than the earlier one.
								if(validateodom)
								{
                                    if ((sodom <= nodom))
                                    {
                                        TxMessageDialog.Show("The Odometer reading must be between " + sodom.ToString() + " and  " + nodom.ToString(), "Invalid Odometer");
                                    }
                                    else
                                    {
                                        TxMessageDialog.Show("The Odometer reading must be less than" + nodom.ToString(), "Invalid Odometer");
                                    }
                                    return false;
								}
								string strMessage = "";
								if ((sodom <= nodom))
									strMessage = "The Odometer reading should be between " + sodom.ToString() + " and  " + nodom.ToString() + ". Do you want to continue?";
								else
									strMessage = "The Odometer reading should be less than" + nodom.ToString() + ". Do you want to continue?";
                                DialogResult dlgRes = TxMessageDialog.Show(strMessage, "Warning", MessageBoxButtons.YesNo);
								if(dlgRes == DialogResult.No)
								{
									return false;
								}
							}
						}
						else
						{
							// Normal path: the reading is not below the earlier one, or a rollover
							// was accepted, so only the later reading bounds it. Example: nodom
							// 125000 and a reading of 126000 fail outright when required, and
							// otherwise ask for confirmation.
							if((nodom > -1) && ((newOdom > nodom)))
							{
								if(validateodom)
								{
                                    if ((sodom <= nodom))
                                    {
                                        TxMessageDialog.Show("The odometer reading must be between " + sodom.ToString() + " and " + nodom.ToString(), "Invalid Odometer");
                                    }
                                    else
                                    {
                                        TxMessageDialog.Show("The odometer reading must be less than " + nodom.ToString(), "Invalid Odometer");
                                    }
                                    return false;
								}
								string strMessage = "";
								if ((sodom <= nodom))
									strMessage = "The odometer reading should be between " + sodom.ToString() + " and " + nodom.ToString() + ". Do you want to continue?";
								else
									strMessage = "The odometer reading should be less than " + nodom.ToString() + ". Do you want to continue?";
                                DialogResult dlgRes = TxMessageDialog.Show(strMessage, "Warning", MessageBoxButtons.YesNo);
								if(dlgRes == DialogResult.No)
								{
									return false;
								}
							}
						}
					}
				}
				// Hour values are read for both vehicles and containers. The checks below mirror
				// the odometer ones, keyed on validateenginehour and the hour rollover flag.
				decimal sHOURS	= (decimal)dv[0]["SHOURS"];
				decimal nHOURS	= (decimal)dv[0]["NHOURS"];
				decimal newEnHOURS = (decimal)enginehour;
				if(enginehour > 0 || validateenginehour)
				{
					if(sHOURS > -1 && newEnHOURS < sHOURS && !_rollover_enginehour_period)
					{
						DialogResult dlgResult = TxMessageDialog.Show("The Engine Hours reading is less than last Engine Hours reading.Do you want to continue?","Invalid Engine Hours",MessageBoxButtons.YesNo);
						if(dlgResult == DialogResult.No)
						{
							string strMessage = "";
							if(validateenginehour)
							{
                                if ((nHOURS > -1) && (sHOURS <= nHOURS))
                                {
                                    strMessage = "The Engine Hours reading must be between " + sHOURS.ToString() + " and " + nHOURS.ToString();
                                }
                                else
                                {
                                    strMessage = "The Engine Hours reading must be greater than " + sHOURS.ToString();
                                }
                                TxMessageDialog.Show(strMessage , "Invalid Engine Hours");
								return false;
                            }
                            else
                            {
                                if ((nHOURS > -1) && (sHOURS <= nHOURS))
                                {
                                    strMessage = "The Engine Hours should be between " + sHOURS.ToString() + " and " + nHOURS.ToString() + ". Do you want to continue?";
                                }
                                else
                                {
                                    strMessage = "The Engine Hours should be greater than " + sHOURS.ToString() + ". Do you want to continue?";
                                }
                                DialogResult dlgRes = TxMessageDialog.Show(strMessage, "Warning", MessageBoxButtons.YesNo);
                                if (dlgRes == DialogResult.No)
                                {
                                    return false;
                                }
                            }
						}
						else if((nHOURS > -1) && (newEnHOURS > nHOURS))
						{
							if(validateenginehour)
							{
                                if ((sHOURS <= nHOURS))
                                {
                                    TxMessageDialog.Show("The Engine Hours reading must be between (" + sHOURS.ToString() + " and " + nHOURS.ToString() + ")", "Invalid Engine Hours");
                                }
                                else
                                {
                                    TxMessageDialog.Show("The Engine Hours reading must be less than" + nHOURS.ToString(), "Invalid Engine Hours");
                                }
                                return false;
							}
							DialogResult dlgRes = TxMessageDialog.Show("The Engine Hours reading shoulde be less than " + nHOURS.ToString() + ". Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
							if(dlgRes == DialogResult.No)
							{
								return false;
							}
						}
					}
					else
					{
						if((nHOURS > -1) && ((newEnHOURS > nHOURS)))
						{
							if(validateenginehour)
							{
                                if ((sHOURS <= nHOURS))
                                {
                                    TxMessageDialog.Show("The Engine Hours reading must be between " + sHOURS.ToString() + " and " + nHOURS.ToString(), "Invalid Engine Hours");
                                }
                                else
                                {
                                    TxMessageDialog.Show("The Engine Hours reading must be less than " + nHOURS.ToString(), "Invalid Engine Hours");
                                }
                                return false;
							}
							DialogResult dlgRes = TxMessageDialog.Show("The Engine Hours reading should be less than " + nHOURS.ToString() + ". Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
							if(dlgRes == DialogResult.No)
							{
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Returns through the refs the starting values to offer for a new reading of the asset in
		/// company comp on dt: the latest earlier odometer and hours, plus TR01_OUOM for vehicles.
		/// It uses the same skip rules as ValidateMeterReadingsGlobal. In the period case each
		/// value is at least the period's start reading; otherwise all history is searched and
		/// negatives become 0. Returns false only when period rules apply and the asset is not in
		/// comp.
		/// </summary>
		public bool GetLastReading(int vehicle, string container, DateTime dt, string comp, ref decimal odom, ref string ouom, ref decimal enginehour)
		{
			string strSql = "";
			bool global = false;
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			// The company connection is replaced on every call, before either branch uses it.
			_m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, "melteren_" + comp + "_comp");
			if (!IsTransferrableComp(comp))
			{
				global = true;
			}
			else if (GetTransferPeriod(vehicle, container).Count == 0)
			{
				global = true;
			}
			else if (GetTransferPeriod(vehicle, container).Count > 1 && InInitialPeriod(vehicle, container, dt))
			{
				global = true;
			}

			if (!global)
			{
				// A silent lookup: no dialog is shown, but on success the period fields are
				// refreshed for the query and the minimums below.
				if (AssetInCompany(vehicle, container, dt, comp, true))
				{
					if (container == "")
					{
                        // Same earlier/later reading query as the vehicle validation, limited to
                        // the loaded period. Only sodom, tr01_ouom and shours are read from it.
                        strSql = "declare @date smalldatetime\r\n                            declare @period_start smalldatetime\r\n                            declare @period_end smalldatetime\r\n                            set @date = '" + dt.ToShortDateString() + "'\r\n                            set @period_start = '" + _startdate + "'\r\n                            set @period_end = '" + _enddate + "'\r\n\r\n                            select case when startOdom.endodom is null then -1 else startOdom.endodom end as sodom, tr01_ouom, case when startOdom.endhour is null then -1 else startOdom.endhour end as shours \r\n                            from (select * from tr01 where (TR01_REACODE is null or TR01_REACODE not in (select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=1)) AND TR01_MI=1 and TR01_NUMB=" + vehicle.ToString() + ")tr01\r\n                            LEFT OUTER JOIN (SELECT TR01_NUMB AS ROUTEDVehicle, tr01_type FROM TR01 WHERE TR01_NUMB IN (SELECT RM01_TRUK FROM RM01 WHERE RM01_ACTIVE = 1)) A ON ROUTEDVehicle = tr01.TR01_NUMB\r\n                            left outer join (\tselect r.* \r\n                                            from (\tselect MAX(y.currdate) as maxDate, y.truk \r\n                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION \r\n                                                            SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n                                                            SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n                                                    WHERE Y.CURRDATE < @date  and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n                                                    group by y.TRUK\r\n                                                    )z\r\n                                            inner join (select * from\r\n                                                        (\tSELECT ME01_ID AS origin, ME01_ENDODOM AS endOdom, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION\r\n                                                            SELECT null as origin, RM05_ODM2 AS endOdom, RM05_ENDHOUR AS endHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n                                                            SELECT null as origin, RO01_ODOM AS endOdom, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n                                                        where [rank]=1 AND recDate < @date  and recDate>=@period_start and recDate<=@period_end \r\n                                            )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n                                        )startodom on startodom.TRUK=TR01_NUMB\r\n                            left outer join (\tselect r.* \r\n                                            from (\tselect MIN(y.currdate) as maxDate, y.truk \r\n                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION \r\n                                                            SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n                                                            SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n                                                    WHERE Y.CURRDATE > @date  and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n                                                    group by y.TRUK\r\n                                                    )z\r\n                                            inner join (select * from\r\n                                                        (\tSELECT ME01_ENDODOM AS nOdom, ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION\r\n                                                            SELECT RM05_ODM2 AS nOdom, RM05_ENDHOUR AS nHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n                                                            SELECT RO01_ODOM AS nOdom, RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n                                                        where [rank]=1 AND recDate > @date and recDate>=@period_start and recDate<=@period_end \r\n                                            )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n                                        )nextodom on nextodom.TRUK=TR01_NUMB\r\n                            order by tr01_numb";
						DataView dvOdom = _m_dbCompany.GetDataView(strSql, "VALID");
						if (dvOdom.Count > 0)
						{
							// Takes the larger of the latest earlier reading and the period's
							// start. Example: sodom -1 (none in the period) with _startodom
							// "45000" gives 45000, while sodom 47000 gives 47000.
							odom = decimal.Parse(dvOdom[0]["sodom"].ToString()) > decimal.Parse(_startodom) ? decimal.Parse(dvOdom[0]["sodom"].ToString()) : decimal.Parse(_startodom);
							ouom = dvOdom[0]["tr01_ouom"].ToString();

							enginehour = decimal.Parse(dvOdom[0]["shours"].ToString()) > decimal.Parse(_startenginehour) ? decimal.Parse(dvOdom[0]["shours"].ToString()) : decimal.Parse(_startenginehour);
						}
						else
						{
							// No TR01 row passed the query's filters, so the period start values
							// are used and the unit comes straight from TR01. That second query
							// has no MI or reason-code filter.
							odom = decimal.Parse(_startodom);
							ouom = _m_dbCompany.ExcuteScalar("Select  tr01_ouom from TR01 where TR01_NUMB=" + vehicle.ToString()).ToString();
							enginehour = decimal.Parse(_startenginehour);
						}

					}
					else
					{
						// Containers have no odometer or unit here, so only hours are looked up.
						odom = 0;
						ouom = "";

                        strSql = "declare @date smalldatetime\r\n                            declare @period_start smalldatetime\r\n                            declare @period_end smalldatetime\r\n                            set @date = '" + dt.ToShortDateString() + "'\r\n                            set @period_start = '" + _startdate + "'\r\n                            set @period_end = '" + _enddate + "'\r\n\r\n                            select case when startOdom.endhour is null then -1 else startOdom.endhour end as shours\r\n                            from (select * from ci01 where CI01_MI=1 and ci01_unit='" + container + "')ci01\r\n                            inner join cd16 on CD16_CODE=CI01_TYPE\r\n                            left outer join (\tselect r.* \r\n                                                from (\tselect MAX(y.currdate) as maxDate, y.cont \r\n                                                        from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n                                                                SELECT RO01_SDTE AS CURRDATE, RO01_cont AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n                                                        WHERE Y.CURRDATE < @date  and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n                                                        group by y.cont\r\n                                                     )z\r\n                                                inner join (select * from\r\n                                                            (\tSELECT ME01_ID AS origin, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_CONT AS cont, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n                                                                SELECT null as origin, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_CONT AS cont, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n                                                            where [rank]=1 AND recDate < @date and recDate>=@period_start and recDate<=@period_end \r\n                                                )r on r.recDate = z.maxDate and r.cont = z.cont\r\n                                            )startodom on startodom.cont=CI01_UNIT\r\n                            left outer join (\tselect r.* \r\n                                                from (\tselect MIN(y.currdate) as maxDate, y.cont\r\n                                                        from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n                                                                SELECT RO01_SDTE AS CURRDATE, RO01_CONT AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n                                                        WHERE Y.CURRDATE > @date and Y.CURRDATE>=@period_start and Y.CURRDATE<=@period_end \r\n                                                        group by y.cont\r\n                                                     )z\r\n                                                inner join (select * from\r\n                                                            (\tSELECT ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_cont AS CONT, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n                                                                SELECT RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_cont AS CONT, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n                                                            where [rank]=1 AND recDate > @date and recDate>=@period_start and recDate<=@period_end \r\n                                                )r on r.recDate = z.maxDate and r.CONT = z.cont\r\n                                            )nextodom on nextodom.CONT = CI01_UNIT\r\n                            order by ci01.ci01_unit";
						DataView dvEHour = _m_dbCompany.GetDataView(strSql, "VALID");
						if (dvEHour.Count > 0)
						{
							enginehour = decimal.Parse(dvEHour[0]["shours"].ToString()) > decimal.Parse(_startenginehour) ? decimal.Parse(dvEHour[0]["shours"].ToString()) : decimal.Parse(_startenginehour);
						}
						else
						{
							enginehour = decimal.Parse(_startenginehour);
						}
					}
					return true;
				}
				return false;
			}
			// No period applies, so the same queries run without a window. The latest earlier
			// reading in the company's whole history is used, and negative values, including the
			// -1 "none" marker, become 0.
			if (container == "")
			{
                strSql = "declare @date smalldatetime\r\n" +
                             "                            set @date = '" + dt.ToShortDateString() + "'\r\n" +
                             "\r\n" +
                             "                            select case when startOdom.endodom is null then -1 else startOdom.endodom end as sodom, tr01_ouom," +
                             "case when startOdom.endhour is null then -1 else startOdom.endhour end as shours \r\n" +
                             "                            from (select * from tr01 where (TR01_REACODE is null or TR01_REACODE not in " +
                             "(select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=1)) AND TR01_MI=1 and TR01_NUMB=" + vehicle.ToString() + ")tr01\r\n" +
                             "                            LEFT OUTER JOIN (SELECT TR01_NUMB AS ROUTEDVehicle, tr01_type FROM TR01 WHERE TR01_NUMB IN " +
                             "(SELECT RM01_TRUK FROM RM01 WHERE RM01_ACTIVE = 1)) A ON ROUTEDVehicle = tr01.TR01_NUMB\r\n" +
                             "                            left outer join (\tselect r.* \r\n" +
                             "                                            from (\tselect MAX(y.currdate) as maxDate, y.truk \r\n" +
                             "                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION \r\n" +
                             "                                                            SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n" +
                             "                                                            SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n" +
                             "                                                    WHERE Y.CURRDATE < @date  \r\n" +
                             "                                                    group by y.TRUK\r\n" +
                             "                                                    )z\r\n" +
                             "                                            inner join (select * from\r\n" +
                             "                                                        (\tSELECT ME01_ID AS origin, ME01_ENDODOM AS endOdom, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION\r\n" +
                             "                                                            SELECT null as origin, RM05_ODM2 AS endOdom, RM05_ENDHOUR AS endHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n" +
                             "                                                            SELECT null as origin, RO01_ODOM AS endOdom, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n" +
                             "                                                        where [rank]=1 AND recDate < @date \r\n" +
                             "                                            )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n" +
                             "                                        )startodom on startodom.TRUK=TR01_NUMB\r\n" +
                             "                            left outer join (\tselect r.* \r\n" +
                             "                                            from (\tselect MIN(y.currdate) as maxDate, y.truk \r\n" +
                             "                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION \r\n" +
                             "                                                            SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n" +
                             "                                                            SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n" +
                             "                                                    WHERE Y.CURRDATE > @date \r\n" +
                             "                                                    group by y.TRUK\r\n" +
                             "                                                    )z\r\n" +
                             "                                            inner join (select * from\r\n" +
                             "                                                        (\tSELECT ME01_ENDODOM AS nOdom, ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endhour is not null or me01_endodom is not null) UNION\r\n" +
                             "                                                            SELECT RM05_ODM2 AS nOdom, RM05_ENDHOUR AS nHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n" +
                             "                                                            SELECT RO01_ODOM AS nOdom, RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n" +
                             "                                                        where [rank]=1 AND recDate > @date \r\n" +
                             "                                            )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n" +
                             "                                        )nextodom on nextodom.TRUK=TR01_NUMB\r\n" +
                             "                            order by tr01_numb";

				DataView dvOdom = _m_dbCompany.GetDataView(strSql, "VALID");
				if (dvOdom.Count > 0)
				{
					odom = decimal.Parse(dvOdom[0]["sodom"].ToString()) >= 0 ? decimal.Parse(dvOdom[0]["sodom"].ToString()) : 0;
					ouom = dvOdom[0]["tr01_ouom"].ToString();
					enginehour = decimal.Parse(dvOdom[0]["shours"].ToString()) >= 0 ? decimal.Parse(dvOdom[0]["shours"].ToString()) : 0;
				}
				else
				{
					odom = 0;
					ouom = "";
					enginehour = 0;
				}
			}
			else
			{
				odom = 0;
				ouom = "";
                strSql = "declare @date smalldatetime\r\n" +
                                "                            set @date = '" + dt.ToShortDateString() + "'\r\n" +
                                "\r\n" +
                                "                            select case when startOdom.endhour is null then -1 else startOdom.endhour end as shours\r\n" +
                                "                            from (select * from ci01 where CI01_MI=1 and ci01_unit='" + container + "')ci01\r\n" +
                                "                            inner join cd16 on CD16_CODE=CI01_TYPE\r\n" +
                                "                            left outer join (\tselect r.* \r\n" +
                                "                                                from (\tselect MAX(y.currdate) as maxDate, y.cont \r\n" +
                                "                                                        from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n" +
                                "                                                                SELECT RO01_SDTE AS CURRDATE, RO01_cont AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n" +
                                "                                                        WHERE Y.CURRDATE < @date  \r\n" +
                                "                                                        group by y.cont\r\n" +
                                "                                                        )z\r\n" +
                                "                                                inner join (select * from\r\n" +
                                "                                                            (\tSELECT ME01_ID AS origin, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_CONT AS cont, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n" +
                                "                                                                SELECT null as origin, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_CONT AS cont, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n" +
                                "                                                            where [rank]=1 AND recDate < @date \r\n" +
                                "                                                )r on r.recDate = z.maxDate and r.cont = z.cont\r\n" +
                                "                                            )startodom on startodom.cont=CI01_UNIT\r\n" +
                                "                            left outer join (\tselect r.* \r\n" +
                                "                                                from (\tselect MIN(y.currdate) as maxDate, y.cont\r\n" +
                                "                                                        from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n" +
                                "                                                                SELECT RO01_SDTE AS CURRDATE, RO01_CONT AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n" +
                                "                                                        WHERE Y.CURRDATE > @date \r\n" +
                                "                                                        group by y.cont\r\n" +
                                "                                                        )z\r\n" +
                                "                                                inner join (select * from\r\n" +
                                "                                                            (\tSELECT ME01_ENDHOUR AS nHour, ME01_DATE AS recDate, ME01_cont AS CONT, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n" +
                                "                                                                SELECT RO01_HOUR AS nHour, RO01_SDTE AS recDate, RO01_cont AS CONT, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n" +
                                "                                                            where [rank]=1 AND recDate > @date \r\n" +
                                "                                                )r on r.recDate = z.maxDate and r.CONT = z.cont\r\n" +
                                "                                            )nextodom on nextodom.CONT = CI01_UNIT\r\n" +
                                "                            order by ci01.ci01_unit";

				DataView dvEHour = _m_dbCompany.GetDataView(strSql, "VALID");
				if (dvEHour.Count > 0)
				{
					enginehour = decimal.Parse(dvEHour[0]["shours"].ToString()) >= 0 ? decimal.Parse(dvEHour[0]["shours"].ToString()) : 0;
				}
				else
				{
					enginehour = 0;
				}
			}
			return true;
		}

        /// <summary>
        /// Finds the asset's latest reading strictly before dt in company comp's database, with no
        /// period window. It returns that reading's date in dt_trans along with the odometer and
        /// hours, where negative or missing values become 0. dt_trans keeps the caller's value when
        /// no earlier reading exists. The AT02 writers below use it.
        /// </summary>
        public void GetLastReading_local(int vehicle,string container,DateTime dt, string comp, ref DateTime dt_trans, ref decimal odom, ref decimal enginehour)
		{
			string strSql="";
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			_m_dbCompany = new Database(User.strServer,User.strUserId,User.strPassWord,"melteren_"+comp+"_comp");
			if(container == "")
			{
				// Only the earlier-reading side is joined, and lastrecdate is returned so the
				// caller learns which day the values belong to.
				strSql	= "declare @date smalldatetime\r\n" +
						  "                        set @date = '"+ dt.ToShortDateString() +"'\r\n"+				
						  "\r\n"+
						  "                        select startodom.recdate as lastrecdate,case when startOdom.endodom is null then -1 else startOdom.endodom end as sodom, tr01_ouom,case when startOdom.endhour is null then -1 else startOdom.endhour end as shours \r\n"+
						  "                        from (select * from tr01 where (TR01_REACODE is null or TR01_REACODE not in (select CD15_CODE from CD15 where CD15_REPAIR=0 and CD15_TUCK=1)) AND TR01_MI=1 and TR01_NUMB="+vehicle.ToString()+")tr01\r\n" +
						  "                        LEFT OUTER JOIN (SELECT TR01_NUMB AS ROUTEDVehicle, tr01_type FROM TR01 WHERE TR01_NUMB IN (SELECT RM01_TRUK FROM RM01 WHERE RM01_ACTIVE = 1)) A ON ROUTEDVehicle = tr01.TR01_NUMB\r\n" +
						  "                        left outer join (\tselect r.* \r\n"+
						  "                                        from (\tselect MAX(y.currdate) as maxDate, y.truk \r\n"+
								                "                                                from (  SELECT ME01_DATE AS CURRDATE, ME01_TRUK AS TRUK FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION \r\n"+
						  "                                                        SELECT RM05_DATE AS CURRDATE, RM05_TRUK AS TRUK FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
						  "                                                        SELECT RO01_SDTE AS CURRDATE, RO01_TRUK AS TRUK FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))y\r\n"+
						  "                                                WHERE Y.CURRDATE < @date  \r\n" +
						 			    "                                                group by y.TRUK\r\n"+
						  "                                                )z\r\n"+
                                "                                        inner join (select * from\r\n"+ 
						  "                                                    (\tSELECT ME01_ID AS origin, ME01_ENDODOM AS endOdom, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_TRUK AS TRUK, row_number() over (partition by me01_truk,me01_date order by me01_endodom desc,me01_endhour desc) as [rank] FROM ME01 where (me01_endodom is not null or me01_endhour is not null) UNION\r\n"+
						  "                                                        SELECT null as origin, RM05_ODM2 AS endOdom, RM05_ENDHOUR AS endHour, RM05_DATE AS recDate, RM05_TRUK AS TRUK,row_number() over (partition by rm05_truk,rm05_date order by rm05_odm2 desc,rm05_endhour desc) as [rank]  FROM RM05 where (rm05_odm2 is not null or rm05_endhour is not null) UNION\r\n"+
						  "                                                        SELECT null as origin, RO01_ODOM AS endOdom, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_TRUK AS TRUK, row_number() over (partition by ro01_truk,ro01_sdte order by ro01_odom desc,ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and (ro01_odom is not null or ro01_hour is not null))x\r\n"+
						  "                                                    where [rank]=1 AND recDate < @date \r\n"+			
                                "                                        )r on r.recDate = z.maxDate and r.TRUK = z.TRUK\r\n"+
						  "                                    )startodom on startodom.TRUK=TR01_NUMB\r\n"+
                        			 "                        order by tr01_numb";
				DataView dvOdom=_m_dbCompany.GetDataView(strSql,"VALID");

                if (dvOdom.Count > 0)
                {
                    // Several rows can share the latest date when more than one source recorded
                    // that day. Sorting by date then odometer puts the highest odometer first, and
                    // re-sorting by hours then picks the highest hours, possibly from a different
                    // row. Example: rows (3/5, 100, 5) and (3/5, 90, 8) give odometer 100 and
                    // hours 8.
                    dvOdom.Sort = "lastrecdate desc,sodom desc ";
                    odom = decimal.Parse(dvOdom[0]["sodom"].ToString()) >= 0 ? decimal.Parse(dvOdom[0]["sodom"].ToString()) : 0;
                    dvOdom.Sort = "lastrecdate desc,shours desc ";
                    enginehour = decimal.Parse(dvOdom[0]["shours"].ToString()) >= 0 ? decimal.Parse(dvOdom[0]["shours"].ToString()) : 0;
                    // The date is read after the hour sort. lastrecdate is empty text when no
                    // earlier reading exists, and dt_trans is then left alone.
                    if (dvOdom[0]["lastrecdate"].ToString() != "")
                    {
                        dt_trans = DateTime.Parse(dvOdom[0]["lastrecdate"].ToString());
                    }
                }
                else
                {
                    odom = 0;
                    enginehour = 0;
                }
			}
			else
			{
				odom = 0;
				strSql	= "declare @date smalldatetime\r\n" +
						  "                        set @date = '"+ dt.ToShortDateString() +"'\r\n"+				
						  "\r\n"+
						  "                        select  startodom.recdate as lastrecdate, case when startOdom.endhour is null then -1 else startOdom.endhour end as shours\r\n"+
						  "                        from (select * from ci01 where CI01_MI=1 and ci01_unit='"+container+"')ci01\r\n"+
						  "                        inner join cd16 on CD16_CODE=CI01_TYPE\r\n"+
						  "                        left outer join (\tselect r.* \r\n"+
						  "                                            from (\tselect MAX(y.currdate) as maxDate, y.cont \r\n"+
						  "                                                    from (  SELECT ME01_DATE AS CURRDATE, ME01_CONT AS cont FROM ME01 where me01_endhour is not null UNION \r\n"+
						  "                                                            SELECT RO01_SDTE AS CURRDATE, RO01_cont AS cont FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)y\r\n"+
						  "                                                    WHERE Y.CURRDATE < @date  \r\n" +
						  "                                                    group by y.cont\r\n"+
						  "                                                    )z\r\n"+
						  "                                            inner join (select * from\r\n"+
						  "                                                        (\tSELECT ME01_ID AS origin, ME01_ENDHOUR AS endHour, ME01_DATE AS recDate, ME01_CONT AS cont, row_number() over (partition by me01_cont,me01_date order by me01_endhour desc) as [rank] FROM ME01 where me01_endhour is not null UNION\r\n"+
						  "                                                            SELECT null as origin, RO01_HOUR AS endHour, RO01_SDTE AS recDate, RO01_CONT AS cont, row_number() over (partition by ro01_cont,ro01_sdte order by ro01_hour desc) as [rank]  FROM RO01 WHERE RO01_VDATE IS NULL and ro01_hour is not null)x\r\n"+
						  "                                                        where [rank]=1 AND recDate < @date \r\n"+
						  "                                            )r on r.recDate = z.maxDate and r.cont = z.cont\r\n"+
						  "                                        )startodom on startodom.cont=CI01_UNIT\r\n"+
						  "                        order by ci01.ci01_unit";
				DataView dvEHour=_m_dbCompany.GetDataView(strSql,"VALID");

                if (dvEHour.Count > 0)
                {
                    dvEHour.Sort = "lastrecdate desc,shours desc ";
                    enginehour = decimal.Parse(dvEHour[0]["shours"].ToString()) >= 0 ? decimal.Parse(dvEHour[0]["shours"].ToString()) : 0;
                    if (dvEHour[0]["lastrecdate"].ToString() != "")
                    {
                        dt_trans = DateTime.Parse(dvEHour[0]["lastrecdate"].ToString());
                    }
                }
                else
                {
                    enginehour = 0;
                }
			}
		}

		/// <summary>
		/// Maintains the asset's AT02 row with its latest date, company and readings, and does
		/// nothing unless odom or hour is positive. A later dt inserts the row (when none exists)
		/// or overwrites it, writing only positive readings. The same calendar day merges by
		/// company, and an earlier day leaves the row alone.
		/// </summary>
		public void UpdateLatestUsageInfo(DateTime dt, int vehicle, string container, string comp, decimal odom, decimal hour)
		{
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
			DateTime usageDate = GetLatestUsageDate(vehicle, container);			
			bool ValidForSave = false;
			// A call with both readings zero or negative writes nothing, not even the date.
			if(odom > 0 || hour > 0)
			{
				ValidForSave = true;
			}
			if(ValidForSave)
			{
				// GetLatestUsageDate returns MIN_DATE when no row exists, so the first save for an
				// asset goes to the insert. A stored row dated exactly 1900-01-01 is also taken as
				// missing here, and a further row is inserted.
				if(dt > usageDate)
				{
					if(usageDate == MIN_DATE)
					{
						if(container == "")
						{
                            _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT02" : "AT02_Test") + "(AT02_VID,AT02_Odom,AT02_Hour,AT02_Date,AT02_Comp) values(" + vehicle.ToString() + "," + odom.ToString() + "," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");
						}
						else
						{
                            _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT02" : "AT02_Test") + "(AT02_CID,AT02_Hour,AT02_Date,AT02_Comp) values('" + container.ToString() + "'," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");
						}
					}
					else
					{
						// The date and company are always overwritten, but a zero odometer or hour
						// leaves the stored value as it was.
						string strUpdate;
						if(container == "")
						{
                            strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
						    if(odom > 0)
							{
								strUpdate = strUpdate + ", AT02_Odom=" + odom.ToString();
							}
							if(hour > 0)
							{
								strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
							}
							strUpdate = strUpdate + " where AT02_VID=" + vehicle.ToString();
							_m_dbData.ExcuteSqlNonQuery(strUpdate);
						}
						else
						{
                            strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
						    if(hour > 0)
							{
								strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
							}
							strUpdate = strUpdate + " where AT02_CID='" + container.ToString() + "' ";
							_m_dbData.ExcuteSqlNonQuery(strUpdate);
						}

					}
				}
				else if (dt.ToShortDateString() == usageDate.ToShortDateString())
				{
					// Same day as the stored date. For the same company, values are written as
					// passed, zero included. For a different company, the row is taken over for a
					// meter only where its stored value is lower. Example: stored company B at
					// 5000 and new company A at 5200 moves the row to A at 5200, while a stored
					// 5300 stays with B.
					if(container == "")
					{	
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Odom=" + odom.ToString() + " where AT02_VID=" + vehicle.ToString() + " and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Odom=" + odom.ToString() + ", AT02_Comp='" + comp + "' where AT02_VID=" + vehicle.ToString() + " and AT02_Comp<>'" + comp + "' and AT02_Odom<" + odom.ToString());  
                        // Order matters here. Once the odometer update above hands the row to the
                        // new company, this statement matches it by company and writes the hour as
                        // passed, even if the stored hour is higher.
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + " where AT02_VID=" + vehicle.ToString() + " and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + ", AT02_Comp='" + comp + "' where AT02_VID=" + vehicle.ToString() + " and AT02_Comp<>'" + comp + "' and AT02_Hour<" + hour.ToString());  
					}
					else
					{
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + " where AT02_CID='" + container.ToString() + "' and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + ", AT02_Comp='" + comp + "' where AT02_CID='" + container.ToString() + "' and AT02_Comp<>'" + comp + "' and AT02_Hour<" + hour.ToString());  
					}

				}
			}
		}

        /// <summary>
        /// Wraps the truck's first AT02 row into a Telemetry. Odometer and hours are copied only
        /// when not null and not -1, and the rollover values only when not null. With no row at
        /// all, both readings are set to -1.
        /// </summary>
        public Telemetry GetLastOdomAndHours(int truck)
		{
            Telemetry res = new Telemetry();
            
            DataView dv = GetLastOdomAndHoursDataView(truck);
            if (dv != null && dv.Count > 0)
            {
                DataRowView dr = dv[0];
                if (dr["ODOM"] != System.DBNull.Value && Convert.ToInt32(dv[0]["ODOM"]) != -1)
                {
                    res.Odom = Convert.ToInt32(dv[0]["ODOM"]);
                }

                if (dr["HOURS"] != System.DBNull.Value && Convert.ToDecimal(dv[0]["HOURS"]) != -1.0M)
                {
                    res.EngineHours = Convert.ToDecimal(dv[0]["HOURS"]);
                }                

                if (dr["ODOMRO"] != System.DBNull.Value)
                {
                    res.OdomRollover = Convert.ToInt32(dv[0]["ODOMRO"]);
                }

                if (dr["HOURRO"] != System.DBNull.Value)
                {
                    res.HoursRollover = Convert.ToInt32(dv[0]["HOURRO"]);
                }

            }
            else
            {
                res.Odom = -1;
                res.EngineHours = -1.0M;                
            }

            return res;
        }

        /// <summary>
        /// Reads the truck's AT02 (or AT02_Test) row from the data database by its three-part name.
        /// It is joined to TR01 in the logged-in company's database for the rollover values, which
        /// default to 0. The three bit columns are constant false. _m_dbCompany is replaced with
        /// the logged-in company's connection, and the test flag is queried again instead of using
        /// _testDB.
        /// </summary>
        public DataView GetLastOdomAndHoursDataView(int truck)
        {
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            if (IsTestComp(User.strLoggedInCompanyCode) == 1)
            {
                return _m_dbCompany.GetDataView(@"select 
	                            AT02_ODOM as 'ODOM', 
	                            AT02_HOUR as 'HOURS', 
	                            AT02_DATE as 'DATE', 
	                            'AT02' as 'TABLE',	
	                            isnull(tr01_odomro,0) as odomRO, 
	                            isnull(tr01_hourRO,0) as hourRO, 
	                            cast(0 as bit) as ignoreOdom, 
	                            cast(0 as bit) as ignoreHours, 
                                cast(0 as bit) as beenChecked  
                            from 
	                            MELTEREN_DATA.dbo.at02_test
                            left join TR01 on TR01.TR01_NUMB = AT02_VID
                            where
                                AT02_VID = " + truck, "LASTVALUES");
            }
            else
            {
                return _m_dbCompany.GetDataView(@"select 
	                    AT02_ODOM as 'ODOM', 
	                    AT02_HOUR as 'HOURS', 
	                    AT02_DATE as 'DATE', 
	                    'AT02' as 'TABLE',	
	                    isnull(tr01_odomro,0) as odomRO, 
	                    isnull(tr01_hourRO,0) as hourRO, 
	                    cast(0 as bit) as ignoreOdom, 
	                    cast(0 as bit) as ignoreHours, 
                        cast(0 as bit) as beenChecked  
                    from 
	                    MELTEREN_DATA.dbo.at02
                    left join TR01 on TR01.TR01_NUMB = AT02_VID
                    where
                        AT02_VID = " + truck, "LASTVALUES");
            }

        }


        /// <summary>
        /// Variant that takes its values from the asset's latest reading before dt in comp's own
        /// database instead of from the caller. It writes only when that reading has a positive
        /// odometer or hour.
        /// </summary>
        public void UpdateLatestUsageInfo(DateTime dt, int vehicle, string container, string comp)
		{
			DateTime usageDate = GetLatestUsageDate(vehicle, container);
			// Starts at DateTime's default value (year 1). If no earlier reading exists it stays
			// there, but odom and hour are then 0 and nothing is written.
			DateTime dt_trans = new DateTime();
			decimal odom=0, hour=0;
			GetLastReading_local(vehicle, container, dt,comp,ref dt_trans, ref odom, ref hour);
			bool ValidForSave = false;
			if(odom > 0 || hour > 0)
			{
				ValidForSave = true;
			}
			if(ValidForSave)
			{
				// dt_trans, the date of the reading found, decides the branch. A later day than
				// the stored date inserts or updates, the same day merges by company, and an
				// earlier day is skipped.
				if(dt_trans > usageDate)
				{
					if(usageDate == MIN_DATE)
					{
						if(container == "")
						{
                            _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT02" : "AT02_Test") + "(AT02_VID,AT02_Odom,AT02_Hour,AT02_Date,AT02_Comp) values(" + vehicle.ToString() + "," + odom.ToString() + "," + hour.ToString() + ",'" + dt_trans.ToShortDateString() + "','" + comp + "')");
						}
						else
						{
                            _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT02" : "AT02_Test") + "(AT02_CID,AT02_Hour,AT02_Date,AT02_Comp) values('" + container.ToString() + "'," + hour.ToString() + ",'" + dt_trans.ToShortDateString() + "','" + comp + "')");
						}
					}
					else
					{
						string strUpdate;
						if(container == "")
						{
                            // The updated row is dated dt, the caller's date, while the insert
                            // above uses dt_trans.
                            strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
							if(odom > 0)
							{
								strUpdate = strUpdate + ", AT02_Odom=" + odom.ToString();
							}
							if(hour > 0)
							{
								strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
							}
							strUpdate = strUpdate + " where AT02_VID=" + vehicle.ToString();
							_m_dbData.ExcuteSqlNonQuery(strUpdate);
						}
						else
						{
                            strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
							if(hour > 0)
							{
								strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
							}
							strUpdate = strUpdate + " where AT02_CID='" + container.ToString() + "' ";
							_m_dbData.ExcuteSqlNonQuery(strUpdate);
						}
					}
				}
				else if (dt_trans.ToShortDateString() == usageDate.ToShortDateString())
				{
					if(container == "")
					{
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Odom=" + odom.ToString() + " where AT02_VID=" + vehicle.ToString() + " and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Odom=" + odom.ToString() + ", AT02_Comp='" + comp + "' where AT02_VID=" + vehicle.ToString() + " and AT02_Comp<>'" + comp + "' and AT02_Odom<" + odom.ToString());
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + " where AT02_VID=" + vehicle.ToString() + " and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + ", AT02_Comp='" + comp + "' where AT02_VID=" + vehicle.ToString() + " and AT02_Comp<>'" + comp + "' and AT02_Hour<" + hour.ToString());

					}
					else
					{
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + " where AT02_CID='" + container.ToString() + "' and AT02_Comp='" + comp + "' ");
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Hour=" + hour.ToString() + ", AT02_Comp='" + comp + "' where AT02_CID='" + container.ToString() + "' and AT02_Comp<>'" + comp + "' and AT02_Hour<" + hour.ToString());  
					}
				}
			}
		}

		/// <summary>
		/// Overwrites the asset's AT02 row with the latest reading before dt from comp's database,
		/// ignoring the stored date, so the date can move backwards. The row is dated dt, not the
		/// reading's date, and zero values leave stored ones in place. When no row exists, nothing
		/// is inserted.
		/// </summary>
		public void ResetLatestUsageInfo(DateTime dt, int vehicle, string container, string comp)
		{
			DateTime dt_trans = MIN_DATE;
			decimal odom=0, hour=0;
			GetLastReading_local(vehicle, container, dt,comp,ref dt_trans,ref odom, ref hour);
			bool ValidForSave = false;
			if(odom > 0 || hour > 0)
			{
				ValidForSave = true;
			}
			if(ValidForSave)
			{
				string strUpdate;
				if(container == "")
				{
                    strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
					if(odom > 0)
					{
						strUpdate = strUpdate + ", AT02_Odom=" + odom.ToString();
					}
					if(hour > 0)
					{
						strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
					}
					strUpdate = strUpdate + " where AT02_VID=" + vehicle.ToString();
					_m_dbData.ExcuteSqlNonQuery(strUpdate);
				}
				else
				{
                    strUpdate = "Update " + (_testDB == 0 ? "AT02" : "AT02_Test") + " set AT02_Date='" + dt.ToShortDateString() + "',AT02_Comp='" + comp + "' ";
					if(hour > 0)
					{
						strUpdate = strUpdate + ", AT02_Hour=" + hour.ToString();
					}
					strUpdate = strUpdate + " where AT02_CID='" + container.ToString() + "' ";
					_m_dbData.ExcuteSqlNonQuery(strUpdate);
				}
			}
		}

		/// <summary>
		/// Date of the asset's first AT02 row, or MIN_DATE when there is none. Callers treat
		/// MIN_DATE as "insert".
		/// </summary>
		public DateTime GetLatestUsageDate(int vehicle, string container)
		{
			DateTime usageDate = MIN_DATE;
			DataView dv= new DataView();
			if(container == "")
			{	
                dv = _m_dbData.GetDataView("Select * from " + (_testDB == 0 ? "AT02" : "AT02_Test") + " where AT02_VID=" + vehicle.ToString(), "AT02");          
			}
			else
			{
                dv = _m_dbData.GetDataView("Select * from " + (_testDB == 0 ? "AT02" : "AT02_Test") + " where AT02_CID='" + container.ToString() + "'", "AT02");             
			}
			if(dv.Count > 0)
			{
				// Only the first row is read, so if the asset has more than one, the server's row
				// order decides which date counts.
				usageDate = DateTime.Parse(dv[0]["AT02_DATE"].ToString());
			}
			return usageDate;
		}

        /// <summary>
        /// Maintains the AT03 row for one PM code and asset, like UpdateLatestUsageInfo but with no
        /// positive-value guard, so zeros are stored. A later date inserts or overwrites, the same
        /// day runs the four company-merging updates, and an earlier date does nothing. PM and
        /// container go straight into SQL literals; the callers shown pass them with quotes already
        /// doubled.
        /// </summary>
        public void UpdateLatestPMInfo(string PM, int vehicle, string container, DateTime dt, string comp, decimal odom, decimal hour)
		{
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            DateTime pmDate = GetLatestPMDate(vehicle, container, PM);
            // The stored date has no time part, so a dt later in the same day compares greater and
            // overwrites the row. Only a dt at midnight reaches the merge branch below.
            if (dt > pmDate)
            {
                if (pmDate == MIN_DATE)
                {
                    if (container == "")
                    {
                        _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT03" : "AT03_Test") + "(AT03_PMCODE, AT03_VID, AT03_Odom,AT03_Hour,AT03_PMDate,AT03_Comp) values('" + PM + "'," + vehicle.ToString() + "," + odom.ToString() + "," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");
                    }
                    else
                    {
                        _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT03" : "AT03_Test") + "(AT03_PMCODE, AT03_CID, AT03_Hour,AT03_PMDate,AT03_Comp) values('" + PM + "','" + container + "'," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");
                    }
                }
                else
                {
                    if (container == "")
                    {
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Odom=" + odom.ToString() + ",AT03_Hour=" + hour.ToString() + ",AT03_PMDate='" + dt.ToShortDateString() + "',AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and AT03_VID=" + vehicle.ToString());
                    }
                    else
                    {
                        _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + ",AT03_PMDate='" + dt.ToShortDateString() + "',AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and AT03_CID='" + container.ToString() + "' ");
                    }
                }
            }
            else if (dt.ToShortDateString() == pmDate.ToShortDateString())
            {
                if (container == "")
                {
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Odom=" + odom.ToString() + " where AT03_PMCODE='" + PM + "' and  AT03_VID=" + vehicle.ToString() + " and AT03_Comp='" + comp + "' ");
                    // As in the usage merge, after this statement hands the row to a new company,
                    // the hour update that follows matches it by company and writes the hour
                    // unconditionally.
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Odom=" + odom.ToString() + ", AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and  AT03_VID=" + vehicle.ToString() + " and AT03_Odom<" + odom.ToString() + " and AT03_Comp<>'" + comp + "' ");
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + " where AT03_PMCODE='" + PM + "' and  AT03_VID=" + vehicle.ToString() + " and AT03_Comp='" + comp + "' ");
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + ", AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and  AT03_VID=" + vehicle.ToString() + " and AT03_Hour<" + hour.ToString() + " and AT03_Comp<>'" + comp + "' ");
                }
                else
                {
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + " where AT03_PMCODE='" + PM + "' and  AT03_CID='" + container.ToString() + "' and AT03_Comp='" + comp + "'");
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + ", AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and  AT03_CID='" + container.ToString() + "' and AT03_Hour<" + hour.ToString() + " and AT03_Comp<>'" + comp + "' ");
                }
            }
		}

        /// <summary>
        /// Inserts the AT03 row if none exists. Otherwise it overwrites odometer, hours, date and
        /// company, whatever the stored date is.
        /// </summary>
        public void ResetLatestPMInfo(string PM, int vehicle, string container, DateTime dt, string comp, decimal odom, decimal hour)
		{
            dt = dt >= new DateTime(1900, 1, 1, 0, 0, 0, 0) ? dt : new DateTime(1900, 1, 1, 0, 0, 0, 0);
            DateTime pmDate = GetLatestPMDate(vehicle, container, PM);
            if (pmDate == MIN_DATE)
            {
                if (container == "")
                {
                    _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT03" : "AT03_Test") + "(AT03_PMCODE, AT03_VID, AT03_Odom,AT03_Hour,AT03_PMDate,AT03_Comp) values('" + PM + "'," + vehicle.ToString() + "," + odom.ToString() + "," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");

                }
                else
                {
                    _m_dbData.ExcuteSqlNonQuery("Insert into " + (_testDB == 0 ? "AT03" : "AT03_Test") + "(AT03_PMCODE, AT03_CID, AT03_Hour,AT03_PMDate,AT03_Comp) values('" + PM + "','" + container + "'," + hour.ToString() + ",'" + dt.ToShortDateString() + "','" + comp + "')");
                }
            }
            else
            {
                if (container == "")
                {
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Odom=" + odom.ToString() + ",AT03_Hour=" + hour.ToString() + ",AT03_PMDate='" + dt.ToShortDateString() + "',AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and AT03_VID=" + vehicle.ToString());
                }
                else
                {
                    _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_Hour=" + hour.ToString() + ",AT03_PMDate='" + dt.ToShortDateString() + "',AT03_Comp='" + comp + "' where AT03_PMCODE='" + PM + "' and AT03_CID='" + container.ToString() + "' ");
                }            
            }
		}

		/// <summary>
		/// Rebuilds AT03 from company comp. For every active PM code and truck/container pair it
		/// takes the latest non-voided RO01 row dated before tomorrow that has an odometer, hour or
		/// end date. It writes that row under the code and under every code reachable through
		/// PM01_LINK. A missing truck, container or reading comes through as 0 or empty text.
		/// </summary>
		public void UpdateLatestPMInfo(string comp)
		{
			// This must be set before GetLinkedPMCode, which queries _m_dbCompany without opening
			// it.
			_m_dbCompany = new Database(User.strServer,User.strUserId,User.strPassWord,"melteren_"+comp+"_comp");	

            ArrayList pmCodes = new ArrayList();
            // row_number partitions by code, truck and container and keeps rank 1: the latest
            // start date, then the highest odometer, then the highest hours. RO01_SDTE before
            // tomorrow's date keeps rows through the end of today.
            string strSql = "Select *\r\n                                                        from\r\n                                                        (\r\n                                                        select PM01_CODE,isnull(RO01_TRUK,0) as RO01_TRUK,isnull(RO01_CONT,'') as RO01_CONT,RO01_SDTE, isnull(RO01_ODOM,0) as ODOM, isnull(RO01_HOUR,0) as [Hour], \r\n                                                        row_number() over (partition by PM01_CODE,ro01_truk,RO01_CONT order by ro01_sdte desc,RO01_ODOM desc,RO01_HOUR desc) as [rank] \r\n                                                        from RO01\r\n                                                        inner join PM01 on RO01_PM=PM01_ID and PM01_ACTIVE=1\r\n                                                        where (RO01_ODOM is not null or RO01_HOUR is not null or RO01_EDTE is not null) and RO01_VDATE IS NULL \r\n                                                        )X\r\n                                                        where [rank]=1 and RO01_SDTE<'"+DateTime.Now.AddDays(1).ToShortDateString()+"'";       
			DataView dv = _m_dbCompany.GetDataView(strSql, "Latest PM");
			foreach(DataRowView rv in dv)
			{
				pmCodes = GetLinkedPMCode(rv["PM01_CODE"].ToString());
				foreach(string pmcode in pmCodes)
				{
                    // Quotes in the code and container are doubled because the seven-argument
                    // overload pastes them into SQL. An empty container sends the row down the
                    // vehicle path, even with truck 0.
                    UpdateLatestPMInfo(pmcode.Replace("'","''"), int.Parse(rv["RO01_TRUK"].ToString()), rv["RO01_CONT"].ToString().Replace("'", "''"), DateTime.Parse(rv["RO01_SDTE"].ToString()), comp, 
                                        decimal.Parse(rv["ODOM"].ToString()),
                                        decimal.Parse(rv["HOUR"].ToString()));
				}
			}
		}

        /// <summary>
        /// Re-syncs one PM code for one asset from comp's RO01 history and overwrites the AT03 row
        /// through ResetLatestPMInfo, even when the stored date is later. The container and PM code
        /// are SQL parameters here, so callers pass them unescaped; they are escaped only when
        /// handed on. Linked PM codes are not expanded.
        /// </summary>
        public void UpdateLatestPMInfo(string PM, int vehicle, string container, string comp)
		{
			_m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, "melteren_" + comp + "_comp");

			string strSql = "Select * from\r\n                            (\r\n                            select PM01_CODE,isnull(RO01_TRUK,0) as RO01_TRUK,isnull(RO01_CONT,'') as RO01_CONT,RO01_SDTE, isnull(RO01_ODOM,0) as ODOM, isnull(RO01_HOUR,0) as [Hour], \r\n                            row_number() over (partition by PM01_CODE,ro01_truk,RO01_CONT order by ro01_sdte desc,RO01_ODOM desc,RO01_HOUR desc) as [rank] \r\n                            from RO01\r\n                            inner join PM01 on RO01_PM=PM01_ID and PM01_ACTIVE=1\r\n                            where (RO01_ODOM is not null or RO01_HOUR is not null or RO01_EDTE is not null) and RO01_VDATE IS NULL " + (container == "" ? "and RO01_TRUK=" + vehicle.ToString() : "and RO01_CONT=@CONT") + " and PM01_CODE=@PM\r\n                            )X\r\n                            where [rank]=1 and RO01_SDTE<'" + DateTime.Now.AddDays(1).ToShortDateString() + "'";
			SqlCommand cmd = new SqlCommand(strSql);
			// @CONT is added for vehicles too, even though their SQL text does not reference it.
			cmd.Parameters.AddWithValue("@CONT", container);
			cmd.Parameters.AddWithValue("@PM", PM);
			DataSet ds = new DataSet();
			_m_dbCompany.GetTableIntoDataSet(ds, "Latest PM", cmd);
			DataView dv = ds.Tables["Latest PM"].DefaultView;
            if (dv.Count > 0)
			{
                ResetLatestPMInfo(PM.Replace("'", "''"), int.Parse(dv[0]["RO01_TRUK"].ToString()), dv[0]["RO01_CONT"].ToString().Replace("'", "''"), DateTime.Parse(dv[0]["RO01_SDTE"].ToString()), comp,
                                    decimal.Parse(dv[0]["ODOM"].ToString()),
                                    decimal.Parse(dv[0]["HOUR"].ToString())
                                    );
			}
		}

		/// <summary>
		/// Date of the first AT03 row for the PM code and asset, or MIN_DATE when none exists.
		/// </summary>
		public DateTime GetLatestPMDate(int vehicle, string container, string PM)
		{
			DateTime pmDate = MIN_DATE;
			DataView dv = new DataView();
			if(container == "")
			{		
                dv = _m_dbData.GetDataView("Select * from " + (_testDB == 0 ? "AT03" : "AT03_Test") + " where AT03_PMCODE='" + PM + "' and AT03_VID=" + vehicle.ToString(), "AT03");         
			}
			else
			{
                dv = _m_dbData.GetDataView("Select * from " + (_testDB == 0 ? "AT03" : "AT03_Test") + " where AT03_PMCODE='" + PM + "' and AT03_CID='" + container.ToString() + "' ", "AT03");               
			}
			if (dv.Count > 0)
			{
				pmDate = DateTime.Parse(dv[0]["AT03_PMDATE"].ToString());
			}
			return pmDate;
		}

		/// <summary>
		/// Expands a PM code to itself plus every code reachable through PM01_LINK, in the order
		/// found. Each pass queries the codes that any listed code links to and adds the new ones,
		/// stopping when a pass adds nothing. Example: A→B and B→C give [A, B, C] after three
		/// passes. A cycle A→B→A stops after two passes because B adds only A. Uses _m_dbCompany as
		/// already opened.
		/// </summary>
		public ArrayList GetLinkedPMCode(string PMCode)
		{
			ArrayList retArr=new ArrayList();
			retArr.Add(PMCode);
			int arrcnt = 1;
			string strWhere = "";
			DataView dv=new DataView();
			do
			{
				arrcnt=retArr.Count;
				strWhere="";
				foreach (string strPMCode in retArr)
				{
					strWhere=strWhere+"'"+strPMCode.Replace("'","''")+"',";
				}
				// Each code is quoted with its inner quotes doubled and followed by a comma.
				// Appending ")" and then removing ",)" drops the last comma, leaving for example
				// 'A','B'.
				strWhere=(strWhere+")").Replace(",)","");
				
				// P1 is a listed code and P2 the row its PM01_LINK points to, so links are
				// followed in one direction only.
				dv=_m_dbCompany.GetDataView("select P2.PM01_CODE from PM01 P1 inner join PM01 P2 on P1.PM01_LINK=P2.Pm01_ID where P1.PM01_CODE in ("+strWhere+")","link");
				
				if(dv.Count>0)
				{
					foreach(DataRowView dr in dv)
					{
						// ArrayList.Contains compares strings case-sensitively, so codes that
						// differ only in case are both kept.
						if(!retArr.Contains(dr["PM01_CODE"].ToString()))
						{
							retArr.Add(dr["PM01_CODE"].ToString());
						}
					}
				}
			
			}
			while(arrcnt!=retArr.Count);
			return retArr;
		}

        /// <summary>
        /// Sets AT03's progress columns from the asset's AT02 row: the current reading minus the
        /// reading at the PM, plus fn_GetRollover's result times TR01's rollover value. Example for
        /// a vehicle: AT02 odometer 1500, AT03 odometer 1200 and a function result of 0 give 300.
        /// Containers get only the hour difference, with no rollover term.
        /// </summary>
        public void UpdateLatestPMProgressiveInfo(int VID, string CID)
		{
			if(VID != 0)
			{
                // TR01 comes from the logged-in company's database, whichever company the asset is
                // in, and _testDB is passed to the function as its last argument.
                string strSql = " Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_PROGRESSODOM= isnull(AT02_Odom,0)-isnull(AT03_Odom,0)+dbo.fn_GetRollover(AT03_PMDate, AT02_Date," + VID.ToString() + ",'','O', "+_testDB+")*ISNULL(tr01_odomro,0), \r\n" +
                                "                                                AT03_PROGRESSEHOUR=isnull(AT02_Hour,0)-isnull(AT03_Hour,0)+dbo.fn_GetRollover(AT03_PMDate, AT02_Date," + VID.ToString() + ",'','H',  "+_testDB+")*ISNULL(tr01_hourro,0) \r\n" +
                                "                                                From "+ (_testDB == 0 ? "AT03" : "AT03_Test") + " \r\n" +
                                "                                                left outer join " + (_testDB == 0 ? "AT02" : "AT02_Test") + " on AT03_VID=AT02_VID \r\n" +
                                "                                                left outer join melteren_" + User.strLoggedInCompanyCode +"_comp.dbo.tr01 on tr01_Numb=AT03_VID\r\n" +
                                "                                                where AT03_VID=" + VID.ToString();
                _m_dbData.ExcuteSqlNonQuery(strSql);
			}
			else
			{
                _m_dbData.ExcuteSqlNonQuery("Update " + (_testDB == 0 ? "AT03" : "AT03_Test") + " set AT03_PROGRESSEHOUR=isnull(AT02_Hour,0)-isnull(AT03_Hour,0) From " + (_testDB == 0 ? "AT03" : "AT03_Test") + " left outer join " + (_testDB == 0 ? "AT02" : "AT02_Test") + " on AT03_CID=AT02_CID where AT03_CID='" + CID.Replace("'", "''") + "'");
			}
		}

		public void UpdateLatestPMProgressiveInfo()
		{
            // Recomputes progress for every distinct vehicle/container pair in AT03, with null ids
            // coming back as 0 and empty text. The (int) unbox needs VID to arrive as an int.
            DataView dv = _m_dbData.GetDataView("Select distinct isnull(AT03_VID,0) as VID, isnull(AT03_CID,'') as CID from " + (_testDB == 0 ? "AT03" : "AT03_Test"), "AT03");
			foreach(DataRowView rv in dv)
			{
				UpdateLatestPMProgressiveInfo((int) rv["VID"],rv["CID"].ToString());
            }
        }

		/// <summary>
		/// After a Yes, deletes every AT03 (or AT03_Test) row, then rebuilds from each transfer
		/// company that passes the maintain-IT flag, the logged-in one included, in name order.
		/// Because the table is emptied first, each asset's first PM row is an insert, and later
		/// companies merge with it by date through UpdateLatestPMInfo.
		/// </summary>
		public void UpdateLatestPMInfo()
		{
			DialogResult dlgResult= TxMessageDialog.Show("The global PM history information will be synchornized with each asset transfer company's local data. Do you want to continue?","Warning",MessageBoxButtons.YesNo);

            if (dlgResult == DialogResult.Yes)
            {
                // The delete runs before any company is read, so an exception part-way through
                // leaves AT03 holding only the companies finished so far.
                _m_dbData.ExcuteSqlNonQuery("Delete from " + (_testDB == 0 ? "AT03" : "AT03_Test"));
                string[] companyArr = GetTransferCompanyCode(true, true);
                foreach (string comp in companyArr)
                {
                    // The status window is disposed when each company finishes, even if that
                    // company's sync throws.
                    using (LaunchStatus ls = new LaunchStatus("Sync PM Information for Comp:" + comp))
                    {
                        UpdateLatestPMInfo(comp);
                    }
                }
                // Progress is recomputed once, after every company has been merged.
                UpdateLatestPMProgressiveInfo();
            }
		}

        /// <summary>
        /// Writes marker rows where readings around date fall sharply, for a vehicle (odometer and
        /// hours) or a container (hours only). For a transfer company it also reads the previous
        /// and next companies' databases as found by transfer period, and writes AT04 (AT04_TEST
        /// for test) in the data database. Otherwise it uses local readings only and writes RV01 in
        /// the company's database.
        /// </summary>
        public void CheckRollover(DateTime date, int VID, string CID)
        {
            decimal odomPrevMaxDate, odomPrevMaxDate_1, odomMaxDate, hourPrevMaxDate, hourPrevMaxDate_1, hourMaxDate;
            odomPrevMaxDate = odomPrevMaxDate_1 = odomMaxDate = hourPrevMaxDate = hourPrevMaxDate_1 = hourMaxDate = new Decimal(0);
            DateTime odomMaxRecDate = new DateTime();
            DateTime hourMaxRecDate = new DateTime();
            string table = "";
            string targetTable = "";
            // This flag decides where readings come from and where markers go. The company
            // connection is always the logged-in company's.
            bool companyHasTransfers = IsTransferrableComp(User.strLoggedInCompanyCode);
            _m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, "melteren_" + User.strLoggedInCompanyCode + "_comp");
            string prevCompany = "";
            string nextCompany = "";
            if (companyHasTransfers)
            {
                // table supplies the column prefix and targetTable the table written, so the test
                // table still uses AT04_ column names.
                table = "AT04";
                if (IsTestComp(User.strLoggedInCompanyCode) == 1)
                    targetTable = "AT04_TEST";
                else
                    targetTable = "AT04";
                // An empty name leaves out that side's cross-database union, so only local
                // readings are used there.
                prevCompany = GetAssetPrevCompByDate(VID, CID, date);
                nextCompany = GetAssetNextCompByDate(VID, CID, date);
            }
            else
            {
                // Non-transfer companies skip the previous/next company lookups, so both names
                // stay empty.
                table = targetTable = "RV01";
            }

            // ODOM
            DataView dvOdom = new DataView();
            string strSql = "";
            if (VID != 0)
            {
                strSql = "";
                if (prevCompany != "")
                {
                    // Get prev transferred company max date (up to 2) highest odom
                    strSql = " Union\r\n" +
                                "                        Select * from (select Top 2 RM05_Date as DTE,max(RM05_ODM2) as ODOM from melteren_" + prevCompany + "_comp.dbo.RM05 where RM05_Date<'" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ODM2 is not null and  RM05_ODM2>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date desc)AP\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_ODOM) as ODOM from melteren_" + prevCompany + "_comp.dbo.RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_ODOM is not null and  RO01_ODOM>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE desc)BP\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDODOM) as ODOM from melteren_" + prevCompany + "_comp.dbo.ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDODOM is not null  and  ME01_ENDODOM>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE desc)CP ";

                }

                // Per source, takes the two latest days up to and including date (before the next
                // midnight) with their highest positive odometer. The union is regrouped by day
                // and the two latest days are kept, newest first. Row 0 is the latest day's
                // maximum and row 1 the day before it.
                strSql = "Select Top 2 DTE, max(ODOM) as maxODOM\r\n" +
                        "                        From(\r\n" +
                        "\t\t                        Select * from (select Top 2 RM05_Date as DTE,max(RM05_ODM2) as ODOM from RM05 where RM05_Date<'" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ODM2 is not null and  RM05_ODM2>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date desc)A\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_ODOM) as ODOM from RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_ODOM is not null and  RO01_ODOM>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE desc)B\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDODOM) as ODOM  from ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDODOM is not null  and  ME01_ENDODOM>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE desc)C " + strSql + " \r\n" +
                        "\t                        )D\r\n" +
                        "                        group by DTE\r\n" +
                        "                        order by DTE desc";
                dvOdom = _m_dbCompany.GetDataView(strSql, "ODOM");
                if (dvOdom.Count > 0)
                {
                    // Values stay 0 when fewer days exist. A 0 in the earlier slot then makes the
                    // comparison below false, so no marker is added for a missing day.
                    odomPrevMaxDate = decimal.Parse(dvOdom[0]["maxODOM"].ToString());
                    if (dvOdom.Count > 1)
                        odomPrevMaxDate_1 = decimal.Parse(dvOdom[1]["maxODOM"].ToString());
                }

                strSql = "";
                if (nextCompany != "")
                {
                    // Get next transferred company earliest date highest odom
                    strSql = " Union\r\n" +
                        "                        Select * from (select Top 1 RM05_Date as DTE,max(RM05_ODM2) as ODOM from melteren_" + nextCompany + "_comp.dbo.RM05 where RM05_Date>='" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ODM2 is not null and  RM05_ODM2>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date)AN\r\n" +
                        "                        Union\r\n" +
                        "                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_ODOM) as ODOM from melteren_" + nextCompany + "_comp.dbo.RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_ODOM is not null and  RO01_ODOM>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE)BN\r\n" +
                        "                        Union\r\n" +
                        "                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDODOM) as ODOM  from melteren_" + nextCompany + "_comp.dbo.ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDODOM is not null  and  ME01_ENDODOM>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE)CN ";
                        
                }

                // Takes the earliest day after date with its highest positive odometer, across the
                // same local sources and, if any, the next company.
                strSql = "Select Top 1 DTE, max(ODOM) as maxODOM\r\n" +
                        "                        From(\r\n" +
                        "\t\t                        Select * from (select Top 1 RM05_Date as DTE,max(RM05_ODM2) as ODOM from RM05 where RM05_Date>='" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ODM2 is not null and  RM05_ODM2>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date)A\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_ODOM) as ODOM from RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_ODOM is not null and  RO01_ODOM>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE)B\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDODOM) as ODOM  from ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDODOM is not null  and  ME01_ENDODOM>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE)C " + strSql + " \r\n" +
                        "\t                        )D\r\n" +
                        "                        group by DTE\r\n" +
                        "                        order by DTE";
                dvOdom = _m_dbCompany.GetDataView(strSql, "ODOM");
                if (dvOdom.Count > 0)
                {
                    // odomMaxRecDate stays at year 1 when no later reading exists, so the extra
                    // delete below is skipped.
                    odomMaxDate = decimal.Parse(dvOdom[0]["maxODOM"].ToString());
                    odomMaxRecDate = DateTime.Parse(dvOdom[0]["DTE"].ToString());
                }

                // HOURS
                strSql = "";
                if (prevCompany != "")
                {
                    // Get prev transferred company max date (up to 2) highest hours
                    strSql = " Union\r\n" +
                                "                        Select * from (select Top 2 RM05_Date as DTE,max(RM05_ENDHOUR) as EHOUR from melteren_" + prevCompany + "_comp.dbo.RM05 where RM05_Date<'" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ENDHOUR is not null and  RM05_ENDHOUR>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date desc)AP\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from melteren_" + prevCompany + "_comp.dbo.RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and  RO01_HOUR>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE desc)BP\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from melteren_" + prevCompany + "_comp.dbo.ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null  and  ME01_ENDHOUR>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE desc)CP ";                        
                }

                strSql = "Select Top 2 DTE, max(EHOUR) as maxHOUR\r\n" +
                        "                                                From(\r\n" +
                        "\t\t                                                Select * from (select Top 2 RM05_Date as DTE,max(RM05_ENDHOUR) as EHOUR from RM05 where RM05_Date<'" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ENDHOUR is not null and  RM05_ENDHOUR>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date desc)A\r\n" +
                        "\t\t                                                Union\r\n" +
                        "\t\t                                                Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and  RO01_HOUR>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE desc)B\r\n" +
                        "\t\t                                                Union\r\n" +
                        "\t\t                                                Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null  and  ME01_ENDHOUR>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE desc)C " + strSql + " \r\n" +
                        "\t                                                )D\r\n" +
                        "                                                group by DTE\r\n" +
                        "                                                order by DTE desc";
                DataView dvHour = _m_dbCompany.GetDataView(strSql, "HOUR");
                if (dvHour.Count > 0)
                {
                    hourPrevMaxDate = decimal.Parse(dvHour[0]["maxHOUR"].ToString());
                    if (dvHour.Count > 1)
                        hourPrevMaxDate_1 = decimal.Parse(dvHour[1]["maxHOUR"].ToString());
                }

                strSql = "";
                if (nextCompany != "")
                {
                    // Get next transferred company earliest date highest hours
                    strSql = " Union\r\n" +
                                "                        Select * from (select Top 1 RM05_Date as DTE,max(RM05_ENDHOUR) as EHOUR from melteren_" + nextCompany + "_comp.dbo.RM05 where RM05_Date>='" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ENDHOUR is not null and  RM05_ENDHOUR>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date)AN\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from melteren_" + nextCompany + "_comp.dbo.RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and RO01_HOUR>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE)BN\r\n" +
                                "                        Union\r\n" +
                                "                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from melteren_" + nextCompany + "_comp.dbo.ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null and ME01_ENDHOUR>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE)CN ";

                }

                strSql = "Select Top 1 DTE, max(EHOUR) as maxHOUR\r\n" +
                        "                        From(\r\n" +
                        "\t\t                        Select * from (select Top 1 RM05_Date as DTE,max(RM05_ENDHOUR) as EHOUR from RM05 where RM05_Date>='" + date.AddDays(1).Date.ToShortDateString() + "' and RM05_ENDHOUR is not null and  RM05_ENDHOUR>0 and RM05_TRUK=" + VID.ToString() + " group by RM05_Date order by RM05_Date)A\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and RO01_HOUR>0 and RO01_TRUK=" + VID.ToString() + " group by RO01_SDTE order by RO01_SDTE)B\r\n" +
                        "\t\t                        Union\r\n" +
                        "\t\t                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null and ME01_ENDHOUR>0 and ME01_TRUK=" + VID.ToString() + " group by  ME01_DATE order by  ME01_DATE)C " + strSql + " \r\n" +
                        "\t                        )D\r\n" +
                        "                        group by DTE\r\n" +
                        "                        order by DTE";
                dvHour = _m_dbCompany.GetDataView(strSql, "HOUR");
                if (dvHour.Count > 0)
                {
                    hourMaxDate = decimal.Parse(dvHour[0]["maxHOUR"].ToString());
                    hourMaxRecDate = DateTime.Parse(dvHour[0]["DTE"].ToString());
                }

                // Clears earlier markers before deciding again: all types on date itself, and the
                // type-specific marker on the next reading's day when that day is after date. All
                // deletes and inserts are sent together as one batch.
                strSql = " Delete  from " + targetTable + " where " + table + "_DATE='" + date.ToShortDateString() + "' and " + table + "_TRUK=" + VID.ToString();
                if (odomMaxRecDate > date)
                    strSql = strSql + " Delete  from " + targetTable + " where " + table + "_DATE='" + odomMaxRecDate.ToShortDateString() + "' and " + table + "_TRUK=" + VID.ToString() + " and " + table + "_ROLLOVERTYPE='O' ";
                if (hourMaxRecDate > date)
                    strSql = strSql + " Delete  from " + targetTable + " where " + table + "_DATE='" + hourMaxRecDate.ToShortDateString() + "' and " + table + "_TRUK=" + VID.ToString() + " and " + table + "_ROLLOVERTYPE='H' ";

                // A marker on date is added when the latest day's maximum is under one fiftieth of
                // the day before. Example: day before 999500 and date 150 give 150*50 = 7500 <
                // 999500, so an 'O' row is written.
                if (odomPrevMaxDate * 50 < odomPrevMaxDate_1)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_TRUK," + table + "_ROLLOVERTYPE) values('" + date.ToShortDateString() + "'," + VID.ToString() + ",'O') ";
                if (hourPrevMaxDate * 50 < hourPrevMaxDate_1)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_TRUK," + table + "_ROLLOVERTYPE) values('" + date.ToShortDateString() + "'," + VID.ToString() + ",'H') ";
                // A marker on the next reading's day is added when that maximum is nonzero and
                // under one fiftieth of the latest day's. Example: latest 200000 and next 300 give
                // 15000 < 200000, so 'O' is written for that day.
                if (odomMaxDate * 50 < odomPrevMaxDate && odomMaxDate != 0)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_TRUK," + table + "_ROLLOVERTYPE) values('" + odomMaxRecDate.ToShortDateString() + "'," + VID.ToString() + ",'O') ";
                if (hourMaxDate * 50 < hourPrevMaxDate && hourMaxDate != 0)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_TRUK," + table + "_ROLLOVERTYPE) values('" + hourMaxRecDate.ToShortDateString() + "'," + VID.ToString() + ",'H') ";
            }
            else
            {
                // Container path: the same steps using only RO01 and ME01 engine hours keyed by
                // container.
                strSql = "";
                if (prevCompany != "")
                {
                    strSql = " Union\r\n" +
                            "                        Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from melteren_" + prevCompany + "_comp.dbo.RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and  RO01_HOUR>0 and RO01_CONT='" + CID.ToString().Replace("'", "''") + "' group by RO01_SDTE order by RO01_SDTE desc)BP\r\n" +
                            "                        Union\r\n" +
                            "                        Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from melteren_" + prevCompany + "_comp.dbo.ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null  and  ME01_ENDHOUR>0 and ME01_CONT='" + CID.ToString().Replace("'", "''") + "' group by  ME01_DATE order by  ME01_DATE desc)CP ";
                }

                strSql = "Select Top 2 DTE, max(EHOUR) as maxHOUR\r\n" +
                            "                        From(\r\n" +
                            "\t\t                        Select * from(select Top 2 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from RO01 where RO01_SDTE<'" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and  RO01_HOUR>0 and RO01_CONT='" + CID.ToString().Replace("'", "''") + "' group by RO01_SDTE order by RO01_SDTE desc)B\r\n" +
                            "\t\t                        Union\r\n" +
                            "\t\t                        Select * from(select Top 2 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from ME01 where ME01_DATE<'" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null  and  ME01_ENDHOUR>0 and ME01_CONT='" + CID.ToString().Replace("'", "''") + "' group by  ME01_DATE order by  ME01_DATE desc)C " + strSql + " \r\n" +
                            "\t                        )D\r\n" +
                            "                        group by DTE\r\n" +
                            "                        order by DTE desc";
                DataView dvHour = _m_dbCompany.GetDataView(strSql, "HOUR");
                if (dvHour.Count > 0)
                {
                    hourPrevMaxDate = decimal.Parse(dvHour[0]["maxHOUR"].ToString());
                    if (dvHour.Count > 1)
                        hourPrevMaxDate_1 = decimal.Parse(dvHour[1]["maxHOUR"].ToString());
                }

                strSql = "";
                if (nextCompany != "")
                {
                    strSql = " Union\r\n" +
                            "                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from melteren_" + nextCompany + "_comp.dbo.RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and RO01_HOUR>0 and RO01_CONT='" + CID.ToString().Replace("'", "''") + "' group by RO01_SDTE order by RO01_SDTE)BN\r\n" +
                            "                        Union\r\n" +
                            "                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from melteren_" + nextCompany + "_comp.dbo.ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null and ME01_ENDHOUR>0 and ME01_CONT='" + CID.ToString().Replace("'", "''") + "' group by  ME01_DATE order by  ME01_DATE)CN ";

                }

                strSql = "Select Top 1 DTE, max(EHOUR) as maxHOUR\r\n" +
                            "                        From(\r\n" +
                            "\t\t                        Select * from(select Top 1 RO01_SDTE as DTE,max(RO01_HOUR) as EHOUR from RO01 where RO01_SDTE>='" + date.AddDays(1).Date.ToShortDateString() + "' and RO01_HOUR is not null and RO01_HOUR>0 and RO01_CONT='" + CID.ToString().Replace("'", "''") + "' group by RO01_SDTE order by RO01_SDTE)B\r\n" +
                            "\t\t                        Union\r\n" +
                            "\t\t                        Select * from(select Top 1 ME01_DATE as DTE,max(ME01_ENDHOUR) as EHOUR  from ME01 where ME01_DATE>='" + date.AddDays(1).Date.ToShortDateString() + "' and ME01_ENDHOUR is not null and ME01_ENDHOUR>0 and ME01_CONT='" + CID.ToString().Replace("'", "''") + "' group by  ME01_DATE order by  ME01_DATE)C " + strSql + "\r\n" +
                            "\t                        )D\r\n" +
                            "                        group by DTE\r\n" +
                            "                        order by DTE";
                dvHour = _m_dbCompany.GetDataView(strSql, "HOUR");
                if (dvHour.Count > 0)
                {
                    hourMaxDate = decimal.Parse(dvHour[0]["maxHOUR"].ToString());
                    hourMaxRecDate = DateTime.Parse(dvHour[0]["DTE"].ToString());
                }

                // The container code is quoted with inner quotes doubled in every statement here,
                // while VID goes in as a number.
                strSql = " Delete  from " + targetTable + " where " + table + "_DATE='" + date.ToShortDateString() + "' and " + table + "_CONT='" + CID.ToString().Replace("'", "''") + "' ";
                if (hourMaxRecDate > date)
                    strSql = strSql + " Delete  from " + targetTable + " where " + table + "_DATE='" + hourMaxRecDate.ToShortDateString() + "' and " + table + "_CONT='" + CID.ToString().Replace("'", "''") + "' and " + table + "_ROLLOVERTYPE='H' ";
                if (hourPrevMaxDate * 50 < hourPrevMaxDate_1)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_CONT," + table + "_ROLLOVERTYPE) values('" + date.ToShortDateString() + "','" + CID.ToString().Replace("'", "''") + "','H') ";
                if (hourMaxDate * 50 < hourPrevMaxDate && hourMaxDate != 0)
                    strSql = strSql + " Insert into " + targetTable + "(" + table + "_DATE," + table + "_CONT," + table + "_ROLLOVERTYPE) values('" + hourMaxRecDate.ToShortDateString() + "','" + CID.ToString().Replace("'", "''") + "','H') ";
            }
            
            // The batch runs where targetTable lives. For AT04 that is the data database, followed
            // by recomputing this asset's PM progress. For RV01 it is the company database.
            if (companyHasTransfers)
            {
                _m_dbData.ExcuteSqlNonQuery(strSql);
                UpdateLatestPMProgressiveInfo(VID, CID);
            }
            else
            {
                _m_dbCompany.ExcuteSqlNonQuery(strSql);
            }
        }
    }
}
