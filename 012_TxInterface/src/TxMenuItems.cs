/*
 * Holds no items itself. Each method wraps its argument in an args object and raises the matching
 * event, and the subscriber, TxContextMenu when assigned through its MenuItems property, does the
 * actual work. The events are raised without a null check, so a handler must be attached before
 * any method is called. IndexOf is the only two-way call: the handler stores its answer in the
 * args, and the method reads it back after the event returns.
 */
using System;
using System.Windows.Forms;

namespace TxInterface
{
	public class TxMenuItems
	{
		public delegate void OnAddMenuEventHandler(OnAddMenuEventArgs e);
		public delegate void OnAddRangeMenuEventHandler(OnAddRangeMenuEventArgs e);
		public delegate void OnRemoveMenuEventHandler(OnRemoveMenuEventArgs e);
		public delegate void OnClearMenuEventHandler();
		public delegate void OnIndexOfEventHandler(OnIndexOfEventArgs e);

		public event OnAddMenuEventHandler OnAddMenu;
		public event OnAddRangeMenuEventHandler OnAddRangeMenu;
		public event OnRemoveMenuEventHandler OnRemoveMenu;
		public event OnClearMenuEventHandler OnClearMenu;
		public event OnIndexOfEventHandler OnIndexOf;

		public void Add(MenuItemEx mie)
		{
			OnAddMenuEventArgs e = new OnAddMenuEventArgs(mie);
			OnAddMenu(e);
		}

		/// <summary>
		/// The array is handed to the handler as given, so the handler decides per item whether to
		/// add it.
		/// </summary>
		public void AddRange(MenuItemEx[] mie)
		{
			OnAddRangeMenuEventArgs e = new OnAddRangeMenuEventArgs(mie);
			OnAddRangeMenu(e);
		}

		public void Remove(MenuItemEx mie)
		{
			OnRemoveMenuEventArgs e = new OnRemoveMenuEventArgs(mie);
			OnRemoveMenu(e);
		}

		public void Clear()
		{
			OnClearMenu();
		}
		public int IndexOf(MenuItemEx mie)
		{
			OnIndexOfEventArgs e = new OnIndexOfEventArgs(mie);
			OnIndexOf(e);
			// Reads the value written by the handler. It stays -1 if the handler never sets Index.
			return e.Index;
		}

		public class OnAddMenuEventArgs : EventArgs
		{
			private MenuItemEx _mie;

			public OnAddMenuEventArgs(MenuItemEx mie)
			{
				_mie = mie;
			}

			public MenuItemEx MenuItemAdded
			{
				get
				{
					return _mie;
				}
			}
		}

		public class OnAddRangeMenuEventArgs : EventArgs
		{
			private MenuItemEx[]	_mie;

			public OnAddRangeMenuEventArgs(MenuItemEx[] mie)
			{
				_mie = mie;
			}

			public MenuItemEx[] MenuItemAdded
			{
				get
				{
					return _mie;
				}
			}
		}

		public class OnRemoveMenuEventArgs : EventArgs
		{
			private MenuItemEx _mie;

			public OnRemoveMenuEventArgs(MenuItemEx mie)
			{
				_mie = mie;
			}

			public MenuItemEx MenuItemRemoveed
			{
				get
				{
					return _mie;
				}
			}
		}

		public class OnIndexOfEventArgs : EventArgs
		{
			private MenuItemEx _mie;
			/// <summary>
			/// Starts at -1 so that "not found" is the answer unless a handler sets Index.
			/// </summary>
			private int _nIndex = -1;

			public OnIndexOfEventArgs(MenuItemEx mie)
			{
				_mie = mie;
			}

			public MenuItemEx MenuIndexOf
			{
				get
				{
					return _mie;
				}
			}

			public int Index
			{
				get
				{
					return _nIndex;
				}
				set
				{
					_nIndex = value;
				}
			}
		}
	}
}
