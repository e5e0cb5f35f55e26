using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Alvovio;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Provides a form that is non-blocking.  Uses two threads to manage this [see ThreadMgr.cs]
	///		1.  The thread creator standard UI thread
	///		2.  The thread that handles updating the UI
	/// </summary>
	public class ThreadedForm : System.Windows.Forms.Form
	{
		private delegate void DelProcessUIData( object userData );
		/// <summary>
		/// The polling interval, in milliseconds, for LaunchForm's wait loop.
		/// </summary>
		private const int BLOCKING_TIME = 1;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// These two fields hand data between LaunchForm and the new thread. They are only valid
		/// while LaunchForm holds tfPadlock.
		/// </summary>
		private static Type tfType = null;
		private static ThreadedForm tfForm = null;
		private ThreadedForm.DelProcessUIData delProcessUIData;

		// Used to lock a block of code
		private static readonly object tfPadlock = new object();


		/// <summary>
		/// Dispose of any object contained within
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Create and initialize constructor
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ThreadedForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "ThreadedForm";
			this.Text = "ThreadedForm";
			this.ResumeLayout( false );

		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ThreadedForm()
		{

			// this is required by the designer.
			InitializeComponent();

			// and initialize the delegate for processing the user data
			InitializeDelegate();
		}

		/// <summary>
		/// Launch and start a new child form thread.  It will contain the following:
		/// 1.  The form object itself.  [the form that will be displayed]
		/// 2.  It has a Thread object associated with it.  [so the call can return immediately]
		/// </summary>
		private static void ThreadStartUp()
		{
			// formType must derive from ThreadedForm and have a public parameterless constructor.
			// Otherwise this line throws on the new thread.
			ThreadedForm form = (ThreadedForm)Activator.CreateInstance( tfType );
			tfForm = form;
			// Gives the form its own message loop on this thread. The call returns only after the
			// form closes. It runs the local form, as LaunchForm clears tfForm once it has seen it.
			System.Windows.Forms.Application.Run( form );
		}
		
		private static ThreadedForm LaunchForm( System.Type formType )
		{
			// Create variables
			Thread thr;
			ThreadNode thrn;
			ThreadedForm tf;

			// Aquire lock
			lock( tfPadlock )
			{
				// Create a new thread for the new child form
				// ThreadStartUP() built to create a new instance of the form
				thr = new Thread( new ThreadStart( ThreadedForm.ThreadStartUp ) );

				// Set data to pass to thread
				tfType = formType;

				// Now...configure thread
				thr.IsBackground = true;
				// The thread settings must be made before Start. Windows Forms needs STA, and as a
				// background thread it does not keep the process alive.
				thr.SetApartmentState( ApartmentState.STA );
				thr.Priority = ThreadPriority.BelowNormal;

				// Start thread
				thr.Start();

				// wait until the form has been created
				while ( tfForm == null )
				{
					// tfForm is set once the form's constructor has finished, before
					// Application.Run shows it. Holding the lock stops another launch from
					// overwriting tfType or tfForm in the meantime.
					Thread.Sleep(BLOCKING_TIME);
				}


				// Store info in ThreadNode
				thrn = new ThreadNode( thr, tfForm );
				thrn.FormThread = thr;

				// Place data into ThreadMgr (for later management)
				ThreadMgr.AddThreadNode( thrn );

				// Reset variables
				tfForm = null;
				// tfForm was cleared just above so that the next launch's wait loop sees only its
				// own form.
				tfType = null;
				thr = null;

				// Create our return value (ThreadedForm)
				tf = thrn.Form;
			}
			// The form returned belongs to another thread. Callers should go through UpdateUI,
			// Close or Control.Invoke instead of touching its controls directly.
			return tf;
		}

		/// <summary>
		/// Launch and start a new child form thread.  It will contain the following:
		/// 1.  The form object itself.  [the form that will be displayed]
		/// 2.  It has a Thread object associated with it.  [so the call can return immediately]
		/// </summary>
		public static ThreadedForm Launch( System.Type formType )
		{
			// Create return value
			return LaunchForm( formType );
		}

		/// <summary>
		/// Initialize the delegate that is used to update the user interface
		/// </summary>
		private void InitializeDelegate()
		{
			// The delegate is bound to the virtual ProcessUpdateUI, so subclass overrides are the
			// ones that run.
			this.delProcessUIData = new ThreadedForm.DelProcessUIData( this.ProcessUpdateUI );
		}

		/// <summary>
		/// Asynchonsously update the UI, and provide it a data item it can process
		/// </summary>
		/// <param name="userData">Object that contains the data that the user interface can process</param>
		public void UpdateUI( object userData )
		{
			// Delegate.BeginInvoke runs ProcessUpdateUI on a thread-pool thread, not on the form's
			// thread, so an override must marshal any access to controls itself.
			this.delProcessUIData.BeginInvoke( userData, null, null );
		}

		/// <summary>
		/// Closes the form on the thread that created it.
		/// </summary>
		public new void Close()
		{
			try
			{
				// Involved Handle property.  Inherently the CLR will create a window
				// handle if one has not already been created.  Ergo, if the window
				// has already been disposed off the BeginInvoke will literally cause 
				// a null pointer condition in this form object, and the CLR loop trying
				// to create a window handle from a dead handle -> crash

				// With this in mind, if a ObjectDisposed exception is thrown along the way
				// it is not going to matter since we are probly destroyed anyways
				IntPtr hndCrash = this.Handle;

				// Control.BeginInvoke queues the close on the form's own message loop and returns
				// without waiting.
				this.BeginInvoke( new MethodInvoker( this.ProcessCloseForm ) );
			}
			catch (ObjectDisposedException){}
		}

		/// <summary>
		/// Process the closing of this form.  Inherently this member function
		/// is executed by the same thread that created the form, thus avoiding
		/// cross-thread problems.
		/// </summary>
		private void ProcessCloseForm()
		{
			// Calls base.Close so that the new Close above is not entered again.
			base.Close();
		}

		/// <summary>
		/// Implemented after the constructor, and takes a generic data object that can be used 
		/// to deliver information to the form [the UI].
		/// </summary>
		/// <param name="userData">Generic object - it is up to the UI to know the type what to do with it</param>
		protected virtual void ProcessUpdateUI( object userData )
		{
			// this needs to be implemented by a subclass
		}

		/// <summary>
		/// Overrides closing event.
		/// </summary>
		/// <param name="e">Form's closing event arguments.</param>
		protected override void OnClosing( CancelEventArgs e )
		{
			base.OnClosing( e );
			// Inform the ThreadMgr that this thread will be closed
			ThreadMgr.KillThread( this );
		}

	}
}
