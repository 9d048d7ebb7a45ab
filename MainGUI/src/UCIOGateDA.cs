/*
 * Edits one analog output channel of an IO Gate device. An enable toggle, a number box and a
 * vertical track bar hold a pending value, and Apply writes that value with SetChannelValue.
 * UpdateIOSettingValue reads enable, value and range from the device, sets the box and bar limits
 * for that range, and passes the result to UpdateDAData. Every redraw path goes through
 * UpdateDAData, which turns Apply on when enable or value differ from the stored pair.
 * m_flagUpdating marks those redraws so the text and scroll handlers skip them.
 */
using NetworkModule;
using System;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// IO Gate DA
    /// </summary>
    public partial class UCIOGateDA : UserControl, ISingleDeviceForm
    {
        ////////////////////////////////////////////////////////
        // Field Member

        private NetworkModule.IOGateAnalogOut m_TargetDevice;   // IO Gate (DA) 
        /// <summary>
        /// Channel index fixed at construction; each device read checks it against IOPinNumber
        /// first.
        /// </summary>
        private readonly UInt16 m_iPinNo;
        /// <summary>
        /// Raw range code from ValueRange, read as IO_DA_RANGE for limits and unit conversion; zero
        /// when no channel is bound.
        /// </summary>
        private UInt16 m_DARange;
        /// <summary>
        /// Pending value; it equals the device's DAValue after a load or a successful Apply and
        /// differs after local edits.
        /// </summary>
        private Int32 m_nValue;
        /// <summary>
        /// Pending enable state, toggled locally by the enable button and sent only by Apply.
        /// </summary>
        private bool m_bEnabled;
        /// <summary>
        /// True while UpdateDAData writes the controls, so the change handlers do not treat those
        /// writes as user edits.
        /// </summary>
        private bool m_flagUpdating;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        ////////////////////////////////////////////////////////
        // Wndow method
        /// <summary>
        /// Construct new instance of UCIOGateDA
        /// </summary>
        /// <param name="iPinNo">Channel number</param>
        public UCIOGateDA(UInt16 iPinNo)
        {
            InitializeComponent();
            m_iPinNo = iPinNo;
            // Resource strings replace the designer's button texts.
            buttonEnable.Text = Properties.Resources.StringText_IOGateModule_Disable;
            buttonApply.Text = Properties.Resources.StringText_IOGateModule_Apply;
        }

        private void UCIOGateDA_Load(object sender, EventArgs e)
        {

        }

        private void buttonEnable_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null && m_iPinNo < m_TargetDevice.IOPinNumber)
            {
                // Only the pending enable flag flips; nothing reaches the device until Apply. The
                // text box and track bar are locked or unlocked with it.
                UpdateDAData(!m_bEnabled, m_nValue);
            }
        }

        private void ccRangeTextBoxNumber_TextChanged(object sender, EventArgs e)
        {
            if (!m_flagUpdating)
            {
                if (ccRangeTextBoxNumber.InRange)
                {
                    UpdateDAData(m_bEnabled, ccRangeTextBoxNumber.Value);
                }
                else
                {
                    // An out-of-range entry keeps the last valid pending value but blocks Apply
                    // until the text is valid again.
                    buttonApply.Enabled = false;
                }
            }
        }

        private void trackBarValue_Scroll(object sender, EventArgs e)
        {
            if (!m_flagUpdating)
            {
                // Dragging copies the bar position into the text box and the converted label
                // through UpdateDAData.
                UpdateDAData(m_bEnabled, trackBarValue.Value);
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null && m_iPinNo < m_TargetDevice.IOPinNumber)
            {
                if (!m_TargetDevice.SetChannelValue(m_iPinNo, m_bEnabled, m_nValue))
                {
                    // The return skips the final line, so Apply stays enabled and the same values
                    // can be sent again.
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
                    return;
                }
                else
                {
                    // Redraws from what the device now reports. The disable below is still needed
                    // because UpdateDAData only ever turns Apply on.
                    UpdateDAData(m_TargetDevice.ChannelEnable[m_iPinNo], m_TargetDevice.DAValue[m_iPinNo]);
                }
            }
            // Also reached when no channel is bound, which leaves Apply off.
            buttonApply.Enabled = false;
        }

        ///////////////////////////////////////////////////
        #region IDeviceForm member
        public bool IsVisible
        {
            get { return Visible; }
        }

        public bool IsAlive
        {
            get { return !IsDisposed; }
        }

        public IDevice Device
        {
            get
            {
                return m_TargetDevice;
            }
            set
            {
                // Setting a device reloads the whole view; a device that is not an IOGateAnalogOut
                // becomes null and the view resets.
                ChangeTargetDevice(value);
            }
        }
        public void UpdateDeviceList()
        {
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as IOGateAnalogOut;
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if (m_TargetDevice != null && m_iPinNo < m_TargetDevice.IOPinNumber)
            {
                // PinNames may be shorter than IOPinNumber; a missing name shows as empty.
                labelName.Text = (m_iPinNo < m_TargetDevice.PinNames.Length) ? m_TargetDevice.PinNames[m_iPinNo] : "";
            }
            else
            {
                labelName.Text = "";
            }
            // With no device, default(TARGET_ID) is passed and the null check in
            // UpdateIOSettingValue takes the reset branch; the result is always true.
            UpdateIOSettingValue((m_TargetDevice != null) ? m_TargetDevice.TargetID : default(TARGET_ID), m_iPinNo);
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only IOGate events for this device's TargetID and this control's pin trigger a
            // reload; events for other pins are ignored.
            if (evt.EventType == EventType.TYPE_IOGATE && m_TargetDevice != null
                && m_TargetDevice.TargetID == evt.Target)
            {
                // Events of type TYPE_IOGATE must be IOGatePinEventArgs, or this cast throws
                // InvalidCastException.
                IOGatePinEventArgs arg = (IOGatePinEventArgs)evt;
                if (m_iPinNo == arg.PinNo)
                {
                    UpdateIOSettingValue(m_TargetDevice.TargetID, m_iPinNo);
                }
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {

        }
        #endregion
        ///////////////////////////////////////////////////
        // set method

        /// <summary>
        /// update IO setting value of IO Gate module
        /// </summary>
        /// <param name="target">target ID</param>
        /// <param name="iPinNo">Channel number</param>
        private void UpdateIOSettingValue(TARGET_ID target, UInt16 iPinNo)
        {
            // With no device, another target, another pin or a pin the device lacks, enable, value
            // and range all reset to false and zero.
            if (m_TargetDevice != null && m_TargetDevice.TargetID == target && iPinNo == m_iPinNo && iPinNo < m_TargetDevice.IOPinNumber)
            {
                m_bEnabled = m_TargetDevice.ChannelEnable[iPinNo];
                m_nValue = m_TargetDevice.DAValue[iPinNo];
                m_DARange = m_TargetDevice.ValueRange[iPinNo];
            }
            else {
                m_bEnabled = false;
                m_nValue = 0;
                m_DARange = 0;
            }

            // Both ±10 V ranges get a signed scale of -25000..25000; every other range code gets
            // 0..25000.
            switch ((IO_DA_RANGE)m_DARange)
            {
                case IO_DA_RANGE.DARANGE_10_to_10:
                case IO_DA_RANGE.DARANGE_EX_10_to_10:
                    ccRangeTextBoxNumber.SetValueRange(-25000, 25000);
                    // Maximum is raised before Minimum is lowered; the designer starts the bar at
                    // 0..8192.
                    trackBarValue.Maximum = 25000;
                    trackBarValue.Minimum = -25000;
                    // Clamping keeps m_nValue inside the bar limits, since TrackBar.Value throws
                    // ArgumentOutOfRangeException outside Minimum..Maximum. A device value of
                    // 30000 becomes 25000, shown as 10.00V on a ±10 V range.
                    if (m_nValue > 25000) { m_nValue = 25000; }
                    else if (m_nValue < -25000) { m_nValue = -25000; }
                    break;
                default:
                    ccRangeTextBoxNumber.SetValueRange(0, 25000);
                    trackBarValue.Maximum = 25000;
                    trackBarValue.Minimum = 0;
                    // In these ranges a negative device value such as -100 becomes 0.
                    if (m_nValue > 25000) { m_nValue = 25000; }
                    else if (m_nValue < 0) { m_nValue = 0; }
                    break;
            }
            // The values passed here were just stored, so UpdateDAData sees no change and leaves
            // Apply as it was; the next line turns it off.
            UpdateDAData(m_bEnabled, m_nValue);

            buttonApply.Enabled = false;
        }

        private void UpdateDAData(bool bEnable, int Value)
        {
            m_flagUpdating = true;

            // update enable button
            buttonEnable.Text = (bEnable) ? Properties.Resources.StringText_IOGateModule_Enable : Properties.Resources.StringText_IOGateModule_Disable;
            // A disabled channel locks the text box and track bar, so only the enable button can
            // change it.
            ccRangeTextBoxNumber.Enabled = bEnable;

            // update DA number
            ccRangeTextBoxNumber.Value = Value;

            // update DA value
            double valueD = (double)Value;

            // Scales the count to the physical unit. With 12500, DARANGE_0_to_5 gives 2.50V, DARANGE_10_to_10 gives
            // 5.00V, DARANGE_1_to_5 gives 3.00V, DARANGE_0_to_20_C gives 10.00mA and DARANGE_EX_4_to_20_C gives 12.00mA.
            // With -25000, DARANGE_EX_10_to_10 gives -10.00V. A range not listed leaves the previous label
            // text.
            switch ((IO_DA_RANGE)m_DARange)
            {
                case IO_DA_RANGE.DARANGE_0_to_5:
                case IO_DA_RANGE.DARANGE_EX_0_to_5:
                    valueD = valueD * 5.0 / 25000.0;
                    labelConverted.Text = String.Format("{0:F2}V", valueD);
                    break;
                case IO_DA_RANGE.DARANGE_10_to_10:
                case IO_DA_RANGE.DARANGE_EX_10_to_10:
                    valueD = valueD * 10.0 / 25000.0;
                    labelConverted.Text = String.Format("{0:F2}V", valueD);
                    break;
                case IO_DA_RANGE.DARANGE_0_to_10:
                    // Same 25000-count full scale: 25000 gives 10.00V.
                    valueD = valueD * 10.0 / 25000.0;
                    labelConverted.Text = String.Format("{0:F2}V", valueD);
                    break;
                case IO_DA_RANGE.DARANGE_1_to_5:
                    // A count of 0 gives 1.00V, the bottom of the range.
                    valueD = valueD * 4.0 / 25000.0 + 1.0;
                    labelConverted.Text = String.Format("{0:F2}V", valueD);
                    break;
                case IO_DA_RANGE.DARANGE_0_to_20_C:
                case IO_DA_RANGE.DARANGE_EX_0_to_20_C:
                    valueD = valueD * 20.0 / 25000.0;
                    labelConverted.Text = String.Format("{0:F2}mA", valueD);
                    break;
                case IO_DA_RANGE.DARANGE_4_to_20_C:
                case IO_DA_RANGE.DARANGE_EX_4_to_20_C:
                    // A count of 0 gives 4.00mA and 25000 gives 20.00mA.
                    valueD = valueD * 16.0 / 25000.0 + 4.0;
                    labelConverted.Text = String.Format("{0:F2}mA", valueD);
                    break;
            }

            // update trackbar
            trackBarValue.Enabled = bEnable;
            trackBarValue.Value = Value;

            // jugde changed?
            if (m_bEnabled != bEnable
                || m_nValue != Value)
            {
                // The comparison uses the stored pair before it is overwritten below. Apply is
                // never turned off here, only by Apply itself, a load, or an invalid text entry.
                buttonApply.Enabled = true;
            }
            m_bEnabled = bEnable;
            m_nValue = Value;
            m_flagUpdating = false;
        }
    }
}
