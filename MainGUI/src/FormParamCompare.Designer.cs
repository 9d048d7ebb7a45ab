namespace MainGUI
{
    partial class FormParamCompare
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParamCompare));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listParamComp = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnUnit = new System.Windows.Forms.ColumnHeader();
            this.columnField = new System.Windows.Forms.ColumnHeader();
            this.columnDefault = new System.Windows.Forms.ColumnHeader();
            this.buttonLoadROM = new System.Windows.Forms.Button();
            this.buttonSaveROM = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listParamComp);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listParamComp
            // 
            this.listParamComp.AllowColumnReorder = true;
            resources.ApplyResources(this.listParamComp, "listParamComp");
            this.listParamComp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnUnit,
            this.columnField,
            this.columnDefault});
            this.listParamComp.FullRowSelect = true;
            this.listParamComp.GridLines = true;
            this.listParamComp.MultiSelect = false;
            this.listParamComp.Name = "listParamComp";
            this.listParamComp.UseCompatibleStateImageBehavior = false;
            this.listParamComp.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnUnit
            // 
            resources.ApplyResources(this.columnUnit, "columnUnit");
            // 
            // columnField
            // 
            resources.ApplyResources(this.columnField, "columnField");
            // 
            // columnDefault
            // 
            resources.ApplyResources(this.columnDefault, "columnDefault");
            // 
            // buttonLoadROM
            // 
            resources.ApplyResources(this.buttonLoadROM, "buttonLoadROM");
            this.buttonLoadROM.Name = "buttonLoadROM";
            this.buttonLoadROM.UseVisualStyleBackColor = true;
            this.buttonLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
            // 
            // buttonSaveROM
            // 
            resources.ApplyResources(this.buttonSaveROM, "buttonSaveROM");
            this.buttonSaveROM.Name = "buttonSaveROM";
            this.buttonSaveROM.UseVisualStyleBackColor = true;
            this.buttonSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormParamCompare
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveROM);
            this.Controls.Add(this.buttonLoadROM);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormParamCompare";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParamCompare_FormClosing);
            this.Load += new System.EventHandler(this.FormParamCompare_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listParamComp;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnUnit;
        private System.Windows.Forms.ColumnHeader columnField;
        private System.Windows.Forms.ColumnHeader columnDefault;
        private System.Windows.Forms.Button buttonLoadROM;
        private System.Windows.Forms.Button buttonSaveROM;
        private System.Windows.Forms.Button buttonClose;
    }
}
