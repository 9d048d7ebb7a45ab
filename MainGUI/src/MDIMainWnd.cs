/*
 * Builds the main MDI window of a device-tuning tool. It registers the persisted options and picks
 * the UI culture before the designer code runs. It watches the network manager's device list and
 * hangs handlers on each device's change events, sending those changes on to every open child
 * view. The menu and tool strips are shown or enabled from per-feature device counts built by
 * GetMenuDictionary. Child views are created lazily, registered in m_lstForms and reused until
 * disposed. Connections are written to an option when the window closes, and can be replayed on
 * the next start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using NLog;
using NetworkModule;
using Axis = NetworkModule.Axis;

using DevExpress.XtraSplashScreen;

namespace MainGUI
{
    public partial class MDIMainWnd : Form
    {
        #region Variables

        /// <summary>
        /// One slot per single-instance child view. Each Show*Wnd method fills its slot on first
        /// use, then reuses it. When the form has been disposed, the method drops it from
        /// m_lstForms and sets the slot back to null, so a fresh form is built.
        /// </summary>
        private FormBoardList       m_formBoardList;
        private FormParamList       m_formParamList;
        private FormParamCompare    m_formParamCompare;
        private FormIOMonitor       m_formIOMonitor;
        private FormIOSetting       m_formIOSetting;
        private FormIOGate_Sum      m_formIOGateSummary;
        private FormIOGateMonitor   m_formIOGateMonitor;
        private FormIOGateSetting   m_formIOGateSetting;
        private FormMotion          m_formMotion;
        private FormPosTable        m_formPosTable;
        private FormTeaching        m_formPTTeaching;
        private FormAlarmLog        m_formAlarmLogs;
        private FormMultiMotion     m_formMultiMotionTest;
        private FormFuncTest        m_formFuncTest;
        private FormAutotuning      m_formAutotuning;
        private FormSpeedMotion     m_formSpeedMotion;
        private FormSpeedStatus     m_formSpeedStatus;
        private Speed.FormOperationData
                                    m_formOperationData;
        private FormOutput          m_formOutput;

        /// <summary>
        /// The script form is never added to m_lstForms, so it gets no cyclic ticks, device-list
        /// updates or data-change fan-out.
        /// </summary>
        private ScriptModule.GUI.FormScript m_formScript;

        /// <summary>
        /// Repeat-test forms, at most one per device TargetID. ShowRepeatTestWnd reorders the list
        /// so the forms just shown sit at the end; index 0 is the one shown least recently.
        /// </summary>
        private List<FormRepeat>    m_formlistRepeat = new List<FormRepeat>();

        /// <summary>
        /// Guards creating, purging and registering child forms in m_lstForms and m_formlistRepeat.
        /// Showing and focusing happen after the lock is released.
        /// </summary>
        private object              formlistlock = new object();

        /// <summary>
        /// The constructor argument kept as-is. It selects which connect dialog ShowConnectWnd
        /// opens (0 to 3; any other value opens none) and which manual folder menuitemShowManual
        /// uses (1 or 3 against the rest).
        /// </summary>
        private int                 m_MainNetwork;

        /// <summary>
        /// Shared singletons. The window subscribes to m_Network's DeviceListUpdated in the
        /// constructor and unsubscribes in MDIMainWnd_FormClosed.
        /// </summary>
        NetworkManager  m_Network = NetworkManager.Instance;
        Assistance      m_Assistance = Assistance.Instance;

        /// <summary>
        /// Persisted settings, keyed by the string names registered in the constructor; every
        /// option read in this class uses one of those names.
        /// </summary>
        AppOptions      m_option = AppOptions.Instance;
        
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #endregion

        #region Construction
        /// <summary>
        /// Registration, loading and the culture choice must all come before InitializeComponent.
        /// The designer code calls resources.ApplyResources, which reads strings for the current UI
        /// culture, so a later culture change would not relabel the controls.
        /// </summary>
        public MDIMainWnd(int network = 0)
        {
            AppOptions.CompanyName = "PELRELIX";
            AppOptions.AppName = "EziMOTION";

            // Each option is declared with its default value and type before m_option.Load().
            // GetOption calls elsewhere rely on these names, so a name used in a getter but
            // missing here has no registered entry.
            m_option.AddOption("LogLevel", new Option_Key(LogLevel.Debug, typeof(LogLevel), false));
            m_option.AddOption("Remove Disconnected Device", new Option_Key(true, typeof(bool)));
            m_option.AddOption("Ezi-IO Summary Sorting", new Option_Key(true, typeof(bool)));
            m_option.AddOption("OutputDocking", new Option_Key(true, typeof(bool), false));
            m_option.AddOption("OutputLogCount", new Option_Key(1000, typeof(int)));
            m_option.AddOption("Localization", new Option_Key("", typeof(string)));
            m_option.AddOption("RecoverLastSession", new Option_Key(false, typeof(bool)));
            m_option.AddOption("ConnectionHistory", new Option_Key("", typeof(string), false));
            m_option.AddOption("LatestSerialPort", new Option_Key("", typeof(string), false));
            m_option.AddOption("LatestSerialBaudrate", new Option_Key(115200, typeof(int), false));
            m_option.AddOption("LatestEthernetIPAddress", new Option_Key("192.168.0.100", typeof(string), false));
            m_option.AddOption("EthernetTCPConnection", new Option_Key(false, typeof(bool)));
            m_option.AddOption("HighlightDefaultValue", new Option_Key(true, typeof(bool)));
            m_option.AddOption("HighlightChangedValue", new Option_Key(true, typeof(bool)));
            m_option.AddOption("ShowVoltageCalibFunc", new Option_Key(false, typeof(bool)));

            // Fills the registered options from the stored settings. Everything below, including
            // the language choice, sees the loaded values.
            m_option.Load();

            // "Korean" and "English" force a UI culture. Any other stored value, including the
            // "System Default" written by menuitemSystemDefault_Click and the empty default, falls
            // to the last branch and leaves the thread culture untouched.
            if (m_option.GetOption("Localization").String.Equals("Korean"))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");
                m_UILanguage = "ko-KR";
            }
            else if (m_option.GetOption("Localization").String.Equals("English"))
            {
                // The invariant culture makes the resource manager use the neutral resources.
                // m_UILanguage still records "en-US" for choosing the manual.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
                m_UILanguage = "en-US";
            }
            else
            {
                // This branch tests CurrentCulture, not CurrentUICulture. It only decides which
                // manual language menuitemShowManual opens; the UI culture stays as the system set
                // it.
                if (System.Threading.Thread.CurrentThread.CurrentCulture.Name.Equals("ko-KR"))
                    m_UILanguage = "ko-KR";
                else
                    m_UILanguage = "en-US";
            }

            // Builds every menu item, tool button and strip. From here on the controls exist, so
            // SetTopStrip can only run after this call.
            InitializeComponent();

            m_MainNetwork = network;
            // Device list changes raise this event, possibly from non-UI threads, which is why the
            // handler marshals through Invoke.
            m_Network.DeviceListUpdated += NetworkManager_OnDeviceListUpdated;
            m_Network.ConfigLog(LogLevel.Info);
            m_msgqueue = new CustomMessageQueue(this);

            this.Icon = Properties.Resources.icon_main;

            // Sets visibility and enabling once at startup from the devices already known to the
            // manager, which may be none.
            SetTopStrip();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Keys of the dictionary returned by GetMenuDictionary. SetMenuStripEnable,
        /// SetMenuStripVisible and the tool strip setters index it with these keys, and a key left
        /// out there would throw KeyNotFoundException.
        /// </summary>
        public static readonly string DictDeviceCnt = "DeviceCount";
        public static readonly string DictPosition = "PositionDevice";
        public static readonly string DictSpeed = "SpeedDevice";
        public static readonly string DictInOut = "InOutDevice";
        public static readonly string DictAlarmLog = "AlarmLog";
        public static readonly string DictParameter = "Parameter";
        public static readonly string DictAutotuning = "Autotuning";
        public static readonly string DictPosIOMon = "PosIOMonitor";
        public static readonly string DictPosIOSet = "PosIOSetting";
        public static readonly string DictPosTest = "PosTest";
        public static readonly string DictPosRepeat = "PosRepeat";
        public static readonly string DictPosTable = "PosTable";
        public static readonly string DictSpdTest = "SpdTest";
        public static readonly string DictSpdStatus = "SpdStatus";
        public static readonly string DictSpdOperData = "SpdOperData";
        public static readonly string DictIOSummary = "IOSummary";
        public static readonly string DictIOMonitor = "IOMonitor";
        public static readonly string DictIOSetting = "IOSetting";
        public static readonly string DictDisconnect = "Disconnect";
        public static readonly string DictReconnect = "Reconnect";
        public static readonly string DictRefresh = "Refresh";
        public static readonly string DictConfigIDPE = "ConfigIDPE";
        public static readonly string DictConfigIDPR = "ConfigIDPR";
        public static readonly string DictFWUpdate = "FWUpdate";
        public static readonly string DictNBUpdate = "NBUpdate";
        public static readonly string DictMotorDBDownload = "MotorDBDownload";
        public static readonly string DictMotorDBEdit = "MotorDBEdit";
        public static readonly string DictParamCompare = "ParamCompare";

        #endregion

        #region Functions

        /// <summary>
        /// Makes one pass over deviceList and counts, per feature, how many devices could use it.
        /// It returns a fresh dictionary holding every Dict* key, with 0 for features no device
        /// supports. The same function serves both the visibility pass (all devices) and the
        /// enabling pass (the current selection). Example: a connected motion device that allows
        /// only VIEW_PARAMLIST, plus a disconnected speed device, gives Position 1, Speed 1,
        /// Parameter 2, ParamCompare 2, Disconnect 1, Reconnect 1.
        /// </summary>
        public Dictionary<string, int> GetMenuDictionary(List<IDevice> deviceList)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();

            int num_position    = 0;
            int num_speed       = 0;
            int num_inout       = 0;

            int num_parameter   = 0;
            int num_alarmlog    = 0;
            int num_autotuning  = 0;
            int num_pos_iomon   = 0;
            int num_pos_ioset   = 0;
            int num_pos_test    = 0;
            int num_pos_repeat  = 0;
            int num_pos_table   = 0;
            int num_spd_test    = 0;
            int num_spd_status  = 0;
            int num_spd_operdat = 0;
            int num_io_summary  = 0;
            int num_io_monitor  = 0;
            int num_io_setting  = 0;
            int num_connect     = 0;
            int num_disconnect  = 0;
            int num_refresh     = 0;
            int num_configIDPE  = 0;
            int num_configIDPR  = 0;
            int num_fw_update   = 0;
            int num_nb_update   = 0;
            int num_motordb_dl  = 0;
            int num_motordb_edit = 0;
            int num_pr_compare  = 0;

            foreach (IDevice it in deviceList)
            {
                // Null entries are skipped for every counter, yet DeviceCount below still includes
                // them, because it reads deviceList.Count.
                if (it != null)
                {
                    // Connection state is counted for every device, bootloader devices included.
                    if (it.IsConnected)     num_connect++;
                    else                    num_disconnect++;

                    // A device in bootloader mode adds nothing to the type or view counters. It
                    // can still count toward firmware update and ID configuration below.
                    if (!it.IsBootloader)
                    {
                        if (it.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                        {
                            num_position++;
                            Motion item = (it as Motion);
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_ALARMLOG))             num_alarmlog++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_PARAMLIST))         num_parameter++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_PARAMLIST))         num_pr_compare++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_IOMONITOR))      num_pos_iomon++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_IOSETTING))         num_pos_ioset++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_MOTIONTEST))           num_pos_test++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_REPEATTEST))         num_pos_repeat++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_POSTABLE))          num_pos_table++;
                            // Refresh counts a motion device only once at least one of its data
                            // sets (parameters, I/O map, position table) has been loaded.
                            if (item.ParameterLoaded || item.IOAssignMapLoaded || item.PTItemLoaded)  num_refresh++;

                            // Autotuning is counted per motion device. SetMenuStripEnable later
                            // enables it only when this count is exactly 1.
                            if (item.MotorDbIsAutotuningAvailable) num_autotuning++;

                            // Motor database download needs a motor. Editing is counted only for
                            // motion devices with a motor that are not POS drives.
                            if (item.HasMotor)
                            {
                                num_motordb_dl++;
                                if(!item.IsPOSDrive) num_motordb_edit++;
                            }
                        }
                        else if (it.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                        {
                            num_speed++;
                            Axis.Speed.DeviceSPD item = (it as Axis.Speed.DeviceSPD);
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_ALARMLOG))             num_alarmlog++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_PARAMLIST))         num_parameter++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_PARAMLIST))         num_pr_compare++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_SPEEDTEST))           num_spd_test++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_SPEEDSTATUS))         num_spd_status++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_SPEEDOPERDATA))       num_spd_operdat++;
                            if (item.ParameterLoaded || item.IOAssignMapLoaded) num_refresh++;
                            if (item.HasMotor) num_motordb_dl++;
                        }
                        else if (it.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                        {
                            num_inout++;
                            IOGate item = (it as IOGate);
                            if ((it as IOGate).IsViewAllowed(VIEWTYPE.VIEW_IOGATE))   num_io_summary++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_IOGATE))             num_io_monitor++;
                            if (item.IsViewAllowed(VIEWTYPE.VIEW_IOGATESETTING))         num_io_setting++;

                            // I/O gate devices always count toward Refresh, whatever has been
                            // loaded.
                            num_refresh++;
                        }
                    }

                    // Firmware/Netbios Update
                    if (!it.IsVirtual)
                    {
                        // Only real, non-virtual devices count toward firmware update and the
                        // NetBase update check below.
                        num_fw_update++;
                        if (it.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                        {
                            if ((it as Motion).IsNetBaseDrive)         num_nb_update++;
                        }
                        else if (it.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                        {
                            if ((it as Axis.Speed.DeviceSPD).IsNetBaseDrive) num_nb_update++;
                        }

                        // Network type 2 always counts toward the PE ID configuration. Types 1 and
                        // 3 count toward the PR configuration only when the device supports
                        // setting its ID value.
                        if (it.NetworkType == 1)
                        {
                            if (it.IsSupport_SetIDValue)     num_configIDPR++;
                        }
                        else if (it.NetworkType == 2)
                        {
                            num_configIDPE++;
                        }
                        else if (it.NetworkType == 3)
                        {
                            if (it.IsSupport_SetIDValue)      num_configIDPR++;
                        }
                    }
                    else // Virtual
                    {
                        // Virtual devices have no live network type, so the same split is made
                        // from the description's network string instead.
                        if (it.DeviceDesc.Network.Equals("RS485"))
                        {
                            if (it.IsSupport_SetIDValue)     num_configIDPR++;
                        }
                        else if (it.DeviceDesc.Network.Equals("ETHERNET"))
                        {
                            num_configIDPE++;
                        }
                    }
                }
            }

            dict.Add(DictPosition, num_position);
            dict.Add(DictSpeed, num_speed);
            dict.Add(DictInOut, num_inout);
            // Counts every list entry, null or not. The autotuning rule uses it to require a
            // single-device list.
            dict.Add(DictDeviceCnt, deviceList.Count);

            dict.Add(DictParameter, num_parameter);
            dict.Add(DictAlarmLog, num_alarmlog);
            dict.Add(DictAutotuning, num_autotuning);
            dict.Add(DictPosIOMon, num_pos_iomon);
            dict.Add(DictPosIOSet, num_pos_ioset);
            dict.Add(DictPosTest, num_pos_test);
            dict.Add(DictPosRepeat, num_pos_repeat);
            dict.Add(DictPosTable, num_pos_table);
            dict.Add(DictSpdTest, num_spd_test);
            dict.Add(DictSpdStatus, num_spd_status);
            dict.Add(DictSpdOperData, num_spd_operdat);
            dict.Add(DictIOSummary, num_io_summary);
            dict.Add(DictIOMonitor, num_io_monitor);
            dict.Add(DictIOSetting, num_io_setting);
            // The names are crossed: connected devices are the ones that can be disconnected, and
            // disconnected ones the ones that can be reconnected.
            dict.Add(DictDisconnect, num_connect);
            dict.Add(DictReconnect, num_disconnect);
            dict.Add(DictRefresh, num_refresh);
            dict.Add(DictConfigIDPE, num_configIDPE);
            dict.Add(DictConfigIDPR, num_configIDPR);
            dict.Add(DictFWUpdate, num_fw_update);
            dict.Add(DictNBUpdate, num_nb_update);
            dict.Add(DictMotorDBDownload, num_motordb_dl);
            dict.Add(DictMotorDBEdit, num_motordb_edit);
            dict.Add(DictParamCompare, num_pr_compare);

            return dict;
        }

        public void OnBoardListSelectedIndexChanged()
        {
            SetTopStripEnable();
        }
        public void SetTopStrip()
        {
            SetTopStripVisible();
            SetTopStripEnable();
        }
        /// <summary>
        /// Enabling follows the board list selection when the list is open and something is
        /// selected. Otherwise it falls back to every device the manager holds, so an empty
        /// selection enables as if all devices were chosen.
        /// </summary>
        public void SetTopStripEnable()
        {
            List<IDevice> selectedList = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                selectedList = m_formBoardList.GetSelectedBoards();

            // A fresh copy of m_Network.Devices is taken, so the counting pass iterates a private
            // list.
            if (selectedList == null || selectedList.Count <= 0)
                selectedList = new List<IDevice>(m_Network.Devices);
            SetTopStripEnable(selectedList);
        }
        public void SetTopStripEnable(List<IDevice> deviceList)
        {
            Dictionary<string, int> dict = GetMenuDictionary(deviceList);

            SetMenuStripEnable(dict);
            SetToolStripEnable(dict);
        }
        /// <summary>
        /// Visibility always reflects the whole network, never the selection. A feature's items
        /// appear once any device of its type is present; enabling then narrows them per selection.
        /// </summary>
        public void SetTopStripVisible()
        {
            List<IDevice> deviceList = new List<IDevice>(m_Network.Devices);
            SetMenuStripVisible(deviceList);
            SetToolStripVisible(deviceList);
        }

        #region MenuStrip
        public void SetMenuStrip()
        {
        }
        /// <summary>
        /// Sets only Enabled. It must receive a dictionary holding every Dict* key, which
        /// GetMenuDictionary guarantees.
        /// </summary>
        public void SetMenuStripEnable(Dictionary<string, int> menuDict)
        {
            // Bulk parameter operations need at least one motion or speed device; Refresh below
            // also accepts I/O gates.
            menuitemAllSetToDefault.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAllLoadROM.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAllSaveROM.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAllLoadFile.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAllSaveFile.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAllRefresh.Enabled = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0) || (menuDict[DictInOut] > 0);

            // Board list and output window are always available, whatever the device counts.
            menuitemBoardList.Enabled = true;
            menuitemParameterList.Enabled = menuDict[DictParameter] > 0;
            menuitemAlarmLogs.Enabled = menuDict[DictAlarmLog] > 0;
            menuitemOutput.Enabled = true;

            menuitemIOMonitor.Enabled = menuDict[DictPosIOMon] > 0;
            menuitemIOSetting.Enabled = menuDict[DictPosIOSet] > 0;
            
            menuitemMotionTest.Enabled = menuDict[DictPosTest] > 0;
            menuitemRepeatTest.Enabled = menuDict[DictPosRepeat] > 0;
            // Multi-motion test is enabled by the same motion-test count as the single test.
            // Function test needs any motion device.
            menuitemMultiMotionTest.Enabled = menuDict[DictPosTest] > 0;
            menuitemPositionTable.Enabled = menuDict[DictPosTable] > 0;
            menuitemFuncTest.Enabled = menuDict[DictPosition] > 0;
            menuitemScriptTest.Enabled = false;

            // Needs exactly one autotuning-capable device in a list of exactly one entry. Example:
            // selecting two motion devices, one of them autotuning-capable, gives 1 and 2, so the
            // item is disabled. With nothing selected and a single autotuning device on the
            // network, it is enabled.
            menuItemAutotuning.Enabled = (menuDict[DictAutotuning] == 1) && (menuDict[DictDeviceCnt] == 1);

            menuItemSpeedTest.Enabled = menuDict[DictSpdTest] > 0;
            menuItemSpeedStatus.Enabled = menuDict[DictSpdStatus] > 0;
            menuItemSpeedOperationData.Enabled = menuDict[DictSpdOperData] > 0;

            menuitemIOGateSummary.Enabled = menuDict[DictIOSummary] > 0;
            menuitemIOGateMonitor.Enabled = menuDict[DictIOMonitor] > 0;
            menuitemIOGateSetting.Enabled = menuDict[DictIOSetting] > 0;
        }
        public void SetMenuStripVisible(List<IDevice> deviceList)
        {
            Dictionary<string, int> dict = GetMenuDictionary(deviceList);
            SetMenuStripVisible(dict);
        }
        /// <summary>
        /// Separators are hidden together with their groups, so an empty section leaves no stray
        /// divider in the View menu.
        /// </summary>
        public void SetMenuStripVisible(Dictionary<string, int> menuDict)
        {
            toolStripSeparatorCommon.Visible = true;
            menuitemBoardList.Visible = true;
            menuitemParameterList.Visible = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemAlarmLogs.Visible = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
            menuitemOutput.Visible = true;

            toolStripSeparatorPosition.Visible = menuDict[DictPosition] > 0;

            menuitemIOMonitor.Visible = menuDict[DictPosition] > 0;
            menuitemIOSetting.Visible = menuDict[DictPosition] > 0;

            menuitemMotionTest.Visible = menuDict[DictPosition] > 0;
            menuitemRepeatTest.Visible = menuDict[DictPosition] > 0;
            menuitemMultiMotionTest.Visible = menuDict[DictPosition] > 0;
            menuitemPositionTable.Visible = menuDict[DictPosition] > 0;
            menuitemFuncTest.Visible = menuDict[DictPosition] > 0;

            menuitemScriptTest.Visible = false;
            // Autotuning appears when any device supports it, even when several do; enabling stays
            // stricter.
            menuItemAutotuning.Visible = menuDict[DictAutotuning] > 0;

            toolStripSeparatorSpeed.Visible = menuDict[DictSpeed] > 0;
            menuItemSpeedTest.Visible = menuDict[DictSpeed] > 0;
            menuItemSpeedStatus.Visible = menuDict[DictSpeed] > 0;
            menuItemSpeedOperationData.Visible = menuDict[DictSpeed] > 0;

            toolStripSeparatorInOut.Visible = menuDict[DictInOut] > 0;
            menuitemIOGateSummary.Visible = menuDict[DictInOut] > 0;
            menuitemIOGateMonitor.Visible = menuDict[DictInOut] > 0;
            menuitemIOGateSetting.Visible = menuDict[DictInOut] > 0;
        }
        #endregion

        #region ToolStrip
        /// <summary>
        /// Does nothing while the toolbar menu item is unchecked. Buttons keep their last enabled
        /// state until the toolbar is turned back on, at which point SetTopStrip recomputes it.
        /// </summary>
        public void SetToolStripEnable(Dictionary<string, int> menuDict)
        {
            if (toolBarToolStripMenuItem.Checked == true)
            {
                toolStripCommon.Enabled = true;
                toolButtonConnect.Enabled = true;
                toolButtonBoardList.Enabled = true;
                toolButtonParameterList.Enabled = menuDict[DictParameter] > 0;
                toolButtonAlarmLogs.Enabled = menuDict[DictAlarmLog] > 0;
                toolButtonOutput.Enabled = true;

                toolButtonPosIOMonitor.Enabled = menuDict[DictPosIOMon] > 0;
                toolButtonPosIOSetting.Enabled = menuDict[DictPosIOSet] > 0;
                toolButtonPosMotionTest.Enabled = menuDict[DictPosTest] > 0;
                toolButtonPosRepeatTest.Enabled = menuDict[DictPosRepeat] > 0;
                toolButtonPosPositionTable.Enabled = menuDict[DictPosTable] > 0;
                toolButtonScript.Enabled = false;
                toolStripButtonAutotuning.Enabled = (menuDict[DictAutotuning] == 1) && (menuDict[DictDeviceCnt] == 1);

                toolButtonSpdMotionTest.Enabled = menuDict[DictSpdTest] > 0;
                toolButtonSpdStatus.Enabled = menuDict[DictSpdStatus] > 0;
                toolButtonSpdOperationData.Enabled = menuDict[DictSpdOperData] > 0;

                toolButtonInOutSummary.Enabled = menuDict[DictIOSummary] > 0;
                toolButtonInOutMonitor.Enabled = menuDict[DictIOMonitor] > 0;
                toolButtonInOutSetting.Enabled = menuDict[DictIOSetting] > 0;
            }
        }
        public void SetToolStripVisible(List<IDevice> deviceList)
        {
            Dictionary<string, int> dict = GetMenuDictionary(deviceList);
            SetToolStripVisible(dict);
        }
        /// <summary>
        /// With the toolbar on, the Position, Speed and InOut strips show only when a device of
        /// their type exists, and the common strip always shows. With it off, all four strips are
        /// hidden.
        /// </summary>
        public void SetToolStripVisible(Dictionary<string, int> menuDict)
        {
            if (toolBarToolStripMenuItem.Checked == true)
            {
                toolStripCommon.Visible = true;
                toolButtonParameterList.Visible = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);
                toolButtonAlarmLogs.Visible = (menuDict[DictPosition] > 0) || (menuDict[DictSpeed] > 0);

                toolStripPosition.Visible = menuDict[DictPosition] > 0;
                toolButtonScript.Visible = false;
                toolStripButtonAutotuning.Visible = menuDict[DictAutotuning] > 0;

                toolStripSpeed.Visible = menuDict[DictSpeed] > 0;

                toolStripInOut.Visible = menuDict[DictInOut] > 0;
            }
            else
            {
                // Only the strips are hidden here; their buttons keep their own Visible values for
                // when the toolbar is shown again.
                toolStripCommon.Visible = false;
                toolStripPosition.Visible = false;
                toolStripSpeed.Visible = false;
                toolStripInOut.Visible = false;
            }
        }
        #endregion

        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs after the constructor has picked the culture. It sets the titles from the product
        /// name and ticks the language item matching the stored option, with the same three-way
        /// split the constructor used.
        /// </summary>
        private void MDIMainWnd_Load(object sender, EventArgs e)
        {
            this.Text = Application.ProductName;
            this.menuitemAbout.Text = string.Format(Properties.Resources.StringMenu_About, Application.ProductName);

            logger.Trace("Application loaded.");
            if (m_option.GetOption("Localization").String.Equals("Korean"))
            {
                menuitemSystemDefault.Checked = false;
                menuitemEnglish.Checked = false;
                menuitemKorean.Checked = true;
            }
            else if (m_option.GetOption("Localization").String.Equals("English"))
            {
                menuitemSystemDefault.Checked = false;
                menuitemEnglish.Checked = true;
                menuitemKorean.Checked = false;
            }
            else
            {
                menuitemSystemDefault.Checked = true;
                menuitemEnglish.Checked = false;
                menuitemKorean.Checked = false;
            }
        }
        /// <summary>
        /// Runs once the window is first displayed. The board list opens visible and the output
        /// window is created hidden, so their check marks and VisibleChanged hooks exist before any
        /// session replay adds devices.
        /// </summary>
        private void MDIMainWnd_Shown(object sender, EventArgs e)
        {
            ShowBoardListWnd(true);
            ShowOutputWnd(false);
            RecoverLastSession();

            // ShowConnectWnd is modal, so when there are no devices the timer only starts after
            // the connect dialog closes.
            if(m_Network.Devices.Count <= 0) ShowConnectWnd();
            // No Interval is set in the designer code, so the Windows Forms default applies. Each
            // tick drives timerCyclicUpdate_Tick.
            timerCyclicUpdate.Start();
        }

        /// <summary>
        /// Re-docks the output window on every layout pass of the main window, for example on
        /// resize or when a strip is shown or hidden.
        /// </summary>
        private void MDIMainWnd_Layout(object sender, LayoutEventArgs e)
        {
            if(m_formOutput != null && !m_formOutput.IsDisposed)
                ((FormOutput)m_formOutput).Docking(this);
        }
        
        private void MDIMainWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs while the manager still lists its devices; once NetworkManager.Close has run,
            // there would be nothing left to record.
            WriteConnectionHistory();
            // The manager outlives this window: a closed window no longer follows its list.
            m_Network.DeviceListUpdated -= NetworkManager_OnDeviceListUpdated;
            NetworkManager.Close();
        }

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {

        }

        /// <summary>
        /// CheckOnClick has already flipped the item. SetTopStrip then re-reads Checked to show or
        /// hide the strips and refresh the button states.
        /// </summary>
        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTopStrip();
        }
        /// <summary>
        /// CheckOnClick has already toggled the item, so the status strip simply follows its new
        /// Checked value.
        /// </summary>
        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusStrip.Visible = statusBarToolStripMenuItem.Checked;
        }
        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }
        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }
        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
        /// <summary>
        /// Closes every MDI child, the board list and output windows included; their slots then
        /// hold disposed forms that the Show*Wnd methods will replace.
        /// </summary>
        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        private void menuitemConnect_Click(object sender, EventArgs e)
        {
            ShowConnectWnd();
        }
        /// <summary>
        /// The stored option decides whether the devices are also removed from the manager's list
        /// rather than kept as disconnected entries.
        /// </summary>
        private void menuitemDisconnect_Click(object sender, EventArgs e)
        {
            m_Network.DisconnectAll(m_option.GetOption("Remove Disconnected Device").Boolean);
        }

        private void menuitemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuitemAllSetToDefault_Click(object sender, EventArgs e)
        {
            m_Assistance.OnAllDataSetDefault();
        }
        private void menuitemAllLoadROM_Click(object sender, EventArgs e)
        {
            m_Assistance.OnAllDataLoadRom();
        }
        private void menuitemAllSaveROM_Click(object sender, EventArgs e)
        {
            m_Assistance.OnAllDataSaveRom();
        }
        /// <summary>
        /// Modal dialog owned by this window, disposed as soon as it closes.
        /// </summary>
        private void menuitemAllLoadFile_Click(object sender, EventArgs e)
        {
            FormAllDataLoading allDataFileOpen = new FormAllDataLoading();
            allDataFileOpen.ShowDialog(this);
            allDataFileOpen.Dispose();
        }
        /// <summary>
        /// Collects the manager's non-null devices into a list and hands it to the assistance
        /// helper to write out.
        /// </summary>
        private void menuitemAllSaveFile_Click(object sender, EventArgs e)
        {
            List<Motion> MotionList = new List<Motion>();
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    Motion motion = m_Network.Devices[i] as Motion;
                    MotionList.Add(motion);
                }
            }
            m_Assistance.OnAllDataSaveFile(MotionList);
        }
        /// <summary>
        /// After the data refresh, every registered view is re-initialised so it redraws from the
        /// freshly read data.
        /// </summary>
        private void menuitemAllRefresh_Click(object sender, EventArgs e)
        {
            m_Assistance.OnAllDataRefresh(m_Network.Devices);
            UpdateAllWnd();
        }

        /// <summary>
        /// Works as a toggle: it shows the list when it is missing, disposed or hidden, and hides
        /// it otherwise. ShowBoardListWnd then overwrites the Checked value that CheckOnClick
        /// already flipped.
        /// </summary>
        private void menuitemBoardList_Click(object sender, EventArgs e)
        {
            ShowBoardListWnd(m_formBoardList == null || m_formBoardList.IsDisposed || !m_formBoardList.Visible);
        }
        /// <summary>
        /// Takes the first selected board of any type; the device is null when nothing is selected
        /// or the list is closed, and the view gets that null.
        /// </summary>
        private void menuitemParameterList_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard();
            ShowParameterListWnd(device);
        }

        /// <summary>
        /// The type filter makes the first selected motion device the target, skipping selected
        /// speed or I/O gate boards.
        /// </summary>
        private void menuitemPosMotionTest_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            ShowMotionTestWnd(device);
        }
        /// <summary>
        /// Starts from an empty list when the board list is closed, which sends ShowRepeatTestWnd
        /// down its fallback path.
        /// </summary>
        private void menuitemPosRepeatTest_Click(object sender, EventArgs e)
        {
            List<IDevice> deviceList = new List<IDevice>();

            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                deviceList = m_formBoardList.GetSelectedBoards(DEVICETYPE.DEVTYPE_MOTION);

            ShowRepeatTestWnd(deviceList);
        }
        private void menuitemPosIOMonitor_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            ShowIOMonitorWnd(device);
        }
        private void menuitemPosIOSetting_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            ShowIOSettingWnd(device);
        }
        private void menuitemPosPositionTable_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            ShowPositionTableWnd(device);
        }
        private void menuitemMultiMotionTest_Click(object sender, EventArgs e)
        {
            ShowMultiMotionTestWnd();
        }
        private void menuitemFuncTest_Click(object sender, EventArgs e)
        {
            ShowFuncTestWnd();
        }

        private void menuitemAlarmLogs_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard();
            ShowAlarmLogsWnd(device);
        }

        /// <summary>
        /// Same toggle rule as the board list, applied to the output window.
        /// </summary>
        private void menuitemOutput_Click(object sender, EventArgs e)
        {
            ShowOutputWnd(m_formOutput == null || m_formOutput.IsDisposed || !m_formOutput.Visible);
        }

        private void menuitemIOGateSummary_Click(object sender, EventArgs e)
        {
            ShowIOGateSummaryWnd();
        }
        private void menuitemIOGateMonitor_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_IOGATE);
            ShowIOGateMonitorWnd(device);
        }
        /// <summary>
        /// The option decides between a separate modal window and an MDI child. In separate mode
        /// every MDI child is closed first. In child mode only output windows are closed, after the
        /// script form has been shown.
        /// </summary>
        private void menuitemScriptTest_Click(object sender, EventArgs e)
        {
            bool isSeparated = (bool)(ScriptModule.ScriptOptions.getInstance().GetOption(ScriptModule.ScriptOptions.Option.SHOW_SCRIPTFORM_AS_SEPARATED));
            if (isSeparated)
            {
                // Runs before the modal ShowDialog, which blocks until the script window closes.
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }
            }

            ShowScriptTestWnd(isSeparated);

            // Looks up FormOutput by exact type among the MDI children after the script form has
            // become one of them.
            if (!isSeparated)
            {
                foreach (Form childForm in MdiChildren)
                {
                    if (childForm.GetType() == typeof(FormOutput)) childForm.Close();
                }
            }
        }
           
        private void menuitemIOGateSetting_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_IOGATE);
            ShowIOGateSettingWnd(device);
        }
        
        /// <summary>
        /// The options dialog is modal and parentless. After it closes, every view is
        /// re-initialised, so option changes such as the highlighting flags reach the open views.
        /// </summary>
        private void menuitemOption_Click(object sender, EventArgs e)
        {
            FormOptions optionDialog = new FormOptions();
            optionDialog.ShowDialog();
            optionDialog.Dispose();
            UpdateAllWnd();
            // The dialog also sets the language, so the language menu's marks follow it.
            string language = m_option.GetOption("Localization").String;
            menuitemEnglish.Checked = language.Equals("English");
            menuitemKorean.Checked = language.Equals("Korean");
            menuitemSystemDefault.Checked = !menuitemEnglish.Checked && !menuitemKorean.Checked;
        }

        /// <summary>
        /// Only the stored option and the check marks change. The culture is applied in the
        /// constructor, so the new language shows on the next start.
        /// </summary>
        private void menuitemSystemDefault_Click(object sender, EventArgs e)
        {
            m_option.GetOption("Localization").String = "System Default";
            m_option.Save();
            menuitemSystemDefault.Checked = true;
            menuitemEnglish.Checked = false;
            menuitemKorean.Checked = false;
        }
        private void menuitemEnglish_Click(object sender, EventArgs e)
        {
            m_option.GetOption("Localization").String = "English";
            m_option.Save();
            menuitemSystemDefault.Checked = false;
            menuitemEnglish.Checked = true;
            menuitemKorean.Checked = false;
        }
        private void menuitemKorean_Click(object sender, EventArgs e)
        {
            m_option.GetOption("Localization").String = "Korean";
            m_option.Save();
            menuitemSystemDefault.Checked = false;
            menuitemEnglish.Checked = false;
            menuitemKorean.Checked = true;
        }
        
        /// <summary>
        /// Creates a device from a file chosen by the user and opens each editor the device allows:
        /// parameters, I/O settings, position table.
        /// </summary>
        private void menuitemImportFile_Click(object sender, EventArgs e)
        {
            String fileName = m_Assistance.ShowOpenAnyFileDialog();
            // An empty file name is taken as a cancelled dialog, and nothing is created.
            if (fileName.Length > 0)
            {
                IDevice device = m_Network.CreateDeviceFromFile(fileName);
                if (device != null)
                {
                    // A device that allows several views opens all of them, one call after
                    // another, each one taking focus in turn.
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_PARAMLIST)) ShowParameterListWnd(device);
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_IOSETTING)) ShowIOSettingWnd(device);
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_POSTABLE)) ShowPositionTableWnd(device);
                }
            }
        }

        /// <summary>
        /// Picks one of four relative paths from m_MainNetwork and m_UILanguage: the PR folder for
        /// network 1 or 3 and PE otherwise, the korean subfolder for ko-KR and english otherwise.
        /// File.Exists and the viewer both resolve the path against the current working directory.
        /// </summary>
        private void menuitemShowManual_Click(object sender, EventArgs e)
        {
            string url = "";
            if (m_MainNetwork == 1 || m_MainNetwork == 3)
            {
                if (m_UILanguage.Equals("ko-KR"))
                    url = "Manual_PR/korean/index.html";
                else
                    url = "Manual_PR/english/index.html";
            }
            else
            {
                if (m_UILanguage.Equals("ko-KR"))
                    url = "Manual_PE/korean/index.html";
                else
                    url = "Manual_PE/english/index.html";
            }
            // When the file is missing, an error box is shown and no process is started.
            if (System.IO.File.Exists(url))
            {
                System.Diagnostics.Process.Start("Html_Viewer.exe", url);
            }
            else
            {
                MessageBox.Show(Properties.Resources.StringMessage_Manual_FileMissing, Properties.Resources.StringMessageTitle_Manual, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void menuitemAbout_Click(object sender, EventArgs e)
        {
            FormAbout frmAbout = new FormAbout();
            frmAbout.ShowDialog();
            frmAbout.Dispose();
        }

        /// <summary>
        /// Only views that are alive and visible get the periodic update; hidden or closed
        /// registered forms are skipped without being removed.
        /// </summary>
        private void timerCyclicUpdate_Tick(object sender, EventArgs e)
        {
            foreach (var form in m_lstForms)
            {
                if (form != null && form.IsAlive && form.IsVisible)
                {
                    form.CyclicUpdate_OnUpdateViewData(sender, e);
                }
            }
        }

        /// <summary>
        /// Keeps the menu item and tool button check marks in step when the board list is hidden or
        /// shown by any means other than the toggle.
        /// </summary>
        private void FormBoardList_VisibleChanged(object sender, EventArgs e)
        {
            menuitemBoardList.Checked = (m_formBoardList != null) ? m_formBoardList.Visible : false;
            toolButtonBoardList.Checked = (m_formBoardList != null) ? m_formBoardList.Visible : false;
        }
        private void FormOutput_VisibleChanged(object sender, EventArgs e)
        {
            menuitemOutput.Checked = (m_formOutput != null) ? m_formOutput.Visible : false;
            toolButtonOutput.Checked = (m_formOutput != null) ? m_formOutput.Visible : false;
        }

        /// <summary>
        /// Runs on every device-list change. On the UI thread it re-attaches per-device handlers to
        /// all current devices, recomputes the strips and tells each live view to reload its device
        /// list.
        /// </summary>
        private void NetworkManager_OnDeviceListUpdated(object sender, EventArgs e)
        {
            // Invoke re-enters this same method on the UI thread and blocks the raising thread
            // until that call completes.
            if (this.InvokeRequired)
            {
                CallbackOnDeviceListUpdated function = NetworkManager_OnDeviceListUpdated;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (IDevice it in this.m_Network.Devices)
                {
                    // The remove-then-add pair keeps exactly one subscription per device, even
                    // though this handler runs on every list change; removing a handler that was
                    // never attached does nothing.
                    it.DeviceDisconnected -= NetworkDevice_OnDeviceDisconnected;
                    it.DeviceDisconnected += NetworkDevice_OnDeviceDisconnected;
                    if (it.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                    {
                        (it as Motion).ParameterChanged -= NetworkDevice_OnParameterUpdated;
                        (it as Motion).ParameterChanged += NetworkDevice_OnParameterUpdated;
                        (it as Motion).IOAssignChanged -= NetworkDevice_OnIOAssignUpdated;
                        (it as Motion).IOAssignChanged += NetworkDevice_OnIOAssignUpdated;
                        (it as Motion).PTItemChanged -= NetworkDevice_OnPTItemUpdated;
                        (it as Motion).PTItemChanged += NetworkDevice_OnPTItemUpdated;
                    }
                    else if(it.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                    {
                        (it as IOGate).IOSettingsChanged -= NetworkDevice_OnIOSettingUpdated;
                        (it as IOGate).IOSettingsChanged += NetworkDevice_OnIOSettingUpdated;
                    }
                    else if (it.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                    {
                        (it as Axis.Speed.DeviceSPD).ParameterChanged -= NetworkDevice_OnParameterUpdated;
                        (it as Axis.Speed.DeviceSPD).ParameterChanged += NetworkDevice_OnParameterUpdated;
                        (it as Axis.Speed.DeviceSPD).IOAssignChanged -= NetworkDevice_OnIOAssignUpdated;
                        (it as Axis.Speed.DeviceSPD).IOAssignChanged += NetworkDevice_OnIOAssignUpdated;
                        (it as Axis.Speed.DeviceSPD).ODItemChanged -= SpeedDevice_ODItemChanged;
                        (it as Axis.Speed.DeviceSPD).ODItemChanged += SpeedDevice_ODItemChanged;
                    }
                }

                // Visibility and enabling are both recomputed, since device types and counts may
                // have changed.
                this.SetTopStrip();
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDeviceList();
                }
            }
        }
        /// <summary>
        /// Reacts to a device's disconnect event. The device is disconnected in the manager
        /// (removed or not, per the option) and a warning is queued through m_msgqueue.
        /// </summary>
        private void NetworkDevice_OnDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnDeviceDisconnected function = NetworkDevice_OnDeviceDisconnected;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                IDevice device = e.Device as IDevice;
                // The check is repeated on the UI thread, so a device that reports itself
                // connected again by then is left alone.
                if (device != null && !device.IsConnected)
                {
                    // The remove-on-disconnect option is applied here too, so the device list may
                    // shrink, which then raises DeviceListUpdated.
                    m_Network.Disconnect(device.TargetID, (bool)m_option.GetOption("Remove Disconnected Device").Boolean);

                    string strFormat = string.Format(Properties.Resources.StringMessage_Disconnected, device.TargetIDString, device.ProductName);
                    m_msgqueue.ShowMessageBox(strFormat, SystemIcons.Warning, 10000);
                }
            }
        }

        /// <summary>
        /// Forwards parameter changes to every live registered view; each view's UpdateDataofDevice
        /// decides whether the change concerns it. The I/O map, position table, I/O setting and
        /// operation-data handlers below follow the same pattern.
        /// </summary>
        private void NetworkDevice_OnParameterUpdated(object sender, ParameterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnParameterUpdated function = NetworkDevice_OnParameterUpdated;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDataofDevice(e);
                }
            }
        }
        private void NetworkDevice_OnIOAssignUpdated(object sender, IOAssignMapEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnIOAssignUpdated function = NetworkDevice_OnIOAssignUpdated;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDataofDevice(e);
                }
            }
        }
        private void NetworkDevice_OnPTItemUpdated(object sender, PTItemEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnPTItemUpdated function = NetworkDevice_OnPTItemUpdated;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDataofDevice(e);
                }
            }
        }
        private void NetworkDevice_OnIOSettingUpdated(object sender, IOGatePinEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnIOSettingUpdated function = NetworkDevice_OnIOSettingUpdated;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDataofDevice(e);
                }
            }
        }

        /// <summary>
        /// Each dialog is modal, owned by this window and disposed by using. A network value
        /// outside 0 to 3 matches no case and shows nothing.
        /// </summary>
        public void ShowConnectWnd()
        {
            switch(m_MainNetwork)
            {
                case 0: using (var dlg = new FormConnectAll { ShowInTaskbar = false }) dlg.ShowDialog(this);      break;
                case 1: using (var dlg = new FormConnectPR { ShowInTaskbar = false }) dlg.ShowDialog(this);       break;
                case 2: using (var dlg = new FormConnectPE { ShowInTaskbar = false }) dlg.ShowDialog(this);       break;
                case 3: using (var dlg = new FormConnectModbus { ShowInTaskbar = false }) dlg.ShowDialog(this);   break;

            }
        }
        /// <summary>
        /// The check marks are set first from bShow, so they are already correct when the
        /// VisibleChanged hook fires during Show or Hide.
        /// </summary>
        public void ShowBoardListWnd(bool bShow)
        {
            toolButtonBoardList.Checked = bShow;
            menuitemBoardList.Checked = bShow;

            if (bShow)
            {
                lock (formlistlock)
                {
                    // A user-closed board list is disposed; it is unregistered and forgotten so a
                    // new one can be built below.
                    if (m_formBoardList != null && m_formBoardList.IsDisposed)
                    {
                        m_lstForms.Remove(m_formBoardList);
                        m_formBoardList = null;
                    }
                    if (m_formBoardList == null)
                    {
                        m_formBoardList = new FormBoardList();
                        m_formBoardList.MdiParent = this;
                        m_formBoardList.VisibleChanged += new EventHandler(FormBoardList_VisibleChanged);
                        m_lstForms.Add(m_formBoardList);
                    }
                }
                // Show and Focus run outside formlistlock; only creation and registration are
                // guarded.
                m_formBoardList.Show();
                m_formBoardList.Focus();
            }
            else
            {
                // Hiding keeps the form alive and registered, and the timer skips it while it is
                // not visible.
                if (m_formBoardList != null) m_formBoardList.Hide();
            }
        }
        /// <summary>
        /// The common Show*Wnd shape: under formlistlock a disposed form is unregistered and
        /// cleared, a missing one is created as an MDI child and added to m_lstForms, then the
        /// device is assigned and the form shown and focused. Calling it again with another device
        /// retargets the same form.
        /// </summary>
        public void ShowParameterListWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formParamList != null && m_formParamList.IsDisposed)
                {
                    m_lstForms.Remove(m_formParamList);
                    m_formParamList = null;
                }
                if (m_formParamList == null)
                {
                    m_formParamList = new FormParamList();
                    m_formParamList.MdiParent = this;
                    m_lstForms.Add(m_formParamList);
                }
            }
            // A null device is passed through unchanged.
            m_formParamList.Device = device;
            m_formParamList.Show();
            m_formParamList.Focus();
        }

        /// <summary>
        /// Same reuse rule as the other single-instance views; the compare view takes a device list
        /// instead of one device.
        /// </summary>
        public void ShowParameterCompareWnd(List<IDevice> devicelist)
        {
            lock (formlistlock)
            {
                if (m_formParamCompare != null && m_formParamCompare.IsDisposed)
                {
                    m_lstForms.Remove(m_formParamCompare);
                    m_formParamCompare = null;
                }
                if (m_formParamCompare == null)
                {
                    m_formParamCompare = new FormParamCompare();
                    m_formParamCompare.MdiParent = this;
                    m_lstForms.Add(m_formParamCompare);
                }
            }
            m_formParamCompare.Devices = devicelist;
            m_formParamCompare.Show();
            m_formParamCompare.Focus();
        }

        public void ShowMotionTestWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formMotion != null && m_formMotion.IsDisposed)
                {
                    m_lstForms.Remove(m_formMotion);
                    m_formMotion = null;
                }
                if (m_formMotion == null)
                {
                    m_formMotion = new FormMotion();
                    m_formMotion.MdiParent = this;
                    m_lstForms.Add(m_formMotion);
                }
            }
            m_formMotion.Device = device;
            m_formMotion.Show();
            m_formMotion.Focus();
        }
        /// <summary>
        /// Unlike the other views this keeps one form per device. Non-motion entries are removed
        /// from the caller's list in place, and an empty list falls back to a single device, as the
        /// steps below describe.
        /// </summary>
        public void ShowRepeatTestWnd(List<IDevice> devicelist)
        {
            lock (formlistlock)
            {
                // Index-based loop that advances only when nothing was removed, so removing at i
                // does not skip the next form.
                for (int i = 0; i < m_formlistRepeat.Count; )
                {
                    var form = m_formlistRepeat[i];
                    if (form.IsDisposed)
                    {
                        m_lstForms.Remove(form);
                        m_formlistRepeat.RemoveAt(i);
                    }
                    else i++;
                }
            }

            // Filters devicelist in place, so the caller's list loses its non-motion entries.
            if (devicelist.Count > 0)
            {
                for (int i = 0; i < devicelist.Count; )
                {
                    if (devicelist[i].DeviceType != DEVICETYPE.DEVTYPE_MOTION)
                        devicelist.RemoveAt(i);
                    else
                        i++;
                }
            }
            else
            {
                // With no selection, the device of the least recently shown repeat form is reused.
                // If that cannot be found, the first motion device in the manager's list is taken;
                // if there is none, nothing opens.
                IDevice device = null;
                if (m_formlistRepeat.Count > 0 && m_formlistRepeat[0] != null)
                    device = m_Network.FindDevice(m_formlistRepeat[0].TargetID);
                if (device == null)
                {
                    foreach (IDevice it in m_Network.Devices)
                    {
                        if (it.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                        {
                            device = it;
                            break;
                        }
                    }
                }
                if (device != null) devicelist.Add(device);
            }

            if (devicelist.Count > 0)
            {
                // Forms shown in this call are collected here and appended at the end of
                // m_formlistRepeat.
                List<FormRepeat> newformlist = new List<FormRepeat>();
                lock (formlistlock)
                {
                    foreach (IDevice device in devicelist)
                    {
                        // Matches an existing form by TargetID, so a device never gets a second
                        // repeat form.
                        FormRepeat form = m_formlistRepeat.Find((frm) => { return frm.TargetID == device.TargetID; });
                        if (form == null)
                        {
                            form = new FormRepeat();
                            form.MdiParent = this;
                            m_lstForms.Add(form);
                            m_formlistRepeat.Add(form);
                        }
                        form.Device = device;
                        newformlist.Add(form);
                        // Removing the form and later appending it moves it to the end. Example:
                        // forms for A, B, C and a request for B leave the order A, C, B, so A
                        // becomes the fallback choice.
                        m_formlistRepeat.Remove(form);
                        form.Show();
                        form.Focus();
                    }
                    // Appends in the order of devicelist, so when several devices are shown the
                    // last one ends up at the end.
                    m_formlistRepeat.AddRange(newformlist);
                }
            }
        }
        public void ShowIOMonitorWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formIOMonitor != null && m_formIOMonitor.IsDisposed)
                {
                    m_lstForms.Remove(m_formIOMonitor);
                    m_formIOMonitor = null;
                }
                if (m_formIOMonitor == null)
                {
                    m_formIOMonitor = new FormIOMonitor();
                    m_formIOMonitor.MdiParent = this;
                    m_lstForms.Add(m_formIOMonitor);
                }
            }
            m_formIOMonitor.Device = device;
            m_formIOMonitor.Show();
            m_formIOMonitor.Focus();
        }
        public void ShowIOSettingWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formIOSetting != null && m_formIOSetting.IsDisposed)
                {
                    m_lstForms.Remove(m_formIOSetting);
                    m_formIOSetting = null;
                }
                if (m_formIOSetting == null)
                {
                    m_formIOSetting = new FormIOSetting();
                    m_formIOSetting.MdiParent = this;
                    m_lstForms.Add(m_formIOSetting);
                }
            }
            m_formIOSetting.Device = device;
            m_formIOSetting.Show();
            m_formIOSetting.Focus();
        }
        public void ShowIOGateSummaryWnd()
        {
            lock (formlistlock)
            {
                if (m_formIOGateSummary != null && m_formIOGateSummary.IsDisposed)
                {
                    m_lstForms.Remove(m_formIOGateSummary);
                    m_formIOGateSummary = null;
                }
                if (m_formIOGateSummary == null)
                {
                    m_formIOGateSummary = new FormIOGate_Sum();
                    m_formIOGateSummary.MdiParent = this;
                    m_lstForms.Add(m_formIOGateSummary);
                }
            }
            m_formIOGateSummary.Show();
            m_formIOGateSummary.Focus();
        }
        public void ShowIOGateMonitorWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formIOGateMonitor != null && m_formIOGateMonitor.IsDisposed)
                {
                    m_lstForms.Remove(m_formIOGateMonitor);
                    m_formIOGateMonitor = null;
                }
                if (m_formIOGateMonitor == null)
                {
                    m_formIOGateMonitor = new FormIOGateMonitor();
                    m_formIOGateMonitor.MdiParent = this;
                    m_lstForms.Add(m_formIOGateMonitor);
                }
            }
            m_formIOGateMonitor.Device = device;
            m_formIOGateMonitor.Show();
            m_formIOGateMonitor.Focus();
        }
        public void ShowIOGateSettingWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formIOGateSetting != null && m_formIOGateSetting.IsDisposed)
                {
                    m_lstForms.Remove(m_formIOGateSetting);
                    m_formIOGateSetting = null;
                }
                if (m_formIOGateSetting == null)
                {
                    m_formIOGateSetting = new FormIOGateSetting();
                    m_formIOGateSetting.MdiParent = this;
                    m_lstForms.Add(m_formIOGateSetting);
                }
            }
            m_formIOGateSetting.Device = device;
            m_formIOGateSetting.Show();
            m_formIOGateSetting.Focus();
        }

        public void ShowPositionTableWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formPosTable != null && m_formPosTable.IsDisposed)
                {
                    m_lstForms.Remove(m_formPosTable);
                    m_formPosTable = null;
                }
                if (m_formPosTable == null)
                {
                    m_formPosTable = new FormPosTable();
                    m_formPosTable.MdiParent = this;
                    m_lstForms.Add(m_formPosTable);
                }
            }
            m_formPosTable.Device = device;
            m_formPosTable.Show();
            m_formPosTable.Focus();
        }

        public void ShowAlarmLogsWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formAlarmLogs != null && m_formAlarmLogs.IsDisposed)
                {
                    m_lstForms.Remove(m_formAlarmLogs);
                    m_formAlarmLogs = null;
                }
                if (m_formAlarmLogs == null)
                {
                    m_formAlarmLogs = new FormAlarmLog();
                    m_formAlarmLogs.MdiParent = this;
                    m_lstForms.Add(m_formAlarmLogs);
                }
            }
            m_formAlarmLogs.Device = device;
            m_formAlarmLogs.Show();
            m_formAlarmLogs.Focus();
        }

        /// <summary>
        /// Same reuse rule as the other single views. The item number is set before Device, so the
        /// form already holds the number when it receives the device.
        /// </summary>
        public void ShowPTTeachingWnd(IDevice device, UInt16 iPTItemNo)
        {
            lock (formlistlock)
            {
                if (m_formPTTeaching != null && m_formPTTeaching.IsDisposed)
                {
                    m_lstForms.Remove(m_formPTTeaching);
                    m_formPTTeaching = null;
                }
                if (m_formPTTeaching == null)
                {
                    m_formPTTeaching = new FormTeaching();
                    m_formPTTeaching.MdiParent = this;
                    m_lstForms.Add(m_formPTTeaching);
                }
            }
            m_formPTTeaching.PTItemNo = iPTItemNo;
            m_formPTTeaching.Device = device;
            m_formPTTeaching.Show();
            m_formPTTeaching.Focus();
        }

        /// <summary>
        /// The output window lives outside m_lstForms and formlistlock. It is built even on a hide
        /// request, so the VisibleChanged hook is in place from MDIMainWnd_Shown onward.
        /// </summary>
        public void ShowOutputWnd(bool bShow)
        {
            toolButtonOutput.Checked = bShow;
            menuitemOutput.Checked = bShow;

            if (m_formOutput == null || m_formOutput.IsDisposed)
            {
                m_formOutput = new FormOutput();
                m_formOutput.MdiParent = this;
                m_formOutput.VisibleChanged += new EventHandler(FormOutput_VisibleChanged);
            }
            if (bShow)
            {
                // Docking runs after Show, against this main window, and MDIMainWnd_Layout repeats
                // it on later layout passes.
                m_formOutput.Show();
                ((FormOutput)m_formOutput).Docking(this);
            }
            else m_formOutput.Hide();
        }

        /// <summary>
        /// The script form is kept across calls and switched between modes. In stand-alone mode it
        /// is detached from the MDI parent and shown modally, which blocks until it closes.
        /// </summary>
        public void ShowScriptTestWnd(bool boStandAlone)
        {
            if (m_formScript == null || m_formScript.IsDisposed)
            {
                m_formScript = new ScriptModule.GUI.FormScript();
            }
            m_formScript.SetFormMode(boStandAlone);

            if (boStandAlone)
            {
                m_formScript.MdiParent = null;
                m_formScript.ShowDialog();
            } else {
                m_formScript.MdiParent = this;
                m_formScript.Show();
            }
        }

        /// <summary>
        /// Message box queue tied to this window, created in the constructor and used for
        /// disconnect warnings.
        /// </summary>
        CustomMessageQueue m_msgqueue;

        /// <summary>
        /// AddDevices runs on every call, handing over all current devices and not just the
        /// selection, whether the form is new or reused.
        /// </summary>
        public void ShowMultiMotionTestWnd()
        {
            lock (formlistlock)
            {
                if (m_formMultiMotionTest != null && m_formMultiMotionTest.IsDisposed)
                {
                    m_lstForms.Remove(m_formMultiMotionTest);
                    m_formMultiMotionTest = null;
                }

                if (m_formMultiMotionTest == null)
                {
                    m_formMultiMotionTest = new FormMultiMotion();
                    m_formMultiMotionTest.MdiParent = this;
                    m_lstForms.Add(m_formMultiMotionTest);
                }
            }

            m_formMultiMotionTest.AddDevices(m_Network.Devices);
            m_formMultiMotionTest.Show();
            m_formMultiMotionTest.Focus();
        }

        /// <summary>
        /// Same reuse rule; the function test view receives no device from here.
        /// </summary>
        public void ShowFuncTestWnd()
        {
            lock (formlistlock)
            {
                if (m_formFuncTest != null && m_formFuncTest.IsDisposed)
                {
                    m_lstForms.Remove(m_formFuncTest);
                    m_formFuncTest = null;
                }

                if (m_formFuncTest == null)
                {
                    m_formFuncTest = new FormFuncTest();
                    m_formFuncTest.MdiParent = this;
                    m_lstForms.Add(m_formFuncTest);
                }
            }

            m_formFuncTest.Show();
            m_formFuncTest.Focus();
        }

        private void toolStripButtonAutotuning_Click(object sender, EventArgs e)
        {
            ShowAutotuningtWnd();
        }
        private void menuItemAutotuning_Click(object sender, EventArgs e)
        {
            ShowAutotuningtWnd();
        }
        /// <summary>
        /// Takes the first selected motion device and falls back as noted below. The overload only
        /// uses the device when it has to build a new form.
        /// </summary>
        public void ShowAutotuningtWnd()
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            // With nothing selected the enable rule counts every device, so the one device there is taken.
            if (device == null && m_Network.Devices.Count == 1)
                device = m_Network.Devices[0];
            ShowAutotuningtWnd(device);
        }
        public void ShowAutotuningtWnd(IDevice device)
        {
            // A wait form is shown while the autotuning view is created and shown, then closed at
            // the end.
            SplashScreenManager.ShowDefaultWaitForm();

            lock (formlistlock)
            {
                if (m_formAutotuning != null && m_formAutotuning.IsDisposed)
                {
                    m_lstForms.Remove(m_formAutotuning);
                    m_formAutotuning = null;
                }
                if (m_formAutotuning == null)
                {
                    // The device goes into the constructor. A form that already exists is reused
                    // as it is, and the device passed in reaches only a newly built form.
                    m_formAutotuning = new FormAutotuning(device);
                    m_formAutotuning.MdiParent = this;
                    m_lstForms.Add(m_formAutotuning);
                }
            }
            m_formAutotuning.Show();
            m_formAutotuning.Focus();

            SplashScreenManager.CloseDefaultWaitForm();
        }

        private void toolStripSpeedTest_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED);
            ShowSpeedTestWnd(device);
        }
        public void ShowSpeedTestWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formSpeedMotion != null && m_formSpeedMotion.IsDisposed)
                {
                    m_lstForms.Remove(m_formSpeedMotion);
                    m_formSpeedMotion = null;
                }
                if (m_formSpeedMotion == null)
                {
                    m_formSpeedMotion = new FormSpeedMotion();
                    m_formSpeedMotion.MdiParent = this;
                    m_lstForms.Add(m_formSpeedMotion);
                }
            }
            m_formSpeedMotion.Device = device;
            m_formSpeedMotion.Show();
            m_formSpeedMotion.Focus();
        }
        private void toolStripSpeedStatus_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED);
            ShowSpeedStatusWnd(device);
        }
        public void ShowSpeedStatusWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formSpeedStatus != null && m_formSpeedStatus.IsDisposed)
                {
                    m_lstForms.Remove(m_formSpeedStatus);
                    m_formSpeedStatus = null;
                }
                if (m_formSpeedStatus == null)
                {
                    m_formSpeedStatus = new FormSpeedStatus();
                    m_formSpeedStatus.MdiParent = this;
                    m_lstForms.Add(m_formSpeedStatus);
                }
            }
            m_formSpeedStatus.Device = device;
            m_formSpeedStatus.Show();
            m_formSpeedStatus.Focus();
        }
        private void menuItemSpeedOperationData_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
                device = m_formBoardList.GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED);
            ShowSpeedOperationDataWnd(device);
        }
        public void ShowSpeedOperationDataWnd(IDevice device)
        {
            lock (formlistlock)
            {
                if (m_formOperationData != null && m_formOperationData.IsDisposed)
                {
                    m_lstForms.Remove(m_formOperationData);
                    m_formOperationData = null;
                }
                if (m_formOperationData == null)
                {
                    m_formOperationData = new Speed.FormOperationData();
                    m_formOperationData.MdiParent = this;
                    m_lstForms.Add(m_formOperationData);
                }
            }
            m_formOperationData.Device = device;
            m_formOperationData.Show();
            m_formOperationData.Focus();
        }
        /// <summary>
        /// Operation-data changes from speed devices, forwarded to every live view the same way as
        /// the other data events.
        /// </summary>
        private void SpeedDevice_ODItemChanged(object sender, Axis.Speed.ODItemEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnODItemUpdated function = SpeedDevice_ODItemChanged;
                this.Invoke(function, new[] { sender, e });
            }
            else
            {
                foreach (var form in m_lstForms)
                {
                    if (form != null && form.IsAlive) form.UpdateDataofDevice(e);
                }
            }
        }  

        /// <summary>
        /// Typed delegates that let each handler hand itself to Invoke with its exact event-args
        /// type.
        /// </summary>
        private delegate void CallbackOnDeviceListUpdated(object sender, EventArgs e);
        private delegate void CallbackOnDeviceDisconnected(object sender, DeviceEventArgs e);
        private delegate void CallbackOnParameterUpdated(object sender, ParameterEventArgs e);
        private delegate void CallbackOnIOAssignUpdated(object sender, IOAssignMapEventArgs e);
        private delegate void CallbackOnPTItemUpdated(object sender, PTItemEventArgs e);
        private delegate void CallbackOnIOSettingUpdated(object sender, IOGatePinEventArgs e);
        private delegate void CallbackOnODItemUpdated(object sender, Axis.Speed.ODItemEventArgs e);

        /// <summary>
        /// Registry of every device-aware child view except the output and script windows. Cyclic
        /// ticks, device-list updates, data changes and UpdateAllWnd all walk this list.
        /// </summary>
        private List<IDeviceForm> m_lstForms = new List<IDeviceForm>();


        /// <summary>
        /// Makes every live view rebuild its data from scratch. It is called after a bulk refresh
        /// and after the options dialog closes.
        /// </summary>
        public void UpdateAllWnd()
        {
            foreach (var form in m_lstForms)
            {
                if (form != null && form.IsAlive) form.InitializeViewData();
            }
        }

        /// <summary>
        /// Serialises each non-virtual device as one comma-separated line, lines joined by "\n",
        /// and saves the result in the ConnectionHistory option. Devices of other network types,
        /// and virtual devices, are not written.
        /// </summary>
        private void WriteConnectionHistory()
        {
            String strHistory = "";
            foreach (IDevice it in m_Network.Devices)
            {
                if (!it.IsVirtual)
                {
                    // Type 1 gives four fields: network name, port, baudrate, slave. Example: port
                    // 3, baudrate 115200 and slave 1 give "<name>,3,115200,1", which
                    // RecoverLastSessionWork accepts only when there are exactly four fields.
                    if (it.NetworkType == 1)
                    {
                        CommandPlusR cmd = (it.Command as CommandPlusR);
                        String str = String.Format("{0},{1},{2},{3}", cmd.NetworkName, cmd.PortNo, cmd.Baudrate, cmd.SlaveNo);
                        if (strHistory.Length > 0) strHistory += "\n";
                        strHistory += str;
                    }
                    else if (it.NetworkType == 2)
                    {
                        // Type 2 gives five fields: network name followed by the four bytes of the
                        // IP address, matching the five-field check when the history is read back.
                        CommandPlusE cmd = (it.Command as CommandPlusE);
                        byte[] address = cmd.IPAddress.GetAddressBytes();
                        String str = String.Format("{0},{1},{2},{3},{4}",cmd.NetworkName, address[0], address[1], address[2], address[3]);
                        if (strHistory.Length > 0) strHistory += "\n";
                        strHistory += str;
                    }
                }
            }

            // Written even when empty, so a session closed with no real devices clears the
            // previous history.
            m_option.GetOption("ConnectionHistory").String = strHistory;
            m_option.Save();
        }

        /// <summary>
        /// Replaced in every branch of the constructor, so this initial value is never read.
        /// </summary>
        private string m_UILanguage = "ko-KR";
        /// <summary>
        /// Replays the saved history only when RecoverLastSession is on and the history is
        /// non-empty. The connects run through a progress dialog, and status reading starts
        /// afterwards.
        /// </summary>
        private void RecoverLastSession()
        {
            if (m_option.GetOption("RecoverLastSession").Boolean)
            {
                String strHistory = m_option.GetOption("ConnectionHistory").String;
                if (strHistory.Length > 0)
                {
                    // Split() with no arguments splits on whitespace, which includes the "\n" used
                    // to join entries.
                    var devicelist = strHistory.Split();
                    if (devicelist.Length != 0)
                    {
                        // StartDialog receives the work method and the whole history string, which
                        // reaches RecoverLastSessionWork as e.Argument.
                        FormProgress formDialog = new FormProgress();
                        formDialog.StartDialog(RecoverLastSessionWork, strHistory);
                        // Started after the progress dialog call has returned.
                        m_Network.Start_ReadStatus();
                    }
                }
            }
        }
        /// <summary>
        /// Background work for the progress dialog. Each line is parsed and connected by its first
        /// field: RS485 and MODBUS need four fields, ETHERNET needs five. Lines with another shape,
        /// an unknown name or an unparsable number are skipped silently.
        /// </summary>
        private void RecoverLastSessionWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            String strHistory = (String)e.Argument;
            bool b_conn_tcp = false;
            int progress = 0;

            var devicelist = strHistory.Split();
            if (devicelist.Length != 0)
            {
                foreach (String devItem in devicelist)
                {
                    // Progress is reported before each entry is handled, so it never reaches 100
                    // here. Example: four entries report 0, 25, 50 and 75.
                    worker.ReportProgress(progress++ * 100 / devicelist.Length);

                    // An entry with no comma yields a single field, which none of the checks below
                    // accept.
                    var network = devItem.Split(',');
                    if (network.Length != 0)
                    {
                        if (network[0].Equals("RS485") && network.Length == 4)
                        {
                            byte port;
                            UInt32 baud;
                            byte slave;
                            // Port and slave must fit in a byte and baudrate in an unsigned 32-bit
                            // value, otherwise TryParse fails and the entry is skipped.
                            if (byte.TryParse(network[1], out port) && UInt32.TryParse(network[2], out baud) && byte.TryParse(network[3], out slave))
                            {
                                m_Network.ConnectRs485Device(port, baud, slave);
                            }
                        }
                        else if (network[0].Equals("ETHERNET") && network.Length == 5)
                        {
                            // Each of the four address parts must parse as a byte (0 to 255)
                            // before the address is built.
                            byte address0, address1, address2, address3;
                            if (byte.TryParse(network[1], out address0) && byte.TryParse(network[2], out address1)
                             && byte.TryParse(network[3], out address2) && byte.TryParse(network[4], out address3))
                            {
                                var ipAddress = new IPAddress(new byte[] { address0, address1, address2, address3 });
                                // Always called with b_conn_tcp set to false, as declared above.
                                m_Network.ConnectEthernetDevice(b_conn_tcp, ipAddress);
                            }
                        }
                        else if (network[0].Equals("MODBUS") && network.Length == 4)
                        {
                            // Same field rules as the RS485 entry, but the connect call goes to
                            // the Modbus path.
                            byte port;
                            UInt32 baud;
                            byte slave;
                            if ( byte.TryParse(network[1], out port) && UInt32.TryParse(network[2], out baud) && byte.TryParse(network[3], out slave))
                            {
                                m_Network.ConnectModbusDevice( port, baud, slave);
                            }
                        }
                    }
                }
            }

            // The result is true whether or not any connection succeeded.
            if (e != null) e.Result = true;
        }

        #endregion
    }
}
