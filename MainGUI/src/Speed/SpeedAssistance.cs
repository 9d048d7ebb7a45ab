/*
 * Parses text as an unsigned 16-bit number and returns the given default when the text is null,
 * empty, not numeric or outside 0 to 65535.
 */
using System;
using NetworkModule;
using NetworkModule.Axis.Speed;

namespace MainGUI.Speed
{
    class SpeedAssistance
    {
        public static UInt16 ConvertUshort(string text, UInt16 defaultValue)
        {
            UInt16 result;
            if (!string.IsNullOrEmpty(text) && UInt16.TryParse(text, out result))
            {
                return result;
            }
            else
            {
                return defaultValue;
            }
        }
    }
}
