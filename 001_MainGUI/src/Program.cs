using System;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Windows Forms needs the STAThread attribute on Main; the empty body exits immediately.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
        }
    }
}
