namespace MainGUI
{
    /// <summary>
    /// Return codes of the drive library calls, as Assistance.ShowNetworkMessage reads them
    /// (numbers as in the older Assistance.2.cs).
    /// </summary>
    public enum RETURN_CODE
    {
        FMM_OK = 0x00,
        FMM_NOT_OPEN = 0x01,
        FMM_INVALID_PORT_NUM = 0x02,
        FMM_INVALID_SLAVE_NUM = 0x03,
        FMC_DISCONNECTED = 0x05,
        FMC_TIMEOUT_ERROR = 0x06,
        FMC_CRCFAILED_ERROR = 0x07,
        FMC_RECVPACKET_ERROR = 0x08,
        FMM_POSTABLE_ERROR = 0x09,
        FMP_FRAMETYPEERROR = 0x80,
        FMP_DATAERROR = 0x81,
        FMP_PACKETERROR = 0x82,
        FMP_RUNFAIL = 0x85,
        FMP_RESETFAIL = 0x86,
        FMP_SERVOONFAIL1 = 0x87,
        FMP_SERVOONFAIL2 = 0x88,
        FMP_SERVOONFAIL3 = 0x89,
        FMP_SERVOOFF_FAIL = 0x8A,
        FMP_ROMACCESS = 0x8B,
        FMP_PACKETCRCERROR = 0xAA,
    }

    /// <summary>
    /// Alarm type a drive reports (Motion.AlarmType); 0 is no alarm.
    /// </summary>
    public enum eNWalarmType
    {
        NONE = 0,
    }
}

namespace NetworkModule
{
    /// <summary>
    /// Bits of Motion.AxisStatus that UCMiniMotionTest shows as lamps. MOTION_PROCEED and
    /// INPOSITION are the bits that Motion itself tests (IsMotioning, the in-position wait). The
    /// bit numbers of the other four are given nowhere in this repo (the device description files
    /// name each bit at run time); they stay 0, so their lamps stay off.
    /// </summary>
    public enum AxisStatusBitMask : uint
    {
        ERROR_HALT = 0,
        ORIGIN_FOUND = 0,
        PLIMIT_DETECT = 0,
        NLIMIT_DETECT = 0,
        INPOSITION = 0x00080000,
        MOTION_PROCEED = 0x08000000,
    }
}
