/*
 * Holds TxFacility objects in a lazily created ArrayList, which the Windows Forms BaseCollection
 * base reaches through List, and fills them from the database. GetAllFacilities opens a
 * MelveZo.Database with the connection settings in MelveZo.User. It selects active LM01 rows,
 * filters them by owner type unless All is requested, and adds one TxFacility per row through Add.
 */
using System;
using System.Data;
using System.Collections;

namespace TxObjects
{
	public class TxFacilityCollection : System.Windows.Forms.BaseCollection
	{
		/// <summary>
		/// The list is created on first use by List, Count or Add, so a new collection holds no
		/// list until one of them runs.
		/// </summary>
		private System.Collections.ArrayList _arlFacilities;
		protected override System.Collections.ArrayList List
		{
			get
			{
				if (_arlFacilities == null) _arlFacilities = new System.Collections.ArrayList();
				return _arlFacilities;
			}
		}
		public int Count
		{
			get
			{
				if (_arlFacilities == null) _arlFacilities = new System.Collections.ArrayList();
				return _arlFacilities.Count;
			}
		}

		public virtual void Add(TxObjects.TxFacility newFacility)
		{
			if (_arlFacilities == null) _arlFacilities = new System.Collections.ArrayList();
			_arlFacilities.Add(newFacility);
		}
		public virtual TxObjects.TxFacility this[int Index] { get { return (TxObjects.TxFacility)_arlFacilities[Index]; } }

        public static TxFacilityCollection GetAllFacilities()
        {
            // Passes FacilityType.All, which selects the query with no owner filter.
            return GetAllFacilities(TxFacility.FacilityType.All);
        }

        public static TxFacilityCollection GetAllFacilities(TxObjects.TxFacility.FacilityType facilityType)
        {
            TxFacilityCollection Facilities = new TxFacilityCollection();

            try
            {
                MelveZo.Database myDatabase = new MelveZo.Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP);

                string strQmd = "";

                if (facilityType == TxFacility.FacilityType.All)
                {
                    strQmd = "Select LM01_DSTE from lm01 WHERE LM01_ACTIVE=1";
                }
                else
                {
                    // The member's integer value is matched against LM01_OWN; a member whose value
                    // is 2 produces the condition LM01_OWN=2.
                    strQmd = "Select LM01_DSTE from lm01 WHERE LM01_ACTIVE=1 AND LM01_OWN=" + ((int)facilityType).ToString();
                }

                DataView dataFacilities = myDatabase.GetDataView(strQmd, "LM01");

                foreach (DataRowView dataFacility in dataFacilities)
                {
                    // Each row's LM01_DSTE value, as a string, builds one TxFacility, added in the
                    // order the DataView returns the rows.
                    TxObjects.TxFacility Facility = new TxFacility(dataFacility["LM01_DSTE"].ToString(), true);
                    Facilities.Add(Facility);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only SqlException is caught here: the user sees a dialog, and the method still
                // returns whatever facilities were added before the failure, possibly none.
                MelveZo.MessageDialogs.TxMessageDialog.Show("Error getting all facilities: " + ex.Message, "Error Getting Facilities", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            return Facilities;
        }
    }
}
