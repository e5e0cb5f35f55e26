using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Collections;

using Alvovio.UI.Controls;
using static Alvovio.UI.Themes.Enterprise;
using Alvovio.Resources;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Display eula contents in a window
	/// </summary>
	public class EulaDialog : Alvovio.UI.Forms.BaseDialog
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Rich text box for containing licensing agreement.
		/// </summary>
		private System.Windows.Forms.RichTextBox rtbEula;

		/// <summary>
		/// Push button for closing the dialog.
		/// </summary>
		private Alvovio.UI.Controls.SymButton btnClose;

		/// <summary>
		/// Push button for printing the text.
		/// </summary>
		private Alvovio.UI.Controls.SymButton btnPrint;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.rtbEula = new System.Windows.Forms.RichTextBox();
			this.btnPrint = new Alvovio.UI.Controls.SymButton();
			this.btnClose = new Alvovio.UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add( this.btnClose );
			this.BaseButtonBar.Controls.Add( this.btnPrint );
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
			this.BaseButtonBar.Size = new System.Drawing.Size(492, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add( this.rtbEula );
			this.ContentArea.Size = new System.Drawing.Size(492, 283);
			// 
			// rtbEula
			// 
			this.rtbEula.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.rtbEula.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbEula.Location = new System.Drawing.Point(0, 0);
			this.rtbEula.Name = "rtbEula";
			this.rtbEula.ReadOnly = true;
			this.rtbEula.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.rtbEula.Size = new System.Drawing.Size(492, 283);
			this.rtbEula.TabIndex = 0;
			this.rtbEula.Text = "";
			// 
			// btnPrint
			// 
			this.BaseButtonBar.SetAutoResize508Button( this.btnPrint, true );
			this.btnPrint.AutoSize = true;
			this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnPrint.Location = new System.Drawing.Point(333, 8);
			this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 24);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "*Print";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.OnClickPrintButton);
			// 
			// btnClose
			// 
			this.BaseButtonBar.SetAutoResize508Button( this.btnClose, true );
			this.btnClose.AutoSize = true;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnClose.Location = new System.Drawing.Point(414, 8);
			this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "*Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.OnClickCloseButton);
			// 
			// EulaDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(492, 323);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EulaDialog";
			this.Text = "CAPTION_LICAGREE";
			this.BaseButtonBar.ResumeLayout(false);
			this.BaseButtonBar.PerformLayout();
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reader over the word wrapped text that is being printed.
		/// </summary>
		private System.IO.TextReader textToPrint;

		/// <summary>
		/// Font used for printing.
		/// </summary>
		private System.Drawing.Font printFont;

		/// <summary>
		/// Constructor
		/// </summary>
		public EulaDialog( string licAgreement )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
	
			// The text is assigned before the font so that the font applies to the whole
			// agreement.
			rtbEula.Text = licAgreement;
			rtbEula.Font = AboutBox.EULATextFont;

			this.Size = AboutBox.EULAFormSize(this.Size);

			// The captions of these two buttons are assigned in LocalizeStaticText below, and the
			// buttons are laid out again there.
			ExcludeControlFromLocalization( btnClose );
			ExcludeControlFromLocalization( btnPrint );
		}

		protected override void LocalizeStaticText()
		{
			base.LocalizeStaticText();

			// Localize controls' text
			btnClose.Text = StringTable.GetString("BUTTON_CLOSE");
			btnPrint.Text = StringTable.GetString("BUTTON_EULA_PRINT");

            // Autosize and align the dialog's buttons
            ButtonAligner ba = new ButtonAligner();
            // Added in the same left-to-right order that the designer places them in: Print at
            // x=333, then Close at x=414.
            ba.AddControl(btnPrint);
            ba.AddControl(btnClose);
            ba.Layout();
		}

		/// <summary>
		/// Prints one page of the licensing agreement.
		/// </summary>
		private void OnPagePrintEvent( object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float linesPerPage = 0;
			float yPos = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;
			// This is a fraction, not a whole count. For example, a 900-unit margin height with
			// 16-unit lines gives 56.25, and the loop below keeps drawing while count is below
			// that value.
			linesPerPage = ev.MarginBounds.Height/printFont.GetHeight(ev.Graphics);
			// The reader is null only on the first page, because OnClickPrintButton clears it.
			// Later pages keep reading from the same reader, so the text is wrapped once, using
			// the first page's Graphics and margins.
			if (textToPrint == null)
			{
				textToPrint = new StringReader(GetWordWrappedTextToPrint(rtbEula.Text, 
					printFont,
					ev.Graphics, 
					ev.MarginBounds));
			}
			// Evaluation short-circuits here. Once the page is full, ReadLine is not called, so
			// line still holds the last drawn line.
			while (count < linesPerPage && ((line=textToPrint.ReadLine())!= null))
			{
				yPos = topMargin + count *printFont.GetHeight(ev.Graphics);
				ev.Graphics.DrawString(line, 
					printFont, 
					System.Drawing.Brushes.Black, 
					leftMargin,  
					yPos, 
					new StringFormat());
				count++;
			}

			// Another page is requested whenever line is not null. Only a null from ReadLine ends
			// the print job.
			if (line != null)
			{
				ev.HasMorePages = true;
			}
			else
			{
				ev.HasMorePages = false;
			}
		}

		/// <summary>
		/// Generates wordwraped text in string form which once editable can simply be read out and print out wrapped text.
		/// The string text should be stored in a textreader, makeing a call to rtb.text which can be easily done once we need 
		/// access to the string.
		/// </summary>
		/// <param name="textToPrint">The text which needs to be word wrapped</param>
		/// <param name="printFont">The print font, normally returned by a call to rtb.Font</param>
		/// <param name="graphics">Acquired from printPageEvent</param>
		/// <param name="marginBounds">Acquired from printPageEvent</param>
		/// <returns>Word Wrapped text in string form</returns>
		private string GetWordWrappedTextToPrint(string textToPrint, System.Drawing.Font printFont, System.Drawing.Graphics graphics, System.Drawing.Rectangle marginBounds)
		{
			string finalText = "";
			ArrayList wrappedText = new ArrayList();
			TextReader textReader = new StringReader(textToPrint);
			while (true)
			{
				string line = textReader.ReadLine();
				if (line == null) break;
				// Blank lines are kept as they are. Passing "" to CreateWordWrapArray would return
				// an empty list and drop the paragraph break.
				if (line == "")
				{
					wrappedText.Add(line);
				}
				else
				{
					ArrayList arr = CreateWordWrapArray(line, printFont, graphics, marginBounds);
					foreach (string str in arr)
					{
						// Every piece after the first begins with the separator that was split on.
						// Trimming removes it so that wrapped lines start flush at the left
						// margin.
						wrappedText.Add(str.TrimStart(null));
					}
				}
			}
			foreach (string str in wrappedText)
			{
				finalText += str;
				finalText += "\r\n";
			}
			return finalText;
		}

		/// <summary>
		/// Helper function for GetWordWrappedTextToPrint, this function should not be used independently.
		/// </summary>
		/// <param name="text">Text which needs to be word wrapped, in this case a line when called from GetWordWrappedTextToPrint</param>
		/// <param name="printFont">The print font, normally returned by a call to rtb.Font</param>
		/// <param name="graphics">Acquired from printPageEvent</param>
		/// <param name="marginBounds">Acquired from printPageEvent</param>
		/// <returns>Returns an ArrayList containing the wordwrapped versions of the string supplied.
		/// </returns>
		private ArrayList CreateWordWrapArray(string text, System.Drawing.Font printFont, System.Drawing.Graphics graphics, System.Drawing.Rectangle marginBounds)
		{
			ArrayList arr = null;
			string str = text;
			System.Drawing.SizeF stringWidth;
			int i, idx;
			char[] splitChars = { ' ', '\t', '\r', '\n' };
			try
			{
				arr = new ArrayList();
				while (str.Length > 0)
				{
					// Each pass removes a prefix that fits within marginBounds.Width, until
					// nothing is left.
					stringWidth = graphics.MeasureString(str, printFont);
					if (stringWidth.Width > marginBounds.Width)
					{
						// Tries prefixes from longest to shortest and keeps the first one that
						// fits.
						for (i = str.Length - 1; i >= 0; i--)
						{
							stringWidth = graphics.MeasureString(str.Substring(0, i), printFont);
							if (stringWidth.Width <= marginBounds.Width)
							{
								// The search runs backward from index i, which is the character
								// just after the fitting prefix. For example, with "ab cd" and
								// i=3, idx is 2: "ab" is emitted and " cd" remains. A separator
								// at index 0 only starts the rest of the line and is no break.
								idx = str.LastIndexOfAny(splitChars, i);
								if (idx > 0)
								{
									arr.Add(str.Substring(0, idx));
									str = str.Substring(idx);
									break;
								}
								else
								{
									// The fitting prefix has no separator after its first
									// character, so the word is broken at the width limit.
									arr.Add(str.Substring(0, i));
									str = str.Substring(i);
									break;
								}
							}
						}
					}
					else
					{
						arr.Add(str);
						str = "";
					}
				}
				return arr;
			}
			catch
			{
				// Any failure gives the caller null, never a partial list.
				return null;
			}
		}

		/// <summary>
		/// Called when the user clicks the Close button.
		/// </summary>
		private void OnClickCloseButton(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Called when the user clicks the Print button.
		/// </summary>
		private void OnClickPrintButton(object sender, System.EventArgs e)
		{
			try
			{
				// The font is captured at print time. Each page handler reads this field instead
				// of the control.
				printFont = rtbEula.Font;
				// Clearing the reader makes each print job start from the top and wrap the text
				// again.
				textToPrint = null;
				PrintDocument printDocument = new PrintDocument();
				printDocument.PrintPage += new PrintPageEventHandler(this.OnPagePrintEvent); 
				// 100 hundredths of an inch gives a one-inch margin on every side.
				printDocument.DefaultPageSettings.Margins = new Margins(100, 100, 100, 100);
				printDocument.Print();
			}
			catch (Exception ex )
			{
				// Exceptions raised while the pages are printing reach this point and are shown to
				// the user; they do not propagate.
				AlertDialog.Show(ex.Message);
			}
		}
	}
}
