/*
 * Holds attachment rows in a DataSet table named "Attachment" and keeps them in step with the
 * atchp table. Rows are loaded by ID and are added or marked deleted in memory.
 * WriteAttachmentsToDB then sends only Added and Deleted rows to the database as INSERT or DELETE
 * statements and reloads the table for the current AttachmentID. Each insert or delete updates
 * AttachmentID and LastAttachmentAction, and these choose what that reload selects. The database
 * connection object is created lazily on first use and then reused.
 */
using System;
using System.Data;
using MelveZo;

namespace TxObjects
{
    #region TxAttachment
	public class TxAttachment
	{
        #region Constructor

        public TxAttachment()
        {
            this.DSTableName = "Attachment";

            // The collection is created per instance on first access and starts empty, and its
            // limit defaults to 1, so this first Add always succeeds.
            this.AttachmentCollection.Add(this);

			// This is set explicitly because the enum's zero value is DBDELETED, which the field
			// would otherwise hold.
			this.LastAttachmentAction = AttachmentAction.NORMAL;
        }

        public TxAttachment(Int32 iAttachmentID)
        {
            this.DSTableName = "Attachment";

            // DSTableName must be set before this call, because the fill names its table from it
            // and DTAttachment reads that table back.
            this.FillDSAttachmentFromDB(iAttachmentID);

            this.AttachmentCollection.Add(this);

            this.LastAttachmentAction = AttachmentAction.NORMAL;
        }
        #endregion Constructor
        #region Variables

        private int _iAttachmentID;
        private DataSet _dsAttachment;
        private string _strDSTableName;
        private Database _dbCompany;

        private AttachmentAction _lastAttachmentAction;

        private TxAttachmentCollection _txAttachmentCollection;
        #endregion Variables
		
        #region Public Properies

        public TxAttachmentCollection AttachmentCollection
		{
			get 
			{
				if(_txAttachmentCollection == null) 
				{
					_txAttachmentCollection = new TxAttachmentCollection();
                }
				return _txAttachmentCollection;
			}
		}

		public AttachmentAction LastAttachmentAction
		{
			get{ return _lastAttachmentAction; }
			set{ _lastAttachmentAction = value; }
		}		

		public Database DBCompany
		{
			get
			{
				// One Database object per attachment, built from the User connection settings on
				// first use.
				if(_dbCompany == null) 
				{
					_dbCompany = new Database(	User.strServer, 
												User.strUserId, 
												User.strPassWord, 
												User.strDataBase_COMP, true);
				}
				return _dbCompany;
			}
		}
		#endregion Public Properies

        #region --- General properties ----

        public DataSet DSAttachment
		{
			get{ return this._dsAttachment; }
			set{ this._dsAttachment = value; }
		}

        public DataTable DTAttachment
        {
            // Throws if DSAttachment is still null, as it is after the parameterless constructor
            // until a fill or the setter supplies it.
            get{ return this.DSAttachment.Tables[this.DSTableName]; }
        }

        public string DSTableName
		{
			get{ return this._strDSTableName; }
			set{ this._strDSTableName = value; }
		}

        public Int32 AttachmentID
        {
            get { return _iAttachmentID; }
            set { _iAttachmentID = value; }
        }

        #endregion

        #region --- (1/5) Fill DataSet ----

        public void FillDSAttachmentFromDB(Int32 iAttachmentID)
        {
            string strSqlSelect = "";
            strSqlSelect += "SELECT '' as fullname, atchp.atchp_id as ID, ";
            strSqlSelect += "atchp_cust as Cust, atchp.atchp_site as Site, atchp.atchp_serv as Serv, ";
            strSqlSelect += "atchp.atchp_name as Name, '' as fullName FROM atchp ";
            strSqlSelect += "WHERE atchp.atchp_id = " + iAttachmentID + " ";

            this.DSAttachment = this.DBCompany.GetDataSet(strSqlSelect, 
                                                          this.DSTableName);
            if(this.DTAttachment.Rows.Count > 0)
            {
                // When no row matches, AttachmentID keeps its previous value.
                this.AttachmentID = iAttachmentID;
            }
        }
        #endregion

        #region --- (2/5) Synchronize DataSet with DB (if any Attachment fields exist) ----

        public Int32 DeleteAllAttachments()
        {
            Int32 iNumOfAttachments = 0;

            // The loop runs backwards because deleting a row that is still in the Added state
            // removes it from the collection, which would shift the indices of a forward loop.
            for(int i=this.DTAttachment.Rows.Count-1; i>=0; i--)
            {
                this.DTAttachment.Rows[i].Delete();
                iNumOfAttachments++;
            }
            // The count covers rows marked in memory only; nothing reaches the database until
            // WriteAttachmentsToDB.
            return iNumOfAttachments;
        }

        public Int32 WriteAttachmentsToDB()
        {
            Int32 iNumOfAttachment = 0;
            if(this.DSAttachment != null)
            {
                DataRowCollection rows = DSAttachment.Tables[DSTableName].Rows;

                // A forward loop works here because DeleteRow calls RejectChanges, which leaves
                // the row in the table instead of removing it.
                for (int i = 0; i < rows.Count; i++)
				{
					DataRow dr = rows[i];
					if(dr.RowState == DataRowState.Added)
					{
                        Int32 iAffectedRows = this.AddRow(dr);
                        if (iAffectedRows > 0)
                        {
                            iNumOfAttachment++;
                        }
					}
					else if(dr.RowState == DataRowState.Deleted)
					{
                        Int32 iAffectedRows = this.DeleteRow(dr);
                        if (iAffectedRows > 0)
                        {
                            iNumOfAttachment++;
                        }
					}
				}
                // The reload replaces the whole DataSet. After an insert it selects the new
                // identity; after a delete AttachmentID is 0, so it selects ID 0.
                this.FillDSAttachmentFromDB(this.AttachmentID);
            }

            return iNumOfAttachment;
        }
        #endregion

        #region --- (5/5) Database pipelines ----

        /// <summary>
        /// This function is special which is used in the 'Add' use case to filter the existing deleted rows.
        /// </summary>
        /// <param name="oAttachmentID"></param>
        /// <returns></returns>
        public bool HasToBeDeletedFromDBFlag(object oAttachmentID)
        {
            if (this.DSAttachment != null)
            {
                DataRowCollection rows = this.DTAttachment.Rows;
                for (int i = 0; i < rows.Count; i++)
                {
                    DataRow dr = rows[i];
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A Deleted row's fields cannot be read, so the deletion is undone just
                        // long enough to read ID and is then reapplied on both paths. The method
                        // stops at the first trimmed-string match.
                        dr.RejectChanges();
                        if (dr["ID"].ToString().Trim() == oAttachmentID.ToString().Trim())
                        {
                            dr.Delete();
                            return true;
                        }
                        else
                        {
                            dr.Delete();
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region --- (6/5) Database execution ----

        private int AddRow(DataRow dr)
        {
            string strSQLInsert = "";

            strSQLInsert += "INSERT INTO ATCHp (" +
                            "ATCHp_CUST, " +
                            "ATCHp_SITE, " +
                            "ATCHp_SERV, " +
                            "ATCHp_NAME) ";
            strSQLInsert += "VALUES (" +
                            (System.Convert.ToInt32(dr["Cust"]) == 0 ? "NULL" : dr["Cust"].ToString()) + ", " +
                            (System.Convert.ToInt32(dr["Site"]) == 0 ? "NULL" : dr["Site"].ToString()) + ", " +
                            (System.Convert.ToInt32(dr["Serv"]) == 0 ? "NULL" : dr["Serv"].ToString()) + ", " +
                            "'" + CommonUtility.CheckSingleQuotation(dr["Name"].ToString()) + "')";

            int iAffectedRows = this.DBCompany.ExcuteSqlNonQuery(strSQLInsert);
            if (iAffectedRows > 0)
            {
                // The new identity is written both to the row and to AttachmentID, and the reload
                // in WriteAttachmentsToDB then uses it.
                int iCurrentID = this.DBCompany.GetCurrentIDENTCount("ATCHp");
                this.AttachmentID = iCurrentID;
                dr["ID"] = iCurrentID;
                this.LastAttachmentAction = AttachmentAction.DBINSERTED;
            }
            return iAffectedRows;
        }

        private int DeleteRow(DataRow dr)
        {
            // Undoing the deletion makes ID readable and returns the row to the Unchanged state,
            // so WriteAttachmentsToDB will not process it again.
            dr.RejectChanges();

            string strSQLDelete = "";

            strSQLDelete += "DELETE FROM ATCHP " +
                            "WHERE " + 
                            "ATCHP.ATCHP_ID = " + 
                            dr["ID"].ToString();

            int iAffectedRows = this.DBCompany.ExcuteSqlNonQuery(strSQLDelete);
            if(iAffectedRows>0)
            {
                this.AttachmentID = 0;
                this.LastAttachmentAction = AttachmentAction.DBDELETED;
            }
            return iAffectedRows;
        }

        #endregion

        #region BreakPoints Enumerators

        /// <summary>
        /// DBDELETED has the value 0, so it is the default for a field of this type.
        /// </summary>
        public enum AttachmentAction
		{
			DBINSERTED = 1,
			DBDELETED = 0,
			NORMAL = 2
		}
        #endregion
    }
    #endregion TxAttachment
}
