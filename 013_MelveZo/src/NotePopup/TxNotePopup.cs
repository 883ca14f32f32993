/*
 * Decides whether to raise a customer note popup for a menu. User.NotePopup keeps the last
 * "cust-site" pair per menu so the same pair is not shown twice in a row, and database counts of
 * flagged, non-empty notes decide whether frmNotePopupBase is constructed. Show calls PopupEnabled
 * first, so the pair is recorded even when no notes exist. HasPopup runs only the counts and keeps
 * no record, while RepeatingCustomer reflects the latest PopupEnabled call.
 */
using System;
using MelveZo;

namespace MelveZo.NotePopup
{
    public class TxNotePopup
    {
        /// <summary>
        /// Shared by every caller; it is true when the last PopupEnabled call moved to a different
        /// pair for the customer already recorded on that menu.
        /// </summary>
        static bool repeatingCustomer;
        public static bool RepeatingCustomer
        {
            get { return repeatingCustomer; }
        }

        /// <summary>
        /// Returns false only when the menu's stored pair equals this one. Example: with "12-3"
        /// stored, a call with (12, 4, m) sets repeatingCustomer true, stores "12-4" and returns
        /// true, and a second (12, 4, m) call returns false.
        /// </summary>
        static bool PopupEnabled(int cust, int site, string menuID)
        {
            if (MelveZo.User.NotePopup.ContainsKey(menuID))
            {

                if (MelveZo.User.NotePopup[menuID] != cust + "-" + site)
                {
                    string[] arr = MelveZo.User.NotePopup[menuID].Split('-');
                    if (cust == int.Parse(arr[0]))
                    {
                        repeatingCustomer = true;
                    }
                    else repeatingCustomer = false;


                    MelveZo.User.NotePopup.Remove(menuID);
                    MelveZo.User.NotePopup.Add(menuID, cust + "-" + site);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                MelveZo.User.NotePopup.Add(menuID, cust + "-" + site);
                repeatingCustomer = false;
                return true;
            }
        }


        public static void Show(int cust, int site, string menuID)
        {
            if (!PopupEnabled(cust, site, menuID))
                return;

            Database database = new Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            bool popup = false;
            // Site 0 counts only customer-level CN03 notes; any other site adds its CN04 notes to
            // the CN03 count, so notes at either level raise the popup.
            if (site == 0)
                popup = Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN03 where CN03_CUST=" + cust + " and  CN03_Popup=1 and DATALENGTH(CN03_DATA)>0 ").ToString()) > 0;
            else
            {
                popup = Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN04 where CN04_CUST=" + cust + " and CN04_SITE=" + site + " and  CN04_Popup=1 and DATALENGTH(CN04_DATA)>0 ").ToString()) + Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN03 where CN03_CUST=" + cust + " and  CN03_Popup=1 and DATALENGTH(CN03_DATA)>0 ").ToString()) > 0;

            }
            if (popup)
            {
                new frmNotePopupBase(cust, site );
            }

           

        }

        public static bool HasPopup(int cust, int site=0)
        {
            Database database = new Database(MelveZo.User.strServer, MelveZo.User.strUserId, MelveZo.User.strPassWord, MelveZo.User.strDataBase_COMP, true);
            bool popup = false;
            if (site == 0)
                popup = Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN03 where CN03_CUST=" + cust + " and  CN03_Popup=1 and DATALENGTH(CN03_DATA)>0 ").ToString()) > 0;
            else
            {
                popup = Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN04 where CN04_CUST=" + cust + " and CN04_SITE=" + site + " and  CN04_Popup=1 and DATALENGTH(CN04_DATA)>0 ").ToString()) + Convert.ToInt32(database.ExcuteScalar("Select count(*) from CN03 where CN03_CUST=" + cust + " and  CN03_Popup=1 and DATALENGTH(CN03_DATA)>0 ").ToString()) > 0;
            }
            return popup;
        }

    }
}
