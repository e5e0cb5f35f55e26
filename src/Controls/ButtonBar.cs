/*
 * Widens any ButtonBase flagged through the AutoResize508Button extender property so that it stays
 * at least its preferred width. Setting the flag to true adds the button to a list, hooks its
 * TextChanged and FontChanged events and fits it at once; setting it to false undoes both. A
 * flagged button is only ever widened, never narrowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The button bar of a BaseDialog. Its AutoResize508Button extender property keeps a button
	/// wide enough for its text whenever its text or font changes.
	/// </summary>
	[ProvideProperty("AutoResize508Button", typeof(Control))]
	public class ButtonBar : Panel, IExtenderProvider
	{
		/// <summary>
		/// Buttons whose flag is true. Membership here is what GetAutoResize508Button reports.
		/// </summary>
		private readonly List<Control> autoResizeButtons = new List<Control>();

		public bool CanExtend(object extendee)
		{
			return extendee is ButtonBase;
		}

		public bool GetAutoResize508Button(Control button)
		{
			return autoResizeButtons.Contains(button);
		}

		public void SetAutoResize508Button(Control button, bool autoResize)
		{
			// Returning when nothing changes keeps the handlers from being hooked twice, or
			// unhooked when they were never hooked.
			if (autoResize == GetAutoResize508Button(button))
				return;

			if (autoResize)
			{
				autoResizeButtons.Add(button);
				button.TextChanged += OnAutoResizeButtonChanged;
				button.FontChanged += OnAutoResizeButtonChanged;
				FitToText(button);
			}
			else
			{
				autoResizeButtons.Remove(button);
				button.TextChanged -= OnAutoResizeButtonChanged;
				button.FontChanged -= OnAutoResizeButtonChanged;
			}
		}

		private void OnAutoResizeButtonChanged(object sender, EventArgs e)
		{
			FitToText((Control)sender);
		}

		private static void FitToText(Control button)
		{
			// Size.Empty asks for the preferred size with no constraint on it.
			int needed = button.GetPreferredSize(Size.Empty).Width;
			if (button.Width < needed)
				button.Width = needed;
		}
	}
}
