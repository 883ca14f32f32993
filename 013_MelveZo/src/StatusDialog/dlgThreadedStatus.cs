using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelveZo.StatusDialog
{
	/// <summary>
	/// Busy dialog with a message, an optional progress bar and a cancel button.
	/// </summary>
	public class dlgThreadedStatus : System.Windows.Forms.Form
	{
		#region Delegates
		/// <summary>
		/// Delegate that defines a method signature for an event handler.
		/// </summary>
		/// <param name="sender">Sender of event</param>
        public delegate void OnCancelHandler(object sender);
		#endregion

		#region Events

		/// <summary>
		/// Event raised when the user clicks the cancel button.
		/// </summary>
        public event OnCancelHandler OnCancel;
		#endregion

		#region Class Variables

		/// <summary>
		/// Label BusyText
		/// </summary>
		private System.Windows.Forms.Label lblBusyText;

        /// <summary>
        /// Progress Bar
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
		
		/// <summary>
		/// String text to show on label
		/// </summary>
		private String _strText;

        /// <summary>
        /// Min value of Progress bar
        /// </summary>
        private int _nMin;

        /// <summary>
        /// Max value of Progress bar
        /// </summary>
        private int _nMax;

		/// <summary>
		/// Cancel button
		/// </summary>
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Set only by the cancel button and never reset, so use one dialog per operation.
		/// </summary>
		private bool _bCanceled = false;
		
		/// <summary>
		/// Text to set in busy label.
		/// </summary>
        public String MessageText
		{
			get
			{
				return (_strText); 
			}
			set
			{
				_strText = value; 
				lblBusyText.Text = _strText;
			}
		}

		/// <summary>
		/// Check is operation is cancelled or not.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return (_bCanceled);
			}
		}

        /// <summary>
        /// Checked against the bar's current range; before Load only Maximum is set, so Minimum is
        /// still 0. Like the other control members, call it on the thread that created the form,
        /// using Invoke from a worker.
        /// </summary>
        public int Progress
        {
            set
            {
                progressBar1.Value = value;
            }
        }
		#endregion

		#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strText">Text to show in Busy Label</param>
        public dlgThreadedStatus(String strText)
		{
			InitializeComponent();
			// The label shows "Busy" until Load copies this text; MessageText updates it at once.
			_strText = strText; 
        }

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="strText">Text to show in Busy Label</param>
		/// <param name="nMin">Min value of progress bar</param>
		/// <param name="nMax">Max value of progress bar</param>
        public dlgThreadedStatus(String strText, int nMin, int nMax)
        {
            InitializeComponent();
            _strText = strText;
            _nMin = nMin;
            _nMax = nMax;
            if (_nMax > 0)
            {
                this.progressBar1.Maximum = _nMax;
            }
        }

		/// <summary>
        /// Constructor
        /// </summary>
        /// <param name="strText">Text to show in Busy Label</param>
        /// <param name="nMin">Min value of progress bar</param>
        /// <param name="nMax">Max value of progress bar</param>
		/// <param name="bShow">True - display the cancel button, False - hide it</param>
        public dlgThreadedStatus(String strText, int nMin, int nMax, bool bShow)
		{
			InitializeComponent();
			_strText = strText; 
			_nMin = nMin;
			_nMax = nMax;
			if (_nMax > 0)
			{
				this.progressBar1.Maximum = _nMax;
			}
			// The other constructors leave the cancel button visible.
			this.btnCancel.Visible = bShow;
		}
		#endregion

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblBusyText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblBusyText
            // 
            this.lblBusyText.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBusyText.ForeColor = System.Drawing.Color.Black;
            this.lblBusyText.Location = new System.Drawing.Point(4, 4);
            this.lblBusyText.Name = "lblBusyText";
            this.lblBusyText.Size = new System.Drawing.Size(300, 44);
            this.lblBusyText.TabIndex = 1;
            this.lblBusyText.Text = "Busy";
            this.lblBusyText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(48, 48);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(208, 23);
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(104, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dlgThreadedStatus
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(304, 110);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblBusyText);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgThreadedStatus";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please Wait";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.dlgStatus_Load);
            this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers

        /// <summary>
        /// Event handle for form load
        /// It assigns the text passed through parameter to label text.
        /// </summary>
        /// <param name="sender">Object that raised event</param>
        /// <param name="e">Event Arguments</param>
        private void dlgStatus_Load(object sender, System.EventArgs e)
		{
			lblBusyText.Text = _strText;
			if (_nMax > 0)
			{
				this.progressBar1.Visible = true;
				this.progressBar1.Minimum = _nMin;
				this.progressBar1.Maximum = _nMax;
				// Math.Max keeps progress set before Load instead of resetting it to _nMin.
				this.progressBar1.Value = Math.Max(this.progressBar1.Value, _nMin);
				this.progressBar1.BringToFront();
			}

			// Repaints at once so the text and bar show even if the UI thread then stays busy.
			this.Refresh();
        }

		/// <summary>
		/// Runs on the UI thread. The button's DialogResult is Cancel, so in a modal dialog the
		/// click also closes it. The flag is set before raising OnCancel so handlers already see
		/// Canceled as true.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			_bCanceled = true;
			if (OnCancel != null)
				OnCancel(this);
		}

		#endregion

	}
}
