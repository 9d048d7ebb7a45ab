namespace MainGUI
{
    partial class UCIOGateSetLevelDir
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateSetLevelDir));
            this.checkBoxLevel = new System.Windows.Forms.CheckBox();
            this.labelName = new System.Windows.Forms.Label();
            this.checkBoxDirection = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBoxLevel
            // 
            resources.ApplyResources(this.checkBoxLevel, "checkBoxLevel");
            this.checkBoxLevel.Name = "checkBoxLevel";
            this.checkBoxLevel.UseVisualStyleBackColor = true;
            this.checkBoxLevel.CheckedChanged += new System.EventHandler(this.checkBoxLevel_CheckedChanged);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // checkBoxDirection
            // 
            resources.ApplyResources(this.checkBoxDirection, "checkBoxDirection");
            this.checkBoxDirection.Name = "checkBoxDirection";
            this.checkBoxDirection.UseVisualStyleBackColor = true;
            this.checkBoxDirection.CheckedChanged += new System.EventHandler(this.checkBoxDirection_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // UCIOGateSetLevelDir
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.checkBoxDirection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBoxLevel);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateSetLevelDir";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox checkBoxLevel;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.CheckBox checkBoxDirection;
        private System.Windows.Forms.Label label2;
    }
}
