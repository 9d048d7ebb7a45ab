/*
 * Shows one output pin of an IOGateDigitalIO device: a label with the pin's name, a status button
 * that switches the output, and a button that starts or stops a trigger on that pin. A device
 * comes in through the Device setter or ChangeTargetDevice, which fills the view at once. After
 * that, CyclicUpdate_OnUpdateViewData reads the pin's bit from the device's TriggerStatus and
 * IOValue masks into the buttons. Each click sends the opposite of the state last read, and shows
 * a network message if the device call fails.
 */
using NetworkModule;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    public class UCIOGateOutput : UserControl, ISingleDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private readonly ushort m_iPinNo;
        /// <summary>
        /// Copied from the pin's TriggerStatus bit on each cyclic update; buttonAction_Click sends
        /// its inverse, so it is only as current as the last update.
        /// </summary>
        private bool m_IsTriggerRunning = false;
        private IOGateDigitalIO m_TargetDevice = null;


        public UCIOGateOutput(ushort iPinNo)
        {
            InitializeComponent();

            m_iPinNo = iPinNo;
        }


        private void UCIOGateOutput_Load(object sender, EventArgs e)
        {
        }



        private void buttonMainStatus_Click(object sender, EventArgs e)
        {
            if(m_TargetDevice != null)
            {
               // Asks for the opposite of the value shown, without changing the button here; the
               // next cyclic update shows what the device reports.
               if(!m_TargetDevice.SetOutput(m_iPinNo, !buttonMainStatus.Value))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode);
                }
            }
        }

        private void buttonAction_Click(object sender, EventArgs e)
        {
            if(m_TargetDevice != null)
            {
                // Passing the inverse of the cached state stops a running trigger and starts a
                // stopped one.
                if(!m_TargetDevice.StarTrigger(m_iPinNo, !m_IsTriggerRunning))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode);
                }
            }
        }




        // IDeviceForm member #######################################################
        public bool IsVisible { get { return this.Visible; } }
        public bool IsAlive { get { return !this.IsDisposed; } }

        public IDevice Device { get { return m_TargetDevice; } set { ChangeTargetDevice(value); } }

        public void UpdateDeviceList() { }

        public bool ChangeTargetDevice(IDevice device)
        {
            // The as-cast gives null for any other device type, and both click handlers and the
            // cyclic update then do nothing.
            m_TargetDevice = device as IOGateDigitalIO;

            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            if(m_TargetDevice != null)
            {
                // A pin number past the end of PinNames gets an empty label.
                labelName.Text = m_iPinNo < m_TargetDevice.PinNames.Length ? m_TargetDevice.PinNames[m_iPinNo] : "";

                buttonMainStatus.IsClickable = true;
                buttonMainStatus.SetColor(Color.Snow, Color.Tomato);
                buttonMainStatus.RefreshStatus();
            }

            // Fills the buttons now instead of waiting for the next cyclic tick; with a null
            // device it changes nothing, and true is returned either way.
            CyclicUpdate_OnUpdateViewData(this, new EventArgs());

            return true;
        }

        public void UpdateIOSettingValue(TARGET_ID target, ushort iPinNo)
        {
            ;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            ;
        }
        // ##########################################################################



        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // One bit per pin: for pin 3 the mask is 0x8, so TriggerStatus 0x0A counts as
                // running. C# takes a uint shift count modulo 32, so only pins 0 to 31 get
                // distinct bits.
                m_IsTriggerRunning = ((uint)m_TargetDevice.TriggerStatus & (1U << m_iPinNo)) != 0;
                // Manual switching is blocked while the pin's trigger runs.
                buttonMainStatus.IsClickable = !m_IsTriggerRunning;
                buttonMainStatus.Value = ((uint)m_TargetDevice.IOValue & (1U << m_iPinNo)) != 0;
                buttonAction.Text = m_IsTriggerRunning ? MainGUI.Properties.Resources.StringText_IOGate_Trigger_Stop : MainGUI.Properties.Resources.StringText_IOGate_Trigger_Start;
            }
        }

        private System.ComponentModel.IContainer components = null;
        private CCIOButton buttonMainStatus;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonAction;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateOutput));
            this.labelName = new System.Windows.Forms.Label();
            this.buttonAction = new System.Windows.Forms.Button();
            this.buttonMainStatus = new CCIOButton();
            this.SuspendLayout();
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // buttonAction
            // 
            resources.ApplyResources(this.buttonAction, "buttonAction");
            this.buttonAction.Name = "buttonAction";
            this.buttonAction.UseVisualStyleBackColor = true;
            this.buttonAction.Click += new System.EventHandler(this.buttonAction_Click);
            // 
            // buttonMainStatus
            // 
            this.buttonMainStatus.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMainStatus.IsClickable = false;
            resources.ApplyResources(this.buttonMainStatus, "buttonMainStatus");
            this.buttonMainStatus.Name = "buttonMainStatus";
            this.buttonMainStatus.UseVisualStyleBackColor = false;
            this.buttonMainStatus.Value = false;
            this.buttonMainStatus.Click += new System.EventHandler(this.buttonMainStatus_Click);
            // 
            // UCIOGateOutput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonAction);
            this.Controls.Add(this.buttonMainStatus);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateOutput";
            this.Load += new System.EventHandler(this.UCIOGateOutput_Load);
            this.ResumeLayout(false);
        }
    }
}
