using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Forms share the X display and Mono's toolkit: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alvovio.UI.Tests
{
	/// <summary>
	/// Helpers for driving forms from a test, on the test's own thread.
	/// </summary>
	static class UI
	{
		/// <summary>
		/// Runs the thread's message loop until the condition holds, failing after the timeout.
		/// </summary>
		public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out waiting");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Runs the message loop for a while, so that layout and painting settle.
		/// </summary>
		public static void Settle(int ms = 200)
		{
			Stopwatch watch = Stopwatch.StartNew();
			WaitFor(() => watch.ElapsedMilliseconds >= ms, ms + 10000);
		}

		/// <summary>
		/// Clicks the control at the point with the left button, as the window system would.
		/// </summary>
		public static void Click(Control control, Point point)
		{
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			IntPtr position = (IntPtr)((point.Y << 16) | point.X);
			foreach (int message in new[] { 0x201, 0x202 })	// WM_LBUTTONDOWN, WM_LBUTTONUP
			{
				Message m = Message.Create(control.Handle, message, (IntPtr)(message == 0x201 ? 1 : 0), position);
				wndProc.Invoke(control, new object[] { m });
			}
			Settle(50);
		}

		public static T Find<T>(Control root, string name) where T : Control
		{
			return (T)root.Controls.Find(name, true)[0];
		}
	}
}
