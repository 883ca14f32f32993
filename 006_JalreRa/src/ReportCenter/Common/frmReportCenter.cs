/*
 * Shows a tree of reports read from an embedded XML table and hosts the selected report's user
 * control, loaded by reflection, in the right-hand panel. On load the form reads the XML, builds
 * the tree and writes each tree node's window handle back into its XML element as a NodeHandle
 * attribute. Every later lookup (name, class, control, id, button flags) finds the element by that
 * handle string. Selecting a node creates a user control and a ReportBase object for it. The
 * preview, print, graphic, export and email actions then work through that ReportBase object. The
 * tree must therefore be built before any attribute lookup can succeed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using JalreRa.MDIChildFormBase;
using TxInterface;
using TxObjects;
using TxReport;
using TxReport.ReportCd05;
using MelveZo;
using MelveZo.MessageDialogs;
using MessageDialogs = MelveZo.MessageDialogs;
using StatusDialog = MelveZo.StatusDialog;
using System.Linq;
using System.Xml;
using System.IO;

namespace JalreRa.ReportCenter.Common
{
  public class frmReportCenter : TxUIBaseForm
  {
    #region Variables
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.TreeView tvReportTable;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label3;
    public System.Windows.Forms.Label lblReportName;
    private System.Windows.Forms.Button btnPreview;
    private System.Windows.Forms.Button btnPrint;
    private System.Windows.Forms.Button btnExport;
    private System.Windows.Forms.Button btnEmail;
    /// <summary>
    /// Report table chosen by _LoadReportXml; _BuildTreeFromXml adds a NodeHandle attribute to each
    /// element it turns into a tree node, which is what _GetAttributeValue matches against.
    /// </summary>
    private System.Xml.XmlDocument ReportXml;

    /// <summary>
    /// Loaded in the Load handler before any node is selected, because selection calls
    /// CreateUcByName, which resolves both report types from this assembly.
    /// </summary>
    private Assembly DllAssembly;
    private System.Windows.Forms.Panel pnlReport;
    private System.Windows.Forms.Label lbl;
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Control of the currently selected report, hosted in pnlReport; AfterSelect disposes it
    /// before a new one is made.
    /// </summary>
    private UserControl ucReport;
    public string currentClassName = "";
    public TreeNode CurrentNode;
    private System.Windows.Forms.ContextMenu contextMenuExport;
    private MenuItemEx menuItemPDF;
    private MenuItemEx menuItemWORD;
    private MenuItemEx menuItemEXCEL;
    private MenuItemEx menuItemExcelRecord;
    private MenuItemEx menuItemRTF;
    private System.Windows.Forms.Button btnGraphic;

    /// <summary>
    /// Built in CreateUcByName with ucReport as its constructor argument; the preview, print,
    /// graphic, export and email handlers all act on this object.
    /// </summary>
    public ReportBase ReportCenterReport;
    /// <summary>
    /// Set only by the TxRCParas constructor; Load uses BranchNum and NodeNum to preselect a node,
    /// and CreateUcByName passes it to the control when the selected node's text equals ReportName.
    /// </summary>
    private MelveZo.TxRCParas RCParam;

    #endregion
    /// <summary>
    /// -1 means no report ID was given to a constructor, so Load falls back to Args to find one.
    /// </summary>
    private System.Int32 _nNodeID = -1;

    #region constructors
    public frmReportCenter()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Takes the report to open from the parameters; ReportID also becomes the ID searched for in
    /// Load.
    /// </summary>
    public frmReportCenter(MelveZo.TxRCParas aParam)
    {
      InitializeComponent();
      lbl.Visible = false;
      RCParam = aParam;
      _nNodeID = aParam.ReportID;
    }

    /// <summary>
    /// Opens the form with the report whose XML id equals nID selected.
    /// </summary>
    public frmReportCenter(int nID)
    {
      InitializeComponent();
      lbl.Visible = false;
      _nNodeID = nID;
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Get Task Info
    /// </summary>
    public override void GetTaskInfo(out ArrayList strCommonTaskAry, out ArrayList strOtherTaskAry)
    {
      // Both lists are created empty before SetRelatedTask runs, and that method adds nothing, so
      // callers receive two empty lists.
      strCommonTaskAry = new ArrayList();
      strOtherTaskAry = new ArrayList();
      SetRelatedTask(ref strCommonTaskAry, ref strOtherTaskAry);
    }

    /// <param name="strCommonTaskAry">a string array of common search categories</param>
    /// <param name="strOtherTaskAry">a string array of other related tasks</param>
    private void SetRelatedTask(ref ArrayList strCommonTaskAry, ref ArrayList strOtherTaskAry)
    {

    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportCenter));
      this.btnClose = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.tvReportTable = new System.Windows.Forms.TreeView();
      this.label21 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.lblReportName = new System.Windows.Forms.Label();
      this.btnPreview = new System.Windows.Forms.Button();
      this.btnPrint = new System.Windows.Forms.Button();
      this.btnExport = new System.Windows.Forms.Button();
      this.btnEmail = new System.Windows.Forms.Button();
      this.pnlReport = new System.Windows.Forms.Panel();
      this.lbl = new System.Windows.Forms.Label();
      this.contextMenuExport = new System.Windows.Forms.ContextMenu();
      this.menuItemPDF = new TxInterface.MenuItemEx();
      this.menuItemWORD = new TxInterface.MenuItemEx();
      this.menuItemEXCEL = new TxInterface.MenuItemEx();
      this.menuItemExcelRecord = new TxInterface.MenuItemEx();
      this.menuItemRTF = new TxInterface.MenuItemEx();
      this.btnGraphic = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.pnlReport.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClose.BackColor = System.Drawing.SystemColors.Control;
      this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnClose.Location = new System.Drawing.Point(808, 4);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(56, 21);
      this.btnClose.TabIndex = 15;
      this.btnClose.Text = "C&lose";
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // label1
      // 
      this.label1.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label1.Location = new System.Drawing.Point(8, 4);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(136, 24);
      this.label1.TabIndex = 247;
      this.label1.Text = "Report Center";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label1.DoubleClick += new System.EventHandler(this.label1_DoubleClick);
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
      this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
      this.pictureBox1.Location = new System.Drawing.Point(8, 28);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(854, 1);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 253;
      this.pictureBox1.TabStop = false;
      // 
      // tvReportTable
      // 
      this.tvReportTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.tvReportTable.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.tvReportTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tvReportTable.Location = new System.Drawing.Point(8, 64);
      this.tvReportTable.Name = "tvReportTable";
      this.tvReportTable.Size = new System.Drawing.Size(224, 560);
      this.tvReportTable.TabIndex = 254;
      this.tvReportTable.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvReportTable_AfterSelect);
      // 
      // label21
      // 
      this.label21.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.label21.Image = ((System.Drawing.Image)(resources.GetObject("label21.Image")));
      this.label21.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.label21.Location = new System.Drawing.Point(8, 36);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(224, 21);
      this.label21.TabIndex = 255;
      this.label21.Text = "Reports Table";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // label3
      // 
      this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.label3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(103)), ((System.Byte)(144)), ((System.Byte)(117)));
      this.label3.Location = new System.Drawing.Point(240, 36);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(624, 21);
      this.label3.TabIndex = 256;
      // 
      // lblReportName
      // 
      this.lblReportName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lblReportName.Image = ((System.Drawing.Image)(resources.GetObject("lblReportName.Image")));
      this.lblReportName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblReportName.Location = new System.Drawing.Point(240, 36);
      this.lblReportName.Name = "lblReportName";
      this.lblReportName.Size = new System.Drawing.Size(400, 21);
      this.lblReportName.TabIndex = 257;
      this.lblReportName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnPreview
      // 
      this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPreview.BackColor = System.Drawing.SystemColors.Control;
      this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnPreview.Location = new System.Drawing.Point(524, 64);
      this.btnPreview.Name = "btnPreview";
      this.btnPreview.Size = new System.Drawing.Size(75, 23);
      this.btnPreview.TabIndex = 258;
      this.btnPreview.Text = "Previe&w";
      this.btnPreview.UseVisualStyleBackColor = false;
      this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
      // 
      // btnPrint
      // 
      this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
      this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnPrint.Location = new System.Drawing.Point(612, 64);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(75, 23);
      this.btnPrint.TabIndex = 259;
      this.btnPrint.Text = "&Print";
      this.btnPrint.UseVisualStyleBackColor = false;
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // btnExport
      // 
      this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnExport.BackColor = System.Drawing.SystemColors.Control;
      this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnExport.Location = new System.Drawing.Point(700, 64);
      this.btnExport.Name = "btnExport";
      this.btnExport.Size = new System.Drawing.Size(75, 23);
      this.btnExport.TabIndex = 260;
      this.btnExport.Text = "E&xport";
      this.btnExport.UseVisualStyleBackColor = false;
      this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
      // 
      // btnEmail
      // 
      this.btnEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnEmail.BackColor = System.Drawing.SystemColors.Control;
      this.btnEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnEmail.Location = new System.Drawing.Point(788, 64);
      this.btnEmail.Name = "btnEmail";
      this.btnEmail.Size = new System.Drawing.Size(75, 23);
      this.btnEmail.TabIndex = 261;
      this.btnEmail.Text = "&EMail";
      this.btnEmail.UseVisualStyleBackColor = false;
      this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
      // 
      // pnlReport
      // 
      this.pnlReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlReport.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(248)), ((System.Byte)(243)));
      this.pnlReport.Controls.Add(this.lbl);
      this.pnlReport.Location = new System.Drawing.Point(240, 92);
      this.pnlReport.Name = "pnlReport";
      this.pnlReport.Size = new System.Drawing.Size(624, 532);
      this.pnlReport.TabIndex = 262;
      // 
      // lbl
      // 
      this.lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lbl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.lbl.ForeColor = System.Drawing.Color.Black;
      this.lbl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lbl.Location = new System.Drawing.Point(8, 8);
      this.lbl.Name = "lbl";
      this.lbl.Size = new System.Drawing.Size(608, 24);
      this.lbl.TabIndex = 0;
      this.lbl.Text = "You do not have profile security access permissions for this report.";
      this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lbl.Visible = false;
      // 
      // contextMenuExport
      // 
      this.contextMenuExport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPDF,
            this.menuItemWORD,
            this.menuItemEXCEL,
            this.menuItemExcelRecord,
            this.menuItemRTF});
      // 
      // menuItemPDF
      // 
      this.menuItemPDF.bAutoLoginMenu = false;
      this.menuItemPDF.bCustMenu = false;
      this.menuItemPDF.ClickHandler = null;
      this.menuItemPDF.Icon = ((System.Drawing.Bitmap)(resources.GetObject("menuItemPDF.Icon")));
      this.menuItemPDF.ImageIndex = -1;
      this.menuItemPDF.ImageList = null;
      this.menuItemPDF.Index = 0;
      this.menuItemPDF.nAutoLoginProfileID = 0;
      this.menuItemPDF.OwnerDraw = true;
      this.menuItemPDF.ShortcutText = "";
      this.menuItemPDF.strProgram = "";
      this.menuItemPDF.Text = "Adobe Acrobat";
      this.menuItemPDF.TextColor = null;
      this.menuItemPDF.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.menuItemPDF.TxMenuID = "";
      this.menuItemPDF.Click += new System.EventHandler(this.menuItemPDF_Click);
      // 
      // menuItemWORD
      // 
      this.menuItemWORD.bAutoLoginMenu = false;
      this.menuItemWORD.bCustMenu = false;
      this.menuItemWORD.ClickHandler = null;
      this.menuItemWORD.Icon = ((System.Drawing.Bitmap)(resources.GetObject("menuItemWORD.Icon")));
      this.menuItemWORD.ImageIndex = -1;
      this.menuItemWORD.ImageList = null;
      this.menuItemWORD.Index = 1;
      this.menuItemWORD.nAutoLoginProfileID = 0;
      this.menuItemWORD.OwnerDraw = true;
      this.menuItemWORD.ShortcutText = "";
      this.menuItemWORD.strProgram = "";
      this.menuItemWORD.Text = "Microsoft Word";
      this.menuItemWORD.TextColor = null;
      this.menuItemWORD.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.menuItemWORD.TxMenuID = "";
      this.menuItemWORD.Click += new System.EventHandler(this.menuItemWORD_Click);
      // 
      // menuItemEXCEL
      // 
      this.menuItemEXCEL.bAutoLoginMenu = false;
      this.menuItemEXCEL.bCustMenu = false;
      this.menuItemEXCEL.ClickHandler = null;
      this.menuItemEXCEL.Icon = ((System.Drawing.Bitmap)(resources.GetObject("menuItemEXCEL.Icon")));
      this.menuItemEXCEL.ImageIndex = -1;
      this.menuItemEXCEL.ImageList = null;
      this.menuItemEXCEL.Index = 2;
      this.menuItemEXCEL.nAutoLoginProfileID = 0;
      this.menuItemEXCEL.OwnerDraw = true;
      this.menuItemEXCEL.ShortcutText = "";
      this.menuItemEXCEL.strProgram = "";
      this.menuItemEXCEL.Text = "Microsoft Excel";
      this.menuItemEXCEL.TextColor = null;
      this.menuItemEXCEL.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.menuItemEXCEL.TxMenuID = "";
      this.menuItemEXCEL.Click += new System.EventHandler(this.menuItemEXCEL_Click);
      // 
      // menuItemExcelRecord
      // 
      this.menuItemExcelRecord.bAutoLoginMenu = false;
      this.menuItemExcelRecord.bCustMenu = false;
      this.menuItemExcelRecord.ClickHandler = null;
      this.menuItemExcelRecord.Icon = JalreRa.Properties.Resources.excel3;
      this.menuItemExcelRecord.ImageIndex = -1;
      this.menuItemExcelRecord.ImageList = null;
      this.menuItemExcelRecord.Index = 3;
      this.menuItemExcelRecord.nAutoLoginProfileID = 0;
      this.menuItemExcelRecord.OwnerDraw = true;
      this.menuItemExcelRecord.ShortcutText = "";
      this.menuItemExcelRecord.strProgram = "";
      this.menuItemExcelRecord.Text = "Microsoft Excel (Data Only)";
      this.menuItemExcelRecord.TextColor = null;
      this.menuItemExcelRecord.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.menuItemExcelRecord.TxMenuID = "";
      this.menuItemExcelRecord.Click += new System.EventHandler(this.menuItemExcelRecord_Click);
      // 
      // menuItemRTF
      // 
      this.menuItemRTF.bAutoLoginMenu = false;
      this.menuItemRTF.bCustMenu = false;
      this.menuItemRTF.ClickHandler = null;
      this.menuItemRTF.Icon = ((System.Drawing.Bitmap)(resources.GetObject("menuItemRTF.Icon")));
      this.menuItemRTF.ImageIndex = -1;
      this.menuItemRTF.ImageList = null;
      this.menuItemRTF.Index = 4;
      this.menuItemRTF.nAutoLoginProfileID = 0;
      this.menuItemRTF.OwnerDraw = true;
      this.menuItemRTF.ShortcutText = "";
      this.menuItemRTF.strProgram = "";
      this.menuItemRTF.Text = "Rich Text";
      this.menuItemRTF.TextColor = null;
      this.menuItemRTF.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
      this.menuItemRTF.TxMenuID = "";
      this.menuItemRTF.Click += new System.EventHandler(this.menuItemRTF_Click);
      // 
      // btnGraphic
      // 
      this.btnGraphic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnGraphic.BackColor = System.Drawing.SystemColors.Control;
      this.btnGraphic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnGraphic.Location = new System.Drawing.Point(436, 64);
      this.btnGraphic.Name = "btnGraphic";
      this.btnGraphic.Size = new System.Drawing.Size(75, 23);
      this.btnGraphic.TabIndex = 263;
      this.btnGraphic.Text = "&Graphic";
      this.btnGraphic.UseVisualStyleBackColor = false;
      this.btnGraphic.Click += new System.EventHandler(this.btnGraphic_Click);
      // 
      // frmReportCenter
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
      this.ClientSize = new System.Drawing.Size(870, 632);
      this.ControlBox = false;
      this.Controls.Add(this.btnGraphic);
      this.Controls.Add(this.pnlReport);
      this.Controls.Add(this.btnEmail);
      this.Controls.Add(this.btnExport);
      this.Controls.Add(this.btnPrint);
      this.Controls.Add(this.btnPreview);
      this.Controls.Add(this.lblReportName);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label21);
      this.Controls.Add(this.tvReportTable);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnClose);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ForeColor = System.Drawing.Color.Black;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "frmReportCenter";
      this.Activated += new System.EventHandler(this.frmReportCenter_Activated);
      this.Load += new System.EventHandler(this.frmReportCenter_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.pnlReport.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.Dispose(true);
    }

    /// <summary>
    /// Order matters: the assembly must be loaded before the first selection fires AfterSelect, and
    /// the XML must be loaded before the tree is built from it.
    /// </summary>
    private void frmReportCenter_Load(object sender, System.EventArgs e)
    {
      DllAssembly = Assembly.LoadFrom("JalreRa.dll");

      _ShowReportDetails(false);
      _LoadReportXml();
      _BuildTreeFromXml();

      if (RCParam != null)
      {
        // BranchNum and NodeNum index the built tree, not the XML, so elements skipped by license
        // filtering shift these positions.
        tvReportTable.SelectedNode = tvReportTable.Nodes[RCParam.BranchNum].Nodes[RCParam.NodeNum];
        tvReportTable.SelectedNode.Expand();
      }
      else
      {
        // Selecting the first top-level node fires AfterSelect; details stay hidden unless that
        // node's element has both controlname and classname.
        tvReportTable.SelectedNode = tvReportTable.Nodes[0];
      }

      // A search by ID runs after the selection above and overrides it when a match is found; the
      // TxRCParas constructor sets _nNodeID, so ReportID is searched even when RCParam also gave
      // branch and node numbers.
      if (_nNodeID >= 0)
        _SelectNodeByID(_nNodeID, tvReportTable.Nodes);
      else
        if (Args != null && Args.Length > 0)
        {
          int nID;

          // The first argument is either a TxRCParas whose ReportName holds the numeric ID, or any
          // object whose ToString is the ID; Int32.Parse throws when the text is not a number.
          if (Args[0].GetType() == typeof(MelveZo.TxRCParas))
          {
            nID = Int32.Parse(((MelveZo.TxRCParas)Args[0]).ReportName);
          }
          else
          {
            nID = Int32.Parse(Args[0].ToString());
          }

          _SelectNodeByID(nID, tvReportTable.Nodes);
        }
      // Attaching the menu lets a right-click on Export open it too; a left click opens it through
      // btnExport_Click.
      btnExport.ContextMenu = contextMenuExport;
    }

    /// <summary>
    /// Disposes the previous report control, resets all node colours, then reads the new node's
    /// attributes through its handle.
    /// </summary>
    private void tvReportTable_AfterSelect(object sender, TreeViewEventArgs e)
    {
      if (ucReport != null)
      {
        ucReport.Dispose();
        ucReport = null;
      }

      _ResetTreeNodes(tvReportTable.Nodes);

      CurrentNode = e.Node;
      lblReportName.Text = _GetAttributeValue(e.Node.Handle.ToString(), "name");
      string strClassName = _GetAttributeValue(e.Node.Handle.ToString(), "classname");
      string strControlName = _GetAttributeValue(e.Node.Handle.ToString(), "controlname");
      // Publishes the selected report's id through User.IDSelectedReport.
      User.IDSelectedReport = _GetAttributeValue(e.Node.Handle.ToString(), "id");

      // Only elements carrying both controlname and classname count as reports; _GetAttributeValue
      // returns an empty string when an attribute is missing.
      if (!strControlName.Trim().Equals("") && !strClassName.Trim().Equals(""))
      {
        e.Node.ForeColor = Color.Blue;
        _ShowReportDetails(false);
        currentClassName = strClassName;

        // CheckDisplayPricing must read true or false and id must be numeric, or the Parse calls
        // throw here.
        CreateUcByName(strControlName, strClassName, bool.Parse(_GetAttributeValue(e.Node.Handle.ToString(), "CheckDisplayPricing")),
          int.Parse(_GetAttributeValue(e.Node.Handle.ToString(), "id")));

        _ShowReportDetails(true);
        EnableBtns(true);
        // The flag overload enables every button, then this overload sets Graphic, Export and
        // Email from the element's flags; Preview and Print stay enabled.
        EnableBtns(e);

        // Repeats the pricing and menu-permission checks of CreateUcByName; if either fails, all
        // buttons are disabled even though the node is shown in blue.
        if ((bool.Parse(_GetAttributeValue(e.Node.Handle.ToString(), "CheckDisplayPricing")) &&
             (!User.bDisplayPricing)) ||
             !CommonUtility.HasMenuPermissions(int.Parse(_GetAttributeValue(e.Node.Handle.ToString(), "id")) + CommonUtility.GetReportIdIncrement()))
        {
          EnableBtns(false);
        }
      }
      else
      {
        _ShowReportDetails(false);
        EnableBtns(false);
      }

      tvReportTable.Focus();
    }

    private void btnPreview_Click(object sender, System.EventArgs e)
    {
      // The working directory captured here is restored after the preview, so a directory change
      // made while building or showing the report does not persist.
      string strCurrentPath = System.IO.Directory.GetCurrentDirectory();

      ReportCenterReport.bOnlyShowGraphic = false;
      if (ReportCenterReport.BuildPrintReport())
      {
        ReportCenterReport.CurrentReport.Preview();
      }
      // PostPreview runs even when BuildPrintReport returns false.
      ReportCenterReport.PostPreview();

      System.IO.Directory.SetCurrentDirectory(strCurrentPath);
    }

    private void btnPrint_Click(object sender, System.EventArgs e)
    {
      ReportCenterReport.bOnlyShowGraphic = false;
      if (ReportCenterReport.BuildPrintReport())
      {
        ReportCenterReport.CurrentReport.Print();
      }
      ReportCenterReport.PostPrint();
    }

    private void btnGraphic_Click(object sender, System.EventArgs e)
    {
      // Same build path as Preview, but bOnlyShowGraphic asks the report for the graphic only; it
      // finishes with PostPrint rather than PostPreview.
      ReportCenterReport.bOnlyShowGraphic = true;
      if (ReportCenterReport.BuildPrintReport())
      {
        ReportCenterReport.CurrentReport.Preview();
      }
      ReportCenterReport.PostPrint();
    }

    /// <summary>
    /// The national flag is checked first. For example, a national user gets nReportTable whatever
    /// iHaulIt holds. Weigh_iT and Haul_iT each have their own table, and any other software type
    /// gets mReportTable.
    /// </summary>
    private void _LoadReportXml()
    {
      System.IO.Stream myStream;
      Assembly myAssembly = Assembly.GetExecutingAssembly();

      if (User.bNational)
      {
        myStream = myAssembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.nReportTable.xml");
      }
      else if (User.iHaulIt == (int)User.SoftwareType.Weigh_iT)
      {
        myStream = myAssembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.wReportTable.xml");
      }
      else if (User.iHaulIt == (int)User.SoftwareType.Haul_iT)
      {
        myStream = myAssembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.ReportTable.xml");
      }
      else
      {
        myStream = myAssembly.GetManifestResourceStream("JalreRa.ReportCenter.Common.mReportTable.xml");
      }

      ReportXml = new XmlDocument();
      ReportXml.Load(myStream);
    }

    private void _ShowReportDetails(bool bShow)
    {
      lblReportName.Visible = bShow;
      pnlReport.Visible = bShow;
    }

    /// <summary>
    /// Builds at most three levels: top-level ReportGroup elements, their children (groups or
    /// reports), and the children of nested groups. Counter i counts top nodes actually added, and
    /// j counts children actually added. Tree indexes such as Nodes[i].Nodes[j] therefore address
    /// the node just created. Elements rejected by the license check add no node and no NodeHandle.
    /// </summary>
    private void _BuildTreeFromXml()
    {
      try
      {
        int i = 0;

        XmlNodeList NodeLst = ReportXml.DocumentElement.ChildNodes;

        foreach (XmlElement Node in NodeLst)
        {
          //MELTEREN-432
          //  added this if statement
          if (User.IsAccessibleByLicense(Node) && Node.Name.Equals("ReportGroup"))
          {
            TreeNode curNode = new TreeNode(Node.Attributes["name"].InnerXml);
            tvReportTable.Nodes.Add(curNode);
            XmlNodeList tmpNodeLst = Node.ChildNodes;

            // Reading Handle forces the tree node's window handle to exist; its string form is the
            // key stored in the XML.
            Node.SetAttribute("NodeHandle", "", curNode.Handle.ToString());

            if (tmpNodeLst.Count > 0)
            {
              int j = 0;

              foreach (XmlElement nNode in tmpNodeLst)
              {
                //MELTEREN-432
                //  added this if statement
                if (User.IsAccessibleByLicense(nNode))
                {
                  if (nNode.Name.Equals("ReportGroup"))
                  {
                    TreeNode nCurNode = new TreeNode(nNode.Attributes["name"].InnerXml);
                    tvReportTable.Nodes[i].Nodes.Add(nCurNode);
                    XmlNodeList nTmpNodeLst = nNode.ChildNodes;

                    nNode.SetAttribute("NodeHandle", "", nCurNode.Handle.ToString());

                    if (nTmpNodeLst.Count > 0)
                    {
                      foreach (XmlElement n2Node in nTmpNodeLst)
                      {
                        //MELTEREN-432
                        //  added this if statement
                        if (User.IsAccessibleByLicense(n2Node))
                        {
                          TreeNode nCurNode2 = new TreeNode(n2Node.Attributes["name"].InnerXml);
                          tvReportTable.Nodes[i].Nodes[j].Nodes.Add(nCurNode2);

                          n2Node.SetAttribute("NodeHandle", "", nCurNode2.Handle.ToString());
                        }
                      }
                    }
                  }
                  else
                  {
                    //Asset Transfer feature is to be removed from DS
                    //          Asset transfers to be made only in the Fuel app
                    if (User.iHaulIt == (int)User.SoftwareType.Manage_iT && !TxObjects.TxCompanySettings.AssetTransfer && nNode.Attributes["id"].InnerXml.Equals("707"))
                    {
                      continue;
                    }

                    TreeNode nCurNode = new TreeNode(nNode.Attributes["name"].InnerXml);
                    tvReportTable.Nodes[i].Nodes.Add(nCurNode);

                    nNode.SetAttribute("NodeHandle", "", nCurNode.Handle.ToString());
                  }

                  j++;
                }
              }
            }
            i++;
          }
        }
      }
      catch (Exception e)
      {
        // Any exception ends the build with whatever nodes were already added and shows only the
        // message.
        MessageDialogs.TxMessageDialog.Show(e.Message);
      }
    }

    /// <summary>
    /// Walks the same three levels as _BuildTreeFromXml and returns the requested attribute of the
    /// first element whose NodeHandle equals strHandle. It returns an empty string when no element
    /// matches or the attribute is absent. Each call scans from the top, and AfterSelect and
    /// EnableBtns call it several times per selection.
    /// </summary>
    private string _GetAttributeValue(string strHandle, string AttributeName)
    {
      try
      {
        XmlNodeList NodeLst = ReportXml.DocumentElement.ChildNodes;

        foreach (XmlElement Node in NodeLst)
        {
          if (Node.Name.Equals("ReportGroup"))
          {
            XmlNodeList tmpNodeLst = Node.ChildNodes;

            string strTempHandle = Node.GetAttribute("NodeHandle");

            if (strHandle.Equals(strTempHandle))
            {
              return Node.GetAttribute(AttributeName);
            }
            // Debug.WriteLine output appears only in builds where DEBUG is defined.
            Debug.WriteLine(Node.GetAttribute("name"));

            if (tmpNodeLst.Count > 0)
            {
              foreach (XmlElement nNode in tmpNodeLst)
              {
                if (nNode.Name.Equals("ReportGroup"))
                {
                  XmlNodeList ntmpNodeLst = nNode.ChildNodes;

                  string strTempnHandle = nNode.GetAttribute("NodeHandle");

                  if (strHandle.Equals(strTempnHandle))
                  {
                    return nNode.GetAttribute(AttributeName);
                  }
                  Debug.WriteLine(nNode.GetAttribute("name"));

                  if (ntmpNodeLst.Count > 0)
                  {
                    foreach (XmlElement n2Node in ntmpNodeLst)
                    {
                      string strTempn2Handle = n2Node.GetAttribute("NodeHandle");

                      if (strHandle.Equals(strTempn2Handle))
                      {
                        return n2Node.GetAttribute(AttributeName);
                      }
                      Debug.WriteLine("			" + n2Node.GetAttribute("name"));
                    }
                  }
                }
                else
                {
                  string strTempnHandle = nNode.GetAttribute("NodeHandle");

                  if (strHandle.Equals(strTempnHandle))
                  {
                    return nNode.GetAttribute(AttributeName);
                  }
                  Debug.WriteLine(nNode.GetAttribute("name"));
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        MessageDialogs.TxMessageDialog.Show(e.Message);
      }

      return "";
    }

    /// <summary>
    /// Recursively sets every node in the collection and its descendants back to black, so only the
    /// newly selected report is shown in blue.
    /// </summary>
    private void _ResetTreeNodes(TreeNodeCollection tns)
    {
      foreach (TreeNode tn in tns)
      {
        tn.ForeColor = Color.Black;
        _ResetTreeNodes(tn.Nodes);
      }
    }
    
    /// <summary>
    /// Depth-first search in which a node's children are searched before the node itself. The first
    /// match is expanded and selected, which fires AfterSelect, and true propagates up through the
    /// recursion. An exception for one node, such as a non-numeric id, is swallowed and the loop
    /// moves on. Example: id 12 on a grandchild returns true from the inner call, and each outer
    /// call then returns at once.
    /// </summary>
    private Boolean _SelectNodeByID(int id, TreeNodeCollection tnc)
    {
      string curID = "";

      foreach (TreeNode tn in tnc)
      {
        try
        {
          if (tn.Nodes.Count > 0)
          {
            if (_SelectNodeByID(id, tn.Nodes) == true)
            {
              return true;
            }
          }

          curID = _GetAttributeValue(tn.Handle.ToString(), "id");
          // Nodes whose element has a blank or missing id, such as plain groups, are skipped
          // without parsing.
          if (curID.Trim().Length > 0 && long.Parse(curID) == id)
          {
            tn.Expand();
            tvReportTable.SelectedNode = tn;
            return true;
          }
        }
        catch { }
      }

      return false;
    }


    /// <summary>
    /// Checks access before creating anything. A pricing-restricted report shows a user-rights
    /// message in lbl. A failed menu permission shows lbl with whatever text it already holds. On
    /// either early return, ucReport stays null and ReportCenterReport keeps the previous report's
    /// object.
    /// </summary>
    private void CreateUcByName(string strUcName, string strClassName, bool checkDisplayPricing, int menuID)
    {
      try
      {
        if (checkDisplayPricing && !User.bDisplayPricing)
        {
          lbl.Text = "You do not have user access rights to this report.";
          lbl.Visible = true;
          return;
        }
        else if (!MelveZo.CommonUtility.HasMenuPermissions(menuID + CommonUtility.GetReportIdIncrement()))
        {
          lbl.Visible = true;
          return;
        }
        else
        {
          lbl.Visible = false;
        }

        // Both type lookups throw on a missing type and ignore case; the exception is reported by
        // the catch below.
        Type ucType = DllAssembly.GetType(strUcName, true, true);
        
        object ucAssemblyObj;

        if ((RCParam != null) && (tvReportTable.SelectedNode.Text == RCParam.ReportName))
        {
          // The control is expected to have a constructor taking the host panel, plus the
          // parameters when this node is the one named in RCParam.
          ucAssemblyObj = Activator.CreateInstance(ucType,
            new object[] { this.pnlReport, RCParam });
        }
        else
        {
          ucAssemblyObj = Activator.CreateInstance(ucType,
            new object[] { this.pnlReport });
        }

        ucReport = (UserControl)ucAssemblyObj;

        Type ucType2 = DllAssembly.GetType(strClassName, true, true);

        // The report class is expected to have a constructor taking the created control.
        object ucAssemblyObj2 = Activator.CreateInstance(ucType2,
          new object[] { ucReport });
        
        ReportCenterReport = (ReportBase)ucAssemblyObj2;
      }
      catch (Exception e)
      {
        MessageDialogs.TxMessageDialog.Show(e.Message, "Melteren7");
      }
    }

    /// <summary>
    /// A non-blank ExportFileName on the report skips the dialog and is returned as is; otherwise a
    /// cancelled dialog returns an empty string, which the export handlers treat as "do nothing".
    /// </summary>
    private string ShowSaveDialog(string sFilter)
    {
      if (ReportCenterReport.ExportFileName.Trim().Length == 0)
      {
        SaveFileDialog saveFileDialog = new SaveFileDialog();

        saveFileDialog.Filter = sFilter;
        saveFileDialog.FilterIndex = 2;
        saveFileDialog.RestoreDirectory = true;

        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
          return saveFileDialog.FileName.ToString();
        }
        else
        {
          return "";
        }
      }
      else
      {
        return ReportCenterReport.ExportFileName;
      }
    }

    private void EnableBtns(System.Windows.Forms.TreeViewEventArgs e)
    {
      // Flags are compared case-insensitively with TRUE, so a missing attribute disables the
      // button; the Graphic button is also hidden.
      this.btnGraphic.Enabled = _GetAttributeValue(e.Node.Handle.ToString(), "GraphicBtn").ToUpper().Equals("TRUE");
      this.btnGraphic.Visible = _GetAttributeValue(e.Node.Handle.ToString(), "GraphicBtn").ToUpper().Equals("TRUE");
      this.btnExport.Enabled = _GetAttributeValue(e.Node.Handle.ToString(), "ExportBtn").ToUpper().Equals("TRUE");
      this.btnEmail.Enabled = _GetAttributeValue(e.Node.Handle.ToString(), "EmailBtn").ToUpper().Equals("TRUE");
    }

    private void EnableBtns(bool b)
    {
      this.btnGraphic.Enabled = b;
      this.btnGraphic.Visible = b;
      this.btnPreview.Enabled = b;
      this.btnPrint.Enabled = b;
      this.btnExport.Enabled = b;
      this.btnEmail.Enabled = b;
    }

    private void btnExport_Click(object sender, System.EventArgs e)
    {
      // Opens the export menu just below the button's lower left corner.
      contextMenuExport.Show(this.btnExport, new Point(0, this.btnExport.Height));
    }

    private void menuItemPDF_Click(object sender, System.EventArgs e)
    {
      string filename = ShowSaveDialog("Adobe Acrobat Document (*.pdf)|*.pdf");

      if (filename.Trim().Length > 0)
      {
        // Clearing CurrentReport first means a null after BuildPrintReport reliably signals that
        // nothing was built, instead of leaving an earlier report to be exported.
        ReportCenterReport.CurrentReport = null;
        ReportCenterReport.BuildPrintReport();
        if (ReportCenterReport.CurrentReport == null)
        {
          MessageDialogs.TxMessageDialog.Show("Could not export report.", "Report Center");
          return;
        }

        ReportCenterReport.CurrentReport.ExportReportToDiskPDF(filename);
        MessageDialogs.TxMessageDialog.Show("Report export to " + filename + " complete.", "Report Center");
      }

      // Runs after a cancelled dialog too, but not after the could-not-export return above.
      ReportCenterReport.PostPrint();
    }

    private void menuItemWORD_Click(object sender, System.EventArgs e)
    {
      string filename = ShowSaveDialog("Microsoft Word Document (*.doc)|*.doc");

      if (filename.Trim().Length > 0)
      {
        ReportCenterReport.CurrentReport = null;
        ReportCenterReport.BuildPrintReport();
        if (ReportCenterReport.CurrentReport == null)
        {
          MessageDialogs.TxMessageDialog.Show("Could not export report.", "Report Center");
          return;
        }

        ReportCenterReport.CurrentReport.ExportReportToDiskWORD(filename);
        MessageDialogs.TxMessageDialog.Show("Report export to " + filename + " complete.", "Report Center");
      }
      ReportCenterReport.PostPrint();
    }

    private void menuItemEXCEL_Click(object sender, System.EventArgs e)
    {
      string filename = ShowSaveDialog("Microsoft Excel Worksheet (*.xls)|*.xls");

      if (filename.Trim().Length > 0)
      {
        ReportCenterReport.CurrentReport = null;
        ReportCenterReport.BuildPrintReport();
        if (ReportCenterReport.CurrentReport == null)
        {
          MessageDialogs.TxMessageDialog.Show("Could not export report.", "Report Center");
          return;
        }

        ReportCenterReport.CurrentReport.ExportReportToDiskEXCEL(filename);
        MessageDialogs.TxMessageDialog.Show("Report export to " + filename + " complete.", "Report Center");
      }
      ReportCenterReport.PostPrint();
    }

    private void menuItemRTF_Click(object sender, System.EventArgs e)
    {
      string filename = ShowSaveDialog("Rich Text Format (*.rtf)|*.rtf");

      if (filename.Trim().Length > 0)
      {
        ReportCenterReport.CurrentReport = null;
        ReportCenterReport.BuildPrintReport();
        if (ReportCenterReport.CurrentReport == null)
        {
          MessageDialogs.TxMessageDialog.Show("Could not export report.", "Report Center");
          return;
        }

        ReportCenterReport.CurrentReport.ExportReportToDiskRTF(filename);
        MessageDialogs.TxMessageDialog.Show("Report export to " + filename + " complete.", "Report Center");
      }
      ReportCenterReport.PostPrint();
    }

    /// <summary>
    /// Only users whose TxUser record allows system-wide email get past the first check. The
    /// message query asks for the mail details and suggests the report name as a PDF name with
    /// slashes removed, for example Sales/Month becomes SalesMonth.pdf. ReturnValues is expected to
    /// hold at least five entries afterwards.
    /// </summary>
    private void btnEmail_Click(object sender, System.EventArgs e)
    {
      if(new TxUser(User.strUserId).EmailSystemWide)
      {
        bool MailSent = false;

        WMessage.SendCommandMessage(WMessage.WIN_WPARAM_TYPE.EMAIL_MESSAGE_QUERY, this, "", lblReportName.Text.Replace("/", "") + ".pdf", true);

        if ( ReturnValues != null )
        {
          ReportCenterReport.CurrentReport = null;
          ReportCenterReport.BuildPrintReport();
          if (ReportCenterReport.CurrentReport == null)
          {
            MailSent = false;
          }
          else
          {
            using (StatusDialog.LaunchStatus ld = new StatusDialog.LaunchStatus("E-mailing " + lblReportName.Text))
            {
              // The five returned values are passed in order, with slashes stripped from the last
              // one; entry 0 is also named as the recipient in the log.
              MailSent = ReportCenterReport.CurrentReport.EMailAsPdfTo(ReturnValues[0].ToString(), ReturnValues[1].ToString(), ReturnValues[2].ToString(), ReturnValues[3].ToString(), ReturnValues[4].ToString().Replace("/", ""));

              string info = String.Format("Report Center: {0} has been sent to {1}.", lblReportName.Text, ReturnValues[0].ToString());
              // This log entry is written after EMailAsPdfTo returns, whether or not it reported
              // success.
              MelveZo.TxLogging.TxLog.WriteEventLog(MelveZo.TxLogging.TxLog.LogTypes.EMAIL, info);
            }
          }

          if(MailSent)
          {
            MessageDialogs.TxMessageDialog.Show("Mail message sent!", "Report Center");       
          }
          else
          {  
            MessageDialogs.TxMessageDialog.Show("Mail message failed!", "Report Center");  
          }
        }
      }
      else
      {
        MessageDialogs.TxMessageDialog.Show("User does not have access to email!", "Report Center");  
      }
    }

    private void label1_DoubleClick(object sender, System.EventArgs e)
    {
      // Double-clicking the title previews Report_cd05 directly, independent of the tree
      // selection.
      Report_cd05 theReport = new Report_cd05();
      theReport.Preview();
    }

    private void menuItemExcelRecord_Click(object sender, System.EventArgs e)
    {
      string filename = ShowSaveDialog("Microsoft Excel Worksheet (*.xls)|*.xls");

      if (filename.Trim().Length > 0)
      {
        ReportCenterReport.CurrentReport = null;
        ReportCenterReport.BuildPrintReport();
        if (ReportCenterReport.CurrentReport == null)
        {
          MessageDialogs.TxMessageDialog.Show("Could not export report.", "Report Center");
          return;
        }

        // Same build-and-check sequence as the other exports, using the data-only Excel export.
        ReportCenterReport.CurrentReport.ExportReportToDiskEXCELRECORD(filename);
        MessageDialogs.TxMessageDialog.Show("Report export to " + filename + " complete.", "Report Center");
      }
      ReportCenterReport.PostPrint();
    }

    private void frmReportCenter_Activated(object sender, System.EventArgs e)
    {
      // Moves focus into the hosted report control whenever the form is reactivated.
      if (ucReport != null)
      {
        ucReport.Focus();
      }
    }
  }
}
