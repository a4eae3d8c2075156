/*
 * Hosts a WebBrowser control in a form. On load, a timer goes home once if no page is shown. Each
 * new window the page requests opens in a new form, which is kept in a list. Closing a form closes
 * every form it spawned.
 */
using AxSHDocVw;
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
namespace vcBrowser2
{
	public partial class frmBrowser2 : Form
	{
		private AxWebBrowser ctlWeb;
		private System.Timers.Timer tmrLoad;
		private Container components;
		private frmBrowser2[] mactlFrm;
		private int mintFrmCnt;
		public frmBrowser2()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void frmBrowser2_Load(object sender, EventArgs e)
		{
			this.mintFrmCnt = 0;
			this.tmrLoad.Enabled = true;
		}
		private void tmrLoad_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Turned off first so the handler runs only once after load.
			this.tmrLoad.Enabled = false;
			if (this.ctlWeb.LocationURL.Length == 0)
			{
				this.ctlWeb.GoHome();
			}
		}
		private void ctlWeb_NewWindow2(object sender, DWebBrowserEvents2_NewWindow2Event e)
		{
			frmBrowser2[] objFrmTmp = null;
			// Grows the array by exactly one per new window, copying existing entries, so
			// mintFrmCnt always equals its length.
			objFrmTmp = new frmBrowser2[this.mintFrmCnt + 1];
			if (this.mintFrmCnt > 0)
			{
				this.mactlFrm.CopyTo(objFrmTmp, 0);
			}
			this.mactlFrm = objFrmTmp;
			this.mactlFrm[this.mintFrmCnt] = new frmBrowser2();
			this.mactlFrm[this.mintFrmCnt].Text = this.Text + " - " + Convert.ToString(this.mintFrmCnt + 1);
			this.mactlFrm[this.mintFrmCnt].Show();
			this.mactlFrm[this.mintFrmCnt].ctlWeb.RegisterAsBrowser = true;
			// Handing back the child control's Application makes the requested page load in the
			// new form.
			e.ppDisp = this.mactlFrm[this.mintFrmCnt].ctlWeb.Application;
			this.mintFrmCnt++;
		}
		private void frmBrowser2_Closed(object sender, EventArgs e)
		{
			int i;
			for (i = 0; i <= this.mintFrmCnt - 1; i++)
			{
				this.mactlFrm[i].Close();
			}
		}
	}
}
