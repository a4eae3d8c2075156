/*
 * Places a new 80×24 button wherever the mouse is released over the form or its caption label, and
 * shows that button's text in a message box when it is clicked. Placed buttons are kept in an
 * array that grows by one per placement, alongside a count that the Load handler resets to zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace vcCtl
{
	public class frmCtl : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.Label lblCaption;
		/// <summary>
		/// Holds every placed button in placement order; after each placement its length equals
		/// mintBtnCnt.
		/// </summary>
		Button[] mactlBtn;
		Int32 mintBtnCnt;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components;

		public frmCtl()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}
	
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		///		デザイナ サポートに必要なメソッドです。このメソッドの内容を
		///		コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCaption = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblCaption.Location = new System.Drawing.Point(0, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(292, 16);
			this.lblCaption.TabIndex = 2;
			this.lblCaption.Text = "クリックするとボタンを配置できます。";
			this.lblCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.subMouseUp);
			// 
			// frmCtl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.lblCaption);
			this.Name = "frmCtl";
			this.Text = "C++ Control Create Sample";
			this.Load += new System.EventHandler(this.frmCtl_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.subMouseUp);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmCtl_Load(object sender, System.EventArgs e)
		{
			// Starting at zero makes the first MouseUp skip the copy from the still-null array.
			mintBtnCnt = 0;
		}

		private void subMouseUp(object sender, MouseEventArgs e)
		{
			Button[] objBtnTmp = null;

			this.SuspendLayout();
			// Grows the array by one each click, copying existing entries. On the fourth click the
			// count is 3 and the new array has length 4.
			objBtnTmp = new Button [mintBtnCnt + 1];
			if (mintBtnCnt > 0) mactlBtn.CopyTo(objBtnTmp, 0);
			mactlBtn = objBtnTmp;

			mactlBtn[mintBtnCnt] = new Button();
			// Coordinates are relative to the sender, and the label is docked at the form's
			// origin, so either source maps to the same client position.
			mactlBtn[mintBtnCnt].Location = new Point(e.X, e.Y);
			mactlBtn[mintBtnCnt].Name = "Button" + Convert.ToString(mintBtnCnt);
			mactlBtn[mintBtnCnt].Size = new Size(80, 24);
			mactlBtn[mintBtnCnt].TabIndex = mintBtnCnt + 1;
			mactlBtn[mintBtnCnt].Text = "Button" + Convert.ToString(mintBtnCnt);
			mactlBtn[mintBtnCnt].Click +=new EventHandler(subBtnClick);
			this.Controls.Add(mactlBtn[mintBtnCnt]);
			mintBtnCnt += 1;
			this.ResumeLayout(false);
		}

		private void subBtnClick(object sender, EventArgs e)
		{
			// The sender is the clicked button, so its own text is shown with the form caption as
			// title.
			MessageBox.Show((sender as Button).Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
