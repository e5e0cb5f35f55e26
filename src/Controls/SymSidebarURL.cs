using System;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Windows.Forms;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Controls 
{
	/// <summary>
	/// A SideBar Item that uses a customized VC
	/// </summary>
	public class SymSidebarURL : SymSidebarItem
	{
		// Constructors

		/// <summary>
		/// Initialize a new instance of the SymSidebarURL class with specified text
		/// </summary>
		public SymSidebarURL(string text) : base(text)
		{
            // All URL items share the single SymSidebarURLVC instance.
            this.VC = SymSidebarURLVC.Instance;
		}

		/// <summary>
		/// Initialize a new instance of the SymSidebarURL class with specified text and image.
		/// </summary>
		public SymSidebarURL(string text, Image image) : base(text, image)
		{
            this.VC = SymSidebarURLVC.Instance;
		}

		/// <summary>
		/// Initialize a new instance of the SymSidebarURL class with specified text, image and handler.
		/// </summary>
		public SymSidebarURL(string text, Image image,
			EventHandler clickEvent) : base(text, image, clickEvent)
		{
            this.VC = SymSidebarURLVC.Instance;
		}

        /// <summary>
        /// Initialize a new instance of the SymSidebarURL class with specified text and handler.
        /// </summary>
        public SymSidebarURL(string text,
            EventHandler clickEvent)
            : base(text, clickEvent)
        {
            this.VC = SymSidebarURLVC.Instance;
        }

    }

    /// <summary>
    /// Draws SymSidebarItem nodes with fixed-height rows and the SymSidebar colors and fonts. Any
    /// other node falls back to the base drawing.
    /// </summary>
    internal class SymSidebarItemVC : DefaultNodeVC
    {
        private const int vertTextGap = 4;
        private static SymSidebarItemVC theInstance;

        /// <summary>
        /// The width comes from the base measurement, but the height is always ItemFont.Height plus
        /// 4. For example, a 13-pixel font gives 17-pixel rows.
        /// </summary>
        public override Size MeasureSize(TreeControl tc, Node n, Graphics g)
        {
            // Let base class perform initial calculation
            Size sz = base.MeasureSize(tc, n, g);

            // Height is fixed
            int fixedHeight = SymSidebar.ItemFont.Height +
                              vertTextGap;

            // Return revised size
            return new Size(sz.Width, fixedHeight);
        }

        public override void DrawText(TreeControl tc, Node n, Graphics g,
                                Rectangle rect, int hotLeft)
        {
            if (n is SymSidebarItem)
            {
                // Cast to correct types
                SymSidebarTreeControl sbtc = (SymSidebarTreeControl)tc;
                SymSidebarItem item = (SymSidebarItem)n;

                // Work with these objects
                Font textFont = SymSidebar.ItemFont;
                Brush textBrush = new SolidBrush(SymSidebar.ItemForeColor);
                // When disposeTextBrush is true, textBrush was created here and has to be
                // disposed. When it is false, textBrush is a SystemBrushes brush, which must not
                // be disposed.
                bool disposeTextBrush = true;
                try
                {
                    // Items that are not selectable draw their text in gray
                    if (!n.Selectable)
                    {
                        // The flag is cleared before the swap to SystemBrushes.GrayText, so the
                        // finally block never disposes the system brush.
                        disposeTextBrush = false;
                        textBrush.Dispose();
                        textBrush = SystemBrushes.GrayText;
                    }

                    // By default the item is 'Normal'
                    Color backColor = SymSidebar.ItemBackColor;

                    // Are we selected, hot or neither?
                    if (n.IsSelected)
                    {
                        // Active item is 'Selected'
                        backColor = SymSidebar.SelectedBackColor;
                    }
                    else if (sbtc.IsHotNode(n) && n.Selectable)
                    {
                        // Hot item uses the hot colors
                        backColor = SymSidebar.HotBackColor;

                        // Dispose of and forget old brush
                        if (disposeTextBrush)
                        {
                            // This branch needs Selectable, so the gray brush is never in use
                            // here. The check still prevents a second dispose.
                            disposeTextBrush = false;
                            textBrush.Dispose();
                        }

                        // Create the new brush we using for drawing with
                        textBrush = new SolidBrush(SymSidebar.ItemHotForeColor);
                        // The hot brush is owned here again, so the finally block disposes it.
                        disposeTextBrush = true;
                    }

                    // Draw background using selected brush
                    Brush backBrush = new SolidBrush(backColor);
                    try
                    {
                        g.FillRectangle(backBrush, rect);
                    }
                    finally
                    {
                        backBrush.Dispose();
                    }

                    // Do we need to draw focus rectangle?
                    if (sbtc.IsActiveNode(n) && n.Selectable)
                    {
                        // Yes, then for displaying the rectangle
                        ControlPaint.DrawFocusRectangle(g, rect);
                    }

                    StringFormat textFormat = new StringFormat();
                    textFormat.Alignment = StringAlignment.Near;
                    // NoWrap keeps the text on the single fixed-height row that MeasureSize
                    // returns.
                    textFormat.FormatFlags = StringFormatFlags.NoWrap;
                    g.DrawString(n.Text, textFont, textBrush, rect, textFormat);
                    textFormat.Dispose();
                }
                finally
                {
                    if (disposeTextBrush)
                        textBrush.Dispose();
                }
            }
            else
            {
                // Let base class draw
                base.DrawText(tc, n, g, rect, hotLeft);
            }
        }

        /// <summary>
        /// Created on first use and then returned to every caller.
        /// </summary>
        public static SymSidebarItemVC Instance
        {
            get
            {
                if (theInstance != null)
                    return theInstance;

                return theInstance = new SymSidebarItemVC();
            }
        }
    }

    /// <summary>
    /// Draws the base item first, so the background, hot state and focus rectangle are in place,
    /// then draws the text again over it in blue using URLFont.
    /// </summary>
    internal class SymSidebarURLVC : SymSidebarItemVC
    {
        private static SymSidebarURLVC theInstance;

        public override void DrawText(TreeControl tc, Node n, Graphics g,
            Rectangle rect, int hotLeft)
        {
            // Let base class perform initial drawing of a standard node
            base.DrawText(tc, n, g, rect, hotLeft);

            if (n is SymSidebarURL)
            {
                // Draw the text in blue
                Brush textBrush = new SolidBrush(Color.Blue);
                try
                {
                    //Draw URL case
                    Font textFont = SymSidebar.URLFont;
                    StringFormat textFormat = new StringFormat();
                    textFormat.Alignment = StringAlignment.Near;
                    g.DrawString(n.Text, textFont, textBrush, rect, textFormat);
                    textFormat.Dispose();
                }
                finally
                {
                    textBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Created on first use and then returned to every caller, separately from
        /// SymSidebarItemVC.Instance.
        /// </summary>
        public static new SymSidebarURLVC Instance
        {
            get
            {
                if (theInstance != null)
                    return theInstance;

                return theInstance = new SymSidebarURLVC();
            }
        }
    }

}
