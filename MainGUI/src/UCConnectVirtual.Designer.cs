namespace MainGUI
{
    partial class UCConnectVirtual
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConnectVirtual));
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.comboBoxVersion = new System.Windows.Forms.ComboBox();
            this.buttonConnectVirtual = new System.Windows.Forms.Button();
            this.comboBoxNetwork = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxModel
            // 
            resources.ApplyResources(this.comboBoxModel, "comboBoxModel");
            this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Sorted = true;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
            // 
            // comboBoxVersion
            // 
            resources.ApplyResources(this.comboBoxVersion, "comboBoxVersion");
            this.comboBoxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVersion.FormattingEnabled = true;
            this.comboBoxVersion.Name = "comboBoxVersion";
            this.comboBoxVersion.SelectedIndexChanged += new System.EventHandler(this.comboBoxVersion_SelectedIndexChanged);
            // 
            // buttonConnectVirtual
            // 
            resources.ApplyResources(this.buttonConnectVirtual, "buttonConnectVirtual");
            this.buttonConnectVirtual.Name = "buttonConnectVirtual";
            this.buttonConnectVirtual.UseVisualStyleBackColor = true;
            this.buttonConnectVirtual.Click += new System.EventHandler(this.buttonConnectVirtual_Click);
            // 
            // comboBoxNetwork
            // 
            resources.ApplyResources(this.comboBoxNetwork, "comboBoxNetwork");
            this.comboBoxNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNetwork.FormattingEnabled = true;
            this.comboBoxNetwork.Name = "comboBoxNetwork";
            this.comboBoxNetwork.SelectedIndexChanged += new System.EventHandler(this.comboBoxNetwork_SelectedIndexChanged);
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
            // UCConnectVirtual
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxNetwork);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonConnectVirtual);
            this.Controls.Add(this.comboBoxVersion);
            this.Controls.Add(this.comboBoxModel);
            this.Controls.Add(this.label1);
            this.Name = "UCConnectVirtual";
            this.Load += new System.EventHandler(this.UCConnectVirtual_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private System.Windows.Forms.ComboBox comboBoxVersion;
        private System.Windows.Forms.Button buttonConnectVirtual;
        private System.Windows.Forms.ComboBox comboBoxNetwork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
