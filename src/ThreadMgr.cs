using System.Collections.Generic;
using System.Threading;

using Alvovio.UI.Forms;

namespace Alvovio
{
	/// <summary>
	/// A ThreadedForm with the thread that runs its message loop.
	/// </summary>
	public class ThreadNode
	{
		private readonly ThreadedForm form;

		public ThreadNode(Thread formThread, ThreadedForm form)
		{
			FormThread = formThread;
			this.form = form;
		}

		public Thread FormThread { get; set; }

		public ThreadedForm Form
		{
			get { return form; }
		}
	}

	/// <summary>
	/// Keeps the nodes of the ThreadedForms that are open.
	/// </summary>
	public static class ThreadMgr
	{
		private static readonly List<ThreadNode> nodes = new List<ThreadNode>();

		public static void AddThreadNode(ThreadNode node)
		{
			lock (nodes)
			{
				nodes.Add(node);
			}
		}

		/// <summary>
		/// Lets go of the form's node; its thread ends once the form's message loop does.
		/// </summary>
		public static void KillThread(ThreadedForm form)
		{
			lock (nodes)
			{
				nodes.RemoveAll(node => node.Form == form);
			}
		}
	}
}
