namespace MainGUI
{
    partial class FormConnectAll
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
            this.tabControlNetwork = new System.Windows.Forms.TabControl();
            this.tabPageRS485 = new System.Windows.Forms.TabPage();
            this.tabPageEthernet = new System.Windows.Forms.TabPage();
            this.tabPageModbus = new System.Windows.Forms.TabPage();
            this.tabPageVirtual = new System.Windows.Forms.TabPage();
            this.ucConnectVirtual = new UCConnectVirtual();
            this.tabControlNetwork.SuspendLayout();
            this.tabPageVirtual.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlNetwork
            // 
            this.tabControlNetwork.Controls.Add(this.tabPageRS485);
            this.tabControlNetwork.Controls.Add(this.tabPageEthernet);
            this.tabControlNetwork.Controls.Add(this.tabPageModbus);
            this.tabControlNetwork.Controls.Add(this.tabPageVirtual);
            this.tabControlNetwork.Location = new System.Drawing.Point(0, 0);
            this.tabControlNetwork.Name = "tabControlNetwork";
            this.tabControlNetwork.SelectedIndex = 0;
            this.tabControlNetwork.Size = new System.Drawing.Size(370, 345);
            this.tabControlNetwork.TabIndex = 0;
            // 
            // tabPageRS485
            // 
            this.tabPageRS485.Name = "tabPageRS485";
            this.tabPageRS485.Text = "RS-485";
            this.tabPageRS485.UseVisualStyleBackColor = true;
            // 
            // tabPageEthernet
            // 
            this.tabPageEthernet.Name = "tabPageEthernet";
            this.tabPageEthernet.Text = "Ethernet";
            this.tabPageEthernet.UseVisualStyleBackColor = true;
            // 
            // tabPageModbus
            // 
            this.tabPageModbus.Name = "tabPageModbus";
            this.tabPageModbus.Text = "Modbus";
            this.tabPageModbus.UseVisualStyleBackColor = true;
            // 
            // tabPageVirtual
            // 
            this.tabPageVirtual.Controls.Add(this.ucConnectVirtual);
            this.tabPageVirtual.Name = "tabPageVirtual";
            this.tabPageVirtual.Text = "Virtual";
            this.tabPageVirtual.UseVisualStyleBackColor = true;
            // 
            // ucConnectVirtual
            // 
            this.ucConnectVirtual.Location = new System.Drawing.Point(6, 6);
            this.ucConnectVirtual.Name = "ucConnectVirtual";
            // 
            // FormConnectAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(370, 345);
            this.Controls.Add(this.tabControlNetwork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectAll";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect";
            this.tabControlNetwork.ResumeLayout(false);
            this.tabPageVirtual.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlNetwork;
        private System.Windows.Forms.TabPage tabPageRS485;
        private System.Windows.Forms.TabPage tabPageEthernet;
        private System.Windows.Forms.TabPage tabPageModbus;
        private System.Windows.Forms.TabPage tabPageVirtual;
        private UCConnectVirtual ucConnectVirtual;
    }
}
