/*
 * Shows the devices held by the shared NetworkManager as rows of a list view, and acts on the
 * selected rows through a context menu and double-click. UpdateDeviceList rebuilds every row from
 * NetworkManager.Devices and then sets which menu items are visible, based on the whole device
 * set. The menu's Opening event sets which items are enabled, based on the current selection, or
 * on all devices when nothing is selected; both steps read per-feature counts from the MDI
 * parent's GetMenuDictionary. Each row keeps its device in Tag and its target id string in subitem
 * 0, and the selection helpers look devices up again by that id through FindDevice. Most commands
 * pass the resolved device or devices to an MDI parent Show method or to a modal dialog.
 */
using MotorDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NetworkModule;
using System.Collections;

namespace MainGUI
{
    /// <summary>
    /// List view of connected and virtual boards, implementing IDeviceForm so the main window can
    /// ask whether it is visible or alive and tell it to rebuild its device list.
    /// </summary>
    public class FormBoardList : Form, IDeviceForm
    {
        #region ListView Column Index
        /// <summary>
        /// Subitem indices used when filling a row. COL_PRODUCT is also the column index the
        /// constructor removes, yet subitem 0 still receives TargetIDString, because the selection
        /// helpers read that text back as the lookup key.
        /// </summary>
        private const int COL_PRODUCT = 0;
        private const int COL_TYPE = 1;
        private const int COL_ADDITION = 2;
        private const int COL_VERSION = 3;
        private const int COL_NETBASE = 4;
        #endregion

        #region Member Variables
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared singleton that holds the device list, the lookup by id, reconnect and disconnect,
        /// and the status polling that the update dialogs pause.
        /// </summary>
        private NetworkManager m_Network = NetworkManager.Instance;
        /// <summary>
        /// Shared option store; the "Remove Disconnected Device" option decides both whether
        /// Reconnect is shown and whether Disconnect removes the device.
        /// </summary>
        private AppOptions m_option = AppOptions.Instance;
        /// <summary>
        /// Row icons: index 0 is the connected image and index 1 the disconnected image, in the
        /// order the constructor adds them; CyclicUpdate_OnUpdateViewData picks between them.
        /// </summary>
        private ImageList m_ImgList = new ImageList();
        #endregion

        #region Constructor
        /// <summary>
        /// Sets up the list view and menu once; rows are filled later, when the Load event calls
        /// UpdateDeviceList.
        /// </summary>
        public FormBoardList()
        {
            // Creates the six designer columns and all menu items, so it must run before the
            // column removal and the menu changes below.
            InitializeComponent();

            // Perform the double buffered property in listviewBoards control
            this.listViewBoards.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.listViewBoards, true, null);

            // Setting small image list
            this.m_ImgList.Images.Add(Properties.Resources.Connected);
            // Adding order fixes the indices used in CyclicUpdate_OnUpdateViewData: Connected
            // becomes 0 and Disconnect becomes 1.
            this.m_ImgList.Images.Add(Properties.Resources.Disconnect);
            // The rows show these icons through ImageIndex, which new rows leave unset until the
            // first cyclic update.
            this.listViewBoards.SmallImageList = this.m_ImgList;

            // Hide a menu item for advanced option
            this.menuitemAdvance.Visible = false;

            // Remove a column for Product in the device list
            this.listViewBoards.Columns.RemoveAt(COL_PRODUCT);
        }
        #endregion

        #region Form Events
        /// <summary>
        /// First fill of the rows and menu visibility when the form is shown.
        /// </summary>
        private void FormBoardList_Load(object sender, EventArgs e)
        {
            // Update device list
            UpdateDeviceList();
        }

        /// <summary>
        /// Hides the window instead of closing it, except when the MDI parent itself is closing.
        /// The instance therefore survives user closes, and IsAlive stays true.
        /// </summary>
        private void FormBoardList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an MdiFormClosing reason lets the close go ahead and lead to disposal.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                // Cancelling keeps the form and its list intact, so showing it again needs no
                // rebuild.
                e.Cancel = true;

                // The Board List window was closed by user.
                Hide();
            }
        }
        #endregion

        #region Popup Menu Event
        /// <summary>
        /// Collects the devices that decide enabled state and forwards the parent's per-feature
        /// counts to the dictionary overload. Without an MDIMainWnd parent, the items keep their
        /// previous enabled state.
        /// </summary>
        private void SetContextMenuStripEnable()
        {
            // Setting ContextMenuStrip item enable status
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                List<IDevice> list_selected = GetSelectedBoards();
                // With no selection, the counts come from every known device, so commands can be
                // enabled even though the click handlers, which read only the selection, will then
                // find no device.
                if (list_selected == null || list_selected.Count == 0)
                {
                    list_selected = new List<IDevice>(this.m_Network.Devices);
                }
                // The parent turns the device list into counts keyed by the MDIMainWnd.Dict*
                // names; the overload below only compares those counts.
                Dictionary<string, int> dict_List = parent_form.GetMenuDictionary(list_selected);
                SetContextMenuStripEnable(dict_List);
            }
        }

        /// <summary>
        /// Sets Enabled for each item from the counts. Every key read here must be in the
        /// dictionary, or the indexer throws KeyNotFoundException. Most items are enabled when
        /// their count is above zero.
        /// </summary>
        private void SetContextMenuStripEnable(Dictionary<string, int> menuDict)
        {
            this.menuitemReconnect.Enabled = (menuDict[MDIMainWnd.DictReconnect] > 0);
            this.menuitemDisconnect.Enabled = (menuDict[MDIMainWnd.DictDisconnect] > 0);
            this.menuitemRefresh.Enabled = (menuDict[MDIMainWnd.DictRefresh] > 0);
            this.menuitemParameterList.Enabled = (menuDict[MDIMainWnd.DictParameter] > 0);
            this.menuitemAlarmLogs.Enabled = (menuDict[MDIMainWnd.DictAlarmLog] > 0);

            this.menuitemIOMonitor.Enabled = (menuDict[MDIMainWnd.DictPosIOMon] > 0);
            this.menuitemIOSetting.Enabled = (menuDict[MDIMainWnd.DictPosIOSet] > 0);
            this.menuitemMotionTest.Enabled = (menuDict[MDIMainWnd.DictPosTest] > 0);
            this.menuitemRepeatTest.Enabled = (menuDict[MDIMainWnd.DictPosRepeat] > 0);
            // Multi-motion test is gated by the same DictPosTest count as the single motion test.
            this.menuitemMultiMotionTest.Enabled = (menuDict[MDIMainWnd.DictPosTest] > 0);
            this.menuitemPositionTable.Enabled = (menuDict[MDIMainWnd.DictPosTable] > 0);
            // Auto-tuning needs a capable device and exactly one device counted: for example, 2
            // selected motion drives give DictDeviceCnt 2, so the item stays disabled.
            this.menuitemAutoTuning.Enabled = (menuDict[MDIMainWnd.DictAutotuning] > 0) && (menuDict[MDIMainWnd.DictDeviceCnt] == 1);

            this.menuItemSpeedTest.Enabled = (menuDict[MDIMainWnd.DictSpdTest] > 0);
            this.menuItemSpeedStatus.Enabled = (menuDict[MDIMainWnd.DictSpdStatus] > 0);
            this.menuItemSpeedOperationData.Enabled = (menuDict[MDIMainWnd.DictSpdOperData] > 0);

            this.menuitemIOGateSum.Enabled = (menuDict[MDIMainWnd.DictIOSummary] > 0);
            this.menuitemIOGateMonitor.Enabled = (menuDict[MDIMainWnd.DictIOMonitor] > 0);
            this.menuitemIOGateSetting.Enabled = (menuDict[MDIMainWnd.DictIOSetting] > 0);

            // Enabled only when exactly one of the two counts is 1 and the other is 0. For
            // example, IDPR=1 with IDPE=0 enables it, both 1 disables it, and IDPR=2 with IDPE=0
            // also disables it.
            if (menuDict[MDIMainWnd.DictConfigIDPR] == 1 && menuDict[MDIMainWnd.DictConfigIDPE] == 0 ||
                menuDict[MDIMainWnd.DictConfigIDPR] == 0 && menuDict[MDIMainWnd.DictConfigIDPE] == 1)
            {
                this.menuitemConfigID.Enabled = true;
            }
            else
            {
                this.menuitemConfigID.Enabled = false;
            }

            this.menuitemFirmwareUpdate.Enabled = (menuDict[MDIMainWnd.DictFWUpdate] > 0);
            // Bootloader update shares the firmware-update count DictFWUpdate.
            this.menuitemBootloaderUpdate.Enabled = (menuDict[MDIMainWnd.DictFWUpdate] > 0);
            this.menuitemNetbaseUpdate.Enabled = (menuDict[MDIMainWnd.DictNBUpdate] > 0);
            this.menuitemDownloadMotorDB.Enabled = (menuDict[MDIMainWnd.DictMotorDBDownload] > 0);
            // Requires a count of exactly 1, not just above zero, together with a single counted
            // device.
            this.menuitemEditMotorDB.Enabled = (menuDict[MDIMainWnd.DictMotorDBEdit] == 1) && (menuDict[MDIMainWnd.DictDeviceCnt] == 1);
            this.menuitemParameterCompare.Enabled = (menuDict[MDIMainWnd.DictParamCompare] > 0);
        }

        /// <summary>
        /// Unlike the enable pass, visibility is always computed from all devices, so the menu
        /// layout follows what is connected, not what is selected.
        /// </summary>
        private void SetContextMenuStripVisible()
        {
            // Setting ContextMenuStrip item visiblity
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                List<IDevice> all_List = new List<IDevice>(this.m_Network.Devices);
                Dictionary<string, int> dict_List = parent_form.GetMenuDictionary(all_List);
                SetContextMenuStripVisible(dict_List);
            }
        }

        /// <summary>
        /// Shows or hides whole groups, each with its separator, according to which device families
        /// have a non-zero count. Called from UpdateDeviceList rather than on every menu opening.
        /// </summary>
        private void SetContextMenuStripVisible(Dictionary<string, int> menuDict)
        {
            bool visibility = false;

            // Command Group
            this.menuitemReconnect.Visible = !this.m_option.GetOption("Remove Disconnected Device").Boolean;
            this.menuitemDisconnect.Visible = true;
            // Refresh appears when any position, speed or I/O device exists.
            this.menuitemRefresh.Visible = (menuDict[MDIMainWnd.DictPosition] > 0 || menuDict[MDIMainWnd.DictSpeed] > 0 || menuDict[MDIMainWnd.DictInOut] > 0);

            // Information Group
            visibility = (menuDict[MDIMainWnd.DictPosition] > 0 || menuDict[MDIMainWnd.DictSpeed] > 0);
            this.toolStripSeparatorCommon.Visible = visibility;
            this.menuitemParameterList.Visible = visibility;
            this.menuitemAlarmLogs.Visible = visibility;

            // Position Control Group
            visibility = (menuDict[MDIMainWnd.DictPosition] > 0);
            this.toolStripSeparatorPosition.Visible = visibility;
            this.menuitemIOMonitor.Visible = visibility;
            this.menuitemIOSetting.Visible = visibility;
            this.menuitemMotionTest.Visible = visibility;
            this.menuitemRepeatTest.Visible = visibility;
            this.menuitemMultiMotionTest.Visible = visibility;
            this.menuitemPositionTable.Visible = visibility;
            // Auto-tuning visibility uses its own count rather than the position group flag.
            this.menuitemAutoTuning.Visible = (menuDict[MDIMainWnd.DictAutotuning] > 0);

            // Speed Control Group
            visibility = (menuDict[MDIMainWnd.DictSpeed] > 0);
            this.toolStripSeparatorSpeed.Visible = visibility;
            this.menuItemSpeedTest.Visible = visibility;
            this.menuItemSpeedStatus.Visible = visibility;
            this.menuItemSpeedOperationData.Visible = visibility;

            // I/O Gate Control Group
            visibility = (menuDict[MDIMainWnd.DictInOut] > 0);
            this.toolStripSeparatorInOut.Visible = visibility;
            this.menuitemIOGateSum.Visible = visibility;
            this.menuitemIOGateMonitor.Visible = visibility;
            this.menuitemIOGateSetting.Visible = visibility;

            // Advanced Group
            visibility = (menuDict[MDIMainWnd.DictPosition] > 0 || menuDict[MDIMainWnd.DictSpeed] > 0 || menuDict[MDIMainWnd.DictInOut] > 0);
            this.toolStripSeparatorExt1.Visible = visibility;
            this.menuitemConfigID.Visible = visibility;

            // These five items are children of menuitemAdvance, which the constructor hides, so
            // these values only take effect if that parent item is shown.
            this.menuitemFirmwareUpdate.Visible = (menuDict[MDIMainWnd.DictFWUpdate] > 0);
            this.menuitemBootloaderUpdate.Visible = (menuDict[MDIMainWnd.DictFWUpdate] > 0);
            this.menuitemNetbaseUpdate.Visible = (menuDict[MDIMainWnd.DictNBUpdate] > 0);
            this.menuitemDownloadMotorDB.Visible = (menuDict[MDIMainWnd.DictMotorDBDownload] > 0);
            this.menuitemEditMotorDB.Visible = (menuDict[MDIMainWnd.DictMotorDBEdit] > 0);

            // Analysis Group
            visibility = (menuDict[MDIMainWnd.DictPosition] > 0 || menuDict[MDIMainWnd.DictSpeed] > 0);
            this.toolStripSeparatorExt2.Visible = visibility;
            this.menuitemParameterCompare.Visible = visibility;
        }

        /// <summary>
        /// Re-evaluates enabled state each time the menu opens, so it matches the selection at that
        /// moment.
        /// </summary>
        private void popmenuBoardList_Opening(object sender, CancelEventArgs e)
        {
            SetContextMenuStripEnable();
        }

        /// <summary>
        /// Reconnects only the selected devices that are currently not connected; connected ones
        /// are left alone.
        /// </summary>
        private void menuitemReconnect_Click(object sender, EventArgs e)
        {
            foreach (IDevice device in GetSelectedBoards())
            {
                if (!device.IsConnected)
                    this.m_Network.Reconnect(device.TargetID);
            }
        }

        /// <summary>
        /// Disconnects every selected device. The option passed tells the network layer whether to
        /// also remove the device from its list.
        /// </summary>
        private void menuitemDisconnect_Click(object sender, EventArgs e)
        {
            foreach (IDevice device in GetSelectedBoards())
            {
                this.m_Network.Disconnect(device.TargetID, this.m_option.GetOption("Remove Disconnected Device").Boolean);
            }
        }

        /// <summary>
        /// Asks Assistance to reload data for the selected devices, then has the MDI parent update
        /// all of its windows. An empty selection passes an empty list.
        /// </summary>
        private void menuitemRefresh_Click(object sender, EventArgs e)
        {
            List<IDevice> listDevice = GetSelectedBoards();
            // Passes a read-only wrapper so the receiver cannot change the list.
            Assistance.Instance.OnAllDataRefresh(listDevice.AsReadOnly());

            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
                parent_form.UpdateAllWnd();
        }

        private void menuitemParameterList_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Opens the window for the first resolvable selected device of any type; this may
                // be null when nothing is selected.
                parent_form.ShowParameterListWnd(GetSelectedFirstBoard());
            }
        }

        private void menuitemParameterCompare_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Passes every resolved selected device, of any type, to the comparison window.
                parent_form.ShowParameterCompareWnd(GetSelectedBoards());
            }
        }

        private void menuitemMotionTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Only motion-type devices qualify; with none selected, null is passed on to the
                // parent.
                parent_form.ShowMotionTestWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION));
            }
        }

        private void menuitemMultiMotionTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Opens the multi-axis window without passing the selection.
                parent_form.ShowMultiMotionTestWnd();
            }
        }

        private void menuitemRepeatTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Passes all selected motion devices; other selected types are dropped by the
                // typed helper.
                parent_form.ShowRepeatTestWnd(GetSelectedBoards(DEVICETYPE.DEVTYPE_MOTION));
            }
        }

        private void menuitemIOMonitor_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // First selected motion device, or null.
                parent_form.ShowIOMonitorWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION));
            }
        }

        private void menuitemIOSetting_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.ShowIOSettingWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION));
            }
        }

        private void menuitemIOGateSum_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // Summary window takes no device argument.
                parent_form.ShowIOGateSummaryWnd();
            }
        }

        private void menuitemIOGateMonitor_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // First selected I/O gate device, or null.
                parent_form.ShowIOGateMonitorWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_IOGATE));
            }
        }

        private void menuitemIOGateSetting_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.ShowIOGateSettingWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_IOGATE));
            }
        }

        private void menuitemPositionTable_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.ShowPositionTableWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION));
            }
        }

        private void menuitemAlarmLogs_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // First selected device of any type, or null.
                parent_form.ShowAlarmLogsWnd(GetSelectedFirstBoard());
            }
        }

        /// <summary>
        /// Runs the firmware writer on the selected devices, with status polling paused while the
        /// modal dialog is open, and reconnects each device afterwards. Nothing happens when no
        /// device is selected.
        /// </summary>
        private void menuitemFirmwareUpdate_Click(object sender, EventArgs e)
        {
            ROMWriter.FormROMWriter dlg = new ROMWriter.FormROMWriter(ROMWriter.ROMFILETYPE.FIRMWARE);
            // Clears the dialog's device list before filling it, so only this selection is
            // written.
            dlg.Devices.Clear();
            foreach (IDevice device in GetSelectedBoards())
            {
                if (device != null)
                {
                    dlg.Devices.Add(device);
                }
            }
            // Skips the dialog, and the pause and resume of polling, when nothing usable was
            // selected.
            if (dlg.Devices.Count > 0)
            {
                // Stops status polling so it does not run alongside the ROM writer during the
                // modal dialog.
                this.m_Network.Stop_ReadStatus();
                dlg.ShowDialog();
                // Walks the dialog's list after it closes, so the devices reconnected are the ones
                // the dialog was given. This reconnect step runs only for firmware updates, not
                // for the bootloader or netbase writers.
                foreach (IDevice device in dlg.Devices)
                {
                    if (device != null)
                    {
                        this.m_Network.Reconnect(device.TargetID);
                    }
                }
                // Resumes polling only after the reconnects have been requested.
                this.m_Network.Start_ReadStatus();
            }
            // Runs whether or not the dialog was shown, since the dialog is created before the
            // empty check.
            dlg.Dispose();
        }

        /// <summary>
        /// Same flow as the firmware update with the bootloader file type, but without reconnecting
        /// the devices afterwards.
        /// </summary>
        private void menuitemBootloaderUpdate_Click(object sender, EventArgs e)
        {
            ROMWriter.FormROMWriter dlg = new ROMWriter.FormROMWriter(ROMWriter.ROMFILETYPE.BOOTLOADER);
            dlg.Devices.Clear();
            foreach (IDevice device in GetSelectedBoards())
            {
                if (device != null)
                {
                    dlg.Devices.Add(device);
                }
            }
            if (dlg.Devices.Count > 0)
            {
                this.m_Network.Stop_ReadStatus();
                dlg.ShowDialog();
                this.m_Network.Start_ReadStatus();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Same flow with the netbase file type; devices are not reconnected afterwards.
        /// </summary>
        private void menuitemNetbaseUpdate_Click(object sender, EventArgs e)
        {
            ROMWriter.FormROMWriter dlg = new ROMWriter.FormROMWriter(ROMWriter.ROMFILETYPE.NETBASE);
            dlg.Devices.Clear();
            foreach (IDevice device in GetSelectedBoards())
            {
                if (device != null)
                {
                    dlg.Devices.Add(device);
                }
            }
            if (dlg.Devices.Count > 0)
            {
                this.m_Network.Stop_ReadStatus();
                dlg.ShowDialog();
                this.m_Network.Start_ReadStatus();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Writes a motor database file chosen by the user to every selected Motion device and then
        /// reconnects them. Selected devices that are not Motion instances are ignored.
        /// </summary>
        private void menuitemDownloadMotorDB_Click(object sender, EventArgs e)
        {
            List<Motion> motor_List = new List<Motion>();
            foreach (IDevice selected in GetSelectedBoards())
            {
                Motion motion = selected as Motion;
                if (motion != null)
                {
                    motor_List.Add(motion);
                }
            }
            // Returns before the file dialog when no Motion device is selected, so the user is not
            // asked for a file.
            if (motor_List.Count <= 0)
                return;

            // Load a database file
            System.Windows.Forms.OpenFileDialog file_dlg = new System.Windows.Forms.OpenFileDialog();
            file_dlg.Filter = Properties.Resources.StringText_BoardList_MotorDBFile;
            // Cancelling the file dialog leaves the devices untouched and skips the reconnect.
            if (file_dlg.ShowDialog() != DialogResult.OK)
                return;

            // Download a motor database onto the drive
            MotorDBDownloader.DownloadMotorDB(motor_List, file_dlg.FileName);

            // Reconnect the device
            foreach (IDevice selected in motor_List)
            {
                if (selected != null)
                    this.m_Network.Reconnect(selected.TargetID);
            }
        }

        /// <summary>
        /// Opens the motor database editor that matches the drive kind of the first selected
        /// device. Only motion devices are handled; other types do nothing.
        /// </summary>
        private void menuitemEditMotorDB_Click(object sender, EventArgs e)
        {
            IDevice selected_device = GetSelectedFirstBoard();
            if (selected_device == null)
                return;

            if (selected_device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = selected_device as Motion;
                // The NetBase check comes first, so a drive that also reports IsSERVODrive gets
                // the NetBase editor.
                if (motion.IsNetBaseDrive)
                {
                    FormSERVO2MotorDB dlg = new FormSERVO2MotorDB();
                    // The editor talks to the drive through the device's Command object.
                    dlg.Command = selected_device.Command;
                    dlg.ShowDialog();
                    dlg.Dispose();

                    return;
                }
                if (motion.IsSERVODrive)
                {
                    FormSERVOMotorDB dlg = new FormSERVOMotorDB();
                    dlg.Command = selected_device.Command;
                    dlg.ShowDialog();
                    dlg.Dispose();

                    return;
                }
                // STEP drives have no editor, so the click does nothing for them.
                if (motion.IsSTEPDrive)
                {
                    // Do not support yet for STEP motor

                    return;
                }
            }
        }

        /// <summary>
        /// Chooses the ID or address dialog from the first selected device's network name. The
        /// comparisons are exact, case-sensitive string matches, and any other network name does
        /// nothing.
        /// </summary>
        private void menuitemConfigID_Click(object sender, EventArgs e)
        {
            IDevice selected_device = GetSelectedFirstBoard();
            if (selected_device == null)
                return;

            // RS485 and MODBUS devices open the ID dialog only when the device reports
            // IsSupport_SetIDValue; otherwise nothing happens.
            if (selected_device.DeviceDesc.Network.Equals("RS485"))
            {
                if (selected_device.IsSupport_SetIDValue)
                {
                    FormIDSelect dlg = new FormIDSelect();
                    dlg.SelectDevice(selected_device);
                    dlg.ShowDialog();
                    dlg.Dispose();

                    return;
                }
            }
            else if (selected_device.DeviceDesc.Network.Equals("ETHERNET"))
            {
                FormIPConfig dlg = new FormIPConfig();
                // The IP configuration dialog gets every selected device, not just the first one
                // used to pick this branch.
                dlg.TargetDevices = GetSelectedBoards();
                dlg.ShowDialog();
                dlg.Dispose();

                return;
            }
            else if (selected_device.DeviceDesc.Network.Equals("MODBUS"))
            {
                if (selected_device.IsSupport_SetIDValue)
                {
                    FormIDSelect dlg = new FormIDSelect();
                    dlg.SelectDevice(selected_device);
                    dlg.ShowDialog();
                    dlg.Dispose();

                    return;
                }
            }
        }

        /// <summary>
        /// Opens auto-tuning only for a selected motion device; a null result skips the parent
        /// call.
        /// </summary>
        private void menuitemAutoTuning_Click(object sender, EventArgs e)
        {
            IDevice device = GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_MOTION);
            if (device != null)
            {
                MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
                if (parent_form != null)
                {
                    parent_form.ShowAutotuningtWnd(device);
                }
            }
        }


        /// <summary>
        /// On a left double-click, opens the main test or monitor window for the first selected
        /// device's type: motion test, speed test or I/O gate monitor. Other buttons and other
        /// types are ignored.
        /// </summary>
        private void listViewBoards_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IDevice selected_device = GetSelectedFirstBoard();
                if (selected_device == null)
                    return;

                // The parent is fetched before branching; each branch checks it for null, since
                // the form may have no MDIMainWnd parent.
                MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;

                if (selected_device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                {
                    if (parent_form != null)
                    {
                        parent_form.ShowMotionTestWnd(selected_device);
                    }
                }
                else if (selected_device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                {
                    if (parent_form != null)
                    {
                        parent_form.ShowSpeedTestWnd(selected_device);
                    }
                }
                else if (selected_device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                {
                    if (parent_form != null)
                    {
                        parent_form.ShowIOGateMonitorWnd(selected_device);
                    }
                }
            }
        }
        #endregion

        #region IDeviceForm Interface
        /// <summary>
        /// Reports the form's Visible flag; it turns false when the user closes the window, because
        /// FormClosing hides it.
        /// </summary>
        public bool IsVisible
        {
            get { return this.Visible; }
        }

        /// <summary>
        /// True until disposal, which happens only when the MDI parent closes.
        /// </summary>
        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }

        /// <summary>
        /// Rebuild order matters only loosely: rows are filled from the current device list first,
        /// then visibility is recomputed from the same device list.
        /// </summary>
        public void UpdateDeviceList()
        {
            InitializeViewData();

            // Setting ContextMenuStrip item visiblity
            SetContextMenuStripVisible();
        }

        /// <summary>
        /// Replaces every row with one built from the NetworkManager device list and always returns
        /// true. Virtual devices get a minimum version label and no Netbase or tooltip details.
        /// </summary>
        public bool InitializeViewData()
        {
            IList<IDevice> loadDevices = this.m_Network.Devices;

            // Suppresses repainting while rows are cleared and re-added; EndUpdate below must
            // always follow.
            this.listViewBoards.BeginUpdate();

            // Clearing drops the old rows and their icons; icons come back on the next cyclic
            // update.
            this.listViewBoards.Items.Clear();
            foreach (IDevice device in loadDevices)
            {
                ListViewItem item = new ListViewItem();

                // A new item starts with one subitem, the item text. It is padded to the column
                // count, for example up to 5 subitems after the constructor's removal, so the
                // fixed-index writes below stay in range.
                while (item.SubItems.Count < this.listViewBoards.Columns.Count)
                    item.SubItems.Add("");

                if (device.IsVirtual == false)
                {
                    // Device detail
                    item.SubItems[COL_PRODUCT].Text = device.TargetIDString;
                    // Bootloader-mode devices keep their product name with a suffix, for example
                    // "X (bootloader)".
                    if (device.IsBootloader == false)
                    {
                        item.SubItems[COL_TYPE].Text = device.ProductName;
                    }
                    else
                    {
                        item.SubItems[COL_TYPE].Text = string.Format("{0} (bootloader)", device.ProductName);
                    }

                    if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                    {
                        // A motion-type device is expected to be a Motion instance for HasMotor
                        // and MotorName.
                        Motion motion = device as Motion;
                        if (motion.HasMotor)
                        {
                            item.SubItems[COL_ADDITION].Text = string.Format("Motor: {0}", motion.MotorName);

                            if (motion.IsNetBaseDrive)
                            {
                                string nbVer = motion.NetbaseVersion;
                                // An empty Netbase version leaves the column blank instead of
                                // showing "Netbase Ver.".
                                if (nbVer.Length > 0)
                                {
                                    item.SubItems[COL_NETBASE].Text = string.Format("Netbase Ver.{0}", nbVer);
                                }
                            }
                        }
                    }
                    else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                    {
                        NetworkModule.Axis.Speed.DeviceSPD speed = device as NetworkModule.Axis.Speed.DeviceSPD;
                        if (speed.HasMotor)
                        {
                            item.SubItems[COL_ADDITION].Text = string.Format("Motor: {0}", speed.MotorName);

                            if (speed.IsNetBaseDrive)
                            {
                                string nbVer = speed.NetbaseVersion;
                                if (nbVer.Length > 0)
                                {
                                    item.SubItems[COL_NETBASE].Text = string.Format("Netbase Ver.{0}", nbVer);
                                }
                            }
                        }
                    }
                    else if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                    {

                    }

                    item.SubItems[COL_VERSION].Text = device.VersionString;
                    // For NetworkType 2, the row tooltip shows DeviceID; ShowItemToolTips is on in
                    // the designer.
                    if (device.NetworkType == 2)
                    {
                        item.ToolTipText = string.Format("BdID : {0}", device.DeviceID);
                    }
                }
                else
                {
                    // Device detail
                    item.SubItems[COL_PRODUCT].Text = device.TargetIDString;
                    item.SubItems[COL_TYPE].Text = device.ProductName;

                    if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                    {
                        Motion motion = device as Motion;
                        // Virtual motion rows show the motor only when a non-empty name exists.
                        if (motion.HasMotor && motion.MotorName.Length > 0)
                        {
                            item.SubItems[COL_ADDITION].Text = string.Format("Motor: {0}", motion.MotorName);
                        }
                    }
                    else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
                    {

                    }
                    else if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                    {

                    }

                    // Virtual rows show their version as a lower bound, for example "X or above".
                    item.SubItems[COL_VERSION].Text = string.Format("{0} or above", device.VersionString);
                }

                this.listViewBoards.Items.Add(item);
                // Tag holds the device object itself, which CyclicUpdate_OnUpdateViewData casts
                // back for every row.
                item.Tag = device;
            }
            // Sizing to content first and then to header size lets the header pass, which runs
            // last, decide the final widths.
            this.listViewBoards.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.listViewBoards.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            this.listViewBoards.EndUpdate();

            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }
        #endregion

        #region Public
        /// <summary>
        /// Periodic handler that sets each row's icon from its device state: virtual gives -1 (no
        /// image), connected gives 0, and disconnected gives 1.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewBoards.Items)
            {
                // Every row gets a Tag in InitializeViewData, so the cast assumes rows are only
                // added there.
                IDevice device = (IDevice)item.Tag;
                int connStatus = device.IsVirtual ? -1 : device.IsConnected ? 0 : 1;

                // Assigns only when the value changed, so unchanged rows are not redrawn every
                // cycle.
                if (item.ImageIndex != connStatus)
                {
                    item.ImageIndex = connStatus;
                }
            }
        }

        /// <summary>
        /// Resolves the first selected row whose subitem 0 id is still known to NetworkManager.
        /// Rows whose id no longer resolves are skipped, and null is returned when none match.
        /// </summary>
        public IDevice GetSelectedFirstBoard()
        {
            foreach (ListViewItem item in this.listViewBoards.SelectedItems)
            {
                IDevice device = this.m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as above, but returns the first resolvable selected device of the given
        /// type, or null.
        /// </summary>
        public IDevice GetSelectedFirstBoard(DEVICETYPE type)
        {
            foreach (ListViewItem item in this.listViewBoards.SelectedItems)
            {
                IDevice device = this.m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null && device.DeviceType == type)
                {
                    return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every resolvable selected device in selection order; an empty selection gives an
        /// empty list, never null.
        /// </summary>
        public List<IDevice> GetSelectedBoards()
        {
            List<IDevice> list = new List<IDevice>();
            foreach (ListViewItem item in this.listViewBoards.SelectedItems)
            {
                IDevice device = this.m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null)
                {
                    list.Add(device);
                }
            }
            return list;
        }

        /// <summary>
        /// Typed form of GetSelectedBoards; returns an empty list when no selected device has the
        /// type.
        /// </summary>
        public List<IDevice> GetSelectedBoards(DEVICETYPE type)
        {
            List<IDevice> list = new List<IDevice>();
            foreach (ListViewItem item in this.listViewBoards.SelectedItems)
            {
                IDevice device = this.m_Network.FindDevice(item.SubItems[0].Text);
                if (device != null && device.DeviceType == type)
                {
                    list.Add(device);
                }
            }
            return list;
        }

        /// <summary>
        /// Lets the MDI parent react to selection changes, for example to update its own menus or
        /// toolbars.
        /// </summary>
        private void listViewBoards_SelectedIndexChanged(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.OnBoardListSelectedIndexChanged();
            }
        }

        private void menuItemSpeedTest_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                // First selected speed device, or null.
                parent_form.ShowSpeedTestWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED));
            }
        }

        private void menuItemSpeedStatus_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.ShowSpeedStatusWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED));
            }
        }

        private void menuItemSpeedOperationData_Click(object sender, EventArgs e)
        {
            MDIMainWnd parent_form = this.MdiParent as MDIMainWnd;
            if (parent_form != null)
            {
                parent_form.ShowSpeedOperationDataWnd(GetSelectedFirstBoard(DEVICETYPE.DEVTYPE_SPEED));
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Holds the rows; FullRowSelect and HideSelection=false keep the selection visible, and
        /// the MouseDoubleClick and SelectedIndexChanged handlers are attached in
        /// InitializeComponent.
        /// </summary>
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
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorExt1;
        private System.Windows.Forms.ToolStripMenuItem menuitemParameterCompare;
        private System.Windows.Forms.ToolStripMenuItem menuitemReconnect;
        private System.Windows.Forms.ToolStripMenuItem menuitemDisconnect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorCommon;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSetting;
        /// <summary>
        /// Parent of the firmware, bootloader, netbase and motor database items; the constructor
        /// hides it.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem menuitemAdvance;
        private System.Windows.Forms.ToolStripMenuItem menuitemFirmwareUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemEditMotorDB;
        private System.Windows.Forms.ToolStripMenuItem menuitemDownloadMotorDB;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuitemIOGateSum;
        private System.Windows.Forms.ToolStripMenuItem menuitemConfigID;
        /// <summary>
        /// First designer column; the constructor removes it at index COL_PRODUCT.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripMenuItem menuitemAlarmLogs;
        private System.Windows.Forms.ToolStripMenuItem menuitemRefresh;
        private System.Windows.Forms.ToolStripMenuItem menuitemBootloaderUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemNetbaseUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuitemMultiMotionTest;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripMenuItem menuitemAutoTuning;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorExt2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorPosition;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorSpeed;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorInOut;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedTest;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedStatus;
        private System.Windows.Forms.ToolStripMenuItem menuItemSpeedOperationData;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBoardList));
            this.listViewBoards = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.popupmenuBoardList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuitemReconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorCommon = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParameterList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAlarmLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorPosition = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemIOMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemRepeatTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemMultiMotionTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemPositionTable = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAutoTuning = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorSpeed = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemSpeedTest = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpeedStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSpeedOperationData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorInOut = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemIOGateSum = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemIOGateSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorExt1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemConfigID = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemFirmwareUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemBootloaderUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemNetbaseUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemDownloadMotorDB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemEditMotorDB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorExt2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemParameterCompare = new System.Windows.Forms.ToolStripMenuItem();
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
            this.listViewBoards.SelectedIndexChanged += new System.EventHandler(this.listViewBoards_SelectedIndexChanged);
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
            this.toolStripSeparatorCommon,
            this.menuitemParameterList,
            this.menuitemAlarmLogs,
            this.toolStripSeparatorPosition,
            this.menuitemIOMonitor,
            this.menuitemIOSetting,
            this.menuitemMotionTest,
            this.menuitemRepeatTest,
            this.menuitemMultiMotionTest,
            this.menuitemPositionTable,
            this.menuitemAutoTuning,
            this.toolStripSeparatorSpeed,
            this.menuItemSpeedTest,
            this.menuItemSpeedStatus,
            this.menuItemSpeedOperationData,
            this.toolStripSeparatorInOut,
            this.menuitemIOGateSum,
            this.menuitemIOGateMonitor,
            this.menuitemIOGateSetting,
            this.toolStripSeparatorExt1,
            this.menuitemConfigID,
            this.menuitemAdvance,
            this.toolStripSeparatorExt2,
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
            // toolStripSeparatorCommon
            // 
            this.toolStripSeparatorCommon.Name = "toolStripSeparatorCommon";
            resources.ApplyResources(this.toolStripSeparatorCommon, "toolStripSeparatorCommon");
            // 
            // menuitemParameterList
            // 
            this.menuitemParameterList.Image = global::MainGUI.Properties.Resources.icon_paramlist;
            this.menuitemParameterList.Name = "menuitemParameterList";
            resources.ApplyResources(this.menuitemParameterList, "menuitemParameterList");
            this.menuitemParameterList.Click += new System.EventHandler(this.menuitemParameterList_Click);
            // 
            // menuitemAlarmLogs
            // 
            this.menuitemAlarmLogs.Image = global::MainGUI.Properties.Resources.icon_alarmlog;
            this.menuitemAlarmLogs.Name = "menuitemAlarmLogs";
            resources.ApplyResources(this.menuitemAlarmLogs, "menuitemAlarmLogs");
            this.menuitemAlarmLogs.Click += new System.EventHandler(this.menuitemAlarmLogs_Click);
            // 
            // toolStripSeparatorPosition
            // 
            this.toolStripSeparatorPosition.Name = "toolStripSeparatorPosition";
            resources.ApplyResources(this.toolStripSeparatorPosition, "toolStripSeparatorPosition");
            // 
            // menuitemIOMonitor
            // 
            this.menuitemIOMonitor.Image = global::MainGUI.Properties.Resources.icon_iomonitor;
            this.menuitemIOMonitor.Name = "menuitemIOMonitor";
            resources.ApplyResources(this.menuitemIOMonitor, "menuitemIOMonitor");
            this.menuitemIOMonitor.Click += new System.EventHandler(this.menuitemIOMonitor_Click);
            // 
            // menuitemIOSetting
            // 
            this.menuitemIOSetting.Image = global::MainGUI.Properties.Resources.icon_iosetting;
            this.menuitemIOSetting.Name = "menuitemIOSetting";
            resources.ApplyResources(this.menuitemIOSetting, "menuitemIOSetting");
            this.menuitemIOSetting.Click += new System.EventHandler(this.menuitemIOSetting_Click);
            // 
            // menuitemMotionTest
            // 
            this.menuitemMotionTest.Image = global::MainGUI.Properties.Resources.icon_motiontest;
            this.menuitemMotionTest.Name = "menuitemMotionTest";
            resources.ApplyResources(this.menuitemMotionTest, "menuitemMotionTest");
            this.menuitemMotionTest.Click += new System.EventHandler(this.menuitemMotionTest_Click);
            // 
            // menuitemRepeatTest
            // 
            this.menuitemRepeatTest.Image = global::MainGUI.Properties.Resources.icon_repeat;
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
            // menuitemPositionTable
            // 
            this.menuitemPositionTable.Image = global::MainGUI.Properties.Resources.icon_postable;
            this.menuitemPositionTable.Name = "menuitemPositionTable";
            resources.ApplyResources(this.menuitemPositionTable, "menuitemPositionTable");
            this.menuitemPositionTable.Click += new System.EventHandler(this.menuitemPositionTable_Click);
            // 
            // menuitemAutoTuning
            // 
            this.menuitemAutoTuning.Image = global::MainGUI.Properties.Resources.Opportunities_16x16;
            this.menuitemAutoTuning.Name = "menuitemAutoTuning";
            resources.ApplyResources(this.menuitemAutoTuning, "menuitemAutoTuning");
            this.menuitemAutoTuning.Click += new System.EventHandler(this.menuitemAutoTuning_Click);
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
            this.menuItemSpeedTest.Click += new System.EventHandler(this.menuItemSpeedTest_Click);
            // 
            // menuItemSpeedStatus
            // 
            this.menuItemSpeedStatus.Image = global::MainGUI.Properties.Resources.SpeedStatus_16x16;
            this.menuItemSpeedStatus.Name = "menuItemSpeedStatus";
            resources.ApplyResources(this.menuItemSpeedStatus, "menuItemSpeedStatus");
            this.menuItemSpeedStatus.Click += new System.EventHandler(this.menuItemSpeedStatus_Click);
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
            // menuitemIOGateSum
            // 
            this.menuitemIOGateSum.Image = global::MainGUI.Properties.Resources.icon_iosummary;
            this.menuitemIOGateSum.Name = "menuitemIOGateSum";
            resources.ApplyResources(this.menuitemIOGateSum, "menuitemIOGateSum");
            this.menuitemIOGateSum.Click += new System.EventHandler(this.menuitemIOGateSum_Click);
            // 
            // menuitemIOGateMonitor
            // 
            this.menuitemIOGateMonitor.Image = global::MainGUI.Properties.Resources.icon_iomonitor;
            this.menuitemIOGateMonitor.Name = "menuitemIOGateMonitor";
            resources.ApplyResources(this.menuitemIOGateMonitor, "menuitemIOGateMonitor");
            this.menuitemIOGateMonitor.Click += new System.EventHandler(this.menuitemIOGateMonitor_Click);
            // 
            // menuitemIOGateSetting
            // 
            this.menuitemIOGateSetting.Image = global::MainGUI.Properties.Resources.icon_iosetting;
            this.menuitemIOGateSetting.Name = "menuitemIOGateSetting";
            resources.ApplyResources(this.menuitemIOGateSetting, "menuitemIOGateSetting");
            this.menuitemIOGateSetting.Click += new System.EventHandler(this.menuitemIOGateSetting_Click);
            // 
            // toolStripSeparatorExt1
            // 
            this.toolStripSeparatorExt1.Name = "toolStripSeparatorExt1";
            resources.ApplyResources(this.toolStripSeparatorExt1, "toolStripSeparatorExt1");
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
            // toolStripSeparatorExt2
            // 
            this.toolStripSeparatorExt2.Name = "toolStripSeparatorExt2";
            resources.ApplyResources(this.toolStripSeparatorExt2, "toolStripSeparatorExt2");
            // 
            // menuitemParameterCompare
            // 
            this.menuitemParameterCompare.Name = "menuitemParameterCompare";
            resources.ApplyResources(this.menuitemParameterCompare, "menuitemParameterCompare");
            this.menuitemParameterCompare.Click += new System.EventHandler(this.menuitemParameterCompare_Click);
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
    }
}
