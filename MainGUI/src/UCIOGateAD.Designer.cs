namespace MainGUI
{
    partial class UCIOGateAD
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
            this.textBoxRawValue = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.trackBarValue = new System.Windows.Forms.TrackBar();
            this.labelConverted = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxRawValue
            // 
            this.textBoxRawValue.Location = new System.Drawing.Point(0, 26);
            this.textBoxRawValue.Name = "textBoxRawValue";
            this.textBoxRawValue.ReadOnly = true;
            this.textBoxRawValue.Size = new System.Drawing.Size(61, 21);
            this.textBoxRawValue.TabIndex = 1;
            this.textBoxRawValue.Text = "8192";
            this.textBoxRawValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelName
            // 
            this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelName.Location = new System.Drawing.Point(6, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(48, 23);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "IN 16";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trackBarValue
            // 
            this.trackBarValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.trackBarValue.Location = new System.Drawing.Point(8, 80);
            this.trackBarValue.Name = "trackBarValue";
            this.trackBarValue.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarValue.Size = new System.Drawing.Size(45, 167);
            this.trackBarValue.TabIndex = 3;
            this.trackBarValue.TickFrequency = 1024;
            this.trackBarValue.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // labelConverted
            // 
            this.labelConverted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelConverted.Location = new System.Drawing.Point(0, 50);
            this.labelConverted.Name = "labelConverted";
            this.labelConverted.Size = new System.Drawing.Size(61, 21);
            this.labelConverted.TabIndex = 2;
            this.labelConverted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UCIOGateAD
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelConverted);
            this.Controls.Add(this.trackBarValue);
            this.Controls.Add(this.textBoxRawValue);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateAD";
            this.Size = new System.Drawing.Size(62, 250);
            this.Load += new System.EventHandler(this.UCIOGateAD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxRawValue;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TrackBar trackBarValue;
        private System.Windows.Forms.Label labelConverted;
    }
}
