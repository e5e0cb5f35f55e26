using System;
using System.Net;
using System.Xml.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;

using Alvovio.UI.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Sorts ListViewItems by the text of one sub-item column, parsed according to ColumnType, and
	/// inverts the result for descending order.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		private int sortColumn;
		private Type sortType;
		private SortOrder sortOrder;

		private Comparison<string> comparer = null;
		
		public ListViewColumnSorter()
		{
			sortColumn = 0;
			sortOrder = SortOrder.Ascending;
			ColumnType = typeof(string);
		}

		public int Compare(object x, object y)
		{
			int compareResult;
			ListViewItem listviewX, listviewY;

			// Cast the objects to be compared to ListViewItem objects
			listviewX = (ListViewItem)x;
			listviewY = (ListViewItem)y;

			// Compare the two items
            string one = listviewX.SubItems.Count > sortColumn && listviewX.SubItems[sortColumn] != null ? listviewX.SubItems[sortColumn].Text : "";
            string two = listviewY.SubItems.Count > sortColumn && listviewY.SubItems[sortColumn] != null ? listviewY.SubItems[sortColumn].Text : "";
			// Missing columns or null sub-items compare as empty text, so short rows sort next to
			// other empty cells instead of throwing.
			compareResult = comparer(one, two);

			// Calculate correct return value based on object comparison
			if (sortOrder == SortOrder.Descending)
			{
				// Descending sort is selected, 
				// return negative result of compare operation
				return (-compareResult);
			}
			else
			{
				// Return normal result of compare operation
				return compareResult;
			}
		}

		/// <summary>
		/// Gets or sets the number of the column to which to apply the sorting
		/// operation (Defaults to '0').
		/// </summary>
		public int SortColumn
		{
			set
			{
				sortColumn = value;
			}
			get
			{
				return sortColumn;
			}
		}

		public SortOrder Order
		{
			set
			{
				sortOrder = value;
			}
			get
			{
				return sortOrder;
			}
		}

		public Type ColumnType
		{
			get
			{
				return sortType;
			}
			set
			{
				// Integral, double and bool columns all go through double.Parse; a bool text such
				// as "True" fails to parse and falls back to ordinal-culture string comparison.
				if (value == typeof(Int32) || value == typeof(Int16) || value == typeof(Byte) || value == typeof(double) || value == typeof(bool))
				{ comparer = NumberComparer; }
				else if (value == typeof(DateTime))
				{ comparer = DateTimeComparer; }
				else if (value == typeof(PhysicalAddress) || value == typeof(IPAddress))
				{ comparer = StringComparer; }
				else
				{ comparer = StringComparer; }

				// The comparer delegate is chosen before sortType is stored, so ColumnType must be
				// set (the constructor does so) before Compare is called.
				sortType = value;
			}
		}

		public static int StringComparer(string x, string y)
		{
			// Uses the current culture's case-sensitive ordering; both arguments are non-null
			// because Compare substitutes an empty string.
			return x.CompareTo(y);
		}

		public static int NumberComparer(string x, string y)
		{
			// If either value fails to parse, the whole pair is compared as strings, so a column
			// mixing "10", "9" and "n/a" is not consistently ordered by number.
			try
			{
				double numberX = double.Parse(x);
				double numberY = double.Parse(y);
				return numberX.CompareTo(numberY);
			}
			catch
			{
				return ListViewColumnSorter.StringComparer(x, y);
			}
		}
		
		public static int DateTimeComparer(string x, string y)
		{
			try
			{
				// DateTime.Parse follows the current culture, so the same cell text can order
				// differently on machines with different date formats.
				DateTime dateX = DateTime.Parse(x);
				DateTime dateY = DateTime.Parse(y);
				return DateTime.Compare(dateX, dateY);
			}
			catch
			{
				return ListViewColumnSorter.StringComparer(x, y);
			}
		}
	}

	/// <summary>
	/// This class is an implementation of the 'IComparer' interface.
	/// </summary>
	public class ImageTextComparer : IComparer 
	{
		/// <summary>
		/// Sorts items by image index first, then by item text with whole numbers compared
		/// numerically.
		/// </summary>
		private NumberCaseInsensitiveComparer ObjectCompare;

		/// <summary>
		/// Class constructor.  Initializes various elements
		/// </summary>
		public ImageTextComparer()
		{
			ObjectCompare = new NumberCaseInsensitiveComparer();
		}

		/// <summary>
		/// This method is inherited from the IComparer interface.  It compares the two objects passed
		/// using a case insensitive comparison.
		/// </summary>
		/// <param name="x">First object to be compared</param>
		/// <param name="y">Second object to be compared</param>
		/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and
		/// positive if 'x' is greater than 'y'</returns>
		public int Compare(object x, object y) 
		{ 
			int ImageX, ImageY;

			// Cast the objects to be compared to ListViewItem objects
			ListViewItem listviewX = (ListViewItem)x;
			ImageX = listviewX.ImageIndex;
			ListViewItem listviewY = (ListViewItem)y;
			ImageY = listviewY.ImageIndex;

			// A lower image index always sorts first; the order is never reversed here.
			if(ImageX < ImageY)
				return -1;
			if(ImageX == ImageY)
				return ObjectCompare.Compare( listviewX.Text, listviewY.Text  );
			return 1;
		}
	}

	/// <summary>
	/// Case insensitive comparer that compares whole numbers numerically.
	/// </summary>
	public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
	{
		public NumberCaseInsensitiveComparer() : base()
		{
		}

		/// <summary>
		/// Hides rather than overrides the base Compare, so callers holding a
		/// CaseInsensitiveComparer or IComparer reference get plain text comparison.
		/// </summary>
		public new int Compare(object x, object y)
		{
			int theResult=0;
			// Both strings must consist only of digits; an empty string also passes this check,
			// and Convert.ToInt32 then throws and falls back to text comparison.
			if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y)){
				try
				{
					// Digit strings too large for Int32 overflow and fall back to text comparison,
					// e.g. "3000000000" versus "5" sorts by text.
					theResult = base.Compare( Convert.ToInt32(x), Convert.ToInt32(y) );
				}
				catch
				{
					theResult = base.Compare(x, y);
				}
			}
			else 
			{
				return base.Compare(x, y);
			}
			return theResult;
		}

		private bool IsWholeNumber(string strNumber)
		{
			// A new Regex is built on every call, once per pair compared during a sort.
			Regex objNotWholePattern = new Regex("[^0-9]");
			return !(objNotWholePattern.IsMatch(strNumber));
		}
   }
}
