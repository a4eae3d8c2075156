using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms crashes when two test threads create windows at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Gui
{
	// Raises the control's own MouseUp, as a mouse button released over it does.
	public static void MouseUp(Control control, int x, int y)
	{
		Raise(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
	}

	// Calls the control's own On<event> method, so its own handling runs.
	public static void Raise(Control control, string method, EventArgs e)
	{
		typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
	}

	// The newest open form of that title: an older one may be left by a test that failed.
	public static Form Open(string title) => Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Text == title);

	// Pumps messages until done() holds, for at most ten seconds.
	public static bool PumpUntil(Func<bool> done)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < 10000)
		{
			Application.DoEvents();
			Thread.Sleep(10);
		}
		return done();
	}

	// Starts `mono <exe>` from the build's folder (not xunit's shadow copy), waits for its shown
	// window titled `title`, closes that window the way a window manager's close button does
	// (WM_DELETE_WINDOW) and returns the process's exit code.
	public static int RunAndClose(Assembly program, string title)
	{
		IntPtr display = XOpenDisplay(IntPtr.Zero), window = IntPtr.Zero;
		// Windows of this test process's own forms may still stand on the display.
		var earlier = ShownWindows(display, title);
		using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + new Uri(program.CodeBase).LocalPath + "\"") { UseShellExecute = false }))
		{
			try
			{
				var watch = Stopwatch.StartNew();
				while (window == IntPtr.Zero && !process.HasExited && watch.ElapsedMilliseconds < 30000)
				{
					Thread.Sleep(100);
					window = ShownWindows(display, title).Except(earlier).FirstOrDefault();
				}
				Assert.NotEqual(IntPtr.Zero, window);
				// XClientMessageEvent as longs: type, serial, send_event, display, window,
				// message_type, format, then data.
				var message = new long[24];
				message[0] = 33;
				message[4] = (long)window;
				message[5] = (long)XInternAtom(display, "WM_PROTOCOLS", false);
				message[6] = 32;
				message[7] = (long)XInternAtom(display, "WM_DELETE_WINDOW", false);
				XSendEvent(display, window, false, IntPtr.Zero, message);
				XFlush(display);
				Assert.True(process.WaitForExit(30000));
				return process.ExitCode;
			}
			finally
			{
				XCloseDisplay(display);
				if (!process.HasExited) process.Kill();
			}
		}
	}

	static List<IntPtr> ShownWindows(IntPtr display, string title)
	{
		var windows = new List<IntPtr>();
		XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
		for (int i = 0; i < count; i++)
		{
			IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
			if (XFetchName(display, window, out name) == 0) continue;
			string text = Marshal.PtrToStringAnsi(name);
			XFree(name);
			if (text != title) continue;
			// XWindowAttributes read as ints: map_state is the 24th; 2 is IsViewable.
			var attributes = new int[34];
			XGetWindowAttributes(display, window, attributes);
			if (attributes[23] == 2) windows.Add(window);
		}
		if (children != IntPtr.Zero) XFree(children);
		return windows;
	}

	[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
	[DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
	[DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
	[DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
	[DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
	[DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr display, IntPtr window, int[] attributes);
	[DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
	[DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] message);
	[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
	[DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
}
