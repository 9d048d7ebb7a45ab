/*
 * Shows and edits the level and direction of one digital I/O pin on the selected device.
 * SelectDevice binds the device and sets the pin label. UpdateViewData copies the device's level
 * and direction into the two check boxes while raising a flag. The CheckedChanged handlers send
 * user clicks to the device, then refresh from it, and they skip the send for any change the
 * refresh itself caused.
 */
using System;
using System.Windows.Forms;

namespace MainGUI
{
    public partial class UCIOGateSetLevelDir : System.Windows.Forms.UserControl, IIOSettingForm
    {
        private NetworkModule.IOGateDigitalIO m_TargetDevice = null;
        /// <summary>
        /// Pin index fixed at construction; each use is guarded by a check against IOPinNumber, so
        /// an index past the pin count leaves the label empty and the boxes untouched.
        /// </summary>
        private readonly UInt16 m_PinNo = 0;
        /// <summary>
        /// True only while UpdateViewData assigns the boxes, so the handlers don't write a value
        /// that just came from the device back to it.
        /// </summary>
        private bool m_bUpdatingViewData = false;

        public UCIOGateSetLevelDir(UInt16 pinno) : base()
        {
            InitializeComponent();
            m_PinNo = pinno;

            //	Override text
            checkBoxLevel.Text = Properties.Resources.StringText_IOLevel_LowActive;
            checkBoxDirection.Text = Properties.Resources.StringText_IOGateModule_Input;
        }

        public void SelectDevice(NetworkModule.IOGate device)
        {
            // A device that is not an IOGateDigitalIO leaves this null, yet the label below may
            // still show the pin name.
            m_TargetDevice = device as NetworkModule.IOGateDigitalIO;

            if (device != null && m_PinNo < device.IOPinNumber)
            {
                labelName.Text = device.PinNames[m_PinNo];
            }
            else
            {
                labelName.Text = "";
            }
        }

        public void UpdateViewData()
        {
            if (m_TargetDevice != null && m_PinNo < m_TargetDevice.IOPinNumber)
            {
                m_bUpdatingViewData = true;

                // Assigning only on a difference avoids raising CheckedChanged for an unchanged
                // value; checked stands for a true level, which the handler labels high active.
                if (checkBoxLevel.Checked != m_TargetDevice.IOLevels[m_PinNo])
                {
                    checkBoxLevel.Checked = m_TargetDevice.IOLevels[m_PinNo];
                }
                // Checked stands for OUT; any other direction shows unchecked.
                if (checkBoxDirection.Checked != (m_TargetDevice.IOPinDir[m_PinNo] == NetworkModule.IO_DIR.OUT))
                {
                    checkBoxDirection.Checked = m_TargetDevice.IOPinDir[m_PinNo] == NetworkModule.IO_DIR.OUT;
                }

                m_bUpdatingViewData = false;
            }
        }

        //	checkBoxLevel
        private void checkBoxLevel_CheckedChanged(object sender, EventArgs e)
        {
            //	Set Display Text
            checkBoxLevel.Text = checkBoxLevel.Checked ? Properties.Resources.StringText_IOLevel_HighActive : Properties.Resources.StringText_IOLevel_LowActive;

            if (m_TargetDevice != null && !m_bUpdatingViewData)
            {
                if (!m_TargetDevice.SetIOLevel(m_PinNo, checkBoxLevel.Checked))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
                }

                // Re-reading from the device makes the box match the device's stored level after
                // the call, including after a failure, and the flag keeps that correction from
                // being sent again.
                UpdateViewData();
            }
        }

        //	checkBoxDirection
        private void checkBoxDirection_CheckedChanged(object sender, EventArgs e)
        {
            //	Set Display Text
            checkBoxDirection.Text = checkBoxDirection.Checked ? Properties.Resources.StringText_IOGateModule_Output : Properties.Resources.StringText_IOGateModule_Input;

            if (m_TargetDevice != null && !m_bUpdatingViewData)
            {
                if (!m_TargetDevice.SetIODirection(m_PinNo, checkBoxDirection.Checked ? NetworkModule.IO_DIR.OUT : NetworkModule.IO_DIR.IN))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
                }

                UpdateViewData();
            }
        }
    }
}
