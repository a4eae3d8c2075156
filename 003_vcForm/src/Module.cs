using System;
using System.Reflection;
using System.Windows.Forms;
using vcForm;

class Module {

 //-------------------------------------------------------------
 // ■ PURPOSE: This source code is a Microsoft Visual C++ language
 // sample program file to check
 // the behavior of the mouse event of a form.
 //
 // This sample program will create form instances
 // every time you click the mouse in a form.
 //
 // ■ OVERVIEW:
 // Please click a mouse in a form.
 // A new form instance will be made newly.
 // All forms will be destroyed
 // when the first form is destroyed.
 //
 //=============================================================

 // Main

 [STAThread]
 static unsafe int Main() => WinMain(null, null, null, 0);

 public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
 {
  // Windows Forms needs a single-threaded apartment: [STAThread] on Main sets it before Application.Run
  // creates any window.
  Application.Run(new frmForm());
  // Application.Run returns only after the first form closes, which has already closed the forms
  // it opened; the exit code is then 0.
  return 0;
 }
}
