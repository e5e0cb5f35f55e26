using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The library's push button.
	/// </summary>
	public class SymButton : Button
	{
	}
}
