using System;

namespace NetworkModule
{
    /// <summary>
    /// 모션 개체를 저장하거나 로딩할 수 있는 파일 형식 기본 클래스
    /// </summary>
    public class NetworkDataFile
    {
        #region 모션 모델 파일

        /// <summary>
        /// Info 섹션의 설정 키워드
        /// </summary>
        public static string KEYWORD_SECTION_INFO = "Info";

        /// <summary>
        /// 모션 모델 키워드
        /// </summary>
        public static string KEYWORD_KEY_MODEL = "Model";

        /// <summary>
        /// 모션 버전 키워드
        /// </summary>
        public static string KEYWORD_KEY_VERSION = "Version";

        /// <summary>
        /// 모터 번호 키워드
        /// </summary>
        public static string KEYWORD_KEY_MOTORNO = "Motor No";

        /// <summary>
        /// 파일 작성 날짜 키워드
        /// </summary>
        public static string KEYWORD_KEY_DATE = "Date";
        #endregion

        #region 모션 모델 파일의 파라미터 부분

        /// <summary>
        /// 파일 파라미터 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_PARAM = "Parameter";

        /// <summary>
        /// 파라미터 개수 키워드
        /// </summary>
        public static string KEYWORD_KEY_PARAMCNT = "ParamCnt";
        #endregion

        #region 모션 모델 파일의 Input/Output Assign Map 부분

        /// <summary>
        /// 파일 Input/Output Assign Map 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_IO = "IO Assign Map";

        /// <summary>
        /// 파일 Input Assign Map 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SUBSECTION_INPUT_FORMAT = "INPUT{0}_MAP";

        /// <summary>
        /// 파일 Output Assign Map 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SUBSECTION_OUTPUT_FORMAT = "OUTPUT{0}_MAP";

        /// <summary>
        /// IO 제어 로직 번호 키워드
        /// </summary>
        public static string KEYWORD_KEY_LOGIC = "LogicNo";

        /// <summary>
        /// IO 트리거 레벨 번호 키워드
        /// </summary>
        public static string KEYWORD_KEY_LEVEL = "Level";
        #endregion

        #region 모션 모델 파일의 Position Table 부분

        /// <summary>
        /// 파일 Position Table 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_PT = "Position Table";

        /// <summary>
        /// PT 파일형식에서의 Position Table 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_PT_SHORT = "PosTable";
        #endregion

        #region 모션 모델 파일의 Operation Data 부분

        /// <summary>
        /// 파일 Operation Data 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_OD = "Operation Data";

        /// <summary>
        /// OD 파일형식에서의 Operation Data 부분의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_OD_SHORT = "OpData";
        #endregion

        #region 모션 모델 파일의 DigitalIOLine 부분

        /// <summary>
        /// 파일의 DigitalIOLine의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_DIO_FORMAT = "IO{0}";

        /// <summary>
        /// 디지털 출력형포트 DIOLine 값 키워드
        /// </summary>
        public static string KEYWORD_KEY_DIOLEVEL = "Level";

        /// <summary>
        /// 디지털 범용입출력포트 DIOLine 값 키워드
        /// </summary>
        public static string KEYWORD_KEY_DIODIR = "Dir";

        #endregion

        #region 모션 모델 파일의 AnalogIN (AD) 부분

        /// <summary>
        /// 파일의 AnalogIN의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_AD_FORMAT = "AD{0}";


        /// <summary>
        /// 아날로그입력포트 Range값 키워드
        /// </summary>
        public static string KEYWORD_KEY_ADRANGE = "Range";

        /// <summary>
        /// 아날로그입력포트 Filter값 키워드
        /// </summary>
        public static string KEYWORD_KEY_ADFILTER = "Filter";

        /// <summary>
        /// 아날로그입력포트 Offset값 키워드
        /// </summary>
        public static string KEYWORD_KEY_ADOFFSET = "Offset";

        #endregion

        #region 모션 모델 파일의 AnalogOUT (DA) 부분

        /// <summary>
        /// 파일의 AnalogOUT의 설정 섹션 키워드
        /// </summary>
        public static string KEYWORD_SECTION_DA_FORMAT = "AD{0}";


        /// <summary>
        /// 아날로그출력포트 Range값 키워드
        /// </summary>
        public static string KEYWORD_KEY_DARANGE = "Range";

        /// <summary>
        /// 아날로그출력포트 Calib-HighValue값 키워드
        /// </summary>
        public static string KEYWORD_KEY_DACALIB_HIGH = "CalibHigh";

        /// <summary>
        /// 아날로그출력포트 Calib-LowV값 키워드
        /// </summary>
        public static string KEYWORD_KEY_DACALIB_LOW = "CalibLow";

        #endregion



        /// <summary>
        /// 파라미터가 설정되어 있는지 여부
        /// </summary>
        public bool bParamExist;
        /// <summary>
        /// IO Assign Map이 설정되어 있는지 여부
        /// </summary>
        public bool bIOAssignMapExist;
        /// <summary>
        /// 위치 테이블이 설정되어 있는지 여부
        /// </summary>
        public bool bPTExist;
        /// <summary>
        /// 아날로그입력 스펙이 설정되어 있는지 여부
        /// </summary>
        public bool bAnalogExist;
        /// <summary>
        /// 디지털 입출력포트가 설정되어 있는지 여부
        /// </summary>
        public bool bDIOExist;
        /// <summary>
        /// Operation Data가 설정되어 있는지 여부
        /// </summary>
        public bool IsOperationDataExist { get; set; }
        /// <summary>
        /// 모션의 모델명
        /// </summary>
        public string sModel = "";
        /// <summary>
        /// 모션의 버전명
        /// </summary>
        public string sVersion = "";
        /// <summary>
        /// 모션이 제어하는 모터의 모델명
        /// </summary>
        public string sMotor = "";
        /// <summary>
        /// 저장한 날짜
        /// </summary>
        public DateTime date = DateTime.MinValue;
        /// <summary>
        /// 파일에 기록된 파라미터 개수
        /// </summary>
        public int nParamCount = 0;

        /// <summary>
        /// NetworkDataFile 생성자
        /// </summary>
        public NetworkDataFile()
        {

        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 파라미터 번호의 값을 가져옴
        /// </summary>
        /// <param name="iParamNo">참조할 파라미터의 고유 번호</param>
        /// <param name="value">가져온 파라미터 값이 저장되는 변수를 지정</param>
        public virtual bool GetParameterValue(uint iParamNo, ref string value)
        {
            // In this base type every reader returns false and every writer does nothing. An
            // instance of it reads nothing, writes nothing and cannot be saved. Here no parameter
            // is found, and value keeps what the caller passed in.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 IN 핀 번호의 Logic/Level 값을 가져옴
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="logic">로직 값이 저장되는 변수 지정</param>
        /// <param name="level">신호 레벨 값이 저장되는 변수 지정</param>
        public virtual bool GetInputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            // AllDataLoad_InOutput treats false as "pin not in file". It leaves that input pin
            // unchanged on the device but still counts it toward progress.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 OUT 핀 번호의 Logic/Level 값을 가져옴
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="logic">로직 값이 저장되는 변수 지정</param>
        /// <param name="level">신호 레벨 값이 저장되는 변수 지정</param>
        public virtual bool GetOutputAssignMapValue(byte iPinNo, ref string logic, ref string level)
        {
            // As with inputs, false leaves the device's output pin untouched while it still counts
            // toward progress.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 Position Table의 PTItem 값을 가져옴
        /// </summary>
        /// <param name="wItemNo">항목의 번호</param>
        /// <param name="ptitem">가져온 값이 저장될 PTItem 변수를 지정</param>
        public virtual bool GetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            // AllDataLoad_PosTable treats false as a failed item: it logs it and sets e.Cancel and
            // e.Result false. The item has already been cleared by then, so it stays empty.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 디지털 입출력포트의 레벨 값을 가져옴
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="bLevel">레벨 값이 저장되는 변수 지정</param>
        public virtual bool GetDigitalIOValue(ushort iPinNo, ref int bLevel)
        {
            // bLevel keeps the value the caller passed in.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 디지털 입출력포트의 레벨 값과 방향 값을 가져옴
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="bLevel">레벨 값이 저장되는 변수 지정</param>
        /// <param name="bDir">방향 값이 저장되는 변수 지정</param>
        public virtual bool GetDigitalIOValue(ushort iPinNo, ref int bLevel, ref int bDir)
        {
            // bLevel and bDir keep the values the caller passed in.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 아날로그입력(AD)의 Range/Filter/Offset 값들을 가져옴
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="adrange">레인지 값이 저장되는 변수 지정</param>
        /// <param name="adfilter">필터 값이 저장되는 변수 지정</param>
        /// <param name="adoffset">오프셋 값이 저장되는 변수 지정</param>
        public virtual bool GetAnalogINValue(ushort iPinNo, ref ushort adrange, ref ushort adfilter, ref short adoffset)
        {
            // adrange, adfilter and adoffset keep the values the caller passed in.
            return false;
        }

        /// <summary>
        /// Output counterpart of GetAnalogINValue. When it returns false, range, calibhigh and
        /// caliblow keep the values the caller passed in.
        /// </summary>
        public virtual bool GetAnalogOUTValue(ushort iPinNo, ref ushort range, ref int calibhigh, ref int caliblow)
        {
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 정보 저장
        /// </summary>
        public virtual bool WriteInfo()
        {
            // AllDataSave_Param and AllDataSave_InOutput ignore this result, so false here doesn't
            // stop a save.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 파라미터 정보 저장
        /// </summary>
        public virtual bool WriteParameterInfo()
        {
            // AllDataSave_Param sets nParamCount before calling this, so an override can write
            // that count into the file.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 IO Assign Map 정보 저장
        /// </summary>
        public virtual bool WriteIOAssignMapInfo()
        {
            // AllDataSave_InOutput ignores this result and goes on writing pins.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 Position Table 정보 저장
        /// </summary>
        public virtual bool WritePositionTableInfo()
        {
            // AllDataSave_PosTable ignores this result and goes on writing items.
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 Digital Input/Output 포트 정보 저장
        /// </summary>
        public virtual bool WriteDigitalIOInfo()
        {
            return false;
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 AnalogInput 포트 정보 저장
        /// </summary>
        public virtual bool WriteAnalogINInfo()
        {
            return false;
        }

        /// <summary>
        /// Output counterpart of WriteAnalogINInfo; always false in this base type.
        /// </summary>
        public virtual bool WriteAnalogOUTInfo()
        {
            return false;
        }

        /// <summary>
        /// 지정된 파라미터 번호의 값을 지정
        /// </summary>
        /// <param name="iParamNo">참조할 파라미터의 고유 번호</param>
        /// <param name="value">지정할 파라미터 값</param>
        public virtual void SetParameterValue(uint iParamNo, int value)
        {
            
        }

        /// <summary>
        /// 지정된 IN 핀 번호의 I/O 정보를 지정
        /// </summary>
        /// <param name="pin">I/O 정보가 들어 있는 IOPINS 개체를 지정</param>
        public virtual void SetInputAssignMapValue(IOPINS pin)
        {
            
        }

        /// <summary>
        /// 지정된 OUT 핀 번호의 I/O 정보를 지정
        /// </summary>
        /// <param name="pin">I/O 정보가 들어 있는 IOPINS 개체를 지정</param>
        public virtual void SetOutputAssignMapValue(IOPINS pin)
        {
            
        }

        /// <summary>
        /// 지정된 Position Table 번호의 PTItem 정보를 지정
        /// </summary>
        /// <param name="wItemNo">항목의 번호</param>
        /// <param name="ptitem">PTItem의 설정 정보가 들어 있는 PTItem 개체를 지정</param>
        public virtual void SetPTValue(ushort wItemNo, PTITEM ptitem)
        {
            
        }

        /// <summary>
        /// 인스턴스 데이터 값에 지정된 Operation Data 항목의 값을 가져옴
        /// </summary>
        public virtual bool GetODValue(Axis.Speed.OperationDataItem item)
        {
            return false;
        }

        /// <summary>
        /// 지정된 Operation Data 항목의 값을 지정
        /// </summary>
        public virtual void SetODValue(Axis.Speed.OperationDataItem item)
        {
        }

        /// <summary>
        /// 인스턴스 데이터에 설정된 Operation Data 정보 저장
        /// </summary>
        public virtual bool WriteOperationDataInfo(Axis.Speed.OperationDataManager odmgr)
        {
            return false;
        }

        /// <summary>
        /// 지정된 디지털 입출력포트의 레벨 값을 지정
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="bLevel">레벨 값</param>
        public virtual void SetDigitalIOValue(ushort iPinNo, int bLevel)
        {
            
        }

        /// <summary>
        /// 지정된 디지털 입출력포트의 레벨 값과 방향 값을 지정
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="bLevel">레벨 값</param>
        /// <param name="bDir">방향 값</param>
        public virtual void SetDigitalIOValue(ushort iPinNo, int bLevel, int bDir)
        {
            
        }

        /// <summary>
        /// 지정된 아날로그입력(AD)의 Range/Filter/Offset 값들을 지정
        /// </summary>
        /// <param name="iPinNo">핀 위치 또는 고유 번호</param>
        /// <param name="adrange">레인지 값</param>
        /// <param name="adfilter">필터 값</param>
        /// <param name="adoffset">오프셋 값</param>
        public virtual void SetAnalogINValue(ushort iPinNo, ushort adrange, ushort adfilter, short adoffset)
        {
            
        }

        /// <summary>
        /// Like the other setters here it keeps nothing, so values passed to a base instance are
        /// gone before Save.
        /// </summary>
        public virtual void SetAnalogOUTValue(ushort iPinNo, ushort range, int calibhigh, int caliblow)
        {

        }

        /// <summary>
        /// 인스턴스 데이터를 파일로 저장
        /// </summary>
        public virtual bool Save()
        {
            // Each AllDataSave_* method treats false as a failed save. It logs the failure and
            // returns without throwing.
            return false;
        }
    }
}
