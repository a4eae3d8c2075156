/*
 * Tests of the browser window. Each test shows a frmBrowser2 and pumps messages until its timer
 * has sent the control to about:blank. It then raises Ctrl+N on a window's control to ask for new
 * windows, and finds them by numbered titles built from the opener's title. One test also runs the
 * built program as its own process and closes it from the display.
 */
using System.Windows.Forms;
using AxSHDocVw;
using vcBrowser2;
using Xunit;

public class vcBrowser2Tests
{
	static AxWebBrowser Web(Form form) => (AxWebBrowser)form.Controls["ctlWeb"];

	// Shows a window and pumps its messages until its timer has sent it home.
	static frmBrowser2 ShowHome()
	{
		var main = new frmBrowser2();
		main.Show();
		// The timer raises Elapsed through the form's message loop, because its
		// SynchronizingObject is the form, so only pumping lets it fire; PumpUntil returns false
		// after ten seconds.
		Assert.True(Gui.PumpUntil(() => Web(main).LocationURL == "about:blank"));
		return main;
	}

	// A page in the window asks for a new window, as Ctrl+N in it does.
	static Form NewWindow(Form opener, string title)
	{
		Gui.Raise(Web(opener), "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.N));
		return Gui.Open(title);
	}

	[Fact]
	public void StartsShownGoesHomeAndEndsWithZeroWhenClosed()
	{
		Assert.Equal(0, Gui.RunAndClose(typeof(frmBrowser2).Assembly, "C++ Browser"));
		ShowHome().Close();
	}

	[Fact]
	public void NewWindowIsNumberedRegisteredAndAlreadyOnTheRequestedPage()
	{
		var main = ShowHome();
		var first = NewWindow(main, "C++ Browser - 1");
		Assert.True(Web(first).RegisterAsBrowser);
		Assert.Equal("about:blank", Web(first).LocationURL);
		Assert.NotNull(NewWindow(main, "C++ Browser - 2"));
		Assert.NotNull(NewWindow(first, "C++ Browser - 1 - 1"));
		main.Close();
	}

	[Fact]
	public void ClosingClosesEveryGenerationAlsoAfterOneClosed()
	{
		var main = ShowHome();
		var first = NewWindow(main, "C++ Browser - 1");
		var second = NewWindow(main, "C++ Browser - 2");
		var firstOfFirst = NewWindow(first, "C++ Browser - 1 - 1");
		var grandchild = NewWindow(first, "C++ Browser - 1 - 2");
		var opened = new[] { first, second, firstOfFirst, grandchild, NewWindow(grandchild, "C++ Browser - 1 - 2 - 1") };
		// Closing a grandchild and a child before main checks that closing main still reaches the
		// windows that remain.
		firstOfFirst.Close();
		second.Close();
		main.Close();
		Assert.All(opened, form => Assert.True(form.IsDisposed));
	}
}
