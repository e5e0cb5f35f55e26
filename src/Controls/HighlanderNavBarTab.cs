namespace Alvovio.UI.Controls
{
	/// <summary>
	/// A tab of a navigation bar, as carried by TabEventArgs.
	/// </summary>
	public class HighlanderNavBarTab
	{
	}
}
