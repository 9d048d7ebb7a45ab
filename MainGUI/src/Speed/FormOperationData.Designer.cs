namespace MainGUI.Speed
{
	partial class FormOperationData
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOperationData));
            this.controlTarget = new MainGUI.UCTarget();
            this.ucTarget1 = new MainGUI.UCTarget();
            this.odDataGridView = new System.Windows.Forms.DataGridView();
            this.opRomSaveButton = new System.Windows.Forms.Button();
            this.opRomLoadButton = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.opFileLoadButton = new System.Windows.Forms.Button();
            this.opFileSaveButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.odDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.DeviceType = NetworkModule.DEVICETYPE.DEVTYPE_ALL;
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // ucTarget1
            // 
            resources.ApplyResources(this.ucTarget1, "ucTarget1");
            this.ucTarget1.DeviceType = NetworkModule.DEVICETYPE.DEVTYPE_SPEED;
            this.ucTarget1.Name = "ucTarget1";
            // 
            // odDataGridView
            // 
            resources.ApplyResources(this.odDataGridView, "odDataGridView");
            this.odDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.odDataGridView.MultiSelect = false;
            this.odDataGridView.Name = "odDataGridView";
            this.odDataGridView.RowTemplate.Height = 23;
            this.odDataGridView.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.odDataGridView_CellLeave);
            this.odDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.odDataGridView_CellValueChanged);
            this.odDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.operationdataGridView_KeyDown);
            // 
            // opRomSaveButton
            // 
            resources.ApplyResources(this.opRomSaveButton, "opRomSaveButton");
            this.opRomSaveButton.Name = "opRomSaveButton";
            this.opRomSaveButton.UseVisualStyleBackColor = true;
            this.opRomSaveButton.Click += new System.EventHandler(this.opRomSaveButton_Click);
            // 
            // opRomLoadButton
            // 
            resources.ApplyResources(this.opRomLoadButton, "opRomLoadButton");
            this.opRomLoadButton.Name = "opRomLoadButton";
            this.opRomLoadButton.UseVisualStyleBackColor = true;
            this.opRomLoadButton.Click += new System.EventHandler(this.opRomLoadButton_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // opFileLoadButton
            // 
            resources.ApplyResources(this.opFileLoadButton, "opFileLoadButton");
            this.opFileLoadButton.Name = "opFileLoadButton";
            this.opFileLoadButton.UseVisualStyleBackColor = true;
            this.opFileLoadButton.Click += new System.EventHandler(this.opFileLoadButton_Click);
            // 
            // opFileSaveButton
            // 
            resources.ApplyResources(this.opFileSaveButton, "opFileSaveButton");
            this.opFileSaveButton.Name = "opFileSaveButton";
            this.opFileSaveButton.UseVisualStyleBackColor = true;
            this.opFileSaveButton.Click += new System.EventHandler(this.opFileSaveButton_Click);
            // 
            // FormOperationData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.opFileSaveButton);
            this.Controls.Add(this.opFileLoadButton);
            this.Controls.Add(this.opRomSaveButton);
            this.Controls.Add(this.opRomLoadButton);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.odDataGridView);
            this.Controls.Add(this.controlTarget);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOperationData";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOperationData_FormClosing);
            this.Load += new System.EventHandler(this.FormOperationData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.odDataGridView)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private UCTarget controlTarget;
        private UCTarget ucTarget1;
		private System.Windows.Forms.DataGridView odDataGridView;
		private System.Windows.Forms.Button opRomSaveButton;
		private System.Windows.Forms.Button opRomLoadButton;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button opFileLoadButton;
        private System.Windows.Forms.Button opFileSaveButton;
    }
}
