/*
 * A Windows Forms user control that lists the image and document attachments of one record in a
 * grid and previews the selected one beside its note. The constructor fixes an ImageType mode and
 * supplies a log id, a caller's DataView, a link id or customer and site numbers. InitializeForm
 * opens the company database and calls LoadDetails to bind the grid. Every add, scan, modify,
 * delete, drop or primary change ends in LoadDetails, and most then call SelectRow, which runs
 * dgImages_CurrentCellChanged to refresh the preview. For Call, Customer, Site and
 * ContainerInventory the grid is re-read from the database; for the other types rows stay in the
 * caller's DataView and are marked through the STATUS column instead.
 */
using System;
using System.Data;
using System.Web;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using TxInterface;
using System.IO;
using TxObjects;
using Newtonsoft.Json.Linq;
using MelveZo;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using MelveZo.MessageDialogs;
using TxInterface.Forms;
using System.Linq;

namespace JalreRa.ImageViewer
{
	/// <summary>
	/// The mode in type is set only by the constructors, so one instance keeps the same table,
	/// dialogs and grid source for its whole life.
	/// </summary>
	public class ucImageViewer : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Created in InitializeForm and used by LoadDetails and by the delete, preview,
        /// double-click and primary queries; it stays null when type is None.
        /// </summary>
        private Database _m_dbCompany;
		/// <summary>
		/// Selects the table names, dialog constructors and grid source that every handler uses.
		/// </summary>
		private ImageType type;
		private int _logid;
		/// <summary>
		/// Despite its name, a true value enables the Add, Modify, Scan and Delete buttons, because
		/// InitializeForm copies it straight into their Enabled properties.
		/// </summary>
		public bool _locked;
		/// <summary>
		/// For list modes this is the caller's view, edited in place. For Customer, Site and
		/// ContainerInventory, LoadDetails replaces it with a fresh query result on every reload.
		/// </summary>
		private DataView _images;
		private string tempFileName;
		/// <summary>
		/// A noun put into the duplicate-file messages, set in InitializeForm. It stays null for
		/// Call, CustomerIssue and None, so those messages then read "for this ." with no noun.
		/// </summary>
		private string _strObjDesc;
		/// <summary>
		/// Link id of the ContainerInventory parent; it filters the CD16IMG query and is passed to
		/// the dialogs and the primary update. It keeps -1 unless the link constructor is used.
		/// </summary>
		private int _link = -1;
		private int _iCust;
		private int _iSite;
		/// <summary>
		/// ID of the row to select when the control loads; it is set only by the customer and site
		/// constructor, and a value of 0 or less selects the first row.
		/// </summary>
		private int _iSelectedID;

		private System.Windows.Forms.SplitContainer splitContainer1;
		private TxInterface.TxDataGrid dgImages;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pbPreview;
		private TxInterface.TableStylesCollection tableStylesCollection1;
		private TxInterface.TextBoxColumn col_NAME;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnScan;
		private System.Windows.Forms.Label lblTablet;
		private System.Windows.Forms.Button btnPrimary;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Call mode: the grid is read from IM01 by log id, and locked decides whether the edit
		/// buttons are enabled.
		/// </summary>
		public ucImageViewer(int logid, bool locked)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			type = ImageType.Call;
			this._logid = logid;
            this._locked = locked;
			// InitializeComponent has to run first, because InitializeForm sets button states,
			// adds grid columns and binds the grid.
			this.InitializeForm();
		}

		/// <summary>
		/// Disposal mode over the caller's view. The view's table must already contain
		/// IM03_ATTACHTOINVOICE, because InitializeForm sets that column's default value before
		/// anything is loaded.
		/// </summary>
		public ucImageViewer(DataView images)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			type = ImageType.Disposal;
			this._images = images;
			// Setting this to true leaves all four edit buttons enabled in Disposal mode.
			this._locked = true;
			this.InitializeForm();
		}

		public ucImageViewer(DataView images, ImageType imgType,bool enabled)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			type = imgType;
			this._images = images;
			// The enabled argument is stored as _locked, so passing true enables editing.
			this._locked = enabled;
			this.InitializeForm();
		}

		/// <summary>
		/// Used for ContainerInventory, where link selects the CD16IMG rows and the primary image.
		/// </summary>
		public ucImageViewer(DataView images, ImageType imgType, int link, bool enabled)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			type = imgType;
			this._images = images;
			this._locked = enabled;
			this._link = link;
			this.InitializeForm();
		}

		/// <summary>
		/// Customer or Site mode takes no view; LoadDetails fills _images from IM09, and
		/// iSelectedID picks the row shown first on Load.
		/// </summary>
		public ucImageViewer(ImageType imgType, int iCust, int iSite, int iSelectedID)
		{
			InitializeComponent();
			type = imgType;
			this._locked = true;
			this._iCust = iCust;
			this._iSite = iSite;
			this._iSelectedID = iSelectedID;
			this.InitializeForm();
		}

		/// <summary>
		/// Each branch opens the properties dialog built for its mode. Only the list-mode branch
		/// writes a grid row here; the database-backed modes rely on the LoadDetails call at the
		/// end to show the result.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			frmImageProperites dlg;
			if(type == ImageType.Call) 
			{
				// The names already on the call are handed to the dialog.
				ArrayList properties = new ArrayList();
				foreach(DataRowView drv in (DataView)dgImages.DataSource)
				{
					properties.Add(drv["NAME"].ToString());
				}
				dlg = new frmImageProperites(_logid.ToString(), "", "", "", properties);
				dlg.ShowDialog();
				// This check runs after the dialog has closed. A returned name equal to an
				// existing NAME shows the message and returns before the reload.
				foreach(DataRowView drv in (DataView)dgImages.DataSource)
				{
					if(drv["NAME"].ToString() == dlg._filename)
					{
						//Error Message. Don't Add.
						TxMessageDialog.Show("Filename already exists for this call. Please select another file.","Duplicate File");
						dlg.Dispose();
						return;
					}
				}
				dlg.Dispose();
			}
			else if(type == ImageType.Customer || type == ImageType.Site)
			{
				// After the dialog closes, LoadDetails re-queries IM09, so whatever the dialog
				// stored appears in the list.
				dlg = new frmImageProperites(type, _images, "", "", "", false);
				dlg.ShowDialog();
				dlg.Dispose();
			}
			else if (type == ImageType.ContainerInventory)
			{
				using (dlg = new frmImageProperites(type, _images, _link, "", "", ""))
				{
					dlg.ShowDialog();
				}
			}
			else if(type != ImageType.None) 
			{
				// For the remaining list-backed types, a row is added to the caller's view only if
				// the dialog ends with OK.
				dlg = new frmImageProperites("","",true, type);
				dlg.ShowDialog();
				if(dlg.DialogResult == DialogResult.OK) 
				{
					foreach(DataRowView drv in (DataView)dgImages.DataSource)
					{
						// Duplicates are detected by an exact, case-sensitive comparison of the
						// full NAME.
						if(drv["NAME"].ToString() == dlg._filename)
						{
							//Error Message. Don't Add.
							TxMessageDialog.Show("Filename already exists for this " + _strObjDesc + ". Please select another file.","Duplicate File");
							dlg.Dispose();
							return;
						}
					}
					((DataView)dgImages.DataSource).AllowNew = true;
					// LoadDetails leaves the view with AllowNew false, so it is opened only around
					// AddNew and closed again afterwards.
					DataRowView newrow = ((DataView)dgImages.DataSource).AddNew();
					newrow.BeginEdit();
					newrow["NAME"] = dlg._filename;
					newrow["NOTE"] = dlg._note;
					// "A" marks a row that is not yet stored. The preview then reads it from disk,
					// and ColAttachOnBoolValueChanged and btnModify_Click leave it as "A".
					newrow["STATUS"] = "A";
					if(type == ImageType.WeighItTicket)
					{
						// dgImages_CurrentCellChanged casts FROMCAMERA to bool, so a new
						// WeighItTicket row needs a real value rather than DBNull.
						newrow["FROMCAMERA"] = false;
					}
					// SHORTNAME keeps only the text after the last '/', or after the last '\' when
					// there is no '/'. "C:\scans\a.jpg" gives "a.jpg", while "C:\d/s\f.jpg" gives
					// "s\f.jpg" because '/' is checked first.
					string shortName = dlg._filename;
					if(shortName.Contains("/"))
					{
						shortName = shortName.Remove(0,shortName.LastIndexOf('/') +1);
					}
					else if(shortName.Contains(@"\"))
					{
						shortName = shortName.Remove(0,shortName.LastIndexOf('\\') +1);
					}
					newrow["SHORTNAME"] = shortName;
					newrow.EndEdit();
					((DataView)dgImages.DataSource).AllowNew = false;
				}
				dlg.Dispose();
			}
			// Customer and Site rows come back ordered by ID descending, so index 0 is selected
			// for them; every other mode selects the last index.
			this.LoadDetails();
			if(type == ImageType.Customer || type == ImageType.Site)
				this.SelectRow(0); //Newly added file is first
			else
				this.SelectRow(((DataView)dgImages.DataSource).Count -1);
		}

		private void btnScan_Click(object sender, System.EventArgs e)
		{
			// The existing names go to the scan dialog in every mode, as well as to the checks
			// below.
			ArrayList properties = new ArrayList();
			foreach(DataRowView drv in (DataView)dgImages.DataSource)
			{
				properties.Add(drv["NAME"].ToString());
			}
			dlgScan dlg;
			if(this.type == ImageType.Call) 
			{
				dlg = new dlgScan(_logid.ToString(),"","","",properties);
				dlg.ShowDialog();
				foreach(DataRowView drv in (DataView)dgImages.DataSource)
				{
					if(drv["NAME"].ToString() == dlg._filename)
					{
						//Error Message. Don't Add.
						TxMessageDialog.Show("Filename already exists for this call. Please select another file.","Duplicate File");
						dlg.Dispose();
						return;
					}
				}
				dlg.Dispose();
			}
			else if(type != ImageType.None) 
			{
				// The dialog constructor depends on the mode. Customer and Site get the customer
				// and site numbers, ContainerInventory gets the link, and Disposal and the other
				// types get the name list.
				if(type == ImageType.Disposal)
				{
					dlg = new dlgScan("","",properties);
				}
				else if(type == ImageType.Customer || type == ImageType.Site)
				{
					dlg = new dlgScan(type, _iCust, _iSite);
				}
				else if (type == ImageType.ContainerInventory)
				{
					dlg = new dlgScan(type, _link);
				}
				else
				{
					dlg = new dlgScan("","",true, type, properties);
				}
				dlg.ShowDialog();
				if(dlg.DialogResult == DialogResult.OK) 
				{
					foreach(DataRowView drv in (DataView)dgImages.DataSource)
					{
						// The duplicate message says "ticket" whatever the type.
						if(drv["NAME"].ToString() == dlg._filename)
						{
							//Error Message. Don't Add.
							TxMessageDialog.Show("Filename already exists for this ticket. Please select another file.","Duplicate File");
							dlg.Dispose();
							return;
						}
					}
					((DataView)dgImages.DataSource).AllowNew = true;
					DataRowView newrow = ((DataView)dgImages.DataSource).AddNew();
					newrow.BeginEdit();
					if(type == ImageType.WeighItTicket)
					{
						newrow["FROMCAMERA"] = false;
					}
					else if (type == ImageType.ContainerInventory)
					{
						// col_NAME_CellFormatHandler casts PRIMARY to bool, so a new
						// ContainerInventory row is given false here.
						newrow["PRIMARY"] = false;
					}
					newrow["NAME"] = dlg._filename;
					newrow["NOTE"] = dlg._note;
					newrow["STATUS"] = "A";
					string shortName = dlg._filename;
					if(shortName.Contains("/"))
					{
						shortName = shortName.Remove(0,shortName.LastIndexOf('/') +1);
					}
					else if(shortName.Contains(@"\"))
					{
						shortName = shortName.Remove(0,shortName.LastIndexOf('\\') +1);
					}
					newrow["SHORTNAME"] = shortName;
					newrow.EndEdit();
					((DataView)dgImages.DataSource).AllowNew = false;
				}
				dlg.Dispose();
			}
            this.LoadDetails();
			this.SelectRow(((DataView)dgImages.DataSource).Count -1);
		}

		/// <summary>
		/// Nothing happens unless a row is current. For Call, Customer, Site and ContainerInventory
		/// the dialog does the update, and for the list types the grid row is edited in place.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			if(this.dgImages.CurrentRowIndex > -1) 
			{
				DataRowView drv_img = ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex];
                // The note is read before the dialog opens so the dialog can show it for editing.
                string note = drv_img["NOTE"].ToString();				
				frmImageProperites dlg;
				if(type == ImageType.Call) 
				{
					ArrayList properties = new ArrayList();
					foreach(DataRowView drv in (DataView)dgImages.DataSource)
					{
						properties.Add(drv["NAME"].ToString());
					}
					dlg = new frmImageProperites(_logid.ToString(),drv_img["NAME"].ToString(),note,drv_img["ID"].ToString(), properties);
					dlg.ShowDialog();
					dlg.Dispose();
				}
				else if(type == ImageType.Customer || type == ImageType.Site)
				{
					// IsForTablet exists only in the IM09 query, so this cast relies on Customer
					// or Site mode.
					dlg = new frmImageProperites(type, _images, drv_img["ID"].ToString(), drv_img["NAME"].ToString(), note, (bool)drv_img["IsForTablet"]);
					dlg.ShowDialog();
					dlg.Dispose();
				}
				else if(type == ImageType.ContainerInventory)
				{
					using (dlg = new frmImageProperites(type,_images,_link,drv_img["ID"].ToString(),drv_img["NAME"].ToString(),note))
					{
						dlg.ShowDialog();
					}
				}
				else if(type != ImageType.None) 
				{
					dlg = new frmImageProperites(drv_img["NAME"].ToString(),note,false, type);
					dlg.ShowDialog();
					if(dlg.DialogResult == DialogResult.OK) 
					{
						foreach(DataRowView drv in (DataView)dgImages.DataSource)
						{
							// A row is skipped by comparing its ID with the edited row's ID, so
							// keeping the same name is not reported as a duplicate.
							if((drv_img["ID"].ToString().Equals(drv["ID"].ToString()) == false) &&(drv["NAME"].ToString() == dlg._filename))
							{
								//Error Message. Don't Add.
								TxMessageDialog.Show("Filename already exists for this " + _strObjDesc + ". Please select another file.","Duplicate File");
								dlg.Dispose();
								return;
							}
						}
						if(type == ImageType.WeighItTicket)
						{
							drv_img["FROMCAMERA"] = false;
						}
                        drv_img["NAME"] = dlg._filename;
                        drv_img["NOTE"] = dlg._note;
                        // A row still marked "A" keeps that mark, so a new unsaved row is not
                        // turned into a modification.
                        if (drv_img["STATUS"].ToString() != "A")
                        {
                            drv_img["STATUS"] = "M";
                        }
						string shortName = dlg._filename;
						if(shortName.Contains("/"))
						{
							shortName = shortName.Remove(0,shortName.LastIndexOf('/') +1);
						}
						else if(shortName.Contains(@"\"))
						{
							shortName = shortName.Remove(0,shortName.LastIndexOf('\\') +1);
						}
						drv_img["SHORTNAME"] = shortName;
					}
					dlg.Dispose();
				}
				// The index is saved before LoadDetails so the same position can be selected again
				// after the reload.
				int iCurrRow = this.dgImages.CurrentRowIndex;

                LoadDetails();

				SelectRow(iCurrRow);
			}
		}

		/// <summary>
		/// Database-backed modes delete the row at once with no undo. Disposal removes it from the
		/// caller's table, and the other list types only mark it "D".
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
            if (this.dgImages.CurrentRowIndex > -1)
            {
                DialogResult dlgResult = TxMessageDialog.Show("Are you sure you would like to delete this image?" ,"Confirm Delete", MessageBoxButtons.YesNo);

                if (dlgResult == DialogResult.Yes)
                {
                    //Remove the call data
                    string deleteSql = "";
                    if (type == ImageType.Call)
                    {
                        // The ID comes from the current row of the bound view.
                        deleteSql = "DELETE FROM IM01 WHERE IM01_ID=" + ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex]["ID"].ToString();
                        this._m_dbCompany.ExecuteSqlNonQuery(deleteSql);
                    }
                    else if (type == ImageType.Customer || type == ImageType.Site)
                    {
                        deleteSql = "DELETE FROM IM09 WHERE IM09_ID=" + ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex]["ID"].ToString();
                        this._m_dbCompany.ExecuteSqlNonQuery(deleteSql);
                    }
                    else if (type == ImageType.ContainerInventory)
                    {
                        deleteSql = "DELETE FROM CD16IMG WHERE CD16IMG_ID=" + ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex]["ID"].ToString();
                        this._m_dbCompany.ExecuteSqlNonQuery(deleteSql);
                    }
                    else if (type == ImageType.Disposal)
                    {
                        ((DataView)dgImages.DataSource).Table.Rows.Remove(((DataView)dgImages.DataSource).Table.Rows[dgImages.CurrentRowIndex]);
                    }
                    else if (type != ImageType.None)
                    {
                        ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex]["STATUS"] = "D";
                    }

                    // For list types the filter that LoadDetails put on the view ("STATUS <> 'D'")
                    // hides a row marked "D" straight away.
                    LoadDetails();

                    // SelectRow(0) does nothing on an empty view, so the preview and the note are
                    // cleared here by hand.
                    if (((DataView)dgImages.DataSource).Count == 0)
                    {
                        pbPreview.Image = null;
                        lblNote.ResetText();
                    }
                    SelectRow(0);
                }
            }
            else
            {
                TxMessageDialog.Show("Please select an image to delete.","No Image Selected");
            }
		}

		/// <summary>
		/// Chooses the preview source for the current row: a file on disk, bytes read from the
		/// mode's table, or a fixed icon for PDF and non-image files. It also sets the Delete and
		/// Modify buttons and the tablet and note labels.
		/// </summary>
		private void dgImages_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// Clearing the image first means a row that matches no branch below shows an empty
			// preview rather than the previous picture.
			pbPreview.Image = null;
			pbPreview.SizeMode = PictureBoxSizeMode.Zoom;
			if(this.dgImages.CurrentRowIndex > -1) 
			{
				System.Data.DataRowView drv_img = ((System.Data.DataView)dgImages.DataSource)[dgImages.CurrentRowIndex];
				btnDelete.Enabled = btnModify.Enabled = true;

				// ContainerInventory always takes the stored-bytes path, even when attachments are
				// set to be kept on the file system.
				if(TxCompanySettings.SaveAttachInDB || type == ImageType.ContainerInventory)
				{
					// Rows not yet stored, marked "A", or modified rows whose NAME file still
					// exists, are previewed from the local path, because the table may not hold
					// their bytes yet. Call rows always go to the table.
					if((type != ImageType.Call) &&  ((drv_img["STATUS"].ToString() == "A") || ((drv_img["STATUS"].ToString() == "M") && System.IO.File.Exists(drv_img["NAME"].ToString()))))
					{
						if(Path.GetExtension(drv_img["NAME"].ToString()).Equals(".PDF",StringComparison.OrdinalIgnoreCase) == true)
						{
							pbPreview.Image = ImageHelper.readImage("pdfImage.png");
						}
						else if (Attachments.Extensions.Images.Contains(Path.GetExtension(drv_img["NAME"].ToString())))
						{
							pbPreview.LoadAsync(drv_img["NAME"].ToString());
						}
						else
						{
							pbPreview.Image = ImageHelper.readImage("outline_play_circle_black_48dp.png");
						}
					}
					else
					{
						// Each mode maps to the table whose <table>_FILE and <table>_ID columns
						// hold the bytes; None and any type not listed leave the string empty.
						string strTable = "";
						switch (this.type)
						{
							case ImageType.Call:
								strTable = "IM01";
								break;
							case ImageType.Disposal:
								strTable = "IM03";
								break;
							case ImageType.RepairOrder:
								strTable = "IM06";
								break;
							case ImageType.WeighItTicket:
								strTable = "IM03LF";
								break;
							case ImageType.Vehicle:
								strTable = "IM07";
								break;
							case ImageType.Backlog:
								strTable = "IM10";
								break;
							case ImageType.Container:
								strTable = "IM07";
								break;
							case ImageType.WeighItContainer:
								strTable = "IM07LF";
								break;
							case ImageType.CustomerIssue:
								strTable = "SC01P";
								break;
							case ImageType.ContainerInventory:
								strTable = "CD16IMG";
								break;
							case ImageType.Customer:
							case ImageType.Site:
								strTable = "IM09";
								break;
							default:
								break;
						}
						// With no table name nothing is queried, and the preview stays blank.
						if(strTable.Length > 0)
						{
							string strSql = "";
							if(this.type == ImageType.WeighItTicket)
							{
								// Camera images of a WeighItTicket live in IM08LF instead, and
								// Delete and Modify are disabled for them.
								bool fromCamera = (bool)drv_img["FROMCAMERA"];
								if(fromCamera == true)
								{
									strTable = "IM08LF";
									btnDelete.Enabled = btnModify.Enabled = false;
								}
								// For Vehicle and ID 12 this builds "SELECT IM07_FILE FROM IM07
								// WHERE IM07_ID=12".
								strSql = "SELECT " + strTable + "_FILE FROM " + strTable + " WHERE " + strTable + "_ID=" + drv_img["ID"];
							}
							else
							{
								strSql = "SELECT " + strTable + "_FILE FROM " + strTable + " WHERE " + strTable + "_ID=" + drv_img["ID"].ToString();
							}
							object objFile = this._m_dbCompany.ExecuteScalar(strSql);
							if((objFile != null) && (objFile != DBNull.Value))
							{
								// A non-null result is assumed to be a byte array.
								byte[] bFile = (byte[])objFile;
								Image img = null;
								using(MemoryStream ms = new MemoryStream(bFile))
								{
									if(Path.GetExtension(drv_img["NAME"].ToString()).Equals(".PDF", StringComparison.OrdinalIgnoreCase) == true)
									{
										img = ImageHelper.readImage("pdfImage.png");
									}
									else if (Attachments.Extensions.Images.Contains(Path.GetExtension(drv_img["NAME"].ToString())))
									{
										// The decoded image is copied into a new Bitmap. GDI+
										// needs the source stream for the lifetime of an image
										// made by FromStream, and the copy lets the MemoryStream
										// be disposed.
										using (Image streamImg = Image.FromStream(ms))
										{
											img = new Bitmap(streamImg);
										}
									}
									else
									{
										img = ImageHelper.readImage("outline_play_circle_black_48dp.png");
									}
								}
								pbPreview.Image = img;
							}
							else if(System.IO.File.Exists(drv_img["NAME"].ToString()))
							{
								// When the table holds no bytes for the row, the preview falls
								// back to the local file named in NAME, if it exists.
								if (Path.GetExtension(drv_img["NAME"].ToString()).Equals(".PDF", StringComparison.OrdinalIgnoreCase) == true)
								{
									pbPreview.Image = ImageHelper.readImage("pdfImage.png");
								}
								else if (Attachments.Extensions.Images.Contains(Path.GetExtension(drv_img["NAME"].ToString())))
								{
									pbPreview.LoadAsync(drv_img["NAME"].ToString());
								}
								else
								{
									pbPreview.Image = ImageHelper.readImage("outline_play_circle_black_48dp.png");
								}
							}
						}
					}
				}
				else
				{
					// When attachments are kept on the file system, only an existing local file is
					// previewed; a missing one leaves the preview blank.
					if(System.IO.File.Exists(drv_img["NAME"].ToString()))
					{
						if (Path.GetExtension(drv_img["NAME"].ToString()).Equals(".PDF", StringComparison.OrdinalIgnoreCase) == true)
						{
							pbPreview.Image = ImageHelper.readImage("pdfImage.png");
						}
						else if (Attachments.Extensions.Images.Contains(Path.GetExtension(drv_img["NAME"].ToString())))
						{
							pbPreview.LoadAsync(drv_img["NAME"].ToString());
						}
						else
						{
							pbPreview.Image = ImageHelper.readImage("outline_play_circle_black_48dp.png");
						}
						// Camera rows keep Delete and Modify disabled in this mode as well.
						if(this.type == ImageType.WeighItTicket)
						{
							bool fromCamera = (bool)drv_img["FROMCAMERA"];
							if(fromCamera == true)
							{
								btnDelete.Enabled = btnModify.Enabled = false;
							} 
						}
					}
				}
				// The tablet label shows only in Customer or Site mode when IsForTablet is true.
				lblTablet.Visible = (type == ImageType.Customer || type == ImageType.Site) && ((bool)drv_img["IsForTablet"] == true);
				// A DBNull note clears the label instead of showing empty text.
				if(drv_img["NOTE"] is DBNull)
				{
					lblNote.ResetText();
				}
				else
				{
					lblNote.Text = drv_img["NOTE"].ToString();
				}
			}
						
		}

		/// <summary>
		/// Column widths are set as percentages. The 55/45 split applies only when a second column
		/// style exists, which only InitializeForm adds, for Disposal.
		/// </summary>
		private void splitContainer1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if(tableStylesCollection1.GridColumnStyles.Count>1)
			{
				dgImages.PercentageSizeColumns(new int[] { 55, 45 });
			}
			else
			{
				dgImages.PercentageSizeColumns(new int[] { 100 });
			}
		}

		private void ucImageViewer_Load(object sender, System.EventArgs e)
		{
			// Drag and drop is enabled at load time; the DragEnter and DragDrop handlers decide
			// what to accept.
			this.AllowDrop = true;
			//Select first row
			if(dgImages.DataSource != null)
			{
				int selectedRow = -1;
				// The loop reads _images, which holds data whenever _iSelectedID is positive,
				// because only the customer and site constructor sets that value and LoadDetails
				// fills _images for those modes.
				if (_iSelectedID > 0)
				{
					for (int i = 0; i < _images.Count; i++)
					{
						if((int)_images[i]["ID"] == _iSelectedID)
						{
							selectedRow = i;
							break;
						}
					}
				}
				// When no ID matches, the first row is selected.
				SelectRow((selectedRow == -1 ? 0 : selectedRow));
			}

			if(tableStylesCollection1.GridColumnStyles.Count>1)
			{
				dgImages.PercentageSizeColumns(new int[] { 55, 45 });
			}
			else
			{
				dgImages.PercentageSizeColumns(new int[] { 100 });
			}

			// The Make Primary button and the blue text for the primary row are used only in
			// ContainerInventory mode.
			if (type == ImageType.ContainerInventory)
			{
				//Set image colors for Primary Image
				this.btnPrimary.Visible = true;
				col_NAME.CellFormatHandler += col_NAME_CellFormatHandler;
			}
		}
		/// <summary>
		/// e.Row indexes the grid's bound view; the name of the row whose PRIMARY is true is
		/// painted blue.
		/// </summary>
		private void col_NAME_CellFormatHandler(object sender, CellFormatEventArgs e)
		{
			//determine color
			if ((bool)((DataView)dgImages.DataSource)[e.Row]["PRIMARY"])
			{
				e.ForeBrush = new SolidBrush(Color.Blue);
			}
		}

		/// <summary>
		/// Opens the selected attachment outside the control. Stored bytes are written to a temp
		/// file and opened, and in the other cases the NAME path is passed to Explorer.
		/// </summary>
		private void pbPreview_DoubleClick(object sender, System.EventArgs e)
		{
			// Nothing opens while the preview shows its error image.
			if (this.pbPreview.Image != this.pbPreview.ErrorImage)
			{
				if (this.dgImages.CurrentRowIndex > -1)
				{
					System.Data.DataRowView drv_img = ((System.Data.DataView)dgImages.DataSource)[dgImages.CurrentRowIndex];
					if (TxCompanySettings.SaveAttachInDB || type == ImageType.ContainerInventory)
					{
						// An empty ID means the row has not been stored yet, so its local path is
						// opened instead of querying.
						if ((this.type != ImageType.Call) && (drv_img["ID"].ToString().Length == 0))
						{
							//Did not find ID. New record that was not saved yet in Database.
							string path = drv_img["NAME"].ToString();
							System.Diagnostics.Process.Start("C:\\WINDOWS\\EXPLORER.EXE",path);
							return;
						}

						if (this.type != ImageType.None)
						{
							string strTable = "";
							// The table mapping is the same as in the preview, except that
							// WeighItTicket is resolved here straight to IM08LF or IM03LF from
							// FROMCAMERA.
							switch (this.type)
							{
								case ImageType.Call:
									strTable = "IM01";
									break;
								case ImageType.Disposal:
									strTable = "IM03";
									break;
								case ImageType.RepairOrder:
									strTable = "IM06";
									break;
								case ImageType.WeighItTicket:
									bool fromCamera = (bool)drv_img["FROMCAMERA"];
									strTable = (fromCamera == true ? "IM08LF" : "IM03LF");
									break;
								case ImageType.Vehicle:
									strTable = "IM07";
									break;
								case ImageType.Backlog:
									strTable = "IM10";
									break;
								case ImageType.Container:
									strTable = "IM07";
									break;
								case ImageType.WeighItContainer:
									strTable = "IM07LF";
									break;
								case ImageType.CustomerIssue:
									strTable = "SC01P";
									break;
								case ImageType.ContainerInventory:
									strTable = "CD16IMG";
									break;
								case ImageType.Customer:
								case ImageType.Site:
									strTable = "IM09";
									break;
								default:
									break;
							}
							string strSql = "SELECT " + strTable + "_FILE FROM " + strTable + " WHERE " + strTable + "_ID=" + drv_img["ID"].ToString();
							object objFile = this._m_dbCompany.ExecuteScalar(strSql);
							if((objFile != null) && (objFile != DBNull.Value))
							{
								byte[] bFile = (byte[])objFile;

								bool fileCreated = false;
								string error = "";
								//Saved in Database - create a TEMP file.
								if(bFile.Length > 0)
								{
									// The temp name is a new GUID plus an extension. Any image
									// extension becomes ".jpg", which matches SaveDroppedFile
									// storing image files re-encoded as JPEG; other types keep
									// their own extension so the right program opens them.
									this.tempFileName = Path.GetTempPath() 
										+ System.Guid.NewGuid()
										+ (Attachments.Extensions.Images.Contains(Path.GetExtension(drv_img["NAME"].ToString())) ? ".jpg" : Path.GetExtension(drv_img["NAME"].ToString()));
									try
									{
										System.IO.File.WriteAllBytes(tempFileName,bFile);
										fileCreated = true;

										// The temp file is opened by its path, with ErrorDialog
										// set so a missing program association is reported to the
										// user.
										var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tempFileName) { ErrorDialog = true });
										// Process.Start can return null when an already running
										// program takes the file, hence the null-conditional.
										// Otherwise the UI thread waits here until the viewer
										// exits.
										process?.WaitForExit();
									}
									catch(Exception ex)
									{
										error = ex.ToString();
									} 
								}
								// If the stored bytes were empty or the write failed, the local
								// NAME file is opened instead, when it exists.
								if(fileCreated == false)
								{
									if(System.IO.File.Exists(drv_img["NAME"].ToString()))
									{
										string path = drv_img["NAME"].ToString();
										System.Diagnostics.Process.Start("C:\\WINDOWS\\EXPLORER.EXE",path);
										return;
									}
								}
								// A failure is reported only after the local-file fallback has
								// been tried, and only when no fallback file opened.
								if(error.Length>0)
								{
									TxMessageDialog.Show(error);
								}
							}
							else
							{
								// When the table holds no bytes, the NAME path is opened as it
								// stands.
								string path = drv_img["NAME"].ToString();
								System.Diagnostics.Process.Start("C:\\WINDOWS\\EXPLORER.EXE",path);
								return;
							}
						}
						else
						{
							string path = drv_img["NAME"].ToString();
							System.Diagnostics.Process.Start("C:\\WINDOWS\\EXPLORER.EXE",path);
							return;
						}
					}
					else
					{
						// In file-system mode the stored path is always opened directly.
						string path = drv_img["NAME"].ToString();
						System.Diagnostics.Process.Start("C:\\WINDOWS\\EXPLORER.EXE",path);
					}
				}
			}
		}

		private void ucImageViewer_Resize(object sender, System.EventArgs e)
		{
			if(tableStylesCollection1.GridColumnStyles.Count>1)
			{
				dgImages.PercentageSizeColumns(new int[] { 55, 45 });
			}
			else
			{
				dgImages.PercentageSizeColumns(new int[] { 100 });
			}
		}

		/// <summary>
		/// Binds the grid for the current mode. Database-backed modes re-query each time and get
		/// read-only views, while list modes bind the caller's view only once.
		/// </summary>
		private void LoadDetails()
		{
			string sql = "";
			if(type == ImageType.Call) 
			{
				// SHORTNAME is computed in SQL with the same rule as the C# code, by reversing the
				// name. 'C:\a\b.jpg' reversed is 'gpj.b\a\:C', the first '\' is at position 6, the
				// left 5 characters are 'gpj.b', and reversing them gives 'b.jpg'.
				sql = "SELECT IM01_ID as ID, IM01_NAME as NAME, IM01_NOTE as NOTE,\r\n\t" +
                        @"case when CHARINDEX('/',IM01_NAME) = 0 and CHARINDEX('\',IM01_NAME) = 0 then
		                        IM01_NAME
	                        else
		                        case when charindex('/', im01_name) > 0 then 
			                        reverse(left(reverse(im01_NAME), charindex('/', reverse(IM01_NAME)) -1))
		                        else
			                        reverse(left(reverse(im01_NAME), charindex('\', reverse(IM01_NAME)) -1)) 
		                        end 
                            end AS SHORTNAME
                        FROM IM01
                        WHERE IM01_LOGID=" + _logid.ToString() + " AND IM01_PROCESSED=1 AND LEN(IM01_NAME)>0 \r\n" +
						"Order by IM01_ID desc";
		
                // Only processed rows with a non-empty name are listed, newest first, and the view
                // is fully read-only.
                DataView dv = this._m_dbCompany.GetDataView(sql, "IMAGES");
                dv.AllowEdit = false;
                dv.AllowNew = false;
                dv.AllowDelete = false;
                dgImages.DataSource = dv;
			} 
			else if(type == ImageType.Customer || type == ImageType.Site)
			{
				// The customer list takes rows whose IM09_SITE is null, and the site list rows
				// with that site. The constant STATUS 'U' keeps these rows off the local-file
				// preview path.
				sql = "select IM09_ID as ID, IM09_NAME as NAME, IM09_NAME as IMG_FILEPATH, IM09_NOTE as NOTE, \n" +
					@"case when CHARINDEX('/',IM09_NAME) = 0 and CHARINDEX('\',IM09_NAME) = 0 then
		    IM09_NAME
	    else
		    case when charindex('/', IM09_NAME) > 0 then 
			    reverse(left(reverse(IM09_NAME), charindex('/', reverse(IM09_NAME)) -1))
		    else
			    reverse(left(reverse(IM09_NAME), charindex('\', reverse(IM09_NAME)) -1)) 
		    end 
        end AS SHORTNAME, 'U' as STATUS, IM09_CUST as CUST_NUMB, IM09_SITE as SITE_NUMB, IM09_TABLET as IsForTablet	
from IM09 where IM09_CUST = " + this._iCust + " and IM09_SITE " + (type == ImageType.Customer ? "is null" : "= " + _iSite) + @"
order by IM09_ID desc";

                // _images is replaced so that the Load selection by ID and the dialogs work on the
                // current rows.
                this._images = this._m_dbCompany.GetDataView(sql, "IMAGES");
                this._images.AllowEdit = false;
                this._images.AllowNew = false;
                this._images.AllowDelete = false;
                dgImages.DataSource = this._images;


            } 
			else if(type == ImageType.ContainerInventory)
			{
				// PRIMARY is included for the blue-text formatter. This query has no ORDER BY, so
				// row order is whatever the server returns.
				sql = @"SELECT CD16IMG_ID AS ID,
	                CD16IMG_FILE,
	                CD16IMG_NAME AS NAME,
	                CD16IMG_NOTE AS NOTE,
	                CASE
		                WHEN CHARINDEX('/', CD16IMG_NAME) = 0 AND
			                CHARINDEX('\', CD16IMG_NAME) = 0 THEN CD16IMG_NAME
		                ELSE CASE
				                WHEN CHARINDEX('/', CD16IMG_NAME) > 0 THEN REVERSE(LEFT(REVERSE(CD16IMG_NAME), CHARINDEX('/', REVERSE(CD16IMG_NAME)) - 1))
				                ELSE REVERSE(LEFT(REVERSE(CD16IMG_NAME), CHARINDEX('\', REVERSE(CD16IMG_NAME)) - 1))
			                END
	                END AS SHORTNAME,
	                'U' as STATUS,
					CD16IMG_PRIMARY as [PRIMARY]
                    FROM CD16IMG
                    WHERE CD16IMG_LINK =" + _link;
                _images = this._m_dbCompany.GetDataView(sql, "IMAGES");
                this._images.AllowEdit = false;
                this._images.AllowNew = false;
                this._images.AllowDelete = false;
                dgImages.DataSource = this._images;
			}
			else if(type != ImageType.None) 
			{
                // The caller's view is bound only on the first call. Later calls leave the binding
                // alone, because the view already reflects the edits made to it.
                if(dgImages.DataSource == null)
                {
                    _images.AllowNew = false;
                    _images.AllowDelete = false;
                    if (type != ImageType.Disposal)
                    {
                        // Rows marked "D" are hidden; Disposal removes its rows outright, so it
                        // needs no filter.
                        _images.RowFilter = "STATUS <> 'D'";
                    }
                    dgImages.DataSource = _images;
                }
			}
		}
		
		/// <summary>
		/// Must run after InitializeComponent. For any type but None it adds the Disposal column,
		/// sets the buttons, opens the database before the first LoadDetails, sizes the columns and
		/// picks the message noun.
		/// </summary>
		private void InitializeForm() 
		{
			// With None no database is opened and no data is bound, and the buttons keep their
			// designer state.
			if(type != ImageType.None) 
			{
				// Only Disposal adds this second column, and that is what later switches the
				// widths to 55/45.
				if(type == ImageType.Disposal)
				{
					//Bool column for attach to invoice on the Disposal Image Viewer
					BoolColumn ac = new BoolColumn();
                    ac.CellFormatHandler = null;
					ac.ColumnNumber = 1;
                    ac.HeaderText = "Attach To Invoice";		
					ac.MappingName = "IM03_ATTACHTOINVOICE";
					ac.NullValue = true;
					ac.PaintRed = false;
					ac.SingleClickCheckBoxChange = true;
					ac.Width = 75;
					ac.Alignment = HorizontalAlignment.Center;
					ac.ReadOnly = false;
					ac.AllowNull = false;
					// New rows in the caller's table default to being attached to the invoice.
					_images.Table.Columns["IM03_ATTACHTOINVOICE"].DefaultValue = true;
				    // Toggling the check box marks stored rows as modified.
				    ac.BoolValueChanged += ColAttachOnBoolValueChanged;
					tableStylesCollection1.GridColumnStyles.Add(ac);
				}
                
				this.btnAdd.Enabled = this._locked;
				this.btnModify.Enabled = this._locked;
				this.btnScan.Enabled = this._locked;
				this.btnDelete.Enabled = this._locked;
				// The connection is built from the static server, user and database settings in
				// MelveZo.User.
				this._m_dbCompany = new MelveZo.Database(MelveZo.User.strServer,
                    MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);

				LoadDetails();

				// A 1x1 bitmap of one colour is used as the split container's background.
				Bitmap splitterBack = new Bitmap(1,1);
				splitterBack.SetPixel(0,0,Color.FromArgb(102,144,117));
				this.splitContainer1.BackgroundImage = splitterBack;

				if(tableStylesCollection1.GridColumnStyles.Count>1)
				{
					dgImages.PercentageSizeColumns(new int[] { 55, 45 });
				}
				else
				{
					dgImages.PercentageSizeColumns(new int[] { 100 });
				}
			
                // CustomerIssue, Call and None set no noun.
                switch (type)
                {
                    case ImageType.Call:
                        break;
                    case ImageType.None:
                        break;
                    case ImageType.Disposal:
                    case ImageType.WeighItTicket:
                        _strObjDesc = "ticket";
                        break;
                    case ImageType.RepairOrder:
                        _strObjDesc = "repair order";
                        break;
                    case ImageType.Vehicle:
                        _strObjDesc = "vehicle";
                        break;
                    case ImageType.Backlog:
                        _strObjDesc = "backlog";
                        break;
                    case ImageType.Container:
                    case ImageType.WeighItContainer:
                        _strObjDesc = "container";
                        break;
                    case ImageType.CustomerIssue:
                        break;
                    case ImageType.Customer:
                        _strObjDesc = "customer";
                        break;
                    case ImageType.Site:
                        _strObjDesc = "site";
                        break;
                    default:
                        break;
                }
			}
		}

        /// <summary>
        /// e.Row indexes _images, the view bound to the grid in Disposal mode.
        /// </summary>
        private void ColAttachOnBoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            // An "A" row (compared case-insensitively) stays new; any other status becomes "M".
            if (_images[e.Row]["STATUS"].ToString().Equals("A", StringComparison.OrdinalIgnoreCase))
            {
                //Skip all updates as record is new
            }
            else
            {
                _images[e.Row]["STATUS"] = "M";
            }
        }

		/// <summary>
		/// Indexes outside the bound view are ignored, so 0 on an empty list and -1 are both
		/// no-ops.
		/// </summary>
		private void SelectRow(int row)
		{
			if (row > -1 && row < ((DataView)dgImages.DataSource).Count)
			{
				dgImages.CurrentCell = new System.Windows.Forms.DataGridCell(row, 0);
				dgImages.Select(row);
				dgImages.CurrentRowIndex = row;
				// The preview handler is called directly, so the preview and note refresh even
				// when the grid raises no change event for the selection.
				dgImages_CurrentCellChanged(null, null);
			}
		}

		/// <summary>
		/// Accepts either a list of file paths or a virtual file from another program (a descriptor
		/// plus contents). Only the first name is checked, against a fixed list of image and PDF
		/// extensions.
		/// </summary>
		private void ucImageViewer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			var formats = e.Data.GetFormats().ToList();
			if ((formats.Contains("FileNameW") && e.Data.GetDataPresent("FileNameW"))
				|| (formats.Contains("FileGroupDescriptor") && e.Data.GetDataPresent("FileGroupDescriptor")
				&& formats.Contains("FileContents") && e.Data.GetDataPresent("FileContents")))
			{
				string fileName = "";
				// With several files dropped, only the first path is considered.
				if(formats.Contains("FileNameW")){
					string[] sFileNames = (string[])e.Data.GetData("FileNameW");
					fileName = sFileNames[0];
				}
				else if(formats.Contains("FileGroupDescriptor")){
					// The name is read from a fixed offset in the first 512 bytes of the
					// descriptor, one char per byte, up to the first zero byte.
					MemoryStream ms = (MemoryStream)e.Data.GetData("FileGroupDescriptor");
					byte[] bNameBytes = new byte[512];
					ms.Read(bNameBytes,0,512);
					ms.Close();
			
					for(int i=76;i<bNameBytes.Length;i++)
					{
						if(bNameBytes[i]==0)
						{
							break;
						}
						fileName = fileName + Convert.ToChar(bNameBytes[i]);
					}
				}
				// Upper-casing makes the extension test case-insensitive.
				fileName = fileName.ToUpper();
				if(fileName.EndsWith(".JPG") ||
					fileName.EndsWith(".JPEG") ||
					fileName.EndsWith(".PNG") ||
                    fileName.EndsWith(".BMP") ||
                    fileName.EndsWith(".GIF") ||
					fileName.EndsWith(".TIFF") ||
					fileName.EndsWith(".PDF")
				 )
				{
					// When the extension is not listed, Effect keeps its default and the drop is
					// refused.
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		/// <summary>
		/// Repeats the name extraction from DragEnter. A virtual file's contents are first written
		/// to disk, then SaveDroppedFile runs, and list modes add an "A" row for the path.
		/// </summary>
		private void ucImageViewer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if(e.Effect == DragDropEffects.Copy)
			{
				// Effect is reset before the work starts.
				e.Effect = DragDropEffects.None;

				var formats = e.Data.GetFormats().ToList();
				string fileName="";
				if(formats.Contains("FileNameW")){
					string[] sFileNames = (string[])e.Data.GetData("FileNameW");
					fileName = sFileNames[0];
				}
				else if(formats.Contains("FileGroupDescriptor"))
				{
					try
					{
						// A virtual file needs somewhere to be written: the temp folder in
						// database mode, or the default attachments folder otherwise.
						if(TxCompanySettings.SaveAttachInDB == false && TxCompanySettings.DefaultAttachmentsFolder == string.Empty)
						{
							TxMessageDialog.Show("Attachments are set to be saved to the file system but no default attachemnt folder set.",
								"Cannot Save Attachment");
							return;
						}
						MemoryStream ms = (MemoryStream)e.Data.GetData("FileGroupDescriptor");
						byte[] bNameBytes = new byte[512];
						ms.Read(bNameBytes,0,512);
						ms.Close();
			
						string sFileName="";
						for(int i=76;i<bNameBytes.Length;i++)
						{
							if(bNameBytes[i]==0)
							{
								break;
							}
							sFileName = sFileName + Convert.ToChar(bNameBytes[i]);
						}

						MemoryStream ms1 = null;
						// The contents are copied out of the stream from position 0.
						ms1 = (MemoryStream)e.Data.GetData("FileContents", true);
						byte[] bFileBytes = new byte[ms1.Length];
						ms1.Position=0;
						ms1.Read(bFileBytes,0,(int)ms1.Length);

						string directory = "";

						// In database mode the bytes are staged in the temp folder, and the name
						// gets a trailing backslash only when it lacks one.
						if(TxCompanySettings.SaveAttachInDB)
						{
							directory = System.IO.Path.GetTempPath();
						}
						else
						{
							directory = TxCompanySettings.DefaultAttachmentsFolder +
								(TxCompanySettings.DefaultAttachmentsFolder.EndsWith(@"\") ? "" : @"\");
						}
						// Clashing names get a counter prefix. If "a.jpg" exists it becomes
						// "{1}a.jpg"; if that exists too, "{1}" at position 0 is replaced to give
						// "{2}a.jpg", and so on.
						int i1 = 1;
						while(System.IO.File.Exists(directory + sFileName))
						{
							if(sFileName.IndexOf("{" + (i1 -1) + "}") == 0)
							{
								sFileName = sFileName.Replace("{" + (i1-1) + "}", "{" + i1 + "}");
							}
							else
							{
								sFileName = "{" + i1 + "}" + sFileName;
							}
							i1++;
						}
						// CreateNew throws rather than overwrite a file created between the check
						// and the write.
						FileStream fs = new FileStream(directory + sFileName, FileMode.CreateNew);
						fs.Write(bFileBytes,0,bFileBytes.Length);
						fs.Close();
						fileName = directory + sFileName;
					}
					catch(Exception ex)
					{
						TxMessageDialog.Show("Error while copying file: " + ex.Message,
							"Problem Copying File");
						return;
					}
				}

				// LoadDetails and SelectRow below still run when SaveDroppedFile returns false.
				if(SaveDroppedFile(fileName))
				{
					// Call rows are inserted by SaveDroppedFile itself; every other mode except
					// None gets an in-memory "A" row here.
					if(type != ImageType.None && type != ImageType.Call)
					{
						//Commit the new row
						((DataView)(dgImages.DataSource)).AllowNew = true;
						DataRowView newrow = ((DataView)(dgImages.DataSource)).AddNew();
						newrow.BeginEdit();
						if(type == ImageType.WeighItTicket)
						{
							newrow["FROMCAMERA"] = false;
						}
						newrow["NAME"] = fileName;
						newrow["NOTE"] = "";
						newrow["STATUS"] = "A";
						string shortName = fileName;
						if(shortName.Contains("/"))
						{
							shortName = shortName.Remove(0,shortName.LastIndexOf('/') +1);
						}
						else if(shortName.Contains(@"\"))
						{
							shortName = shortName.Remove(0,shortName.LastIndexOf('\\') +1);
						}
						newrow["SHORTNAME"] = shortName;
						newrow.EndEdit();
						((DataView)(dgImages.DataSource)).AllowNew = false;
					}
				}
				LoadDetails();
				SelectRow(((DataView)dgImages.DataSource).Count - 1);
			}
		}
		/// <summary>
		/// Only Call mode writes anything; for every other type it returns true at once so the
		/// caller adds the list row.
		/// </summary>
		private bool SaveDroppedFile(string fileName)
		{
			try
			{
				string sql = "";
				if(type == ImageType.Call)
				{
					string localfilename = "";
					// In database mode only the bare file name is stored; otherwise the full path
					// is kept so the file can be found later.
					if(TxCompanySettings.SaveAttachInDB)
					{
						if(fileName.Contains("/"))
						{
							localfilename = fileName.Substring(fileName.LastIndexOf("/")+1);
						}
						else if(fileName.Contains("\\"))
						{
							localfilename = fileName.Substring(fileName.LastIndexOf("\\")+1);
						}
						else
						{
							localfilename = fileName;
						}
					}
					else
					{
						localfilename = fileName;
					}
					// Names longer than 500 characters are refused before any insert.
					if(localfilename.Length>500)
					{
						TxMessageDialog.Show("The file name is too long. Please rename it to have max. 500 chars.","Load Image");
						return false;
					}
					ArrayList SavedFileNames = new ArrayList();
					foreach(DataRowView drv in (DataView)dgImages.DataSource)
					{
						SavedFileNames.Add(drv["NAME"].ToString());
					}
					// An empty name is never treated as a duplicate.
					foreach(string ck in SavedFileNames)
					{
						if(localfilename != "" && ck == localfilename)
						{
							//Error Message. Don't Add.
							TxMessageDialog.Show("A file with the same name already exists. Please change the file name");
							return false;
						}
					}
					// The name and bytes are sent as parameters; the log id is part of the SQL
					// text.
					sql = "INSERT INTO IM01 (IM01_LOGID,IM01_NAME,IM01_NOTE,IM01_PROCESSED,IM01_FILE) VALUES ('" + _logid.ToString() +  "',@filename,'',1,@file)";
					SqlCommand cmd = new SqlCommand(sql,this._m_dbCompany.GetCurrentConnection());
					SqlParameter param = new SqlParameter("file",SqlDbType.VarBinary);
					SqlParameter param1 = new SqlParameter("filename",SqlDbType.NVarChar);
					if(TxCompanySettings.SaveAttachInDB)
					{
						// Image files are re-encoded as JPEG before storing, while other files are
						// stored byte for byte.
						if(Attachments.Extensions.Images.Contains(Path.GetExtension(fileName)))
						{
							Image imgFile = Image.FromFile(fileName);
							using (MemoryStream stream = new MemoryStream())
							{
								imgFile.Save(stream, ImageFormat.Jpeg);
								param.Value = stream.ToArray();
							}
						}
						else
						{
							param.Value = File.ReadAllBytes(fileName);
						}
					}
					else
					{
						// In file-system mode the file column is stored as NULL.
						param.Value = DBNull.Value;
					}
					cmd.Parameters.Add(param);
					param1.Value = localfilename;
					cmd.Parameters.Add(param1);
					try
					{
						// The shared connection is opened only when it is not already open, and it
						// is closed after the insert.
						if (cmd.Connection.State != ConnectionState.Open)
						{
							cmd.Connection.Open();
						}
						cmd.ExecuteNonQuery();
						cmd.Connection.Close();
					}
					catch(System.Exception exSQL)
					{
						TxMessageDialog.Show(exSQL.ToString());
						cmd.Connection.Close();
					}
				}
			}
			catch(System.Exception exSQL)
			{
				// Failures while reading or encoding the file land here and return false.
				TxMessageDialog.Show("The following error occurred while trying to save: " + exSQL.ToString(),"Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Makes the current ContainerInventory image the only primary one for its link.
		/// </summary>
		private void btnPrimary_Click(object sender, EventArgs e)
		{
			//set Primary to be this item
			if (this.dgImages.CurrentRowIndex > -1)
			{
				DialogResult dlgResult = TxMessageDialog.Show("Are you sure you want to make this image the primary image?", "Confirm Primary", MessageBoxButtons.YesNo);

				if (dlgResult == DialogResult.Yes)
				{
					// One batch first clears the primary flag on every image of the link and then
					// sets it on the selected ID, so exactly that row ends up primary.
					string updateSQL = " UPDATE CD16IMG SET CD16IMG_PRIMARY=0 WHERE CD16IMG_LINK= " + _link + @"
                     UPDATE CD16IMG SET CD16IMG_PRIMARY=1 WHERE CD16IMG_ID = " + ((DataView)dgImages.DataSource)[dgImages.CurrentRowIndex]["ID"];
					this._m_dbCompany.ExecuteSqlNonQuery(updateSQL);
					// The reload brings back the new PRIMARY values, which the formatter uses to
					// paint the name blue.
					LoadDetails();
				}
			}
			else
			{
				TxMessageDialog.Show("Please select an image to make primary.", "No Image Selected");
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgImages = new TxInterface.TxDataGrid();
            this.tableStylesCollection1 = new TxInterface.TableStylesCollection();
            this.col_NAME = new TxInterface.TextBoxColumn();
            this.lblTablet = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnModify = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnScan = new System.Windows.Forms.Button();
            this.btnPrimary = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(3, 32);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgImages);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblTablet);
            this.splitContainer1.Panel2.Controls.Add(this.lblNote);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.pbPreview);
            this.splitContainer1.Size = new System.Drawing.Size(514, 189);
            this.splitContainer1.SplitterDistance = 166;
            this.splitContainer1.TabIndex = 0;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // dgImages
            // 
            this.dgImages.AllowColumnMoving = false;
            this.dgImages.AllowColumnResizing = false;
            this.dgImages.AllowMouseWheelScroll = true;
            this.dgImages.AllowRowDelete = false;
            this.dgImages.AllowRowMoving = false;
            this.dgImages.AllowRowResizing = false;
            this.dgImages.AllowSorting = false;
            this.dgImages.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.dgImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgImages.CannotMoveRowsBefore = -1;
            this.dgImages.CaptionVisible = false;
            this.dgImages.CatchCmdKeys = false;
            this.dgImages.DataMember = "";
            this.dgImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgImages.FlatMode = true;
            this.dgImages.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgImages.HScrollPosition = 0;
            this.dgImages.IgnoreMiddleClick = false;
            this.dgImages.IntelligentContextMenu = null;
            this.dgImages.KeyboardComboBox = false;
            this.dgImages.Location = new System.Drawing.Point(0, 0);
            this.dgImages.Name = "dgImages";
            this.dgImages.OnlyDoubleClickOnCell = true;
            this.dgImages.OnlySelectEntireRow = true;
            this.dgImages.OnlySelectOneRow = true;
            this.dgImages.OnlySingleClickOnCell = false;
            this.dgImages.RequireMouseDownBeforeMouseUp = false;
            this.dgImages.RightMouseSelects = false;
            this.dgImages.SelectEntireRowOnCellClick = true;
            this.dgImages.Size = new System.Drawing.Size(166, 189);
            this.dgImages.TabIndex = 0;
            this.dgImages.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.tableStylesCollection1});
            this.dgImages.VScrollPosition = 0;
            this.dgImages.CurrentCellChanged += new System.EventHandler(this.dgImages_CurrentCellChanged);
            // 
            // tableStylesCollection1
            // 
            this.tableStylesCollection1.DataGrid = this.dgImages;
            this.tableStylesCollection1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.col_NAME});
            this.tableStylesCollection1.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.tableStylesCollection1.HeaderForeColor = System.Drawing.Color.White;
            this.tableStylesCollection1.MappingName = "IMAGES";
            this.tableStylesCollection1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(179)))));
            this.tableStylesCollection1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // col_NAME
            // 
            this.col_NAME.CellFormatHandler = null;
            this.col_NAME.ColumnNumber = 0;
            this.col_NAME.Format = "";
            this.col_NAME.FormatInfo = null;
            this.col_NAME.HeaderText = "Image";
            this.col_NAME.IsPhoneNumber = false;
            this.col_NAME.MakeCellsUnEditable = false;
            this.col_NAME.MappingName = "SHORTNAME";
            this.col_NAME.MaxLength = 32767;
            this.col_NAME.NullText = "";
            this.col_NAME.ReadOnly = true;
            this.col_NAME.Width = 75;
            // 
            // lblTablet
            // 
            this.lblTablet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTablet.Location = new System.Drawing.Point(5, 124);
            this.lblTablet.Name = "lblTablet";
            this.lblTablet.Size = new System.Drawing.Size(52, 23);
            this.lblTablet.TabIndex = 4;
            this.lblTablet.Text = "(Tablet)";
            this.lblTablet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTablet.Visible = false;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.lblNote.Location = new System.Drawing.Point(47, 152);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(291, 33);
            this.lblNote.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(5, 147);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Note:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbPreview
            // 
            this.pbPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPreview.Location = new System.Drawing.Point(3, 3);
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new System.Drawing.Size(338, 119);
            this.pbPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbPreview.TabIndex = 1;
            this.pbPreview.TabStop = false;
            this.pbPreview.DoubleClick += new System.EventHandler(this.pbPreview_DoubleClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(436, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 21);
            this.btnDelete.TabIndex = 21;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnModify
            // 
            this.btnModify.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnModify.BackColor = System.Drawing.SystemColors.Control;
            this.btnModify.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModify.Location = new System.Drawing.Point(355, 8);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 21);
            this.btnModify.TabIndex = 22;
            this.btnModify.Text = "&Modify";
            this.btnModify.UseVisualStyleBackColor = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(193, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 21);
            this.btnAdd.TabIndex = 23;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnScan
            // 
            this.btnScan.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnScan.BackColor = System.Drawing.SystemColors.Control;
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Location = new System.Drawing.Point(274, 8);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(75, 21);
            this.btnScan.TabIndex = 24;
            this.btnScan.Text = "&Scan";
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // btnPrimary
            // 
            this.btnPrimary.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnPrimary.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrimary.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrimary.Location = new System.Drawing.Point(105, 8);
            this.btnPrimary.Name = "btnPrimary";
            this.btnPrimary.Size = new System.Drawing.Size(82, 21);
            this.btnPrimary.TabIndex = 25;
            this.btnPrimary.Text = "Make &Primary";
            this.btnPrimary.UseVisualStyleBackColor = false;
            this.btnPrimary.Visible = false;
            this.btnPrimary.Click += new System.EventHandler(this.btnPrimary_Click);
            // 
            // ucImageViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.Controls.Add(this.btnPrimary);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MinimumSize = new System.Drawing.Size(372, 0);
            this.Name = "ucImageViewer";
            this.Size = new System.Drawing.Size(514, 221);
            this.Load += new System.EventHandler(this.ucImageViewer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ucImageViewer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ucImageViewer_DragEnter);
            this.Resize += new System.EventHandler(this.ucImageViewer_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
