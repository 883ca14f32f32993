/*
 * Holds the settings and runtime state of one menu task: text fields for menu, task, library,
 * class, help and icon names, display and launch flags, report and form IDs, window handles, and a
 * Type, object and argument array. Every property reads and writes its own backing field directly,
 * with no validation or side effects, so the class keeps no rules between its members.
 */
using System;
using System.Windows.Forms;

namespace MelveZo
{
    public class TaskInfo
    {
        string sMenuId;
        string sMenuName;
        string sTaskName;
        string sSideText;
        string sDllName;
        string sClassName;
        string sHelp;
        string sIcon;

        public string strMenuName { get { return sMenuName; } set { sMenuName = value; } }
        public string strTaskName { get { return sTaskName; } set { sTaskName = value; } }
        public string strSideText { get { return sSideText; } set { sSideText = value; } }
        public string strMenuId { get { return sMenuId; } set { sMenuId = value; } }
        public string strDllName { get { return sDllName; } set { sDllName = value; } }
        public string strClassName { get { return sClassName; } set { sClassName = value; } }
        public string strHelp { get { return sHelp; } set { sHelp = value; } }
        public string strIcon { get { return sIcon; } set { sIcon = value; } }

        bool BShow;
        public bool bShow { get { return BShow; } set { BShow = value; } }

        /// <summary>
        /// Kept as text rather than bool and starts as "FALSE"; nothing here parses or checks the
        /// value, so any string set by a caller is stored as given.
        /// </summary>
        string _m_strCannotSwitch = "FALSE";
        public string m_strCannotSwitch { get { return _m_strCannotSwitch; } set { _m_strCannotSwitch = value; } }

        string sFormClassName;
        public string strFormClassName { get { return sFormClassName; } set { sFormClassName = value; } }

        string _strReportID;
        public string strReportID { get { return _strReportID; } set { _strReportID = value; } }

        string _strCodeFormID;
        public string strCodeFormID { get { return _strCodeFormID; } set { _strCodeFormID = value; } }

        /// <summary>
        /// No link between type and obj is enforced; either can be set or left null on its own.
        /// </summary>
        Type t;
        public Type type { get { return t; } set { t = value; } }

        object o;
        public object obj { get { return o; } set { o = value; } }

        /// <summary>
        /// Stored as 64-bit values so a window handle of either pointer size fits in this field.
        /// </summary>
        long lMenuHwnd;
        public long MenuHandle { get { return lMenuHwnd; } set { lMenuHwnd = value; } }

        long lBtnHwnd;
        public long BtnHandle { get { return lBtnHwnd; } set { lBtnHwnd = value; } }

        bool bButton;
        public bool bRoundBtn { get { return bButton; } set { bButton = value; } }

        /// <summary>
        /// nIcon reads and writes the field nTemplateNumber; the two names refer to the same stored
        /// number.
        /// </summary>
        int nTemplateNumber;
        public int nIcon { get { return nTemplateNumber; } set { nTemplateNumber = value; } }

        bool bInside;
        public bool bLaunchInside { get { return bInside; } set { bInside = value; } }

        bool bMultipleInstances;
        public bool MultipleInstances { get { return bMultipleInstances; } set { bMultipleInstances = value; } }

        bool bSecurity;
        public bool Security { get { return bSecurity; } set { bSecurity = value; } }

        bool _bAutoLogin;
        public bool bAutoLogin { get { return _bAutoLogin; } set { _bAutoLogin = value; } }

        bool _bNARelatedTask;
        public bool IsNARelatedTask { get { return _bNARelatedTask; } set { _bNARelatedTask = value; } }

        /// <summary>
        /// The getter returns the stored array itself, so a caller that changes an element changes
        /// it for every other holder of this TaskInfo.
        /// </summary>
        object[] args;
        public object[] Args { get { return args; } set { args = value; } }
    }
}
