using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using Alvovio.UI.Localization;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Base page basepage.
	/// To be able to be in the classicwizard and in the randomaccessdialog...
	/// </summary>
	public class RandomAccessOrWizardBasePage : Alvovio.UI.Controls.SymUserControl
	{
		/// <summary>
		/// Registers the two header texts with the localizer once per type, before any page
		/// instance is created.
		/// </summary>
		static RandomAccessOrWizardBasePage()
		{
			ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderTitle");
			ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderDescription");
		}

		#region Data members
		/// <summary>
		/// Set by the page or host when the user edits; Apply returning false is documented as
		/// leaving the page dirty.
		/// </summary>
		protected bool isDirty;
		/// <summary>
		/// Only one of dialogParent and wizardParent is expected to be set, depending on which host
		/// contains the page.
		/// </summary>
		protected RandomAccessDialog dialogParent;
		protected Alvovio.UI.Wizards.ClassicWizard wizardParent;
		private System.ComponentModel.IContainer components;

		// Parameters that control header appearance
		protected string headerTitle = "";
		protected string headerDescription = "";
		protected bool showHeader = true;
		
		protected bool showPage = true;
		/// <summary>
		/// PageIndex and ListViewIndex start at -1 to mean the page is not yet placed in a dialog's
		/// page collection or listview.
		/// </summary>
		protected int pageIndex = -1;
		protected int listViewIndex = -1;
		
		// Whether to enable page for user input
		protected bool enablePage = true;
		protected string pageTitle = "";
		protected string pageGroup = "";
		/// <summary>
		/// Defaults to true here; ClassicWizardPage resets it to false.
		/// </summary>
		protected bool validateOnPageExit = true;

		/// <summary>
		/// Controls whether Back button is enabled when this page is active.
		/// </summary>
		protected bool enableButtonBack = true;

		/// <summary>
		/// Controls whether the Next button is shown when this page is active.
		/// </summary>
		protected bool showButtonNext = true;

		/// <summary>
		/// Finish is hidden by default, unlike Next and Cancel, so only pages that end a wizard
		/// need to enable it.
		/// </summary>
		protected bool showButtonFinish = false;

		/// <summary>
		/// Controls whether the Cancel button is shown when this page is active.
		/// </summary>
		protected bool showButtonCancel = true;

		/// <summary>
		/// Controls whether the Next button is enabled when this page is active.
		/// </summary>
		protected bool enableButtonNext = true;
		#endregion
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
			// The base control must be disposed after the designer components, whether or not
			// disposing is true.
			base.Dispose( disposing );
		}
        
		#region Component Designer generated code
		// <summary> 
		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RandomAccessOrWizardBasePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "RandomAccessOrWizardBasePage";
			this.ResumeLayout(false);
		}
		#endregion

		public RandomAccessOrWizardBasePage()
		{
			InitializeComponent();

			// Theme colour and font are applied after InitializeComponent so they replace the
			// designer's white background and default font.
			BackColor = Alvovio.UI.Themes.Enterprise.RandomAccessDialogPage.BackColor;
			// The data font is magnified from the theme's default point size, so page layouts must
			// tolerate fonts larger than the designer's.
			Font = Alvovio.UI.Themes.Enterprise.GetMagnifiedFont(Alvovio.UI.Themes.Enterprise.FontFamily, Alvovio.UI.Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
		}

		/// <summary>
		/// Called whenever the classicwizard becomes active(right before it is 'seen').
		/// To be overridden by derived classe for wizard function customization.
		/// </summary>
		public virtual void Activate()
		{
			// default to doing nothing
		}


		/// <summary>
		/// Applies all changes made in this page.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== changes approved), 
		/// <b>false</b> on failure (== no changes approved, page still dirty).
		/// </returns>
		public virtual bool Apply()
		{
			// default to doing nothing
			return true;
		}

		/// <summary>
		/// Validates the page.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== page is valid), <b>false</b> on failure (== page invalid).
		/// </returns>
		public virtual bool ValidatePage()
		{
			// default to doing nothing
			return true;
		}

		/// <summary>
		/// Handle Cancel button press in the wizard.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== actual exit approved), 
		/// <b>false</b> on failure (== no actual exit approved).
		/// </returns>
		public virtual bool Cancel()
		{
			// default to doing nothing
			return true;
		}


		/// <summary>
		/// Handle Back button press in the wizard.
		/// </summary>
		/// <returns>
		/// <b>true</b> on success (== actual back step approved), 
		/// <b>false</b> on failure (== no actual back step approved).
		/// </returns>
		public virtual bool Back()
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
		public virtual bool Next()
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
		public virtual bool Finish()
		{
			// default to doing nothing
			return true;
		}

		#endregion

		#region Randomaccess Dialog Properties

		/// <summary>
		/// Dialog path, no header: general description, possibly in yellow, etc
		/// </summary>
		[Category("Dialog Page: Base Page")]
		[Description("Whether to show the header when this page is active.")]
		public virtual bool ShowHeader
		{
			get { return showHeader; }
			set { showHeader = value; }
		}

		[Category("Dialog Page: Base Page")]
		[Description("Whether to show this page or skip it.")]		
		public virtual bool ShowPage
		{
			get { return showPage; }
			set { showPage = value; }
		}

		/// <summary>
		/// Dialog path, header  title: the page title, bold
		/// </summary>
		[Category("Dialog Page: Base Page")]
		[Description("If the header is visible, this text is displayed in the header as a page title.")]
		public virtual string HeaderTitle
		{
			get { return headerTitle; }
			set { headerTitle = value; }
		}

		/// <summary>
		/// Dialog path, header description: the description
		/// </summary>
		[Category("Dialog Page: Base Page")]
		[Description("If the header is visible, this text is displayed in the header.")]
		public virtual string HeaderDescription
		{
			get { return headerDescription; }
			set { headerDescription = value; }
		}

		/// <summary>
		/// Whether to enable this page for user input
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Whether to enable this page for user input.")]	
		public virtual bool PageEnabled
		{
			get { return enablePage; }
			set { enablePage = value; }
		}


		/// <summary>
		/// Page title. This is displayed in the listview of the RandomAccessDialog
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("This title is displayed in the page list at the left of the dialog.")]	
		public virtual string PageTitle
		{
			get { return pageTitle; }
			set { pageTitle = value; }
		}

		/// <summary>
		/// The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage.")]
		public RandomAccessDialog DlgParent
		{
			get { return dialogParent; }
			set { dialogParent = value; }
		}

		/// <summary>
		/// Index of this page in the dialog's pages collection.
		/// Used for determining the ability to select a page
		/// based on its presence in the dialog's page collection.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Index of this page in the dialog's page collection.  Intended for internal use only.")]
		internal int PageIndex
		{
			// Set by the owning dialog; not meant to be assigned by page code.
			get { return pageIndex; }
			set { pageIndex = value; }
		}

		/// <summary>
		/// Index of this page in the dialog's listview.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Index of this page in the dialog's listview.  Intended for internal use only.")]
		internal int ListViewIndex
		{
			get { return listViewIndex; }
			set { listViewIndex = value; }
		}

		/// <summary>
		/// Page Group is needed to organize pages into categories within the dialog,
		/// where Page Title is used for the name of each page in the dialog
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog.")]
		public string PageGroup
		{
			get { return pageGroup;	}
			set { pageGroup = value; }
		}

		/// <summary>
		/// Whether to use the page's Validate method in the Dialog
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Determines whether to call the page's Validate method before advancing to another dialog page.")]
		public virtual bool ValidateOnPageExit
		{
			get { return validateOnPageExit; }
			set { validateOnPageExit = value; }
		}

		/// <summary>
		/// Whether user has modified the contents of this page.
		/// </summary>
		[Category("Dialog Page: Random Access Dialog")]
		[Description("Flag indicating whether the page contents have been modified.")]
		public bool Dirty
		{
			// Not virtual; ClassicWizardPage hides it with new, so the designer attribute there
			// applies only through a ClassicWizardPage reference.
			get { return isDirty; }
			set { isDirty = value; }
		}

		#endregion

		#region ClassicWizard Properties

		#region Back

		/// <summary>
		/// Wizard path: Back button
		/// </summary>
		[Category("Dialog Page: Classic Wizard")]
		[Description("Whether to enable the Back button when this page is active.")]
		public virtual bool EnableButtonBack
		{
			get { return enableButtonBack; }
			set { enableButtonBack = value; }
		}
		#endregion

		#region Next
		/// <summary>
		/// Wizard path: Next button
		/// </summary>
		[Category("Dialog Page: Classic Wizard")]
		[Description("Whether to show the Next button when this page is active.")]
		public virtual bool ShowButtonNext
		{
			get { return showButtonNext; }
			set { showButtonNext = value; }
		}

		[Category("Dialog Page: Classic Wizard")]
		[Description("Whether to enable the Next button when this page is active.")]
		public virtual bool EnableButtonNext
		{
			get { return enableButtonNext; }
			set { enableButtonNext = value; }
		}
		#endregion

		#region Finish
		[Category("Dialog Page: Classic Wizard")]
		[Description("Whether to the Finish button when this page is active.")]
		public virtual bool ShowButtonFinish
		{
			get { return showButtonFinish; }
			set { showButtonFinish = value; }
		}
		#endregion

		#region Cancel
		/// <summary>
		/// Wizard path: Cancel button
		/// </summary>
		[Category("Dialog Page: Classic Wizard")]
		[Description("Whether to show the Cancel button when this page is active.")]
		public virtual bool ShowButtonCancel
		{
			get { return showButtonCancel; }
			set { showButtonCancel = value; }
		}
		#endregion
		
		/// <summary>
		/// The wizard to which this page belongs
		/// </summary>
		[Category("Dialog Page: Classic Wizard")]
		[Description("ClassicWizard which contains this ClassicWizardPage")]
		public Alvovio.UI.Wizards.ClassicWizard WizParent
		{
			get { return wizardParent; }
			set { wizardParent = value; }
		}
		#endregion
	}
}
