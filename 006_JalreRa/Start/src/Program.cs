using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MelveZo;

namespace JalreRaHost
{
	/// <summary>
	/// Start of the desktop program: logs the user in to the company named in the .config and
	/// runs the main window.
	/// </summary>
	public static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			// Screens load JalreRa.dll and their files relative to the program folder.
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

			// "/install": create the MELTEREN databases on the configured server (MelveZo's installer;
			// company TX) and stop. Their messages (off the user interface thread a trace line each)
			// go to the console; a failed updater fails the start.
			if (args.Length > 0 && args[0] == "/install")
			{
				System.Diagnostics.Trace.Listeners.Add(new System.Diagnostics.ConsoleTraceListener(true));
				return InstallDatabases(ConfigurationManager.AppSettings) ? 0 : 1;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				Login(ConfigurationManager.AppSettings);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Cannot log in: " + ex.Message, "Melteren", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 1;
			}

			// As Windows Forms does on Windows, an error in a window's event handler is shown and the
			// program goes on; Mono's default would end the program.
			Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Melteren", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Application.Run(new frmMain());
			return 0;
		}

		/// <summary>
		/// Runs MelveZo's database installer as installutil would, with no date key, and its updater.
		/// False when the updater failed (it draws a status window, so it needs a display).
		/// </summary>
		public static bool InstallDatabases(System.Collections.Specialized.NameValueCollection settings)
		{
			MelveZo.DBCreation.DBInstaller installer = new MelveZo.DBCreation.DBInstaller();
			installer.Context = new System.Configuration.Install.InstallContext(null, new[] { "dbserver=" + settings["SqlServer"], "dbuser=" + settings["UserId"], "dbpassword=" + (settings["Password"] ?? "") });
			installer.Install(new System.Collections.Hashtable());

			// Then MelveZo's updater, as the program runs it on a new database: the functions and
			// procedures of the data and the company database.
			User.strServer = settings["SqlServer"];
			User.strUserId = settings["UserId"];
			User.strPassWord = settings["Password"] ?? "";
			User.strDataBase_DATA = "MELTEREN_DATA";
			// The company's system counters (SY00) from TxCounters.xml, for its country.
			bool bCanadian = new TxObjects.TxCompany("TX").CountryEnum == TxObjects.TxCompany.CompanyCountry.Canada;
			TxObjects.TxSystemParameters.AddDefaultParameters(new Database(User.strServer, User.strUserId, User.strPassWord, "MELTEREN_TX_COMP"), bCanadian ? "Canadian" : "American");
			// The portal pages' parameters (DISPATCH 504-511), which the portal's login reads.
			TxObjects.TxProgramSetup.AddDefaultPortalParameters();
			MelveZo.DBCreation.DBUpdater updater = new MelveZo.DBCreation.DBUpdater();
			updater.UpdateTRUXDATA();
			if (updater.UpdateDB("TX"))
				return true;
			Console.Error.WriteLine("Install failed at MelveZo's database updater for company TX (functions and procedures of MELTEREN_TX_COMP); it needs a display (xvfb-run).");
			return false;
		}

		/// <summary>
		/// Sets MelveZo.User for the user and company of the .config: connection, databases, and
		/// the company's type from its SY03 row.
		/// </summary>
		public static void Login(System.Collections.Specialized.NameValueCollection settings)
		{
			string sCompany = (settings["CompanyCode"] ?? "").Trim().ToUpper();
			if (sCompany == "")
				throw new ApplicationException("CompanyCode is not set.");

			User.strServer = settings["SqlServer"];
			User.strUserId = settings["UserId"];
			User.strPassWord = settings["Password"] ?? "";
			User.bUseSSPISecurity = string.Equals(settings["UseSSPI"], "true", StringComparison.OrdinalIgnoreCase);
			User.strDataBase_DATA = "MELTEREN_DATA";
			User.strDataBase_COMP = "MELTEREN_" + sCompany + "_COMP";
			User.strLoggedInCompanyCode = sCompany;
			User.CompanyFolder = "COMP_" + sCompany;
			User.MELTEREN_USER = User.strUserId;
			User.MelterenWorkingDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			User.strTempFolder = Path.GetTempPath();
			User.sTerminalID = "D_" + (User.strUserId.Length > 8 ? User.strUserId.Substring(0, 8) : User.strUserId);

			Database dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);
			DataSet ds = dbData.GetDataSet("select SY03_NAME, SY03_HWR, SY03_TEST from SY03 where SY03_CODE = '" + CommonUtility.CheckSingleQuotation(sCompany) + "'", "SY03");
			if (ds.Tables["SY03"].Rows.Count == 0)
				throw new ApplicationException("Company " + sCompany + " is not set up (SY03).");

			DataRow row = ds.Tables["SY03"].Rows[0];
			int nHWR = Convert.ToInt32(row["SY03_HWR"]);
			User.strLoggedInCompanyName = row["SY03_NAME"].ToString().Trim();
			User.IsTestCompany = row["SY03_TEST"] != DBNull.Value && Convert.ToBoolean(row["SY03_TEST"]);
			// SY03_HWR holds the HaulIt, WeighIt and MaintainIt flags as the digits of a three-digit number.
			User.sCompanyType = nHWR.ToString("000");
			if ((nHWR / 100) % 10 == 1)
				User.iHaulIt = (int)User.SoftwareType.Haul_iT;
			else if ((nHWR / 10) % 10 == 1)
				User.iHaulIt = (int)User.SoftwareType.Weigh_iT;
			else
				User.iHaulIt = (int)User.SoftwareType.Manage_iT;

			// The user's own settings from the user's [USER] row, as TxUser reads them.
			User.bDisplayPricing = new TxObjects.TxUser(User.strUserId).Pricing;

			// The code tables that screens read through TxGlobalDataView load on first use.
			TxGlobalDataView.Initialization();

			// The system date key; licence and expiry checks read it.
			User.ExpirationDate = TxObjects.Cryptography.DateKey.GetExpiryDate();
		}
	}
}
