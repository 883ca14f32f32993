/*
 * Presents a Windows Forms context menu whose item list is driven through a TxMenuItems object:
 * list operations raised as events by that object are carried out here on the base menu's own
 * items. The first constructor reads an embedded XML resource into a static DataView sorted by id,
 * which all instances then share. Outside design mode, an added item with a TxMenuID is looked up
 * in that view, takes its display text from the row, and is kept only if the security check and
 * its programCode flag both pass.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

namespace TxInterface
{
	public class TxContextMenu : ContextMenu
	{
		private TxMenuItems	_menuItems;
		/// <summary>
		/// Shared by every instance and filled only once; CheckSecurityAndGetName and CheckProgram
		/// rely on it being loaded and sorted, so a TxContextMenu must be constructed before either
		/// is called.
		/// </summary>
		private static System.Data.DataView	_dv = null;

		public TxMenuItems MenuItems
		{
			get
			{
				return _menuItems;
			}
			set
			{
				// Handlers are attached on each set, so every Add, Remove, Clear or IndexOf on the
				// assigned object acts on this menu.
				_menuItems = value;
				_menuItems.OnAddMenu += new TxMenuItems.OnAddMenuEventHandler(MenuItems_OnAddMenu);
				_menuItems.OnAddRangeMenu += new TxMenuItems.OnAddRangeMenuEventHandler(MenuItems_OnAddRangeMenu);
				_menuItems.OnRemoveMenu += new TxMenuItems.OnRemoveMenuEventHandler(MenuItems_OnRemoveMenu);
				_menuItems.OnClearMenu += new TxMenuItems.OnClearMenuEventHandler(MenuItems_OnClearMenu);
				_menuItems.OnIndexOf += new TxMenuItems.OnIndexOfEventHandler(MenuItems_OnIndexOf);
			}
		}

		public int Count
		{
			get
			{
				return base.MenuItems.Count;
			}
		}

		public TxContextMenu()
		{
			MenuItems = new TxMenuItems();

			if(_dv == null)
			{
				System.IO.Stream strm;
				System.Reflection.Assembly asm;

				asm = System.Reflection.Assembly.GetExecutingAssembly();
				strm = asm.GetManifestResourceStream("TxInterface.RightClicks.xml");
				DataSet	ds = new DataSet("Menus");
				ds.ReadXml(strm);
				_dv = ds.Tables[0].DefaultView;
				// DataView.Find searches the sort key, so this sort is what makes Find look up
				// rows by id.
				_dv.Sort = "id";
			}
		}

		/// <summary>
		/// Returns false when the id has no row. Otherwise it sets the text and returns true for
		/// rows whose security value is "false" in any letter case, or else the result of the
		/// permission check.
		/// </summary>
		public static bool CheckSecurityAndGetName(ref MenuItemEx mie)
		{
			int		nRow;
			int		nRightClickId;

			nRow = _dv.Find(mie.TxMenuID);
			if(nRow < 0)
				return false;
			// Doubling ampersands makes them show literally instead of marking a mnemonic, so
			// "Save & Close" is displayed as written.
			mie.Text = _dv[nRow]["name"].ToString().Replace("&", "&&");

			if(_dv[nRow]["security"].ToString().ToUpper().Equals("FALSE"))
				return true;
			// int.Parse throws if TxMenuID is not a whole number.
			nRightClickId = int.Parse(mie.TxMenuID) + MelveZo.CommonUtility.GetRightClickIdIncrement();
			return MelveZo.CommonUtility.HasMenuPermissions(nRightClickId);
		}

		private void MenuItems_OnAddMenu(TxMenuItems.OnAddMenuEventArgs e)
		{
			if(DesignMode)
			{
				base.MenuItems.Add(base.MenuItems.Count, e.MenuItemAdded);
				return;
			}

			MenuItemEx mie = e.MenuItemAdded;
			// Items without an ID skip the lookup. A "-" separator is appended only when the menu
			// is not empty and its last item is not already "-", which prevents leading or doubled
			// separators.
			if(mie.TxMenuID.Length > 0)
			{
				if(CheckSecurityAndGetName(ref mie))
				{
					if(CheckProgram(mie))
						base.MenuItems.Add(base.MenuItems.Count, mie);
				}
			}
			else if(!mie.Text.Equals("-") || (base.MenuItems.Count > 0 && !(base.MenuItems[base.MenuItems.Count - 1].Text.Equals("-"))))
			{
				base.MenuItems.Add(base.MenuItems.Count, mie);
			}
		}

		private void MenuItems_OnAddRangeMenu(TxMenuItems.OnAddRangeMenuEventArgs e)
		{
			if(DesignMode)
			{
				base.MenuItems.AddRange(e.MenuItemAdded);
				return;
			}

			MenuItemEx	mie;

			// Unlike a single add, items without an ID are always appended here, separators
			// included, and any non-separator also shows a dialog.
			foreach(MenuItemEx eachMie in e.MenuItemAdded)
			{
				mie = eachMie;
				if(mie.TxMenuID.Length > 0)
				{
					if(CheckSecurityAndGetName(ref mie))
					{
						if(CheckProgram(mie))
							base.MenuItems.Add(base.MenuItems.Count, mie);
					}
				}
				else
				{
					base.MenuItems.Add(base.MenuItems.Count, mie);

					if(!mie.Text.Equals("-"))
						MelveZo.MessageDialogs.TxMessageDialog.Show("No Menu ID specified for " + mie.Text + " (TxContextMenu)");
				}
			}
		}

		/// <summary>
		/// Return true if program is included according to RCID number and programCode
		/// </summary>
		private bool CheckProgram(MenuItemEx ex)
		{
			// Used as a 1-based index into programCode. For example, a value of 2 with programCode
			// "101" reads '0', so the item is excluded.
			int		nIndex = MelveZo.User.iHaulIt;
			// No check for -1 here, because callers reach this only after CheckSecurityAndGetName
			// has found the row.
			int		nRow = _dv.Find(ex.TxMenuID);

			if(_dv[nRow]["programCode"].ToString()[nIndex - 1] == '0')       // 0 - not included, 1 - included
				return false;
			return true;
		}
		
		private void MenuItems_OnRemoveMenu(TxMenuItems.OnRemoveMenuEventArgs e)
		{
			base.MenuItems.Remove(e.MenuItemRemoveed);
		}

		private void MenuItems_OnClearMenu()
		{
			base.MenuItems.Clear();
		}

		private void MenuItems_OnIndexOf(TxMenuItems.OnIndexOfEventArgs e)
		{
			// The handler writes the result into the args so that TxMenuItems.IndexOf can return
			// it.
			e.Index = base.MenuItems.IndexOf(e.MenuIndexOf);
		}
	}
}
