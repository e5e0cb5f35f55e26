/*
 * Shows a progress dialog with an overall bar and, when asked, a second bar for the current task
 * in a list of ProgressDialog.Task items. PerformStep and the TaskValue setter change shared
 * counters under progressLock and raise change flags. A 50 ms Windows Forms timer, ticking on the
 * dialog's UI thread, reads those flags and copies the values into the ProgressBar controls and
 * labels. The overall value counts steps across all tasks, so the constructor first sums each
 * task's step count into operationMax. The timer calls Show once DoShow becomes true, and calls
 * Close once Completed is true and the form has been shown.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.UI.Themes;

namespace Alvovio.UI.Forms
{
	internal class ProgressBox : BaseDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelOperation;
		private System.Windows.Forms.ProgressBar progressBarTop;
		private System.Windows.Forms.Label labelStep;
		private System.Windows.Forms.Label labelTask;
		private Alvovio.UI.Controls.SymButton buttonPause;
		private Alvovio.UI.Controls.SymButton buttonCancel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMaster;
		private System.Windows.Forms.ProgressBar progressBarBottom;
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// These are plain delegate fields, not events. The button handlers call them only when
		/// they are set.
		/// </summary>
		internal ProgressBox.CancelClickEventHandler CancelClick;
		internal ProgressBox.PauseClickEventHandler PauseClick;

		#region Constructor
		/// <summary>
		/// The bars are configured later, in OnProgressBox_Load, from the fields set here. The
		/// overall count starts at 0 and moves one per step, hence operationMin 0 and operationStep
		/// 1.
		/// </summary>
		internal ProgressBox(string progressDescription, ProgressDialog.ProgressControlStyle progressControlStyle, 
			ArrayList taskList, bool showTaskProgressBar, bool showTaskStepXofY, bool showPauseButton, bool showCancelButton)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			CancelClick = null;
			PauseClick = null;
			this.show = false;
			this.shown = false;
			this.completed = false;
			labelOperation.Text = progressDescription;
			this.operationProgressStyle = progressControlStyle;
			tasks = taskList;
			showTaskProgress = showTaskProgressBar;
			showStepXofY = showTaskStepXofY;
			this.buttonPause.Visible = showPauseButton;
			buttonCancel.Visible = showCancelButton;

			currentTaskIndex = 0;
			currentTaskChanged = false;
			operationStep = 1;
			operationMin = 0;
			operationMax = 0;
			operationValue = 0;
			operationValueChanged = false;

			foreach (ProgressDialog.Task t in taskList)
			{
				// The overall maximum is the step count of each task added together, rounded up as
				// PerformStep stops at Maximum. For tasks with ranges 100 and 50, both with Step 10,
				// this gives 10 + 5 = 15; range 10 with Step 4 takes 3 steps. A task with Step 0
				// makes the float division infinite or NaN before the cast to int.
				operationMax += StepsTo(t, t.Maximum);
			}

			// The timer starts before the form is shown, because its ticks are what show the form
			// once DoShow is set.
			timer.Interval = 50;
			timer.Start();

	
			ExcludeControlFromLocalization(this.buttonPause);
			ExcludeControlFromLocalization(this.buttonCancel);
		}
		#endregion

		#region private static int StepsTo(ProgressDialog.Task task, int value)
		/// <summary>
		/// The steps that PerformStep takes to bring the task from its Minimum to the value: the
		/// range over Step, rounded up, as the last step stops at Maximum.
		/// </summary>
		private static int StepsTo(ProgressDialog.Task task, int value)
		{
			return (int) System.Math.Ceiling((float)(value - task.Minimum) / task.Step);
		}
		#endregion

		#region  public override void LocalizeText()
		public override void LocalizeText()
		{
			// OnButtonPause_Click uses the pause button's text as its toggle state, so the button
			// must start with the pause string. The texts are set before the aligner runs, so it
			// lays out the auto-sized buttons at their new widths.
			buttonCancel.Text = StringTable.GetString("PROGRESSBOX_CANCEL_BUTTON");
			buttonPause.Text = StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON");

			ButtonAligner aligner = new ButtonAligner();
			aligner.AddControl(buttonCancel);
			aligner.AddControl(buttonPause);
			aligner.Layout();
		}
		#endregion

		#region  protected override void Dispose( bool disposing )
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Member data
		/// <summary>
		/// Guards the counters, the task index and the change flags shared between the progress
		/// setters and the timer tick. The setters call the Value property while holding it, which
		/// works because a C# lock can be re-entered by the thread that holds it.
		/// </summary>
		object progressLock = new object();
		int nonContentAreaWidth;

		int operationStep;
		/// <summary>
		/// Steps done across all tasks, from 0 to operationMax. Whichever bar shows overall
		/// progress gets this value.
		/// </summary>
		int operationValue;

		int operationMax;
		int operationMin;

		/// <summary>
		/// Index of the task in progress. It equals tasks.Count once the last task reaches its
		/// Maximum, so the code checks it before each indexing.
		/// </summary>
		int currentTaskIndex;
		bool currentTaskChanged;

		bool showTaskProgress;
		bool showStepXofY;

		bool operationValueChanged;

		bool show;
		bool shown;
		bool completed;

		ArrayList tasks;

		ProgressDialog.ProgressControlStyle operationProgressStyle;
		#endregion

		#region private void OnProgressBox_Load(object sender, EventArgs e)
		private void OnProgressBox_Load(object sender, EventArgs e)
		{
			this.labelStep.Visible = this.showStepXofY;
			this.progressBarTop.Visible = this.showTaskProgress;

			this.labelOperation.Font = Enterprise.ProgressDialog.OperationFont;
			this.labelTask.Font = Enterprise.ProgressDialog.TaskFont;
			this.labelStep.Font = Enterprise.ProgressDialog.TaskFont;

			nonContentAreaWidth = this.Size.Width - this.ContentArea.Width;

			// With task progress on, the top bar shows the whole operation and the bottom bar
			// shows the current task. Without it, the bottom bar alone shows the whole operation.
			if (showTaskProgress)
			{
				progressBarTop.Minimum = operationMin;
				progressBarTop.Maximum = operationMax;
				progressBarTop.Step = operationStep;
				progressBarTop.Value = operationValue;

				progressBarBottom.Minimum = ((ProgressDialog.Task) tasks[currentTaskIndex]).Minimum;
				progressBarBottom.Maximum = ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum;
				progressBarBottom.Step = ((ProgressDialog.Task) tasks[currentTaskIndex]).Step;
				progressBarBottom.Value = ((ProgressDialog.Task) tasks[currentTaskIndex]).Value;

				if (((ProgressDialog.Task) tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate)
				{
					progressBarBottom.Style = ProgressBarStyle.Marquee;
				}
				else
				{
					progressBarBottom.Style = ProgressBarStyle.Blocks;
				}
			}
			else
			{
				progressBarBottom.Minimum = operationMin;
				progressBarBottom.Maximum = operationMax;
				progressBarBottom.Step = operationStep;
				progressBarBottom.Value = operationValue;
			}

            // Column 0 gets the panel width less the padding and the step label's width with its
            // margins; column 1 gets the rest. This lets the step label fit beside the task label.
            // With width 465, padding 6, preferred width 78 and margins 6, column 0 is 375 and
            // column 1 is 84.
            this.tableLayoutPanelMaster.ColumnStyles[0].Width = this.tableLayoutPanelMaster.Width - this.tableLayoutPanelMaster.Padding.Horizontal - this.labelStep.PreferredWidth
                    - this.labelStep.Margin.Horizontal - this.labelStep.Padding.Horizontal;
            this.tableLayoutPanelMaster.ColumnStyles[1].Width = this.tableLayoutPanelMaster.Width - this.tableLayoutPanelMaster.Padding.Horizontal
                    - this.tableLayoutPanelMaster.ColumnStyles[0].Width;

			// SetTaskText also sets the form height, so the labels and size are right before the
			// form first appears.
			if (showStepXofY)
			{
				SetTaskText();
			}
			else
			{
				labelStep.Text = "";
			}

			if(this.operationProgressStyle == ProgressDialog.ProgressControlStyle.Indeterminate)
			{
				if (this.progressBarTop.Visible)
				{
					this.progressBarTop.Style = ProgressBarStyle.Marquee;
				}
				else
				{
					this.progressBarBottom.Style = ProgressBarStyle.Marquee;
				}
			}
		}
		#endregion

		#region Properties

		#region private int Value
		private int Value
		{
			get
			{ 
				return operationValue; 
			}
			set
			{
				// Only a real change raises the flag, so the timer does no redraw for an unchanged
				// value.
				if (operationValue != value)
				{
					lock (progressLock)
					{
						operationValue = value;
						this.operationValueChanged = true;
					}
				}
			}
		}
		#endregion

		#region internal int TaskValue
		internal int TaskValue
		{
			get
			{
				// Once the last task has finished, reads return the last task's value.
				if (currentTaskIndex < tasks.Count)
				{
					return ((ProgressDialog.Task) tasks[currentTaskIndex]).Value;
				}
				else
				{
					return ((ProgressDialog.Task) tasks[tasks.Count - 1]).Value;
				}
			}
			set
			{
				// Once every task has finished, a set is ignored.
				if (currentTaskIndex < tasks.Count)
				{
					lock (progressLock)
					{
						int taskValue = value;

						// Values outside the range are held to the task's limits, so the bar
						// values derived below stay within each bar's limits.
						if (taskValue > ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum)
						{
							taskValue = ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum;
						}
						else if (taskValue < ((ProgressDialog.Task) tasks[currentTaskIndex]).Minimum)
						{
							taskValue = ((ProgressDialog.Task) tasks[currentTaskIndex]).Minimum;
						}

						int newOperationValue = 0;
						// With two tasks of range 100 and 50, both Step 10 from 0, and the second
						// task current at 25, this loop gives 10 and the next step adds 3. The
						// overall value becomes 13.
						for (int index = 0; index < currentTaskIndex; index ++)
						{
							// Earlier tasks count as the constructor counts them.
							newOperationValue = newOperationValue + StepsTo((ProgressDialog.Task) tasks[index], ((ProgressDialog.Task) tasks[index]).Maximum);
						}
						
						// With Minimum 0, Step 10 and taskValue 25, the current task adds 3.
						newOperationValue = newOperationValue + StepsTo((ProgressDialog.Task) tasks[currentTaskIndex], taskValue);

						this.Value = newOperationValue;
						((ProgressDialog.Task) tasks[currentTaskIndex]).Value = taskValue;
						// The task bar follows the task's value even when the overall value stays.
						this.operationValueChanged = true;
                    
						// Reaching Maximum moves on to the next task. On its next tick, the timer
						// fills the finished task's bar and loads the next task's range.
						if (((ProgressDialog.Task) tasks[currentTaskIndex]).Value == ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum)
						{
							currentTaskIndex ++;
							this.currentTaskChanged = true;
						}
					}
				}
			}
		}
		#endregion

		#region internal bool DoShow
		/// <summary>
		/// On its first tick after this turns true, the timer shows the form.
		/// </summary>
		internal bool DoShow
		{
			get
			{
				return show;
			}
			set
			{
				show = value;
			}
		}
		#endregion

		#region internal bool Completed
		/// <summary>
		/// Once this is true, the timer closes the form, but only after the form has been shown.
		/// Until then the timer keeps ticking.
		/// </summary>
		internal bool Completed
		{
			get
			{
				return completed;
			}
			set
			{
				completed = value;
			}
		}
		#endregion

		#endregion

		#region  private void OnTimer_Tick(object sender, EventArgs e)
		private void OnTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				// The timer is turned off while the handler runs, so a slow tick cannot overlap
				// the next one. The finally block turns it back on, unless the dialog has closed.
				this.timer.Enabled = false;

				// The shown flag makes sure Show runs only once.
				if (!shown && show)
				{
					shown = true;
					this.Show();
				}

				if (currentTaskChanged)
				{
					lock (progressLock)
					{
						if (showTaskProgress)
						{
							// The finished task's bar is filled first. If that was the last task,
							// the bar stays full.
							progressBarBottom.Value = progressBarBottom.Maximum;
						}
                    
						currentTaskChanged = false;
						if (showTaskProgress && currentTaskIndex < tasks.Count)
						{
							progressBarBottom.Minimum = ((ProgressDialog.Task) tasks[currentTaskIndex]).Minimum;
							progressBarBottom.Maximum = ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum;
							progressBarBottom.Step = ((ProgressDialog.Task) tasks[currentTaskIndex]).Step;
							progressBarBottom.Value = ((ProgressDialog.Task) tasks[currentTaskIndex]).Value;
						
							if (((ProgressDialog.Task) tasks[currentTaskIndex]).Style == ProgressDialog.ProgressControlStyle.Indeterminate)
							{
								progressBarBottom.Style = ProgressBarStyle.Marquee;
							}
							else
							{
								progressBarBottom.Style = ProgressBarStyle.Blocks;
							}
						}
					}
				}

				if (operationValueChanged)
				{
					lock (progressLock)
					{
						this.operationValueChanged = false;
						if (showTaskProgress)
						{
							// A marquee bar shows no value, so it is left alone.
							if (this.progressBarTop.Style != ProgressBarStyle.Marquee)
							{
								progressBarTop.Value = operationValue;
							}
							if (currentTaskIndex < tasks.Count)
							{
								progressBarBottom.Value = ((ProgressDialog.Task) tasks[currentTaskIndex]).Value;
							}
						}
						else
						{
							if(this.progressBarBottom.Style != ProgressBarStyle.Marquee)
                                progressBarBottom.Value = operationValue;
						}

						SetTaskText();
					}
					this.timer.Enabled = true;
				}

				// Stopping after Close, together with the finally block, keeps the timer off for
				// good.
				if (completed && shown)
				{
					Close();
					this.timer.Stop();
				}
			}
			finally
			{
				this.timer.Enabled = !(completed && shown);
			}
		}
		#endregion

		#region  internal void PerformStep()
		/// <summary>
		/// Each call counts as one overall step, whatever the task's own Step, which matches how
		/// the constructor counts tasks in steps. When the current task reaches its Maximum, the
		/// index moves on and the timer loads the next task. After the last task, only the held
		/// overall value is touched.
		/// </summary>
		internal void PerformStep()
		{
			lock (progressLock)
			{
				// The overall value grows by one step here, held at operationMax so that a step
				// after every task has finished does not pass the bar's Maximum.
				this.Value = Math.Min(this.Value + 1, operationMax);
				if (currentTaskIndex < tasks.Count)
				{
					((ProgressDialog.Task) tasks[currentTaskIndex]).PerformStep();
				
					if (((ProgressDialog.Task) tasks[currentTaskIndex]).Value == ((ProgressDialog.Task) tasks[currentTaskIndex]).Maximum)
					{
						currentTaskIndex ++;
						this.currentTaskChanged = true;
					}
				}
			}
		}
		#endregion

		#region  private void SetTaskText()
		/// <summary>
		/// Does nothing after the last task, so the labels keep the last task's text.
		/// </summary>
		private void SetTaskText()
		{
			if (currentTaskIndex < tasks.Count)
			{
				this.SuspendLayout();
				// The step number is 1-based, so the first task reads as step 1 of tasks.Count.
				labelStep.Text = StringTable.Format("PROGRESSBOX_STEP", currentTaskIndex + 1, tasks.Count);
				labelTask.Text = ((ProgressDialog.Task) tasks[currentTaskIndex]).Description;
				// The height is rebuilt from its parts: window frame, button bar, operation label,
				// top bar when shown, task label or else step label, bottom bar, and the panel's
				// margin and padding. The form's minimum and maximum sizes keep the result between
				// 100 and 500.
				int height = this.Height - this.ClientRectangle.Height;
				height = height + this.BaseButtonBar.Height;
				height = height + this.labelOperation.Height + this.labelOperation.Margin.Vertical + this.labelOperation.Padding.Vertical;
				if (showTaskProgress)
				{
					height = height + this.progressBarTop.Height + this.progressBarTop.Margin.Vertical;
				}

				// The step label shares a row with the task label, so only one of the two adds to
				// the height.
				if (labelTask.Height > 0)
				{
					height = height + this.labelTask.Height + this.labelTask.Margin.Vertical + this.labelTask.Padding.Vertical;
				}
				else if (showStepXofY)
				{
					height = height + this.labelStep.Height + this.labelStep.Margin.Vertical + this.labelStep.Padding.Vertical;
				}

				height = height + this.progressBarBottom.Height + this.progressBarBottom.Margin.Vertical;
				height = height + this.tableLayoutPanelMaster.Margin.Vertical + this.tableLayoutPanelMaster.Padding.Vertical;

				if (this.Height != height)
				{
                    this.Height = height;
				}

				this.ResumeLayout();
			}
		}
		#endregion

		#region Button handlers

		#region  private void OnButtonCancel_Click(object sender, EventArgs e)
		/// <summary>
		/// Forwards the click to CancelClick when that delegate is set.
		/// </summary>
		private void OnButtonCancel_Click(object sender, EventArgs e)
		{
			if (CancelClick != null)
			{
				CancelClick(sender, e);
			}
		}
		#endregion

		#region  private void OnButtonPause_Click(object sender, EventArgs e)
		private void OnButtonPause_Click(object sender, EventArgs e)
		{
			// The button's text holds the pause state. While it shows the pause string, the work
			// counts as running, so a click switches it to the continue string, and the next click
			// switches it back.
			if (this.buttonPause.Text.Equals(StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON"))) 
			{
				this.buttonPause.Text = StringTable.GetString("PROGRESSBOX_CONTINUE_BUTTON");
			}
			else
			{
				this.buttonPause.Text = StringTable.GetString("PROGRESSBOX_PAUSE_BUTTON");
			}
			if (PauseClick != null)
			{
				PauseClick(sender, e);
			}
		}
		#endregion

		#endregion

		#region private void InitializeComponent()
		/// <summary>
		/// Builds a two-column, four-row table. Its rows are the operation label, the top bar, the
		/// task and step labels sharing one row, and the bottom bar. OnProgressBox_Load replaces
		/// the column widths set here. The timer is added to components, so Dispose releases it.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labelOperation = new System.Windows.Forms.Label();
            this.progressBarTop = new System.Windows.Forms.ProgressBar();
            this.labelTask = new System.Windows.Forms.Label();
            this.labelStep = new System.Windows.Forms.Label();
            this.buttonCancel = new Alvovio.UI.Controls.SymButton();
            this.buttonPause = new Alvovio.UI.Controls.SymButton();
            this.tableLayoutPanelMaster = new System.Windows.Forms.TableLayoutPanel();
            this.progressBarBottom = new System.Windows.Forms.ProgressBar();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.tableLayoutPanelMaster.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.buttonPause);
            this.BaseButtonBar.Controls.Add(this.buttonCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 114);
            this.BaseButtonBar.Size = new System.Drawing.Size(465, 27);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.tableLayoutPanelMaster);
            this.ContentArea.Size = new System.Drawing.Size(465, 114);
            // 
            // labelOperation
            // 
            this.labelOperation.AutoSize = true;
            this.tableLayoutPanelMaster.SetColumnSpan(this.labelOperation, 2);
            this.labelOperation.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOperation.Location = new System.Drawing.Point(6, 6);
            this.labelOperation.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelOperation.Name = "labelOperation";
            this.labelOperation.Size = new System.Drawing.Size(218, 16);
            this.labelOperation.TabIndex = 0;
            this.labelOperation.Text = "Overall Operation Description";
            // 
            // progressBarTop
            // 
            this.progressBarTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanelMaster.SetColumnSpan(this.progressBarTop, 2);
            this.progressBarTop.Location = new System.Drawing.Point(6, 28);
            this.progressBarTop.Name = "progressBarTop";
            this.progressBarTop.Size = new System.Drawing.Size(453, 20);
            this.progressBarTop.TabIndex = 1;
            this.progressBarTop.Value = 100;
            this.progressBarTop.Visible = false;
            // 
            // labelTask
            // 
            this.labelTask.AutoSize = true;
            this.labelTask.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTask.Location = new System.Drawing.Point(6, 54);
            this.labelTask.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelTask.Name = "labelTask";
            this.labelTask.Size = new System.Drawing.Size(177, 16);
            this.labelTask.TabIndex = 2;
            this.labelTask.Text = "Individual Task Description";
            // 
            // labelStep
            // 
            this.labelStep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep.AutoSize = true;
            this.labelStep.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep.Location = new System.Drawing.Point(381, 54);
            this.labelStep.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(78, 16);
            this.labelStep.TabIndex = 3;
            this.labelStep.Text = "Step X of Y";
            // 
            // buttonCancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.buttonCancel, true);
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonCancel.Location = new System.Drawing.Point(293, 2);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.OnButtonCancel_Click);
            // 
            // buttonPause
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.buttonPause, true);
            this.buttonPause.AutoSize = true;
            this.buttonPause.Font = new System.Drawing.Font("Arial", 8.25F);
            this.buttonPause.Location = new System.Drawing.Point(379, 2);
            this.buttonPause.Margin = new System.Windows.Forms.Padding(3, 2, 6, 2);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(80, 24);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Text = "Pause";
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.OnButtonPause_Click);
            // 
            // tableLayoutPanelMaster
            // 
            this.tableLayoutPanelMaster.ColumnCount = 2;
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 370F));
            this.tableLayoutPanelMaster.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanelMaster.Controls.Add(this.labelOperation, 0, 0);
            this.tableLayoutPanelMaster.Controls.Add(this.progressBarTop, 0, 1);
            this.tableLayoutPanelMaster.Controls.Add(this.labelStep, 1, 2);
            this.tableLayoutPanelMaster.Controls.Add(this.labelTask, 0, 2);
            this.tableLayoutPanelMaster.Controls.Add(this.progressBarBottom, 0, 3);
            this.tableLayoutPanelMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMaster.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMaster.Name = "tableLayoutPanelMaster";
            this.tableLayoutPanelMaster.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelMaster.RowCount = 4;
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMaster.Size = new System.Drawing.Size(465, 114);
            this.tableLayoutPanelMaster.TabIndex = 5;
            // 
            // progressBarBottom
            // 
            this.progressBarBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableLayoutPanelMaster.SetColumnSpan(this.progressBarBottom, 2);
            this.progressBarBottom.Location = new System.Drawing.Point(6, 76);
            this.progressBarBottom.Name = "progressBarBottom";
            this.progressBarBottom.Size = new System.Drawing.Size(453, 20);
            this.progressBarBottom.TabIndex = 4;
            this.progressBarBottom.Value = 50;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // ProgressBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(465, 141);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(471, 500);
            this.MinimumSize = new System.Drawing.Size(471, 100);
            this.Name = "ProgressBox";
            this.Text = "Progress...";
            this.Load += new System.EventHandler(this.OnProgressBox_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.tableLayoutPanelMaster.ResumeLayout(false);
            this.tableLayoutPanelMaster.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Same signature as EventHandler. The CancelClick and PauseClick fields hold these
		/// delegates.
		/// </summary>
		internal delegate void CancelClickEventHandler(object sender, EventArgs e);
		internal delegate void PauseClickEventHandler(object sender, EventArgs e);
	}
}
