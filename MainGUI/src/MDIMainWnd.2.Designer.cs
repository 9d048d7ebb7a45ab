namespace MainGUI
{
    partial class MDIMainWnd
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIMainWnd));
            this.menuStandard = new System.Windows.Forms.MenuStrip();
            this.menuitemDrive = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDriveManage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAllSetToDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemAllLoadROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAllSaveROM = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAllLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAllSaveFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemAllRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemBoardList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRepeatTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMultiMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemFuncTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPositionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemScriptTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAlarmLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateSummary = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemImportFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemSystemDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemKorean = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonBoardList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonParameterList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonIOMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolButtonIOSetting = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonMotionTest = new System.Windows.Forms.ToolStripButton();
            this.toolButtonRepeatTest = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPositionTable = new System.Windows.Forms.ToolStripButton();
            this.toolButtonScript = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonAlarmLogs = new System.Windows.Forms.ToolStripButton();
            this.toolButtonOutput = new System.Windows.Forms.ToolStripButton();
            this.toolStripIOGate = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelIOGate = new System.Windows.Forms.ToolStripLabel();
            this.toolButtonIOGateSummary = new System.Windows.Forms.ToolStripButton();
            this.toolButtonIOGateMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolButtonIOGateSetting = new System.Windows.Forms.ToolStripButton();
            this.timerCyclicUpdate = new System.Windows.Forms.Timer(this.components);
            this.menuStandard.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.toolStripIOGate.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStandard
            // 
            this.menuStandard.AllowMerge = false;
            this.menuStandard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemDrive,
            this.menuitemDriveManage,
            this.viewMenu,
            this.toolsMenu,
            this.windowsMenu,
            this.helpMenu});
            resources.ApplyResources(this.menuStandard, "menuStandard");
            this.menuStandard.MdiWindowListItem = this.windowsMenu;
            this.menuStandard.Name = "menuStandard";
            // 
            // menuitemDrive
            // 
            this.menuitemDrive.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemConnect,
            this.menuitemDisconnect,
            this.toolStripMenuItem1,
            this.menuitemExit});
            this.menuitemDrive.Name = "menuitemDrive";
            resources.ApplyResources(this.menuitemDrive, "menuitemDrive");
            // 
            // menuitemConnect
            // 
            resources.ApplyResources(this.menuitemConnect, "menuitemConnect");
            this.menuitemConnect.Name = "menuitemConnect";
            this.menuitemConnect.Click += new System.EventHandler(this.menuitemConnect_Click);
            // 
            // menuitemDisconnect
            // 
            this.menuitemDisconnect.Name = "menuitemDisconnect";
            resources.ApplyResources(this.menuitemDisconnect, "menuitemDisconnect");
            this.menuitemDisconnect.Click += new System.EventHandler(this.menuitemDisconnect_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // menuitemExit
            // 
            this.menuitemExit.Name = "menuitemExit";
            resources.ApplyResources(this.menuitemExit, "menuitemExit");
            this.menuitemExit.Click += new System.EventHandler(this.menuitemExit_Click);
            // 
            // menuitemDriveManage
            // 
            this.menuitemDriveManage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAllSetToDefault,
            this.toolStripMenuItem3,
            this.menuitemAllLoadROM,
            this.menuitemAllSaveROM,
            this.menuitemAllLoadFile,
            this.menuitemAllSaveFile,
            this.toolStripSeparator6,
            this.menuitemAllRefresh});
            this.menuitemDriveManage.Name = "menuitemDriveManage";
            resources.ApplyResources(this.menuitemDriveManage, "menuitemDriveManage");
            // 
            // menuitemAllSetToDefault
            // 
            resources.ApplyResources(this.menuitemAllSetToDefault, "menuitemAllSetToDefault");
            this.menuitemAllSetToDefault.Name = "menuitemAllSetToDefault";
            this.menuitemAllSetToDefault.Click += new System.EventHandler(this.menuitemAllSetToDefault_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // menuitemAllLoadROM
            // 
            resources.ApplyResources(this.menuitemAllLoadROM, "menuitemAllLoadROM");
            this.menuitemAllLoadROM.Name = "menuitemAllLoadROM";
            this.menuitemAllLoadROM.Click += new System.EventHandler(this.menuitemAllLoadROM_Click);
            // 
            // menuitemAllSaveROM
            // 
            resources.ApplyResources(this.menuitemAllSaveROM, "menuitemAllSaveROM");
            this.menuitemAllSaveROM.Name = "menuitemAllSaveROM";
            this.menuitemAllSaveROM.Click += new System.EventHandler(this.menuitemAllSaveROM_Click);
            // 
            // menuitemAllLoadFile
            // 
            resources.ApplyResources(this.menuitemAllLoadFile, "menuitemAllLoadFile");
            this.menuitemAllLoadFile.Name = "menuitemAllLoadFile";
            this.menuitemAllLoadFile.Click += new System.EventHandler(this.menuitemAllLoadFile_Click);
            // 
            // menuitemAllSaveFile
            // 
            resources.ApplyResources(this.menuitemAllSaveFile, "menuitemAllSaveFile");
            this.menuitemAllSaveFile.Name = "menuitemAllSaveFile";
            this.menuitemAllSaveFile.Click += new System.EventHandler(this.menuitemAllSaveFile_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // menuitemAllRefresh
            // 
            resources.ApplyResources(this.menuitemAllRefresh, "menuitemAllRefresh");
            this.menuitemAllRefresh.Name = "menuitemAllRefresh";
            this.menuitemAllRefresh.Click += new System.EventHandler(this.menuitemAllRefresh_Click);
            // 
            // viewMenu
            // 
            this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBarToolStripMenuItem,
            this.statusBarToolStripMenuItem,
            this.toolStripMenuItem2,
            this.menuitemBoardList,
            this.menuitemOutput,
            this.toolStripMenuItem5,
            this.menuitemParameterList,
            this.menuitemIOMonitor,
            this.menuitemIOSetting,
            this.menuitemMotionTest,
            this.menuitemRepeatTest,
            this.menuitemMultiMotionTest,
            this.menuitemFuncTest,
            this.menuitemPositionTable,
            this.menuitemScriptTest,
            this.menuitemAlarmLogs,
            this.menuitemIOGateSummary,
            this.menuitemIOGateMonitor,
            this.menuitemIOGateSetting});
            this.viewMenu.Name = "viewMenu";
            resources.ApplyResources(this.viewMenu, "viewMenu");
            // 
            // toolBarToolStripMenuItem
            // 
            this.toolBarToolStripMenuItem.Checked = true;
            this.toolBarToolStripMenuItem.CheckOnClick = true;
            this.toolBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolBarToolStripMenuItem.Name = "toolBarToolStripMenuItem";
            resources.ApplyResources(this.toolBarToolStripMenuItem, "toolBarToolStripMenuItem");
            this.toolBarToolStripMenuItem.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // menuitemBoardList
            // 
            this.menuitemBoardList.CheckOnClick = true;
            resources.ApplyResources(this.menuitemBoardList, "menuitemBoardList");
            this.menuitemBoardList.Name = "menuitemBoardList";
            this.menuitemBoardList.Click += new System.EventHandler(this.menuitemBoardList_Click);
            // 
            // menuitemOutput
            // 
            this.menuitemOutput.CheckOnClick = true;
            resources.ApplyResources(this.menuitemOutput, "menuitemOutput");
            this.menuitemOutput.Name = "menuitemOutput";
            this.menuitemOutput.Click += new System.EventHandler(this.menuitemOutput_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // menuitemParameterList
            // 
            resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
            this.menuitemParameterList.Name = "menuitemParameterList";
            this.menuitemParameterList.Click += new System.EventHandler(this.menuitemParameterList_Click);
            // 
            // menuitemIOMonitor
            // 
            resources.ApplyResources(this.menuitemIOMonitor, "menuitemIOMonitor");
            this.menuitemIOMonitor.Name = "menuitemIOMonitor";
            this.menuitemIOMonitor.Click += new System.EventHandler(this.menuitemIOMonitor_Click);
            // 
            // menuitemIOSetting
            // 
            resources.ApplyResources(this.menuitemIOSetting, "menuitemIOSetting");
            this.menuitemIOSetting.Name = "menuitemIOSetting";
            this.menuitemIOSetting.Click += new System.EventHandler(this.menuitemIOSetting_Click);
            // 
            // menuitemMotionTest
            // 
            resources.ApplyResources(this.menuitemMotionTest, "menuitemMotionTest");
            this.menuitemMotionTest.Name = "menuitemMotionTest";
            this.menuitemMotionTest.Click += new System.EventHandler(this.menuitemMotionTest_Click);
            // 
            // menuitemRepeatTest
            // 
            resources.ApplyResources(this.menuitemRepeatTest, "menuitemRepeatTest");
            this.menuitemRepeatTest.Name = "menuitemRepeatTest";
            this.menuitemRepeatTest.Click += new System.EventHandler(this.menuitemRepeatTest_Click);
            // 
            // menuitemMultiMotionTest
            // 
            this.menuitemMultiMotionTest.Name = "menuitemMultiMotionTest";
            resources.ApplyResources(this.menuitemMultiMotionTest, "menuitemMultiMotionTest");
            this.menuitemMultiMotionTest.Click += new System.EventHandler(this.menuitemMultiMotionTest_Click);
            // 
            // menuitemFuncTest
            // 
            this.menuitemFuncTest.Name = "menuitemFuncTest";
            resources.ApplyResources(this.menuitemFuncTest, "menuitemFuncTest");
            this.menuitemFuncTest.Click += new System.EventHandler(this.menuitemFuncTest_Click);
            // 
            // menuitemPositionTable
            // 
            resources.ApplyResources(this.menuitemPositionTable, "menuitemPositionTable");
            this.menuitemPositionTable.Name = "menuitemPositionTable";
            this.menuitemPositionTable.Click += new System.EventHandler(this.menuitemPositionTable_Click);
            // 
            // menuitemScriptTest
            // 
            resources.ApplyResources(this.menuitemScriptTest, "menuitemScriptTest");
            this.menuitemScriptTest.Name = "menuitemScriptTest";
            this.menuitemScriptTest.Click += new System.EventHandler(this.menuitemScriptTest_Click);
            // 
            // menuitemAlarmLogs
            // 
            resources.ApplyResources(this.menuitemAlarmLogs, "menuitemAlarmLogs");
            this.menuitemAlarmLogs.Name = "menuitemAlarmLogs";
            this.menuitemAlarmLogs.Click += new System.EventHandler(this.menuitemAlarmLogs_Click);
            // 
            // menuitemIOGateSummary
            // 
            resources.ApplyResources(this.menuitemIOGateSummary, "menuitemIOGateSummary");
            this.menuitemIOGateSummary.Name = "menuitemIOGateSummary";
            this.menuitemIOGateSummary.Click += new System.EventHandler(this.menuitemIOGateSummary_Click);
            // 
            // menuitemIOGateMonitor
            // 
            resources.ApplyResources(this.menuitemIOGateMonitor, "menuitemIOGateMonitor");
            this.menuitemIOGateMonitor.Name = "menuitemIOGateMonitor";
            this.menuitemIOGateMonitor.Click += new System.EventHandler(this.menuitemIOGateMonitor_Click);
            // 
            // menuitemIOGateSetting
            // 
            resources.ApplyResources(this.menuitemIOGateSetting, "menuitemIOGateSetting");
            this.menuitemIOGateSetting.Name = "menuitemIOGateSetting";
            this.menuitemIOGateSetting.Click += new System.EventHandler(this.menuitemIOGateSetting_Click);
            // 
            // toolsMenu
            // 
            this.toolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemImportFile,
            this.toolStripMenuItem6,
            this.menuitemLanguage,
            this.menuitemOption});
            this.toolsMenu.Name = "toolsMenu";
            resources.ApplyResources(this.toolsMenu, "toolsMenu");
            // 
            // menuitemImportFile
            // 
            this.menuitemImportFile.Name = "menuitemImportFile";
            resources.ApplyResources(this.menuitemImportFile, "menuitemImportFile");
            this.menuitemImportFile.Click += new System.EventHandler(this.menuitemImportFile_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // menuitemLanguage
            // 
            this.menuitemLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemSystemDefault,
            this.toolStripMenuItem4,
            this.menuitemEnglish,
            this.menuitemKorean});
            this.menuitemLanguage.Name = "menuitemLanguage";
            resources.ApplyResources(this.menuitemLanguage, "menuitemLanguage");
            // 
            // menuitemSystemDefault
            // 
            this.menuitemSystemDefault.CheckOnClick = true;
            this.menuitemSystemDefault.Name = "menuitemSystemDefault";
            resources.ApplyResources(this.menuitemSystemDefault, "menuitemSystemDefault");
            this.menuitemSystemDefault.Click += new System.EventHandler(this.menuitemSystemDefault_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // menuitemEnglish
            // 
            this.menuitemEnglish.CheckOnClick = true;
            this.menuitemEnglish.Name = "menuitemEnglish";
            resources.ApplyResources(this.menuitemEnglish, "menuitemEnglish");
            this.menuitemEnglish.Click += new System.EventHandler(this.menuitemEnglish_Click);
            // 
            // menuitemKorean
            // 
            this.menuitemKorean.CheckOnClick = true;
            this.menuitemKorean.Name = "menuitemKorean";
            resources.ApplyResources(this.menuitemKorean, "menuitemKorean");
            this.menuitemKorean.Click += new System.EventHandler(this.menuitemKorean_Click);
            // 
            // menuitemOption
            // 
            this.menuitemOption.Name = "menuitemOption";
            resources.ApplyResources(this.menuitemOption, "menuitemOption");
            this.menuitemOption.Click += new System.EventHandler(this.menuitemOption_Click);
            // 
            // windowsMenu
            // 
            this.windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileVerticalToolStripMenuItem,
            this.tileHorizontalToolStripMenuItem,
            this.closeAllToolStripMenuItem});
            this.windowsMenu.Name = "windowsMenu";
            resources.ApplyResources(this.windowsMenu, "windowsMenu");
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            resources.ApplyResources(this.tileVerticalToolStripMenuItem, "tileVerticalToolStripMenuItem");
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            resources.ApplyResources(this.tileHorizontalToolStripMenuItem, "tileHorizontalToolStripMenuItem");
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            resources.ApplyResources(this.closeAllToolStripMenuItem, "closeAllToolStripMenuItem");
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
            // 
            // helpMenu
            // 
            this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitemAbout});
            this.helpMenu.Name = "helpMenu";
            resources.ApplyResources(this.helpMenu, "helpMenu");
            // 
            // menuitemAbout
            // 
            this.menuitemAbout.Name = "menuitemAbout";
            resources.ApplyResources(this.menuitemAbout, "menuitemAbout");
            this.menuitemAbout.Click += new System.EventHandler(this.menuitemAbout_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar1});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // toolTip
            // 
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.toolStrip);
            this.flowLayoutPanel1.Controls.Add(this.toolStripIOGate);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // toolStrip
            // 
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonConnect,
            this.toolStripSeparator1,
            this.toolButtonBoardList,
            this.toolStripSeparator2,
            this.toolButtonParameterList,
            this.toolStripSeparator3,
            this.toolButtonIOMonitor,
            this.toolButtonIOSetting,
            this.toolStripSeparator4,
            this.toolButtonMotionTest,
            this.toolButtonRepeatTest,
            this.toolButtonPositionTable,
            this.toolButtonScript,
            this.toolStripSeparator5,
            this.toolButtonAlarmLogs,
            this.toolButtonOutput});
            this.toolStrip.Name = "toolStrip";
            // 
            // toolButtonConnect
            // 
            resources.ApplyResources(this.toolButtonConnect, "toolButtonConnect");
            this.toolButtonConnect.Name = "toolButtonConnect";
            this.toolButtonConnect.Click += new System.EventHandler(this.menuitemConnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolButtonBoardList
            // 
            this.toolButtonBoardList.CheckOnClick = true;
            resources.ApplyResources(this.toolButtonBoardList, "toolButtonBoardList");
            this.toolButtonBoardList.Name = "toolButtonBoardList";
            this.toolButtonBoardList.Click += new System.EventHandler(this.menuitemBoardList_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolButtonParameterList
            // 
            resources.ApplyResources(this.toolButtonParameterList, "toolButtonParameterList");
            this.toolButtonParameterList.Name = "toolButtonParameterList";
            this.toolButtonParameterList.Click += new System.EventHandler(this.menuitemParameterList_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolButtonIOMonitor
            // 
            resources.ApplyResources(this.toolButtonIOMonitor, "toolButtonIOMonitor");
            this.toolButtonIOMonitor.Name = "toolButtonIOMonitor";
            this.toolButtonIOMonitor.Click += new System.EventHandler(this.menuitemIOMonitor_Click);
            // 
            // toolButtonIOSetting
            // 
            resources.ApplyResources(this.toolButtonIOSetting, "toolButtonIOSetting");
            this.toolButtonIOSetting.Name = "toolButtonIOSetting";
            this.toolButtonIOSetting.Click += new System.EventHandler(this.menuitemIOSetting_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolButtonMotionTest
            // 
            resources.ApplyResources(this.toolButtonMotionTest, "toolButtonMotionTest");
            this.toolButtonMotionTest.Name = "toolButtonMotionTest";
            this.toolButtonMotionTest.Click += new System.EventHandler(this.menuitemMotionTest_Click);
            // 
            // toolButtonRepeatTest
            // 
            resources.ApplyResources(this.toolButtonRepeatTest, "toolButtonRepeatTest");
            this.toolButtonRepeatTest.Name = "toolButtonRepeatTest";
            this.toolButtonRepeatTest.Click += new System.EventHandler(this.menuitemRepeatTest_Click);
            // 
            // toolButtonPositionTable
            // 
            resources.ApplyResources(this.toolButtonPositionTable, "toolButtonPositionTable");
            this.toolButtonPositionTable.Name = "toolButtonPositionTable";
            this.toolButtonPositionTable.Click += new System.EventHandler(this.menuitemPositionTable_Click);
            // 
            // toolButtonScript
            // 
            resources.ApplyResources(this.toolButtonScript, "toolButtonScript");
            this.toolButtonScript.Name = "toolButtonScript";
            this.toolButtonScript.Click += new System.EventHandler(this.menuitemScriptTest_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolButtonAlarmLogs
            // 
            resources.ApplyResources(this.toolButtonAlarmLogs, "toolButtonAlarmLogs");
            this.toolButtonAlarmLogs.Name = "toolButtonAlarmLogs";
            this.toolButtonAlarmLogs.Click += new System.EventHandler(this.menuitemAlarmLogs_Click);
            // 
            // toolButtonOutput
            // 
            this.toolButtonOutput.CheckOnClick = true;
            resources.ApplyResources(this.toolButtonOutput, "toolButtonOutput");
            this.toolButtonOutput.Name = "toolButtonOutput";
            this.toolButtonOutput.Click += new System.EventHandler(this.menuitemOutput_Click);
            // 
            // toolStripIOGate
            // 
            resources.ApplyResources(this.toolStripIOGate, "toolStripIOGate");
            this.toolStripIOGate.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripIOGate.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelIOGate,
            this.toolButtonIOGateSummary,
            this.toolButtonIOGateMonitor,
            this.toolButtonIOGateSetting});
            this.toolStripIOGate.Name = "toolStripIOGate";
            // 
            // toolStripLabelIOGate
            // 
            this.toolStripLabelIOGate.Name = "toolStripLabelIOGate";
            resources.ApplyResources(this.toolStripLabelIOGate, "toolStripLabelIOGate");
            // 
            // toolButtonIOGateSummary
            // 
            resources.ApplyResources(this.toolButtonIOGateSummary, "toolButtonIOGateSummary");
            this.toolButtonIOGateSummary.Name = "toolButtonIOGateSummary";
            this.toolButtonIOGateSummary.Click += new System.EventHandler(this.menuitemIOGateSummary_Click);
            // 
            // toolButtonIOGateMonitor
            // 
            resources.ApplyResources(this.toolButtonIOGateMonitor, "toolButtonIOGateMonitor");
            this.toolButtonIOGateMonitor.Name = "toolButtonIOGateMonitor";
            this.toolButtonIOGateMonitor.Click += new System.EventHandler(this.menuitemIOGateMonitor_Click);
            // 
            // toolButtonIOGateSetting
            // 
            resources.ApplyResources(this.toolButtonIOGateSetting, "toolButtonIOGateSetting");
            this.toolButtonIOGateSetting.Name = "toolButtonIOGateSetting";
            this.toolButtonIOGateSetting.Click += new System.EventHandler(this.menuitemIOGateSetting_Click);
            // 
            // timerCyclicUpdate
            // 
            this.timerCyclicUpdate.Tick += new System.EventHandler(this.timerCyclicUpdate_Tick);
            // 
            // MDIMainWnd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStandard);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStandard;
            this.Name = "MDIMainWnd";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MDIMainWnd_FormClosed);
            this.Load += new System.EventHandler(this.MDIMainWnd_Load);
            this.Shown += new System.EventHandler(this.MDIMainWnd_Shown);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.MDIMainWnd_Layout);
            this.menuStandard.ResumeLayout(false);
            this.menuStandard.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.toolStripIOGate.ResumeLayout(false);
            this.toolStripIOGate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStandard;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem menuitemAbout;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenu;
        private System.Windows.Forms.ToolStripMenuItem toolBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenu;
        private System.Windows.Forms.ToolStripMenuItem menuitemOption;
        private System.Windows.Forms.ToolStripMenuItem windowsMenu;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenu;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem menuitemDrive;
        private System.Windows.Forms.ToolStripMenuItem menuitemConnect;
        private System.Windows.Forms.ToolStripMenuItem menuitemDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemExit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuitemBoardList;
        private System.Windows.Forms.ToolStripMenuItem menuitemParameterList;
        private System.Windows.Forms.ToolStripMenuItem menuitemMotionTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemRepeatTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOSetting;
        private System.Windows.Forms.ToolStripMenuItem menuitemPositionTable;
        private System.Windows.Forms.ToolStripMenuItem menuitemOutput;
        private System.Windows.Forms.Timer timerCyclicUpdate;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripMenuItem menuitemDriveManage;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllSetToDefault;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllLoadROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllSaveROM;
        private System.Windows.Forms.ToolStripMenuItem menuitemLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuitemSystemDefault;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuitemEnglish;
        private System.Windows.Forms.ToolStripMenuItem menuitemKorean;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSummary;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuitemImportFile;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolButtonConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonBoardList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonParameterList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolButtonIOMonitor;
        private System.Windows.Forms.ToolStripButton toolButtonIOSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolButtonMotionTest;
        private System.Windows.Forms.ToolStripButton toolButtonPositionTable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolButtonOutput;
        private System.Windows.Forms.ToolStrip toolStripIOGate;
        private System.Windows.Forms.ToolStripLabel toolStripLabelIOGate;
        private System.Windows.Forms.ToolStripButton toolButtonIOGateSummary;
        private System.Windows.Forms.ToolStripButton toolButtonIOGateMonitor;
        private System.Windows.Forms.ToolStripButton toolButtonIOGateSetting;
        private System.Windows.Forms.ToolStripButton toolButtonRepeatTest;
        private System.Windows.Forms.ToolStripButton toolButtonAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem menuitemAlarmLogs;
        private System.Windows.Forms.ToolStripButton toolButtonScript;
        private System.Windows.Forms.ToolStripMenuItem menuitemScriptTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllLoadFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllSaveFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuitemFuncTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemMultiMotionTest;
    }
}
