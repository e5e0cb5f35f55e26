using System.Drawing;

namespace Alvovio.UI.Properties
{
	/// <summary>
	/// The library's images, embedded as PNG files under Properties/Images. Each property gives a
	/// new bitmap, so a caller may change it freely.
	/// </summary>
	public class Resources
	{
		public static Bitmap status_bad_16 { get { return GetBitmap("status_bad_16"); } }
		public static Bitmap Icon_Information_16 { get { return GetBitmap("Icon_Information_16"); } }
		public static Bitmap status_problem_16 { get { return GetBitmap("status_problem_16"); } }
		public static Bitmap status_good_16 { get { return GetBitmap("status_good_16"); } }
		public static Bitmap tile_menubar { get { return GetBitmap("tile_menubar"); } }

		private static Bitmap GetBitmap(string name)
		{
			using (System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("Alvovio.UI.Properties.Images." + name + ".png"))
			{
				// Bitmap keeps reading its stream, so it is copied before the stream closes.
				using (Bitmap image = new Bitmap(stream))
				{
					return new Bitmap(image);
				}
			}
		}
	}
}
