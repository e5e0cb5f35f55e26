namespace Alvovio.UI.Controls.SearchableType
{
	/// <summary>
	/// Whether a searchable column is shown.
	/// </summary>
	public enum ShowAttribute
	{
		Show,
		Hide
	}

	/// <summary>
	/// Whether a searchable column takes part in filtering.
	/// </summary>
	public enum FilterAttribute
	{
		Filter,
		NoFilter
	}
}
