/*
 * Value structs laid out like the Win32 notification header, plus an IP address notification that
 * appends a field index and value.
 */
using System;
using System.Security.Permissions;

namespace MainGUI
{
    public struct NmIPAddress
    {
        public Nmhdr Hdr;
        public int Field;
        public int Value;
    }

    public struct Nmhdr
    {
        public IntPtr HWndFrom;
        /// <summary>UINT-&gt;unsigned int</summary>
        public UIntPtr IdFrom;
        /// <summary>int</summary>
        public int Code;
    }
}
