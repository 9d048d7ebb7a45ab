namespace NetworkModule
{
    /// <summary>
    /// STATUSEX 명령에서 보낼 수 있는 Type
    /// </summary>
    public enum STATUSEX_TYPE
    {
        /// <summary>
        /// These numbers are sent in STATUSEX commands, so each value is fixed and must not be
        /// renumbered. 0 is also what an unset field of this type holds.
        /// </summary>
        TYPE_NONE = 0,
        TYPE_INPUT = 1, // 4 byte Bitfield
        TYPE_OUTPUT = 2, // 4 byte Bitfield
        TYPE_AXISSTATUS = 3, // 4 byte Bitfield
        TYPE_CMDPOS = 4, // 4 byte DINT (um)
        TYPE_ACTPOS = 5, // 4 byte DINT (um)
        TYPE_ACTVEL = 6, // 4 byte DINT (identical to Vendor State Data 4 byte DINT actual velocity)
        TYPE_POSERR = 7, // 4 byte DINT (um)
        TYPE_PTNO = 8, // 2 byte INT, current executing PT 번호
        TYPE_ALARMTYPE = 9,	// 1 byte Bitfield AB0318(AlarmType in LOG MON) PD0=Can Bus 미연결, PD1=Drive Alarm발생, PD2=Door Open, PD3=STO 상태, PD6=Drive State Fault, PD7=~Drive Alarm Status(Control Bit와 same)
        TYPE_TEMPERATURE = 10, // 1 byte SINT, Drive 온도
        TYPE_CURRENT = 11, // 2 byte INT, Drive current measured (mA)
        TYPE_LOAD = 12, // 2 bytes (scaling applied identical to CIP attribute Load)
        TYPE_PEAKLOAD = 13, // 2 bytes (scaling applied identical to CIP attribute Load)
        TYPE_ENCVEL = 14, // enc raw
        TYPE_INPUT_HIGH = 15, // 4 byte Bitfield, bit 16~31 // M-Series
        TYPE_PTNO_RUNNING = 16, // 2 byte INT, running 상태인 PT 번호 // M-Series
        TYPE_LOAD_F1 = 17, // 2 bytes (scaling applied identical to CIP attribute Load) // M-Series

        // AIO Data
        TYPE_ADVALUE0 = 30, // 4 byte DINT AIO#0 Value(float)
        TYPE_ADVALUE2 = 31, // 4 byte DINT AIO#2 Value(float)
        TYPE_ADVALUE4 = 32, // 4 byte DINT AIO#4 Value(float)
        TYPE_ADVALUE6 = 33, // 4 byte DINT AIO#6 Value(float)

        // Counter Status
        TYPE_CNTSTATUS = 40, // 4 byte Bitfield Counter Status value(INPUT에서 CNT_A, CNT_B, Z로 설정할 경우)
        TYPE_CNTCH1_COUNT = 41, // 4 byte DINT Channel(#0, #1) Counter 누적 값
        TYPE_CNTCH1_LATCHA = 42, // 4 byte DINT Channel(#0, #1) Counter Latch A값
        TYPE_CNTCH1_LATChB = 43, // 4 byte DINT Channel(#0, #1) Counter Latch B값
        TYPE_CNTCH1_ZLATCH = 44, // 4 byte DINT Channel(#0, #1) Counter Z-Latch값
        TYPE_CNTCH2_COUNT = 45,  // 4 byte DINT Channel(#2, #3) Counter 누적 값
        TYPE_CNTCH2_LATCHA = 46, // 4 byte DINT Channel(#2, #3) Counter Latch A값
        TYPE_CNTCH2_LATChB = 47, // 4 byte DINT Channel(#2, #3) Counter Latch B값
        TYPE_CNTCH2_ZLATCH = 48, // 4 byte DINT Channel(#2, #3) Counter Z-Latch값

        /// <summary>
        /// This is one past the highest code above it, not the number of members, because codes 18
        /// to 29 and 34 to 39 are unused. The codes after it lie above it, so anything sized or
        /// range-checked by it leaves them out.
        /// </summary>
        MAX_TYPE_CNT = 49, // Type 개수
        TYPE_EXT_SWITCH = 50, // 4 byte DINT External Switch 상태(PE, 외부 ON/OFF Switch)
        TYPE_ACTVEL_RPM = 101, // 4byte Bitfield
        TYPE_INPUT_VOLTAGE = 102
    }

    public enum STATUS_UPDATE_FUNC
    {
        STATUSUPDATE_GETALLSTATUS = 0, // struct _STATUS_DATA
        STATUSUPDATE_GETALLSTATUS_V8 = 1, // struct _STATUS_DATA_v8
        STATUSUPDATE_GETALLABSSTATUS_V8 = 2, // struct _STATUS_ABS_DATA_v8
        STATUSUPDATE_GETALLSTATUS_EX = 3 // Since 170518, /STATUS CMD
    }

    /// <summary>
    /// 드라이버 View, View 호출 시 필요
    /// </summary>
    public enum VIEWTYPE
    {
        /// <summary>
        /// Numbering starts at 1, so 0, the value of an unset VIEWTYPE, names no view. Later
        /// members count up from here, so inserting one in the middle shifts the code of every view
        /// after it.
        /// </summary>
        VIEW_PARAMLIST = 1, // 드라이버 파라미터 리스트 View
        VIEW_IOMONITOR, // I/O View
        VIEW_IOSETTING, // I/O 설정 View
        VIEW_IOGATE, // IOGATE View
        VIEW_IOGATESETTING, // IOGATE 설정 View
        VIEW_MOTIONTEST, // 모션 테스트
        VIEW_REPEATTEST, // 반복 테스트
        VIEW_POSTABLE, // Desired Value Table View
        VIEW_SPEEDTEST, // 속도 모드 테스트
        VIEW_SPEEDSTATUS, // 속도 모드 상태 View
        VIEW_SPEEDOPERDATA, // 속도 모드 OperData View
        VIEW_ALARMLOG // 알람 로그 View
    }

}
