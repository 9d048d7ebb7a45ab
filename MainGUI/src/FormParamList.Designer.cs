namespace MainGUI
{
    partial class FormParamList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormParamList));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listParamTable = new CCEditableListView();
            this.columnNo = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnUnit = new System.Windows.Forms.ColumnHeader();
            this.columnField = new System.Windows.Forms.ColumnHeader();
            this.columnDefault = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.columnComment = new System.Windows.Forms.ColumnHeader();
            this.buttonSetToDefault = new System.Windows.Forms.Button();
            this.buttonLoadROM = new System.Windows.Forms.Button();
            this.buttonSaveROM = new System.Windows.Forms.Button();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.menuStripParameterList = new System.Windows.Forms.MenuStrip();
            this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSetToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLoadROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.controlTarget = new UCTarget();
            this.groupBox1.SuspendLayout();
            this.menuStripParameterList.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listParamTable);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listParamTable
            // 
            resources.ApplyResources(this.listParamTable, "listParamTable");
            this.listParamTable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNo,
            this.columnName,
            this.columnUnit,
            this.columnField,
            this.columnDefault,
            this.columnValue,
            this.columnComment});
            this.listParamTable.FullRowSelect = true;
            this.listParamTable.GridLines = true;
            this.listParamTable.MultiSelect = false;
            this.listParamTable.Name = "listParamTable";
            this.listParamTable.UseCompatibleStateImageBehavior = false;
            this.listParamTable.View = System.Windows.Forms.View.Details;
            this.listParamTable.ValueChanged += new System.EventHandler<ValueChangedEventArgs>(this.listParamTable_ValueChanged);
            // 
            // columnNo
            // 
            resources.ApplyResources(this.columnNo, "columnNo");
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
            // columnValue
            // 
            resources.ApplyResources(this.columnValue, "columnValue");
            // 
            // columnComment
            // 
            resources.ApplyResources(this.columnComment, "columnComment");
            // 
            // buttonSetToDefault
            // 
            resources.ApplyResources(this.buttonSetToDefault, "buttonSetToDefault");
            this.buttonSetToDefault.Name = "buttonSetToDefault";
            this.buttonSetToDefault.UseVisualStyleBackColor = true;
            this.buttonSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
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
            // buttonLoadFile
            // 
            resources.ApplyResources(this.buttonLoadFile, "buttonLoadFile");
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // buttonSaveFile
            // 
            resources.ApplyResources(this.buttonSaveFile, "buttonSaveFile");
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.UseVisualStyleBackColor = true;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // menuStripParameterList
            // 
            this.menuStripParameterList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemParameterList});
            resources.ApplyResources(this.menuStripParameterList, "menuStripParameterList");
            this.menuStripParameterList.Name = "menuStripParameterList";
            // 
            // menuitemParameterList
            // 
            this.menuitemParameterList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSetToDefault,
            this.menuitemLoadROM,
            this.menuitemSaveROM,
            this.menuitemLoadFile,
            this.menuitemSaveToFile});
            this.menuitemParameterList.Name = "menuitemParameterList";
            resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
            // 
            // menuitemSetToDefault
            // 
            this.menuitemSetToDefault.Name = "menuitemSetToDefault";
            resources.ApplyResources(this.menuitemSetToDefault, "menuitemSetToDefault");
            this.menuitemSetToDefault.Click += new System.EventHandler(this.buttonSetToDefault_Click);
            // 
            // menuitemLoadROM
            // 
            this.menuitemLoadROM.Name = "menuitemLoadROM";
            resources.ApplyResources(this.menuitemLoadROM, "menuitemLoadROM");
            this.menuitemLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
            // 
            // menuitemSaveROM
            // 
            this.menuitemSaveROM.Name = "menuitemSaveROM";
            resources.ApplyResources(this.menuitemSaveROM, "menuitemSaveROM");
            this.menuitemSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
            // 
            // menuitemLoadFile
            // 
            this.menuitemLoadFile.Name = "menuitemLoadFile";
            resources.ApplyResources(this.menuitemLoadFile, "menuitemLoadFile");
            this.menuitemLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // menuitemSaveToFile
            // 
            this.menuitemSaveToFile.Name = "menuitemSaveToFile";
            resources.ApplyResources(this.menuitemSaveToFile, "menuitemSaveToFile");
            this.menuitemSaveToFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // FormParamList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.menuStripParameterList);
            this.Controls.Add(this.controlTarget);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSaveFile);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.buttonSaveROM);
            this.Controls.Add(this.buttonLoadROM);
            this.Controls.Add(this.buttonSetToDefault);
            this.Controls.Add(this.groupBox1);
            this.MainMenuStrip = this.menuStripParameterList;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormParamList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormParamList_FormClosing);
            this.Load += new System.EventHandler(this.FormParamList_Load);
            this.groupBox1.ResumeLayout(false);
            this.menuStripParameterList.ResumeLayout(false);
            this.menuStripParameterList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonSetToDefault;
        private System.Windows.Forms.Button buttonLoadROM;
        private System.Windows.Forms.Button buttonSaveROM;
        private System.Windows.Forms.Button buttonLoadFile;
        private System.Windows.Forms.Button buttonSaveFile;
        private System.Windows.Forms.Button buttonClose;
        private UCTarget controlTarget;
        private CCEditableListView listParamTable;
        private System.Windows.Forms.ColumnHeader columnNo;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnUnit;
        private System.Windows.Forms.ColumnHeader columnField;
        private System.Windows.Forms.ColumnHeader columnDefault;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.ColumnHeader columnComment;
        private System.Windows.Forms.MenuStrip menuStripParameterList;
        private System.Windows.Forms.ToolStripMenuItem menuitemParameterList;
        private System.Windows.Forms.ToolStripMenuItem menuitemSetToDefault;
        private System.Windows.Forms.ToolStripMenuItem menuitemLoadROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemSaveROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemLoadFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemSaveToFile;
    }
}
