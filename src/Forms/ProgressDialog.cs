using System;
using System.Collections;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Shows the progress of an operation made of several tasks. It is made on the UI thread; a
	/// worker thread then reports through PerformStep and TaskValue, and marks the end with
	/// Complete.
	/// </summary>
	public class ProgressDialog
	{
		public enum ProgressControlStyle
		{
			Determinate,
			Indeterminate
		}

		/// <summary>
		/// One task of the operation, counted from Minimum to Maximum in steps of Step.
		/// </summary>
		public class Task
		{
			public string Description { get; set; }
			public int Minimum { get; set; }
			public int Maximum { get; set; }
			public int Step { get; set; }
			public int Value { get; set; }
			public ProgressControlStyle Style { get; set; }

			/// <summary>
			/// Adds Step to Value, without passing Maximum.
			/// </summary>
			public void PerformStep()
			{
				Value = Math.Min(Value + Step, Maximum);
			}
		}

		public event EventHandler Cancel;
		public event EventHandler Pause;

		private readonly ProgressBox box;

		/// <param name="taskList">The ProgressDialog.Tasks of the operation, in order.</param>
		public ProgressDialog(string progressDescription, ProgressControlStyle progressControlStyle, ArrayList taskList,
			bool showTaskProgressBar, bool showTaskStepXofY, bool showPauseButton, bool showCancelButton)
		{
			box = new ProgressBox(progressDescription, progressControlStyle, taskList,
				showTaskProgressBar, showTaskStepXofY, showPauseButton, showCancelButton);
			box.CancelClick += delegate(object sender, EventArgs e)
			{
				if (Cancel != null)
					Cancel(this, e);
			};
			box.PauseClick += delegate(object sender, EventArgs e)
			{
				if (Pause != null)
					Pause(this, e);
			};
		}

		/// <summary>
		/// The dialog appears at its next refresh.
		/// </summary>
		public void Show()
		{
			box.DoShow = true;
		}

		public void PerformStep()
		{
			box.PerformStep();
		}

		/// <summary>
		/// The value of the task under way; a value past its Maximum is held there.
		/// </summary>
		public int TaskValue
		{
			get { return box.TaskValue; }
			set { box.TaskValue = value; }
		}

		/// <summary>
		/// Marks the operation complete: the dialog closes itself once it has been shown.
		/// </summary>
		public void Complete()
		{
			box.Completed = true;
		}
	}
}
