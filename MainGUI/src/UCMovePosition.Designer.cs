namespace MainGUI {
    partial class UCMovePosition {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 구성 요소 디자이너에서 생성한 코드

        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMovePosition));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxDecelTime = new MainGUI.CCRangeTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxAccelTime = new MainGUI.CCRangeTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMoveSpeed = new MainGUI.CCRangeTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStartSpeed = new MainGUI.CCRangeTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPosition = new MainGUI.CCRangeTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonMoveINC = new System.Windows.Forms.Button();
            this.buttonMoveDEC = new System.Windows.Forms.Button();
            this.buttonMoveABS = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.textBoxDecelTime);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxAccelTime);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxMoveSpeed);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxStartSpeed);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxPosition);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.buttonMoveINC);
            this.groupBox1.Controls.Add(this.buttonMoveDEC);
            this.groupBox1.Controls.Add(this.buttonMoveABS);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxDecelTime
            // 
            resources.ApplyResources(this.textBoxDecelTime, "textBoxDecelTime");
            this.textBoxDecelTime.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDecelTime.Name = "textBoxDecelTime";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxAccelTime
            // 
            resources.ApplyResources(this.textBoxAccelTime, "textBoxAccelTime");
            this.textBoxAccelTime.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxAccelTime.Name = "textBoxAccelTime";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxMoveSpeed
            // 
            resources.ApplyResources(this.textBoxMoveSpeed, "textBoxMoveSpeed");
            this.textBoxMoveSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxMoveSpeed.Name = "textBoxMoveSpeed";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxStartSpeed
            // 
            resources.ApplyResources(this.textBoxStartSpeed, "textBoxStartSpeed");
            this.textBoxStartSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxStartSpeed.Name = "textBoxStartSpeed";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxPosition
            // 
            resources.ApplyResources(this.textBoxPosition, "textBoxPosition");
            this.textBoxPosition.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxPosition.Name = "textBoxPosition";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonMoveINC
            // 
            resources.ApplyResources(this.buttonMoveINC, "buttonMoveINC");
            this.buttonMoveINC.Name = "buttonMoveINC";
            this.buttonMoveINC.UseVisualStyleBackColor = true;
            this.buttonMoveINC.Click += new System.EventHandler(this.buttonMoveINC_Click);
            // 
            // buttonMoveDEC
            // 
            resources.ApplyResources(this.buttonMoveDEC, "buttonMoveDEC");
            this.buttonMoveDEC.Name = "buttonMoveDEC";
            this.buttonMoveDEC.UseVisualStyleBackColor = true;
            this.buttonMoveDEC.Click += new System.EventHandler(this.buttonMoveDEC_Click);
            // 
            // buttonMoveABS
            // 
            resources.ApplyResources(this.buttonMoveABS, "buttonMoveABS");
            this.buttonMoveABS.Name = "buttonMoveABS";
            this.buttonMoveABS.UseVisualStyleBackColor = true;
            this.buttonMoveABS.Click += new System.EventHandler(this.buttonMoveABS_Click);
            // 
            // UCMovePosition
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "UCMovePosition";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonMoveINC;
        private System.Windows.Forms.Button buttonMoveDEC;
        private System.Windows.Forms.Button buttonMoveABS;
        private System.Windows.Forms.Label label9;
        private CCRangeTextBox textBoxDecelTime;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private CCRangeTextBox textBoxAccelTime;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private CCRangeTextBox textBoxMoveSpeed;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private CCRangeTextBox textBoxStartSpeed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private CCRangeTextBox textBoxPosition;
        private System.Windows.Forms.Label label6;
    }
}
