/*
 * Implements a date entry control made of a text box and a small drop button that opens a calendar
 * in a separate tool window. The value lives in _currentDate, while the text box holds its
 * formatted form. SetDateText is the one formatter, and it also clamps out-of-range dates by
 * rewriting _currentDate. Typed text is parsed on Enter and when focus leaves the box, and on
 * Enter the words today, tomorrow and yesterday are also accepted. The calendar writes back
 * through its DateSelected, DateChanged and KeyPress handlers, while _isEmpty records whether the
 * user cleared the box so that ValueChanged can mark the change into or out of empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MelveZo.MessageDialogs;

namespace TxInterface
{
    /// <summary>
    /// Summary description for TxDateTimePicker.
    /// </summary>
    public class TxDateTimePicker : UserControl
    {
        /// <summary>
        /// Holds either the formatted date or the user's raw typing; DateText returns its Text as
        /// it stands.
        /// </summary>
        private System.Windows.Forms.TextBox txtDate;
        /// <summary>
        /// A Label acting as the drop button: the hover handlers resize it and a click opens the
        /// calendar.
        /// </summary>
        private System.Windows.Forms.Label btnDrop;
        private bool _allignedToRight;
        private bool _allowEmpty;
        /// <summary>
        /// Selects the long or short rendering in SetDateText; for any other value SetDateText
        /// leaves the text untouched.
        /// </summary>
        private DateFormats _dateFormat;
        /// <summary>
        /// True after the user clears the box; the Enter and Leave paths use it to raise
        /// ValueChanged only on the step into empty, or on the first date after it.
        /// </summary>
        private bool _isEmpty;
        /// <summary>
        /// Built anew by ShowCalendar and disposed by closeCal; ShowCalendar checks IsDisposed to
        /// decide between reusing it and building a new one.
        /// </summary>
        private System.Windows.Forms.Form frmCalendar;
        /// <summary>
        /// Replaced together with frmCalendar each time a new calendar window is built.
        /// </summary>
        private System.Windows.Forms.MonthCalendar calDate;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public delegate void TextChangedEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Forwarded from the text box with the box as sender; while it has any subscriber,
        /// txtDate_TextChanged skips its own empty-box handling.
        /// </summary>
        public event TextChangedEventHandler TextChanged;

        public delegate void ValueChangedEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Raised with this control as sender after _currentDate or the empty state changes.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

        /// <summary>
        /// The Text property of TxDateTimePicker. The plain date in the control.
        /// </summary>
        public string DateText
        {
            // Parses the string with the current culture; a valid date is formatted and announced,
            // an invalid one is kept as raw text without raising ValueChanged.
            set
            {
                if (value != null && value.Length > 0)
                {
                    try
                    {
                        _currentDate = Convert.ToDateTime(value);
                        SetDateText(_currentDate);

                        if (ValueChanged != null)
                            ValueChanged.Invoke(this, new System.EventArgs());
                    }
                    catch
                    {
                        // We get here if the string passed does not convert to a date.
                        // If so, we just set the current date to today and just set the
                        // text of the TextBox to the string passed.
                        _currentDate = DateTime.Today;
                        // _isEmpty turns false because the box now shows text, even though
                        // _currentDate no longer matches that text.
                        _isEmpty = false;
                        txtDate.Text = value;
                    }

                }
                else
                {
                    // A null or empty string clears the box and marks the control empty, while
                    // _currentDate falls back to today.
                    _currentDate = System.DateTime.Today;
                    _isEmpty = true;
                    txtDate.Text = "";

                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new System.EventArgs());
                }
            }
            get
            {
                return txtDate.Text;
            }
        }

        /// <summary>
        /// The ForeColor of the text in the date control
        /// </summary>
        public Color DateTextForeColor
        {
            set
            {
                txtDate.ForeColor = value;
            }
            get
            {
                return txtDate.ForeColor;
            }
        }
        /// <summary>
        /// Upper bound that SetDateText and the calendar enforce; SetDateText moves a later date to
        /// the same month and day in the current year.
        /// </summary>
        private System.DateTime MAX_DATE = new System.DateTime(2079, 6, 6);
        /// <summary>
        /// Lower bound, applied in the same way as MAX_DATE.
        /// </summary>
        private System.DateTime MIN_DATE = new System.DateTime(1900, 1, 1);
        /// <summary>
        /// The value itself; after a failed parse the text box can show different text from it.
        /// </summary>
        private System.DateTime _currentDate = System.DateTime.Today;

        /// <summary>
        /// Gets or sets the value of the control.
        /// </summary>
        public System.DateTime Value
        {
            set
            {
                // The value is not range-checked here; SetDateText may replace _currentDate with a
                // clamped date before ValueChanged fires, so handlers see the clamped value.
                _currentDate = value;

                SetDateText(_currentDate);

                if (ValueChanged != null)
                    ValueChanged.Invoke(this, new System.EventArgs());
            }
            get
            {
                return _currentDate;
            }
        }

        /// <summary>
        /// Gets or sets whether the control should allow no date to be entered and displayed.
        /// </summary>
        public bool AllowNoDate
        {
            get
            {
                return _allowEmpty;
            }
            set
            {
                _allowEmpty = value;
            }
        }

        /// <summary>
        /// Denotes whether the calendar drop-down should appear the the left or right
        /// of the date entry box. Only applies when the control is in a DataGridView or
        /// if this control is near the bottom edge of the screen.
        /// </summary>
        public bool AllignedToRight
        {
            get
            {
                return _allignedToRight;
            }
            set
            {
                _allignedToRight = value;
            }
        }

        /// <summary>
        /// Colours only the text box, so the control's own background never changes through this
        /// property.
        /// </summary>
        public override Color BackColor
        {
            set
            {
                txtDate.BackColor = value;
                // Keeps the drop button in the system control colour whatever colour the box is
                // given.
                btnDrop.BackColor = SystemColors.Control;
            }
            get
            {
                return txtDate.BackColor;
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        public DateFormats Format
        {
            get
            {
                return _dateFormat;
            }
            set
            {
                _dateFormat = value;
                // Re-renders the current value straight away so the box reflects the new format.
                SetDateText(_currentDate);
            }
        }

        public TxDateTimePicker()
        {
            //
            // Required for designer support.
            //
            InitializeComponent();

            // set current date
            _isEmpty = true;
            // _allowEmpty still holds its default false while the constructor runs, because
            // property setters run only after construction; the box is filled from DateTime.Now,
            // while _currentDate keeps today.
            if (!_allowEmpty)
            {
                SetDateText(System.DateTime.Now);
                _isEmpty = false;
            }
            else
            {
                if (txtDate.TextLength > 0)
                    _isEmpty = false;
            }

            btnDrop.BackColor = SystemColors.Control;
            txtDate.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created parts; the calendar form is created outside
            // it and is closed through closeCal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TxDateTimePicker));
            this.txtDate = new System.Windows.Forms.TextBox();
            this.btnDrop = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // txtDate
            //
            this.txtDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDate.AutoSize = false;
            this.txtDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDate.Location = new System.Drawing.Point(0, 0);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(196, 20);
            this.txtDate.TabIndex = 0;
            this.txtDate.Text = "";
            this.txtDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDate_KeyPress);
            this.txtDate.TextChanged += new System.EventHandler(this.txtDate_TextChanged);
            this.txtDate.Enter += new System.EventHandler(this.txtDate_Enter);
            this.txtDate.Leave += new System.EventHandler(this.txtDate_Leave);
            //
            // btnDrop
            //
            this.btnDrop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrop.Image = ((System.Drawing.Image)(resources.GetObject("btnDrop.Image")));
            this.btnDrop.Location = new System.Drawing.Point(182, 2);
            this.btnDrop.Name = "btnDrop";
            this.btnDrop.Size = new System.Drawing.Size(12, 16);
            this.btnDrop.TabIndex = 1;
            this.btnDrop.Click += new System.EventHandler(this.btnDrop_Click);
            this.btnDrop.MouseEnter += new System.EventHandler(this.btnDrop_MouseEnter);
            this.btnDrop.MouseLeave += new System.EventHandler(this.btnDrop_MouseLeave);
            //
            // TxDateTimePicker
            //
            this.Controls.Add(this.btnDrop);
            this.Controls.Add(this.txtDate);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TxDateTimePicker";
            this.Size = new System.Drawing.Size(196, 20);
            this.ResumeLayout(false);
        }
        #endregion
        /// <summary>
        /// Grows the button by 4 pixels each way and moves it up and left by 2 so it grows around
        /// its centre: 12x16 at (182,2) becomes 16x20 at (180,0). MouseLeave undoes exactly these
        /// offsets, so the two handlers must stay in step.
        /// </summary>
        private void btnDrop_MouseEnter(object sender, System.EventArgs e)
        {
            btnDrop.Height = btnDrop.Height + 4;
            btnDrop.Width = btnDrop.Width + 4;
            btnDrop.Top = btnDrop.Top - 2;
            btnDrop.Left = btnDrop.Left - 2;
            btnDrop.BorderStyle = BorderStyle.FixedSingle;
            btnDrop.BackColor = Color.FromArgb(162, 198, 172);
        }

        private void btnDrop_MouseLeave(object sender, System.EventArgs e)
        {
            btnDrop.Height = btnDrop.Height - 4;
            btnDrop.Width = btnDrop.Width - 4;
            btnDrop.Top = btnDrop.Top + 2;
            btnDrop.Left = btnDrop.Left + 2;
            btnDrop.BorderStyle = BorderStyle.None;
            btnDrop.BackColor = SystemColors.Control;
        }

        private void btnDrop_Click(object sender, System.EventArgs e)
        {
            txtDate.Focus();
            ShowCalendar();
        }

        /// <summary>
        /// A click on a day commits it: the date is formatted into the box, ValueChanged fires, the
        /// empty flag clears and focus returns to the text box.
        /// </summary>
        private void calDate_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            MonthCalendar dtCT = (MonthCalendar)sender;
            _currentDate = dtCT.SelectionStart;
            SetDateText(_currentDate);

            if (ValueChanged != null)
                ValueChanged.Invoke(this, new System.EventArgs());

            _isEmpty = false;
            txtDate.Focus();
        }

        private void frmCalendar_Leave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Keeps a one-day selection while the user browses. With _currentDate on the 10th, moving
        /// to the 8th collapses the end onto the start (8 is not after 10), while moving to the
        /// 12th collapses the start onto the end. _currentDate follows, but the box text changes
        /// only when a date is selected or Enter is pressed.
        /// </summary>
        private void calDate_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
        {
            MonthCalendar dtCT = (MonthCalendar)sender;

            // if the start is lower than the current date then use it as the selection end
            // if it is higher, then use the end as the selection end
            if (dtCT.SelectionStart <= _currentDate)
            {
                dtCT.SelectionEnd = dtCT.SelectionStart;
            }
            else
            {
                dtCT.SelectionStart = dtCT.SelectionEnd;
            }

            _currentDate = dtCT.SelectionStart;

            if (ValueChanged != null)
                ValueChanged.Invoke(this, new System.EventArgs());
        }

        private void calDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            MonthCalendar dtCT = (MonthCalendar)sender;

            // Enter (13) commits the highlighted date the same way a click does; Escape (27) only
            // returns focus and leaves the value as it is.
            if (e.KeyChar == (char)13)
            {
                _currentDate = dtCT.SelectionStart;
                SetDateText(_currentDate);

                if (ValueChanged != null)
                    ValueChanged.Invoke(this, new System.EventArgs());

                _isEmpty = false;
                txtDate.Focus();
            }
            else if (e.KeyChar == (char)27)
            {
                txtDate.Focus();
            }
        }

        /// <summary>
        /// Handles the txtDate.KeyPress event to check the entered value for validity.
        /// </summary>
        private void txtDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // The keyword checks trim the text and ignore case, so " today " also matches.
                if (txtDate.Text.Trim().ToUpper() == "TOMORROW")
                {
                    _currentDate = System.DateTime.Today.AddDays(1);
                    SetDateText(_currentDate);

                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new System.EventArgs());
                }
                else if (txtDate.Text.Trim().ToUpper() == "TODAY")
                {
                    _currentDate = System.DateTime.Today;
                    SetDateText(_currentDate);

                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new System.EventArgs());
                }
                else if (txtDate.Text.Trim().ToUpper() == "YESTERDAY")
                {
                    _currentDate = System.DateTime.Today.AddDays(-1);
                    SetDateText(_currentDate);

                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new System.EventArgs());
                }
                else if (txtDate.Text.Trim().Length > 0)
                {
                    try
                    {

                        // Removing the abbreviated day names undoes the "Mon.," style prefix that
                        // SetDateText writes in long format, so the displayed text can be parsed
                        // back.
                        DateTime dt = Convert.ToDateTime((txtDate.Text.Trim().Replace("Mon.,", "").Replace("Tue.,", "").Replace("Wed.,", "").Replace("Thu.,", "").Replace("Fri.,", "").Replace("Sat.,", "").Replace("Sun.,", "")));

                        _currentDate = Convert.ToDateTime(dt);
                        SetDateText(_currentDate);

                        if (ValueChanged != null)
                            ValueChanged.Invoke(this, new System.EventArgs());

                        _isEmpty = false;
                    }
                    catch
                    {
                        // On a parse failure the box is restored from the unchanged _currentDate
                        // and keeps focus.
                        TxMessageDialog.Show("An invalid date has been entered", "Date Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        SetDateText(_currentDate);
                        txtDate.Focus();
                    }
                }
                else
                {
                    // When empty is not allowed, a blank box is refilled from DateTime.Now without
                    // changing _currentDate or raising ValueChanged.
                    if (txtDate.Text.Trim().Length == 0 && !_allowEmpty)
                    {
                        SetDateText(System.DateTime.Now);
                        return;
                    }
                    else if (txtDate.Text.Trim().Length == 0)
                    {
                        // ValueChanged fires only on the step into empty, not on repeated Enter
                        // presses in a box that is already blank.
                        if (!_isEmpty)
                        {
                            if (ValueChanged != null)
                                ValueChanged.Invoke(this, new System.EventArgs());
                        }

                        _isEmpty = true;
                        return;
                    }
                }
            }
            else if (e.KeyChar == (char)32)
            {
                // A space in a blank box opens the calendar; Handled is not set, so the space
                // still reaches the box.
                if (txtDate.Text.Trim().Length == 0)
                {
                    ShowCalendar();
                }
            }
            else if (e.KeyChar != (char)8)
            {
                if (e.KeyChar == (char)32)
                    return;

                // KeyPress runs before the typed character is inserted, so the slash lands before
                // it: typing 3 after "12" gives "12/3", and typing 2 after "1/05" gives "1/05/2".
                // This check applies to every key except backspace, letters included.
                if (Regex.IsMatch(txtDate.Text, @"^\d{2}$")
                    || Regex.IsMatch(txtDate.Text, @"^\d{1,2}\/\d{2}$"))
                {
                    txtDate.AppendText("/");
                }
                else if (Regex.IsMatch(txtDate.Text, @"^\d{1,2}\/\d{1,2}\/\d{4}$")
                    && txtDate.SelectedText != txtDate.Text)
                {
                    // Once the text is a full d/m/yyyy form, further characters are swallowed
                    // unless the whole text is selected, in which case the next key replaces it.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handles the txtDate.Leave event to check the value of the contents
        /// of the txtDate entry box.
        /// </summary>
        private void txtDate_Leave(object sender, System.EventArgs e)
        {
            if (txtDate.Text.Trim().Length > 0)
            {
                try
                {
                    //If we can convert the typed value to a DateTime, then we're good, and we can format
                    //the text in the text box, and then set the _currentDate variable
                    DateTime dt = Convert.ToDateTime((txtDate.Text.Trim().Replace("Mon.,", "").Replace("Tue.,", "").Replace("Wed.,", "").Replace("Thu.,", "").Replace("Fri.,", "").Replace("Sat.,", "").Replace("Sun.,", "")));

                    // Only the date parts are compared, so retyping the same day with a different
                    // time does not raise ValueChanged.
                    bool isDateNew = _currentDate.Date != dt.Date;

                    // Keeps any time of day that was parsed from the text. SetDateText moves an
                    // out-of-range date into range, in the text and in _currentDate.
                    _currentDate = dt;
                    SetDateText(_currentDate);

                    if (ValueChanged != null)
                    {
                        // ValueChanged fires when the day changed, or when the box was empty
                        // before, which also covers a retyped date equal to the old value.
                        if (isDateNew || _isEmpty)
                            ValueChanged.Invoke(this, new System.EventArgs());
                    }

                    _isEmpty = false;
                }
                catch
                {
                    //If we can't convert the typed value to a DateTime, then it is not a valid date
                    //Pop up a message to the user to let them know.

                    TxMessageDialog.Show("An invalid date has been entered.", "Date Invalid", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    SetDateText(_currentDate);
                    txtDate.Focus();
                }
            }
            else if (txtDate.Text.Trim().Length == 0 && !_allowEmpty)
            {
                // As on Enter, a blank box is refilled from DateTime.Now when empty is not
                // allowed, and _currentDate is left as it was.
                SetDateText(System.DateTime.Now);
            }
            else
            {
                if (!_isEmpty)
                {
                    if (ValueChanged != null)
                        ValueChanged.Invoke(this, new System.EventArgs());
                }

                _isEmpty = true;
            }

            // Runs after every outcome above, so leaving the box always closes an open calendar.
            closeCal();
        }

        /// <summary>
        /// Handles the txtDate.TextChanged event. Passes the event on to the TextChanged
        /// subscribers; without any, an emptied box marks the control as empty.
        /// </summary>
        private void txtDate_TextChanged(object sender, System.EventArgs e)
        {
            // A subscriber to TextChanged takes over, and the empty check below then does not run.
            if (null != TextChanged)
            {
                TextChanged(sender, e);
            }
            else if (txtDate.Text.Trim().Length == 0)
            {
                if (ValueChanged != null)
                    ValueChanged.Invoke(this, new System.EventArgs());

                // This also runs when the code itself blanks the box, such as the DateText setter
                // given an empty string.
                _isEmpty = true;
            }
        }

        /// <summary>
        /// This event is raised when the user resizes the calendar control. Since the calendar form
        /// is fixed and will not resize, we need to resize the form to contain the calendar control.
        /// </summary>
        private void calDate_SizeChanged(object sender, System.EventArgs e)
        {
            // Uses the same -2 and -15 offsets as ShowCalendar so the window keeps trimming the
            // calendar the same way after it resizes.
            frmCalendar.ClientSize = new Size(calDate.Width - 2 , calDate.Height - 15);
        }

        /// <summary>
        /// Shows the calendar that the user can pick the date from.
        /// </summary>
        private void ShowCalendar()
        {
            // if the calendar form is already open, bring it to the front
            // to show the user it was already open, and stop the method.
            if (frmCalendar != null && !frmCalendar.IsDisposed)
            {
                // Only one calendar window exists at a time; a second request just raises it.
                frmCalendar.BringToFront();
                return;
            }

            //***
            //*** Create the calendar form and set it's properties

            frmCalendar = new Form();
            this.calDate = new MonthCalendar();

            // Placing the calendar at (-1,-1), together with a client width 2 pixels narrower than
            // the calendar, cuts one pixel off each side edge.
            calDate.Location = new Point(-1, -1);
            calDate.MaxSelectionCount = 1;
            calDate.Name = "calDate";
            calDate.TabIndex = 3;
            calDate.TitleBackColor = Color.FromArgb(104, 144, 117);
            calDate.KeyPress += new KeyPressEventHandler(calDate_KeyPress);
            calDate.DateSelected += new DateRangeEventHandler(calDate_DateSelected);
            calDate.DateChanged += new DateRangeEventHandler(calDate_DateChanged);

            // The selection starts on the current value, so the calendar opens on that month.
            calDate.SelectionStart = _currentDate;
            calDate.SelectionEnd = _currentDate;
            calDate.ShowToday = false;
            calDate.Leave += new System.EventHandler(this.frmCalendar_Leave);
            calDate.SizeChanged += new System.EventHandler(this.calDate_SizeChanged);
            // Uses the same bounds that SetDateText enforces, so dates outside them cannot be
            // picked.
            calDate.MaxDate = MAX_DATE;
            calDate.MinDate = MIN_DATE;

            frmCalendar.AutoScaleBaseSize = new Size(5, 13);
            frmCalendar.ClientSize = new Size(calDate.Width - 2, calDate.Height - 15);
            frmCalendar.Controls.Add(this.calDate);
            frmCalendar.ControlBox = false;
            frmCalendar.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            // Inside a grid derived from DataGridView, when the calendar would run past the grid's
            // bottom edge, it opens above the box, its bottom edge on txtDate.Bottom - 1.
            if (Parent != null && Parent.Parent != null
                && Parent.Parent.GetType().IsSubclassOf(typeof(System.Windows.Forms.DataGridView))
                && Parent.Bottom + frmCalendar.Size.Height - 1 > Parent.Parent.Height)
            {
                if (_allignedToRight)
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Right - frmCalendar.Size.Width, txtDate.Bottom - 1 - frmCalendar.Size.Height));
                else
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Left, txtDate.Bottom - 1 - frmCalendar.Size.Height));
            }
            else if (Parent != null
                && PointToScreen(Location).Y + txtDate.Height + frmCalendar.Size.Height + 60 > Screen.PrimaryScreen.WorkingArea.Height)
            {
                // Otherwise it also opens above when the box's computed screen Y plus its height,
                // the calendar height and a 60-pixel margin exceeds the primary screen's
                // working-area height: 900 + 20 + 160 + 60 = 1140 is more than 1040, so the
                // calendar opens above.
                if (_allignedToRight)
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Right - frmCalendar.Size.Width, txtDate.Bottom - 1 - frmCalendar.Size.Height));
                else
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Left, txtDate.Bottom - 1 - frmCalendar.Size.Height));
            }
            else
            {
                // By default it opens below, overlapping the box's bottom border by one pixel;
                // right alignment lines the calendar's right edge up with the box's right edge.
                if (_allignedToRight)
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Right - frmCalendar.Size.Width, txtDate.Bottom - 1));
                else
                    frmCalendar.Location = PointToScreen(new Point(txtDate.Left, txtDate.Bottom - 1));
            }

            frmCalendar.MaximizeBox = false;
            frmCalendar.MinimizeBox = false;
            frmCalendar.Name = "frmCalendar";
            frmCalendar.ShowInTaskbar = false;
            // Manual start position makes the form honour the Location computed above.
            frmCalendar.StartPosition = FormStartPosition.Manual;
            frmCalendar.Leave += new System.EventHandler(this.frmCalendar_Leave);
            frmCalendar.Deactivate += new EventHandler(this.frmCalendar_Leave);
            // Shown modeless, so the host form keeps running while the calendar is open.
            frmCalendar.Show();
        }

        /// <summary>
        /// Set's the text of the date picker.
        /// </summary>
        private void SetDateText(System.DateTime date)
        {
            // An out-of-range date keeps its month and day but takes the current year: a date in
            // 2100 on the 15th of March becomes the 15th of March this year. _currentDate is
            // overwritten even when the caller passed a different date, such as DateTime.Now.
            if (date > MAX_DATE)
            {
                TxMessageDialog.Show("Date cannot exceeed " + MAX_DATE.ToShortDateString(), "Invalid Date");
                _currentDate = new DateTime(DateTime.Today.Year, date.Month, date.Day);
                date = _currentDate;
                txtDate.Focus();
            }

            if (date < MIN_DATE)
            {
                TxMessageDialog.Show("Date cannot precede " + MIN_DATE.ToShortDateString(), "Invalid Date");
                _currentDate = new DateTime(DateTime.Today.Year, date.Month, date.Day);
                date = _currentDate;
                txtDate.Focus();
            }

            if (_dateFormat == DateFormats.LongDateString)
            {
                // A long date that spells out "Monday" is shown as "Mon."; the parsing code
                // removes these prefixes again.
                txtDate.Text = date.ToLongDateString().Replace("Monday", "Mon.").Replace("Tuesday", "Tue.").Replace("Wednesday", "Wed.").Replace("Thursday", "Thu.").Replace("Friday", "Fri.").Replace("Saturday", "Sat.").Replace("Sunday", "Sun.");
            }
            else if (_dateFormat == DateFormats.ShortDateString)
            {
                txtDate.Text = date.ToShortDateString();
            }
        }

        /// <summary>
        /// Returning to the text box closes any calendar window that is still open.
        /// </summary>
        private void txtDate_Enter(object sender, System.EventArgs e)
        {
            closeCal();
        }

        private void closeCal()
        {
            // Dispose leaves the field set, so ShowCalendar relies on IsDisposed rather than null
            // to know a new window is needed.
            if (frmCalendar != null)
            {
                frmCalendar.Dispose();
                frmCalendar.Close();
            }
        }
    }
}
