// Stand-in for the commercial Crownwood.DotNetMagic library, which no registry serves: only the
// members that Alvovio.UI uses, written from its callers.
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// Measures and draws a node's text in the tree's font and colour.
	/// </summary>
	public class DefaultNodeVC
	{
		public virtual Size MeasureSize(TreeControl tc, Node n, Graphics g)
		{
			return Size.Ceiling(g.MeasureString(n.Text, tc.Font));
		}

		public virtual void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft)
		{
			using (Brush textBrush = new SolidBrush(tc.ForeColor))
			{
				g.DrawString(n.Text, tc.Font, textBrush, rect);
			}
		}
	}
}
