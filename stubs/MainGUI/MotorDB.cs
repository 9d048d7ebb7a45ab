// Compile-level stand-in for MotorDB (the maker's motor database download/edit library, not in this
// repo). FormBoardList reaches it only from menus that the code hides.
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

namespace MotorDB
{
    public static class MotorDBDownloader
    {
        public static void DownloadMotorDB(List<Motion> motors, string fileName)
        {
        }
    }

    public class FormSERVOMotorDB : Form
    {
        public ICommand Command { get; set; }
    }

    public class FormSERVO2MotorDB : Form
    {
        public ICommand Command { get; set; }
    }
}
