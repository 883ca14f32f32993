/*
 * Holds one ticket record as public, mutable fields with default values, so a new instance starts
 * with zeros, empty strings, 1950 dates and an OK flag. It has no logic of its own, and callers
 * read and set the fields directly.
 */
using System;
namespace JalreRa.DisposalTickets
{
	public class TicketInfo
	{
		public int  nLM02_CUST = 0;
		public int nLM02_SITE = 0;
		public int nLM02_SERV = 0;

		public int nRoute = 0;
		public int nFileCust = 0;

		public int iLM02_CM09ID = 0;
		public int iLM02_LM05ID = 0;
		public bool bLM02_LEED = false;

		/// <summary>
		/// DateTime.Parse reads this text with the current culture, but day and month are both 01,
		/// so either order gives January 1, 1950.
		/// </summary>
		public DateTime dtLM02_DATE = DateTime.Parse("01/01/1950");
		public DateTime dtRouteDate = DateTime.Parse("01/01/1950");

		public string strSite = "";
		
		public string strMaterial = "";
		public string strDUOM = "";
		public string strBUOM = "";
		public string strLUOM = "";

		public string strTicketNumber = "";
		public string strFileComp = "";
		/// <summary>
		/// The 00.00M literal carries a scale of two, so these zero values print as "0.00".
		/// </summary>
		public decimal dLM02_BAMT = 00.00M;
		public decimal dLM02_BQTY = 00.00M;
		public decimal dLM02_UCHG = 00.00M;
		public decimal dLM02_DAMT = 00.00M;
		public decimal dLM02_DQTY = 00.00M;
		public decimal dLM02_DRATE = 00.00M;
		public decimal dCALL = 00.00M;
		public decimal dServContSize = 00.00M;
		public decimal dLifts = 00.00M;
		public decimal dLM02_LEEDWEIGHT = 00.00M;

		public string strBLAD = "";
		public string strPORD = "";
		public string strCARR = "";
		public string strNote2 = "";
		public string strRejectionReason = "";

        public int nWorkOrder = 0;
        public decimal dWeightCap = 00.00M;
        public decimal dWeightLifts = 00.00M;

        public int nCallId = 0;
        public bool bCap = false;

        /// <summary>
        /// This is the only string field that starts non-empty.
        /// </summary>
        public string strCapType = "2";

		public DateTime dtLM02_TIN = DateTime.Parse("01/01/1950");
		public DateTime dtLM02_TOUT = DateTime.Parse("01/01/1950");

		/// <summary>
		/// Starts true, so a ticket counts as OK until something sets this to false.
		/// </summary>
		public bool bTicketOK = true;

		/// <summary>
		/// Every default comes from the field initializers, so the constructor body is empty.
		/// </summary>
		public TicketInfo()
		{}
	}
}
