/*
 * Shows one numbered input or output logic of a motion device as a toggle button plus a name
 * label, and lets the user set its value. SelectTarget binds the device and looks up the logic
 * whose iNo equals the logic number given to the constructor; InitializeViewData then draws the
 * label, button colors, pin alias and clickability from that logic, and reads the current bit.
 * OnUpdateViewData re-reads only the bit value, for repeated refreshes. A click writes the toggled
 * value to the device first and changes the button only if the write succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetworkModule;
using NLog;

namespace MainGUI
{
    public partial class UCIO : UserControl
    {
        private NetworkModule.Motion m_TargetDevice;
        /// <summary>
        /// Number of the pin assigned to the logic, or -1 when no logic or no pin is selected.
        /// </summary>
        private int m_iPinNo = -1;
        /// <summary>
        /// Fixed at construction: true makes this control use the device's output logics, SetOutput
        /// and output bits; false uses the input equivalents.
        /// </summary>
        private readonly bool m_bOutput;
        private readonly uint m_iLogicNo;
        private IOLOGICS m_logic;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public UCIO(bool bOutput, uint iLogicNo) 
        {
            m_bOutput = bOutput;
            m_iLogicNo = iLogicNo;
            InitializeComponent();
        }

        private void UCIO_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With no target device the button toggles locally only; with a device, a failed SetOutput
        /// or SetInput shows the device's last error and leaves the button value as it was.
        /// </summary>
        private void controlButton_Click(object sender, EventArgs e)
        {
            if (this.controlButton.IsClickable == false)
            {
                return;
            }

            bool value = !this.controlButton.Value;
            if (m_TargetDevice != null)
            {
                if (m_bOutput)
                {
                    if (!m_TargetDevice.SetOutput(m_iLogicNo, value))
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                        return;
                    }
                }
                else
                {
                    if (!m_TargetDevice.SetInput(m_iLogicNo, value))
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                        return;
                    }
                }
            }
            this.controlButton.Value = value;
        }

        /// <summary>
        /// Resets the logic and pin before searching, so switching to a device without a matching
        /// logic, or to null, leaves m_logic null and later view updates do nothing. Call
        /// InitializeViewData afterwards to redraw.
        /// </summary>
        public void SelectTarget(NetworkModule.Motion device)
        {
            m_TargetDevice = device;
            m_logic = null;
            m_iPinNo = -1;

            if (m_TargetDevice != null)
            {
                IList<IOLOGICS> lstIOLogic = !m_bOutput ? m_TargetDevice.InputLogics : m_TargetDevice.OutputLogics;
                foreach (IOLOGICS ioLogic in lstIOLogic)
                {
                    if (ioLogic.iNo == m_iLogicNo)
                    {
                        m_logic = ioLogic;
                        m_iPinNo = (ioLogic.pinSelected != null ? ioLogic.pinSelected.No : -1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 내부에서 사용하는 ControlButton의 색상을 이 함수 내에서 초기화한다.
        /// 정상적으로 초기화 되었을 때에는 true를 반환한다.
        /// </summary>
        public bool InitializeViewData()
        {
            // The label and button are redrawn only when a logic was found; otherwise the previous
            // text stays and only the "Reserved" check below runs.
            m_iPinNo = -1;
            if (m_logic != null)
            {
                labelName.Text = m_logic.name;
                if (m_logic.pinSelected != null)
                {
                    // Background color depends on whether a pin is selected; the second color is
                    // red-orange for outputs and green for inputs.
                    this.controlButton.SetColor(Color.Snow, (m_bOutput ? Color.Tomato : Color.LawnGreen));
                    this.controlButton.Text = m_logic.pinSelected.NameAlias;
                    // A pin is selected in this branch, so clickability reduces to IsUserOutput
                    // alone.
                    this.controlButton.IsClickable = (m_bOutput == false && m_logic.pinSelected == null) || m_logic.IsUserOutput() == true;
                }
                else
                {
                    this.controlButton.SetColor(System.Drawing.SystemColors.Control, (m_bOutput ? Color.Tomato : Color.LawnGreen));
                    this.controlButton.Text = "";
                    // With no pin selected, an input logic is always clickable; an output logic is
                    // clickable only when IsUserOutput is true.
                    this.controlButton.IsClickable = (m_bOutput == false && m_logic.pinSelected == null) || m_logic.IsUserOutput() == true;
                }
                this.controlButton.RefreshStatus();
                m_iPinNo = (m_logic.pinSelected != null ? m_logic.pinSelected.No : -1);

                if (m_TargetDevice != null)
                {
                    if (m_bOutput)
                    {
                        controlButton.Value = m_TargetDevice.GetIOOutputBitStatus((uint)m_logic.iNo);		// 1. Ouput도 최신값 Update하도록 수정
                    }
                    else
                    {
                        controlButton.Value = m_TargetDevice.GetIOInputBitStatus((uint)m_logic.iNo);
                    }
                }
            }
            // Greys out the label when its text is "Reserved" in any letter case.
            labelName.Enabled = (!labelName.Text.Equals("Reserved", StringComparison.CurrentCultureIgnoreCase));
            return true;
        }

        /// <summary>
        /// Assumes SelectTarget has bound both a device and a logic; otherwise the button keeps its
        /// last value.
        /// </summary>
        public void OnUpdateViewData()
        {
            if (m_TargetDevice != null && m_logic != null)
            {
                if (m_bOutput)
                {
                    controlButton.Value = m_TargetDevice.GetIOOutputBitStatus((uint)m_logic.iNo);		// 1. Ouput도 최신값 Update하도록 수정
                }
                else
                {
                    controlButton.Value = m_TargetDevice.GetIOInputBitStatus((uint)m_logic.iNo);
                }
            }
        }

        #region 생성자에서 초기화하는 읽기 전용 변수들
        /// <summary>
        /// Hidden from the designer property grid and serialization, like the properties below,
        /// because the values come from the constructor or the bound logic.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public uint LogicNo
        {
            get { return m_iLogicNo; }
        }
        #endregion

        #region 화면에 표시된 컨트롤 속성들
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LogicName
        {
            get { return labelName.Text; }
            set { labelName.Text = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PinNo
        {
            // Set by SelectTarget and InitializeViewData; -1 means no pin is selected.
            get { return m_iPinNo; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PinName
        {
            get { return controlButton.Text; }
            set { controlButton.Text = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Clickable
        {
            get { return this.controlButton.IsClickable; }
            set { this.controlButton.IsClickable = value; }
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IOValue
        {
            get { return this.controlButton.Value; }
            set { this.controlButton.Value = value; }
        }
        #endregion

	}
}
