/*
 * Shows the network's devices in a list, one row per device, and offers a context menu of actions
 * on the selected rows. The constructor sets up the list and its status icons, and each load
 * rebuilds all rows from NetworkManager.Devices with the device stored in each row's Tag. A cyclic
 * callback then updates each row's connected icon. Before the menu opens, popmenuBoardList_Opening
 * counts what the selected devices allow and enables or shows each item to match. Click handlers
 * resolve the selection back to devices by the ID text in column 0 and either open a view through
 * the MDIMainWnd parent or run a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using MotorDB;
using NetworkModule;
using ROMWriter;
using NLog;
using AutotuningModule;
using AutotuningModule.ViewModel;

namespace MainGUI
{
    public partial class FormBoardList : Form, IDeviceForm
    {
        /// <summary>
        /// Class-wide NLog logger, created once per type.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Indices of sub-items in each row. The constructor removes the first designer column, so
        /// index 0 is the first remaining column; InitializeViewData puts the device ID text there,
        /// and the selection lookups read it back from SubItems[0].
        /// </summary>
        const int COL_PRODUCT = 0; // Logo image
        const int COL_TYPE = 1;
        const int COL_ADDITION = 2;
        const int COL_VERSION = 3;
        const int COL_NETBASE = 4;

        /// <summary>
        /// Both are process-wide singletons, so this form sees the same device list and options as
        /// the rest of the application.
        /// </summary>
        private NetworkManager m_Network = NetworkManager.Instance;
        private AppOptions m_option = AppOptions.Instance;
        /// <summary>
        /// Status icons for the rows: index 0 is the connected image and index 1 the disconnected
        /// image, matching the indices CyclicUpdate_OnUpdateViewData assigns.
        /// </summary>
        private ImageList m_ImgList = new ImageList();

        public FormBoardList()
        {
            InitializeComponent();
            // DoubleBuffered is a protected property of Control, so it is set through reflection;
            // this reduces flicker when the rows are rebuilt or their icons change.
            listViewBoards.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(listViewBoards, true, null);

            m_ImgList.Images.Add(MainGUI.Properties.Resources.Connected);
            m_ImgList.Images.Add(MainGUI.Properties.Resources.Disconnect);
            this.listViewBoards.SmallImageList = m_ImgList;

            // Hiding the Advance item also hides its whole submenu of firmware, bootloader,
            // netbase and motor database items, even though Opening still sets their Enabled
            // flags.
            menuitemAdvance.Visible = false;
            // After this the list has five columns, and the padding loop in InitializeViewData
            // sizes each row to that count.
            this.listViewBoards.Columns.RemoveAt(COL_PRODUCT);
        }

        /// <summary>
        /// Fills the list once when the form is first shown; later refreshes come from callers of
        /// UpdateDeviceList.
        /// </summary>
        void FormBoardList_Load(object sender, EventArgs e)
        {
            UpdateDeviceList();
        }

        /// <summary>
        /// The form hides itself instead of closing, so the same instance and its list stay alive
        /// for reuse. Only when the MDI parent is closing is the close allowed.
        /// </summary>
        void FormBoardList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        #region - Popup menu handler -
        /// <summary>
        /// Scans the current selection and turns each menu item on or off. Views for a single
        /// device need exactly one matching device, Parameter Compare needs more than one, and
        /// Repeat Test, Alarm Logs, Refresh, firmware and motor database download need at least
        /// one. For example, two motion drives that both allow the parameter list view disable
        /// Parameter List and enable Parameter Compare.
        /// </summary>
        private void popmenuBoardList_Opening(object sender, CancelEventArgs e)
        {
            List<IDevice> devices = GetSelectedBoards();

            bool isConnected = false;
            bool isDisconnected = false;
            bool IOGatesAllowed = false;
            bool sendReset = false;

            // Each counter holds how many selected devices qualify for one menu item; the final
            // enable rules compare these counts with 0, 1 or more than 1.
            int allowParameterListViewCount = 0;
            int allowParameterCompareViewCount = 0;
            int allowMotionTestViewCount = 0;
            int allowRepeatTestViewCount = 0;
            int allowIOMonitorViewCount = 0;
            int allowIOSettingViewCount = 0;
            int allowPositionTableViewCount = 0;
            int allowAlarmLogsViewCount = 0;
            int allowIOGateSummaryViewCount = 0;
            int allowIOGateMonitorViewCount = 0;
            int allowIOGateSettingViewCount = 0;

            int allowMiscCount = 0;
            int allowFirmwareCount = 0;
            int allowNetBaseCount = 0;
            int canEditMotorDBCount = 0;

            int allowSetMachineIDCount = 0;
            int allowSetNetworkAddressCount = 0;

            int allowAutotuningCount = 0;

            // With an empty selection every counter stays 0 and both flags stay false, so nearly
            // all items end up disabled and the IO gate items hidden.
            foreach (IDevice device in devices)
            {
                if (device == null)
                    continue;

                // A mixed selection sets both flags, so Disconnect and Reconnect can both be
                // enabled at once.
                if (device.IsConnected)
                    isConnected = true;
                else
                    isDisconnected = true;

                // Bootloader-mode devices add nothing to the view, refresh or motor database
                // counts; only the firmware and network ID counters below still see them.
                if (!device.IsBootloader)
                {
                    // Target specified menus
                    if (device.DeviceType == DEVICETYPE.MOTION) // A710M / A810MD
                    {
                        // The Parameter Compare counter below uses the same PARAMETER_LIST check,
                        // so the two counts are always equal and only the enable thresholds tell
                        // the items apart.
                        if (device.IsViewAllowed(VIEWTYPE.PARAMETER_LIST))
                            allowParameterListViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.PARAMETER_LIST))
                            allowParameterCompareViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.MOTION_TEST))
                            allowMotionTestViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.REPEAT_TEST))
                            allowRepeatTestViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.MONITORING))
                            allowIOMonitorViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.UTILITY_SETTING))
                            allowIOSettingViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.POSITION_TABLE))
                            allowPositionTableViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.ALARM_LOG))
                            allowAlarmLogsViewCount++;

                        // Refresh becomes possible once the drive has loaded at least one of its
                        // parameters, IO assignment map or position table items.
                        Motion motion = device as Motion;
                        if (motion.ParameterLoaded || motion.IOAssignMapLoaded || motion.PTItemLoaded)
                            allowMiscCount++;

                        if (motion.HasMotor)
                            canEditMotorDBCount++;

                        if (motion.IsSupport_AutoTuning)
                            allowAutotuningCount++;
                    }
                    else if (device.DeviceType == DEVICETYPE.ANALOG_IO)
                    {
                        // A single analog IO device in the selection makes all three IO gate items
                        // visible, whether or not its views are allowed.
                        IOGatesAllowed = true;
                        if (device.IsViewAllowed(VIEWTYPE.IOGATE_MONITOR))
                            allowIOGateSummaryViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.IOGATE_MONITOR))
                            allowIOGateMonitorViewCount++;
                        if (device.IsViewAllowed(VIEWTYPE.IOGATE_SETTING))
                            allowIOGateSettingViewCount++;

                        // Analog IO devices always count toward Refresh, with no loaded-data
                        // check.
                        allowMiscCount++;
                    }
                }

                // Only real devices can take firmware and bootloader updates, and their network ID
                // rules read the numeric NetworkType.
                if (!device.IsVirtual)
                {
                    allowFirmwareCount++;

                    // target filtered menu
                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        // Netbase updates count only motion drives reported as netbase drives.
                        if (((Motion)device).IsNetBaseDrive)
                            allowNetBaseCount++;
                    }

                    // Network dependent menu

                    if (device.NetworkType == (int)DEVICENETTYPE.RS485)
                    {
                        if (device.IsSupport_SetIDValue)
                            allowSetMachineIDCount++;
                    }
                    else if (device.NetworkType == (int)DEVICENETTYPE.ETHERNET)
                    {
                        // Ethernet devices always count toward network address setup, with no
                        // support check.
                        allowSetNetworkAddressCount++;
                    }
                    else if (device.NetworkType == (int)DEVICENETTYPE.MODBUS)
                    {
                        if (device.IsSupport_SetIDValue)
                            allowSetMachineIDCount++;
                    }
                }
                else
                {
                    // Virtual devices have no live network type, so their network is read as a
                    // string from the device description. Modbus is not matched here, so a virtual
                    // Modbus device adds to neither ID counter.
                    if (device.DeviceDesc.Network.Equals("RS485"))
                    {
                        if (device.IsSupport_SetIDValue)
                            allowSetMachineIDCount++;
                    }
                    else if (device.DeviceDesc.Network.Equals("ETHERNET"))
                    {
                        allowSetNetworkAddressCount++;
                    }
                }
            }

            // connection
            menuitemDisconnect.Enabled = isConnected;
            // When disconnected devices are removed from the list, there is nothing left to
            // reconnect, so the item is hidden.
            menuitemReconnect.Visible = !m_option.GetOption("Remove Disconnected Device").Boolean;
            menuitemReconnect.Enabled = isDisconnected;

            // Refresh
            menuitemRefresh.Enabled = allowMiscCount > 0;

            // A710M / A810MD specific
            menuitemParameterList.Enabled = (allowParameterListViewCount == 1);
            // More than one selected device is needed here, since this window compares devices.
            menuitemParameterCompare.Enabled = (allowParameterCompareViewCount > 1);
            menuitemMotionTest.Enabled = (allowMotionTestViewCount == 1);
            menuitemRepeatTest.Enabled = (allowRepeatTestViewCount > 0);
            menuitemIOMonitor.Enabled = (allowIOMonitorViewCount == 1);
            menuitemIOSetting.Enabled = (allowIOSettingViewCount == 1);
            menuitemPositionTable.Enabled = (allowPositionTableViewCount == 1);
            menuitemAlarmLogs.Enabled = (allowAlarmLogsViewCount > 0);

            // A710ANALOG specific
            menuitemIOGateSum.Visible = menuitemIOGateMonitor.Visible = menuitemIOGateSetting.Visible = IOGatesAllowed;
            menuitemIOGateSum.Enabled = (allowIOGateSummaryViewCount == 1);
            menuitemIOGateMonitor.Enabled = (allowIOGateMonitorViewCount == 1);
            menuitemIOGateSetting.Enabled = (allowIOGateSettingViewCount == 1);

            // Fireware update
            menuitemFirmwareUpdate.Enabled = (allowFirmwareCount > 0);
            menuitemBootloaderUpdate.Enabled = (allowFirmwareCount > 0);
            menuitemNetbaseUpdate.Enabled = (allowNetBaseCount > 0);
            menuitemDownloadMotorDB.Enabled = (canEditMotorDBCount > 0);
            menuitemEditMotorDB.Enabled = (canEditMotorDBCount == 1);
            menuitemAutoTuning.Enabled = allowAutotuningCount == 1;
                        
            // Auto Tuning appears as soon as one selected drive supports it, but it only becomes
            // clickable when exactly one does.
            menuitemAutoTuning.Visible = allowAutotuningCount > 0;

            // Configure ID
            if ((allowSetMachineIDCount == 1 && allowSetNetworkAddressCount == 0)
                || (allowSetMachineIDCount == 0 && allowSetNetworkAddressCount > 0))
            {
                menuitemConfigID.Enabled = true;
            }
            else
            {
                menuitemConfigID.Enabled = false;
            }
        }

        /// <summary>
        /// Only disconnected devices in the selection are asked to reconnect; connected ones are
        /// skipped.
        /// </summary>
        private void menuitemReconnect_Click(object sender, EventArgs e)
        {
            foreach (IDevice device in GetSelectedBoards())
            {
                if (!device.IsConnected)
                    m_Network.Reconnect(device.TargetID);
            }
        }

        /// <summary>
        /// Every selected device is disconnected, and the option tells the network manager whether
        /// to also drop it from the device list.
        /// </summary>
        private void menuitemDisconnect_Click(object sender, EventArgs e)
        {
            foreach (IDevice device in GetSelectedBoards())
            {
                m_Network.Disconnect(device.TargetID
                    , m_option.GetOption("Remove Disconnected Device").Boolean);
            }
        }

        /// <summary>
        /// Asks the Assistance singleton to reload data for the selected devices as a read-only
        /// list, then has the MDI parent redraw all its windows with the new data.
        /// </summary>
        private void menuitemRefresh_Click(object sender, EventArgs e)
        {
            List<IDevice> targetDevices = GetSelectedBoards();
            Assistance.Instance.OnAllDataRefresh(targetDevices.AsReadOnly());

            // Every view handler below goes through the MDIMainWnd parent; if the form is not
            // hosted in one, the click does nothing.
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.UpdateAllWnd();
            }
        }

        // Show Parameter List window
        private void menuitemParameterList_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                // Opens the view for the first selected device only; the Opening rules make sure
                // exactly one qualifying device is selected.
                mainWnd.ShowParameterListWnd(GetSelectedFirstBoard());
            }
        }

        // Show Parameter Compare window
        private void menuitemParameterCompare_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                // Passes the whole selection, because the compare window works on several devices.
                mainWnd.ShowParameterCompareWnd(GetSelectedBoards());
            }
        }

        //Show motion test
        private void menuitemMotionTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowMotionTestWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemMultiMotionTest_Click(Object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                // Takes no device; the window is opened without reference to the selection, and
                // Opening never changes this item's Enabled state.
                mainWnd.ShowMultiMotionTestWnd();
            }
        }
       
        private void menuitemRepeatTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                // Passes the whole selection, matching the at-least-one rule for this item in
                // Opening.
                mainWnd.ShowRepeatTestWnd(GetSelectedBoards());
            }
        }

        private void menuitemIOMonitor_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowIOMonitorWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemIOSetting_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowIOSettingWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemIOGateSum_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                // The summary window takes no device argument.
                mainWnd.ShowIOGateSummaryWnd();
            }
        }

        private void menuitemIOGateMonitor_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowIOGateMonitorWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemIOGateSetting_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowIOGateSettingWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemPositionTable_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowPositionTableWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemAlarmLogs_Click(object sender, EventArgs e)
        {
            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowAlarmLogsWnd(GetSelectedFirstBoard());
            }
        }

        /// <summary>
        /// Writes firmware to all non-null selected devices in a modal dialog. Status polling is
        /// stopped while the dialog runs and started again afterward, and each device left in the
        /// dialog's list is told to reconnect first. An empty selection disposes the dialog and
        /// returns before polling is touched.
        /// </summary>
        private void menuitemFirmwareUpdate_Click(object sender, EventArgs e)
        {
            FormROMWriter romwriter = new FormROMWriter(ROMFILETYPE.FIRMWARE);
            romwriter.Devices.Clear();
            foreach (IDevice d in GetSelectedBoards())
            {
                if (d == null)
                    continue;
                romwriter.Devices.Add(d);
            }
            if (romwriter.Devices.Count <= 0)
            {
                romwriter.Dispose();
                return;
            }

            m_Network.Stop_ReadStatus();
            romwriter.ShowDialog();

            // Iterates the dialog's own Devices list after it closes, so it covers whatever that
            // list holds by then.
            foreach (IDevice d in romwriter.Devices)
            {
                if (d != null)
                    m_Network.Reconnect(d.TargetID);
            }

            m_Network.Start_ReadStatus();
            romwriter.Dispose();
        }

        /// <summary>
        /// Same flow as the firmware update but for the bootloader image, without the reconnect
        /// step after the dialog closes.
        /// </summary>
        private void menuitemBootloaderUpdate_Click(object sender, EventArgs e)
        {
            FormROMWriter romwriter = new FormROMWriter(ROMFILETYPE.BOOTLOADER);
            romwriter.Devices.Clear();
            foreach (IDevice d in GetSelectedBoards())
            {
                if (d == null)
                    continue;
                romwriter.Devices.Add(d);
            }
            if (romwriter.Devices.Count <= 0)
            {
                romwriter.Dispose();
                return;
            }

            m_Network.Stop_ReadStatus();
            romwriter.ShowDialog();
            m_Network.Start_ReadStatus();
            romwriter.Dispose();
        }

        /// <summary>
        /// Same flow as the bootloader update but for the netbase image.
        /// </summary>
        private void menuitemNetbaseUpdate_Click(object sender, EventArgs e)
        {
            FormROMWriter romwriter = new FormROMWriter(ROMFILETYPE.NETBASE);
            romwriter.Devices.Clear();
            foreach (IDevice d in GetSelectedBoards())
            {
                if (d == null)
                    continue;
                romwriter.Devices.Add(d);
            }
            if (romwriter.Devices.Count <= 0)
            {
                romwriter.Dispose();
                return;
            }

            m_Network.Stop_ReadStatus();
            romwriter.ShowDialog();
            m_Network.Start_ReadStatus();
            romwriter.Dispose();
        }

        /// <summary>
        /// Keeps only the selected devices that are Motion instances. It returns quietly if none
        /// remain or the file dialog is cancelled, and otherwise hands all of them and the chosen
        /// .txt file to MotorDBDownloader.
        /// </summary>
        private void menuitemDownloadMotorDB_Click(object sender, EventArgs e)
        {
            List<Motion> deviceList = new List<Motion>();
            foreach (IDevice d in GetSelectedBoards())
            {
                Motion device = d as Motion;
                if (device != null)
                    deviceList.Add(device);
            }
            if (deviceList.Count <= 0)
                return;

            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Motor DB File(*.txt)|*.txt";
            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;

            MotorDBDownloader.DownloadMotorDB(deviceList, fileDialog.FileName);
        }

        /// <summary>
        /// Picks the editor from the first selected drive, checking the netbase test first so it
        /// wins over the servo test. Devices that are not motion drives, or drives that match
        /// neither test, open nothing.
        /// </summary>
        private void menuitemEditMotorDB_Click(object sender, EventArgs e)
        {
            IDevice device = GetSelectedFirstBoard();
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion target = device as Motion;
                if (target.IsNetBaseDrive)
                {
                    FormSERVO2MotorDB form = new FormSERVO2MotorDB();
                    form.Command = device.Command;
                    form.ShowDialog();
                }
                else if (target.IsSERVODrive)
                {
                    FormSERVOMotorDB form = new FormSERVOMotorDB();
                    form.Command = device.Command;
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Chooses the dialog from the first selected device's network string. RS485 and Modbus
        /// devices set an ID only on that one device, and only if it supports it. Ethernet passes
        /// the whole selection to the IP configuration dialog, matching the many-Ethernet rule in
        /// Opening.
        /// </summary>
        private void menuitemConfigID_Click(object sender, EventArgs e)
        {
            IDevice device = GetSelectedFirstBoard();
            if (device == null)
                return;

            if (device.DeviceDesc.Network.Equals("RS485"))
            {
                if (device.IsSupport_SetIDValue)
                {
                    FormIDSelect fid = new FormIDSelect();
                    fid.SelectDevice(device);
                    fid.ShowDialog();
                }
            }
            else if (device.DeviceDesc.Network.Equals("ETHERNET"))
            {
                FormIPConfig fip = new FormIPConfig();
                fip.TargetDevices = GetSelectedBoards();
                fip.ShowDialog();
            }
            else if (device.DeviceDesc.Network.Equals("MODBUS"))
            {
                if (device.IsSupport_SetIDValue)
                {
                    FormIDSelect fid = new FormIDSelect();
                    fid.SelectDevice(device);
                    fid.ShowDialog();
                }
            }
        }

        private void menuitemAutoTuning_Click(object sender, EventArgs e)
        {
            IDevice device = GetSelectedFirstBoard();
            if (device == null)
                return;

            MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
            if (mainWnd != null)
            {
                mainWnd.ShowAutotuningtWnd(device);
            }
        }

        /// <summary>
        /// A left double-click opens the default view for the first selected device: motion test
        /// for motion drives, IO gate monitor for analog IO devices. Other buttons and device types
        /// do nothing.
        /// </summary>
        private void listViewBoards_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IDevice device = GetSelectedFirstBoard();
                if (device == null)
                    return;

                MDIMainWnd mainWnd = MdiParent as MDIMainWnd;
                if (device.DeviceType == DEVICETYPE.MOTION)
                {
                    if (mainWnd != null)
                    {
                        mainWnd.ShowMotionTestWnd(device);
                    }
                }
                else if (device.DeviceType == DEVICETYPE.ANALOG_IO)
                {
                    if (mainWnd != null)
                    {
                        mainWnd.ShowIOGateMonitorWnd(device);
                    }
                }
            }
        }
        #endregion

        #region - Implementation IDividedWindow -
        public bool IsVisible
        {
            get { return Visible; }
        }

        /// <summary>
        /// Closing only hides this form, so it stays alive until it is disposed, for example when
        /// the MDI parent closes.
        /// </summary>
        public bool IsAlive
        {
            get { return !IsDisposed; }
        }
        #endregion

        #region - Implementation IDeviceForm -
        /// <summary>
        /// Update only gateway list object(no re-create).
        /// </summary>
        public void UpdateDeviceList()
        {
            // Rebuilds every row from scratch, so it resets the selection and icons until the next
            // cyclic update.
            InitializeViewData();
        }

        /// <summary>
        /// Update details of a gateway object.
        /// </summary>
        public bool InitializeViewData()
        {
            // Clears and refills the list from the network's current devices, with redraw held
            // between BeginUpdate and EndUpdate. It always returns true.
            IList<IDevice> devices = m_Network.Devices;

            listViewBoards.BeginUpdate();

            listViewBoards.Items.Clear();

            foreach (IDevice device in devices)
            {
                ListViewItem item;

                item = new ListViewItem();

                // A new item starts with one sub-item, so blanks are added until every column
                // index up to COL_NETBASE can be written.
                while (item.SubItems.Count < listViewBoards.Columns.Count)
                {
                    item.SubItems.Add("");
                }

                if (!device.IsVirtual)
                {
                    // ID
                    item.SubItems[COL_PRODUCT].Text = device.TargetIDString;
                    // produt name
                    if (device.IsBootloader)
                        item.SubItems[COL_TYPE].Text = string.Format("{0} (bootloader)", device.ProductName);
                    else
                        item.SubItems[COL_TYPE].Text = device.ProductName;

                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        Motion motion = device as Motion;
                        if (motion.HasMotor)
                        {
                            item.SubItems[COL_ADDITION].Text = string.Format("Motor: {0}", motion.MotorName);

                            // The netbase version column is filled only for a netbase drive with a
                            // motor and a non-zero version; in every other case the cell stays
                            // blank.
                            if(motion.IsNetBaseDrive && motion.Command.NetbaseVersion!=0)
                            {
                                item.SubItems[COL_NETBASE].Text = String.Format("Netbase Ver.{0}",motion.Command.NetbaseVersion);
                            }
                        }
                    }
                    item.SubItems[COL_VERSION].Text = device.VersionString;
                    // For Ethernet devices the board ID is shown as a tooltip, which
                    // ShowItemToolTips in the designer lets appear.
                    if (device.NetworkType == (int)DEVICENETTYPE.ETHERNET)
                        item.ToolTipText = String.Format("BdID : {0}", device.DeviceID);
                }
                else
                {
                    item.SubItems[COL_PRODUCT].Text = device.TargetIDString;
                    item.SubItems[COL_TYPE].Text = device.ProductName;
                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        Motion motion = device as Motion;
                        if (motion.HasMotor && motion.MotorName.Length > 0)
                        {
                            item.SubItems[COL_ADDITION].Text = string.Format("Motor: {0}", motion.MotorName);
                        }
                    }
                    // A virtual device shows the version with an "or above" suffix. Its motor name
                    // is shown only when it is non-empty, which the real-device branch does not
                    // check.
                    item.SubItems[COL_VERSION].Text = device.VersionString + " or above";
                }

                listViewBoards.Items.Add(item);
                // The Tag holds the device that CyclicUpdate_OnUpdateViewData reads, while the
                // selection helpers look devices up by the ID text instead.
                item.Tag = device;
            }
            // Columns are fitted to their content first and then resized by header size, in that
            // order.
            this.listViewBoards.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listViewBoards.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            listViewBoards.EndUpdate();

            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        /// <summary>
        /// Sets each row's icon from its device's Tag: -1 (no image) for virtual devices, 0 for
        /// connected, 1 for disconnected. Assigning only on change avoids redrawing rows that did
        /// not change.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewBoards.Items)
            {
                IDevice dev = (IDevice)item.Tag;
                int index = (dev.IsVirtual) ? -1 : ((dev.IsConnected) ? 0 : 1);

                if (item.ImageIndex != index)
                    item.ImageIndex = index;
            }
        }

        /// <summary>
        /// Returns the first selected row whose ID text still resolves to a device in the network
        /// manager, or null if no selected row does.
        /// </summary>
        public IDevice GetSelectedFirstBoard()
        {
            foreach (ListViewItem item in listViewBoards.SelectedItems)
            {
                IDevice device = m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null)
                    return device;
            }
            return null;
        }

        /// <summary>
        /// Resolves every selected row by its ID text and drops rows whose device is no longer
        /// found, so the list never holds null and may be shorter than the selection.
        /// </summary>
        public List<IDevice> GetSelectedBoards()
        {
            List<IDevice> list = new List<IDevice>();

            foreach (ListViewItem item in listViewBoards.SelectedItems)
            {
                IDevice device = m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null)
                    list.Add(device);
            }
            return list;
        }
        #endregion
    }
}
