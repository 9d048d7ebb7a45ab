/*
 * Enums that fix integer codes for which status-update request to use, which kind of value an
 * extended status entry holds, and which view is chosen. The numbers written here are the codes
 * themselves, so changing one changes the value every user of the enum gets.
 */
namespace NetworkModule
{

    public enum STATUS_UPDATE_FUNC
    {
        STATUSUPDATE_GETALLSTATUS = 0,
        STATUSUPDATE_GETALLSTATUS_V8 = 1,
        STATUSUPDATE_GETALLABSSTATUS_V8 = 2,
        STATUSUPDATE_GETALLSTATUS_EX    = 3,
    }

    public enum STATUSEX_TYPE
    {
        TYPE_NONE = 0,
        TYPE_INPUT = 1,
        TYPE_OUTPUT = 2,
        TYPE_AXISSTATUS = 3,
        TYPE_CMDPOS = 4,
        TYPE_ACTPOS = 5,
        TYPE_ACTVEL = 6,
        TYPE_POSERR = 7,
        TYPE_PTNO = 8,
        TYPE_ALARMTYPE = 9,
        TYPE_TEMPERATURE = 10,
        TYPE_CURRENT = 11,
        TYPE_LOAD = 12,
        TYPE_PEAKLOAD = 13,
        TYPE_ENCVEL = 14,
        TYPE_INPUT_HIGH = 15,
        TYPE_PTNO_RUNNING = 16,

        TYPE_ADVALUE0 = 30,
        TYPE_ADVALUE2 = 31,
        TYPE_ADVALUE4 = 32,
        TYPE_ADVALUE6 = 33,

        TYPE_CNTSTATUS  = 40,
        TYPE_CNTCH1_COUNT = 41,
        TYPE_CNTCH1_LATCHA = 42,
        TYPE_CNTCH1_LATChB = 43,
        TYPE_CNTCH1_ZLATCH = 44,
        TYPE_CNTCH2_COUNT = 45,
        TYPE_CNTCH2_LATCHA = 46,
        TYPE_CNTCH2_LATChB = 47,
        TYPE_CNTCH2_ZLATCH = 48,
        /// <summary>
        /// MAX_TYPE_CNT gets no explicit value and so takes 49, one past TYPE_CNTCH2_ZLATCH; the
        /// members after it carry higher explicit values: 50, 101 and 102.
        /// </summary>
        MAX_TYPE_CNT  ,
     
        TYPE_EXT_SWITCH = 50,
        TYPE_ACTVEL_RPM = 101,
        TYPE_INPUT_VOLTAGE = 102,
    }

    public enum VIEWTYPE
    {
        /// <summary>
        /// Numbering starts at 1, so the later members run from 2 to 9 and no member has the
        /// default value 0.
        /// </summary>
        VIEW_PARAMLIST = 1,
        VIEW_IOMONITOR,
        VIEW_IOSETTING,
        VIEW_IOGATE,
        VIEW_IOGATESETTING,
        VIEW_MOTIONTEST,
        VIEW_REPEATTEST,
        VIEW_POSTABLE,

        VIEW_ALARMLOG
    }
}
