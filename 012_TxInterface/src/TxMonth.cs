/*
 * Renders one month as a grid of DayLabel cells inside a WinForms user control, with an optional
 * month title and a row of weekday headers above it. Nearly every property setter calls
 * CreateCalendar, which disposes and rebuilds all child controls and empties the selection. A size
 * change with AutoSize on goes through ResizeCalendar instead, which only moves and resizes the
 * existing controls and finds them by name. Each cell is named from its date, and the date-based
 * methods for selection, content, colour and pattern find their cell by matching that name. Mouse
 * input on a cell, its inner panel or added content reaches the same handlers with the cell as
 * sender, so the selection is updated before the public events fire.
 */
namespace TxInterface {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    
    /// <summary>
    /// Composite calendar control whose cells are rebuilt from the fields below; the fields hold
    /// layout and month settings, and the two lists hold the cells in date order and the selected
    /// cells.
    /// </summary>
    public class TxMonth : UserControl {
        
        /// <summary>
        /// First date shown in the grid, set by CreateCalendar: the 1st of the month, or the Sunday
        /// on or before it in full-calendar mode. GetDateFromDayLabel counts cell offsets from this
        /// date.
        /// </summary>
        private System.DateTime _startDate;

        private bool _autoSize;
        private bool _showFullCalendar;
        private bool _hideMonth;

        /// <summary>
        /// Column (0 = Sunday) of the first cell when the full calendar is off; it defaults to
        /// Sunday until InitializeCalendar computes it.
        /// </summary>
        private System.DayOfWeek _startingDayOfWeek;

        private System.ComponentModel.Container components;

        private ContentAlignment _dayAlignment = ContentAlignment.MiddleRight;
        /// <summary>
        /// Cell count for the month-only layout; the default 31 applies until InitializeCalendar
        /// sets the real length of the month.
        /// </summary>
        private int _numberOfDays = 31;
        private int _month = 1;
        private string _monthName = "January";
        /// <summary>
        /// Cell edge in pixels; CreateCalendar and ResizeCalendar overwrite it with a computed size
        /// when AutoSize is on.
        /// </summary>
        private int _daySize = 24;
        private int _year = 2004;
        private Color _dayColour = System.Drawing.SystemColors.ControlLight;
        /// <summary>
        /// Selected DayLabel cells; CreateCalendar empties it, so any rebuild drops the selection.
        /// </summary>
        private System.Collections.ArrayList _selectedDays = new System.Collections.ArrayList();
        /// <summary>
        /// Every DayLabel in creation order, which is also date order; the date-based lookups scan
        /// this list.
        /// </summary>
        private System.Collections.ArrayList _labelList = new System.Collections.ArrayList();
        private System.Windows.Forms.ContextMenu _contextMenu = new System.Windows.Forms.ContextMenu();
        private bool _multiSelect = true;

        /// <summary>
        /// Switches between a fixed 6x7 grid of 42 days starting on a Sunday and a month-only
        /// layout; setting it rebuilds the grid.
        /// </summary>
        public bool ShowFullCalendar {
            get { return _showFullCalendar; }
            set {
                _showFullCalendar = value;
                CreateCalendar();
            }
        }

        public ContentAlignment DayAlignment {
            get { return _dayAlignment; }
            set {
                _dayAlignment = value;
                CreateCalendar();
            }
        }

        public bool AutoSize {
            get { return _autoSize; }
            set {
                _autoSize = value;
                CreateCalendar();
            }
        }

        /// <summary>
        /// Width of the seven cell columns, e.g. 24 * 7 = 168 pixels; it leaves out any left margin
        /// or centring offset.
        /// </summary>
        public int CalendarWidth {
            get { return _daySize * 7; }
        }

        public bool HideMonth {
            get { return _hideMonth; }
            set {
                _hideMonth = value;
                CreateCalendar();
            }
        }

        public int NumberOfDays {
            get { return _numberOfDays; }
            set {
                _numberOfDays = value;
                CreateCalendar();
            }
        }

        public System.DayOfWeek StartingDayOfWeek {
            get { return _startingDayOfWeek; }
            set {
                _startingDayOfWeek = value;
                CreateCalendar();
            }
        }

        /// <summary>
        /// Setting a name recomputes Month by parsing it with a fixed day and year, so "March"
        /// parses as "March 1, 2004" and gives 3; a name DateTime.Parse cannot read throws before
        /// anything is rebuilt.
        /// </summary>
        public string MonthName {
            get { return _monthName; }
            set {
                _monthName = value;
                _month = System.DateTime.Parse(_monthName + " 1, 2004").Month;
                CreateCalendar();
            }
        }

        /// <summary>
        /// Keeps MonthName in step through GetMonthName, which yields "Unknown" for values outside
        /// 1 to 12. Unlike InitializeCalendar, it leaves NumberOfDays and StartingDayOfWeek as they
        /// were.
        /// </summary>
        public int Month {
            get { return _month; }
            set {
                _month = value;
                _monthName = GetMonthName(_month);
                CreateCalendar();
            }
        }

        public int Year {
            get { return _year; }
            set {
                _year = value;
                CreateCalendar();
            }
        }

        public int DaySize {
            get { return _daySize; }
            set {
                _daySize = value;
                CreateCalendar();
            }
        }

        public Color DayColour {
            get { return _dayColour; }
            set {
                _dayColour = value;
                CreateCalendar();
            }
        }

        /// <summary>
        /// Unlike the other setters, this does not rebuild; it reassigns the menu on the existing
        /// cells, and CreateCalendar hands the stored menu to the cells it creates later.
        /// </summary>
        public ContextMenu MonthContextMenu {
            get { return _contextMenu; }
            set {
                _contextMenu = value;
                foreach (DayLabel label in _labelList) {
                    label.ContextMenu = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list, so a caller that edits it changes the control's state; the public
        /// RefreshSelectedDays repaints the cells to match.
        /// </summary>
        public System.Collections.ArrayList SelectedDays {
            get { return _selectedDays; }
        }

        public System.Collections.ArrayList AllDays {
            get { return _labelList; }
        }

        /// <summary>
        /// Read by dayLabel_MouseDown on each press; changing it does not alter the current
        /// selection.
        /// </summary>
        public bool MultiSelect {
            get { return _multiSelect; }
            set { _multiSelect = value; }
        }

        /// <summary>
        /// Raised with the DayLabel as sender, even when the click landed on the cell's inner panel
        /// or on added content.
        /// </summary>
        public event DayClickedEventHandler DayClicked;
        public event DayDoubleClickedEventHandler DayDoubleClicked;
        public event DayMouseDownEventHandler DayMouseDown;

        public TxMonth() {
            InitializeComponent();
            CreateCalendar();
        }

        /// <summary>
        /// Stores month and year, then lets InitializeCalendar derive the name, length and starting
        /// weekday before the grid is built.
        /// </summary>
        public TxMonth(int month, int year) {
            _month = month;
            _year = year;
            InitializeComponent();
            InitializeCalendar(month, year);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // TxMonth
            // 
            this.Name = "TxMonth";
            this.Size = new System.Drawing.Size(256, 192);
            this.SizeChanged += new System.EventHandler(this.TxMonth_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Throws away all children and builds the grid again: a computed cell size and origin, one
        /// DayLabel per day with a docked panel for content, then the optional month title and
        /// seven weekday headers. Any content added through AddDateContent and any colour or
        /// pattern set per date are lost.
        /// </summary>
        private void CreateCalendar() {
            int removedControls = 0;
            int i;
            // Disposes label-type children first, walking from the end so the remaining indices
            // stay valid if disposal takes a control out of the collection; Clear then removes
            // whatever is left.
            for (i = this.Controls.Count - 1; i >= 0; i--) {
                if (this.Controls[i] is System.Windows.Forms.Label || this.Controls[i] is DayLabel) {
                    this.Controls[i].Dispose();
                    removedControls++;
                }
            }

            this.Controls.Clear();
            _labelList.Clear();
            _selectedDays.Clear();
            // With AutoSize on, the cell is the width split into 7 columns unless the resulting
            // rows (6 without the title, 7 with it, plus 16 pixels of headers) exceed the height,
            // in which case the height decides. For 256x192 with the title: 256/7 = 36, 36*7 + 16
            // = 268 > 192, so the cell is (192 - 16)/7 = 25.
            int daySize = _autoSize
                ? this.Width / (_showFullCalendar ? 7 : 7) * (_hideMonth
                    ? (_showFullCalendar ? 6 : 6)
                    : (_showFullCalendar ? 7 : 7)) + 16 > this.Height
                ? (this.Height - 16) / (_hideMonth ? (_showFullCalendar ? 6 : 6) : (_showFullCalendar ? 7 : 7))
                : this.Width / (_showFullCalendar ? 7 : 7)
                : _daySize;
            _daySize = daySize;
            // In the month-only layout the first cell sits in the column of the month's starting
            // weekday; the full calendar always starts in column 0.
            int day = _showFullCalendar ? 0 : ((int)_startingDayOfWeek);
            int numberOfDays = _showFullCalendar ? 42 : _numberOfDays;

            int week = 0;

            System.Drawing.Point location;
            // AutoSize centres the grid horizontally, otherwise one cell of left margin is kept.
            // The top leaves 16 pixels for weekday headers plus one cell for the title when it is
            // shown. For 256 wide with 25-pixel cells, X = 128 - 175/2 = 41 and Y = 25 + 16 = 41.
            location = AutoSize
                ? new System.Drawing.Point(this.Width / 2 - _daySize * (_showFullCalendar ? 7 : 7) / 2, 
                    _hideMonth ? (_showFullCalendar ? 16 : 16) : daySize + 16)
                : new System.Drawing.Point(daySize, 
                    _hideMonth ? (_showFullCalendar ? 16 : 16) : daySize + 16);
            _startDate = new System.DateTime(_year, _month, 1);
            if (_showFullCalendar) {
                // Steps back to the Sunday on or before the 1st; if the 1st is a Wednesday (3),
                // the grid starts 3 days earlier.
                _startDate = _startDate.AddDays(-(int)_startDate.DayOfWeek);
            }
            int i2;
            for (i2 = 0; i2 < numberOfDays; i2++) {
                System.DateTime dayLabel = _startDate.AddDays(i2);
                DayLabel label = new DayLabel();
                // Days outside the current month, which appear in the full calendar or when
                // NumberOfDays runs past the month's end, are drawn in a lighter colour.
                label.BackColor = dayLabel.Month != _month
                    ? System.Windows.Forms.ControlPaint.Light(_dayColour, 20)
                    : _dayColour;
                label.BaseBackgroundColour = dayLabel.Month != _month
                    ? System.Windows.Forms.ControlPaint.Light(_dayColour, 20)
                    : _dayColour;
                label.ForeColor = dayLabel.Month != _month
                    ? System.Windows.Forms.ControlPaint.LightLight(System.Drawing.SystemColors.ControlText)
                    : System.Drawing.SystemColors.ControlText;

                label.BorderStyle = BorderStyle.FixedSingle;
                label.ContextMenu = _contextMenu;
                // The column and row are stored on the cell because ResizeCalendar and
                // GetDateFromDayLabel rebuild position and date from them.
                label.DayCounter = day;
                label.WeekCounter = week;
                label.Location = new System.Drawing.Point(
                        location.X + (day * daySize),
                        location.Y + (week * daySize)
                        );
                // The name encodes the cell's date, e.g. "March_05_2004"; the date-based public
                // methods rebuild the same string to find a cell, and the panel below gets the
                // same name so label.Controls[name] reaches it.
                label.Name = GetMonthName(dayLabel.Month) + "_" + dayLabel.Day.ToString().PadLeft(2, '0') + "_" + dayLabel.Year;
                // One extra pixel overlaps neighbouring cells so their single-line borders meet.
                label.Size = new System.Drawing.Size(daySize + 1, daySize + 1);
                label.DayText = dayLabel.Day.ToString();
                label.TextAlign = _dayAlignment;
                label.TabIndex = 0;
                label.Click += new System.EventHandler(this.dayLabel_Click);
                label.DoubleClick += new System.EventHandler(this.dayLabel_DoubleClick);
                label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dayLabel_MouseDown);

                // Container for caller content, stacked top to bottom and docked at the bottom of
                // the cell; its maximum height leaves 16 pixels of the cell free.
                System.Windows.Forms.FlowLayoutPanel panel = new System.Windows.Forms.FlowLayoutPanel();
                panel.BackColor = Color.Transparent;
                panel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                panel.AutoSize = true;
                panel.WrapContents = false;
                panel.MaximumSize = new System.Drawing.Size(daySize + 1, daySize - 16);
                panel.Name = GetMonthName(dayLabel.Month) + "_" + dayLabel.Day.ToString().PadLeft(2, '0') + "_" + dayLabel.Year; ;
                panel.Dock = System.Windows.Forms.DockStyle.Bottom;
                // Forwards with the cell rather than the panel as sender, because
                // dayLabel_MouseDown casts the sender to DayLabel and the events report the cell.
                panel.Click += (sender, e) => 
                {
                    dayLabel_Click(label, e);
                }; 
                panel.DoubleClick += (sender, e) => 
                {
                    dayLabel_DoubleClick(label, e);
                }; 
                panel.MouseDown += (sender, e) => 
                {
                    dayLabel_MouseDown(label, e);
                }; 

                label.Controls.Add(panel);

                this.Controls.Add(label);

                // Wraps to the next row after column 6 (Saturday), so the column always matches
                // the weekday.
                if (day == 6) {
                    week++;
                    day = 0;
                } else {
                    day++;
                }

                _labelList.Add(label);
            }

            if (!_hideMonth) {
                System.Windows.Forms.Label monthLabel = new System.Windows.Forms.Label();
                monthLabel.Font = new System.Drawing.Font("Tahoma", 9.0f, System.Drawing.FontStyle.Bold);
                // Without AutoSize the title starts at the left edge and spans 9 cells, margin
                // included; with it, the title aligns with the centred grid and spans 7.
                monthLabel.Location = new System.Drawing.Point(_autoSize ? location.X : 0, 0);
                monthLabel.Name = "title_" + _monthName;
                monthLabel.Size = new System.Drawing.Size(daySize * (_autoSize ? (_showFullCalendar ? 7 : 7) : (_showFullCalendar ? 9 : 9)), daySize);
                monthLabel.Text = _monthName.ToString().ToUpper() + " " + _year.ToString();
                monthLabel.TextAlign = ContentAlignment.MiddleCenter;
                monthLabel.TabIndex = 0;
                this.Controls.Add(monthLabel);
            }
            // Weekday headers sit in the 16-pixel strip just above the grid, shifted one cell
            // right when AutoSize is off to match the grid's left margin; ResizeCalendar finds
            // them again by their names.
            System.Windows.Forms.Label labelSu = new System.Windows.Forms.Label();
            labelSu.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelSu.Location = new System.Drawing.Point(daySize * (_autoSize ? 0 : 1) + (_autoSize ? location.X : 0), location.Y - 16);
            labelSu.Name = "title_Sunday";
            labelSu.Size = new System.Drawing.Size(daySize, 16);
            labelSu.TabIndex = 0;
            labelSu.Text = "Sun";
            labelSu.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelSu);

            System.Windows.Forms.Label labelMo = new System.Windows.Forms.Label();
            labelMo.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelMo.Location = new System.Drawing.Point(daySize * (_autoSize ? 1 : 2) + (_autoSize ? location.X : 0), location.Y - 16);
            labelMo.Name = "title_Monday";
            labelMo.Size = new System.Drawing.Size(daySize, 16);
            labelMo.TabIndex = 0;
            labelMo.Text = "Mon";
            labelMo.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelMo);

            System.Windows.Forms.Label labelTue = new System.Windows.Forms.Label();
            labelTue.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelTue.Location = new System.Drawing.Point(daySize * (_autoSize ? 2 : 3) + (_autoSize ? location.X : 0), location.Y - 16);
            labelTue.Name = "title_Tuesday";
            labelTue.Size = new System.Drawing.Size(daySize, 16);
            labelTue.TabIndex = 73;
            labelTue.Text = "Tue";
            labelTue.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelTue);

            System.Windows.Forms.Label labelWed = new System.Windows.Forms.Label();
            labelWed.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelWed.Location = new System.Drawing.Point(daySize * (_autoSize ? 3 : 4) + (_autoSize ? location.X : 0), location.Y - 16);
            labelWed.Name = "title_Wednesday";
            labelWed.Size = new System.Drawing.Size(daySize, 16);
            labelWed.TabIndex = 73;
            labelWed.Text = "Wed";
            labelWed.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelWed);

            System.Windows.Forms.Label labelThu = new System.Windows.Forms.Label();
            labelThu.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelThu.Location = new System.Drawing.Point(daySize * (_autoSize ? 4 : 5) + (_autoSize ? location.X : 0), location.Y - 16);
            labelThu.Name = "title_Thursday";
            labelThu.Size = new System.Drawing.Size(daySize, 16);
            labelThu.TabIndex = 73;
            labelThu.Text = "Thu";
            labelThu.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelThu);

            System.Windows.Forms.Label labelFri = new System.Windows.Forms.Label();
            labelFri.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelFri.Location = new System.Drawing.Point(daySize * (_autoSize ? 5 : 6) + (_autoSize ? location.X : 0), location.Y - 16);
            labelFri.Name = "title_Friday";
            labelFri.Size = new System.Drawing.Size(daySize, 16);
            labelFri.TabIndex = 73;
            labelFri.Text = "Fri";
            labelFri.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelFri);

            System.Windows.Forms.Label labelSat = new System.Windows.Forms.Label();
            labelSat.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            labelSat.Location = new System.Drawing.Point(daySize * (_autoSize ? 6 : 7) + (_autoSize ? location.X : 0), location.Y - 16);
            labelSat.Name = "title_Saturday";
            labelSat.Size = new System.Drawing.Size(daySize, 16);
            labelSat.TabIndex = 73;
            labelSat.Text = "Sat";
            labelSat.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(labelSat);
        }

        /// <summary>
        /// Adds a cell only once and tells it to draw as selected; a cell that is already selected
        /// is left alone.
        /// </summary>
        private void AddDayToSelectedDays(DayLabel label) {
            if (!_selectedDays.Contains(label)) {
                _selectedDays.Add(label);
                label.SelectDay();
            }
        }

        /// <summary>
        /// Repaints one cell from the selection list without changing the list.
        /// </summary>
        private void RefreshSelectedDays(DayLabel label) {
            if (_selectedDays.Contains(label)) {
                label.SelectDay();
            } else {
                label.UnselectDay();
            }
        }

        /// <summary>
        /// Removes a selected cell and tells it to draw as unselected; a cell not in the list is
        /// ignored.
        /// </summary>
        private void RemoveFromSelectedDays(DayLabel label) {
            if (_selectedDays.Contains(label)) {
                _selectedDays.Remove(label);
                label.UnselectDay();
            }
        }

        private void dayLabel_Click(object sender, System.EventArgs e) {
           if (DayClicked != null) {
                DayClicked(sender, e);
            }
        }

        private void dayLabel_DoubleClick(object sender, System.EventArgs e) {
           if (DayDoubleClicked != null) {
                DayDoubleClicked(sender, e);
            }
        }

        /// <summary>
        /// Updates the selection before raising DayMouseDown, so handlers see the new state. With
        /// multi-select on, a left press toggles the cell and a right press only adds it, leaving a
        /// selected cell selected. With it off, any button replaces the selection with this one
        /// cell.
        /// </summary>
        private void dayLabel_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            if (_multiSelect) {
                if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                    if (_selectedDays.Contains((DayLabel)sender)) {
                        RemoveFromSelectedDays((DayLabel)sender);
                    } else {
                        AddDayToSelectedDays((DayLabel)sender);
                    }
                } else if (e.Button == System.Windows.Forms.MouseButtons.Right && !_selectedDays.Contains((DayLabel)sender)) {
                    AddDayToSelectedDays((DayLabel)sender);
                }
            } else {
                ClearSelectedDays();
                AddDayToSelectedDays((DayLabel)sender);
            }

            if (DayMouseDown != null) {
                DayMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Maps 1 to 12 to English month names and anything else to "Unknown"; the same names
        /// appear in cell names and the title, so MonthName parsing and the name lookups depend on
        /// them.
        /// </summary>
        private string GetMonthName(int month) {
            string monthName = "Unknown";
            switch (month) {
                case 1:
                    monthName = "January";
                    break;
                case 2:
                    monthName = "February";
                    break;
                case 3:
                    monthName = "March";
                    break;
                case 4:
                    monthName = "April";
                    break;
                case 5:
                    monthName = "May";
                    break;
                case 6:
                    monthName = "June";
                    break;
                case 7:
                    monthName = "July";
                    break;
                case 8:
                    monthName = "August";
                    break;
                case 9:
                    monthName = "September";
                    break;
                case 10:
                    monthName = "October";
                    break;
                case 11:
                    monthName = "November";
                    break;
                case 12:
                    monthName = "December";
                    break;
            }
            return monthName;
        }

        /// <summary>
        /// Goes through every cell rather than the selection list, so the list is not modified
        /// while it is being enumerated.
        /// </summary>
        public void ClearSelectedDays() {
            foreach (DayLabel label in _labelList) {
                RemoveFromSelectedDays(label);
            }
        }

        public void RefreshSelectedDays() {
            foreach (DayLabel label in _labelList) {
                if (_selectedDays.Contains(label)) {
                    label.SelectDay();
                } else {
                    label.UnselectDay();
                }
            }
        }

        /// <summary>
        /// Derives the month's length and starting weekday from the 1st of the month and rebuilds.
        /// For February 2004, 1 March minus one day is 29 February, giving 29 days.
        /// </summary>
        public void InitializeCalendar(int month, int year) {
            _month = month;
            _year = year;
            System.DateTime monthStart = new System.DateTime(year, month, 1);
            _monthName = GetMonthName(month);
            _numberOfDays = monthStart.AddMonths(1).AddDays(-1).Day;
            _startingDayOfWeek = monthStart.DayOfWeek;
            CreateCalendar();
        }

        /// <summary>
        /// Turns a cell's row and column back into a date from _startDate; in the month-only layout
        /// the starting column is subtracted. If the month starts on a Wednesday, the cell at row
        /// 1, column 0 is 7 - 3 = 4 days after the 1st, i.e. the 5th. The result keeps only the
        /// date part.
        /// </summary>
        public System.DateTime GetDateFromDayLabel(DayLabel label) {
            System.DateTime date;
            if (_showFullCalendar) {
                date = _startDate.AddDays(label.WeekCounter * 7 + label.DayCounter);
            } else {
                date = _startDate.AddDays(label.WeekCounter * 7 + label.DayCounter - ((int)_startingDayOfWeek));
            }
            return new System.DateTime(date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Returns false when no cell carries that date, e.g. a date outside the grid; in the full
        /// calendar, visible days of the neighbouring months can be selected too.
        /// </summary>
        public bool SetSelectedDate(System.DateTime date) {
            string name = GetMonthName(date.Month) + "_" + date.Day.ToString().PadLeft(2, '0') + "_" + date.Year;
            foreach (DayLabel label in _labelList) {
                if (label.Name == name) {
                    AddDayToSelectedDays(label);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Empties the cell's content panel, found by the shared name; the cell itself and its
        /// selection stay as they are.
        /// </summary>
        public bool ClearDateContent(System.DateTime date) {
            string name = GetMonthName(date.Month) + "_" + date.Day.ToString().PadLeft(2, '0') + "_" + date.Year;
            foreach (DayLabel label in _labelList) {
                if (label.Name == name) {
                    label.Controls[name].Controls.Clear();
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Routes the content's clicks and presses to the owning cell so that clicking content
        /// selects the day and raises the same events, then adds it to the cell's panel. Each call
        /// adds the handlers again, and a rebuild discards the content.
        /// </summary>
        public bool AddDateContent(System.DateTime date, System.Windows.Forms.Control content) {
            string name = GetMonthName(date.Month) + "_" + date.Day.ToString().PadLeft(2, '0') + "_" + date.Year;
            foreach (DayLabel label in _labelList) {
                if (label.Name == name) {
                    content.Click += (sender, e) => {
                        dayLabel_Click(label, e);
                    };

                    content.DoubleClick += (sender, e) => {
                        dayLabel_DoubleClick(label, e);
                    };

                    content.MouseDown += (sender, e) => {
                        dayLabel_MouseDown(label, e);
                    };

                    label.Controls[name].Controls.Add(content);
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns the matching cell so the caller can adjust it further, or null if the date is
        /// not in the grid.
        /// </summary>
        public DayLabel SetDateColour(System.DateTime date, Color color) {
            string name = GetMonthName(date.Month) + "_" + date.Day.ToString().PadLeft(2, '0') + "_" + date.Year;
            foreach (DayLabel label in _labelList) {
                if (label.Name == name) {
                    label.BaseBackgroundColour = color;
                    return label;
                }
            }

            return null;
        }

        /// <summary>
        /// Sets a white base colour with the given bitmap on the matching cell and returns it, or
        /// null if the date is not in the grid.
        /// </summary>
        public DayLabel SetDatePattern(System.DateTime date, Bitmap pattern) {
            string name = GetMonthName(date.Month) + "_" + date.Day.ToString().PadLeft(2, '0') + "_" + date.Year;
            foreach (DayLabel label in _labelList) {
                if (label.Name == name) {
                    label.BaseBackgroundColour = System.Drawing.Color.White;
                    label.baseBackGroundImage = pattern;
                    return label;
                }
            }

            return null;
        }

        /// <summary>
        /// Recomputes the cell size and origin with the same formulas as CreateCalendar, then moves
        /// and resizes the existing cells, their content panels and the headers without recreating
        /// them, so selection and added content survive.
        /// </summary>
        private void ResizeCalendar() {
            int daySize = _autoSize
                ? this.Width / (_showFullCalendar ? 7 : 7) * (_hideMonth 
                    ? (_showFullCalendar ? 6 : 6) 
                    : (_showFullCalendar ? 7 : 7)) + 16 > this.Height
                ? (this.Height - 16) / (_hideMonth ? (_showFullCalendar ? 6 : 6) : (_showFullCalendar ? 7 : 7)) 
                : this.Width / (_showFullCalendar ? 7 : 7)
                : _daySize;
            _daySize = daySize;

            System.Drawing.Point location = AutoSize
                ? new System.Drawing.Point(this.Width / 2 - _daySize * (_showFullCalendar ? 7 : 7) / 2,
                    _hideMonth ? (_showFullCalendar ? 16 : 16) : daySize + 16)
                : new System.Drawing.Point(daySize,
                    _hideMonth ? (_showFullCalendar ? 16 : 16) : daySize + 16);

            foreach (DayLabel label in _labelList) {
                label.Size = new System.Drawing.Size(daySize + 1, daySize + 1);
                label.Location = new System.Drawing.Point(
                        location.X + (label.DayCounter * daySize),
                        location.Y + (label.WeekCounter * daySize)
                        );
                // The panel is the first child added to each cell by CreateCalendar; its height
                // limit tracks the new cell size.
                label.Controls[0].MaximumSize = new System.Drawing.Size(daySize + 1, daySize - 16);
            }

            if (!_hideMonth) {
                // Finds the title by its name, so it must still match the name given when the
                // title was created.
                this.Controls["title_" + _monthName].Location = new System.Drawing.Point(_autoSize ? location.X : 0, 0);
                this.Controls["title_" + _monthName].Size = new System.Drawing.Size(daySize * (_autoSize ? (_showFullCalendar ? 7 : 7) : (_showFullCalendar ? 9 : 9)), daySize);
            }
            this.Controls["title_Sunday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 0 : 1) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Sunday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Monday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 1 : 2) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Monday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Tuesday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 2 : 3) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Tuesday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Wednesday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 3 : 4) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Wednesday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Thursday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 4 : 5) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Thursday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Friday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 5 : 6) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Friday"].Size = new System.Drawing.Size(daySize, 16);
            this.Controls["title_Saturday"].Location = new System.Drawing.Point(daySize * (_autoSize ? 6 : 7) + (_autoSize ? location.X : 0), location.Y - 16);
            this.Controls["title_Saturday"].Size = new System.Drawing.Size(daySize, 16);
        }

        /// <summary>
        /// Wired up in InitializeComponent; only AutoSize layouts react to size changes, fixed
        /// layouts keep their cell size.
        /// </summary>
        private void TxMonth_SizeChanged(object sender, System.EventArgs e) {
            if (_autoSize) {
                ResizeCalendar();
            }
        }

        /// <summary>
        /// Signature shared by DayClicked; sender is the DayLabel that was hit.
        /// </summary>
        public delegate void DayClickedEventHandler(object sender, System.EventArgs e);

        public delegate void DayDoubleClickedEventHandler(object sender, System.EventArgs e);

        /// <summary>
        /// Signature of DayMouseDown; it carries the mouse button so handlers can tell the left and
        /// right presses apart as the selection logic does.
        /// </summary>
        public delegate void DayMouseDownEventHandler(object sender, System.Windows.Forms.MouseEventArgs e);

    }
}
