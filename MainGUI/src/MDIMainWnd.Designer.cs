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
            this.toolStripSeparatorCommon = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemBoardList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAlarmLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorPosition = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemIOMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRepeatTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMultiMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemFuncTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPositionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemScriptTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAutotuning = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSpeed = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemSpeedTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpeedStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpeedOperationData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorInOut = new System.Windows.Forms.ToolStripSeparator();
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
            this.menuitemShowManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.toolStripCommon = new System.Windows.Forms.ToolStrip();
            this.toolButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonBoardList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonParameterList = new System.Windows.Forms.ToolStripButton();
            this.toolButtonAlarmLogs = new System.Windows.Forms.ToolStripButton();
            this.toolButtonOutput = new System.Windows.Forms.ToolStripButton();
            this.toolStripPosition = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolButtonPosIOMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPosIOSetting = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPosMotionTest = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPosRepeatTest = new System.Windows.Forms.ToolStripButton();
            this.toolButtonPosPositionTable = new System.Windows.Forms.ToolStripButton();
            this.toolButtonScript = new System.Windows.Forms.ToolStripButton();
            this.toolStripSpeed = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripInOut = new System.Windows.Forms.ToolStrip();
            this.toolStripLabelIOGate = new System.Windows.Forms.ToolStripLabel();
            this.toolButtonInOutSummary = new System.Windows.Forms.ToolStripButton();
            this.toolButtonInOutMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolButtonInOutSetting = new System.Windows.Forms.ToolStripButton();
            this.timerCyclicUpdate = new System.Windows.Forms.Timer(this.components);
            this.toolStripButtonAutotuning = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSpdMotionTest = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSpdStatus = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSpdOperationData = new System.Windows.Forms.ToolStripButton();
            this.menuStandard.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.toolStripCommon.SuspendLayout();
            this.toolStripPosition.SuspendLayout();
            this.toolStripSpeed.SuspendLayout();
            this.toolStripInOut.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStandard
            // 
            this.menuStandard.AllowMerge = false;
            this.menuStandard.ImageScalingSize = new System.Drawing.Size(24, 24);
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
            this.toolStripSeparatorCommon,
            this.menuitemBoardList,
            this.menuitemParameterList,
            this.menuitemAlarmLogs,
            this.menuitemOutput,
            this.toolStripSeparatorPosition,
            this.menuitemIOMonitor,
            this.menuitemIOSetting,
            this.menuitemMotionTest,
            this.menuitemRepeatTest,
            this.menuitemMultiMotionTest,
            this.menuitemFuncTest,
            this.menuitemPositionTable,
            this.menuitemScriptTest,
            this.menuItemAutotuning,
            this.toolStripSeparatorSpeed,
            this.menuItemSpeedTest,
            this.menuItemSpeedStatus,
            this.menuItemSpeedOperationData,
            this.toolStripSeparatorInOut,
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
            // toolStripSeparatorCommon
            // 
            this.toolStripSeparatorCommon.Name = "toolStripSeparatorCommon";
            resources.ApplyResources(this.toolStripSeparatorCommon, "toolStripSeparatorCommon");
            // 
            // menuitemBoardList
            // 
            this.menuitemBoardList.CheckOnClick = true;
            resources.ApplyResources(this.menuitemBoardList, "menuitemBoardList");
            this.menuitemBoardList.Name = "menuitemBoardList";
            this.menuitemBoardList.Click += new System.EventHandler(this.menuitemBoardList_Click);
            // 
            // menuitemParameterList
            // 
            resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
            this.menuitemParameterList.Name = "menuitemParameterList";
            this.menuitemParameterList.Click += new System.EventHandler(this.menuitemParameterList_Click);
            // 
            // menuitemAlarmLogs
            // 
            resources.ApplyResources(this.menuitemAlarmLogs, "menuitemAlarmLogs");
            this.menuitemAlarmLogs.Name = "menuitemAlarmLogs";
            this.menuitemAlarmLogs.Click += new System.EventHandler(this.menuitemAlarmLogs_Click);
            // 
            // menuitemOutput
            // 
            this.menuitemOutput.CheckOnClick = true;
            resources.ApplyResources(this.menuitemOutput, "menuitemOutput");
            this.menuitemOutput.Name = "menuitemOutput";
            this.menuitemOutput.Click += new System.EventHandler(this.menuitemOutput_Click);
            // 
            // toolStripSeparatorPosition
            // 
            this.toolStripSeparatorPosition.Name = "toolStripSeparatorPosition";
            resources.ApplyResources(this.toolStripSeparatorPosition, "toolStripSeparatorPosition");
            // 
            // menuitemIOMonitor
            // 
            resources.ApplyResources(this.menuitemIOMonitor, "menuitemIOMonitor");
            this.menuitemIOMonitor.Name = "menuitemIOMonitor";
            this.menuitemIOMonitor.Click += new System.EventHandler(this.menuitemPosIOMonitor_Click);
            // 
            // menuitemIOSetting
            // 
            resources.ApplyResources(this.menuitemIOSetting, "menuitemIOSetting");
            this.menuitemIOSetting.Name = "menuitemIOSetting";
            this.menuitemIOSetting.Click += new System.EventHandler(this.menuitemPosIOSetting_Click);
            // 
            // menuitemMotionTest
            // 
            resources.ApplyResources(this.menuitemMotionTest, "menuitemMotionTest");
            this.menuitemMotionTest.Name = "menuitemMotionTest";
            this.menuitemMotionTest.Click += new System.EventHandler(this.menuitemPosMotionTest_Click);
            // 
            // menuitemRepeatTest
            // 
            resources.ApplyResources(this.menuitemRepeatTest, "menuitemRepeatTest");
            this.menuitemRepeatTest.Name = "menuitemRepeatTest";
            this.menuitemRepeatTest.Click += new System.EventHandler(this.menuitemPosRepeatTest_Click);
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
            this.menuitemPositionTable.Click += new System.EventHandler(this.menuitemPosPositionTable_Click);
            // 
            // menuitemScriptTest
            // 
            resources.ApplyResources(this.menuitemScriptTest, "menuitemScriptTest");
            this.menuitemScriptTest.Name = "menuitemScriptTest";
            this.menuitemScriptTest.Click += new System.EventHandler(this.menuitemScriptTest_Click);
            // 
            // menuItemAutotuning
            // 
            this.menuItemAutotuning.Image = global::MainGUI.Properties.Resources.Opportunities_16x16;
            this.menuItemAutotuning.Name = "menuItemAutotuning";
            resources.ApplyResources(this.menuItemAutotuning, "menuItemAutotuning");
            this.menuItemAutotuning.Click += new System.EventHandler(this.toolStripButtonAutotuning_Click);
            // 
            // toolStripSeparatorSpeed
            // 
            this.toolStripSeparatorSpeed.Name = "toolStripSeparatorSpeed";
            resources.ApplyResources(this.toolStripSeparatorSpeed, "toolStripSeparatorSpeed");
            // 
            // menuItemSpeedTest
            // 
            this.menuItemSpeedTest.Image = global::MainGUI.Properties.Resources.SpeedTest_16x16;
            this.menuItemSpeedTest.Name = "menuItemSpeedTest";
            resources.ApplyResources(this.menuItemSpeedTest, "menuItemSpeedTest");
            this.menuItemSpeedTest.Click += new System.EventHandler(this.toolStripSpeedTest_Click);
            // 
            // menuItemSpeedStatus
            // 
            this.menuItemSpeedStatus.Image = global::MainGUI.Properties.Resources.SpeedStatus_16x16;
            this.menuItemSpeedStatus.Name = "menuItemSpeedStatus";
            resources.ApplyResources(this.menuItemSpeedStatus, "menuItemSpeedStatus");
            this.menuItemSpeedStatus.Click += new System.EventHandler(this.toolStripSpeedStatus_Click);
            // 
            // menuItemSpeedOperationData
            // 
            this.menuItemSpeedOperationData.Image = global::MainGUI.Properties.Resources.OperationData_16x16;
            this.menuItemSpeedOperationData.Name = "menuItemSpeedOperationData";
            resources.ApplyResources(this.menuItemSpeedOperationData, "menuItemSpeedOperationData");
            this.menuItemSpeedOperationData.Click += new System.EventHandler(this.menuItemSpeedOperationData_Click);
            // 
            // toolStripSeparatorInOut
            // 
            this.toolStripSeparatorInOut.Name = "toolStripSeparatorInOut";
            resources.ApplyResources(this.toolStripSeparatorInOut, "toolStripSeparatorInOut");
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
            this.menuitemShowManual,
            this.toolStripMenuItem7,
            this.menuitemAbout});
            this.helpMenu.Name = "helpMenu";
            resources.ApplyResources(this.helpMenu, "helpMenu");
            // 
            // menuitemShowManual
            // 
            this.menuitemShowManual.Name = "menuitemShowManual";
            resources.ApplyResources(this.menuitemShowManual, "menuitemShowManual");
            this.menuitemShowManual.Click += new System.EventHandler(this.menuitemShowManual_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // menuitemAbout
            // 
            this.menuitemAbout.Name = "menuitemAbout";
            resources.ApplyResources(this.menuitemAbout, "menuitemAbout");
            this.menuitemAbout.Click += new System.EventHandler(this.menuitemAbout_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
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
            this.flowLayoutPanel1.Controls.Add(this.toolStripCommon);
            this.flowLayoutPanel1.Controls.Add(this.toolStripPosition);
            this.flowLayoutPanel1.Controls.Add(this.toolStripSpeed);
            this.flowLayoutPanel1.Controls.Add(this.toolStripInOut);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // toolStripCommon
            // 
            resources.ApplyResources(this.toolStripCommon, "toolStripCommon");
            this.toolStripCommon.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripCommon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonConnect,
            this.toolStripSeparator1,
            this.toolButtonBoardList,
            this.toolButtonParameterList,
            this.toolButtonAlarmLogs,
            this.toolStripSeparator2,
            this.toolButtonOutput});
            this.toolStripCommon.Name = "toolStripCommon";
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
            // toolStripPosition
            // 
            this.toolStripPosition.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripPosition.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolButtonPosIOMonitor,
            this.toolButtonPosIOSetting,
            this.toolButtonPosMotionTest,
            this.toolButtonPosRepeatTest,
            this.toolButtonPosPositionTable,
            this.toolButtonScript,
            this.toolStripButtonAutotuning});
            resources.ApplyResources(this.toolStripPosition, "toolStripPosition");
            this.toolStripPosition.Name = "toolStripPosition";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolButtonPosIOMonitor
            // 
            resources.ApplyResources(this.toolButtonPosIOMonitor, "toolButtonPosIOMonitor");
            this.toolButtonPosIOMonitor.Name = "toolButtonPosIOMonitor";
            this.toolButtonPosIOMonitor.Click += new System.EventHandler(this.menuitemPosIOMonitor_Click);
            // 
            // toolButtonPosIOSetting
            // 
            resources.ApplyResources(this.toolButtonPosIOSetting, "toolButtonPosIOSetting");
            this.toolButtonPosIOSetting.Name = "toolButtonPosIOSetting";
            this.toolButtonPosIOSetting.Click += new System.EventHandler(this.menuitemPosIOSetting_Click);
            // 
            // toolButtonPosMotionTest
            // 
            resources.ApplyResources(this.toolButtonPosMotionTest, "toolButtonPosMotionTest");
            this.toolButtonPosMotionTest.Name = "toolButtonPosMotionTest";
            this.toolButtonPosMotionTest.Click += new System.EventHandler(this.menuitemPosMotionTest_Click);
            // 
            // toolButtonPosRepeatTest
            // 
            resources.ApplyResources(this.toolButtonPosRepeatTest, "toolButtonPosRepeatTest");
            this.toolButtonPosRepeatTest.Name = "toolButtonPosRepeatTest";
            this.toolButtonPosRepeatTest.Click += new System.EventHandler(this.menuitemPosRepeatTest_Click);
            // 
            // toolButtonPosPositionTable
            // 
            resources.ApplyResources(this.toolButtonPosPositionTable, "toolButtonPosPositionTable");
            this.toolButtonPosPositionTable.Name = "toolButtonPosPositionTable";
            this.toolButtonPosPositionTable.Click += new System.EventHandler(this.menuitemPosPositionTable_Click);
            // 
            // toolButtonScript
            // 
            resources.ApplyResources(this.toolButtonScript, "toolButtonScript");
            this.toolButtonScript.Name = "toolButtonScript";
            this.toolButtonScript.Click += new System.EventHandler(this.menuitemScriptTest_Click);
            // 
            // toolStripSpeed
            // 
            this.toolStripSpeed.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripSpeed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolButtonSpdMotionTest,
            this.toolButtonSpdStatus,
            this.toolButtonSpdOperationData});
            resources.ApplyResources(this.toolStripSpeed, "toolStripSpeed");
            this.toolStripSpeed.Name = "toolStripSpeed";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripInOut
            // 
            resources.ApplyResources(this.toolStripInOut, "toolStripInOut");
            this.toolStripInOut.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripInOut.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelIOGate,
            this.toolButtonInOutSummary,
            this.toolButtonInOutMonitor,
            this.toolButtonInOutSetting});
            this.toolStripInOut.Name = "toolStripInOut";
            // 
            // toolStripLabelIOGate
            // 
            this.toolStripLabelIOGate.Name = "toolStripLabelIOGate";
            resources.ApplyResources(this.toolStripLabelIOGate, "toolStripLabelIOGate");
            // 
            // toolButtonInOutSummary
            // 
            resources.ApplyResources(this.toolButtonInOutSummary, "toolButtonInOutSummary");
            this.toolButtonInOutSummary.Name = "toolButtonInOutSummary";
            this.toolButtonInOutSummary.Click += new System.EventHandler(this.menuitemIOGateSummary_Click);
            // 
            // toolButtonInOutMonitor
            // 
            resources.ApplyResources(this.toolButtonInOutMonitor, "toolButtonInOutMonitor");
            this.toolButtonInOutMonitor.Name = "toolButtonInOutMonitor";
            this.toolButtonInOutMonitor.Click += new System.EventHandler(this.menuitemIOGateMonitor_Click);
            // 
            // toolButtonInOutSetting
            // 
            resources.ApplyResources(this.toolButtonInOutSetting, "toolButtonInOutSetting");
            this.toolButtonInOutSetting.Name = "toolButtonInOutSetting";
            this.toolButtonInOutSetting.Click += new System.EventHandler(this.menuitemIOGateSetting_Click);
            // 
            // timerCyclicUpdate
            // 
            this.timerCyclicUpdate.Tick += new System.EventHandler(this.timerCyclicUpdate_Tick);
            // 
            // toolStripButtonAutotuning
            // 
            this.toolStripButtonAutotuning.Image = global::MainGUI.Properties.Resources.Opportunities_32x32;
            resources.ApplyResources(this.toolStripButtonAutotuning, "toolStripButtonAutotuning");
            this.toolStripButtonAutotuning.Name = "toolStripButtonAutotuning";
            this.toolStripButtonAutotuning.Click += new System.EventHandler(this.toolStripButtonAutotuning_Click);
            // 
            // toolButtonSpdMotionTest
            // 
            this.toolButtonSpdMotionTest.Image = global::MainGUI.Properties.Resources.SpeedTest_32x32;
            resources.ApplyResources(this.toolButtonSpdMotionTest, "toolButtonSpdMotionTest");
            this.toolButtonSpdMotionTest.Name = "toolButtonSpdMotionTest";
            this.toolButtonSpdMotionTest.Click += new System.EventHandler(this.toolStripSpeedTest_Click);
            // 
            // toolButtonSpdStatus
            // 
            this.toolButtonSpdStatus.Image = global::MainGUI.Properties.Resources.SpeedStatus_32x32;
            resources.ApplyResources(this.toolButtonSpdStatus, "toolButtonSpdStatus");
            this.toolButtonSpdStatus.Name = "toolButtonSpdStatus";
            this.toolButtonSpdStatus.Click += new System.EventHandler(this.toolStripSpeedStatus_Click);
            // 
            // toolButtonSpdOperationData
            // 
            this.toolButtonSpdOperationData.Image = global::MainGUI.Properties.Resources.OperationData_32x32;
            resources.ApplyResources(this.toolButtonSpdOperationData, "toolButtonSpdOperationData");
            this.toolButtonSpdOperationData.Name = "toolButtonSpdOperationData";
            this.toolButtonSpdOperationData.Click += new System.EventHandler(this.menuItemSpeedOperationData_Click);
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
            this.toolStripCommon.ResumeLayout(false);
            this.toolStripCommon.PerformLayout();
            this.toolStripPosition.ResumeLayout(false);
            this.toolStripPosition.PerformLayout();
            this.toolStripSpeed.ResumeLayout(false);
            this.toolStripSpeed.PerformLayout();
            this.toolStripInOut.ResumeLayout(false);
            this.toolStripInOut.PerformLayout();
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorCommon;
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorInOut;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSummary;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuitemImportFile;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.ToolStrip toolStripCommon;
        private System.Windows.Forms.ToolStripButton toolButtonConnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonBoardList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonParameterList;
        private System.Windows.Forms.ToolStripButton toolButtonOutput;
        private System.Windows.Forms.ToolStrip toolStripInOut;
        private System.Windows.Forms.ToolStripLabel toolStripLabelIOGate;
        private System.Windows.Forms.ToolStripButton toolButtonInOutSummary;
        private System.Windows.Forms.ToolStripButton toolButtonInOutMonitor;
        private System.Windows.Forms.ToolStripButton toolButtonInOutSetting;
        private System.Windows.Forms.ToolStripButton toolButtonAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem menuitemAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem menuitemScriptTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllLoadFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllSaveFile;
        private System.Windows.Forms.ToolStripMenuItem menuitemAllRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuitemFuncTest;
        private System.Windows.Forms.ToolStripMenuItem menuitemMultiMotionTest;
        private System.Windows.Forms.ToolStripMenuItem menuItemAutotuning;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPosition;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSpeed;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedTest;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedStatus;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedOperationData;
        private System.Windows.Forms.ToolStrip toolStripPosition;
        private System.Windows.Forms.ToolStrip toolStripSpeed;
        private System.Windows.Forms.ToolStripButton toolButtonPosIOMonitor;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolButtonPosIOSetting;
        private System.Windows.Forms.ToolStripButton toolButtonPosMotionTest;
        private System.Windows.Forms.ToolStripButton toolButtonPosRepeatTest;
        private System.Windows.Forms.ToolStripButton toolButtonPosPositionTable;
        private System.Windows.Forms.ToolStripButton toolButtonScript;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutotuning;
        private System.Windows.Forms.ToolStripButton toolButtonSpdMotionTest;
        private System.Windows.Forms.ToolStripButton toolButtonSpdStatus;
        private System.Windows.Forms.ToolStripButton toolButtonSpdOperationData;
        private System.Windows.Forms.ToolStripMenuItem menuitemShowManual;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
    }
}
