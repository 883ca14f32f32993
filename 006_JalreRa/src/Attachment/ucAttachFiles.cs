/*
 * Lets a user build and manage a list of file attachments held in a dsFiles dataset's File table,
 * shown in a bound grid with an optional note editor and an attachment-type combo column. Rows
 * come from the Browse dialog, the scan dialog or a drag and drop, and each passes the same
 * optional size limit before a FileRow with FileName and FullPath is added. The Load handler opens
 * the company database connection and fills the type list, and opening, emailing, Inactive and
 * cell colouring all rely on it having run. Rows whose Table value is CONTATTACH and that have an
 * ID are read as bytes from the company database into a per-id temp folder before being opened or
 * emailed; other rows use their FullPath. Callers hand data in through LoadFiles or DataSource and
 * read it back through DataSource, which first commits pending edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JalreRa.SendEmailDialog;
using TxInterface;
using TxObjects;
using TxObjects.EmailNotification;
using MelveZo;
using MelveZo.MessageDialogs;
using MelveZo.StatusDialog;

namespace JalreRa.Attachment
{
    public partial class ucAttachFiles : UserControl
    {
        #region Local Variables
        /// <summary>
        /// Company database connection, created in the Load handler and used to read CONTATTACH
        /// bytes and contract data when opening or emailing, so those paths assume Load has run.
        /// </summary>
        private Database _dbCompany;
        #endregion

        #region Constructor

        public ucAttachFiles()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Only read when LoadFiles runs, so it must be set before that call; setting it later
        /// removes no buttons. The Email button stays available either way.
        /// </summary>
        [Category("Behavior")]
        [Description("Dont allow modifications to attachments.")]
        [DefaultValue(false)]
        public bool ReadOnly { get; set; } = false;

        /// <summary>
        /// Checked once in the Load handler; when false the note panel is disabled and collapsed,
        /// so a note can still exist in the data but cannot be edited here.
        /// </summary>
        [Category("Data")]
        [DefaultValue(false)]
        [Description("Allow notes on file attachments.")]
        public bool AllowNote { get; set; } = false;

        #region Functions

        /// <summary>
        /// Get / Set the data source for this control
        /// </summary>
        [Category("Data")]
        [DefaultValue(typeof(dsFiles))]
        [Description("Indicates the source of data for the ucAttachFiles control.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public dsFiles DataSource
        {
            // Commits pending grid and binding edits before returning, so a note just typed in
            // tbNote or a type just picked in the grid is already in the dataset the caller reads.
            get
            {
                EndEditOnAllBindingSources();
                return dsFiles;
            }
            set
            {
                // Unlike LoadFiles, setting the data this way does not apply the ReadOnly rules to
                // the buttons and editors.
                dsFiles = value;
                dsFilesBindingSource.DataSource = dsFiles;
            }
        }

        /// <summary>
        /// Code to handle setup for attaching files.
        /// </summary>
        /// <param name="files">DataSet that hold the files.</param>
        public void LoadFiles(dsFiles files)
        {
            // Read-only mode takes the Browse, Scan and Remove buttons out of the flow panel
            // rather than disabling them, and locks the note box and the type column.
            if (ReadOnly)
            {
                this.flowLayoutPanel1.Controls.Remove(btnAdd);
                this.flowLayoutPanel1.Controls.Remove(btnScan);
                this.flowLayoutPanel1.Controls.Remove(btnDelete);
                this.tbNote.ReadOnly = true;
                this.colAttachmentType.ReadOnly = true;
            }

            // The binding source is repointed so the grid and the note box both show the new
            // dataset's File table.
            dsFiles = files;
            dsFilesBindingSource.DataSource = dsFiles;
        }

        /// <summary>
        /// Returns true as soon as any non-deleted file row has an attachment type that is found in
        /// the type list and marked inactive; deleted rows and types missing from the list count as
        /// fine. Example: rows with types 3 and 8, where type 8 has ATTACHMENTTYPES_ACTIVE false,
        /// give true. Needs the Load handler to have set the column's type list.
        /// </summary>
        public bool Inactive()
        {
            // Edits are committed first so that a type just chosen in a combo cell is the one
            // checked.
            dgvAttachments.EndEdit();
            dgvAttachments.BindingContext[dgvAttachments.DataSource].EndCurrentEdit();
            foreach (DataRow dr in dsFiles.File.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    DataRow fileRow = colAttachmentType.DataSource.Table.AsEnumerable().FirstOrDefault(r =>
                        r.RowState != DataRowState.Deleted && r["ATTACHMENTTYPES_ID"].Equals(dr["AttachmentType"]));

                    if (fileRow != null)
                    {
                        object isActive = fileRow["ATTACHMENTTYPES_ACTIVE"];

                        // The active flag is cast straight to bool, so the column is expected to
                        // hold a boolean value.
                        if (!(bool) isActive)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Add the files chosen in the open file dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Each selected file becomes one new row; a file over the size limit is skipped with a
            // message and the remaining files are still added.
            if (ofdFiles.ShowDialog() == DialogResult.OK)
            {
                foreach (String file in ofdFiles.FileNames)
                {
                    dsFiles.FileRow fnewrow = dsFiles.File.NewFileRow();
                    // The size limit applies only when attachments are stored in the database and
                    // a positive limit is set.
                    if (TxObjects.TxCompanySettings.SaveAttachInDB && TxCompanySettings.AttachSize > 0)
                    {
                        FileInfo info = new FileInfo(file);
                        decimal lengthKB = Convert.ToDecimal(info.Length);
                        // The length in bytes divided by 1024 twice gives megabytes; for example
                        // 3,145,728 bytes gives 3.00 MB, which is rejected when AttachSize is 2.
                        decimal lengthMB = (lengthKB / 1024 / 1024);
                        if (lengthMB > TxCompanySettings.AttachSize)
                        {
                            TxMessageDialog.Show("File size is approximately " + lengthMB.ToString("F2") + " MB and the maximum file size is " + TxCompanySettings.AttachSize + " MB", "File Size Exceeded");
                            continue;
                        }
                    }

                    // Only the path is recorded in the row; the file's content is not read at this
                    // point.
                    fnewrow.FileName = Path.GetFileName(file);
                    fnewrow.FullPath = file;
                    fnewrow.Note = "";
                    dsFiles.File.AddFileRow(fnewrow);
                }
            }
        }

        private void btnScan_Click(object sender, EventArgs e)
        {
            ArrayList _dontOverwrite;
            // The current file names are handed to the scan dialog. Reading the Current version of
            // a deleted row throws, so if any row is deleted the list falls back to empty.
            try
            {
                _dontOverwrite = new ArrayList(this.dsFiles.File.Rows.Cast<DataRow>().Select(row => row["FileName", DataRowVersion.Current].ToString()).ToList());
            }
            catch (Exception)
            {
                _dontOverwrite = new ArrayList();
            }
            using (dlgScan dlgScan = new dlgScan("AttachFiles", _dontOverwrite))
            {
                // A row is added only when the dialog returns OK and the file it reports actually
                // exists.
                if (dlgScan.ShowDialog() == DialogResult.OK && File.Exists(dlgScan._filename))
                {
                    string file = dlgScan._filename;

                    dsFiles.FileRow fnewrow = dsFiles.File.NewFileRow();
                    if (TxObjects.TxCompanySettings.SaveAttachInDB && TxCompanySettings.AttachSize > 0)
                    {
                        FileInfo info = new FileInfo(file);
                        decimal lengthKB = Convert.ToDecimal(info.Length);
                        decimal lengthMB = (lengthKB / 1024 / 1024);
                        if (lengthMB > TxCompanySettings.AttachSize)
                        {
                            TxMessageDialog.Show("File size is approximately " + lengthMB.ToString("F2") + " MB and the maximum file size is " + TxCompanySettings.AttachSize + " MB", "File Size Exceeded");
                            // An oversized scan is deleted from disk and nothing is added, whereas
                            // an oversized browsed file is left in place and only skipped.
                            File.Delete(file);
                            return;
                        }
                    }

                    fnewrow.FileName = Path.GetFileName(file);
                    fnewrow.FullPath = file;
                    // The note entered in the scan dialog is kept, while browsed and dropped files
                    // start with an empty note.
                    fnewrow.Note = dlgScan._note;
                    dsFiles.File.AddFileRow(fnewrow);
                }
            }
        }

        /// <summary>
        /// End Editing on all binding sources.
        /// </summary>
        private void EndEditOnAllBindingSources()
        {
            // The BindingSource was created with the components container in InitializeComponent,
            // which is how it is found here; afterwards the grid's cell edit and current-row edit
            // are committed too.
            var bindingSources = components.Components.Cast<Component>()
                .Where(c => c is BindingSource);

            foreach (BindingSource bindingSource in bindingSources)
            {
                bindingSource.EndEdit();
            }

            dgvAttachments.EndEdit();
            dgvAttachments.BindingContext[dgvAttachments.DataSource].EndCurrentEdit();
        }

        /// <summary>
        /// Removing a bound grid row deletes its DataRow; rows that were not newly added stay in
        /// the table marked Deleted, which is why other methods skip deleted rows. This button is
        /// the only removal path, since the grid disallows user row deletion.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvAttachments.SelectedRows)
            {
                dgvAttachments.Rows.Remove(row);
            }
        }

        private void ucAttachFiles_Load(object sender, EventArgs e)
        {
            if (!this.AllowNote)
            {
                this.scAttachment.Panel2.Enabled = false;
                this.scAttachment.Panel2Collapsed = true;
            }
            // Both connections use the current user's credentials: the company database later
            // serves attachment bytes and contract lookups, while the data database supplies the
            // attachment types below.
            _dbCompany = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, true);
            Database _dbData = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);

            // Returns each attachment type linked to the user's profile through PROFATTACH, or
            // every type when that profile has PROFILE_SYS = 1, because the join condition then
            // matches without a link; DISTINCT removes repeats from multiple links and active
            // types sort first.
            string strSQL = @"SELECT 
	                DISTINCT ATTACHMENTTYPES_ID,
	                ATTACHMENTTYPES_TYPE,
                    ATTACHMENTTYPES_ACTIVE
                FROM 
	                ATTACHMENTTYPES
                left join PROFATTACH on ATTACHMENTTYPES_ID = PROFATTACH_ATTACHTYPE
				left join PROFILE on PROFATTACH_PROFID = PROFILE_ID OR PROFILE_SYS = 1
                where PROFILE_ID = " + Convert.ToInt32(User.UserProfileID) + @" 
                order by
                    ATTACHMENTTYPES_ACTIVE DESC";

            // The first table of the result becomes the combo's list; Inactive and the cell
            // colouring look types up in this view's table.
            DataView attachmentTypes = new DataView(_dbData.GetDataSet(strSQL).Tables[0]);

            // The member names match the columns selected by the query above.
            colAttachmentType.DisplayMember = "ATTACHMENTTYPES_TYPE";
            colAttachmentType.ValueMember = "ATTACHMENTTYPES_ID";
            colAttachmentType.InactiveField = "ATTACHMENTTYPES_ACTIVE";
            colAttachmentType.DataSource = attachmentTypes;
        }

        /// <summary>
        /// Code to open the selected attachment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvAttachments_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the hidden ID column and the File Name column open a file; double-clicks on
            // later columns such as the type combo, and on the header row at index -1, are
            // ignored.
            if (e.ColumnIndex > 1 || e.RowIndex < 0)
            {
                return;
            }

            string file;
            string aid = this.dgvAttachments["iDDataGridViewTextBoxColumn", e.RowIndex].Value.ToString();
            // A row whose ID is blank is opened from its FullPath even when its Table is
            // CONTATTACH.
            string table = this.dgvAttachments["colTable", e.RowIndex].Value.ToString();

            if (table.Equals("CONTATTACH", StringComparison.OrdinalIgnoreCase) && !String.IsNullOrWhiteSpace(aid))
            {
                string fileName = this.dgvAttachments["fileNameDataGridViewTextBoxColumn", e.RowIndex].Value.ToString();
                // Each stored attachment gets its own temp subfolder named after its id, so ID 12
                // with report.pdf gives CONTATTACH_12\report.pdf under the temp folder and
                // same-named files on different attachments do not collide.
                file = Path.Combine(Path.GetTempPath(), "CONTATTACH_" + int.Parse(aid), fileName);

                // The bytes are fetched before the temp-file check below, so the database is
                // queried even when an existing temp copy is then opened.
                object bytes = _dbCompany.ExecuteScalar("SELECT CONTATTACH_FILE FROM CONTATTACH WHERE CONTATTACH_ID=" + int.Parse(aid));

                if (bytes != null && !bytes.Equals(DBNull.Value))
                {
                    // An existing temp file for the same attachment is opened as is and not rewritten
                    // from the database.
                    if (!File.Exists(file))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.WriteAllBytes(file, (byte[])bytes);
                    }
                }
                else
                {
                    // After this message the path is still tried below, so a temp copy left by an
                    // earlier open would still be opened.
                    TxMessageDialog.Show("There is no file to open.", "Attachment");
                }
            }
            else
            {
                file = this.dgvAttachments["fullPathDataGridViewTextBoxColumn", e.RowIndex].Value.ToString();
            }

            // A missing file is passed over silently; only a failure while starting the associated
            // program is reported.
            try
            {
                if (File.Exists(file))
                {
                    //Tell system to open the file using the proper application
                    var startinfo = new ProcessStartInfo(file) { ErrorDialog = true };
                    Process.Start(startinfo);
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message, this.Text);
            }
        }

        /// <summary>
        /// This passes the selected rows to the email screen
        /// </summary>
        /// <param name="selectedRows">Selected Rows on  the dataset table</param>
        private void EmailSelectedRows(DataGridViewSelectedRowCollection selectedRows)
        {
            // Stays false unless the send call returns true; a send exception leaves it false, so
            // the user sees both the exception text and the failure message.
            bool result = false;

            //Check to make sure we have any rows
            if (selectedRows == null)
            {
                // This exception and the ones below reach btnEmail_Click, which shows their
                // message.
                throw new ArgumentNullException("selectedRows", "No files were selected.");
            }

            // Email access is checked for the current user before any file is prepared.
            if (!new TxUser(User.strUserId).EmailSystemWide)
            {
                throw new AccessViolationException("User does not have access to email!");
            }

            List<string> files = new List<string>();

            foreach (DataGridViewRow row in selectedRows)
            {
                string file;
                string aid = row.Cells["iDDataGridViewTextBoxColumn"].Value.ToString();
                string table = row.Cells["colTable"].Value.ToString();

                if (table.Equals("CONTATTACH", StringComparison.OrdinalIgnoreCase) && !String.IsNullOrWhiteSpace(aid))
                {
                    string fileName = row.Cells["fileNameDataGridViewTextBoxColumn"].Value.ToString();
                    // Same temp layout as opening, but here the bytes are always written,
                    // replacing any earlier temp copy.
                    file = Path.Combine(Path.GetTempPath(), "CONTATTACH_" + int.Parse(aid), fileName);

                    object bytes = _dbCompany.ExecuteScalar("SELECT CONTATTACH_FILE FROM CONTATTACH WHERE CONTATTACH_ID=" + int.Parse(aid));

                    if (bytes != null && !bytes.Equals(DBNull.Value))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        File.WriteAllBytes(file, (byte[])bytes);
                    }
                    else
                    {
                        // A row without stored bytes still has its temp path checked below, so an
                        // earlier copy may be sent.
                        TxMessageDialog.Show("There is no file to open.", "Attachment");
                    }
                }
                else
                {
                    file = row.Cells["fullPathDataGridViewTextBoxColumn"].Value.ToString();
                }

                //Check to make sure the file exists
                if (File.Exists(file))
                {
                    // Rows whose file does not exist are dropped without notice; only an empty
                    // result stops the send.
                    files.Add(file);
                }
            }

            //Check to see we have any files to send
            if (files.Count < 1)
            {
                throw new FileNotFoundException("No attachments detected.", this.Text);
            }


            // The file paths go to the dialog joined with semicolons, with an empty string as the
            // first argument.
            using (dlgSendEmail dse = new dlgSendEmail("", string.Join(";", files.ToArray())))
            {
                dse.FormBorderStyle = FormBorderStyle.FixedDialog;

                // Sending happens only when the dialog returns Yes; its To, CC, Subject and
                // Message supply the message and the current user's address is the sender.
                if (dse.ShowDialog() == DialogResult.Yes)
                {
                    //Send the message to queue
                    using (MelveZo.StatusDialog.LaunchStatus dlgStatus = new MelveZo.StatusDialog.LaunchStatus("E-mailing Attachments..."))
                    {
                        // The status dialog stays open only for the duration of the send call.
                        try
                        {
                            result = TxSendSMTP.SendNetMessage(dse.To,
                                new TxUser(User.strUserId).Email,
                                dse.CC, dse.Subject, dse.Message,
                                files,
                                DocumentType.NONE);
                        }
                        catch (Exception ex)
                        {
                            TxMessageDialog.Show(ex.Message, this.Text);
                        }
                    }

                    if (result)
                    {
                        // If all of the selected rows are contract attachments, add a note on the contract
                        if (selectedRows.Cast<DataGridViewRow>().All(row => row.Cells["colTable"].Value.ToString().Equals("CONTATTACH",StringComparison.OrdinalIgnoreCase)))
                        {
                            // Blank IDs are skipped and each remaining cell value is unboxed
                            // directly as int.
                            int[] ids = selectedRows.Cast<DataGridViewRow>()
                                .Where(row => !string.IsNullOrWhiteSpace(row.Cells["iDDataGridViewTextBoxColumn"].Value.ToString()))
                                .Select(row => (int)row.Cells["iDDataGridViewTextBoxColumn"].Value).ToArray();

                            if (ids.Length > 0)
                            {
                                // Looking up the selected ids gives each attachment's contract
                                // link and name.
                                string sql = $@"SELECT
	                                                contattach_id,
	                                                CONTATTACH_link,
	                                                CONTATTACH_NAME
                                                FROM
	                                                CONTATTACH
                                                WHERE
	                                                contattach_id IN ({String.Join(",", ids)})";

                                DataView attachments = this._dbCompany.GetDataView(sql, "CONTATTACH");

                                // One note is saved per contract: ids 5 and 7 linked to contract
                                // 40 and id 9 linked to contract 41 give two notes, the first
                                // naming both attachments separated by a comma.
                                foreach ( var group in attachments.Cast<DataRowView>().GroupBy(row => row["CONTATTACH_LINK"]).Select(group=>group))
                                {
                                    int contractId = (int)group.ToList().First()["CONTATTACH_link"];

                                    string attachmentsString =
                                        String.Join(",", group.Select(row => row["CONTATTACH_NAME"].ToString()));

                                    string note =
                                        $@"The following attachments were emailed to {dse.To}: {attachmentsString}";

                                    // The note text carries the recipients from the dialog's To
                                    // field and is saved under the current user id.
                                    TxObjects.Contract.TxContractNote contractNote = new TxObjects.Contract.TxContractNote(contractId, note, User.strUserId, true);

                                    contractNote.Save();
                                }
                            }
                        }
                    }
                    else
                    {
                        TxMessageDialog.Show("Unable to send message.", this.Text);
                    }
                }
            }
        }

        /// <summary>
        /// This adds selected rows to the email dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Any exception from emailing, including the access and no-file checks, ends here as a
            // message box.
            try
            {
                if (dgvAttachments.SelectedRows.Count > 0)
                {
                    EmailSelectedRows(dgvAttachments.SelectedRows);
                }
                else
                {
                    TxMessageDialog.Show("You must select at least one attachment row.");
                }
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message, this.Text);
            }
        }

        private void scAttachment_Panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// This handles dropping of files, or dragging files in to the window. When files are dropped,
        /// this does what it needs to handles that drag and drop event. Handles the drag dropping
        /// from outside programs by saving them to a temp location so we can use it later in everything.
        /// Handles dragging completely files in from Outlook by saving the email to the temp location.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucAttachFiles_DragEnter(object sender, DragEventArgs e)
        {
            // The copy effect is offered for a dropped file list (FileNameW), or for a descriptor
            // and contents pair (FileGroupDescriptor with FileContents); any other data leaves the
            // effect at none, so the drop is refused.
            List<string> formats = e.Data.GetFormats().ToList();

            if ((formats.Contains("FileNameW") && e.Data.GetDataPresent("FileNameW"))
                || (formats.Contains("FileGroupDescriptor") && e.Data.GetDataPresent("FileGroupDescriptor")
                && formats.Contains("FileContents") && e.Data.GetDataPresent("FileContents")))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void ucAttachFiles_DragDrop(object sender, DragEventArgs e)
        {
            //Detect files being dropped from windows or outlook
            if (e.Effect == DragDropEffects.Copy)
            {
                //Stop the copy effect
                e.Effect = DragDropEffects.None;

                //50-50 chance to have been dragging either one file or email item.
                string fileName = "";

                // Only the first name in a FileNameW list is used, so dropping several files adds
                // a single row.
                if (e.Data.GetFormats().ToList().Contains("FileNameW"))
                {
                    //Detect a single file
                    fileName = ((string[])e.Data.GetData("FileNameW"))[0];

                }
                else if (e.Data.GetFormats().ToList().Contains("FileGroupDescriptor"))
                {
                    //Detect an email item.
                    try
                    {
                        //Check to ensure that we are able to determine the location we wish to save the files to.
                        if (!TxCompanySettings.SaveAttachInDB && TxCompanySettings.DefaultAttachmentsFolder == "")
                        {
                            // With file-system storage and no default folder there is nowhere to
                            // write the dropped contents, so the drop is abandoned.
                            TxMessageDialog.Show("Attachments are set to be saved to the file system but no default attachemnt folder set.", "Cannot Save Attachment");
                            return;
                        }

                        //Capture the filename.
                        MemoryStream info = ((MemoryStream)e.Data.GetData("FileGroupDescriptor"));
                        // The first 512 bytes of the descriptor are read and the name is taken
                        // from offset 76 up to the first zero byte, each byte becoming one
                        // character; without a zero byte the name runs to the end of the buffer.
                        byte[] temp = new byte[512];
                        info.Read(temp, 0, 512);
                        info.Close();

                        fileName = "";
                        for (int i = 76; i < temp.Length; i++)
                        {
                            if (temp[i] == 0)
                            {
                                break;
                            }
                            else
                            {
                                fileName += Convert.ToChar(temp[i]);
                            }
                        }

                        //Capture the file bytes.
                        MemoryStream stream = null;
                        // The contents stream is copied whole into buf after rewinding to its
                        // start.
                        stream = (MemoryStream)e.Data.GetData("FileContents", true);
                        byte[] buf = new byte[stream.Length];

                        //Reset the position to start. After reading, it will be at the end.
                        stream.Position = 0;
                        stream.Read(buf, 0, (int)stream.Length);

                        //Store the file in temp if using data to attachment. Store in its expected location otherwise.
                        string tempFilePath = "";

                        // Database storage writes the dropped contents into the temp folder;
                        // file-system storage writes them straight into the default attachments
                        // folder, with a trailing backslash added when missing.
                        if (TxCompanySettings.SaveAttachInDB)
                        {
                            tempFilePath = System.IO.Path.GetTempPath();
                        }
                        else
                        {
                            tempFilePath = TxCompanySettings.DefaultAttachmentsFolder + (TxCompanySettings.DefaultAttachmentsFolder.EndsWith("\\") ? "" : "\\");
                        }

                        int dupCount = 1;

                        // Prefix file name with {X} where X is the duplicate index.
                        while (System.IO.File.Exists(tempFilePath + fileName))
                        {
                            // The prefix grows until the name is free: if mail.msg exists it
                            // becomes {1}mail.msg, and if that exists too the leading {1} is
                            // replaced to give {2}mail.msg, and so on.
                            if (fileName.IndexOf("{" + (dupCount - 1) + "}") == 0)
                            {
                                fileName = fileName.Replace("{" + (dupCount - 1) + "}", "{" + dupCount + "}");
                            }
                            else
                            {
                                fileName = "{" + dupCount + "}" + fileName;
                            }


                            dupCount++;
                        }

                        //Save the file to temp.
                        System.IO.FileStream fileStream = new System.IO.FileStream(tempFilePath + fileName, System.IO.FileMode.CreateNew);

                        fileStream.Write(buf, 0, buf.Length);
                        fileStream.Close();
                        // From here fileName holds the full saved path, the same form as in the
                        // FileNameW case.
                        fileName = tempFilePath + fileName;

                    }
                    catch (Exception ex)
                    {
                        TxMessageDialog.Show("Error while copying file: " + ex.Message, "Problem Copying File");
                        return;
                    }
                }

                //Handle going a file has been successfully dragged
                dsFiles.FileRow fnewrow = dsFiles.File.NewFileRow();

                // The size check runs on the final path in both cases; for descriptor drops it
                // runs after the file has already been written.
                if (TxObjects.TxCompanySettings.SaveAttachInDB && TxCompanySettings.AttachSize > 0)
                {
                    FileInfo info = new FileInfo(fileName);
                    decimal lengthKB = Convert.ToDecimal(info.Length);
                    decimal lengthMB = (lengthKB / 1024 / 1024);
                    if (lengthMB > TxCompanySettings.AttachSize)
                    {
                        TxMessageDialog.Show("File size is approximately " + lengthMB.ToString("F2") + " MB and the maximum file size is " + TxCompanySettings.AttachSize + " MB", "File Size Exceeded");
                        return;
                    }
                }

                // The new row records the name and full path with an empty note, as Browse does.
                fnewrow.FileName = Path.GetFileName(fileName);
                fnewrow.FullPath = fileName;
                fnewrow.Note = "";
                dsFiles.File.AddFileRow(fnewrow);
            }
        }

        #endregion

        /// <summary>
        /// Colours a row's cells red when its attachment type is found and inactive and black when
        /// found and active, and leaves the style unchanged when the row is deleted or its type is
        /// not in the list. The grid row index is used directly as an index into the File table's
        /// rows.
        /// </summary>
        private void dgvAttachments_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRow fileRow = dsFiles.File[e.RowIndex];

            if (fileRow.RowState == DataRowState.Deleted)
            {
                return;
            }

            // Same lookup as in Inactive, so rows coloured red here are the ones that make
            // Inactive return true.
            DataRow attachmentTypeRow = colAttachmentType.DataSource.Table.AsEnumerable().FirstOrDefault(r =>
                r.RowState != DataRowState.Deleted && r["ATTACHMENTTYPES_ID"].Equals(fileRow["AttachmentType"]));

            if (attachmentTypeRow == null)
            {
                return;
            }
            object isActive = attachmentTypeRow["ATTACHMENTTYPES_ACTIVE"];

            if (!(bool) isActive)
            {
                e.CellStyle.ForeColor = Color.Red;
                return;
            }
            e.CellStyle.ForeColor = Color.Black;
        }
    }
}
