/*
 * Shows a speed-type device's operation data as a grid with one row per item and four columns
 * (speed, torque limit, acceleration time, deceleration time), and writes the user's edits back to
 * the device. Target changes come through controlTarget: its TargetChanged event calls
 * ChangeTargetDevice, which asks for the table to be loaded if it isn't yet and rebuilds the grid
 * with SetODView, while TargetLost closes the form. Each grid row's Tag holds its
 * OperationDataItem, and ModifyODItem, UpdateODView and SetOperationData all read it. The ROM and
 * file buttons hand loading and saving to Assistance and then refresh the cells in place.
 */
using System;
using System.Windows.Forms;
using NetworkModule;
using NetworkModule.Axis;
using NetworkModule.Axis.Speed;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

namespace MainGUI.Speed
{
    /// <summary>
    /// 速度轴操作数据管理界面控件物件
    /// </summary>
	public partial class FormOperationData : Form, ISingleDeviceForm
	{
        /// <summary>
        /// 速度轴操作数据表格视图列挙型
        /// </summary>
        private enum VIEWCOL { SPEED = 0, TORQUE, ACCEL, DECEL, MAX_COL }

        /// <summary>
        /// Null when no target is selected or the selected device is not a DeviceSPD, because the
        /// 'as' cast in ChangeTargetDevice gives null.
        /// </summary>
        private DeviceSPD m_TargetDevice = null;

		private Assistance m_Assistance = Assistance.Instance;

		public FormOperationData()
		{
			InitializeComponent();
            // Runs after InitializeComponent, so DEVTYPE_SPEED replaces the DEVTYPE_ALL set in the
            // designer.
            controlTarget.m_ViewType = VIEWTYPE.VIEW_SPEEDOPERDATA;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_SPEED;
		}

        /// <summary>
        /// 目标装置Network-IDevice
        /// </summary>
        public IDevice Device
        {
            get { return m_TargetDevice; }
            // The setter does not assign m_TargetDevice itself; the field changes only in
            // ChangeTargetDevice, which runs when controlTarget raises TargetChanged.
            set
            {
                controlTarget.SelectTarget(value);
            }
        }

        /// <summary>
        /// 界面窗口是否现示中
        /// </summary>
        public bool IsVisible
        {
            get { return Visible; }
        }

        /// <summary>
        /// 是否存活中
        /// </summary>
        public bool IsAlive
        {
            get { return !IsDisposed; }
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as DeviceSPD;
            // With the null-conditional chain, a null device or null OperationData gives null,
            // which is not equal to false, so loading is requested only for a known table that is
            // not yet loaded.
            if (m_TargetDevice?.OperationData?.Loaded == false)
            {
                m_Assistance.OnODitemsLoading(m_TargetDevice);
            }
            // Always true, since InitializeViewData always returns true.
            return InitializeViewData();
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // Only the target control is refreshed here; the grid cells are not touched.
            controlTarget.OnUpdateViewData(false);
        }

        public bool InitializeViewData()
        {
            SetODView();

            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // Only TYPE_ODITEM events are handled; other event types are ignored.
            switch (evt.EventType)
            {
                case EventType.TYPE_ODITEM:
                    ODItemEventArgs e = (ODItemEventArgs)evt;
                    ModifyODItem(e.No);
                    break;
            }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        public void ModifyODItem(ushort itemNo)
        {
            if (m_TargetDevice != null)
            {
                OperationDataItem item = null;

                // Finds the row by item number, not by row index, and stops at the first match;
                // the values come from that row's Tag item, so they show whatever the item holds
                // now.
                foreach (DataGridViewRow row in odDataGridView.Rows)
                {
                    item = (OperationDataItem)row.Tag;
                    if (item.No == itemNo)
                    {
                        row.Cells[0].Value = item.Speed;
                        row.Cells[1].Value = item.TorqueLimit;
                        row.Cells[2].Value = item.AccTime;
                        row.Cells[3].Value = item.DecTime;
                        break;
                    }
                }
            }
        }

		private void FormOperationData_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling and hiding keeps the form undisposed, so IsAlive stays true and the form
			// can be shown again; the close goes ahead only when the MDI parent is closing.
			if(e.CloseReason != CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}

		private void FormOperationData_Load(object sender, EventArgs e)
		{
            // Sends the current target back through the Device setter when the form loads.
            Device = m_TargetDevice;
		}

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // A device that is not a DeviceSPD becomes null here, which clears the grid to no
            // columns and no rows.
            ChangeTargetDevice(e.Device as DeviceSPD);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // FormClosing turns this into a hide unless the MDI parent is closing.
            this.Close();
        }

		private void odDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// This also fires when code writes cells; while SetODView fills a new row its Tag is
			// still null, so SetOperationData does nothing for that row.
			SetOperationData(e.RowIndex, e.ColumnIndex);
		}

		private void odDataGridView_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

        private void operationdataGridView_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds all columns and rows from m_TargetDevice; with no target the grid is left
		/// empty.
		/// </summary>
		private void SetODView()
		{
			//設定DataGridView的顯示
			odDataGridView.SuspendLayout();

			odDataGridView.AllowUserToAddRows = false;
			odDataGridView.AllowUserToDeleteRows = false;
			odDataGridView.AllowUserToResizeRows = false;
			odDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

			odDataGridView.RowHeadersWidth = 60;

			odDataGridView.Rows.Clear();// 清除所有列
			odDataGridView.Columns.Clear();	//清除所有欄位

			if(m_TargetDevice != null)
			{
				// Always makes four columns; header text comes from the device's column list where
				// one exists and is blank otherwise. For example, with 3 device columns the DECEL
				// header is empty.
				for(int i = 0 ; i < (int)VIEWCOL.MAX_COL; ++i)
				{
					if (i < m_TargetDevice.OperationData.Columns.Count)
					{
						odDataGridView.Columns.Add("", m_TargetDevice.OperationData.Columns[i].Text);
					}
					else
						odDataGridView.Columns.Add("", "");
				}

				odDataGridView.Columns[(int)VIEWCOL.SPEED].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.SPEED].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.SPEED].Width = 160;
                odDataGridView.Columns[(int)VIEWCOL.SPEED].SortMode = DataGridViewColumnSortMode.NotSortable;

				odDataGridView.Columns[(int)VIEWCOL.TORQUE].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.TORQUE].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.TORQUE].Width = 120;
                odDataGridView.Columns[(int)VIEWCOL.TORQUE].SortMode = DataGridViewColumnSortMode.NotSortable;

                odDataGridView.Columns[(int)VIEWCOL.ACCEL].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.ACCEL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.ACCEL].Width = 160;
                odDataGridView.Columns[(int)VIEWCOL.ACCEL].SortMode = DataGridViewColumnSortMode.NotSortable;

                odDataGridView.Columns[(int)VIEWCOL.DECEL].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.DECEL].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				odDataGridView.Columns[(int)VIEWCOL.DECEL].Width = 160;
                odDataGridView.Columns[(int)VIEWCOL.DECEL].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Grid row i matches Items[i]; the Tag is set after the four values so that the
                // value-changed handler skips the row while it is being filled.
                for (int i = 0; i < m_TargetDevice.OperationData.Items.Count; ++i)
				{
					OperationDataItem item = m_TargetDevice.OperationData.Items[i];

					DataGridViewRow row = new DataGridViewRow();

					row.HeaderCell.Value = item.No.ToString();

					odDataGridView.Rows.Add(row);
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.SPEED].Value = item.Speed;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.TORQUE].Value = item.TorqueLimit;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.ACCEL].Value = item.AccTime;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.DECEL].Value = item.DecTime;

					odDataGridView.Rows[i].Tag = item;
				}
			}

			odDataGridView.ResumeLayout();
		}

		/// <summary>
		/// Writes values into the existing rows without rebuilding, so it needs the row layout
		/// built by SetODView; it loops over OperationData.Count.
		/// </summary>
		private void UpdateODView()
		{
			//設定DataGridView的顯示
			if(m_TargetDevice != null)
			{
				odDataGridView.SuspendLayout();

				for (int i = 0; i < m_TargetDevice.OperationData.Count; ++i)
				{
					OperationDataItem item = m_TargetDevice.OperationData.Items[i];

					// The Tag is set before the values, so each value-changed event compares
					// against the current item.
					odDataGridView.Rows[i].Tag = item;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.SPEED].Value = item.Speed;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.TORQUE].Value = item.TorqueLimit;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.ACCEL].Value = item.AccTime;
					odDataGridView.Rows[i].Cells[(int)VIEWCOL.DECEL].Value = item.DecTime;
				}

				odDataGridView.ResumeLayout();
			}
		}

		/// <summary>
		/// Parses all four cells of the row, not only the edited one. Any cell that does not parse
		/// as a ushort is reset to the item's value and makes the result false, so nothing is
		/// written. For example, "70000" in the speed cell is above 65535, so it is reset to
		/// item.Speed and the method returns false.
		/// </summary>
		private bool SetOperationData(int rowIndex, int cellIndex)
		{
			bool result = false;
			// Header-cell events with a row index of -1 return false here.
			if (rowIndex >= 0 && rowIndex < odDataGridView.Rows.Count)
			{
                result = true;
                bool enable = false;

				DataGridViewRow row = odDataGridView.Rows[rowIndex];
				OperationDataItem item = (OperationDataItem)row.Tag;

				if (row != null && item != null)
				{
					byte no = item.No;
					ushort speed;
					if(ushort.TryParse(row.Cells[0].Value.ToString(), out speed))
					{
						// Only a change in the edited column (cellIndex) sets enable; values in
						// the other columns are still sent if a write happens.
						if(cellIndex == (int)VIEWCOL.SPEED && speed != item.Speed)
						{
							enable = true;
						}
					}
					else
					{
						result = false; // it's not a int
						row.Cells[0].Value = item.Speed; // 回復成原來的資料
					}

                    ushort torquelimit;
                    if (ushort.TryParse(row.Cells[1].Value.ToString(), out torquelimit))
                    {
                        if (cellIndex == (int)VIEWCOL.TORQUE && torquelimit != item.TorqueLimit)
                        {
                            enable = true;
                        }
                    }
                    else
                    {
                        result = false; 
                        row.Cells[1].Value = item.TorqueLimit;
                    }

					ushort acctime;
					if(ushort.TryParse(row.Cells[2].Value.ToString(), out acctime))
					{
						if(cellIndex == (int)VIEWCOL.ACCEL && acctime != item.AccTime)
						{
							enable = true;
						}
					}
					else
					{
						result = false;
						row.Cells[2].Value = item.AccTime;
					}

					ushort dectime;
					if(ushort.TryParse(row.Cells[3].Value.ToString(), out dectime))
					{
						if(cellIndex == (int)VIEWCOL.DECEL && dectime != item.DecTime)
						{
							enable = true;
						}
					}
					else
					{
						result = false;
						row.Cells[3].Value = item.DecTime;
					}
                    // All four parsed values are sent together, under the item's number.
                    if (result && enable)
					{
                        result = m_TargetDevice.SetOperationDataItem(no, speed, acctime, dectime, torquelimit);
						if(result == false)
						{
							// If the write fails, the device's last error is shown and all four
							// cells are set back from the item.
							Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
							row.Cells[0].Value = item.Speed; // 回復成原來的資料
							row.Cells[1].Value = item.TorqueLimit;
							row.Cells[2].Value = item.AccTime;
							row.Cells[3].Value = item.DecTime;
						}
					}
				}
			}

			return result;
		}

		private void opRomLoadButton_Click(object sender, EventArgs e)
		{
			if(m_TargetDevice != null)
			{
                // Loads from the device ROM first, then refreshes the existing rows.
                m_Assistance.OnODItemsLoadingFromRom(m_TargetDevice);
				UpdateODView();
			}
		}
		private void opRomSaveButton_Click(object sender, EventArgs e)
		{
            // The grid is not refreshed after saving.
            m_TargetDevice?.SaveOperationData();
		}

		private void opFileLoadButton_Click(object sender, EventArgs e)
		{
			if(m_TargetDevice != null)
			{
                m_Assistance.OnODItemsLoadingFromFile(m_TargetDevice);
				UpdateODView();
			}
		}
		private void opFileSaveButton_Click(object sender, EventArgs e)
		{
			if(m_TargetDevice != null)
			{
                // Only saves to a file; the grid is not changed.
                m_Assistance.OnODItemsSavingToFile(m_TargetDevice);
            }
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
