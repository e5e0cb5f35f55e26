/*
 * Holds the tab an event concerns; only code in this assembly can create one.
 */
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	public class TabEventArgs
	{
		public readonly HighlanderNavBarTab Tab;

		internal TabEventArgs(HighlanderNavBarTab t)
		{
			Tab = t;
		}
	}
}
