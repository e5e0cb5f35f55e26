/*
 * Declares delegates for a strip's status-item events, each passing the sender and the
 * ToolStripItem involved.
 */
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	public delegate void StatusItemClickedHandler(object sender, ToolStripItem item);

	public delegate void StatusItemDoubleClickedHandler(object sender, ToolStripItem item);

	public delegate void StatusItemVisibleChangedHandler(object sender, ToolStripItem item);
}
