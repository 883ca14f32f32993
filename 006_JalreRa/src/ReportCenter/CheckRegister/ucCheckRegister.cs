/*
 * Sizes the check register panel to fill its host panel. When the user may see pricing, it shows
 * the sum of mp12_amnt in the disabled total field; otherwise it shows a message and leaves the
 * field as the designer set it.
 */
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.CheckRegister
{
    public partial class ucCheckRegister : JalreRa.ReportCenter.Common.ucBase
    {
        public ucCheckRegister(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            if (!MelveZo.User.bDisplayPricing)
            {
                MelveZo.MessageDialogs.TxMessageDialog.Show("You don't have right to run this report!", "Check Register");
                return;
            }
            string SQL = "select sum(mp12_amnt) from mp12";
            // get a list of data in a record set
            DataTable dt = _m_dbCompany.GetDataSet(SQL, "mp12").Tables[0];
            // SUM over an empty mp12 still returns one row holding NULL, which arrives as DBNull,
            // and DBNull's ToString gives an empty string.
            txtCheckRegisterTotal.UnMaskedText = dt.Rows[0][0].ToString();
        }
    }
}
