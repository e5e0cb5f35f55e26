using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Alvovio.Resources;
using Alvovio.UI.Properties;
using MenuStatusStripTheme = Alvovio.UI.Themes.Enterprise.MenuStatusStrip;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// MenuStrip with additional StatusStrip capabilities
    /// </summary>
    [ToolboxBitmap(typeof(MenuStrip))]
    public class MenuStatusStrip : MenuStrip
    {
        #region Event Handers
        /// <summary>
        /// Raised when one of the items in StatusItems is clicked.
        /// </summary>
        public event StatusItemClickedHandler StatusItemClicked;

        /// <summary>
        /// Raised when one of the items in StatusItems is double clicked
        /// </summary>
        public event StatusItemDoubleClickedHandler StatusItemDoubleClicked;

        /// <summary>
        /// Raised when one of the items in StatusItems becomes visible or invisible
        /// </summary>
        public event StatusItemVisibleChangedHandler StatusItemVisibleChanged;
        #endregion

        #region Constants and Defined Types
        /// <summary>
        /// Style of menu when it gets resized and not all status items can fit on the menu.
        /// </summary>
        public enum HideItemsDirectionStyle
        {
            /// <summary>
            /// Left walks StatusItems from first to last, so the last items are hidden first when
            /// space runs out.
            /// </summary>
            Left,
            /// <summary>
            /// Right walks StatusItems from last to first, so the first items are hidden first when
            /// space runs out.
            /// </summary>
            Right
        }
        #endregion

		#region Static Fields
        /// <summary>
        /// Created once in the static constructor and shared by every MenuStatusStrip.
        /// </summary>
        public static readonly Bitmap ErrorIcon;
        public static readonly Bitmap InfoIcon;
        public static readonly Bitmap SuccessIcon;
        public static readonly Bitmap WarningIcon;
        #endregion

        #region Instance Fields
        private HideItemsDirectionStyle hideItemsDirection = HideItemsDirectionStyle.Right;
        private ArrangedItemsCollection<ToolStripItem> statusStripItems;
        /// <summary>
        /// Stores the visibility each status item should have. Its keys track StatusItems through
        /// the added and removed handlers, and the item's real Visible value is worked out from
        /// this entry and the free width.
        /// </summary>
        private Dictionary<ToolStripItem, bool> preferredItemVisibility;
        private bool enableDoubleClick;
        private Font ourFont;
        private System.ComponentModel.IContainer components;
		#endregion

        /// <summary>
        /// Class constructor
        /// </summary>
        public MenuStatusStrip()
        {
            InitializeComponent();
            
            //Theme
            this.Height = MenuStatusStripTheme.Height;
            // The Font getter always returns this theme font.
            this.ourFont = MenuStatusStripTheme.Font;

            statusStripItems = new ArrangedItemsCollection<ToolStripItem>();
            preferredItemVisibility = new Dictionary<ToolStripItem, bool>();

            statusStripItems.ArrangedItemAdded += OnStatusItemAdded;
            statusStripItems.ArrangedItemRemoved += OnStatusItemRemoved;
        }

		#region Class Constructor
		/// <summary>
		/// Static class constructor
		/// </summary>
		static MenuStatusStrip()
		{
            ErrorIcon = Alvovio.UI.Properties.Resources.status_bad_16;
            // The top-left pixel's color becomes the transparent color.
            ErrorIcon.MakeTransparent(ErrorIcon.GetPixel(0, 0));

            InfoIcon = Alvovio.UI.Properties.Resources.Icon_Information_16;
            InfoIcon.MakeTransparent(InfoIcon.GetPixel(0, 0));

            WarningIcon = Alvovio.UI.Properties.Resources.status_problem_16;
            WarningIcon.MakeTransparent(WarningIcon.GetPixel(0, 0));

            SuccessIcon = Alvovio.UI.Properties.Resources.status_good_16;
            SuccessIcon.MakeTransparent(SuccessIcon.GetPixel(0, 0));
        }
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MenuStatusStrip
			// 
			this.BackgroundImage = Alvovio.UI.Properties.Resources.tile_menubar;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Resize += new System.EventHandler(this.MenuStatusStrip_Resize);
			this.ResumeLayout(false);
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Layout of the items in the menu.
		/// </summary>
        private void LayoutStatusStrips()
        {
            //Nothing to lay out.
            if (statusStripItems == null || statusStripItems.Count == 0)
                return;

            // The whole strip width is available when there are no visible left-aligned items.
            int availableWidth = this.Width; //Width remaining after all left-aligned items
                                             //have been placed

            //Find the absolute .Right boundary for the remaining space
            //(i.e. to the right of the rightmost left-aligned item).
            if (this.Items.Count > 0)
            {
                ToolStripItem rightMostLeftAlignedItem = null;
                // Picks the visible left-aligned item with the greatest Bounds.Right, whatever its
                // position in Items. For example, if Width is 800 and that item ends at 300, then
                // 500 is available.
                for (int crawl = Items.Count - 1; crawl >= 0; --crawl)
                {
                    if (Items[crawl].Visible)
                        if (Items[crawl].Alignment == ToolStripItemAlignment.Left)
                        {
                            if (rightMostLeftAlignedItem != null)
                                if (rightMostLeftAlignedItem.Bounds.Right >= Items[crawl].Bounds.Right)
                                    continue;

                            rightMostLeftAlignedItem = Items[crawl];
                        }
                }
                if (rightMostLeftAlignedItem != null)
                    availableWidth = this.Width - rightMostLeftAlignedItem.Bounds.Right;
            }


            int currentlyUsedWidth = 0;
            if (hideItemsDirection == HideItemsDirectionStyle.Right)
            {
                //Iterate over the items collection in reverse.
                for (int i = statusStripItems.Count - 1; i >= 0; --i)
                {
                    // Only items that should be visible use up width. Because the running total
                    // only grows, once one item fails to fit, every item after it in this walk is
                    // hidden as well.
                    if (preferredItemVisibility[statusStripItems[i]])
                        currentlyUsedWidth += statusStripItems[i].Width;
                    // Fitting is strict. For example, with 200 available and widths 80, 90, 40,
                    // the totals are 80, 170, 210, so the third item is hidden. A total exactly
                    // equal to the available width also hides the item.
                    statusStripItems[i].Visible = ((currentlyUsedWidth < availableWidth) && preferredItemVisibility[statusStripItems[i]]);
                }
            }
            else
            {
                for (int i = 0; i < statusStripItems.Count; ++i)
                {
                    if (preferredItemVisibility[statusStripItems[i]])
                        currentlyUsedWidth += statusStripItems[i].Width;
                    statusStripItems[i].Visible = ((currentlyUsedWidth < availableWidth) && preferredItemVisibility[statusStripItems[i]]);
                }
            }
		}

        /// <summary>
        /// Sets the desired visible setting of a ToolStripItem in the StatusItems collection.
        /// Simply setting that item's .Visible property will not be equivalent to calling this
        /// method. Note that this method may choose to hide an item even if
        /// you pass preferredVisibility = true, if there is not enough real-estate to display it.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="preferredVisibility"></param>
        public void SetPreferredVisibility(ToolStripItem item, bool preferredVisibility)
        {
            if (item == null)
                throw new ArgumentNullException(Alvovio.Resources.StringTable.GetString("MENUSTATUS_ITEM_NULL"));

            // Without this check, the dictionary lookup below would throw KeyNotFoundException for
            // an unknown item.
            if (!this.StatusItems.Contains(item))
                throw new ArgumentException(Alvovio.Resources.StringTable.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS") + ": " + item.ToString());

            // Layout runs again only when the preference actually changes.
            if (preferredItemVisibility[item] != preferredVisibility)
            {
                preferredItemVisibility[item] = preferredVisibility;
                //Being careful not to call StatusItems[x].Visible = false, otherwise
                //preferredItemVisibility will get screwed up.
                LayoutStatusStrips();
            }
        }

        /// <summary>
        /// Gets this ToolStripItem's preferred visibility relative to the other ToolStripItems
        /// in the StatusItems collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool GetPreferredVisibility(ToolStripItem item)
        {
            if (item == null)
                throw new ArgumentNullException(Alvovio.Resources.StringTable.GetString("MENUSTATUS_ITEM_NULL"));

            if (!this.StatusItems.Contains(item))
                throw new ArgumentException(Alvovio.Resources.StringTable.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS") + ": " + item.ToString());

            return preferredItemVisibility[item];
        }
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Layout the status strips when the menu is resized.
		/// </summary>
        private void MenuStatusStrip_Resize(object sender, EventArgs e)
        {
            LayoutStatusStrips();
        }

        //Fires when one of the status items gets added.
        private void OnStatusItemAdded(object sender, ToolStripItem item, int index)
        {
            // Dictionary.Add throws if the item is already present, so the same item cannot be
            // added to StatusItems twice.
            preferredItemVisibility.Add(item, true);
            // Keeps the 16-pixel status icons at their natural size.
            item.ImageScaling = ToolStripItemImageScaling.None;
            item.Click += OnStatusItemClick;
            item.DoubleClick += OnStatusItemDoubleClick;
            item.VisibleChanged += OnStatusItemVisibleChanged;

            // Right alignment keeps status items out of the left-aligned scan in
            // LayoutStatusStrips and out of the count made by the insertion crawl below.
            item.Alignment = ToolStripItemAlignment.Right;

            // An item that is last in StatusItems is appended to the end of Items.
            if (index == this.StatusItems.Count - 1)
            {
                this.Items.Add(item);
            }
            else
            {
                // Otherwise, index counts non-left-aligned entries in Items, and the item is
                // inserted in front of the index-th one. For example, with [File, Edit, S0, S1]
                // and index 1, the insertion point is 3, in front of S1. If no match is found, the
                // point stays at 0.
                int menuStripInsertionPoint = 0;
                if (this.StatusItems.Count > 0)
                {
                    if (index != 0)
                        for (int crawl = 0; crawl < this.Items.Count; ++crawl)
                        {
                            if (Items[crawl].Alignment != ToolStripItemAlignment.Left)
                            {
                                --index;
                                if (index == -1)
                                {
                                    menuStripInsertionPoint = crawl;
                                    break;
                                }
                            }
                        }
                }
                this.Items.Insert(menuStripInsertionPoint, item);
            }
            // A new item takes the current EnableDoubleClick setting.
            item.DoubleClickEnabled = this.EnableDoubleClick;
            LayoutStatusStrips();
        }

        private void OnStatusItemRemoved(object sender, ToolStripItem item, int index)
        {
            item.Click -= OnStatusItemClick;
            item.DoubleClick -= OnStatusItemDoubleClick;
            item.VisibleChanged -= OnStatusItemVisibleChanged;
            this.Items.Remove(item);
            preferredItemVisibility.Remove(item);
            LayoutStatusStrips();
        }

        private void OnStatusItemClick(object itemSender, EventArgs e)
        {
            if (StatusItemClicked != null)
                StatusItemClicked(this, (ToolStripItem)itemSender);
        }

        private void OnStatusItemDoubleClick(object itemSender, EventArgs e)
        {
            if (StatusItemDoubleClicked != null)
                StatusItemDoubleClicked(this, (ToolStripItem)itemSender);
        }

        private void OnStatusItemVisibleChanged(object itemSender, EventArgs e)
        {
            if (StatusItemVisibleChanged != null)
                StatusItemVisibleChanged(this, (ToolStripItem)itemSender);
        }
		#endregion

		#region Properties

        /// <summary>
        /// Returns the collection of items that should be displayed right-aligned.
        /// </summary>
        [Browsable(false)]
        public ArrangedItemsCollection<ToolStripItem> StatusItems
        {
            get
            {
                return statusStripItems;
            }
        }

        /// <summary>
        /// Controls the order in which status items are hidden when the menu
        /// gets resized.
        /// </summary>
        [Description("Items on which side are hidden first when the menu is resized.")]
        [Browsable(true)]
        [Category("Behavior")]
        public HideItemsDirectionStyle HideItemsDirection
        {
            get
            {
                return hideItemsDirection;
            }
            set
            {
                // Setting the same value again does not trigger another layout.
                if (hideItemsDirection != value)
                {
                    hideItemsDirection = value;
                    LayoutStatusStrips();
                }
            }
        }

        /// <summary>
        /// Controls whether the status items will raise double click events.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Should the status items raise double click events.")]
        public bool EnableDoubleClick
        {
            get
            {
                return enableDoubleClick;
            }
            set
            {
                if (value == enableDoubleClick)
                    return;

                enableDoubleClick = value;
                foreach (ToolStripItem item in this.StatusItems)
                {
                    item.DoubleClickEnabled = enableDoubleClick;
                }
            }
        }

		/// <summary>
		/// The getter ignores the setter. Font always reads back as the theme font, even though the
		/// value is still passed to the base.
		/// </summary>
		[Browsable(false)]
		public override Font Font
		{
			get{ return ourFont; }
			set{ base.Font = value; }
		}

		[Browsable(false)]
		public new Color BackColor
		{
			get{return base.BackColor; }
			// The setter does nothing only when called through a MenuStatusStrip reference.
			// Through a MenuStrip or Control reference, the base setter still runs.
			set{}
		}

		[Browsable(false)]
		public new bool AutoSize
		{
			get{ return base.AutoSize; }
			set{}
		}

		[Browsable(false)]
		public new Size AutoScrollMargin
		{
			get{ return base.AutoScrollMargin; }
			set{}
		}

		[Browsable(false)]
		public new Size AutoScrollMinSize
		{
			get{ return base.AutoScrollMinSize; }
			set{}
		}

		[Browsable(false)]
		public new Size MaximumSize
		{
			get{ return base.MaximumSize; }
			set{}
		}

		[Browsable(false)]
		public new Size MinimumSize
		{
			get{ return base.MinimumSize; }
			set{}
		}
		#endregion
    }
}
