using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelveZo;
using JalreRa.MDIChildFormBase;

namespace JalreRaHost
{
	/// <summary>
	/// Main window of the desktop program. Screens ask it for other screens with
	/// WMessage.SendCommandMessage (message 32868, wParam the WIN_WPARAM_TYPE code, arguments in
	/// WMessage.args); it creates the screen named by the code's TaskInfo from its dll.
	/// </summary>
	public class frmMain : Form
	{
		#region Members
		public const int WM_COMMAND_MESSAGE = 32868;
		const int WM_SYSCOMMAND = 274;
		const int SC_CLOSE = 0xF060;

		/// <summary>Codes of this part's screens that WMessage.MessageTypeHandler does not fill.</summary>
		static readonly Dictionary<int, string[]> _tasks = new Dictionary<int, string[]>
		{
			{ (int)WMessage.WIN_WPARAM_TYPE.REPORT_CENTER, new[] { "JalreRa.ReportCenter.Common.frmReportCenter", "Report Center" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.CODE_SEARCH_DIALOG, new[] { "JalreRa.CodeSearch.frmCodeSearch", "Code Search" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.OPEN_MATERIALS, new[] { "JalreRa.CodeSearch.frmCodeSearch", "Code Search" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.OPEN_CHOOSER_SCREEN, new[] { "JalreRa.CodeSearch.frmCodeSearch", "Code Search" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.SEARCH_VEHICLE_DIALOG, new[] { "JalreRa.SearchDialog.frmSearchVehicle", "Vehicle Search" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.CUST_SITE_NOTES, new[] { "JalreRa.CustomerNotes.frmCustSiteNotes", "Customer/Site Notes" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.DISPOSAL_TICKET_ENTRY, new[] { "JalreRa.DisposalTickets.dlgAddModifyDisposalTicket", "Disposal Ticket Entry" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.DISPOSALTICKET, new[] { "JalreRa.DisposalTickets.dlgAddModifyDisposalTicket", "Disposal Ticket Entry" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.TX_SHOW_VIRTUALFORM, new[] { "JalreRa.CustomerNotes.frmCustSiteNotes", "Customer/Site Notes" } },
			{ (int)WMessage.WIN_WPARAM_TYPE.EMAIL_MESSAGE_QUERY, new[] { "JalreRa.SendEmailDialog.dlgSendEmail", "Send E-mail" } },
		};

		/// <summary>Codes of _tasks that other screens send with what they are about: not on the Screens menu.</summary>
		static readonly HashSet<WMessage.WIN_WPARAM_TYPE> _openedFromScreens = new HashSet<WMessage.WIN_WPARAM_TYPE>
		{
			WMessage.WIN_WPARAM_TYPE.CODE_SEARCH_DIALOG, WMessage.WIN_WPARAM_TYPE.OPEN_MATERIALS, WMessage.WIN_WPARAM_TYPE.OPEN_CHOOSER_SCREEN,
			WMessage.WIN_WPARAM_TYPE.CUST_SITE_NOTES, WMessage.WIN_WPARAM_TYPE.TX_SHOW_VIRTUALFORM, WMessage.WIN_WPARAM_TYPE.EMAIL_MESSAGE_QUERY,
			WMessage.WIN_WPARAM_TYPE.DISPOSALTICKET,
		};

		/// <summary>This part's screens that have no command code; the menu opens them directly.</summary>
		static readonly string[][] _otherTasks = new[]
		{
			new[] { "JalreRa.AndroidMessages.frmAndroidMessages", "Android Messages" },
			new[] { "JalreRa.CustomerNotes.frmCustNoteFollowUp", "Note Follow-up" },
			new[] { "JalreRa.Service.Snapshot.dlgServiceSnapshot", "Service Snapshot..." },
			new[] { "JalreRa.ServiceCalls.dlgCallIssues", "Customer Issues..." },
			new[] { "JalreRa.Routing.InsertCallsMulti.dlgInsertCallOnMultipleRoutes", "Insert Pickup on Multiple Days..." },
			new[] { "JalreRa.SelectStopReason.dlgSelectStopReason", "Stop Reason..." },
			new[] { "JalreRa.PriceIncrease.dlgCustomFieldFilter", "Custom Field Filter..." },
			new[] { "JalreRa.DVIR.dlgViewImages", "DVIR Images..." },
			new[] { "JalreRa.ContainerManagement.dlgContainerAvailabilityCalendar", "Container Availability" },
			new[] { "JalreRa.SalesContract.ucContracts", "Sales Contracts" },
		};

		/// <summary>Caller of the screens opened from the menu: what they hand back shows in the status bar.</summary>
		readonly TxUIBaseForm _menuCaller = new TxUIBaseForm();
		readonly StatusBar _statusBar = new StatusBar();

		delegate int User32Target(int hWnd, uint msg, int wParam, int lParam, int post);
		static User32Target _user32Target;

		[DllImport("user32.dll")]
		static extern void User32Stub_SetTarget(User32Target target);
		#endregion

		#region Constructor
		public frmMain()
		{
			Text = "Melteren - " + User.strLoggedInCompanyCode + " " + User.strLoggedInCompanyName;
			IsMdiContainer = true;
			WindowState = FormWindowState.Maximized;
			Menu = BuildMenu();
			Controls.Add(_statusBar);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			User.MHandler = (int)Handle;
			WMessage.oParent = null;

			// Without Windows, the user32 stand-in hands the program's messages to this window.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				_user32Target = new User32Target(OnUser32Message);
				User32Stub_SetTarget(_user32Target);
			}
		}
		#endregion

		#region Menu
		MainMenu BuildMenu()
		{
			MainMenu menu = new MainMenu();
			MenuItem screens = menu.MenuItems.Add("&Screens");
			foreach (KeyValuePair<int, string[]> task in _tasks)
			{
				int code = task.Key;
				if (_openedFromScreens.Contains((WMessage.WIN_WPARAM_TYPE)code))
					continue;
				screens.MenuItems.Add(task.Value[1], (s, e) => WMessage.SendCommandMessage((WMessage.WIN_WPARAM_TYPE)code));
			}
			screens.MenuItems.Add("Customer Search", (s, e) => WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.SEARCH_DIALOG));
			foreach (string[] task in _otherTasks)
			{
				string[] t = task;
				screens.MenuItems.Add(t[1], (s, e) => OpenOtherTask(t[0], t[1].TrimEnd('.')));
			}

			// Code tables the code search is opened on elsewhere in the program.
			MenuItem codes = menu.MenuItems.Add("&Code Search");
			foreach (string[] table in new[] { new[] { "CD12", "Change Reasons" }, new[] { "CD03", "Stop Reasons" }, new[] { "CD30", "Yards" }, new[] { "CD11", "Customer Types" } })
			{
				string[] t = table;
				codes.MenuItems.Add(t[1], (s, e) => WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.CODE_SEARCH_DIALOG, new object[] { t[0], t[1] }));
			}

			MenuItem window = menu.MenuItems.Add("&Window");
			window.MdiList = true;
			window.MenuItems.Add("E&xit", (s, e) => Close());
			return menu;
		}

		/// <summary>
		/// Opens a screen of _otherTasks with what its constructor needs: the customer search picks
		/// the service (snapshot, pickup on multiple days) or the customer, site or service (customer
		/// issues), the DVIR item list the item; a picker's choice goes to the status bar.
		/// </summary>
		void OpenOtherTask(string strClass, string strName)
		{
			TaskInfo task = NewTask(strClass, strName);
			switch (strClass.Substring(strClass.LastIndexOf('.') + 1))
			{
				case "dlgServiceSnapshot":
				case "dlgInsertCallOnMultipleRoutes":
					object[] service = JalreRa.SearchDialog.frmSearchDlg.SearchService(this);
					if (service != null)
						LaunchTask(task, service, null);
					break;
				case "dlgCallIssues":
					object[] account = JalreRa.SearchDialog.frmSearchDlg.SearchCustomerSiteOrService(this);
					if (account != null)
						LaunchTask(task, account.Length == 1 ? new object[] { account[0], 0 } : account, null);
					break;
				case "dlgViewImages":
					object[] item = PickDVIRItem();
					if (item != null)
						LaunchTask(task, item, null);
					break;
				case "dlgSelectStopReason":
					LaunchTask(task, null, null, f => ((JalreRa.SelectStopReason.dlgSelectStopReason)f).Saved
						? new object[] { ((JalreRa.SelectStopReason.dlgSelectStopReason)f).SelectedReason, ((JalreRa.SelectStopReason.dlgSelectStopReason)f).SelectedReasonDescription, ((JalreRa.SelectStopReason.dlgSelectStopReason)f).CompetitorName }
						: null);
					break;
				case "dlgCustomFieldFilter":
					LaunchTask(task, null, null, f =>
					{
						JalreRa.PriceIncrease.dlgCustomFieldFilter filter = (JalreRa.PriceIncrease.dlgCustomFieldFilter)f;
						return filter.DialogResult == DialogResult.OK ? new object[] { filter.CustomFieldStr, filter.is_isnotStr, filter.ComparitorStr, filter.InCondition.Length > 0 ? filter.InCondition : filter.Value2.Length > 0 ? filter.Value1 + " and " + filter.Value2 : filter.Value1 } : null;
					});
					break;
				case "ucContracts":
					OpenContracts(strName);
					break;
				default:
					LaunchTask(task, null, null);
					break;
			}
		}

		/// <summary>
		/// The contracts control as the sales home page shows it: the contracts not yet finalized.
		/// </summary>
		void OpenContracts(string strName)
		{
			JalreRa.SalesContract.ucContracts contracts = new JalreRa.SalesContract.ucContracts(JalreRa.SalesContract.ucContracts.FilledBy.HomePage, false);
			contracts.Dock = DockStyle.Fill;
			Form form = new Form();
			form.Text = strName;
			form.Size = new System.Drawing.Size(900, 400);
			form.Controls.Add(contracts);
			form.MdiParent = this;
			form.Show();
			contracts.LoadContractsIntoDataGrid(User.strUserId);
		}

		/// <summary>
		/// The DVIR detail items that have images, newest inspection first; returns
		/// { detail id, item description, note } of the chosen one, or null.
		/// </summary>
		object[] PickDVIRItem()
		{
			Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
			System.Data.DataView items = db.GetDataView(@"select DVIRD_ID, 'Truck ' + cast(DVIRH_TRUK as varchar(10)) + ' ' + convert(varchar(10), DVIRH_DTE, 101) + ': ' + IL01_DESC as ITEM, IL01_DESC, DVIRD_NOTE
				from DVIRD
				inner join DVIRH on DVIRH_ID = DVIRD_LINK
				inner join IL01 on IL01_ID = DVIRD_ITEMID
				where DVIRD_ID in (select DVIRDIMG_LINK from DVIRDIMG)
				order by DVIRH_DTE desc, DVIRD_ID", "DVIRD");
			using (Form picker = new Form())
			{
				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				list.DataSource = items;
				list.DisplayMember = "ITEM";
				Button ok = new Button();
				ok.Text = "OK";
				ok.Dock = DockStyle.Bottom;
				ok.DialogResult = DialogResult.OK;
				picker.Text = "DVIR Items with Images";
				picker.StartPosition = FormStartPosition.CenterParent;
				picker.Controls.Add(list);
				picker.Controls.Add(ok);
				picker.AcceptButton = ok;
				list.DoubleClick += (s, e) => picker.DialogResult = DialogResult.OK;
				if (picker.ShowDialog(this) != DialogResult.OK || list.SelectedIndex < 0)
					return null;
				System.Data.DataRowView item = items[list.SelectedIndex];
				return item["DVIRD_NOTE"] == DBNull.Value || item["DVIRD_NOTE"].ToString().Trim() == ""
					? new object[] { item["DVIRD_ID"], item["IL01_DESC"].ToString().Trim() }
					: new object[] { item["DVIRD_ID"], item["IL01_DESC"].ToString().Trim(), item["DVIRD_NOTE"].ToString().Trim() };
			}
		}
		#endregion

		#region Messages
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_COMMAND_MESSAGE)
			{
				m.Result = (IntPtr)HandleCommand(m.WParam.ToInt32(), m.LParam.ToInt32());
				return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Called by the user32 stand-in for SendMessage (post = 0) and PostMessage (post = 1).
		/// </summary>
		int OnUser32Message(int hWnd, uint msg, int wParam, int lParam, int post)
		{
			Func<int> deliver = () => Deliver(hWnd, msg, wParam, lParam);
			if (post != 0)
			{
				BeginInvoke(deliver);
				return 1;
			}
			return InvokeRequired ? (int)Invoke(deliver) : deliver();
		}

		int Deliver(int hWnd, uint msg, int wParam, int lParam)
		{
			if (hWnd == User.MHandler && msg == WM_COMMAND_MESSAGE)
				return HandleCommand(wParam, lParam);

			// WM_SYSCOMMAND SC_CLOSE to a form (WMessage.SendFormCloseMessage).
			Form form = Control.FromHandle((IntPtr)hWnd) as Form;
			if (form != null && msg == WM_SYSCOMMAND && wParam == SC_CLOSE)
				form.Close();
			return 0;
		}

		/// <summary>
		/// Opens the screen of a command code; codes without a screen (form closed, sidebar, mail
		/// notice) need nothing from this window.
		/// </summary>
		public int HandleCommand(int code, int lParam)
		{
			object[] args = lParam == 1 ? WMessage.args : null;
			Form parent = WMessage.oParent;

			TaskInfo task = GetTask(code);
			if (task == null)
				return 0;
			return LaunchTask(task, args, parent) ? 1 : 0;
		}

		public static TaskInfo GetTask(int code)
		{
			TaskInfo task = new TaskInfo();
			if (WMessage.MessageTypeHandler(ref task, code))
				return task;

			string[] t;
			if (!_tasks.TryGetValue(code, out t))
				return null;
			task = NewTask(t[0], t[1]);
			task.strMenuId = code.ToString();
			return task;
		}

		static TaskInfo NewTask(string strClass, string strName)
		{
			TaskInfo task = new TaskInfo();
			task.strDllName = "JalreRa.dll";
			task.strClassName = strClass;
			task.strFormClassName = strClass;
			task.strTaskName = strName;
			task.bLaunchInside = true;
			return task;
		}
		#endregion

		#region Launch
		/// <summary>
		/// Creates the task's form from its dll: with the arguments as constructor arguments when it
		/// has such a constructor, else with none; the form also gets them as Args.
		/// </summary>
		public bool LaunchTask(TaskInfo task, object[] args, Form parent)
		{
			return LaunchTask(task, args, parent, null);
		}

		/// <param name="pick">For a picker that answers in its own properties: reads the choice from
		/// the closed dialog for the status bar (null: none).</param>
		public bool LaunchTask(TaskInfo task, object[] args, Form parent, Func<Form, object[]> pick)
		{
			string dll = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, task.strDllName);
			if (!File.Exists(dll))
			{
				MessageBox.Show(task.strDllName + " is not installed.", task.strTaskName);
				return false;
			}
			Type type = Assembly.LoadFrom(dll).GetType(task.strFormClassName ?? task.strClassName, true);

			Form form;
			try
			{
				form = (Form)(args != null && args.Length > 0 && HasConstructorFor(type, args)
					? Activator.CreateInstance(type, args)
					: Activator.CreateInstance(type));
			}
			catch (TargetInvocationException ex)
			{
				MessageBox.Show(ex.InnerException.Message, task.strTaskName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			TxUIBaseForm screen = form as TxUIBaseForm;
			bool bDialog = parent != null;
			if (screen != null)
			{
				screen.Args = args;
				screen.LaunchForm = parent as TxUIBaseForm ?? (parent == null ? _menuCaller : null);
				_menuCaller.ReturnValues = null;
				screen.strMenuID = task.strMenuId ?? "";
				if (!screen.Precondition())
				{
					screen.Dispose();
					return false;
				}
				bDialog = bDialog || screen.DisplayAsDialog;
			}

			if (bDialog)
			{
				using (form)
				{
					form.ShowDialog(parent ?? (IWin32Window)this);
					if (pick != null)
						_menuCaller.ReturnValues = pick(form);
				}
				if (_menuCaller.ReturnValues != null)
					_statusBar.Text = task.strTaskName + ": " + string.Join(" - ", Array.ConvertAll(_menuCaller.ReturnValues, v => Convert.ToString(v)));
			}
			else
			{
				form.MdiParent = this;
				form.Show();
			}
			return true;
		}

		static bool HasConstructorFor(Type type, object[] args)
		{
			foreach (ConstructorInfo ctor in type.GetConstructors())
			{
				ParameterInfo[] pars = ctor.GetParameters();
				if (pars.Length != args.Length)
					continue;
				bool bFits = true;
				for (int i = 0; i < pars.Length && bFits; i++)
					bFits = args[i] == null ? !pars[i].ParameterType.IsValueType : pars[i].ParameterType.IsInstanceOfType(args[i]);
				if (bFits)
					return true;
			}
			return false;
		}
		#endregion
	}
}
