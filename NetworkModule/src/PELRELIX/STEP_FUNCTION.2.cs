/*
 * Numbers six driver function codes consecutively from zero, in declaration order.
 */
using System.Net.NetworkInformation;

namespace PELRELIX
{
    public enum STEP_FUNCTION
    {
        DRIVER_ALARM_RESET = 0,
        DRIVER_SERVO_ON,
        DRIVER_SERVO_FF,
        DRIVER_LOAD_DEFAULT,
        DRIVER_LOAD_ROM,
        DRIVER_SAVE_ROM,
    }
}
