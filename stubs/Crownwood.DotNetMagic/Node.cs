// Stand-in for the commercial Crownwood.DotNetMagic library, which no registry serves: only the
// members that Alvovio.UI uses, written from its callers.
using System.Drawing;

namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// A row of a TreeControl.
	/// </summary>
	public class Node
	{
		public Node(string text)
		{
			Text = text;
			Selectable = true;
		}

		public string Text { get; set; }

		public Image Image { get; set; }

		public object Tag { get; set; }

		/// <summary>
		/// Whether a click on the node selects it.
		/// </summary>
		public bool Selectable { get; set; }

		/// <summary>
		/// Whether the node is the selected node of its tree; set by the tree.
		/// </summary>
		public bool IsSelected { get; internal set; }

		/// <summary>
		/// Measures and draws the node; when null, the tree's own VC does.
		/// </summary>
		public DefaultNodeVC VC { get; set; }
	}
}
