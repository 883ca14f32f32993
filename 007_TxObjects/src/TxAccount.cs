/*
 * Works out what a customer, or one of its sites, owes and grades that amount against credit
 * limits. The constructors set the customer, an optional site and, for the company-code overload,
 * the company database. _SetSite then turns the site into the billing-site number _iSite, which is
 * 0 when there is no site or the site bills to master. CustomerOwing adds the amount that
 * _StartBilling reads back from a terminal billing run to the posted balance from AccountBalance.
 * PerformCreditCheck can add pending work and open tickets to that total before comparing it with
 * the warning and limit values. Every query goes to the database held in _m_db and named by
 * _companyCode.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;

namespace TxObjects
{
    public class TxAccount
    {
        /// <summary>
        /// Selectors for CustomerOwing: 1 runs billing with bCreateInv false, 2 does the same and
        /// adds the posted balance from AccountBalance, and 3 runs billing with bCreateInv true;
        /// any other value shows a message and returns 0.
        /// </summary>
        public const int UnbilledOnly = 1;
        public const int UnbilledAndBalance = 2;
        public const int UnbilledAndTempInvoices = 3;

        /// <summary>
        /// Results of PerformCreditCheck; CreditNotCalculated is returned only when the terminal's
        /// billing lock is held, and dOwing is then set to 0.
        /// </summary>
        public const int CreditGood = 0;
        public const int CreditWarning = 1;
        public const int CreditExceeded = 2;
        public const int CreditNotCalculated = -1;

        private TxCustomer _cust;
        private TxSite _site;
        /// <summary>
        /// Billing-site number used in the query filters; 0 means the customer level, and it is set
        /// through _SetSite or directly by the TxCustomer-only constructor.
        /// </summary>
        private int _iSite;

        public TxCustomer Customer { get { return _cust; } }
        public TxSite Site { get { return _site; } }

        private DataTable _dm01 =new DataTable();
        SqlDataAdapter _sqlDA_account = new SqlDataAdapter();
        SqlConnection _sqlConn_MELTEREN_COMP = new SqlConnection();
        SqlCommand _sqlSelect_account = new SqlCommand();
        /// <summary>
        /// Starts on the logged-in company's database; the companyCode constructor replaces both
        /// this and _companyCode.
        /// </summary>
        Database _m_db = new Database(User.strServer,
                                                           User.strUserId,
                                                           User.strPassWord,
                                                           User.strDataBase_COMP);
        private string _companyCode = User.strLoggedInCompanyCode;
        /// <summary>
        /// With no customer, AccountBalance skips its query and returns 0.
        /// </summary>
        public TxAccount() 
        { 
            //Account for a cash customer
            _cust = null;
            _site = null;
        }

        /// <summary>
        /// Customer-only account; _iSite keeps its default of 0, so balances cover the whole
        /// customer.
        /// </summary>
        public TxAccount(bool bAR_AP, int cust) 
        { 
            //Account with no site...must bill to master
            _cust=new TxCustomer(cust);
            _site = null;
        }
        
        public TxAccount(bool bAR_AP, int cust, int site) //AR_AP = true for AR and AP = false
        {
            //Customer could be master, or site can be set to 0 where customer is sub and bill to master.
            _cust = new TxCustomer(cust);
            // A nonzero site is loaded and resolved through _SetSite; site 0 leaves _site null and
            // _iSite 0.
            if(site!=0)
            {
                _site = new TxSite(cust,site);
                _SetSite();
            }
            else
                _site = null;
        }

        //Terminal company database
        public TxAccount(bool bAR_AP, int cust, int site, string companyCode) //AR_AP = true for AR and AP = false
        {
            //Customer could be master, or site can be set to 0 where customer is sub and bill to master.
            _cust = new TxCustomer(cust, companyCode);
            if (site != 0)
            {
                _site = new TxSite(cust, site);
                _SetSite();
            }
            else
                _site = null;

            // From here on every query that _companyCode builds and _m_db runs targets this
            // company, whose database name is the fixed prefix, the code and "_COMP".
            _companyCode = companyCode;
            _m_db = new Database(User.strServer,
                                                           User.strUserId,
                                                           User.strPassWord,
                                                           "MELTEREN_" + companyCode + "_COMP");
        }
        //Used by Sub Customer Credit Check 
        public TxAccount(TxCustomer cust, TxSite site) //AR_AP = true for AR and AP = false
        {
            _cust = cust;
            // A site with a negative Number counts as no site, and _SetSite then sets _iSite to 0.
            if (site.Number < 0) _site = null;
            else _site = site;
            _SetSite();
        }

        public TxAccount(TxCustomer cust)
        {
            _cust = cust;
            _site = null;
            // Sets _iSite directly; AccountBalance works it out again through _SetSite.
            _iSite = 0;
        }

        /// <summary>
        /// Maps _site to the number used in billing filters: no site or BillToMaster 1 gives 0,
        /// otherwise the site's Number. Example: site 7 with BillToMaster 0 gives 7, and with
        /// BillToMaster 1 gives 0.
        /// </summary>
        private void _SetSite()
        {
            if (_site == null)
            {
                _iSite = 0;
                return;
            }
            if (_site.BillToMaster == 1)
            {
                _iSite = 0;
            }
            else
                _iSite = _site.Number;
        }

        #region Private Methods
        /// <summary>
        /// Runs the terminal billing for this customer as of dtDate, then sums the rounded amounts
        /// left in the terminal's BTMP work table. When bCreateParameters is true, the parameter
        /// table is prepared first, for the whole customer or for the named site. Passing false
        /// keeps parameters that are already prepared, so an active batch is not disturbed.
        /// </summary>
        private decimal _StartBilling(DateTime dtDate, bool bCreateInv, bool bCreateParameters)
        {
            int i;
            decimal dTBal = 0.00M;
            string sql;
           DataSet ds1;
            if (bCreateParameters)
            {
                if (_site == null)
                {
                    CommonUtility.PrepareParametersTermTblForUnbilled(dtDate, true, _cust.Number.ToString(),
                     _cust.Number.ToString(), null, "Unbilled",_companyCode);
                }
                else
                {
                    CommonUtility.PrepareParametersTermTblForUnbilled(dtDate,
                        _cust.Number.ToString(), _site.Number.ToString(),
                        _site.Name, "Unbilled - Site",_companyCode);
                }
            }
            i = CommonUtility.StartTerminalBilling(_cust.Number, _cust.Number, dtDate, "I", bCreateInv, _companyCode, _iSite, true);
            sql = "";
            ds1 = new DataSet();
            // A nonzero result from the billing run returns 0 without reading the work table.
            if (i != 0)
            {
                return 0.00M;
            }
            // Rounding each row before summing differs from rounding the total: rows of 1.004 and
            // 1.004 sum to 2.00 here, not 2.01.
            sql = "SELECT SUM(ROUND(BTMP_AMNT,2)) AS BALANCE FROM MELTEREN_" + _companyCode + "_COMP.dbo.BTMP_" + User.sTerminalID + " WHERE BTMP_CUST = " + _cust.Number.ToString();

            //If they are billing for a site or the customer bills to master and subs is set...
            if (_site != null || _iSite!=0)
            {
                //Billing to master...no balance
                if(_cust.BillToMaster==1)
                    return 0.00M;

                if(_cust.BillToMaster==3)
                    //It is bill to master and subs...must be getting the site info for the sub.
                    sql = sql + " AND BTMP_BSIT = " + _iSite.ToString();
                else
                    //It isn't bill to master, so it *should* be bill to site and subs.
                    sql = sql + " AND BTMP_SSIT = " + _iSite.ToString();
            }//end if (_site != null)
            else if (_cust.BillToMaster == 3)
            {
                sql = sql + " AND BTMP_BSIT = " + _iSite.ToString();
            }

            ds1 = _m_db.GetDataSet(sql, "BB");
            // SUM over no rows gives one row holding NULL, so the balance stays 0 when the run
            // left nothing.
            if (ds1.Tables["BB"].Rows[0]["BALANCE"] != DBNull.Value)
            {
                dTBal = (decimal)ds1.Tables["BB"].Rows[0]["BALANCE"];
            }
            return dTBal;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gives the posted ledger balance: DM01 amounts minus linked DM01P rows of type 'P', plus
        /// those of type 'A'. Each is subtotalled per DM01 row before the outer sums. Example: a
        /// DM01 row of 100 with payments of 30 and 20 and an adjustment of -5 gives 100 - 50 + (-5)
        /// = 45.
        /// </summary>
        public decimal AccountBalance()
        {
            decimal dBalance = 0.00M;
            string sql = "";

            // Worked out again on every call, so the filter follows the current _site.
            _SetSite();

            if (_cust != null)
            {
                // _iSite 0 covers all of the customer's DM01 rows; otherwise only rows whose
                // DM01_SITE matches are counted.
                if (_iSite == 0)
                {
                    sql = sql + "SELECT SUM(DM01_AMOUNT) - SUM(IsNull(PMT,0)) + SUM(IsNull(ADJ,0)) FROM (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() + " )DM " +
                               "LEFT OUTER JOIN " +
                               "(SELECT DM01P_LINK, SUM(DM01P_AMNT) AS PMT FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01P INNER JOIN (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() +
                               " )D ON DM01P_LINK = DM01_ID AND DM01P_TYPE = 'P' GROUP BY DM01P_LINK)PP ON PP.DM01P_LINK = DM01_ID " +
                               "LEFT OUTER JOIN " +
                               "(SELECT DM01P_LINK, SUM(DM01P_AMNT) AS ADJ FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01P INNER JOIN (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() + " )D ON DM01P_LINK = DM01_ID AND DM01P_TYPE = 'A' GROUP BY DM01P_LINK)AA ON AA.DM01P_LINK = DM01_ID ";
                }
                else
                {
                    sql = sql + "SELECT SUM(DM01_AMOUNT) - SUM(IsNull(PMT,0)) + SUM(IsNull(ADJ,0)) AS ACCBAL FROM (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() +
                               " AND DM01_SITE = " + _iSite.ToString() + ")DM " +
                               "LEFT OUTER JOIN " +
                               "(SELECT DM01P_LINK, SUM(DM01P_AMNT) AS PMT FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01P INNER JOIN (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() +
                               " AND DM01_SITE = " + _iSite.ToString() +
                               " )D ON DM01P_LINK = DM01_ID AND DM01P_TYPE = 'P' GROUP BY DM01P_LINK)PP ON PP.DM01P_LINK = DM01_ID " +
                               "LEFT OUTER JOIN " +
                               "(SELECT DM01P_LINK, SUM(DM01P_AMNT) AS ADJ FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01P INNER JOIN (SELECT * FROM MELTEREN_" + _companyCode + "_COMP.dbo.DM01 WHERE DM01_CUST = " + _cust.Number.ToString() +
                               " AND DM01_SITE = " + _iSite.ToString() +
                               " )D ON DM01P_LINK = DM01_ID AND DM01P_TYPE = 'A' GROUP BY DM01P_LINK)AA ON AA.DM01P_LINK = DM01_ID ";
                }



                object o1 = _m_db.ExecuteScalar(sql);
                // No matching rows yields NULL, and the balance stays 0.
                if (o1 != null && o1 != DBNull.Value)
                {
                    dBalance = (decimal)o1;
                }
                
            }
            return dBalance;
        }

        //The overload with "bCreateParameters" exists because there are cases 
        //where we want to calculate a customer balance without updating the parameters 
        //so that any active billing batch changes are not affected.
        public decimal CustomerOwing(int nType, DateTime dtDate)
        {
            // This overload always has _StartBilling prepare the parameter table; the
            // three-argument overload can leave existing parameters untouched.
            decimal dOwing = 0.00M;

            // A site, or a nonzero billing site, under a bill-to-master customer owes nothing at
            // this level.
            if (_site != null || _iSite != 0)
            {
                //Billing to master...no balance
                if (_cust.BillToMaster == 1)
                    return 0.00M;
            }

            CommonUtility.VerifyUpdateDatabase(_companyCode);

            switch (nType)
            {
                case UnbilledOnly:
                    //Unbilled and temp...includes BTMP and BTMT
                    dOwing = _StartBilling(dtDate, false, true);//bCreateInv=false
                    break;
                case UnbilledAndBalance:
                    //Unbilled and temp...includes BTMP and BTMT
                    dOwing = _StartBilling(dtDate, false, true);//bCreateInv=false
                    // Adds the posted balance, e.g. 120 unbilled plus 80 posted gives 200.
                    dOwing = dOwing + AccountBalance();
                    break;
                case UnbilledAndTempInvoices:
                    //Only billing...this will include BTHP, BTHC, BTMP, BTMT
                    dOwing = _StartBilling(dtDate, true, true);
                    break;
                default:
                    TxMessageDialog.Show("Unknown parameter passed to CustomerOwing function.");
                break;
            }//end switch
            return dOwing;
        }
        public decimal CustomerOwing(int nType, DateTime dtDate, bool bCreateParameters)
        {
            // Same flow as the two-argument overload, but bCreateParameters is passed through to
            // _StartBilling.
            decimal dOwing = 0.00M;

            if (_site != null || _iSite != 0)
            {
                //Billing to master...no balance
                if (_cust.BillToMaster == 1)
                    return 0.00M;
            }

            CommonUtility.VerifyUpdateDatabase(_companyCode);

            switch (nType)
            {
                case UnbilledOnly:
                    //Unbilled and temp...includes BTMP and BTMT
                    dOwing = _StartBilling(dtDate, false, bCreateParameters);//bCreateInv=false
                    break;
                case UnbilledAndBalance:
                    //Unbilled and temp...includes BTMP and BTMT
                    dOwing = _StartBilling(dtDate, false, bCreateParameters);//bCreateInv=false
                    dOwing = dOwing + AccountBalance();
                    break;
                case UnbilledAndTempInvoices:
                    //Only billing...this will include BTHP, BTHC, BTMP, BTMT
                    dOwing = _StartBilling(dtDate, true, bCreateParameters);
                    break;
                default:
                    TxMessageDialog.Show("Unknown parameter passed to CustomerOwing function.");
                    break;
            }//end switch
            return dOwing;
        }

        public int PerformCreditCheck(ref decimal dWarning,
            ref decimal dLimit, ref decimal dOwing, bool bCheckWorkToBeDone)
        {
            // Open tickets are not counted in this overload.
            return PerformCreditCheck(ref dWarning, ref dLimit, ref dOwing, bCheckWorkToBeDone, false);
        }

        /// <summary>
        /// Grades the account's total against the warning and limit and writes all three back
        /// through the ref arguments. dOwing is added to, not replaced, so a caller can pass in an
        /// amount already committed. The steps run in order: pick the limits, check the terminal's
        /// billing lock, then total the owing and compare.
        /// </summary>
        public int PerformCreditCheck(ref decimal dWarning, 
            ref decimal dLimit, ref decimal dOwing, bool bCheckWorkToBeDone, bool bCheckOpenTickets)
        {
            decimal dPW;
            //Set credit limit...the site overrides customer
            if (_site == null || _site.Number == 0)
            {
                dWarning = _cust.CreditWarning;
                dLimit = _cust.CreditLimit;
            }
            else
            {
                dWarning = _site.CreditWarning;
                dLimit = _site.CreditLimit;
            }

            TxPrgmRecLocks recLock = new TxPrgmRecLocks(TxPrgmRecLocks.ProgramLock.CustomerBilling, User.sTerminalID);
            
            // The billing run below writes to this terminal's work table, so the check is refused
            // while another billing or inquiry holds the lock.
            if (recLock.CheckLock())
            {
                dOwing = 0.00M;

                TxMessageDialog.Show("A customer billing/inquiry is already in progress for this terminal! " + "\n" +
                    " Please wait until it is completed to do a credit check." + "\n",
                    "Security", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return TxAccount.CreditNotCalculated;
            }


            using (LaunchStatus ls = new LaunchStatus("Checking Credit"))
            {
                //Get current amount owing
                dOwing = dOwing + this.CustomerOwing(TxAccount.UnbilledAndBalance, DateTime.Now);

                if (bCheckWorkToBeDone)
                {
                    dPW = this._PendingWorkCost();

                    dOwing = dOwing + dPW;
                }
                
                if(bCheckOpenTickets)
                    dOwing = dOwing + this.CustomerOwingOnOpenTickets();

                // A limit of 0 means no limit: the result is CreditGood whatever is owed.
                if (dLimit == 0.00M) return TxAccount.CreditGood;

                // Example: limit 1000 and warning 800 give Exceeded at 1000 or more, Warning from
                // 800 to 999.99 and Good below that; a warning of 0 skips the warning band.
                if (dOwing >= dLimit)
                {
                    return TxAccount.CreditExceeded;
                }
                else if (dOwing >= dWarning && dWarning != 0.00M)
                {
                    return TxAccount.CreditWarning;
                }
                else
                {
                    return TxAccount.CreditGood;
                }
            }
        }

        /// <summary>
        /// Totals open, non-void, non-cash tickets for the customer across all its sites. Material
        /// lines count tax plus total; miscellaneous transactions count their amount plus any
        /// linked mt02t total. Each sum is wrapped in isnull, so an empty result adds 0.
        /// </summary>
        private decimal CustomerOwingOnOpenTickets()
        {
            string sql = @"

			declare @customer int
			declare @materialsTotal decimal(18,2)
			declare @miscTransTotal decimal(18,2)

			set @customer = " + _cust.Number.ToString() + @"

			-- Gets the total credit from the materials on invoice tickets
			set @materialsTotal = (
				select isnull( sum( isnull( lf05d_tax, 0 ) + isnull( lf05d_tot, 0 ) ), 0 ) as Credit 
				from MELTEREN_" + _companyCode + @"_COMP.dbo.lf05d 
				inner join MELTEREN_" + _companyCode + @"_COMP.dbo.lf05h on lf05d_link = lf05h_id and lf05h_cust = @customer and lf05h_closed = 0 and lf05h_void = 0 and lf05h_cash = 0 )

			-- Gets the total credit from the miscellaneous transaction on invoice tickets
			set @miscTransTotal = (
				select isnull( sum( isnull( mt02t_tot, 0 ) + isnull( mt02_amnt, 0 ) ), 0 ) as Credit 
				from MELTEREN_" + _companyCode + @"_COMP.dbo.mt02
				inner join MELTEREN_" + _companyCode + @"_COMP.dbo.lf05h on mt02_lf05id = lf05h_id and lf05h_cust = @customer and lf05h_closed = 0 and lf05h_void = 0 and lf05h_cash = 0
				left outer join MELTEREN_" + _companyCode + @"_COMP.dbo.mt02t on mt02t_link = mt02_refr )

			-- Returns the total credit owing from invoice tickets
			select @materialsTotal + @miscTransTotal";
            return (Decimal)_m_db.ExecuteScalar(sql);
        }

        /// <summary>
        /// Prices outstanding work in rm03 and rm03u rows with positive quantity, multiplying
        /// fn_GetCurrentRate by the quantity, and sums both tables. The unit comes from the CM19
        /// entry with the latest effective date on or before the work date, falling back to the
        /// cm12 unit. Unit 'P' prices a row as quantity 1. Example: rate 50 and quantity 3 give
        /// 150, or 50 with unit 'P'.
        /// </summary>
        private decimal _PendingWorkCost()
        {
            string sSite = "";
            string sql;
            DataView dv1;
            // With a site, both halves filter on it; the Replace below turns RM03_SITE into
            // RM03U_SITE for the second table.
            if (_site != null)
                sSite = " and RM03_SITE=" + _site.Number.ToString() + " ";
            sql = @"SELECT isnull(sum(Rates),0.00) as Rates from 
							  (SELECT sum(MELTEREN_" + _companyCode + @"_COMP.dbo.fn_GetCurrentRate(rm03_cust,rm03_site,rm03_serv,rm03_actv,rm03_date) * rm03_qty) as Rates from 
                                (select rm03_cust,rm03_site,rm03_serv,rm03_actv,rm03_date, case when isnull(cm19_unit, cm12_unit) = 'P' then 1.00 else rm03_qty end as rm03_qty  
                                from MELTEREN_" + _companyCode + @"_COMP.dbo.rm03 
								LEFT OUTER JOIN (SELECT DISTINCT C.CM19_CUST, C.CM19_SITE, C.CM19_SERV, C.CM19_ACTV, EFFD.CM19_EFFD, EFFD.CM19_UNIT FROM CM19 C
								left outer join rm03 on C.cm19_cust = rm03_cust and C.cm19_site = rm03_site and C.cm19_serv = rm03_serv and C.cm19_actv = rm03_actv
								OUTER APPLY (SELECT TOP 1 E.CM19_EFFD, E.CM19_UNIT FROM CM19 E WHERE C.CM19_CUST = E.CM19_CUST AND C.CM19_SITE = E.CM19_SITE AND C.CM19_SERV = E.CM19_SERV AND C.CM19_ACTV = E.CM19_ACTV AND E.CM19_EFFD <= rm03_date ORDER BY E.CM19_EFFD DESC
								)EFFD)EFD on cm19_cust = rm03_cust and cm19_site = rm03_site and cm19_serv = rm03_serv and cm19_actv = rm03_actv
                                left outer join cm12 on cm12_code = rm03_actv where rm03_cust=" + _cust.Number.ToString() + sSite + @" AND RM03_QTY > 0) rm03
							  union all
							  SELECT sum(MELTEREN_" + _companyCode + @"_COMP.dbo.fn_GetCurrentRate(rm03u_cust,rm03u_site,rm03u_serv,rm03u_actv,rm03u_date) * rm03u_qty) as Rates from 
                                (select rm03u_cust,rm03u_site,rm03u_serv,rm03u_actv,rm03u_date, case when isnull(cm19_unit, cm12_unit) = 'P' then 1.00 else rm03u_qty end as rm03u_qty 
                                from MELTEREN_" + _companyCode + @"_COMP.dbo.rm03u 
								LEFT OUTER JOIN (SELECT DISTINCT C.CM19_CUST, C.CM19_SITE, C.CM19_SERV, C.CM19_ACTV, EFFD.CM19_EFFD, EFFD.CM19_UNIT FROM CM19 C
								left outer join rm03u on C.cm19_cust = rm03u_cust and C.cm19_site = rm03u_site and C.cm19_serv = rm03u_serv and C.cm19_actv = rm03u_actv
								OUTER APPLY (SELECT TOP 1 E.CM19_EFFD, E.CM19_UNIT FROM CM19 E WHERE C.CM19_CUST = E.CM19_CUST AND C.CM19_SITE = E.CM19_SITE AND C.CM19_SERV = E.CM19_SERV AND C.CM19_ACTV = E.CM19_ACTV AND E.CM19_EFFD <= rm03u_date ORDER BY E.CM19_EFFD DESC
								)EFFD)EFD on cm19_cust = rm03u_cust and cm19_site = rm03u_site and cm19_serv = rm03u_serv and cm19_actv = rm03u_actv
                                left outer join cm12 on cm12_code = rm03u_actv where rm03u_cust=" + _cust.Number.ToString() + sSite.Replace("RM03", "RM03U") + " AND RM03U_QTY > 0) rm03u) rm03\r\n" +
							"\t\t\t\t\t\t\t";
            dv1 = _m_db.GetDataView(sql, "RM03");
            return (decimal)dv1[0]["Rates"];
        }


        #endregion
    }
}
