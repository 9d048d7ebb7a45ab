/*
 * Shows the alarm history of one selected device in a two-column list and lets the user clear it.
 * The embedded target control picks the device. Its TargetChanged event calls ChangeTargetDevice,
 * which stores the device and reloads the list through InitializeViewData, and its TargetLost
 * event closes the form. Loading and resetting go through whichever of Motion or DeviceSPD the
 * device is, and a failed call shows the device's last error function and code. Closing only hides
 * the form unless the MDI parent is closing, so the same instance and its selected device survive
 * between openings.
 */
using System;
using System.Windows.Forms;
using NetworkModule;
using NLog;

namespace MainGUI
{
    /// <summary>
    /// Form that display motion alarm logs
    /// </summary>
    public partial class FormAlarmLog : Form, ISingleDeviceForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region members
        private Assistance m_Assistance = Assistance.Instance;

        /// <summary>
        /// Current target. It stays null until ChangeTargetDevice runs, and while it is null the
        /// reset button does nothing and InitializeViewData only clears the list.
        /// </summary>
        private IDevice m_TargetDevice = null;
        private AppOptions m_option = AppOptions.Instance;

        #endregion members

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public FormAlarmLog()
        {
            InitializeComponent();

            // UCTarget
            controlTarget.m_ViewType = VIEWTYPE.VIEW_ALARMLOG;
            controlTarget.DeviceType = DEVICETYPE.DEVTYPE_ALL;


            // Alarm Log ListView
            string columnName = MainGUI.Properties.Resources.StringText_AlarmLog_Column0;
            // Starting widths only, since FormAlarmLog_Load later sizes both columns to their
            // content and headers.
            listAlarmLogs.Columns.Add(columnName).Width = 30;
            columnName = MainGUI.Properties.Resources.StringText_AlarmLog_Column1;
            listAlarmLogs.Columns.Add(columnName).Width = 220;

        }

        #endregion constructors

        #region Events for form

        private void FormAlarmLog_Load(object sender, EventArgs e)
        {
            // MyProfile을 통해 저장된 디바이스가 있으면, 해당 디바이스 로드
            Device = m_TargetDevice;

            // resize columns
            listAlarmLogs.Update();
            // Content first, then header size: the header pass keeps titles readable, and on the
            // last column it stretches the column over the rest of the list's width.
            listAlarmLogs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listAlarmLogs.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void FormAlarmLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close is cancelled and turned into Hide, including Close() from the close
            // button or a lost target, so the form is not disposed and IsAlive stays true.
            if (e.CloseReason != CloseReason.MdiFormClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        private void FormAlarmLog_Resize(object sender, EventArgs e)
        {
            // Only column 1 is resized, because a HeaderSize pass on the last column makes it fill
            // the width left after a resize. The count check covers Resize events raised during
            // InitializeComponent, before the constructor has added the columns.
            if (listAlarmLogs.Columns.Count >= 2)
            {
                listAlarmLogs.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                listAlarmLogs.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        #endregion Events for form

        #region Events for OBJ_VIEW_ALARMLOG

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            InitializeViewData();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Asks before clearing because the reset acts on the device itself. Any answer but
                // Yes leaves both the device and the list untouched.
                DialogResult ret = MessageBox.Show(MainGUI.Properties.Resources.StringMessage_AlarmLogs_Question, MainGUI.Properties.Resources.StringMessageTitle_AlarmLogs, MessageBoxButtons.YesNo);
                if (ret != DialogResult.Yes)
                {
                    // 취소
                    return;
                }

                if (Device is Motion motion)
                {
                    // On success the list is reloaded from the device so it shows the cleared log.
                    // On failure only the error is shown and the list keeps its old rows.
                    if (motion.ResetAlarmLogs())
                    {
                        InitializeViewData();
                    }
                    else
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, motion.IsSTEPDrive);
                    }
                }
                else if (Device is NetworkModule.Axis.Speed.DeviceSPD spd)
                {
                    if (spd.ResetAlarmLogs())
                    {
                        InitializeViewData();
                    }
                    else
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, spd.IsSTEPDrive);
                    }
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Events for  OBJ_VIEW_ALARMLOG

        #region ISingleDeviceForm 구현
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
            // The setter does not write m_TargetDevice itself. It asks the target control to
            // select the device, and the stored value changes only when ChangeTargetDevice is
            // reached through TargetChanged.
            set { controlTarget.SelectTarget(value); }
        }

        public void UpdateDeviceList()
        {
            controlTarget.UpdateDeviceList();
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device;

            return InitializeViewData();
        }

        /// <summary>
        /// Rebuilds the list from scratch: it is cleared first, so a failed load or a device that
        /// is neither Motion nor DeviceSPD leaves it empty. Returns true in every case, whether or
        /// not an error was shown.
        /// </summary>
        public bool InitializeViewData()
        {
            listAlarmLogs.Items.Clear();

            // save value
            if (m_TargetDevice != null)
            {
                if (Device is Motion motion)
                {
                    if (motion.LoadAlarmLogs())
                    {
                        // Rows are numbered from 0 in the order AlarmLogs yields them.
                        int logNo = 0;
                        foreach (byte alarmNo in motion.AlarmLogs)
                        {
                            ListViewItem itemLog = new ListViewItem(logNo.ToString());
                            // Alarm number 0 shows as None. A number with a description reads like
                            // "description [5]" for alarm 5, and a number without one shows the
                            // bare number.
                            if (alarmNo > 0)
                            {
                                string reason = motion.GetAlarmDescription(alarmNo);
                                if (reason != null)
                                {
                                    itemLog.SubItems.Add(string.Format("{0} [{1}]", reason, alarmNo));
                                }
                                else
                                {
                                    itemLog.SubItems.Add(alarmNo.ToString());
                                }
                            }
                            else
                            {
                                itemLog.SubItems.Add("None");
                            }

                            listAlarmLogs.Items.Add(itemLog);

                            logNo++;
                        }
                    }
                    else
                    {
                        // A failed load only reports the error, and the list stays empty after the
                        // earlier Clear.
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, motion.IsSTEPDrive);
                    }
                }
                else if (Device is NetworkModule.Axis.Speed.DeviceSPD spd)
                {
                    // Builds rows the same way as the Motion branch, using the speed device's log
                    // and descriptions.
                    if (spd.LoadAlarmLogs())
                    {
                        int logNo = 0;
                        foreach (byte alarmNo in spd.AlarmLogs)
                        {
                            ListViewItem itemLog = new ListViewItem(logNo.ToString());
                            if (alarmNo > 0)
                            {
                                string reason = spd.GetAlarmDescription(alarmNo);
                                if (reason != null)
                                {
                                    itemLog.SubItems.Add(string.Format("{0} [{1}]", reason, alarmNo));
                                }
                                else
                                {
                                    itemLog.SubItems.Add(alarmNo.ToString());
                                }
                            }
                            else
                            {
                                itemLog.SubItems.Add("None");
                            }

                            listAlarmLogs.Items.Add(itemLog);

                            logNo++;
                        }
                    }
                    else
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, spd.IsSTEPDrive);
                    }
                }
            }

            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            // do nothing
        }
        #endregion ISingleDeviceForm 구현

        #region 기타 이벤트
        // 사용자 타이머에 의해 호출됨
        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            // do nothing
        }

        private void controlTarget_TargetChanged(object sender, DeviceEventArgs e)
        {
            // Stores the newly selected device and reloads its alarm log.
            ChangeTargetDevice(e.Device);
        }

        private void controlTarget_TargetLost(object sender, DeviceEventArgs e)
        {
            // Because FormClosing cancels ordinary closes, this hides the form rather than
            // disposing it.
            Close();
        }
        #endregion 기타 이벤트
    }
}
