//----------
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

//----------
namespace vcForm
{
    public class frmForm : System.Windows.Forms.Form
    {
        internal System.Windows.Forms.Label lblCaption;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Forms opened by clicks on this form, one slot added per click; each is itself a frmForm
        /// with its own list.
        /// </summary>
        private frmForm[] mactlFrm;
        /// <summary>
        /// Entries in mactlFrm, and the index the next new form takes.
        /// </summary>
        private int mintFrmCnt;
        //----------
        public frmForm() {
            InitializeComponent();
        }
        //----------

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //----------
        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //lblCaption
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Location = new System.Drawing.Point(0, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(292, 16);
            this.lblCaption.TabIndex = 2;
            this.lblCaption.Text = "クリックするとフォームを作成します。";
            lblCaption.MouseUp += new System.Windows.Forms.MouseEventHandler(this.subMouseUp);
            //frmForm
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.lblCaption);
            this.Name = "frmForm";
            this.Text = "C++ Form";
            this.Load += new System.EventHandler(this.frmForm_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.subMouseUp);
            this.Closed += new System.EventHandler(this.frmForm_Closed);
            this.ResumeLayout(false);
        }
        //----------
        private void frmForm_Load(object sender, System.EventArgs e) {
            mintFrmCnt = 0;
       }
        //----------
        private void subMouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            frmForm[] objFrmTmp;
            // Grows the array by one slot, so with 2 forms a 3-slot array gets indexes 0 and 1
            // copied and the new form goes to index 2.
            objFrmTmp = new frmForm[mintFrmCnt + 1];
            // No copy on the first click, as mactlFrm is still null then.
            if (mintFrmCnt > 0) {
                mactlFrm.CopyTo(objFrmTmp, 0);
            }
            mactlFrm = objFrmTmp;
            mactlFrm[mintFrmCnt] = new frmForm();
            // Adds a 1-based number to this form's title, so a form's second child is titled "C++
            // Form - 2".
            mactlFrm[mintFrmCnt].Text = this.Text + " - " + System.Convert.ToString(mintFrmCnt + 1);
            mactlFrm[mintFrmCnt].Show();
            mintFrmCnt = mintFrmCnt + 1;
        }
        //----------
        private void frmForm_Closed(object sender, System.EventArgs e) {
            int intItem = 0;
            // Closes each child; each child's Closed handler then closes its own children.
            while (intItem <= mintFrmCnt - 1) {
                mactlFrm[intItem].Close();
                intItem = intItem + 1;
            }
        }
    }
    //--------------------------------------------------------------
}
