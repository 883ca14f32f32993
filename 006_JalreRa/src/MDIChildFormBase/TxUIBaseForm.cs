using System;
using System.Collections;
using System.Windows.Forms;
using MelveZo;

namespace JalreRa.MDIChildFormBase
{
	/// <summary>
	/// Base of the screens that the host opens by command code. The host hands the screen its
	/// arguments (Args) and the screen that asked for it (LaunchForm); a screen answers its
	/// caller through LaunchForm.ReturnValues.
	/// </summary>
	public class TxUIBaseForm : Form
	{
		#region Members
		protected Database _m_dbCompany;
		protected Database _m_dbData;
		protected bool _m_bDoneCombDataBinging = false;

		object[] _args;
		object[] _returnValues;
		TxUIBaseForm _launchForm;
		bool _bDisplayAsDialog = false;
		string _strMenuID = "";
		#endregion

		#region Constructor
		public TxUIBaseForm()
		{
			// The company and data databases of the logged-in user; none while no server is set
			// (designer, tests without a login).
			if (User.strServer != null && User.strServer != "")
			{
				_m_dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
				_m_dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, User.bUseSSPISecurity);
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Arguments given by the caller of the screen (WMessage.args).
		/// </summary>
		public object[] Args { get { return _args; } set { _args = value; } }

		/// <summary>
		/// Values a screen opened from this one hands back.
		/// </summary>
		public object[] ReturnValues { get { return _returnValues; } set { _returnValues = value; } }

		/// <summary>
		/// The screen that opened this one.
		/// </summary>
		public TxUIBaseForm LaunchForm { get { return _launchForm; } set { _launchForm = value; } }

		/// <summary>
		/// True when the host shows the screen modal over its caller.
		/// </summary>
		public bool DisplayAsDialog { get { return _bDisplayAsDialog; } set { _bDisplayAsDialog = value; } }

		/// <summary>
		/// Menu id the screen was opened under.
		/// </summary>
		public string strMenuID { get { return _strMenuID; } set { _strMenuID = value; } }
		#endregion

		#region Virtuals
		/// <summary>
		/// Tasks related to the screen, for the host's side panel.
		/// </summary>
		public virtual void GetTaskInfo(out ArrayList strCommonTaskAry, out ArrayList strOtherTaskAry)
		{
			strCommonTaskAry = new ArrayList();
			strOtherTaskAry = new ArrayList();
		}

		/// <summary>
		/// Asked by the host before the screen is shown; false keeps it closed.
		/// </summary>
		public virtual bool Precondition()
		{
			return true;
		}
		#endregion

		#region Events
		/// <summary>
		/// A screen shown modal is active when it shows, as Windows makes it; Mono raises Activated
		/// only when a window manager reports the window active (none under Xvfb).
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			if (Modal && ActiveForm != this)
				OnActivated(EventArgs.Empty);
			base.OnShown(e);
		}

		/// <summary>
		/// A modal screen that disposes itself closes first: Mono enables the windows its dialog
		/// disabled when the dialog closes, Windows when its loop ends.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && Modal && Visible)
				Close();
			base.Dispose(disposing);
		}
		#endregion
	}
}
