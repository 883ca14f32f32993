/*
 * Finds the non-expired announcements that reach a given customer and site through one of their
 * linked customer subsets. Subset membership results are cached, so each subset is tested at most
 * once per call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MelveZo;

namespace TxObjects
{
    public class TxSubsets
    {
        public static List<int> AnnouncementIDList(int customer, int site,bool includeInactiveSubsets=false)
        {
            List<int> ids = new List<int>();
            if (customer < 1) throw new ArgumentException("Customer number must be greater than 0", "customer");

            var db = new Database(User.strServer, User.strUserId, User.strPassWord, User.strDataBase_COMP);

            // An expiry date of null or not yet passed keeps the announcement. When inactive
            // subsets are excluded, the CSUB01_ACTIVE test also drops links that have no CSUB01
            // row.
            string sql = @"select ann01_id, ann02_subsetlink from ann01 
                join ann02 on ann02_link = ann01_id
                left join CSUB01 on CSUB01_ID = ANN02_SUBSETLINK
                where (ann01_expdte is null or ann01_expdte >= GETDATE())"
                +(includeInactiveSubsets?"":" and CSUB01_ACTIVE = 1")
                ;

            DataView dataView = db.GetDataView(sql, "subset");

            // Groups the rows by announcement, so announcement 5 linked to subsets 2 and 3 becomes
            // { 5, [2, 3] }.
            var subsetList = dataView
                .Cast<DataRowView>()
                .GroupBy(row => int.Parse(row["ann01_id"].ToString()))
                .Select(row => new
                {
                    AnnouncementID = row.Key,
                    Subsets = row.Select(rows => int.Parse(rows["ann02_subsetlink"].ToString())).ToList()
                });

            // Holds each subset's tested result, true if the customer belongs to it.
            Dictionary<int, bool> checkedSubsets = new Dictionary<int, bool>();

            foreach (var announcement in subsetList)
            {
                var checkedSubset = announcement.Subsets.Where(checkedSubsets.ContainsKey);

                // A subset already known to match adds the announcement without further tests.
                if (checkedSubset.Any(subset => checkedSubsets[subset]))
                {
                    ids.Add(announcement.AnnouncementID);
                    continue;
                }

                // Tests only untested subsets and stops at the first match, so later subsets stay
                // uncached and each announcement is added at most once.
                foreach (var subset in announcement.Subsets.Where(subset => !checkedSubsets.ContainsKey(subset)))
                {
                    if (BelongsToSubset(subset, customer, site))
                    {
                        checkedSubsets.Add(subset, true);
                        ids.Add(announcement.AnnouncementID);
                        break;
                    }

                    checkedSubsets.Add(subset, false);
                }
            }

            return ids;
        }

        /// <summary>
        /// True when the subset's customer list for this customer and site has at least one row.
        /// </summary>
        public static bool BelongsToSubset(int CSubID, int CustomerNumber, int SiteNumber)
        {
            var subset = new TxCustomerSubset(CSubID);
            return subset.GetCustomersList(CustomerNumber, SiteNumber, true, "TMP").Tables[0].Rows.Count > 0;
        }
    }
}
