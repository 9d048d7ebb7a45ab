/*
 * Drives the speed drive's windows against a board on port 12, connected through the shared
 * NetworkManager singleton, and checks each window's effect by reading values back from the board
 * with the drive's own commands. The static constructor registers the speed description once,
 * before any test connects. Each test instance clears the manager's old subscribers, disconnects
 * everything and connects port 12 again, so every test starts with one device. Dispose disconnects
 * again and deletes the temporary folder. Private controls and handlers are reached by reflection,
 * and dialogs opened by file buttons are answered by a timer that ticks on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainGUI;
using MainGUI.Speed;
using NetworkModule;
using NetworkModule.Axis.Speed;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>
    /// The speed drive's windows over the stand-in board SpeedTest1 (port 12 of
    /// stubs/DeviceLibs/DeviceBoards.ini, a port no other test uses), described by the program's own
    /// model_desc/Speed file (type 120) and connected through its NetworkManager.
    /// </summary>
    public class SpeedTests : IDisposable
    {
        /// <summary>
        /// The manager is a process-wide singleton, so its connections are shared with every other
        /// test class; that is why both the constructor and Dispose call DisconnectAll.
        /// </summary>
        readonly NetworkManager m_network = NetworkManager.Instance;
        readonly DeviceSPD m_speed;
        /// <summary>
        /// A fresh GUID name per instance keeps repeated or overlapping runs apart; the
        /// operation-data file test saves into it, and Dispose deletes it recursively.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "speedtests_" + Guid.NewGuid().ToString("N"));

        /// <summary>Adds a description to the program's own list (a shadow-copied test finds no model_desc beside it).</summary>
        class Descriptions : NetworkManager
        {
            /// <summary>
            /// Subclassing NetworkManager only gives access to AddProductModelDescFile; the class
            /// is used through this static method alone and never instantiated.
            /// </summary>
            public static void Add(DescFileNode desc) => AddProductModelDescFile(desc);
        }

        /// <summary>
        /// Runs once, before the first instance, so the description added here stays registered for
        /// every test in the process.
        /// </summary>
        static SpeedTests()
        {
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(NetworkManager).Assembly.Location), "model_desc"));
            Assert.NotNull(NetworkManager.DescriptionFiles);
            // CodeBase gives the build folder rather than the shadow-copy location that Location
            // would give, so the XML is read from beside the built program.
            string built = Path.GetDirectoryName(new Uri(typeof(MDIMainWnd).Assembly.CodeBase).LocalPath);
            var desc = new DescFileNode();
            // ReadFile returning false (file missing or unreadable) fails the class setup here,
            // before any test connects.
            Assert.True(desc.ReadFile(Path.Combine(built, "model_desc", "Speed", "Desc_Speed_RS485.xml")));
            Descriptions.Add(desc);
        }

        public SpeedTests()
        {
            Directory.CreateDirectory(m_dir);
            // main windows of earlier tests are gone but still listen to the manager
            typeof(NetworkManager).GetField("DeviceListUpdated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_network, null);
            // Drops devices left by earlier tests so that the Single() below sees only the board
            // connected next.
            m_network.DisconnectAll(true);
            // A false return, meaning the board could not be connected, fails the test at this
            // point.
            Assert.True(m_network.ConnectRs485Device(12, 115200, 1));
            // Single() throws on zero or several devices, and the cast fails if the connected
            // device is not a DeviceSPD.
            m_speed = (DeviceSPD)m_network.Devices.Single();
        }

        /// <summary>
        /// Disconnecting here leaves no device behind for the next constructor or for other classes
        /// that use the same manager.
        /// </summary>
        public void Dispose()
        {
            m_network.DisconnectAll(true);
            Directory.Delete(m_dir, true);
        }

        /// <summary>
        /// Looks up only instance fields declared on the owner's runtime type; a misspelled name
        /// makes GetField return null, so GetValue throws and the test fails.
        /// </summary>
        static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// Reads the speed the board reports rather than what the window shows; reverse running
        /// comes back negative, for example -4000 after the reverse button.
        /// </summary>
        int BoardSpeed()
        {
            int speed = 0;
            Assert.True(m_speed.Command.CmdSPEEDGetFeedbackSpeed(ref speed));
            return speed;
        }

        /// <summary>
        /// Reads operation-data entry no from the board and keeps only its speed; acceleration,
        /// deceleration and torque are discarded.
        /// </summary>
        ushort BoardODSpeed(byte no)
        {
            ushort speed = 0, acc = 0, dec = 0, torque = 0;
            Assert.True(m_speed.Command.CmdSPEEDGetOperationData(no, ref speed, ref acc, ref dec, ref torque));
            return speed;
        }

        /// <summary>
        /// Depth-first over every descendant, each control before its children; the parent itself
        /// is not included.
        /// </summary>
        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Answers the dialogs that open: a file dialog gets the path typed and its Save/Open button
        /// clicked, a message box its OK or Yes.
        /// </summary>
        static Timer AnswerDialogs(string path)
        {
            // A WinForms timer ticks on the UI thread, and the modal dialog's own message loop
            // keeps pumping while PerformClick is blocked inside ShowDialog, so the ticks still
            // arrive.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because clicking a button closes the form and changes
                // OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    List<Control> controls = All(box).ToList();
                    // Only a file dialog has an editable drop-down here, its file name box;
                    // message boxes have none, so a null path is never written.
                    ComboBox name = controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name != null)
                        name.Text = path;
                    // Button texts are matched with and without the accelerator ampersand; a form
                    // with no match is left open and tried again on the next tick.
                    controls.OfType<Button>().FirstOrDefault(b => new[] { "&Save", "Save", "&Open", "Open", "OK", "Yes" }.Contains(b.Text))?.PerformClick();
                }
            };
            timer.Start();
            // Callers wrap it in using, so disposing stops the timer once the clicked button's
            // handler has returned.
            return timer;
        }

        /// <summary>
        /// The speed test runs the board at the speed in its box, forward then backward, takes a
        /// changed speed at once (clamped to the description's maximum), and stops.
        /// </summary>
        [Fact]
        public void SpeedTestRunsChangesAndStopsTheBoard()
        {
            // WinForms controls need a single-threaded apartment thread, which Sta.Run provides.
            Sta.Run(() =>
            {
                var form = new FormSpeedMotion();
                form.Show();
                form.Device = m_speed;
                var jog = Field<SpeedJogControl>(form, "speedJogControl");
                TextBox speed = Field<TextBox>(jog, "operationSpeedValue");
                // The jog box starts at 1000, the speed the forward button then sends.
                Assert.Equal("1000", speed.Text);

                Field<Button>(jog, "fwdButton").PerformClick();
                Assert.Equal(1000, BoardSpeed());
                // Speed-up adds 100 while running: 1000 becomes 1100 on the board.
                Field<Button>(jog, "speedUpButton").PerformClick();
                Assert.Equal(1100, BoardSpeed());
                speed.Text = "9000";
                // OnKeyDown is protected, so it is invoked by reflection; Return commits 9000,
                // which is above the description's maximum, so 4000 is sent and written back into
                // the box.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(speed, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal(4000, BoardSpeed());
                Assert.Equal("4000", speed.Text);
                // Reverse keeps the magnitude of 4000 and flips the sign.
                Field<Button>(jog, "revButton").PerformClick();
                Assert.Equal(-4000, BoardSpeed());
                Field<Button>(jog, "stopButton").PerformClick();
                Assert.Equal(0, BoardSpeed());

                Field<Button>(jog, "fwdButton").PerformClick();
                // The emergency stop is pressed while the board runs forward, and feedback must
                // also drop to 0.
                Field<Button>(jog, "eStopButton").PerformClick();
                Assert.Equal(0, BoardSpeed());
                form.Dispose();
            });
        }

        [Fact]
        public void SpeedStatusShowsTheValuesReadFromTheBoard()
        {
            Sta.Run(() =>
            {
                var form = new FormSpeedStatus();
                form.Show();
                form.Device = m_speed;
                // The board is set running at 1500 and its status read once, then the update
                // handler is called directly instead of waiting for the cyclic timer.
                Assert.True(m_speed.MoveVelocity(1500, 1, 100, 100, 100));
                Assert.True(m_speed.ReadStatus(0));
                form.CyclicUpdate_OnUpdateViewData(null, EventArgs.Empty);

                // Maps each row's first column to its second; ToDictionary throws if two rows
                // share a name.
                var rows = Field<ListView>(form, "listStatus").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
                Assert.Equal("1500", rows["Speed"]);
                Assert.Equal("None", rows["Alarm"]);
                form.Dispose();
            });
        }

        /// <summary>
        /// An item edited in the operation-data grid reaches the board, is saved to a file and comes
        /// back from it after a later change.
        /// </summary>
        [Fact]
        public void OperationDataItemEditedSavedToAFileAndLoadedBack()
        {
            Sta.Run(() =>
            {
                var form = new FormOperationData();
                form.Show();
                form.Device = m_speed;
                var grid = Field<DataGridView>(form, "odDataGridView");
                // One row for each operation-data entry; the row index is the entry number, as row
                // 3 and entry 3 below show.
                Assert.Equal(16, grid.Rows.Count);

                // Setting the cell value sends the entry to the board at once, with no separate
                // write step.
                grid.Rows[3].Cells[0].Value = "1234";
                Assert.Equal(1234, BoardODSpeed(3));

                string path = Path.Combine(m_dir, "od.txt");
                using (AnswerDialogs(path))
                    Field<Button>(form, "opFileSaveButton").PerformClick();
                Assert.True(File.Exists(path));

                // The grid and board are changed to 55 so that the load below must bring 1234 back
                // from the file.
                grid.Rows[3].Cells[0].Value = "55";
                Assert.Equal(55, BoardODSpeed(3));
                using (AnswerDialogs(path))
                    Field<Button>(form, "opFileLoadButton").PerformClick();
                Assert.Equal(1234, BoardODSpeed(3));
                Assert.Equal("1234", grid.Rows[3].Cells[0].Value.ToString());
                form.Dispose();
            });
        }

        [Fact]
        public void OperationDataSavedToRomComesBackFromIt()
        {
            Sta.Run(() =>
            {
                var form = new FormOperationData();
                form.Show();
                form.Device = m_speed;
                var grid = Field<DataGridView>(form, "odDataGridView");
                grid.Rows[5].Cells[0].Value = "2500";
                // No dialog is answered around the ROM save; only the ROM load below expects one.
                Field<Button>(form, "opRomSaveButton").PerformClick();
                grid.Rows[5].Cells[0].Value = "10";

                // The load asks for confirmation, answered with OK or Yes; with no file dialog
                // involved, the path is null.
                using (AnswerDialogs(null))
                    Field<Button>(form, "opRomLoadButton").PerformClick();
                Assert.Equal(2500, BoardODSpeed(5));
                Assert.Equal("2500", grid.Rows[5].Cells[0].Value.ToString());
                form.Dispose();
            });
        }

        [Fact]
        public void OperationDataValuePastAUshortIsNotSent()
        {
            Sta.Run(() =>
            {
                // Entry 2 is preset to 700 through the device API so that the grid opens on a
                // known value.
                Assert.True(m_speed.SetOperationDataItem(2, 700, 10, 10, 100));
                var form = new FormOperationData();
                form.Show();
                form.Device = m_speed;
                var grid = Field<DataGridView>(form, "odDataGridView");

                // 70000 is above 65535, the ushort maximum, so nothing is sent and the cell goes
                // back to 700.
                grid.Rows[2].Cells[0].Value = "70000";

                Assert.Equal(700, BoardODSpeed(2));
                Assert.Equal("700", grid.Rows[2].Cells[0].Value.ToString());
                form.Dispose();
            });
        }
        [Fact]
        public void ParameterEditedInTheListReachesTheSpeedDrive()
        {
            Sta.Run(() =>
            {
                var form = new FormParamList();
                form.Show();
                form.Device = m_speed;
                var list = Field<CCEditableListView>(form, "listParamTable");
                Assert.Equal("Max Speed", list.Items[1].SubItems[1].Text);

                // Calls the private handler directly instead of typing into the list's editor,
                // passing 3500 for row 1.
                typeof(FormParamList).GetMethod("listParamTable_ValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { list, new ValueChangedEventArgs(1, 1, 3500) });

                int value;
                // Reads parameter 1 back from the board itself, not from the list.
                Assert.True(m_speed.Command.CmdGetParameter(1, out value));
                Assert.Equal(3500, value);
                Assert.Equal("3500", list.Items[1].SubItems[5].Text);
                form.Dispose();
            });
        }

        [Fact]
        public void AlarmLogShowsTheSpeedDrivesHistory()
        {
            Sta.Run(() =>
            {
                var form = new FormAlarmLog();
                form.Show();
                form.Device = m_speed;
                // The board's alarm history holds one entry, shown in column 1 as its name with
                // its code in brackets.
                Assert.Equal(new[] { "Over Load [3]" }, Field<ListView>(form, "listAlarmLogs").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                form.Dispose();
            });
        }
    }
}
