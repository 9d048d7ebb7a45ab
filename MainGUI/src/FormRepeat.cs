using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Repeat test of one motion drive (one window per drive, matched by TargetID): the drive's
    /// Motion.RepeatMotion moves between two or three absolute positions for a count of cycles
    /// (0 = until stopped) with a delay after each move, run by a RepeatThread. A field out of
    /// its range keeps START locked.
    /// </summary>
    public class FormRepeat : Form, ISingleDeviceForm
    {
        private Motion m_TargetDevice = null;
        private readonly RepeatThread m_repeat = new RepeatThread();

        private readonly CCRangeTextBox[] textBoxPositions = new CCRangeTextBox[Motion.RepeatMotion.MAX_POSITION_COUNT];
        private readonly NumericUpDown numericPosCount = new NumericUpDown { Minimum = 2, Maximum = Motion.RepeatMotion.MAX_POSITION_COUNT, Value = 2, Left = 130, Top = 12, Width = 90 };
        private readonly CCRangeTextBox textBoxSpeed = new CCRangeTextBox();
        private readonly CCRangeTextBox textBoxDelay = new CCRangeTextBox();
        private readonly CCRangeTextBox textBoxCount = new CCRangeTextBox();
        private readonly CheckBox checkBoxINP = new CheckBox { Text = "Check Inposition", Left = 10, Top = 192, Width = 190 };
        private readonly Label labelStatus = new Label { Left = 10, Top = 222, Width = 300, Height = 20 };
        private readonly Button buttonStart = new Button { Text = "START", Left = 10, Top = 250, Width = 90, Height = 28 };
        private readonly Button buttonStop = new Button { Text = "STOP", Left = 110, Top = 250, Width = 90, Height = 28 };
        private readonly Button buttonClose = new Button { Text = "Close", Left = 230, Top = 250, Width = 80, Height = 28 };

        public FormRepeat()
        {
            Text = "Repeat Test";
            ClientSize = new System.Drawing.Size(320, 290);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;

            Controls.Add(new Label { Text = "Positions", Left = 10, Top = 15, Width = 115 });
            Controls.Add(numericPosCount);
            for (int i = 0; i < textBoxPositions.Length; i++)
                textBoxPositions[i] = AddField("Position " + (i + 1), 42 + 25 * i, new CCRangeTextBox());
            AddField("Speed", 117, textBoxSpeed);
            AddField("Delay (ms)", 142, textBoxDelay);
            AddField("Count (0: endless)", 167, textBoxCount);
            textBoxDelay.SetValueRange(0, int.MaxValue);
            textBoxCount.SetValueRange(0, int.MaxValue);
            Controls.AddRange(new Control[] { checkBoxINP, labelStatus, buttonStart, buttonStop, buttonClose });

            buttonStart.Click += buttonStart_Click;
            buttonStop.Click += buttonStop_Click;
            buttonClose.Click += (s, e) => Close();
        }

        private CCRangeTextBox AddField(string name, int top, CCRangeTextBox box)
        {
            Controls.Add(new Label { Text = name, Left = 10, Top = top + 3, Width = 115 });
            box.SetBounds(130, top, 90, 20);
            box.TextAlign = HorizontalAlignment.Right;
            Controls.Add(box);
            return box;
        }

        public TARGET_ID TargetID
        {
            get { return m_TargetDevice != null ? m_TargetDevice.TargetID : default(TARGET_ID); }
        }

        #region [Implementation of ISingleDeviceForm]
        public bool IsVisible { get { return Visible; } }

        public bool IsAlive { get { return !IsDisposed; } }

        public IDevice Device
        {
            get { return m_TargetDevice; }
            set { ChangeTargetDevice(value); }
        }

        public void UpdateDeviceList()
        {
        }

        public bool ChangeTargetDevice(IDevice device)
        {
            m_TargetDevice = device as Motion;
            if (m_TargetDevice != null)
            {
                Text = "Repeat Test - " + m_TargetDevice.TargetIDShortString;
                foreach (CCRangeTextBox box in textBoxPositions)
                    box.SetValueRange(m_TargetDevice, "SWLMTPLUSVALUE");
                textBoxSpeed.SetValueRange(m_TargetDevice, "AXISMAXSPEED");
            }
            return InitializeViewData();
        }

        /// <summary>Shows the drive's repeat settings.</summary>
        public bool InitializeViewData()
        {
            if (m_TargetDevice != null)
            {
                Motion.RepeatMotion repeat = m_TargetDevice.Repeat;
                numericPosCount.Value = Math.Max(numericPosCount.Minimum, repeat.PositionCount);
                for (int i = 0; i < textBoxPositions.Length; i++)
                    textBoxPositions[i].Value = repeat.Positions[i];
                textBoxSpeed.Value = (int)repeat.MoveSpeed;
                textBoxDelay.Value = (int)repeat.Delaytime;
                textBoxCount.Value = (int)repeat.RepeatNo;
                checkBoxINP.Checked = repeat.CheckingINPStatus;
                checkBoxINP.Enabled = m_TargetDevice.IsSERVODrive;
            }
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            if (m_TargetDevice == null)
                return;

            Motion.RepeatMotion repeat = m_TargetDevice.Repeat;
            labelStatus.Text = string.Format("Count : {0}   Time : {1:hh\\:mm\\:ss}", repeat.CurrentRepeatNo, repeat.CurrentRepeatTime);

            bool running = m_repeat.IsBusy || repeat.IsRepeating;
            bool inRange = textBoxSpeed.InRange && textBoxDelay.InRange && textBoxCount.InRange;
            for (int i = 0; i < numericPosCount.Value; i++)
                inRange &= textBoxPositions[i].InRange;
            buttonStart.Enabled = !m_TargetDevice.IsBusy && !running && inRange && m_TargetDevice.IsConnected;
            buttonStop.Enabled = running;
            numericPosCount.Enabled = !running;
        }
        #endregion

        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice == null || m_TargetDevice.IsBusy || m_repeat.IsBusy)
                return;

            Motion.RepeatMotion repeat = m_TargetDevice.Repeat;
            repeat.PositionCount = (uint)numericPosCount.Value;
            for (int i = 0; i < textBoxPositions.Length; i++)
                repeat.Positions[i] = textBoxPositions[i].Value;
            repeat.MoveSpeed = (uint)textBoxSpeed.Value;
            repeat.Delaytime = (uint)textBoxDelay.Value;
            repeat.RepeatNo = (uint)textBoxCount.Value;
            repeat.CheckingINPStatus = checkBoxINP.Checked;
            m_repeat.MoveRepeatedMotion(m_TargetDevice);
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            m_repeat.StopRepeatedMotion(true);
        }
    }
}
