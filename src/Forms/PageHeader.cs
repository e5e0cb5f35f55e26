using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// The header above the page shown by a ClassicWizard or a RandomAccessDialog: the page's
	/// HeaderTitle in bold and its HeaderDescription, hidden when its ShowHeader is false.
	/// </summary>
	internal class PageHeader : Panel
	{
		private readonly Label title = new Label();
		private readonly Label description = new Label();

		public PageHeader()
		{
			BackColor = SystemColors.Window;
			Dock = DockStyle.Top;
			Height = 52;
			Padding = new Padding(8, 6, 8, 6);
			title.Name = "labelHeaderTitle";
			title.Dock = DockStyle.Top;
			title.Height = 18;
			title.Font = new Font(Font, FontStyle.Bold);
			description.Name = "labelHeaderDescription";
			description.Dock = DockStyle.Fill;
			Controls.Add(description);
			Controls.Add(title);
		}

		public void ShowPage(RandomAccessOrWizardBasePage page)
		{
			title.Text = page.HeaderTitle;
			description.Text = page.HeaderDescription;
			Visible = page.ShowHeader;
		}
	}
}
