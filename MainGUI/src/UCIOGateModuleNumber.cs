/*
 * Shows one IO Gate device as a single row: a button with its target ID, a label naming the IO
 * kind, and one label per pin. SelectTarget binds the device, asks Assistance to load its IO
 * settings if they are not loaded, and rebuilds the row through InitializeViewData.
 * InitializeViewData then calls OnUpdateViewData. OnUpdateViewData compares each pin with the last
 * enable state and value it showed, so a label is rewritten only when that pin's data changed.
 * Clicking the button raises TargetSelected with the bound device.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// IO Gate className
    /// </summary>
    public partial class UCIOGateModuleNumber : UserControl, IIOGateSumary
    {

        ////////////////////////////////////////////////////////
        // Field Member
        private Assistance m_Assistance = Assistance.Instance;
        private IOGate m_TargetDevice = null;   // IO Gate
        /// <summary>
        /// One label per pin, in pin order; the list's count bounds the loops in OnUpdateViewData.
        /// </summary>
        private List<Label> m_lstIOs = new List<Label>();

        private IOGATE_TYPE m_IO_Type = IOGATE_TYPE.IO_ANALOG_IN;

        /// <summary>
        /// Last shown enable state per pin, recreated with IOPinNumber entries each time the row is
        /// rebuilt.
        /// </summary>
        private bool[] m_enableBackup = null;
        /// <summary>
        /// Last shown value per pin, with the same size and lifetime as the enable array.
        /// </summary>
        private Int32[] m_valueBackup = null;
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        ////////////////////////////////////////////////////////
        // Event Member
        public event EventHandler<DeviceEventArgs> TargetSelected;

        ////////////////////////////////////////////////////////
        // Wndow method
        public UCIOGateModuleNumber()
        {
            InitializeComponent();
        }

        private void buttonTarget_Click(object sender, EventArgs e)
        {
            if (TargetSelected != null)
            {
                // The device passed on may be null when no target has been selected.
                TargetSelected(this, new DeviceEventArgs() { Device = m_TargetDevice });
            }
        }

        public void SelectTarget(IOGate device)
        {
            m_TargetDevice = device;
            if (m_TargetDevice != null)
            {
                m_IO_Type = m_TargetDevice.IO_Type;
                // load setting value of IO
                if (!m_TargetDevice.IOSettingsLoaded)
                {
                    // The row below is built right after this call, using whatever values the
                    // device holds at that point.
                    m_Assistance.OnIOGateSettingsLoading(m_TargetDevice);
                }
            }
            InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if (m_TargetDevice != null)
            {
                buttonTarget.Text = m_TargetDevice.TargetIDString;

                switch (m_TargetDevice.IO_Type)
                {
                    case IOGATE_TYPE.IO_ANALOG_IN:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_AD;
                        break;
                    case IOGATE_TYPE.IO_ANALOG_OUT:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_DA;
                        break;
                    case IOGATE_TYPE.IO_COUNTER:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_Counter;
                        break;
                    default:
                        labelType.Text="";
                        break;
                }

                // Old labels are removed from the panel and disposed before new ones are made, so
                // switching devices leaves no stale controls behind.
                flowLayoutPanel1.Controls.Clear();
                foreach (Label oldLabel in m_lstIOs)
                {
                    oldLabel.Dispose();
                }
                m_lstIOs.Clear();
                if (m_TargetDevice.IOPinNumber > 0)
                {
                    m_enableBackup = new bool[m_TargetDevice.IOPinNumber];
                    m_valueBackup = new Int32[m_TargetDevice.IOPinNumber];
                    for (int i = 0; i < m_TargetDevice.IOPinNumber; i++)
                    {
                        // control initialize
                        Label lb = new Label();

                        lb.BorderStyle = BorderStyle.Fixed3D;
                        lb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        // Width depends on pin count. Eight pins at 62 wide plus 2 of margin take
                        // 8 × 64 = 512, the panel's minimum width; three pins take 3 × 82 = 246.
                        lb.Size = m_TargetDevice.IOPinNumber >= 4 ? new System.Drawing.Size(62, 23) : new System.Drawing.Size(80, 23);
                        lb.Margin = new Padding(1, 0, 1, 0);
                        lb.Text = "";

                        m_lstIOs.Add(lb);

                        // These starting values force the first OnUpdateViewData to write the
                        // labels. Value Int32.MaxValue differs from any reading except that exact
                        // value, and enable true makes a disabled DA channel show Disable at once.
                        m_enableBackup[i] = true;
                        m_valueBackup[i] = Int32.MaxValue;
                    }
                    flowLayoutPanel1.Controls.AddRange(m_lstIOs.ToArray());
                }
            }

            OnUpdateViewData();

            return true;
        }

        public void OnUpdateViewData()
        {
            if (m_TargetDevice != null)
            {
                // The subclass is chosen by IO_Type; each cast assumes IO_Type matches the
                // device's actual class.
                if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
                {
                    // receive event 
                    IOGateAnalogIn ioAD = m_TargetDevice as IOGateAnalogIn;
                    for (int i = 0; i < m_lstIOs.Count(); i++)
                    {
                        if (m_valueBackup[i] != ioAD.ADValue[i])
                        {
                            m_valueBackup[i] = ioAD.ADValue[i];
                            m_lstIOs[i].Text = ioAD.ADValue[i].ToString();
                        }
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
                {
                    // receive event 
                    IOGateAnalogOut ioDA = m_TargetDevice as IOGateAnalogOut;
                    for (int i = 0; i < m_lstIOs.Count(); i++)
                    {
                        // A change in enable rewrites the label: Disable for a channel turned off,
                        // or the current value for one turned on.
                        if (m_enableBackup[i] != ioDA.ChannelEnable[i])
                        {
                            m_enableBackup[i] = ioDA.ChannelEnable[i];
                            if (!m_enableBackup[i])
                            {
                                m_lstIOs[i].Text = "Disable";
                            }
                            else {
                                m_valueBackup[i] = ioDA.DAValue[i];
                                m_lstIOs[i].Text = m_valueBackup[i].ToString();
                            }
                        }
                        // While a channel is disabled, value changes are skipped, so its label
                        // keeps showing Disable. On the first pass an enabled channel is written
                        // here because its value backup is still Int32.MaxValue.
                        if (m_valueBackup[i] != ioDA.DAValue[i] && m_enableBackup[i])
                        {
                            m_valueBackup[i] = ioDA.DAValue[i];
                            m_lstIOs[i].Text = m_valueBackup[i].ToString();
                        }
                    }
                }
                else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_COUNTER)
                {
                    // receive event 
                    IOGateCounter ioCnt = m_TargetDevice as IOGateCounter;
                    for (int i = 0; i < m_lstIOs.Count(); i++)
                    {
                        if (m_valueBackup[i] != ioCnt.CounterValue[i])
                        {
                            m_valueBackup[i] = ioCnt.CounterValue[i];
                            m_lstIOs[i].Text = m_valueBackup[i].ToString();
                        }
                    }
                }
            }
        }
        ///////////////////////////////////////////////////
        // Receive Message
        public void UpdateIOSettingValue(TARGET_ID target, UInt16 iPinNo)
        {
        }

    }
}
