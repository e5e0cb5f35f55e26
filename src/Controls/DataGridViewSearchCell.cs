using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The cell of a DataGridViewSearchColumn: shows its value as text.
	/// </summary>
	public class DataGridViewSearchCell : DataGridViewTextBoxCell
	{
	}
}
