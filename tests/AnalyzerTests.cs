/*
 * Each test starts AnalyzerProgram as a separate mono process, with XDG_DATA_HOME pointed at a
 * fresh temporary folder. It then reads back what the run left under Alvovio/UsageAnalysis there:
 * one sequence-*.xml and tallies.xml. The mode argument decides whether the program calls Save,
 * exits before it, or attaches a HookingForm handler. A timer clicks the buttons once the message
 * loop runs. Every test instance owns its folder, which Dispose deletes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Alvovio.UI.UsageAnalysis;

namespace Alvovio.UI.Tests
{
	/// <summary>
	/// A caller's program: a form with two buttons, run with the usage analysis; this test
	/// assembly starts it as a program of its own, one run a process.
	/// </summary>
	public static class AnalyzerProgram
	{
		/// <param name="args">"save" ends with Save, "crash" ends without it, "decline" answers
		/// HookingForm without setting DoHook, then saves.</param>
		public static int Main(string[] args)
		{
			Analyzer analyzer = Analyzer.Instance;
			// Stdout gets a line only when an abend is reported, and the crash test compares it
			// verbatim.
			analyzer.AbendDetected += delegate(object sender, Analyzer.AbendDetectedArgs a)
			{
				Console.WriteLine("abend detected, last actions: " + a.LastActions.Records.Count);
			};
			// The handler never sets DoHook, so the decline test expects no records and no tallied
			// actions for this form.
			if (args[0] == "decline")
				analyzer.HookingForm += delegate { };
			analyzer.Start("tests");

			Form form = new Form();
			form.Name = "mainForm";
			Button one = new Button();
			one.Name = "buttonOne";
			Button two = new Button();
			two.Name = "buttonTwo";
			two.Top = 40;
			form.Controls.Add(one);
			form.Controls.Add(two);
			// The forms are hooked when the message loop goes idle; the user clicks after that.
			Timer user = new Timer();
			user.Interval = 500;
			user.Tick += delegate
			{
				user.Stop();
				one.PerformClick();
				one.PerformClick();
				two.PerformClick();
				// Exiting with 0 skips Save but still passes Run's exit-code check, leaving the
				// temporary file behind for the next run to detect.
				if (args[0] == "crash")
					Environment.Exit(0);
				analyzer.Save();
				form.Close();
			};
			user.Start();
			Application.Run(form);
			return 0;
		}
	}

	public class AnalyzerTests : IDisposable
	{
		private readonly string home = Path.Combine(Path.GetTempPath(), "analyzer-" + Guid.NewGuid().ToString("N"));
		private readonly string dataFolder;

		public AnalyzerTests()
		{
			dataFolder = Path.Combine(home, "Alvovio", "UsageAnalysis");
		}

		public void Dispose()
		{
			if (Directory.Exists(home))
				Directory.Delete(home, true);
		}

		private string Run(string mode)
		{
			// CodeBase, since the runner may load this assembly from a shadow copy.
			string program = new Uri(typeof(AnalyzerProgram).Assembly.CodeBase).LocalPath;
			// The program path is quoted so that a path with spaces stays one argument.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + program + "\" " + mode);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.EnvironmentVariables["XDG_DATA_HOME"] = home;
			using (Process process = Process.Start(start))
			{
				// Stdout is read to its end before waiting, so a full pipe cannot stall the child.
				string output = process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(60000));
				Assert.True(process.ExitCode == 0, process.StandardError.ReadToEnd());
				return output;
			}
		}

		private ActionSequence SavedSequence()
		{
			// Single fails on zero or on several matches, so each test must leave exactly one
			// saved sequence.
			string path = Directory.GetFiles(dataFolder, "sequence-*.xml").Single();
			return Util.DeserializeFromXml<ActionSequence>(path);
		}

		private Tallies.ContextTallies SavedTallies()
		{
			return Util.DeserializeFromXml<Tallies>(Path.Combine(dataFolder, "tallies.xml")).Contexts.Single();
		}

		[Fact]
		public void ClicksAreRecordedInOrderAndTallied()
		{
			Run("save");

			ActionSequence sequence = SavedSequence();
			Assert.False(sequence.Partial);
			Assert.Equal(new[] { "buttonOne", "buttonOne", "buttonTwo" }, sequence.Records.Select(r => r.Component));
			Assert.All(sequence.Records, r => Assert.Equal("Click", r.Event));
			Assert.All(sequence.Records, r => Assert.Equal("mainForm", r.Container));
			Tallies.ContextTallies tallies = SavedTallies();
			// Two clicks on buttonOne and one on buttonTwo give 2 and then 1.
			Assert.Equal(new[] { 2, 1 }, tallies.Actions.Select(a => a.Count));
			Assert.Equal(0, tallies.AbendCount);
			Assert.False(File.Exists(Path.Combine(dataFolder, Analyzer.TempFileName)));
		}

		[Fact]
		public void ARunThatEndsWithoutSaveIsReportedByTheNext()
		{
			// The folder is new, so no earlier run exists and nothing is printed.
			Assert.Equal("", Run("crash"));
			Assert.True(File.Exists(Path.Combine(dataFolder, Analyzer.TempFileName)));

			Assert.Equal("abend detected, last actions: 0", Run("save").Trim());
			Assert.Equal(1, SavedTallies().AbendCount);
		}

		[Fact]
		public void AFormDeclinedByHookingFormIsNotRecorded()
		{
			Run("decline");

			Assert.Empty(SavedSequence().Records);
			Assert.Empty(SavedTallies().Actions);
		}
	}
}
