/*
 * Small checks of shared pieces. ListViewColumnSorter orders rows by the column's declared type,
 * and ImageTextComparer orders by image index, then text. DataGridViewSearchColumn shows its
 * values, stays read-only and sorts. ButtonBar widens a flagged button. BaseDialog replaces
 * string-table keys in its texts when it shows, leaving excluded controls alone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.UI.Tests
{
	public class SharedJobTests
	{
		private static ListView SortedList(System.Collections.IComparer sorter, params ListViewItem[] items)
		{
			ListView list = new ListView();
			list.Items.AddRange(items);
			// The handle is created before the sorter is set and Sort is called, so the returned
			// list is in the comparer's order.
			list.CreateControl();
			list.ListViewItemSorter = sorter;
			list.Sort();
			return list;
		}

		private static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
		}

		/// <summary>
		/// Each case's expected order differs from a plain ordinal sort: text ignores case, numbers
		/// compare as numbers, and Descending puts the latest date first.
		/// </summary>
		[Theory]
		[InlineData(typeof(string), SortOrder.Ascending, new[] { "apple", "Banana", "cherry" })]
		[InlineData(typeof(int), SortOrder.Ascending, new[] { "9", "10", "100" })]
		[InlineData(typeof(DateTime), SortOrder.Descending, new[] { "2024-03-01", "2023-12-31", "2023-01-15" })]
		public void ColumnSorterOrdersByTheColumnsType(Type columnType, SortOrder order, string[] expected)
		{
			ListViewColumnSorter sorter = new ListViewColumnSorter();
			sorter.SortColumn = 1;
			sorter.ColumnType = columnType;
			sorter.Order = order;
			// Rotated so that the input does not start in the expected order.
			string[] scrambled = { expected[1], expected[2], expected[0] };
			ListViewItem[] rows = scrambled.Select(text => new ListViewItem(new[] { "row", text })).ToArray();

			Assert.Equal(expected, Column(SortedList(sorter, rows), 1));
		}

		[Fact]
		public void ImageTextComparerOrdersByImageThenByTextWithNumbersAsNumbers()
		{
			// Items with image 0 come before those with image 1. Within image 0, "9" and "10"
			// compare as numbers.
			ListView list = SortedList(new ImageTextComparer(),
				new ListViewItem("b", 1), new ListViewItem("10", 0), new ListViewItem("a", 1), new ListViewItem("9", 0));

			Assert.Equal(new[] { "9", "10", "a", "b" }, Column(list, 0));
		}

		[Fact]
		public void SearchColumnsShowTheirValuesStayReadOnlyAndSort()
		{
			Form form = new Form();
			DataGridView grid = new DataGridView();
			grid.AllowUserToAddRows = false;
			DataGridViewSearchColumn name = new DataGridViewSearchColumn();
			name.Name = "Name";
			grid.Columns.Add(name);
			form.Controls.Add(grid);
			foreach (string value in new[] { "delta", "alpha", "charlie" })
				grid.Rows.Add(value);
			form.Show();
			UI.Settle();

			Assert.IsType<DataGridViewSearchCell>(grid.Rows[0].Cells[0]);
			Assert.Equal("delta", grid.Rows[0].Cells[0].FormattedValue);
			// Clearing ReadOnly is ignored, so the column stays read-only.
			name.ReadOnly = false;
			Assert.True(name.ReadOnly);
			grid.Sort(name, System.ComponentModel.ListSortDirection.Ascending);
			Assert.Equal(new object[] { "alpha", "charlie", "delta" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
			form.Close();
		}

		[Fact]
		public void AFlaggedButtonKeepsItselfWideEnoughForItsText()
		{
			SymButton button = new SymButton();
			button.Width = 40;
			// The bar does not host the button; flagging alone hooks the button's events.
			new ButtonBar().SetAutoResize508Button(button, true);

			button.Text = "A caption much wider than forty pixels";

			Assert.True(button.Width >= button.GetPreferredSize(System.Drawing.Size.Empty).Width);
		}

		[Fact]
		public void ADialogShowsTheTableTextsOfItsKeysWhenItLoads()
		{
			BaseDialog dialog = new BaseDialog();
			// Texts that are string-table keys are replaced when the dialog shows. Other texts and
			// excluded controls keep theirs.
			dialog.Text = "CAPTION_LICAGREE";
			Label key = new Label();
			key.Text = "BUTTON_CLOSE";
			Label plain = new Label();
			plain.Text = "Not a key";
			Button excluded = new Button();
			excluded.Text = "BUTTON_OK";
			UI.Find<Panel>(dialog, "ContentArea").Controls.AddRange(new Control[] { key, plain, excluded });
			dialog.ExcludeControlFromLocalization(excluded);

			// Before Show, the key is still the raw key.
			Assert.Equal("BUTTON_CLOSE", key.Text);
			dialog.Show();

			Assert.Equal(StringTable.GetString("CAPTION_LICAGREE"), dialog.Text);
			Assert.Equal(StringTable.GetString("BUTTON_CLOSE"), key.Text);
			Assert.Equal("Not a key", plain.Text);
			Assert.Equal("BUTTON_OK", excluded.Text);
			dialog.Close();
		}
	}
}
