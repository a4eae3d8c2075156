// Stand-in for AxSHDocVw, the Windows Forms wrapper of the system's web browser ActiveX control,
// a renderer and host that cannot run here. It renders no page: it draws the address of the page
// it is on. Only the members vcBrowser2 uses are here.
using System.Windows.Forms;

namespace AxSHDocVw
{
	public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

	public class DWebBrowserEvents2_NewWindow2Event
	{
		// The browser the handler hands back to show the requested page in.
		public object ppDisp;
	}

	public class AxWebBrowser : Control
	{
		public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

		public string LocationURL { get; private set; } = "";

		public bool RegisterAsBrowser { get; set; }

		public object Application => this;

		public void GoHome() => Navigate("about:blank");

		void Navigate(string url)
		{
			LocationURL = url;
			Invalidate();
		}

		// Ctrl+N asks for this page in a new window, as it does in the real control.
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyData != (Keys.Control | Keys.N)) return;
			var request = new DWebBrowserEvents2_NewWindow2Event();
			NewWindow2?.Invoke(this, request);
			(request.ppDisp as AxWebBrowser)?.Navigate(LocationURL);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, LocationURL, Font, ClientRectangle, ForeColor, TextFormatFlags.Left);
		}
	}
}
