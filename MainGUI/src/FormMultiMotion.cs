/*
 * Multi-drive test window that keeps three lists in step, with one UCMiniMotionTest per drive: the
 * observable device list, lstMotionTest, and the flow panel's controls. AddDevices appends drives
 * and creates their mini controls. RemoveDevice, the context menu, the mini controls' closed event
 * and UpdateDeviceList take them out again. Every change to the device list re-runs the autotuning
 * check, which shows a warning ticker if any listed Motion drive is autotuning. The cyclic refresh
 * is forwarded to each mini control in lstMotionTest.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MainGUI
{
	using Pelrelix.Shared.Controls;
	
	using NetworkModule;
    using NLog;

    /// <summary>
	/// FormMultiMotion
	/// </summary>
    public partial class FormMultiMotion : Form, IDeviceForm, IAutotuningStateObserver
    {
        /// <summary>
        ///  log
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
		/// Point
		/// </summary>
        private Point m_mousepoint;
        /// <summary>
        /// NetworkManager
        /// </summary>
        private NetworkManager m_Network = NetworkManager.Instance;
        /// <summary>
        /// Assistance
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;
        /// <summary>
        /// AppOption
        /// </summary>
        private AppOptions m_option = AppOptions.Instance;
        /// <summary>
        /// Device list
        /// </summary>
        private ObservableCollection<IDevice> m_lstTargetDevices = new ObservableCollection<IDevice>();
        /// <summary>
        /// MotionTest UI list
        /// </summary>
        private List<UCMiniMotionTest> lstMotionTest = new List<UCMiniMotionTest>();

		private readonly ViewTicker _ticker = new ViewTicker();

        /// <summary>
        /// MiniMotionTestForm
        /// </summary>
        public FormMultiMotion()
        {
            InitializeComponent();

			// Removes the ucMiniMotionTest1 that InitializeComponent placed in the panel, so the
			// panel holds only controls created by AddDevices.
			this.flowLayoutPanelMotionTest.Controls.Clear();
			// Any add, remove or clear on the device list re-runs the autotuning check, so the
			// ticker stays current without callers asking for it.
			this.m_lstTargetDevices.CollectionChanged += this.OnTargetDevicesCollectionChanged;
			
			_ticker.Attach(this);
        }

        #region [Implementation of IAutotuningStateObserver]
        private void OnTargetDevicesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
	        OnAutotuningStateChanged();
        }

        public void OnAutotuningStateChanged()
        {
			bool bShowTickerMessage = false;
			foreach (var dev in this.m_lstTargetDevices)
			{
				// Entries that are not a Motion are skipped. One autotuning drive is enough to
				// show the warning, so the loop stops at the first one.
				if (dev is Motion mot && mot.IsAutotuning)
				{
					bShowTickerMessage = true;
					break;
				}
			}

	        if (bShowTickerMessage)
	        {
				_ticker.Show(Properties.Resources.StringText_Autotuning_MotionNotAvailable + " " + Properties.Resources.StringText_Autotuning_CloseAndAgain, TickerMessageType.Warning);
	        }
	        else
	        {
		        _ticker.Hide();
	        }
        }

        #endregion

        #region [Form Event Handler]
        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMultiMotion_Load(object sender, EventArgs e)
		{
		}

        /// <summary>
		/// ContextMenuStrip Opening
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void contextMenuStripMotionTest_Opening(object sender, CancelEventArgs e)
		{
			// The screen position is saved when the menu opens. Remove later acts on the control
			// under that point, not under the spot where the menu item is clicked.
			m_mousepoint = Cursor.Position;
			Point clientPoint = this.flowLayoutPanelMotionTest.PointToClient(m_mousepoint);

			bool enableRemoved = false;
			// Remove is enabled only when the point falls on one of the panel's child controls.
			// For example, right-clicking empty panel space or outside the panel leaves it
			// disabled.
			if (this.flowLayoutPanelMotionTest.DisplayRectangle.Contains(clientPoint))
			{
				foreach (Control ctrl in flowLayoutPanelMotionTest.Controls)
				{
					if (ctrl.Bounds.Contains(clientPoint))
					{
						enableRemoved = true;
						break;
					}
				}
			}
			menuitemRemove.Enabled = enableRemoved;
		}

		private void menuitemAdd_Click(object sender, EventArgs e)
		{
		}

		private void menuitemRemove_Click(object sender, EventArgs e)
		{
			// Repeats the hit test from the Opening handler using the saved point. The first
			// control hit has its drive removed through RemoveDevice, which also updates the other
			// two lists.
			Point clientPoint = this.flowLayoutPanelMotionTest.PointToClient(m_mousepoint);
			if (this.flowLayoutPanelMotionTest.DisplayRectangle.Contains(clientPoint))
			{
				foreach (Control ctrl in flowLayoutPanelMotionTest.Controls)
				{
					if (ctrl.Bounds.Contains(clientPoint))
					{
						UCMiniMotionTest selectedMotion = (UCMiniMotionTest)ctrl;
						if (selectedMotion == null)
						{
							break;
						}
						RemoveDevice(selectedMotion.Device);
						break;
					}
				}
			}
		}

		private void menuitemRemoveAll_Click(object sender, EventArgs e)
		{
			// Clearing the device list raises CollectionChanged, so the ticker is re-checked and
			// hidden. The other two lists are cleared directly, without going through
			// RemoveDevice.
			this.m_lstTargetDevices.Clear();
			foreach (UCMiniMotionTest item in lstMotionTest.ToArray())
			{
				item.Dispose();
			}
			lstMotionTest.Clear();
			flowLayoutPanelMotionTest.Controls.Clear();
		}

		private void menuitemSortbyID_Click(object sender, EventArgs e)
		{
			
		}

		private void menuitemSortbyName_Click(object sender, EventArgs e)
		{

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
        /// Device list를 갱신한다.
        /// </summary>
        public void UpdateDeviceList()
        {
            // UpdateList
            int index = 0;
            // The index advances only when the network still knows the device; after a removal,
            // the next device slides into the same index. For example, with [A, B, C] and B gone,
            // index 1 removes B, the list becomes [A, C], and index 1 now checks C.
            while (index < m_lstTargetDevices.Count)
            {
                IDevice device = m_lstTargetDevices[index];
                if (m_Network.FindDevice(device.TargetID) != null)
                {
                    index++;
                }
                else
                {
                    // 등록된 장비가 없어진 경우. List에서 제거한다.
                    RemoveDevice(device);
                }
            }
        }

        /// <summary>
        /// 화면의 값을 최신 Device의 값으로 변경한다.
        /// </summary>
        /// <returns></returns>
        public bool InitializeViewData()
        {
	        // Only the ticker depends on device data in this form, so this re-checks autotuning
	        // and always returns true.
	        OnAutotuningStateChanged();
            return true;
        }

        /// <summary>
        /// UpdateDataofDevice
        /// </summary>
        /// <param name="evt"></param>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {

        }

        /// <summary>
        /// CyclicUpdate_OnUpdateViewData
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // Iterates lstMotionTest rather than the panel's controls, so only controls created by
            // AddDevices are refreshed.
            foreach (UCMiniMotionTest item in lstMotionTest)
            {
                item.CyclicUpdate_OnUpdateViewData(sender, e);
            }
        }

        /// <summary>
        /// MotionTeset closed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlowLayout_MotionTestClosed(object sender, EventArgs e)
        {
            // Raised by a mini control when it closes; its drive is removed the same way the
            // context menu removes one.
            UCMiniMotionTest content = (UCMiniMotionTest)sender;
            if(content!=null)
            {
                RemoveDevice(content.Device);
            }
        }
        #endregion

        /// <summary>
        /// 대상 유니트를 추가합니다.
        /// </summary>
        /// <param name="devices"></param>
        public void AddDevices(IList<IDevice> devices)
        {
            // Null or empty input adds nothing.
            if ((devices != null) && (devices.Count > 0))
            {
                foreach (IDevice dev in devices)
                {
                    // Tower 나 Uint는 추가할 수 없다.
                    if (dev.DeviceType != DEVICETYPE.DEVTYPE_MOTION)
                    {
                        continue;
                    }
                    // 이미 리스트에 존재하면 추가하지 않는다.
                    if (m_lstTargetDevices.FirstOrDefault(src => src.TargetID == dev.TargetID) != null)
                    {
                        continue;
                    }

                    // The device is added to the list before its control exists, so the autotuning
                    // check this triggers already includes the new drive.
                    m_lstTargetDevices.Add(dev);

                    UCMiniMotionTest newMotionTest = new UCMiniMotionTest();
                    // This subscription is what lets a mini control's own close remove it from all
                    // three lists.
                    newMotionTest.MotionTestClosed += new EventHandler(FlowLayout_MotionTestClosed);
                    newMotionTest.AutoSize = true;
                    newMotionTest.Device = dev;

                    lstMotionTest.Add(newMotionTest);
                    this.flowLayoutPanelMotionTest.Controls.Add(newMotionTest);

                }
            }
        }

        /// <summary>
        /// 해당 유니트를 삭제합니다.
        /// </summary>
        /// <param name="device"></param>
        public void RemoveDevice(IDevice device)
        {
            if (device != null)
            {
                // The device list removes by the object itself, but the mini control is found by
                // TargetID. Only the first matching control is removed, and the break ends the
                // loop right after the list shrinks.
                m_lstTargetDevices.Remove(device);
                for (int i = 0; i < lstMotionTest.Count; i++)
                {
                    UCMiniMotionTest item = lstMotionTest[i];
                    if (item.Device.TargetID == device.TargetID)
                    {
                        lstMotionTest.Remove(item);
                        flowLayoutPanelMotionTest.Controls.Remove(item);
                        item.Dispose();
                        break;
                    }
                }
            }
        }
    }
}
