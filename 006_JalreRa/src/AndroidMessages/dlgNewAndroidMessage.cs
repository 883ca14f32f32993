/*
 * Writes or shows a message for the in-cab tablets. The constructor chosen sets the mode. With no
 * argument the user picks drivers or routes. With a message id and type the form is read-only and
 * loads the stored text, the confirm flag and, for trucks, the dates. With a vehicle id there is
 * one fixed truck recipient. Choosing an entry in the combo box either places a recipient control
 * that implements IMessageParameter in the panel or shows the date pickers. Send checks the input
 * and gathers recipients and dates, then SendMessage writes the message and its recipient rows in
 * one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;

namespace JalreRa.AndroidMessages
{
	/// <summary>
	/// Writes a message for the in-cab tablets (TA02) with its recipients (TA02RECIPIENT): drivers,
	/// routes of a day, or one truck for a date range. Opened with a message id it shows that
	/// message and its recipients, read-only.
	/// </summary>
	public class dlgNewAndroidMessage : Form
	{
		#region Members
		private Label lblSendTo;
		private System.Windows.Forms.ComboBox cmbSendTo;
		private Panel pnlParameter;
		private Label lblMessage;
		private TextBox txtMessage;
		private CheckBox chkRequireConfirm;
		private Label lblFrom;
		private DateTimePicker dtpFrom;
		private Label lblTo;
		private DateTimePicker dtpTo;
		private Button btnSend;
		private Button btnCancel;

		/// <summary>
		/// This is the recipient control now in the panel. It is null while the truck dates are
		/// shown.
		/// </summary>
		private IMessageParameter _parameter;
		/// <summary>
		/// A value of -1 means the form was not opened with a message or vehicle id, and the
		/// handlers test for it.
		/// </summary>
		private readonly int _messageID = -1;
		private readonly int _vehicleID = -1;
		#endregion

		#region Constructors
		/// <summary>
		/// A new message to drivers or routes.
		/// </summary>
		public dlgNewAndroidMessage()
		{
			InitializeComponent();
			cmbSendTo.Items.AddRange(new object[] { "Drivers", "Routes" });
			// Setting SelectedIndex raises SelectedIndexChanged, which fills the panel, so this
			// must come after InitializeComponent attaches the handler.
			cmbSendTo.SelectedIndex = 0;
		}

		/// <summary>
		/// A sent message, shown read-only with the recipients of its type.
		/// </summary>
		public dlgNewAndroidMessage(int messageID, MessageType type)
		{
			// The id is set before the selection below, so the handler builds the recipient
			// control with this message id.
			_messageID = messageID;
			InitializeComponent();
			// The item text "Truck" is exactly what the handler tests to switch to date mode.
			cmbSendTo.Items.Add(type == MessageType.ROUTE ? "Routes" : type == MessageType.TRUCK ? "Truck" : "Drivers");
			cmbSendTo.SelectedIndex = 0;
			cmbSendTo.Enabled = false;
			txtMessage.ReadOnly = true;
			chkRequireConfirm.Enabled = false;
			dtpFrom.Enabled = dtpTo.Enabled = false;
			btnSend.Visible = false;
			btnCancel.Text = "C&lose";

			DataRow row = LoadMessage(messageID);
			if (row != null)
			{
				txtMessage.Text = row["TA02_MESSAGE"].ToString();
				chkRequireConfirm.Checked = row["TA02_REQUIRECONFIRM"] != DBNull.Value && Convert.ToBoolean(row["TA02_REQUIRECONFIRM"]);
				// The dates come from the first recipient row that LoadMessage returns. The stored
				// end time of 23:59:59 shows as that same day, because the pickers use the Short
				// format.
				if (type == MessageType.TRUCK && row["TA02RECIPIENT_STARTDATE"] != DBNull.Value)
				{
					dtpFrom.Value = Convert.ToDateTime(row["TA02RECIPIENT_STARTDATE"]);
					dtpTo.Value = Convert.ToDateTime(row["TA02RECIPIENT_ENDDATE"]);
				}
			}
		}

		/// <summary>
		/// A new message to one truck (vehicle search), shown on it between two dates.
		/// </summary>
		public dlgNewAndroidMessage(int vehicleID)
		{
			// The id is set before the selection, so the handler sees truck mode. The item reads
			// "Truck 123", not "Truck", which is why the handler also tests _vehicleID.
			_vehicleID = vehicleID;
			InitializeComponent();
			cmbSendTo.Items.Add("Truck " + vehicleID);
			cmbSendTo.SelectedIndex = 0;
			cmbSendTo.Enabled = false;
		}

		private void InitializeComponent()
		{
			this.lblSendTo = new Label();
			this.cmbSendTo = new System.Windows.Forms.ComboBox();
			this.pnlParameter = new Panel();
			this.lblMessage = new Label();
			this.txtMessage = new TextBox();
			this.chkRequireConfirm = new CheckBox();
			this.lblFrom = new Label();
			this.dtpFrom = new DateTimePicker();
			this.lblTo = new Label();
			this.dtpTo = new DateTimePicker();
			this.btnSend = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();

			this.lblSendTo.Location = new System.Drawing.Point(8, 11);
			this.lblSendTo.Size = new System.Drawing.Size(60, 18);
			this.lblSendTo.Text = "Send to:";
			this.cmbSendTo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbSendTo.Location = new System.Drawing.Point(72, 8);
			this.cmbSendTo.Size = new System.Drawing.Size(160, 21);
			this.cmbSendTo.SelectedIndexChanged += new EventHandler(cmbSendTo_SelectedIndexChanged);
			this.pnlParameter.Location = new System.Drawing.Point(8, 36);
			this.pnlParameter.Size = new System.Drawing.Size(464, 220);
			this.lblFrom.Location = new System.Drawing.Point(8, 40);
			this.lblFrom.Size = new System.Drawing.Size(60, 18);
			this.lblFrom.Text = "From:";
			this.dtpFrom.Format = DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(72, 37);
			this.dtpFrom.Size = new System.Drawing.Size(110, 20);
			this.lblTo.Location = new System.Drawing.Point(196, 40);
			this.lblTo.Size = new System.Drawing.Size(30, 18);
			this.lblTo.Text = "To:";
			this.dtpTo.Format = DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(230, 37);
			this.dtpTo.Size = new System.Drawing.Size(110, 20);
			this.lblMessage.Location = new System.Drawing.Point(8, 262);
			this.lblMessage.Size = new System.Drawing.Size(80, 18);
			this.lblMessage.Text = "Message:";
			this.txtMessage.Location = new System.Drawing.Point(8, 282);
			this.txtMessage.Multiline = true;
			this.txtMessage.MaxLength = 500;
			this.txtMessage.Size = new System.Drawing.Size(464, 80);
			this.chkRequireConfirm.Location = new System.Drawing.Point(8, 368);
			this.chkRequireConfirm.Size = new System.Drawing.Size(200, 20);
			this.chkRequireConfirm.Text = "Driver must confirm reading";
			this.btnSend.Location = new System.Drawing.Point(316, 394);
			this.btnSend.Size = new System.Drawing.Size(75, 24);
			this.btnSend.Text = "&Send";
			this.btnSend.Click += new EventHandler(btnSend_Click);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(397, 394);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "&Cancel";

			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 426);
			this.Controls.AddRange(new Control[] { lblSendTo, cmbSendTo, pnlParameter, lblFrom, dtpFrom, lblTo, dtpTo, lblMessage, txtMessage, chkRequireConfirm, btnSend, btnCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Android Message";
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Shows the recipient picker of the chosen kind; a truck message has dates instead.
		/// </summary>
		private void cmbSendTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			pnlParameter.Controls.Clear();
			_parameter = null;
			bool bTruck = _vehicleID != -1 || cmbSendTo.Text == "Truck";
			lblFrom.Visible = dtpFrom.Visible = lblTo.Visible = dtpTo.Visible = bTruck;
			pnlParameter.Visible = !bTruck;
			if (bTruck)
				return;

			UserControl uc;
			// A message id means a sent message is being viewed, so the control receives it.
			if (cmbSendTo.Text == "Routes")
				uc = _messageID == -1 ? new ucRouteMessageParameter() : new ucRouteMessageParameter(_messageID);
			else
				uc = _messageID == -1 ? new ucDriverMessageParameter() : new ucDriverMessageParameter(_messageID);
			uc.Dock = DockStyle.Fill;
			pnlParameter.Controls.Add(uc);
			_parameter = (IMessageParameter)uc;
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			if (txtMessage.Text.Trim() == "")
			{
				TxMessageDialog.RequiredFieldMessage("Message");
				return;
			}

			MessageType type;
			List<int> recipients;
			DateTime date1, date2;
			if (_vehicleID != -1)
			{
				// Only the dates are compared, so the same day for From and To is accepted.
				if (dtpTo.Value.Date < dtpFrom.Value.Date)
				{
					TxMessageDialog.Show("The end date is before the start date.", "Android Message");
					return;
				}
				type = MessageType.TRUCK;
				recipients = new List<int> { _vehicleID };
				date1 = dtpFrom.Value.Date;
				date2 = dtpTo.Value.Date;
			}
			else
			{
				// In this branch the handler has always set _parameter. The control's own isValid
				// decides whether to stop.
				if (!_parameter.isValid())
					return;
				type = _parameter.GetMessageType();
				recipients = _parameter.ParamList();
				// A date the control does not supply becomes DateTime.MinValue. SendMessage uses
				// date1 only for routes and both dates only for trucks.
				date1 = _parameter.HasDate1() ? _parameter.GetDate1().Date : DateTime.MinValue;
				date2 = _parameter.HasDate2() ? _parameter.GetDate2().Date : DateTime.MinValue;
			}
			if (recipients.Count == 0)
			{
				TxMessageDialog.Show("Choose at least one recipient.", "Android Message");
				return;
			}

			// The dialog closes with OK only when SendMessage returned. An exception from the
			// database leaves the form open.
			SendMessage(txtMessage.Text.Trim(), chkRequireConfirm.Checked, type, recipients, date1, date2);
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Stores the message and one recipient row per driver, route (on date1) or truck (from
		/// date1 to date2, the whole last day included). Returns the new message id.
		/// </summary>
		public static int SendMessage(string message, bool bRequireConfirm, MessageType type, List<int> recipients, DateTime date1, DateTime date2)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			using (SqlConnection conn = db.GetConnection())
			{
				conn.Open();
				using (SqlTransaction trans = conn.BeginTransaction())
				{
					// SCOPE_IDENTITY in the same batch returns the id generated by this insert,
					// which the recipient rows then reference.
					SqlCommand cmd = new SqlCommand("INSERT INTO TA02 (TA02_MESSAGE, TA02_REQUIRECONFIRM, TA02_SENDER, TA02_TIMESTAMP) VALUES (@message, @confirm, @sender, GETDATE()); SELECT CAST(SCOPE_IDENTITY() AS INT)", conn, trans);
					cmd.Parameters.AddWithValue("@message", message);
					cmd.Parameters.AddWithValue("@confirm", bRequireConfirm);
					cmd.Parameters.AddWithValue("@sender", User.strUserId);
					int id = Convert.ToInt32(cmd.ExecuteScalar());

					// Every recipient insert runs in the same transaction. If one fails, the
					// transaction is disposed without Commit and rolls back, so no message is left
					// with only some of its recipients.
					foreach (int recipient in recipients)
					{
						SqlCommand rc = new SqlCommand("", conn, trans);
						rc.Parameters.AddWithValue("@id", id);
						rc.Parameters.AddWithValue("@recipient", recipient);
						switch (type)
						{
							case MessageType.ROUTE:
								rc.CommandText = "INSERT INTO TA02RECIPIENT (TA02RECIPIENT_TA02ID, TA02RECIPIENT_ROUTE, TA02RECIPIENT_ROUTEDATE) VALUES (@id, @recipient, @date1)";
								rc.Parameters.AddWithValue("@date1", date1);
								break;
							case MessageType.TRUCK:
								rc.CommandText = "INSERT INTO TA02RECIPIENT (TA02RECIPIENT_TA02ID, TA02RECIPIENT_TRUCK, TA02RECIPIENT_STARTDATE, TA02RECIPIENT_ENDDATE) VALUES (@id, @recipient, @date1, @date2)";
								rc.Parameters.AddWithValue("@date1", date1);
								// The whole last day is included. For example, a date2 of 5 March
								// 00:00 is stored as 5 March 23:59:59.
								rc.Parameters.AddWithValue("@date2", date2.AddDays(1).AddSeconds(-1));
								break;
							default:
								// Driver recipients carry no dates, so date1 and date2 are
								// ignored.
								rc.CommandText = "INSERT INTO TA02RECIPIENT (TA02RECIPIENT_TA02ID, TA02RECIPIENT_DRIVER) VALUES (@id, @recipient)";
								break;
						}
						rc.ExecuteNonQuery();
					}
					trans.Commit();
					return id;
				}
			}
		}

		/// <summary>
		/// The message with its first recipient row (truck dates), or null.
		/// </summary>
		private static DataRow LoadMessage(int messageID)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			// The left join still returns a message that has no recipient rows, with null dates.
			// When there are several recipients, only the first row is used.
			SqlCommand cmd = new SqlCommand("SELECT TA02_MESSAGE, TA02_REQUIRECONFIRM, TA02RECIPIENT_STARTDATE, TA02RECIPIENT_ENDDATE FROM TA02 LEFT OUTER JOIN TA02RECIPIENT ON TA02RECIPIENT_TA02ID = TA02_ID WHERE TA02_ID = @id");
			cmd.Parameters.AddWithValue("@id", messageID);
			DataSet ds = new DataSet();
			db.GetTableIntoDataSet(ds, "TA02", cmd);
			return ds.Tables["TA02"].Rows.Count > 0 ? ds.Tables["TA02"].Rows[0] : null;
		}
		#endregion
	}
}
