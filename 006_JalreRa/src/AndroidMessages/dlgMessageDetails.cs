/*
 * Shows one sent tablet message and how far it got with each recipient, in a read-only grid. The
 * constructor stores the message id before building the controls, and the Load handler then calls
 * GetDetails. GetDetails runs two parameterized queries into one DataSet: the message text goes to
 * the text box and the RECIPIENTS table is bound to the grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using MelveZo;

namespace JalreRa.AndroidMessages
{
	/// <summary>
	/// Delivery of one message to each of its recipients: when the tablet last received it, and
	/// whether the driver has seen and read it.
	/// </summary>
	public class dlgMessageDetails : Form
	{
		#region Members
		private TextBox txtMessage;
		private DataGridView dgvRecipients;
		private Button btnClose;
		private readonly int _messageID;
		#endregion

		#region Constructor
		public dlgMessageDetails(int messageID)
		{
			_messageID = messageID;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.txtMessage = new TextBox();
			this.dgvRecipients = new DataGridView();
			this.btnClose = new Button();
			this.txtMessage.Dock = DockStyle.Top;
			this.txtMessage.Multiline = true;
			this.txtMessage.ReadOnly = true;
			this.txtMessage.Height = 60;
			this.dgvRecipients.Dock = DockStyle.Fill;
			this.dgvRecipients.ReadOnly = true;
			this.dgvRecipients.AllowUserToAddRows = false;
			this.dgvRecipients.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.btnClose.Dock = DockStyle.Bottom;
			this.btnClose.Text = "C&lose";
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(560, 320);
			this.Controls.Add(this.dgvRecipients);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.btnClose);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Message Details";
			this.Load += new EventHandler(dlgMessageDetails_Load);
		}
		#endregion

		#region Events
		private void dlgMessageDetails_Load(object sender, EventArgs e)
		{
			DataSet ds = GetDetails(_messageID);
			// When no TA02 row matches the id, the text box stays empty and the grid is still
			// bound.
			if (ds.Tables["TA02"].Rows.Count > 0)
				txtMessage.Text = ds.Tables["TA02"].Rows[0]["TA02_MESSAGE"].ToString();
			dgvRecipients.DataSource = ds.Tables["RECIPIENTS"];
		}
		#endregion

		#region Methods
		/// <summary>
		/// Table TA02 holds the message; RECIPIENTS one row per recipient with the last receive
		/// time and the status reported by that receiving driver.
		/// </summary>
		public static DataSet GetDetails(int messageID)
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand("SELECT TA02_MESSAGE, TA02_TIMESTAMP, TA02_SENDER FROM TA02 WHERE TA02_ID = @id");
			cmd.Parameters.AddWithValue("@id", messageID);
			db.GetTableIntoDataSet(ds, "TA02", cmd);

			// The label uses the driver when one is set, else the route, else the truck. For
			// example, driver 12 with last name Smith gives "Driver 12 Smith", and with no RM04
			// row it gives "Driver 12", because ' ' + NULL is NULL. The subquery keeps only the
			// latest receive time per recipient, so repeated receipts give one row. The left joins
			// keep recipients that never received the message or never reported, and ISNULL shows
			// their Seen and Read as 0.
			cmd = new SqlCommand(@"SELECT
					CASE WHEN TA02RECIPIENT_DRIVER IS NOT NULL THEN 'Driver ' + CAST(TA02RECIPIENT_DRIVER AS NVARCHAR(10)) + ISNULL(' ' + RM04_LNAM, '')
						WHEN TA02RECIPIENT_ROUTE IS NOT NULL THEN 'Route ' + CAST(TA02RECIPIENT_ROUTE AS NVARCHAR(10))
						ELSE 'Truck ' + CAST(TA02RECIPIENT_TRUCK AS NVARCHAR(10)) END AS Recipient,
					RCV.RECEIVETIME AS Received,
					ISNULL(TA02STATUS_HASSEEN, 0) AS Seen,
					ISNULL(TA02STATUS_HASREAD, 0) AS [Read],
					TA02STATUS_CONFIRMTIME AS [Read Time]
				FROM TA02RECIPIENT
				LEFT OUTER JOIN RM04 ON RM04_NUMB = TA02RECIPIENT_DRIVER
				LEFT OUTER JOIN (SELECT TA02RECEIVED_RECIPIENTID, MAX(TA02RECEIVED_RECEIVETIME) AS RECEIVETIME
					FROM TA02RECEIVED WHERE TA02RECEIVED_TA02ID = @id GROUP BY TA02RECEIVED_RECIPIENTID) RCV ON RCV.TA02RECEIVED_RECIPIENTID = TA02RECIPIENT_ID
				LEFT OUTER JOIN TA02STATUS ON TA02STATUS_TA02ID = TA02RECIPIENT_TA02ID AND TA02STATUS_RECIPIENTID = TA02RECIPIENT_ID
				WHERE TA02RECIPIENT_TA02ID = @id
				ORDER BY TA02RECIPIENT_ID");
			// This is a new command object, so @id has to be added again.
			cmd.Parameters.AddWithValue("@id", messageID);
			db.GetTableIntoDataSet(ds, "RECIPIENTS", cmd);
			return ds;
		}
		#endregion
	}
}
