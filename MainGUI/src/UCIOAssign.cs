/*
 * Binds one row of a pin-assignment editor to a single input or output pin of a Motion device,
 * with a label for the pin, a combo box of logic functions and a toggle for the active level. The
 * owner sets bOutput and iPinNo, then calls SelectTarget, which finds the matching pin and
 * rebuilds the list through InitializeViewData. OnUpdateViewData pushes the pin's current logic
 * and level into the controls. User changes in the combo box or toggle are written to the device
 * at once, and any failure resyncs the controls from m_pin. The m_bUpdateViewData flag separates
 * programmatic refreshes from user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    public partial class UCIOAssign : UserControl
    {
        /// <summary>
        /// Device whose pins are edited; while null, user edits change only the controls.
        /// </summary>
        private Motion m_TargetDevice = null;
        private bool m_bOutput = false;
        private byte m_iPinNo = 0;
        /// <summary>
        /// Pin found by SelectTarget among the device's input or output pins; null when no pin has
        /// number m_iPinNo, and the control is then hidden.
        /// </summary>
        private NetworkModule.IOPINS m_pin = null;
        private string m_LevelText_LowActive;
        private string m_LevelText_HighActive;

        /// <summary>
        /// Set while the code itself fills or selects the controls, so the change handlers skip
        /// device writes and the already-assigned prompt.
        /// </summary>
        private bool m_bUpdateViewData = false;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();


        public UCIOAssign()
        {
            InitializeComponent();
            m_LevelText_LowActive = Properties.Resources.StringText_IOLevel_LowActive;
            m_LevelText_HighActive = Properties.Resources.StringText_IOLevel_HighActive;
        }

        private void UCIOAssign_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Index 0 is always the "None" entry added first by InitializeViewData, so choosing it
        /// clears the pin's assignment and any other index assigns the named logic.
        /// </summary>
        private void comboBoxLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            IOLOGICS selectedLogic;
            bool clearLogic;

            if (comboBoxLogic.SelectedIndex > 0)
            {
                selectedLogic = GetSelectedLogic(comboBoxLogic.Text);

                clearLogic = false;

                if (selectedLogic != null && m_bUpdateViewData == false)
                {
                    // 이미 할당된 IO이면, Confirm
                    if (selectedLogic.pinSelected != null && selectedLogic.pinSelected.No != m_iPinNo)
                    {
                        // Declining the prompt restores the combo box to the pin's current logic
                        // through OnUpdateViewData and writes nothing.
                        if (MessageBox.Show(Properties.Resources.StringMessage_IOAlreadyAssigned, this.Parent.Name, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            OnUpdateViewData();
                            return;
                        }
                    }
                }
            }
            else
            {
                clearLogic = true;
                selectedLogic = null;
            }

            if (m_TargetDevice != null && m_bUpdateViewData == false && m_pin != null)
            {
                bool level = checkBoxLevel.Checked;


                if (m_bOutput == false)
                {
                    if (clearLogic == true)
                    {
                        // Clearing passes true as the second argument with logic 0 and level
                        // false, while assigning passes false with the chosen logic number and the
                        // current level toggle.
                        if (m_TargetDevice.SetInputAssignMap(m_pin.No, true, 0, false) == false)
                        {
                            // On a failed write the error is shown and the controls are reloaded
                            // from the pin, and the early return leaves checkBoxLevel.Enabled as
                            // it was.
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            OnUpdateViewData();
                            return;
                        }
                    }
                    else
                    {
                        if (m_TargetDevice.SetInputAssignMap(m_pin.No, false, selectedLogic.iNo, level) == false)
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            OnUpdateViewData();
                            return;
                        }
                    }
                }
                else
                {
                    if (clearLogic == true)
                    {
                        if (m_TargetDevice.SetOutputAssignMap(m_pin.No, true, 0, false) == false)
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            OnUpdateViewData();
                            return;
                        }
                    }
                    else
                    {
                        if (m_TargetDevice.SetOutputAssignMap(m_pin.No, false, selectedLogic.iNo, level) == false)
                        {
                            Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                            OnUpdateViewData();
                            return;
                        }
                    }
                }
            }

          
            // The level toggle only makes sense when a logic is assigned, so it is disabled for
            // "None"; this also runs during programmatic refreshes.
            checkBoxLevel.Enabled = !clearLogic;
        }

        /// <summary>
        /// Writes only the level through the two-argument overload, leaving the assigned logic
        /// unchanged.
        /// </summary>
        private void checkBoxLevel_CheckedChanged(object sender, EventArgs e)
        {

            if (m_TargetDevice != null && m_bUpdateViewData == false && m_pin != null)
            {
                if (m_bOutput == false)
                {
                    if (m_TargetDevice.SetInputAssignMap(m_pin.No, checkBoxLevel.Checked) == false)
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                        OnUpdateViewData();
                        return;
                    }
                }
                else
                {

                    if (m_TargetDevice.SetOutputAssignMap(m_pin.No, checkBoxLevel.Checked) == false)
                    {
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                        OnUpdateViewData();
                        return;
                    }
                }
            }

            // Runs even while m_bUpdateViewData is set, so OnUpdateViewData setting Checked also
            // refreshes the caption; checked means high active.
            checkBoxLevel.Text = (checkBoxLevel.Checked ? m_LevelText_HighActive : m_LevelText_LowActive);
        }

        /// <summary>
        /// bOutput and iPinNo must already be set, since they choose which pin list is searched and
        /// which pin number is matched.
        /// </summary>
        public void SelectTarget(Motion device)
        {
            m_TargetDevice = device;
            m_pin = null;

            if (m_TargetDevice != null)
            {

                if (m_bOutput == false)
                {
                    foreach (IOPINS pin in m_TargetDevice.InputPins)
                    {
                        if (pin.No == m_iPinNo)
                        {
                            m_pin = pin;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (IOPINS pin in m_TargetDevice.OutputPins)
                    {
                        if (pin.No == m_iPinNo)
                        {
                            m_pin = pin;
                            break;
                        }
                    }
                }
            }

            InitializeViewData();

        }

        /// <summary>
        /// Rebuilds the combo box items but selects nothing; OnUpdateViewData is what selects the
        /// pin's current logic. Always returns true.
        /// </summary>
        public bool InitializeViewData()
        {
            m_bUpdateViewData = true;

            if (m_pin != null)
            {
                labelName.Text = m_pin.Name;
            }
           
            comboBoxLogic.BeginUpdate();

            // Clearing the items can raise SelectedIndexChanged, which the flag set above keeps
            // from writing to the device.
            comboBoxLogic.Items.Clear();
            comboBoxLogic.Items.Add(Properties.Resources.StringText_IOSetting_None);

            // pin logic assign을 변경하기 위해서는 설정할 pin이 정해져 있어야 한다.
            if (m_TargetDevice != null && m_pin != null)
            {
                // 현재 pin의 logic이 fixed라면 변경 불가능
                if (m_pin.IsFixed)
                {
                    // A fixed pin offers only "None" and its own fixed logic, and the disabled
                    // combo box prevents any change.
                    comboBoxLogic.Items.Add(m_pin.FixedLogicName);

                    comboBoxLogic.Enabled = false;
                }
                else
                {
                    // 현재 pin의 logic이 변경 가능이라면, 변경가능한 목록을 보여준다.
                    foreach (IOLOGICS logic in (m_bOutput == false ? m_TargetDevice.InputLogics : m_TargetDevice.OutputLogics))
                    {
                        // logic의 pin이 할당되어 있지 않거나 fixed가 아닌 경우
                        if (logic.pinSelected == null || logic.pinSelected.IsFixed == false)
                        {
                            comboBoxLogic.Items.Add(logic.name);
                        }
                    }
                    comboBoxLogic.Enabled = true;
                }
            }

            comboBoxLogic.EndUpdate();

            m_bUpdateViewData = false;

            // With no device the visibility is left as it was; with a device the row is shown only
            // if its pin was found.
            if (m_TargetDevice != null)
            {
                if (m_pin != null)
                {
                    this.Show();

                }
                else
                {
                    this.Hide();
                }
            }

            return true;



        }

        /// <summary>
        /// The input and output branches do the same work, because AssignedLogic and Level are read
        /// from m_pin in both.
        /// </summary>
        public void OnUpdateViewData()
        {
            m_bUpdateViewData = true;

            comboBoxLogic.BeginUpdate();

            if (m_pin != null)
            {
                if (m_bOutput == false)
                {
                    IOLOGICS selectedLogic = m_pin.AssignedLogic;

                    // FindStringExact returns -1 when the assigned logic's name is not in the
                    // list, for example when that logic's pin is fixed and was filtered out, which
                    // leaves the combo box with no selection.
                    int selectedIndex = (selectedLogic != null ? comboBoxLogic.FindStringExact(selectedLogic.name) : 0);
                    comboBoxLogic.SelectedIndex = selectedIndex;

                    checkBoxLevel.Checked = m_pin.Level;
                }
                else
                {
                    IOLOGICS selectedLogic = m_pin.AssignedLogic;

                    int selectedIndex = (selectedLogic != null ? comboBoxLogic.FindStringExact(selectedLogic.name) : 0);
                    comboBoxLogic.SelectedIndex = selectedIndex;

                    checkBoxLevel.Checked = m_pin.Level;
                }
              
            }
            else
            {
                comboBoxLogic.SelectedIndex = 0;
                checkBoxLevel.Checked = false;
            }

            comboBoxLogic.EndUpdate();
            m_bUpdateViewData = false;
        }


        /// <summary>
        /// Returns the first logic of the current direction whose name equals logicname exactly, or
        /// null when there is no device or no match.
        /// </summary>
        private IOLOGICS GetSelectedLogic(string logicname)
        {
            IOLOGICS tempLogic = null;

            if (m_TargetDevice != null)
            {
                foreach (IOLOGICS logic in (m_bOutput == false ? m_TargetDevice.InputLogics : m_TargetDevice.OutputLogics))
                {
                    if (logic.name.Equals(logicname))
                    {
                        tempLogic = logic;
                        break;
                    }
                }
            }

            return tempLogic;
        }

        /// <summary>
        /// Hidden from the designer and property grid so that these values are set only from code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public  string PinName
        {
            set { labelName.Text = value; }
            get { return labelName.Text;  }
        }

        /// <summary>
        /// Write-only; it must be set before SelectTarget, because it picks input or output pins
        /// and logics.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool bOutput
        {
            set { m_bOutput = value; }
        }

        /// <summary>
        /// Write-only number matched against IOPINS.No in SelectTarget.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte iPinNo
        {
            set { m_iPinNo = value; }

        }
    }
}
