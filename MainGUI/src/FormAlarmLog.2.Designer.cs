namespace MainGUI
{
    partial class FormAlarmLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAlarmLog));
            this.listAlarmLogs = new System.Windows.Forms.ListView();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.controlTarget = new MainGUI.UCTarget();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listAlarmLogs
            // 
            resources.ApplyResources(this.listAlarmLogs, "listAlarmLogs");
            this.listAlarmLogs.GridLines = true;
            this.listAlarmLogs.Name = "listAlarmLogs";
            this.listAlarmLogs.UseCompatibleStateImageBehavior = false;
            this.listAlarmLogs.View = System.Windows.Forms.View.Details;
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // FormAlarmLog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.listAlarmLogs);
            this.Controls.Add(this.controlTarget);
            this.MaximizeBox = false;
            this.Name = "FormAlarmLog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAlarmLog_FormClosing);
            this.Load += new System.EventHandler(this.FormAlarmLog_Load);
            this.Resize += new System.EventHandler(this.FormAlarmLog_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private UCTarget controlTarget;
        private System.Windows.Forms.ListView listAlarmLogs;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefresh;
    }
}
