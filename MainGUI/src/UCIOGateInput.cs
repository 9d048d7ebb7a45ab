/*
 * Shows and resets one digital input pin of an IOGateDigitalIO device. ChangeTargetDevice, which
 * the Device setter also reaches, stores the device. It then sets up the label and the status
 * button and calls CyclicUpdate_OnUpdateViewData once straight away. That same method later copies
 * the pin's bit from IOValue, its latch bit and its latch count into the controls. The two buttons
 * send clear-latch and clear-count requests for the same pin and report a failed request through
 * Assistance.ShowNetworkMessage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Shows one input pin of an IOGateDigitalIO: its live level, its latch flag and its latch
    /// count. The pin number is fixed at construction. The device is attached later through Device
    /// or ChangeTargetDevice.
    /// </summary>
    public class UCIOGateInput : UserControl, ISingleDeviceForm, IDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Null until a device is attached, and again after a device of another type is passed in.
        /// Every handler and the refresh check it before touching the device.
        /// </summary>
        IOGateDigitalIO m_TargetDevice = null;

        /// <summary>
        /// Used as the bit position in IOValue and LatchStatus, as the index into PinNames, and as
        /// the pin argument of the latch-count, clear-latch and clear-count calls.
        /// </summary>
        readonly ushort m_iPinNo;

        private System.ComponentModel.IContainer components = null;
        private CCIOButton buttonMainStatus;
        private System.Windows.Forms.Button buttonAction;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.Label labelName;

        public UCIOGateInput(ushort iPinNo)
        {
            InitializeComponent();

            m_iPinNo = iPinNo;
        }

        private void UCIOGateInput_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears this pin's latch flag on the device. The button text only changes when the next
        /// refresh reads LatchStatus again.
        /// </summary>
        private void buttonMainStatus_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
                return;
            if (!m_TargetDevice.ClearLatch(m_iPinNo))
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
        }

        /// <summary>
        /// Resets this pin's latch count. textBoxNumber is read-only and only changes when a
        /// refresh calls GetLatchCount again.
        /// </summary>
        private void buttonAction_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
                return;
            if (!m_TargetDevice.ClearLatchCount(m_iPinNo))
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
        }

        #region ISingleDeviceForm 멤버
        public bool IsVisible
        {
            get { return Visible; }
        }

        public bool IsAlive
        {
            get { return !IsDisposed; }
        }

        public NetworkModule.IDevice Device
        {
            get
            {
                return m_TargetDevice;
            }
            set
            {
                ChangeTargetDevice(value);
            }
        }

        public void UpdateDeviceList()
        {

        }

        /// <summary>
        /// Always returns true, because InitializeViewData has no path that returns false.
        /// </summary>
        public bool ChangeTargetDevice(NetworkModule.IDevice device)
        {
            // A device that is not an IOGateDigitalIO becomes null here. The panel then does
            // nothing on refresh, so it keeps whatever it last showed.
            m_TargetDevice = device as NetworkModule.IOGateDigitalIO;
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if (m_TargetDevice != null)
            {
                // A pin past the end of PinNames gets an empty label instead of an index
                // exception.
                labelName.Text = m_iPinNo < m_TargetDevice.PinNames.Length ?
                    m_TargetDevice.PinNames[m_iPinNo] : "";

                // The designer creates the status button with IsClickable false. It is switched on
                // only once a device is present, and it stays on if the device is later detached.
                buttonMainStatus.IsClickable = true;
                buttonMainStatus.SetColor(Color.Snow, Color.LawnGreen);
                buttonMainStatus.RefreshStatus();

                // Only a placeholder: with a device present, the refresh below overwrites it with
                // the real latch count.
                textBoxNumber.Text = "0";
            }

            // Refresh at once so the panel does not wait for the next cyclic tick. With no device
            // this does nothing.
            CyclicUpdate_OnUpdateViewData(this, new EventArgs());

            return true;
        }

        public void UpdateDataofDevice(NetworkModule.ITargetUpdateEvent evt)
        {
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Pin n is bit n of IOValue. For pin 3 the mask is 1 << 3 = 8, so an IOValue of
                // 0x0A reads as on.
                buttonMainStatus.Value = (m_TargetDevice.IOValue & (1 << m_iPinNo)) != 0;
                buttonMainStatus.Text = (m_TargetDevice.LatchStatus & (1 << m_iPinNo)) != 0 ? MainGUI.Properties.Resources.StringText_IOGate_InputLatched : "";

                textBoxNumber.Text = m_TargetDevice.GetLatchCount(m_iPinNo).ToString();
            }
        }
        #endregion ISingleDeviceForm 멤버

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and texts come from the control's resources. Code sets only the click wiring
        /// and the status button's starting state: not clickable, with Value false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateInput));
            this.buttonAction = new System.Windows.Forms.Button();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.buttonMainStatus = new CCIOButton();
            this.SuspendLayout();

            resources.ApplyResources(this.buttonAction, "buttonAction");
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.UseVisualStyleBackColor = true;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);

            resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.ReadOnly = true;

            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";

            this.buttonMainStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.buttonMainStatus, "buttonMainStatus");
            this.buttonMainStatus.IsClickable = false;
            this.buttonMainStatus.Name = "buttonMainStatus";
            this.buttonMainStatus.UseVisualStyleBackColor = false;
            this.buttonMainStatus.Value = false;
            this.buttonMainStatus.Click += new System.EventHandler(this.buttonMainStatus_Click);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonMainStatus);
            this.Controls.Add(this.buttonAction);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateInput";
            this.Load += new System.EventHandler(this.UCIOGateInput_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
