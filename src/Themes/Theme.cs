/*
 * Declares an abstract theme base with fixed button border widths, and a nested read-only record
 * of a theme's name, author, version text and release date that formats itself as one line.
 */
using System;


namespace Alvovio.UI.Themes
{
	/// <summary>
	/// Theme capability.
	/// </summary>	
	public abstract class Theme
	{
		#region Constants

		public const int buttonBorderSizeStandard = 2;
		public const int buttonBorderSizeHiContrast = 4;
		#endregion

		#region Constructors

		protected Theme()
		{
		}

		#endregion

		public class VersionInfo
		{
			private System.String mName;
			private DateTime mReleaseDate;
			private System.String mText;
			private System.String mAuthor;

			public VersionInfo(System.String name, System.String author, System.String text, int year, int month,
			                   int day)
			{
				mName = name;
				mAuthor = author;
				mText = text;
				// Throws ArgumentOutOfRangeException for an impossible date, such as month 13 or
				// day 30 of February.
				mReleaseDate = new DateTime(year, month, day);
			}

			public System.String Name
			{
				get { return mName; }
			}

			public DateTime ReleaseDate
			{
				get { return mReleaseDate; }
			}

			public System.String Author
			{
				get { return mAuthor; }
			}

			public System.String Text
			{
				get { return mText; }
			}

			public override System.String ToString()
			{
				// Text is shown as the version, and the date follows the current culture's long
				// date pattern.
				return Name + " -- by " + Author + ", version " + Text + ", published " +
				       ReleaseDate.ToLongDateString();
			}
		}
	}
}
