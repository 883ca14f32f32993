/*
 * Drives an address drop-down for a WinForms text box. Typed text is matched against candidates
 * from TxAddVLinker.getPartialPossibilities, and keys move focus between the text box and the
 * list. A chosen item is parsed into street, state and zip and verified by
 * TxAddVLinker.correctAddress. Each public method does nothing, or returns null, unless
 * User.AllowAddressVerification and User.AddressVerificationDatabaseLoaded are both true. A
 * successful pick writes a marker into the list box's Tag, and while the Tag holds it,
 * TextBoxChangedHandler returns early.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TxObjects;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    static public class TxAddVHelper
    {
        // Text Box changed event handler
        static public void TextBoxChangedHandler(ref TextBox txtbox, ref ListBox listbox, ref PictureBox pn)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return;
            if (listbox.Tag != null && listbox.Tag.ToString().Equals("DoNotResponseToNewAddressAssignedByListboxControl")) return;

            listbox.Items.Clear();
            pn.Hide();
            if (txtbox.Text.Length > 3)
            {
                listbox.Size = new Size(350, 150);
                listbox.Location = new Point(txtbox.Location.X, txtbox.Location.Y + 20);
                listbox.Visible = true;

                // Text before the first space is taken as the house number, so text with no space
                // is not searched. The house number is left out of the match and put back in front
                // of each listed candidate.
                int n = txtbox.Text.IndexOf(" ");

                if (n < 0) return;//exit as we don't think it is an address if there is no space!

                String hnumber = txtbox.Text.Substring(0, n);//first part

                // The search text is what follows the first space, but the whole text, with commas
                // turned to spaces, is what gets sent for lookup.
                String sAddressSearch = txtbox.Text.Substring(n + 1, txtbox.Text.Length - n - 1);
                sAddressSearch = sAddressSearch.Replace(",", " ");
                String s = txtbox.Text;
                s = s.Replace(",", " ").Replace("  ", " ");

                String ret = TxAddVLinker.getPartialPossibilities(s);

                // Candidates arrive as one '|'-separated string, and blank pieces are skipped.
                String[] vv = ret.Split(new char[] { '|' });

                foreach (String v in vv)
                {
                    // Both sides are normalised (commas to spaces, double spaces collapsed three
                    // times, upper case), and the candidate is kept if it contains the search
                    // text. Typing "12 ab cd" gives house number "12" and search "AB CD". The
                    // candidate "AB CD, X" becomes "AB CD X", matches, and is listed as "12 AB CD,
                    // X".
                    if (v.Trim().Length > 0)
                        if (v.Replace(",", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").ToUpper().IndexOf(sAddressSearch.Replace(",", " ").Replace("  ", " ").Replace("  ", " ").Replace("  ", " ").ToUpper()) >= 0)
                            listbox.Items.Add(hnumber + " " + v);
                }

                if (listbox.Items.Count == 0)
                {
                    listbox.Hide();
                    return;//exit
                }
            }
            else
            {
                listbox.Hide();
            }
        }

        // Text Box Key Down Event Handler
        static public void TextBoxKeyDownHandler(KeyEventArgs e, ref TextBox txtbox, ref ListBox listbox)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return;

            // Down arrow moves focus into a visible, non-empty list with its first item selected,
            // so Return pressed there can pick it.
            if (e.KeyCode == Keys.Down && txtbox.Text.Length > 0)
            {
                if (listbox.Visible && listbox.Items.Count > 0)
                {
                    listbox.Focus();
                    listbox.SelectedIndex = 0;
                }
                else
                {
                    listbox.Hide();
                }
            }
            else if (e.KeyCode == Keys.Return && txtbox.Text.Length > 0)
            {
                if (listbox.Visible)
                {
                    listbox.Hide();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                listbox.Hide();
            }
        }

        /// <summary>
        /// Returns the verified address for the selected item, or null when nothing is selected or
        /// verification rejects it. Once an item is selected, the list is hidden either way.
        /// </summary>
        static public TxStandardAddress ListBoxClick(ref ListBox listbox)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return null;

            if (listbox.Items.Count > 0)
            {
                if (listbox.SelectedItem == null) return null;
                TxStandardAddress add = GetFullAddressForListboxSelectedAddress(listbox.SelectedItem.ToString());

                if (add != null)
                    listbox.Tag = "DoNotResponseToNewAddressAssignedByListboxControl";

                listbox.Hide();
                return add;
            }
            return null;
        }

        static public TxStandardAddress ListBoxKeyDown(KeyEventArgs e, ref ListBox listbox)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return null;

            if (e.KeyCode == Keys.Return && listbox.Items.Count > 0)
            {
                if (listbox.SelectedItem == null) return null;
                TxStandardAddress add = GetFullAddressForListboxSelectedAddress(listbox.SelectedItem.ToString());

                if (add != null)
                    listbox.Tag = "DoNotResponseToNewAddressAssignedByListboxControl";

                listbox.Hide();
                return add;
            }
            else
            {
                return null;
            }
        }

        static public TxStandardAddress GetFullAddressForListboxSelectedAddress(string sAddress)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return null;

            if (sAddress.Length > 0)
            {
                TxStandardAddress add;

                // The item is split from the right: text after the last comma is the zip, text
                // after the comma before that is the state, and the rest is address line one, with
                // city passed empty. For "12 AB CD, ST, 99999" that gives zip "99999", state "ST"
                // and line "12 AB CD". With fewer than two commas, LastIndexOf returns -1 and
                // Remove throws ArgumentOutOfRangeException.
                int ss = sAddress.LastIndexOf(',');

                string zipcode = sAddress.Substring(ss + 1, sAddress.Length - ss - 1);
                zipcode = zipcode.Trim();
                sAddress = sAddress.Remove(ss, sAddress.Length - ss);

                ss = sAddress.LastIndexOf(',');

                string state = sAddress.Substring(ss + 1, sAddress.Length - ss - 1);
                state = state.Trim();
                sAddress = sAddress.Remove(ss, sAddress.Length - ss);

                string add1 = sAddress;

                add = TxAddVLinker.correctAddress(add1, "", "", state, zipcode);
                // A result coded "U", or one with a blank zip, is reported to the user and
                // discarded.
                if (add.Valid.ToUpper() == "U" || add.ZipCode.Trim().Equals(""))
                {
                    TxMessageDialog.Show("No postal/zip code found, street number could be wrong.", "Address Verification");
                    add = null;
                }
                return add;
            }
            return null;
        }

        //correct address.
        static public TxStandardAddress CorrectAddress(string add1, string add2, string city, string state, string zipcode, bool bPrompt)
        {
            if (!User.AllowAddressVerification || !User.AddressVerificationDatabaseLoaded) return null;

            if (add1.Trim().Equals("") && add2.Trim().Equals("")) return null;

            TxStandardAddress adr = TxAddVLinker.correctAddress(add1, add2, city, state, zipcode);

            //prompt when the address is not valid.
            if (bPrompt)
            {
                // Code "C" means the lookup changed the address. The dialog shows the corrected
                // fields, and only its bApply flag is read back, so the result is the object from
                // correctAddress, or null if not applied.
                if (adr.Valid.ToUpper() == "C")
                {
                    TxObjects.AddressVeri.dlgCorrectAddress frm = new TxObjects.AddressVeri.dlgCorrectAddress(adr.AddressLine1, adr.AddressLine2, adr.City, adr.State, adr.ZipCode);
                    frm.ShowDialog();
                    if (!frm.bApply)
                    {
                        adr = null;
                    }
                }
                else if (adr.Valid.ToUpper() == "U")
                {
                    TxMessageDialog.Show("This is an invalid address!", "Address Verification");
                    adr = null;
                }
            }
            else
            {
                // Without prompting, only code "U" is rejected, and any other code is returned
                // unchanged.
                if (adr.Valid.ToUpper() == "U")
                {
                    adr = null;
                }
            }

            return adr;
        }
    }
}
