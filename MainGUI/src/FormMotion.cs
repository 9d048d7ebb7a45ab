/*
 * Single-drive test window. A UCTarget selector picks the drive, and its TargetChanged event goes
 * through ChangeTargetDevice, which stores the drive as a Motion, hands it to the move and status
 * child controls, and swaps the on/off images and captions for step or servo drives. Each button
 * handler sends one command to the stored drive and shows the drive's last error when the command
 * returns false. CyclicUpdate_OnUpdateViewData is called from outside; it refreshes every child
 * control and the on/off picture, and locks the on, off and alarm-reset buttons while the drive is
 * busy. Closing only hides the window, and a warning ticker shows while the drive autotunes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
	using Pelrelix.Shared.Controls;
    using NLog;

    /// <summary>
    /// FormMotion motion 제어 form
    /// </summary>
    public partial class FormMotion : Form, ISingleDeviceForm, IAutotuningStateObserver
    {
        /// <summary>
        ///  log
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Assistance
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// AppOption
        /// </summary>
        private AppOptions m_option = AppOptions.Instance;
        /// <summary>
        /// Device
        /// </summary>
        private Motion m_TargetDevice = null;
        /// <summary>
        /// SVON image
        /// </summary>
        private Image imageON;
        /// <summary>
        /// SVOFF image
        /// </summary>
        private Image imageOFF;
		
		/// <summary>
		/// Attached to this form in the constructor; OnAutotuningStateChanged is the only place
		/// that shows or hides it.
		/// </summary>
		private readonly ViewTicker _ticker = new ViewTicker();
		
        /// <summary>
        /// FormMotion
        /// </summary>
        public FormMotion()
        {
            // Must run first: InitializeComponent sets controlTarget.DeviceType to DEVTYPE_NONE,
            // so the view type and device type below are assigned after it to replace that value.
            InitializeComponent();

            this.controlTarget.m_ViewType = NetworkModule.VIEWTYPE.VIEW_MOTIONTEST;
            this.controlTarget.DeviceType = NetworkModule.DEVICETYPE.DEVTYPE_MOTION;
            // Servo images are the default until ChangeTargetDevice sees a step drive.
            imageON = MainGUI.Properties.Resources.SVON;
            imageOFF = MainGUI.Properties.Resources.SVOFF;

			_ticker.Attach(this);
        }

        #region [Form Event]

        /// <summary>
        /// FormMotion_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMotion_Load(object sender, EventArgs e)
        {
            // The Device setter does not store the value. It only asks controlTarget to select it,
            // and m_TargetDevice changes only in ChangeTargetDevice, which the TargetChanged
            // handler calls.
            Device = m_TargetDevice;
        }

        /// <summary>
        /// FormMotion_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMotion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // hide
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                // Cancelling keeps the form and its state alive, so buttonClose and a lost target
                // both end here as a hide. Only a close caused by the MDI parent closing is let
                // through.
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// buttonOFF_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOFF_Click(object sender, EventArgs e)
        {
            // With no drive selected the click does nothing. Otherwise a false return means the
            // command failed; LastErrorFunction and LastErrorCode describe why, and IsSTEPDrive
            // picks the wording. The other command handlers follow the same pattern.
            if (m_TargetDevice == null)
            {
                return;
            }

            if (!m_TargetDevice.DriveEnable(false))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        /// <summary>
        /// buttonON_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonON_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
            {
                return;
            }

            if (!m_TargetDevice.DriveEnable(true))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        private void buttonAlarmReset_Click(object sender, System.EventArgs e)
        {
            if (m_TargetDevice == null)
            {
                return;
            }

            if (!m_TargetDevice.DriveAlarmReset())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        /// <summary>
        /// buttonStop_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStop_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
            {
                return;
            }

            if (!m_TargetDevice.MoveStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        /// <summary>
        /// buttonEStop_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEStop_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
            {
                return;
            }

            if (!m_TargetDevice.EmergencyStop())
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
            }
        }

        /// <summary>
        /// buttonClose_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region [Implementation of IDeviceForm]
        /// <summary>
        /// IsVisible
        /// </summary>
        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public bool IsAlive
        {
            get
            {
                return !IsDisposed;      // not bothering to check current thread
            }
        }

        /// <summary>
        /// 대상 Device를 설정한다.
        /// </summary>
        public IDevice Device
        {
            get
            {
                // Null until a Motion drive is selected, and null again after a device that is not
                // a Motion is picked.
                return (IDevice)m_TargetDevice;
            }
            set
            {
                this.controlTarget.SelectTarget(value);
            }
        }

        /// <summary>
        /// Device list를 갱신한다.
        /// </summary>
        public void UpdateDeviceList()
        {
            this.controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// ChangeTargetDevice
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool ChangeTargetDevice(IDevice device)
        {
            // The as-cast yields null for anything that is not a Motion, and that null is still
            // passed to every child control below.
            m_TargetDevice = device as Motion;

            if ((m_TargetDevice != null) && (!m_TargetDevice.ParameterLoaded))
            {
                // A drive whose parameters are not loaded yet gets a load request before the child
                // controls are given the drive.
                m_Assistance.OnParametersLoading(m_TargetDevice);
            }

            this.controlMovePosition.SelectTarget(m_TargetDevice);
            this.controlMoveJog.SelectTarget(m_TargetDevice);
            this.controlMoveOrigin.SelectTarget(m_TargetDevice);
            this.controlPositionStatus.SelectTarget(m_TargetDevice);
            this.controlAxisStatus.SelectTarget(m_TargetDevice);
            // With no drive, the images and button captions of the previously selected drive stay
            // as they were.
            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.IsSTEPDrive)
                {
                    imageON = MainGUI.Properties.Resources.STON;
                    imageOFF = MainGUI.Properties.Resources.STOFF;
                    this.buttonON.Text = MainGUI.Properties.Resources.StringText_MotionTest_STON;
                    this.buttonOFF.Text = MainGUI.Properties.Resources.StringText_MotionTest_STOFF;
                }
                else
                {
                    imageON = MainGUI.Properties.Resources.SVON;
                    imageOFF = MainGUI.Properties.Resources.SVOFF;
                    this.buttonON.Text = MainGUI.Properties.Resources.StringText_MotionTest_SVON;
                    this.buttonOFF.Text = MainGUI.Properties.Resources.StringText_MotionTest_SVOFF;
                }
            }

            // Always returns true, because InitializeViewData returns true unconditionally.
            return InitializeViewData();
        }

        /// <summary>
        /// 화면의 값을 최신 Device의 값으로 변경한다.
        /// </summary>
        /// <returns></returns>
        public bool InitializeViewData()
        {
            this.controlMovePosition.InitializeViewData();
            this.controlMoveJog.InitializeViewData();
            this.controlMoveOrigin.InitializeViewData();
            this.controlPositionStatus.InitializeViewData(false);
            this.controlAxisStatus.InitializeViewData();

	        // Re-checks autotuning so the ticker matches the newly selected drive.
	        OnAutotuningStateChanged();
            return true;
        }
        #endregion

        #region [Implemetation of IAutotuningStateObserver]
        
		public void OnAutotuningStateChanged()
		{
			// With the null-conditional and ?? false, having no drive counts as not autotuning, so
			// the ticker hides.
			if (m_TargetDevice?.IsAutotuning ?? false)
			{
				_ticker.Show(Properties.Resources.StringText_Autotuning_MotionNotAvailable + " " + Properties.Resources.StringText_Autotuning_CloseAndAgain, TickerMessageType.Warning);
			}
			else
			{
				_ticker.Hide();
			}
		}
        #endregion

        /// <summary>
        /// UpdateDataofDevice
        /// </summary>
        /// <param name="evt"></param>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only parameter events are handled, and other event types are ignored. An event that
            // reports EventType.TYPE_PARAM must be a ParameterEventArgs, or the cast throws
            // InvalidCastException.
            if (evt.EventType == EventType.TYPE_PARAM)
            {
                ParameterEventArgs eArgs = (ParameterEventArgs)evt;

                // Only the three move controls receive the changed parameter number; position
                // status and axis status are not called here.
                this.controlMovePosition.UpdateParameterValue(eArgs.Target, eArgs.ParamNo);
                this.controlMoveJog.UpdateParameterValue(eArgs.Target, eArgs.ParamNo);
                this.controlMoveOrigin.UpdateParameterValue(eArgs.Target, eArgs.ParamNo);
            }
        }

        /// <summary>
        /// CyclicUpdate_OnUpdateViewData
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // The child controls refresh on every tick even with no drive selected; the picture
            // and buttons below update only when a drive is present.
            this.controlTarget.OnUpdateViewData(false);
            this.controlMovePosition.OnUpdateViewData();
            this.controlMoveJog.OnUpdateViewData();
            this.controlMoveOrigin.OnUpdateViewData();
            this.controlPositionStatus.OnUpdateViewData();
            this.controlAxisStatus.OnUpdateViewData();

            if (m_TargetDevice != null)
            {
                // The compare is by reference against imageON and imageOFF, so the PictureBox is
                // assigned only when the state flips. After a servo/step switch, the fields point
                // at new images and the next tick reassigns once.
                if (this.pictureBoxONOFF.Image != (m_TargetDevice.IsDriveEnabled ? this.imageON : this.imageOFF))
                {
                    this.pictureBoxONOFF.Image = (m_TargetDevice.IsDriveEnabled == true) ? this.imageON : this.imageOFF;
                }

                // Busy locks only on, off and alarm reset. The stop and emergency-stop buttons are
                // never disabled here.
                bool enable = (m_TargetDevice.IsBusy == false);

                // Each Enabled value is compared before it is assigned, so repeated ticks do not
                // set a value that has not changed.
                if (this.buttonOFF.Enabled != enable)
                {
                    this.buttonOFF.Enabled = enable;
                }

                if (this.buttonON.Enabled != enable)
                {
                    this.buttonON.Enabled = enable;
                }

                if (this.buttonAlarmReset.Enabled != enable)
                {
                    this.buttonAlarmReset.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// controlTarget_TargetChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // ChangeTargetDevice casts again. A device that is not a Motion arrives as null and
            // clears the target.
            ChangeTargetDevice(e.Device as Motion);
        }

        /// <summary>
        /// controlTarget_TargetLost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // 열려 있는 Device가 없어진경우에는 그냥 Close한다.
            this.Close();
        }

    }
}
