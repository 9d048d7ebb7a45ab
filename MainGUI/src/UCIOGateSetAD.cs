/*
 * Edits the input range, filter length and offset of one analog input pin. SelectDevice binds the
 * pin, reads the three parameter definitions from the device's IOSettingItems, and fills the range
 * list and the limits of the two number boxes. UpdateViewData then loads the pin's current values.
 * Any user edit enables Apply, which sends all three values with ConfigChannel and reloads the
 * view from the device.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// IO Gate Unit Variant IO Setting for AD
    /// </summary>
    public partial class UCIOGateSetAD : UserControl, IIOSettingForm
    {
        ////////////////////////////////////////////////////////
        // Field Member

        IOGateAnalogIn m_TargetDevice;  // io device
        readonly UInt16 m_PinNo;    // pin number
        /// <summary>
        /// Definitions come from IOSettingItems positions 0, 1 and 2. They stay unset, or keep an
        /// earlier device's, when the device lists fewer than three items.
        /// </summary>
        PARAMETER m_ParamRange; // Range parameter
        PARAMETER m_ParamFilterLen; // FilterLength Parameter
        PARAMETER m_ParamOffset;    // ADOffset Parameter

        /// <summary>
        /// Set during UpdateViewData so the change handlers do not enable Apply for values loaded
        /// from the device.
        /// </summary>
        bool m_bUpdatingViewData;   // while changing view data

        ////////////////////////////////////////////////////////
        // Window method
        public UCIOGateSetAD(UInt16 pinno)
        {
            InitializeComponent();
            m_PinNo = pinno;
        }

        ///////////////////////////////////////////////////
        // interface implement

        public void SelectDevice(IOGate device)
        {
            // A device that is not an IOGateAnalogIn leaves m_TargetDevice null, so UpdateViewData
            // and Apply do nothing even though the pin name may still be shown.
            m_TargetDevice = device as IOGateAnalogIn;
            if (device != null && m_PinNo < device.IOPinNumber)
            {
                labelName.Text = device.PinNames[m_PinNo];
                if (device.IOSettingItems.Count >= 3)
                {
                    // get parameter
                    // range
                    m_ParamRange = device.IOSettingItems[0];
                    List<string> names = new List<string>();
                    // Only values with a non-empty comment are listed. Apply maps the list
                    // position back to the range value it stands for.
                    for (int i = m_ParamRange.Min; i <= m_ParamRange.Max; i++)
                    {
                        string desc = m_ParamRange.GetComment(i);
                        if (!String.IsNullOrEmpty(desc))
                        {
                            names.Add(desc);
                        }
                    }
                    comboBoxRange.Items.Clear();
                    comboBoxRange.Items.AddRange(names.ToArray());
                    // FilterLen
                    m_ParamFilterLen = device.IOSettingItems[1];
                    ccRangeTextBoxFilterLen.SetReferneceParameter(m_ParamFilterLen);
                    // Offset
                    m_ParamOffset = device.IOSettingItems[2];
                    ccRangeTextBoxADOffset.SetReferneceParameter(m_ParamOffset);
                }
            }
            else
            {
                m_TargetDevice = null;
                labelName.Text = "";
            }
        }

        public void UpdateViewData()
        {
            if (m_TargetDevice != null)
            {
                m_bUpdatingViewData = true;
                int index = -1;
                if (m_ParamRange != null)
                {
                    // FindString matches the first item that starts with the comment text,
                    // ignoring case; with no match, index -1 clears the selection.
                    index = comboBoxRange.FindString(m_ParamRange.GetComment((int)m_TargetDevice.ValueRange[m_PinNo]));
                }
                comboBoxRange.SelectedIndex = index;
                ccRangeTextBoxFilterLen.Value = m_TargetDevice.FilterLength[m_PinNo];
                ccRangeTextBoxADOffset.Value = m_TargetDevice.ADOffset[m_PinNo];
                m_bUpdatingViewData = false;

                // Disabled after loading so that the loaded values count as the unchanged state.
                buttonApply.Enabled = false;
            }
        }

        private void comboBoxRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
            {
                buttonApply.Enabled = true;
            }
        }
        private void ccRangeTextBoxFilterLen_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (!m_bUpdatingViewData)
            {
                buttonApply.Enabled = true;
            }
        }

        private void ccRangeTextBoxADOffset_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (!m_bUpdatingViewData)
            {
                buttonApply.Enabled = true;
            }
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // With nothing selected, the pin's current range is sent unchanged. The filter
                // length and offset are narrowed to ushort and Int16.
                if (!m_TargetDevice.ConfigChannel(m_PinNo,
                    (ushort)(comboBoxRange.SelectedIndex >= 0 ? m_ParamRange.CommentedValueAt(comboBoxRange.SelectedIndex, m_TargetDevice.ValueRange[m_PinNo]) : (int)m_TargetDevice.ValueRange[m_PinNo]),
                    (ushort)ccRangeTextBoxFilterLen.Value,
                    (Int16)ccRangeTextBoxADOffset.Value))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
                }
            }
            // Reloads in every case, so after a failed call the boxes show the device's values
            // again and Apply is off.
            UpdateViewData();
        }
    }
}
