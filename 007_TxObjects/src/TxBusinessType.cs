/*
 * Business-type code object whose code constructor passes "CD01" and the given code to the TxCode
 * base constructor.
 */
using System.Data.SqlClient;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    #region TxBusinessType
	/// <summary>
	/// Instantiates an instance of BusinessType into memory.
	/// </summary>

    public class TxBusinessType:TxCode
	{
        #region Constructor
        public TxBusinessType()
		{
  
		}

        public TxBusinessType(string strCode)
            : base("CD01", strCode)
        {
           
        }
        #endregion Constructor

    }
	#endregion TxBusinessType	
}
