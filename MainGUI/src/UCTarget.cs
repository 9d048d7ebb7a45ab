/*
 * Lets the user choose one target device from the network manager's device list, keeping only
 * devices allowed for m_ViewType and matching DeviceType. RefreshDeviceList builds the filtered
 * list. SelectTarget and the Prev/Next buttons pick from that list, and InitializeViewData then
 * works out the label and which buttons may move. OnUpdateViewData applies the button states and
 * can be called repeatedly to make a disconnected target blink. UpdateDeviceList rereads the
 * devices and drops a target that has disappeared, raising TargetLost. m_ViewType and DeviceType
 * are read only when the list is rebuilt, so they should be set before the first refresh.
 */
namespace MainGUI
{
    using MainGUI.Properties;
    using NetworkModule;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class UCTarget : UserControl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private NetworkModule.NetworkManager m_Network = NetworkModule.NetworkManager.Instance;
        private IDevice m_TargetDevice;
        /// <summary>
        /// Filtered subset of m_OrginalFullList, kept in its original order; Prev and Next step
        /// through it by position.
        /// </summary>
        private List<IDevice> m_TargetList = new List<IDevice>();
        public VIEWTYPE m_ViewType;
        /// <summary>
        /// Only devices of these types are listed, besides the view type's check.
        /// </summary>
        public DEVICETYPE DeviceType { get; set; } = DEVICETYPE.DEVTYPE_ALL;
        /// <summary>
        /// InitializeViewData caches these flags and OnUpdateViewData applies them.
        /// OnUpdateViewData(true) can disable both buttons, and a later call with false restores
        /// them without looking up the index again.
        /// </summary>
        private bool m_PrevAvailable = true;
        private bool m_NextAvailable = true;
        /// <summary>
        /// The device list last read from the network manager. It is null until the first refresh,
        /// which is how Load and SelectTarget tell that no refresh has happened yet.
        /// </summary>
        private IList<IDevice> m_OrginalFullList;
        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonNext;
        private Button buttonPrev;
        private Label labelTarget;
        private ToolTip toolTip;

        public event EventHandler<DeviceEventArgs> TargetChanged;

        public event EventHandler<DeviceEventArgs> TargetLost;

        public UCTarget()
        {
            this.InitializeComponent();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (this.m_TargetDevice != null)
            {
                // The lookup compares TargetID rather than references. An index of -1 means the
                // current target is not in the filtered list, and the selection then stays as it
                // is.
                int index = this.m_TargetList.FindIndex(device => device.TargetID == this.m_TargetDevice.TargetID);
                if ((index >= 0) && ((index + 1) < this.m_TargetList.Count))
                {
                    IDevice device2 = this.m_TargetList[index + 1];
                    this.SelectTarget(device2);
                }
            }
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            if (this.m_TargetDevice != null)
            {
                int index = this.m_TargetList.FindIndex(device => device.TargetID == this.m_TargetDevice.TargetID);
                // The test index > 0 also rules out -1, so Prev does nothing at the first entry or
                // when the target is outside the filtered list.
                if (index > 0)
                {
                    IDevice device2 = this.m_TargetList[index - 1];
                    this.SelectTarget(device2);
                }
            }
        }

        private void ControlTarget_Load(object sender, EventArgs e)
        {
            // Skip the refresh if SelectTarget or UpdateDeviceList already read the list before
            // the control loaded.
            if (this.m_OrginalFullList == null)
            {
                this.RefreshDeviceList();
            }
            this.InitializeViewData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCTarget));
            this.groupBox1 = new GroupBox();
            this.buttonNext = new Button();
            this.buttonPrev = new Button();
            this.labelTarget = new Label();
            this.toolTip = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.buttonNext);
            this.groupBox1.Controls.Add(this.buttonPrev);
            this.groupBox1.Controls.Add(this.labelTarget);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
            this.labelTarget.AutoEllipsis = true;
            resources.ApplyResources(this.labelTarget, "labelTarget");
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.UseCompatibleTextRendering = true;
            base.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.groupBox1);
            base.Name = "UCTarget";
            base.Load += new EventHandler(this.ControlTarget_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public void OnUpdateViewData(bool bDisable = false)
        {
            if (((this.m_TargetDevice != null) && !this.m_TargetDevice.IsConnected) && !this.m_TargetDevice.IsVirtual)
            {
                // For a disconnected device that is not virtual, the label alternates between its
                // ID and the disconnected text by the parity of the current second; it only blinks
                // if this method is called again in later seconds. With no target, the label is
                // left as it is.
                if (DateTime.Now.Second % 2 == 0)
                {
                    this.labelTarget.Text = this.m_TargetDevice.TargetIDString;
                }
                else
                {
                    this.labelTarget.Text = MainGUI.Properties.Resources.StringText_Target_Disconnected;
                }
            }
            else if (this.m_TargetDevice != null)
            {
                this.labelTarget.Text = this.m_TargetDevice.TargetIDString;
            }
            this.buttonPrev.Enabled = this.m_PrevAvailable && !bDisable;
            this.buttonNext.Enabled = this.m_NextAvailable && !bDisable;
        }

        private void RefreshDeviceList()
        {
            this.m_OrginalFullList = this.m_Network.Devices;
            this.m_TargetList.Clear();
            foreach (IDevice device in this.m_OrginalFullList)
            {
                // A device is kept only if it allows the current view type and shares at least one
                // bit with DeviceType.
                if (device.IsViewAllowed(this.m_ViewType) && (device.DeviceType & this.DeviceType) != 0)
                {
                    this.m_TargetList.Add(device);
                }
            }
        }

        public void SelectTarget(IDevice device)
        {
            IDevice device2 = this.m_TargetDevice;
            // A null device, or one not allowed in this view, leaves the current target in place;
            // if there is no current target either, the first entry of the filtered list is taken.
            if ((device != null) && device.IsViewAllowed(this.m_ViewType))
            {
                device2 = device;
            }
            if (device2 == null)
            {
                if (this.m_OrginalFullList == null)
                {
                    this.RefreshDeviceList();
                }
                if (this.m_TargetList.Count > 0)
                {
                    device2 = this.m_TargetList[0];
                }
            }
            // TargetChanged fires when the choice differs from the current target, and also when
            // both are null. Choosing the current device again only refreshes the view.
            if ((device2 == null) || (device2 != this.m_TargetDevice))
            {
                this.m_TargetDevice = device2;
                if (this.TargetChanged != null)
                {
                    this.TargetChanged(this, new DeviceEventArgs { Device = device2 });
                }
            }
            this.InitializeViewData();
        }

        private void InitializeViewData()
        {
            // num stays -1 when there is no target, which makes both flags false. Example: with 3
            // entries and the target at index 2, Prev is true and Next is false, because 3 is not
            // less than 3.
            int num = -1;
            if (this.m_TargetDevice != null)
            {
                this.labelTarget.Text = this.m_TargetDevice.TargetIDString;
                this.toolTip.SetToolTip(this.labelTarget, this.m_TargetDevice.TargetIDFullString);
                num = this.m_TargetList.FindIndex(device => device.TargetID == this.m_TargetDevice.TargetID);
            }
            else
            {
                this.labelTarget.Text = MainGUI.Properties.Resources.StringText_Target_NotSelected;
                this.toolTip.SetToolTip(this.labelTarget, "");
            }
            this.m_PrevAvailable = num > 0;
            this.m_NextAvailable = (num >= 0) && ((num + 1) < this.m_TargetList.Count);
            this.OnUpdateViewData(false);
        }

        public void UpdateDeviceList()
        {
            this.RefreshDeviceList();
            // Loss is checked by reference against the unfiltered list, so a target that only
            // dropped out of the filter stays selected. When the target is gone, TargetLost
            // reports the old device before the field is cleared, and no replacement is picked.
            if ((this.m_TargetDevice != null) && (this.m_OrginalFullList.IndexOf(this.m_TargetDevice) < 0))
            {
                if (this.TargetLost != null)
                {
                    this.TargetLost(this, new DeviceEventArgs { Device = this.m_TargetDevice });
                }
                this.m_TargetDevice = null;
            }
            this.InitializeViewData();
        }
    }
}
