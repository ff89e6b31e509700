namespace St07Ap
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox0 = new System.Windows.Forms.PictureBox();
            this.pnlSend = new System.Windows.Forms.Panel();
            this.txtSend = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.lblReply = new System.Windows.Forms.Label();
            this.timMsgPlay = new System.Windows.Forms.Timer(this.components);
            this.timBackImage = new System.Windows.Forms.Timer(this.components);
            this.pnlSend.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBox0
            //
            this.pictureBox0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox0.Name = "pictureBox0";
            this.pictureBox0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // pnlSend
            //
            this.pnlSend.Controls.Add(this.lblReply);
            this.pnlSend.Controls.Add(this.btnSend);
            this.pnlSend.Controls.Add(this.txtSend);
            this.pnlSend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSend.Name = "pnlSend";
            this.pnlSend.Size = new System.Drawing.Size(480, 30);
            //
            // txtSend
            //
            this.txtSend.Location = new System.Drawing.Point(4, 4);
            this.txtSend.Name = "txtSend";
            this.txtSend.Size = new System.Drawing.Size(160, 20);
            //
            // btnSend
            //
            this.btnSend.Location = new System.Drawing.Point(170, 3);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(60, 23);
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            //
            // lblReply
            //
            this.lblReply.Location = new System.Drawing.Point(236, 8);
            this.lblReply.Name = "lblReply";
            this.lblReply.Size = new System.Drawing.Size(240, 20);
            //
            // timMsgPlay
            //
            this.timMsgPlay.Tick += new System.EventHandler(this.timMsgPlay_Tick);
            //
            // timBackImage
            //
            this.timBackImage.Tick += new System.EventHandler(this.timBackImage_Tick);
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(480, 400);
            this.Controls.Add(this.pictureBox0);
            this.Controls.Add(this.pnlSend);
            this.Name = "frmMain";
            this.Text = "St07Ap";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.pnlSend.ResumeLayout(false);
            this.pnlSend.PerformLayout();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.PictureBox pictureBox0;
        internal System.Windows.Forms.Panel pnlSend;
        internal System.Windows.Forms.TextBox txtSend;
        internal System.Windows.Forms.Button btnSend;
        internal System.Windows.Forms.Label lblReply;
        internal System.Windows.Forms.Timer timMsgPlay;
        internal System.Windows.Forms.Timer timBackImage;
    }
}
