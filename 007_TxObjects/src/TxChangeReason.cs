/*
 * Change-reason code object on the CD12 prefix, with static helpers that count active rows. One
 * helper counts CD12 through the shared global view; the other queries any table passed in.
 */
using System.Data;
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    #region TxChangeReason
	/// <summary>
    /// Instantiates an instance of TxChangeReason into memory.
	/// </summary>

    public class TxChangeReason:TxCode
	{
        #region Constructor
        public TxChangeReason()
		{
  
		}

        public TxChangeReason(string strCode)
            : base("CD12", strCode)
        {
           
        }

        #endregion Constructor

        #region Helper methods, Static methods

        public static int ChangeReasonCount()
        {
            // Counts rows that TxGlobalDataView returns for CD12 with the filter CD12_ACTIVE = 1
            // and no sort.
            DataView dv = TxGlobalDataView.GetDataView("CD12", "CD12_ACTIVE = 1", "");

            return dv.Count;
        }

        public static int ChangeReasonCount(string codeReasonTable)
        {
            Database DB = new Database(User.strServer,
                                       User.strUserId,
                                       User.strPassWord,
                                       User.strDataBase_COMP, true);

            // The table name is also used as the column prefix, so "CD12" gives SELECT * FROM CD12
            // WHERE CD12_ACTIVE = 1. The table must therefore have a column named after it with
            // "_ACTIVE".
            string sql = "SELECT * FROM " + codeReasonTable + " WHERE " + 
                          codeReasonTable + "_ACTIVE = 1";
            DataView dv = DB.GetDataView(sql, codeReasonTable);

            return dv.Count;
        }

        #endregion Helper methods, Static methods
    }
	#endregion TxChangeReason	
}
