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
		typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	public static Form Open(string title)
	{
		foreach (Form form in Application.OpenForms)
			if (form.Text == title) return form;
		return null;
	}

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

	// Starts `mono <exe>`, waits for its shown window titled `title`, closes that window the way a
	// window manager's close button does (WM_DELETE_WINDOW) and returns the process's exit code.
	public static int RunAndClose(Assembly program, string title)
	{
		IntPtr display = XOpenDisplay(IntPtr.Zero), window = IntPtr.Zero;
		// Windows of this test process's own forms may still stand on the display.
		var earlier = ShownWindows(display, title);
		using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + program.Location + "\"") { UseShellExecute = false }))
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
			// XWindowAttributes read as ints: map_state is the 24th; 2 is IsViewable.
			var attributes = new int[34];
			XGetWindowAttributes(display, window, attributes);
			if (text == title && attributes[23] == 2) windows.Add(window);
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
