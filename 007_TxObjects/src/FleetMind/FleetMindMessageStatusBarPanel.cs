using System;
using System.Windows.Forms;
using MelveZo;

namespace TxObjects
{
    /// <summary>
    /// Status bar panel that shows how many driver messages (FL04) are still unread.
    /// </summary>
    public class FleetMindMessageStatusBarPanel : StatusBarPanel
    {
        public int messageCount;
        public bool wired;

        public System.Drawing.Icon icon
        {
            get { return this.Icon; }
            set { this.Icon = value; }
        }

        public FleetMindMessageStatusBarPanel()
        {
            this.AutoSize = StatusBarPanelAutoSize.Contents;
            CheckForMessages();
        }

        /// <summary>
        /// Re-reads the unread count; false when there is nothing left to read.
        /// </summary>
        public bool CheckForMessages()
        {
            Database db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP, User.bUseSSPISecurity);
            messageCount = db.GetRecordCount("FL04 WHERE FL04_READ = 0");
            this.Text = messageCount.ToString() + " driver message" + (messageCount == 1 ? "" : "s");
            this.ToolTipText = "Click to read the driver messages";
            return messageCount > 0;
        }
    }
}
