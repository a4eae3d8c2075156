/*
 * Tests of frmForm: each mouse release on the form or on its caption label opens a form titled
 * with its opener's title and its number among that opener's children. Closing the main form
 * disposes every generation, even after some have already closed.
 */
using System.Linq;
using vcForm;
using Xunit;

public class vcFormTests
{
	[Fact]
	public void ClickOpensFormTitledWithItsNumber()
	{
		var main = new frmForm();
		main.Show();
		Gui.MouseUp(main, 10, 40);
		Gui.MouseUp(main.Controls["lblCaption"], 10, 5);
		var second = (frmForm)Gui.Open("C++ Form - 2");
		Assert.NotNull(Gui.Open("C++ Form - 1"));
		Assert.NotNull(second);
		Gui.MouseUp(second, 10, 40);
		Assert.NotNull(Gui.Open("C++ Form - 2 - 1"));
		main.Close();
	}

	[Fact]
	public void ClosingClosesEveryGenerationAlsoAfterAChildClosed()
	{
		var main = new frmForm();
		main.Show();
		Gui.MouseUp(main, 10, 40);
		Gui.MouseUp(main, 10, 40);
		var first = Gui.Open("C++ Form - 1");
		Gui.MouseUp(first, 10, 40);
		Gui.MouseUp(first, 10, 40);
		var grandchild = Gui.Open("C++ Form - 1 - 2");
		Gui.MouseUp(grandchild, 10, 40);
		var opened = new[] { "C++ Form - 1 - 1", "C++ Form - 2", "C++ Form - 1", "C++ Form - 1 - 2", "C++ Form - 1 - 2 - 1" }.Select(Gui.Open).ToList();
		// Closing a grandchild and a child before main checks that the rest are still closed from
		// main.
		opened[0].Close();
		opened[1].Close();
		main.Close();
		Assert.All(opened, form => Assert.True(form.IsDisposed));
	}

	[Fact]
	public void StartsShownAndEndsWithZeroWhenClosed()
	{
		Assert.Equal(0, Gui.RunAndClose(typeof(frmForm).Assembly, "C++ Form"));
	}
}
