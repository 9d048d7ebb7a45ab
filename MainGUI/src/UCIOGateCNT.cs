/*
 * Shows and drives one counter channel of an IOGateCounter device in a WinForms panel. The host
 * attaches a device through Device or ChangeTargetDevice, which calls InitializeViewData to set
 * the group title and refresh the view at once. CyclicUpdate_OnUpdateViewData then reads this
 * pin's half of the status word and its counter and latch values, and caches what it last showed
 * so only changed controls are repainted. The enable buttons decide between enabling and disabling
 * from that cached status, so what they do follows the last refresh rather than a fresh read of
 * the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NLog;
using NetworkModule;
using MainGUI.Properties;

namespace MainGUI
{
    public partial class UCIOGateCNT : UserControl, ISingleDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private IOGateCounter   m_TargetDevice = null;
        private readonly UInt16  m_iPinNo;
        /// <summary>
        /// Holds this pin's 16-bit status as seen at the last refresh and starts at 0. If the first
        /// status read is also 0, the change test finds nothing new, so the indicators and captions
        /// keep their designer images and text.
        /// </summary>
        private UInt32 m_uCounterStatus;

        /// <summary>
        /// The pin number is fixed for the control's lifetime. It picks which half of CounterStatus
        /// to use and which index to read in each value array.
        /// </summary>
        public UCIOGateCNT(UInt16 iPinNo)
        {
            InitializeComponent();
            m_iPinNo = iPinNo;
        }

        private void UCIOGateCNT_Load(object sender, EventArgs e)
        {

        }

        private void buttonCounterClear_Click(object sender, EventArgs e)
        {
            // Without a device set through Device or ChangeTargetDevice, the buttons do nothing.
            m_TargetDevice?.SetClearCounterValue(this.m_iPinNo);
        }

        private void buttonChEnable_Click(object sender, EventArgs e)
        {
            // The toggle reads the cached status. If the enable bit was set at the last refresh,
            // it asks for disable; otherwise it asks for enable. The CH1 mask serves both pins
            // because the refresh shifts pin 1's status down into the low half.
            if ((this.m_uCounterStatus & (uint)IOGateCounter.CNTSTATUS_CH1_ENABLED) != 0)
            {
                this.m_TargetDevice?.SetChannelEnable(this.m_iPinNo, false);
            }
            else
            {
                this.m_TargetDevice?.SetChannelEnable(this.m_iPinNo, true);
            }
        }

        private void buttonLTCAEnable_Click(object sender, EventArgs e)
        {
            if ((this.m_uCounterStatus & (uint)IOGateCounter.CNTSTATUS_CH1_LTCA_EN) != 0)
            {
                this.m_TargetDevice?.SetLatchAEnable(this.m_iPinNo, false);
            }
            else
            {            
                this.m_TargetDevice?.SetLatchAEnable(this.m_iPinNo, true);
            }
        }

        private void buttonLTCAClear_Click(object sender, EventArgs e)
        {
            this.m_TargetDevice?.SetClearLatchALatched(this.m_iPinNo);
        }

        private void buttonLTCBEnable_Click(object sender, EventArgs e)
        {
            if ((this.m_uCounterStatus & (uint)IOGateCounter.CNTSTATUS_CH1_LTCB_EN) != 0)
            {
                this.m_TargetDevice?.SetLatchBEnable(this.m_iPinNo, false);
            }
            else
            {
                this.m_TargetDevice?.SetLatchBEnable(this.m_iPinNo, true);
            }
        }

        private void buttonLTCBClear_Click(object sender, EventArgs e)
        {
            this.m_TargetDevice?.SetClearLatchBLatched(this.m_iPinNo);
        }

        private void buttonZLTCEnable_Click(object sender, EventArgs e)
        {
            if ((this.m_uCounterStatus & (uint)IOGateCounter.CNTSTATUS_CH1_ZLTC_EN) != 0)
            {
                this.m_TargetDevice?.SetZLatchEnable(this.m_iPinNo, false);
            }
            else
            {
                this.m_TargetDevice?.SetZLatchEnable(this.m_iPinNo, true);
            }

        }

        private void buttonZLTCClear_Click(object sender, EventArgs e)
        {
            this.m_TargetDevice?.SetClearZLatchLatched(this.m_iPinNo);
        }

        /// <summary>
        /// These caches start at Int32.MaxValue so the first refresh almost surely differs and
        /// overwrites the designer's placeholder text. A device value equal to Int32.MaxValue would
        /// leave that placeholder showing.
        /// </summary>
        private int m_nCounter_Value = Int32.MaxValue;
        private int m_nLTCA_Value = Int32.MaxValue;
        private int m_nLTCB_Value = Int32.MaxValue;
        private int m_nZLTC_Value = Int32.MaxValue;

        #region ISingleDeviceForm 

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }

        public IDevice Device
        {
            get { return m_TargetDevice; }
            // The setter goes through ChangeTargetDevice, so assigning here also rebuilds the
            // view.
            set { ChangeTargetDevice(value); }
        }

        public void UpdateDeviceList()
        {
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            // The as-cast turns any device that is not an IOGateCounter into null. That detaches
            // the control: the title goes blank and the buttons stop acting. The method still
            // reports true.
            m_TargetDevice = device as IOGateCounter;

            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            // The title is taken from PinNames only when the pin is below both IOPinNumber and the
            // length of PinNames; otherwise it is cleared. This keeps the array access in range.
            if ( m_TargetDevice != null && this.m_iPinNo < m_TargetDevice.IOPinNumber )
            {
                this.groupBoxCh.Text = this.m_iPinNo < m_TargetDevice.PinNames.Length ? m_TargetDevice.PinNames[this.m_iPinNo] : "";
            }
            else
            {
                this.groupBoxCh.Text = "";
            }
            
            // The value caches are not reset here. A newly attached device whose values match the
            // old ones leaves the text boxes as they are, which is correct because the values are
            // equal.
            CyclicUpdate_OnUpdateViewData(this, new EventArgs());

            return true;
        }

        public void UpdateIOSettingValue(NetworkModule.TARGET_ID target, UInt16 iPinNo)
        {
            // Targets are compared as UInt32, so a matching device rebuilds the whole view
            // whichever pin changed.
            if (m_TargetDevice != null && (UInt32)m_TargetDevice.TargetID == (UInt32)target)
            {
                InitializeViewData();
            }
        }
        
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Events of any type other than TYPE_IOGATE are ignored.
            if (evt.EventType == EventType.TYPE_IOGATE)
            {
                InitializeViewData();
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Pin 0 takes the low 16 bits and any other pin takes the high 16 bits. For
                // example, CounterStatus 0x00050003 gives 0x0003 for pin 0 and 0x0005 for pin 1.
                UInt32 uCnt_stat = m_iPinNo == 0 ? m_TargetDevice.CounterStatus : m_TargetDevice.CounterStatus >> 16;
                uCnt_stat &= 0xFFFF;

                // The images and captions are rewritten only when the status changes. A set bit
                // shows the red bullet and an unset bit shows the white one. An enabled feature's
                // button reads DIS, since a click would disable it.
                if (this.m_uCounterStatus != uCnt_stat)
                {
                    this.m_uCounterStatus = uCnt_stat;
                    pictureBoxChEnable.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_ENABLED) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxLTCAEnable.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCA_EN) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxLTCBEnable.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCB_EN) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxZLTCEnable.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_ZLTC_EN) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxLTCALatched.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCA_LATCHED) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxLTCBLatched.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCB_LATCHED) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxZLTCLatched.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_ZLTC_LATCHED) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxReset.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_RESET) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxTrigger.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_TRIGGER) != 0 ? Resources.bullet_red : Resources.bullet_white;
                    pictureBoxCP.Image = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_COMPARISON) != 0 ? Resources.bullet_red : Resources.bullet_white;

                    buttonChEnable.Text = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_ENABLED) != 0 ? "DIS" : "EN";
                    buttonLTCAEnable.Text = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCA_EN) != 0 ? "DIS" : "EN";
                    buttonLTCBEnable.Text = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_LTCB_EN) != 0 ? "DIS" : "EN";
                    buttonZLTCEnable.Text = (uCnt_stat & (uint)IOGateCounter.CNTSTATUS_CH1_ZLTC_EN) != 0 ? "DIS" : "EN";
                }

                // Each value is compared and updated on its own, so a change in one text box does
                // not repaint the others. The array is indexed directly by the pin number.
                if (this.m_nCounter_Value != m_TargetDevice.CounterValue[this.m_iPinNo])
                {
                    this.m_nCounter_Value = m_TargetDevice.CounterValue[this.m_iPinNo];
                    this.textBoxCounterValue.Text = this.m_nCounter_Value.ToString();
                }

                if (this.m_nLTCA_Value != m_TargetDevice.LatchAValue[this.m_iPinNo])
                {
                    this.m_nLTCA_Value = m_TargetDevice.LatchAValue[this.m_iPinNo];
                    this.textBoxLTCAValue.Text = this.m_nLTCA_Value.ToString();
                }

                if (this.m_nLTCB_Value != m_TargetDevice.LatchBValue[this.m_iPinNo])
                {
                    this.m_nLTCB_Value = m_TargetDevice.LatchBValue[this.m_iPinNo];
                    this.textBoxLTCBValue.Text = this.m_nLTCB_Value.ToString();
                }

                if (this.m_nZLTC_Value != m_TargetDevice.ZLatchValue[this.m_iPinNo])
                {
                    this.m_nZLTC_Value = m_TargetDevice.ZLatchValue[this.m_iPinNo];
                    this.textBoxZLTCValue.Text = this.m_nZLTC_Value.ToString();
                }
            }
        }

        #endregion
    }
}
