/*
 * A filter panel for a report that takes a customer number range and a date range, and checks
 * them. The two customer boxes' Leave handlers compare the typed numbers with the last values they
 * cached, and warn when From is greater than To. When both numbers are the same, the handlers show
 * that customer's name. The "?" buttons fill a box from the shared search dialog. VerifyEntry
 * re-checks everything and refreshes the cached numbers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MelveZo;
using TxInterface;
using JalreRa.SearchDialog;
using MelveZo.MessageDialogs;

namespace JalreRa.ReportCenter.OriginsByCustomer
{
	public class ucOriginsByCustomer : JalreRa.ReportCenter.Common.ucBase
	{
		#region Windows Generated Member Data Members

		/// <summary>
		/// Guards against re-entry: each Leave handler calls Focus(), which can raise the other
		/// box's Leave while the first is still running, and the nested call returns at once.
		/// </summary>
		private bool _bEventFiring;

		/// <summary>
		/// Last customer numbers accepted; the Leave handlers re-validate only when the typed
		/// number differs from these.
		/// </summary>
		int _nFromCust = 0;
		int _nToCust = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label label1;

		public System.Windows.Forms.DateTimePicker dtEndDate;
		public System.Windows.Forms.DateTimePicker dtStartDate;
		private System.Windows.Forms.GroupBox gbDates;
		private System.Windows.Forms.Button btnSearchTo;
		private System.Windows.Forms.Button btnSearchFrom;
		public TxMaskedTextBox txtCustomerTo;
		public TxMaskedTextBox txtCustomerFrom;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblCustomerTo;
		#endregion

		#region Properties
		public int CustNumbFrom
		{
			get
			{
				// int.Parse throws on empty or non-numeric text, so callers must not read this
				// while the box is blank.
				return( int.Parse( this.txtCustomerFrom.Text.Trim() ) );
			}
		}

		public int CustNumbTo
		{
			get
			{
				return( int.Parse( this.txtCustomerTo.Text.Trim() ) );
			}
		}
		#endregion

		/// <summary>create the control</summary>
		/// <param name="parent">parent panel</param>
		public ucOriginsByCustomer( Panel parent )
		{
			InitializeComponent();
			// The designer code never adds anything to components, so setting it to null leaves
			// Dispose with nothing extra to release.
			this.components = null;
			this.Parent = parent;
			// Sizes the control to fill the whole parent panel.
			this.SetBounds( 0, 0, parent.Size.Width, parent.Size.Height );
		}

		#region Windows Generated - Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Generated - Component Designer code

		private void InitializeComponent()
		{
			this.lblDate = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dtEndDate = new System.Windows.Forms.DateTimePicker();
			this.dtStartDate = new System.Windows.Forms.DateTimePicker();
			this.gbDates = new System.Windows.Forms.GroupBox();
			this.btnSearchTo = new System.Windows.Forms.Button();
			this.btnSearchFrom = new System.Windows.Forms.Button();
			this.txtCustomerTo = new TxInterface.TxMaskedTextBox();
			this.txtCustomerFrom = new TxInterface.TxMaskedTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblCustomerTo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblDate
			// 
			this.lblDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDate.Location = new System.Drawing.Point(43, 103);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(56, 16);
			this.lblDate.TabIndex = 9;
			this.lblDate.Text = "From:";
			this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label1.Location = new System.Drawing.Point(67, 124);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 23);
			this.label1.TabIndex = 11;
			this.label1.Text = "To:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dtEndDate
			// 
			this.dtEndDate.Location = new System.Drawing.Point(101, 125);
			this.dtEndDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtEndDate.Name = "dtEndDate";
			this.dtEndDate.Size = new System.Drawing.Size(217, 21);
			this.dtEndDate.TabIndex = 12;
			// 
			// dtStartDate
			// 
			this.dtStartDate.Location = new System.Drawing.Point(101, 101);
			this.dtStartDate.MaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.dtStartDate.Name = "dtStartDate";
			this.dtStartDate.Size = new System.Drawing.Size(217, 21);
			this.dtStartDate.TabIndex = 10;
			// 
			// gbDates
			// 
			this.gbDates.Location = new System.Drawing.Point(24, 81);
			this.gbDates.Name = "gbDates";
			this.gbDates.Size = new System.Drawing.Size(324, 80);
			this.gbDates.TabIndex = 8;
			this.gbDates.TabStop = false;
			this.gbDates.Text = "Ticket Date Range";
			// 
			// btnSearchTo
			// 
			this.btnSearchTo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearchTo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearchTo.Location = new System.Drawing.Point(170, 45);
			this.btnSearchTo.Name = "btnSearchTo";
			this.btnSearchTo.Size = new System.Drawing.Size(16, 21);
			this.btnSearchTo.TabIndex = 6;
			this.btnSearchTo.Text = "?";
			this.btnSearchTo.UseVisualStyleBackColor = false;
			this.btnSearchTo.Click += new System.EventHandler(this.btnSearchTo_Click);
			// 
			// btnSearchFrom
			// 
			this.btnSearchFrom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.btnSearchFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearchFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearchFrom.Location = new System.Drawing.Point(170, 21);
			this.btnSearchFrom.Name = "btnSearchFrom";
			this.btnSearchFrom.Size = new System.Drawing.Size(16, 21);
			this.btnSearchFrom.TabIndex = 2;
			this.btnSearchFrom.Text = "?";
			this.btnSearchFrom.UseVisualStyleBackColor = false;
			this.btnSearchFrom.Click += new System.EventHandler(this.btnSearchFrom_Click);
			// 
			// txtCustomerTo
			// 
			this.txtCustomerTo.AllowNegetives = false;
			this.txtCustomerTo.AllowNullValue = false;
			this.txtCustomerTo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomerTo.DefaultMeridiem = "AM";
			this.txtCustomerTo.Location = new System.Drawing.Point(102, 45);
			this.txtCustomerTo.Masked = TxInterface.Mask.Customer;
			this.txtCustomerTo.MaxDecimalPlaces = 0;
			this.txtCustomerTo.MaxIntegerPlaces = 6;
			this.txtCustomerTo.Name = "txtCustomerTo";
			this.txtCustomerTo.Size = new System.Drawing.Size(64, 21);
			this.txtCustomerTo.TabIndex = 5;
			this.txtCustomerTo.UnMaskedText = null;
			this.txtCustomerTo.UseErrorNotification = true;
			this.txtCustomerTo.Leave += new System.EventHandler(this.txtCustomerTo_Leave);

			// 
			// txtCustomerFrom
			// 
			this.txtCustomerFrom.AllowNegetives = false;
			this.txtCustomerFrom.AllowNullValue = false;
			this.txtCustomerFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCustomerFrom.DefaultMeridiem = "AM";
			this.txtCustomerFrom.Location = new System.Drawing.Point(102, 21);
			this.txtCustomerFrom.Masked = TxInterface.Mask.Customer;
			this.txtCustomerFrom.MaxDecimalPlaces = 0;
			this.txtCustomerFrom.MaxIntegerPlaces = 6;
			this.txtCustomerFrom.Name = "txtCustomerFrom";
			this.txtCustomerFrom.Size = new System.Drawing.Size(64, 21);
			this.txtCustomerFrom.TabIndex = 1;
			this.txtCustomerFrom.UnMaskedText = null;
			this.txtCustomerFrom.UseErrorNotification = true;

			this.txtCustomerFrom.Leave += new System.EventHandler(this.txtCustomerFrom_Leave);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 45);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 23);
			this.label5.TabIndex = 4;
			this.label5.Text = "Customer To:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "Customer From:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblCustomerTo
			// 
			this.lblCustomerTo.Location = new System.Drawing.Point(192, 45);
			this.lblCustomerTo.Name = "lblCustomerTo";
			this.lblCustomerTo.Size = new System.Drawing.Size(230, 23);
			this.lblCustomerTo.TabIndex = 7;
			this.lblCustomerTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucOriginsByCustomer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCustomerTo);
			this.Controls.Add(this.btnSearchTo);
			this.Controls.Add(this.btnSearchFrom);
			this.Controls.Add(this.txtCustomerTo);
			this.Controls.Add(this.txtCustomerFrom);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtEndDate);
			this.Controls.Add(this.dtStartDate);
			this.Controls.Add(this.gbDates);
			this.Name = "ucOriginsByCustomer";
			this.Load += new System.EventHandler(this.ucOriginsByCustomer_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region public methods
		/// <summary>validate user entry</summary>
		/// <returns>true if valid</returns>
		public bool VerifyEntry()
		{
			bool bRet = true;

			// Resets both caches before parsing, so a parse exception leaves them at 0 and the
			// next Leave will re-validate.
			_nFromCust = _nToCust = 0;

			_nFromCust = int.Parse( this.txtCustomerFrom.Text.Trim() );
			_nToCust = int.Parse( this.txtCustomerTo.Text.Trim() );

			// For example, From 100 and To 50 shows the range warning, focuses To and returns
			// false; equal numbers pass.
			if( !_validateCustFromTo( _nFromCust, _nToCust ) )
			{
				this.txtCustomerTo.Focus();
				bRet = false;
			}
			else if( this.dtEndDate.Value.Date < this.dtStartDate.Value.Date )
			{
				TxMessageDialog.Show("Date To cannot precede the Date From!", "Date Warning");
				this.dtEndDate.Focus();
				bRet = false;
			}
			return(bRet);
		}
		#endregion

		#region event handlers
		private void ucOriginsByCustomer_Load(object sender, System.EventArgs e)
		{
			this.dtStartDate.Value = this.dtEndDate.Value  = DateTime.Today;
		}

		private void txtCustomerFrom_Leave(object sender, System.EventArgs e)
		{
			int nFromCust;
			int nToCust;

			if(_bEventFiring) 
			{
				return;
			}

			_bEventFiring = true;

			try
			{
				if( this.txtCustomerFrom.Text.Length > 0 )
				{

					// Nothing happens when the number is unchanged, which avoids repeating the
					// warning each time the box loses focus.
					if( _nFromCust != int.Parse( this.txtCustomerFrom.Text.Trim() ) )
					{
						nFromCust = int.Parse( this.txtCustomerFrom.Text.Trim() );
						nToCust = int.Parse( this.txtCustomerTo.Text.Trim() );

						// The result is ignored: the warning still shows, but the new From number
						// is cached anyway.
						this._validateCustFromTo( nFromCust, nToCust );

						this.Refresh();

						_nFromCust = nFromCust;

						this.txtCustomerTo.Focus();
					}
				}
			}
			catch( Exception )
			{
			}
			finally
			{
				_bEventFiring = false;
			}
		}

		private void txtCustomerTo_Leave(object sender, System.EventArgs e)
		{
			if(_bEventFiring) 
			{
				return;  
			}

			_bEventFiring = true;

			try
			{
				if( this.txtCustomerTo.Text.Length > 0 )
				{
					if( _nToCust != int.Parse( this.txtCustomerTo.Text.Trim() ) )
					{
						int nFromCust;
						int nToCust;
						TxObjects.TxCustomer CustomerTo;

						nFromCust = int.Parse( this.txtCustomerFrom.Text.Trim() );
						nToCust = int.Parse( this.txtCustomerTo.Text.Trim() );

						this._validateCustFromTo( nFromCust, nToCust );

						// A customer name is shown only for a one-customer range; otherwise the
						// label is cleared.
						if( nFromCust == nToCust )
						{
							CustomerTo = new TxObjects.TxCustomer( nToCust );

							// A Number of -1 means the lookup found no customer; _nToCust stays
							// uncached, so the next Leave looks it up again.
							if( CustomerTo.Number == -1 )
							{
								this.lblCustomerTo.Text = "Customer Not Found!";
								// The finally block still runs on this return, so the guard is
								// cleared.
								return;
							}
							else
							{
								this.Refresh();

								_nToCust = nToCust;

								this.lblCustomerTo.Text = CustomerTo.Name;
							}
						}
						else
						{
							this.lblCustomerTo.Text = "";
						}
					}
				}
			}
			catch( Exception )
			{
				if(this.txtCustomerFrom.Text.Equals(this.txtCustomerTo.Text) )
				{
					this.lblCustomerTo.Text = "Customer Not Found!";
				}
			}
			finally
			{
				_bEventFiring = false;
			}
		}

		private void btnSearchFrom_Click(object sender, System.EventArgs e)
		{
			SearchResult SearchSelection;

			frmSearchDlg.SearchString = this.txtCustomerFrom.Text.Trim();
			frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
			// Opens the search dialog through the grandparent window and reads the shared static
			// result as soon as this call returns.
			WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, WMessage.WIN_WPARAM_TYPE.SEARCH_DLG);

			SearchSelection = frmSearchDlg.SearchResult;

			// A null result means nothing was chosen, and the box keeps its text.
			if( SearchSelection != null )
			{
				this.txtCustomerFrom.Text = SearchSelection.CustomerID.ToString();
			}
		}

		private void btnSearchTo_Click(object sender, System.EventArgs e)
		{
			SearchResult SearchSelection;

			frmSearchDlg.SearchString = this.txtCustomerTo.Text.Trim();
			frmSearchDlg.ReturnType = SearchResult.ReturnTypes.Customer;
			WMessage.SendCommandMessage((int)this.Parent.Parent.Handle, WMessage.WIN_WPARAM_TYPE.SEARCH_DLG);

			SearchSelection = frmSearchDlg.SearchResult;

			if( SearchSelection != null )
			{
				this.txtCustomerTo.Text = SearchSelection.CustomerID.ToString();

				// Setting Text does not raise Leave, so the name label is updated here.
				if(this.txtCustomerFrom.Text.Equals(this.txtCustomerTo.Text) )
				{
					this.lblCustomerTo.Text = SearchSelection.Customer.Name;
				}
				else
				{
					lblCustomerTo.Text = "";
				}
			}
		}
		#endregion

		private bool _validateCustFromTo( int CustFrom, int CustTo )
		{
			// Equal numbers pass, allowing a single-customer range.
			if( CustFrom > CustTo )
			{
				TxMessageDialog.Show( "The Customer From number must be less than or equal to the Customer To number!", "Origins\\Destinations By Customer Report" );
				return( false );
			}
			return( true );
		}
  }
}
