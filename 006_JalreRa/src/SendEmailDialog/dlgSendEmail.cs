/*
 * Collects recipients, subject and text for an e-mail without sending it. A direct caller reads
 * the properties after a Yes result, while a launched form receives the same values in
 * LaunchForm.ReturnValues. Each constructor builds on the previous one: controls first, then To
 * and the read-only attachment list, then the customer fields.
 */
using System;
using System.Windows.Forms;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects.EmailNotification;
using JalreRa.MDIChildFormBase;

namespace JalreRa.SendEmailDialog
{
	/// <summary>
	/// Asks for the recipients, subject and text of an e-mail. The caller sends it when the
	/// dialog answers Yes (To, CC, Subject, Message). Opened by the host for
	/// EMAIL_MESSAGE_QUERY (Args: to, attachment name), it hands
	/// { To, CC, Subject, Message, attachment } back through LaunchForm.ReturnValues.
	/// </summary>
	public class dlgSendEmail : TxUIBaseForm
	{
		#region Members
		private Label lblTo;
		private TextBox txtTo;
		private Button btnTo;
		private Label lblCC;
		private TextBox txtCC;
		private Button btnCC;
		private Label lblSubject;
		private TextBox txtSubject;
		private Label lblAttachments;
		private TextBox txtAttachments;
		private TextBox txtMessage;
		private CheckBox chkUseNotificationSettings;
		private Button btnSend;
		private Button btnCancel;

		/// <summary>
		/// The ... buttons start disabled and only the customer constructor enables them, so
		/// frmContacts never receives this -1.
		/// </summary>
		private readonly int _cust = -1;
		private readonly int _site = 0;
		private readonly MessageTransform _transform;
		#endregion

		#region Constructors
		public dlgSendEmail()
		{
			InitializeComponent();
			this.DisplayAsDialog = true;
			// Only the customer constructor can show the box, and only when the document type is
			// enabled.
			chkUseNotificationSettings.Visible = false;
		}

		/// <summary>
		/// A message to anyone, with the files listed as attachments.
		/// </summary>
		public dlgSendEmail(string to, string attachments)
			: this()
		{
			txtTo.Text = to;
			txtAttachments.Text = attachments;
		}

		/// <summary>
		/// The host's EMAIL_MESSAGE_QUERY: the answer goes back to the caller, who sends.
		/// </summary>
		public dlgSendEmail(string to, string attachments, bool bReturnValues)
			: this(to, attachments)
		{
		}

		/// <summary>
		/// A document of a customer (site 0: the customer itself). The notification settings of
		/// the document type may be used instead of the text typed here.
		/// </summary>
		public dlgSendEmail(int cust, int site, string subject, string message, string attachments, DocumentType documentType, MessageTransform transform)
			: this("", attachments)
		{
			_cust = cust;
			_site = site;
			_transform = transform;
			txtSubject.Text = subject;
			txtMessage.Text = message;
			chkUseNotificationSettings.Visible = documentType.Enabled();
			// Whenever the box is shown, it starts ticked.
			chkUseNotificationSettings.Checked = chkUseNotificationSettings.Visible;
			btnTo.Enabled = btnCC.Enabled = true;
		}

		private void InitializeComponent()
		{
			this.lblTo = new Label();
			this.txtTo = new TextBox();
			this.btnTo = new Button();
			this.lblCC = new Label();
			this.txtCC = new TextBox();
			this.btnCC = new Button();
			this.lblSubject = new Label();
			this.txtSubject = new TextBox();
			this.lblAttachments = new Label();
			this.txtAttachments = new TextBox();
			this.txtMessage = new TextBox();
			this.chkUseNotificationSettings = new CheckBox();
			this.btnSend = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			int y = 8;
			foreach (object[] line in new object[][] { new object[] { lblTo, "To:", txtTo, btnTo }, new object[] { lblCC, "CC:", txtCC, btnCC },
				new object[] { lblSubject, "Subject:", txtSubject, null }, new object[] { lblAttachments, "Attached:", txtAttachments, null } })
			{
				Label lbl = (Label)line[0];
				lbl.Text = (string)line[1];
				lbl.Location = new System.Drawing.Point(8, y + 3);
				lbl.Size = new System.Drawing.Size(64, 18);
				TextBox txt = (TextBox)line[2];
				txt.Location = new System.Drawing.Point(76, y);
				txt.Size = new System.Drawing.Size(line[3] == null ? 396 : 364, 20);
				this.Controls.Add(lbl);
				this.Controls.Add(txt);
				if (line[3] != null)
				{
					Button btn = (Button)line[3];
					btn.Text = "...";
					btn.Location = new System.Drawing.Point(444, y - 1);
					btn.Size = new System.Drawing.Size(28, 22);
					btn.Enabled = false;
					btn.Click += new EventHandler(btnContacts_Click);
					this.Controls.Add(btn);
				}
				y += 26;
			}
			this.txtAttachments.ReadOnly = true;
			this.txtMessage.Location = new System.Drawing.Point(8, y);
			this.txtMessage.Multiline = true;
			this.txtMessage.ScrollBars = ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(464, 160);
			this.chkUseNotificationSettings.Location = new System.Drawing.Point(8, y + 168);
			this.chkUseNotificationSettings.Size = new System.Drawing.Size(250, 20);
			this.chkUseNotificationSettings.Text = "Use the notification settings";
			this.btnSend.Location = new System.Drawing.Point(316, y + 166);
			this.btnSend.Size = new System.Drawing.Size(75, 24);
			this.btnSend.Text = "&Send";
			this.btnSend.Click += new EventHandler(btnSend_Click);
			this.btnCancel.Location = new System.Drawing.Point(397, y + 166);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { txtMessage, chkUseNotificationSettings, btnSend, btnCancel });
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, y + 198);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Send E-mail";
			this.ResumeLayout(false);
		}
		#endregion

		#region Properties
		/// <summary>
		/// To and CC are trimmed; Subject and Message are returned exactly as typed.
		/// </summary>
		public string To { get { return txtTo.Text.Trim(); } }
		public string CC { get { return txtCC.Text.Trim(); } }
		public string Subject { get { return txtSubject.Text; } }
		public string Message { get { return txtMessage.Text; } }
		/// <summary>
		/// A hidden box counts as off whatever its Checked state, so the other constructors always
		/// give false.
		/// </summary>
		public bool UseNotificationSettings { get { return chkUseNotificationSettings.Visible && chkUseNotificationSettings.Checked; } }
		public MessageTransform Transform { get { return _transform; } }
		#endregion

		#region Events
		/// <summary>
		/// Adds the ticked addresses of the customer, its contacts and sites.
		/// </summary>
		private void btnContacts_Click(object sender, EventArgs e)
		{
			// Both ... buttons share this handler; the sender decides which box receives the
			// addresses.
			TextBox target = sender == btnTo ? txtTo : txtCC;
			using (frmContacts contacts = new frmContacts(_cust, _site))
			{
				contacts.ShowDialog(this);
				if (contacts.ContactEmails.Length > 0)
					target.Text = target.Text.Trim() == "" ? contacts.ContactEmails : target.Text.TrimEnd(';', ' ') + ";" + contacts.ContactEmails;
			}
		}

		private void btnSend_Click(object sender, EventArgs e)
		{
			// A blank To shows the required-field message and leaves the dialog open.
			if (To == "")
			{
				TxMessageDialog.RequiredFieldMessage("To");
				return;
			}
			// Without a LaunchForm nothing is stored, and the caller reads the properties instead.
			if (LaunchForm != null)
				LaunchForm.ReturnValues = new object[] { To, CC, Subject, Message, txtAttachments.Text };
			// Yes, not OK, signals that the caller should send; btnCancel closes with Cancel.
			DialogResult = DialogResult.Yes;
			Close();
		}
		#endregion
	}
}
