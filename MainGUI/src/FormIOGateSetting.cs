/*
 * Edits the pin settings of one IO gateway module chosen in the target selector control. When the
 * selector raises TargetChanged, ChangeTargetDevice stores the module, asks the shared Assistance
 * instance to load its settings the first time, and builds one settings control per pin; the kind
 * of control depends on the module's IO type. Every later refresh walks the list m_lstIOSettings.
 * The default, load and save commands all go through Assistance. Closing only hides the form
 * unless the MDI parent itself is closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MainGUI;
using NetworkModule;
using NLog;

namespace MainGUI
{
    public partial class FormIOGateSetting : Form, ISingleDeviceForm
    {
        Assistance m_Assistance = Assistance.Instance;
        IOGate m_TargetDevice = null;
		AppOptions m_option = AppOptions.Instance;


        private static Logger logger = LogManager.GetCurrentClassLogger();
        private List<IIOSettingForm> m_lstIOSettings = new List<IIOSettingForm>();
        private IOGATE_TYPE? m_CurrentIOType = null;
        public FormIOGateSetting()
        {
            InitializeComponent();
            this.controlTarget.m_ViewType = VIEWTYPE.VIEW_IOGATESETTING;
            this.controlTarget.DeviceType = DEVICETYPE.DEVTYPE_IOGATE;
            // The menu strip stays hidden. Its items call the same click handlers as the three
            // buttons, so the buttons are the only visible way to reach those commands.
            menuStripIOGateSetting.Visible = false;
        }
        

        private void FormIOGateSetting_Load(object sender, EventArgs e)
        {
            // The Device setter passes the module to the selector instead of storing it.
            // m_TargetDevice is assigned only in ChangeTargetDevice.
            this.Device = m_TargetDevice;
        }
        #region UI Events

        private void FormIOGateSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an MDI parent shutdown lets this form really close, which is when IsAlive can
            // turn false.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                // This form just hides itself when user attemps to close it.
                e.Cancel = true;
                this.Hide();
            }
        }
        private void buttonSetToDefault_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOGateSettingsSetToDefault(m_TargetDevice);
                // For virtual modules, InitializeViewData rebuilds the pin controls if their count
                // no longer matches IOPinNumber and binds each control to the device again. It
                // ends with its own refresh, so the screen is refreshed twice.
                if (m_TargetDevice.IsVirtual)
                {
                    InitializeViewData();
                }
            }
            // This also runs with no target. With no pin controls yet, it does nothing.
            UpdateViewData();
        }

        private void buttonLoadROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                m_Assistance.OnIOGateSettingsLoadingFromROM(m_TargetDevice);
                if (m_TargetDevice.IsVirtual)
                {
                    InitializeViewData();
                }
            }
            UpdateViewData();
        }

        private void buttonSaveROM_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Unlike the other two commands, saving does not refresh the pin controls.
                m_Assistance.OnIOGateSettingsSavingToROM(m_TargetDevice);
            }
        }
        #endregion

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

		#region Implementation of IDeviceForm
		public bool IsVisible
		{
			get { return Visible; }
		}

		public bool IsAlive
		{
			get { return !IsDisposed; }
		}

		public IDevice Device
		{
			get { return m_TargetDevice; }
			set
			{
				this.controlTarget.SelectTarget(value);
			}
		}

		public void UpdateDeviceList()
		{
			this.controlTarget.UpdateDeviceList();
		}
		#endregion

		public bool ChangeTargetDevice(IDevice device)
        {
			// A null device or one that is not an IOGate leaves m_TargetDevice null.
			// InitializeViewData then keeps the existing controls and passes null to each of them.
			m_TargetDevice = device as IOGate;

			// IOSettingsLoaded keeps the settings from being read again each time the same module
			// is selected.
			if (m_TargetDevice != null && !m_TargetDevice.IOSettingsLoaded)
			{
				m_Assistance.OnIOGateSettingsLoading(m_TargetDevice);
			}
			return InitializeViewData();
        }

        public bool InitializeViewData()
        {
			// Controls are rebuilt only when their count differs from IOPinNumber or the IO_Type
			// differs. Going from a 16-pin module to an 8-pin one rebuilds them. Two modules with
			// equal pin counts and IO_Type reuse the existing controls.
			if (m_TargetDevice != null && (m_lstIOSettings.Count() != m_TargetDevice.IOPinNumber || m_CurrentIOType != m_TargetDevice.IO_Type))
			{
				m_CurrentIOType = m_TargetDevice.IO_Type;
				// The new controls are collected first and added with one AddRange, so the panel
				// gets them all at once.
				List<Control> lstIOSettings = new List<Control>();
				Control[] oldCtrls = flowLayoutPanel1.Controls.Cast<Control>().ToArray();
				m_lstIOSettings.Clear();
				this.flowLayoutPanel1.Controls.Clear();
				foreach (Control oldCtrl in oldCtrls)
				{
					oldCtrl.Dispose();
				}
				flowLayoutPanel1.PerformLayout();
				this.PerformLayout();

				if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
				{
					for (UInt16 i = 0; i < m_TargetDevice.IOPinNumber; i++)
					{
						UCIOGateSetAD item = new UCIOGateSetAD(i);
						m_lstIOSettings.Add(item);
						lstIOSettings.Add(item);
					}
				}
				else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
				{
					for (UInt16 i = 0; i < m_TargetDevice.IOPinNumber; i++)
					{
						UCIOGateSetDA item = new UCIOGateSetDA(i);
						m_lstIOSettings.Add(item);
						lstIOSettings.Add(item);
					}
				}
				else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_COUNTER)
				{
					for (UInt16 i = 0; i < m_TargetDevice.IOPinNumber; i++)
					{
						UCIOGateSetCNT item = new UCIOGateSetCNT(i);
						m_lstIOSettings.Add(item);
						lstIOSettings.Add(item);
					}
				}
				else if (m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT)
				{
					for (UInt16 i = 0; i < m_TargetDevice.IOPinNumber; i++)
					{
						UCIOGateSetLevelDir item = new UCIOGateSetLevelDir(i);
						m_lstIOSettings.Add(item);
						lstIOSettings.Add(item);
					}
				}
				else
				{

					// Every type not named above, such as IO_INOUTPUT, gets the plain level control.
					for (UInt16 i = 0; i < m_TargetDevice.IOPinNumber; i++)
					{
						UCIOGateSetLevel item = new UCIOGateSetLevel(i);
						m_lstIOSettings.Add(item);
						lstIOSettings.Add(item);
					}
				}
				this.flowLayoutPanel1.Controls.AddRange(lstIOSettings.ToArray());
				flowLayoutPanel1.PerformLayout();
				this.PerformLayout();
			}

			// Binding runs on every call, not only after a rebuild, so reused controls follow the
			// newly selected device.
			foreach (var item in this.m_lstIOSettings)
			{
				item.SelectDevice(this.m_TargetDevice);
			}

			if (flowLayoutPanel1.Controls.Count > 0)
			{
				var lastCtrl = flowLayoutPanel1.Controls[flowLayoutPanel1.Controls.Count - 1];
				// The needed form width is the right edge of the last pin control plus its right
				// margin, plus whatever the form adds around the panel. For example, a last
				// control at X=400 with width 120 and margin 3, in a form 40 pixels wider than the
				// panel, gives 563.
				int nOldWidth = (lastCtrl.Location.X + lastCtrl.Width + lastCtrl.Margin.Right) + (this.Width - flowLayoutPanel1.Width);

				if (this.Width != nOldWidth)
				{
					// The width changes only if the new value is not below MinimumSize.Width.
					// Otherwise it stays as it is.
					if (this.MinimumSize.Width <= nOldWidth)
						this.Width = nOldWidth;
				}

			}

			UpdateViewData();
            return true;
        }

        /// <summary>
        /// This ignores evt and refreshes every pin control, exactly like UpdateViewData.
        /// </summary>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            foreach (var item in this.m_lstIOSettings)
            {
                item.UpdateViewData();
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
			// The cyclic tick refreshes only the selector, passing false. It does not touch the
			// pin controls.
			controlTarget.OnUpdateViewData(false);

        }
		private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
		{
			// ChangeTargetDevice casts again, so a device that is not an IOGate arrives as null.
			ChangeTargetDevice(e.Device as IOGate);
		}

		private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
		{
			// Losing the target goes through Close, so the form hides unless the MDI parent is
			// shutting down.
			Close();
		}
		private void UpdateViewData()
        {
            foreach (var item in this.m_lstIOSettings)
            {
                item.UpdateViewData();
            }
        }
    }
}
