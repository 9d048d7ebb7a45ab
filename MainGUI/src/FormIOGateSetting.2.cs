/*
 * Edits the per-pin I/O settings of one selected IOGate device, with one settings control per pin
 * placed in flowLayoutPanel1. A device arrives through the UCTarget selector. Its TargetChanged
 * event calls ChangeTargetDevice, which stores the device, asks Assistance to load its settings
 * the first time, then calls InitializeViewData. InitializeViewData rebuilds or reuses the pin
 * controls, hands them the device and resizes the form. The buttons and the hidden menu items
 * share handlers that send default, ROM-load and ROM-save requests through Assistance and then
 * refresh the pin controls. Closing only hides the form unless the MDI parent is closing.
 */
using MainGUI.Properties;
using NLog;
using NetworkModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MainGUI
{
    public partial class FormIOGateSetting : Form, ISingleDeviceForm, IDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Singleton that carries every settings request (first load, defaults, ROM load and save)
        /// for the target device.
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Set only by ChangeTargetDevice; null when the selected device is not an IOGate.
        /// </summary>
        private IOGate m_TargetDevice = null;
        /// <summary>
        /// Pin controls in pin order, the same objects InitializeViewData puts into
        /// flowLayoutPanel1; its count is compared with IOPinNumber to decide whether to rebuild.
        /// </summary>
        private List<IIOSettingForm> m_lstIOSettings = new List<IIOSettingForm>();
        /// <summary>
        /// Null until the first rebuild, so the first device always counts as a different type and
        /// gets controls built, even one with zero pins.
        /// </summary>
        private NetworkModule.IOGATE_TYPE? m_CurrentIOType = null;

        #region Constructors
        public FormIOGateSetting()
        {
            InitializeComponent();

            controlTarget.m_ViewType = VIEWTYPE.IOGATE;

            // The menu items use the same click handlers as the three buttons, so hiding the strip
            // leaves every action reachable.
            menuStripIOGateSetting.Visible = false;
        }
        #endregion

        #region Events
        private void FormIOGateSetting_Load(object sender, EventArgs e)
        {
            // Hands the stored device back to the selector; the Device setter never assigns
            // m_TargetDevice, which changes only in ChangeTargetDevice.
            Device = m_TargetDevice;
        }
        private void FormIOGateSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the instance, so IsAlive stays true and the form can be
            // shown again. buttonClose and a lost target both end up here.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        private void buttonSetToDefault_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOGateSettingsSetToDefault(m_TargetDevice);

                // A virtual device gets its view rebuilt after the request; in every case, even
                // with no target, the pin controls are refreshed afterwards.
                if (m_TargetDevice.IsVirtual)
                {
                    InitializeViewData();
                }
            }
            UpdateViewData();
        }
        private void buttonLoadROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOGateSettingsLoadingFromROM(m_TargetDevice);

                // Same order as the defaults handler: request, optional rebuild for a virtual
                // device, then refresh.
                if (m_TargetDevice.IsVirtual)
                {
                    InitializeViewData();
                }
            }
            UpdateViewData();
        }
        private void buttonSaveROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Unlike the other two handlers, no view refresh follows the save request.
                m_Assistance.OnIOGateSettingsSavingToROM(m_TargetDevice);
            }
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region ISingleDeviceForm 인터페이스 구현
        public bool IsVisible { get { return this.Visible; } }
        public bool IsAlive { get { return !this.IsDisposed; } }
        
        public IDevice Device 
        { 
            // Reading returns the stored field, while writing passes the device to the selector
            // instead of storing it.
            get { return m_TargetDevice; } 
            set { controlTarget.SelectTarget(value); }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }
        public bool ChangeTargetDevice(IDevice device)
        {
            // Any IDevice that is not an IOGate becomes null, which InitializeViewData treats as
            // no target.
            m_TargetDevice = device as IOGate;
            // IOSettingsLoaded guards the request, so switching back to a device does not load its
            // settings again.
            if ((m_TargetDevice != null) && (!m_TargetDevice.IOSettingsLoaded))
            {
                m_Assistance.OnIOGateSettingsLoading(m_TargetDevice);// 최초만 로딩
            }
            // Always true, because InitializeViewData never returns false.
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            // Controls are rebuilt only when the pin count or I/O type differs from the current
            // controls, so a device with the same count and type reuses the existing controls. With a null target nothing
            // is rebuilt, and the existing controls get null through SelectDevice.
            if ((m_TargetDevice != null) && ((m_lstIOSettings.Count() != m_TargetDevice.IOPinNumber) || (m_CurrentIOType != m_TargetDevice.IO_Type)))
            {
                List<Control> lstCtrl = new List<Control>();
                m_CurrentIOType = m_TargetDevice.IO_Type;

                // 기존 Control들 정리
                Control[] oldCtrls = flowLayoutPanel1.Controls.Cast<Control>().ToArray();
                // Old controls were copied out first so they can be disposed after being detached;
                // the list is cleared with them so it never holds disposed controls.
                m_lstIOSettings.Clear();
                flowLayoutPanel1.Controls.Clear();
                foreach (Control oldCtrl in oldCtrls)
                {
                    oldCtrl.Dispose();
                }
                flowLayoutPanel1.PerformLayout();
                this.PerformLayout();

                // 새 컨트롤들 생성
                if (m_TargetDevice.IO_Type == NetworkModule.IOGATE_TYPE.IN_ANALOG)
                {
                    // Pins are numbered from 0 to IOPinNumber minus one; for example, an 8-pin
                    // gate gets controls for pins 0 through 7.
                    for (ushort nPinNo = 0; nPinNo < m_TargetDevice.IOPinNumber; ++nPinNo)
                    {
                        UCIOGateSetAD ctrl = new UCIOGateSetAD(nPinNo);
                        m_lstIOSettings.Add(ctrl);
                        lstCtrl.Add(ctrl);
                    }
                }
                else if (m_TargetDevice.IO_Type == NetworkModule.IOGATE_TYPE.OUT_ANALOG)
                {
                    for (ushort nPinNo = 0; nPinNo < m_TargetDevice.IOPinNumber; ++nPinNo)
                    {
                        UCIOGateSetDA ctrl = new UCIOGateSetDA(nPinNo);
                        m_lstIOSettings.Add(ctrl);
                        lstCtrl.Add(ctrl);
                    }
                }
                else if (m_TargetDevice.IO_Type == NetworkModule.IOGATE_TYPE.IN_COUNTER)
                {
                    for (ushort nPinNo = 0; nPinNo < m_TargetDevice.IOPinNumber; ++nPinNo)
                    {
                        UCIOGateSetCNT ctrl = new UCIOGateSetCNT(nPinNo);
                        m_lstIOSettings.Add(ctrl);
                        lstCtrl.Add(ctrl);
                    }
                }
                else if (m_TargetDevice.IO_Type == NetworkModule.IOGATE_TYPE.DUAL)
                {
                    for (ushort nPinNo = 0; nPinNo < m_TargetDevice.IOPinNumber; ++nPinNo)
                    {
                        UCIOGateSetLevelDir ctrl = new UCIOGateSetLevelDir(nPinNo);
                        m_lstIOSettings.Add(ctrl);
                        lstCtrl.Add(ctrl);
                    }
                }
                else
                {
                    // Any IO type not matched above falls here and gets UCIOGateSetLevel controls.
                    for (ushort nPinNo = 0; nPinNo < m_TargetDevice.IOPinNumber; ++nPinNo)
                    {
                        UCIOGateSetLevel ctrl = new UCIOGateSetLevel(nPinNo);
                        m_lstIOSettings.Add(ctrl);
                        lstCtrl.Add(ctrl);
                    }
                }
                // A single AddRange keeps the panel order equal to pin order and to
                // m_lstIOSettings.
                flowLayoutPanel1.Controls.AddRange(lstCtrl.ToArray());
                flowLayoutPanel1.PerformLayout();
                this.PerformLayout();
            }

            foreach (IIOSettingForm pin in m_lstIOSettings)
            {
                // Runs on every call, rebuilt or not, so reused controls switch to the new device;
                // with a null target they receive null.
                pin.SelectDevice(m_TargetDevice);
            }

            if (flowLayoutPanel1.Controls.Count > 0)
            {
                Control lastControl = flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1];
                // The width that ends the form just after the last pin control is that control's
                // right edge plus its right margin plus the form's width outside the panel.
                // Example: a control at X 400, width 150 and margin 3, in a 700-wide form with a
                // 650-wide panel, gives 400+150+3+50 = 603.
                int ExpectedWidth = lastControl.Location.X + lastControl.Width + lastControl.Margin.Right + (this.Width - flowLayoutPanel1.Width);
                if (this.Width != ExpectedWidth)
                {
                    // The width is applied only when it is not below MinimumSize.Width; otherwise
                    // the current width stays.
                    if (this.MinimumSize.Width <= ExpectedWidth)
                    {
                        this.Width = ExpectedWidth;
                    }
                }
            }
            UpdateViewData();
            return true;
        }
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // The event argument is ignored; every pin control refreshes whatever device or pin
            // changed.
            foreach (IIOSettingForm pin in m_lstIOSettings)
            {
                pin.UpdateViewData();
            }
        }
        public void CyclicUpdate_OnUpdateViewData(Object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
        }
        #endregion

        #region 내부 코드
        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // The cast is repeated in ChangeTargetDevice, so a non-IOGate device also ends up as a
            // null target.
            ChangeTargetDevice(e.Device as IOGate);
        }
        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // FormIOGateSetting_FormClosing turns this into a hide unless the MDI parent is
            // closing.
            Close();
        }
        /// <summary>
        /// Refreshes each pin control from its current device; it runs after every
        /// InitializeViewData and after the default and ROM-load requests.
        /// </summary>
        private void UpdateViewData()
        {
            foreach (IIOSettingForm pin in m_lstIOSettings)
            {
                pin.UpdateViewData();
            }
        }
        #endregion
    }
}
