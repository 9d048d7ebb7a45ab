using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using NLog.Targets;

namespace MainGUI
{
    /// <summary>
    /// Output window: lists the log lines that NetworkManager.ConfigLog's memory target collects,
    /// newest last, keeping at most the "OutputLogCount" option's number of lines. Docking lays it
    /// across the bottom of the main window's MDI area.
    /// </summary>
    public class FormOutput : Form
    {
        private readonly ListBox listLog = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, HorizontalScrollbar = true };
        private readonly Timer timerUpdate = new Timer { Interval = 200 };
        private int m_nShown;

        public FormOutput()
        {
            Text = "Output";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Height = 160;
            Controls.Add(listLog);
            timerUpdate.Tick += (s, e) => ReadLog();
            timerUpdate.Start();
        }

        /// <summary>
        /// Full width of the parent's MDI area, at its bottom, keeping the window's height.
        /// </summary>
        public void Docking(Form parent)
        {
            MdiClient client = parent.Controls.OfType<MdiClient>().FirstOrDefault();
            if (client == null)
                return;
            Size area = client.ClientSize;
            int height = Math.Min(Height, area.Height);
            Bounds = new Rectangle(0, area.Height - height, area.Width, height);
        }

        private void ReadLog()
        {
            MemoryTarget target = LogManager.Configuration?.FindTargetByName<MemoryTarget>("memory");
            if (target == null)
                return;
            string[] logs;
            // The log list grows on other threads while it is copied; a copy that fails is tried again on the next tick.
            try { logs = target.Logs.ToArray(); }
            catch (ArgumentException) { return; }
            if (logs.Length < m_nShown)
                m_nShown = 0;
            if (logs.Length == m_nShown)
                return;

            int maxCount = Math.Max(1, AppOptions.Instance.GetOption("OutputLogCount").Integer);
            listLog.BeginUpdate();
            for (; m_nShown < logs.Length; m_nShown++)
                listLog.Items.Add(logs[m_nShown]);
            while (listLog.Items.Count > maxCount)
                listLog.Items.RemoveAt(0);
            listLog.TopIndex = listLog.Items.Count - 1;
            listLog.EndUpdate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timerUpdate.Dispose();
            base.Dispose(disposing);
        }
    }
}
