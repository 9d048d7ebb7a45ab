namespace MainGUI
{
    partial class UCIO
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.controlButton = new CCIOButton();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelName.Location = new System.Drawing.Point(59, 0);
            this.labelName.Margin = new System.Windows.Forms.Padding(4, 0, 3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(108, 23);
            this.labelName.TabIndex = 1;
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // controlButton
            // 
            this.controlButton.BackColor = System.Drawing.SystemColors.Control;
            this.controlButton.IsClickable = false;
            this.controlButton.Location = new System.Drawing.Point(0, 0);
            this.controlButton.Name = "controlButton";
            this.controlButton.Size = new System.Drawing.Size(52, 23);
            this.controlButton.TabIndex = 0;
            this.controlButton.UseVisualStyleBackColor = false;
            this.controlButton.Value = false;
            this.controlButton.Click += new System.EventHandler(this.controlButton_Click);
            // 
            // UCIO
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.controlButton);
            this.Controls.Add(this.labelName);
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "UCIO";
            this.Size = new System.Drawing.Size(170, 23);
            this.Load += new System.EventHandler(this.UCIO_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private CCIOButton controlButton;
    }
}
