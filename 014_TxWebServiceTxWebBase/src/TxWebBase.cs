/*
 * Base class for the SOAP web services: it reads settings, opens the databases and checks each
 * caller before derived web methods run. The first instance in the application domain reads
 * appSettings into static fields. It stops with an exception if no server name is found, then
 * writes the TLS registry values. Every instance then opens the data database and looks up the web
 * user. Derived methods set melterenMethodGroup and token, then call IsAuthorized, which checks
 * quota and date range, counts the call and opens the company database that the map-key checks and
 * mail code need. DecryptString must run before EncryptReturnValues, because it creates the shared
 * DES cipher on first use.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Services;
using System.Xml.Linq;
using TxObjects.Cryptography;
using MelveZo;
using Microsoft.Win32;
using System.Net.Security;

namespace TxWebService.TxWebBase
{
	[WebService(Name = "Melteren Web Service", Description = "Melteren Web Service", Namespace = "")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[ToolboxItem(false)]
	public partial class TxWebBase : System.Web.Services.WebService
	{
		private static int _locks;
		private int _localLocks;

		#region Mandatory Headers



		protected string webUser { get { return this._webUser; } }

		/// <summary>
		/// Set by derived code for Android callers; when true, IsAuthorized skips writing the
		/// version and URL rows.
		/// </summary>
		protected bool isAndroid;

		public Credentials token;
		/// <summary>
		/// Session cipher built once per instance by DecryptString from the RSA-wrapped key in
		/// token.keyInfo; EncryptReturnValues reuses it.
		/// </summary>
		private DESCryptoServiceProvider des;

		/// <summary>
		/// Truck object database
		/// </summary>
		private Database _m_dbData;
		/// <summary>
		/// Company database object
		/// </summary>
		private Database _m_dbCompany;

		protected Database db_Data
		{
			get
			{
				return this._m_dbData;
			}
		}

		protected Database db_Company
		{
			get
			{
				return this._m_dbCompany;
			}
		}

		/// <summary>
		/// Filled by IsAuthorized only from the group row whose date range contains today.
		/// </summary>
		private DateTime periodStart = DateTime.MinValue;
		private DateTime periodEnd = DateTime.MinValue;
		/// <summary>
		/// Holds the MGROUPTRANS_ID of the last group row IsAuthorized looked at, or -1 if none was
		/// read.
		/// </summary>
		private Int32 mgroupTransID = -1;
		private String _webUser = "";
		private String companyCode;
		protected string CompanyCode
		{
			get
			{
				return this.companyCode;
			}
		}

		private string authCode;
		private MethodGroup group;
		private string vendorID;
		private static string[] _onlineBinCompanies;
		protected MethodGroup melterenMethodGroup;
		private static string _originalMelterenWorkingDir;
		private static bool _readWebConfig;

		private string _versionNumber = "7.19.0017";
		#endregion
		#region Methodgroup

		protected string VersionNumber { get { return _versionNumber; } }

		protected int CompanyReferenceLength { get { return companyReferenceLength; } }

		protected string EmailLanguage { get { return _emailLanguage; } }

		/// <summary>
		/// Stays null when the OnlineBinCompanies setting is absent.
		/// </summary>
		protected string[] OnlineBinCompanies { get { return _onlineBinCompanies; } }

		protected MethodGroup Methodgroup { get { return group; } }

		protected int RecordChunkSize { get { return recordChunkSize; } }

		protected string EncryptionKey { get { return key; } }

		protected string MobileKey { get { return mobileKey; } }

		public TxWebBase()
		{
			// The first captured value is kept, so later instances can tell whether the path has
			// already been replaced by the mapped site root.
			if (_originalMelterenWorkingDir == null)
				_originalMelterenWorkingDir = MelveZo.User.MelterenWorkingDir;

			if (MelveZo.User.MelterenWorkingDir == null || MelveZo.User.MelterenWorkingDir.Equals(_originalMelterenWorkingDir))
			{
				// Make sure the MelterenWorkingDir variable points to the correct path.
				// The hard coded path doesn't work when the website isn't the default website (>= IIS6)
				MelveZo.User.MelterenWorkingDir = Server.MapPath("~/");
				if (!Directory.Exists(MelveZo.User.MelterenWorkingDir))
				{
					try
					{
						Directory.CreateDirectory(MelveZo.User.MelterenWorkingDir);
					}
					catch (Exception) { }
				}
			}

			#region initial data

			// Static flag, so appSettings are read once per application domain; it is set only at
			// the end, and a throw before that makes the next instance try again.
			if (!_readWebConfig)
			{
				Configuration webConfig = WebConfigurationManager.OpenWebConfiguration("~");
				KeyValueConfigurationElement serverName = null;

				if (webConfig.AppSettings.Settings.Count > 0)
				{
					var settings = webConfig.AppSettings.Settings;

					serverName = settings["serverName"];

					if (serverName != null)
					{
						MelveZo.User.strServer = serverName.Value;
					}

					if (settings["BlackBerry"] != null)
					{
						String bbString = settings["BlackBerry"].Value.Trim().ToUpper();
						// Only "TRUE" in any case and after trimming turns the flag on; any other
						// value turns it off.
						_bBB = bbString.Equals("TRUE") ? true : false;
					}
					if (settings["PublicAuthKey"] != null)
					{
						publicAuthKey = settings["PublicAuthKey"].Value.Trim();
					}
					// Auth-key checking stays on unless the setting exists and reads "false" in
					// any case; a missing setting leaves it on.
					bTurnOnAuthKey = !(settings["TurnOnAuthKey"] != null && settings["TurnOnAuthKey"].Value.Trim().ToLower().Equals("false"));
					if (settings["RecordChunkSize"] != null)
					{
						// Convert.ToInt32 throws on a non-numeric value, which fails the
						// constructor before _readWebConfig is set.
						recordChunkSize = Convert.ToInt32(settings["RecordChunkSize"].Value.Trim());
					}
					// A missing setting leaves the field unchanged; an unparsable one gives 0.
					if (settings["CompanyReferenceLength"] != null && !Int32.TryParse(settings["CompanyReferenceLength"].Value, out companyReferenceLength))
					{
						companyReferenceLength = 0;
					}
					if (settings["OnlineBinCompanies"] != null)
					{
						// Entries are not trimmed, so "AB, CD,XYZ" keeps only "AB": " CD" has
						// length 3 because of its space.
						var values = settings["OnlineBinCompanies"].Value.Split(',');
						// Only return first 2 letter codes.
						_onlineBinCompanies = values.Where(text => !string.IsNullOrWhiteSpace(text) && text.Length == 2).ToArray();
					}
					if (settings["EmailLanguage"] != null)
					{
						var values = settings["EmailLanguage"].Value.Trim();
						_emailLanguage = values;
					}
					else
						_emailLanguage = "en";

					// Missing or unparsable values fall back to 5, and the next two settings fall
					// back to 30 and 10 in the same way.
					if (settings["SubcontractingInterval"] != null)
					{
						if (!int.TryParse(settings["SubcontractingInterval"].Value, out subcontractingInterval))
						{
							subcontractingInterval = 5;
						}
					}
					else
					{
						subcontractingInterval = 5;
					}

					if (settings["SubcontractingRefreshDays"] != null)
					{
						if (!int.TryParse(settings["SubcontractingRefreshDays"].Value, out SubcontractingRefreshDays))
						{
							SubcontractingRefreshDays = 30;
						}
					}
					else
					{
						SubcontractingRefreshDays = 30;
					}

					if (settings["TokenExpireTime"] != null)
					{
						if (!int.TryParse(settings["TokenExpireTime"].Value, out TokenExpireTime))
						{
							TokenExpireTime = 10;
						}
					}
					else
					{
						TokenExpireTime = 10;
					}

					// Blank values are ignored, so MobileKey and EncryptionKey keep whatever they
					// held before.
					if (settings["Value1"] != null && settings["Value1"].Value.Trim() != "")
					{
						mobileKey = settings["Value1"].Value;
					}
					if (settings["Value2"] != null && settings["Value2"].Value.Trim() != "")
					{
						key = settings["Value2"].Value;
					}

					// Set the encryption key only when the RC39 value is not null.
					if (settings["EP_RC39"] != null)
					{
						MelveZo.User.EP = settings["EP_RC39"].Value;
					}
				}

				// Also reached when appSettings is empty, because serverName then stays null.
				if (serverName == null || string.IsNullOrWhiteSpace(serverName.Value))
					throw new ApplicationException("Can not find the database server setting in web.config file. web.config file location = " + webConfig.FilePath);


				// These are shared static user settings, so every request runs under the same
				// fixed user id and timeout.
				MelveZo.User.strUserId = "WEB_USER";
				MelveZo.User.strTimeOut = "60";
				Database.showErrorMessage = false;

				// Turn on strong cryptography and the system default TLS versions for the .NET runtimes
				// see http://support.microsoft.com/kb/2585542
				try
				{
					// Each of the four registry paths is written in its own try block, so a path
					// that can't be written, for example without rights to HKLM, does not stop the
					// others or the constructor.
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\.NETFramework\\v2.0.50727", "SystemDefaultTlsVersions", 1, RegistryValueKind.DWord);
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\.NETFramework\\v2.0.50727", "SchUseStrongCrypto", 1, RegistryValueKind.DWord);
				}
				catch (Exception ex) { }

				try
				{
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\.NETFramework\\v4.0.30319", "SystemDefaultTlsVersions", 1, RegistryValueKind.DWord);
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\WOW6432Node\\Microsoft\\.NETFramework\\v4.0.30319", "SchUseStrongCrypto", 1, RegistryValueKind.DWord);
				}
				catch (Exception ex) { }

				try
				{
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework\\v2.0.50727", "SystemDefaultTlsVersions", 1, RegistryValueKind.DWord);
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework\\v2.0.50727", "SchUseStrongCrypto", 1, RegistryValueKind.DWord);
				}
				catch (Exception ex) { }

				try
				{
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework\\v4.0.30319", "SystemDefaultTlsVersions", 1, RegistryValueKind.DWord);
					Microsoft.Win32.Registry.SetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\.NETFramework\\v4.0.30319", "SchUseStrongCrypto", 1, RegistryValueKind.DWord);
				}
				catch (Exception ex) { }

				_readWebConfig = true;
			}
			// Runs for every instance, not just the first one, so each request gets its own data
			// database object.
			_m_dbData = new Database(MelveZo.User.strServer, MelveZo.User.strDataBase_DATA, Database.LoginType.WebServices);
			// Takes the first user flagged as the web-service user; if there is none, webUser
			// stays "".
			var query = _m_dbData.ExecuteScalar("select USER_CODE from [user] where USER_WEBSERVUSER=1");
			if (query != null && query != DBNull.Value)
			{
				this._webUser = query.ToString();
			}
			#endregion
		}

		/// <summary>
		/// Compares version strings as integers with their dots removed, so the number of digits
		/// decides order. For example "7.19.0017" becomes 7190017, while "7.2.1" becomes 721 and
		/// counts as older.
		/// </summary>
		protected bool VersionsCompatible(string verison, out string warningMessage)
		{
			int webServiceVersion = 0;		// this is the XML version (which needs to be >= to the TxClient version)
			try
			{
				// A value that cannot be parsed after its dots are removed makes the method return
				// false with a warning instead of throwing.
				webServiceVersion = Convert.ToInt32(VersionNumber.Replace(".", ""));
			}
			catch { warningMessage = "Web Services version number (" + VersionNumber + ") is in the wrong format."; return false; }
			int txClientVersion = 0;
			try
			{
				txClientVersion = Convert.ToInt32(verison.Replace(".", ""));
			}
			catch { warningMessage = "Client version number (" + verison + ") is in the wrong format."; return false; }

			//convert the RouteAssist app version formatted like v.9.8.765 to 98765:
			string appVersionCurrent = verison;
			string currentVersionDigits = Regex.Replace(appVersionCurrent, "[^0-9]", "");
			int currentVersion = Convert.ToInt32(currentVersionDigits);

			int appVersionMostRecent = -1;
			// The fleet-wide required version stored in TRUXSYS; if it is missing or empty,
			// appVersionMostRecent stays -1, so the first check below can't fail.
			object inDataBase = db_Data.ExecuteScalar("SELECT TRUXSYS_VALUE FROM TRUXSYS WHERE TRUXSYS_KEY='ANDROID_APK_VERSION'");  

			if (inDataBase != null && inDataBase.ToString() != "")
			{
				//convert the RouteAssist app version formatted like v.9.8.765 to 98765: dropped the comment from " 9.8.765 (05/10/2018)"  to " 9.8.765 "
				string appVersionMostRecent1 = inDataBase.ToString().Substring(0, Math.Min(9, inDataBase.ToString().Length));
				string appVersionMostRecent2 = Regex.Replace(appVersionMostRecent1, "[^0-9]", "");
				appVersionMostRecent = Convert.ToInt32(appVersionMostRecent2);
			}

			// Checks are ordered: a client below the fleet version fails first, then a client at
			// or below the service version passes, and anything newer than the service fails.
			if (txClientVersion < appVersionMostRecent)
			{
				warningMessage = "RouteAssist verison of this tablet (" + currentVersionDigits + ") doesn't match the most recent version of RouteAssist in the fleet (" + appVersionMostRecent + "). Please update this tablet to version " + inDataBase.ToString();
				return false;
			}
			else if (txClientVersion <= webServiceVersion)
			{
				warningMessage = "";
				return true;
			}
			else
			{
				warningMessage = "Client version (" + verison + ") must be no greater than version " + VersionNumber + ".  Please update web services to the latest version. Or revert the app to an earlier version.";
				return false;
			}
		}

		/// <summary>
		/// Looks under HKCU\SOFTWARE\Microsoft for the listed subkey and its version subkeys. It
		/// returns true only when a known version has a USA subkey holding more than two values.
		/// </summary>
		protected bool IsMapPointInstalled()
		{
			RegistryKey rk = null;
			RegistryKey user = Registry.CurrentUser.OpenSubKey("SOFTWARE");
			if (user != null)
			{
				RegistryKey microsoft = user.OpenSubKey("Microsoft");
				if (microsoft != null)
					rk = microsoft.OpenSubKey("MapPoint");
			}

			if (rk == null)
				return false;

			Collection<String> possibleVersion = new Collection<String>() { "9.0", "11.0", "13.0", "16.0", "17.0", "18.0", "19.0" };
			var versions = rk.GetSubKeyNames();
			// Takes the first subkey name, in registry order, that is in the list; names not in
			// the list such as "10.0" are ignored.
			var currentVersion = versions.FirstOrDefault(v => possibleVersion.Contains(v));
			if (currentVersion == null)
				return false;
			// Stored before the remaining checks, so the shared version is set even when the
			// method then returns false; "11.0" becomes 11.
			MelveZo.User.iMapPointVersion = (int)Convert.ToDouble(currentVersion);
			RegistryKey rk2 = rk.OpenSubKey(currentVersion);
			if (rk2 == null)
				return false;

			RegistryKey rk3 = rk2.OpenSubKey("USA");
			if (rk3 == null)
				return false;
			return (rk3.ValueCount > 2);
		}

		/// <summary>
		/// Needs _m_dbCompany, which is set only after IsAuthorized succeeds through
		/// InitalizeCompDB. The result is also stored in the shared User.bGoogleKey.
		/// </summary>
		protected bool InitializeGoogleKey()
		{
			string value = DateKey.RetrieveSystemValue("LI" + MelveZo.User.strLoggedInCompanyCode + "G", false);
			DateTime Date = DateKey.GetExpiryDate("GOOGLEDATEKEY");
			// A non-empty licence value must be an integer string, because int.Parse reads it
			// unless the company is a test company. For example, a value of "25" with 20 active
			// vehicles passes the count test.
			if (value == "")
				MelveZo.User.bGoogleKey = false;
			else if (Date >= System.DateTime.Today && (MelveZo.User.IsTestCompany || ((int)this._m_dbCompany.ExecuteScalar(@"select 
	                    count (distinct rm01_truk) 
                    from 
	                    rm01 
                    inner join 
	                    tr01 on tr01.TR01_NUMB=rm01.RM01_TRUK and 
	                    TR01_ACTIVE=1 and 
	                    rm01_active=1") <= int.Parse(value))) &&
                    (this._m_dbCompany.GetRecordCount("TR01 WHERE ISNULL(TR01_GPS,'') <> '' AND TR01_ACTIVE = 1") > 0 ||
                    (_m_dbData.GetRecordCount("TRUXSYS WHERE TRUXSYS_KEY='PCV' AND TRUXSYS_VALUE=1") > 0 &&
                    _m_dbCompany.GetRecordCount("RM04 WHERE ISNULL(RM04_TRACKING_PHONE,'') <> ''") > 0) ||
                    _m_dbData.GetRecordCount("AN_ROUTE WHERE AN_ROUTE_COMPANY='" + MelveZo.User.strLoggedInCompanyCode + "'") > 0))
				MelveZo.User.bGoogleKey = true;
			else
				MelveZo.User.bGoogleKey = false;

			return MelveZo.User.bGoogleKey;
		}

		/// <summary>
		/// Runs the same rules as InitializeGoogleKey for any company through cross-database names
		/// in the data database, and does not change User.bGoogleKey. The test-company exemption
		/// still comes from the shared logged-in user, not from companyCode.
		/// </summary>
		protected bool ValidGoogleKey(string companyCode)
		{
			var valid = false;

			// The code is built into database and table names, so null, empty or non-alphanumeric
			// codes are rejected before any query.
			if (string.IsNullOrEmpty(companyCode) || !companyCode.All(Char.IsLetterOrDigit))
				return false;
	
			var value = DateKey.RetrieveSystemValue("LI" + companyCode + "G", false);
			if (value == "")
				valid = false;
			else
			{
				var expiryDate = DateKey.GetExpiryDate("GOOGLEDATEKEY");
				var vehicleCountSql = string.Format(@"select 
	                    count (distinct rm01_truk) 
                    from 
	                    MELTEREN_{0}_COMP.dbo.rm01 
                    inner join 
	                    MELTEREN_{0}_COMP.dbo.tr01 on tr01.TR01_NUMB=rm01.RM01_TRUK and 
	                    TR01_ACTIVE=1 and 
	                    rm01_active=1", companyCode);

				if ((expiryDate >= System.DateTime.Today && (MelveZo.User.IsTestCompany || (int)this._m_dbData.ExecuteScalar(vehicleCountSql) <= int.Parse(value)))
					&& ((this._m_dbData.GetRecordCount("MELTEREN_" + companyCode + "_COMP.dbo.TR01 WHERE ISNULL(TR01_GPS,'') <> '' AND TR01_ACTIVE = 1") > 0 ||
					(_m_dbData.GetRecordCount("TRUXSYS WHERE TRUXSYS_KEY='PCV' AND TRUXSYS_VALUE=1") > 0 &&
					_m_dbData.GetRecordCount("MELTEREN_" + companyCode + "_COMP.dbo.RM04 WHERE ISNULL(RM04_TRACKING_PHONE,'') <> ''") > 0) ||
					_m_dbData.GetRecordCount("AN_ROUTE WHERE AN_ROUTE_COMPANY='" + companyCode + "'") > 0)))
				{
					valid = true;
				}
				else
					valid = false;
			}

			return valid;
		}

		/// <summary>
		/// "~~" stands for no company code given; only the _bBB path looks at the argument.
		/// </summary>
		protected bool IsAuthorized(string _validationCompCode = "~~")
		{
			if (!isAndroid)
			{
				bool VersionNumberOK = true;
				try
				{
					Convert.ToInt32(VersionNumber.Replace(".", ""));
				}
				catch { VersionNumberOK = false; }

				// Always writes the caller's scheme, host and application path into WS_URL.
				// WS_VERSION is written only when VersionNumber parses as a number.
				string sql = @"
                        declare @ws_version varchar(100) set @ws_version = '" + VersionNumber + @"'
                        declare @ws_url varchar(500) set @ws_url = '" + HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + @"'

                        if exists(select * from truxsys where truxsys_key='WS_VERSION')
                        begin 
                            " + (VersionNumberOK ? " update truxsys set truxsys_value = @ws_version where truxsys_key='WS_VERSION' " : "0") + @"
                            update truxsys set truxsys_value = @ws_url where truxsys_key='WS_URL'
                        end
                        else
                        begin " +
								(VersionNumberOK ? " insert into truxsys(truxsys_key,truxsys_value) values('WS_VERSION',@ws_version) " : "0")
								+ @"
                            insert into truxsys(truxsys_key,truxsys_value) values('WS_URL',@ws_url)
                        end";
				db_Data.ExecuteSqlNonQuery(sql);
			}

			if (_bBB)
			{
				// For customized emails validation with auth key only, and it doesn't validate against the database.
				if (_validationCompCode == null || _validationCompCode == "" ||
					(_validationCompCode != "~~" && (_validationCompCode.Trim().Length != 2
					|| _validationCompCode != "~~" && !_validationCompCode.All(Char.IsLetterOrDigit))))
				{
					return false;
				}
				// This path checks only the configured public key. It does no quota check and does
				// not set companyCode or the company database.
				if (bTurnOnAuthKey)
				{
					if (token != null && token.publicAuthKey != null)
					{
						if (publicAuthKey != null && publicAuthKey.Trim().Length > 0)
						{
							if (token.publicAuthKey == publicAuthKey)
								return true;
							else
								return false;
						}
						else
							return false;
					}
					else
						return false;
				}
				else
					return true;
			}

			// Needs token and melterenMethodGroup to be set by the caller before this point.
			CheckCredentials();
			authCode = token.sAuthCode;
			group = (MethodGroup)melterenMethodGroup;

			// Group rows store the group number encoded, so the lookup compares encoded text.
			String encryptedGroup = Cryptography.Encode(((int)group).ToString());

			String query = "SELECT * FROM MGROUPTRANS WHERE MGROUPTRANS_MGROUP='"
			  + encryptedGroup + "' AND MGROUPTRANS_CLOSED=0";
			DataView dv = _m_dbData.GetDataView(query, "MGROUPTRANS");

			// No open row for the group leads to the "not authorized" exception at the end.
			if (dv != null && dv.Count >= 1)
			{
				foreach (DataRowView row in dv)
				{
					mgroupTransID = Convert.ToInt32(row["MGROUPTRANS_ID"].ToString());
					DateTime periodStart = Convert.ToDateTime(Cryptography.Decode(row["MGROUPTRANS_START"].ToString()));
					DateTime periodEnd = Convert.ToDateTime(Cryptography.Decode(row["MGROUPTRANS_END"].ToString()));
					int maxTrans = Convert.ToInt32(Cryptography.Decode(row["MGROUPTRANS_MAXTRANS"].ToString()));
					int currTrans = Convert.ToInt32(Cryptography.Decode(row["MGROUPTRANS_CURRTRANS"].ToString()));

					// Any open row that is full ends the check with false at once, even if a later
					// row would allow the call; with max 100 and current 100, 101 > 100 fails.
					if ((currTrans + 1) > maxTrans)			// has exceeded group amount
					{
						return false;
					}
					else
					{
						// Stored end dates are at midnight, so adding a day and taking off a
						// minute makes the range run to 23:59 of the end date. DateTime.Today is
						// midnight, so it falls inside on the last day.
						periodEnd = periodEnd.AddDays(1).AddMinutes(-1);// CONVERT OUR START AND END TIMES SO THAT THEY ARE FORMATTED: X/X/X 00:00:00
						// AND X/X/X 23:59:59

						if ((DateTime.Today >= periodStart) && (DateTime.Today <= periodEnd))
						{
							// The locals above hide these fields, so the fields take the values
							// only for the row that matched.
							this.periodStart = periodStart;
							this.periodEnd = periodEnd;

							// DATE IS IN RANGE
							DataView vendmax = _m_dbData.GetDataView
							  (" \r\n\t\t\t\t\t\tdeclare @groupid int\r\n\t\t\t\t\t\tdeclare @authcode nvarchar(100)\r\n\t\t\t\t\t\t\r\n\t\t\t\t\t\tset @groupid = " + ((int)group).ToString()
								+ "\r\n\t\t\t\t\t\tset @authcode = '" + (authCode ?? "").Replace("'", "''") + @"'
						
						select * from VENDMAX
						left outer join TPVEND on TPVEND_ID=VENDMAX_LINK
						where TPVEND_AUTHCODE=@authcode and VENDMAX_MGROUPID=@groupid and VENDMAX_MAX>VENDMAX_CURRTRANS", "TRANS");

							int count = vendmax.Count;

							if (count > 0)
							{
								// there are still transactions remaining for this user/period
								IncrementTransactions(vendmax[0]["VENDMAX_ID"].ToString(), (vendmax[0]["VENDMAX_CURRTRANS"] != DBNull.Value ? (int)vendmax[0]["VENDMAX_CURRTRANS"] : 0));
								// GRAB COMPANY CODE AND CREATE OUR COMPANY DB OBJECT
								companyCode = vendmax[0]["TPVEND_COMP"].ToString();
								vendorID = vendmax[0]["TPVEND_ID"].ToString();

								InitalizeCompDB();
								return true;
							}
							else
								throw new ApplicationException("Invalid authentication code.");
						}
					}
					// next mgroup
				}
				// Reached only when every open row lies outside today's date range.
				throw new ApplicationException("There are no enough transaction left for the current period.");
			}
			throw new ApplicationException("You are not authorized to use " + encryptedGroup + " method group!");
		}

		/// <summary>
		/// Returns the text unchanged unless the caller asked for encrypted responses. Otherwise
		/// des must already exist from an earlier DecryptString call in this instance.
		/// </summary>
		protected string EncryptReturnValues(string retVal)
		{
			if (this.token.requireEncryptedResponse)
			{
				ICryptoTransform encryptor = this.des.CreateEncryptor();
				UnicodeEncoding b = new UnicodeEncoding();
				// The text is encoded as UTF-16 and padded by DES: "OK" is 4 bytes, padded to one
				// 8-byte block and 12 Base64 characters.
				byte[] encoded = b.GetBytes(retVal);
				retVal = Convert.ToBase64String(encryptor.TransformFinalBlock(encoded, 0, encoded.Length));
			}
			return retVal;
		}

		protected string DecryptString(string input)
		{
			// Runs only on the first call in an instance; later calls and EncryptReturnValues
			// reuse the same key and IV.
			if (this.des == null)
			{
				// Uses the machine key store rather than one tied to a user profile.
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(new CspParameters() { Flags = CspProviderFlags.UseMachineKeyStore });
				rsa.FromXmlString("<RSAKeyValue><Modulus>MODULUS_PLACEHOLDER</Modulus><Exponent>EXPONENT_PLACEHOLDER</Exponent><P>P_PLACEHOLDER</P><Q>Q_PLACEHOLDER</Q><DP>DP_PLACEHOLDER</DP><DQ>DQ_PLACEHOLDER</DQ><InverseQ>INVERSEQ_PLACEHOLDER</InverseQ><D>D_PLACEHOLDER</D></RSAKeyValue>");
				if (token.keyInfo == null)
				{
					throw new ApplicationException("Credential Key Information is not initialized!");
				}

				// From encrypted document, decrypt session key using 
				// private key.
				byte[] encryptedSessionKey = Convert.FromBase64String(token.keyInfo.encryptedKey);
				// false selects PKCS#1 v1.5 padding instead of OAEP; the decrypted bytes become
				// the DES key.
				byte[] arrEncryptedKeyData = rsa.Decrypt(encryptedSessionKey, false);

				des = new DESCryptoServiceProvider() { Key = arrEncryptedKeyData };
				des.IV = new byte[8];
			}

			ICryptoTransform decryptFromBase64 = des.CreateDecryptor();
			byte[] response = Convert.FromBase64String(input);
			byte[] decryptedResponse = decryptFromBase64.TransformFinalBlock(response, 0, response.Length);
			UnicodeEncoding j = new UnicodeEncoding();
			// The plaintext is read as UTF-16, the same encoding EncryptReturnValues writes.
			return j.GetString(decryptedResponse);
		}


		/// <summary>
		/// Chooses SMTP settings from the company's MailServer row, or from any row with an
		/// address, or from User.strSMTP. It returns false, without throwing, when no server is
		/// known or sending fails.
		/// </summary>
		protected bool SendMessage(string CompCode, System.Web.Mail.MailMessage message)
		{
			// The web user's address is used as sender and reply address whenever the server
			// account can't serve as one.
			string owner_email = (string)_m_dbData.ExecuteScalar("SELECT isnull(USER_EMAIL, '') as USER_EMAIL FROM [USER] WHERE USER_CODE='WEB_USER'");

			DataView mailserver = _m_dbData.GetDataView("SELECT * FROM MailServer WHERE MailServer_COMP ='" + (CompCode ?? "").Replace("'", "''") + "'", "MailServer");
			if (mailserver.Count == 0)
			{
				mailserver = _m_dbData.GetDataView("SELECT TOP 1 * FROM MailServer WHERE MAILSERVER_ADDRESS<>''", "MailServer");
			}

			if (mailserver.Count > 0)
			{
				DataRowView rowserver = mailserver[0];
				// Values above 0 turn on SMTP authentication through the CDO fields; 1 means basic
				// authentication with the stored user name and password.
				if ((byte)rowserver["MAILSERVER_AUTH"] > 0)
				{
					message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", rowserver["MAILSERVER_AUTH"].ToString());

					if ((byte)rowserver["MAILSERVER_AUTH"] == 1)
					{
						if ((bool)rowserver["MAILSERVER_USERREPLY"])
						{
							message.Headers.Add("Reply-To", owner_email);
						}

						// A server account with no "@" is not an address, so the web user's
						// address is used as From.
						if (!(rowserver["MAILSERVER_USER"].ToString()).Contains("@"))
						{
							message.From = owner_email;
						}
						else
						{
							message.From = rowserver["MAILSERVER_USER"].ToString();
						}

						message.Fields.Add(@"http://schemas.microsoft.com/cdo/configuration/sendusername", rowserver["MAILSERVER_USER"].ToString());
						message.Fields.Add(@"http://schemas.microsoft.com/cdo/configuration/sendpassword", rowserver["MAILSERVER_PASS"].ToString());
					}
					else
					{
						message.From = owner_email;
					}
				}
				else
				{
					message.From = owner_email;
				}

				message.Fields.Add(@"http://schemas.microsoft.com/cdo/configuration/smtpserverport", rowserver["MAILSERVER_PORT"].ToString());
				if ((bool)rowserver["MAILSERVER_SSL"])
				{
					message.Fields.Add(@"http://schemas.microsoft.com/cdo/configuration/smtpusessl", "true");
				}

				// SmtpServer is static on SmtpMail, so this choice affects the whole application
				// domain until the next send changes it.
				System.Web.Mail.SmtpMail.SmtpServer = rowserver["MAILSERVER_ADDRESS"].ToString();
			}
			else
			{
				System.Web.Mail.SmtpMail.SmtpServer = MelveZo.User.strSMTP.Trim();
			}

			// With no row and an empty User.strSMTP, the message is never sent.
			if (System.Web.Mail.SmtpMail.SmtpServer.Length == 0)
			{
				return false;
			}

			message.BodyFormat = System.Web.Mail.MailFormat.Html;
			try
			{
				// note: TLS 1.2 must be active on the host server, see above
				System.Web.Mail.SmtpMail.Send(message);
			}
			catch (Exception ex)
			{
				return false;
			}

			return true;
		}
		#endregion
	}
}
