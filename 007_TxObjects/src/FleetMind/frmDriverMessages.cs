/*
 * Loads the unread driver messages (FL04 rows with FL04_READ = 0) from the company database into a
 * read-only grid, both when the form is built and after each Mark Read. Mark Read runs one UPDATE
 * for each selected row, keyed by the hidden FL04_ID column, and then reloads, so the marked rows
 * drop out of the list. Closing the form clears TxFleetMind.driverMessageOpen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MelveZo;

namespace TxObjects.FleetMind
{
    /// <summary>
    /// Lists the unread driver messages (FL04); "Mark Read" marks the selected ones read. Closing
    /// the form lets a click on the status bar panel open it again.
    /// </summary>
    public class frmDriverMessages : Form
    {
        private StatusBar _statusBar;
        private Database _dbComp;
        private DataGridView dgvMessages;
        private Button btnMarkRead;
        private Button btnClose;

        public frmDriverMessages(StatusBar statusBar)
        {
            _statusBar = statusBar;
            _dbComp = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);

            this.Text = "Driver Messages";
            this.ClientSize = new Size(640, 400);
            this.StartPosition = FormStartPosition.CenterScreen;

            dgvMessages = new DataGridView();
            // Docked to the top at 350 of the 400-pixel client height, the grid leaves a 50-pixel
            // strip where the buttons sit at y = 362.
            dgvMessages.Dock = DockStyle.Top;
            dgvMessages.Height = 350;
            dgvMessages.ReadOnly = true;
            dgvMessages.AllowUserToAddRows = false;
            // Clicks select whole rows, which is what SelectedRows returns to btnMarkRead_Click.
            dgvMessages.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvMessages.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            btnMarkRead = new Button();
            btnMarkRead.Text = "Mark Read";
            btnMarkRead.Location = new Point(440, 362);
            btnMarkRead.Click += new EventHandler(btnMarkRead_Click);

            btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Location = new Point(540, 362);
            // Close raises FormClosed, so the flag is reset whether the form closes through this
            // button or the window frame.
            btnClose.Click += new EventHandler(delegate (object sender, EventArgs e) { this.Close(); });

            this.Controls.AddRange(new Control[] { dgvMessages, btnMarkRead, btnClose });
            this.FormClosed += new FormClosedEventHandler(frmDriverMessages_FormClosed);

            _LoadMessages();
        }

        private void _LoadMessages()
        {
            // FL04_ID is selected but hidden because the Mark Read handler reads it from each row.
            // Rebinding replaces the rows, so the selection is cleared after each reload.
            dgvMessages.DataSource = _dbComp.GetDataView("SELECT FL04_ID, FL04_DATE AS [Date], FL04_DRIVER AS Driver, FL04_ROUT AS Route, FL04_MSG AS Message FROM FL04 WHERE FL04_READ = 0 ORDER BY FL04_DATE", "FL04");
            // The guard skips hiding the column when the view has no FL04_ID column, instead of
            // throwing.
            if (dgvMessages.Columns.Contains("FL04_ID"))
                dgvMessages.Columns["FL04_ID"].Visible = false;
        }

        private void btnMarkRead_Click(object sender, EventArgs e)
        {
            // With nothing selected the loop is skipped and the reload only refreshes the list.
            foreach (DataGridViewRow row in dgvMessages.SelectedRows)
            {
                // The cell value is converted to int, so only its digits go into the statement
                // text.
                _dbComp.ExcuteSqlNonQuery("UPDATE FL04 SET FL04_READ = 1 WHERE FL04_ID = " + Convert.ToInt32(row.Cells["FL04_ID"].Value).ToString());
            }
            _LoadMessages();
        }

        private void frmDriverMessages_FormClosed(object sender, FormClosedEventArgs e)
        {
            TxFleetMind.driverMessageOpen = false;
        }
    }
}
