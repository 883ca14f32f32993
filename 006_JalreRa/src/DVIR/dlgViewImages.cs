/*
 * Shows the stored attachments of one DVIR detail item as thumbnails and opens a chosen one full
 * size. On load, _buildImagesList queries the DVIRDIMG rows linked to the item into _dvImgsDVIRD.
 * _addImgToList then turns rows into ImageList thumbnails and ListView items, stopping after a
 * batch. The "View more" link resumes from _iLastIndexDVIRD, the cursor into that view that both
 * methods share. Double-clicking an item finds its row again and hands either the stored bytes or
 * the stored path to an external viewer.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

namespace JalreRa.DVIR
{
    /// <summary>
    /// Container for Viewing the interior PictureBoxes
    /// </summary>
    public class dlgViewImages : JalreRa.MDIChildFormBase.TxUIBaseForm
    {
        private System.ComponentModel.IContainer components;
        private ImageList imglDVIRD;
        private System.Windows.Forms.ListView lvDVIRD;
        private System.Windows.Forms.LinkLabel lklDVIRD;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Key of the detail item whose images are shown; Load does nothing when it is zero or
        /// negative.
        /// </summary>
        int _iDVIRD_ID;
        DataView _dvImgsDVIRD;
        string _itemdesc = "";
        /// <summary>
        /// Index of the next row of _dvImgsDVIRD that _addImgToList will read, kept between link
        /// clicks so each batch continues where the last one stopped.
        /// </summary>
        int _iLastIndexDVIRD;
        Label label1;
        Label lblNote;
        /// <summary>
        /// Set by whichever constructor is used: only the overload that takes a note shows the
        /// Notes labels.
        /// </summary>
        bool _shownote;
        string _note = "";

        public dlgViewImages(int iDVIRD_ID, string itemdesc)
        {
            _iDVIRD_ID = iDVIRD_ID;
            _itemdesc = itemdesc;
            InitializeComponent();
            _shownote = false;
        }
        public dlgViewImages(int iDVIRD_ID, string itemdesc, string note)
        {
            _iDVIRD_ID = iDVIRD_ID;
            _itemdesc = itemdesc;
            InitializeComponent();
            _note = note;
            _shownote = true;
        }
        private void dlgViewPictures_Load(object sender, System.EventArgs e)
        {
            if (_iDVIRD_ID <= 0)
                return;

            this.Text = "Images for DVIR Detail item: " + _itemdesc;

            label1.Visible = lblNote.Visible = _shownote;
            this.lblNote.Text = _note;
            // Without a note the dialog is cut to 200 pixels high, which hides the empty area
            // where the note labels sit at y 163.
            if(_shownote == false)
            {
                this.Height = 200;
            }
            
            // Passing 0 asks for the first batch and lets a failed row show a message.
            _buildImagesList(0);
        }

        #region ListView/LinkLabel Events

        private void lklDVIRD_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Passing 0 makes the batch end at the next multiple-of-four row again, so each click
            // adds up to four more loaded rows.
            if (_addImgToList(imglDVIRD, lvDVIRD, lklDVIRD, _dvImgsDVIRD, ref _iLastIndexDVIRD, 0) == false)
                MelveZo.MessageDialogs.TxMessageDialog.Show("Some images could not be found", this.Text);
        }

        private void lvDVIRD_DoubleClick(object sender, System.EventArgs e)
        {
            if (lvDVIRD.SelectedItems.Count == 0)
                return;
            int iCnt = lvDVIRD.Items.Count;

            DataRowView drv;
            // Each list item carries its view row index in Tag, so skipped rows do not shift it.
            drv = _dvImgsDVIRD[(int)this.lvDVIRD.SelectedItems[0].Tag];
            // Rows with bytes are opened from a temp copy; rows without bytes are treated as a
            // path on disk.
            if (drv["DVIRDIMG_IMG"] != System.DBNull.Value)
            {
                byte[] data = (byte[])drv["DVIRDIMG_IMG"];
                // Only the file-name part of the stored name is kept, so a stored full path still
                // lands in the temp folder.
                string fileName = System.IO.Path.GetTempPath() + System.IO.Path.GetFileName(drv["DVIRDIMG_NAME"].ToString().Trim());
                try
                {
                    System.IO.File.WriteAllBytes(fileName, data);
                }
                catch (System.Exception ex)
                {
                    MelveZo.MessageDialogs.TxMessageDialog.Show(ex.ToString());
                }
                // Extensions outside the image list go to Explorer, and the method returns at once
                // without waiting, so that temp copy stays in the folder.
                if (!TxObjects.Attachments.Extensions.Images.Contains(System.IO.Path.GetExtension(fileName)))
                {
                    System.Diagnostics.Process.Start(@"C:\WINDOWS\EXPLORER.EXE", fileName);
                    return;
                }
                System.Diagnostics.Process prc = new System.Diagnostics.Process();
                prc.StartInfo.FileName = "rundll32.exe";
                prc.StartInfo.Arguments = @"C:\WINDOWS\System32\shimgvw.dll,ImageView_Fullscreen " + fileName;
                prc.Start();
                prc.WaitForExit();//wait until image viewer opens the file
                System.IO.File.Delete(fileName); //then delete the file
            }
            else
            {
                String filePath = drv["DVIRDIMG_NAME"].ToString();
                System.Diagnostics.Process.Start(@"C:\WINDOWS\EXPLORER.EXE", filePath);
            }
        }
        #endregion
       
        #region Images
        /// <summary>
        /// Reloads all image rows for the item and starts the list over. The cursor, the ImageList
        /// and the ListView are reset together, so each thumbnail index keeps matching its item
        /// position.
        /// </summary>
        private void _buildImagesList(int itemsCntToDisplay)
        {
            string strSQL = "select * from DVIRDIMG where DVIRDIMG_LINK=" + _iDVIRD_ID.ToString();

            _dvImgsDVIRD = _m_dbCompany.GetDataView(strSQL, "DVIRDIMG");

            this.lvDVIRD.SmallImageList = this.imglDVIRD;
            this.lvDVIRD.LargeImageList = this.imglDVIRD;
            _iLastIndexDVIRD = 0;

            this.imglDVIRD.Images.Clear();
            this.lvDVIRD.Items.Clear();

            // The message appears only when itemsCntToDisplay is 0, as Load passes.
            if(_addImgToList(imglDVIRD, lvDVIRD, lklDVIRD, _dvImgsDVIRD, ref _iLastIndexDVIRD, itemsCntToDisplay) == false)
                if(itemsCntToDisplay == 0)
                    MelveZo.MessageDialogs.TxMessageDialog.Show("Some images could not be found", this.Text);
        }
        
        /// <summary>
        /// Reads rows from iLastIndex and adds one thumbnail and one item per loadable row. It
        /// returns false if any row it read could be neither decoded nor found on disk. iCnt starts
        /// at the item count and serves as the ImageList index of the next thumbnail, which holds
        /// only while images and items are added in pairs.
        /// </summary>
        private bool _addImgToList(ImageList imgList, ListView listView, LinkLabel linkLbl, DataView dvSource, ref int iLastIndex, int iDisplayedCnt)
        {
            byte[] arrImage;
            MemoryStream ms = new MemoryStream();
            int iCnt;
            bool bLoadedOK;
            bool bImagesLoadedOK = true; 
            iCnt = listView.Items.Count;
            while (iLastIndex < dvSource.Count)
            {
                DataRowView drv;
                drv = dvSource[iLastIndex];

                bLoadedOK = false;
                string sFile;
                if (drv["DVIRDIMG_NAME"].ToString().IndexOf("\\") > 0) //This is a path
                    sFile = Path.GetFileName(drv["DVIRDIMG_NAME"].ToString().Trim());

                if (drv["DVIRDIMG_IMG"] != System.DBNull.Value)
                {
                    arrImage = (byte[])drv["DVIRDIMG_IMG"];
                    ms = new MemoryStream(arrImage);
                    
                    Image newImage = null;
                    // PDFs and other non-image types get a fixed icon; only extensions in the
                    // image list are decoded from the bytes.
                    if(Path.GetExtension(drv["DVIRDIMG_NAME"].ToString()).Equals(".PDF", StringComparison.OrdinalIgnoreCase))
                        newImage = TxInterface.ImageHelper.readImage("pdfImage.png");
                    else if(TxObjects.Attachments.Extensions.Images.Contains(Path.GetExtension(drv["DVIRDIMG_NAME"].ToString())))
                        newImage = System.Drawing.Image.FromStream(ms);
                    else
                        newImage = TxInterface.ImageHelper.readImage("outline_play_circle_black_48dp.png");
                    if (newImage != null)
                    {
                        imgList.Images.Add(newImage);
                        bLoadedOK = true;
                    }
                }
                else if (drv["DVIRDIMG_NAME"].ToString().Trim().Length > 0)
                {
                    // With no bytes the name is used as a file path, and a missing file leaves
                    // bLoadedOK false.
                    if (System.IO.File.Exists(drv["DVIRDIMG_NAME"].ToString()))
                    {
                        Image newImage = null;
                        if(Path.GetExtension(drv["DVIRDIMG_NAME"].ToString()).Equals(".PDF", StringComparison.OrdinalIgnoreCase))
                            newImage = TxInterface.ImageHelper.readImage("pdfImage.png");
                        else if(TxObjects.Attachments.Extensions.Images.Contains(Path.GetExtension(drv["DVIRDIMG_NAME"].ToString())))
                            newImage = System.Drawing.Image.FromFile(drv["DVIRDIMG_NAME"].ToString());
                        else
                            newImage = TxInterface.ImageHelper.readImage("outline_play_circle_black_48dp.png");
                        if (newImage != null)
                        {
                            imgList.Images.Add(newImage);
                            bLoadedOK = true;
                        }
                    }
                    
                }
                if (bLoadedOK == true)
                {
                    ListViewItem item = listView.Items.Add(drv["DVIRDIMG_NAME"].ToString(), iCnt);
                    item.Tag = iLastIndex;

                    iCnt++;
                    // With 10 loadable rows, the first call adds rows 0 to 4 and breaks at index
                    // 4. The next click adds rows 5 to 8. The last click adds row 9 and then runs
                    // out, which hides the link.
                    if (iLastIndex != 0 && iLastIndex % 4 == 0 && dvSource.Count > iLastIndex + 1)
                    {
                        //this is a multiple of 4
                        linkLbl.Visible = true; //display the link
                        if (iDisplayedCnt == 0)
                            break;
                        // A nonzero iDisplayedCnt stops the batch only when it equals the rows
                        // read so far, iLastIndex + 1.
                        if ((iDisplayedCnt == iLastIndex + 1))
                            break;
                    }
                }
                else
                {
                    bImagesLoadedOK = false;
                }
                iLastIndex++;
            }
            if (listView.Items.Count > 0)
                listView.Items[listView.Items.Count - 1].EnsureVisible();
            // A break leaves iLastIndex on the row just added, so it is stepped past here; running
            // out of rows hides the link instead.
            if (iLastIndex == dvSource.Count)
                linkLbl.Visible = false;
            else
                iLastIndex++;

            ms.Dispose();

            return bImagesLoadedOK;
        }
        #endregion

        #region Misc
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
        /// Thumbnails are fixed at 96 by 64 pixels in 8-bit colour, and the link starts hidden
        /// until a batch leaves rows unread.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgViewImages));
            this.imglDVIRD = new System.Windows.Forms.ImageList(this.components);
            this.lvDVIRD = new System.Windows.Forms.ListView();
            this.lklDVIRD = new System.Windows.Forms.LinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            this.lvDVIRD.Alignment = ListViewAlignment.Left;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            this.imglDVIRD.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imglDVIRD.ImageSize = new System.Drawing.Size(96, 64);
            this.imglDVIRD.TransparentColor = System.Drawing.Color.Transparent;
            this.lvDVIRD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDVIRD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.lvDVIRD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvDVIRD.Location = new System.Drawing.Point(12, 32);
            this.lvDVIRD.MinimumSize = new System.Drawing.Size(657, 122);
            this.lvDVIRD.MultiSelect = false;
            this.lvDVIRD.Name = "lvDVIRD";
            this.lvDVIRD.Size = new System.Drawing.Size(657, 122);
            this.lvDVIRD.TabIndex = 2;
            this.lvDVIRD.TileSize = new System.Drawing.Size(10, 10);
            this.lvDVIRD.UseCompatibleStateImageBehavior = false;
            this.lvDVIRD.DoubleClick += new System.EventHandler(this.lvDVIRD_DoubleClick);
            this.lklDVIRD.AutoSize = true;
            this.lklDVIRD.Location = new System.Drawing.Point(567, 119);
            this.lklDVIRD.Name = "lklDVIRD";
            this.lklDVIRD.Size = new System.Drawing.Size(75, 13);
            this.lklDVIRD.TabIndex = 3;
            this.lklDVIRD.TabStop = true;
            this.lklDVIRD.Text = "View more >>";
            this.lklDVIRD.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lklDVIRD.Visible = false;
            this.lklDVIRD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklDVIRD_LinkClicked);
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.Location = new System.Drawing.Point(12, 28);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(657, 1);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 65;
            this.pictureBox3.TabStop = false;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Location = new System.Drawing.Point(12, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(240, 21);
            this.label4.TabIndex = 0;
            this.label4.Text = "DVIR Detail";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(103)))), ((int)(((byte)(144)))), ((int)(((byte)(117)))));
            this.label6.Location = new System.Drawing.Point(12, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(657, 21);
            this.label6.TabIndex = 1;
            
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(9, 163);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 21);
            this.label1.TabIndex = 66;
            this.label1.Text = "Notes:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Visible = false;

            this.lblNote.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.lblNote.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblNote.Location = new System.Drawing.Point(57, 163);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(612, 69);
            this.lblNote.TabIndex = 67;
            this.lblNote.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(681, 241);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lklDVIRD);
            this.Controls.Add(this.lvDVIRD);
            this.DisplayAsDialog = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgViewImages";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Images";
            this.Load += new System.EventHandler(this.dlgViewPictures_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
