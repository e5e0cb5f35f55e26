/*
 * Checks SymSidebarTreeControl rows. An item's handler runs on click, the link row draws in blue
 * and a picture row draws its image. A disabled item draws gray and ignores clicks, and each row
 * is the item font's height plus four pixels. Rows are hit by pixel position and checked by
 * rendering the control to a bitmap and searching it for a colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

using Alvovio.UI.Controls;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Tests
{
	public class SidebarTests : IDisposable
	{
		private readonly Form form = new Form();
		private readonly SymSidebarTreeControl sidebar = new SymSidebarTreeControl();
		/// <summary>
		/// For example, a 13-pixel font gives 17-pixel rows, so row 1 spans y 17 to 33.
		/// </summary>
		private readonly int rowHeight = Enterprise.SymSidebar.ItemFont.Height + 4;
		private int itemClicks;
		private int disabledClicks;
		private readonly SymSidebarItem disabled;

		public SidebarTests()
		{
			sidebar.Dock = DockStyle.Fill;
			sidebar.Nodes.Add(new SymSidebarItem("Open the settings", delegate { itemClicks++; }));
			sidebar.Nodes.Add(new SymSidebarURL("www.example.com"));
			disabled = new SymSidebarItem("Not now", delegate { disabledClicks++; });
			disabled.Enabled = false;
			sidebar.Nodes.Add(disabled);
			form.Controls.Add(sidebar);
			form.Show();
			UI.Settle();
		}

		public void Dispose()
		{
			form.Close();
		}

		private Point Row(int index)
		{
			// A point 10 pixels in from the left, halfway down the row.
			return new Point(10, index * rowHeight + rowHeight / 2);
		}

		[Fact]
		public void ClickingAnItemRunsItsHandlerAndTheLinkIsBlue()
		{
			UI.Click(sidebar, Row(0));

			Assert.Equal(1, itemClicks);
			Assert.True(sidebar.Nodes[0].IsSelected);
			Assert.True(RowHasColor(1, Color.Blue));

			Bitmap image = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(image))
				g.Clear(Color.Magenta);
			sidebar.Nodes.Add(new SymSidebarItem("Pictured", image));
			// Only the first 16 columns of the row are searched, which matches the 16-pixel
			// image's width.
			Assert.True(RowHasColor(3, Color.Magenta, 16));
		}

		[Fact]
		public void ADisabledItemIsGrayAndIgnoresClicks()
		{
			UI.Click(sidebar, Row(2));

			Assert.Equal(0, disabledClicks);
			Assert.False(disabled.IsSelected);
			Assert.True(RowHasColor(2, SystemColors.GrayText));
			Assert.False(RowHasColor(0, SystemColors.GrayText));
		}

		[Fact]
		public void RowsAreTheItemFontHighPlusFour()
		{
			// The last pixel of one row and the first pixel of the next land on different nodes,
			// and below the third row there is no node.
			Assert.Same(sidebar.Nodes[0], sidebar.GetNodeAt(new Point(10, rowHeight - 1)));
			Assert.Same(sidebar.Nodes[1], sidebar.GetNodeAt(new Point(10, rowHeight)));
			Assert.Same(sidebar.Nodes[2], sidebar.GetNodeAt(new Point(10, 3 * rowHeight - 1)));
			Assert.Null(sidebar.GetNodeAt(new Point(10, 3 * rowHeight)));
		}

		private bool RowHasColor(int row, Color color, int width = int.MaxValue)
		{
			using (Bitmap shot = new Bitmap(sidebar.Width, sidebar.Height))
			{
				sidebar.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
				// Scans the row top to bottom and left to right, returning true at the first exact
				// ARGB match.
				for (int y = row * rowHeight; y < (row + 1) * rowHeight; y++)
				{
					for (int x = 0; x < Math.Min(shot.Width, width); x++)
					{
						if (shot.GetPixel(x, y).ToArgb() == color.ToArgb())
							return true;
					}
				}
			}
			return false;
		}
	}
}
