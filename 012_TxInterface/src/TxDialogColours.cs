using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using MelveZo;
using System.Collections;

namespace TxInterface
{
    /// <summary>
    /// Class to draw a small coloured icon in the control box of a form - for colour legends
    /// </summary>
    public class TxDialogColours
    {
        /// <summary>
        /// Sequential layout matches the order GetWindowRect writes: left, top, right, bottom. So
        /// Width receives the right edge and Height the bottom edge, both in screen coordinates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int X;
            public int Y;
            public int Width;
            public int Height;
        }

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("User32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);


        private const int WM_SIZE = 0x05;
        private const int WM_SYNCPAINT = 0x88;
        private const int WM_ACTIVATE = 0x06;
        private const int WM_PAINT = 0xf;
        private const int WM_GETTEXT = 0x0D;
        private const int WM_NCCREATE = 129; 
        private const int WM_NCMOUSEMOVE = 160;
        private const int WM_NCACTIVATE = 134;
        private const int WM_NCPAINT = 133;
        private const int WM_NCHITTEST = 132;

        private const int SM_CXSIZE = 30;  // 1 window border button width
        private const int SM_CYSIZE = 31;  // 1 window border button height
        private const int SM_CYCAPTION = 4; // Title Bar height

        [DllImport("user32", EntryPoint = "GetSystemMetrics")]
        public static extern int GetSystemMetrics(int nIndex);

        [DllImport("user32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);

        Form callingForm;
        bool DisplayAsDialog;

        private float ico_yPos = 4; // Y Position of the icon in the Title Bar - may not be used            
        RECT wnd_size; // Size of the window
        int btn_width;     // Window control box button width
        Size ico_size;     // Self explanatory    
        float ico_xPos;    // X Position of the icon in the Title Bar
        Bitmap b;          // Image for the legend colour icon
        int TitleBarHeight;// Height of the Title bar
        bool TTVisible;    // Boolean(!!) to reduce flicker in tool tip IE if visible do not display
        ColourToolTip tt = new ColourToolTip();

        int iconXPosMultiplier;
        float ttWidth;
        
        bool show=false;

        /// <summary>
        /// Constructor for the colours box
        /// </summary>
        /// <param name="form">reference to the form so that it can calculate the positions</param>
        public TxDialogColours(Form form)
        {
            callingForm = form;        
            // The icon is square and two pixels smaller than a caption button, so it fits inside
            // the title bar.
            ico_size = new Size(GetSystemMetrics(SM_CYSIZE) - 2, GetSystemMetrics(SM_CYSIZE) - 2);
            btn_width = GetSystemMetrics(SM_CXSIZE);

            b = ImageHelper.readImage("Colour-Legend-Icon-with-transparent-background.gif");
            // Rescaled to ico_size so the drawn icon matches the caption button size.
            b = new Bitmap(b, ico_size);
            TitleBarHeight = GetSystemMetrics(SM_CYCAPTION);
        }

        /// <summary>
        /// Determine if the mouse is in the icon
        /// </summary>
        /// <param name="location">mouse location</param>
        /// <returns>true if found</returns>
        private bool MouseInIcon(Point location)
        {
            // location is in client coordinates, so over the title bar Y is negative.
            // TitleBarHeight - (TitleBarHeight + Y) equals -Y, the distance above the client area.
            // With the +4, an icon at x=100 and width 16 reacts for x from 96 to 112.
            Point iconLocation = new Point((int)ico_xPos, (int)ico_yPos);
            return ((location.X + 4 >= iconLocation.X) &&
                (location.X + 4 <= iconLocation.X + ico_size.Width) &&
                    (TitleBarHeight - (TitleBarHeight + location.Y) >= iconLocation.Y) &&
                        (TitleBarHeight - (TitleBarHeight + location.Y) <= (iconLocation.Y + ico_size.Height)));
        }

        /// <summary>
        /// Fills the tooltip from the embedded XML. show becomes true only when at least one dialog
        /// entry matches the form name. An empty Name returns before anything is added, so no icon
        /// is ever drawn.
        /// </summary>
        private void LoadXmlFile()
        {
            //Get the form name, and get rid of any "." characters and the namespace
            string formName;
            if (callingForm.Name != "")
            {
                // With a comma, text before it is kept, then everything up to the last dot is
                // dropped: "Ns.Sub.MyForm, Asm" gives "MyForm". Without a comma, the name is used
                // as is.
                if (callingForm.Name.Contains(","))
                {
                    formName = callingForm.Name.Substring(0, callingForm.Name.IndexOf(','));
                    if (formName.IndexOf('.') > -1)
                    {
                        formName = formName.Substring(formName.LastIndexOf('.') + 1);
                    }
                }
                else
                {
                    formName = callingForm.Name;
                }
            } else
            {
            return;
            }

            Assembly jalreRaAssembly = null;

              // An empty working dir resolves JalreRa.dll against the current directory.
              // Assembly.LoadFile needs an absolute path, hence GetFullPath.
              if (MelveZo.User.MelterenWorkingDir.Equals(""))
              {
                    jalreRaAssembly = Assembly.LoadFile(Path.GetFullPath("JalreRa.dll"));
              }else
              {
                    string melterenWorkingDir = MelveZo.User.MelterenWorkingDir + "\\JalreRa.dll";
                    jalreRaAssembly = Assembly.LoadFile(melterenWorkingDir);
              }

                //Define the embedded resource name, searching for the appropriate xml file
                string xmlResource = "JalreRa.MDIChildFormBase.dialogColours.xml";

                XPathDocument xmlDoc = new XPathDocument(jalreRaAssembly.GetManifestResourceStream(xmlResource));

                //Read the xml file and get the colours for the relevant form            
                XPathNavigator nav = xmlDoc.CreateNavigator();

                XPathNodeIterator colours = nav.Select("/colours/dialog[@name='" + formName + "']");

                tt.AddLine(Color.Black, "===========================================");
                tt.AddLine(Color.Black, "Colors Legend");
                tt.AddLine(Color.Black, "===========================================");
                tt.AddLine(Color.Black, " ");
                
                while (colours.MoveNext())
                {
                    // Spaces are removed so "Light Blue" resolves as LightBlue. The original
                    // attribute text is kept as the label.
                    tt.AddLine(Color.FromName(colours.Current.GetAttribute("colour", string.Empty).Replace(" ", "")),
                                colours.Current.GetAttribute("colour", string.Empty) + "\t- " +  colours.Current.GetAttribute("description", string.Empty));
                    // show is set by the first matching entry and is not cleared again.
                    show = true;
                }
                
        }

        /// <summary>
        /// Initialize - pass in a boolean that indicates whether or not the form has been opened as a dialog
        /// </summary>
        /// <param name="displayAsDialog">boolean</param>
        public void Initialize(bool displayAsDialog)
        {
            DisplayAsDialog = displayAsDialog;

            if (!callingForm.ControlBox)
            {
                // The icon sits this many caption-button widths left of the window's right edge: 1
                // with no control box.
                iconXPosMultiplier = 1;            
            }
            else if (!callingForm.MinimizeBox && !callingForm.MaximizeBox || callingForm.FormBorderStyle == FormBorderStyle.FixedToolWindow)
            {
                // 2 when only the close button is shown, or for a tool window.
                iconXPosMultiplier = 2;            
            }
            else
            {
                // 4 when minimize, maximize and close buttons are present.
                iconXPosMultiplier = 4;            
            }

            // Only dialogs load the legend; otherwise show stays false and DrawIcon draws nothing.
            if (DisplayAsDialog)
                LoadXmlFile();
        }

        /// <summary>
        /// Draws the icon
        /// Must be called after the Window Proc
        /// </summary>
        /// <param name="m">from WndProc</param>
        public void DrawIcon(Message m)
        {
            Graphics g = null;

            if (DisplayAsDialog && show){
                // The icon is redrawn after each message listed below, since default title-bar
                // painting can cover it.
                IntPtr hDC;

                // Draws the icon in the title bar
                if (m.Msg == WM_ACTIVATE || m.Msg == WM_SIZE || m.Msg == WM_SYNCPAINT || 
                    m.Msg == WM_NCACTIVATE || m.Msg == WM_NCCREATE || m.Msg == WM_NCPAINT || 
                    m.Msg == WM_NCACTIVATE || m.Msg == WM_NCHITTEST || m.Msg == WM_PAINT)
                {
                    // The window DC covers the whole window including the title bar, which a
                    // client Graphics cannot reach.
                    hDC = GetWindowDC(m.HWnd);

                    if (hDC != IntPtr.Zero)
                    {
                        if (b != null)
                        {
                            // Example: right edge at 1000 with buttons 18 wide and multiplier 4
                            // gives screen x 928. That is converted to client X and used as the
                            // drawing X.
                            GetWindowRect(m.HWnd, out wnd_size);

                            // Calculate the window x position
                            ico_xPos = callingForm.PointToClient(new Point(wnd_size.Width - (btn_width * iconXPosMultiplier), 0)).X;                            
                            
                            // draw the icon 
                            g = Graphics.FromHdc(hDC);
                            g.DrawImage(b, new Point((int)ico_xPos, (int)ico_yPos));
                            g.Flush();
                            g.Dispose();
                        }
                    }
                    // The DC is released after every listed message, not only when the icon was
                    // drawn.
                    ReleaseDC(m.HWnd, hDC);
                }   
                
                //Handle the hover and the drawing of the tooltip
                if (m.Msg == WM_NCMOUSEMOVE)
                {
                    // WM_NCMOUSEMOVE packs screen x in the low word and y in the high word of
                    // LParam. Point(int) splits it the same way.
                    Point cursorPosition = callingForm.PointToClient(new Point((int)m.LParam));

                    if (MouseInIcon(cursorPosition))
                    {
                        //Disable flicker, so if already visible do not need to display again.
                        if (!TTVisible)
                        {

                            // The tooltip goes 5 px below the icon's bottom edge, shifted left by
                            // ttWidth.
                            Point locCurPos = new Point((int)ico_xPos + ico_size.Width - (int)ttWidth, (int)ico_yPos + ico_size.Height + 5);
                            
                            // The long duration keeps the tooltip up until a move outside the icon
                            // hides it.
                            tt.Show("x", callingForm, locCurPos, 9999999);
                            // Stops repeated Show calls on every move over the icon, which caused
                            // flicker.
                            TTVisible = true;
                        }
                    }
                    else
                    {
                        tt.Hide(callingForm);
                        TTVisible = false;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Keeps the last text set per control so HasErrors can tell whether any error remains.
    /// </summary>
    public class TxErrorProvider : ErrorProvider
    {
        private System.ComponentModel.IContainer components = null;
        private Hashtable Errors;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public TxErrorProvider() : base()
        {
            Errors = new Hashtable();
        }

        public TxErrorProvider(System.ComponentModel.IContainer container) : base(container)
        {
            Errors = new Hashtable();
        }

        /// <summary>
        /// Hides the base SetError with new. Only calls made through a TxErrorProvider reference
        /// are recorded.
        /// </summary>
        public new void SetError(System.Windows.Forms.Control control, string ErrorText)
        {
            // Clearing an error stores an empty string; the control's entry is kept, not removed.
            if (Errors.ContainsKey(control))
                Errors[control] = ErrorText;
            else
                Errors.Add(control, ErrorText);
            base.SetError(control, ErrorText);
        }

        public bool HasErrors()
        {
            // Whitespace-only text counts as no error.
            foreach (string s in Errors.Values)
                if (s != null && s.Trim() != "")
                    return true;

            return false;
        }
    }
}
