using System;
using System.Threading;
using System.Web.Services.Protocols;

namespace TxWebService.TxWebBase
{
	public partial class TxWebBase
	{
		#region Settings read from web.config
		private static bool _bBB;
		private static string publicAuthKey;
		private static bool bTurnOnAuthKey = true;
		private static int recordChunkSize;
		private static int companyReferenceLength;
		private static string _emailLanguage = "en";
		protected static int TokenExpireTime = 10;
		private static string mobileKey;
		private static string key;
		public static int subcontractingInterval = 5;
		public static int SubcontractingRefreshDays = 30;
		#endregion

		#region Company lock
		/// <summary>
		/// Guards the company lock count (_locks) shared by every request.
		/// </summary>
		protected static readonly object ReadLock = new object();
		/// <summary>
		/// Set when the last company lock is given back, so that waiting requests retry.
		/// </summary>
		private static readonly ManualResetEvent _lockReleased = new ManualResetEvent(false);
		/// <summary>
		/// Guards the process-wide TxGlobalDataView cache.
		/// </summary>
		protected static readonly object GlobalDataViewLock = new object();
		#endregion

		#region Methodgroup
		/// <summary>
		/// Transaction groups metered in MGROUPTRANS/VENDMAX (stored by number).
		/// </summary>
		public enum MethodGroup
		{
			Android = 1,
			PMSchedule = 2,
			ReadOnly = 3,
			Routing = 4,
			MelterenWebShort = 5,
			ONDEMOND = 6,
			Reports_Query = 7,
			HaulIT_Acct_Ex = 8,
			HaulIT_Acct_Inv = 9,
			UnregisterCustomer = 10,
			mgSimble_Special = 11,
			Container = 12,
			CustInvOut = 13,
			Customer = 14,
			Customers = 15,
			CUSTOMER = 16,
			Service = 17
		}
		#endregion
	}

	/// <summary>
	/// Session key sent with an encrypted authentication code (RSA encrypted DES key, base 64).
	/// </summary>
	public class KeyInfo
	{
		public string encryptedKey;
	}

	/// <summary>
	/// Authentication SOAP header of every web service.
	/// </summary>
	public class Credentials : SoapHeader
	{
		public string sAuthCode;
		public bool isAuthCodeEncrypted;
		public string publicAuthKey;
		public bool requireEncryptedResponse;
		public KeyInfo keyInfo;
	}
}
