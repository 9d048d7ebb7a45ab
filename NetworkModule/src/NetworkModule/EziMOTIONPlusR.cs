using PELRELIX;

namespace NetworkModule
{
    /// <summary>
    /// 디바이스 타입
    /// </summary>
    public enum DEVICETYPE
    {
        /// <summary>
        /// Values start at 1, so zero matches no member.
        /// </summary>
        DEVTYPE_MOTION = 1,
        DEVTYPE_IOGATE = 2,
    }

    /// <summary>
    /// 메시지 타입
    /// </summary>
    public enum EventType
    {
        TYPE_PARAM = 0,
        TYPE_IOASSIGNMAP = 1,
        TYPE_PTITEM = 2,
        TYPE_IOGATE = 3
    }

}
