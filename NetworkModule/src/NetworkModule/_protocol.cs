/*
 * Declares the module's shared enumerations, whose numeric values follow declaration order except
 * where a member is assigned a number explicitly.
 */
using System.IO.Ports;

namespace NetworkModule
{
    /// <summary>
    /// Numbering starts at 1, so the members run 1 through 13 and 0 names no view.
    /// </summary>
    public enum VIEWTYPE
    {
        VIEW_PARAMLIST = 0x01,
        VIEW_IOMONITOR,
        VIEW_IOSETTING,
        VIEW_IOGATE,
        VIEW_IOGATESETTING,
        VIEW_MOTIONTEST,
        VIEW_REPEATTEST,
        VIEW_POSTABLE,
        VIEW_SPEEDTEST,
        VIEW_SPEEDSTATUS,
        VIEW_SPEEDOPERDATA,
        VIEW_ALARMLOG,
        VIEW_MOTORPARAMETER,
    }

    /// <summary>
    /// The network a command reaches its target over, as ICommand.NetworkType numbers it.
    /// </summary>
    public enum INTERFACE_TYPE { TYPE_NONE = 0, TYPE_SERIAL, TYPE_ETHERNET, TYPE_MODBUS, TYPE_FILE, TYPE_VIRTUAL }

    /// <summary>
    /// ICommand.ProtocolVer values; PROTOCOL2 drives report 64 inputs.
    /// </summary>
    public enum PROTOCOL_VER { PROTOCOL1 = 1, PROTOCOL2 = 2 }

    /// <summary>
    /// The option of IDevice.ReadStatus: a timer poll, or a check that the link still answers.
    /// </summary>
    public enum READSTATUS_OPTION { READSTATUS_NORMAL = 0, READSTATUS_CHECK_COMM }

    public enum STATUS_UPDATE_FUNC { STATUSUPDATE_GETALLSTATUS = 0, STATUSUPDATE_GETALLSTATUS_V8, STATUSUPDATE_GETALLABSSTATUS_V8, STATUSUPDATE_GETALLSTATUS_EX }
    public enum STATUSEX_TYPE
    {
        TYPE_NONE = 0,
        TYPE_INPUT, TYPE_OUTPUT, TYPE_AXISSTATUS, // 3
        TYPE_CMDPOS, TYPE_ACTPOS, TYPE_ACTVEL, TYPE_POSERR, // 7
        TYPE_PTNO, TYPE_ALARMTYPE, TYPE_TEMPERATURE, TYPE_CURRENT, // 11
        TYPE_LOAD, TYPE_PEAKLOAD, TYPE_ENCVEL, // 14
        TYPE_INPUT_HIGH, TYPE_PTNO_RUNNING, TYPE_LOAD_F1, // 17
        /// <summary>
        /// The explicit 30 restarts the numbering, so the three following items get 31, 32 and 33,
        /// leaving 18 to 29 unnamed.
        /// </summary>
        TYPE_ADVALUE0 = 30, TYPE_ADVALUE2, TYPE_ADVALUE4, TYPE_ADVALUE6, // 33
        TYPE_CNTSTATUS = 40, // 40
        TYPE_CNTCH1_COUNT, TYPE_CNTCH1_LATCHA, TYPE_CNTCH1_LATChB, TYPE_CNTCH1_ZLATCH,
        TYPE_CNTCH2_COUNT, TYPE_CNTCH2_LATCHA, TYPE_CNTCH2_LATChB, TYPE_CNTCH2_ZLATCH, // 48
        /// <summary>
        /// MAX_TYPE_CNT takes 49, one past the last counter item, while the explicitly numbered
        /// items below it (50, 101) lie above it.
        /// </summary>
        MAX_TYPE_CNT,


        TYPE_EXT_SWITCH = 50, // 50,
        TYPE_ACTVEL_RPM = 101,
        /// <summary>
        /// Follows 101, so it is 102.
        /// </summary>
        TYPE_INPUT_VOLTAGE,
    }

}
