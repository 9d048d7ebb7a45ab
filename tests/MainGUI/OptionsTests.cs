using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainGUI;
using Xunit;

namespace Tests.MainGUI
{
    public class OptionsTests
    {
        /// <summary>
        /// Runs the test with the options file in a fresh folder, as at a first start, and puts
        /// the folder and the UI culture back afterwards.
        /// </summary>
        internal static void WithOptionsFolder(Action test)
        {
            Sta.Run(() =>
            {
                AppOptions options = AppOptions.Instance;
                string basePath = AppOptions.BasePath;
                CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                AppOptions.BasePath = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));
                try { test(); }
                finally
                {
                    Directory.Delete(AppOptions.BasePath, true);
                    AppOptions.BasePath = basePath;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            });
        }

        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// What the options dialog sets and confirms with OK is saved, and the next start of the
        /// main window reads it back.
        /// </summary>
        [Fact]
        public void OptionsSetInDialogAreReadAtNextStart()
        {
            WithOptionsFolder(() =>
            {
                new MDIMainWnd().Dispose();
                var dialog = new FormOptions();
                dialog.Show();
                dialog.Controls.OfType<CheckBox>().Single(c => c.Text == "RecoverLastSession").Checked = true;
                dialog.Controls.OfType<NumericUpDown>().Single().Value = 250;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                dialog.Close();

                new MDIMainWnd().Dispose();
                Assert.True(AppOptions.Instance.GetOption("RecoverLastSession").Boolean);
                Assert.Equal(250, AppOptions.Instance.GetOption("OutputLogCount").Integer);

                // A value edited by hand that doesn't parse, and an option with no name, don't stop the next start.
                File.WriteAllText(AppOptions.FilePath, File.ReadAllText(AppOptions.FilePath)
                    .Replace("<value>250</value>", "<value>many</value>").Replace("</options>", "<option /></options>"));
                new MDIMainWnd().Dispose();
                Assert.True(AppOptions.Instance.GetOption("RecoverLastSession").Boolean);
            });
        }

        /// <summary>
        /// The language chosen in the menu is kept: the next start runs in that UI culture.
        /// </summary>
        [Fact]
        public void LanguageChoiceIsUsedAtNextStart()
        {
            WithOptionsFolder(() =>
            {
                var main = new MDIMainWnd();
                Field<ToolStripMenuItem>(main, "menuitemKorean").PerformClick();
                main.Dispose();

                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                new MDIMainWnd().Dispose();
                Assert.Equal("ko-KR", Thread.CurrentThread.CurrentUICulture.Name);
            });
        }

        /// <summary>
        /// With no manual beside the program, the manual command says so in its own message
        /// instead of starting the viewer.
        /// </summary>
        [Fact]
        public void MissingManualIsReported()
        {
            WithOptionsFolder(() =>
            {
                string title = null;
                var main = new MDIMainWnd();
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Manual");   // StringMessageTitle_Manual
                    if (box != null)
                    {
                        title = box.Text;
                        timer.Stop();
                        box.Close();
                    }
                };
                string dir = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(AppOptions.BasePath);
                try
                {
                    timer.Start();
                    Field<ToolStripMenuItem>(main, "menuitemShowManual").PerformClick();
                }
                finally { Directory.SetCurrentDirectory(dir); timer.Stop(); main.Dispose(); }
                Assert.NotNull(title);
            });
        }
    }
}
