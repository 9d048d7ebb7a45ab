/*
 * Numbers six step-driver function codes from 0 to 5, such as alarm reset, servo on, and loading
 * or saving ROM parameters.
 */
using System;

#region Enum STEP_FUNCTION
namespace PELRELIX
{
    public enum STEP_FUNCTION
    {
        DRIVER_ALARM_RESET      = 0,
        DRIVER_SERVO_ON         = 1,
        DRIVER_SERVO_FF         = 2,
        DRIVER_LOAD_DEFAULT     = 3,
        DRIVER_LOAD_ROM         = 4,
        DRIVER_SAVE_ROM         = 5,
    }    
}
#endregion Enum STEP_FUNCTION
