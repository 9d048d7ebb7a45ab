/*
 * Flag enum of device kinds that can be combined bitwise; DEVTYPE_ALL, -1, sets every bit.
 */
using System;

namespace NetworkModule
{
    [Flags]
    public enum DEVICETYPE
    {
        DEVTYPE_NONE        = 0x00,
        DEVTYPE_MOTION      = 0x01,
        DEVTYPE_SPEED       = 0x02,
        DEVTYPE_IOGATE      = 0x04,
        DEVTYPE_ALL         = -1
    }
}
