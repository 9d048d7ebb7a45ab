/*
 * Creates one input indicator per index up to the largest input logic count of any motion device,
 * and one output indicator per index up to the largest output logic count, with at least 32 inputs
 * and 24 outputs. The target selector drives which device is shown: its TargetChanged event
 * reaches ChangeTargetDevice, which asks for any missing parameters and assignment map, then
 * rebinds and reinitializes every indicator. A cyclic handler refreshes the selector and all
 * indicators, while assignment map events refresh only the indicators they touch. Every indicator
 * update goes through the two lists, so the form stays usable after hiding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// I/O 모니터 화면
    /// </summary>
    public partial class FormIOMonitor : Form, ISingleDeviceForm
    {
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        NetworkManager m_Network = NetworkManager.Instance;
        Motion m_TargetDevice = null;
        Assistance m_Assistance = Assistance.Instance;
        AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Hold the same controls that are added to the panels, in index order; every update below
        /// iterates these lists, not the panel control collections.
        /// </summary>
        List<UCIO> lstInputs = new List<UCIO>();
        List<UCIO> lstOutputs = new List<UCIO>();

        public FormIOMonitor()
        {
            InitializeComponent();

            UCIO icontrol;

            // The defaults act as minimums: a motion device with 40 input logics and 16 output
            // logics gives PinCount 40 and LogicCount 24. The counts are fixed here, so devices
            // that appear later never resize the panels.
            int PinCount = 32;
            int LogicCount = 24;
            foreach (var dev in m_Network.Devices)
            {
                if (dev.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                {
                    Motion mdev = dev as Motion;
                    if (mdev != null)
                    {
                        PinCount = Math.Max(PinCount, mdev.InputLogics.Count);
                        LogicCount = Math.Max(LogicCount, mdev.OutputLogics.Count);
                    }
                }
            }

            flowLayoutPanelInput.Controls.Clear();
            for (int i = 0; i < PinCount; i++)
            {
                icontrol = new UCIO(false, (uint)i);
                icontrol.TabIndex = i;
                flowLayoutPanelInput.Controls.Add(icontrol);

                // Breaks the flow after indices 7, 15, 23 and so on, so 32 inputs give four full
                // rows and a count such as 36 leaves a last row of four.
                if ((i + 1) % 8 == 0)
                {
                    flowLayoutPanelInput.SetFlowBreak(icontrol, true);
                }

                lstInputs.Add(icontrol);
            }
            flowLayoutPanelOutput.Controls.Clear();
            for (int i = 0; i < LogicCount; i++)
            {
                icontrol = new UCIO(true, (uint)i);
                icontrol.TabIndex = i;
                flowLayoutPanelOutput.Controls.Add(icontrol);

                if ((i + 1) % 8 == 0)
                {
                    flowLayoutPanelOutput.SetFlowBreak(icontrol, true);
                }
                lstOutputs.Add(icontrol);                
            }

            // Limits the selector to motion devices, which ChangeTargetDevice also requires.
            controlTarget.m_ViewType = VIEWTYPE.VIEW_IOMONITOR;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_MOTION;
        }

        private void FormIOMonitor_Load(object sender, EventArgs e)
        {
            // Passes the stored target through the selector instead of assigning the field.
            Device = m_TargetDevice;
        }

        private void FormIOMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close reason except the MDI parent closing is cancelled, so the close button
            // and a lost target both just hide the form and keep its state.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                base.Hide();
            }
        }

        private void buttonIOSetting_Click(object sender, EventArgs e)
        {
            // Does nothing when the form has no MDIMainWnd parent; the target passed on may be
            // null.
            MDIMainWnd mdi = MdiParent as MDIMainWnd;
            if (mdi != null)
            {
                mdi.ShowIOSettingWnd(m_TargetDevice);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region ISingleDeviceForm 구현
        /// <summary>
        /// 폼의 표시 여부를 확인합니다.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.Visible;
            }
        }

        /// <summary>
        /// 폼이 유효한지 확인합니다.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                return !this.IsDisposed;
            }
        }

        /// <summary>
        /// 이 폼이 사용중인 장치 정보를 가져오거나 설정합니다.
        /// 이 정보는 각 폼마다 1개의 장치를 가집니다.
        /// </summary>
        public IDevice Device 
        {
            // Returns the last device given to ChangeTargetDevice, which need not be the value
            // just passed to the setter.
            get
            {
                return m_TargetDevice;
            }
            set
            {
                controlTarget.SelectTarget(value);
            }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// 타겟 장치을 변경합니다.
        /// </summary>
        public bool ChangeTargetDevice(IDevice device)
        {
            // Any device that is not a Motion becomes null, yet the indicators are still rebound
            // to null and reinitialized below.
            m_TargetDevice = device as Motion;
            if (m_TargetDevice != null)
            {
                // Missing parameters and the assignment map are requested before the indicators
                // are rebound and reinitialized.
                if (!m_TargetDevice.ParameterLoaded)
                {
                    m_Assistance.OnParametersLoading(m_TargetDevice);
                }
                if (!m_TargetDevice.IOAssignMapLoaded)
                {
                    m_Assistance.OnIOAssignMapLoading(m_TargetDevice);
                }
            }

            foreach (var control in lstInputs)
            {
                control.SelectTarget(m_TargetDevice);
            }
            foreach (var control in lstOutputs)
            {
                control.SelectTarget(m_TargetDevice);
            }
            // Always returns true, because InitializeViewData never reports failure.
            return InitializeViewData();
        }

        /// <summary>
        /// 데이터 뷰를 초기화합니다.
        /// </summary>
        public bool InitializeViewData()
        {
            foreach (var control in lstInputs)
            {
                control.InitializeViewData();
            }
            foreach (var control in lstOutputs)
            {
                control.InitializeViewData();
            }
            return true;
        }

        /// <summary>
        /// 타겟 장치로부터 Update Event를 수신했을 시 데이터 뷰에 갱신된 값 표시
        /// 구현시 OnUpdateDataofDevice 함수 사용 불가, 꼭 다른 이름으로 사용하길 권장함.
        /// </summary>
        /// <param name="evt">갱신된 항목 정보</param>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Ignores events for other targets and events that arrive while no device is selected.
            // The cast assumes every IOASSIGN_MAP event is an IOAssignMapEventArgs and throws
            // otherwise.
            if (evt.EventType == EventType.TYPE_IOASSIGNMAP && m_TargetDevice != null && m_TargetDevice.TargetID == evt.Target)
            {
                IOAssignMapEventArgs arg = (IOAssignMapEventArgs)evt;

                if (!arg.IsOutputPin)
                {
                    foreach (var control in lstInputs)
                    {
                        // Matching on either number refreshes both sides of a reassignment: logic
                        // 3 moved to pin 5 refreshes the control with LogicNo 3 and the one with
                        // PinNo 5.
                        if (control.LogicNo == arg.LogicNo || control.PinNo == arg.PinNo)
                        {
                            control.InitializeViewData();
                        }
                    }
                }
                else
                {
                    foreach (var control in lstOutputs)
                    {
                        if (control.LogicNo == arg.LogicNo || control.PinNo == arg.PinNo)
                        {
                            control.InitializeViewData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 주기적(Cyclic)인 InterTimer에 의거 실시간성이 보장되는 본 함수를 이용해 데이터 뷰를 갱신하며
        /// 타겟 장치로부터 실시간 데이터를 지속적으로 수신해와야 함.
        /// </summary>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // The selector is refreshed first, then inputs and outputs, on every timer tick.
            controlTarget.OnUpdateViewData(false);

            foreach (var control in lstInputs)
            {
                control.OnUpdateViewData();
            }
            foreach (var control in lstOutputs)
            {
                control.OnUpdateViewData();
            }
        }
        #endregion
        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // A non-motion device arrives as null and clears the target.
            ChangeTargetDevice(e.Device as Motion);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // The FormClosing handler cancels this close, so losing the target hides the form.
            this.Close();
        }
    }
}
