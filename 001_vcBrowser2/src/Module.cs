using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Windows.Forms;

static internal class Module
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();
    [STAThread]
    unsafe static int Main() => WinMain(null, null, null, 0);
    public unsafe static int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
    {
        // The WebBrowser ActiveX control needs a single-threaded apartment, which [STAThread] on
        // Main sets before any form is created.
        Application.Run(new vcBrowser2.frmBrowser2());
        // The exit code is always zero.
        int result = 0;
        return result;
    }
}
