// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (DevExpress WinForms, a commercial
// library that can't be had here). Only the default wait form that MDIMainWnd shows while it builds
// the autotuning view: a small topmost "please wait" window, shown and closed on the calling thread.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        private static Form waitForm;

        public static void ShowDefaultWaitForm()
        {
            if (waitForm != null && !waitForm.IsDisposed)
                return;
            waitForm = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedSingle,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(240, 60),
                Text = "",
            };
            waitForm.Controls.Add(new Label { Text = "Please wait...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            waitForm.Show();
            waitForm.Refresh();
        }

        public static void CloseDefaultWaitForm()
        {
            if (waitForm != null)
            {
                waitForm.Close();
                waitForm.Dispose();
                waitForm = null;
            }
        }
    }
}
