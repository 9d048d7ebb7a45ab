using System;
using System.Windows.Forms;
using NetworkModule;

using NLog;

namespace MainGUI {
    /// <summary>
    /// @brief  위치 이동 명령 제어를 위한 화면 구성(500) 
    /// @note   이 제어기에서 발생하는 모든 오류는 해당 제어기의 오류 메시지를 사용합니다. 
    /// </summary>
    public partial class UCMovePosition : UserControl {
        // target
        private Motion m_TargetDevice = null;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// @brief  기본 생성자 
        /// @note   위치 이동 제어를 위한 화면 구성 초기화 
        /// </summary>
        public UCMovePosition() {
            // The text boxes are created in InitializeComponent, so the handlers below can only be
            // attached after this call.
            InitializeComponent();

            // 각 값 변경시 이벤트 핸들러 연결 
            textBoxStartSpeed.ValueChanged  += Param_ValueChanged;
            // Only start speed, acceleration and deceleration are written to the drive when
            // edited. Position and move speed stay local and are only passed as arguments to the
            // move commands.
            textBoxAccelTime.ValueChanged   += Param_ValueChanged;
            textBoxDecelTime.ValueChanged   += Param_ValueChanged;
        }

        /// <summary>
        /// @brief  절대위치 이동 명령 실행 버튼
        /// </summary>
        private void buttonMoveABS_Click(object sender, EventArgs e) {
            // 모터가 이동중일 때에는 명령을 실행하지 않습니다. 
            if (m_TargetDevice != null && (m_TargetDevice.IsBusy == false)) {
                // The IsBusy check above keeps a new command from being sent while the axis is
                // moving. A false return reports the drive's last error function and code.
                if (m_TargetDevice.MoveSingleAxisAbsPos(textBoxPosition.Value, (uint)textBoxMoveSpeed.Value) == false) {
                    // 에러 발생하면 에러 메시지 표시 
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }
        /// <summary>
        /// @brief  상대위치 거꾸로 이동 명령 실행 버튼
        /// </summary>
        private void buttonMoveDEC_Click(object sender, EventArgs e) {
            // 모터가 이동중일 때에는 명령을 실행하지 않습니다. 
            if (m_TargetDevice != null && (m_TargetDevice.IsBusy == false)) {
                // The reverse move reuses the same distance with its sign flipped, so 10000 in the
                // box becomes a relative move of -10000.
                if (m_TargetDevice.MoveSingleAxisIncPos((textBoxPosition.Value * -1), (uint)textBoxMoveSpeed.Value) == false) {
                    // 에러 발생하면 에러 메시지 표시 
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }
        /// <summary>
        /// @brief  상대위치 앞으로 이동 명령 실행 버튼
        /// </summary>
        private void buttonMoveINC_Click(object sender, EventArgs e) {
            // 모터가 이동중일 때에는 명령을 실행하지 않습니다. 
            if (m_TargetDevice != null && (m_TargetDevice.IsBusy == false)) {
                if (m_TargetDevice.MoveSingleAxisIncPos(textBoxPosition.Value, (uint)textBoxMoveSpeed.Value) == false) {
                    // 에러 발생하면 에러 메시지 표시 
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }

        /// <summary>
        /// @brief  제어할 모터 선택 
        /// </summary>
        /// <param name="device">현재 관리하고 있는 모터 정보</param>
        public void SelectTarget(Motion device) {
            // Every handler and update method does nothing while no target is set. Call
            // InitializeViewData afterwards to load ranges and values for the new target.
            m_TargetDevice = device;
        }

        /// <summary>
        /// @brief  각 컨트롤에 표시할 값 초기화 
        /// </summary>
        public void InitializeViewData() {
            // With no target, the boxes keep whatever they showed before.
            if (m_TargetDevice != null) {
                // 위치이동 관련 
                textBoxPosition.SetValueRange(m_TargetDevice, "SWLMTPLUSVALUE");
                // 범위를 벗어나면 기본값 설정 
                if (textBoxPosition.InRange == false) {
                    textBoxPosition.Value = 10000;
                }
                // These three boxes are bound to drive parameters. UpdateParameterValue and
                // Param_ValueChanged depend on that binding through each box's ID.
                textBoxStartSpeed.SetReferneceParameter(m_TargetDevice, "AXISSTARTSPEED");
                textBoxStartSpeed.ShowParameterValue();

                // 일부 설정 
                textBoxMoveSpeed.SetValueRange(m_TargetDevice, "AXISMAXSPEED");
                // 범위를 벗어나면 기본값 설정 
                if (textBoxMoveSpeed.InRange == false) {
                    textBoxMoveSpeed.Value = 10000;
                }

                textBoxAccelTime.SetReferneceParameter(m_TargetDevice, "AXISACCTIME");
                textBoxAccelTime.ShowParameterValue();
                textBoxDecelTime.SetReferneceParameter(m_TargetDevice, "AXISDECTIME");
                textBoxDecelTime.ShowParameterValue();
            }
        }

        /// <summary>
        /// @brief  주기적으로 화면의 내용을 업데이트 요청일 때 호출 
        /// @note   콘트롤의 활성화 여부 설정 용도로 사용합니다 
        /// </summary>
        public void OnUpdateViewData() {
            if (m_TargetDevice != null) {
                // 이동 중일때는 관련항목을 변경 못하도록 
                bool enable = (!m_TargetDevice.IsBusy);

                // This runs on every poll, so the inputs and move buttons stay locked for as long
                // as IsBusy is true. This matches the guard in the click handlers.
                textBoxPosition.Enabled = enable;
                textBoxStartSpeed.Enabled = enable;
                textBoxMoveSpeed.Enabled = enable;
                textBoxAccelTime.Enabled = enable;
                textBoxDecelTime.Enabled = enable;
                buttonMoveABS.Enabled = enable;
                buttonMoveINC.Enabled = enable;
                buttonMoveDEC.Enabled = enable;
            }
        }

        /// <summary>
        /// @brief  다른 화면에서 파라메터 값을 변경했을 때 활성화된 뷰의 내용 갱신용 
        /// </summary>
        /// <param name="target">대상 장치 ID</param>
        /// <param name="iParamNo">Parameter No</param>
        public void UpdateParameterValue(TARGET_ID target, uint iParamNo) {
            // Changes reported for a different device are ignored.
            if (m_TargetDevice != null && m_TargetDevice.TargetID == target) {
                // Position and move speed are not checked here because they are not bound to drive
                // parameters.
                if (iParamNo == textBoxStartSpeed.ID) {
                    textBoxStartSpeed.ShowParameterValue();
                }
                else if (iParamNo == textBoxAccelTime.ID) {
                    textBoxAccelTime.ShowParameterValue();
                }
                else if (iParamNo == textBoxDecelTime.ID) {
                    textBoxDecelTime.ShowParameterValue();
                }
            }
        }

        /// <summary>
        /// @brief  파라메터 ID와 값이 전달됩니다. 네트워크 명령을 호출해서 해당 파라메터에 값을 씁니다. 
        /// </summary>
        private void Param_ValueChanged(object sender, RangeTextBoxEventArgs e) {
            if (m_TargetDevice != null) {
                // e.ID and e.Value come from the box that changed. On failure only the message is
                // shown, and the box keeps the entered value.
                if (m_TargetDevice.SetParameter(e.ID, e.Value) == false) {
                    // 에러 발생하면 에러 메시지 표시 
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }
    }
}
