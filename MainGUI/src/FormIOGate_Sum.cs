/*
 * Shows one tile for each IO gateway module in NetworkManager's device list, and opens the monitor
 * window for a tile when it is selected. InitializeViewData rebuilds all tiles. AD, DA and COUNT
 * modules get the number tile and the rest get the plain module tile. An app option chooses
 * between network order and grouping by type. Pin-change events and the cyclic timer are then
 * passed to each tile through IIOGateSumary, and closing only hides the form unless the MDI parent
 * is closing.
 */
using System;
using System.Windows.Forms;
using NLog;
using NetworkModule;

namespace MainGUI
{
	public partial class FormIOGate_Sum : Form, IDeviceForm
    {
		NetworkManager m_Network = NetworkManager.Instance;
		Assistance m_Assistance = Assistance.Instance;

		private static Logger logger = LogManager.GetCurrentClassLogger();
        AppOptions m_option = AppOptions.Instance;
        
        public FormIOGate_Sum()
        {
            InitializeComponent();
        }

		private void FormIOGate_Sum_Load(object sender, EventArgs e)
		{
            // The tiles are first built on Load. After that, each UpdateDeviceList call rebuilds
            // them.
            UpdateDeviceList();
        }

		private void FormIOGate_Sum_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.MdiFormClosing)
			{
				// This form just hides itself when user attemps to close it.
				e.Cancel = true;
				this.Hide();
			}
		}
        
		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonIOSetting_Click(object sender, EventArgs e)
		{
			// The click does something only when the form is hosted in MDIMainWnd. The setting
			// window is then requested with null as its device.
			MDIMainWnd mainwindow = this.MdiParent as MDIMainWnd;
			if (mainwindow != null)
			{
				mainwindow.ShowIOGateSettingWnd(null);
			}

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

		public void UpdateDeviceList()
		{
			InitializeViewData();
		}

		#endregion
		public bool InitializeViewData()
        {
            // The old tiles are cleared first, so every call rebuilds the whole panel from the
            // current device list.
            while (flowLayoutPanel1.Controls.Count > 0)
                flowLayoutPanel1.Controls[0].Dispose();
            flowLayoutPanel1.Controls.Clear();
			var network_list = m_Network.Devices;
			
			// With the option off, tiles follow the order of m_Network.Devices. With it on, the
			// list is scanned once per type, in the order IO_INOUTPUT, IO_INPUT, IO_OUTPUT,
			// IO_BIDIRECT, IO_ANALOG_IN, IO_ANALOG_OUT, IO_COUNTER. For example, a list
			// [IO_ANALOG_IN, IO_INOUTPUT, IO_ANALOG_OUT] keeps that order unsorted and gives
			// IO_INOUTPUT, IO_ANALOG_IN, IO_ANALOG_OUT sorted.
			if (!m_option.GetOption("Ezi-IO Summary Sorting").Boolean)
			{
				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						// Every type except AD, DA and COUNT gets the plain module tile. Those
						// three get the number tile.
						if ((item as IOGate).IO_Type != IOGATE_TYPE.IO_ANALOG_IN &&
							(item as IOGate).IO_Type != IOGATE_TYPE.IO_ANALOG_OUT &&
							(item as IOGate).IO_Type != IOGATE_TYPE.IO_COUNTER)
						{
							UCIOGateModule ioGateModule = new UCIOGateModule();
							// Each tile reports its own selection through
							// moduleIOGate_TargetSelected, which opens the monitor for that tile's
							// device.
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(item as IOGate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
						else
						{
							UCIOGateModuleNumber ioGateModule = new UCIOGateModuleNumber();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(item as IOGate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}
			}
			else
			{
				IOGate iogate;

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						// Each pass adds only one IO_Type, so the sorted branch walks the device
						// list seven times.
						if (iogate.IO_Type == IOGATE_TYPE.IO_INOUTPUT)
						{
							UCIOGateModule ioGateModule = new UCIOGateModule();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						if (iogate.IO_Type == IOGATE_TYPE.IO_INPUT)
						{
							UCIOGateModule ioGateModule = new UCIOGateModule();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						if (iogate.IO_Type == IOGATE_TYPE.IO_OUTPUT)
						{
							UCIOGateModule ioGateModule = new UCIOGateModule();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						if (iogate.IO_Type == IOGATE_TYPE.IO_BIDIRECT)
						{
							UCIOGateModule ioGateModule = new UCIOGateModule();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						// The last three passes use the number tile, matching the unsorted branch.
						if (iogate.IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
						{
							UCIOGateModuleNumber ioGateModule = new UCIOGateModuleNumber();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						if (iogate.IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
						{
							UCIOGateModuleNumber ioGateModule = new UCIOGateModuleNumber();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}

				foreach (var item in network_list)
				{
					if (item.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
					{
						iogate = item as IOGate;
						if (iogate.IO_Type == IOGATE_TYPE.IO_COUNTER)
						{
							UCIOGateModuleNumber ioGateModule = new UCIOGateModuleNumber();
							ioGateModule.TargetSelected += moduleIOGate_TargetSelected;

							ioGateModule.SelectTarget(iogate);
							this.flowLayoutPanel1.Controls.Add(ioGateModule);
						}
					}
				}


			}
			return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only pin-change events are handled, and every other event type is ignored here.
            if (evt.EventType == EventType.TYPE_IOGATE)
            {
                // The direct cast depends on the event type checked above.
                IOGatePinEventArgs args = (IOGatePinEventArgs)evt;

                // The target and pin number go to every tile in the panel, not only to the tile of
                // that target.
                foreach (var item in this.flowLayoutPanel1.Controls)
                {
                    (item as IIOGateSumary).UpdateIOSettingValue(args.Target, args.PinNo);
                }
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // On every cyclic tick, each tile refreshes its own display.
            foreach (var item in this.flowLayoutPanel1.Controls)
            {
                (item as IIOGateSumary).OnUpdateViewData();
            }
        }

		private void moduleIOGate_TargetSelected(object sender, DeviceEventArgs e)
		{
			// The monitor opens for the device the tile reports. Outside MDIMainWnd, nothing
			// happens.
			MDIMainWnd mainwindow = this.MdiParent as MDIMainWnd;
			if (mainwindow != null)
			{
				mainwindow.ShowIOGateMonitorWnd(e.Device);
			}
		}
    }
}
