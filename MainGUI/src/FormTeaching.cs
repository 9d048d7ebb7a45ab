using System;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Position table teaching: the axis is jogged to a spot, and TEACHING writes the drive's
    /// actual position into the position of the chosen table row (PTItemNo) through
    /// WritePosTableItem, which reads the row back and lets the table window refresh it.
    /// </summary>
    public class FormTeaching : Form, ISingleDeviceForm
    {
        private Motion m_TargetDevice = null;

        private readonly UCPTItemNo controlPTItemNo = new UCPTItemNo { Left = 8, Top = 4 };
        private readonly UCMoveJog controlMoveJog = new UCMoveJog { Left = 8, Top = 60, Width = 170, Height = 95 };
        private readonly Label labelActualPos = new Label { Left = 190, Top = 70, Width = 118, Height = 20 };
        private readonly Label labelItemPos = new Label { Left = 190, Top = 95, Width = 118, Height = 20 };
        private readonly Button buttonTeaching = new Button { Text = "TEACHING", Left = 190, Top = 125, Width = 118, Height = 30 };
        private readonly Button buttonClose = new Button { Text = "Close", Left = 233, Top = 165, Width = 75, Height = 25 };

        public FormTeaching()
        {
            Text = "Teaching";
            ClientSize = new System.Drawing.Size(316, 198);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Controls.AddRange(new Control[] { controlPTItemNo, controlMoveJog, labelActualPos, labelItemPos, buttonTeaching, buttonClose });
            controlPTItemNo.TargetChanged += (s, e) => ShowItemPosition();
            buttonTeaching.Click += buttonTeaching_Click;
            buttonClose.Click += (s, e) => Close();
        }

        /// <summary>The table row that teaching writes to.</summary>
        public UInt16 PTItemNo
        {
            get { return (UInt16)controlPTItemNo.No; }
            set { controlPTItemNo.No = value; }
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
            controlMoveJog.SelectTarget(m_TargetDevice);
            if (m_TargetDevice != null)
            {
                Text = "Teaching - " + m_TargetDevice.TargetIDShortString;
                controlPTItemNo.Min = 0;
                controlPTItemNo.Max = m_TargetDevice.PTItems.Count - 1;
            }
            return InitializeViewData();
        }

        public bool InitializeViewData()
        {
            controlMoveJog.InitializeViewData();
            ShowItemPosition();
            return true;
        }

        public void UpdateDataofDevice(ITargetUpdateEvent evt)
        {
            if (evt.EventType == EventType.TYPE_PARAM)
            {
                ParameterEventArgs eArgs = (ParameterEventArgs)evt;
                controlMoveJog.UpdateParameterValue(eArgs.Target, eArgs.ParamNo);
            }
        }

        public void CyclicUpdate_OnUpdateViewData(object sender, EventArgs e)
        {
            controlMoveJog.OnUpdateViewData();
            if (m_TargetDevice != null)
            {
                labelActualPos.Text = "Actual : " + m_TargetDevice.ActualPos;
                buttonTeaching.Enabled = !m_TargetDevice.IsBusy && PTItemNo < m_TargetDevice.PTItems.Count;
            }
        }
        #endregion

        private void ShowItemPosition()
        {
            if (m_TargetDevice != null && PTItemNo < m_TargetDevice.PTItems.Count)
                labelItemPos.Text = "Item : " + m_TargetDevice.PTItems[PTItemNo].position;
        }

        /// <summary>Writes the actual position into the chosen row; false when the drive refuses it.</summary>
        public bool Teach()
        {
            if (m_TargetDevice == null || PTItemNo >= m_TargetDevice.PTItems.Count)
                return false;

            PTITEM item = new PTITEM();
            item.copyfrom(m_TargetDevice.PTItems[PTItemNo]);
            item.position = m_TargetDevice.ActualPos;
            if (!m_TargetDevice.WritePosTableItem(PTItemNo, item))
            {
                Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                return false;
            }
            ShowItemPosition();
            return true;
        }

        private void buttonTeaching_Click(object sender, EventArgs e)
        {
            Teach();
        }
    }
}
