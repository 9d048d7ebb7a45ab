namespace MainGUI
{
    partial class FormBoardList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoardList));
            this.listViewBoards = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.popupmenuBoardList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemReconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRepeatTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMultiMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPositionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAlarmLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateSum = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator0 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParameterCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemConfigID = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemFirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemBootloaderUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemNetbaseUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemDownloadMotorDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemEditMotorDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAutoTuning = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.popupmenuBoardList.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewBoards
            // 
            this.listViewBoards.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6});
            this.listViewBoards.ContextMenuStrip = this.popupmenuBoardList;
            resources.ApplyResources(this.listViewBoards, "listViewBoards");
            this.listViewBoards.FullRowSelect = true;
            this.listViewBoards.HideSelection = false;
            this.listViewBoards.Name = "listViewBoards";
            this.listViewBoards.ShowItemToolTips = true;
            this.listViewBoards.UseCompatibleStateImageBehavior = false;
            this.listViewBoards.View = System.Windows.Forms.View.Details;
            this.listViewBoards.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewBoards_MouseDoubleClick);
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // popupmenuBoardList
            // 
            this.popupmenuBoardList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemReconnect,
            this.menuitemDisconnect,
            this.menuitemRefresh,
            this.toolStripSeparator1,
            this.menuitemParameterList,
            this.menuitemMotionTest,
            this.menuitemRepeatTest,
            this.menuitemMultiMotionTest,
            this.menuitemIOMonitor,
            this.menuitemIOSetting,
            this.menuitemPositionTable,
            this.menuitemAlarmLogs,
            this.menuitemIOGateSum,
            this.menuitemIOGateMonitor,
            this.menuitemIOGateSetting,
            this.toolStripSeparator0,
            this.menuitemConfigID,
            this.menuitemAdvance,
            this.menuitemAutoTuning,
            this.toolStripMenuItem2,
            this.menuitemParameterCompare});
            this.popupmenuBoardList.Name = "menuBoardList";
            resources.ApplyResources(this.popupmenuBoardList, "popupmenuBoardList");
            this.popupmenuBoardList.Opening += new System.ComponentModel.CancelEventHandler(this.popmenuBoardList_Opening);
            // 
            // menuitemReconnect
            // 
            this.menuitemReconnect.Name = "menuitemReconnect";
            resources.ApplyResources(this.menuitemReconnect, "menuitemReconnect");
            this.menuitemReconnect.Click += new System.EventHandler(this.menuitemReconnect_Click);
            // 
            // menuitemDisconnect
            // 
            this.menuitemDisconnect.Name = "menuitemDisconnect";
            resources.ApplyResources(this.menuitemDisconnect, "menuitemDisconnect");
            this.menuitemDisconnect.Click += new System.EventHandler(this.menuitemDisconnect_Click);
            // 
            // menuitemRefresh
            // 
            this.menuitemRefresh.Name = "menuitemRefresh";
            resources.ApplyResources(this.menuitemRefresh, "menuitemRefresh");
            this.menuitemRefresh.Click += new System.EventHandler(this.menuitemRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuitemParameterList
            // 
            this.menuitemParameterList.Name = "menuitemParameterList";
            resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
            this.menuitemParameterList.Click += new System.EventHandler(this.menuitemParameterList_Click);
            // 
            // menuitemMotionTest
            // 
            this.menuitemMotionTest.Name = "menuitemMotionTest";
            resources.ApplyResources(this.menuitemMotionTest, "menuitemMotionTest");
            this.menuitemMotionTest.Click += new System.EventHandler(this.menuitemMotionTest_Click);
            // 
            // menuitemRepeatTest
            // 
            this.menuitemRepeatTest.Name = "menuitemRepeatTest";
            resources.ApplyResources(this.menuitemRepeatTest, "menuitemRepeatTest");
            this.menuitemRepeatTest.Click += new System.EventHandler(this.menuitemRepeatTest_Click);
            // 
            // menuitemMultiMotionTest
            // 
            this.menuitemMultiMotionTest.Name = "menuitemMultiMotionTest";
            resources.ApplyResources(this.menuitemMultiMotionTest, "menuitemMultiMotionTest");
            this.menuitemMultiMotionTest.Click += new System.EventHandler(this.menuitemMultiMotionTest_Click);
            // 
            // menuitemIOMonitor
            // 
            this.menuitemIOMonitor.Name = "menuitemIOMonitor";
            resources.ApplyResources(this.menuitemIOMonitor, "menuitemIOMonitor");
            this.menuitemIOMonitor.Click += new System.EventHandler(this.menuitemIOMonitor_Click);
            // 
            // menuitemIOSetting
            // 
            this.menuitemIOSetting.Name = "menuitemIOSetting";
            resources.ApplyResources(this.menuitemIOSetting, "menuitemIOSetting");
            this.menuitemIOSetting.Click += new System.EventHandler(this.menuitemIOSetting_Click);
            // 
            // menuitemPositionTable
            // 
            this.menuitemPositionTable.Name = "menuitemPositionTable";
            resources.ApplyResources(this.menuitemPositionTable, "menuitemPositionTable");
            this.menuitemPositionTable.Click += new System.EventHandler(this.menuitemPositionTable_Click);
            // 
            // menuitemAlarmLogs
            // 
            this.menuitemAlarmLogs.Name = "menuitemAlarmLogs";
            resources.ApplyResources(this.menuitemAlarmLogs, "menuitemAlarmLogs");
            this.menuitemAlarmLogs.Click += new System.EventHandler(this.menuitemAlarmLogs_Click);
            // 
            // menuitemIOGateSum
            // 
            this.menuitemIOGateSum.Name = "menuitemIOGateSum";
            resources.ApplyResources(this.menuitemIOGateSum, "menuitemIOGateSum");
            this.menuitemIOGateSum.Click += new System.EventHandler(this.menuitemIOGateSum_Click);
            // 
            // menuitemIOGateMonitor
            // 
            this.menuitemIOGateMonitor.Name = "menuitemIOGateMonitor";
            resources.ApplyResources(this.menuitemIOGateMonitor, "menuitemIOGateMonitor");
            this.menuitemIOGateMonitor.Click += new System.EventHandler(this.menuitemIOGateMonitor_Click);
            // 
            // menuitemIOGateSetting
            // 
            this.menuitemIOGateSetting.Name = "menuitemIOGateSetting";
            resources.ApplyResources(this.menuitemIOGateSetting, "menuitemIOGateSetting");
            this.menuitemIOGateSetting.Click += new System.EventHandler(this.menuitemIOGateSetting_Click);
            // 
            // toolStripSeparator0
            // 
            this.toolStripSeparator0.Name = "toolStripSeparator0";
            resources.ApplyResources(this.toolStripSeparator0, "toolStripSeparator0");
            // 
            // menuitemParameterCompare
            // 
            this.menuitemParameterCompare.Name = "menuitemParameterCompare";
            resources.ApplyResources(this.menuitemParameterCompare, "menuitemParameterCompare");
            this.menuitemParameterCompare.Click += new System.EventHandler(this.menuitemParameterCompare_Click);
            // 
            // menuitemConfigID
            // 
            this.menuitemConfigID.Name = "menuitemConfigID";
            resources.ApplyResources(this.menuitemConfigID, "menuitemConfigID");
            this.menuitemConfigID.Click += new System.EventHandler(this.menuitemConfigID_Click);
            // 
            // menuitemAdvance
            // 
            this.menuitemAdvance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemFirmwareUpdate,
            this.menuitemBootloaderUpdate,
            this.menuitemNetbaseUpdate,
            this.toolStripMenuItem1,
            this.menuitemDownloadMotorDB,
            this.menuitemEditMotorDB});
            this.menuitemAdvance.Name = "menuitemAdvance";
            resources.ApplyResources(this.menuitemAdvance, "menuitemAdvance");
            // 
            // menuitemFirmwareUpdate
            // 
            this.menuitemFirmwareUpdate.Name = "menuitemFirmwareUpdate";
            resources.ApplyResources(this.menuitemFirmwareUpdate, "menuitemFirmwareUpdate");
            this.menuitemFirmwareUpdate.Click += new System.EventHandler(this.menuitemFirmwareUpdate_Click);
            // 
            // menuitemBootloaderUpdate
            // 
            this.menuitemBootloaderUpdate.Name = "menuitemBootloaderUpdate";
            resources.ApplyResources(this.menuitemBootloaderUpdate, "menuitemBootloaderUpdate");
            this.menuitemBootloaderUpdate.Click += new System.EventHandler(this.menuitemBootloaderUpdate_Click);
            // 
            // menuitemNetbaseUpdate
            // 
            this.menuitemNetbaseUpdate.Name = "menuitemNetbaseUpdate";
            resources.ApplyResources(this.menuitemNetbaseUpdate, "menuitemNetbaseUpdate");
            this.menuitemNetbaseUpdate.Click += new System.EventHandler(this.menuitemNetbaseUpdate_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemDownloadMotorDB
            // 
            this.menuitemDownloadMotorDB.Name = "menuitemDownloadMotorDB";
            resources.ApplyResources(this.menuitemDownloadMotorDB, "menuitemDownloadMotorDB");
            this.menuitemDownloadMotorDB.Click += new System.EventHandler(this.menuitemDownloadMotorDB_Click);
            // 
            // menuitemEditMotorDB
            // 
            this.menuitemEditMotorDB.Name = "menuitemEditMotorDB";
            resources.ApplyResources(this.menuitemEditMotorDB, "menuitemEditMotorDB");
            this.menuitemEditMotorDB.Click += new System.EventHandler(this.menuitemEditMotorDB_Click);
            // 
            // menuitemAutoTuning
            // 
            this.menuitemAutoTuning.Name = "menuitemAutoTuning";
            resources.ApplyResources(this.menuitemAutoTuning, "menuitemAutoTuning");
            this.menuitemAutoTuning.Click += new System.EventHandler(this.menuitemAutoTuning_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // FormBoardList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewBoards);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBoardList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBoardList_FormClosing);
            this.Load += new System.EventHandler(this.FormBoardList_Load);
            this.popupmenuBoardList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewBoards;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ContextMenuStrip popupmenuBoardList;
        private System.Windows.Forms.ToolStripMenuItem menuitemParameterList;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotionTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemRepeatTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOSetting;
        private System.Windows.Forms.ToolStripMenuItem menuitemPositionTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator0;
        private System.Windows.Forms.ToolStripMenuItem menuitemParameterCompare;
        private System.Windows.Forms.ToolStripMenuItem menuitemReconnect;
        private System.Windows.Forms.ToolStripMenuItem menuitemDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSetting;
        private System.Windows.Forms.ToolStripMenuItem menuitemAdvance;
        private System.Windows.Forms.ToolStripMenuItem menuitemFirmwareUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemEditMotorDB;
        private System.Windows.Forms.ToolStripMenuItem menuitemDownloadMotorDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSum;
        private System.Windows.Forms.ToolStripMenuItem menuitemConfigID;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripMenuItem menuitemAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem menuitemRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuitemBootloaderUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemNetbaseUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemMultiMotionTest;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripMenuItem menuitemAutoTuning;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    }
}
