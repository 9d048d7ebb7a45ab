namespace MainGUI
{
    partial class UCIOGateSetAD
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateSetAD));
            this.labelName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxRange = new System.Windows.Forms.ComboBox();
            this.ccRangeTextBoxADOffset = new MainGUI.CCRangeTextBox();
            this.ccRangeTextBoxFilterLen = new MainGUI.CCRangeTextBox();
            this.buttonApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // comboBoxRange
            // 
            resources.ApplyResources(this.comboBoxRange, "comboBoxRange");
            this.comboBoxRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRange.FormattingEnabled = true;
            this.comboBoxRange.Name = "comboBoxRange";
            this.comboBoxRange.SelectedIndexChanged += new System.EventHandler(this.comboBoxRange_SelectedIndexChanged);
            // 
            // ccRangeTextBoxADOffset
            // 
            resources.ApplyResources(this.ccRangeTextBoxADOffset, "ccRangeTextBoxADOffset");
            this.ccRangeTextBoxADOffset.BackColor = System.Drawing.Color.Red;
            this.ccRangeTextBoxADOffset.Name = "ccRangeTextBoxADOffset";
            this.ccRangeTextBoxADOffset.ValueChanged += new System.EventHandler<MainGUI.RangeTextBoxEventArgs>(this.ccRangeTextBoxADOffset_ValueChanged);
            // 
            // ccRangeTextBoxFilterLen
            // 
            resources.ApplyResources(this.ccRangeTextBoxFilterLen, "ccRangeTextBoxFilterLen");
            this.ccRangeTextBoxFilterLen.BackColor = System.Drawing.Color.Red;
            this.ccRangeTextBoxFilterLen.Name = "ccRangeTextBoxFilterLen";
            this.ccRangeTextBoxFilterLen.ValueChanged += new System.EventHandler<MainGUI.RangeTextBoxEventArgs>(this.ccRangeTextBoxFilterLen_ValueChanged);
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // UCIOGateSetAD
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.ccRangeTextBoxADOffset);
            this.Controls.Add(this.ccRangeTextBoxFilterLen);
            this.Controls.Add(this.comboBoxRange);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateSetAD";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxRange;
        private CCRangeTextBox ccRangeTextBoxFilterLen;
        private CCRangeTextBox ccRangeTextBoxADOffset;
        private System.Windows.Forms.Button buttonApply;
    }
}
