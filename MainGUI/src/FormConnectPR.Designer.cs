namespace MainGUI
{
    partial class FormConnectPR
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
            this.labelPort = new System.Windows.Forms.Label();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelSlave = new System.Windows.Forms.Label();
            this.numericSlaveFrom = new MainGUI.CCNumericUpDown();
            this.labelTilde = new System.Windows.Forms.Label();
            this.numericSlaveTo = new MainGUI.CCNumericUpDown();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericSlaveFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSlaveTo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPort
            // 
            this.labelPort.Location = new System.Drawing.Point(12, 15);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(75, 20);
            this.labelPort.Text = "Port";
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.Location = new System.Drawing.Point(90, 12);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(180, 20);
            this.comboBoxPort.TabIndex = 0;
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Location = new System.Drawing.Point(12, 45);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(75, 20);
            this.labelBaudrate.Text = "Baudrate";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(90, 42);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(180, 20);
            this.comboBoxBaudrate.TabIndex = 1;
            // 
            // labelSlave
            // 
            this.labelSlave.Location = new System.Drawing.Point(12, 75);
            this.labelSlave.Name = "labelSlave";
            this.labelSlave.Size = new System.Drawing.Size(75, 20);
            this.labelSlave.Text = "Slave No.";
            // 
            // numericSlaveFrom
            // 
            this.numericSlaveFrom.Location = new System.Drawing.Point(90, 73);
            this.numericSlaveFrom.Name = "numericSlaveFrom";
            this.numericSlaveFrom.Size = new System.Drawing.Size(70, 20);
            this.numericSlaveFrom.TabIndex = 2;
            // 
            // labelTilde
            // 
            this.labelTilde.Location = new System.Drawing.Point(165, 75);
            this.labelTilde.Name = "labelTilde";
            this.labelTilde.Size = new System.Drawing.Size(30, 20);
            this.labelTilde.Text = "~";
            this.labelTilde.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // numericSlaveTo
            // 
            this.numericSlaveTo.Location = new System.Drawing.Point(200, 73);
            this.numericSlaveTo.Name = "numericSlaveTo";
            this.numericSlaveTo.Size = new System.Drawing.Size(70, 20);
            this.numericSlaveTo.TabIndex = 3;
            // 
            // labelResult
            // 
            this.labelResult.Location = new System.Drawing.Point(12, 110);
            this.labelResult.Name = "labelResult";
            this.labelResult.Size = new System.Drawing.Size(270, 20);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnect.Location = new System.Drawing.Point(114, 150);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 25);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.Location = new System.Drawing.Point(195, 150);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 25);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormConnectPR
            // 
            this.AcceptButton = this.buttonConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 187);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboBoxPort);
            this.Controls.Add(this.labelBaudrate);
            this.Controls.Add(this.comboBoxBaudrate);
            this.Controls.Add(this.labelSlave);
            this.Controls.Add(this.numericSlaveFrom);
            this.Controls.Add(this.labelTilde);
            this.Controls.Add(this.numericSlaveTo);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectPR";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect (RS-485)";
            ((System.ComponentModel.ISupportInitialize)(this.numericSlaveFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSlaveTo)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label labelSlave;
        private CCNumericUpDown numericSlaveFrom;
        private System.Windows.Forms.Label labelTilde;
        private CCNumericUpDown numericSlaveTo;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonClose;
    }
}
