/*
 * Tests of frmCtl: a mouse release on the form or on its caption label places an 80 by 24 button
 * at that point, named and captioned by its count. Clicking a button shows its text under the
 * form's title, and the program exits with zero when closed.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using vcCtl;
using Xunit;

public class vcCtlTests
{
	[Fact]
	public void ReleasePlacesNumberedButtonThere()
	{
		using (var form = new frmCtl())
		{
			form.Show();
			Gui.MouseUp(form, 30, 50);
			// The label's coordinates are taken as given, so Button1 is expected at (100, 5).
			Gui.MouseUp(form.Controls["lblCaption"], 100, 5);
			foreach (var (name, at) in new[] { ("Button0", new Point(30, 50)), ("Button1", new Point(100, 5)) })
			{
				var button = (Button)form.Controls[name];
				Assert.Equal(name, button.Text);
				Assert.Equal(new Rectangle(at, new Size(80, 24)), button.Bounds);
			}
		}
	}

	[Fact]
	public void ButtonClickShowsItsTextUnderFormTitle()
	{
		using (var form = new frmCtl())
		using (var timer = new Timer { Interval = 200 })
		{
			form.Show();
			Gui.MouseUp(form, 30, 50);
			string caption = null, text = null;
			// PerformClick blocks while the message box is open, so the timer ticks inside that
			// box's loop, reads its text and closes it.
			timer.Tick += delegate
			{
				foreach (Form box in Application.OpenForms)
				{
					if (box.GetType().Name != "MessageBoxForm") continue;
					timer.Stop();
					caption = box.Text;
					text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					box.Close();
					return;
				}
			};
			timer.Start();
			((Button)form.Controls["Button0"]).PerformClick();
			Assert.Equal("Button0", text);
			Assert.Equal("C++ Control Create Sample", caption);
		}
	}

	[Fact]
	public void StartsShownAndEndsWithZeroWhenClosed()
	{
		Assert.Equal(0, Gui.RunAndClose(typeof(frmCtl).Assembly, "C++ Control Create Sample"));
	}
}
