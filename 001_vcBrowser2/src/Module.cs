using System;
using System.Windows.Forms;

static internal class Module
{
    [STAThread]
    unsafe static int Main() => WinMain(null, null, null, 0);
    public unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // The WebBrowser ActiveX control needs a single-threaded apartment, which [STAThread] on
        // Main sets before any form is created.
        Application.Run(new vcBrowser2.frmBrowser2());
        // The exit code is always zero.
        return 0;
    }
}
