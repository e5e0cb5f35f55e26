using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// Gives a row of buttons one width, the widest that their texts need, and lines them up
	/// right-aligned in their parent, in the order they were added.
	/// </summary>
	public class ButtonAligner
	{
		private readonly List<Control> controls = new List<Control>();

		public void AddControl(Control control)
		{
			controls.Add(control);
		}

		public void Layout()
		{
			int width = 0;
			foreach (Control control in controls)
				width = Math.Max(width, control.GetPreferredSize(Size.Empty).Width);

			// From the last button leftwards, each one margin apart from its neighbour and from
			// the parent's right edge.
			Control right = null;
			for (int i = controls.Count - 1; i >= 0; i--)
			{
				Control control = controls[i];
				control.Width = width;
				int edge = right == null ? control.Parent.ClientSize.Width : right.Left - right.Margin.Left;
				control.Left = edge - control.Margin.Right - width;
				right = control;
			}
		}
	}
}
