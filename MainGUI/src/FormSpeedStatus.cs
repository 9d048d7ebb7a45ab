using System;
using System.Windows.Forms;
using NetworkModule;
using NetworkModule.Axis.Speed;

namespace MainGUI
{
    /// <summary>
    /// Status values of a speed drive, one row per status item of its description, grouped as
    /// there; the values are those the network's status polling last read, refreshed each cycle.
    /// </summary>
    public partial class FormSpeedStatus : Form, ISingleDeviceForm
    {
        #region members
        /// <summary>
        /// Set only in ChangeTargetDevice; null when nothing is selected.
        /// </summary>
        private DeviceSPD m_TargetDevice = null;
        #endregion members

        #region constructors
        public FormSpeedStatus()
        {
            InitializeComponent();

            // UCTarget
            controlTarget.m_ViewType = VIEWTYPE.VIEW_SPEEDSTATUS;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_SPEED;
        }
        #endregion constructors

        #region Events for form
        private void FormSpeedStatus_Load(object sender, EventArgs e)
        {
            Device = m_TargetDevice;
        }

        private void FormSpeedStatus_FormClosing(object sender, FormClosingEventArgs e)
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

            return InitializeViewData();
        }

        /// <summary>
        /// Lists the target's status items; a null target leaves the list empty.
        /// </summary>
        public bool InitializeViewData()
        {
            listStatus.BeginUpdate();
            listStatus.Items.Clear();
            listStatus.Groups.Clear();

            if (m_TargetDevice != null)
            {
                foreach (DeviceStatusGroup group in m_TargetDevice.StatusGroups)
                {
                    ListViewGroup viewGroup = listStatus.Groups.Add(group.Name, group.Name);
                    foreach (DeviceStatusItem item in group.Items)
                    {
                        ListViewItem row = new ListViewItem(item.Name, viewGroup);
                        row.SubItems.Add("");
                        row.SubItems.Add(item.Unit);
                        row.Tag = item;
                        listStatus.Items.Add(row);
                    }
                }
            }
            listStatus.EndUpdate();

            UpdateStatusValues();
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // do nothing
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            controlTarget.OnUpdateViewData(false);
            UpdateStatusValues();
        }
        #endregion ISingleDeviceForm

        /// <summary>
        /// Shows each item's last read value, as its comment when the item has comments; an item not
        /// read yet stays blank.
        /// </summary>
        private void UpdateStatusValues()
        {
            if (m_TargetDevice == null)
                return;

            foreach (ListViewItem row in listStatus.Items)
            {
                DeviceStatusItem item = (DeviceStatusItem)row.Tag;
                string text = "";
                int value;
                if (m_TargetDevice.StatusValues.TryGetValue(item.TypeNo, out value))
                {
                    text = item.IsCommented ? item.GetComment(value) : value.ToString();
                }
                // Only a changed text is written, so the list does not flicker each cycle.
                if (row.SubItems[1].Text != text)
                {
                    row.SubItems[1].Text = text;
                }
            }
        }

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
