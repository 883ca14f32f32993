using System;
using System.Data.SqlClient;
using System.Data;

using MelveZo;
using TxObjects;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    /// <summary>
    /// Loads one mail group and its members from the data database. An ID of -1 means no single
    /// group row was found or the object was built empty.
    /// </summary>
    public class TxMailGroup
    {
        private int _id;
        private string _name;
        private string _description;
        private System.Collections.ArrayList _groupMembers;
        private System.Data.DataTable _MAILGROUPS;       // This holds our Mailgroups
        private System.Data.DataTable _MAILGROUPMEMBERS; // This holds our MailgroupMembers.
        private System.Data.SqlClient.SqlDataAdapter _sqlDA_MAILGROUPS;
        private System.Data.SqlClient.SqlDataAdapter _sqlDA_MAILGROUPMEMBERS;
        private System.Data.SqlClient.SqlConnection _sqlConn_MELTEREN_DATA;
        private System.Data.SqlClient.SqlCommand _sqlSelect_MAILGROUPS;
        private System.Data.SqlClient.SqlCommand _sqlSelect_MAILGROUPMEMBERS;
        private MelveZo.Database dbMELTEREN_DATA;

        public int ID { get { return (this._id); } }
        public string Name { get { return (this._name); } }
        public string Description { get { return (this._description); } }
        public System.Collections.ArrayList GroupMembers { get { return (this._groupMembers); } }

        //-------------------------------------------------------------
        //             CONSTRUCTOR METHODS
        //-------------------------------------------------------------
        
        /// <summary>
        /// Default Constructor: just reset all fields. Does not query
        /// database for details once we know id.
        /// </summary>
        public TxMailGroup()
        {
            _id = -1;
            ResetAllMAILGROUPInfo();
        }

        /// <summary>
        /// Alternate Constructor: initialize all fields about this object, using known id.
        /// </summary>
        public TxMailGroup(int mailGroupID)
        {
            // Set before the refresh, because the refresh may reset it to -1 when the group is
            // missing or duplicated.
            _id = mailGroupID;
            ResetAllMAILGROUPInfo();
            RefreshAllMAILGROUPInfo(_id);
        }

        //-------------------------------------------------------------
        //             GENERAL ACCESSOR METHODS
        //-------------------------------------------------------------
        // METHOD: RefreshAllMAILGROUPInfo(TxMailGroup id)
        // PARAMETERS: MailGroup (int)
        // PURPOSE: Queries Database on the MailGroup and all the
        // MailGroupMembers and resets all the properties on TxMailGroup.
        // RETURN: void
        // NOTES: this is a helper function to Constructor method.
        //-------------------------------------------------------------
        private void RefreshAllMAILGROUPInfo(int id)
        {
            // Setup Database Objects
            this._sqlConn_MELTEREN_DATA = new SqlConnection();
            this._sqlDA_MAILGROUPMEMBERS = new SqlDataAdapter();
            this._sqlDA_MAILGROUPS = new SqlDataAdapter();
            this._sqlSelect_MAILGROUPMEMBERS = new SqlCommand();
            this._sqlSelect_MAILGROUPS = new SqlCommand();
            this._MAILGROUPMEMBERS = new DataTable();
            this._MAILGROUPS = new DataTable();

            // A new Database object and connection string are built on every refresh from the
            // logged-in user's server, credentials and data database name.
            dbMELTEREN_DATA = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_DATA, true);
            this._sqlConn_MELTEREN_DATA.ConnectionString = dbMELTEREN_DATA.GetConnection().ConnectionString;

            this._sqlSelect_MAILGROUPMEMBERS.Connection = this._sqlConn_MELTEREN_DATA;
            this._sqlSelect_MAILGROUPS.Connection = this._sqlConn_MELTEREN_DATA;
            this._sqlDA_MAILGROUPMEMBERS.SelectCommand = this._sqlSelect_MAILGROUPMEMBERS;
            this._sqlDA_MAILGROUPS.SelectCommand = this._sqlSelect_MAILGROUPS;
            this._sqlSelect_MAILGROUPMEMBERS.CommandText = "SELECT * FROM MAILGROUPMEMBERS ";
            // The integer ID is wrapped in quotes, so SQL Server converts the string back to the
            // column's type when comparing.
            this._sqlSelect_MAILGROUPMEMBERS.CommandText += "WHERE MAILGROUPMEMBERS_GROUPID = '" + id + "' ";
            this._sqlSelect_MAILGROUPS.CommandText = "SELECT * FROM MAILGROUPS ";
            this._sqlSelect_MAILGROUPS.CommandText += "WHERE MAILGROUPS_ID = '" + id + "' ";
            // A failed fill only shows a dialog. Execution continues with whatever rows were
            // loaded, so a fill error usually falls into the no-match branch below.
            try
            {
                // Members are filled before the group row. If the group turns out to be missing,
                // members are not copied, and GroupMembers keeps the empty list from the reset.
                this._sqlDA_MAILGROUPMEMBERS.Fill(_MAILGROUPMEMBERS);
                this._sqlDA_MAILGROUPS.Fill(_MAILGROUPS);
            }
            catch (Exception ex)
            {
                TxMessageDialog.Show(ex.Message, "Fill Tables");
            }
            // With no row, Name and Description stay empty from the reset and the object reports
            // ID -1 instead of throwing.
            if (_MAILGROUPS.Rows.Count == 0)
            {   // No matches of MailGroup.
                _id = -1;
                return;
            }
            // Duplicate IDs are treated like a missing group, except that the user also sees a
            // dialog.
            if (_MAILGROUPS.Rows.Count > 1)
            {   // Could not retrieve MailGroup Info because more than one
                // record is returned with the given ID.  Problem with Database.
                TxMessageDialog.Show("Error:  Returned more than one MailGroup.  Something is wrong in the database.", "Database Error");
                _id = -1;
                return;
            }
            //-------------------------------------------------
            // By Now our tables are populated.  Now we can assign
            // values to our properties.
            //-------------------------------------------------
            _name = _MAILGROUPS.Rows[0]["MAILGROUPS_NAME"].ToString();
            // A NULL description leaves the empty string set by the reset.
            if (_MAILGROUPS.Rows[0]["MAILGROUPS_DESC"] != DBNull.Value)
                _description = _MAILGROUPS.Rows[0]["MAILGROUPS_DESC"].ToString();
            // The member list is rebuilt rather than appended to, so members loaded earlier are
            // never repeated.
            _groupMembers = new System.Collections.ArrayList();
            foreach (DataRow dr in _MAILGROUPMEMBERS.Rows)
            {
                // The cast assumes MAILGROUPMEMBERS_USER is never NULL. A NULL value throws
                // InvalidCastException out of the constructor. Each TxUser is built from the user
                // code alone.
                _groupMembers.Add(new TxUser((string)dr["MAILGROUPMEMBERS_USER"]));
            }
        } // END -- RefreshAllMAILGROUPInfo(int id)

        //-------------------------------------------------------------
        // METHOD: ResetAllMAILGROUPInfo()
        // PARAMETERS: none
        // PURPOSE: Reset always followed by Refresh.
        // RETURN: void
        // NOTES: this is a helper function to Constructor method.
        //-------------------------------------------------------------
        private void ResetAllMAILGROUPInfo()
        {
            // Gives every field a non-null value, so callers can read the properties even when the
            // refresh returns early.
            _name = "";
            _description = "";
            _groupMembers = new System.Collections.ArrayList();
        } // END -- ResetAllMAILGROUPInfo()
        
        //-------------------------------------------------------------
        //             ACTION METHODS
        //-------------------------------------------------------------

        /// <summary>
        /// SendMailMessage SendMailMessage: a simple wrapper that basically just says: 
        // ok mr. mailMessage, may the group of recipients in me
        // please get a hold of your mail body and subject. Thank you.
        // calling new TxMailMessage().SendToGroup(this) does that in one
        // line elegantly.
        /// </summary>
        public void SendMailMessage(TxMailMessage mailMessage)
        {
            // The message decides how to deliver, either as e-mail or as database mailbox rows,
            // based on its own SendEmail flag.
            mailMessage.SendToGroup(this);
        }

    } // END -- class MailGroup
} // END -- namespace TxObjects
