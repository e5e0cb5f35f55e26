/*
 * Builds a settings dialog whose pages are listed by group at the left and shown one at a time
 * beside that list. Pages are added in order before the dialog loads. OnLoad then lists only the
 * pages whose ShowPage is true and selects the first of them. Each change of selection validates
 * the page being left before it shows the new one. OK validates the current page, then applies
 * every dirty page and closes only if all of them succeed. Cancel asks every page and closes only
 * if all of them approve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Controls;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// A dialog of pages that the user opens in any order from a list at its left, grouped by
	/// PageGroup, then applies with OK or leaves with Cancel.
	/// </summary>
	public class RandomAccessDialog : BaseDialog
	{
		/// <summary>
		/// Every added page in order, hidden ones too. OK and Cancel walk this list, not the rows
		/// of pageList.
		/// </summary>
		private readonly List<RandomAccessOrWizardBasePage> pages = new List<RandomAccessOrWizardBasePage>();
		private readonly ListView pageList = new ListView();
		private readonly PageArea pageArea = new PageArea();
		private readonly SymButton buttonOK;
		private readonly SymButton buttonCancel;

		public RandomAccessDialog()
		{
			SuspendLayout();
			pageList.Name = "pageList";
			pageList.Dock = DockStyle.Left;
			pageList.Width = 160;
			pageList.View = View.Details;
			pageList.HeaderStyle = ColumnHeaderStyle.None;
			pageList.Columns.Add("", 150);
			pageList.MultiSelect = false;
			pageList.HideSelection = false;
			pageList.FullRowSelect = true;
			pageList.SelectedIndexChanged += OnPageListSelectedIndexChanged;
			ContentArea.Controls.Add(pageArea);
			ContentArea.Controls.Add(pageList);
			BaseButtonBar.Height = 40;
			buttonOK = AddButton("buttonOK", "BUTTON_OK", OnOK);
			buttonCancel = AddButton("buttonCancel", "BUTTON_CANCEL", OnCancel);
			ClientSize = new Size(600, 400);
			ResumeLayout();
		}

		/// <summary>
		/// Adds a page after the pages already added.
		/// </summary>
		public void AddPage(RandomAccessOrWizardBasePage page)
		{
			page.DlgParent = this;
			// PageIndex counts hidden pages, while the ListViewIndex set on load counts only
			// listed rows. The two differ once a page is hidden.
			page.PageIndex = pages.Count;
			pages.Add(page);
			pageArea.Add(page);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(buttonOK);
			aligner.AddControl(buttonCancel);
			aligner.Layout();

			// A group is created when a PageGroup is first used, so groups follow the order of
			// their first shown page. For example, pages in Basics, Basics and Looks give the
			// groups Basics, then Looks.
			Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				if (!page.ShowPage)
					continue;
				ListViewGroup group;
				if (!groups.TryGetValue(page.PageGroup, out group))
				{
					group = new ListViewGroup(page.PageGroup, page.PageGroup);
					groups.Add(page.PageGroup, group);
					pageList.Groups.Add(group);
				}
				ListViewItem item = new ListViewItem(page.PageTitle, group);
				item.Tag = page;
				pageList.Items.Add(item);
				// Recorded so that a refused page change can reselect this page's row.
				page.ListViewIndex = item.Index;
			}
			// Selecting the first row raises the selection handler, which shows that page. With no
			// shown pages, nothing is selected.
			if (pageList.Items.Count > 0)
				pageList.Items[0].Selected = true;
		}

		private void OnPageListSelectedIndexChanged(object sender, EventArgs e)
		{
			// In a single-select ListView a selection change first clears the old item and raises
			// this event with nothing selected. That pass is ignored.
			if (pageList.SelectedItems.Count == 0)
				return;
			RandomAccessOrWizardBasePage current = pageArea.Current;
			RandomAccessOrWizardBasePage page = (RandomAccessOrWizardBasePage)pageList.SelectedItems[0].Tag;
			if (page == current)
				return;
			if (current != null && current.ValidateOnPageExit && !current.ValidatePage())
			{
				// Selecting the page again brings this handler back with it, which then returns.
				pageList.Items[current.ListViewIndex].Selected = true;
				return;
			}

			// The page's Enabled is set from its PageEnabled each time the page is shown.
			page.Enabled = page.PageEnabled;
			pageArea.Show(page);
		}

		private void OnOK(object sender, EventArgs e)
		{
			// Only the page on screen is validated here.
			if (pageArea.Current != null && !pageArea.Current.ValidatePage())
				return;

			// Every dirty page is applied, even after one has failed. Pages that succeed are
			// cleared, and failed ones stay dirty so that the next OK applies them again.
			bool applied = true;
			foreach (RandomAccessOrWizardBasePage page in pages)
			{
				if (!page.Dirty)
					continue;
				if (page.Apply())
					page.Dirty = false;
				else
					applied = false;
			}
			if (applied)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			// Because &= always evaluates its right side, every page's Cancel is called, even
			// after one page has refused.
			bool approved = true;
			foreach (RandomAccessOrWizardBasePage page in pages)
				approved &= page.Cancel();
			if (approved)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
	}
}
