using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

using NLog;

namespace MainGUI {
    /// <summary>
    /// @brief  목표위치, 현재위치 및 기타 상태 데이터를 표시하는 컨트롤 
    /// @note   
    ///          - 항목 이름과 단위는 XML 파일의 POSINFO 항목에 정의되어 있습니다. 
    ///          - GUI 화면에 표시되는 위치 정보는 1회 측정값과 연속 측정값이 모두 표시됩니다.
    ///          - 현재 위치값을 제외한 각 항목들은 1회성 갱신으로 장치의 데이터가 갱신되지 
    ///            않습니다.
    /// </summary>
    public partial class UCPositionStatus : UserControl {

        // target
        private Motion m_TargetDevice = null;

        // 위치 정보 항목 수 
        private int nPosInfoCount = 0;
        // 화면에 표시할 위치 상태 항목 리스트
        private List<POSITIONSTATUS> posstatuslist;

        // 위치 정보 항목 개수를 포함하는 int 
        private const int POSINFO_COUNT = 6;

        // 위치 정보 표시 변수 
        private TextBox[]   arrayPosInfoTextbox;
        /// <summary>
        /// All four arrays have POSINFO_COUNT (6) slots and share one index. The name label, value
        /// box, unit label and last shown value at slot i belong together.
        /// </summary>
        private Label[]     arrayPosInfoName;
        private Label[]     arrayPosInfoUnit;
        // 저별 정보값 확인용 
        private object[]     arrayPosInfoVal = new object[POSINFO_COUNT];

        // 표시옵션 관리
        private AppOptions      m_option = AppOptions.Instance;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// @brief  현재 위치정보 초기화 버튼 보임/감춤 옵션 
        /// </summary>
        public bool bShowClearPosition {
            // This property is write-only and has no getter, so visibility must be read from the
            // button itself.
            set {
                buttonClearPosition.Visible = value;
            }
        }

        /// <summary>
        /// @brief  기본 생성자 
        /// </summary>
        public UCPositionStatus() {
            InitializeComponent();

            // 화면 표시를 위해 변수, 배열로 연결 
            arrayPosInfoTextbox = new TextBox[] { textBoxStatus1, textBoxStatus2, textBoxStatus3, textBoxStatus4, textBoxStatus5, textBoxStatus6 };
            // The array order 1..6 sets the on-screen slot order. These arrays are built after
            // InitializeComponent because the controls only exist from then on.
            arrayPosInfoName = new Label[] { labelStatusName1, labelStatusName2, labelStatusName3, labelStatusName4, labelStatusName5, labelStatusName6 };
            arrayPosInfoUnit = new Label[] { labelStatusUnit1, labelStatusUnit2, labelStatusUnit3, labelStatusUnit4, labelStatusUnit5, labelStatusUnit6};
        }


        /// <summary>
        /// @brief  현재 위치 정보 변경 버튼 실행 이벤트
        /// </summary>
        private void buttonClearPosition_Click(object sender, EventArgs e) {
            if (m_TargetDevice != null) {
                if (m_TargetDevice.ClearPosition() == false) {
                    // 에러 발생하면 에러 메시지 표시 
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, m_TargetDevice.IsSTEPDrive);
                }
            }
        }

        /// <summary>
        /// @brief  홀센서 Voltage 실시간 측정 버튼 실행 이벤트
        /// </summary>
        private void buttonVoltageCalib_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// @brief  제어할 모터 선택 
        /// </summary>
        /// <param name="device">현재 관리하고 있는 모터 정보</param>
        public void SelectTarget(Motion device) {
            // This does not rebuild the slots. OnUpdateViewData keeps using the list from the last
            // InitializeViewData call until it is called again.
            m_TargetDevice = device;
        }

        /// <summary>
        /// @brief  대상 모터의 정보 XML 파일에 정의된 정보 만큼의 POSINFO를 화면에 표시하기 위한 초기화 
        /// </summary>
        public void InitializeViewData(bool bSimpleMode = false) {
            if (m_TargetDevice != null) {
                // The list is rebuilt on every call, so switching target or mode replaces the
                // previous items.
                posstatuslist = new List<POSITIONSTATUS>();

                int nListIndex = 0;     // 건너뛰는 항목이 있기때문에, for문상의 Index 와 List의 Index 를 구분해줌

                // 사용제품의 전체 Status 항목에 해당하는 UI 만큼 화면설정을 한다.
                if (bSimpleMode == false) {
                    foreach (POSITIONSTATUS pos in m_TargetDevice.PositionStatuses) {
                        // At most six entries are shown. Any accepted entry after the sixth is
                        // dropped.
                        if (nListIndex >= POSINFO_COUNT) {
                            break;
                        }

                        // microsecond 는 position 정보가 아니므로 화면에 표시 하지 않음
                        if (pos.type != 102) {
                            // 제품에 대한 Status 항목정보를 리스트에 저장
                            posstatuslist.Add(pos);

                            arrayPosInfoName[nListIndex].Text = pos.name;
                            arrayPosInfoName[nListIndex].Visible = true;

                            // 위치정보는 0으로 초기화
                            arrayPosInfoTextbox[nListIndex].Text = "0";
                            arrayPosInfoTextbox[nListIndex].Visible = true;
                            // The value is reset together with the text, so nothing shown for a
                            // previous target carries over into this slot.
                            arrayPosInfoVal[nListIndex] = 0;

                            arrayPosInfoUnit[nListIndex].Text = pos.unit;
                            arrayPosInfoUnit[nListIndex].Visible = true;

                            nListIndex++;
                        }
                    }
                } else {
                    // Simple mode keeps only types 4 to 7, in the order the device lists them.
                    foreach (POSITIONSTATUS pos in m_TargetDevice.PositionStatuses) {
                        if (nListIndex >= POSINFO_COUNT) {
                            break;
                        }

                        // 간단 모드에서는 지정된 위치 항목만 출력
                        if (pos.type == 4 ||
                            pos.type == 5 ||
                            pos.type == 6 ||
                            pos.type == 7) {
                            // 제품에 대한 Status 항목정보를 리스트에 저장
                            posstatuslist.Add(pos);

                            arrayPosInfoName[nListIndex].Text = pos.name;
                            arrayPosInfoName[nListIndex].Visible = true;

                            // 위치정보는 0으로 초기화
                            arrayPosInfoTextbox[nListIndex].Text = "0";
                            arrayPosInfoTextbox[nListIndex].Visible = true;
                            arrayPosInfoVal[nListIndex] = 0;

                            arrayPosInfoUnit[nListIndex].Text = pos.unit;
                            arrayPosInfoUnit[nListIndex].Visible = true;

                            nListIndex++;
                        }
                    }
                }

                // 정보값이 존재하는 제품의 Status 항목 개수를 저장
                nPosInfoCount = posstatuslist.Count;

                // 정보항목 개수가 최대 항목 개수보다 작을 경우 나머지 항목을 보이지 않게 설정
                if (nListIndex < POSINFO_COUNT) {
                    // Unused slots are hidden. For example, with four items shown, slots 5 and 6
                    // are hidden.
                    for (; nListIndex < POSINFO_COUNT; nListIndex++) {
                        arrayPosInfoName[nListIndex].Visible = false;
                        arrayPosInfoTextbox[nListIndex].Visible = false;
                        arrayPosInfoUnit[nListIndex].Visible = false;
                    }
                }
            }
        }


        /// <summary>
        /// @brief  POSITIONSTATUS 의 type 에 따라 해당 Status에 대한 위치정보 화면 갱신용
        /// </summary>
        public void OnUpdateViewData() {
            if (m_TargetDevice != null) {
                // nPosInfoCount stays 0 until InitializeViewData has run with a target, so the
                // loop below is skipped even while posstatuslist is still null.
                object nNewValue;

                // 저장된 각각의 파라메터에 따른 현재값을 실시간으로 갱신하여 화면에 출력
                for (int i = 0; i < nPosInfoCount; i++) {
                    // ActualVel (RPM)
                    if (posstatuslist[i].type == 101) {
                        // Type 101 is read from ActualVelRPM and shown with two decimals, so
                        // 1500.5 is shown as "1500.50".
                        nNewValue = m_TargetDevice.ActualVelRPM;

                        // 위치값 갱신
                        if (arrayPosInfoVal[i] != nNewValue) {
                            arrayPosInfoVal[i] = m_TargetDevice.ActualVelRPM;
                            arrayPosInfoTextbox[i].Text = m_TargetDevice.ActualVelRPM.ToString("F2");
                        }
                    }
                    else {
                        // Type 0 is shown as 0 without reading the device.
                        if(posstatuslist[i].type == 0)
                        {
                            nNewValue = 0;
                        }
                        else
                        {
                            // Any other type is used directly as the index into PositionValues, so
                            // every listed type must be a valid index there.
                            nNewValue = m_TargetDevice.PositionValues[posstatuslist[i].type];
                        }

                        // 항목 item의 type 에 위치하는 위치값의 변경점이 생기면 적용 
                        if (arrayPosInfoVal[i] != nNewValue) {

                            // 위치값 갱신
                            arrayPosInfoVal[i] = nNewValue;
                            arrayPosInfoTextbox[i].Text = nNewValue.ToString();
                        }
                    }
                }

                // 위치정보 상태 초기화 버튼의 상태
                bool enable = (!m_TargetDevice.IsBusy);
                // Enabled is only written when the busy state changes. Clearing stays blocked
                // while the axis moves.
                if (buttonClearPosition.Enabled != enable) {
                    buttonClearPosition.Enabled = enable;
                }
            }
        }
    }
}
