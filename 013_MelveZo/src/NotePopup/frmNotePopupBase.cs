/*
 * Builds a popup that lists a customer's flagged notes and, when a site is given, that site's
 * flagged notes, all read from the company database. The constructor fills the form through
 * AddPopupNotes and, only when that returns true, adds one OK button and shows the form modally,
 * so constructing it blocks until the user closes it. AddPopupNotes stacks header labels and one
 * read-only text box per note inside pnlNote at a running vertical offset. AddLabel and
 * AddNoteItem each report their height back through a ref parameter and grow the panel and the
 * form by that amount until the panel passes 450 pixels, after which the panel scrolls.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace MelveZo.NotePopup
{
    public partial class frmNotePopupBase : Form
    {
        private const int MAXFORMHEIGHT = 600;

        /// <summary>
        /// Cust and Site are the customer and site numbers used in every query. A Site of 0 means
        /// no site, so only customer notes are read.
        /// </summary>
        public frmNotePopupBase(int Cust, int Site)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // When AddPopupNotes returns false it has already disposed the form, so nothing else
            // is done with it.
            if (AddPopupNotes(Cust, Site))
            {
                SetNoButtons();
                this.ShowDialog();
            }
        }

        /// <summary>
        /// Lays out standard button sets in pnlButtons. Each button is 52 pixels wide and
        /// neighbours start 64 apart, so one button sits at x 76, two at 44 and 108, and three at
        /// 12, 76 and 140. Any other value falls back to a single OK.
        /// </summary>
        private void SetButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    AddOKButton(new Point(76, 0));
                    break;
                case MessageBoxButtons.YesNo:
                    AddYesButton(new Point(44, 0));
                    AddNoButton(new Point(108, 0));
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddYesButton(new Point(12, 0));
                    AddNoButton(new Point(76, 0));
                    AddCancelButton(new Point(140, 0));
                    break;
                case MessageBoxButtons.OKCancel:
                    AddOKButton(new Point(44, 0));
                    AddCancelButton(new Point(108, 0));
                    break;
                default:
                    AddOKButton(new Point(76, 0));
                    break;
            }
        }
        private void SetNoButtons()
        {
            // A single OK button placed at x 130 inside the 305-pixel-wide button panel.
            AddOKButton(new Point(130, 0));
        }
        // Adds an OK button to the dialog box
        private void AddOKButton(Point location)
        {
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button();
            btnOK.BackColor = System.Drawing.SystemColors.Control;
            // Because DialogResult is set, a click closes the modal form with OK without needing a
            // click handler.
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnOK.Location = location;
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(52, 23);
            btnOK.TabIndex = 10;
            btnOK.Text = "&OK";
            this.pnlButtons.Controls.Add(btnOK);
        }
        // Adds a Yes button to the dialog box
        private void AddYesButton(Point location)
        {
            System.Windows.Forms.Button btnYes = new System.Windows.Forms.Button();
            btnYes.BackColor = System.Drawing.SystemColors.Control;
            btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            btnYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnYes.Location = location;
            btnYes.Name = "btnYes";
            btnYes.Size = new System.Drawing.Size(52, 23);
            btnYes.TabIndex = 20;
            btnYes.Text = "&Yes";
            this.pnlButtons.Controls.Add(btnYes);
        }
        // Adds a Cancel button to the dialog box
        private void AddCancelButton(Point location)
        {
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button();
            btnCancel.BackColor = System.Drawing.SystemColors.Control;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Location = location;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(52, 23);
            btnCancel.TabIndex = 40;
            btnCancel.Text = "&Cancel";
            this.pnlButtons.Controls.Add(btnCancel);
        }
        // Adds a No button to the dialog box
        private void AddNoButton(Point location)
        {
            System.Windows.Forms.Button btnNo = new System.Windows.Forms.Button();
            btnNo.BackColor = System.Drawing.SystemColors.Control;
            btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            btnNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnNo.Location = location;
            btnNo.Name = "btnNo";
            btnNo.Size = new System.Drawing.Size(52, 23);
            btnNo.TabIndex = 30;
            btnNo.Text = "&No";
            this.pnlButtons.Controls.Add(btnNo);
        }

        private int resizeTextbox(TextBox textBox)
        {
            // GetLineFromCharIndex at the end of the text gives the zero-based index of the last
            // displayed line, and adding 2 counts that line plus one spare. With three wrapped
            // lines the index is 2, so four lines are allowed, and at a font height of 13 that
            // gives 52 pixels.
            int NumberOfReturns = textBox.GetLineFromCharIndex(textBox.TextLength) + 2;
            return textBox.Font.Height * NumberOfReturns;
        }

        private bool AddPopupNotes(int Cust, int Site)
        {
            // The customer header stays hidden unless at least one customer note is found below.
            lblCustomer.Visible = false;

            Database dbPopUp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            DataView dvPUCustNotes = new DataView();
            DataView dvPUSiteNotes = new DataView();

            // ISNULL turns a NULL name into an empty string before it reaches ToString.
            string CustomerName = dbPopUp.ExcuteScalar("SELECT ISNULL(CM03_NAME,'') FROM CM03 WHERE CM03_CUST=" + Cust.ToString()).ToString();
            string SiteName = "";

            this.Text = "Popup Message";
            // Reads only notes flagged as popup that have non-empty data, oldest first, so they
            // appear in date order.
            dvPUCustNotes = dbPopUp.GetDataView("Select CN03_DATA as Note,CN03_DATE as NoteDate,CN03_USER as NoteUser from CN03 where CN03_CUST=" + Cust + " and CN03_Popup=1 and  DATALENGTH(CN03_DATA)>0 order by CN03_DATE ASC ", "Popup");

            if (Site != 0)
            {
                dvPUSiteNotes = dbPopUp.GetDataView("Select CN04_DATA as Note,CN04_DATE as NoteDate,CN04_USER as NoteUser from CN04 where CN04_CUST=" + Cust.ToString() + " and CN04_SITE=" + Site.ToString() + " and  CN04_Popup=1 and  DATALENGTH(CN04_DATA)>0 order by CN04_DATE ASC ", "Popup");
                // Both null and DBNull are checked, so a missing site row leaves SiteName empty.
                object objSiteName = dbPopUp.ExcuteScalar("SELECT ISNULL(CM04_NAME,'') FROM CM04 WHERE CM04_CUST=" + Cust.ToString() + " and CM04_SITE=" + Site.ToString() + "");
                if (objSiteName != null && objSiteName != DBNull.Value)
                    SiteName = objSiteName.ToString();

            }



            // With no site notes and RepeatingCustomer set, the popup is discarded and the
            // constructor never shows it. When Site is 0 the view stays empty, so this case
            // applies. In every other case the method returns true, even when no notes were found.
            if (dvPUSiteNotes.Count <= 0 && TxNotePopup.RepeatingCustomer)
            {
                this.Dispose();
                return false;
            }

            // addLocation is the running y offset inside pnlNote. Each item is placed there, and
            // the offset then moves on by that item's height plus a 5-pixel gap. For example, a
            // 14-pixel header puts the first note at 19, and a 52-pixel note puts the next one at
            // 76.
            int addLocation = 0;
            int addSize = 0;

            if (dvPUCustNotes.Count > 0)
            {
                bool displayHeader = true;
                foreach (DataRowView drv in dvPUCustNotes)
                {
                    addSize = 0;
                    // The header is built only once, before the first customer note. The customer
                    // label moves to the top and shows the number padded to six digits, and
                    // pnlNote is pushed down just below it.
                    if (displayHeader)
                    {
                        this.lblCustomer.Visible = true;
                        this.lblCustomer.Top = 0;
                        this.lblCustomer.Text = "Customer: " + Cust.ToString("000000") + " - " + CustomerName;
                        this.lblCustomer.Margin = Padding.Empty;
                        this.pnlNote.Location = new Point(0, this.lblCustomer.Height + 2);
                        AddLabel("Customer Note(s): ", new Point(0, addLocation), ref addSize);
                        addLocation += addSize + 5;
                        displayHeader = false;

                        addSize = 0;
                    }
                    AddNoteItem(drv, new Point(0, addLocation), ref addSize);
                    addLocation += addSize + 5;
                }
            }

            if (Site != 0)
            {
                if (dvPUSiteNotes.Count > 0)
                {
                    // The customer number is padded to six digits and the site number to four, so
                    // customer 42, site 7 shows as 000042-0007.
                    AddLabel("Site Note(s): " + Cust.ToString("000000") + "-" + Site.ToString("0000") + " - " + SiteName, new Point(0, addLocation), ref addSize);
                    addLocation += addSize + 5;

                    foreach (DataRowView drv in dvPUSiteNotes)
                    {
                        addSize = 0;
                        AddNoteItem(drv, new Point(0, addLocation), ref addSize);
                        addLocation += addSize + 5;
                    }
                }
            }

            return true;

        }

        private void AddNoteItem(DataRowView drv, Point location, ref int tbheight)
        {
            // The panel and the note share a width of the form width minus half a scrollbar width.
            this.pnlNote.Width = this.Width - SystemInformation.VerticalScrollBarWidth / 2;
            TextBox tb = new TextBox();
            tb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tb.BorderStyle = BorderStyle.FixedSingle;
            tb.Location = location;
            tb.Multiline = true;
            tb.WordWrap = true;
            tb.Font = new Font("Tahoma", 8.25f);
            tb.Name = "txt_" + drv["Note"].ToString();
            tb.TabIndex = 1;
            tb.TabStop = false;
            tb.Text = drv["NoteDate"].ToString() + " - " + drv["NoteUser"].ToString() + Environment.NewLine + drv["Note"].ToString();
            tb.ReadOnly = true;
            tb.Margin = new Padding(0, 0, 0, 0);
            tb.Width = this.Width - SystemInformation.VerticalScrollBarWidth / 2;
            // The height comes from the text box's own line count and is passed back through
            // tbheight before the size cap below.
            tb.Height = resizeTextbox(tb);

            tbheight = tb.Height;
            this.pnlNote.Controls.Add(tb);

            this.pnlNote.AutoScroll = true;

            // The cap is checked before growing, so the panel can pass 450 by one item. After that
            // it is held at 450, the form is held at 550, and further items only extend the
            // scrollable area.
            if (pnlNote.Height > 450)
            {
                pnlNote.Height = 450;
                Height = 550;
                this.pnlNote.AutoScroll = true;
                return;
            }

            this.pnlNote.Height += tb.Height;
            this.Height += tb.Height;
        }

        private void AddLabel(string strLabel, Point location , ref int tbheight)
        {
            this.pnlNote.Width = this.Width - SystemInformation.VerticalScrollBarWidth / 2;
            Label lb = new Label();
            lb.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lb.BackColor = Color.FromArgb(103, 144, 117);
            lb.BorderStyle = BorderStyle.None;
            lb.Font = new Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lb.ForeColor = System.Drawing.Color.White;
            lb.Location = location;
            lb.Name = "label_" + strLabel;
            lb.Text = strLabel;
            lb.Size = new Size(58, 21);
            lb.TextAlign = ContentAlignment.MiddleLeft;
            lb.Width = this.Width - SystemInformation.VerticalScrollBarWidth / 2;
                
            System.Drawing.Graphics g = lb.CreateGraphics();
            // The text is measured wrapped at the form width minus 50, so a long header such as a
            // long site name gets a taller label.
            System.Drawing.SizeF size = g.MeasureString(lb.Text, lb.Font, this.Width - 50);

            lb.Height = Convert.ToInt32(size.Height);

            tbheight = lb.Height;
            this.pnlNote.Controls.Add(lb);

            this.pnlNote.AutoScroll = true;


            // Uses the same 450-pixel panel cap and 550-pixel form height as AddNoteItem.
            if (pnlNote.Height > 450)
            {
                pnlNote.Height = 450;
                Height = 550;
                return;
            }

            this.pnlNote.Height += lb.Height;
            this.Height += lb.Height;

        }

    }
}
