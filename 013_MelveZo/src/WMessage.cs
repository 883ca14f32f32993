/*
 * Sends window messages to the framework window User.MHandler to open screens and toggle parts of
 * its UI, adjusts Windows settings and menus through user32 imports, and loads a plug-in form from
 * a .dll by reflection. Every command travels as message 32868 with a WIN_WPARAM_TYPE code in
 * wParam. lParam is 1 when arguments were stored in the static args field and 0 when not, and the
 * static oParent carries an optional parent form. Each command call overwrites args and oParent,
 * so the framework's handler reads the values of the most recent call. MessageTypeHandler maps
 * some codes to the DLL and form class that implement them.
 */
using System;

using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

using MelveZo;

namespace MelveZo
{
    /// <summary>
    /// Every member is static, so args and oParent are shared by all callers in the process.
    /// </summary>
    public class WMessage
    {
        // this is added only for winservice calls to pass a parent form
        public static System.Windows.Forms.Form oParent = null;


        #region Change Windows XP Style Hot Key Annotation
        /// <summary>
        /// Flags for the fWinIni argument of SystemParametersInfo; None applies a change without
        /// writing it to the user profile or broadcasting it.
        /// </summary>
        [Flags]
        private enum SPIF
        {
            None = 0x00,
            SPIF_UPDATEINIFILE = 0x0001,
            SPIF_SENDCHANGE = 0x0002,
            SPIF_SENDWININICHANGE = 0x0002
        }

        /// <summary>
        /// Action codes; the menu-underline names are aliases that carry the same values as the
        /// keyboard-cue codes.
        /// </summary>
        public enum SPI : uint
        {
            SPI_GETKEYBOARDCUES = 0x100A,
            SPI_SETKEYBOARDCUES = 0x100B,
            SPI_GETMENUUNDERLINES = SPI_GETKEYBOARDCUES,
            SPI_SETMENUUNDERLINES = SPI_SETKEYBOARDCUES,
        };

        [DllImport("Kernel32.dll")]
        public static extern int GetLastError();

        /// <summary>
        /// pvParam is an IntPtr passed by value because SPI_SETKEYBOARDCUES takes its on or off
        /// value in pvParam itself rather than through a pointer.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SystemParametersInfo(
            SPI uiAction,
            uint uiParam,
            IntPtr pvParam,
            SPIF fWinIni
        );

        /// <summary>
        /// Turns keyboard-cue underlining on by passing 1 to SPI_SETKEYBOARDCUES when pvParam reads
        /// zero; with SPIF.None the change is neither saved to the profile nor broadcast to other
        /// windows.
        /// </summary>
        public static void SetHotKeyUnderline()
        {
            IntPtr pvParam = new IntPtr();

            // check current setting state
            SystemParametersInfo(SPI.SPI_GETKEYBOARDCUES, 0, pvParam, SPIF.None);
            if (pvParam.ToInt32() == 0)
            {
                // change value to true in the underlying system
                pvParam = (IntPtr)1;

                // will only change systme wide setting 
                SystemParametersInfo(
                   SPI.SPI_SETKEYBOARDCUES,
                   0,
                   pvParam,
                   SPIF.None
                );
            }
        }
        #endregion

        #region Windows API
        /// <summary>
        /// SendMessage blocks until the target window has handled the message, while PostMessage
        /// queues it and returns at once; window handles are passed as int.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int PostMessage(int hWnd, uint Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern int DrawMenuBar(int hWnd);

        [DllImport("user32.dll")]
        public static extern int GetMenuItemCount(int hMenu);

        /// <summary>
        /// With bRevert 0, GetSystemMenu returns the handle of the window's own copy of the system
        /// menu, which DestroySysMenu then destroys.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMenu(int hWnd, int bRevert);

        [DllImport("user32.dll")]
        public static extern int RemoveMenu(int hWnd, int nPosition, int wFlags);

        [DllImport("user32.dll")]
        public static extern int DestroyMenu(int hWnd);

        [DllImport("user32.dll")]
        public static extern int DeleteMenu(int hWnd, int nPosition, int wFlags);

        [DllImport("user32.dll")]
        public static extern bool EnableMenuItem(int hWnd, int nPosition, int wFlags);



        /// <summary>
        /// MF_BYPOSITION and MF_BYCOMMAND tell the menu functions whether nPosition is a zero-based
        /// index or a command ID; SC_CLOSE is sent as wParam by SendFormCloseMessage.
        /// </summary>
        private const int MF_BYPOSITION = 0x0400;
        private const int MF_BYCOMMAND = 0x0000;
        private const int MF_REMOVE = 0x1000;
        private const int SC_CLOSE = 0xF060;


        /// <summary>
        /// Takes a WindowsItem index and returns the color as an RGB value packed in an int, red in
        /// the low byte.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSysColor(int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetSysColors(int nChanges, int nSysColor, int nColorValue);

        /// <summary>
        /// Color indices accepted by GetSysColor and SetSysColors.
        /// </summary>
        public enum WindowsItem
        {
            COLOR_ACTIVEBORDER = 10,             /* Active window border */
            COLOR_ACTIVECAPTION = 2,             /* Active window title bar (includes Win95 gradient effect) */
            COLOR_APPWORKSPACE = 12,             /* Background color of multiple document interface (MDI) applications */
            COLOR_BACKGROUND = 1,                /* Desktop background */
            COLOR_BTNFACE = 15,                  /* Face shading on push buttons (Win95) */
            COLOR_BTNHIGHLIGHT = 20,             /* Edge highlight on push buttons (Win95) */
            COLOR_BTNSHADOW = 16,                /* Edge shading on push buttons (Win95) */
            COLOR_BTNTEXT = 18,                  /* Text on push buttons (Win95) */
            COLOR_CAPTIONTEXT = 9,               /* Text in caption, size box, and scroll bar arrow box (Win95) */
            COLOR_GRAYTEXT = 17,                 /* Grayed (disabled) text */
            COLOR_HIGHLIGHT = 13,                /* Item(s) selected background */
            COLOR_HIGHLIGHTTEXT = 14,            /* Item(s) selected text */
            COLOR_INACTIVEBORDER = 11,           /* Inactive window border */
            COLOR_INACTIVECAPTION = 3,           /* Inactive window caption (Win95 includes gradient stunt) */
            COLOR_INACTIVECAPTIONTEXT = 19,      /* Color of text in an inactive caption (Win95) */
            COLOR_MENU = 4,                      /* Menu background */
            COLOR_MENUTEXT = 7,                  /* Text in menus */
            COLOR_SCROLLBAR = 0,                 /* Scroll bar gray area */
            COLOR_WINDOW = 5,                    /* Window background */
            COLOR_WINDOWFRAME = 6,               /* Window frame */
            COLOR_WINDOWTEXT = 8,                /* Text in windows */
        }

        #endregion


        /// <summary>
        /// Command codes sent as wParam with message 32868. Each numeric block belongs to one area
        /// of the program, and MessageTypeHandler turns a few of the codes into a DLL and form
        /// class.
        /// </summary>
        public enum WIN_WPARAM_TYPE
        {
            CODEMAINTENANCE_FORM1 = 1, // SysSecurity.CodeMaintenance.Form1
            UPDATE_CUST_MENU = 2, // "SupportTools.MenuMaintenance.Form1");
            SEARCH_DIALOG = 3, // JalreRa.SearchDialog.frmSearchDlg.
            /// <summary>
            /// Sent by SendFormCloseMessage once a form has closed.
            /// </summary>
            UPDATE_FRAMEWORK = 4,   // SysComponents.dll.MasterState 
            CUSTOMER_WIZARD = 6, // CustomerMaster.CustomerWizard.frmCustomerWizardBase
            /// <summary>
            /// Sent by SendAutoMailNotice.
            /// </summary>
            AUTO_MAIL_NOTICE = 7,
            /// <summary>
            /// SIDEBAR_ON and SIDEBAR_OFF are posted by ShowSideMenu and HideSideMenu.
            /// </summary>
            SIDEBAR_ON = 8,
            SIDEBAR_OFF = 9,

            // master concrete routine forms
            BACKLOG_MAINTENANCE = 12701,

            MODIFY_COMPANY = 1200,
            FACILITY_MASTER_W = 1204,
            FACILITY_TERMINAL_DIALOG = 1205,
            COMPANY_SETTING = 1206,
            // master.UI.tata folder
            CREATE_USER = 1403,
            MODIFY_USER = 1405,
            // master.UI.Rates folder
            W_PRICEINCREASE = 1516,
            W_UPDATE_RATES_DIALOG = 1611,
            CONTRACT_CENTER = 1613,
            MY_CONTRACTS = 1614,
            CHANGE_PWD = 1615,
            SEARCH_CARRIER_DIALOG = 1622,
            W_INTERCOMP_VEHICLES_DIALOG = 1623,
            SEARCH_CONTRACT_DIALOG = 1624,
            WEIGHT_CONFIRMATION = 1625,
            SEARCH_VEHICLE_DIALOG = 1626,
            CODE_SEARCH_DIALOG = 1627,
            W_CONTAINER_DIALOG = 1630,
            SEARCH_CONTAINER_DIALOG = 1635,
            W_VEHICLE_DIALOG = 1640,
            W_CARRIER_RATE_DIALOG = 1641,
            W_VEHICLES_EXPORTER = 1642,
            W_CONTAINERS_EXPORTER = 1643,
            MELTEREN_HOMEPAGE = 1650,
            SELECT_TICKETS = 1661,

            // modules.CMS.Prospect folder
            PROSPECT_DETAIL = 3776,
            PROSPECT_EXPLORER = 3777,
            CONTRACT_EXPLORER = 3778,
            SERVICE_LIST = 3780,
            PROSPECT_VALIDATION = 3781,
            RATE_DUPLICATE_CHECK = 3782,

            // modules.CMS.PriceClass
            NEW_PRICE_CLASS = 3800,
            PRICE_CLASS_MAINTENANCE_FORM = 3801,
            ZONE_PRICING = 3806,
            ASSOCIATED_ZONE_PRICING = 3807,

            
            // modules.CMS.view folder
            CUST_SITE_NOTES = 3802,
            NA_CUSTOMER_XREF_VALIDATION = 3814,
            NEW_CUSTOMER_ENTRY = 3815,
            NEW_CUSTOMER_ENTRY2 = 3819,
            COMPLETED_ENTRY = 3816,
            COMPLETED_ENTRY_DLG = 3817,
            CUSTOMER_MAINTENANCE = 3820,
            SITE_MAINTENANCE = 3821,
            SERVICE_MAINTENANCE = 3822,
            NEW_MAINTENANCE = 3824,
            CUST_ATTACHFILE_DLG = 3827,
            CONTRACT_DETAILS_DIALOG = 3828,
            CONTRACT_STATUS_DIALOG = 3829,
            ADD_NEW_SERVICE_MATERIAL = 3832,
            ADD_NEW_ACTIVITY = 3833,


            // modules.disposal.UI
            MODIFY_FACILITY = 4100,
            DISPOSAL_NEW_DISPOSAL_FACILITY = 4200,
            DISPOSAL_TICKET_ENTRY = 4300,
            NEW_DISPOSAL_TICKET_ENTRY = 4325,
            DISPOSAL_TICKET_LOG = 4300,
            CUSTOMER_WEIGHTS = 4500,

            // modules.Dispatch.Master
            UPDATE_ROUTE_PLANS = 4612,
            ROUTE_PROCESSING = 4650,
            SERVICE_CENTER = 4651,
            UPDATE_STATUS = 4662,
            ROUTE_COMPLETION = 4665,
            DETAIL_ROUTE_COMPLETION = 4666,
            CONTAINER_ACTIONS = 4668,
            SCHEDULE_CALL_IN = 4675,
            SCHEDULE_CALL_IN_NONMODAL = 4676,
            CANCEL_CALLS = 4678,
            ROUTE_CALLS = 4680,
            SUGGEST_ROUTING = 4750,
            ROUTE_QUEUE_MAINTENANCE = 4755,
            ROUTE_DELETION = 4756,
            ROUTE_ASSISTANT_DIALOG = 4758,
            MAINTAIN_ROUTES = 4800,
            RESEQUENCE_SCHEDULED_ROUTE = 4906,
            PRINT_ROUTE_SHEETS = 4920,
            PRINT_WORK_ORDERS = 4925,
            JURISDICTION_MILEAGE = 4940,
            ENTER_DESTRUCTION_DATES = 4950,
            CALL_MAINTENANCE = 4960,
            MODIFY_PRODUCTION_DATA = 4970,
            EXPORT_ROUTE = 4975,
            IMPORT_ROUTE = 4977,
            DVIR_CENTER = 4978,
            MAP_ROUTE = 4979,
            DISPATCH_CENTER = 4980,
            CHOOSE_ROUTE = 4981,
            MAP_GPSLOC = 4989,
            CREATE_EDIT_MODEL = 4992,
            ROUTE_MODELING = 4993,

            // modules.Container.Dispatch
            MODIFY_CONTAINER = 5300,
            ADD_CONTAINER = 5301,

            // modules.Ticket.Entry
            TICKET_ENTRY = 5488,
            W_CONTRACT_DIALOG = 5489,

            // modules.MailMessage.View
            MESSAGE_MANAGEMENT = 6100,
            NEW_MAIL_MESSAGE = 6150,

            // modules.ServiceCall.View
            SERVICE_CALL_MONITOR = 6300,
            SCHEDULE_UNASSIGNED_CALL = 6310,
            ADD_SERVICE_CALL_NOTE = 6320,
            ADDRESS_BOOK = 6330,
            ADD_MODIFY_SERVICE_CALL = 6350,

            // master.UI.Generic
            SEARCH_FORM = 7100,

            // modules.AR folder
            AR_INQUIRY = 7550,
            INVOICE_SELECTION = 7551,
            INVOICE_ADJUSTMENTS = 7555,
            ARBALANCE_ADJUSTMENTS = 7554,
            ADD_NEW_GLOBAL_SUSPEND = 7851,
            TAX_DETAILS_ADJUSTMENT = 7553,
            BATCH_CLOSE_AND_UPDATE = 7662,
            APPLY_CREDIT_BALANCE = 7665,
            BATCH_POST_CASH = 7690,
            BATCH_POST_ADJUSTMENTS = 7691,
            REVERSE_BATCH_CASH = 7820,
            REVERSE_BATCH_ADJUSTMENTS = 7821,
            MISC_TRANSACTIONS = 7700,
            BALANCE_FWD_INVOICES = 7720,
            BALANCE_FWD_ENTRY = 7721,
            BALANCE_FWD_BATCH = 7722,
            ADD_MODIFY_MISC_TRANS = 7726,
            INVOICE_DETAILS = 7740,
            PRINT_INVOICES = 7750,
            PRINT_RESIDENTIAL_POSTCARD = 7755,
            FREIGHT_CHECK_REVERSAL = 7758,
            OPEN_IMPORT_DIALOG = 7760,
            OPEN_LOAD_BATCH = 7761,
            CUSTOMER_INVOICES = 7770,
            PRICE_INCREASE_PROFILES = 7775,
            PRICE_INCREASE = 7776,
            PRICE_INCREASE_EDIT = 7777,
            PRICE_INCREASE_PROFILESW = 1515,
            REVERSE_INVOICES = 7810,

            // master.ui.report
            REPORT_CENTER = 8888,

            // master.ui.generic
            PRODUCT_KEYS = 9100,
            SEND_EMAIL_DIALOG = 9410,
            CREDIT_CARD_DIALOG = 9420,
            CUSTOMER_SUSPEND_DIALOG = 9430,
            CREDIT_CARD_RECEIPT = 9440,
            DELETE_REASON_DIALOG = 9450,

            // modules.mis
            DATA_TRANSFER_CONFIG = 9500,
            MASTER_FILE_MERGE = 9501,
            MASTER_FILE_BUILDER = 9502,
            MERGE_DISPOSAL_TICKETS = 9503,
            LEED_REPORTING = 9504,
            OPEN_TRANSFER_DIALOG = 9510,

            // modules.ticket.view
            TICKET_SEARCH_DIALOG = 9600,

            // modules.ticket.Payment
            TICKET_PAYMENT_DIALOG = 9700,
            ENTER_LEED_BREAKDOWN = 9701,
            STAGED_CONTAINERS = 9702,
            SCHEDULED_SERVICE_CALENDAR = 9703,
            EDIT_TICKET_PAYMENTS = 9704,

            // master.UI.VIS
            W_VEHICLE_MAINTENANCE = 9799,
            UPDATE_VARIABLE_PRICED_TICKET = 9800,
            DAILY_TOTALS = 9801,
            UPDATE_SURCHARGE_RATES_DLG = 9802,
            LEED_BREAKDOWN_VALIDATION = 9806,

            // master.UI.melteren.forms
            HALT_HARDWARE = 10001,
            START_HARDWARE = 10002,

            // modules.vendor.ui
            MODIFY_VENDOR = 12003,

            // modules.parts
            ADJUSTMENT_INVENTORY_DLG = 12103,

            // modules.usage
            VEHICLES_DUE_FOR_PM = 12402,

            PART_MAINTENANCE = 12101,
            INVENTORY_ADJUSTMENTS = 12102,
            REPAIR_ORDERS = 12302,	
            REPAIR_ORDERS_DLG = 12116,	

            ADD_MODIFY_BACKLOG = 12702,
            SEARCH_PART = 12104,	
            Order_MAINTENANCE = 12105,	
            Receive_Adjust = 12106,	
            Cancel_Adjust = 12107,	
            Order_RECOMMENDATION = 12108,	
            Batch_Inventory_Adjustments = 12109,	
            PM_Reading_Forward = 12110,	
            ASSOCIATE_PARTS = 12222,
            Order_Reconciliation = 12112,	
            Usage_Entry = 12201,
            Credit_Reconciliation = 12900,

            // screens opened from JalreRa; each code is unique, the host maps it to the screen
            CALLINFO = 20001,
            CMD_SERVICE_CALL = 20002,
            CMD_BILLED_PRIVATE_SITE = 20003,
            CONTAINERSINFO = 20004,
            INPUT_ROUTE_CALL = 20005,
            OPEN_CONTRACT = 20006,
            SEARCH_DLG = 20007,
            TX_SEARCH = 20008,
            tcmShowSearchDialog = 20009,
            ACCESS_SEARCH_CUST_DLG = 20010,
            CMD_MAIN_SEARCH = 20011,
            CMD_PERFORM_SEARCH = 20012,
            CMD_SCHEDULE_SEARCH_INFO = 20013,
            CMD_VEHICLE_SEARCH_INFO = 20014,
            CM_CALLINGDESK = 20015,
            DISPOSALTICKET = 20016,
            EMAIL_MESSAGE_QUERY = 20017,
            FIND_SCREEN = 20018,
            ID_SHOWFORM = 20019,
            INTERNALCUSTOMERSERVICECALLINFO = 20020,
            INVOICE_VIEW = 20021,
            OPEN_CHOOSER_SCREEN = 20022,
            OPEN_CUSTOMER = 20023,
            OPEN_MATERIALS = 20024,
            OPEN_PROSPECT = 20025,
            OPEN_SEARCH_DIALOG = 20026,
            PSV_OPENSEARCH = 20027,
            SEARCH = 20028,
            ShowServiceCalendarReport = 20029,
            TX_SHOW_VIRTUALFORM = 20030,
            USER_SEARCH = 20031,
            WINSTATUS_FRAMWORK_MAIN = 20032,
            WIN_FUNCT_SEARCH = 20033,
            WIN_WPARAM_ACTIVITY_SCHEDULE = 20034,
            WIN_WPARAM_ITEMLIST = 20035,
            WIN_WPARAM_ListCarriers = 20036,
            WIN_WPARAM_MATERIAL_SCHEDULE = 20037,
            WIN_WPARAM_SEARCH = 20038,
            WIN_WPARAM_SEARCH_GENERIC = 20039,
            WIZARD_SCHEDULE_CALL_IN = 20040,
            wParam_2 = 20041,
        }      
        #region tasks plugin interface

        // This method is used to determine whether a DLL should be a taskbase or not
        public static Boolean MessageTypeHandler(ref TaskInfo task, int MessageType)
        {
            // Stays false for any code not listed below, and in that case no field of task is
            // written.
            Boolean bHandled = false;

            switch (MessageType)
            {
                // Each handled case fills the same four strings and sets bLaunchInside to true,
                // with strFormClassName equal to strClassName.
                case (int)WIN_WPARAM_TYPE.CODEMAINTENANCE_FORM1:
                    task.strDllName = "SysSecurity.dll";
                    task.strClassName = "SysSecurity.CodeMaintenance.Form1";
                    task.strFormClassName = task.strClassName;
                    task.strTaskName = "Code Maintenance";
                    task.bLaunchInside = true;
                    bHandled = true;
                    break;

                // Twenty codes from several groups all resolve to the same search dialog in
                // JalreRa.dll, so a new search entry point only needs another case label here.
                case (int)WIN_WPARAM_TYPE.SEARCH_DIALOG:
                case (int)WIN_WPARAM_TYPE.USER_SEARCH:
                case (int)WIN_WPARAM_TYPE.TX_SEARCH:
                case (int)WIN_WPARAM_TYPE.SEARCH:
                case (int)WIN_WPARAM_TYPE.SEARCH_DLG:
                case (int)WIN_WPARAM_TYPE.tcmShowSearchDialog:
                case (int)WIN_WPARAM_TYPE.ACCESS_SEARCH_CUST_DLG:
                case (int)WIN_WPARAM_TYPE.CMD_MAIN_SEARCH:
                case (int)WIN_WPARAM_TYPE.CMD_PERFORM_SEARCH:
                case (int)WIN_WPARAM_TYPE.CM_CALLINGDESK:
                case (int)WIN_WPARAM_TYPE.FIND_SCREEN:
                case (int)WIN_WPARAM_TYPE.ID_SHOWFORM:
                case (int)WIN_WPARAM_TYPE.OPEN_SEARCH_DIALOG:
                case (int)WIN_WPARAM_TYPE.PSV_OPENSEARCH:
                case (int)WIN_WPARAM_TYPE.WIN_WPARAM_ITEMLIST:
                case (int)WIN_WPARAM_TYPE.WIN_WPARAM_SEARCH_GENERIC:
                case (int)WIN_WPARAM_TYPE.wParam_2:
                case (int)WIN_WPARAM_TYPE.SEARCH_PART:
                case (int)WIN_WPARAM_TYPE.WIN_WPARAM_SEARCH:
                case (int)WIN_WPARAM_TYPE.WIN_FUNCT_SEARCH:
                    task.strDllName = "JalreRa.dll";
                    task.strClassName = "JalreRa.SearchDialog.frmSearchDlg";
                    task.strFormClassName = task.strClassName;
                    task.strTaskName = "Serach Dialog";
                    task.bLaunchInside = true;
                    bHandled = true;
                    break;
    
                // Code 6 opens the customer wizard from CustomerMaster.dll.
                case (int)WIN_WPARAM_TYPE.CUSTOMER_WIZARD:
                    task.strDllName = "CustomerMaster.dll";
                    task.strClassName = "CustomerMaster.CustomerWizard.frmCustomerWizardBase";
                    task.strFormClassName = task.strClassName;
                    task.strTaskName = "Customer Wizard";
                    task.bLaunchInside = true;
                    bHandled = true;
                    break;

                default:
                    bHandled = false;
                    break;
            }

            return bHandled;
        }




        // This synchronously send a command back to the framework
        // but not parent may be needed for the forms calls
        public static void SendFormCloseMessage(int nHandle)
        {
            // 274 is WM_SYSCOMMAND, so with SC_CLOSE the form closes as if its close box were
            // used; SendMessage waits for that before the framework is told to refresh with
            // UPDATE_FRAMEWORK. args and oParent are left as they were.
            SendMessage(nHandle, 274, SC_CLOSE, 1234);
            SendMessage(User.MHandler, 32868, (int)WIN_WPARAM_TYPE.UPDATE_FRAMEWORK, 0);
        }


        // Added 02/14/08
        // This sychronously send a command to the framework, do not wait to return
        // need to replace each form, or else it will cause freeze

        public static void SendAutoMailNotice()
        {
            // Returns only after the framework window has handled AUTO_MAIL_NOTICE; args and
            // oParent are not changed.
            SendMessage(User.MHandler, 32868, (int)WIN_WPARAM_TYPE.AUTO_MAIL_NOTICE, 0);
        }



        /// <summary>
        /// Holds the arguments of the command being sent: null when it has none, the caller's array
        /// for the params overloads, or a one-element array wrapping a TxRCParas. Each Send or Post
        /// overload overwrites it together with oParent just before sending.
        /// </summary>
        public static object[] args;
        /// <summary>
        /// Forwards to the overload without a handle, so the message goes to User.MHandler.
        /// </summary>
        public static void SendCommandMessage(int nHandle, WIN_WPARAM_TYPE WparamType)
        {
            SendCommandMessage(WparamType);
        }

        public static void SendCommandMessage(int nHandle, WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent)
        {
            SendCommandMessage(WparamType, parent);
        }

        /// <summary>
        /// Clears args and oParent so the handler cannot pick up values left by an earlier command;
        /// lParam 0 means there are no arguments.
        /// </summary>
        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType)
        {
            args = null;
            oParent = null;
            SendMessage(User.MHandler, 32868, (int)WparamType, 0);
        }

        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent)
        {
            args = null;
            oParent = parent;
            SendMessage(User.MHandler, 32868, (int)WparamType, 0);
        }

        /// <summary>
        /// lParam 1 tells the handler to read args. Example: SendCommandMessage(OPEN_CUSTOMER, 42,
        /// "A") stores args = {42, "A"} and returns after the framework has handled the command.
        /// </summary>
        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType, params object[] lparam)
        {
            args = lparam;
            oParent = null;
            SendMessage(User.MHandler, 32868, (int)WparamType, 1);
        }

        /// <summary>
        /// Like the overload above, but also stores parent in oParent for the handler.
        /// </summary>
        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent, params object[] lparam)
        {
            args = lparam;
            oParent = parent;
            SendMessage(User.MHandler, 32868, (int)WparamType, 1);
        }

        /// <summary>
        /// Wraps aParam in a one-element array, so the handler finds it at args[0].
        /// </summary>
        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType, TxRCParas aParam)
        {
            args = new object[1] { aParam };
            oParent = null;
            SendMessage(User.MHandler, 32868, (int)WparamType, 1);
        }

        public static void SendCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent, TxRCParas aParam)
        {
            args = new object[1] { aParam };
            oParent = parent;
            SendMessage(User.MHandler, 32868, (int)WparamType, 1);
        }


        // This asychr send a command back to the framework
        public static void PostCommandMessage(int nHandle, WIN_WPARAM_TYPE WparamType)
        {
            // Forwards to the overload without a handle, so the message is posted to
            // User.MHandler.
            PostCommandMessage(WparamType);
        }

        public static void PostCommandMessage(int nHandle, WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent)
        {
            PostCommandMessage(WparamType, parent);
        }

        /// <summary>
        /// PostMessage returns before the framework handles the command, so args and oParent are
        /// read later, when the message is processed; by then a later Send or Post may have
        /// replaced them.
        /// </summary>
        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType)
        {
            args = null;
            oParent = null;
            PostMessage(User.MHandler, 32868, (int)WparamType, 0);
        }

        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent)
        {
            args = null;
            oParent = parent;
            PostMessage(User.MHandler, 32868, (int)WparamType, 0);
        }

        /// <summary>
        /// Example: PostCommandMessage(TICKET_ENTRY, id) stores args = {id} and posts lParam 1,
        /// returning before the framework has handled it.
        /// </summary>
        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType, params object[] lparam)
        {
            args = lparam;
            oParent = null;
            PostMessage(User.MHandler, 32868, (int)WparamType, 1);
        }

        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent, params object[] lparam)
        {
            args = lparam;
            oParent = parent;
            PostMessage(User.MHandler, 32868, (int)WparamType, 1);
        }
        /// <summary>
        /// Wraps aParam as args[0] and posts without a parent form.
        /// </summary>
        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType, TxRCParas aParam)
        {
            args = new object[1] { aParam };
            oParent = null;
            PostMessage(User.MHandler, 32868, (int)WparamType, 1);
        }

        public static void PostCommandMessage(WIN_WPARAM_TYPE WparamType, System.Windows.Forms.Form parent, TxRCParas aParam)
        {
            args = new object[1] { aParam };
            oParent = parent;
            PostMessage(User.MHandler, 32868, (int)WparamType, 1);
        }



        /// <summary>
        /// Destroys the window's own copy of the system menu, so the form no longer shows one.
        /// </summary>
        public static void DestroySysMenu(int nHandle)
        {
            int nSysMenu = GetSystemMenu(nHandle, 0);

            // destroy -- which mean the form will not display sysmenu any more
            DestroyMenu(nSysMenu);
        }


        /// <summary>
        /// Posted without touching args or oParent, so the sidebar changes only once the framework
        /// processes the message.
        /// </summary>
        public static void HideSideMenu()
        {
            PostMessage(User.MHandler, 32868, (int)WIN_WPARAM_TYPE.SIDEBAR_OFF, 0);
        }

        /// <summary>
        /// Like HideSideMenu, but posts SIDEBAR_ON.
        /// </summary>
        public static void ShowSideMenu()
        {
            PostMessage(User.MHandler, 32868, (int)WIN_WPARAM_TYPE.SIDEBAR_ON, 0);
        }

        #endregion

        
        // this function only to launch the Task using it's local .dll
        public static Boolean launchCustTask(String strProgram, Object[] o)
        {
            // Only a path containing ".dll" after its first character is loaded; anything else
            // returns false at the end. IndexOf is case-sensitive here, so a name ending in ".DLL"
            // does not match.
            if (strProgram.IndexOf(".dll") > 0)
            {
                if (strProgram.Trim().Equals(""))
                    return false;

                //load our dlll>1.5
                System.Reflection.Assembly tAssembly = System.Reflection.Assembly.LoadFrom(strProgram);

                //get all the types in the accessories dll
                Type[] types = tAssembly.GetTypes();

                // Ends up as the type to create: the last candidate whose StartupForm reads true,
                // or else the first candidate found.
                Type StartupFormType = null;
                //loop through types looking through main accessories
                //form from which we will get all others
                System.Collections.Generic.List<Type> forms = new System.Collections.Generic.List<Type>();

                int numOfForms = 0;
                foreach (Type aType in types)
                {
                    // The interface check is needed because an interface's BaseType is null. Only
                    // the direct base type's full name is tested for "UtilityBaseForm", so a form
                    // two levels below that base is not collected.
                    if (!aType.IsInterface)
                        if (aType.BaseType.ToString().IndexOf("UtilityBaseForm") > 0)
                        {
                            numOfForms++;
                            forms.Add(aType);
                        }
                }

                // With several candidates, each one is constructed just to read StartupForm, so
                // the constructor of every candidate runs.
                if (numOfForms > 1)
                {
                    object instance;
                    System.Object m;
                    foreach (Type _type in forms)
                    {
                        instance = Activator.CreateInstance(_type);

                        if ( _type.GetProperty("StartupForm") != null )
                        {
                            // Reads StartupForm through its first accessor and converts the value
                            // with Convert.ToBoolean; a later candidate that also reports true
                            // replaces an earlier one.
                            m = _type.GetProperty("StartupForm").GetAccessors()[0].Invoke(instance, null) ;
                            if (Convert.ToBoolean(m) == true)
                                StartupFormType = _type;
                        }
                        // Example: for candidates A (false), B (true) and C (false), the choice is
                        // A after A, B after B, and still B after C, since the fallback only
                        // applies while nothing is chosen.
                        if (StartupFormType == null)
                            StartupFormType = forms[0];

                        instance = null;
                    }
                    
                }
                else
                {
                    // A single candidate is used directly; with no candidate, forms[0] throws
                    // ArgumentOutOfRangeException instead of the method returning false.
                    StartupFormType = forms[0];

                }

                {
                    //create an instance of the AccessoryMain Form
                    object instance = null;
                    instance = Activator.CreateInstance(StartupFormType);

                    // Display is looked up by name on the chosen type, and the caller's array o is
                    // passed as its single argument: o = {5, "x"} reaches Display as one object[],
                    // not as two arguments.
                    System.Reflection.MethodInfo method = StartupFormType.GetMethod("Display");

                    method.Invoke(instance, new[] { o });

                    // Returns true once Display has returned; an exception thrown inside Display
                    // reaches the caller wrapped in TargetInvocationException.
                    return true;

                }
            }

            return false;
        }

    }
}
