/*
 * A control that lets the user choose a date range, a show-all flag, and which activity codes and
 * service types go into the report; RC_RouteCarryOver reads its public pickers, checkbox and two
 * DataTables. The constructor loads cm12 rows whose unit is S, V or P and that are not staged,
 * plus all cd05 rows. It adds a bool "used" column to each table, binds each table to a grid
 * through a two-column table style, and ticks every row. The colour handlers paint the current row
 * yellow and put inactive rows in red text. The two header checkboxes tick or clear a whole table
 * at once.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using MelveZo.MessageDialogs;
using TxInterface;

namespace JalreRa.ReportCenter.RouteCarryOver
{
    public partial class ucRouteCarryOver : JalreRa.ReportCenter.Common.ucBase
    {
        /// <summary>
        /// These hold the loaded rows plus the added "used" column; RC_RouteCarryOver reads the
        /// ticked rows from them.
        /// </summary>
        public System.Data.DataTable dtActivityCodes;
        public System.Data.DataTable dtServiceTypes;

        public ucRouteCarryOver(System.Windows.Forms.Panel parent)
        {
            InitializeComponent();
            this.Parent = parent;
            this.SetBounds(0, 0, parent.Size.Width, parent.Size.Height);

            dgActivityCodes.CaptionVisible = false;

            BoolColumn bcusedserv = new BoolColumn();
            bcusedserv.MappingName = "cm12_used";
            bcusedserv.NullValue = System.DBNull.Value;
            bcusedserv.FalseValue = false;
            bcusedserv.TrueValue = true;
            bcusedserv.AllowNull = false;
            // Column widths are fractions of the grid width at construction time. For the 312-wide
            // activity grid, 0.085 gives 26 after truncation and 0.84 gives 262.
            bcusedserv.Width = (int)(dgActivityCodes.Width * 0.085);
            bcusedserv.HeaderText = "";
            bcusedserv.Alignment = HorizontalAlignment.Left;
            bcusedserv.SingleClickCheckBoxChange = true;
            // Both columns share this handler, so every cell in a row gets the same colours.
            bcusedserv.CellFormatHandler += new CellFormatEventHandler(this.ColourActivity);
            bcusedserv.NullText = "";


            TextBoxColumn tbcservdesc = new TextBoxColumn();	
            tbcservdesc.Format = "";
            tbcservdesc.FormatInfo = null;
            tbcservdesc.MappingName = "cm12_desc";
            tbcservdesc.Width = (int)(dgActivityCodes.Width * 0.84);
            tbcservdesc.HeaderText = "Activity";
            tbcservdesc.MakeCellsUnEditable = true;
            tbcservdesc.CellFormatHandler += new CellFormatEventHandler(this.ColourActivity);
            tbcservdesc.NullText = "";


            TableStylesCollection tscst = new TableStylesCollection();
            tscst.GridColumnStyles.Add(bcusedserv);
            tscst.GridColumnStyles.Add(tbcservdesc);
            // The mapping name matches the table name given to GetDataSet, which is how the grid
            // picks this style for the bound view.
            tscst.MappingName = "cm12";
            tscst.RowHeadersVisible = false;
            tscst.SelectionBackColor = Color.FromArgb(245, 247, 179); ;
            tscst.SelectionForeColor = System.Drawing.Color.Black;
            // With sorting off, view order stays the query order. The colour handlers rely on this
            // because they index the view by row number.
            tscst.AllowSorting = false;
            dgActivityCodes.TableStyles.Clear();
            dgActivityCodes.TableStyles.Add(tscst);
            // Active rows sort first, then by code. cm12_active is loaded only for colouring and
            // has no column in the style.
            dtActivityCodes = this._m_dbCompany.GetDataSet("select cm12_code, cm12_desc, cm12_active from cm12 where ( CM12_UNIT = 'S' OR CM12_UNIT = 'V' OR CM12_UNIT = 'P') AND (CM12_STAGED = 0) ORDER BY CM12_ACTIVE DESC, CM12_CODE", "cm12").Tables[0];
            // The new column starts empty for every row, so the loop below fills it before the
            // report can cast it to bool.
            dtActivityCodes.Columns.Add(new System.Data.DataColumn("cm12_used", typeof(bool)));
            // Setting AllowNew to false stops the grid from offering a blank row for new entries.
            dtActivityCodes.DefaultView.AllowNew = false;
            dgActivityCodes.DataSource = dtActivityCodes.DefaultView;
            // Every activity starts ticked, which matches checkBox1 starting checked.
            foreach (System.Data.DataRow dr in dtActivityCodes.Rows)
            {
                dr["cm12_used"] = true;
            }

            dgServiceTypes.CaptionVisible = false;

            BoolColumn bcusedst = new BoolColumn();
            bcusedst.MappingName = "cd05_used";
            bcusedst.NullValue = System.DBNull.Value;
            bcusedst.FalseValue = false;
            bcusedst.TrueValue = true;
            bcusedst.AllowNull = false;
            // On the 284-wide grid, 0.09 gives 25 and 0.85 gives 241.
            bcusedst.Width = (int)(dgServiceTypes.Width * 0.09);
            bcusedst.HeaderText = "";
            bcusedst.Alignment = HorizontalAlignment.Left;
            bcusedst.SingleClickCheckBoxChange = true;
            bcusedst.CellFormatHandler += new CellFormatEventHandler(this.ColourServiceType);
            bcusedst.NullText = "";

            TextBoxColumn tbcdesc = new TextBoxColumn();
            tbcdesc.Format = "";
            tbcdesc.FormatInfo = null;
            tbcdesc.MappingName = "cd05_desc";
            tbcdesc.Width = (int)(dgServiceTypes.Width * 0.85);
            tbcdesc.HeaderText = "Service Type";
            tbcdesc.MakeCellsUnEditable = true;
            tbcdesc.CellFormatHandler += new CellFormatEventHandler(this.ColourServiceType);
            tbcdesc.NullText = "";


            TableStylesCollection tsc = new TableStylesCollection();
            tsc.GridColumnStyles.Add(bcusedst);
            tsc.GridColumnStyles.Add(tbcdesc);
            tsc.MappingName = "cd05";
            tsc.RowHeadersVisible = false;
            tsc.SelectionBackColor = Color.FromArgb(245, 247, 179); ;
            tsc.SelectionForeColor = System.Drawing.Color.Black;
            tsc.AllowSorting = false;
            dgServiceTypes.TableStyles.Clear();
            dgServiceTypes.TableStyles.Add(tsc);
            dtServiceTypes = this._m_dbCompany.GetDataSet("select cd05_code, cd05_desc, cd05_active from cd05 order by cd05_active desc, cd05_code", "cd05").Tables[0];
            dtServiceTypes.Columns.Add(new System.Data.DataColumn("cd05_used", typeof(bool)));
            dtServiceTypes.DefaultView.AllowNew = false;
            // The service view also blocks deletes; the activity view sets only AllowNew.
            dtServiceTypes.DefaultView.AllowDelete = false;
            dgServiceTypes.DataSource = dtServiceTypes.DefaultView;
            foreach (System.Data.DataRow dr in dtServiceTypes.Rows)
            {
                dr["cd05_used"] = true;
            }
           
        }


        protected void ColourActivity(object sender, CellFormatEventArgs e)
        {
            // The current row gets the same yellow as the style's selection colour; every other
            // row gets white.
            if (e.Row == dgActivityCodes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (dgActivityCodes.DataSource != null)
            {
                DataView dt = (DataView)dgActivityCodes.DataSource;
                // The Count check keeps e.Row inside the view. A null active value leaves the
                // default text colour, and any other value must be a bool for the cast.
                if (dt.Count > e.Row && dt[e.Row]["cm12_active"] != DBNull.Value)
                {
                    if (!((bool)dt[e.Row]["cm12_active"]))
                    {
                        e.ForeBrush = new SolidBrush(Color.Red);
                    }
                }
            }
        }
        /// <summary>
        /// This mirrors ColourActivity for the service type grid and its cd05_active column.
        /// </summary>
        protected void ColourServiceType(object sender, CellFormatEventArgs e)
        {
            if (e.Row == dgServiceTypes.CurrentRowIndex)
            {
                e.BackBrush = new SolidBrush(Color.FromArgb(245, 247, 179));
            }
            else
            {
                e.BackBrush = new SolidBrush(Color.White);
            }

            if (dgServiceTypes.DataSource != null)
            {
                DataView dt = (DataView)dgServiceTypes.DataSource;
                if (dt.Count > e.Row && dt[e.Row]["cd05_active"] != DBNull.Value)
                {
                    if (!((bool)dt[e.Row]["cd05_active"]))
                    {
                        e.ForeBrush = new SolidBrush(Color.Red);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every activity row's flag to this checkbox's state. The designer sets Checked
        /// before attaching this handler, so it does not run while the tables are still unassigned.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            foreach (System.Data.DataRow dr in dtActivityCodes.Rows)
            {
                dr["cm12_used"] = checkBox1.Checked;
            }
        }

        /// <summary>
        /// Does the same for the service type rows, driven by checkBox2.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            foreach (System.Data.DataRow dr in dtServiceTypes.Rows)
            {
                dr["cd05_used"] = checkBox2.Checked;
            }
        }
    }

    
}
