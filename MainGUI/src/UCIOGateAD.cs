/*
 * Displays one analog input channel of an IOGateAnalogIn device as its name, raw reading,
 * converted volts or milliamps, and a vertical track bar. Setting Device or calling
 * ChangeTargetDevice runs InitializeViewData, which sets the track bar range from the channel's
 * ValueRange code and forces a refresh. CyclicUpdate_OnUpdateViewData, also called from outside,
 * rewrites the text only when the raw value changes and moves the track bar only when the value
 * lies within its range.
 */
using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    public partial class UCIOGateAD : UserControl, ISingleDeviceForm
    {
        private IOGateAnalogIn m_TargetDevice = null;
        /// <summary>
        /// Channel index fixed at construction and used to index PinNames, ValueRange and ADValue.
        /// </summary>
        readonly private ushort m_iPinNo;
        /// <summary>
        /// Last raw value shown; the text is rewritten only when a new reading differs from it.
        /// </summary>
        private short m_advalue = 32767;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public UCIOGateAD(ushort iPinNo)
        {
            InitializeComponent();
            m_iPinNo = iPinNo;
        }

        private void UCIOGateAD_Load(object sender, EventArgs e)
        {

        }

        public bool IsVisible{
            get{
                return this.Visible;
            }
        }

        public bool IsAlive
        {
            get
            {
                return this.IsDisposed != true;
            }
        }

        public IDevice Device
        {
            // The as cast means a device that is not an IOGateAnalogIn clears the target to null.
            set { ChangeTargetDevice(value); }
            get
            {
                return m_TargetDevice;
            }
        }
        

        public void UpdateDeviceList()
        {            
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as IOGateAnalogIn;

            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if (m_TargetDevice != null && m_iPinNo < m_TargetDevice.IOPinNumber)
            {
                labelName.Text = (m_iPinNo < m_TargetDevice.PinNames.Length ? m_TargetDevice.PinNames[m_iPinNo] : "");
                // Resetting the cached value makes the next cyclic update rewrite the text, unless
                // the reading is itself 32767.
                m_advalue = 32767;

                // Range codes not listed here leave the track bar limits from the previous
                // setting.
                switch (m_TargetDevice.ValueRange[m_iPinNo])
                {
                    // -10 ~ 10V
                    // -5 ~ 5V
                    // -2.5 ~ 2.5V
                    case 0:
                    case 1:
                    case 2:
                    case 16:
                    case 17:
                    case 18:
                        trackBarValue.Maximum = 4096;
                        trackBarValue.Minimum = -4096;
                        break;

                    // 0 ~ 10V
                    // 0 ~ 20mA
                    case 3:
                    case 4:
                    case 19:
                        trackBarValue.Maximum = 8192;
                        trackBarValue.Minimum = 0;
                        break;
                }
            }
            else
            {
                labelName.Text = "";
                textBoxRawValue.Text = "0";
            }

            CyclicUpdate_OnUpdateViewData(this, new EventArgs());

            return true;
        }

        /// <summary>
        /// Any change on the matching target reloads this channel's view, whatever pin number is
        /// given.
        /// </summary>
        public void UpdateIOSettingValue(TARGET_ID target, ushort iPinNo)
        {
            if(m_TargetDevice != null && m_TargetDevice.TargetID == target)
            {
                InitializeViewData();
            }
        }

        public void UpdateDataofDevice(ITargetUpdateEvent  evt)
        {
            if (evt.EventType == EventType.TYPE_IOGATE)
            {
                InitializeViewData();
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, System.EventArgs e)
        {
            if (m_TargetDevice != null)
            {

                // ADC Value
                short advalue = m_TargetDevice.ADValue[m_iPinNo];
                double convertedvalue = (double)advalue;

                if (m_advalue != advalue)
                {
                    m_advalue = advalue;
                    textBoxRawValue.Text = advalue.ToString();
                    double volue_mA;
                    switch (m_TargetDevice.ValueRange[m_iPinNo])
                    {
                        // -10 ~ 10V
                        case 0:
                        case 16:
                            // The raw value is scaled linearly; with code 0 a reading of 2048
                            // gives 2048 × 10 / 4096 = 5.00V.
                            convertedvalue = convertedvalue * 10.0 / 4096.0;
                            labelConverted.Text = string.Format("{0:F2}V", convertedvalue);
                            break;

                        // -5 ~ 5V
                        case 1:
                        case 17:
                            convertedvalue = convertedvalue * 5.0 / 4096.0;
                            labelConverted.Text = string.Format("{0:F2}V", convertedvalue);
                            break;

                        // -2.5 ~ 2.5V
                        case 2:
                        case 18:
                            convertedvalue = convertedvalue * 2.5 / 4096.0;
                            labelConverted.Text = string.Format("{0:F2}V", convertedvalue);
                            break;

                        // 0 ~ 10V
                        case 3:
                        case 19:
                            // With code 3 a reading of 4096 gives 4096 × 10 / 8192 = 5.00V; with
                            // code 4 below, 8192 gives 20.00mA.
                            convertedvalue = convertedvalue * 10.0 / 8192.0;
                            labelConverted.Text = string.Format("{0:F2}V", convertedvalue);
                            break;

                        // 0 ~ 20mA
                        case 4:
                            volue_mA = convertedvalue * 20.0 / 8192.0;
                            labelConverted.Text = string.Format("{0:F2}mA", volue_mA);
                            break;
                    }
                }

                // TrackBar.Value throws when given a value outside Minimum..Maximum, so readings
                // out of range leave the bar where it is.
                if (trackBarValue.Value != advalue && advalue >= trackBarValue.Minimum && advalue <= trackBarValue.Maximum)
                {
                    trackBarValue.Value = advalue;
                }
            }
        }

    }


}
