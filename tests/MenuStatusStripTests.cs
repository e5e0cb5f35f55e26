/*
 * Exercises MenuStatusStrip, whose StatusItems collection holds items shown right-aligned after
 * the menu items. Each test starts from a shown 700-wide form with File and Edit menus, and adds
 * the labels s0 to s2 as it needs them. The tests cover order and removal, click, double-click and
 * visibility-change events, and hiding items from one side when the strip narrows. They also cover
 * preferred visibility, argument checks and the bundled images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using Alvovio.Resources;
using Alvovio.UI.Controls;

namespace Alvovio.UI.Tests
{
	public class MenuStatusStripTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly MenuStatusStrip strip = new MenuStatusStrip();
		private readonly ToolStripItem s0 = new ToolStripLabel("First status");
		private readonly ToolStripItem s1 = new ToolStripLabel("Second status");
		private readonly ToolStripItem s2 = new ToolStripLabel("Third status");

		public MenuStatusStripTests()
		{
			form.Width = 700;
			strip.Items.Add(new ToolStripMenuItem("File"));
			strip.Items.Add(new ToolStripMenuItem("Edit"));
			form.Controls.Add(strip);
			form.Show();
			UI.Settle();
		}

		public void Dispose()
		{
			form.Close();
		}

		[Fact]
		public void StatusItemsStandAtTheRightAndReportClicks()
		{
			List<ToolStripItem> clicked = new List<ToolStripItem>();
			strip.StatusItemClicked += delegate(object sender, ToolStripItem item) { clicked.Add(item); };
			strip.StatusItems.Add(s0);
			strip.StatusItems.Add(s2);
			// Inserting at 1 puts s1 between s0 and s2 in Items as well, so the strip follows the
			// collection's order.
			strip.StatusItems.Insert(1, s1);
			UI.Settle();

			Assert.Equal(new[] { "File", "Edit", "First status", "Second status", "Third status" }, Texts());
			Assert.All(strip.StatusItems, item => Assert.Equal(ToolStripItemAlignment.Right, item.Alignment));
			// With right alignment, the first status item starts after the Edit menu's right edge.
			Assert.True(s0.Bounds.Left > strip.Items[1].Bounds.Right);

			s1.PerformClick();
			Assert.Equal(new[] { s1 }, clicked);

			strip.StatusItems.Remove(s1);
			Assert.Equal(new[] { "File", "Edit", "First status", "Third status" }, Texts());
			// A removed item's click is not reported. Once the item is added back its clicks are
			// reported again, so the list ends with s1 twice.
			s1.PerformClick();
			strip.StatusItems.Add(s1);
			s1.PerformClick();
			Assert.Equal(new[] { s1, s1 }, clicked);
		}

		[Theory]
		[InlineData(MenuStatusStrip.HideItemsDirectionStyle.Right, false, true)]
		[InlineData(MenuStatusStrip.HideItemsDirectionStyle.Left, true, false)]
		public void NarrowingHidesItemsFromTheNamedSide(MenuStatusStrip.HideItemsDirectionStyle direction, bool firstShown, bool lastShown)
		{
			strip.HideItemsDirection = direction;
			foreach (ToolStripItem item in new[] { s0, s1, s2 })
			{
				// Fixed 80-pixel widths make the room needed for all three items predictable.
				item.AutoSize = false;
				item.Width = 80;
			}
			strip.StatusItems.Add(s0);
			strip.StatusItems.Add(s1);
			strip.StatusItems.Add(s2);
			UI.Settle();
			// Room for the menus and all three items plus one pixel. For example, Edit ending at
			// 80 gives 80 + 240 + 1 = 321.
			int roomForAll = strip.Items[1].Bounds.Right + s0.Width + s1.Width + s2.Width + 1;

			// Ten pixels short of that, one item must go. Right hides s2, Left hides s0, and s1
			// stays either way.
			form.ClientSize = new System.Drawing.Size(roomForAll - 10, form.ClientSize.Height);
			UI.Settle();
			Assert.Equal(new[] { firstShown, true, lastShown }, new[] { s0.Visible, s1.Visible, s2.Visible });

			// With room again, every hidden item comes back.
			form.ClientSize = new System.Drawing.Size(roomForAll + 10, form.ClientSize.Height);
			UI.Settle();
			Assert.Equal(new[] { true, true, true }, new[] { s0.Visible, s1.Visible, s2.Visible });
		}

		[Fact]
		public void PreferredVisibilityKeepsAnItemHiddenAndReportsIt()
		{
			List<ToolStripItem> changed = new List<ToolStripItem>();
			strip.StatusItemVisibleChanged += delegate(object sender, ToolStripItem item) { changed.Add(item); };
			strip.StatusItems.Add(s0);
			strip.StatusItems.Add(s1);
			UI.Settle();

			// An item whose preferred visibility is false stays hidden even when the strip widens,
			// and hiding it raises StatusItemVisibleChanged.
			strip.SetPreferredVisibility(s0, false);
			form.Width += 100;
			UI.Settle();
			Assert.False(s0.Visible);
			Assert.True(s1.Visible);
			Assert.False(strip.GetPreferredVisibility(s0));
			Assert.Contains(s0, changed);

			// Setting the preference back to true shows the item at once.
			strip.SetPreferredVisibility(s0, true);
			Assert.True(s0.Visible);
		}

		[Fact]
		public void PreferredVisibilityRefusesItemsThatAreNoStatusItems()
		{
			strip.StatusItems.Add(s0);

			// A null item throws ArgumentNullException carrying the table text. An item not in
			// StatusItems throws ArgumentException whose message starts with the table text.
			ArgumentNullException nullItem = Assert.Throws<ArgumentNullException>(() => strip.SetPreferredVisibility(null, true));
			Assert.Contains(StringTable.GetString("MENUSTATUS_ITEM_NULL"), nullItem.Message);
			ArgumentException other = Assert.Throws<ArgumentException>(() => strip.GetPreferredVisibility(s1));
			Assert.StartsWith(StringTable.GetString("MENUSTATUS_ITEM_NOT_IN_STATUSITEMS"), other.Message);

			// Adding an item that is already present throws and leaves the count at one. The
			// item's click is still reported only once afterwards.
			Assert.Throws<ArgumentException>(() => strip.StatusItems.Add(s0));
			Assert.Equal(1, strip.StatusItems.Count);
			int clicks = 0;
			strip.StatusItemClicked += delegate { ++clicks; };
			s0.PerformClick();
			Assert.Equal(1, clicks);
			strip.StatusItems.Remove(s0);
			Assert.Equal(new[] { "File", "Edit" }, Texts());
		}

		[Fact]
		public void DoubleClicksAreReportedWhenEnabled()
		{
			List<ToolStripItem> doubleClicked = new List<ToolStripItem>();
			strip.StatusItemDoubleClicked += delegate(object sender, ToolStripItem item) { doubleClicked.Add(item); };
			strip.StatusItems.Add(s0);
			// Items get DoubleClickEnabled only once EnableDoubleClick is set. Setting it also
			// updates items that were added before.
			Assert.False(s0.DoubleClickEnabled);

			strip.EnableDoubleClick = true;
			strip.StatusItems.Add(s1);
			Assert.True(s0.DoubleClickEnabled);
			Assert.True(s1.DoubleClickEnabled);
			// OnDoubleClick is protected, so it is invoked through reflection to raise DoubleClick
			// without a real mouse.
			typeof(ToolStripItem).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s1, new object[] { EventArgs.Empty });
			Assert.Equal(new[] { s1 }, doubleClicked);
		}

		[Fact]
		public void IconsAndBackgroundLoad()
		{
			foreach (Bitmap icon in new[] { MenuStatusStrip.ErrorIcon, MenuStatusStrip.InfoIcon, MenuStatusStrip.SuccessIcon, MenuStatusStrip.WarningIcon })
				Assert.Equal(new Size(16, 16), icon.Size);
			// Each of the four static icons must be 16 by 16, and the strip must have a background
			// image.
			Assert.NotNull(strip.BackgroundImage);
		}

		private string[] Texts()
		{
			List<string> texts = new List<string>();
			foreach (ToolStripItem item in strip.Items)
				texts.Add(item.Text);
			return texts.ToArray();
		}
	}
}
