/*
 * Keeps one selected Motion device and 22 pin editors (12 input, 10 output), each given its
 * direction and zero-based pin number in the constructor. When the target selector raises
 * TargetChanged, ChangeTargetDevice makes sure the device's parameters and I/O assign map are
 * loaded, points every pin editor at the device, and redraws them. The button and menu handlers
 * pass the device to the shared Assistance instance for the default, ROM and file operations. For
 * virtual devices they redraw all pins themselves; otherwise pins redraw one at a time when
 * UpdateDataofDevice receives IOASSIGNMAP_ASSIGN_CHANGED. Closing hides the form unless the MDI
 * parent is closing.
 */
using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    public partial class FormIOSetting : Form, ISingleDeviceForm
    {
        #region Member Variables
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Stays null until a Motion is chosen, because the `as Motion` cast turns any other device
        /// into null.
        /// </summary>
        private Motion m_TargetDevice = null;

        /// <summary>
        /// The array index is the pin number: it is given to iPinNo and used to route change
        /// events. The order must match the designer fields.
        /// </summary>
        private UCIOAssign[] lstInputPins;
        private UCIOAssign[] lstOutputPins;
        #endregion               

        #region Constructor / Destructor
        public FormIOSetting()
        {
            // 디자이너에서 생성된 코드.
            // 이 호출은 디자이너에 필요합니다.
            InitializeComponent();

            // Add any initialization after the InitializeComponent() call
            lstInputPins = new UCIOAssign[] {
                this.ioassignInputPin1, this.ioassignInputPin2, this.ioassignInputPin3, 
                this.ioassignInputPin4, this.ioassignInputPin5, this.ioassignInputPin6, 
                this.ioassignInputPin7, this.ioassignInputPin8, this.ioassignInputPin9,
                this.ioassignInputPin10, this.ioassignInputPin11, this.ioassignInputPin12};
            lstOutputPins = new UCIOAssign[] {
                this.ioassignOutputPin1, this.ioassignOutputPin2, this.ioassignOutputPin3, 
                this.ioassignOutputPin4, this.ioassignOutputPin5, this.ioassignOutputPin6, 
                this.ioassignOutputPin7, this.ioassignOutputPin8, this.ioassignOutputPin9,
                this.ioassignOutputPin10};

            // Numbers start at zero, so ioassignInputPin1 gets 0 and ioassignInputPin12 gets 11.
            // The same holds for outputs, which run from 0 to 9.
            for (byte i = 0; i < lstInputPins.Length; i++)
            {
                lstInputPins[i].bOutput = false;
                lstInputPins[i].iPinNo = i;
            }
            for (byte i = 0; i < lstOutputPins.Length; i++)
            {
                lstOutputPins[i].bOutput = true;
                lstOutputPins[i].iPinNo = i;
            }

            controlTarget.m_ViewType = NetworkModule.VIEWTYPE.VIEW_IOSETTING;
            controlTarget.DeviceType = NetworkModule.DEVICETYPE.DEVTYPE_MOTION;

            // 테스트 결과 이 그룹박스컨테이너는 Flowlayout 설정 양식을 따르지 않음.
            // 그러므로 폼 생성 시 이 menu의 visible을 false로 해서
            // 이 그룹박스컨테이너가 붙이고 나서 폼 크기가 변경되지 않도록 해준다.
            this.menuStripIOSetting.Visible = false;
        }
        #endregion

        #region Properties
        public bool IsVisible
        {
            get { return this.Visible; }
        }
        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }

        /// <summary>
        /// The getter returns the stored target, but the setter only forwards the value to the
        /// selector. m_TargetDevice changes only when ChangeTargetDevice runs.
        /// </summary>
        public IDevice Device
        {
            get { return m_TargetDevice; }
            set
            {
                controlTarget.SelectTarget(value);
            }
        }
        #endregion

        #region Methods
        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }
        /// <summary>
        /// A null or non-Motion device still reaches the pin loops, so every editor is pointed at
        /// null and redrawn. The method always returns true.
        /// </summary>
        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as Motion;
            if (m_TargetDevice != null)
            {
                // Parameters are requested before the assign map, and each is loaded only once per
                // device through its Loaded flag.
                if (!m_TargetDevice.ParameterLoaded)
                {
                    m_Assistance.OnParametersLoading(m_TargetDevice as Motion);
                }

                if (!m_TargetDevice.IOAssignMapLoaded)
                {
                    m_Assistance.OnIOAssignMapLoading(m_TargetDevice as Motion);
                }
            }

            foreach (UCIOAssign obj in lstInputPins)
            {
                obj.SelectTarget(m_TargetDevice);
            }
            foreach (UCIOAssign obj in lstOutputPins)
            {
                obj.SelectTarget(m_TargetDevice);
            }

            InitializeViewData();
            return true;
        }

        public bool InitializeViewData()
        {
            // With no device, the ROM controls keep whatever state the previous target left them
            // in.
            if (m_TargetDevice != null)
            {
                this.buttonLoadROM.Enabled = !m_TargetDevice.IsVirtual;
                this.buttonSaveROM.Enabled = !m_TargetDevice.IsVirtual;
                this.menuitemLoadROM.Enabled = !m_TargetDevice.IsVirtual;
                this.menuitemSaveToROM.Enabled = !m_TargetDevice.IsVirtual;
            }

            UpdateIOAssignMap();

            return true;
        }
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            switch (evt.EventType)
            {
                case EventType.TYPE_IOASSIGNMAP:
                    // Events for other targets are ignored. The cast relies on this event type
                    // always carrying IOAssignMapEventArgs.
                    if (m_TargetDevice != null &&
                        m_TargetDevice.TargetID == evt.Target)
                    {
                        IOAssignMapEventArgs e = (IOAssignMapEventArgs)evt;
                        if (e.IsOutputPin)
                        {
                            // This bound check drops numbers past the arrays; for example, an
                            // output PinNo of 10 is dropped because only 0 to 9 exist.
                            if (e.PinNo < lstOutputPins.Length)
                            {
                                lstOutputPins[e.PinNo].OnUpdateViewData();
                            }
                        }
                        else
                        {
                            if (e.PinNo < lstInputPins.Length)
                            {
                                lstInputPins[e.PinNo].OnUpdateViewData();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Refreshes only the target selector; the pin editors are refreshed through events or
        /// UpdateIOAssignMap.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
        }
        #endregion

        #region Events
        private void FormIOSetting_Load(object sender, EventArgs e)
        {
            // Reapplies the current target to the selector when the form is first shown; before
            // any selection this passes null.
            this.Device = m_TargetDevice;
        }
        private void FormIOSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling and hiding keeps the form and its pin editors for reuse, so IsAlive stays
            // true. Only an MDI parent shutdown really closes the form.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            ChangeTargetDevice(e.Device as Motion);
        }
        /// <summary>
        /// Close runs through FormIOSetting_FormClosing, so losing the target normally just hides
        /// the form.
        /// </summary>
        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            this.Close();
        }
        #endregion
          
        /// <summary>
        /// The menu item is wired to this same handler. Both do nothing without a target.
        /// </summary>
        private void buttonSetToDefault_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOAssignMapSetToDefault(m_TargetDevice);

                if (m_TargetDevice.IsVirtual)
                {
                    UpdateIOAssignMap();
                }
            }
        }

        private void buttonLoadROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOAssignMapLoadingFromROM(m_TargetDevice);

                if (m_TargetDevice.IsVirtual)
                {
                    UpdateIOAssignMap();
                }
            }
        }

        /// <summary>
        /// Saving does not change the shown map, so unlike the load handlers no redraw follows.
        /// </summary>
        private void buttonSaveROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOAssignMapSavingToROM(m_TargetDevice);
            }
        }

        private void buttonLoadFile_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOAssignMapLoadingFromFile(m_TargetDevice);

                if (m_TargetDevice.IsVirtual)
                {
                    UpdateIOAssignMap();
                }
            }
        }

        private void buttonSaveFile_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOAssignMapSavingToFile(m_TargetDevice);
            }
        }      

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Miscellaneous Methods
        /// <summary>
        /// Redraws all 22 editors from the device each editor was last given through SelectTarget.
        /// </summary>
        public void UpdateIOAssignMap()
        {
            foreach (UCIOAssign obj in lstInputPins)
            {
                obj.OnUpdateViewData();
            }
            foreach (UCIOAssign obj in lstOutputPins)
            {
                obj.OnUpdateViewData();
            }
        }
        #endregion              
    }
}
