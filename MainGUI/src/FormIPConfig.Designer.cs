namespace MainGUI
{
	partial class FormIPConfig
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIPConfig));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ipaddrGateway = new CCIPAddressControl();
			this.label3 = new System.Windows.Forms.Label();
			this.ipaddrSubnet = new CCIPAddressControl();
			this.label2 = new System.Windows.Forms.Label();
			this.ipaddrIP = new CCIPAddressControl();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonWrite = new System.Windows.Forms.Button();
			this.labelNote = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.ipaddrGateway);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.ipaddrSubnet);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.ipaddrIP);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// ipaddrGateway
			// 
			resources.ApplyResources(this.ipaddrGateway, "ipaddrGateway");
			this.ipaddrGateway.Name = "ipaddrGateway";
			this.ipaddrGateway.ReadOnly = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ipaddrSubnet
			// 
			resources.ApplyResources(this.ipaddrSubnet, "ipaddrSubnet");
			this.ipaddrSubnet.Name = "ipaddrSubnet";
			this.ipaddrSubnet.ReadOnly = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// ipaddrIP
			// 
			resources.ApplyResources(this.ipaddrIP, "ipaddrIP");
			this.ipaddrIP.Name = "ipaddrIP";
			this.ipaddrIP.ReadOnly = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonClose
			// 
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonWrite
			// 
			resources.ApplyResources(this.buttonWrite, "buttonWrite");
			this.buttonWrite.Name = "buttonWrite";
			this.buttonWrite.UseVisualStyleBackColor = true;
			this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
			// 
			// labelNote
			// 
			resources.ApplyResources(this.labelNote, "labelNote");
			this.labelNote.Name = "labelNote";
			// 
			// FormIPConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.buttonClose;
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.buttonWrite);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormIPConfig";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.FormIPConfig_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private CCIPAddressControl ipaddrGateway;
		private System.Windows.Forms.Label label3;
		private CCIPAddressControl ipaddrSubnet;
		private System.Windows.Forms.Label label2;
		private CCIPAddressControl ipaddrIP;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonWrite;
		private System.Windows.Forms.Label labelNote;
	}
}
