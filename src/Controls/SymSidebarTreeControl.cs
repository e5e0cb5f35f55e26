using System;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace Alvovio.UI.Controls
{
	/// <summary>
	/// The sidebar: a tree of SymSidebarItems, drawn by SymSidebarItemVC unless an item has a VC
	/// of its own, that runs an item's click handlers when the user clicks it.
	/// </summary>
	public class SymSidebarTreeControl : TreeControl
	{
		private Node hotNode;

		public SymSidebarTreeControl()
		{
			VC = SymSidebarItemVC.Instance;
		}

		/// <summary>
		/// Whether the node is the one under the mouse.
		/// </summary>
		public bool IsHotNode(Node n)
		{
			return n != null && n == hotNode;
		}

		/// <summary>
		/// Whether the node is the selected one while the control has the focus.
		/// </summary>
		public bool IsActiveNode(Node n)
		{
			return n != null && n == SelectedNode && Focused;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetHotNode(GetNodeAt(e.Location));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetHotNode(null);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			SymSidebarItem item = GetNodeAt(e.Location) as SymSidebarItem;
			if (item != null)
				item.FireClickEvent();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		private void SetHotNode(Node node)
		{
			if (node == hotNode)
				return;
			hotNode = node;
			Invalidate();
		}
	}
}
