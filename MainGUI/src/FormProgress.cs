using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Runs one DoWork handler on a BackgroundWorker behind a modal progress window. The bar
    /// follows ReportProgress; with ShowString(true) the report's text (UserState) is shown above
    /// it. Cancel asks the worker to stop. StartDialog returns OK when the work ended, Cancel when
    /// it was cancelled, and Abort when it threw or set e.Result to false.
    /// </summary>
    public class FormProgress : Form
    {
        private readonly Label labelStatus = new Label { Location = new Point(12, 12), Size = new Size(360, 20), Visible = false };
        private readonly ProgressBar progressBar = new ProgressBar { Location = new Point(12, 36), Size = new Size(360, 23), Minimum = 0, Maximum = 100 };
        private readonly Button buttonCancel = new Button { Text = "Cancel", Location = new Point(297, 68), Size = new Size(75, 25) };
        private readonly BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

        public FormProgress()
        {
            Text = Application.ProductName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(384, 104);
            Controls.AddRange(new Control[] { labelStatus, progressBar, buttonCancel });

            buttonCancel.Click += (s, e) => { buttonCancel.Enabled = false; worker.CancelAsync(); };
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            Shown += (s, e) => worker.RunWorkerAsync(m_argument);
        }

        private object m_argument;

        public void ShowString(bool bShow)
        {
            labelStatus.Visible = bShow;
        }

        public DialogResult StartDialog(DoWorkEventHandler work, object argument = null)
        {
            worker.DoWork += work;
            m_argument = argument;
            return ShowDialog();
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
            if (e.UserState is string text)
                labelStatus.Text = text;
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                DialogResult = DialogResult.Abort;
            else if (e.Cancelled)
                DialogResult = DialogResult.Cancel;
            else if (e.Result is bool ok && !ok)
                DialogResult = DialogResult.Abort;
            else
                DialogResult = DialogResult.OK;
        }
    }
}
