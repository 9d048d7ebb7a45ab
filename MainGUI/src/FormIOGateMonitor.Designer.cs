namespace MainGUI
{
    partial class FormIOGateMonitor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIOGateMonitor));
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonIOSetting = new System.Windows.Forms.Button();
            this.buttonAction2 = new System.Windows.Forms.Button();
            this.buttonAction1 = new System.Windows.Forms.Button();
            this.buttonAction3 = new System.Windows.Forms.Button();
            this.buttonAction4 = new System.Windows.Forms.Button();
            this.buttonAction5 = new System.Windows.Forms.Button();
            this.controlTarget = new MainGUI.UCTarget();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // buttonIOSetting
            // 
            resources.ApplyResources(this.buttonIOSetting, "buttonIOSetting");
            this.buttonIOSetting.Name = "buttonIOSetting";
            this.buttonIOSetting.UseVisualStyleBackColor = true;
            this.buttonIOSetting.Click += new System.EventHandler(this.buttonIOSetting_Click);
            // 
            // buttonAction2
            // 
            resources.ApplyResources(this.buttonAction2, "buttonAction2");
            this.buttonAction2.Name = "buttonAction2";
            this.buttonAction2.UseVisualStyleBackColor = true;
            this.buttonAction2.Click += new System.EventHandler(this.buttonAction2_Click);
            // 
            // buttonAction1
            // 
            resources.ApplyResources(this.buttonAction1, "buttonAction1");
            this.buttonAction1.Name = "buttonAction1";
            this.buttonAction1.UseVisualStyleBackColor = true;
            this.buttonAction1.Click += new System.EventHandler(this.buttonAction1_Click);
            // 
            // buttonAction3
            // 
            resources.ApplyResources(this.buttonAction3, "buttonAction3");
            this.buttonAction3.Name = "buttonAction3";
            this.buttonAction3.UseVisualStyleBackColor = true;
            this.buttonAction3.Click += new System.EventHandler(this.buttonAction3_Click);
            // 
            // buttonAction4
            // 
            resources.ApplyResources(this.buttonAction4, "buttonAction4");
            this.buttonAction4.Name = "buttonAction4";
            this.buttonAction4.UseVisualStyleBackColor = true;
            this.buttonAction4.Click += new System.EventHandler(this.buttonAction4_Click);
            // 
            // buttonAction5
            // 
            resources.ApplyResources(this.buttonAction5, "buttonAction5");
            this.buttonAction5.Name = "buttonAction5";
            this.buttonAction5.UseVisualStyleBackColor = true;
            this.buttonAction5.Click += new System.EventHandler(this.buttonAction5_Click);
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // FormIOGateMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonAction4);
            this.Controls.Add(this.buttonAction5);
            this.Controls.Add(this.buttonAction3);
            this.Controls.Add(this.buttonAction1);
            this.Controls.Add(this.buttonAction2);
            this.Controls.Add(this.buttonIOSetting);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.controlTarget);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIOGateMonitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIOGateMonitor_FormClosing);
            this.Load += new System.EventHandler(this.FormIOGateMonitor_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private UCTarget controlTarget;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button buttonIOSetting;
        private System.Windows.Forms.Button buttonAction2;
        private System.Windows.Forms.Button buttonAction1;
        private System.Windows.Forms.Button buttonAction3;
        private System.Windows.Forms.Button buttonAction4;
        private System.Windows.Forms.Button buttonAction5;
    }
}
