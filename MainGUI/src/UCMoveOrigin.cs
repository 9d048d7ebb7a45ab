/*
 * Lets the user start an origin search on one Motion axis with a single button. SelectTarget must
 * be called before the button does anything. OnUpdateViewData then keeps the button's enabled
 * state in step with the axis, and a failed start is reported through
 * Assistance.ShowNetworkMessage.
 */
using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Origin panel of the motion test: one button that starts the drive's origin search. The
    /// button is locked while the axis is busy.
    /// </summary>
    public class UCMoveOrigin : UserControl
    {
        private Motion m_TargetDevice = null;

        private readonly GroupBox groupBox = new GroupBox { Text = "Origin", Dock = DockStyle.Fill };
        private readonly Button buttonOrigin = new Button { Text = "Origin Search", Left = 10, Top = 20, Width = 145, Height = 30 };

        public UCMoveOrigin()
        {
            groupBox.Controls.Add(buttonOrigin);
            Controls.Add(groupBox);
            buttonOrigin.Click += buttonOrigin_Click;
        }

        public void SelectTarget(Motion device)
        {
            m_TargetDevice = device;
        }

        /// <summary>
        /// Empty, like UpdateParameterValue, because this panel binds no drive parameter.
        /// </summary>
        public void InitializeViewData()
        {
        }

        public void OnUpdateViewData()
        {
            if (m_TargetDevice != null)
                buttonOrigin.Enabled = !m_TargetDevice.IsBusy;
        }

        public void UpdateParameterValue(TARGET_ID target, uint iParamNo)
        {
        }

        private void buttonOrigin_Click(object sender, EventArgs e)
        {
            // IsBusy is checked again here because the button can still be enabled from the last
            // refresh after the axis has become busy.
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy && !m_TargetDevice.MoveOriginSingleAxis())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }
    }
}
