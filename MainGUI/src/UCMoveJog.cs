/*
 * Lets the user jog one Motion axis from a WinForms panel and edit its jog speed. The owner calls
 * SelectTarget first, then InitializeViewData to bind and show the speed. After that it calls
 * OnUpdateViewData on each refresh and UpdateParameterValue when a drive parameter changes. Each
 * drive call that returns false is reported with the drive's last error function and code through
 * Assistance.ShowNetworkMessage.
 */
using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Jog panel of the motion test: the jog speed box is bound to the drive's JOGHIGHSPEED
    /// parameter, and each jog button moves the axis while it is held down (velocity move on
    /// MouseDown, stop on MouseUp), as in UCMiniMotionTest.
    /// </summary>
    public class UCMoveJog : UserControl
    {
        /// <summary>
        /// Null until SelectTarget is called; every handler checks it, so events raised before a
        /// target is chosen do nothing.
        /// </summary>
        private Motion m_TargetDevice = null;

        private readonly GroupBox groupBox = new GroupBox { Text = "Jog", Dock = DockStyle.Fill };
        private readonly Label labelSpeed = new Label { Text = "Speed", Left = 10, Top = 24, Width = 60 };
        private readonly CCRangeTextBox textBoxJogSpeed = new CCRangeTextBox { Left = 75, Top = 20, Width = 80, TextAlign = HorizontalAlignment.Center };
        private readonly Button buttonJogN = new Button { Text = "Jog -", Left = 10, Top = 50, Width = 70, Height = 30 };
        private readonly Button buttonJogP = new Button { Text = "Jog +", Left = 85, Top = 50, Width = 70, Height = 30 };

        public UCMoveJog()
        {
            groupBox.Controls.AddRange(new Control[] { labelSpeed, textBoxJogSpeed, buttonJogN, buttonJogP });
            Controls.Add(groupBox);

            // Edits in the speed box are written to the drive at once through Param_ValueChanged,
            // not held until a jog starts.
            textBoxJogSpeed.ValueChanged += Param_ValueChanged;
            // Jog - passes direction 0 and Jog + passes 1; both buttons call Stop on release, even
            // when no jog was started.
            buttonJogN.MouseDown += (s, e) => Jog(0);
            buttonJogP.MouseDown += (s, e) => Jog(1);
            buttonJogN.MouseUp += (s, e) => Stop();
            buttonJogP.MouseUp += (s, e) => Stop();
        }

        public void SelectTarget(Motion device)
        {
            m_TargetDevice = device;
        }

        public void InitializeViewData()
        {
            if (m_TargetDevice != null)
            {
                // Does nothing without a target, so it must follow SelectTarget or the box stays
                // unbound.
                textBoxJogSpeed.SetReferneceParameter(m_TargetDevice, "JOGHIGHSPEED");
                textBoxJogSpeed.ShowParameterValue();
            }
        }

        /// <summary>
        /// The jog buttons stay enabled while jogging, so that releasing one still stops the axis.
        /// </summary>
        public void OnUpdateViewData()
        {
            if (m_TargetDevice != null)
            {
                // Example: when the axis is busy but jogging, both buttons stay enabled and the
                // speed box is locked; when it is busy and not jogging, all three are locked.
                bool enable = !m_TargetDevice.IsBusy;
                textBoxJogSpeed.Enabled = enable;
                buttonJogN.Enabled = enable || m_TargetDevice.IsJogging;
                buttonJogP.Enabled = enable || m_TargetDevice.IsJogging;
            }
        }

        public void UpdateParameterValue(TARGET_ID target, uint iParamNo)
        {
            // Refreshes only when the change is for this axis and the parameter number equals the
            // bound box's ID; any other parameter is ignored.
            if (m_TargetDevice != null && m_TargetDevice.TargetID == target && iParamNo == textBoxJogSpeed.ID)
            {
                textBoxJogSpeed.ShowParameterValue();
            }
        }

        private void Jog(int iDir)
        {
            // Pressing a button while the axis is busy starts nothing; the speed box value is cast
            // to uint for MoveVelocity.
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveVelocity((uint)textBoxJogSpeed.Value, iDir))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void Stop()
        {
            if (m_TargetDevice != null && !m_TargetDevice.MoveStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void Param_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (m_TargetDevice != null && !m_TargetDevice.SetParameter(e.ID, e.Value))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }
    }
}
