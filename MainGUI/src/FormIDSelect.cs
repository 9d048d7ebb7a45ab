/*
 * Moves a chosen motion device to a free slave number on its own port. SelectDevice stores the
 * target before the form is shown, and the Load handler uses it to fill the drop-down with slave
 * numbers that no known device on that port holds: 0–15 for RS485 and 0–31 for MODBUS. Picking an
 * entry enables the Write button. The button parses the number, asks the network manager to change
 * the device's target ID, and reports the result in a message box.
 */
using System;
using System.Windows.Forms;
using NLog;

using NetworkModule;

namespace MainGUI
{
    public partial class FormIDSelect : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private NetworkManager m_Network = NetworkManager.Instance;
        private Assistance m_Assistance = Assistance.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Set only by SelectDevice, and null when the device given is not a Motion; then the list
        /// stays empty and Write does nothing.
        /// </summary>
        private Motion m_TargetDevice;
        public FormIDSelect()
        {
            InitializeComponent();
        }

        private void FormIDSelect_Load(object sender, EventArgs e)
        {
            OnUpdateViewData();
        }

        private void comboBoxSlaveNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The designer starts this button disabled, so a write needs a selected entry first.
            this.buttonUpdateSlaveNo.Enabled = true;
        }

        private void buttonUpdateSlaveNo_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.DeviceDesc.Network.Equals("RS485"))      //RS485
                {
                    CommandPlusR RS485Control = m_TargetDevice.Command as CommandPlusR;
                    if (RS485Control != null)
                    {
                        byte cmbSlaveNo;
                        // Entries are small decimal numbers, so a failed parse, such as empty
                        // text, just ends the click with no message.
                        if (!byte.TryParse(this.comboBoxSlaveNo.Text, out cmbSlaveNo))
                        {
                            return;
                        }

                        // The new ID keeps the device's current port and swaps only the slave
                        // number; the returned bool picks the success or error box.
                        if (m_Network.ChangeTargetID(m_TargetDevice, CommandPlusR.ToTargetID(RS485Control.PortNo, cmbSlaveNo)))
                        {
                            MessageBox.Show(Properties.Resources.StringMessage_GeneralConfig_Success, Properties.Resources.StringMessageTitle_IDSetting);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.StringMessage_GeneralConfig_Failed, Properties.Resources.StringMessageTitle_IDSetting, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                else if (m_TargetDevice.DeviceDesc.Network.Equals("MODBUS"))      //MODBUS
                {
                    CommandModbus control = m_TargetDevice.Command as CommandModbus;
                    if (control != null)
                    {
                        byte cmbSlaveNo;
                        if (!byte.TryParse(this.comboBoxSlaveNo.Text, out cmbSlaveNo))
                        {
                            return;
                        }

                        if (m_Network.ChangeTargetID(m_TargetDevice, CommandModbus.ToTargetID(control.PortNo, cmbSlaveNo)))
                        {
                            MessageBox.Show(Properties.Resources.StringMessage_GeneralConfig_Success, Properties.Resources.StringMessageTitle_IDSetting);
                        }
                        else
                        {
                            MessageBox.Show(Properties.Resources.StringMessage_GeneralConfig_Failed, Properties.Resources.StringMessageTitle_IDSetting, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Must be called before the form loads, because the Load handler builds the list from this
        /// target.
        /// </summary>
        public void SelectDevice(IDevice device)
        {
            m_TargetDevice = device as Motion;
        }

        private void OnUpdateViewData()
        {
            // Suspends redraw while up to 32 entries are added, paired with EndUpdate below.
            comboBoxSlaveNo.BeginUpdate();

            // Clearing first makes each call rebuild the list from the network's current devices.
            comboBoxSlaveNo.Items.Clear();
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.DeviceDesc.Network.Equals("RS485"))      //RS485
                {
                    CommandPlusR control = m_TargetDevice.Command as CommandPlusR;
                    if (control != null)
                    {
                        byte portNo = control.PortNo;

                        // Each free number is offered, so with slaves 0 and 3 present on the port
                        // the list begins 1, 2, 4.
                        for (byte targetNo = 0; targetNo < 16; ++targetNo)
                        {
                            TARGET_ID targetID = CommandPlusR.ToTargetID(portNo, targetNo);
                            if (m_Network.FindDevice(targetID) == null)
                            {
                                comboBoxSlaveNo.Items.Add(targetNo.ToString());
                            }
                        }
                    }
                }
                else if (m_TargetDevice.DeviceDesc.Network.Equals("MODBUS"))      //MODBUS
                {
                    CommandModbus control = m_TargetDevice.Command as CommandModbus;
                    if (control != null)
                    {
                        byte portNo = control.PortNo;

                        // MODBUS uses the same check over the wider range 0–31.
                        for (byte targetNo = 0; targetNo < 32; ++targetNo)
                        {
                            TARGET_ID targetID = CommandModbus.ToTargetID(portNo, targetNo);
                            if (m_Network.FindDevice(targetID) == null)
                            {
                                comboBoxSlaveNo.Items.Add(targetNo.ToString());
                            }
                        }
                    }
                }
            }

            comboBoxSlaveNo.EndUpdate();
        }
    }
}
