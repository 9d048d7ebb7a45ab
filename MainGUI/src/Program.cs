using System;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Windows Forms needs the STAThread attribute on Main; Main runs the main window until it closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MDIMainWnd());
        }
    }
}
