/*
 * Checks that EulaDialog shows the agreement read-only with two equal-width buttons aligned to the
 * right edge. It also checks that printing a long agreement produces a PostScript job of more than
 * one page. Finally, its private word wrap must break an overlong word into pieces that each fit
 * the width. The print test waits for a new job file in PrinterFolder. The wrap test runs on its
 * own thread, so a wrap that never ends fails the test rather than hanging it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

namespace Alvovio.UI.Tests
{
	public class EulaDialogTests
	{
		/// <summary>
		/// Where the stand-in printer's backend (stubs/cups/stand-in) writes the jobs.
		/// </summary>
		private const string PrinterFolder = "/tmp/stand-in-printer";

		/// <summary>
		/// A short word followed by a 46-character word. The wrap test expects this line to be
		/// broken into more than two pieces at a 120-pixel width.
		/// </summary>
		private static readonly string LongWordLine = "aaaa " + new string('b', 46);

		[Fact]
		public void ShowsTheAgreementAndPrintsItOnSeveralPages()
		{
			StringBuilder agreement = new StringBuilder();
			for (int i = 1; i <= 300; i++)
				agreement.AppendLine(i == 150 ? LongWordLine + " " + new string('c', 300) : "Clause " + i + " of the agreement.");
			EulaDialog dialog = new EulaDialog(agreement.ToString());
			dialog.Show();
			UI.Settle();

			Assert.Equal(StringTable.GetString("CAPTION_LICAGREE"), dialog.Text);
			RichTextBox box = UI.Find<RichTextBox>(dialog, "rtbEula");
			Assert.True(box.ReadOnly);
			Assert.StartsWith("Clause 1 of the agreement.", box.Text);
			SymButton print = UI.Find<SymButton>(dialog, "btnPrint");
			SymButton close = UI.Find<SymButton>(dialog, "btnClose");
			Assert.Equal(StringTable.GetString("BUTTON_EULA_PRINT"), print.Text);
			Assert.Equal(StringTable.GetString("BUTTON_CLOSE"), close.Text);
			Assert.Equal(print.Width, close.Width);
			// The close button sits right after the print button, their margins apart. Its right
			// edge is its parent's client width less its own right margin.
			Assert.Equal(print.Right + print.Margin.Right + close.Margin.Left, close.Left);
			Assert.Equal(close.Parent.ClientSize.Width - close.Margin.Right, close.Right);

			Directory.CreateDirectory(PrinterFolder);
			// Files already there are remembered, so only the job created by this print is read.
			string[] before = Directory.GetFiles(PrinterFolder, "job-*.ps");
			print.PerformClick();
			string job = null;
			// Polls for up to 30000 ms for a job file that was not there before.
			UI.WaitFor(() => (job = Directory.GetFiles(PrinterFolder, "job-*.ps").Except(before).FirstOrDefault()) != null, 30000);
			// The job's %%Pages comment gives its page count, which must be more than one.
			Match pages = Regex.Match(File.ReadAllText(job), @"%%Pages: (\d+)");
			Assert.True(pages.Success);
			Assert.True(int.Parse(pages.Groups[1].Value) > 1);

			close.PerformClick();
			UI.WaitFor(() => dialog.IsDisposed);
		}

		[Fact]
		public void AWordWiderThanTheLineIsBrokenAtTheWidth()
		{
			// CreateWordWrapArray is non-public, so it is looked up and called through reflection.
			MethodInfo wrap = typeof(EulaDialog).GetMethod("CreateWordWrapArray", BindingFlags.NonPublic | BindingFlags.Instance);
			EulaDialog dialog = new EulaDialog("");
			using (Font font = new Font("Arial", 10))
			using (Bitmap bitmap = new Bitmap(10, 10))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				Rectangle margins = new Rectangle(0, 0, 120, 500);
				object result = null;
				Thread wrapping = new Thread(() => result = wrap.Invoke(dialog, new object[] { LongWordLine, font, graphics, margins }));
				wrapping.Start();
				if (!wrapping.Join(5000))
				{
					wrapping.Abort();
					Assert.Fail("the wrap does not end");
				}

				string[] pieces = ((ArrayList)result).Cast<string>().ToArray();
				// Joining the pieces must give back the line exactly, so breaking loses no
				// characters. The first piece must be the short word alone.
				Assert.Equal(LongWordLine, string.Concat(pieces));
				Assert.Equal("aaaa", pieces[0]);
				Assert.True(pieces.Length > 2);
				Assert.All(pieces, piece => Assert.True(graphics.MeasureString(piece, font).Width <= margins.Width));
			}
		}
	}
}
