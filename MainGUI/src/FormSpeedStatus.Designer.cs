namespace MainGUI
{
    partial class FormSpeedStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpeedStatus));
            this.controlTarget = new MainGUI.UCTarget();
            this.listStatus = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.columnUnit = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // listStatus
            // 
            resources.ApplyResources(this.listStatus, "listStatus");
            this.listStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnValue,
            this.columnUnit});
            this.listStatus.FullRowSelect = true;
            this.listStatus.GridLines = true;
            this.listStatus.Name = "listStatus";
            this.listStatus.UseCompatibleStateImageBehavior = false;
            this.listStatus.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnValue
            // 
            resources.ApplyResources(this.columnValue, "columnValue");
            // 
            // columnUnit
            // 
            resources.ApplyResources(this.columnUnit, "columnUnit");
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormSpeedStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.listStatus);
            this.Controls.Add(this.controlTarget);
            this.MaximizeBox = false;
            this.Name = "FormSpeedStatus";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpeedStatus_FormClosing);
            this.Load += new System.EventHandler(this.FormSpeedStatus_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UCTarget controlTarget;
        private System.Windows.Forms.ListView listStatus;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.ColumnHeader columnUnit;
        private System.Windows.Forms.Button buttonClose;
    }
}
