using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alvovio.UI.Controls;
using Alvovio.UI.Localization;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Base of the library's dialogs: a button bar at the bottom and a content area above it, with
	/// their texts localized when the dialog loads.
	/// </summary>
	public class BaseDialog : Form
	{
		/// <summary>
		/// Made in the constructor, before a subclass's InitializeComponent fills them.
		/// </summary>
		protected ButtonBar BaseButtonBar;
		protected Panel ContentArea;

		private readonly List<Control> excludedFromLocalization = new List<Control>();

		public BaseDialog()
		{
			BaseButtonBar = new ButtonBar();
			ContentArea = new Panel();
			SuspendLayout();
			BaseButtonBar.Dock = DockStyle.Bottom;
			BaseButtonBar.Name = "BaseButtonBar";
			ContentArea.Dock = DockStyle.Fill;
			ContentArea.Name = "ContentArea";
			// The fill control is added first so that the docked bar takes its place first.
			Controls.Add(ContentArea);
			Controls.Add(BaseButtonBar);
			ResumeLayout(false);
		}

		/// <summary>
		/// Keeps the control and its children out of the automatic localization.
		/// </summary>
		public void ExcludeControlFromLocalization(Control control)
		{
			excludedFromLocalization.Add(control);
		}

		/// <summary>
		/// Adds a button to the button bar, with a StringTable key for its text.
		/// </summary>
		protected SymButton AddButton(string name, string textKey, EventHandler click)
		{
			SymButton button = new SymButton();
			button.Name = name;
			button.Text = textKey;
			button.Location = new System.Drawing.Point(0, 8);
			button.Size = new System.Drawing.Size(75, 24);
			button.Click += click;
			BaseButtonBar.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Localizes the dialog's texts; runs when the dialog loads.
		/// </summary>
		public virtual void LocalizeText()
		{
			LocalizeStaticText();
		}

		/// <summary>
		/// Replaces the texts of the dialog and its controls that are StringTable keys.
		/// </summary>
		protected virtual void LocalizeStaticText()
		{
			ControlLocalizer.Localize(this, excludedFromLocalization);
		}

		protected override void OnLoad(EventArgs e)
		{
			LocalizeText();
			base.OnLoad(e);
		}
	}
}
