/*
 * Drives a three-page ClassicWizard through its buttons. The middle page is hidden, so Next from
 * the first page lands on the last page, which shows Finish. Each test gets a freshly shown wizard
 * from the constructor and disposes of it afterwards. The Page subclass counts its activations and
 * approves or refuses Next and Cancel as its fields say.
 */
using System;
using System.Windows.Forms;
using Xunit;

using Alvovio.Resources;
using Alvovio.UI.Wizards;

namespace Alvovio.UI.Tests
{
	public class ClassicWizardTests : IDisposable
	{
		/// <summary>
		/// A caller's page, which approves or refuses moves as it is told.
		/// </summary>
		public class Page : ClassicWizardPage
		{
			public bool NextApproved = true;
			public bool CancelApproved = true;
			public int Activations;

			public override void Activate()
			{
				Activations++;
			}

			public override bool Next()
			{
				return NextApproved;
			}

			public override bool Cancel()
			{
				return CancelApproved;
			}
		}

		private readonly ClassicWizard wizard = new ClassicWizard();
		private readonly Page first = new Page();
		private readonly Page skipped = new Page();
		private readonly Page last = new Page();

		public ClassicWizardTests()
		{
			first.HeaderTitle = "Welcome";
			first.HeaderDescription = "This wizard sets things up.";
			skipped.HeaderTitle = "Skipped";
			skipped.ShowPage = false;
			// A header title given as a string-table key is shown as the table's text, as the
			// assertion after Next checks.
			last.HeaderTitle = "CAPTION_LICAGREE";
			last.ShowButtonFinish = true;
			wizard.AddPage(first);
			wizard.AddPage(skipped);
			wizard.AddPage(last);
			wizard.Show();
			UI.Settle();
		}

		public void Dispose()
		{
			wizard.Dispose();
		}

		private Button Button(string name)
		{
			return UI.Find<Button>(wizard, name);
		}

		private string HeaderTitle
		{
			get { return UI.Find<Label>(wizard, "labelHeaderTitle").Text; }
		}

		[Fact]
		public void WalksForwardAndBackAndFinishes()
		{
			Assert.True(first.Visible);
			Assert.Same(wizard, first.WizParent);
			Assert.Equal("Welcome", HeaderTitle);
			Assert.Equal(StringTable.GetString("BUTTON_NEXT"), Button("buttonNext").Text);
			Assert.False(Button("buttonBack").Enabled);
			Assert.False(Button("buttonFinish").Visible);

			Button("buttonNext").PerformClick();
			Assert.True(last.Visible);
			Assert.False(first.Visible);
			Assert.Equal(StringTable.GetString("CAPTION_LICAGREE"), HeaderTitle);
			Assert.True(Button("buttonBack").Enabled);
			// On the last shown page, Next is disabled and Finish is visible.
			Assert.False(Button("buttonNext").Enabled);
			Assert.True(Button("buttonFinish").Visible);

			Button("buttonFinish").PerformClick();
			Assert.Equal(DialogResult.OK, wizard.DialogResult);
			Assert.False(wizard.Visible);
		}

		[Fact]
		public void SkipsHiddenPagesBothWays()
		{
			Button("buttonNext").PerformClick();
			Button("buttonBack").PerformClick();

			Assert.True(first.Visible);
			// The hidden page never activates. The first page activates twice: once when first
			// shown and again after Back.
			Assert.Equal(0, skipped.Activations);
			Assert.Equal(2, first.Activations);
			Assert.Equal(1, last.Activations);
		}

		[Fact]
		public void APageThatRefusesKeepsTheWizardWhereItIs()
		{
			first.NextApproved = false;
			first.CancelApproved = false;

			// With both moves refused, neither Next nor Cancel leaves the first page, and the
			// wizard stays open.
			Button("buttonNext").PerformClick();
			Button("buttonCancel").PerformClick();
			Assert.True(first.Visible);
			Assert.True(wizard.Visible);

			first.CancelApproved = true;
			Button("buttonCancel").PerformClick();
			Assert.Equal(DialogResult.Cancel, wizard.DialogResult);
			Assert.False(wizard.Visible);
		}
	}
}
