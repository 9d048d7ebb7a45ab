namespace MainGUI
{
    partial class UCMiniMotionTest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMiniMotionTest));
            this.buttonClose = new System.Windows.Forms.Button();
            this.textBoxCMDPOS = new System.Windows.Forms.TextBox();
            this.textBoxACTPOS = new System.Windows.Forms.TextBox();
            this.picStatus0 = new System.Windows.Forms.PictureBox();
            this.buttonJogP = new System.Windows.Forms.Button();
            this.buttonJogN = new System.Windows.Forms.Button();
            this.buttonSTOP = new System.Windows.Forms.Button();
            this.picStatus1 = new System.Windows.Forms.PictureBox();
            this.picStatus2 = new System.Windows.Forms.PictureBox();
            this.picStatus3 = new System.Windows.Forms.PictureBox();
            this.picStatus4 = new System.Windows.Forms.PictureBox();
            this.picStatus5 = new System.Windows.Forms.PictureBox();
            this.picStatus6 = new System.Windows.Forms.PictureBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonMoveInc = new System.Windows.Forms.Button();
            this.buttonMoveDec = new System.Windows.Forms.Button();
            this.buttonMoveAbs = new System.Windows.Forms.Button();
            this.textBoxMoveDec = new MainGUI.CCRangeTextBox();
            this.textBoxMoveAcc = new MainGUI.CCRangeTextBox();
            this.textBoxMoveSpeed = new MainGUI.CCRangeTextBox();
            this.textBoxMovePosition = new MainGUI.CCRangeTextBox();
            this.textBoxJogSpeed = new MainGUI.CCRangeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus6)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // textBoxCMDPOS
            // 
            this.textBoxCMDPOS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.textBoxCMDPOS, "textBoxCMDPOS");
            this.textBoxCMDPOS.Name = "textBoxCMDPOS";
            this.textBoxCMDPOS.ReadOnly = true;
            this.textBoxCMDPOS.TabStop = false;
            // 
            // textBoxACTPOS
            // 
            this.textBoxACTPOS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            resources.ApplyResources(this.textBoxACTPOS, "textBoxACTPOS");
            this.textBoxACTPOS.Name = "textBoxACTPOS";
            this.textBoxACTPOS.ReadOnly = true;
            this.textBoxACTPOS.TabStop = false;
            // 
            // picStatus0
            // 
            this.picStatus0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus0.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus0, "picStatus0");
            this.picStatus0.Name = "picStatus0";
            this.picStatus0.TabStop = false;
            // 
            // buttonJogP
            // 
            resources.ApplyResources(this.buttonJogP, "buttonJogP");
            this.buttonJogP.Name = "buttonJogP";
            this.buttonJogP.UseVisualStyleBackColor = true;
            this.buttonJogP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonJogP_MouseDown);
            this.buttonJogP.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonJogP_MouseUp);
            // 
            // buttonJogN
            // 
            resources.ApplyResources(this.buttonJogN, "buttonJogN");
            this.buttonJogN.Name = "buttonJogN";
            this.buttonJogN.UseVisualStyleBackColor = true;
            this.buttonJogN.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonJogN_MouseDown);
            this.buttonJogN.MouseUp += new System.Windows.Forms.MouseEventHandler(this.buttonJogN_MouseUp);
            // 
            // buttonSTOP
            // 
            resources.ApplyResources(this.buttonSTOP, "buttonSTOP");
            this.buttonSTOP.Name = "buttonSTOP";
            this.buttonSTOP.UseVisualStyleBackColor = true;
            this.buttonSTOP.Click += new System.EventHandler(this.buttonSTOP_Click);
            // 
            // picStatus1
            // 
            this.picStatus1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus1.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus1, "picStatus1");
            this.picStatus1.Name = "picStatus1";
            this.picStatus1.TabStop = false;
            // 
            // picStatus2
            // 
            this.picStatus2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus2.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus2, "picStatus2");
            this.picStatus2.Name = "picStatus2";
            this.picStatus2.TabStop = false;
            // 
            // picStatus3
            // 
            this.picStatus3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus3.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus3, "picStatus3");
            this.picStatus3.Name = "picStatus3";
            this.picStatus3.TabStop = false;
            // 
            // picStatus4
            // 
            this.picStatus4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus4.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus4, "picStatus4");
            this.picStatus4.Name = "picStatus4";
            this.picStatus4.TabStop = false;
            // 
            // picStatus5
            // 
            this.picStatus5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus5.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus5, "picStatus5");
            this.picStatus5.Name = "picStatus5";
            this.picStatus5.TabStop = false;
            // 
            // picStatus6
            // 
            this.picStatus6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picStatus6.Image = global::MainGUI.Properties.Resources.bullet_white;
            resources.ApplyResources(this.picStatus6, "picStatus6");
            this.picStatus6.Name = "picStatus6";
            this.picStatus6.TabStop = false;
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // buttonMoveInc
            // 
            resources.ApplyResources(this.buttonMoveInc, "buttonMoveInc");
            this.buttonMoveInc.Name = "buttonMoveInc";
            this.buttonMoveInc.UseVisualStyleBackColor = true;
            this.buttonMoveInc.Click += new System.EventHandler(this.buttonMoveInc_Click);
            // 
            // buttonMoveDec
            // 
            resources.ApplyResources(this.buttonMoveDec, "buttonMoveDec");
            this.buttonMoveDec.Name = "buttonMoveDec";
            this.buttonMoveDec.UseVisualStyleBackColor = true;
            this.buttonMoveDec.Click += new System.EventHandler(this.buttonMoveDec_Click);
            // 
            // buttonMoveAbs
            // 
            resources.ApplyResources(this.buttonMoveAbs, "buttonMoveAbs");
            this.buttonMoveAbs.Name = "buttonMoveAbs";
            this.buttonMoveAbs.UseVisualStyleBackColor = true;
            this.buttonMoveAbs.Click += new System.EventHandler(this.buttonMoveAbs_Click);
            // 
            // textBoxMoveDec
            // 
            this.textBoxMoveDec.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.textBoxMoveDec, "textBoxMoveDec");
            this.textBoxMoveDec.Name = "textBoxMoveDec";
            // 
            // textBoxMoveAcc
            // 
            this.textBoxMoveAcc.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.textBoxMoveAcc, "textBoxMoveAcc");
            this.textBoxMoveAcc.Name = "textBoxMoveAcc";
            // 
            // textBoxMoveSpeed
            // 
            this.textBoxMoveSpeed.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.textBoxMoveSpeed, "textBoxMoveSpeed");
            this.textBoxMoveSpeed.Name = "textBoxMoveSpeed";
            // 
            // textBoxMovePosition
            // 
            this.textBoxMovePosition.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.textBoxMovePosition, "textBoxMovePosition");
            this.textBoxMovePosition.Name = "textBoxMovePosition";
            // 
            // textBoxJogSpeed
            // 
            this.textBoxJogSpeed.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.textBoxJogSpeed, "textBoxJogSpeed");
            this.textBoxJogSpeed.Name = "textBoxJogSpeed";
            // 
            // UCMiniMotionTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.textBoxMoveDec);
            this.Controls.Add(this.textBoxMoveAcc);
            this.Controls.Add(this.textBoxMoveSpeed);
            this.Controls.Add(this.textBoxMovePosition);
            this.Controls.Add(this.textBoxJogSpeed);
            this.Controls.Add(this.buttonMoveInc);
            this.Controls.Add(this.buttonMoveDec);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.picStatus6);
            this.Controls.Add(this.picStatus5);
            this.Controls.Add(this.picStatus4);
            this.Controls.Add(this.picStatus3);
            this.Controls.Add(this.picStatus2);
            this.Controls.Add(this.picStatus1);
            this.Controls.Add(this.buttonMoveAbs);
            this.Controls.Add(this.buttonSTOP);
            this.Controls.Add(this.buttonJogP);
            this.Controls.Add(this.buttonJogN);
            this.Controls.Add(this.picStatus0);
            this.Controls.Add(this.textBoxACTPOS);
            this.Controls.Add(this.textBoxCMDPOS);
            this.Controls.Add(this.buttonClose);
            this.Name = "UCMiniMotionTest";
            this.Load += new System.EventHandler(this.UCMiniMotionTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TextBox textBoxCMDPOS;
        private System.Windows.Forms.TextBox textBoxACTPOS;
        private System.Windows.Forms.PictureBox picStatus0;
        private System.Windows.Forms.Button buttonJogP;
        private System.Windows.Forms.Button buttonJogN;
        private System.Windows.Forms.Button buttonSTOP;
        private System.Windows.Forms.PictureBox picStatus1;
        private System.Windows.Forms.PictureBox picStatus2;
        private System.Windows.Forms.PictureBox picStatus3;
        private System.Windows.Forms.PictureBox picStatus4;
        private System.Windows.Forms.PictureBox picStatus5;
        private System.Windows.Forms.PictureBox picStatus6;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Button buttonMoveInc;
        private System.Windows.Forms.Button buttonMoveDec;
        private System.Windows.Forms.Button buttonMoveAbs;
        private CCRangeTextBox textBoxJogSpeed;
        private CCRangeTextBox textBoxMovePosition;
        private CCRangeTextBox textBoxMoveSpeed;
        private CCRangeTextBox textBoxMoveAcc;
        private CCRangeTextBox textBoxMoveDec;
    }
}
