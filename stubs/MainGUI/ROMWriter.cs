// Compile-level stand-in for ROMWriter (the maker's firmware/bootloader/netbase writer library, not
// in this repo). FormBoardList reaches it only from its firmware menus; the dialog holds the devices
// it was given and writes nothing.
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

namespace ROMWriter
{
    public enum ROMFILETYPE
    {
        FIRMWARE,
        BOOTLOADER,
        NETBASE,
    }

    public class FormROMWriter : Form
    {
        public FormROMWriter(ROMFILETYPE type)
        {
            Text = type.ToString();
        }

        public List<IDevice> Devices { get; } = new List<IDevice>();
    }
}
