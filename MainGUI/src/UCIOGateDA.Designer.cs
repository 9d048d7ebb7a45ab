namespace MainGUI
{
    partial class UCIOGateDA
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.trackBarValue = new System.Windows.Forms.TrackBar();
            this.labelName = new System.Windows.Forms.Label();
            this.buttonEnable = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelConverted = new System.Windows.Forms.Label();
            this.ccRangeTextBoxNumber = new MainGUI.CCRangeTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarValue
            // 
            this.trackBarValue.AutoSize = false;
            this.trackBarValue.Location = new System.Drawing.Point(15, 100);
            this.trackBarValue.Maximum = 8192;
            this.trackBarValue.Name = "trackBarValue";
            this.trackBarValue.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarValue.Size = new System.Drawing.Size(28, 120);
            this.trackBarValue.TabIndex = 4;
            this.trackBarValue.TickFrequency = 2048;
            this.trackBarValue.Scroll += new System.EventHandler(this.trackBarValue_Scroll);
            // 
            // labelName
            // 
            this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(84, 23);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "OUT 4";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonEnable
            // 
            this.buttonEnable.Location = new System.Drawing.Point(5, 26);
            this.buttonEnable.Name = "buttonEnable";
            this.buttonEnable.Size = new System.Drawing.Size(79, 24);
            this.buttonEnable.TabIndex = 1;
            this.buttonEnable.Text = "Disable";
            this.buttonEnable.UseVisualStyleBackColor = true;
            this.buttonEnable.Click += new System.EventHandler(this.buttonEnable_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(15, 226);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(61, 24);
            this.buttonApply.TabIndex = 8;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(46, 107);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "100 %";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(46, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "0 %";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(46, 154);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "50 %";
            // 
            // labelConverted
            // 
            this.labelConverted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelConverted.Location = new System.Drawing.Point(15, 76);
            this.labelConverted.Name = "labelConverted";
            this.labelConverted.Size = new System.Drawing.Size(61, 21);
            this.labelConverted.TabIndex = 3;
            this.labelConverted.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ccRangeTextBoxNumber
            // 
            this.ccRangeTextBoxNumber.BackColor = System.Drawing.Color.Red;
            this.ccRangeTextBoxNumber.Location = new System.Drawing.Point(15, 52);
            this.ccRangeTextBoxNumber.Name = "ccRangeTextBoxNumber";
            this.ccRangeTextBoxNumber.Size = new System.Drawing.Size(61, 21);
            this.ccRangeTextBoxNumber.TabIndex = 2;
            this.ccRangeTextBoxNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ccRangeTextBoxNumber.TextChanged += new System.EventHandler(this.ccRangeTextBoxNumber_TextChanged);
            // 
            // UCIOGateDA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelConverted);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.ccRangeTextBoxNumber);
            this.Controls.Add(this.buttonEnable);
            this.Controls.Add(this.trackBarValue);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateDA";
            this.Size = new System.Drawing.Size(90, 250);
            this.Load += new System.EventHandler(this.UCIOGateDA_Load);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar trackBarValue;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonEnable;
        private CCRangeTextBox ccRangeTextBoxNumber;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelConverted;
    }
}
