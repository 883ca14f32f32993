/*
 * Hosts a CrystalReportViewer for one ReportDocument in a maximized window, titled from the
 * report's ToString text. Callers set the button flags through the *ButtonOptions methods before
 * the viewer loads. The Load handler then copies those flags to the viewer toolbar and mirrors
 * them onto a right-click menu whose items call the viewer's navigation, print, export and zoom
 * methods. Crystal engine errors become message dialogs, and the zoom factor is saved in
 * MelveZo.User.UserRptZoomLevel and reapplied on every layout pass. When the form closes, the
 * report is emptied, closed and disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;

using MelveZo;
using MelveZo.MessageDialogs;

using Microsoft.Win32;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;




using System.ComponentModel;


namespace TxReport.ReportBase
{
    /// <summary>
    /// A trade print-close mode, set through bTradeContextPrintClose, turns the context Print item
    /// into a close action and records the click in a static flag.
    /// </summary>
    public class ReportViewer : Form
    {
        /// <summary>
        /// Public, so callers using the parameterless constructor can set ReportSource themselves
        /// before showing the form.
        /// </summary>
        public CrystalReportViewer crystalReportViewer;
        /// <summary>
        /// Attached to the viewer only at the end of crystalReportViewer_Load, after its items have
        /// been enabled or disabled.
        /// </summary>
        private ContextMenu CrystalReportContextMenu;
        private MenuItem ContextMenuPrint;
        private MenuItem ContextMenuExport;
        private MenuItem ContextMenuShowGroupTree;
        private MenuItem ContextMenuShowLastPage;
        private MenuItem ShowFirstPage;
        private MenuItem ContextMenuShowPreviousPage;
        private MenuItem ContextMenuShowNextPage;
        /// <summary>
        /// menuItem1, menuItem2 and menuItem4 have no Click handlers; their text and appearance
        /// come from resources.
        /// </summary>
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        /// <summary>
        /// ContextMenuRefresh and ContextMenuRefreshReport also have no Click handlers, so
        /// bShowRefreshButton only enables or disables them.
        /// </summary>
        private MenuItem ContextMenuRefresh;
        private MenuItem ContextMenuRefreshReport;
        private MenuItem ContextMenuZoom;
        private MenuItem ContextMenuZoom100;
        private MenuItem menuItem4;
        private MenuItem ContextMenuZoom50;
        private MenuItem ContextMenuZoom25;
        private MenuItem ContextMenuZoom75;
        private MenuItem ContextMenuZoom150;
        private MenuItem ContextMenuZoom200;
        private MenuItem ContextMenuZoom300;
        private MenuItem ContextMenuZoom400;
        private MenuItem ContextMenuZoomPageWidth;
        private MenuItem ContextMenuZoomWholePage;
       
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Unlike the other toolbar flags, this one defaults to false, so refresh stays hidden
        /// unless refreshButtonOptions(true) is called.
        /// </summary>
        private bool bShowRefreshButton = false;
        /// <summary>
        /// When true, the toolbar Print button is hidden and the context Print item closes the form
        /// instead of printing.
        /// </summary>
        public bool bTradeContextPrintClose;
        /// <summary>
        /// Static, so one value is shared by every ReportViewer; each constructor resets it, so it
        /// reflects clicks on viewers created since the latest construction.
        /// </summary>
        public static bool isTradeContextPrintCloseMenuClicked;
        /// <summary>
        /// Used only to build the window title; the closing cleanup reads
        /// crystalReportViewer.ReportSource instead.
        /// </summary>
        private ReportDocument _rpt;
        private bool bShowPrintButton = true;
        private bool bShowExportButton = true;
        private bool bShowCloseButton = true;
        private bool bShowGoToPageButton = true;
        private bool bShowPageNavigateButtons = true;
        private bool bShowSearchButton = true;
        private bool bShowZoomButton = true;
        #region Constructors

        public ReportViewer()
        {
            InitializeComponent();
           
            isTradeContextPrintCloseMenuClicked = false;
        }

        public ReportViewer(ReportDocument rpt)
        {
            InitializeComponent();
            crystalReportViewer.ReportSource = rpt;
            _rpt = rpt;
            isTradeContextPrintCloseMenuClicked = false;
            // Keeps the text after the last dot of ToString(); for example,
            // "TxReport.Reports.TxFooter" gives "TxFooter".
            string strRpt = _rpt.ToString();
            int index = strRpt.LastIndexOf(".");

            // The text is kept whole when there is no dot (index -1), when the dot is first (index
            // 0), or when the dot is the last character. For example, "Abc." has index 3, which
            // equals Length-1.
            if(index>0&&index<strRpt.Length-1)
            {
                strRpt = strRpt.Substring(index+1);
            }
            this.Text = strRpt;

        }
       
        #endregion


        protected override void Dispose( bool disposing )
	    {

		    if( disposing && components != null )
            {
                components.Dispose();
            }

		    base.Dispose( disposing );
        }


		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportViewer));
            this.crystalReportViewer = new CrystalReportViewer();
            this.CrystalReportContextMenu = new System.Windows.Forms.ContextMenu();
            this.ShowFirstPage = new System.Windows.Forms.MenuItem();
            this.ContextMenuShowPreviousPage = new System.Windows.Forms.MenuItem();
            this.ContextMenuShowNextPage = new System.Windows.Forms.MenuItem();
            this.ContextMenuShowLastPage = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.ContextMenuPrint = new System.Windows.Forms.MenuItem();
            this.ContextMenuExport = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoomPageWidth = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoomWholePage = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom400 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom300 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom200 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom150 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom100 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom75 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom50 = new System.Windows.Forms.MenuItem();
            this.ContextMenuZoom25 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.ContextMenuShowGroupTree = new System.Windows.Forms.MenuItem();
            this.ContextMenuRefresh = new System.Windows.Forms.MenuItem();
            this.ContextMenuRefreshReport = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // crystalReportViewer
            // 
            this.crystalReportViewer.ActiveViewIndex = -1;
            resources.ApplyResources(this.crystalReportViewer, "crystalReportViewer");
            this.crystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer.Name = "crystalReportViewer";
            this.crystalReportViewer.ViewZoom += new ZoomEventHandler(this.crystalReportViewer_ViewZoom);
            this.crystalReportViewer.HandleException += new ExceptionEventHandler(this.crystalReportViewer_HandleException);
            this.crystalReportViewer.Load += new System.EventHandler(this.crystalReportViewer_Load);
            this.crystalReportViewer.Layout += new System.Windows.Forms.LayoutEventHandler(this.crystalReportViewer_Layout);
            // 
            // CrystalReportContextMenu
            // 
            this.CrystalReportContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.ShowFirstPage,
                                                                                                     this.ContextMenuShowPreviousPage, 
                                                                                                     this.ContextMenuShowNextPage,
                                                                                                     this.ContextMenuShowLastPage, 
                                                                                                     this.menuItem1, 
                                                                                                     this.ContextMenuPrint,
                                                                                                     this.ContextMenuExport, 
                                                                                                     this.menuItem2,
                                                                                                     this.ContextMenuZoom, 
                                                                                                     this.menuItem4, 
                                                                                                     this.ContextMenuShowGroupTree,
                                                                                                     this.ContextMenuRefresh,
                                                                                                     this.ContextMenuRefreshReport});
            // 
            // ShowFirstPage
            // 
            this.ShowFirstPage.Index = 0;
            resources.ApplyResources(this.ShowFirstPage, "ShowFirstPage");
            this.ShowFirstPage.Click += new System.EventHandler(this.ShowFirstPage_Click);
            // 
            // ContextMenuShowPreviousPage
            // 
            this.ContextMenuShowPreviousPage.Index = 1;
            resources.ApplyResources(this.ContextMenuShowPreviousPage, "ContextMenuShowPreviousPage");
            this.ContextMenuShowPreviousPage.Click += new System.EventHandler(this.ContextMenuShowPreviousPage_Click);
            // 
            // ContextMenuShowNextPage
            // 
            this.ContextMenuShowNextPage.Index = 2;
            resources.ApplyResources(this.ContextMenuShowNextPage, "ContextMenuShowNextPage");
            this.ContextMenuShowNextPage.Click += new System.EventHandler(this.ContextMenuShowNextPage_Click);
            // 
            // ContextMenuShowLastPage
            // 
            this.ContextMenuShowLastPage.Index = 3;
            resources.ApplyResources(this.ContextMenuShowLastPage, "ContextMenuShowLastPage");
            this.ContextMenuShowLastPage.Click += new System.EventHandler(this.ContextMenuShowLastPage_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // ContextMenuPrint
            // 
            this.ContextMenuPrint.Index = 5;
            resources.ApplyResources(this.ContextMenuPrint, "ContextMenuPrint");
            this.ContextMenuPrint.Click += new System.EventHandler(this.ContextMenuPrint_Click);
            // 
            // ContextMenuExport
            // 
            this.ContextMenuExport.Index = 6;
            resources.ApplyResources(this.ContextMenuExport, "ContextMenuExport");
            this.ContextMenuExport.Click += new System.EventHandler(this.ContextMenuExport_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 7;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // ContextMenuZoom
            // 
            this.ContextMenuZoom.Index = 8;
            this.ContextMenuZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.ContextMenuZoomPageWidth,
                                                                                             this.ContextMenuZoomWholePage,
                                                                                             this.ContextMenuZoom400,
                                                                                             this.ContextMenuZoom300,
                                                                                             this.ContextMenuZoom200,
                                                                                             this.ContextMenuZoom150,
                                                                                             this.ContextMenuZoom100,
                                                                                             this.ContextMenuZoom75,
                                                                                             this.ContextMenuZoom50,
                                                                                             this.ContextMenuZoom25});
            resources.ApplyResources(this.ContextMenuZoom, "ContextMenuZoom");
            // 
            // ContextMenuZoomPageWidth
            // 
            this.ContextMenuZoomPageWidth.Index = 0;
            resources.ApplyResources(this.ContextMenuZoomPageWidth, "ContextMenuZoomPageWidth");
            this.ContextMenuZoomPageWidth.Click += new System.EventHandler(this.ContextMenuZoomPageWidth_Click);
            // 
            // ContextMenuZoomWholePage
            // 
            this.ContextMenuZoomWholePage.Index = 1;
            resources.ApplyResources(this.ContextMenuZoomWholePage, "ContextMenuZoomWholePage");
            this.ContextMenuZoomWholePage.Click += new System.EventHandler(this.ContextMenuZoomWholePage_Click);
            // 
            // ContextMenuZoom400
            // 
            this.ContextMenuZoom400.Index = 2;
            resources.ApplyResources(this.ContextMenuZoom400, "ContextMenuZoom400");
            this.ContextMenuZoom400.Click += new System.EventHandler(this.ContextMenuZoom400_Click);
            // 
            // ContextMenuZoom300
            // 
            this.ContextMenuZoom300.Index = 3;
            resources.ApplyResources(this.ContextMenuZoom300, "ContextMenuZoom300");
            this.ContextMenuZoom300.Click += new System.EventHandler(this.ContextMenuZoom300_Click);
            // 
            // ContextMenuZoom200
            // 
            this.ContextMenuZoom200.Index = 4;
            resources.ApplyResources(this.ContextMenuZoom200, "ContextMenuZoom200");
            this.ContextMenuZoom200.Click += new System.EventHandler(this.ContextMenuZoom200_Click);
            // 
            // ContextMenuZoom150
            // 
            this.ContextMenuZoom150.Index = 5;
            resources.ApplyResources(this.ContextMenuZoom150, "ContextMenuZoom150");
            this.ContextMenuZoom150.Click += new System.EventHandler(this.ContextMenuZoom150_Click);
            // 
            // ContextMenuZoom100
            // 
            this.ContextMenuZoom100.Index = 6;
            resources.ApplyResources(this.ContextMenuZoom100, "ContextMenuZoom100");
            this.ContextMenuZoom100.Click += new System.EventHandler(this.ContextMenuZoom100_Click);
            // 
            // ContextMenuZoom75
            // 
            this.ContextMenuZoom75.Index = 7;
            resources.ApplyResources(this.ContextMenuZoom75, "ContextMenuZoom75");
            this.ContextMenuZoom75.Click += new System.EventHandler(this.ContextMenuZoom75_Click);
            // 
            // ContextMenuZoom50
            // 
            this.ContextMenuZoom50.Index = 8;
            resources.ApplyResources(this.ContextMenuZoom50, "ContextMenuZoom50");
            this.ContextMenuZoom50.Click += new System.EventHandler(this.ContextMenuZoom50_Click);
            // 
            // ContextMenuZoom25
            // 
            this.ContextMenuZoom25.Index = 9;
            resources.ApplyResources(this.ContextMenuZoom25, "ContextMenuZoom25");
            this.ContextMenuZoom25.Click += new System.EventHandler(this.ContextMenuZoom25_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 9;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // ContextMenuShowGroupTree
            // 
            this.ContextMenuShowGroupTree.Index = 10;
            resources.ApplyResources(this.ContextMenuShowGroupTree, "ContextMenuShowGroupTree");
            this.ContextMenuShowGroupTree.Click += new System.EventHandler(this.ContextMenuShowGroupTree_Click);
            // 
            // ContextMenuRefresh
            // 
            this.ContextMenuRefresh.Index = 11;
            resources.ApplyResources(this.ContextMenuRefresh, "ContextMenuRefresh");
            // 
            // ContextMenuRefreshReport
            // 
            this.ContextMenuRefreshReport.Index = 12;
            resources.ApplyResources(this.ContextMenuRefreshReport, "ContextMenuRefreshReport");
            // 
            // ReportViewer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.crystalReportViewer);
            this.Name = "ReportViewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.ReportViewer_FormClosing);
            this.ResumeLayout(false);

        }
		#endregion
        
        /// <summary>
        /// Always returns true; it raises the form and gives it focus.
        /// </summary>
        public bool bringReportToFront()
        {
           
            

            this.BringToFront();
            this.Focus();

            return true;
        }
		
        #region Methods

        //
        //Button state methods
        public void printerButtonOptions(bool state)
        {
            // Like every *ButtonOptions method, this only stores the flag. Nothing changes on
            // screen until crystalReportViewer_Load copies the flags, so calls made after the
            // viewer has loaded have no visible effect.
            bShowPrintButton = state;
        }

        public void closeButtonOptions(bool state)
        {
            bShowCloseButton = state;
        }

        public void exportButtonOptions(bool state)
        {
            bShowExportButton = state;
        }

        public void gotoPageButtonOptions(bool state)
        {
            bShowGoToPageButton = state;
        }

        public void pageNavigateButtonsOptions(bool state)
        {
            bShowPageNavigateButtons = state;
        }

        public void refreshButtonOptions(bool state)
        {
            bShowRefreshButton = state;
        }

        public void searchButtonOptions(bool state)
        {
            bShowSearchButton = state;
        }

        public void zoomButtonOptions(bool state)
        {
            bShowZoomButton = state;
        }

        #endregion


        
        #region Control  Event Handlers

        /// <summary>
        /// Applies the stored flags once, when the viewer loads: first the toolbar buttons, then
        /// the matching context menu items, and finally the context menu itself.
        /// </summary>
        private void crystalReportViewer_Load(object sender, System.EventArgs e)
        {
            crystalReportViewer.ShowCloseButton = this.bShowCloseButton;
            crystalReportViewer.ShowRefreshButton = this.bShowRefreshButton;
            
            // Trade mode hides the toolbar Print button, so the only Print left is the context
            // item, which closes the form.
            if(bTradeContextPrintClose)
            {
                crystalReportViewer.ShowPrintButton = false;
            }
            else
            {
                crystalReportViewer.ShowPrintButton = this.bShowPrintButton;
            }

            crystalReportViewer.ShowGotoPageButton = this.bShowGoToPageButton;
            crystalReportViewer.ShowPageNavigateButtons = this.bShowPageNavigateButtons;
            crystalReportViewer.ShowTextSearchButton = this.bShowSearchButton;
            crystalReportViewer.ShowZoomButton = this.bShowZoomButton;
            crystalReportViewer.ShowExportButton = this.bShowExportButton;



            // The side panel starts hidden, which matches the initially unchecked ShowGroupTree
            // item that toggles it.
            crystalReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;

    
            // setting the context menu to enabled or disabled as per Crystal Report button properties










            // Context menu options.
            ContextMenuExport.Enabled						= bShowExportButton;

            // In trade mode Print stays enabled even if bShowPrintButton is false, because it acts
            // as the close action.
            if(bTradeContextPrintClose)
            {
                ContextMenuPrint.Enabled = true;
            }
            else
            {
                ContextMenuPrint.Enabled						= bShowPrintButton;
            }

            ContextMenuRefresh.Enabled						= bShowRefreshButton;
            // ShowFirstPage is not tied to bShowPageNavigateButtons here and stays enabled; the
            // go-to-page and search flags have no context menu counterpart.
            ContextMenuShowLastPage.Enabled					= bShowPageNavigateButtons;
            ContextMenuShowNextPage.Enabled					= bShowPageNavigateButtons;
            ContextMenuShowPreviousPage.Enabled				= bShowPageNavigateButtons;
            ContextMenuZoom.Enabled							= bShowZoomButton;
            ContextMenuZoom100.Enabled						= bShowZoomButton;
            ContextMenuZoom150.Enabled						= bShowZoomButton;
            ContextMenuZoom200.Enabled						= bShowZoomButton;
            ContextMenuZoom25.Enabled						= bShowZoomButton;
            ContextMenuZoom300.Enabled						= bShowZoomButton;
            ContextMenuZoom400.Enabled						= bShowZoomButton;
            ContextMenuZoom50.Enabled						= bShowZoomButton;
            ContextMenuZoom75.Enabled						= bShowZoomButton;
            ContextMenuZoomPageWidth.Enabled				= bShowZoomButton;
            ContextMenuZoomWholePage.Enabled				= bShowZoomButton;
            ContextMenuRefreshReport.Enabled				= bShowRefreshButton;
     

            //need to set the context menu for the Crystal Report control
            this.crystalReportViewer.ContextMenu = CrystalReportContextMenu;
        }



        /// <summary>
        /// Only EngineException is examined. Each listed ErrorID marks the event handled and shows
        /// a TxMessageDialog with a description followed by the engine's message. Other exception
        /// types, and ErrorIDs not listed, leave Handled untouched, so the viewer's own handling
        /// applies.
        /// </summary>
        private void crystalReportViewer_HandleException(object source, ExceptionEventArgs e)
        {
            if(e.Exception is CrystalDecisions.CrystalReports.Engine.EngineException)

            {

                CrystalDecisions.CrystalReports.Engine.EngineException exception = (CrystalDecisions.CrystalReports.Engine.EngineException) e.Exception;

                switch(exception.ErrorID)
                {
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.LoadingReportFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while opening a report.\n" + exception.Message);

                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.DataSourceError:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while accessing the data source.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.OutOfLicense:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred because the number of licenses has been exceeded.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InternalError:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred internally within the Crystal Report Engine.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.PageFormattingFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while formatting the report.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.QueryEngineError:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while processing a formula field.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.LogOnFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while logging on to a data source.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.PrintingFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while printing a report.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.ExportingFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while exporting the report.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.SavingReportFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while saving the report.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InvalidParameterField:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while processing a parameter field.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.IndexOutOfBound:

                        e.Handled = true;

                        TxMessageDialog.Show("A value outside of an array's boundaries tried to be accessed.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InvalidArgument:

                        e.Handled = true;

                        TxMessageDialog.Show("An invalid argument was used to set a value.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InvalidParameterValue:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred because an invalid value has been passed to the parameter field's current value.\n" + exception.Message);
                        break;

                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.MissingParameterFieldCurrentValue:

                        // This case is explicitly left unhandled, so the viewer deals with a
                        // missing parameter value itself and no dialog is shown.
                        e.Handled = false;
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.OpenSubreportFailed:

                        e.Handled = true;

                        TxMessageDialog.Show("An error occurred while opening a subreport.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InvalidExportOptions:

                        e.Handled = true;

                        TxMessageDialog.Show("The export options values passed to the Report Engine are either incorrect, or missing data.\n" + exception.Message);
                        break;
 
                    case CrystalDecisions.CrystalReports.Engine.EngineExceptionErrorID.InvalidPrintOptions:

                        e.Handled = true;

                        TxMessageDialog.Show("The print options values passed to the Report Engine are either incorrect, or missing data.\n" + exception.Message);
                        break;
                }
     
     
            }
        }
        #endregion


        #region Context Menu Event Handlers

        /// <summary>
        /// In trade mode the click never prints: it records the click in the static flag and
        /// disposes the form.
        /// </summary>
        private void ContextMenuPrint_Click(object sender, System.EventArgs e)
        {
            if(bTradeContextPrintClose)
            {
                isTradeContextPrintCloseMenuClicked = true;
                this.Dispose();
            }
            else
            {
                crystalReportViewer.PrintReport();
            }
        }

        private void ContextMenuExport_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ExportReport();
        }

        /// <summary>
        /// Checked records whether the group tree is showing. Starting unchecked, a click shows the
        /// GroupTree panel and sets Checked to true; the next click hides it and clears Checked.
        /// </summary>
        private void ContextMenuShowGroupTree_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ToolPanelView = ((MenuItem)sender).Checked ? CrystalDecisions.Windows.Forms.ToolPanelViewType.None : CrystalDecisions.Windows.Forms.ToolPanelViewType.GroupTree;
            ((MenuItem)sender).Checked = !((MenuItem)sender).Checked;

        }

        private void ContextMenuShowLastPage_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ShowLastPage();
        }

        private void ShowFirstPage_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ShowFirstPage();
        }

        private void ContextMenuShowPreviousPage_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ShowPreviousPage();
        }
        
        private void ContextMenuShowNextPage_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.ShowNextPage();
        }

        private void ContextMenuZoom25_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(25);
        }

        private void ContextMenuZoom50_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(50);

        }

        private void ContextMenuZoom75_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(75);
        }

        private void ContextMenuZoom100_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(100);
        }

        private void ContextMenuZoom150_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(150);
        }

        private void ContextMenuZoom200_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(200);
        }

        private void ContextMenuZoom300_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(300);
        }

        private void ContextMenuZoom400_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(400);
        }

        private void ContextMenuZoomPageWidth_Click(object sender, System.EventArgs e)
        {
            // The Crystal viewer's Zoom treats 1 and 2 as fit modes (page width and whole page),
            // not as percentages like 25 to 400.
            crystalReportViewer.Zoom(1);
        }

        private void ContextMenuZoomWholePage_Click(object sender, System.EventArgs e)
        {
            crystalReportViewer.Zoom(2);
        }

        /// <summary>
        /// Clears the report's data by binding an empty DataSet, closes and disposes the report,
        /// disposes the viewer and the form, then forces a garbage collection. Any exception,
        /// including a failed cast when ReportSource is not a ReportDocument or is null, is
        /// swallowed so closing goes ahead.
        /// </summary>
        private void ReportViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ReportDocument reportToDisplayInfo = (ReportDocument)this.crystalReportViewer.ReportSource;
                DataSet ds = new DataSet();
                reportToDisplayInfo.SetDataSource(ds);
                reportToDisplayInfo.Close();
                reportToDisplayInfo.Dispose();
                this.crystalReportViewer.Dispose();
                base.Dispose();
                System.GC.Collect();

			}
			catch(Exception){}
        }

        /// <summary>
        /// Saves the user's chosen zoom in the shared MelveZo.User setting, so later layout passes,
        /// and other viewers reading that setting, reuse it.
        /// </summary>
        private void crystalReportViewer_ViewZoom(object source, ZoomEventArgs e)
        {
             // Because of this check, reapplying the same factor from crystalReportViewer_Layout
             // leaves the stored value untouched.
             if (e.NewZoomFactor  != MelveZo.User.UserRptZoomLevel)
             {
                 MelveZo.User.UserRptZoomLevel = e.NewZoomFactor;
             }
        }

        /// <summary>
        /// Runs on every layout pass, including resizes, and re-zooms to the stored level, so a new
        /// viewer opens at the last zoom chosen.
        /// </summary>
        private void crystalReportViewer_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            crystalReportViewer.Zoom(MelveZo.User.UserRptZoomLevel);
        }

        #endregion
    }
} 
