using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Forms;

namespace Alvovio.UI.Wizards
{
	/// <summary>
	/// A page of the classic wizard.
	/// </summary>
	public class ClassicWizardPage : RandomAccessOrWizardBasePage
	{
		/// <summary>
		/// Separate from the base class's own components field, since that one is private; each
		/// level disposes its own container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Constructors / Destructors

		// <summary> 
		// Clean up any resources being used.
		// </summary>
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
        
		#region Component Designer generated code
		// <summary> 
		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "ClassicWizardPage";
			this.Size = new System.Drawing.Size(294, 258);
		}
		#endregion

		public ClassicWizardPage()
		{
			InitializeComponent();

            // Wizard pages do not take part in the dialog's page list, so dialog-only settings are
            // cleared here and hidden from the designer.
            this.isDirty = false;
			this.dialogParent = null;
			
			// Disabled by default because the wizard does not use the dialog's enable setting; a
			// page relying on PageEnabled inside a wizard must set it itself.
			this.enablePage = false;
			this.pageTitle = String.Empty;
			this.pageGroup = String.Empty;
			// Turns off dialog-style validation on page exit; wizard pages are checked through
			// Next and Finish instead.
			this.validateOnPageExit = false;

			// Replaces the designer's Window colour and the base page's dialog colour with the
			// wizard theme colour.
			this.BackColor = Alvovio.UI.Themes.Enterprise.Wizards.BackColor;
		}
		#endregion


		#region Coded Properties

		#region RandomAccessDialog properties
		
		/// <summary>
		/// Whether to enable this page for user input
		/// This property is hidden in the designer.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Whether to enable this page for user input.")]
		[Browsable(false)]
		public override bool PageEnabled
		{
			get { return base.PageEnabled; }
			set { base.PageEnabled = value; }
		}

		/// <summary>
		/// Page title. This is displayed in the listview of the RandomAccessDialog
		/// This property is hidden because the classic wizard does not
		/// display it anywhere.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("This title is displayed in the page list at the left of the dialog.")]
		[Browsable(false)]
		public override string PageTitle
		{
			get { return base.PageTitle; }
			set { base.PageTitle = value; }
		}

		/// <summary>
		/// The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage
		/// This property is hidden because the classic wizard does not
		/// use a RandomAccessDialog.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage.")]
		[Browsable(false)]
		new public Alvovio.UI.Forms.RandomAccessDialog DlgParent
		{
			// Declared with new, so the Browsable(false) hiding only applies when accessed through
			// a ClassicWizardPage; the base property still reads and writes the same field.
			get { return base.DlgParent; }
			set { base.DlgParent = value; }
		}
		
		/// <summary>
		/// Page Group is needed to organize pages into categories within the dialog,
		/// where Page Title is used for the name of each page in the dialog
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog.")]
		[Browsable(false)]
		new public string PageGroup
		{
			get { return base.PageGroup; }
			set { base.PageGroup = value; }
		}

		/// <summary>
		/// Whether to use the page's Validate method in the Dialog
		/// This property is hidden in the designer.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Determines whether to call the page's Validate method before advancing to another dialog page.")]
		[Browsable(false)]
		public override bool ValidateOnPageExit
		{
			get { return base.ValidateOnPageExit; }
			set { base.ValidateOnPageExit = value; }
		}

		/// <summary>
		/// Whether user has modified the contents of this page.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Flag indicating whether the page contents have been modified.")]
		[Browsable(false)]
		new public bool Dirty
		{
			// Hides the base Dirty so it can be hidden in the designer; both read and write the
			// same isDirty field.
			get { return base.Dirty; }
			set { base.Dirty = value; }
		}

		#endregion

		#endregion


		#region Overridden methods from RandomAccessOrWizardBasePage

		/// <summary>
		/// Handle Back button press in the wizard.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== actual back step approved), 
		/// <b>false</b> on failure (== no actual back step approved).
		/// </returns>
		public override bool Back()
		{
			// default to doing nothing
			return true;
		}

		/// <summary>
		/// Handle Next button press in the wizard.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== actual next step approved), 
		/// <b>false</b> on failure (== no actual next step approved).
		/// </returns>
		public override bool Next()
		{
			// default to doing nothing
			return true;
		}

		/// <summary>
		/// Handle Finish button press in the wizard.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== page is valid), 
		/// <b>false</b> on failure (== page invalid).
		/// </returns>
		public override bool Finish()
		{
			// default to doing nothing
			return true;
		}
		#endregion
	}
}
