using System;
using System.Globalization;
using System.Resources;

namespace Alvovio.Resources
{
	/// <summary>
	/// The library's localizable texts, read from the StringTable resource by key.
	/// </summary>
	public static class StringTable
	{
		private static readonly ResourceManager resources =
			new ResourceManager("Alvovio.UI.Resources.StringTable", typeof(StringTable).Assembly);

		/// <summary>
		/// Gives the text of the key, or null when the table has no such key.
		/// </summary>
		public static string GetString(string key)
		{
			return resources.GetString(key);
		}

		/// <summary>
		/// Gives the text of the key with its placeholders filled from args.
		/// </summary>
		public static string Format(string key, params object[] args)
		{
			return String.Format(CultureInfo.CurrentCulture, GetString(key), args);
		}
	}
}
