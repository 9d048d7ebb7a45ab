namespace MainGUI
{
    partial class FormPosTable
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSaveFile;
        private System.Windows.Forms.Button buttonLoadFile;
        private System.Windows.Forms.Button buttonSaveROM;
        private System.Windows.Forms.Button buttonLoadROM;
        private System.Windows.Forms.Button buttonTeaching;
        private System.Windows.Forms.ListView listViewPTItems;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonPTMode1;
        private System.Windows.Forms.RadioButton radioButtonPTMode0;
        private UCTarget controlTarget;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip popupmenuPositionTable;
        private System.Windows.Forms.ToolStripMenuItem menuitemShowColumns;
        private System.Windows.Forms.ToolStripMenuItem menuitemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuitemClear;
        private System.Windows.Forms.ToolStripMenuItem menuitemClearAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuitemCut;
        private System.Windows.Forms.ToolStripMenuItem menuitemCopy;
        private System.Windows.Forms.ToolStripMenuItem menuitemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemRun;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.Button buttonRUN;
        private System.Windows.Forms.Button buttonSTOP;
        private System.Windows.Forms.MenuStrip menuStripPositionTable;
        private System.Windows.Forms.ToolStripMenuItem menuitemPositionTable;
        private System.Windows.Forms.ToolStripMenuItem menuitemLoadROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemSaveROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemLoadFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemSaveToFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPosTable));
            this.buttonSaveFile = new System.Windows.Forms.Button();
            this.buttonLoadFile = new System.Windows.Forms.Button();
            this.buttonSaveROM = new System.Windows.Forms.Button();
            this.buttonLoadROM = new System.Windows.Forms.Button();
            this.buttonTeaching = new System.Windows.Forms.Button();
            this.listViewPTItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.popupmenuPositionTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemRun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemShowColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonPTMode1 = new System.Windows.Forms.RadioButton();
            this.radioButtonPTMode0 = new System.Windows.Forms.RadioButton();
            this.buttonRUN = new System.Windows.Forms.Button();
            this.buttonSTOP = new System.Windows.Forms.Button();
            this.menuStripPositionTable = new System.Windows.Forms.MenuStrip();
            this.menuitemPositionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemLoadROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSaveToFile = new System.Windows.Forms.ToolStripMenuItem();
            this.controlTarget = new MainGUI.UCTarget();
            this.popupmenuPositionTable.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.menuStripPositionTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSaveFile
            // 
            resources.ApplyResources(this.buttonSaveFile, "buttonSaveFile");
            this.buttonSaveFile.Name = "buttonSaveFile";
            this.buttonSaveFile.UseVisualStyleBackColor = true;
            this.buttonSaveFile.Click += new System.EventHandler(this.buttonSaveFile_Click);
            // 
            // buttonLoadFile
            // 
            resources.ApplyResources(this.buttonLoadFile, "buttonLoadFile");
            this.buttonLoadFile.Name = "buttonLoadFile";
            this.buttonLoadFile.UseVisualStyleBackColor = true;
            this.buttonLoadFile.Click += new System.EventHandler(this.buttonLoadFile_Click);
            // 
            // buttonSaveROM
            // 
            resources.ApplyResources(this.buttonSaveROM, "buttonSaveROM");
            this.buttonSaveROM.Name = "buttonSaveROM";
            this.buttonSaveROM.UseVisualStyleBackColor = true;
            this.buttonSaveROM.Click += new System.EventHandler(this.buttonSaveROM_Click);
            // 
            // buttonLoadROM
            // 
            resources.ApplyResources(this.buttonLoadROM, "buttonLoadROM");
            this.buttonLoadROM.Name = "buttonLoadROM";
            this.buttonLoadROM.UseVisualStyleBackColor = true;
            this.buttonLoadROM.Click += new System.EventHandler(this.buttonLoadROM_Click);
            // 
            // buttonTeaching
            // 
            resources.ApplyResources(this.buttonTeaching, "buttonTeaching");
            this.buttonTeaching.Name = "buttonTeaching";
            this.buttonTeaching.UseVisualStyleBackColor = true;
            this.buttonTeaching.Click += new System.EventHandler(this.buttonPTTeaching_Click);
            // 
            // listViewPTItems
            // 
            this.listViewPTItems.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewPTItems, "listViewPTItems");
            this.listViewPTItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewPTItems.ContextMenuStrip = this.popupmenuPositionTable;
            this.listViewPTItems.FullRowSelect = true;
            this.listViewPTItems.GridLines = true;
            this.listViewPTItems.HideSelection = false;
            this.listViewPTItems.Name = "listViewPTItems";
            this.listViewPTItems.UseCompatibleStateImageBehavior = false;
            this.listViewPTItems.View = System.Windows.Forms.View.Details;
            this.listViewPTItems.SelectedIndexChanged += new System.EventHandler(this.listViewPTItems_SelectedIndexChanged);
            this.listViewPTItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewPTItems_KeyDown);
            this.listViewPTItems.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewPTItems_MouseDoubleClick);
            // 
            // popupmenuPositionTable
            // 
            this.popupmenuPositionTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemEdit,
            this.menuitemClear,
            this.menuitemClearAll,
            this.toolStripMenuItem2,
            this.menuitemCut,
            this.menuitemCopy,
            this.menuitemPaste,
            this.toolStripMenuItem1,
            this.menuitemRun,
            this.toolStripMenuItem3,
            this.menuitemShowColumns});
            this.popupmenuPositionTable.Name = "contextMenuStripPT";
            resources.ApplyResources(this.popupmenuPositionTable, "popupmenuPositionTable");
            this.popupmenuPositionTable.Opening += new System.ComponentModel.CancelEventHandler(this.menuPosTable_Opening);
            // 
            // menuitemEdit
            // 
            this.menuitemEdit.Name = "menuitemEdit";
            resources.ApplyResources(this.menuitemEdit, "menuitemEdit");
            this.menuitemEdit.Click += new System.EventHandler(this.menuitemEdit_Click);
            // 
            // menuitemClear
            // 
            this.menuitemClear.Name = "menuitemClear";
            resources.ApplyResources(this.menuitemClear, "menuitemClear");
            this.menuitemClear.Click += new System.EventHandler(this.menuitemClear_Click);
            // 
            // menuitemClearAll
            // 
            this.menuitemClearAll.Name = "menuitemClearAll";
            resources.ApplyResources(this.menuitemClearAll, "menuitemClearAll");
            this.menuitemClearAll.Click += new System.EventHandler(this.menuitemClearAll_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // menuitemCut
            // 
            this.menuitemCut.Name = "menuitemCut";
            resources.ApplyResources(this.menuitemCut, "menuitemCut");
            this.menuitemCut.Click += new System.EventHandler(this.menuitemCut_Click);
            // 
            // menuitemCopy
            // 
            this.menuitemCopy.Name = "menuitemCopy";
            resources.ApplyResources(this.menuitemCopy, "menuitemCopy");
            this.menuitemCopy.Click += new System.EventHandler(this.menuitemCopy_Click);
            // 
            // menuitemPaste
            // 
            this.menuitemPaste.Name = "menuitemPaste";
            resources.ApplyResources(this.menuitemPaste, "menuitemPaste");
            this.menuitemPaste.Click += new System.EventHandler(this.menuitemPaste_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemRun
            // 
            this.menuitemRun.Name = "menuitemRun";
            resources.ApplyResources(this.menuitemRun, "menuitemRun");
            this.menuitemRun.Click += new System.EventHandler(this.menuitemRun_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // menuitemShowColumns
            // 
            this.menuitemShowColumns.Name = "menuitemShowColumns";
            resources.ApplyResources(this.menuitemShowColumns, "menuitemShowColumns");
            this.menuitemShowColumns.Click += new System.EventHandler(this.menuitemShowColumns_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listViewPTItems);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonPTMode1);
            this.groupBox2.Controls.Add(this.radioButtonPTMode0);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButtonPTMode1
            // 
            resources.ApplyResources(this.radioButtonPTMode1, "radioButtonPTMode1");
            this.radioButtonPTMode1.Name = "radioButtonPTMode1";
            this.radioButtonPTMode1.TabStop = true;
            this.radioButtonPTMode1.UseVisualStyleBackColor = true;
            this.radioButtonPTMode1.CheckedChanged += new System.EventHandler(this.radioButtonPTMode1_CheckedChanged);
            // 
            // radioButtonPTMode0
            // 
            resources.ApplyResources(this.radioButtonPTMode0, "radioButtonPTMode0");
            this.radioButtonPTMode0.Name = "radioButtonPTMode0";
            this.radioButtonPTMode0.TabStop = true;
            this.radioButtonPTMode0.UseVisualStyleBackColor = true;
            this.radioButtonPTMode0.CheckedChanged += new System.EventHandler(this.radioButtonPTMode0_CheckedChanged);
            // 
            // buttonRUN
            // 
            resources.ApplyResources(this.buttonRUN, "buttonRUN");
            this.buttonRUN.Name = "buttonRUN";
            this.buttonRUN.UseVisualStyleBackColor = true;
            this.buttonRUN.Click += new System.EventHandler(this.buttonRUN_Click);
            // 
            // buttonSTOP
            // 
            resources.ApplyResources(this.buttonSTOP, "buttonSTOP");
            this.buttonSTOP.Name = "buttonSTOP";
            this.buttonSTOP.UseVisualStyleBackColor = true;
            this.buttonSTOP.Click += new System.EventHandler(this.buttonSTOP_Click);
            // 
            // menuStripPositionTable
            // 
            this.menuStripPositionTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemPositionTable});
            resources.ApplyResources(this.menuStripPositionTable, "menuStripPositionTable");
            this.menuStripPositionTable.Name = "menuStripPositionTable";
            // 
            // menuitemPositionTable
            // 
            this.menuitemPositionTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemRefresh,
            this.toolStripMenuItem4,
            this.menuitemLoadROM,
            this.menuitemSaveROM,
            this.menuitemLoadFile,
            this.menuitemSaveToFile});
            this.menuitemPositionTable.Name = "menuitemPositionTable";
            resources.ApplyResources(this.menuitemPositionTable, "menuitemPositionTable");
            // 
            // menuitemRefresh
            // 
            this.menuitemRefresh.Name = "menuitemRefresh";
            resources.ApplyResources(this.menuitemRefresh, "menuitemRefresh");
            this.menuitemRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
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
            // FormPosTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.menuStripPositionTable);
            this.Controls.Add(this.buttonSTOP);
            this.Controls.Add(this.buttonRUN);
            this.Controls.Add(this.controlTarget);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSaveFile);
            this.Controls.Add(this.buttonLoadFile);
            this.Controls.Add(this.buttonSaveROM);
            this.Controls.Add(this.buttonLoadROM);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonTeaching);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonClose);
            this.MainMenuStrip = this.menuStripPositionTable;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPosTable";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPosTable_FormClosing);
            this.Load += new System.EventHandler(this.FormPosTable_Load);
            this.popupmenuPositionTable.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.menuStripPositionTable.ResumeLayout(false);
            this.menuStripPositionTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
