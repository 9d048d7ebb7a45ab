/*
 * Pairs a structure size with control-class flags for Win32 common-controls initialization.
 */
using System.Security.Permissions;

namespace MainGUI
{
    public struct InitCommonControlsEX
    {
        public int Size, Icc;
    }
}
