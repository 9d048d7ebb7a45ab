namespace MainGUI
{
	partial class FormIPRange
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIPRange));
			this.ccipAddressControl1 = new CCIPAddressControl();
			this.label1 = new System.Windows.Forms.Label();
			this.ccipAddressControl2 = new CCIPAddressControl();
			this.buttonScan = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// ccipAddressControl1
			// 
			resources.ApplyResources(this.ccipAddressControl1, "ccipAddressControl1");
			this.ccipAddressControl1.Name = "ccipAddressControl1";
			this.ccipAddressControl1.TextChanged += new System.EventHandler(this.ccipAddressControl1_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ccipAddressControl2
			// 
			resources.ApplyResources(this.ccipAddressControl2, "ccipAddressControl2");
			this.ccipAddressControl2.Name = "ccipAddressControl2";
			this.ccipAddressControl2.TextChanged += new System.EventHandler(this.ccipAddressControl2_TextChanged);
			// 
			// buttonScan
			// 
			resources.ApplyResources(this.buttonScan, "buttonScan");
			this.buttonScan.Name = "buttonScan";
			this.buttonScan.UseVisualStyleBackColor = true;
			this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// FormIPRange
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.buttonScan);
			this.Controls.Add(this.ccipAddressControl2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ccipAddressControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIPRange";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormIPRange_FormClosing);
			this.Load += new System.EventHandler(this.FormIPRange_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private CCIPAddressControl ccipAddressControl1;
		private System.Windows.Forms.Label label1;
		private CCIPAddressControl ccipAddressControl2;
		private System.Windows.Forms.Button buttonScan;
		private System.Windows.Forms.ProgressBar progressBar1;
	}
}
