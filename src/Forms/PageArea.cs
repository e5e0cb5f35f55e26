using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Where a ClassicWizard or a RandomAccessDialog shows its pages, one at a time, under a
	/// header with the page's HeaderTitle in bold and its HeaderDescription, hidden when the
	/// page's ShowHeader is false.
	/// </summary>
	internal class PageArea : Panel
	{
		private readonly Panel header = new Panel();
		private readonly Label title = new Label();
		private readonly Label description = new Label();
		private RandomAccessOrWizardBasePage current;

		public PageArea()
		{
			Dock = DockStyle.Fill;
			header.BackColor = SystemColors.Window;
			header.Dock = DockStyle.Top;
			header.Height = 52;
			header.Padding = new Padding(8, 6, 8, 6);
			title.Name = "labelHeaderTitle";
			title.Dock = DockStyle.Top;
			title.Height = 18;
			title.Font = new Font(Font, FontStyle.Bold);
			description.Name = "labelHeaderDescription";
			description.Dock = DockStyle.Fill;
			header.Controls.Add(description);
			header.Controls.Add(title);
			Controls.Add(header);
		}

		public RandomAccessOrWizardBasePage Current
		{
			get { return current; }
		}

		public void Add(RandomAccessOrWizardBasePage page)
		{
			page.Dock = DockStyle.Fill;
			page.Visible = false;
			Controls.Add(page);
			// In front of the header, so that the page fills what the header leaves.
			page.BringToFront();
		}

		/// <summary>
		/// Shows the page in place of the one shown, after running its Activate.
		/// </summary>
		public void Show(RandomAccessOrWizardBasePage page)
		{
			if (current != null)
				current.Visible = false;
			current = page;
			page.Activate();
			title.Text = page.HeaderTitle;
			description.Text = page.HeaderDescription;
			header.Visible = page.ShowHeader;
			page.Visible = true;
		}
	}
}
