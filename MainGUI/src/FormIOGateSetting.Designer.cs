namespace MainGUI
{
	partial class FormIOGateSetting
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region ViewComponents
		private UCTarget controlTarget;
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIOGateSetting));
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonSaveROM = new System.Windows.Forms.Button();
			this.buttonLoadROM = new System.Windows.Forms.Button();
			this.buttonSetToDefault = new System.Windows.Forms.Button();
			this.menuStripIOGateSetting = new System.Windows.Forms.MenuStrip();
			this.menuitemIOGateSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSetToDefault = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemLoadROM = new System.Windows.Forms.ToolStripMenuItem();
			this.menuitemSaveROM = new System.Windows.Forms.ToolStripMenuItem();
			this.controlTarget = new MainGUI.UCTarget();
			this.groupBox1.SuspendLayout();
			this.menuStripIOGateSetting.SuspendLayout();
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
			// buttonSaveROM
			// 
			resources.ApplyResources(this.buttonSaveROM, "buttonSaveROM");
			this.buttonSaveROM.Name = "buttonSaveROM";
			this.buttonSaveROM.UseVisualStyleBackColor = true;
			this.buttonSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
			// 
			// buttonLoadROM
			// 
			resources.ApplyResources(this.buttonLoadROM, "buttonLoadROM");
			this.buttonLoadROM.Name = "buttonLoadROM";
			this.buttonLoadROM.UseVisualStyleBackColor = true;
			this.buttonLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
			// 
			// buttonSetToDefault
			// 
			resources.ApplyResources(this.buttonSetToDefault, "buttonSetToDefault");
			this.buttonSetToDefault.Name = "buttonSetToDefault";
			this.buttonSetToDefault.UseVisualStyleBackColor = true;
			this.buttonSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
			// 
			// menuStripIOGateSetting
			// 
			resources.ApplyResources(this.menuStripIOGateSetting, "menuStripIOGateSetting");
			this.menuStripIOGateSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemIOGateSetting});
			this.menuStripIOGateSetting.Name = "menuStripIOGateSetting";
			// 
			// menuitemIOGateSetting
			// 
			resources.ApplyResources(this.menuitemIOGateSetting, "menuitemIOGateSetting");
			this.menuitemIOGateSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSetToDefault,
            this.menuitemLoadROM,
            this.menuitemSaveROM});
			this.menuitemIOGateSetting.Name = "menuitemIOGateSetting";
			// 
			// menuitemSetToDefault
			// 
			resources.ApplyResources(this.menuitemSetToDefault, "menuitemSetToDefault");
			this.menuitemSetToDefault.Name = "menuitemSetToDefault";
			this.menuitemSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
			// 
			// menuitemLoadROM
			// 
			resources.ApplyResources(this.menuitemLoadROM, "menuitemLoadROM");
			this.menuitemLoadROM.Name = "menuitemLoadROM";
			this.menuitemLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
			// 
			// menuitemSaveROM
			// 
			resources.ApplyResources(this.menuitemSaveROM, "menuitemSaveROM");
			this.menuitemSaveROM.Name = "menuitemSaveROM";
			this.menuitemSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
			// 
			// controlTarget
			// 
			resources.ApplyResources(this.controlTarget, "controlTarget");
			this.controlTarget.Name = "controlTarget";
			this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
			this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
			// 
			// FormIOGateSetting
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.menuStripIOGateSetting);
			this.Controls.Add(this.buttonSaveROM);
			this.Controls.Add(this.buttonLoadROM);
			this.Controls.Add(this.buttonSetToDefault);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.controlTarget);
			this.MainMenuStrip = this.menuStripIOGateSetting;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIOGateSetting";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIOGateSetting_FormClosing);
			this.Load += new System.EventHandler(this.FormIOGateSetting_Load);
			this.groupBox1.ResumeLayout(false);
			this.menuStripIOGateSetting.ResumeLayout(false);
			this.menuStripIOGateSetting.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonSaveROM;
		private System.Windows.Forms.Button buttonLoadROM;
		private System.Windows.Forms.Button buttonSetToDefault;
		private System.Windows.Forms.MenuStrip menuStripIOGateSetting;
		private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSetting;
		private System.Windows.Forms.ToolStripMenuItem menuitemSetToDefault;
		private System.Windows.Forms.ToolStripMenuItem menuitemLoadROM;
		private System.Windows.Forms.ToolStripMenuItem menuitemSaveROM;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	}
}
