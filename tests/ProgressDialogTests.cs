/*
 * Tests ProgressDialog, which shows its tasks in an internal ProgressBox form. The form has a top
 * bar for the whole job and a bottom bar for the current task. A worker thread or the test itself
 * steps the dialog, and the tests read the box's controls by name to check labels, bar values and
 * the pause and cancel buttons. Dispose closes any box still open, so one test's form does not
 * carry into the next.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using Alvovio.Resources;
using Alvovio.UI.Forms;

namespace Alvovio.UI.Tests
{
	public class ProgressDialogTests : IDisposable
	{
		private readonly ArrayList tasks = new ArrayList();

		public ProgressDialogTests()
		{
			// The default tasks take Maximum divided by Step steps: 10, 5 and 2, or 17 in all.
			tasks.Add(Task("Copying", 100, 10));
			tasks.Add(Task("Checking", 50, 10));
			tasks.Add(Task("Cleaning up", 10, 5));
		}

		public void Dispose()
		{
			Form box = Box();
			if (box != null)
				box.Close();
		}

		private static ProgressDialog.Task Task(string description, int maximum, int step)
		{
			ProgressDialog.Task task = new ProgressDialog.Task();
			task.Description = description;
			task.Maximum = maximum;
			task.Step = step;
			return task;
		}

		private ProgressDialog ShownDialog()
		{
			ProgressDialog dialog = new ProgressDialog("Installing", ProgressDialog.ProgressControlStyle.Determinate, tasks, true, true, true, true);
			dialog.Show();
			// The test waits until the box is both found and visible before using it.
			UI.WaitFor(() => Box() != null && Box().Visible);
			return dialog;
		}

		/// <summary>
		/// The dialog's form, which is internal to the library.
		/// </summary>
		private static Form Box()
		{
			// Found by type name among the open forms. Returns null when no box is open.
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ProgressBox");
		}

		private static T Control<T>(string name) where T : Control
		{
			return UI.Find<T>(Box(), name);
		}

		[Fact]
		public void AWorkerThreadDrivesTheTasksUntilTheDialogCloses()
		{
			ProgressDialog dialog = ShownDialog();
			AutoResetEvent secondTaskRuns = new AutoResetEvent(false);
			AutoResetEvent goOn = new AutoResetEvent(false);
			Thread worker = new Thread(delegate()
			{
				// Eleven steps finish the first task's 10 steps and take one step of the second
				// task.
				for (int i = 0; i < 11; i++)
					dialog.PerformStep();
				secondTaskRuns.Set();
				goOn.WaitOne();
				// One step more than the tasks take, which the overall bar does not count.
				for (int i = 0; i < 7; i++)
					dialog.PerformStep();
				dialog.Complete();
			});
			worker.Start();

			// WaitOne(0) polls the event without blocking while the test waits.
			UI.WaitFor(() => secondTaskRuns.WaitOne(0));
			// The step label reads task 2 of 3 once the second task is current.
			UI.WaitFor(() => Control<Label>("labelStep").Text == StringTable.Format("PROGRESSBOX_STEP", 2, 3));
			Assert.Equal("Checking", Control<Label>("labelTask").Text);
			// The top bar counts all 11 steps. The bottom bar shows the second task at 10 of its
			// 50, one step in.
			Assert.Equal(11, Control<ProgressBar>("progressBarTop").Value);
			Assert.Equal(10, Control<ProgressBar>("progressBarBottom").Value);
			Assert.Equal(50, Control<ProgressBar>("progressBarBottom").Maximum);

			goOn.Set();
			// Complete closes the box, after which it is no longer found among the open forms.
			UI.WaitFor(() => Box() == null);
			Assert.True(worker.Join(1000));
		}

		[Fact]
		public void TasksOfPartStepsEndWithTheTopBarFullAndTheDialogClosed()
		{
			tasks.Clear();
			// A step of 4 does not divide 10, so each task's last step is partial: 4, 8, then 10.
			tasks.Add(Task("Copying", 10, 4));
			tasks.Add(Task("Moving", 10, 4));
			ProgressDialog dialog = ShownDialog();
			Form box = Box();
			ProgressBar top = Control<ProgressBar>("progressBarTop");
			for (int i = 0; i < 3; i++)
			{
				dialog.PerformStep();
				UI.Settle(100);
			}
			// Setting TaskValue to the maximum ends the current task outright.
			dialog.TaskValue = 10;
			dialog.Complete();
			UI.WaitFor(() => Box() == null);

			// Even with partial steps the top bar ends full, and the box's private timer is
			// stopped once the box has closed.
			Assert.Equal(top.Maximum, top.Value);
			Assert.False(((System.Windows.Forms.Timer)box.GetType().GetField("timer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Enabled);
		}

		[Fact]
		public void AValuePastTheMaximumIsHeldThereAndEndsTheTask()
		{
			ProgressDialog dialog = ShownDialog();

			// 500 is past the first task's maximum of 100. The task's value is held at 100 and the
			// task ends, so TaskValue then reads 0 for the next task.
			dialog.TaskValue = 500;

			Assert.Equal(100, ((ProgressDialog.Task)tasks[0]).Value);
			Assert.Equal(0, dialog.TaskValue);
			UI.WaitFor(() => Control<Label>("labelStep").Text == StringTable.Format("PROGRESSBOX_STEP", 2, 3));
			// The ended first task counts as its 10 steps on the top bar.
			Assert.Equal(10, Control<ProgressBar>("progressBarTop").Value);
		}

		[Fact]
		public void PauseTogglesItsCaptionAndCancelIsReported()
		{
			ProgressDialog dialog = ShownDialog();
			int pauses = 0, cancels = 0;
			dialog.Pause += delegate { pauses++; };
			dialog.Cancel += delegate { cancels++; };
			Button pause = Control<Button>("buttonPause");

			// Each click flips the caption between pause and continue and raises Pause both times.
			Assert.Equal(StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON"), pause.Text);
			pause.PerformClick();
			Assert.Equal(StringTable.GetString("PROGRESSBOX_CONTINUE_BUTTON"), pause.Text);
			pause.PerformClick();
			Assert.Equal(StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON"), pause.Text);
			Assert.Equal(2, pauses);

			Control<Button>("buttonCancel").PerformClick();
			Assert.Equal(1, cancels);
		}

		[Fact]
		public void AnIndeterminateTaskShowsAMarquee()
		{
			((ProgressDialog.Task)tasks[0]).Style = ProgressDialog.ProgressControlStyle.Indeterminate;

			ShownDialog();

			// An Indeterminate first task sets the bottom bar to Marquee style.
			Assert.Equal(ProgressBarStyle.Marquee, Control<ProgressBar>("progressBarBottom").Style);
		}
	}
}
