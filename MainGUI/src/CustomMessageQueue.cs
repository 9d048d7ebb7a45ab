using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Shows messages over the owner form one after another without blocking it. Each message box
    /// closes on OK or after its own time; the next queued message is shown when it closes.
    /// </summary>
    public class CustomMessageQueue
    {
        private readonly Form m_owner;
        private readonly Queue<Tuple<string, Icon, int>> m_queue = new Queue<Tuple<string, Icon, int>>();
        private Form m_current;

        public CustomMessageQueue(Form owner)
        {
            m_owner = owner;
        }

        /// <param name="msg">text</param>
        /// <param name="icon">icon left of the text</param>
        /// <param name="timeout">milliseconds until the box closes by itself</param>
        public void ShowMessageBox(string msg, Icon icon, int timeout)
        {
            m_queue.Enqueue(Tuple.Create(msg, icon, timeout));
            if (m_current == null)
                ShowNext();
        }

        private void ShowNext()
        {
            if (m_queue.Count == 0 || m_owner.IsDisposed)
            {
                m_current = null;
                return;
            }
            var item = m_queue.Dequeue();

            Form box = new Form
            {
                Text = m_owner.Text,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                ClientSize = new Size(360, 110),
            };
            PictureBox picture = new PictureBox { Image = item.Item2.ToBitmap(), Location = new Point(16, 20), Size = new Size(32, 32) };
            Label label = new Label { Text = item.Item1, Location = new Point(60, 16), Size = new Size(284, 50) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 74), Size = new Size(75, 25) };
            ok.Click += (s, e) => box.Close();
            box.Controls.AddRange(new Control[] { picture, label, ok });
            box.AcceptButton = ok;

            Timer timer = new Timer { Interval = Math.Max(1, item.Item3) };
            timer.Tick += (s, e) => box.Close();
            box.FormClosed += (s, e) =>
            {
                timer.Dispose();
                box.Dispose();
                ShowNext();
            };

            m_current = box;
            box.Show(m_owner);
            timer.Start();
        }
    }
}
