using System;
using System.Data.SqlClient;
using System.Data;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;
using MelveZo.TxLogging;

namespace TxObjects
{
	/// <summary>
	/// A single entry of the contracts table (CP01HP), with the
	/// functions to renew it and to finalize it into a customer.
	/// </summary>
	public class TxPContract
	{
		private int _contractID;
		private string _contractNumber;
		private decimal _estRev;
		private string _user;
		private string _commType;
		private int _customer;
		private int _customerLink;
		private string _guaranteedPricing;
		private bool _specialPricing;
		private bool _isFinalized;
		private bool _isCust;

		private SqlConnection _sqlConn_MELTEREN_COMP;
		private MelveZo.Database dbMELTEREN_COMP;

		/// <summary>
		/// The Unique ID
		/// </summary>
		public int ID
		{
			get
			{
				return _contractID;
			}
		}
		/// <summary>
		/// The Contract Number typed by the user
		/// </summary>
		public string Number
		{
			get
			{
				return _contractNumber;
			}
			set
			{
				_contractNumber = value;
			}
		}
		/// <summary>
		/// The estimated revenue for the contract
		/// </summary>
		public decimal EstimatedRevenue
		{
			get
			{
				return _estRev;
			}
			set
			{
				_estRev = value;
			}
		}
		/// <summary>
		/// A date until which pricing is guaranteed
		/// </summary>
		public string GuaranteedPricing
		{
			get
			{
				return _guaranteedPricing;
			}
			set
			{
				_guaranteedPricing = value;
			}
		}
		/// <summary>
		/// A boolean for whether this contract needs special
		/// pricing that won't be on the user interface
		/// </summary>
		public bool SpecialPricing
		{
			get
			{
				return _specialPricing;
			}
			set
			{
				_specialPricing = value;
			}
		}
		/// <summary>
		/// The User who created the contract
		/// </summary>
		public string User
		{
			get
			{
				return _user;
			}
		}
		/// <summary>
		/// The commission type that will be paid to the user who quoted/sold it
		/// </summary>
		public string CommissionType
		{
			get
			{
				return _commType;
			}
		}
		/// <summary>
		/// The Unique id from the Customer Table associated with this contract
		/// </summary>
		public int Customer
		{
			get
			{
				return _customer;
			}
		}
		/// <summary>
		/// The Unique id from the master Customer Table associated with this contract
		/// </summary>
		public int LinkToCustomer
		{
			get
			{
				return _customerLink;
			}
		}
		/// <summary>
		/// True if the contract has been accepted by the customer.
		/// </summary>
		public bool IsCustomer
		{
			get
			{
				return _isCust;
			}
		}
		/// <summary>
		/// True if the contract has been finalized which puts it in the customer table.
		/// </summary>
		public bool IsFinalized
		{
			get
			{
				return _isFinalized;
			}
		}

		/// <summary>
		/// Loads the contract with the given id from the contract table
		/// </summary>
		public TxPContract(int contractID)
		{
			_contractID = contractID;

			_sqlConn_MELTEREN_COMP = new SqlConnection();
			dbMELTEREN_COMP = new Database(
				MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
			_sqlConn_MELTEREN_COMP.ConnectionString = dbMELTEREN_COMP.GetConnection().ConnectionString;

			DataView dv = dbMELTEREN_COMP.GetDataView("SELECT * FROM CP01HP WHERE CP01HP_ID = " + _contractID.ToString(), "CP01HP");

			// The query filters on the primary key, so any count other than one means the id was
			// not found; the fields then keep their defaults (null strings, zero revenue, customer
			// 0) and the object is still created.
			if(dv.Count != 1)
			{
				TxMessageDialog.Show("Error finding contract", "Contract not found");
				return;
			}

			_commType = dv[0]["CP01HP_COMMTYPE"] == System.DBNull.Value ? "" : Convert.ToString(dv[0]["CP01HP_COMMTYPE"]);
			_contractNumber = Convert.ToString(dv[0]["CP01HP_NUMBER"]);
			_estRev = Convert.ToDecimal(dv[0]["CP01HP_ESTREV"]);
			_user = Convert.ToString(dv[0]["CP01HP_USER"]);
			// A missing customer becomes -1, which the link lookup below then searches for and
			// normally finds nothing.
			_customer = dv[0]["CP01HP_CUST"] == System.DBNull.Value ? -1 : Convert.ToInt32(dv[0]["CP01HP_CUST"]);
			_isCust = dv[0]["CP01HP_ISCUST"] == System.DBNull.Value ? false : Convert.ToBoolean(dv[0]["CP01HP_ISCUST"]);
			_isFinalized = dv[0]["CP01HP_FINALIZED"] == System.DBNull.Value ? false : Convert.ToBoolean(dv[0]["CP01HP_FINALIZED"]);

			// ExecuteScalar gives null when no CM03P row matches, which is not DBNull, so
			// Convert.ToInt32 turns a missing row into 0 rather than -1; only a row with a null
			// link gives -1.
			object obj = dbMELTEREN_COMP.ExecuteScalar("SELECT CM03P_CUSTLINK FROM CM03P WHERE CM03P_CUST = " + _customer.ToString());
			if(obj == System.DBNull.Value)
			{
				_customerLink = -1;
			}
			else
			{
				_customerLink = Convert.ToInt32(obj);
			}

			if (dv[0]["CP01HP_GDTE"] == System.DBNull.Value)
			{
				_guaranteedPricing = "";
			}
			else
			{
				// The date is kept as a short date string in the current culture; Finalize tests
				// it against the empty string to decide between NULL and a parameter.
				_guaranteedPricing = Convert.ToDateTime(dv[0]["CP01HP_GDTE"]).ToShortDateString();
			}

			// Unlike the other flags this column has no DBNull guard, so a null value throws here.
			_specialPricing = Convert.ToBoolean(dv[0]["CP01HP_SPRICE"]);
		}

		/// <summary>
		/// Runs sp_RenewContract for the given customer and contract number and returns the new
		/// contract id from its output parameter, or -1 when the procedure leaves it null.
		/// </summary>
		public static int Renew(int cust, string contract)
		{
			string strCommandText = "DECLARE @CONTRACTID INT ";
			// The contract number and user id are quote-escaped before being placed in the text;
			// the customer number is an int and needs no escaping.
			strCommandText += "EXEC dbo.sp_RenewContract " + cust.ToString() + ", '" + 
				MelveZo.CommonUtility.CheckSingleQuotation(contract.ToString()) + "', '" +
				MelveZo.CommonUtility.CheckSingleQuotation(MelveZo.User.strUserId) + "', @CONTRACTID OUTPUT ";
			strCommandText += "SELECT @CONTRACTID ";

			SqlConnection sqlConn = new SqlConnection();
			Database dbMELTEREN_COMP =
				new Database(MelveZo.User.strServer, MelveZo.User.strUserId, 
							 MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
			object obj = dbMELTEREN_COMP.ExecuteScalar(strCommandText);
			if(obj == System.DBNull.Value)
			{
				return -1;
			}
			return Convert.ToInt32(obj);
		}

		/// <summary>
		/// Stages the conversion rows in CONVP under this terminal's id, then finalizes the
		/// contract in a second batch that reads those rows and clears them again. The table must
		/// have SRC_SITE, SRC_SERV, DST_SITE, DST_SERV and DST_BCYC columns.
		/// </summary>
		public void Finalize(System.DateTime expiry, bool signed, DataTable dt, string message)
		{
			int i = 1;
			string strCommandText;
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = _sqlConn_MELTEREN_COMP;
			cmd.Parameters.AddWithValue("@TERMID", MelveZo.User.sTerminalID);
			strCommandText = "DELETE FROM CONVP WHERE TERMID = @TERMID ";
			using (LaunchStatus ls = new LaunchStatus(message))
			{
				// make sure that we don't try to insert the same row twice
				for (int j = 0; j < dt.Rows.Count; j++)
				{
					DataRow dr1 = dt.Rows[j];
					bool isRepeat = false;
					// Compares against every earlier row, so only the first of a set of rows with
					// equal source and destination site and service is kept; DST_BCYC is not part
					// of the match. The work is quadratic in the row count.
					for (int k = 0; k < j; k++)
					{
						DataRow dr2 = dt.Rows[k];
						if (dr2["SRC_SITE"].ToString().Equals(dr1["SRC_SITE"].ToString())
							&& dr2["SRC_SERV"].ToString().Equals(dr1["SRC_SERV"].ToString())
							&& dr2["DST_SITE"].ToString().Equals(dr1["DST_SITE"].ToString())
							&& dr2["DST_SERV"].ToString().Equals(dr1["DST_SERV"].ToString()))
						{
							isRepeat = true;
							break;
						}
					}
					if (!isRepeat)
					{
						strCommandText += "INSERT INTO CONVP (TERMID, SORTID, SRCCUST, SRCSITE, ";
						strCommandText += "SRCSERV, DSTSITE, DSTSERV, DSTBCYC) VALUES (";
						strCommandText += "@TERMID, ";
						// SORTID counts only the rows actually inserted, so it runs 1, 2, 3
						// without gaps even when repeats are skipped; the same counter keeps
						// parameter names unique, e.g. @SRCSITE1, @SRCSITE2.
						strCommandText += i.ToString() + ", ";
						strCommandText += _customer.ToString() + ", ";
						strCommandText += "@SRCSITE" + i.ToString() + ", ";
						cmd.Parameters.AddWithValue("@SRCSITE" + i.ToString(), dr1["SRC_SITE"]);
						strCommandText += "@SRCSERV" + i.ToString() + ", ";
						cmd.Parameters.AddWithValue("@SRCSERV" + i.ToString(), dr1["SRC_SERV"]);
						// A null destination is written as a literal NULL rather than a parameter,
						// so no @DSTSITE or @DSTSERV parameter exists for that row.
						if (dr1["DST_SITE"] == DBNull.Value)
							strCommandText += "NULL, ";
						else
						{
							strCommandText += "@DSTSITE" + i.ToString() + ", ";
							cmd.Parameters.AddWithValue("@DSTSITE" + i.ToString(), dr1["DST_SITE"]);
						}
						if (dr1["DST_SERV"] == DBNull.Value)
							strCommandText += "NULL, ";
						else
						{
							strCommandText += "@DSTSERV" + i.ToString() + ", ";
							cmd.Parameters.AddWithValue("@DSTSERV" + i.ToString(), dr1["DST_SERV"]);
						}
						strCommandText += "@DSTBCYC" + i.ToString() + ")";
						cmd.Parameters.AddWithValue("@DSTBCYC" + i.ToString(), dr1["DST_BCYC"].ToString());
						i++;
					}
				}
				// The first batch always starts by deleting this terminal's old CONVP rows, so
				// leftovers from an earlier run cannot be picked up; with an empty table it only
				// deletes.
				cmd.CommandText = strCommandText;
				_sqlConn_MELTEREN_COMP.Open();
				try
				{
					cmd.ExecuteNonQuery();
				}
				finally
				{
					// Errors from this first batch are not caught here and leave the method before
					// the contract is finalized.
					_sqlConn_MELTEREN_COMP.Close();
				}

				if(_guaranteedPricing != "")
				{
					cmd.Parameters.AddWithValue("@GDTE", _guaranteedPricing);
				}

				// The text is appended to, not replaced, so the second batch runs the whole first
				// batch again (delete and inserts) before calling sp_FinalizeContract; all
				// parameters added so far stay on the command for that reason.
				strCommandText += "DECLARE @CUST INT ";
				// The expiry date is inlined as a short date string in the current culture, so the
				// server must read that format.
				strCommandText += "EXEC dbo.sp_FinalizeContract " + _contractID.ToString() + ", @TERMID, '" + expiry.ToShortDateString() + "', " +
								  _customer.ToString() + ", ";
				if(signed)
				{
					strCommandText += "1, ";
				}
				else
				{
					strCommandText += "0, ";
				}

				if(_guaranteedPricing == "")
				{
					strCommandText += "NULL, ";
				}
				else
				{
					strCommandText += "@GDTE, ";
				}

				strCommandText += "@CUST OUTPUT ";

				// Clears the staged rows again after the procedure has used them, in the same
				// batch.
				strCommandText += "DELETE FROM CONVP WHERE TERMID = @TERMID ";

				// Writes the guaranteed-pricing date and special-pricing flag back to the contract
				// so edits made on this object are stored.
				strCommandText += "UPDATE CP01HP SET CP01HP_GDTE = ";
				if(_guaranteedPricing == "")
				{
					strCommandText += "NULL";
				}
				else
				{
					strCommandText += "@GDTE";
				}
				strCommandText += ", CP01HP_SPRICE = ";
				if(_specialPricing)
				{
					strCommandText += "1";
				}
				else
				{
					strCommandText += "0";
				}
				strCommandText +=  " WHERE CP01HP_ID = " + _contractID.ToString() + " "; 

				strCommandText += "SELECT @CUST ";
				try
				{
					object obj;
					cmd.CommandText = strCommandText;
					_sqlConn_MELTEREN_COMP.Open();
					try
					{
						obj = cmd.ExecuteScalar();
					}
					finally
					{
						_sqlConn_MELTEREN_COMP.Close();
					}
					// ExecuteScalar gives the @CUST value selected last; when it is null nothing
					// is logged and the link stays unchanged.
					if(obj != System.DBNull.Value)
					{
						_customerLink = Convert.ToInt32(obj);
					
						string desc = "";
						desc = "Quote " + _contractNumber + " was finalized at " + System.DateTime.Now + 
												  " by " + MelveZo.User.strUserId;
						TxLog.WriteEventLog(TxLog.LogTypes.FinalizeQuote, 
							desc, _customer, -1, -1);
					}
				}
				catch(Exception x)
				{
					// Failures of the finalize batch are shown to the user and swallowed, so
					// callers cannot tell from the call whether it succeeded.
					TxMessageDialog.Show(x.Message);
				}
			}
		}
	}
}
