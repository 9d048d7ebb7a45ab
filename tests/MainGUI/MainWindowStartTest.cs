using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MainGUI;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>
    /// Runs WinForms code on the one STA thread that all these tests share (Mono's WinForms
    /// serves a single UI thread per process) and rethrows what it threw. Needs a display
    /// (xvfb-run).
    /// </summary>
    static class Sta
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Sta()
        {
            var thread = new Thread(() =>
            {
                foreach (Action action in queue.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
            {
                // a window left open (a message box, say) holds the shared thread: close them all so that the next test runs
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    try { form.BeginInvoke((Action)form.Close); } catch (Exception) { }
                done.Wait(TimeSpan.FromSeconds(10));
                Assert.Fail("UI thread did not finish");
            }
            if (error != null)
                throw new Exception("UI thread failed", error);
        }
    }

    public class MainWindowStartTest
    {
        /// <summary>
        /// The program's own main window starts with no device connected: it opens the connect
        /// dialog, holds the board list, and its output window shows the log lines.
        /// </summary>
        [Fact]
        public void MainWindowShowsBoardListOutputAndConnectDialog()
        {
            Sta.Run(() =>
            {
                // an options folder of its own: other tests' closed windows leave a session to recover in theirs
                Assert.NotNull(AppOptions.Instance);
                string basePath = AppOptions.BasePath;
                AppOptions.BasePath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "starttest_" + Guid.NewGuid().ToString("N"));
                bool connectShown = false, boardListShown = false, outputShowsLog = false;
                var main = new MDIMainWnd();
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                int ticks = 0;
                timer.Tick += (s, e) =>
                {
                    Form connect = Application.OpenForms.OfType<FormConnectAll>().FirstOrDefault();
                    if (connect != null)
                    {
                        connectShown = true;
                        connect.Close();
                    }
                    else if (connectShown && !boardListShown)
                    {
                        boardListShown = main.MdiChildren.OfType<FormBoardList>().Any(f => f.Visible);
                        main.ShowOutputWnd(true);
                        NLog.LogManager.GetLogger("Test").Info("output line from the test");
                    }
                    else if (boardListShown)
                    {
                        FormOutput output = main.MdiChildren.OfType<FormOutput>().Single();
                        ListBox lines = output.Controls.OfType<ListBox>().Single();
                        outputShowsLog = output.Visible && lines.Items.Cast<string>().Any(l => l.Contains("output line from the test"));
                    }
                    if (outputShowsLog || ++ticks > 40)
                    {
                        timer.Stop();
                        main.Close();
                    }
                };
                timer.Start();
                Application.Run(main);
                AppOptions.BasePath = basePath;

                Assert.True(connectShown, "connect dialog");
                Assert.True(boardListShown, "board list");
                Assert.True(outputShowsLog, "output window with the log line");
            });
        }
    }
}
