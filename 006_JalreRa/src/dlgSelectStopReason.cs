/*
 * Shows a dialog for picking one active stop reason from the CD03 data view and, for a reason
 * whose CD03_LOST flag is true, a competitor. Load binds the list and then runs the selection
 * handler once, so the competitor label, combo and fields match the starting row. The handler then
 * keeps them in step on each change. After closing, the caller reads Saved, which only OK sets,
 * plus the reason and competitor properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Transactions;

using MelveZo;
using TxInterface;
using ComboBox = TxInterface.ComboBox;

namespace JalreRa
{
	namespace SelectStopReason
	{
		public class dlgSelectStopReason : MDIChildFormBase.TxUIBaseForm
		{
			private	ListBox listStopReasons;
			private System.Windows.Forms.Label label1;
			private System.Windows.Forms.Button btnOK;
			/// <summary> 
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.IContainer components = null;
			private System.Windows.Forms.Button btnCancel;
			private System.Windows.Forms.Label lblCompetitor;
			private bool _saved;

			public bool Saved
			{
				get{ return _saved; }
			}
			public string SelectedReason
			{
				get{ return (string)listStopReasons.SelectedValue;}
			}
			public string SelectedReasonDescription
			{
                // Returns an empty string when nothing is selected or the item has no CD03_DESC,
                // because any exception is swallowed.
                get { try{ return ((DataRowView)listStopReasons.SelectedItem)["CD03_DESC"].ToString();} catch {return "";}}
			}

			private string _competitorCode;
			public string SelectedCompetitor
			{
				get{ return _competitorCode;}
			}
			private string _competitorDesc;
			public string CompetitorName
			{
				get{ return _competitorDesc;}
			}
			private TxInterface.ComboBox cmbCompetitor;
			private string _reason="";
			private bool _preselected = false;

			public dlgSelectStopReason()
			{
				InitializeComponent();
				components = null;
				_saved = false;
			}

			/// <summary>
			/// Load selects this reason and disables the list, so the user can only choose a
			/// competitor, OK or Cancel.
			/// </summary>
			public dlgSelectStopReason(string selectedReason)
			{
				InitializeComponent();
				components = null;
				_saved = false;
				_preselected = true;
				_reason = selectedReason;
			}

			/// <summary> 
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}

			#region Windows Form Designer generated code
			/// <summary> 
			/// Required method for Designer support - do not modify 
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
                this.listStopReasons = new System.Windows.Forms.ListBox();
                this.btnOK = new System.Windows.Forms.Button();
                this.label1 = new System.Windows.Forms.Label();
                this.btnCancel = new System.Windows.Forms.Button();
                this.lblCompetitor = new System.Windows.Forms.Label();
                this.cmbCompetitor = new TxInterface.ComboBox();
                this.SuspendLayout();
                // 
                // listStopReasons
                // 
                this.listStopReasons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.listStopReasons.Location = new System.Drawing.Point(8, 44);
                this.listStopReasons.Name = "listStopReasons";
                this.listStopReasons.Size = new System.Drawing.Size(200, 184);
                this.listStopReasons.TabIndex = 1;
                this.listStopReasons.DoubleClick += new System.EventHandler(this.listStopReasons_DoubleClick);
                // 
                // btnOK
                // 
                this.btnOK.BackColor = System.Drawing.SystemColors.Control;
                this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnOK.Location = new System.Drawing.Point(44, 288);
                this.btnOK.Name = "btnOK";
                this.btnOK.Size = new System.Drawing.Size(60, 23);
                this.btnOK.TabIndex = 2;
                this.btnOK.Text = "OK";
                this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(8, 8);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(200, 32);
                this.label1.TabIndex = 0;
                this.label1.Text = "You must choose the \'Stop Reason\' that will be set at the service level.";
                // 
                // btnCancel
                // 
                this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
                this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.btnCancel.Location = new System.Drawing.Point(116, 288);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(60, 23);
                this.btnCancel.TabIndex = 3;
                this.btnCancel.Text = "Cancel";
                this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                // 
                // lblCompetitor
                // 
                this.lblCompetitor.ForeColor = System.Drawing.Color.SeaGreen;
                this.lblCompetitor.Location = new System.Drawing.Point(8, 236);
                this.lblCompetitor.Name = "lblCompetitor";
                this.lblCompetitor.Size = new System.Drawing.Size(200, 19);
                this.lblCompetitor.TabIndex = 4;
                this.lblCompetitor.Text = "You must choose a \'Competitor\'";
                // 
                // cmbCompetitor
                // 
                this.cmbCompetitor.AllowDropListBoundChange = false;
                this.cmbCompetitor.AutoDropDownWidthSizing = true;
                this.cmbCompetitor.ComboBoxArrow = System.Drawing.Color.Black;
                this.cmbCompetitor.ComboBoxBackground = System.Drawing.Color.White;
                this.cmbCompetitor.ComboBoxBorder = System.Drawing.Color.Black;
                this.cmbCompetitor.ComboBoxButton = System.Drawing.Color.LightGray;
                this.cmbCompetitor.ComboBoxItemBorder = System.Drawing.Color.FromArgb(0,64,0);
                this.cmbCompetitor.ComboBoxSelection = System.Drawing.Color.FromArgb(245, 247, 179);
                this.cmbCompetitor.ComboBoxTextColor = System.Drawing.SystemColors.MenuText;
                this.cmbCompetitor.ComboItemFormatHandler = null;
                this.cmbCompetitor.DisabledComboBoxArrow = System.Drawing.Color.Black;
                this.cmbCompetitor.DisabledComboBoxBackground = System.Drawing.SystemColors.Control;
                this.cmbCompetitor.DisabledComboBoxBorder = System.Drawing.Color.Black;
                this.cmbCompetitor.DisabledComboBoxButton = System.Drawing.Color.LightGray;
                this.cmbCompetitor.DisabledComboBoxTextColor = System.Drawing.SystemColors.Control;
                this.cmbCompetitor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
                this.cmbCompetitor.DropDownWithSpace = true;
                this.cmbCompetitor.EmptyDisplayMember = null;
                this.cmbCompetitor.EmptyValue = false;
                this.cmbCompetitor.EmptyValueMember = null;
                this.cmbCompetitor.HighlightComboBoxArrow = System.Drawing.Color.Black;
                this.cmbCompetitor.HighlightComboBoxBackground = System.Drawing.Color.White;
                this.cmbCompetitor.HighlightComboBoxBorder = System.Drawing.Color.FromArgb(0,64,0);
                this.cmbCompetitor.HighlightComboBoxButton = System.Drawing.Color.FromArgb(162,198,172);
                this.cmbCompetitor.InactiveField = null;
                this.cmbCompetitor.Location = new System.Drawing.Point(8, 256);
                this.cmbCompetitor.Name = "cmbCompetitor";
                this.cmbCompetitor.Size = new System.Drawing.Size(200, 22);
                this.cmbCompetitor.TabIndex = 0;
                this.cmbCompetitor.Visible = false;
                this.cmbCompetitor.SelectedIndexChanged += new System.EventHandler(this.cmbCompetitor_SelectedIndexChanged);
                // 
                // dlgSelectStopReason
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
                this.BackColor = System.Drawing.Color.FromArgb(235, 235, 230);
                this.ClientSize = new System.Drawing.Size(218, 320);
                this.ControlBox = false;
                this.Controls.Add(this.cmbCompetitor);
                this.Controls.Add(this.lblCompetitor);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.btnOK);
                this.Controls.Add(this.listStopReasons);
                this.DisplayAsDialog = true;
                this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "dlgSelectStopReason";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "Choose Stop Reason";
                this.Load += new System.EventHandler(this.dlgSelectStopReason_Load);
                this.ResumeLayout(false);

			}
			#endregion

			private void dlgSelectStopReason_Load(object sender, System.EventArgs e)
			{
				// Only rows with CD03_ACTIVE = 1 are listed. SelectedReason returns their
				// CD03_CODE and the list shows CD03_DESC.
				listStopReasons.DataSource = TxGlobalDataView.GetDataView("CD03", "CD03_ACTIVE = 1", "");
				listStopReasons.ValueMember = "CD03_CODE";
				listStopReasons.DisplayMember = "CD03_DESC";
				// Attached only after binding, so setting DataSource and the members above does
				// not run the handler.
				listStopReasons.SelectedIndexChanged += new System.EventHandler(this.listStopReasons_SelectedIndexChanged);

				cmbCompetitor.SetAsCompetitorCombo(true,false);

				if(_preselected)
				{
					listStopReasons.SelectedValue = _reason;	
					listStopReasons.Enabled = false;
				}
				else
				{
					listStopReasons.SelectedIndex = 0;
				}

				DataView dv = (DataView)listStopReasons.DataSource;

				// SelectedIndex stays -1 when the preselected code is not among the active rows,
				// and the check keeps the row lookup from indexing the view with -1.
				if(listStopReasons.SelectedIndex >= 0 && !(bool)dv[listStopReasons.SelectedIndex]["CD03_LOST"])
					_competitorCode = _competitorDesc = "";

				// Runs the handler once by hand, so visibility and competitor fields fit the
				// starting selection.
				listStopReasons_SelectedIndexChanged(listStopReasons, new EventArgs());
			}

			private void listStopReasons_DoubleClick(object sender, System.EventArgs e)
			{
			}

			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				this.Close();
                // A modal dialog is left undisposed so the caller can still read Saved and the
                // selection properties.
                if (!Modal)
                    this.Dispose(true);
			}

			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// Set before Close so the caller sees true once the dialog returns.
				_saved = true;
				this.Close();
                if (!Modal)
                    this.Dispose(true);
			}
			private void cmbCompetitor_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				_competitorCode = cmbCompetitor.SelectedValue.ToString();
				_competitorDesc = cmbCompetitor.Text;
			}

			private void listStopReasons_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				if(listStopReasons.SelectedIndex < 0)
				{
					lblCompetitor.Visible = cmbCompetitor.Visible = false;
					_competitorCode = _competitorDesc = "";
					return;
				}

				DataView dv = (DataView)listStopReasons.DataSource;
				// The CD03_LOST column of the selected row decides whether a competitor is asked
				// for.
				bool lost = (bool)dv[listStopReasons.SelectedIndex]["CD03_LOST"];
				if(lost)
				{
					// A lost reason with a competitor value shows the combo and copies its value
					// and text. For example, SelectedValue "X" gives SelectedCompetitor "X". With
					// no value, the combo stays hidden and both fields are empty.
					if(cmbCompetitor.SelectedValue != null)
					{
						lblCompetitor.Visible = cmbCompetitor.Visible = true;
						_competitorCode = cmbCompetitor.SelectedValue.ToString();
						_competitorDesc = cmbCompetitor.Text;
					}
					else
					{
						lblCompetitor.Visible = cmbCompetitor.Visible = false;
						_competitorCode = _competitorDesc = "";
					}
					return;
				}
				else
				{
					lblCompetitor.Visible = cmbCompetitor.Visible = false;
					_competitorCode = _competitorDesc = "";
				}
			}
		}
	}
}
