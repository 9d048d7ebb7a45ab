using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MainGUI;
using Xunit;

namespace Tests.MainGUI
{
    public class RangeTextBoxTest
    {
        class Box : CCRangeTextBox
        {
            public void Press(Keys key) => OnKeyDown(new KeyEventArgs(key));
        }

        /// <summary>
        /// A number outside the range, or no number, turns the box red and is never passed on;
        /// an edited number inside the range is passed on when confirmed with Enter.
        /// </summary>
        [Fact]
        public void OnlyConfirmedInRangeValuesArePassedOn()
        {
            Sta.Run(() =>
            {
                var box = new Box();
                box.SetValueRange(0, 25000);
                int raised = 0, last = -1;
                box.ValueChanged += (s, e) => { raised++; last = e.Value; };

                box.Text = "30000";
                Assert.False(box.InRange);
                Assert.Equal(Color.Red, box.BackColor);
                box.Press(Keys.Enter);
                box.Text = "1x";
                Assert.False(box.InRange);
                box.Press(Keys.Enter);
                Assert.Equal(0, raised);

                box.Value = 100;            // set by code: not an edit
                box.Press(Keys.Enter);
                Assert.Equal(0, raised);

                box.Text = "12500";
                Assert.True(box.InRange);
                Assert.NotEqual(Color.Red, box.BackColor);
                box.Press(Keys.Enter);
                Assert.Equal(1, raised);
                Assert.Equal(12500, last);
            });
        }
    }

    public class FormProgressTest
    {
        /// <summary>
        /// The work runs on a background worker with its argument and its progress reports; the
        /// dialog closes with OK when it ends.
        /// </summary>
        [Fact]
        public void RunsWorkInBackgroundAndEndsOk()
        {
            Sta.Run(() =>
            {
                int uiThread = System.Threading.Thread.CurrentThread.ManagedThreadId, workThread = uiThread;
                object seen = null;
                var progress = new FormProgress();
                progress.ShowString(true);
                DialogResult result = progress.StartDialog((s, e) =>
                {
                    workThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
                    seen = e.Argument;
                    for (int i = 0; i <= 100; i += 25)
                        ((BackgroundWorker)s).ReportProgress(i, "step " + i);
                    e.Result = true;
                }, "arg");

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("arg", seen);
                Assert.NotEqual(uiThread, workThread);
            });
        }

        /// <summary>
        /// Work that reports failure through e.Result = false, or throws, ends with Abort, which
        /// Assistance's callers take as failure.
        /// </summary>
        [Fact]
        public void FailedWorkEndsAbort()
        {
            Sta.Run(() =>
            {
                Assert.Equal(DialogResult.Abort, new FormProgress().StartDialog((s, e) => e.Result = false));
                Assert.Equal(DialogResult.Abort, new FormProgress().StartDialog((s, e) => throw new System.InvalidOperationException()));
            });
        }
    }
}
