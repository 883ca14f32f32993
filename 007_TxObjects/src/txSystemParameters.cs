/*
 * Manages numbered counters kept in SY00, where each row pairs a counter type with its next value
 * (SY00_LAST) and a description. Defaults come from the embedded TxCounters.xml resource:
 * AddDefaultParameters copies the rows that fit a country, and CreateNewSystemParameter inserts a
 * missing counter starting at 1. GetNextCountFor issues numbers by reading and bumping SY00_LAST
 * under an update lock, and GetCurrentCountFor reports the last number issued. DateWarningCheck
 * reads the DATENEXT and DATEPREV counters as day limits before asking the user to confirm a
 * distant date.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;
using System.Windows.Forms;

namespace TxObjects
{
	/// <summary>
	/// All members are static, and each database call builds its own Database from the User
	/// connection settings.
	/// </summary>
	public class TxSystemParameters
    {
        //add a subset of name/value pairs from TxCounters.xml to the database
        public static void AddDefaultParameters(Database dbComp, string sCountry)
        {
            // Any exception, including a missing resource or a failed insert, is shown in a dialog
            // and ends the loop, so the remaining rows are skipped.
            try
            {
                DataSet dsCounters = new DataSet();
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                // GetManifestResourceStream returns null if this namespace-qualified resource name
                // does not match the embedded file.
                System.IO.Stream st = myAssembly.GetManifestResourceStream("TxObjects.TxCounters.xml");

                dsCounters.ReadXml(st);

                string sCounter;
                string sSpecialty;
                string paramName;
                string paramValue;
                // The column order here must match the order of values built in sParams.
                string sColNames = "SY00_TYPE, SY00_LAST, SY00_DESC";

                foreach (DataRow drCounter in dsCounters.Tables[0].Rows)
                {
                    sSpecialty = drCounter["COUNTRY"].ToString();

                    // A blank COUNTRY applies to every country, "0" applies only to Canadian and
                    // "1" only to American; for example, a row with COUNTRY 1 is skipped when
                    // sCountry is "Canadian".
                    if (sSpecialty.Length == 0 || (sSpecialty.Equals("0") && sCountry == "Canadian") || (sSpecialty.Equals("1") && sCountry == "American"))
                    {
                        sCounter = drCounter["TYPE"].ToString();
                        paramValue = drCounter["LAST"].ToString();
                        paramName = drCounter["DESC"].ToString();
                        // LAST is inserted unquoted as a number, while TYPE and DESC are quoted;
                        // TYPE INVOICE, LAST 1 and DESC Invoice give 'INVOICE', 1, 'Invoice'.
                        string sParams = "'" + sCounter + "', " + paramValue + ", '" + paramName + "'";

                        dbComp.InsertRecord("SY00", sColNames, sParams);
                    }
                }
            }
            catch (Exception xcp) { TxMessageDialog.Show(xcp.Message); }
        }


		/// <summary>
		/// The overloads below pass each member's name through ToString, so the name itself is the
		/// SY00_TYPE text.
		/// </summary>
		public enum SystemParameters
		{
			APPADJUS,
			ARADJUST,
			BALFWD,
			BALFWDT,
			DATENEXT,
			DATEPREV,
			DISPOSAL,
			INTEREST,
			INVOICE,
			MESSEXPT,
			MISCNEXT,
			MISCTRAN,
			POSTCASH,
			POSTMCHK,
			SERVCALL,
			WO_NUMB,
			CALL_LOG,
			BATCHNUM,
			MESSAGID,
			FREIGHT,
			BATCHADJ,
			BATCHCHK,
			CALL_NUM,
			ORDER_PO,
			CONT_NUM,
			ADJLogNumber,
			CustomerServiceIssueCounter,
			DISP_COMP_LOG,
			DisposalTicketNoPerDay,
			LastWO,
			LastWorkOrder
		};
	
		/// <summary>
		/// Returns SY00_LAST minus 1, the last number issued by GetNextCountFor; for example,
		/// SY00_LAST 42 returns 41. A missing counter is created and 0 is returned, and duplicate
		/// rows show a dialog and return -1.
		/// </summary>
		public static int GetCurrentCountFor(string param) 
		{
			Database dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			string sql = "SELECT * FROM SY00 WHERE SY00_TYPE = '"+ (param ?? "").Replace("'", "''") +"'";
			DataTable dtSY00=dbComp.GetDataSet(sql, "SY00").Tables["SY00"];
			int rowsReturned = dtSY00.Rows.Count;
			if (rowsReturned == 0)
			{
				CreateNewSystemParameter(param);
				return 0;
			}
			else if (rowsReturned == 1)
			{
				// The unboxing cast requires SY00_LAST to come back as an int.
				return (int)dtSY00.Rows[0]["SY00_LAST"]-1;
			}
			else
			{
				TxMessageDialog.Show("Either the parameter specified was not found in the table or more than one record was returned.", "Error");
				return -1;
			}
		}

		public static int GetCurrentCountFor(SystemParameters param)
		{
			return GetCurrentCountFor(param.ToString());
		}

		public static int GetNextCountFor(string param) 
		{
			Database dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
			// Unlike GetCurrentCountFor, this method upper-cases the name for both the lookup and
			// the creation.
			string sql = "SELECT * FROM SY00 WHERE SY00_TYPE = '"+ param.ToUpper().Replace("'", "''") +"'";
			DataTable dtSY00=dbComp.GetDataSet(sql, "SY00").Tables["SY00"];
			int rowsReturned = dtSY00.Rows.Count;
			if (rowsReturned == 0 || rowsReturned == 1)
			{
				if(rowsReturned == 0)
				{
					// the param needs to be created in the table
					CreateNewSystemParameter(param.ToUpper());
				}
				// Inside one transaction, UPDLOCK with HOLDLOCK keeps the row locked from the read
				// to the update, so concurrent callers are serialized. @newNumber returns the
				// value that was read and the row is left one higher; for example, SY00_LAST 42
				// returns 42 and stores 43.
				string sqlCmd				= "" 
					+ " BEGIN TRANSACTION "
					+ " SELECT @newNumber = "
					+ "    ( SELECT SY00_LAST FROM SY00 WITH (UPDLOCK, HOLDLOCK) WHERE SY00_TYPE = @paramType ) "
					+ " UPDATE SY00 SET SY00_LAST = @newNumber + 1 WHERE SY00_TYPE = @paramType "
					+ " COMMIT TRANSACTION ";
				// A separate connection is opened just for this command and closed after it runs.
				SqlConnection connection	= new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true).GetConnection();
				SqlCommand cmd				= new SqlCommand(sqlCmd, connection);
				SqlParameter myParm = cmd.Parameters.Add("@newNumber", System.Data.SqlDbType.Int);
				myParm.Direction = System.Data.ParameterDirection.Output;
				// @paramType receives param as passed, not upper-cased.
				cmd.Parameters.AddWithValue("@paramType", param);
			
				try
				{
					connection.Open();
					cmd.ExecuteNonQuery();
					connection.Close();
				}
				catch(SqlException mySqlException)
				{
					TxMessageDialog.Show(mySqlException.ToString(),"GetNextCountFor");
				}
				// The output parameter carries the SY00_LAST value read before the increment.
				return (int) cmd.Parameters["@newNumber"].Value;
			}
			else
			{
				TxMessageDialog.Show("The parameter specified was found in the table more than once.", "Error");
				return -1;
			}
		}

		public static int GetNextCountFor(SystemParameters param)
		{
			return GetNextCountFor(param.ToString());
		}

		/// <summary>
		/// Returns the default view of the first table in TxCounters.xml, the same data the add and
		/// create methods read.
		/// </summary>
		public static DataView GetCountersDataview()
		{
			DataSet dsCounters = new DataSet();
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream st = myAssembly.GetManifestResourceStream("TxObjects.TxCounters.xml");

			dsCounters.ReadXml(st);

			return dsCounters.Tables[0].DefaultView;
		}

		/// <summary>
		/// Inserts a counter with SY00_LAST set to 1 and returns true, or shows a dialog and
		/// returns false; name prefixes are checked for a generated description before the XML is
		/// consulted.
		/// </summary>
		private static bool CreateNewSystemParameter(string parameterName)
		{
			string description;
			Database dbComp	= new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);

			//Try to set a description for the new parameter
			//Disposal Facility Counter
			if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"^(DISP_)"))
			{
				// Uses the text after the first underscore, so DISP_NORTH gives "Disposal Facility
				// Counter - NORTH".
				description = "Disposal Facility Counter - " + parameterName.Substring(parameterName.IndexOf("_")+1).ToUpper();
			}
			//Weighing Facility Counter
			else if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"^(WEIGH_)"))
			{
				description = "Weighing Facility Counter - " + parameterName.Substring(parameterName.IndexOf("_")+1).ToUpper();
			}
			//Manifests
			else if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"[a-zA-Z]*_MNFT"))
			{
				// This pattern is not anchored and the last five characters are dropped, so
				// LANDFILL_MNFT gives "LANDFILL Manifest Counter".
				description = parameterName.Substring(0, parameterName.Length-5).ToUpper() + " Manifest Counter";
			}
				//Deposit checks
			else if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"^(CHECK)"))
			{
				// ^(CHECK) needs no underscore; when there is none, IndexOf returns -1 and
				// Substring(0) keeps the whole name, so CHECK2 gives "Check Counter CHECK2".
				description = "Check Counter " + parameterName.Substring(parameterName.IndexOf("_")+1).ToUpper();
			}
			//Ticket Entry
			else if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"^(TICK_)"))
			{
				description = "Ticket Entry Counter - " + parameterName.Substring(parameterName.IndexOf("_")+1).ToUpper();
			}
			//Batch
			else if(System.Text.RegularExpressions.Regex.IsMatch(parameterName, @"^(BATCH_)"))
			{
				description = "Batch Counter (weigh-it)- " + parameterName.Substring(parameterName.IndexOf("_")+1).ToUpper();
			}
			else
			{
				DataSet dsCounters = new DataSet();
				System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
				System.IO.Stream st = myAssembly.GetManifestResourceStream("TxObjects.TxCounters.xml");

				dsCounters.ReadXml(st);

				description = parameterName;
				string sCounter;
				bool paramNameFound = false;

				// TYPE is compared exactly and case-sensitively, and the first match wins.
				foreach (DataRow drCounter in dsCounters.Tables[0].Rows)
				{
					sCounter = drCounter["TYPE"].ToString();

					// look up the description for the specific param
					if (sCounter.Equals(parameterName))
					{
						description = drCounter["DESC"].ToString();
						paramNameFound = true;
						break;
					}
				}

				// A name found neither by prefix nor in the XML is never inserted.
				if(!paramNameFound)
				{
					TxMessageDialog.Show("System counter not defined in TxCounters.xml", "Create New System Parameter");
					return false;
				}
			}

			// Without a column list, the values must follow SY00's column order: type, starting
			// value 1, description.
			string sql = "INSERT INTO sy00 VALUES ( '" + parameterName.ToUpper().Replace("'", "''") + "', 1, '"+ description.Replace("'", "''") +"' )";

			try			
			{
				dbComp.ExcuteSqlNonQuery(sql);
				return true;
			}
			catch
			{
				TxMessageDialog.Show("Failed to add the new system counter '"+ parameterName.ToUpper() +"' to SY00.", "Database Error");
				return false;
			}
		}

		/// <summary>
		/// Returns false only when the user declines a warning about a date beyond the DATENEXT
		/// limit or before the DATEPREV limit; otherwise returns true.
		/// </summary>
		public static bool DateWarningCheck(DateTime date)
		{
			
			//----------  future date warning  ----------
			if (date > DateTime.Now)
			{
				// Adding 1 back to the current count gives SY00_LAST itself as the day limit, and
				// a limit of 999999 or more turns the future check off.
				int futureDays = GetCurrentCountFor(TxSystemParameters.SystemParameters.DATENEXT) +1;
				if (futureDays > 999999) {
					futureDays = 999999;
				}
				
				if (futureDays == 999999 || futureDays == -1) {
					return true;
				}
				// With a limit of 60 and a date 70 days ahead, timeLeft is about -10 days, which
				// leads to the prompt below.
				DateTime	twoMonthsFromToday		= DateTime.Now.AddDays(futureDays);
				TimeSpan	timeLeft			= twoMonthsFromToday.Subtract(date);

				DialogResult diagRes;
				if (timeLeft.Days <= 0) 
				{
					// Whole days ahead plus 1 are compared with the limit, and the user is asked
					// only when the count reaches it.
					double daysSpan = date.Subtract(DateTime.Now).Days +1;
					if (daysSpan >= futureDays)
					{
						diagRes = TxMessageDialog.Show((date.ToLongDateString()) + "\n\nThis date is " + daysSpan + " day(s) after the current date.  Accept this date?", "Date Entry Warning", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
						if (diagRes == System.Windows.Forms.DialogResult.No) 
						{
							return false;
						}
					}

				}
			} 
			else if (date < DateTime.Now) //-------- past date warning ----------
			{
				// The same derivation is applied to DATEPREV, and a limit of 9999 or more turns
				// the past check off.
				int pastDays = GetCurrentCountFor(TxSystemParameters.SystemParameters.DATEPREV) +1;
				if (pastDays > 9999) {
					pastDays = 9999;
				}
				if (pastDays == 9999 || pastDays == -1) {
					return true;
				}
				// The window starts pastDays-1 days back, so a limit of 30 puts it 29 days ago.
				// TimeSpan.Days truncates, so only dates at least a full day before that point
				// give a negative value.
				DateTime twoMonthsFromToday = DateTime.Now.AddDays(-pastDays+1);
				TimeSpan timeLeft = date.Subtract(twoMonthsFromToday);

                double daysSpan = DateTime.Now.Subtract(date).Days;
                DialogResult diagRes;
				if (timeLeft.Days < 0)
				{
					if (daysSpan != 0) 
					{
						diagRes = TxMessageDialog.Show((date.ToLongDateString()) + "\n\nThis date is " + daysSpan + " day(s) before the current date.  Accept this date?", "Date Entry Warning", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
						if (diagRes == System.Windows.Forms.DialogResult.No) 
						{
							return false;
						}
					}
				}
			}
			// Dates equal to now, dates within the limits and dates the user accepts all reach
			// this return of true.
			return true;
		}
	}
}
