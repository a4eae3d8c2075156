namespace vcBrowser2
{
	public partial class frmBrowser2
	{
		private void InitializeComponent()
		{
			this.ctlWeb = new AxSHDocVw.AxWebBrowser();
			this.tmrLoad = new System.Timers.Timer();
			this.SuspendLayout();
			// 
			// ctlWeb
			// 
			this.ctlWeb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlWeb.Location = new System.Drawing.Point(0, 0);
			this.ctlWeb.Name = "ctlWeb";
			this.ctlWeb.Size = new System.Drawing.Size(292, 266);
			this.ctlWeb.TabIndex = 0;
			this.ctlWeb.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(this.ctlWeb_NewWindow2);
			// 
			// tmrLoad
			// 
			this.tmrLoad.Interval = 100;
			this.tmrLoad.SynchronizingObject = this;
			this.tmrLoad.Elapsed += new System.Timers.ElapsedEventHandler(this.tmrLoad_Elapsed);
			// 
			// frmBrowser2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.ctlWeb);
			this.Name = "frmBrowser2";
			this.Text = "C++ Browser";
			this.Load += new System.EventHandler(this.frmBrowser2_Load);
			this.Closed += new System.EventHandler(this.frmBrowser2_Closed);
			this.ResumeLayout(false);
		}
	}
}
