/*
 * Defines the column that hosts DataGridViewProgressCell and holds the settings each cell reads at
 * paint time. These are three field names into the grid's bound DataView, the show-percent and
 * show-fraction switches, and the three bar colours. The attributes expose them in the designer's
 * property grid under Appearance and Data, so a column can be set up without code. Nothing here
 * draws. The cell's GetValues copies these values on every paint, so a change shows on the next
 * repaint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TxInterface
{
    public class DataGridViewProgressColumn : DataGridViewImageColumn
    {
        /// <summary>
        /// Field names into the bound DataView. While any of the three is empty, the cells skip
        /// reading row data.
        /// </summary>
        string _progressSource = "";
        string _totalSource = "";
        string _tholdSource = "";
        /// <summary>
        /// These defaults match the cell's own defaults, which GetValues overwrites with the
        /// column's values.
        /// </summary>
        Color _goodColor = Color.Green;
        Color _warningColor = Color.Orange;
        Color _badColor = Color.Red;
        private bool _showPercent = false;
        private bool _showFraction = false;
        //Construtor for the Column
        public DataGridViewProgressColumn()
        {
            // Each new row's cell is cloned from this template, so the grid creates
            // DataGridViewProgressCell instances for this column.
            this.CellTemplate = new DataGridViewProgressCell();
        }
        //The accessors for the Column's properties 
        //The point of these things are to make it a little more configurable to the user without requiring them to write any code
        [Category("Appearance")]
        [Description("Display text as a percentage")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowPercent
        {

            get { return _showPercent; }
            set { _showPercent = value; }
        }

        [Category("Appearance")]
        [Description("Display text as a fraction")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowFraction
        {
            get { return _showFraction; }
            set { _showFraction = value; }
        }

        [Category("Appearance")]
        [Description("Good progress bar color")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color GoodColor
        {
            get { return _goodColor; }
            set { _goodColor = value; }
        }
        [Category("Appearance")]
        [Description("Warning progress bar color")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color WarningColor
        {
            get { return _warningColor; }
            set { _warningColor = value; }
        }
        [Category("Appearance")]
        [Description("Bad progress bar color")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color BadColor
        {
            get { return _badColor; }
            set { _badColor = value; }
        }
        [Category("Data")]
        [Description("Column Name of progress value")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string ProgressSource
        {
            // Names a column of the DataView, not of the grid. The cell reads it with
            // Convert.ToInt32, so its values must convert to int.
            get { return _progressSource; }
            set { _progressSource = value; }
        }
        [Category("Data")]
        [Description("Column Name of total value")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string TotalSource
        {
            get { return _totalSource; }
            set { _totalSource = value; }
        }
        [Category("Data")]
        [Description("Column Name of threashhold value")]
        [Browsable(true)]
        [Bindable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string THoldSource
        {
            // Rows whose progress lies within this many units below the total are painted in
            // WarningColor.
            get { return _tholdSource; }
            set { _tholdSource = value; }
        }
        //Clone this column, return the clone
        public override object Clone()
        {
            // base.Clone copies the base column's state and cell template. The fields added here
            // are copied one by one so a copied column keeps its settings.
            DataGridViewProgressColumn cCol = (DataGridViewProgressColumn)base.Clone();
            cCol.ShowPercent = this._showPercent;
            cCol.ProgressSource = this._progressSource;
            cCol.TotalSource = this._totalSource;
            cCol.THoldSource = this._tholdSource;
            cCol.ShowFraction = this._showFraction;
            cCol.GoodColor = this._goodColor;
            cCol.WarningColor = this._warningColor;
            cCol.BadColor = this._badColor;
            return cCol;
        }
    }
}
