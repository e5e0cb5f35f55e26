using System;
using System.Drawing;

namespace Alvovio.UI.Themes
{
	/// <summary>
	/// The enterprise theme: fonts, colours and sizes of the library's controls and dialogs.
	/// </summary>
	public class Enterprise : Theme
	{
		/// <summary>
		/// Point size of the system font that the theme's sizes were designed for.
		/// </summary>
		private const float STANDARD_SYSTEM_FONT_POINT_SIZE = 8.25f;

		public const float DEFAULT_DATA_FONT_POINT_SIZE = 8.25f;

		public static readonly FontFamily FontFamily = new FontFamily("Arial");

		/// <summary>
		/// Gives the font at the point size, magnified as the system font is magnified over its
		/// standard 8.25 points.
		/// </summary>
		public static Font GetMagnifiedFont(FontFamily family, float pointSize, FontStyle style)
		{
			float magnification = SystemFonts.DefaultFont.SizeInPoints / STANDARD_SYSTEM_FONT_POINT_SIZE;
			return new Font(family, pointSize * magnification, style, GraphicsUnit.Point);
		}

		public class MenuStatusStrip
		{
			public static readonly int Height = 24;
			public static readonly Font Font = GetMagnifiedFont(FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}

		public class SymSidebar
		{
			public static readonly Font ItemFont = GetMagnifiedFont(FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
			public static readonly Font URLFont = GetMagnifiedFont(FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Underline);
			public static readonly Color ItemForeColor = Color.Black;
			public static readonly Color ItemHotForeColor = Color.Navy;
			public static readonly Color ItemBackColor = Color.White;
			public static readonly Color HotBackColor = Color.FromArgb(224, 232, 246);
			public static readonly Color SelectedBackColor = Color.FromArgb(193, 210, 238);
		}

		public class AboutBox
		{
			public static readonly Font EULATextFont = GetMagnifiedFont(FontFamily, DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

			/// <summary>
			/// Scales a dialog size designed at the standard DPI to the screen's DPI.
			/// </summary>
			public static Size EULAFormSize(Size size)
			{
				return new Size((int)Math.Round(size.Width * GeneralLayout.DpiScaleX),
				                (int)Math.Round(size.Height * GeneralLayout.DpiScaleY));
			}
		}

		public class ProgressDialog
		{
			public static readonly Font OperationFont = GetMagnifiedFont(FontFamily, 10F, FontStyle.Bold);
			public static readonly Font TaskFont = GetMagnifiedFont(FontFamily, 10F, FontStyle.Regular);
		}

		public class RandomAccessDialogPage
		{
			public static readonly Color BackColor = Color.White;
		}

		public class Wizards
		{
			public static readonly Color BackColor = SystemColors.Window;
		}
	}
}
