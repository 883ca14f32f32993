/*
 * Wraps a Crystal Reports ReportDocument so that subclasses can supply data, parameters and layout
 * tweaks, and then preview, print, export to disk or to a stream, or email the result. Most output
 * paths first run PreProcess (or PreprocessCustReport). PreProcess picks the report file, applies
 * export format and orientation, calls the overridable CustomizeReport, binds the DataSet and
 * replays the parameters queued by the Set*ParameterValue methods. Print() and Preview() choose a
 * printer by matching the instance's class name to an entry in the embedded ReportList.xml, then
 * reading that entry's RP01 row and its inReportCenter flag. Output paths end in Cleanup, which
 * disposes both report documents unless PrintWithoutClean skipped it once; previews do this on
 * their own STA thread when the viewer closes.
 */
using System;
using System.IO;
using System.Data;
using System.Xml;
using System.Threading;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;
using System.Collections;
using MelveZo;
using MelveZo.MessageDialogs;
using TxObjects;
using EmailNotification = TxObjects.EmailNotification;
using System.Collections.Generic;
using MelveZo.StatusDialog;
using System.Drawing.Printing;
using System.Reflection;
using System.Drawing;
using System.Text.RegularExpressions;

namespace TxReport.ReportBase {
    /// <summary>
    /// Base class for report classes; a subclass normally sets CrystalReport or a file name,
    /// overrides CustomizeReport, and then calls one of the output methods, each of which consumes
    /// the documents through Cleanup.
    /// </summary>
    public class TxReport {
        /// <summary>
        /// The upper-case names are aliases of the first four, so both spellings share the values 0
        /// to 3 and compare equal after a cast from either set.
        /// </summary>
        public enum FilterType {
            All = 0,
            Specific = 1,
            Range = 2,
            Group = 3,
            // the names the Report Center screens use
            ALL = All,
            SINGLE = Specific,
            RANGE = Range,
            MULTIPLE = Group
        }

        /// <summary>
        /// WebService, Web and Android share Webservice's value, so ToString on such a value may
        /// return any of those names; compare the values rather than the names.
        /// </summary>
        public enum CallType {
            Melteren,
            Webservice,
            // the names the web services use
            WebService = Webservice,
            Web = Webservice,
            Android = Webservice
        }

        /// <summary>
        /// The document that is actually printed, exported or previewed; PreProcess replaces it
        /// with _rptTemp or with a freshly loaded .rpt file.
        /// </summary>
        private ReportDocument _rpt = new ReportDocument();

        /// <summary>
        /// Supplied through the CrystalReport property; PreProcess uses it directly when
        /// bDefaultReport is true, or when no report file is found on disk.
        /// </summary>
        private ReportDocument _rptTemp = new ReportDocument();

        private PageMargins m_margins;

        /// <summary>
        /// Each margin defaults to 350 and is handed to the report's PageMargins only by SetMargin.
        /// </summary>
        private int _BottomMargin = 350;

        private int _TopMargin = 350;

        private int _LeftMargin = 350;

        private int _RightMargin = 350;

        /// <summary>
        /// Applied by SetOrientation during PreProcess; PreProcess switches it to Landscape when it
        /// loads an "_LS" report file.
        /// </summary>
        private TxReportOrientation _ReportOrientation = TxReportOrientation.DefaultPaperOrientation;

        private MelveZo.Database _dbData;

        private MelveZo.Database _dbCompany;

        /// <summary>
        /// Set by the ExportReportToDisk* and EMailAs* wrappers and read by SetExportFormatType
        /// inside PreProcess; an empty or unknown value leaves the report's export options
        /// unchanged.
        /// </summary>
        private string _sFormatType = "";

        private ParameterFields paramFields = new ParameterFields();

        private DataSet _reportDataSet;

        /// <summary>
        /// When true, PreProcess skips every file lookup and uses the document given through
        /// CrystalReport.
        /// </summary>
        private bool _bDefaultReport = true;

        /// <summary>
        /// When set, Preview() and ShowReportInThread make this the current directory after they
        /// finish, instead of the directory they started in.
        /// </summary>
        private string _SetDir = "";

        private PrinterSettings prtSettings = new PrinterSettings();

        private PageSettings pgSettings = new PageSettings();

        /// <summary>
        /// One-shot switch: PrintWithoutClean clears it so the next Cleanup keeps the documents,
        /// and that Cleanup sets it back to true.
        /// </summary>
        private bool _bCleanMemory = true;

        public static bool focusChanged;

        private bool showPrinterInPreview = true;

        private bool showExportInPreview = true;

        private bool showPageNavigateInPreview = true;

        private bool showRefreshInPreview;

        private bool showGoToPageInPreview = true;

        private bool showSearchInPreview = true;

        private bool showZoomInPreview = true;

        /// <summary>
        /// Appended directly to the working directory, so it carries its own leading and trailing
        /// backslashes.
        /// </summary>
        public static string _sTemplateDir = @"\TEMPLATE\REPORT\";

        private string _ReportPath = "";

        /// <summary>
        /// Holds the last dot-separated segment of this instance's type name; getReportID and
        /// getReportLocation compare ReportList.xml entries against it, so it must be set before
        /// either is called.
        /// </summary>
        private string _strParsedClassName;

        private string _reportFileNameAndLocation;

        private string _reportFileName;

        /// <summary>
        /// Queue of TxReportParameter entries; values are only recorded here and are applied to the
        /// report in PreProcess, after which the queue is cleared.
        /// </summary>
        private ArrayList alParas = new ArrayList();

        private XmlDocument _m_xmlDoc;

        private string _exportFilePath = "";

        private Thread PreviewThread;

        /// <summary>
        /// Lazily built map from table name to database name, filled on the first GetDataBase call
        /// and reused for the life of the instance.
        /// </summary>
        private Hashtable tablesToDatabase;

        public string ReportPath {
            set { _ReportPath = value; }
            get { return _ReportPath; }
        }

        public string CompanyCode { get; set; }

        public string exportFilePath {
            get { return _exportFilePath; }
        }

        public bool bDefaultReport {
            set { _bDefaultReport = value; }

            get { return _bDefaultReport; }
        }

        public string ReportFileNameAndLocation {
            set { _reportFileNameAndLocation = value; }

            get { return _reportFileNameAndLocation; }
        }

        public string ReportFileName {
            set { _reportFileName = value; }

            get { return _reportFileName; }
        }

        public DataSet ReportDataSet {
            get { return _reportDataSet; }
            set { _reportDataSet = value; }
        }

        /// <summary>
        /// Sets _rptTemp, not _rpt; the document only becomes the active one when PreProcess or
        /// PreLoad copies it across.
        /// </summary>
        public ReportDocument CrystalReport {
            set { _rptTemp = value; }

            get { return _rptTemp; }
        }

        public MelveZo.Database dbDATA {
            get { return _dbData; }
            set { _dbData = value; }
        }

        public MelveZo.Database dbCompany {
            get { return _dbCompany; }
            set { _dbCompany = value; }
        }

        public int BottomMargin {
            set { _BottomMargin = value; }

            get { return _BottomMargin; }
        }

        public int TopMargin {
            set { _TopMargin = value; }

            get { return _TopMargin; }
        }

        public int LeftMargin {
            set { _LeftMargin = value; }

            get { return _LeftMargin; }
        }

        public int RightMargin {
            set { _RightMargin = value; }

            get { return _RightMargin; }
        }

        public string SetDir {
            set { _SetDir = value; }
            get { return _SetDir; }
        }

        public TxReportOrientation ReportOrientation {
            set { _ReportOrientation = value; }

            get { return _ReportOrientation; }
        }

        /// <summary>
        /// The printer last chosen for this instance; Print(int, int, int) builds its
        /// PrinterSettings from it, and a blank value there means the system default printer.
        /// </summary>
        public string _PrinterName = "";

        private bool _bTradeContextPrintMenuClose = false;

        /// <summary>
        /// Values above 1 narrow getReportID to the alternate-ticket entries of ReportList.xml; 0
        /// and 1 accept the first entry whose class matches.
        /// </summary>
        private int _iAltTicket;

        public bool bTradeContextPrintMenuClose {
            set {
                _bTradeContextPrintMenuClose = value;
            }

            get {
                return _bTradeContextPrintMenuClose;
            }
        }

        public int AlternateTicket {
            set {
                _iAltTicket = value;
            }

            get {
                return _iAltTicket;
            }
        }
        public CallType ReportCalledBy { get; set; }

        /// <summary>
        /// Opens both database handles with the server and credentials held in the static User
        /// settings, one for the data database and one for the company database.
        /// </summary>
        public TxReport() {
            _dbData = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            _dbCompany = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);
        }

        /// <summary>
        /// Loads the given .rpt path into _rpt straight away; LoadReportFile reports a load failure
        /// through ExceptionHandler instead of throwing it.
        /// </summary>
        public TxReport(string s) : this() {
            _dbData = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA);
            _dbCompany = new MelveZo.Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            LoadReportFile(s);
        }

        /// <summary>
        /// Reads from _rpt, so before PreProcess or the path constructor has loaded a file it
        /// returns the empty initial document's summary.
        /// </summary>
        public void GetSummaryInfo(ref string strAuthor, ref string strComments, ref string strTitle) {
            strAuthor = _rpt.SummaryInfo.ReportAuthor;
            strComments = _rpt.SummaryInfo.ReportComments;
            strTitle = _rpt.SummaryInfo.ReportTitle;
        }

        /// <summary>
        /// Does not call Cleanup itself, because showReport starts a preview thread that disposes
        /// the documents when its viewer closes.
        /// </summary>
        public bool PreviewCustReport(bool bSelectPrinter) {
            try {
                if (!PreprocessCustReport(bSelectPrinter))
                    return false;

                showReport();

                return true;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Prints one collated copy; the start and end page of 0 ask the engine for every page.
        /// </summary>
        public bool PrintCustReport(bool bSelectPrinter) {
            try {
                if (!PreprocessCustReport(bSelectPrinter))
                    return false;
                _rpt.PrintToPrinter(1, true, 0, 0);
                _logReporting("Print");
                return true;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Remembers _SetDir, or else the current directory, and makes it current again after the
        /// print flow, whatever directory the dialogs or report loading left behind.
        /// </summary>
        public bool Preview() {
            string reportPathForTrack = "";
            if (!string.IsNullOrEmpty(_SetDir))
                reportPathForTrack = _SetDir;
            else
                reportPathForTrack = Directory.GetCurrentDirectory();

            bool result = process_print("PREVIEW");

            Directory.SetCurrentDirectory(reportPathForTrack);
            return result;
        }

        /// <summary>
        /// Runs the full PreProcess and opens the preview thread; the printer stays whatever the
        /// loaded report or LoadReportFile set.
        /// </summary>
        public bool PreviewDefault() {
            try {
                if (!PreProcess()) {
                    return false;
                }
                showReport();
                return true;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Set by PreProcess once CustomizeReport has run, even when that returns false;
        /// Preview(string) and Print(int, int, int) then skip PreProcess on this instance.
        /// </summary>
        private bool _reportInitialized;

        /// <summary>
        /// A blank name or a single space opens the printer dialog; any other name is applied as
        /// given. If anything throws, a warning names the printer, the method calls itself with ""
        /// so the user can pick one, and then it returns false whatever that retry did.
        /// </summary>
        public bool Preview(string printerName) {
            try {
                bool bSelectPrinter = true;

                if (!_reportInitialized) {
                    try {
                        if (!PreProcess())
                            return false;
                    } catch (Exception ee) {
                        TxMessageDialog.Show(ee.Message);
                        return false;
                    }
                }

                if (printerName == "" || printerName == " ") {
                    bSelectPrinter = SelectPrinter();
                    printerName = prtSettings.PrinterName;
                }

                // bSelectPrinter stays true for a named printer; it only becomes false when the
                // dialog was cancelled.
                if (bSelectPrinter) {
                    _rpt.PrintOptions.PrinterName = printerName;
                    _PrinterName = printerName;
                    // The paper size is looked up for this printer and cast into Crystal's
                    // PaperSize enum, so the numbering returned by TxPrinterSettings must match
                    // that enum.
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(printerName);
                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;
                    showReport();
                    return true;
                }
                return false;
            } catch {
                TxMessageDialog.Show("The assigned printer for this report (" + printerName + ") is not installed on this PC", "Warning");
                Preview("");
                return false;
            }
        }

        /// <summary>
        /// Shows the document in a minimized viewer without PreProcess. It calls CustomizeReport
        /// itself, ignores its result, and binds the DataSet only when one was set.
        /// </summary>
        public void PreLoad() {
            ReportViewer RV;

            try {
                _rpt = _rptTemp;
                CustomizeReport();

                if (_reportDataSet != null) {
                    _rpt.SetDataSource(_reportDataSet);
                }
                RV = new ReportViewer(_rpt);
                RV.WindowState = FormWindowState.Minimized;
                RV.Show();
            } catch (Exception e) {
                // Exceptions whose text mentions "Thread was being aborted" are dropped silently;
                // all others are shown in full.
                if (e.ToString().IndexOf("Thread was being aborted") < 0) {
                    TxMessageDialog.Show(e.ToString());
                }
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Skips the RP01 printer lookup and prints directly with the current _PrinterName, one
        /// copy (or the printer's default copy count), all pages.
        /// </summary>
        public bool PrintIt() {
            return Print(1, 0, 0);
        }

        /// <summary>
        /// The Cleanup at the end of this print is skipped, so the same documents can still be used
        /// once more; the next Cleanup resets the switch.
        /// </summary>
        public bool PrintWithoutClean() {
            _bCleanMemory = false;
            return Print();
        }

        /// <summary>
        /// Goes through process_print, which picks the printer route from ReportList.xml and RP01.
        /// </summary>
        public bool Print() {
            return process_print("PRINT");
        }

        /// <summary>
        /// Prints to the current printer. The result of Print(1, 0, 0) is not passed on, and only
        /// an InvalidArgumentException that escapes it reaches the catch.
        /// </summary>
        public bool PrintDefault() {
            try {

                Print(1, 0, 0);
                return true;
            } catch (InvalidArgumentException ex) {
                // The "no default printer" warning needs two things at once: no installed printers
                // and an engine error named InvalidPrintOptions; every other case shows the whole
                // exception.
                if (PrinterSettings.InstalledPrinters.Count == 0 && (ex as EngineException).ErrorID.ToString() == "InvalidPrintOptions")
                    TxMessageDialog.Show("No default printer is installed on this PC", "Warning");
                else
                    TxMessageDialog.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Route for reports not flagged as in the report center. If printing throws, the report is
        /// shown in a preview instead and false is returned.
        /// </summary>
        protected virtual bool printNotInCenter() {
            try {
                return Print(1, 0, 0);
            } catch {
                PreviewDefault();
                return false;
            }
        }

        /// <summary>
        /// Like Print(string), but the chosen printer and its paper size are set on both documents
        /// before printing. The copy count comes from prtSettings, which holds the dialog's value
        /// when a dialog ran and its default otherwise.
        /// </summary>
        protected virtual bool printNotInCenter(string printerName) {
            try {
                bool bSelectPrinter = true;
                if (printerName == "" || printerName == " ") {
                    bSelectPrinter = SelectPrinter();
                    printerName = prtSettings.PrinterName;
                }
                if (bSelectPrinter) {
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(printerName);
                    _PrinterName = printerName;
                    _rpt.PrintOptions.PrinterName = printerName;


                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    _rptTemp.PrintOptions.PrinterName = printerName;

                    _rptTemp.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    // A copy count of 1 is replaced inside Print(int, int, int) by the printer's
                    // own default copy count.
                    return Print(prtSettings.Copies, 0, 0);
                } else {
                    return false;
                }
            } catch {
                TxMessageDialog.Show("Selected printer not found", "Melteren 7 Report");
                return false;
            }
        }

        /// <summary>
        /// Prints to a named printer, or to one picked in the dialog when the name is blank or a
        /// single space. Documents get the installed name found by getCorrectPrinterName, while
        /// _PrinterName keeps the name as passed.
        /// </summary>
        public bool Print(string printerName) {
            try {
                bool bSelectPrinter = false;

                if (printerName == "" || printerName == " ") {
                    bSelectPrinter = SelectPrinter();
                    if (!bSelectPrinter)
                        return false;
                    printerName = prtSettings.PrinterName;
                }

                // && binds tighter than ||, so this reads printerName == "" || (printerName == " "
                // && bSelectPrinter); a real printer name, including one just picked in the
                // dialog, goes to the else branch.
                if (printerName == "" || printerName == " " && bSelectPrinter != false) {
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(printerName);

                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    _rpt.PrintOptions.PrinterName = printerName;

                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    _PrinterName = printerName;

                    _rptTemp.PrintOptions.PrinterName = printerName;

                    _rptTemp.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    return Print(prtSettings.Copies, 0, 0);
                } else {
                    // Any non-empty name passes this test.
                    if (printerName != "" || printerName == " ") {
                        string PrinterName = getCorrectPrinterName(printerName);
                        int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(PrinterName);
                        // NoPrinter is cleared only when a real name was resolved, so a blank
                        // result leaves the documents' existing NoPrinter setting alone.
                        if (!string.IsNullOrWhiteSpace(PrinterName)) {
                            _rpt.PrintOptions.NoPrinter = false;
                            _rptTemp.PrintOptions.NoPrinter = false;
                        }
                        _rpt.PrintOptions.PrinterName = PrinterName;

                        _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                        _PrinterName = printerName;

                        _rptTemp.PrintOptions.PrinterName = PrinterName;

                        _rptTemp.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                        return Print(prtSettings.Copies, 0, 0);
                    } else {
                        return false;
                    }
                }
            } catch (InvalidArgumentException ex) {
                // After explaining the printer error, the user is offered the printer dialog; a
                // chosen printer gets one copy, and a cancel runs Cleanup and returns false.
                if (PrinterSettings.InstalledPrinters.Count == 0 && (ex as EngineException).ErrorID.ToString() == "InvalidPrintOptions")
                    TxMessageDialog.Show("No default printer is installed on this PC", "Warning");
                else if ((ex as EngineException).ErrorID.ToString() == "InvalidPrintOptions")
                    TxMessageDialog.Show("The assigned printer for this report (" + printerName + ") is not installed on this PC", "Warning");
                else {
                    TxMessageDialog.Show(ex.ToString());
                }

                bool bSelectPrinter = SelectPrinter();
                printerName = prtSettings.PrinterName;
                if (bSelectPrinter) {
                    string PrinterName = getCorrectPrinterName(printerName);
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(PrinterName);
                    if (!string.IsNullOrWhiteSpace(PrinterName)) {
                        _rpt.PrintOptions.NoPrinter = false;
                        _rptTemp.PrintOptions.NoPrinter = false;
                    }
                    _rpt.PrintOptions.PrinterName = PrinterName;

                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    _PrinterName = printerName;

                    _rptTemp.PrintOptions.PrinterName = PrinterName;

                    _rptTemp.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;

                    return Print(1, 0, 0);
                } else {
                    Cleanup();
                    return false;
                }
            }
        }

        /// <summary>
        /// Looks up this report's assigned printer like process_print does, then prints nCopies.
        /// Here "Select Printer" opens the dialog, blank or "User default Printer" prints to the
        /// current printer, and any other name is resolved to an installed printer.
        /// </summary>
        public bool Print(int nCopies) {
            _m_xmlDoc = getReportXML();

            string strID = "";
            string strlocation = "";

            // ToString() gives the full type name of the subclass unless it overrides ToString,
            // and only its last segment is matched against ReportList.xml.
            _strParsedClassName = _parseReportClassName(ToString());

            XmlNodeList nodeGroupList = _m_xmlDoc.DocumentElement.ChildNodes;
            // Each top-level child is searched recursively; the loop stops at the first one that
            // yields both an id and an inReportCenter value.
            foreach (XmlElement ele in nodeGroupList) {
                strID = getReportID(ele);
                strlocation = getReportLocation(ele);
                if (strID != "" && strlocation != "")
                    break;
            }
            string printerSelected = "";
            if (strID.Length > 0) {
                // ISNULL turns a NULL printer column into an empty string; the null check below
                // covers the case where RP01 has no row for the id.
                string sql = "select ISNULL(RP01_PRINTERNAME,'') AS RP01_PRINTERNAME from RP01 where RP01_REPORTID = " + strID;
                printerSelected = (String)_dbCompany.ExecuteScalar(sql);
                if (printerSelected == null)
                    printerSelected = "";
            }
            try {
                bool bSelectPrinter = false;

                if (printerSelected == "Select Printer") {
                    bSelectPrinter = SelectPrinter();
                    if (!bSelectPrinter)
                        return false;
                    // The chosen printer's name falls through to the named-printer branch below,
                    // unless the dialog returned a blank name.
                    printerSelected = prtSettings.PrinterName;
                }

                if (printerSelected.Trim() == ("User default Printer") || printerSelected.Trim() == "") {
                    return Print(nCopies, 0, 0);
                } else if (printerSelected.Trim() == "") {

                    if (bSelectPrinter) {
                        _rpt.PrintOptions.PrinterName = printerSelected;
                        _PrinterName = printerSelected;


                        _rptTemp.PrintOptions.PrinterName = printerSelected;

                        return Print(nCopies, 0, 0);
                    }
                } else if (printerSelected.Trim() != "") {
                    // Maps names such as a UNC path to an entry of the installed printer list; a
                    // name with no match is used unchanged.
                    string PrinterName = getCorrectPrinterName(printerSelected);
                    if (!string.IsNullOrWhiteSpace(PrinterName)) {
                        _rpt.PrintOptions.NoPrinter = false;
                        _rptTemp.PrintOptions.NoPrinter = false;
                    }
                    _rpt.PrintOptions.PrinterName = PrinterName;
                    _PrinterName = printerSelected;

                    _rptTemp.PrintOptions.PrinterName = PrinterName;

                    return Print(nCopies, 0, 0);
                } else
                    return false;
            } catch (InvalidArgumentException ex) {
                if (PrinterSettings.InstalledPrinters.Count == 0 && (ex as EngineException).ErrorID.ToString() == "InvalidPrintOptions")
                    TxMessageDialog.Show("No default printer is installed on this PC", "Warning");
                else if ((ex as EngineException).ErrorID.ToString() == "InvalidPrintOptions")
                    TxMessageDialog.Show("The assigned printer for this report (" + printerSelected + ") is not installed on this PC", "Warning");
                else
                    TxMessageDialog.Show(ex.ToString());
            }
            // Reached only after an InvalidArgumentException has been reported.
            return false;
        }
        /// <summary>
        /// One copy of the given page range; 0 and 0 mean all pages.
        /// </summary>
        public bool Print(int startPageN, int endPageN) {
            return Print(1, startPageN, endPageN);
        }

        /// <summary>
        /// Does the actual printing. It runs PreProcess if the report has not been initialized yet,
        /// reads duplex, paper source and copy count from the printer in _PrinterName (or the
        /// system default), and prints collated. The finally runs Cleanup even when PreProcess
        /// declines.
        /// </summary>
        public bool Print(int nCopies, int startPageN, int endPageN) {

            try {
                if (!_reportInitialized) {
                    try {
                        if (!PreProcess())
                            return false;
                    } catch (InvalidArgumentException ex) {
                        // The message depends on whether any printer is installed and on the
                        // engine's numeric error ID; any other error shows only its message.
                        if (PrinterSettings.InstalledPrinters.Count == 0 && (int)(ex as EngineException).ErrorID == 5378)
                            TxMessageDialog.Show("No default printer is installed on this PC", "Warning");
                        else if ((int)(ex as EngineException).ErrorID == 5378)
                            TxMessageDialog.Show("The assigned printer for this report (" + _PrinterName + ") is not installed on this PC", "Warning");
                        else {
                            TxMessageDialog.Show((ex as Exception).Message);
                        }

                        return false;
                    } catch (Exception ee) {
                        TxMessageDialog.Show(ee.Message);
                        return false;
                    }
                }


                PrinterSettings newPrinterSettings = new PrinterSettings();
                // A new PrinterSettings starts on the system default printer, so a blank
                // _PrinterName prints there.
                if (_PrinterName != null && _PrinterName.Trim().Length > 0) {
                    newPrinterSettings.PrinterName = _PrinterName;
                }
                PageSettings newPageSetting = newPrinterSettings.DefaultPageSettings;
                // A request for 1 copy uses the printer's configured count instead; for example, a
                // printer set to 2 copies prints 2, while an explicit 3 stays 3.
                if (nCopies == 1)
                    nCopies = newPrinterSettings.Copies;
                try {
                    // The .NET duplex value is cast into Crystal's PrinterDuplex; if this throws
                    // it is ignored, so the print still goes ahead with the report's own duplex
                    // setting.
                    _rpt.PrintOptions.PrinterDuplex = (PrinterDuplex)newPageSetting.PrinterSettings.Duplex;
                } catch (Exception) { }
                _rpt.PrintOptions.CustomPaperSource = newPageSetting.PaperSource;
                string selectedPrinterName = getCorrectPrinterName(newPrinterSettings.PrinterName);
                if (!string.IsNullOrWhiteSpace(selectedPrinterName))
                    _rpt.PrintOptions.NoPrinter = false;
                _rpt.PrintOptions.PrinterName = selectedPrinterName;
                _rpt.PrintToPrinter(nCopies, true, startPageN, endPageN);
                _logReporting("Print");
                return true;
            } catch (Exception e) {
                ExceptionHandler.Handle(e);
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Each export wrapper records its format in _sFormatType, which PreProcess turns into
        /// export options before ExportToDiskFile writes the file.
        /// </summary>
        public bool ExportReportToDiskRTF(string filename) {
            _sFormatType = "rtf";
            return ExportToDiskFile(filename);
        }

        public bool ExportReportToDiskEXCEL(string filename) {
            _sFormatType = "excel";
            return ExportToDiskFile(filename);
        }

        public bool ExportReportToDiskEXCELRECORD(string filename) {
            _sFormatType = "excelrecord";
            return ExportToDiskFile(filename);
        }

        public bool ExportReportToDiskWORD(string filename) {
            _sFormatType = "word";
            return ExportToDiskFile(filename);
        }

        public bool ExportReportToDiskPDF(string filename) {
            _sFormatType = "pdf";
            return ExportToDiskFile(filename);
        }

        /// <summary>
        /// Returns an empty stream both on failure and when PreProcess declines; a report's
        /// NoRecordsFoundException reaches the caller (the web services answer it).
        /// </summary>
        public Stream ExportReportToStream(ExportFormatType formatType) {
            try {
                if (!PreProcess())
                    return new MemoryStream();
                // The format here comes only from the argument, so this method does not use
                // _sFormatType.
                Stream retStream = _rpt.ExportToStream(formatType);
                _logReporting("Export");
                return retStream;
            } catch (NoRecordsFoundException) {
                throw;
            } catch (Exception) {
                return new MemoryStream();
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Each EMailAs* wrapper sets the attachment format and forwards to the ExportToEMail
        /// overload that matches its extra arguments; overloads without a documentType pass
        /// DocumentType.None.
        /// </summary>
        public bool EMailAsRTFTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname) {
            _sFormatType = "rtf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, EmailNotification.DocumentType.None);
        }

        public bool EMailAsWordTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname) {
            _sFormatType = "word";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, EmailNotification.DocumentType.None);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, EmailNotification.DocumentType.None);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname, EmailNotification.DocumentType documentType) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, documentType);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname, string extraAttachment) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, extraAttachment, EmailNotification.DocumentType.None);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname, string extraAttachment, EmailNotification.DocumentType documentType) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, extraAttachment, documentType);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname, string[] extraAttachments) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, extraAttachments, EmailNotification.DocumentType.None);
        }

        public bool EMailAsPdfTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname, string[] extraAttachments, EmailNotification.DocumentType documentType) {
            _sFormatType = "pdf";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, extraAttachments, documentType);
        }

        public bool EMailAsExcelTo(string mailTo, string mailCC, string mailSubject, string mailMessage, string attachmentname) {
            _sFormatType = "excel";
            return ExportToEMail(mailTo, mailCC, mailSubject, mailMessage, attachmentname, EmailNotification.DocumentType.None);
        }

        /// <summary>
        /// Hook for subclasses. It runs in PreProcess after the report file is chosen and the
        /// format and orientation are set, but before the DataSet is bound and the queued
        /// parameters are replayed. Returning false stops the output.
        /// </summary>
        public virtual bool CustomizeReport() {
            TxMessageDialog.Show("You must override this method in your sub class!");
            return true;
        }

        /// <summary>Adds one parameter per value and returns their names as an IN list.</summary>
        protected static string _AddListParameters(System.Data.SqlClient.SqlCommand cmd, string prefix, IList<string> values) {
            string strList = "";
            for (int i = 0; i < values.Count; i++) {
                // With prefix "@p" and values {"A", " B ", null}, this builds "@p0, @p1, @p2" and
                // adds the parameters "A", "B" and "".
                strList += (i == 0 ? "" : ", ") + prefix + i;
                cmd.Parameters.AddWithValue(prefix + i, (values[i] ?? "").Trim());
            }
            // An empty list becomes "NULL", so the surrounding "IN (...)" stays valid SQL and
            // matches no rows.
            return strList == "" ? "NULL" : strList;
        }

        /// <summary>
        /// The same for a list the Report Center's options build for an IN clause: quoted values
        /// ('A','B''C') or bare ones (1,2,3).
        /// </summary>
        protected static string _AddListParameters(System.Data.SqlClient.SqlCommand cmd, string prefix, string list) {
            List<string> values = new List<string>();
            // Each quoted item is taken with its doubled quotes collapsed; for example,
            // "'A','B''C'" yields A and B'C.
            foreach (Match m in Regex.Matches(list ?? "", "'((?:[^']|'')*)'"))
                values.Add(m.Groups[1].Value.Replace("''", "'"));
            // Used only when no quoted item was found, so "1, 2,,3" yields "1", " 2" and "3"; the
            // other overload trims them.
            if (values.Count == 0)
                values.AddRange(Array.FindAll((list ?? "").Split(','), s => s.Trim() != ""));
            return _AddListParameters(cmd, prefix, values);
        }

        /// <summary>The values in the code column of the table's rows whose flag (a tick of the options) is set.</summary>
        protected static List<string> _Ticked(DataTable table, string strFlag, string strCode) {
            // Rows whose flag is DBNull are skipped; every other flag value goes through
            // Convert.ToBoolean, and the code value is added as its ToString() text.
            List<string> lCodes = new List<string>();
            foreach (DataRow row in table.Rows)
                if (row[strFlag] != DBNull.Value && Convert.ToBoolean(row[strFlag]))
                    lCodes.Add(row[strCode].ToString());
            return lCodes;
        }

        /// <summary>Runs the command on the company database; its rows are the one table of a new set.</summary>
        protected DataSet _GetDataSet(System.Data.SqlClient.SqlCommand cmd, string strTable) {
            DataSet ds = new DataSet();
            // A command run before keeps its closed connection; each run gets a new one.
            cmd.Connection = null;
            // The rows land in a table named strTable inside the new set, ready to be passed on as
            // ReportDataSet.
            dbCompany.GetTableIntoDataSet(ds, strTable, cmd);
            return ds;
        }


        /// <summary>
        /// Reads the report catalogue embedded in this assembly under the resource name below, and
        /// returns a new XmlDocument on each call.
        /// </summary>
        public static XmlDocument getReportXML() {
            Assembly assem = Assembly.GetExecutingAssembly();
            Stream xmlFile = assem.GetManifestResourceStream("TxReport.ReportBase.ReportList.xml");

            XmlDocument reportList = new XmlDocument();
            reportList.Load(xmlFile);

            return reportList;
        }

        /// <summary>
        /// These toolbar switches are read when the preview thread builds its ReportViewer, so they
        /// must be set before a preview starts.
        /// </summary>
        public void showPrinter(bool state) {
            showPrinterInPreview = state;
        }

        public void showExport(bool state) {
            showExportInPreview = state;
        }

        public void showPageNavigate(bool state) {
            showPageNavigateInPreview = state;
        }

        public void showRefresh(bool state) {
            showRefreshInPreview = false;
        }

        public void showGoToPage(bool state) {
            showGoToPageInPreview = state;
        }

        public void showSearch(bool state) {
            showSearchInPreview = state;
        }

        public void showZoom(bool state) {
            showZoomInPreview = state;
        }

        /// <summary>
        /// The value is only queued; PreProcess treats an index other than -1 as a position and an
        /// empty subreport name as meaning the main report.
        /// </summary>
        protected virtual void SetDiscreteParameterValue(string ParamName, object ParamValue) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaName = ParamName;
            trp.ParaValue = ParamValue;
            alParas.Add(trp);
        }

        /// <summary>
        /// Queues a value for the parameter at this position.
        /// </summary>
        protected virtual void SetDiscreteParameterValue(int Index, object ParamValue) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaIndex = Index;
            trp.ParaValue = ParamValue;
            alParas.Add(trp);
        }

        /// <summary>
        /// Queues a value for a parameter of the named subreport; PreProcess applies it only when a
        /// subreport object with that name exists in the main report.
        /// </summary>
        protected virtual void SetDiscreteParameterValue(string ParamName, object ParamValue, string SubReportName) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaName = ParamName;
            trp.ParaValue = ParamValue;
            trp.ParaSubReportName = SubReportName;
            alParas.Add(trp);
        }

        /// <summary>
        /// Queues a range parameter whose start and end are both inclusive, as built by
        /// BuildRangeParam.
        /// </summary>
        protected virtual void SetRangeParameterValue(string ParamName, object startValue, object endValue) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaName = ParamName;
            trp.ParaValue = BuildRangeParam(startValue, endValue);
            alParas.Add(trp);
        }

        protected virtual void SetRangeParameterValue(int Index, object startValue, object endValue) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaIndex = Index;
            trp.ParaValue = BuildRangeParam(startValue, endValue);
            alParas.Add(trp);
        }

        protected virtual void SetRangeParameterValue(string ParamName, object startValue, object endValue, string SubReportName) {
            TxReportParameter trp = new TxReportParameter();

            trp.ParaName = ParamName;
            trp.ParaValue = BuildRangeParam(startValue, endValue);
            trp.ParaSubReportName = SubReportName;
            alParas.Add(trp);
        }

        /// <summary>
        /// Acts on _rpt immediately, so it only affects output once _rpt holds the chosen report,
        /// as it does from inside CustomizeReport.
        /// </summary>
        protected virtual void ColorSectionBackground(string SectionName, Color background) {
            _rpt.ReportDefinition.Sections[SectionName].SectionFormat.BackgroundColor = background;
        }

        protected virtual void ColorSectionBackground(int SectionNo, Color background) {
            _rpt.ReportDefinition.Sections[SectionNo].SectionFormat.BackgroundColor = background;
        }

        /// <summary>
        /// Collects every object of the given kind from the report definition, in the definition's
        /// own order.
        /// </summary>
        protected virtual ArrayList ObjectSearch(ReportObjectKind kind) {
            ArrayList arRet = new ArrayList();

            ReportObjects ros = _rpt.ReportDefinition.ReportObjects;
            for (int i = 0; i < ros.Count; i++) {
                ReportObject ro = ros[i];
                if (ro.Kind == kind) {
                    arRet.Add(ro);
                }
            }
            return arRet;
        }

        /// <summary>
        /// The same search limited to the objects of one section.
        /// </summary>
        protected virtual ArrayList ObjectSearch(ReportObjectKind kind, Section aSection) {
            ArrayList arRet = new ArrayList();

            ReportObjects ros = aSection.ReportObjects;
            for (int i = 0; i < ros.Count; i++) {
                ReportObject ro = ros[i];
                if (ro.Kind == kind) {
                    arRet.Add(ro);
                }
            }
            return arRet;
        }

        protected virtual ArrayList ObjectSearch(ReportObjectKind kind, int SectionIndex) {
            Section sec = _rpt.ReportDefinition.Sections[SectionIndex];
            return ObjectSearch(kind, sec);
        }

        /// <summary>
        /// Section names are compared with case-sensitive Equals; when no section matches, the
        /// result is null rather than an empty list.
        /// </summary>
        protected virtual ArrayList ObjectSearch(ReportObjectKind kind, String SectionName) {
            Sections secs = _rpt.ReportDefinition.Sections;
            for (int i = 0; i < secs.Count; i++) {
                Section sec = secs[i];
                if (sec.Name.Equals(SectionName)) {
                    return ObjectSearch(kind, sec);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the text after the last dot. "A.B.C" becomes "C", a name with no dot or with a
        /// dot at index 0 comes back unchanged, and "A." also comes back unchanged because the loop
        /// ends before it finds a segment.
        /// </summary>
        private string _parseReportClassName(string PathAndName) {
            string sRet = PathAndName;
            int i = PathAndName.IndexOf(".");

            if (i > 0) {
                for (int j = i + 1; j < PathAndName.Length; j = i + 1) {
                    //The (dot) is in SubString
                    i = PathAndName.IndexOf(".", j);
                    if (i < 0) {
                        sRet = PathAndName.Substring(j);
                        break;
                    }
                }
            }
            return sRet;
        }

        /// <summary>
        /// Both bounds are inclusive, so the range 1 to 10 includes both 1 and 10.
        /// </summary>
        protected virtual ParameterRangeValue BuildRangeParam(object startValue, object endValue) {
            ParameterRangeValue value = new ParameterRangeValue();

            value.EndValue = endValue;
            value.StartValue = startValue;
            value.LowerBoundType = RangeBoundType.BoundInclusive;
            value.UpperBoundType = RangeBoundType.BoundInclusive;

            return value;
        }

        /// <summary>
        /// Loads the file into _rpt and applies the current _PrinterName; when that name is empty,
        /// the paper size is left as stored in the file. Failures are only reported, so PreProcess
        /// goes on with whatever _rpt holds.
        /// </summary>
        protected virtual void LoadReportFile(string s) {
            try {
                _rpt.Load(s);
                _rpt.PrintOptions.PrinterName = _PrinterName;

                if (!_PrinterName.Equals("")) {
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(_PrinterName);
                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;
                }
            } catch (Exception e) {
                ExceptionHandler.Handle(e);
            }
        }

        /// <summary>
        /// Connection for report tables: the server and company database come from the User
        /// settings, and the login values come from a new Database object.
        /// </summary>
        protected virtual ConnectionInfo GetConectionInfo() {
            MelveZo.Database Db = new MelveZo.Database();
            ConnectionInfo connectionInfo = new ConnectionInfo() {
                ServerName = User.strServer,
                DatabaseName = User.strDataBase_COMP,
                UserID = Db.u0001,
                Password = Db.u0002
            };

            return connectionInfo;
        }

        /// <summary>
        /// Returns the database that holds the table. The map is built once from the base tables of
        /// the data, company and logging databases, in that order, so a name found in more than one
        /// of them keeps the last one's database. Unknown names map to the company database.
        /// </summary>
        protected string GetDataBase(string tableName) {
            if (tablesToDatabase == null) {
                // {0} fills in both the database being listed and the text of the db column, so
                // each row carries the name of its own database.
                string tq = "select Table_Name, '{0}' as db from {0}.information_schema.tables where table_type = 'base Table'";

                DataTable dtOfDataDB = _dbData.GetDataSet(string.Format(tq, "MELTEREN_DATA")).Tables[0];
                DataTable dtOfCompanyDB = _dbCompany.GetDataSet(string.Format(tq, User.strDataBase_COMP)).Tables[0];

                DataTable dtOfLoggingDB = _dbData.GetDataSet(string.Format(tq, "MELTEREN_LOGGING")).Tables[0];

                // The capacity is the total row count of the three lists; duplicate names simply
                // overwrite earlier entries.
                tablesToDatabase = new Hashtable(dtOfDataDB.Rows.Count + dtOfCompanyDB.Rows.Count + dtOfLoggingDB.Rows.Count);

                DataColumn tableNameColumn = dtOfDataDB.Columns["Table_Name"];
                DataColumn dbColumn = dtOfDataDB.Columns["db"];
                foreach (DataRow aRow in dtOfDataDB.Rows) {
                    tablesToDatabase[aRow[tableNameColumn]] = aRow[dbColumn];
                }

                tableNameColumn = dtOfCompanyDB.Columns["Table_Name"];
                dbColumn = dtOfCompanyDB.Columns["db"];
                foreach (DataRow aRow in dtOfCompanyDB.Rows) {
                    tablesToDatabase[aRow[tableNameColumn]] = aRow[dbColumn];
                }

                tableNameColumn = dtOfLoggingDB.Columns["Table_Name"];
                dbColumn = dtOfLoggingDB.Columns["db"];
                foreach (DataRow aRow in dtOfLoggingDB.Rows) {
                    tablesToDatabase[aRow[tableNameColumn]] = aRow[dbColumn];
                }
            }

            //return the database if it is found, otherwise return the company database
            string ret;
            // Hashtable lookups here are case-sensitive, so the name must match the catalog's
            // spelling exactly.
            if (tablesToDatabase.Contains(tableName)) {
                ret = (string)tablesToDatabase[tableName];
            } else {
                ret = User.strDataBase_COMP;
            }

            return ret;
        }

        /// <summary>
        /// Optionally asks for a printer, then points every table of the report and of its
        /// subreports at the company login and a database-qualified location. Only main-report
        /// tables get a connectivity test. CustomizeReport, the DataSet and queued parameters are
        /// not applied here.
        /// </summary>
        protected virtual bool PreprocessCustReport(bool bSelectPrinter) {
            if (bSelectPrinter) {
                bool bSelectPrint = SelectPrinter();
                if (bSelectPrint) {
                    _rpt.PrintOptions.PrinterName = prtSettings.PrinterName;
                    _PrinterName = prtSettings.PrinterName;
                    int paper_size = TxPrinterSettings.RetriveDefaultPaperSize(prtSettings.PrinterName);
                    _rpt.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)paper_size;
                } else
                    return false;
            }

            //make sure the login is ok
            ConnectionInfo connectionInfo = GetConectionInfo();
            TableLogOnInfo info = null;
            foreach (CrystalDecisions.CrystalReports.Engine.Table table in _rpt.Database.Tables) {
                info = table.LogOnInfo;
                info.ConnectionInfo = connectionInfo;
                table.ApplyLogOnInfo(info);

                //set the data base
                string tableName = table.Location.ToString();

                // For example, a location "T1" found in the company database becomes "<company
                // db>.dbo.T1".
                table.Location = GetDataBase(tableName) + ".dbo." + tableName;

                table.TestConnectivity();
            }

            //make sure the login is ok on the subreports
            foreach (Section section in _rpt.ReportDefinition.Sections) {
                foreach (ReportObject reportobject in section.ReportObjects) {
                    if (reportobject.Kind == ReportObjectKind.SubreportObject) {
                        SubreportObject subrobj = ((SubreportObject)reportobject);
                        ReportDocument subReport = subrobj.OpenSubreport(subrobj.SubreportName);
                        info = null;
                        foreach (CrystalDecisions.CrystalReports.Engine.Table table in subReport.Database.Tables) {
                            info = table.LogOnInfo;
                            info.ConnectionInfo = connectionInfo;
                            table.ApplyLogOnInfo(info);

                            //set the data base
                            string tableName = table.Location.ToString();

                            table.Location = GetDataBase(tableName) + ".dbo." + tableName;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Picks the document to use, applies the export format and orientation, calls
        /// CustomizeReport, binds the DataSet and replays the queued parameters. Exceptions other
        /// than OutOfMemoryException while binding reach the caller; the status dialog is disposed
        /// either way.
        /// </summary>
        protected virtual bool PreProcess() {
            MelveZo.StatusDialog.LaunchStatus journal = new MelveZo.StatusDialog.LaunchStatus("Building the print file");
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (_bDefaultReport)
                {
                    _rpt = _rptTemp;
                }
                else
                {

                    // An explicit ReportPath takes priority over every other lookup; if that file
                    // is missing, the user is warned and nothing is output.
                    if (!_ReportPath.Trim().Equals(""))
                    {
                            if (File.Exists(_ReportPath))
                            {
                                LoadReportFile(_ReportPath);
                            }
                            else
                            {
                                TxMessageDialog.Show("The system can not find the specific report file, please check the path and file name.", "Warning");
                                return false;
                            }
                    }
                    else
                    {

                        string parent_report_directory = "";
                        if (_SetDir != "")
                        {
                            parent_report_directory = _SetDir;
                        }
                        else
                        {
                            parent_report_directory = Directory.GetCurrentDirectory();
                        }

                        // This assignment overrides the _SetDir/current-directory choice just
                        // made, so lookups are always rooted at User.MelterenWorkingDir.
                        parent_report_directory = User.MelterenWorkingDir;
                        // Next comes an explicit full file name, used only when that file exists.
                        if (ReportFileNameAndLocation != null && ReportFileNameAndLocation.Length != 0 && File.Exists(ReportFileNameAndLocation))
                            LoadReportFile(ReportFileNameAndLocation);
                        else
                        {

                            // When CompanyCode is given, the logged-in company's code in the
                            // folder name is swapped for it; for example, "COMP_01" becomes
                            // "COMP_02" for CompanyCode "02" while logged in to 01.
                            string dirCo = string.IsNullOrWhiteSpace(CompanyCode) ? User.CompanyFolder : User.CompanyFolder.Replace("COMP_" + User.strLoggedInCompanyCode, "COMP_" + CompanyCode);
                            string reportLSFileName = ReportFileName;
                            // Drops the last four characters (the extension) and adds "_LS.rpt",
                            // so "Sales.rpt" becomes "Sales_LS.rpt"; a null ReportFileName throws
                            // here.
                            reportLSFileName = reportLSFileName.Substring(0, reportLSFileName.Length - 4) + "_LS.rpt";

                            // Search order: company landscape file, company file, template
                            // landscape file, template file, and finally the _rptTemp document.
                            // Finding a landscape file also forces Landscape orientation.
                            if (File.Exists(parent_report_directory + @"\" + dirCo + @"\REPORT\" + reportLSFileName))
                            {
                                LoadReportFile(parent_report_directory + @"\" + dirCo + @"\REPORT\" + reportLSFileName);
                                ReportOrientation = TxReportOrientation.Landscape;
                            }
                            else if (File.Exists(parent_report_directory + @"\" + dirCo + @"\REPORT\" + ReportFileName))
                                LoadReportFile(parent_report_directory + @"\" + dirCo + @"\REPORT\" + ReportFileName);
                            else if (File.Exists(parent_report_directory + _sTemplateDir + reportLSFileName))
                            {
                                LoadReportFile(parent_report_directory + _sTemplateDir + reportLSFileName);
                                ReportOrientation = TxReportOrientation.Landscape;
                            }
                            else if (File.Exists(parent_report_directory + _sTemplateDir + ReportFileName))
                                LoadReportFile(parent_report_directory + _sTemplateDir + ReportFileName);
                            else
                                _rpt = _rptTemp;

                        }
                    }
                 
                }

                // Format and orientation are applied before CustomizeReport, so a subclass can
                // still override either one.
                SetExportFormatType(_sFormatType);
                SetOrientation();

                bool bRet = CustomizeReport();
                _reportInitialized = true;

                if (!bRet)
                    return false;

                if (_reportDataSet != null) {
                    try {
                        _rpt.SetDataSource(_reportDataSet);
                    } catch (OutOfMemoryException) {
                        TxMessageDialog.Show("Not enough available memory to run this report.  Please reduce the reporting range.", "Warning");
                        return false;
                    }
                }

                // Parameters are applied in the order they were queued, so a later value for the
                // same parameter replaces an earlier one.
                for (int i = 0; i < alParas.Count; i++) {
                    TxReportParameter trp = (TxReportParameter)alParas[i];
                    if (trp.ParaSubReportName.Equals("")) {
                        if (trp.ParaIndex != -1)
                            _rpt.SetParameterValue(trp.ParaIndex, trp.ParaValue);
                        else
                            _rpt.SetParameterValue(trp.ParaName, trp.ParaValue);
                    } else {
                        // The value is set once for each subreport object carrying that name, so a
                        // subreport placed twice gets the value twice.
                        ArrayList al = ObjectSearch(ReportObjectKind.SubreportObject);

                        for (int j = 0; j < al.Count; j++) {
                            SubreportObject sugRepObj = (SubreportObject)al[j];

                            if (sugRepObj.SubreportName.Equals(trp.ParaSubReportName)) {
                                _rpt.SetParameterValue(trp.ParaName, trp.ParaValue, trp.ParaSubReportName);
                            }
                        }
                    }
                }

                // Clearing the queue stops a later PreProcess on this instance from applying the
                // same values again.
                alParas.Clear();

                Cursor.Current = Cursors.Default;
            }
            finally
            {
                if (journal != null)
                    journal.Dispose();
             }          
            return true;
        }

        /// <summary>
        /// Binds the main DataSet to the subreport behind the named report object; when the lookup
        /// yields null, nothing is bound.
        /// </summary>
        private void OpenSubreport(string reportObjectName) {

            ReportDocument subReportDocument = new ReportDocument();
            SubreportObject subreportObject = (SubreportObject)_rpt.ReportDefinition.ReportObjects[reportObjectName];
            if (subreportObject != null) {
                string subReportName = subreportObject.SubreportName;
                subReportDocument = _rpt.OpenSubreport(subReportName);
                subReportDocument.SetDataSource(_reportDataSet);
            }
        }

        /// <summary>
        /// A bare file name is placed in User.strTempFolder, or in C:\ when that is blank; a name
        /// with a separator after index 0, such as "C:\out\a.pdf", is returned as is. For "\a.pdf",
        /// Path.Combine returns the rooted second part unchanged.
        /// </summary>
        protected string RedirectAttachment(string fileName) {
            if (fileName.LastIndexOf(Path.DirectorySeparatorChar) > 0) {
                // Looks like we've been passed a rooted path - 
                // we shouldn't take any risks with redirecting that.
                return fileName;
            }

            if (!string.IsNullOrWhiteSpace(User.strTempFolder.Trim())) {
                return Path.Combine(User.strTempFolder, fileName);
            }
            return Path.Combine(@"C:\", fileName);
        }

        /// <summary>
        /// Passed inverted to SendNetMessage, which decides from it whether send errors are shown.
        /// </summary>
        public bool HideEmailExceptions { get; set; }

        /// <summary>
        /// Exports the report to a disk file, sends it from the current user's address, and deletes
        /// the temporary export once SendNetMessage returns, whether or not it reported success.
        /// </summary>
        protected virtual bool ExportToEMail(string mailTo, string mailCC, string mailSubject, string mailMessage,
                                            string attachmentname, EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None) {
            try {
                if (!PreProcess())
                    return false;

                attachmentname = RedirectAttachment(attachmentname);

                CreateDir(attachmentname);
                DiskFileDestinationOptions destinationOptions = new DiskFileDestinationOptions();

                destinationOptions.DiskFileName = attachmentname;
                _rpt.ExportOptions.DestinationOptions = destinationOptions;
                _rpt.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                _rpt.Export();

                _logReporting("Email");

                bool bSuccess = false;
                List<String> filesToSend = new List<String>();
                filesToSend.Add(attachmentname);
                string msg = null;
                bSuccess = TxSendSMTP.SendNetMessage(mailTo,
                                        new TxUser(User.strUserId).Email, mailCC,
                                        mailSubject, mailMessage,
                                        filesToSend, !HideEmailExceptions, ref msg, documentType);

                File.Delete(attachmentname);
                return bSuccess;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// An empty extraAttachment is not attached. The extra file is sent as given and is not
        /// deleted afterwards.
        /// </summary>
        protected virtual bool ExportToEMail(string mailTo, string mailCC, string mailSubject, string mailMessage,
                                            string attachmentname, string extraAttachment, EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None) {
            try {
                if (!PreProcess())
                    return false;

                attachmentname = RedirectAttachment(attachmentname);

                CreateDir(attachmentname);
                DiskFileDestinationOptions destinationOptions = new DiskFileDestinationOptions();

                destinationOptions.DiskFileName = attachmentname;
                _rpt.ExportOptions.DestinationOptions = destinationOptions;
                _rpt.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                _rpt.Export();

                _logReporting("Email");

                List<String> filesToSend = new List<String>();
                filesToSend.Add(attachmentname);
                if (extraAttachment != "") {
                    filesToSend.Add(extraAttachment);
                }
                string msg = null;
                bool bSuccess = TxSendSMTP.SendNetMessage(mailTo,
                                        new TxUser(User.strUserId).Email, mailCC,
                                        mailSubject, mailMessage,
                                        filesToSend, !HideEmailExceptions, ref msg, documentType);

                File.Delete(attachmentname);
                return bSuccess;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Each extra path is trimmed before it is attached; only the exported report file is
        /// deleted afterwards.
        /// </summary>
        protected virtual bool ExportToEMail(string mailTo, string mailCC, string mailSubject, string mailMessage,
                                            string attachmentname, string[] extraAttachments, EmailNotification.DocumentType documentType = EmailNotification.DocumentType.None) {
            try {
                if (!PreProcess())
                    return false;

                attachmentname = RedirectAttachment(attachmentname);

                CreateDir(attachmentname);
                DiskFileDestinationOptions destinationOptions = new DiskFileDestinationOptions();

                destinationOptions.DiskFileName = attachmentname;
                _rpt.ExportOptions.DestinationOptions = destinationOptions;
                _rpt.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                _rpt.Export();

                _logReporting("Email");

                List<String> filesToSend = new List<String>();
                filesToSend.Add(attachmentname);
                foreach (string attachment in extraAttachments) {
                    filesToSend.Add(attachment.Trim());
                }

                string msg = null;
                bool bSuccess = TxSendSMTP.SendNetMessage(mailTo,
                                        new TxUser(User.strUserId).Email, mailCC,
                                        mailSubject, mailMessage,
                                        filesToSend, !HideEmailExceptions, ref msg, documentType);

                File.Delete(attachmentname);
                return bSuccess;
            } catch (Exception e) {
                TxMessageDialog.Show(e.ToString());
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Exports to disk using the format chosen by the calling wrapper. exportFilePath records
        /// the final path after redirection, so callers can find the file. Errors go to
        /// ExceptionHandler and the method returns false.
        /// </summary>
        protected virtual bool ExportToDiskFile(string filename) {
            try {
                if (!PreProcess())
                    return false;

                LaunchStatus journal = new LaunchStatus("Exporting file...");
                try
                {
                    filename = RedirectAttachment(filename);
                    // Set before the export is attempted, so it holds the path even if Export then
                    // fails.
                    _exportFilePath = filename;
                    CreateDir(filename);
                    DiskFileDestinationOptions destinationOption = new DiskFileDestinationOptions();
                    destinationOption.DiskFileName = filename;
                    _rpt.ExportOptions.DestinationOptions = destinationOption;
                    _rpt.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                    _rpt.Export();
                    _logReporting("Export");

                    return true;
                }
                finally
                {
                    if (journal != null) { journal.Dispose(); }
                }


            } catch (Exception e) {
                ExceptionHandler.Handle(e);
                return false;
            } finally {
                Cleanup();
            }
        }

        /// <summary>
        /// Maps this class's orientation values onto Crystal's; any other value leaves the report's
        /// orientation untouched.
        /// </summary>
        protected virtual void SetOrientation() {
            switch (_ReportOrientation) {
                case TxReportOrientation.DefaultPaperOrientation:
                    _rpt.PrintOptions.PaperOrientation = PaperOrientation.DefaultPaperOrientation;
                    break;
                case TxReportOrientation.Landscape:
                    _rpt.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                    break;
                case TxReportOrientation.Portrait:
                    _rpt.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates the folder part before the last backslash; "C:\a\b\c.pdf" creates "C:\a\b",
        /// while a name with no backslash, or one only at index 0, creates nothing.
        /// </summary>
        protected virtual void CreateDir(string filename) {
            int pos = 0;
            pos = filename.LastIndexOf("\\");
            if (pos > 0) {
                string sWillcreateDir = filename.Substring(0, pos);
                if (!Directory.Exists(sWillcreateDir)) {
                    Directory.CreateDirectory(sWillcreateDir);
                }
            }
        }

        /// <summary>
        /// Copies the four margin fields into the report's page margins and applies them with
        /// ApplyPageMargins; errors are reported, not thrown.
        /// </summary>
        protected virtual void SetMargin() {
            try {
                m_margins = _rpt.PrintOptions.PageMargins;
                m_margins.bottomMargin = _BottomMargin;
                m_margins.leftMargin = _LeftMargin;
                m_margins.rightMargin = _RightMargin;
                m_margins.topMargin = _TopMargin;
                _rpt.PrintOptions.ApplyPageMargins(m_margins);
            } catch (Exception e) {
                ExceptionHandler.Handle(e);
            }
        }

        /// <summary>
        /// Both Excel formats use constant column widths. The disk destination options set here
        /// carry no file name; the export methods supply it later.
        /// </summary>
        protected virtual void SetExportFormatType(string formatType) {
            try {
                switch (formatType) {
                    case "excel":
                        DiskFileDestinationOptions DiskOption = new DiskFileDestinationOptions();
                        ExcelFormatOptions xlsOption = new ExcelFormatOptions();
                        xlsOption.ExcelUseConstantColumnWidth = true;
                        _rpt.ExportOptions.FormatOptions = xlsOption;
                        _rpt.ExportOptions.ExportFormatType = ExportFormatType.Excel;
                        _rpt.ExportOptions.ExportDestinationOptions = DiskOption;
                        break;
                    case "excelrecord":
                        DiskFileDestinationOptions DiskOptionr = new DiskFileDestinationOptions();
                        ExcelFormatOptions xlsOptionr = new ExcelFormatOptions();
                        xlsOptionr.ExcelUseConstantColumnWidth = true;
                        _rpt.ExportOptions.FormatOptions = xlsOptionr;
                        _rpt.ExportOptions.ExportFormatType = ExportFormatType.ExcelRecord;
                        _rpt.ExportOptions.ExportDestinationOptions = DiskOptionr;
                        break;
                    case "rtf":
                        _rpt.ExportOptions.ExportFormatType = ExportFormatType.RichText;
                        break;
                    case "word":
                        _rpt.ExportOptions.ExportFormatType = ExportFormatType.WordForWindows;
                        break;
                    case "pdf":
                        _rpt.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                        break;
                    default:
                        break;
                }
            } catch (Exception e) {
                ExceptionHandler.Handle(e);
            }
        }

        /// <summary>
        /// Shows a PrintDialog when the OS major version is 6 and a PageSetupDialog with
        /// orientation and margins otherwise. The chosen settings are kept in the fields for later
        /// printer name and copy reads. Only OK counts as a selection.
        /// </summary>
        protected virtual bool SelectPrinter() {

            DialogResult result;
            OperatingSystem os = Environment.OSVersion;
            if (os.Version.Major == 6) {
                PrintDialog print = new PrintDialog(); ;
                print.PrinterSettings = prtSettings;
                result = print.ShowDialog();
                prtSettings = print.PrinterSettings;
            } else {
                PageSetupDialog dialog = new PageSetupDialog();
                dialog.PageSettings = pgSettings;
                dialog.PrinterSettings = prtSettings;
                dialog.AllowOrientation = true;
                dialog.AllowMargins = true;
                result = dialog.ShowDialog();
                pgSettings = dialog.PageSettings;
                prtSettings = dialog.PrinterSettings;
            }
            return (result == DialogResult.OK);

        }

        /// <summary>
        /// Chooses an output route from the report's RP01 printer and its inReportCenter flag. No
        /// or blank printer, or "User default Printer", uses the current printer; "Select Printer"
        /// passes " " so the dialog opens; any other name is used directly. PRINT with location "1"
        /// uses Print methods, and every other case uses printNotInCenter.
        /// </summary>
        protected virtual bool process_print(string type) {
            _m_xmlDoc = getReportXML();

            string strID = "";
            String strlocation = "";

            _strParsedClassName = _parseReportClassName(ToString());

            XmlNodeList nodeGroupList = _m_xmlDoc.DocumentElement.ChildNodes;
            // If no top-level entry yields both values, strID and strlocation keep whatever the
            // last entry returned.
            foreach (XmlElement ele in nodeGroupList) {
                strID = getReportID(ele);
                strlocation = getReportLocation(ele);
                if (strID != "" && strlocation != "")
                    break;
            }
            string printerSelected = "";
            if (strID.Length > 0) {
                string sql = "select RP01_PRINTERNAME from RP01 " +
                        "where RP01_REPORTID = " + strID;
                printerSelected = (String)_dbCompany.ExecuteScalar(sql);
            }

            // A report not listed in ReportList.xml leaves strID empty, skips the query and takes
            // the default-printer route.
            if (printerSelected == null || printerSelected == "" ||
                printerSelected == "User default Printer") {
                if (type == "PREVIEW") {
                    return PreviewDefault();
                } else if ((type == "PRINT") && (strlocation == "1")) {
                    return PrintDefault();
                } else {
                    return printNotInCenter();
                }

            } else if (printerSelected == "Select Printer") {
                if (type == "PREVIEW") {
                    return Preview(" ");
                } else if ((type == "PRINT") && (strlocation == "1")) {
                    return Print(" ");
                } else {
                    return printNotInCenter(" ");
                }

            } else {
                if (type == "PREVIEW") {
                    return Preview(printerSelected);
                } else if ((type == "PRINT") && (strlocation == "1")) {
                    return Print(printerSelected);
                } else {
                    return printNotInCenter(printerSelected);
                }
            }
        }

        /// <summary>
        /// Depth-first search: children are searched before the element itself, and the first
        /// non-empty id wins. ReportGroup elements are only containers and are never matched
        /// themselves.
        /// </summary>
        private string getReportID(XmlElement element) {
            string strID = "";
            String _parsedReportClassName = "";

            if (element.ChildNodes.Count != 0) {
                foreach (XmlElement ele in element) {
                    strID = getReportID(ele);
                    if (strID != "") {
                        return strID;
                    }
                }
            }

            if (!element.Name.Equals("ReportGroup")) {
                _parsedReportClassName = _parseReportClassName(element.Attributes["reportClass"].InnerXml.ToString());
                if (_parsedReportClassName.Equals(_strParsedClassName)) {
                    // With AlternateTicket 2 only entries named "Print Alternate 1 Tickets" or
                    // "Reprint Alternate 1 Tickets" match, and with 3 only the "Alternate 2" pair.
                    // Other values above 1 match nothing, so the search goes on to other entries.
                    if (AlternateTicket > 1) {
                        if (((AlternateTicket == 2) && (element.Attributes["name"].InnerXml.ToString().Equals("Print Alternate 1 Tickets"))) ||
                            ((AlternateTicket == 3) && (element.Attributes["name"].InnerXml.ToString().Equals("Print Alternate 2 Tickets"))) ||
                            ((AlternateTicket == 2) && (element.Attributes["name"].InnerXml.ToString().Equals("Reprint Alternate 1 Tickets"))) ||
                            ((AlternateTicket == 3) && (element.Attributes["name"].InnerXml.ToString().Equals("Reprint Alternate 2 Tickets")))) {
                            return element.Attributes["id"].InnerXml.ToString();
                        }
                    } else {
                        return element.Attributes["id"].InnerXml.ToString();
                    }
                }
            }
            return strID;
        }

        /// <summary>
        /// The same walk as getReportID, returning the inReportCenter attribute of the first entry
        /// for this class; AlternateTicket does not affect which entry is found.
        /// </summary>
        private String getReportLocation(XmlElement element) {
            string strID = "";
            string strLocation = "";

            if (element.ChildNodes.Count != 0) {
                foreach (XmlElement ele in element) {
                    strID = getReportLocation(ele);
                    if (strID != "") {
                        return strID;
                    }
                }
            }

            if (!element.Name.Equals("ReportGroup")) {
                string ParserdReportClassName = _parseReportClassName(element.Attributes["reportClass"].InnerXml.ToString());
                if (ParserdReportClassName.Equals(_strParsedClassName)) {
                    return element.Attributes["inReportCenter"].InnerXml.ToString();
                }
            }
            return strID;
        }

        /// <summary>
        /// Logs the preview before it is shown, then runs the viewer on its own STA thread, as
        /// Windows Forms needs. The thread is recorded in User.ReportViewerThreads.
        /// </summary>
        protected virtual void showReport() {
            _logReporting("Preview");
            PreviewThread = new Thread(new ThreadStart(ShowReportInThread));
            PreviewThread.SetApartmentState(ApartmentState.STA);
            User.ReportViewerThreads.Add(PreviewThread);
            PreviewThread.Start();

        }

        /// <summary>
        /// ShowDialog blocks this thread until the viewer closes; only then are the documents
        /// cleaned up and the current directory reset to _SetDir or the one found on entry.
        /// </summary>
        public void ShowReportInThread() {
            string reportPathForTrack = "";
            if (_SetDir != "")
                reportPathForTrack = _SetDir;
            else
                reportPathForTrack = Directory.GetCurrentDirectory();

            ReportViewer RV = new ReportViewer(_rpt);

            RV.printerButtonOptions(showPrinterInPreview);
            RV.exportButtonOptions(showExportInPreview);
            RV.pageNavigateButtonsOptions(showPageNavigateInPreview);
            RV.refreshButtonOptions(showRefreshInPreview);
            RV.gotoPageButtonOptions(showGoToPageInPreview);
            RV.searchButtonOptions(showSearchInPreview);
            RV.zoomButtonOptions(showZoomInPreview);
            RV.bTradeContextPrintClose = _bTradeContextPrintMenuClose;
            RV.MinimizeBox = true;
            RV.MaximizeBox = true;
            RV.ShowDialog();

            Cleanup();

            Directory.SetCurrentDirectory(reportPathForTrack);
        }

        /// <summary>
        /// Each installed printer is tested in turn, first for an exact match and then by the last
        /// backslash segment, so "\\SRV\Laser" matches an installed "Laser". An earlier printer
        /// with the same last segment wins over a later exact match; with no match the name comes
        /// back unchanged.
        /// </summary>
        protected virtual string getCorrectPrinterName(string pname) {
            foreach (String pr in PrinterSettings.InstalledPrinters) {
                if (pr == pname)
                    return pr; //exact printer name exists in installed printers list.

                string[] installedPrinter = pr.Trim().Split('\\');
                string installedPrinterName = installedPrinter[installedPrinter.Length - 1];
                string[] selectedPname = pname.Trim().Split('\\');
                string selectedPrinterName = selectedPname[selectedPname.Length - 1];
                if (selectedPrinterName == installedPrinterName)
                    return pr;
            }
            return pname;
        }

        /// <summary>
        /// Calls sp_reportlogging only when it exists in the data database. Single quotes in the
        /// company code, user and report name are doubled, and any failure is swallowed so logging
        /// never stops the output.
        /// </summary>
        private void _logReporting(String strType) {
            string reportName = _rpt.ToString();
            int lastIndex = reportName.LastIndexOf(".");
            // "X.SalesReport" becomes "SalesReport", while a name ending in a dot is kept whole.
            if (lastIndex > 0 && lastIndex < reportName.Length - 1) {
                reportName = reportName.Substring(lastIndex + 1);
            }
            try {
                string sql = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[sp_reportlogging]') " +
                "and OBJECTPROPERTY(id, N'IsProcedure') = 1)\r\n" +
                "begin\r\n    " +
                "exec sp_reportlogging '" + (User.strLoggedInCompanyCode ?? "").Replace("'", "''") + "', '" + (User.strUserId ?? "").Replace("'", "''") + "', '" + reportName.Replace("'", "''") + "', '" + strType + "'\r\n" +
                "end";
                _dbData.ExcuteSqlNonQuery(sql);
            } catch {
            }
        }

        /// <summary>
        /// Closes and disposes both documents, which are often the same object, and forces a
        /// garbage collection; after this the instance needs a new CrystalReport or file load
        /// before it can produce output again.
        /// </summary>
        public void Cleanup() {
            if (_bCleanMemory) {
                _rpt.Close();
                _rpt.Dispose();
                _rptTemp.Close();
                _rptTemp.Dispose();
                GC.Collect();
            } else {
                _bCleanMemory = true;
            }
        }
    }
}
