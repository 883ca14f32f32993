using System;
using System.Data;
using MelveZo;
using MelveZo.JalreRa.Standard;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	/// <summary>
	/// A unit of measure read from CD04, with conversion factors kept in LM06.
	/// </summary>
	public class TxUOM : TxCode
	{
        #region Variables
        private int _type;
        private string _typeDesc;
        private Database _dbData;
        private UOMTypes _uomType;
        #endregion

        #region Public Properties
        public int Type { get { return _type; } }
        public string TypeDesc { get { return _typeDesc; } }
        public UOMTypes UOMType { get { return _uomType; } }
        #endregion

        #region Enumerations
        public enum UOMTypes { Weight = 1, Volume, Count, Distance, Time, Fill, TONS = Weight }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.  Nothing else is done.
        /// </summary>
        public TxUOM()
		{
            this._code = "";
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strUOM1">String: Unit of Measurement name.</param>
		public TxUOM(string strUOM1)
		{
            this._code = strUOM1;

            this._dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
            // A code that does not match exactly one CD04 row leaves the unit with an empty code.
            DataView dvUOM = TxGlobalDataView.GetDataView("CD04", "cd04_code = '" + (this._code ?? "").Replace("'", "''") + "'", "");
            if (dvUOM.Table.Rows.Count == 1) 
			{
                DataRow rowCD04 = dvUOM.Table.Rows[0];

                this._desc = rowCD04["cd04_desc"].ToString();
                this._active = Convert.ToBoolean(rowCD04["cd04_active"]);
                this._type = Convert.ToInt32(rowCD04["cd04_type"]);
                this._setTypeDesc();
                this._uomType = (UOMTypes)rowCD04["cd04_type"];
            }
            else
                this._code = "";
		}
        #endregion

        #region Public Methods
        private void _setTypeDesc()
        {
            switch (_type)
            {
                case 1: { this._typeDesc = "Weight"; break; }
                case 2: { this._typeDesc = "Volume"; break; }
                case 3: { this._typeDesc = "Count"; break; }
                case 4: { this._typeDesc = "Distance"; break; }
                case 5: { this._typeDesc = "Time"; break; }
                case 6: { this._typeDesc = "Fill"; break; }
                default: { this._typeDesc = ""; break; }
            }
        }
        #endregion

        #region Conversion Methods
        /// <summary>
        /// Converts back and forth between UOM's.  It follows convention [UOM1] to [UOM2] with a conversion factor.
        /// </summary>
        /// <returns>decimal: 1.00 if UOM1 = UOM2.</returns>
        public decimal GetConversionFactor(string strUOM2, bool bUpdate = true)
        {
            return this.GetConversionFactor(strUOM2, bUpdate, true);
        }

        /// <summary>
        /// Converts back and forth between UOM's.  It follows convention [UOM1] to [UOM2] with a conversion factor.
        /// </summary>
        /// <returns>decimal: 1.00 if UOM1 = UOM2.</returns>
        public decimal GetConversionFactor(TxUOM uom, bool bUpdate, bool showMessages)
        {
            return this.GetConversionFactor(uom.Code, bUpdate, showMessages);
        }

        /// <summary>
        /// Converts back and forth between UOM's.  It follows convention [UOM1] to [UOM2] with a conversion factor.
        /// </summary>
        /// <returns>decimal: 1.00 if UOM1 = UOM2.</returns>
        public decimal GetConversionFactor(string strUOM2, bool bUpdate, bool showMessages)
        {
            decimal dFact = 0.00m;

            // Codes are compared without regard to case, so "TON" against "ton" gives 1.
            if (this._code.ToUpper() == strUOM2.ToUpper())
                return 1.00M;

            DataView dvUOM2 = TxGlobalDataView.GetDataView("CD04", "cd04_code = '" + strUOM2.Replace("'", "''") + "'", "");
            // When strUOM2 is not in CD04, the method returns 0 and no dialog is shown.
            if (dvUOM2.Table.Rows.Count != 0)
            {
                // LM06 is searched in the stored direction first, then in the reverse direction
                // using the inverted factor. For example, a stored factor of 2000 gives 0.0005
                // when reversed.
                DataView dvConv = TxGlobalDataView.GetDataView("LM06", "lm06_uom1 ='" + this._code.Replace("'", "''") + "' AND lm06_uom2 = '" + strUOM2.Replace("'", "''") + "'", "");

                if (dvConv.Table.Rows.Count != 0)
                {
                    DataRow row = dvConv.Table.Rows[0];
                    dFact = Convert.ToDecimal(row["lm06_fact"].ToString());
                }
                else
                {
                    dvConv = TxGlobalDataView.GetDataView("LM06", "lm06_uom2 ='" + this._code.Replace("'", "''") + "' AND lm06_uom1 = '" + strUOM2.Replace("'", "''") + "'", "");

                    if (dvConv.Table.Rows.Count != 0)
                    {
                        DataRow row = dvConv.Table.Rows[0];
                        dFact = 1.00M / Convert.ToDecimal(row["lm06_fact"].ToString());
                    }
                    else if (bUpdate)
                    {
                        DataRow row2 = dvUOM2.Table.Rows[0];
                        UOMTypes type2 = (UOMTypes)row2["cd04_type"];

                        if (this._uomType == type2)
                        {
                            frmNewConvFactor a = new frmNewConvFactor(this._code, strUOM2);
                            a.ShowDialog();

                            dFact = a.ConvFactor;

                            // -1 means the user cancelled the dialog, so nothing is stored.
                            if (dFact != -1.00M)
                            {
                                string strFld = "lm06_uom1, lm06_uom2, lm06_fact";
                                string strVal = "'" + this._code.ToUpper().Replace("'", "''") + "', '" + strUOM2.ToUpper().Replace("'", "''") + "', " + dFact;

                                this._dbData.InsertRecord("lm06", strFld, strVal);

                                TxGlobalDataView.NotifyChanges("LM06");
                            }
                        }
                        else
                        {
                            // A difference in measurement type gives -1, which callers take to
                            // mean that there is no usable factor.
                            dFact = -1.00M;
                            if(showMessages)
                            {
                                string strMsg = "'" + this._code.ToUpper() + "' (" + this._uomType + ") is a different measurement type than '" + strUOM2.ToUpper() + "' (" + type2 + ").  A new conversion factor is required.";
                                TxMessageDialog.Show(strMsg, "Unit of Measure Types Differ");
                            }
                        }
                    }
                }
            }

            return dFact;
        }

        /// <summary>
        /// Converts a given value from the given value unit of measure to another (this) unit of measure using the conversion factors stored in LM06.
        /// </summary>
        /// <param name="dValue">The value to be converted.</param>
        /// <param name="strUOM2">The currently stored value's unit of measure.</param>
        public decimal ConvertTo(decimal dValue, string strUOM2)
        {
            decimal dFact = this.GetConversionFactor(strUOM2, true);
            decimal dConv;

            // -1 returns the value unconverted, but 0, from an unknown unit, returns 0.
            if (dFact == -1)
                dConv = dValue;
            else
                dConv = (dValue * dFact);

            return dConv;
        }

        /// <summary>
        /// Checks whether a conversion factor exists in the LM06 table between the two UOM's.
        /// </summary>
        /// <param name="strFromUOM">String.  This starting UOM.</param>
        /// <param name="strToUOM">String.  This ending UOM.</param>
        public static bool HasConversionFactor(string strFromUOM, string strToUOM)
        {
            decimal dConvFactor = 0.00M;
            return HasConversionFactor(strFromUOM, strToUOM, out dConvFactor);
        }

        /// <summary>
        /// Checks whether a conversion factor exists in the LM06 table between the two UOM's and passes that factor back
        /// to the calling program through the dConvFactor variable.
        /// </summary>
        /// <param name="strFromUOM">String.  This starting UOM.</param>
        /// <param name="strToUOM">String.  This ending UOM.</param>
        /// <param name="dConvFactor">decimal.  The conversion factor between the two UOM's.  
        ///                           Need this passed back to calling program that needs it.</param>
        public static bool HasConversionFactor(string strFromUOM, string strToUOM, out decimal dConvFactor)
        {
            bool bFlag = false;
            
            TxUOM txUOM = new TxUOM(strFromUOM);
            dConvFactor = txUOM.GetConversionFactor(strToUOM, true, false);

            // Only a positive factor counts as a match, so both 0 and -1 return false.
            if (dConvFactor > 0)
                bFlag = true;

            return bFlag;
        }

        /// <summary>
        /// Checks whether a conversion factor exists in the LM06 table between the two UOM's and passes that factor back
        /// to the calling program through the dConvFactor variable.
        /// </summary>
        /// <param name="UOMFrom">String.  This starting UOM.</param>
        /// <param name="UOMTo">String.  This ending UOM.</param>
        /// <param name="showDialog">bool.  Indicates whether a dialog may be shown to enter a missing conversion factor.</param>
        /// <param name="dConvFactor">decimal.  The conversion factor between the two UOM's.  
        ///                           Need this passed back to calling program that needs it.</param>
        public static bool HasConversionFactor(string UOMFrom, string UOMTo, bool showDialog, out decimal dConvFactor)
        {
            // When showDialog is set, this can open the dialog for entering a factor, but it never
            // shows the message about differing types.
            bool bFlag = false;

            TxUOM txUOM = new TxUOM(UOMFrom);
            dConvFactor = txUOM.GetConversionFactor(UOMTo, showDialog, false);

            if ( dConvFactor > 0 )
                bFlag = true;

            return bFlag;
        }
        #endregion
    }
}
