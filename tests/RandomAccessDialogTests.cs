/*
 * Tests RandomAccessDialog with four pages in two groups, one page hidden, so the list shows three
 * rows under Basics and Looks. The Page subclass validates and applies as its fields say and
 * counts its Apply calls. Each test gets a shown dialog and disposes of it afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Alvovio.UI.Forms;

namespace Alvovio.UI.Tests
{
	public class RandomAccessDialogTests : IDisposable
	{
		/// <summary>
		/// A caller's page, which validates and applies as it is told and counts its Apply calls.
		/// </summary>
		public class Page : RandomAccessOrWizardBasePage
		{
			public bool Valid = true;
			public bool Applies = true;
			public int Applied;

			public Page(string group, string title)
			{
				PageGroup = group;
				PageTitle = title;
				// The header title differs from the list text, so a test can tell that the header
				// follows the selected page.
				HeaderTitle = title + " settings";
			}

			public override bool ValidatePage()
			{
				return Valid;
			}

			public override bool Apply()
			{
				Applied++;
				return Applies;
			}
		}

		private readonly RandomAccessDialog dialog = new RandomAccessDialog();
		private readonly Page general = new Page("Basics", "General");
		private readonly Page hidden = new Page("Basics", "Hidden");
		private readonly Page network = new Page("Basics", "Network");
		private readonly Page colours = new Page("Looks", "Colours");
		private readonly ListView list;

		public RandomAccessDialogTests()
		{
			hidden.ShowPage = false;
			foreach (Page page in new[] { general, hidden, network, colours })
				dialog.AddPage(page);
			dialog.Show();
			UI.Settle();
			list = UI.Find<ListView>(dialog, "pageList");
		}

		public void Dispose()
		{
			dialog.Dispose();
		}

		private ListViewItem Item(Page page)
		{
			// Single throws when the page has no row, as with the hidden page.
			return list.Items.Cast<ListViewItem>().Single(item => item.Tag == page);
		}

		private void Select(Page page)
		{
			Item(page).Selected = true;
			UI.Settle(50);
		}

		private void Click(string button)
		{
			UI.Find<Button>(dialog, button).PerformClick();
		}

		[Fact]
		public void ListsThePagesByGroupShowsTheSelectedOneAndApplies()
		{
			Assert.Equal(new[] { "General", "Network", "Colours" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { "Basics", "Looks" }, list.Groups.Cast<ListViewGroup>().Select(g => g.Header));
			Assert.Same(list.Groups[1], Item(colours).Group);
			Assert.Same(dialog, colours.DlgParent);
			Assert.True(general.Visible);

			Select(colours);
			Assert.True(colours.Visible);
			Assert.False(general.Visible);
			Assert.Equal("Colours settings", UI.Find<Label>(dialog, "labelHeaderTitle").Text);

			colours.Dirty = true;
			Click("buttonOK");
			// Only the dirty page is applied. The clean pages, the hidden one included, are not
			// applied.
			Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { general.Applied, hidden.Applied, network.Applied, colours.Applied });
			Assert.False(colours.Dirty);
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			Assert.False(dialog.Visible);
		}

		[Fact]
		public void AnInvalidPageCannotBeLeft()
		{
			general.Valid = false;

			// Because general is invalid, selecting network is undone and general stays shown and
			// selected. OK also stops at the failed validation.
			Select(network);
			Assert.True(general.Visible);
			Assert.True(Item(general).Selected);
			Click("buttonOK");
			Assert.True(dialog.Visible);

			general.Valid = true;
			Select(network);
			Assert.True(network.Visible);
		}

		[Fact]
		public void APageThatFailsToApplyKeepsTheDialogOpenAndStaysDirty()
		{
			network.Dirty = true;
			network.Applies = false;
			colours.Dirty = true;

			// network fails to apply and colours still applies. colours is therefore cleared,
			// network stays dirty and the dialog stays open.
			Click("buttonOK");

			Assert.True(network.Dirty);
			Assert.False(colours.Dirty);
			Assert.True(dialog.Visible);
		}
	}
}
