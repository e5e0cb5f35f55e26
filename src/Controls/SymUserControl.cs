using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The library's base of user controls.
	/// </summary>
	public class SymUserControl : UserControl
	{
	}
}
