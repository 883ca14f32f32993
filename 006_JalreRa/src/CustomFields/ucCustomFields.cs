/*
 * Builds a vertical stack of labelled input rows for one block of ten custom fields (customer,
 * site, service or container), loads and saves their values, and logs and checks them.
 * InitializePanels must run first: it reads the field definitions from sy10 and creates one panel
 * per defined field, named by field number. The LoadCustomFieldValues overloads record which
 * record is current and fill the controls. They keep the loaded values as a baseline in
 * _originalList. GetCustomFieldValuesFromControl reads the controls back into a ten-slot list.
 * HasChanges, LogChangedFields, CheckRequiredFields and SaveCustomFieldsForCurrent compare or
 * write that list against the baseline and the current record keys.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using TxInterface;

namespace JalreRa.CustomFields
{
	/// <summary>
	/// Each row is a Panel named panel_N holding label_N at Controls[0] and control_N at
	/// Controls[1], where N is the sy10 field number (0-9 customer, 10-19 site, 20-29 service,
	/// 30-39 container); the lookup loops below depend on that order and naming.
	/// </summary>
	public class ucCustomFields : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Rows of allowed (service type, sysfields id) pairs passed to the five-argument load;
		/// when null, CheckFieldSecurity does nothing.
		/// </summary>
		private DataView _fieldSecurityList;
		/// <summary>
		/// When true, SaveCustomFieldsForCurrent writes changed values to the event log before
		/// running the update.
		/// </summary>
		private bool _enableLogging;	
		/// <summary>
		/// Count of panels actually added; it sets each new panel's Y position and tab index and
		/// the control's total height.
		/// </summary>
		private int _numberOfFields;
		/// <summary>
		/// Selects the block of ten fields: the sy10 range, the data table (cm03, cm04, cm05 or
		/// ci01) and the sysfields id base used for required and logging checks.
		/// </summary>
		private CustomFieldFor _customFieldSection;
		/// <summary>
		/// Pixel width of the widest field description; input controls start at this width plus 10,
		/// so it must be set before panels are built.
		/// </summary>
		private int _labelWidth;
		/// <summary>
		/// Keys of the loaded record; -1 means no record of that level is loaded, which makes
		/// HasChanges() return false for that section.
		/// </summary>
		private int _currentCustomer;
		private int _currentSite;
		private int _currentService;
		/// <summary>
		/// Unit key for ci01 rows; an empty string means no container is loaded.
		/// </summary>
		private string _container;
		/// <summary>
		/// Ten values as last loaded or saved, in field order; change detection and logging compare
		/// against it, and null means nothing has been loaded yet.
		/// </summary>
		private ArrayList _originalList;
		/// <summary>
		/// Set by RecolorLabels from cp01; when the product level is intercompany, it switches
		/// CheckRequiredFields to the intercompany required list.
		/// </summary>
		private bool _bIntercompany;
		
		/// <summary>
		/// Each value times ten is the first field number of its block, e.g. Site = 1 covers fields
		/// 10 to 19.
		/// </summary>
		public enum CustomFieldFor
		{
			Customer = 0,
			Site = 1,
			Service = 2,
			Container = 3,
		}

		/// <summary>
		/// Numeric codes stored in SY10_FLDT; CreatePanel compares the raw column value against
		/// these, and None yields no visible row.
		/// </summary>
		public enum FieldType
		{
			None = 0,
			Character = 1,
			Numeric = 2,
			Currency = 3,
			Date = 4,
			Table = 5
		}

		/// <summary>
		/// Panels are built only by InitializePanels, so a change made after that call does not
		/// rebuild the rows, though the load, save and check methods use the new value.
		/// </summary>
		public CustomFieldFor CustomeFieldSection
		{
			get{return _customFieldSection;}
			set{_customFieldSection = value;}
		}

		public bool EnableLogging
		{
			get{ return _enableLogging; }
			set{ _enableLogging = value; }
		}

		/// <summary>
		/// Shared connection used by the five-argument load and RecolorLabels; other methods open
		/// their own local Database.
		/// </summary>
		private MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
		
		#region Contructors
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Defaults to the customer block with logging off; the 200-pixel label width holds only
		/// until InitializePanels measures the real descriptions.
		/// </summary>
		public ucCustomFields()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			components = null;
			_numberOfFields = 0;
			_labelWidth = 200;
			_customFieldSection = CustomFieldFor.Customer;
			_enableLogging = false;
		}

		public ucCustomFields(CustomFieldFor custFieldFor)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			components = null;
			_numberOfFields = 0;
			_labelWidth = 200;
			_customFieldSection = custFieldFor;
			_enableLogging = false;
		}

		/// <summary>
		/// Sets both the section and logging at construction instead of through the properties.
		/// </summary>
		public ucCustomFields(CustomFieldFor custFieldFor, bool useLogging)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			components = null;
			_numberOfFields = 0;
			_labelWidth = 200;
			_customFieldSection = custFieldFor;
			_enableLogging = useLogging;
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; child panels are disposed by the base
			// UserControl.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// ucCustomFields
			// 
			this.Name = "ucCustomFields";
			this.Size = new System.Drawing.Size(400, 24);

		}
		#endregion
		
		#region Build User Control
		
		/// <summary>
		/// Typed overload that forwards the enum as its integer code to the main builder.
		/// </summary>
		private void CreatePanel(int fieldNumber, FieldType type, String fieldDescription )
		{
			CreatePanel( fieldNumber, (int)type, fieldDescription );
		}
		
		/// <summary>
		/// Builds one row for a field and appends it below the existing rows, then grows the
		/// control by 24 pixels.
		/// </summary>
		private void CreatePanel(int fieldNumber, int fieldType, String fieldDescription )
		{
			// The sysfields id decides whether the label is drawn as required, e.g. field 12 maps
			// to 261.
			int SYSFIELDS_ID = getSYSFIELDS_IDfromFieldNumber(fieldNumber);
			Panel panel = new Panel();
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			
			// Layout is suspended on both the panel and this control so adding children does not
			// relayout repeatedly; every exit path must resume both.
			panel.SuspendLayout();
			this.SuspendLayout();

			// 
			// panel_0
			// 
			panel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) 
				| AnchorStyles.Right);
			// Rows are 24 pixels apart: the third panel added (_numberOfFields = 2) sits at Y =
			// 48.
			panel.Location = new System.Drawing.Point(0, _numberOfFields*24);
			panel.Name = "panel_" + fieldNumber.ToString();
			panel.Size = new System.Drawing.Size(this.Width, 24);
			panel.TabIndex = _numberOfFields;
			// 
			// label_0
			// 
			label.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			label.Location = new System.Drawing.Point(2, 2);
			label.Name = "label_" + fieldNumber.ToString();
			// Label is 8 pixels wider than the measured text and right-aligned, so it ends just
			// before the input at _labelWidth + 10.
			label.Size = new System.Drawing.Size(_labelWidth+8, 20);
			label.TabIndex = 1;
			label.Text = fieldDescription + " : ";
			label.TextAlign = System.Drawing.ContentAlignment.TopRight;

			panel.Controls.Add(label);

			// Required fields are marked by colouring the label SeaGreen; RecolorLabels may later
			// override this for customer fields.
			if(MelveZo.TxLogging.TxLog.CheckIfFieldIsRequired( SYSFIELDS_ID ))
			{
				label.ForeColor = System.Drawing.Color.SeaGreen;
			}


			switch(fieldType)
			{
				// A None field returns here before the panel is added, so it gets no row and does
				// not advance _numberOfFields.
				case (int)FieldType.None:
					panel.ResumeLayout(false);
					this.ResumeLayout(false);
					return;
				case (int)FieldType.Character:
					panel.Controls.Add(BuildTextBox(fieldNumber));
					break;
				case (int)FieldType.Numeric:
					panel.Controls.Add(BuildNumbericMaskedTextBox(fieldNumber));	
					break;
				case (int)FieldType.Currency:
					panel.Controls.Add(BuildCurrencyMaskedTextBox(fieldNumber));
					break;
				case (int)FieldType.Date:
					panel.Controls.Add(BuildDateTimePicker(fieldNumber));
					break;
				case (int)FieldType.Table:
					panel.Controls.Add(BuildComboBox(fieldNumber));
					break;
			}

			// The panel is added to this.Controls only for real field types, which keeps every
			// child a Panel with an input at index 1.
			this.Controls.Add(panel);
			panel.ResumeLayout(false);
			this.ResumeLayout(false);

			_numberOfFields++;
			// Height follows the row count, e.g. four panels give 96 pixels.
			this.Height = _numberOfFields*24;
		}

		/// <summary>
		/// Free-text input limited to 50 characters, stretched to the remaining width.
		/// </summary>
		private TextBox BuildTextBox(int fieldNumber)
		{

			return new TextBox(){
                Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right),
                BorderStyle = BorderStyle.FixedSingle,
                Location = new System.Drawing.Point(_labelWidth + 10, 0),
                MaxLength = 50,
                Name = "control_" + fieldNumber.ToString(),
                Size = new System.Drawing.Size(this.Width - (_labelWidth + 10), 20),
                TabIndex = 1,
				Text = ""
			};
		}

		/// <summary>
		/// Positive numbers with up to 7 integer digits and 2 decimals; values are loaded and read
		/// through UnMaskedText.
		/// </summary>
		private TxMaskedTextBox BuildNumbericMaskedTextBox(int fieldNumber)
		{
			return new TxMaskedTextBox(){
                AllowNegetives = false,
                Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right),
                BorderStyle = BorderStyle.FixedSingle,
                Location = new System.Drawing.Point(_labelWidth + 10, 0),
                Masked = Mask.NumericReal,
                MaxDecimalPlaces = 2,
                MaxIntegerPlaces = 7,
                Name = "control_" + fieldNumber.ToString(),
                Size = new System.Drawing.Size(this.Width - (_labelWidth + 10), 20),
                TabIndex = 1,
                UnMaskedText = "",
                Text = "",
			};
		}

		/// <summary>
		/// Same limits as the numeric box but with the currency mask.
		/// </summary>
		private TxMaskedTextBox BuildCurrencyMaskedTextBox(int fieldNumber)
		{
			return new TxMaskedTextBox(){
                AllowNegetives = false,
                Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right),
                BorderStyle = BorderStyle.FixedSingle,
                Location = new System.Drawing.Point(_labelWidth + 10, 0),
                Masked = Mask.Currency,
                MaxDecimalPlaces = 2,
                MaxIntegerPlaces = 7,
                Name = "control_" + fieldNumber.ToString(),
                Size = new System.Drawing.Size(this.Width - (_labelWidth + 10), 20),
                TabIndex = 1,
                UnMaskedText = "",
                Text = "",
			};
		}

        /// <summary>
        /// AllowNoDate lets DateText stay empty to mean no value; Value is set to today only as a
        /// starting point, and readers check DateText first.
        /// </summary>
        private TxDateTimePicker BuildDateTimePicker(int fieldNumber)
		{
			return new TxDateTimePicker(){
                AllowNoDate = true,
                Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right),
                Format = DateFormats.ShortDate,
                Location = new System.Drawing.Point(_labelWidth + 10, 0),
                Name = "control_" + fieldNumber.ToString(),
                Size = new System.Drawing.Size(this.Width - (_labelWidth + 10), 20),
                TabIndex = 1,
                Value =  System.DateTime.Today,
                DateText = ""
			};
		}

        /// <summary>
        /// Drop-down list of the active CD99 descriptions whose code equals the field number, with
        /// a "- None -" entry first.
        /// </summary>
        private TxInterface.ComboBox BuildComboBox(int fieldNumber)
		{
			TxInterface.ComboBox comboBox = new TxInterface.ComboBox();
			// 
			// control
			// 
			comboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
			// DropDownList style restricts input to list entries, so SelectedValue is always one
			// of the loaded descriptions or nothing.
			comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox.Location = new System.Drawing.Point(_labelWidth + 10, 0);
			comboBox.Name = "control_" + fieldNumber.ToString();
			comboBox.DisabledComboBoxBackground = System.Drawing.SystemColors.Window;
			comboBox.Size = new System.Drawing.Size(this.Width - (_labelWidth + 10), 21);
			comboBox.TabIndex = 0;
			comboBox.Text = "";

			// The "- None -" row occupies index 0, which is why reading treats SelectedIndex 0 as
			// no value.
			DataTable codeTable = new DataTable();
			codeTable.Columns.Add("CD99_DESC", typeof (string));

			codeTable.Rows.Add(new object[] { "- None -" });

			MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
			// A separate Database instance is opened per combo box, so building many table fields
			// opens several connections.
			DataView codeView = db.GetDataView("SELECT CD99_DESC FROM CD99 WHERE CD99_CODE = " + fieldNumber.ToString() + " AND CD99_ACTIVE = 1", "cd99");

			foreach(DataRow row in codeView.Table.Rows)
			{
				codeTable.Rows.Add(new object[] { row[0] });		
			}
			
			// Value and display member are both the description, so the stored field value is the
			// description text itself.
			comboBox.DataSource = codeTable.DefaultView;
			comboBox.ValueMember = "CD99_DESC";
			comboBox.DisplayMember = "CD99_DESC";
														
			return comboBox;
		}

		/// <summary>
		/// Measures text in the default Label font on a 1x1 bitmap, so widths match labels that
		/// keep the default font.
		/// </summary>
		private Size GetTextSize(String text)
		{
			Size result;
			using (Graphics ImageHandler = Graphics.FromImage(new Bitmap(1, 1))){
                result = ImageHandler.MeasureString(text, new System.Windows.Forms.Label().Font).ToSize();
            }

			return result;
		}
		
		#endregion

		#region Public methods
		
		/// <summary>
		/// Writes an event log entry for each custom field whose current value differs from the
		/// baseline, asking for a change reason when required.
		/// </summary>
		private void LogChangedFields()
		{
			// start with the proper custom fields
			int sysfields_id = 0;
			int customFieldNumber = 1;
			
			// Sysfields ids for the section start at 138, 259 or 333; the container section has no
			// case and keeps 0.
			switch(_customFieldSection)
			{
				case CustomFieldFor.Customer:
					sysfields_id = 138;
					break;
				case CustomFieldFor.Site:
					sysfields_id = 259;
					break;
				case CustomFieldFor.Service:
					sysfields_id = 333;
					break;
			}
			
			// compare the orginal custom fields to the current custom fields.
			bool saveToEventLog = false;
			string changeReason = "";
			// With no baseline every non-null current value is logged as a change from an empty
			// value.
			if(_originalList == null)
			{
				foreach(object o in GetCustomFieldValuesFromControl())
				{
					// The logging check runs first and sets saveToEventLog through ref even when
					// the value is null.
					if(MelveZo.TxLogging.TxLog.CheckIfCustomerFieldIsLogged(sysfields_id, ref saveToEventLog) && o != null)
					{
						
						changeReason = "";
						// The user's stored default reason for the level is loaded first and
						// passed by ref, so the dialog can keep or replace it.
						if(saveToEventLog)
						{
							switch(_customFieldSection)
							{
								case CustomFieldFor.Customer:
                                    changeReason = MelveZo.User.CustomerChangeReason;
                                    JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.CUSTOMER, ref changeReason);
									break;
								case CustomFieldFor.Site:
                                    changeReason = MelveZo.User.SiteChangeReason;
                                    JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.SITE, ref changeReason);
									break;
                                case CustomFieldFor.Service:
                                    changeReason = MelveZo.User.ServiceChangeReason;
                                    JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.SERVICE, ref changeReason);
                                    break;
							}
						}
						// Pass the value in and write to the Event Log
						string eventText = "The '" + _customFieldSection + " Custom " + customFieldNumber + "' has been changed from '' to '" + o.ToString() + "'.";
						// The section prints by enum name, giving text such as "The 'Site Custom
						// 3' has been changed from '' to 'X'."
						MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.HaulitCustomCHG, eventText, _currentCustomer, _currentSite, _currentService, sysfields_id, changeReason, "", o.ToString());		
					}		
					// Both counters advance for every slot, logged or not, so slot i always maps
					// to base id + i and custom number i + 1.
					sysfields_id ++;
					customFieldNumber ++;
				}
			}
			else
			{
				ArrayList newList = GetCustomFieldValuesFromControl();

				// Walks all ten slots; both lists are expected to hold ten entries.
				for(int index = 0; index <= 9; index++)
				{
					if(MelveZo.TxLogging.TxLog.CheckIfCustomerFieldIsLogged(sysfields_id, ref saveToEventLog))
					{
						// A change is null on one side only, or differing string forms when both
						// are set; "5" and 5 compare equal as strings.
						if((newList[index] == null && _originalList[index] != null)
							|| (newList[index] != null && _originalList[index] == null)
							|| (newList[index] != null && _originalList[index] != null && !newList[index].ToString().Equals(_originalList[index].ToString())))
						{
							changeReason = "";
							if(saveToEventLog)
							{
								switch(_customFieldSection)
								{
									case CustomFieldFor.Customer:
										changeReason = MelveZo.User.CustomerChangeReason;
										JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.CUSTOMER, ref changeReason);
										break;
									case CustomFieldFor.Site:
										changeReason = MelveZo.User.SiteChangeReason;
										JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.SITE, ref changeReason);
										break;
									case CustomFieldFor.Service:
										changeReason = MelveZo.User.ServiceChangeReason;
										JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.SERVICE, ref changeReason);
										break;
								}
							}
							// Pass the old and new values in and write to the Event Log
							string oldValue = _originalList[index] == null ? "" : _originalList[index].ToString();
							string newValue = newList[index] == null ? "" : newList[index].ToString();
							string eventText = "The '" + _customFieldSection + " Custom " + customFieldNumber + "' has been changed from '" + oldValue + "' to '" + newValue + "'.";
							MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.HaulitCustomCHG, eventText, _currentCustomer, _currentSite, _currentService, sysfields_id, changeReason, oldValue, newValue);
						}
					}
					sysfields_id ++;
					customFieldNumber ++;
				}
			}
		}

        /// <summary>
        /// Logs every non-null service field as copied, using the service ids 333 to 342.
        /// </summary>
        public void LogCopiedServiceFields()
        {
            // start with the proper custom fields
            int sysfields_id = 0;
            int customFieldNumber = 1;

            // The user's default service reason is used as-is; the dialog is shown only if that
            // reason is empty.
            string changeReason = MelveZo.User.ServiceChangeReason;
            bool saveToEventLog = false;

            sysfields_id = 333;

            ArrayList values = GetCustomFieldValuesFromControl();

            for (int index = 0; index <= 9; index++)
            {
                if (values[index] != null)
                {
                    // Only the ref output is used here; the field is logged whether or not this
                    // check returns true.
                    MelveZo.TxLogging.TxLog.CheckIfCustomerFieldIsLogged(sysfields_id, ref saveToEventLog);

                    // Once a reason is chosen it stays in changeReason, so the dialog appears at
                    // most once per call.
                    if (saveToEventLog && changeReason.Length == 0)
                    {
                        JalreRa.ChangeReasonDialog.dlgSelectChangeReason.GetChangeReason(JalreRa.ChangeReasonDialog.ChangeReasonLevel.SERVICE, ref changeReason);
                    }

                    // Pass the value in and write to the Event Log
                    string newValue = values[index].ToString();
                    string eventText = "The Service Custom " + customFieldNumber + "' has been copied as '" + newValue + "'.";
                    // The old value is passed as null because a copy has no previous value.
                    MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.HaulitCustomCopy, eventText, _currentCustomer, _currentSite, _currentService, sysfields_id, changeReason, null, newValue);
                }
                sysfields_id++;
                customFieldNumber++;
            }
        }

		/// <summary>
		/// Reads the section's field definitions and creates one row per definition; call once
		/// before loading values.
		/// </summary>
		public void InitializePanels()
		{
			// Select required fields section
			string sqlStatement = "SELECT * FROM sy10";

			// Each section reads its ten field numbers, e.g. Service reads SY10_FLD 20 through 29.
			switch(_customFieldSection)
			{
				case CustomFieldFor.Customer:
					sqlStatement += " WHERE SY10_FLD >= 0 AND SY10_FLD <= 9";
					break;
				case CustomFieldFor.Site:
					sqlStatement += " WHERE SY10_FLD >= 10 AND SY10_FLD <= 19";
					break;
				case CustomFieldFor.Service:
					sqlStatement += " WHERE SY10_FLD >= 20 AND SY10_FLD <= 29";
					break;
				case CustomFieldFor.Container:
					sqlStatement += " WHERE SY10_FLD >= 30 AND SY10_FLD <= 39";
					break;
			}


			MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);			
			DataView view = db.GetDataView(sqlStatement, "sy10");

			// find the largest decription for the label width
			_labelWidth = 0;
			// First pass finds the widest "description : " text so every input lines up in one
			// column.
			foreach(DataRowView row in view)
			{
				int descSize = this.GetTextSize(row["SY10_DESC"].ToString() + " : ").Width;
				_labelWidth = (descSize > _labelWidth) ? descSize : _labelWidth;
			}

			foreach(DataRowView row in view)
			{
				// The casts unbox SY10_FLD and SY10_FLDT directly, so both columns must hold int
				// values.
				CreatePanel((int)row["SY10_FLD"], (int)row["SY10_FLDT"], row["SY10_DESC"].ToString());	
			}
			// Added after the rows are built, so it only affects controls positioned by later
			// calls.
			_labelWidth += 8;
		}

		/// <summary>
		/// Customer-only load; site and service keys are reset to -1 so the customer branch of the
		/// query is chosen.
		/// </summary>
		public void LoadCustomFieldValues(int customerNumber)
		{
			_currentCustomer = customerNumber;
			_currentSite = -1;
			_currentService = -1;
			LoadCustomFieldValues(customerNumber, -1, -1, "");

			// For intercompany installations, the labels are recoloured and the intercompany flag
			// is read from cp01.
			if ( MelveZo.User.iHaulIt == MelveZo.User.ProductLevel.INTERCOMPANY ) 
			{
				RecolorLabels(_currentCustomer);
			}
		}

		public void LoadCustomFieldValues(int customerNumber, int siteNumber)
		{
			_currentCustomer = customerNumber;
			_currentSite = siteNumber;
			_currentService = -1;
			LoadCustomFieldValues(customerNumber, siteNumber, -1, "");

		}

		/// <summary>
		/// Loads without field security, so CheckFieldSecurity is skipped until a security list is
		/// supplied.
		/// </summary>
		public void LoadCustomFieldValues(int customerNumber, int siteNumber, int serviceNumber, string container)
		{
            LoadCustomFieldValues(customerNumber, siteNumber, serviceNumber, container, null);
		}

        /// <summary>
        /// Stores the keys and security list, picks the table matching the section, and fills the
        /// controls from the single matching row.
        /// </summary>
        public void LoadCustomFieldValues(int customerNumber, int siteNumber, int serviceNumber, string container, DataView fieldSecurity)
        {
            _currentCustomer = customerNumber;
            _currentSite = siteNumber;
            _currentService = serviceNumber;
            _container = container;
            _fieldSecurityList = fieldSecurity;
            
            
            ArrayList valueList = new ArrayList();
			
            string sqlStatement = "";
            string tableName = "";
			// The table follows this panel's section and needs its key to be set. A container is
			// used only when no earlier branch matches.
			if(_currentService != -1 && _customFieldSection == CustomFieldFor.Service)
			{
                sqlStatement += " SELECT CM05_FLD1 AS FLD1, CM05_FLD2 AS FLD2, CM05_FLD3 AS FLD3, CM05_FLD4 AS FLD4, ";
                sqlStatement += " CM05_FLD5 AS FLD5, CM05_FLD6 AS FLD6, CM05_FLD7 AS FLD7, ";
                sqlStatement += " CM05_FLD8 AS FLD8, CM05_FLD9 AS FLD9, CM05_FLD10 AS FLD10 ";
                sqlStatement += " FROM CM05 ";
				sqlStatement += " WHERE CM05_CUST = " + _currentCustomer.ToString();
				sqlStatement += " AND CM05_SITE = " + _currentSite.ToString();
				sqlStatement += " AND CM05_SERV = " + _currentService.ToString();
				tableName = "cm05";
			}
			else if(_currentSite != - 1 && _customFieldSection == CustomFieldFor.Site)
			{
                sqlStatement += " SELECT CM04_FLD1 AS FLD1, CM04_FLD2 AS FLD2, CM04_FLD3 AS FLD3, CM04_FLD4 AS FLD4, ";
                sqlStatement += " CM04_FLD5 AS FLD5, CM04_FLD6 AS FLD6, CM04_FLD7 AS FLD7, ";
                sqlStatement += " CM04_FLD8 AS FLD8, CM04_FLD9 AS FLD9, CM04_FLD10 AS FLD10 ";
                sqlStatement += " FROM cm04 ";
				sqlStatement += " WHERE CM04_CUST = " + _currentCustomer.ToString();
				sqlStatement += " AND CM04_SITE = " + _currentSite.ToString();
				tableName = "cm04";
			}
			else if(_currentCustomer != -1 && _customFieldSection == CustomFieldFor.Customer)
			{
                sqlStatement += " SELECT CM03_FLD1 AS FLD1, CM03_FLD2 AS FLD2, CM03_FLD3 AS FLD3, CM03_FLD4 AS FLD4, ";
                sqlStatement += " CM03_FLD5 AS FLD5, CM03_FLD6 AS FLD6, CM03_FLD7 AS FLD7, ";
                sqlStatement += " CM03_FLD8 AS FLD8, CM03_FLD9 AS FLD9, CM03_FLD10 AS FLD10 ";
                sqlStatement += " FROM cm03 ";
				sqlStatement += " WHERE CM03_CUST = " + _currentCustomer.ToString();
				tableName = "cm03";
			}
			else if(_container != "")
			{
                sqlStatement += " SELECT CI01_FLD1 AS FLD1, CI01_FLD2 AS FLD2, CI01_FLD3 AS FLD3, CI01_FLD4 AS FLD4, ";
                sqlStatement += " CI01_FLD5 AS FLD5, CI01_FLD6 AS FLD6, CI01_FLD7 AS FLD7, ";
                sqlStatement += " CI01_FLD8 AS FLD8, CI01_FLD9 AS FLD9, CI01_FLD10 AS FLD10 ";
                sqlStatement += " FROM CI01 ";
				// The container key is trimmed and passed through CheckSingleQuotation before
				// being placed inside quotes.
				sqlStatement += " WHERE CI01_UNIT = '" + MelveZo.CommonUtility.CheckSingleQuotation(_container.ToString().Trim()) + "'";
				tableName = "ci01";
			}
			else
			{
                // No usable key for the section: controls are reset and the keys set to -1 or "",
                // leaving _originalList as it was.
                ClearAllCustomFields();
				return;
			}

			// Uses the shared db field rather than a fresh connection.
			DataView view = db.GetDataView(sqlStatement, tableName);

			// When no row or more than one row matches, the controls and the baseline are emptied.
			if(view.Count == 1)
			{
				// DBNull is turned into null so later null checks treat a database null as an
				// empty field.
				valueList.Add(view[0]["FLD1"] == System.DBNull.Value? null : view[0]["FLD1"]);
				valueList.Add(view[0]["FLD2"] == System.DBNull.Value? null : view[0]["FLD2"]);
				valueList.Add(view[0]["FLD3"] == System.DBNull.Value? null : view[0]["FLD3"]);
				valueList.Add(view[0]["FLD4"] == System.DBNull.Value? null : view[0]["FLD4"]);
				valueList.Add(view[0]["FLD5"] == System.DBNull.Value? null : view[0]["FLD5"]);
				valueList.Add(view[0]["FLD6"] == System.DBNull.Value? null : view[0]["FLD6"]);
				valueList.Add(view[0]["FLD7"] == System.DBNull.Value? null : view[0]["FLD7"]);
				valueList.Add(view[0]["FLD8"] == System.DBNull.Value? null : view[0]["FLD8"]);
				valueList.Add(view[0]["FLD9"] == System.DBNull.Value? null : view[0]["FLD9"]);
				valueList.Add(view[0]["FLD10"] == System.DBNull.Value? null : view[0]["FLD10"]);
				LoadCustomFieldValues(valueList);
                
			}
			else
			{
				// Ten nulls become the baseline, so any value typed later counts as a change.
				LoadCustomFieldValues(new ArrayList(new object[10]));
			}
		}

		/// <summary>
		/// Fills each row from a ten-slot list and keeps that same list object as the
		/// change-detection baseline.
		/// </summary>
		public void LoadCustomFieldValues(ArrayList valueList)
		{
			_originalList = valueList;

			for(int index = 0; index <= 9; index++)
			{
				// Slot index plus the section offset gives the panel's field number, e.g. Site
				// slot 3 is panel_13.
				int fldNumber = index;
				
				switch(_customFieldSection)
				{
					case CustomFieldFor.Customer:
						fldNumber += 0;
						break;
					case CustomFieldFor.Site:
						fldNumber += 10;
						break;
					case CustomFieldFor.Service:
						fldNumber += 20;
						break;
					case CustomFieldFor.Container:
						fldNumber += 30;
						break;
				}

				foreach(Panel panel in this.Controls)
				{
					if(panel.Name == "panel_" + fldNumber.ToString())
					{
						// Index 1 is the input because CreatePanel adds the label first.
						Control con = panel.Controls[1];
						if(con is TxInterface.TxMaskedTextBox)
						{
							// Load values in the box
							if(valueList[index] == null)
							{
								((TxMaskedTextBox)con).UnMaskedText = "";
							}
							else
							{
								((TxMaskedTextBox)con).UnMaskedText = valueList[index].ToString();
							}
						}
						else if (con is System.Windows.Forms.TextBox)
						{
							// Load values in the box
							if(valueList[index] == null)
							{
								((System.Windows.Forms.TextBox)con).Text = "";
							}
							else
							{
								((System.Windows.Forms.TextBox)con).Text = valueList[index].ToString();
							}
						}
						else if (con is TxDateTimePicker)
						{
							// Load values in the box
							if(valueList[index] == null || valueList[index].ToString().Trim().Length == 0)
							{
								((TxDateTimePicker)con).DateText = "";
							}
							else
							{
                                // An unparsable stored date clears the picker instead of throwing.
                                try
                                {
                                    ((TxDateTimePicker)con).Value = DateTime.Parse(valueList[index].ToString());
                                }
                                catch
                                {
                                    ((TxDateTimePicker)con).DateText = "";
                                }
							}
						}
						else if (con is TxInterface.ComboBox)
						{
							// Load values in the box
							if(valueList[index] == null)
							{
								((TxInterface.ComboBox)con).SelectedIndex = -1;
							}
							else
							{
								((TxInterface.ComboBox)con).SelectedValue = valueList[index].ToString();
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns ten slots for the section in field order, with null for empty or missing fields.
		/// </summary>
		public ArrayList GetCustomFieldValuesFromControl()
		{
			ArrayList valueList = new ArrayList();

			int startFill = 0;
			int stopFill = 9;

			switch(_customFieldSection)
			{
				case CustomFieldFor.Customer:
					startFill = 0;
					stopFill = 9;
					break;
				case CustomFieldFor.Site:
					startFill = 10;
					stopFill = 19;
					break;
				case CustomFieldFor.Service:
					startFill = 20;
					stopFill = 29;
					break;
				case CustomFieldFor.Container:
					startFill = 30;
					stopFill = 39;
					break;
			}
			
			// Counts through the section's field numbers; each pass should add exactly one entry.
			for(int count = startFill; count <= stopFill; count++)
			{
				foreach(Panel panel in this.Controls)
				{
					if(panel.Name == "panel_" + count.ToString())
					{
						Control con = panel.Controls[1];
						if(con is TxInterface.TxMaskedTextBox)
						{
							// An empty box ends the panel search without adding, leaving the null
							// padding below to fill the slot.
							if(((TxMaskedTextBox)con).TextLength > 0)
							{
								valueList.Add(((TxMaskedTextBox)con).UnMaskedText);
							}
							else
							{
								break;
							}
						}
						else if (con is System.Windows.Forms.TextBox)
						{
							if(((System.Windows.Forms.TextBox)con).TextLength > 0)
							{
								valueList.Add(((System.Windows.Forms.TextBox)con).Text);
							}
							else
							{
								break;
							}
						}
						else if (con is TxDateTimePicker)
						{
							if(((TxDateTimePicker)con).DateText.Length > 0)
							{
								// Dates are returned as short date strings, the form stored and
								// later compared as text.
								valueList.Add(((TxDateTimePicker)con).Value.ToShortDateString());
							}
							else
							{
								break;
							}
						}
						else if (con is TxInterface.ComboBox)
						{
							// Index 0 is "- None -", so only real selections produce a value.
							if(((TxInterface.ComboBox)con).SelectedIndex > 0)
							{
								valueList.Add(((TxInterface.ComboBox)con).SelectedValue);
							}
							else
							{
								break;
							}
						}
					}
				}
				// Pads a missing slot: at count 12 the list must reach 3 entries, so if the field
				// was empty or had no panel, a null is added.
				if(valueList.Count != (count % 10) + 1)
				{
					valueList.Add(null);
				}
			}
			
			return valueList;
		}
		
		/// <summary>
		/// Empties every input and marks no record loaded.
		/// </summary>
		public void ClearAllCustomFields()
		{
            // With the keys reset, HasChanges() returns false for this section until another load.
            _currentCustomer = -1;
            _currentSite = -1;
            _currentService = -1;
            _container = "";

			foreach(Panel panel in this.Controls)
			{
				Control con = panel.Controls[1];
				if(con is TxInterface.TxMaskedTextBox)
				{
					((TxMaskedTextBox)con).UnMaskedText = "";
                    con.Text = "";
				}
				else if (con is System.Windows.Forms.TextBox)
				{
					((System.Windows.Forms.TextBox)con).Text = "";
				}
				else if (con is TxDateTimePicker)
				{
					((TxDateTimePicker)con).Value = System.DateTime.Today;
					((TxDateTimePicker)con).DateText = "";
				}
				else if (con is TxInterface.ComboBox)
				{
					((TxInterface.ComboBox)con).SelectedIndex = 0;				
				}
			}
		}
		
		/// <summary>
		/// True if the current values differ from the given ten-slot list.
		/// </summary>
		public bool HasChanges(ArrayList originalList)
		{
			// With no baseline, any non-null current value counts as a change.
			if(originalList == null)
			{
				foreach(object o in GetCustomFieldValuesFromControl())
				{
					if(o != null)
					{
						return true;
					}	
				}
				return false;
			}
			else
			{
				ArrayList newList = GetCustomFieldValuesFromControl();

				for(int count = 0; count <= 9; count ++)
				{
					// Null and "" are treated as the same empty value, so original "" against
					// current null is not a change; otherwise string forms are compared.
					if(((newList[count] == null || newList[count].ToString() == "") && (originalList[count] != null && originalList[count].ToString() != ""))
                        || ((newList[count] != null && newList[count].ToString() != "") && (originalList[count] == null || originalList[count].ToString() == "")))
					{
						return true;
					}
					else if(newList[count] != null && originalList[count] != null && !newList[count].ToString().Equals(originalList[count].ToString()))
					{
						return true;
					}
				}
				return false;
			}
		}

        /// <summary>
        /// Reports no changes when no record is loaded for the section, otherwise compares against
        /// the stored baseline.
        /// </summary>
        public bool HasChanges()
        {
            if ((_customFieldSection == CustomFieldFor.Customer && _currentCustomer == -1)
                || (_customFieldSection == CustomFieldFor.Site && _currentSite == -1)
                || (_customFieldSection == CustomFieldFor.Service && _currentService == -1)
                || (_customFieldSection == CustomFieldFor.Container && _container == ""))
            {
                return false;
            }
            return HasChanges(_originalList);
        }
		
		/// <summary>
		/// Enables or disables every label and input in all rows while keeping the normal window
		/// background, then reapplies field security.
		/// </summary>
		public void EnableControls(bool enable)
		{
			foreach(Panel panel in this.Controls)
			{
				foreach(Control con in panel.Controls)
				{
					con.Enabled = enable;

					if(con is System.Windows.Forms.TextBox || con is TxMaskedTextBox || con is TxDateTimePicker)
					{
						con.BackColor = System.Drawing.SystemColors.Window;
					}
					else if(con is TxInterface.ComboBox)
					{
						((TxInterface.ComboBox)con).DisabledComboBoxBackground = System.Drawing.SystemColors.Window;
						((TxInterface.ComboBox)con).DisabledComboBoxTextColor = System.Drawing.SystemColors.ControlDark;
					}
				}
			}
			// Security runs after the blanket enable so it can disable the service fields that are
			// not allowed.
			if(enable)
			{
				CheckFieldSecurity();
			}
		}

        /// <summary>
        /// Disables service fields that are not listed for the service's type in
        /// _fieldSecurityList; it needs a security list, a loaded service and the field security
        /// permission.
        /// </summary>
        private void CheckFieldSecurity()
        {
            // Check service type for field input security
            if (_fieldSecurityList != null && _currentService != -1
                && MelveZo.CommonUtility.HasMenuPermissions(MelveZo.MenuPermissions.Customers_FieldSecurityAccess))
            {
                TxObjects.TxService svc = new TxObjects.TxService(_currentCustomer, _currentSite, _currentService);

                string serviceType = svc.Type.Code;
                if (serviceType != null && serviceType != "")
                {
                    // If no rows exist for the service type, no restriction applies and all fields
                    // stay enabled.
                    object numberOfRows = _fieldSecurityList.Table.Compute("COUNT(CD05FS_CODE)", "CD05FS_CODE = '" + serviceType + "'");
                    int count = numberOfRows == null ? 0 : (int)numberOfRows;

                    if (count != 0)
                    {
                        // Walks the ten service slots with ids 333 to 342, one per value returned.
                        int sysfields_id = 333;

                        ArrayList currentFields = this.GetCustomFieldValuesFromControl();
                        foreach (object f in currentFields)
                        {
                            // DataView.Find searches on the view's sort key, so the list must be
                            // sorted by service type then sysfields id; a miss means the field is
                            // not allowed.
                            if (_fieldSecurityList.Find(new object[] { serviceType, sysfields_id }) < 0)
                            {
                                //Disable controlls 
                                foreach (Panel p in this.Controls)
                                {
                                    // The id is mapped back to a field number, e.g. 335 gives
                                    // control_22.
                                    if (p.Controls[1].Name == "control_" + getFieldNumberfromSYSFIELDS_ID(sysfields_id))
                                    {
                                        p.Controls[1].Enabled = false;
                                        break;
                                    }
                                }
                            }
                            sysfields_id++;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Validates required fields, then writes the ten values to the loaded record's table;
		/// returns false only when validation fails.
		/// </summary>
		public bool SaveCustomFieldsForCurrent()
		{
			if(!CheckRequiredFields())
			{
				return false;
			}

			// Create our update string
			MelveZo.Database db = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
			string sqlUpdate = "";
			// Values are read once and used both for the update and as the new baseline.
			ArrayList valueList = GetCustomFieldValuesFromControl();
            if (_currentService != -1 && _customFieldSection == CustomFieldFor.Service)
			{
				sqlUpdate += " UPDATE CM05 SET ";
				// Single quotes are doubled for SQL, e.g. O'Neil is written as 'O''Neil'; null
				// slots become NULL.
				sqlUpdate += valueList[0] != null ? " CM05_FLD1 = '" + valueList[0].ToString().Replace("'", "''") + "', " : " CM05_FLD1 = NULL, ";
				sqlUpdate += valueList[1] != null ? " CM05_FLD2 = '" + valueList[1].ToString().Replace("'", "''") + "', " : " CM05_FLD2 = NULL, ";
				sqlUpdate += valueList[2] != null ? " CM05_FLD3 = '" + valueList[2].ToString().Replace("'", "''") + "', " : " CM05_FLD3 = NULL, ";
				sqlUpdate += valueList[3] != null ? " CM05_FLD4 = '" + valueList[3].ToString().Replace("'", "''") + "', " : " CM05_FLD4 = NULL, ";
				sqlUpdate += valueList[4] != null ? " CM05_FLD5 = '" + valueList[4].ToString().Replace("'", "''") + "', " : " CM05_FLD5 = NULL, ";
				sqlUpdate += valueList[5] != null ? " CM05_FLD6 = '" + valueList[5].ToString().Replace("'", "''") + "', " : " CM05_FLD6 = NULL, ";
				sqlUpdate += valueList[6] != null ? " CM05_FLD7 = '" + valueList[6].ToString().Replace("'", "''") + "', " : " CM05_FLD7 = NULL, ";
				sqlUpdate += valueList[7] != null ? " CM05_FLD8 = '" + valueList[7].ToString().Replace("'", "''") + "', " : " CM05_FLD8 = NULL, ";
				sqlUpdate += valueList[8] != null ? " CM05_FLD9 = '" + valueList[8].ToString().Replace("'", "''") + "', " : " CM05_FLD9 = NULL, ";
				// The tenth column has no trailing comma because the WHERE clause follows.
				sqlUpdate += valueList[9] != null ? " CM05_FLD10 = '" + valueList[9].ToString().Replace("'", "''") + "' " : " CM05_FLD10 = NULL ";
                sqlUpdate += " WHERE CM05_CUST = " + _currentCustomer.ToString();
                sqlUpdate += " AND CM05_SITE = " + _currentSite.ToString();
                sqlUpdate += " AND CM05_SERV = " + _currentService.ToString();

			}
            else if (_currentSite != -1 && _customFieldSection == CustomFieldFor.Site)
			{
                sqlUpdate += " UPDATE CM04 SET ";
                sqlUpdate += valueList[0] != null ? " CM04_FLD1 = '" + valueList[0].ToString().Replace("'", "''") + "', " : " CM04_FLD1 = NULL, ";
                sqlUpdate += valueList[1] != null ? " CM04_FLD2 = '" + valueList[1].ToString().Replace("'", "''") + "', " : " CM04_FLD2 = NULL, ";
                sqlUpdate += valueList[2] != null ? " CM04_FLD3 = '" + valueList[2].ToString().Replace("'", "''") + "', " : " CM04_FLD3 = NULL, ";
                sqlUpdate += valueList[3] != null ? " CM04_FLD4 = '" + valueList[3].ToString().Replace("'", "''") + "', " : " CM04_FLD4 = NULL, ";
                sqlUpdate += valueList[4] != null ? " CM04_FLD5 = '" + valueList[4].ToString().Replace("'", "''") + "', " : " CM04_FLD5 = NULL, ";
                sqlUpdate += valueList[5] != null ? " CM04_FLD6 = '" + valueList[5].ToString().Replace("'", "''") + "', " : " CM04_FLD6 = NULL, ";
                sqlUpdate += valueList[6] != null ? " CM04_FLD7 = '" + valueList[6].ToString().Replace("'", "''") + "', " : " CM04_FLD7 = NULL, ";
                sqlUpdate += valueList[7] != null ? " CM04_FLD8 = '" + valueList[7].ToString().Replace("'", "''") + "', " : " CM04_FLD8 = NULL, ";
                sqlUpdate += valueList[8] != null ? " CM04_FLD9 = '" + valueList[8].ToString().Replace("'", "''") + "', " : " CM04_FLD9 = NULL, ";
                sqlUpdate += valueList[9] != null ? " CM04_FLD10 = '" + valueList[9].ToString().Replace("'", "''") + "' " : " CM04_FLD10 = NULL ";
                sqlUpdate += " WHERE CM04_CUST = " + _currentCustomer.ToString();
                sqlUpdate += " AND CM04_SITE = " + _currentSite.ToString();

			}
            else if (_currentCustomer != -1 && _customFieldSection == CustomFieldFor.Customer)
			{
                sqlUpdate += " UPDATE CM03 SET ";
                sqlUpdate += valueList[0] != null ? " CM03_FLD1 = '" + valueList[0].ToString().Replace("'", "''") + "', " : " CM03_FLD1 = NULL, ";
                sqlUpdate += valueList[1] != null ? " CM03_FLD2 = '" + valueList[1].ToString().Replace("'", "''") + "', " : " CM03_FLD2 = NULL, ";
                sqlUpdate += valueList[2] != null ? " CM03_FLD3 = '" + valueList[2].ToString().Replace("'", "''") + "', " : " CM03_FLD3 = NULL, ";
                sqlUpdate += valueList[3] != null ? " CM03_FLD4 = '" + valueList[3].ToString().Replace("'", "''") + "', " : " CM03_FLD4 = NULL, ";
                sqlUpdate += valueList[4] != null ? " CM03_FLD5 = '" + valueList[4].ToString().Replace("'", "''") + "', " : " CM03_FLD5 = NULL, ";
                sqlUpdate += valueList[5] != null ? " CM03_FLD6 = '" + valueList[5].ToString().Replace("'", "''") + "', " : " CM03_FLD6 = NULL, ";
                sqlUpdate += valueList[6] != null ? " CM03_FLD7 = '" + valueList[6].ToString().Replace("'", "''") + "', " : " CM03_FLD7 = NULL, ";
                sqlUpdate += valueList[7] != null ? " CM03_FLD8 = '" + valueList[7].ToString().Replace("'", "''") + "', " : " CM03_FLD8 = NULL, ";
                sqlUpdate += valueList[8] != null ? " CM03_FLD9 = '" + valueList[8].ToString().Replace("'", "''") + "', " : " CM03_FLD9 = NULL, ";
                sqlUpdate += valueList[9] != null ? " CM03_FLD10 = '" + valueList[9].ToString().Replace("'", "''") + "' " : " CM03_FLD10 = NULL ";
                sqlUpdate += " WHERE CM03_CUST = " + _currentCustomer.ToString();

			}
            else if (_container != "" && _customFieldSection == CustomFieldFor.Container)
			{
                sqlUpdate += " UPDATE CI01 SET ";
                sqlUpdate += valueList[0] != null ? " CI01_FLD1 = '" + valueList[0].ToString().Replace("'", "''") + "', " : " CI01_FLD1 = NULL, ";
                sqlUpdate += valueList[1] != null ? " CI01_FLD2 = '" + valueList[1].ToString().Replace("'", "''") + "', " : " CI01_FLD2 = NULL, ";
                sqlUpdate += valueList[2] != null ? " CI01_FLD3 = '" + valueList[2].ToString().Replace("'", "''") + "', " : " CI01_FLD3 = NULL, ";
                sqlUpdate += valueList[3] != null ? " CI01_FLD4 = '" + valueList[3].ToString().Replace("'", "''") + "', " : " CI01_FLD4 = NULL, ";
                sqlUpdate += valueList[4] != null ? " CI01_FLD5 = '" + valueList[4].ToString().Replace("'", "''") + "', " : " CI01_FLD5 = NULL, ";
                sqlUpdate += valueList[5] != null ? " CI01_FLD6 = '" + valueList[5].ToString().Replace("'", "''") + "', " : " CI01_FLD6 = NULL, ";
                sqlUpdate += valueList[6] != null ? " CI01_FLD7 = '" + valueList[6].ToString().Replace("'", "''") + "', " : " CI01_FLD7 = NULL, ";
                sqlUpdate += valueList[7] != null ? " CI01_FLD8 = '" + valueList[7].ToString().Replace("'", "''") + "', " : " CI01_FLD8 = NULL, ";
                sqlUpdate += valueList[8] != null ? " CI01_FLD9 = '" + valueList[8].ToString().Replace("'", "''") + "', " : " CI01_FLD9 = NULL, ";
                sqlUpdate += valueList[9] != null ? " CI01_FLD10 = '" + valueList[9].ToString().Replace("'", "''") + "' " : " CI01_FLD10 = NULL ";
                sqlUpdate += " WHERE CI01_UNIT = '" + MelveZo.CommonUtility.CheckSingleQuotation(_container) + "'";
			}
			else
			{
				// No record loaded for the section: nothing is written but the save still reports
				// success.
				return true;
			}

			// Logging must run before _originalList is replaced, since it compares the controls
			// against the old baseline.
			if(_enableLogging)
			{
				// Log any changed fields to the event log writer
				LogChangedFields();
			}

			// Save and return the result
			db.ExcuteSqlNonQuery(sqlUpdate);
			// The saved values become the baseline, so HasChanges returns false until the user
			// edits again.
			_originalList = valueList;
			return true;
		}

		/// <summary>
		/// Finds the first required field with no value, focuses its input and shows a message;
		/// returns false on the first miss.
		/// </summary>
		public bool CheckRequiredFields()
		{
			// start with the proper custom fields
			int sysfields_id = 0;
			int customFieldNumber = 1;
			
			// Container fields start at 343, which getFieldNumberfromSYSFIELDS_ID maps back to
			// field 30.
			switch(_customFieldSection)
			{
				case CustomFieldFor.Customer:
					sysfields_id = 138;
					break;
				case CustomFieldFor.Site:
					sysfields_id = 259;
					break;
				case CustomFieldFor.Service:
					sysfields_id = 333;
					break;
				case CustomFieldFor.Container:
					sysfields_id = 343;
					break;
			}

			ArrayList valueList = GetCustomFieldValuesFromControl();
			// Check for required values
			foreach(object o in valueList)
			{
				// Intercompany customers use the intercompany required list, and a disabled input
				// does not exempt the field.
				if ( MelveZo.User.iHaulIt == MelveZo.User.ProductLevel.INTERCOMPANY && _bIntercompany )
				{
					// Use different list for InterCompany
					if(MelveZo.TxLogging.TxLog.CheckIfFieldIsRequired(sysfields_id, _bIntercompany) && o == null)
					{
						foreach(Panel panel in this.Controls)
						{
							if(panel.Controls[1].Name == "control_" + getFieldNumberfromSYSFIELDS_ID(sysfields_id))
							{
								panel.Controls[1].Focus();

								// The label text minus its colon becomes the field name, e.g. "PO
								// Number : " gives "PO Number".
								MelveZo.MessageDialogs.TxMessageDialog.RequiredFieldMessage(panel.Controls[0].Text.Replace(":", "").Trim());
								return false;
							}
						}
					}
				}
				else if(MelveZo.TxLogging.TxLog.CheckIfFieldIsRequired(sysfields_id) && o == null)
				{
					foreach(Panel panel in this.Controls)
					{
						// On the normal path only enabled inputs are reported, so fields locked by
						// field security are not demanded.
						if(panel.Controls[1].Enabled && panel.Controls[1].Name == "control_" + getFieldNumberfromSYSFIELDS_ID(sysfields_id))
						{
							panel.Controls[1].Focus();

							MelveZo.MessageDialogs.TxMessageDialog.RequiredFieldMessage(panel.Controls[0].Text.Replace(":", "").Trim());
							return false;
						}
					}
				}

				// Advances with each slot so slot i always checks base id + i.
				sysfields_id ++;
				customFieldNumber ++;
			}		

			return true;
		}

		/// <summary>
		/// Maps a field number to its sysfields id: 0-9 add 138, 10-19 become 259 onward, 20 and up
		/// become 333 onward, e.g. 23 gives 336 and 30 gives 343.
		/// </summary>
		private int getSYSFIELDS_IDfromFieldNumber(int fieldNumber)
		{
			int SYSFIELDS_ID = -1;

			if(fieldNumber < 10)
			{
				SYSFIELDS_ID = fieldNumber + 138;
			}
			else if(fieldNumber >= 20)
			{
				SYSFIELDS_ID = (fieldNumber - 20) + 333;
			}
			else
			{
				SYSFIELDS_ID = (fieldNumber - 10) + 259;
			}

			return SYSFIELDS_ID;
		}

		/// <summary>
		/// Inverse of the mapping above: ids below 200 subtract 138, 200-299 give 10 onward, the
		/// rest give 20 onward, e.g. 261 gives 12.
		/// </summary>
		private int getFieldNumberfromSYSFIELDS_ID(int SYSFIELDS_ID)
		{
			int fieldNumber = -1;

			if(SYSFIELDS_ID < 200)
			{
				fieldNumber = SYSFIELDS_ID - 138;
			}
			else if(SYSFIELDS_ID >= 200 && SYSFIELDS_ID < 300)
			{
				fieldNumber = (SYSFIELDS_ID - 259) + 10;
			}
			else
			{
				fieldNumber = (SYSFIELDS_ID - 333) + 20;
			}
			return fieldNumber;
		}

		#endregion

		/// <summary>
		/// Reads the customer's intercompany flag, then colours the customer field labels SeaGreen
		/// or black by the matching required list.
		/// </summary>
		public void RecolorLabels( int customer )
		{
			_currentCustomer = customer;
     
			DataView dv  = db.GetDataView("select cp01_interco from cp01 where cp01_cust = " + _currentCustomer.ToString(), "intercomp");

			// A customer with no cp01 row is treated as not intercompany.
			if ( dv.Table.Rows.Count > 0 )
				_bIntercompany = Convert.ToBoolean( dv[0]["cp01_interco"]);
			else
				_bIntercompany = false;


			int count = -1;

			// Covers only customer ids 138-147; count runs 0 to 9 so each id matches label_0
			// through label_9.
			for (int i = 138; i <= 147; i++) 
			{
				count++;
				
				if (MelveZo.TxLogging.TxLog.CheckIfFieldIsRequired(i, _bIntercompany))
				{
					foreach(Panel p in this.Controls)
					{
						if(p.Controls[0].Name == "label_" + count.ToString())
						{
							p.Controls[0].ForeColor = Color.SeaGreen;
						}
					}
				}
				else
				{
					foreach(Panel p in this.Controls)
					{
						if(p.Controls[0].Name == "label_" + count.ToString())
						{
							p.Controls[0].ForeColor = Color.Black;
						}
					}
				}
			}
		}
	}
}
