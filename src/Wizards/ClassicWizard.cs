using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.UI.Wizards
{
	/// <summary>
	/// Walks the user through its ClassicWizardPages in the order they were added, one page at a
	/// time, with Back, Next, Finish and Cancel. Pages whose ShowPage is false are skipped.
	/// </summary>
	public class ClassicWizard : BaseDialog
	{
		private readonly List<ClassicWizardPage> pages = new List<ClassicWizardPage>();
		private readonly PageArea pageArea = new PageArea();
		private readonly SymButton buttonBack;
		private readonly SymButton buttonNext;
		private readonly SymButton buttonFinish;
		private readonly SymButton buttonCancel;
		private int current = -1;

		public ClassicWizard()
		{
			SuspendLayout();
			ContentArea.Controls.Add(pageArea);
			BaseButtonBar.Height = 40;
			buttonBack = AddButton("buttonBack", "BUTTON_BACK", OnBack);
			buttonNext = AddButton("buttonNext", "BUTTON_NEXT", OnNext);
			buttonFinish = AddButton("buttonFinish", "BUTTON_FINISH", OnFinish);
			buttonCancel = AddButton("buttonCancel", "BUTTON_CANCEL", OnCancel);
			ClientSize = new Size(500, 360);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ResumeLayout();
		}

		/// <summary>
		/// Adds a page after the pages already added.
		/// </summary>
		public void AddPage(ClassicWizardPage page)
		{
			page.WizParent = this;
			pages.Add(page);
			pageArea.Add(page);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ShowPageAt(Neighbour(-1, 1));
		}

		/// <summary>
		/// Gives the index of the nearest page in the direction that is to be shown, or -1.
		/// </summary>
		private int Neighbour(int index, int direction)
		{
			for (int i = index + direction; i >= 0 && i < pages.Count; i += direction)
			{
				if (pages[i].ShowPage)
					return i;
			}
			return -1;
		}

		private void ShowPageAt(int index)
		{
			if (index < 0)
				return;
			current = index;
			ClassicWizardPage page = pages[current];
			pageArea.Show(page);

			buttonBack.Enabled = page.EnableButtonBack && Neighbour(current, -1) >= 0;
			buttonNext.Visible = page.ShowButtonNext;
			buttonNext.Enabled = page.EnableButtonNext && Neighbour(current, 1) >= 0;
			buttonFinish.Visible = page.ShowButtonFinish;
			buttonCancel.Visible = page.ShowButtonCancel;

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(buttonBack);
			if (page.ShowButtonNext)
				aligner.AddControl(buttonNext);
			if (page.ShowButtonFinish)
				aligner.AddControl(buttonFinish);
			if (page.ShowButtonCancel)
				aligner.AddControl(buttonCancel);
			aligner.Layout();
		}

		private void OnBack(object sender, EventArgs e)
		{
			if (pages[current].Back())
				ShowPageAt(Neighbour(current, -1));
		}

		private void OnNext(object sender, EventArgs e)
		{
			if (pages[current].Next())
				ShowPageAt(Neighbour(current, 1));
		}

		private void OnFinish(object sender, EventArgs e)
		{
			if (pages[current].Finish())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			if (pages[current].Cancel())
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
	}
}
