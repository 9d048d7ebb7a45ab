namespace MainGUI {
    partial class UCPositionStatus {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPositionStatus));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonVoltageCalib = new System.Windows.Forms.Button();
            this.textBoxStatus6 = new System.Windows.Forms.TextBox();
            this.labelStatusUnit6 = new System.Windows.Forms.Label();
            this.labelStatusName6 = new System.Windows.Forms.Label();
            this.textBoxStatus5 = new System.Windows.Forms.TextBox();
            this.textBoxStatus4 = new System.Windows.Forms.TextBox();
            this.textBoxStatus3 = new System.Windows.Forms.TextBox();
            this.textBoxStatus2 = new System.Windows.Forms.TextBox();
            this.textBoxStatus1 = new System.Windows.Forms.TextBox();
            this.labelStatusUnit5 = new System.Windows.Forms.Label();
            this.labelStatusName5 = new System.Windows.Forms.Label();
            this.labelStatusUnit4 = new System.Windows.Forms.Label();
            this.labelStatusName4 = new System.Windows.Forms.Label();
            this.labelStatusUnit3 = new System.Windows.Forms.Label();
            this.labelStatusName3 = new System.Windows.Forms.Label();
            this.labelStatusUnit2 = new System.Windows.Forms.Label();
            this.labelStatusName2 = new System.Windows.Forms.Label();
            this.labelStatusUnit1 = new System.Windows.Forms.Label();
            this.labelStatusName1 = new System.Windows.Forms.Label();
            this.buttonClearPosition = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonVoltageCalib);
            this.groupBox1.Controls.Add(this.textBoxStatus6);
            this.groupBox1.Controls.Add(this.labelStatusUnit6);
            this.groupBox1.Controls.Add(this.labelStatusName6);
            this.groupBox1.Controls.Add(this.textBoxStatus5);
            this.groupBox1.Controls.Add(this.textBoxStatus4);
            this.groupBox1.Controls.Add(this.textBoxStatus3);
            this.groupBox1.Controls.Add(this.textBoxStatus2);
            this.groupBox1.Controls.Add(this.textBoxStatus1);
            this.groupBox1.Controls.Add(this.labelStatusUnit5);
            this.groupBox1.Controls.Add(this.labelStatusName5);
            this.groupBox1.Controls.Add(this.labelStatusUnit4);
            this.groupBox1.Controls.Add(this.labelStatusName4);
            this.groupBox1.Controls.Add(this.labelStatusUnit3);
            this.groupBox1.Controls.Add(this.labelStatusName3);
            this.groupBox1.Controls.Add(this.labelStatusUnit2);
            this.groupBox1.Controls.Add(this.labelStatusName2);
            this.groupBox1.Controls.Add(this.labelStatusUnit1);
            this.groupBox1.Controls.Add(this.labelStatusName1);
            this.groupBox1.Controls.Add(this.buttonClearPosition);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonVoltageCalib
            // 
            resources.ApplyResources(this.buttonVoltageCalib, "buttonVoltageCalib");
            this.buttonVoltageCalib.Name = "buttonVoltageCalib";
            this.buttonVoltageCalib.UseVisualStyleBackColor = true;
            this.buttonVoltageCalib.Click += new System.EventHandler(this.buttonVoltageCalib_Click);
            // 
            // textBoxStatus6
            // 
            resources.ApplyResources(this.textBoxStatus6, "textBoxStatus6");
            this.textBoxStatus6.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus6.Name = "textBoxStatus6";
            this.textBoxStatus6.ReadOnly = true;
            this.textBoxStatus6.TabStop = false;
            // 
            // labelStatusUnit6
            // 
            resources.ApplyResources(this.labelStatusUnit6, "labelStatusUnit6");
            this.labelStatusUnit6.Name = "labelStatusUnit6";
            // 
            // labelStatusName6
            // 
            resources.ApplyResources(this.labelStatusName6, "labelStatusName6");
            this.labelStatusName6.Name = "labelStatusName6";
            // 
            // textBoxStatus5
            // 
            resources.ApplyResources(this.textBoxStatus5, "textBoxStatus5");
            this.textBoxStatus5.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus5.Name = "textBoxStatus5";
            this.textBoxStatus5.ReadOnly = true;
            this.textBoxStatus5.TabStop = false;
            // 
            // textBoxStatus4
            // 
            resources.ApplyResources(this.textBoxStatus4, "textBoxStatus4");
            this.textBoxStatus4.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus4.Name = "textBoxStatus4";
            this.textBoxStatus4.ReadOnly = true;
            this.textBoxStatus4.TabStop = false;
            // 
            // textBoxStatus3
            // 
            resources.ApplyResources(this.textBoxStatus3, "textBoxStatus3");
            this.textBoxStatus3.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus3.Name = "textBoxStatus3";
            this.textBoxStatus3.ReadOnly = true;
            this.textBoxStatus3.TabStop = false;
            // 
            // textBoxStatus2
            // 
            resources.ApplyResources(this.textBoxStatus2, "textBoxStatus2");
            this.textBoxStatus2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus2.Name = "textBoxStatus2";
            this.textBoxStatus2.ReadOnly = true;
            this.textBoxStatus2.TabStop = false;
            // 
            // textBoxStatus1
            // 
            resources.ApplyResources(this.textBoxStatus1, "textBoxStatus1");
            this.textBoxStatus1.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.textBoxStatus1.Name = "textBoxStatus1";
            this.textBoxStatus1.ReadOnly = true;
            this.textBoxStatus1.TabStop = false;
            // 
            // labelStatusUnit5
            // 
            resources.ApplyResources(this.labelStatusUnit5, "labelStatusUnit5");
            this.labelStatusUnit5.Name = "labelStatusUnit5";
            // 
            // labelStatusName5
            // 
            resources.ApplyResources(this.labelStatusName5, "labelStatusName5");
            this.labelStatusName5.Name = "labelStatusName5";
            // 
            // labelStatusUnit4
            // 
            resources.ApplyResources(this.labelStatusUnit4, "labelStatusUnit4");
            this.labelStatusUnit4.Name = "labelStatusUnit4";
            // 
            // labelStatusName4
            // 
            resources.ApplyResources(this.labelStatusName4, "labelStatusName4");
            this.labelStatusName4.Name = "labelStatusName4";
            // 
            // labelStatusUnit3
            // 
            resources.ApplyResources(this.labelStatusUnit3, "labelStatusUnit3");
            this.labelStatusUnit3.Name = "labelStatusUnit3";
            // 
            // labelStatusName3
            // 
            resources.ApplyResources(this.labelStatusName3, "labelStatusName3");
            this.labelStatusName3.Name = "labelStatusName3";
            // 
            // labelStatusUnit2
            // 
            resources.ApplyResources(this.labelStatusUnit2, "labelStatusUnit2");
            this.labelStatusUnit2.Name = "labelStatusUnit2";
            // 
            // labelStatusName2
            // 
            resources.ApplyResources(this.labelStatusName2, "labelStatusName2");
            this.labelStatusName2.Name = "labelStatusName2";
            // 
            // labelStatusUnit1
            // 
            resources.ApplyResources(this.labelStatusUnit1, "labelStatusUnit1");
            this.labelStatusUnit1.Name = "labelStatusUnit1";
            // 
            // labelStatusName1
            // 
            resources.ApplyResources(this.labelStatusName1, "labelStatusName1");
            this.labelStatusName1.Name = "labelStatusName1";
            // 
            // buttonClearPosition
            // 
            resources.ApplyResources(this.buttonClearPosition, "buttonClearPosition");
            this.buttonClearPosition.Name = "buttonClearPosition";
            this.buttonClearPosition.UseVisualStyleBackColor = true;
            this.buttonClearPosition.Click += new System.EventHandler(this.buttonClearPosition_Click);
            // 
            // UCPositionStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCPositionStatus";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonClearPosition;
        private System.Windows.Forms.Label labelStatusUnit4;
        private System.Windows.Forms.Label labelStatusName4;
        private System.Windows.Forms.Label labelStatusUnit3;
        private System.Windows.Forms.Label labelStatusName3;
        private System.Windows.Forms.Label labelStatusUnit2;
        private System.Windows.Forms.Label labelStatusName2;
        private System.Windows.Forms.Label labelStatusUnit1;
        private System.Windows.Forms.Label labelStatusName1;
        private System.Windows.Forms.Label labelStatusUnit5;
        private System.Windows.Forms.Label labelStatusName5;
        private System.Windows.Forms.TextBox textBoxStatus1;
        private System.Windows.Forms.TextBox textBoxStatus5;
        private System.Windows.Forms.TextBox textBoxStatus4;
        private System.Windows.Forms.TextBox textBoxStatus3;
        private System.Windows.Forms.TextBox textBoxStatus2;
        private System.Windows.Forms.TextBox textBoxStatus6;
        private System.Windows.Forms.Label labelStatusUnit6;
        private System.Windows.Forms.Label labelStatusName6;
        private System.Windows.Forms.Button buttonVoltageCalib;
    }
}
