/*
 * Owner-drawn WinForms menu items that paint themselves with a coloured icon stripe, a selection
 * fill and border, and a shortcut text column. Each constructor funnels into Initialize, which
 * turns on OwnerDraw so the framework calls OnMeasureItem and then OnDrawItem. Measuring builds
 * the shortcut text and records the row height in the static itemHeight, which icon and glyph
 * drawing later use for vertical centring. Colours, the text brush and the glyph image list are
 * static and so shared by every item, while icon, image list entry and handler belong to each
 * item. Two subclasses add string data without changing drawing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxInterface
{
	/// <summary>
	///	Differences from original MenuItem:
	///	(1) Icon property
	///	(2) ShortcutText property
	///	(3) TransparentColor property
	///	(4) MenuItemEx.CloneMenu(existingMenu) static method - deep copy
	///	(5) UpdateMenuColors()
	///	(6) A built-in disabled item appearance
	///	(7) Additional properties:  TextColor, ClickHandler, TxMenuID, bCustMenu, bAutoLoginMenu, strProgram, nAutoLoginProfileID
	/// </summary>
	public class MenuItemEx : MenuItem
	{
		/// <summary>
		/// Colours are static, so they apply to every item; bgColor fills the text area and
		/// stripeColor the icon stripe at the left of submenu items.
		/// </summary>
		static Color		bgColor				= Color.GhostWhite;
		static Color		stripeColor			= Color.LightGray;

		static Color		selectionColor		= Color.DarkSeaGreen;
		static Color		darkSelectionColor	= Color.DarkSeaGreen;
		static Color		borderColor			= Color.DarkGreen;
		
		/// <summary>
		/// Static like the colours, so setting TransparentColor on any item changes it for all
		/// items.
		/// </summary>
		static Color		transparentColor	= Color.FromArgb(192,192,192);
		/// <summary>
		/// One brush shared by all items; an item paints with it only after its own TextColor
		/// setter has run, because that setter sets the per-item useTextColor.
		/// </summary>
		static SolidBrush	textColor			= null;

		/// <summary>
		/// With a 16-pixel small icon this is 21, making STRIPE_WIDTH 23 pixels.
		/// </summary>
		static int			iconSize			= SystemInformation.SmallIconSize.Width + 5;
		/// <summary>
		/// Written by every OnMeasureItem call, so it holds the height of the most recently
		/// measured item; drawing uses it to centre 16-pixel images vertically.
		/// </summary>
		static int			itemHeight;
		static int			BITMAP_SIZE			= 16;
		static int			STRIPE_WIDTH		= (iconSize + 2);

		/// <summary>
		/// Raised by UpdateMenuColors and cleared by the next OnDrawItem of any item.
		/// </summary>
		static bool			doColorUpdate		= false;

		Bitmap				icon				=  null;
		EventHandler		clickHandler		= null;
		string				shortcuttext		= "";
		bool				useTextColor		= false;
		string				_TxMenuID			= "";
		string				_strProgram			= "";

		bool				_bCustMenu			= false;
		bool				_bAutoLoginMenu		= false;
		int					_nAutoLoginProfileID = 0;

		protected ImageList imageList			= null;
		int					imageIndex			= -1;
		/// <summary>
		/// Optional glyph images: index 0 is drawn for a check mark and index 1 for a bullet, with
		/// ControlPaint glyphs used when an index is absent.
		/// </summary>
		protected static ImageList menuImages	= new ImageList();

		public string			TxMenuID		{ get{ return _TxMenuID;}		set{ _TxMenuID = value;} }
		public bool				bCustMenu		{ get{ return _bCustMenu;}		set{ _bCustMenu = value;} }
		public bool				bAutoLoginMenu	{ get{ return _bAutoLoginMenu;}	set{ _bAutoLoginMenu = value;} }
		public string			strProgram		{ get{ return _strProgram;}		set{ _strProgram = value;} }
		public int				nAutoLoginProfileID{ get{ return _nAutoLoginProfileID;}set{_nAutoLoginProfileID = value;} }


		static MenuItemEx()
		{
			menuImages.ImageSize = new Size(BITMAP_SIZE, BITMAP_SIZE);
		}
        
		/// <summary>
		/// Chains to the (name, handler) constructor with nulls, so the item starts with no text
		/// and no handler but is still owner-drawn.
		/// </summary>
		public MenuItemEx() 
			: this(null, null)
		{
			this.useTextColor = false;
		}


		/// <summary>
		/// The chained constructor already ran Initialize with Shortcut.None; this second call
		/// applies the shortcut and repeats the other settings.
		/// </summary>
		public MenuItemEx(string menuId, string name, EventHandler handler, Shortcut shortcut) 
			: this(name, handler)
		{	
			this._TxMenuID = menuId;
			Initialize(null, shortcut, handler, null, -1);
			this.useTextColor = false;
		}

		public MenuItemEx(string name, Bitmap icon, Shortcut shortcut, EventHandler handler) 
			: this(name, handler)
		{
			Initialize(icon, shortcut, handler, null, -1);
			this.useTextColor = false;
		}

		
		/// <summary>
		/// this.icon is still null here, left so by the chained constructor, so the item has no
		/// bitmap icon and OnDrawItem falls back to imageList.Images[imageIndex].
		/// </summary>
		public MenuItemEx(string name, ImageList imageList, int imageIndex, 
			Shortcut shortcut, EventHandler handler)
			: this(name, handler)
		{
			Initialize(this.icon, shortcut, handler, imageList, imageIndex);
			this.useTextColor = false;
		}
		
		
		/// <summary>
		/// Every other constructor ends up here, so every item is owner-drawn from construction.
		/// </summary>
		public MenuItemEx(string name, EventHandler handler) : base(name, handler)
		{
			Initialize(null, Shortcut.None, handler, null, -1);
			this.useTextColor = false;
		}


		/// <summary>
		/// Used by DrawBackground to get the on-screen rectangle of a disabled item so it can be
		/// tested against the mouse position.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool GetMenuItemRect(
			IntPtr hWnd,
			IntPtr hMenu,
			uint Item,
			ref RECT rc
			);

		// <summary>
		// The coordinates of the upper-left and lower-right corners 
		// of a rectangle.
		// </summary>
		public struct RECT
		{
			/// <summary>
			/// Fields must stay in this order because the struct is passed by reference to
			/// GetMenuItemRect and marshalled by position.
			/// </summary>
			public int left;
			public int top;
			public int right;
			public int bottom;
		}


		void Initialize(Bitmap icon, Shortcut shortcut, EventHandler handler, ImageList imageList, int imageIndex)
		{
			// Without OwnerDraw the framework would draw the item itself and never call
			// OnMeasureItem or OnDrawItem.
			this.OwnerDraw = true;
			this.Shortcut = shortcut;
			this.icon  = icon;
			this.clickHandler = handler;
			this.imageList = imageList;
			this.imageIndex = imageIndex;
		}

		/// <summary>
		/// Deep copy of an item tree: text, icon, shortcut, handler and the Enabled, Checked and
		/// RadioCheck states are copied, then each child is cloned recursively. The icon bitmap is
		/// shared by reference, and every child must be a MenuItemEx or the foreach cast throws
		/// InvalidCastException.
		/// </summary>
		public static MenuItem CloneMenu(MenuItemEx currentItem)
		{
			MenuItemEx newItem = new MenuItemEx(currentItem.Text, currentItem.Icon, 
				currentItem.Shortcut, currentItem.ClickHandler);
			newItem.Enabled    = currentItem.Enabled;
			newItem.Checked    = currentItem.Checked;
			newItem.RadioCheck = currentItem.RadioCheck;
			foreach(MenuItemEx item in currentItem.MenuItems)
				newItem.MenuItems.Add(CloneMenu(item));
			return newItem;
		}
        
        /// <summary>
        /// Loads the icon from the embedded "Image." resources, or from a file if no such resource exists.
        /// </summary>
        /// <param name="iconName">Name of the embedded image resource or path of the image file.</param>
		public void SetIcon(string iconName)
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				// A lookup that finds no such resource returns null rather than throwing, which
				// lets iconName be treated as a file path instead.
				Stream streamImage = assembly.GetManifestResourceStream("TxInterface.Image." + iconName );
				if (streamImage == null)
					this.icon = new Bitmap(iconName);
				else
					this.icon = new Bitmap(streamImage, true);
			}
			catch(Exception ex)
			{
				// Any failure, such as a missing file, is shown in a message dialog and leaves the
				// current icon unchanged.
				TxMessageDialog.Show(ex.ToString());
			}
		}

		public Bitmap Icon
		{
			get { return icon; }
			set { this.icon = value; }
		}

		public string ShortcutText
		{
			get { return shortcuttext; }
			set { this.shortcuttext = value; }
		}

		public Color TransparentColor
		{
			get { return transparentColor; }
			set { transparentColor = value; }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { this.imageList = value; }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { this.imageIndex = value; }
		}

		/// <summary>
		/// The brush is static, so setting it on one item changes it for every item whose
		/// useTextColor is set.
		/// </summary>
		public SolidBrush TextColor
		{
			get { return textColor; }
			set 
			{ 
				this.useTextColor = true;
				textColor = value; 
			}
		}

		public EventHandler ClickHandler
		{
			get { return this.clickHandler; }
			set { this.clickHandler = value; }
		}


		
		// This method updates the colors for the current item
		// in the case the colors are changed in the preferences
		// menu when the application is running
		public static void UpdateMenuColors(object sender, EventArgs e)
		{
			// Only sets a flag; the signature matches EventHandler so it can be attached to an
			// event, and the flag is consumed by the next OnDrawItem.
			doColorUpdate = true;
		}

		/// <summary>
		/// Overriding without calling base means Select handlers attached to this item are not
		/// raised.
		/// </summary>
		protected override void OnSelect(EventArgs e)
		{
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			string keytext;
			int keycode, aca;
			int width;
			int i;

			if(this.Shortcut != Shortcut.None)
			{
				keytext = "";
				// A Shortcut value is a Keys combination: modifier bits sit above the low byte,
				// which holds the key code.
				keycode = (int)this.Shortcut;
				
				aca = keycode & 0xFF;
			
				if((keycode & (int)Keys.Control) > 0)
					keytext += "Ctrl+";
				if((keycode & (int)Keys.Shift) > 0)
					keytext += "Shift+";
				if((keycode & (int)Keys.Alt) > 0)
					keytext += "Alt+";

				// Worked examples: CtrlS is Control plus 0x53, giving "Ctrl+S"; F5 is 0x74, and
				// 0x74 - 0x70 + 1 gives "F5". Delete is code 46, which cast to char would show as
				// '.', so it gets its own text; every other code is shown as its character.
				if(aca >= (int)Keys.F1 && aca <= (int)Keys.F12)
					keytext += "F" + (aca - (int)Keys.F1 + 1);
				else if(Shortcut == Shortcut.Del)
					keytext += "Del";
				else keytext += (char)aca;
				// Recomputed on every measure, so when Shortcut is set it replaces any value given
				// through ShortcutText.
				shortcuttext = keytext;
			}
            
			// separator
			if(this.Text == "-")
			{
				// Separators get a fixed 8-pixel height and skip text measurement.
				e.ItemHeight = 8;
				e.ItemWidth = 4;
				return;
			}

			// GetMainMenu returns null for items in a context menu, so those count as submenu
			// items; top-level items are bar entries of a MainMenu.
			bool isTopLevel		= (this.Parent == this.Parent.GetMainMenu());
			string shorttext	= shortcuttext;
			if(isTopLevel)	shorttext = "";
			// Top-level items measure without the shortcut, since their shortcut is never drawn.
			width = (int)e.Graphics.MeasureString(this.Text + shorttext,
				SystemInformation.MenuFont).Width;
       
			i				= 2;
			e.ItemHeight	= SystemInformation.MenuHeight + i;
			
			// Submenu items get 45 extra pixels to hold the icon stripe, text indent and shortcut
			// column; top-level items are trimmed by 5.
			if(isTopLevel)	e.ItemWidth =  width - 5;
			else			e.ItemWidth = width + 45;

			itemHeight = e.ItemHeight;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
        
			// Consumes the flag set by UpdateMenuColors before painting.
			if(doColorUpdate)
			{
				DoUpdateMenuColors();
			}

			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			bool selected = (e.State & DrawItemState.Selected) > 0;
			bool toplevel = this.Parent == this.Parent.GetMainMenu();
			// For submenu items an Icon bitmap takes priority over an imageList entry, which takes
			// priority over a plain check-mark glyph.
			bool hasicon = this.Icon != null;
			bool enab = Enabled;
            
			/* DRAWING BEHAVIOR FOR TOP MENUS
			 * This situation can occur because the MainMenu can have MenuItem children.  As such
			 * OnDrawItem will be called for those item as well and behave accordingly.
			 */
			if(toplevel)
			{
				DrawBackground(g, bounds, e.State,
					toplevel, hasicon, enab);
				DrawMenuText(g, bounds, this.Text, shortcuttext, enab, toplevel, e.State);
				return;
			}
			
			/* DRAWING BEHAVIOR FOR SUBMENU ITEMS
			 * The icon needs to be manually drawn.
			 */
			this.DrawBackground(g, bounds, e.State,
				toplevel, hasicon, enab);
			
			// Icon
			if(hasicon)
				DrawIcon(g, this.Icon, bounds, selected, Enabled, this.Checked);
			else if(this.imageList != null && this.imageIndex != -1)
				DrawIcon(g, imageList.Images[imageIndex], bounds, selected, Enabled, this.Checked);
			else if(Checked && !hasicon)
				DrawMenuGlyph(g, bounds, selected, true);
			
			// Separator
			if(this.Text == "-")
			{
				// Separators still get the stripe background and any icon or glyph drawn above,
				// then a line instead of text.
				DrawSeparator(g, bounds);
				return;
			}

			// Text
			DrawMenuText(g, bounds, this.Text, shortcuttext, Enabled, toplevel, e.State);

		}
        
		void DoUpdateMenuColors() 
		{
			// Clears the flag; colours are read from the static fields at each draw.
			doColorUpdate = false;
		}

		public void DrawMenuGlyph(Graphics g, Rectangle bounds, bool selected, bool bCheckMark)
		{
			// Centres the 16-pixel glyph: with itemHeight 21 and STRIPE_WIDTH 23 it sits 2 pixels
			// down and 3 pixels in.
			int top		= bounds.Top + ((itemHeight - BITMAP_SIZE) / 2);
			int left	= bounds.Left + ((STRIPE_WIDTH - BITMAP_SIZE) / 2);
			// Fill and border cover the stripe minus a one-pixel margin; the border is drawn after
			// the glyph so it stays on top.
			g.FillRectangle((new SolidBrush(selected ?  darkSelectionColor : selectionColor)), 
				bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3, bounds.Height - 3);
			int glyphIndex = bCheckMark ? 0 : 1;
			if(glyphIndex < menuImages.Images.Count)
				menuImages.Draw(g, left, top, glyphIndex);
			else
				ControlPaint.DrawMenuGlyph(g, left, top, BITMAP_SIZE, BITMAP_SIZE,
					bCheckMark ? MenuGlyph.Checkmark : MenuGlyph.Bullet);
			g.DrawRectangle(new Pen(borderColor), bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3,
				bounds.Height - 3);
		}

		public void DrawIcon(Graphics g, Image icon, Rectangle bounds, bool selected, bool enabled,
			bool isChecked)
		{
			Color c			= Color.FromArgb(0, 128, 128);
			// The image must be a Bitmap or this cast throws; MakeTransparent alters that bitmap
			// itself, so pixels of colour (0,128,128) stay transparent in later draws too.
			Bitmap pic		= (Bitmap)icon;
			pic.MakeTransparent(c);

			int top			= bounds.Top + ((itemHeight - BITMAP_SIZE) / 2);
			int left		= bounds.Left + ((STRIPE_WIDTH - BITMAP_SIZE) / 2);

			if(enabled)
			{
				if(selected)
				{
					if(isChecked)
					{
						this.DrawCheckedRectangle(g, bounds);
						g.DrawImage(icon, left + 1, top);
					}
					else
					{
						// Selected, unchecked icons get a dark shadow at the normal spot with the
						// icon drawn one pixel up and left, so it appears raised.
						ControlPaint.DrawImageDisabled(g, icon, left + 1, top, Color.Black);
						g.DrawImage(icon, left, top - 1);
					}
				}
				else
				{
					if(isChecked)
					{
						this.DrawCheckedRectangle(g, bounds);
					}
					g.DrawImage(icon, left + 1, top);
				}
			}
			else
			{
				// Disabled items show only a greyed image, with no checked rectangle even when
				// Checked is set.
				ControlPaint.DrawImageDisabled(g, icon, left + 1, top, SystemColors.HighlightText);
			}
		}

		private void DrawCheckedRectangle(Graphics g, Rectangle bounds)
		{
			// Same inset box as the glyph background, always in selectionColor.
			g.FillRectangle((new SolidBrush(selectionColor)), 
				bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3, bounds.Height - 3);
			g.DrawRectangle(new Pen(borderColor), 
				bounds.Left + 1, bounds.Top + 1, STRIPE_WIDTH - 3, bounds.Height - 3);
		}

		
		public void DrawSeparator(Graphics g, Rectangle bounds)
		{	
			int top = bounds.Y + (bounds.Height / 2);
			// The line starts past the icon stripe and runs to 2 pixels short of the right edge,
			// centred vertically.
			g.DrawLine(new Pen(SystemColors.ControlDark), bounds.X + iconSize + 7, top, bounds.X + bounds.Width - 2, top);
		}

		public void DrawBackground(Graphics g, Rectangle bounds, DrawItemState state,
			bool toplevel, bool hasicon, bool enabled)
		{
			bool selected		= (state & DrawItemState.Selected) > 0;
			bool highLight		= ( state & DrawItemState.HotLight ) > 0;
			
			if(selected || highLight)		
			{
				if(toplevel && selected) 
				{
					// Selected top-level item: narrowed by a pixel on each side and given a border
					// on left, top and right only, open at the bottom.
					bounds.Inflate(-1, 0);	
					g.FillRectangle(new SolidBrush(stripeColor), bounds);
					ControlPaint.DrawBorder3D(g, bounds.Left, bounds.Top, bounds.Width, bounds.Height, 
						Border3DStyle.Flat, Border3DSide.Left | Border3DSide.Top | Border3DSide.Right);
					return;
				}
				else if(enabled)
				{
					// Enabled selected or hot item: full selection fill with a one-pixel border
					// inside the bounds.
					g.FillRectangle(new SolidBrush(selectionColor), bounds);
					g.DrawRectangle(new Pen(borderColor), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
					return;
				}
				else
				{
					RECT rc				= new RECT(); 
					IntPtr ptr			= Parent.Handle; 
					uint index			= (uint)this.Index; 
					IntPtr getRect		= IntPtr.Zero; 
					// Gets the disabled item's screen rectangle from its parent menu handle and
					// position; Control.MousePosition is also in screen coordinates, so the two
					// compare directly.
					GetMenuItemRect(getRect, ptr, index, ref rc); 

					Rectangle menuArea	= new Rectangle(rc.left, rc.top, (rc.right-rc.left), (rc.bottom-rc.top)); 
					Point mouseLoc		= Control.MousePosition; 
					// Pointer outside the item gives a plain background with a border; pointer
					// over it gives the normal unselected look, so a disabled item never shows a
					// selection fill.
					if(!menuArea.Contains(mouseLoc))
					{
						g.FillRectangle(new SolidBrush(bgColor), bounds);
						g.DrawRectangle(new Pen(borderColor), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
						return;
					}
					g.FillRectangle(new SolidBrush(stripeColor), bounds);
					bounds.X		+= STRIPE_WIDTH;
					bounds.Width	-= STRIPE_WIDTH;
					g.FillRectangle(new SolidBrush(bgColor), bounds);
					return;
				}
			}

			if(!toplevel)
			{
				// Unselected submenu item: icon stripe on the left, background colour for the
				// rest.
				g.FillRectangle(new SolidBrush(stripeColor), bounds);
				bounds.X		+= STRIPE_WIDTH;
				bounds.Width	-= STRIPE_WIDTH;
				g.FillRectangle(new SolidBrush(bgColor), bounds);
				return;
			}

			// Unselected top-level item blends with the standard control colour.
			g.FillRectangle(SystemBrushes.Control, bounds);
		}

		public void DrawMenuText(Graphics g, Rectangle bounds, 
			string text, string shortcut, bool enabled, bool toplevel, DrawItemState state)
		{
			StringFormat flags					= new StringFormat();
			flags.HotkeyPrefix					= System.Drawing.Text.HotkeyPrefix.Show;
			bool bThemeCheck					= false;
			bool bWindowsClassicCheck			= false;
			Color clrTheme						= SystemColors.Control;
			Color clrWinClassic					= SystemColors.Control;
			Color blackColor					= Color.FromArgb(255,0,0,0);
			Color whiteColor					= Color.FromArgb(255,255,255,255);

			// Both checks compare SystemColors.Control: when it is pure black, enabled text uses
			// the system menu text colour; when pure white, hot or selected submenu text is drawn
			// white.
			if ( clrTheme.ToArgb() == blackColor.ToArgb() ) 
				bThemeCheck = true;
			if (clrWinClassic.ToArgb() == whiteColor.ToArgb() )
				bWindowsClassicCheck = true;
			
			string orig_Text	= text; 
			if ( toplevel )
			{
				// Only the first ampersand is removed, and only for measuring: "&File" is centred
				// by the width of "File", then orig_Text is restored before drawing so
				// HotkeyPrefix.Show underlines the F.
				int ampChar		= text.IndexOf("&");

				if ( ampChar != -1 )
					text		= text.Remove( ampChar, 1);
			}

			int stringWidth		= (int)g.MeasureString(text, 
				SystemInformation.MenuFont).Width;
			
			// Top-level text is centred in the bounds; submenu text starts past the icon stripe.
			int left			= toplevel ? bounds.Left + 
				(bounds.Width - stringWidth) / 2 : bounds.Left + iconSize + 10;
			int yoffset			= 4;
			if (toplevel) yoffset = 2;
			
			int top				= bounds.Top + yoffset;
			
			SolidBrush textBrush;

			// Disabled text is the menu text colour at alpha 120 of 255.
			if(!enabled)
			{
				textBrush = new SolidBrush(Color.FromArgb(120, SystemColors.MenuText));
			}
			else
			{
				if ( bThemeCheck )
					textBrush = new SolidBrush (Color.FromArgb(255, SystemColors.MenuText));
				else
				{
					// The shared brush is used only when this item's TextColor setter has run.
					if((textColor != null) && useTextColor)
						textBrush = textColor;
					else
						textBrush = new SolidBrush(Color.Black);
				}
			}
			
			if ( bWindowsClassicCheck )
			{
				if (((state & DrawItemState.HotLight) > 0) || ((state & DrawItemState.Selected) > 0 && !toplevel))
				{
					textBrush		=  new SolidBrush( Color.FromArgb(255, Color.White ));
				}	
			}
			if ( toplevel )
				text			= orig_Text;
			
			g.DrawString(text, SystemInformation.MenuFont, textBrush, left, top, flags);
			
			if(!toplevel)
			{
				flags.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
				// With right-to-left formatting the shortcut ends at x = Width - 10, so shortcuts
				// of different lengths line up on the right.
				g.DrawString(shortcut, SystemInformation.MenuFont, textBrush, bounds.Width - 10, 
					bounds.Top + yoffset, flags);
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}

	/// <summary>
	/// Adds two string values, both empty by default, to the owner-drawn item; drawing and click
	/// handling are inherited unchanged.
	/// </summary>
	public class DisposalMenuItemEx : TxInterface.MenuItemEx
	{
		#region fields
		private string	facility				= "";
		private string	ticketNum				= "";
		#endregion
		#region accessors
		public string Facility
		{ 
			get{ return this.facility;}
			set{this.facility=value;}
		}

		public string TicketNum
		{ 
			get{ return this.ticketNum;}
			set{this.ticketNum=value;}
		}
		#endregion
		
		public DisposalMenuItemEx(string name, EventHandler handler) :
			base(name, handler)
		{
		}
	}

	/// <summary>
	/// Adds one string value, empty by default, to the owner-drawn item; drawing is inherited
	/// unchanged.
	/// </summary>
	public class MiscTranMenuItemEx : TxInterface.MenuItemEx
	{

		#region fields
		private string	reference				= "";
		#endregion
		#region accessors
		public string Reference
		{ 
			get{ return this.reference;}
			set{this.reference=value;}
		}
		#endregion
		
		public MiscTranMenuItemEx(string name, EventHandler handler) :
			base(name, handler)
		{
		}
	}

}
