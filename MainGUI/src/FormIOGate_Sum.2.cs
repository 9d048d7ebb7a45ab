/*
 * Shows every network device of type IO as one summary module in flowLayoutPanel1 and forwards pin
 * changes and periodic refreshes to those modules. InitializeViewData disposes the old modules and
 * builds new ones from NetworkManager.Devices, using UCIOGateModuleNumber for analog-in,
 * analog-out and counter gates and UCIOGateModule for the other types. The "Ezi-IO Summary
 * Sorting" option switches from list order to grouping by IO type. Selecting a module opens that
 * device's monitor window through the MDI parent, and the settings button opens the settings
 * window.
 */
using NetworkModule;
using NLog;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MainGUI
{
    public partial class FormIOGate_Sum : Form, IDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Source of the device list, read again on every rebuild.
        /// </summary>
        private NetworkManager m_Network = NetworkManager.Instance;
        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        #region Constructors
        public FormIOGate_Sum()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void FormIOGate_Sum_Load(object sender, EventArgs e)
        {
            UpdateDeviceList();
        }
        private void FormIOGate_Sum_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing hides the form unless the MDI parent is closing, so the instance and its
            // modules stay in place for the next show.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void buttonIOSetting_Click(object sender, EventArgs e)
        {
            // When the form has no MDIMainWnd parent, the click does nothing; otherwise the
            // settings window is opened with null as the device.
            MDIMainWnd main = this.MdiParent as MDIMainWnd;
            if (main != null)
            {
                main.ShowIOGateSettingWnd(null);
            }
        }
        #endregion

        #region IDeviceForm 인터페이스 구현
        public bool IsVisible
        {
            get { return this.Visible; }
        }
        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }
        public void UpdateDeviceList()
        {
            // A change in the device list always rebuilds the whole panel rather than adding or
            // removing single modules.
            InitializeViewData();
        }
        public bool InitializeViewData()
        {
            // The controls are copied out before Clear so that each one can be disposed after it
            // is detached from the panel.
            Control[] oldControls = new Control[flowLayoutPanel1.Controls.Count];
            flowLayoutPanel1.Controls.CopyTo(oldControls, 0);
            flowLayoutPanel1.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }

            IList<IDevice> devices = m_Network.Devices;
            // With the option off, modules follow the order of NetworkManager.Devices. With it on,
            // seven passes group them as LEVEL, LEVEL_IN, LEVEL_OUT, DUAL, IN_ANALOG, OUT_ANALOG,
            // then IN_COUNTER. Example: DUAL A, LEVEL B, IN_ANALOG C, LEVEL D show as A B C D
            // unsorted and as B D A C sorted. Devices whose DeviceType is not IO are skipped in
            // both branches.
            if (m_option.GetOption("Ezi-IO Summary Sorting").Boolean == false)
            {
                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        // Analog and counter gates get the numeric module; every other IO type
                        // gets UCIOGateModule.
                        if (((IOGate)device).IO_Type != IOGATE_TYPE.IN_ANALOG && ((IOGate)device).IO_Type != IOGATE_TYPE.OUT_ANALOG && ((IOGate)device).IO_Type != IOGATE_TYPE.IN_COUNTER)
                        {
                            UCIOGateModule ucIO = new UCIOGateModule();
                            // Every module's selection goes to moduleIOGate_TargetSelected, which
                            // opens the monitor window for that device.
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(device as IOGate);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                        else
                        {
                            UCIOGateModuleNumber ucIO = new UCIOGateModuleNumber();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(device as IOGate);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }
            }
            else
            {
                // In the sorted branch, an IO device whose type matches none of the seven passes
                // is not shown at all.
                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.LEVEL)
                        {
                            UCIOGateModule ucIO = new UCIOGateModule();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.LEVEL_IN)
                        {
                            UCIOGateModule ucIO = new UCIOGateModule();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.LEVEL_OUT)
                        {
                            UCIOGateModule ucIO = new UCIOGateModule();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.DUAL)
                        {
                            UCIOGateModule ucIO = new UCIOGateModule();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.IN_ANALOG)
                        {
                            // From this pass on, the numeric module is used, matching the type
                            // split of the unsorted branch.
                            UCIOGateModuleNumber ucIO = new UCIOGateModuleNumber();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.OUT_ANALOG)
                        {
                            UCIOGateModuleNumber ucIO = new UCIOGateModuleNumber();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }

                foreach (IDevice device in devices)
                {
                    if (device.DeviceType == DEVICETYPE.IO)
                    {
                        IOGate IoDevice = device as IOGate;
                        if (IoDevice.IO_Type == IOGATE_TYPE.IN_COUNTER)
                        {
                            UCIOGateModuleNumber ucIO = new UCIOGateModuleNumber();
                            ucIO.TargetSelected += moduleIOGate_TargetSelected;
                            ucIO.SelectTarget(IoDevice);

                            flowLayoutPanel1.Controls.Add(ucIO);
                        }
                    }
                }
            }
            // Always returns true.
            return true;
        }
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only pin-state events are forwarded; every other event type is ignored by this form.
            if (evt.EventType == EventType.IOGatePinStateChanged)
            {
                IOGatePinEventArgs gateevt = (IOGatePinEventArgs)evt;
                // foreach casts each panel control to IIOGateSumary, so the panel must hold only
                // such modules. Every module receives the event's target and pin number.
                foreach (IIOGateSumary devsum in flowLayoutPanel1.Controls)
                {
                    devsum.UpdateIOSettingValue(gateevt.Target, gateevt.PinNo);
                }
            }
        }
        public void CyclicUpdate_OnUpdateViewData(Object sender, EventArgs e)
        {
            // Each module refreshes its own display; the same cast rule as in UpdateDataofDevice
            // applies.
            foreach (IIOGateSumary devsum in flowLayoutPanel1.Controls)
            {
                devsum.OnUpdateViewData();
            }
        }
        #endregion

        #region 내부 코드
        private void moduleIOGate_TargetSelected(object sender, DeviceEventArgs e)
        {
            // Opens the monitor window for the device the module reported; nothing happens when
            // there is no MDIMainWnd parent.
            MDIMainWnd main = MdiParent as MDIMainWnd;
            if (main != null)
            {
                main.ShowIOGateMonitorWnd(e.Device);
            }
        }
        #endregion

    }
}
