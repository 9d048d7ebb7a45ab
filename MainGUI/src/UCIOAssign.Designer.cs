namespace MainGUI
{
    partial class UCIOAssign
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
            this.checkBoxLevel = new System.Windows.Forms.CheckBox();
            this.comboBoxLogic = new System.Windows.Forms.ComboBox();
            this.labelName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxLevel
            // 
            this.checkBoxLevel.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLevel.Location = new System.Drawing.Point(216, -1);
            this.checkBoxLevel.Name = "checkBoxLevel";
            this.checkBoxLevel.Size = new System.Drawing.Size(80, 22);
            this.checkBoxLevel.TabIndex = 2;
            this.checkBoxLevel.Text = "Low Active";
            this.checkBoxLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLevel.UseVisualStyleBackColor = true;
            this.checkBoxLevel.CheckedChanged += new System.EventHandler(this.checkBoxLevel_CheckedChanged);
            // 
            // comboBoxLogic
            // 
            this.comboBoxLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLogic.FormattingEnabled = true;
            this.comboBoxLogic.Location = new System.Drawing.Point(89, 0);
            this.comboBoxLogic.Name = "comboBoxLogic";
            this.comboBoxLogic.Size = new System.Drawing.Size(121, 20);
            this.comboBoxLogic.TabIndex = 1;
            this.comboBoxLogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxLogic_SelectedIndexChanged);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(3, 0);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(80, 20);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCIOAssign
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.checkBoxLevel);
            this.Controls.Add(this.comboBoxLogic);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOAssign";
            this.Size = new System.Drawing.Size(297, 22);
            this.Load += new System.EventHandler(this.UCIOAssign_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox checkBoxLevel;
        private System.Windows.Forms.ComboBox comboBoxLogic;
        private System.Windows.Forms.Label labelName;
    }
}
