namespace MainGUI
{
    partial class FormIDSelect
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonUpdateSlaveNo = new System.Windows.Forms.Button();
            this.comboBoxSlaveNo = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.buttonUpdateSlaveNo);
            this.groupBox1.Controls.Add(this.comboBoxSlaveNo);
            this.groupBox1.Location = new System.Drawing.Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 78);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New Slave No.";
            // 
            // buttonUpdateSlaveNo
            // 
            this.buttonUpdateSlaveNo.Enabled = false;
            this.buttonUpdateSlaveNo.Location = new System.Drawing.Point(160, 29);
            this.buttonUpdateSlaveNo.Name = "buttonUpdateSlaveNo";
            this.buttonUpdateSlaveNo.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateSlaveNo.TabIndex = 1;
            this.buttonUpdateSlaveNo.Text = "Write";
            this.buttonUpdateSlaveNo.UseVisualStyleBackColor = true;
            this.buttonUpdateSlaveNo.Click += new System.EventHandler(this.buttonUpdateSlaveNo_Click);
            // 
            // comboBoxSlaveNo
            // 
            this.comboBoxSlaveNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSlaveNo.FormattingEnabled = true;
            this.comboBoxSlaveNo.Location = new System.Drawing.Point(62, 30);
            this.comboBoxSlaveNo.Name = "comboBoxSlaveNo";
            this.comboBoxSlaveNo.Size = new System.Drawing.Size(70, 20);
            this.comboBoxSlaveNo.TabIndex = 0;
            this.comboBoxSlaveNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxSlaveNo_SelectedIndexChanged);
            // 
            // FormIDSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 103);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIDSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ID Select";
            this.Load += new System.EventHandler(this.FormIDSelect_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonUpdateSlaveNo;
        private System.Windows.Forms.ComboBox comboBoxSlaveNo;
    }
}
