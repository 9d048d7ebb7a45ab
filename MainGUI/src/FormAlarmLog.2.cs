using System;
using System.Windows.Forms;
using NetworkModule;
using NLog;
using MainGUI.Properties;

namespace MainGUI
{
    /// <summary>
    /// This form is to show and reset the alarm logs of a motor.
    /// </summary>
    public partial class FormAlarmLog : Form, ISingleDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Target motor.
        /// </summary>
        private Motion m_TargetDevice;

        /// <summary>
        /// 이벤트 보고 방식을 결정하는 함수
        /// </summary>
        private Assistance m_Assistance = Assistance.Instance;

        /// <summary>
        /// 설정 용 클래스
        /// </summary>
        private AppOptions m_option = AppOptions.Instance;



        /// <summary>
        /// Constructor.
        /// </summary>
        public FormAlarmLog()
        {
            InitializeComponent();

            // Tells the target selector that it serves the alarm log view.
            controlTarget.m_ViewType = VIEWTYPE.ALARMLOG;

            // Column 0 holds the row position and column 1 the alarm text. These widths only hold
            // until Load and Resize auto-size the columns.
            var column = listAlarmLogs.Columns.Add(Resources.StringText_AlarmLog_Column0);
            column.Width = 30;

            column = listAlarmLogs.Columns.Add(Resources.StringText_AlarmLog_Column1);
            column.Width = 220;
        }

        /// <summary>
        /// Opening the alarm log form,
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAlarmLog_Load(object sender, EventArgs e)
        {
            // The Device setter only passes the device to the selector. m_TargetDevice is set only
            // in ChangeTargetDevice, which runs from the selector's TargetChanged event.
            this.Device = m_TargetDevice;

            // Adjust the list
            listAlarmLogs.Update();
            // Sized after the target is selected so the widths follow the loaded rows. The header
            // pass runs second, so it sets the final width.
            listAlarmLogs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listAlarmLogs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Closing FormAlarmLog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAlarmLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close hides the form instead of disposing it, so the instance and its target
            // survive for reopening and IsAlive stays true. Only a closing MDI parent disposes it.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Resize the alarm log form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormAlarmLog_Resize(object sender, EventArgs e)
        {
            // Resize can fire inside InitializeComponent, before the constructor adds the two
            // columns.
            if (listAlarmLogs.Columns.Count >= 2)
            {
                listAlarmLogs.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                listAlarmLogs.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }


        /// <summary>
        /// Refresh the alarm logs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            InitializeViewData();
        }

        /// <summary>
        /// Reset the alarm logs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Without a target motor the button does nothing.
            if (m_TargetDevice != null)
            {
                var result = MessageBox.Show(Resources.StringMessage_AlarmLogs_Question,
                    Resources.StringMessageTitle_AlarmLogs, MessageBoxButtons.YesNo);
                // Any answer other than Yes leaves the device's logs untouched.
                if (result != DialogResult.Yes)
                    return;

                // The list reloads only after a successful reset. On failure the device's last
                // error is shown and the old rows stay.
                if (m_TargetDevice.ResetAlarmLogs())
                {
                    InitializeViewData();
                }
                else
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }

        /// <summary>
        /// The close button can used to close FormAlarmLog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        #region Member functions for IDeviceForm

        /// <summary>
        /// Returns true if the form is visible.
        /// </summary>
        public bool IsVisible
        {
            get => this.Visible;
        }

        /// <summary>
        /// Returns true if the form is alive.
        /// </summary>
        public bool IsAlive
        {
            get => !(this.IsDisposed);
        }

        #endregion

        #region Member functions for ISingleDeviceForm

        public IDevice Device
        {
            get => this.m_TargetDevice;
            set
            {
                controlTarget.SelectTarget(value);
            }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        /// <summary>
        /// Changes the target motor and reloads the alarm logs.
        /// If the specified device is not a motor, the target becomes empty.
        /// </summary>
        /// <param name="device">New target device</param>
        /// <returns>Returns the result of InitializeViewData().</returns>
        public bool ChangeTargetDevice(IDevice device)
        {
            // A device that is not a Motion clears the target, and the list is then left empty.
            this.m_TargetDevice = device as Motion;

            return InitializeViewData();
        }

        /// <summary>
        /// Loads the alarm logs from the target motor and displays them in the alarm log list.
        /// </summary>
        /// <returns>Always returns true.</returns>
        public bool InitializeViewData()
        {
            // Cleared first, so no target or a failed load leaves an empty list rather than stale
            // rows.
            listAlarmLogs.Items.Clear();

            if (m_TargetDevice != null)
            {
                if (m_TargetDevice.LoadAlarmLogs())
                {
                    int alarmIndex = 0;
                    foreach (byte alarmLog in m_TargetDevice.AlarmLogs)
                    {
                        // The row label is the entry's position in AlarmLogs, starting at 0.
                        ListViewItem item = new ListViewItem(alarmIndex.ToString());

                        // Code 0 shows "None". A nonzero code with a description shows both:
                        // description "X" with code 12 gives "X [12]". Without a description only
                        // the number is shown.
                        if (alarmLog > 0)
                        {
                            string description = m_TargetDevice.GetAlarmDescription(alarmLog);

                            if (description != null)
                            {
                                item.SubItems.Add(String.Format("{0} [{1}]", description, alarmLog));
                            }
                            else
                            {
                                item.SubItems.Add(alarmLog.ToString());
                            }
                        }
                        else
                        {
                            item.SubItems.Add("None");
                        }

                        listAlarmLogs.Items.Add(item);

                        ++alarmIndex;
                    }
                }
                else
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }

            // Returns true even when loading fails; that failure is reported by message box
            // instead.
            return true;
        }

        /// <summary>
        /// target device 업데이트 용 함수.
        /// </summary>
        /// <param name="evt">이벤트</param>
        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        /// <summary>
        /// 주기적인 데이터 업데이트 용 함수
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
        }

        #endregion


        #region UCTarget 이벤트

        /// <summary>
        /// Callback function for target changed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            this.ChangeTargetDevice(e.Device as Motion);
        }

        /// <summary>
        /// Callback function for target lost event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // This goes through FormAlarmLog_FormClosing, so the form is hidden, not disposed,
            // unless the MDI parent is closing.
            Close();
        }

        #endregion
    }
}
