using System;
using System.Data;
using System.Windows.Forms;
using JalreRa.ReportCenter.Common;

namespace JalreRa.ReportCenter.IndirectLabor
{
    /// <summary>
    /// Options of the indirect labour report: a date range, the mechanics and labour types ticked
    /// in the grids, and the grouping by mechanic or by labour type.
    /// </summary>
    public partial class ucIndirectLabor : JalreRa.ReportCenter.Common.ucBase
    {
        public ucIndirectLabor(Panel parent)
        {
            InitializeComponent();
            components = null;

            Parent = parent;
            SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;

            DataView dvMechanics = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS [USE], RM04_NUMB, RM04_LNAM + ', ' + RM04_FNAM AS NAME FROM RM04 " +
                "WHERE RM04_MECH = 1 ORDER BY RM04_ACTIVE DESC, RM04_LNAM, RM04_FNAM", "RM04");
            dvMechanics.AllowNew = false;
            dvMechanics.AllowDelete = false;
            dgMechanics.DataSource = dvMechanics;

            DataView dvLaborTypes = _m_dbCompany.GetDataView("SELECT CAST(1 AS bit) AS [USE], CD37_CODE, CD37_DESC FROM CD37 ORDER BY CD37_ACTIVE DESC, CD37_DESC", "CD37");
            dvLaborTypes.AllowNew = false;
            dvLaborTypes.AllowDelete = false;
            dgLTypes.DataSource = dvLaborTypes;
        }
    }
}
