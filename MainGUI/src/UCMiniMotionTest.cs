/*
 * A small test panel for one motion axis that shows command and actual position and seven status
 * lamps, and lets the user jog, make relative or absolute moves and stop. ChangeTargetDevice binds
 * the device, loads its parameters if needed, ties the range text boxes to device parameters and
 * then fills the view through InitializeViewData. The periodic CyclicUpdate_OnUpdateViewData
 * redraws only the values that changed since its last run and enables controls from the busy and
 * connected state. Button handlers send motion commands and show a network message when one fails,
 * and Close raises MotionTestClosed for the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;
using NetworkModule;
using Nlog = NLog;

namespace MainGUI
{
    public partial class UCMiniMotionTest : System.Windows.Forms.UserControl, ISingleDeviceForm, IDeviceForm
    {
        private NetworkModule.Motion m_TargetDevice = null;
        private AppOptions m_option = AppOptions.Instance;
        private Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// Used only for the debug lines written on jog button press and release.
        /// </summary>
        private static readonly Nlog.Logger logger = Nlog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Lamp images: red for a set status, white for a clear one.
        /// </summary>
        private System.Drawing.Image imgON;
        private System.Drawing.Image imgOFF;

        /// <summary>
        /// Last values shown on screen. Positions start at Int32.MaxValue, so the first update
        /// writes the text unless the device reports exactly that value. The flags start false
        /// while the lamps start white from the designer, so a false status needs no first redraw.
        /// </summary>
        private Int32 backupCMDPOS = Int32.MaxValue;
        private Int32 backupACTPOS = Int32.MaxValue;
        private Boolean backupError = false;
        private Boolean backupServoEnable = false;
        private Boolean backupInposition = false;
        private Boolean backupMotioning = false;
        private Boolean backupOrigin = false;
        private Boolean backupPLimit = false;
        private Boolean backupNLimit = false;
        /// <summary>
        /// Raised by the Close button; the host decides what closing does.
        /// </summary>
        public event EventHandler MotionTestClosed = null;

        public UCMiniMotionTest() : base()
        {
            InitializeComponent();

            //	Param Range Textbox ValueChanged
            textBoxJogSpeed.ValueChanged += new System.EventHandler<RangeTextBoxEventArgs>(Param_ValueChanged);
            // Only jog speed, acceleration and deceleration are written to the device on edit;
            // move position and speed are read only when a move button is pressed.
            textBoxMoveAcc.ValueChanged += new System.EventHandler<RangeTextBoxEventArgs>(Param_ValueChanged);
            textBoxMoveDec.ValueChanged += new System.EventHandler<RangeTextBoxEventArgs>(Param_ValueChanged);

            imgOFF = Properties.Resources.bullet_white;
            imgON = Properties.Resources.bullet_red;
        }

        private void UCMiniMotionTest_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// e.ID and e.Value come from the edited box; with no device bound, the edit stays in the
        /// box only.
        /// </summary>
        private void Param_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (m_TargetDevice != null && !m_TargetDevice.SetParameter(e.ID, e.Value))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }



        #region Required Function for ISingleDeviceForm

        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public bool IsAlive
        {
            // Turns false once the control is disposed.
            get { return !this.IsDisposed; }
        }

        // Property
        public IDevice Device
        {
            get
            {
                return m_TargetDevice;
            }

            set
            {
                // The setter discards the bool returned by ChangeTargetDevice.
                ChangeTargetDevice(value);
            }
        }

        public void UpdateDeviceList()
        {
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            // A device that is not a Motion gives null; InitializeViewData then changes nothing
            // and the boxes keep their earlier bindings.
            m_TargetDevice = device as NetworkModule.Motion;

            if (m_TargetDevice != null)
            {
                if(!m_TargetDevice.ParameterLoaded)
                {
                    // Parameters are requested before the boxes below are bound to device
                    // parameters.
                    m_Assistance.OnParametersLoading(m_TargetDevice);
                }
                // Jog speed, acceleration and deceleration are bound to a parameter, and their
                // edits reach SetParameter through Param_ValueChanged; position and speed only
                // take a range from SWLMTPLUSVALUE and AXISMAXSPEED, checked below through
                // InRange.
                textBoxJogSpeed.SetReferneceParameter(m_TargetDevice, "JOGHIGHSPEED");
                textBoxMovePosition.SetValueRange(m_TargetDevice, "SWLMTPLUSVALUE");
                textBoxMoveSpeed.SetValueRange(m_TargetDevice, "AXISMAXSPEED");
                textBoxMoveAcc.SetReferneceParameter(m_TargetDevice, "AXISACCTIME");
                textBoxMoveDec.SetReferneceParameter(m_TargetDevice, "AXISDECTIME");
            }
            // InitializeViewData returns true in every path, including a null device.
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if (m_TargetDevice != null)
            {
                textBoxName.Text = m_TargetDevice.TargetIDShortString;
                textBoxJogSpeed.ShowParameterValue();
                // A value the user entered earlier is kept while it is still in range; otherwise
                // both move boxes fall back to 10000.
                if (!textBoxMovePosition.InRange)
                    textBoxMovePosition.Value = 10000;
                if (!textBoxMoveSpeed.InRange)
                    textBoxMoveSpeed.Value = 10000;
                textBoxMoveAcc.ShowParameterValue();
                textBoxMoveDec.ShowParameterValue();

                // P/A Type Check => Hide inposition status of picStatus2
                picStatus2.Visible = m_TargetDevice.IsSERVODrive;
            }

            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        // cyclic timer에서 호출됨
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            UInt32 wAS = 0;

            if (m_TargetDevice != null)
            {
                // Update Status
                if (backupCMDPOS != m_TargetDevice.CommandPos)
                {
                    backupCMDPOS = m_TargetDevice.CommandPos;
                    textBoxCMDPOS.Text = m_TargetDevice.CommandPos.ToString();
                }
                if (backupACTPOS != m_TargetDevice.ActualPos)
                {
                    backupACTPOS = m_TargetDevice.ActualPos;
                    textBoxACTPOS.Text = m_TargetDevice.ActualPos.ToString();
                }

                // Reading AxisStatus once gives all five bit tests below the same snapshot; the
                // servo lamp comes from IsDriveEnabled instead.
                wAS = m_TargetDevice.AxisStatus;

                // Example: with ERROR_HALT set in wAS and backupError false, the lamp turns red
                // and the cache becomes true; on later runs with the bit still set, nothing is
                // redrawn.
                if (backupError != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.ERROR_HALT) != 0))
                {
                    backupError = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.ERROR_HALT) != 0;
                    picStatus0.Image = backupError ? imgON : imgOFF;
                }
                if (backupServoEnable != m_TargetDevice.IsDriveEnabled)
                {
                    backupServoEnable = m_TargetDevice.IsDriveEnabled;
                    picStatus1.Image = backupServoEnable ? imgON : imgOFF;
                }
                if (backupInposition != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.INPOSITION) != 0))
                {
                    backupInposition = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.INPOSITION) != 0;
                    picStatus2.Image = backupInposition ? imgON : imgOFF;
                }
                if (backupMotioning != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.MOTION_PROCEED) != 0))
                {
                    backupMotioning = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.MOTION_PROCEED) != 0;
                    picStatus3.Image = backupMotioning ? imgON : imgOFF;
                }
                if (backupOrigin != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.ORIGIN_FOUND) != 0))
                {
                    backupOrigin = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.ORIGIN_FOUND) != 0;
                    picStatus4.Image = backupOrigin ? imgON : imgOFF;
                }
                if (backupPLimit != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.PLIMIT_DETECT) != 0))
                {
                    backupPLimit = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.PLIMIT_DETECT) != 0;
                    picStatus5.Image = backupPLimit ? imgON : imgOFF;
                }
                if (backupNLimit != ((wAS & (UInt32)NetworkModule.AxisStatusBitMask.NLIMIT_DETECT) != 0))
                {
                    backupNLimit = (wAS & (UInt32)NetworkModule.AxisStatusBitMask.NLIMIT_DETECT) != 0;
                    picStatus6.Image = backupNLimit ? imgON : imgOFF;
                }

                // Edits and moves are allowed only when the device is connected and not busy.
                Boolean jogEnable = (!m_TargetDevice.IsBusy && m_TargetDevice.IsConnected);
                Boolean bJog = m_TargetDevice.IsJogging;

                textBoxJogSpeed.Enabled = jogEnable;
                // Jog buttons stay enabled while IsJogging even if jogEnable is false, so the
                // pressed button still gets its MouseUp and sends MoveStop; a disabled control
                // receives no mouse events.
                buttonJogN.Enabled = jogEnable || bJog;
                buttonJogP.Enabled = jogEnable || bJog;

                textBoxMovePosition.Enabled = jogEnable;
                textBoxMoveSpeed.Enabled = jogEnable;
                textBoxMoveAcc.Enabled = jogEnable;
                textBoxMoveDec.Enabled = jogEnable;

                buttonMoveDec.Enabled = jogEnable;
                buttonMoveInc.Enabled = jogEnable;
                buttonMoveAbs.Enabled = jogEnable;

                // STOP depends only on the connection, so it stays usable during any motion.
                buttonSTOP.Enabled = m_TargetDevice.IsConnected;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // With no subscriber, the click does nothing.
            if (MotionTestClosed != null)
                MotionTestClosed(this, new EventArgs());

        }

        private void buttonJogN_MouseDown(object sender, MouseEventArgs e)
        {
            logger.Debug("Jog- Down");
            // Direction argument 0 jogs negative and 1 positive; while busy, the press is ignored
            // without a message.
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveVelocity((UInt32)textBoxJogSpeed.Value, 0))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonJogN_MouseUp(object sender, MouseEventArgs e)
        {
            logger.Debug("Jog- Up");
            // MouseUp sends MoveStop even when the press was ignored as busy, so releasing a jog
            // button stops whatever motion is running.
            if (m_TargetDevice != null && !m_TargetDevice.MoveStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonJogP_MouseDown(object sender, MouseEventArgs e)
        {
            logger.Debug("Jog+ Down");
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveVelocity((UInt32)textBoxJogSpeed.Value, 1))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonJogP_MouseUp(object sender, MouseEventArgs e)
        {
            logger.Debug("Jog+ Up");
            if (m_TargetDevice != null && !m_TargetDevice.MoveStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonMoveDec_Click(object sender, EventArgs e)
        {
            // A decrement is a relative move by the negated position; for example, position 10000
            // moves the axis by -10000.
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveSingleAxisIncPos(textBoxMovePosition.Value * -1, (UInt32)textBoxMoveSpeed.Value))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonMoveInc_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveSingleAxisIncPos(textBoxMovePosition.Value, (UInt32)textBoxMoveSpeed.Value))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonMoveAbs_Click(object sender, EventArgs e)
        {
            // The same position box serves as the absolute target here and as the relative
            // distance for the Inc and Dec buttons.
            if (m_TargetDevice != null && !m_TargetDevice.IsBusy
                && !m_TargetDevice.MoveSingleAxisAbsPos(textBoxMovePosition.Value, (UInt32)textBoxMoveSpeed.Value))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonSTOP_Click(object sender, EventArgs e)
        {
            // Unlike the move handlers, STOP has no IsBusy check and is sent in any state.
            if (m_TargetDevice != null && !m_TargetDevice.MoveStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }
        #endregion
    }
}
