using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelveZo.StatusDialog
{
	/// <summary>
	/// Dialog that shows the rows of a data view in a grid.
	/// </summary>
	public class dlgViewDataView : System.Windows.Forms.Form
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

        private System.Data.DataView _dvView;
		/// <summary>
		/// Cancel button
		/// </summary>
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Set only by the cancel button and never reset.
		/// </summary>
		private bool _bCanceled = false;

        private System.Windows.Forms.DataGrid dgView;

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
		#endregion

		#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dvView">Data view to show in the grid</param>
        public dlgViewDataView(DataView dvView)
		{
			InitializeComponent();
			// The view is only bound at Load, so the grid stays empty until the form is shown.
			_dvView = dvView; 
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgView = new System.Windows.Forms.DataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(240, 392);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgView
            // 
            this.dgView.DataMember = "";
            this.dgView.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgView.Location = new System.Drawing.Point(8, 8);
            this.dgView.Name = "dgView";
            this.dgView.Size = new System.Drawing.Size(560, 376);
            this.dgView.TabIndex = 18;
            // 
            // dlgViewDataView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(578, 424);
            this.ControlBox = false;
            this.Controls.Add(this.dgView);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgViewDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please Wait";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.dlgStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers

        /// <summary>
        /// Event handle for form load
        /// It binds the data view passed through parameter to the grid.
        /// </summary>
        /// <param name="sender">Object that raised event</param>
        /// <param name="e">Event Arguments</param>
        private void dlgStatus_Load(object sender, System.EventArgs e)
		{
            // Binding to the DataView makes the grid follow its sort, its filter and any row
            // changes in the underlying table.
            dgView.DataSource = _dvView;
			this.Refresh();
        }

		/// <summary>
		/// The button's DialogResult is Cancel, so in a modal dialog this click also closes it, and
		/// Canceled then stays true.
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
