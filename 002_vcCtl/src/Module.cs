using System;
using System.Security;
using System.Windows.Forms;


class Module
{
	[STAThread]
	unsafe static Int32 Main() => WinMain( null , null , null , 0 );

	public unsafe static Int32 WinMain( HINSTANCE__* hInstance , HINSTANCE__* hPrevInstance , sbyte* lpCmdLine , Int32 nCmdShow )
	{
		Int32 iRtn = 0;

		// Windows Forms requires a single-threaded apartment before Application.Run;
		// [STAThread] on Main sets it.
		Application.Run( new vcCtl.frmCtl() );

		return iRtn;
	}
}
