/*
 * Shows a 32-bit axis status word of a selected motion device as one LED image and one name label
 * per bit, plus the whole word in hex and the current alarm type. Call SelectTarget first, then
 * InitializeViewData to fill in the bit names and the first values; each later OnUpdateViewData
 * call redraws only what changed. The last status word and alarm type are kept in fields so that
 * unchanged bits and alarms cause no UI writes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NLog;


namespace MainGUI
{
    public partial class UCAxisStatus : UserControl
    {
        private NetworkModule.Motion m_TargetDevice;
        private PictureBox[] lstAxisStatusLed;
        private Label[] lstAxisStatusName;
        /// <summary>
        /// Last status word drawn; starts at 0, so on the first update only bits that are set count
        /// as changed.
        /// </summary>
        private UInt32 dwAxisStatusBackup;
        private Image imgOFF;
        private Image imgON;
        /// <summary>
        /// Int32.MaxValue makes the first alarm comparison differ, so the alarm labels are set on
        /// the first update.
        /// </summary>
        private int nAlarmTypeBackup = Int32.MaxValue;

        public UCAxisStatus()
        {
            InitializeComponent();


            // Array index i matches status bit i, so bit 0 is picStatus0 and bit 31 is
            // picStatus31.
            lstAxisStatusLed = new PictureBox[]
                { picStatus0, picStatus1, picStatus2, picStatus3,
                  picStatus4, picStatus5, picStatus6, picStatus7,
                  picStatus8, picStatus9, picStatus10, picStatus11,
                  picStatus12, picStatus13, picStatus14, picStatus15,
                  picStatus16, picStatus17, picStatus18, picStatus19,
                  picStatus20, picStatus21, picStatus22, picStatus23,
                  picStatus24, picStatus25, picStatus26, picStatus27,
                  picStatus28, picStatus29, picStatus30, picStatus31};

            lstAxisStatusName = new Label[]
                { labelStatus0, labelStatus1, labelStatus2, labelStatus3,
                  labelStatus4, labelStatus5, labelStatus6, labelStatus7,
                  labelStatus8, labelStatus9, labelStatus10, labelStatus11,
                  labelStatus12, labelStatus13, labelStatus14, labelStatus15,
                  labelStatus16, labelStatus17, labelStatus18, labelStatus19,
                  labelStatus20, labelStatus21, labelStatus22, labelStatus23,
                  labelStatus24, labelStatus25, labelStatus26, labelStatus27,
                  labelStatus28, labelStatus29, labelStatus30, labelStatus31};

            // Cleared bits get imgOFF and set bits get imgON.
            this.imgOFF = Properties.Resources.bullet_white;
            this.imgON = Properties.Resources.bullet_red;
        }

        public void SelectTarget(NetworkModule.Motion device)
        {
            this.m_TargetDevice = device;
        }

        public void InitializeViewData()
        {
            UpdateStatusName();
            OnUpdateViewData();
        }

        public void UpdateStatusName()
        {
            if (m_TargetDevice != null)
            {
                int nCount = 0;
                // Names fill labels in order, so AxisStatusNames must have at most 32 entries or
                // the index runs past the array; with fewer, the remaining labels keep their old
                // text.
                foreach (string strStatusName in m_TargetDevice.AxisStatusNames)
                {
                    lstAxisStatusName[nCount].Text = strStatusName;
                    // A name equal to "Reserved", in any letter case, shows its label greyed out.
                    lstAxisStatusName[nCount].Enabled = !(strStatusName.Equals("Reserved", StringComparison.CurrentCultureIgnoreCase));
                    nCount++;
                }
            }
        }

        public void OnUpdateViewData()
        {
            UInt32 curAxisStatus = 0;           
            UInt32 changedData = 0;

            if (m_TargetDevice != null)
            {
                // With no device the word stays 0, so any LEDs that are lit switch off.
                curAxisStatus = m_TargetDevice.AxisStatus;
            }

            // Example: backup 0x00000005 and current 0x00000006 give 0x00000003, so only bits 0
            // (now off) and 1 (now on) are redrawn.
            changedData = dwAxisStatusBackup ^ curAxisStatus;

            if (changedData != 0)
            {   
                for (int i = 0; i < 32; i++)
                {
                    if ((changedData & (1u << i)) != 0)
                    {
                        lstAxisStatusLed[i].Image = ((curAxisStatus & (1u << i)) != 0) ? imgON : imgOFF;
                    }
                }

                labelValue.Text = String.Format("0x{0:X8}", curAxisStatus);
                dwAxisStatusBackup = curAxisStatus;
            }

            if (m_TargetDevice != null && nAlarmTypeBackup != m_TargetDevice.AlarmType)
            {
                nAlarmTypeBackup = m_TargetDevice.AlarmType;
                // NONE hides both alarm labels; any other value shows its number.
                if (nAlarmTypeBackup == (int)eNWalarmType.NONE)
                {
                    labelAlarmTitle.Visible = false;
                    labelAlarm.Visible = false;
                }
                else
                {
                    labelAlarm.Text = nAlarmTypeBackup.ToString();
                    labelAlarmTitle.Visible = true;
                    labelAlarm.Visible = true;
                }
            }

        }


        //////////////////////////////////////////////////////////////
        // logging
        //////////////////////////////////////////////////////////////
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
