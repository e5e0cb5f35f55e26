using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using Alvovio.UI.Forms;

namespace Alvovio.UI.Tests
{
	public class ThreadedFormTests
	{
		/// <summary>
		/// A caller's form: shows the data it is sent in a label.
		/// </summary>
		public class LabelForm : ThreadedForm
		{
			public readonly Label Label = new Label();
			public readonly Thread Thread = Thread.CurrentThread;

			public LabelForm()
			{
				Controls.Add(Label);
			}

			protected override void ProcessUpdateUI(object userData)
			{
				Label.Invoke((MethodInvoker)delegate { Label.Text = (string)userData; });
			}
		}

		[Fact]
		public void AFormRunsOnItsOwnThreadTakesDataAndCloses()
		{
			LabelForm first = (LabelForm)ThreadedForm.Launch(typeof(LabelForm));
			LabelForm second = (LabelForm)ThreadedForm.Launch(typeof(LabelForm));

			Assert.NotSame(first, second);
			Assert.NotSame(first.Thread, second.Thread);
			Assert.NotSame(Thread.CurrentThread, first.Thread);
			// Mono tells that another thread made the form once that thread has made its handle.
			UI.WaitFor(() => first.InvokeRequired && second.InvokeRequired);

			first.UpdateUI("hello");
			UI.WaitFor(() => (string)first.Invoke((Func<string>)(() => first.Label.Text)) == "hello");

			first.Close();
			Assert.True(first.Thread.Join(10000));
			Assert.True(second.Thread.IsAlive);
			second.Close();
			Assert.True(second.Thread.Join(10000));
		}
	}
}
