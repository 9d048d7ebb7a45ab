using System;
using System.Windows.Forms;
using NetworkModule;
using NetworkModule.Axis.Speed;

namespace MainGUI
{
    /// <summary>
    /// Speed test of a speed drive: its jog control runs the drive at a speed and direction, changes
    /// the speed, and stops it or stops it at once.
    /// </summary>
    public partial class FormSpeedMotion : Form, ISingleDeviceForm
    {
        #region members
        /// <summary>
        /// Set only in ChangeTargetDevice; null when nothing is selected.
        /// </summary>
        private DeviceSPD m_TargetDevice = null;
        #endregion members

        #region constructors
        public FormSpeedMotion()
        {
            InitializeComponent();

            // UCTarget
            controlTarget.m_ViewType = VIEWTYPE.VIEW_SPEEDTEST;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_SPEED;
        }
        #endregion constructors

        #region Events for form
        private void FormSpeedMotion_Load(object sender, EventArgs e)
        {
            Device = m_TargetDevice;
        }

        private void FormSpeedMotion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unless the MDI parent is closing, closing only hides the form.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion Events for form

        #region ISingleDeviceForm
        public bool IsVisible
        {
            get { return this.Visible; }
        }

        public bool IsAlive
        {
            get { return !this.IsDisposed; }
        }

        public IDevice Device
        {
            get { return m_TargetDevice; }
            set { controlTarget.SelectTarget(value); }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as DeviceSPD;
            speedJogControl.SelectTarget(m_TargetDevice);

            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            speedJogControl.InitializeViewData();
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // do nothing
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
            speedJogControl.OnUpdateViewData();
        }
        #endregion ISingleDeviceForm

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            ChangeTargetDevice(e.Device);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            Close();
        }
    }
}
