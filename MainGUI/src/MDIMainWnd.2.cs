/*
 * Runs the main window that hosts every device tool window as an MDI child and keeps them in step
 * with the shared network manager. The constructor registers option defaults, loads stored
 * options, applies the saved UI language and subscribes to device-list changes before the window
 * is shown. Every Show method reuses one live instance of its window, or one per device for repeat
 * tests, and records it in a shared list. Device events from the network are marshalled onto the
 * UI thread and fanned out to that list. A timer drives periodic view refreshes, and the
 * connection history is saved on close and replayed on the next start when that option is on.
 */
using MainGUI.Properties;
using NetworkModule;
using NLog;
using ScriptModule;
using ScriptModule.GUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    public partial class MDIMainWnd : Form
    {
        /// <summary>
        /// One logger for the class, shared by all instances.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Members
        /// <summary>
        /// Singleton network manager; its device list decides which menus are enabled and what
        /// every child window shows.
        /// </summary>
        NetworkManager m_Network = NetworkManager.Instance;
        Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// Singleton option store that is read and written by key name; the constructor must
        /// register each key before GetOption looks it up.
        /// </summary>
        AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Each child-window field holds at most one live instance; the matching Show method
        /// recreates it after it has been closed and disposed.
        /// </summary>
        FormBoardList m_formBoardList;
        FormParamList m_formParamList;
        FormParamCompare m_formParamCompare;
        FormIOMonitor m_formIOMonitor;
        FormIOSetting m_formIOSetting;
        FormIOGate_Sum m_formIOGateSummary;
        FormIOGateMonitor m_formIOGateMonitor;
        FormIOGateSetting m_formIOGateSetting;
        FormMotion m_formMotion;
        FormPosTable m_formPosTable;
        FormTeaching m_formPTTeaching;
        FormAlarmLog m_formAlarmLogs;
        FormMultiMotion m_formMultiMotionTest;
        FormFuncTest m_formFuncTest;
        FormAutotuning m_formAutotuning;
        /// <summary>
        /// Repeat-test windows, one per device, matched by TargetID. ShowRepeatTestWnd moves each
        /// window it shows to the end, so index 0 holds the one used longest ago.
        /// </summary>
        List<FormRepeat> m_formlistRepeat = new List<FormRepeat>();
        FormOutput m_formOutput;
        FormScript m_formScript;


        /// <summary>
        /// Message queue bound to this form; disconnect warnings are sent through it.
        /// </summary>
        CustomMessageQueue m_msgqueue;

        /// <summary>
        /// Lock object that each Show method takes while it adds windows to, or removes them from,
        /// m_lstForms and m_formlistRepeat.
        /// </summary>
        object formlistlock = new object();

        /// <summary>
        /// Every tracked device window. The timer, the device event handlers and UpdateAllWnd walk
        /// this list to push updates, so a window missing from it never refreshes.
        /// </summary>
        List<IDeviceForm> m_lstForms = new List<IDeviceForm>();

        /// <summary>
        /// Chooses which connect dialog ShowConnectWnd opens (0 to 3); it is set from the
        /// constructor argument.
        /// </summary>
        int m_MainNetwork;
        #endregion

        #region Constructor
        /// <summary>
        /// Registers each option with its default before Load, so a stored value replaces the
        /// default and a key missing from storage keeps it. The UI culture is set before
        /// InitializeComponent because ApplyResources reads the localized resources for the
        /// thread's current UI culture.
        /// </summary>
        public MDIMainWnd(int network = 0)
        {
            AppOptions.CompanyName = "PELRELIX";
            AppOptions.AppName = "EziMOTION";
            m_option.AddOption("LogLevel", new Option_Key(LogLevel.Debug, typeof(LogLevel), false));
            m_option.AddOption("Remove Disconnected Device", new Option_Key(true, typeof(bool), true));
            m_option.AddOption("Ezi-IO Summary Sorting", new Option_Key(true, typeof(bool), true));
            m_option.AddOption("OutputDocking", new Option_Key(true, typeof(bool), false));
            m_option.AddOption("OutputLogCount", new Option_Key(1000, typeof(int), true));
            m_option.AddOption("Localization", new Option_Key("", typeof(string), true));
            m_option.AddOption("RecoverLastSession", new Option_Key(false, typeof(bool), true));
            m_option.AddOption("ConnectionHistory", new Option_Key("", typeof(string), false));
            m_option.AddOption("LatestSerialPort", new Option_Key("", typeof(string), false));
            m_option.AddOption("LatestSerialBaudrate", new Option_Key(115200, typeof(int), false));
            m_option.AddOption("LatestEthernetIPAddress", new Option_Key("192.168.0.100", typeof(string), false));
            m_option.AddOption("EthernetTCPConnection", new Option_Key(false, typeof(bool), true));
            m_option.AddOption("HighlightDefaultValue", new Option_Key(true, typeof(bool), true));
            m_option.AddOption("HighlightChangedValue", new Option_Key(true, typeof(bool), true));
            m_option.AddOption("ShowVoltageCalibFunc", new Option_Key(false, typeof(bool), true));
            m_option.Load();

            // "Korean" selects ko-KR and "English" selects the invariant culture, which gives the
            // neutral resources. Any other stored value, including "System Default" or empty,
            // leaves the thread culture unchanged.
            if (m_option.GetOption("Localization").String.Equals("Korean"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ko-KR");
            }
            else if (m_option.GetOption("Localization").String.Equals("English"))
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
            }

            // Builds the controls and resources; it must run after the culture is chosen and
            // before any control is touched below.
            InitializeComponent();
            m_MainNetwork = network;

            // From here on, a change to the device list re-enables menus and rebinds the child
            // windows through NetworkManager_OnDeviceListUpdated.
            m_Network.DeviceListUpdated += NetworkManager_OnDeviceListUpdated;
            m_Network.ConfigLog(LogLevel.Info);

            m_msgqueue = new CustomMessageQueue(this);

            // The script entries start hidden. The IO gate toolbar stays hidden until
            // NetworkManager_OnDeviceListUpdated finds at least one IO gate device.
            toolButtonScript.Visible = false;
            menuitemScriptTest.Visible = false;
            toolStripIOGate.Visible = false;

            this.Icon = Resources.icon_main;
        }
        #endregion

        #region Events Override
        /// <summary>
        /// Sets the title and About text from the product name, then checks the one language item
        /// that matches the stored Localization value, in the same way the constructor picks the
        /// culture.
        /// </summary>
        private void MDIMainWnd_Load(object sender, EventArgs e)
        {
            Text = Application.ProductName;
            menuitemAbout.Text = string.Format(Resources.StringMenu_About, Application.ProductName);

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
        /// Runs once, when the window first appears. The board list is shown first and the output
        /// window is created hidden, so both exist before any saved session is restored. The
        /// connect dialog opens only if no device is known after that. The timer starts last, so
        /// periodic updates begin after the windows and connections are set up.
        /// </summary>
        private void MDIMainWnd_Shown(object sender, EventArgs e)
        {
            ShowBoardListWnd(true);
            ShowOutputWnd(false);
            RecoverLastSession();

            if (m_Network.Devices.Count <= 0)
            {
                ShowConnectWnd();
            }

            timerCyclicUpdate.Start();
        }

        /// <summary>
        /// The output window re-docks on every layout pass of the main window, so it follows
        /// resizing. The check skips the case where it has not been created yet or has been closed.
        /// </summary>
        private void MDIMainWnd_Layout(object sender, LayoutEventArgs e)
        {
            if(m_formOutput != null && !m_formOutput.IsDisposed)
            {
                m_formOutput.Docking(this);
            }
        }

        /// <summary>
        /// Connection history is written while the network manager still lists the devices, and the
        /// manager is closed only after that.
        /// </summary>
        private void MDIMainWnd_FormClosed(object sender, FormClosedEventArgs e)
        {
            WriteConnectionHistory();

            NetworkManager.Close();
        }

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
        }

        #endregion

        #region Top menu event handler

        /// <summary>
        /// CheckOnClick has already flipped the item before Click fires, so Checked holds the new
        /// state. The same holds for the status bar item below.
        /// </summary>
        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStrip.Visible = this.toolBarToolStripMenuItem.Checked;
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.statusStrip.Visible = this.statusBarToolStripMenuItem.Checked;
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
        /// Closes every MDI child, including the board list and output windows; their Show methods
        /// later recreate them, because they check IsDisposed.
        /// </summary>
        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }
        #endregion

        private void menuitemConnect_Click(object sender, EventArgs e)
        {
            ShowConnectWnd();
        }

        /// <summary>
        /// Whether disconnected devices are also dropped from the manager's list depends on the
        /// "Remove Disconnected Device" option.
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

        private void menuitemAllLoadFile_Click(object sender, EventArgs e)
        {
            FormAllDataLoading m_FormAllDataLoading = new FormAllDataLoading();
            m_FormAllDataLoading.ShowDialog(this);
        }

        /// <summary>
        /// Builds the list for saving every device to a file from each non-null device, cast to
        /// Motion with 'as'.
        /// </summary>
        private void menuitemAllSaveFile_Click(object sender, EventArgs e)
        {
            System.Collections.Generic.List<NetworkModule.Motion> motions = new System.Collections.Generic.List<NetworkModule.Motion>();
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    NetworkModule.Motion item = m_Network.Devices[i] as NetworkModule.Motion;
                    motions.Add(item);
                }
            }
            m_Assistance.OnAllDataSaveFile(motions);
        }

        /// <summary>
        /// The Assistance call refreshes the data of all devices; UpdateAllWnd then reinitializes
        /// every live window so it shows the refreshed values.
        /// </summary>
        private void menuitemAllRefresh_Click(object sender, EventArgs e)
        {
            m_Assistance.OnAllDataRefresh(m_Network.Devices);
            UpdateAllWnd();
        }

        /// <summary>
        /// Acts as a toggle: the board list is shown when it does not exist, is disposed or is
        /// hidden, and is hidden otherwise.
        /// </summary>
        private void menuitemBoardList_Click(object sender, EventArgs e)
        {
            bool bShow = m_formBoardList == null || m_formBoardList.IsDisposed || !m_formBoardList.Visible;
            ShowBoardListWnd(bShow);
        }

        /// <summary>
        /// Uses the first board selected in the board list; if that window is gone the target
        /// window opens with a null device. The handlers below follow the same pattern.
        /// </summary>
        private void menuitemParameterList_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowParameterListWnd(device);
        }

        private void menuitemMotionTest_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowMotionTestWnd(device);
        }

        /// <summary>
        /// Starts from an empty list when the board list is missing, so ShowRepeatTestWnd falls
        /// back to a default motion device.
        /// </summary>
        private void menuitemRepeatTest_Click(object sender, EventArgs e)
        {
            List<IDevice> devicelist = new List<IDevice>();
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                devicelist = m_formBoardList.GetSelectedBoards();
            }
            ShowRepeatTestWnd(devicelist);
        }

        private void menuitemIOMonitor_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowIOMonitorWnd(device);
        }

        private void menuitemIOSetting_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowIOSettingWnd(device);
        }

        private void menuitemPositionTable_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowPositionTableWnd(device);
        }

        private void menuitemMultiMotionTest_Click(object sender, EventArgs e)
        {
            ShowMultiMotionTestWnd();
        }

        private void menuitemFuncTest_Click(object sender, EventArgs e)
        {
            // function test
            ShowFuncTestWnd();
        }

        private void menuitemAlarmLogs_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowAlarmLogsWnd(device);
        }

        /// <summary>
        /// Toggles the output window in the same way as the board list toggle.
        /// </summary>
        private void menuitemOutput_Click(object sender, EventArgs e)
        {
            bool bShow = m_formOutput == null || m_formOutput.IsDisposed || !m_formOutput.Visible;
            ShowOutputWnd(bShow);
        }

        private void menuitemIOGateSummary_Click(object sender, EventArgs e)
        {
            ShowIOGateSummaryWnd();
        }

        private void menuitemIOGateMonitor_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowIOGateMonitorWnd(device);
        }

        /// <summary>
        /// The script window mode comes from the script options. In standalone mode all MDI
        /// children are closed first and the script window opens modally. Otherwise it opens as an
        /// MDI child and any output window children are closed.
        /// </summary>
        private void menuitemScriptTest_Click(object sender, EventArgs e)
        {
            bool boIsStand = (bool)ScriptOptions.getInstance().GetOption(ScriptOptions.Option.OPT_MODE_GUI_STAND);

            // If Script is Stand alone
            if (boIsStand == true)
            {
                foreach (Form childForm in MdiChildren)
                {
                    childForm.Close();
                }
            }

            ShowScriptTestWnd(boIsStand);

            if (boIsStand == false)
            {
                foreach (Form tempForm in MdiChildren)
                {
                    if (tempForm.GetType() == typeof(FormOutput))
                    {
                        tempForm.Close();
                    }
                }
            }
        }

        private void menuitemIOGateSetting_Click(object sender, EventArgs e)
        {
            IDevice device = null;
            if (m_formBoardList != null && !m_formBoardList.IsDisposed)
            {
                device = m_formBoardList.GetSelectedFirstBoard();
            }
            ShowIOGateSettingWnd(device);
        }

        /// <summary>
        /// The options dialog is modal; after it returns, all windows reinitialize so they pick up
        /// changed options such as highlighting.
        /// </summary>
        private void menuitemOption_Click(object sender, EventArgs e)
        {
            FormOptions form = new FormOptions();
            form.ShowDialog();

            UpdateAllWnd();
        }

        /// <summary>
        /// The language items only store the choice. The constructor applies the culture before the
        /// controls are built, so the new language appears the next time the main window is
        /// created.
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
        /// An empty path from the dialog means nothing was chosen and nothing happens. A device
        /// built from the file can open up to three windows, one for each view type it allows, and
        /// each window is bound to that device.
        /// </summary>
        private void menuitemImportFile_Click(object sender, EventArgs e)
        {
            String path = m_Assistance.ShowOpenAnyFileDialog();
            if (path.Length > 0)
            {
                IDevice device = m_Network.CreateDeviceFromFile(path);
                if (device != null)
                {
                    // open new a window according to the device type.
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_PARAMETER))
                    {
                        ShowParameterListWnd(device);
                    }
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_IO))
                    {
                        ShowIOSettingWnd(device);
                    }
                    if (device.IsViewAllowed(VIEWTYPE.VIEW_PT))
                    {
                        ShowPositionTableWnd(device);
                    }
                }
            }
        }

        private void menuitemAbout_Click(object sender, EventArgs e)
        {
            FormAbout form = new FormAbout();
            form.ShowDialog();
        }

        /// <summary>
        /// Pushes a periodic update to each tracked window that reports itself alive and visible;
        /// hidden windows are skipped until they are shown again.
        /// </summary>
        void timerCyclicUpdate_Tick(object sender, EventArgs e)
        {
            foreach (IDeviceForm item in m_lstForms)
            {
                if (item != null && item.IsAlive && item.IsVisible)
                {
                    item.CyclicUpdate_OnUpdateViewData(sender, e);
                }
            }
        }

        /// <summary>
        /// Keeps the menu item and toolbar button checks in step when the board list hides, shows
        /// or closes on its own, not through the toggle.
        /// </summary>
        private void FormBoardList_VisibleChanged(object sender, EventArgs e)
        {
            this.menuitemBoardList.Checked = (m_formBoardList != null) ? m_formBoardList.Visible : false;
            this.toolButtonBoardList.Checked = (m_formBoardList != null) ? m_formBoardList.Visible : false;
        }

        /// <summary>
        /// Keeps the output window's menu and toolbar checks in step in the same way.
        /// </summary>
        private void FormOutput_VisibleChanged(object sender, EventArgs e)
        {
            this.menuitemOutput.Checked = (m_formOutput != null) ? m_formOutput.Visible : false;
            this.toolButtonOutput.Checked = (m_formOutput != null) ? m_formOutput.Visible : false;
        }

        #region NetworkManager Event Handlers
        delegate void CallbackOnDeviceListUpdated(object sender, EventArgs e);
        /// <summary>
        /// Raised by the network manager, possibly from a worker thread; Invoke re-enters this
        /// method on the UI thread and blocks the caller until it finishes. On the UI thread it
        /// rebinds device events, enables commands by the device types present and tells every live
        /// window to reload its device list.
        /// </summary>
        private void NetworkManager_OnDeviceListUpdated(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnDeviceListUpdated callback = new CallbackOnDeviceListUpdated(NetworkManager_OnDeviceListUpdated);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                // add handler to the devices
                foreach (IDevice device in m_Network.Devices)
                {
                    // Removing the handler before adding it leaves exactly one subscription per
                    // device, because the same device appears again in each later update. The
                    // type-specific events below use the same pattern.
                    device.DeviceDisconnected -= NetworkDevice_OnDeviceDisconnected;
                    device.DeviceDisconnected += NetworkDevice_OnDeviceDisconnected;
                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        (device as Motion).ParameterChanged -= NetworkDevice_OnParameterUpdated;
                        (device as Motion).ParameterChanged += NetworkDevice_OnParameterUpdated;

                        (device as Motion).IOAssignChanged -= NetworkDevice_OnIOAssignUpdated;
                        (device as Motion).IOAssignChanged += NetworkDevice_OnIOAssignUpdated;

                        (device as Motion).PTItemChanged -= NetworkDevice_OnPTItemUpdated;
                        (device as Motion).PTItemChanged += NetworkDevice_OnPTItemUpdated;
                    }
                    else if (device.DeviceType == DEVICETYPE.IOGATE)
                    {
                        (device as IOGate).IOSettingsChanged -= NetworkDevice_OnIOSettingUpdated;
                        (device as IOGate).IOSettingsChanged += NetworkDevice_OnIOSettingUpdated;
                    }
                }

                // show/hide toolstrip buttons according to the device types.
                int motionCount = 0;
                // Counts devices by type. Example: two motion devices and no IO gate give
                // motionCount 2 and iogateCount 0, so the motion commands are enabled and the IO
                // gate toolbar is hidden.
                int iogateCount = 0;
                foreach (IDevice device in m_Network.Devices)
                {
                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        motionCount++;
                    }
                    else if (device.DeviceType == DEVICETYPE.IOGATE)
                    {
                        iogateCount++;
                    }
                }

                bool bMotionDetected = (motionCount > 0);
                bool bIOGateDetected = (iogateCount > 0);
                toolButtonParameterList.Enabled = bMotionDetected;
                toolButtonIOMonitor.Enabled = bMotionDetected;
                toolButtonIOSetting.Enabled = bMotionDetected;
                toolButtonMotionTest.Enabled = bMotionDetected;
                toolButtonRepeatTest.Enabled = bMotionDetected;
                toolButtonPositionTable.Enabled = bMotionDetected;
                toolButtonAlarmLogs.Enabled = bMotionDetected;
                menuitemAllSetToDefault.Enabled = bMotionDetected;
                menuitemAllLoadROM.Enabled = bMotionDetected;
                menuitemAllSaveROM.Enabled = bMotionDetected;
                menuitemAllLoadFile.Enabled = bMotionDetected;
                menuitemAllSaveFile.Enabled = bMotionDetected;
                // Refresh-all is the one drive command that stays available when only IO gate
                // devices are connected.
                menuitemAllRefresh.Enabled = bMotionDetected || bIOGateDetected;
                menuitemParameterList.Enabled = bMotionDetected;
                menuitemIOMonitor.Enabled = bMotionDetected;
                menuitemIOSetting.Enabled = bMotionDetected;
                menuitemMotionTest.Enabled = bMotionDetected;
                menuitemRepeatTest.Enabled = bMotionDetected;
                menuitemPositionTable.Enabled = bMotionDetected;
                menuitemScriptTest.Enabled = bMotionDetected;
                menuitemAlarmLogs.Enabled = bMotionDetected;

                toolStripIOGate.Visible = bIOGateDetected;
                menuitemIOGateSummary.Enabled = bIOGateDetected;
                menuitemIOGateMonitor.Enabled = bIOGateDetected;
                menuitemIOGateSetting.Enabled = bIOGateDetected;

                // reset connections in windows
                foreach (IDeviceForm frm in m_lstForms)
                {
                    if (frm != null && frm.IsAlive)
                    {
                        frm.UpdateDeviceList();
                    }
                }
            }
        }

        delegate void CallbackOnDeviceDisconnected(object sender, DeviceEventArgs e);
        /// <summary>
        /// Marshalled to the UI thread in the same way. It acts only when the event carries a
        /// device that now reports itself as not connected. The device is then disconnected by
        /// TargetID, removed or kept according to the option, and a warning naming its ID and
        /// product is queued.
        /// </summary>
        private void NetworkDevice_OnDeviceDisconnected(object sender, DeviceEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnDeviceDisconnected callback = new CallbackOnDeviceDisconnected(NetworkDevice_OnDeviceDisconnected);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                IDevice device = e.Device;
                if (device != null && !device.IsConnected)
                {
                    // remove this device from the manager
                    m_Network.Disconnect(device.TargetID, m_option.GetOption("Remove Disconnected Device").Boolean);
                    string msg = string.Format(Resources.StringMessage_Disconnected, device.TargetIDString, device.ProductName);
                    m_msgqueue.ShowMessageBox(msg, SystemIcons.Warning, 10000);
                }
            }
        }

        delegate void CallbackOnParameterUpdated(object sender, ParameterEventArgs e);
        /// <summary>
        /// Forwards the parameter change to every live window; each window decides from the event
        /// whether it concerns its device. The IO assign, position table and IO gate handlers below
        /// do the same with their own event types.
        /// </summary>
        private void NetworkDevice_OnParameterUpdated(object sender, ParameterEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnParameterUpdated callback = new CallbackOnParameterUpdated(NetworkDevice_OnParameterUpdated);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                foreach (IDeviceForm frm in m_lstForms)
                {
                    if (frm != null && frm.IsAlive)
                    {
                        frm.UpdateDataofDevice(e);
                    }
                }
            }
        }

        delegate void CallbackOnIOAssignUpdated(object sender, IOAssignMapEventArgs e);
        private void NetworkDevice_OnIOAssignUpdated(object sender, IOAssignMapEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnIOAssignUpdated callback = new CallbackOnIOAssignUpdated(NetworkDevice_OnIOAssignUpdated);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                foreach (IDeviceForm frm in m_lstForms)
                {
                    if (frm != null && frm.IsAlive)
                    {
                        frm.UpdateDataofDevice(e);
                    }
                }
            }
        }

        delegate void CallbackOnPTItemUpdated(object sender, PTItemEventArgs e);
        private void NetworkDevice_OnPTItemUpdated(object sender, PTItemEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnPTItemUpdated callback = new CallbackOnPTItemUpdated(NetworkDevice_OnPTItemUpdated);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                foreach (IDeviceForm frm in m_lstForms)
                {
                    if (frm != null && frm.IsAlive)
                    {
                        frm.UpdateDataofDevice(e);
                    }
                }
            }
        }

        delegate void CallbackOnIOSettingUpdated(object sender, IOGatePinEventArgs e);
        private void NetworkDevice_OnIOSettingUpdated(object sender, IOGatePinEventArgs e)
        {
            if (this.InvokeRequired)
            {
                CallbackOnIOSettingUpdated callback = new CallbackOnIOSettingUpdated(NetworkDevice_OnIOSettingUpdated);
                this.Invoke(callback, new object[] { sender, e });
            }
            else
            {
                foreach (IDeviceForm frm in m_lstForms)
                {
                    if (frm != null && frm.IsAlive)
                    {
                        frm.UpdateDataofDevice(e);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens one modal connect dialog chosen by m_MainNetwork: 0 connects all, 1 RTU, 2
        /// Ethernet, 3 Modbus. Any other value opens nothing.
        /// </summary>
        public void ShowConnectWnd()
        {
            switch (m_MainNetwork)
            {
                // connect all
                case 0:
                    FormConnectAll connectAllform = new FormConnectAll();
                    connectAllform.ShowInTaskbar = false;
                    connectAllform.ShowDialog(this);
                    break;
                // connect RTU
                case 1:
                    FormConnectPR connectPRform = new FormConnectPR();
                    connectPRform.ShowInTaskbar = false;
                    connectPRform.ShowDialog(this);
                    break;
                // connect Ethernet
                case 2:
                    FormConnectPE connectPEform = new FormConnectPE();
                    connectPEform.ShowInTaskbar = false;
                    connectPEform.ShowDialog(this);
                    break;
                // connect Modbus
                case 3:
                    FormConnectModbus connectMDform = new FormConnectModbus();
                    connectMDform.ShowInTaskbar = false;
                    connectMDform.ShowDialog(this);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The checks are set first, so the toolbar and menu match bShow even when there is no
        /// window yet to hide.
        /// </summary>
        public void ShowBoardListWnd(bool bShow)
        {
            this.toolButtonBoardList.Checked = bShow;
            this.menuitemBoardList.Checked = bShow;

            if (bShow)
            {
                lock (formlistlock)
                {
                    // recreate window when it is disposed.
                    if (m_formBoardList != null && m_formBoardList.IsDisposed)
                    {
                        // A closed child is disposed, so its stale entry is removed from the
                        // tracked list before a new instance replaces it; without this the list
                        // would grow with dead windows on every reopen.
                        m_lstForms.Remove(m_formBoardList);
                        m_formBoardList = null;
                    }

                    if (m_formBoardList == null)
                    {
                        m_formBoardList = new FormBoardList();
                        m_formBoardList.MdiParent = this;
                        // Subscribed once per new instance, so the checks follow visibility
                        // changes the window makes itself.
                        m_formBoardList.VisibleChanged += FormBoardList_VisibleChanged;

                        m_lstForms.Add(m_formBoardList);
                    }
                }

                // Show and Focus run outside the lock, after the field is known to hold a live
                // instance.
                m_formBoardList.Show();
                m_formBoardList.Focus();
            }
            else
            {
                if (m_formBoardList != null)
                {
                    m_formBoardList.Hide();
                }
            }
        }

        /// <summary>
        /// Reuses or recreates the single parameter window, then points it at the given device,
        /// which may be null. Most single-window Show methods below follow this pattern.
        /// </summary>
        public void ShowParameterListWnd(IDevice device)
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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

            m_formParamList.Device = device;
            m_formParamList.Show();
            m_formParamList.Focus();
        }

        /// <summary>
        /// Same pattern, but the window receives a list of devices to compare.
        /// </summary>
        public void ShowParameterCompareWnd(System.Collections.Generic.List<IDevice> devicelist)
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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
        /// Shows one repeat-test window per requested motion device. It first purges disposed
        /// windows, then narrows the request to motion devices or picks a default, then reuses or
        /// creates a window for each device.
        /// </summary>
        public void ShowRepeatTestWnd(List<IDevice> devicelist)
        {
            // check if disposed forms exist
            lock (formlistlock)
            {
                // The index moves forward only when nothing was removed, because RemoveAt shifts
                // the next item into position i.
                for (int i = 0; i < m_formlistRepeat.Count; )
                {
                    FormRepeat frmR = m_formlistRepeat[i];
                    if (frmR.IsDisposed)
                    {
                        m_lstForms.Remove(frmR);
                        m_formlistRepeat.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            // check if the device is in the repeat list
            if (devicelist.Count > 0)
            {
                // Removes non-motion devices from the caller's own list in place. Example:
                // [motion, IO gate, motion] becomes [motion, motion].
                for (int i = 0; i < devicelist.Count; )
                {
                    if (devicelist[i].DeviceType != DEVICETYPE.MOTION)
                    {
                        devicelist.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            // no selected device
            else
            {
                // With nothing selected, the default is the device of the window used longest ago,
                // index 0, if the network still knows its TargetID. Otherwise it is the first
                // motion device on the network. If neither exists, nothing opens.
                IDevice defDevice = null;
                if (m_formlistRepeat.Count > 0 && m_formlistRepeat[0] != null)
                {
                    defDevice = m_Network.FindDevice(m_formlistRepeat[0].TargetID);
                }
                if (defDevice == null)
                {
                    // search for first device
                    foreach (IDevice device in m_Network.Devices)
                    {
                        if (device.DeviceType == DEVICETYPE.MOTION)
                        {
                            defDevice = device;
                            break;
                        }
                    }
                }
                if (defDevice != null)
                {
                    devicelist.Add(defDevice);
                }
            }

            if (devicelist.Count > 0)
            {
                List<FormRepeat> newlist = new List<FormRepeat>();
                lock (formlistlock)
                {
                    // existing forms
                    foreach (IDevice device in devicelist)
                    {
                        // A window is matched to a device by TargetID, not by object identity, so
                        // a reconnected device finds its old window.
                        FormRepeat frmR = m_formlistRepeat.Find(frm => { return (frm.TargetID == device.TargetID); });
                        // new form
                        if (frmR == null)
                        {
                            frmR = new FormRepeat();
                            frmR.MdiParent = this;

                            m_lstForms.Add(frmR);
                            m_formlistRepeat.Add(frmR);
                        }
                        frmR.Device = device;
                        newlist.Add(frmR);

                        // move to the end of the list
                        m_formlistRepeat.Remove(frmR);
                        frmR.Show();
                        frmR.Focus();
                    }
                    // add rest
                    m_formlistRepeat.AddRange(newlist);
                }

            }
        }

        public void ShowIOMonitorWnd(IDevice device)
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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

        /// <summary>
        /// The IO gate summary takes no device, so an existing window is only brought forward.
        /// </summary>
        public void ShowIOGateSummaryWnd()
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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
                // recreate window when it is disposed.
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
        /// The teaching window gets the item number before the device is assigned.
        /// </summary>
        public void ShowPTTeachingWnd(IDevice device, ushort iPTItemNo)
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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
        /// The window is created even when bShow is false, so the Layout handler and the toggle
        /// always find an instance. It is created directly, outside the lock, and is not added to
        /// the tracked list, so cyclic and device updates never reach it.
        /// </summary>
        public void ShowOutputWnd(bool bShow)
        {
            this.toolButtonOutput.Checked = bShow;
            this.menuitemOutput.Checked = bShow;

            if (m_formOutput == null || m_formOutput.IsDisposed)
            {
                m_formOutput = new FormOutput();
                m_formOutput.MdiParent = this;
                m_formOutput.VisibleChanged += FormOutput_VisibleChanged;
            }
            if (bShow)
            {
                m_formOutput.Show();
                // Docking runs right after Show so the window takes its place at once instead of
                // waiting for the next layout pass.
                m_formOutput.Docking(this);
            }
            else
            {
                m_formOutput.Hide();
            }
        }

        /// <summary>
        /// The script window is not tracked in the window list. In standalone mode it is detached
        /// from the MDI parent and shown modally, so this call returns only when it closes.
        /// Otherwise it is shown as an ordinary MDI child.
        /// </summary>
        public void ShowScriptTestWnd(bool boStandAlone)
        {
            if (m_formScript == null || m_formScript.IsDisposed)
            {
                m_formScript = new FormScript();
            }

            m_formScript.SetFormMode(boStandAlone);

            if (boStandAlone == true)
            {
                m_formScript.MdiParent = null;
                m_formScript.ShowDialog();
            }
            else
            {
                m_formScript.MdiParent = this;
                m_formScript.Show();
            }
        }

        public void ShowMultiMotionTestWnd()
        {
            // recreate window when it is disposed.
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

            // add devices to the motion list
            m_formMultiMotionTest.AddDevices(m_Network.Devices);

            m_formMultiMotionTest.Show();
            m_formMultiMotionTest.Focus();
        }

        public void ShowFuncTestWnd()
        {
            lock (formlistlock)
            {
                // recreate window when it is disposed.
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

        public void ShowAutotuningtWnd(IDevice device)
        {
            // A wait form covers the creation of the autotuning window and closes after the window
            // is shown and focused.
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm();
            // recreate window when it is disposed.
            lock (formlistlock)
            {
                if (m_formAutotuning != null && m_formAutotuning.IsDisposed)
                {
                    m_lstForms.Remove(m_formAutotuning);
                    m_formAutotuning = null;
                }

                if (m_formAutotuning == null)
                {
                    m_formAutotuning = new FormAutotuning();
                    m_formAutotuning.MdiParent = this;

                    m_lstForms.Add(m_formAutotuning);
                }
            }

            m_formAutotuning.Device = device;
            m_formAutotuning.Show();
            m_formAutotuning.Focus();
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();
        }

        /// <summary>
        /// Asks every live tracked window to rebuild its view from scratch, unlike the timer, which
        /// only refreshes visible ones.
        /// </summary>
        public void UpdateAllWnd()
        {
            foreach (IDeviceForm item in m_lstForms)
            {
                if (item != null && item.IsAlive)
                {
                    item.InitializeViewData();
                }
            }
        }

        /// <summary>
        /// Builds one line per real device, joined with newlines: network type 1 gives name, port,
        /// baud rate and slave number; type 2 gives name and the four IPv4 bytes. Virtual devices
        /// and other network types are left out. With no such device an empty string is stored,
        /// which turns off recovery on the next start.
        /// </summary>
        private void WriteConnectionHistory()
        {
            string takenvalue = "";
            foreach (IDevice device in m_Network.Devices)
            {
                if (device.IsVirtual)
                {
                    continue;
                }
                // rs485
                if (device.NetworkType == 1)
                {
                    CommandPlusR comm = device.Command as CommandPlusR;
                    string value = string.Format("{0},{1},{2},{3}", comm.NetworkName, comm.PortNo, comm.Baudrate, comm.SlaveNo);
                    if (takenvalue.Length > 0)
                    {
                        takenvalue += "\n";
                    }
                    takenvalue += value;
                }
                // ethernet
                else if (device.NetworkType == 2)
                {
                    CommandPlusE comm = device.Command as CommandPlusE;
                    byte[] addr = comm.IPAddress.GetAddressBytes();
                    string value = string.Format("{0},{1},{2},{3},{4}", comm.NetworkName, addr[0], addr[1], addr[2], addr[3]);
                    if (takenvalue.Length > 0)
                    {
                        takenvalue += "\n";
                    }
                    takenvalue += value;
                }
            }
            m_option.GetOption("ConnectionHistory").String = takenvalue;
            m_option.Save();
        }
        /// <summary>
        /// Runs only when the option is on and a history exists. The parameterless Split breaks on
        /// any whitespace, which includes the newlines WriteConnectionHistory puts between entries.
        /// The whole string is passed to the progress dialog's background work, and status reading
        /// starts afterward.
        /// </summary>
        private void RecoverLastSession()
        {
            if (m_option.GetOption("RecoverLastSession").Boolean)
            {
                string history = m_option.GetOption("ConnectionHistory").String;
                if (history.Length > 0)
                {
                    string[] histories = history.Split();
                    if (histories.Length > 0)
                    {
                        FormProgress form = new FormProgress();
                        form.StartDialog(new DoWorkEventHandler(RecoverLastSessionWork), history);
                        m_Network.Start_ReadStatus();
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the progress dialog's worker, so it reports progress and calls the network
        /// manager without touching controls.
        /// </summary>
        private void RecoverLastSessionWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            string history = (string)e.Argument;
            bool removedevice = false;

            int counter = 0;
            string[] histories = history.Split();
            if (histories.Length > 0)
            {
                foreach (string item in histories)
                {
                    // Reports progress before each entry. Example: four entries report 0, 25, 50
                    // and 75; integer division keeps each value below 100.
                    worker.ReportProgress(counter++ * 100 / histories.Length);
                    string[] values = item.Split(',');
                    if (values.Length > 0)
                    {
                        // rs485
                        if (values[0].Equals("RS485") && values.Length == 4)
                        {
                            byte port;
                            uint baudrate;
                            byte slave;
                            if (byte.TryParse(values[1], out port) && uint.TryParse(values[2], out baudrate) && byte.TryParse(values[3], out slave))
                            {
                                m_Network.ConnectRs485Device(port, baudrate, slave);
                            }
                        }
                        // ethernet
                        else if (values[0].Equals("ETHERNET") && values.Length == 5)
                        {
                            byte p1, p2, p3, p4;
                            if (byte.TryParse(values[1], out p1) && byte.TryParse(values[2], out p2) && byte.TryParse(values[3], out p3) && byte.TryParse(values[4], out p4))
                            {
                                System.Net.IPAddress ip = new System.Net.IPAddress(new byte[] { p1, p2, p3, p4 });
                                // removedevice is always false here, and it is passed as the first
                                // argument of the Ethernet connect call.
                                m_Network.ConnectEthernetDevice(removedevice, ip);
                            }
                        }
                        // modbus
                        else if (values[0].Equals("MODBUS") && values.Length == 4)
                        {
                            byte port;
                            uint baudrate;
                            byte slave;
                            if (byte.TryParse(values[1], out port) && uint.TryParse(values[2], out baudrate) && byte.TryParse(values[3], out slave))
                            {
                                m_Network.ConnectModbusDevice(port, baudrate, slave);
                            }
                        }
                    }
                }
            }
            // The result is true whatever happened to the individual entries.
            if (e != null)
            {
                e.Result = true;
            }
        }
    }
}
