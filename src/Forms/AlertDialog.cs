using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Tells the user of a problem in a modal message box.
	/// </summary>
	public static class AlertDialog
	{
		public static void Show(string message)
		{
			MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
