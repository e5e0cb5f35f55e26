using System;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.UI.Example
{
	/// <summary>
	/// A window as a calling application would build it: a menu bar with status items, and a
	/// sidebar whose items open the licence agreement or report in the status bar.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();

			Form form = new Form();
			form.Text = "Alvovio.UI example";
			form.ClientSize = new Size(560, 320);

			MenuStatusStrip menu = new MenuStatusStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("File");
			file.DropDownItems.Add("Exit", null, delegate { form.Close(); });
			menu.Items.Add(file);
			ToolStripLabel status = new ToolStripLabel("Ready", MenuStatusStrip.InfoIcon);
			menu.StatusItems.Add(status);
			menu.StatusItemClicked += delegate(object sender, ToolStripItem item) { item.Text = "Ready"; };

			SymSidebarTreeControl sidebar = new SymSidebarTreeControl();
			sidebar.Dock = DockStyle.Left;
			sidebar.Width = 180;
			sidebar.Nodes.Add(new SymSidebarItem("License agreement", delegate
			{
				new EulaDialog("This example's licence agreement.\r\n\r\nUse it as you like.").Show();
			}));
			sidebar.Nodes.Add(new SymSidebarItem("Say hello", delegate { status.Text = "Hello"; }));
			sidebar.Nodes.Add(new SymSidebarURL("Status bar reset", delegate { status.Text = "Ready"; }));

			form.Controls.Add(sidebar);
			form.Controls.Add(menu);
			form.MainMenuStrip = menu;
			Application.Run(form);
		}
	}
}
