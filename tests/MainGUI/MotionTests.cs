/*
 * Tests that drive the motion, repeat, function-test and multi-axis windows against simulated
 * drives through the shared NetworkManager singleton. For each test, MotionBoards registers its
 * own drive description once per process, clears the manager's DeviceListUpdated handlers,
 * disconnects everything and connects two drives on port 9. It then disables both drives, zeroes
 * their positions and reads their status, and its Dispose disconnects them again. The tests run
 * their UI code through Sta.Run, reach private handlers and fields by reflection through Click and
 * Field, and answer dialogs with WithMessageBoxes. ShippedDriveTests adds no description: it only
 * clears the handlers and connects drives that the program's own files describe.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MainGUI;
using NetworkModule;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>
    /// The servo drives MotionTest1/2 of stubs/DeviceLibs/DeviceBoards.ini (port 9, a port no other
    /// test uses), connected through the program's NetworkManager with a description of their own
    /// (type 79). Shared by the motion and position table tests.
    /// </summary>
    public class MotionBoards : IDisposable
    {
        /// <summary>
        /// Parameter 0 is the jog speed that JogMovesAndStopHaltsIt sets, and parameter 2 is the
        /// positive software limit of 100000 that RepeatStartIsLockedByAnOutOfRangeField exceeds
        /// with 200000. The PT section declares 16 rows of four columns.
        /// </summary>
        private const string DESC = @"<?xml version=""1.0""?>
<Model Network=""RS485"" Protocol=""x1"" Type=""79"">
  <Info><Name>MotionTestServo</Name><ProductID>MOTION-TEST</ProductID><DriveType>SERVO</DriveType></Info>
  <Parameter><DefaultParam>
    <param No=""0""><Name>Jog Speed</Name><ID>JOGHIGHSPEED</ID><Min>1</Min><Max>50000</Max><Default>5000</Default></param>
    <param No=""1""><Name>Max Speed</Name><ID>AXISMAXSPEED</ID><Min>1</Min><Max>100000</Max><Default>100000</Default></param>
    <param No=""2""><Name>SW Limit +</Name><ID>SWLMTPLUSVALUE</ID><Min>-100000</Min><Max>100000</Max><Default>100000</Default></param>
  </DefaultParam></Parameter>
  <View><ParameterList/><Motions/><Repeat/>
    <PT><PTCount>16</PTCount><PTColumns><PTColumn>CMD</PTColumn><PTColumn>Position</PTColumn><PTColumn>High Spd</PTColumn><PTColumn>JP Table No.</PTColumn></PTColumns></PT>
  </View>
</Model>";

        /// <summary>
        /// A static constructor runs once per process, on first access, so the description is
        /// written and registered only once however many fixtures are built.
        /// </summary>
        private static class Catalog
        {
            static Catalog()
            {
                DescCatalog.Add("Desc_MotionTestServo.xml", DESC);
            }

            /// <summary>
            /// Add is empty on purpose: calling it only forces the static constructor above to run.
            /// </summary>
            public static void Add() { }
        }

        /// <summary>Writes a test description to a file and adds it to the manager's catalog of description files.</summary>
        internal class DescCatalog : NetworkManager
        {
            internal static void Add(string name, string xml)
            {
                // If the manager has not loaded its description files yet, the search runs first
                // so that the shipped descriptions are in the catalog before the test one is
                // added. The model_desc folder beside the NetworkManager assembly is created so
                // that it exists when the search runs.
                if (!DescFilesLoaded)
                {
                    Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(typeof(NetworkManager).Assembly.Location), "model_desc"));
                    SearchProductsModeDescFiles();
                }
                // The file goes to the temp folder under the given name and replaces any earlier
                // copy. If ReadFile fails, the assertion fails the fixture before anything is
                // registered.
                string file = Path.Combine(Path.GetTempPath(), name);
                File.WriteAllText(file, xml);
                DescFileNode node = new DescFileNode();
                Assert.True(node.ReadFile(file));
                AddProductModelDescFile(node);
            }
        }

        /// <summary>
        /// Every test shares the singleton, which is why the constructor resets its handlers and
        /// connections before connecting.
        /// </summary>
        private readonly NetworkManager m_network = NetworkManager.Instance;
        public readonly Motion Motion1, Motion2;

        public MotionBoards()
        {
            Catalog.Add();
            // main windows of earlier tests are gone but still listen to the manager
            typeof(NetworkManager).GetField("DeviceListUpdated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_network, null);
            // Disconnecting first leaves Devices empty, so that Devices[0] and Devices[1] below
            // are the drives with slave numbers 1 and 2, in connection order.
            m_network.DisconnectAll(true);
            Assert.True(m_network.ConnectRs485Device(9, 115200, 1));
            Assert.True(m_network.ConnectRs485Device(9, 115200, 2));
            Motion1 = (Motion)m_network.Devices[0];
            Motion2 = (Motion)m_network.Devices[1];
            // Each drive starts disabled, at position 0 and with a fresh status read, so that the
            // tests comparing ActualPos start from 0. LoadParametersWork is called directly with
            // null arguments so that the parameters load before any window opens.
            foreach (Motion m in new[] { Motion1, Motion2 })
            {
                m.LoadParametersWork(null, null);
                Assert.True(m.DriveEnable(false));
                Assert.True(m.ClearPosition());
                Assert.True(m.ReadStatus(0));
            }
        }

        /// <summary>
        /// Disconnecting both drives leaves the manager empty for the next test's fixture.
        /// </summary>
        public void Dispose()
        {
            m_network.DisconnectAll(true);
        }

        /// <summary>
        /// Calls a private instance handler by name with a null sender and EventArgs.Empty. A
        /// misspelled name makes GetMethod return null, so the call fails with a
        /// NullReferenceException.
        /// </summary>
        public static void Click(object owner, string handler) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Reads a private instance field by name. A wrong T makes the cast throw an
        /// InvalidCastException.
        /// </summary>
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>Runs the action while a timer answers Yes to (or closes) each message box that opens; returns the texts they showed.</summary>
        public static string[] WithMessageBoxes(Action action)
        {
            // A WinForms timer ticks on this UI thread, so it can only fire while the action pumps
            // messages, for example inside the modal loop of a message box it opened.
            var texts = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The list is copied first because clicking or closing a box changes
                // Application.OpenForms. Each entry is recorded as "title: text". The text comes
                // from the private msgbox_text field, or is empty if that field does not exist.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    texts.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                    // The "&" mnemonic is stripped so that "&Yes" matches. A box without a Yes
                    // button is closed instead.
                    Button yes = box.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == "Yes");
                    if (yes != null) yes.PerformClick(); else box.Close();
                }
            };
            timer.Start();
            // The timer stops even if the action throws, so that it does not keep ticking into
            // later tests.
            try { action(); }
            finally { timer.Stop(); }
            return texts.ToArray();
        }
    }

    public class MotionTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets freshly connected drives
        /// and disconnects them in Dispose.
        /// </summary>
        private readonly MotionBoards m_boards = new MotionBoards();
        private Motion Motion => m_boards.Motion1;

        public void Dispose() => m_boards.Dispose();

        /// <summary>
        /// The window is shown before Device is set. Assert.Same checks that the setter kept the
        /// drive.
        /// </summary>
        private FormMotion ShowMotion()
        {
            var form = new FormMotion();
            form.Show();
            form.Device = Motion;
            Assert.Same(Motion, form.Device);
            return form;
        }

        [Fact]
        public void ServoOnThenAbsoluteMoveEndsAtTargetAndOriginSearchReturns()
        {
            Sta.Run(() =>
            {
                FormMotion form = ShowMotion();
                // The status properties reflect only the last ReadStatus(0), so each check reads
                // the status first. IsDriveEnabled confirms that the ON button enabled the drive.
                MotionBoards.Click(form, "buttonON_Click");
                Assert.True(Motion.ReadStatus(0));
                Assert.True(Motion.IsDriveEnabled);

                UCMovePosition move = MotionBoards.Field<UCMovePosition>(form, "controlMovePosition");
                MotionBoards.Field<CCRangeTextBox>(move, "textBoxPosition").Value = 7000;
                MotionBoards.Click(move, "buttonMoveABS_Click");
                Assert.True(Motion.ReadStatus(0));
                // Both positions are already 7000 when the click returns, so the simulated move
                // completes within the handler.
                Assert.Equal(7000, Motion.ActualPos);
                Assert.Equal(7000, Motion.CommandPos);

                // The origin search takes the actual position from 7000 back to 0.
                MotionBoards.Click(MotionBoards.Field<UCMoveOrigin>(form, "controlMoveOrigin"), "buttonOrigin_Click");
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(0, Motion.ActualPos);
                form.Dispose();
            });
        }

        /// <summary>With the servo off the drive refuses the move, and the program's message shows it.</summary>
        [Fact]
        public void RefusedMoveShowsTheNetworkMessage()
        {
            Sta.Run(() =>
            {
                FormMotion form = ShowMotion();
                UCMovePosition move = MotionBoards.Field<UCMovePosition>(form, "controlMovePosition");
                MotionBoards.Field<CCRangeTextBox>(move, "textBoxPosition").Value = 7000;
                // The fixture left the drive disabled, so exactly one box is expected, carrying
                // FMP_RUNFAIL, and the position stays at 0.
                string[] shown = MotionBoards.WithMessageBoxes(() => MotionBoards.Click(move, "buttonMoveABS_Click"));

                Assert.Single(shown);
                Assert.Contains("FMP_RUNFAIL", shown[0]);
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(0, Motion.ActualPos);
                form.Dispose();
            });
        }

        [Fact]
        public void JogMovesAndStopHaltsIt()
        {
            Sta.Run(() =>
            {
                // The jog speed is set to 5000 before the window reads the drive.
                Assert.True(Motion.SetParameter(0, 5000));     // JOGHIGHSPEED
                FormMotion form = ShowMotion();
                MotionBoards.Click(form, "buttonON_Click");
                Assert.True(Motion.ReadStatus(0));
                UCMoveJog jog = MotionBoards.Field<UCMoveJog>(form, "controlMoveJog");
                // Jog is private and takes 1 here. The later check that the position is above 0
                // expects this argument to jog forward.
                jog.GetType().GetMethod("Jog", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(jog, new object[] { 1 });
                Assert.True(Motion.IsJogging);
                // The 200 ms pause lets the simulated drive advance before Stop. A second reading
                // 100 ms later must equal the first, which proves the drive halted.
                Thread.Sleep(200);
                MotionBoards.Click(form, "buttonStop_Click");
                Assert.True(Motion.ReadStatus(0));
                int stopped = Motion.ActualPos;
                Assert.True(stopped > 0, "jogged forward");
                Assert.False(Motion.IsMotioning);
                Thread.Sleep(100);
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(stopped, Motion.ActualPos);
                form.Dispose();
            });
        }

        /// <summary>Each drive of the multi-axis window moves by its own panel, and its lamps follow its status.</summary>
        [Fact]
        public void MultiMotionPanelsMoveTheirOwnDrive()
        {
            Sta.Run(() =>
            {
                var form = new FormMultiMotion();
                form.Show();
                // AddDevices puts one UCMiniMotionTest per drive into the flow panel, so two
                // drives give two panels.
                form.AddDevices(new IDevice[] { m_boards.Motion1, m_boards.Motion2 });
                UCMiniMotionTest[] panels = MotionBoards.Field<FlowLayoutPanel>(form, "flowLayoutPanelMotionTest").Controls.OfType<UCMiniMotionTest>().ToArray();
                Assert.Equal(2, panels.Length);
                UCMiniMotionTest panel2 = panels.Single(p => p.Device == m_boards.Motion2);

                // Only Motion2 is enabled. Motion1 stays disabled at 0, which shows that the panel
                // moved only its own drive.
                Assert.True(m_boards.Motion2.DriveEnable(true));
                Assert.True(m_boards.Motion2.ReadStatus(0));
                MotionBoards.Field<CCRangeTextBox>(panel2, "textBoxMovePosition").Value = -2500;
                MotionBoards.Click(panel2, "buttonMoveAbs_Click");
                Assert.True(m_boards.Motion1.ReadStatus(0));
                Assert.True(m_boards.Motion2.ReadStatus(0));
                // The update handler is called directly, not by waiting for a timer, so that
                // textBoxACTPOS and backupInposition pick up the status just read.
                panel2.CyclicUpdate_OnUpdateViewData(null, EventArgs.Empty);

                Assert.Equal(-2500, m_boards.Motion2.ActualPos);
                Assert.Equal(0, m_boards.Motion1.ActualPos);
                Assert.Equal("-2500", MotionBoards.Field<TextBox>(panel2, "textBoxACTPOS").Text);
                Assert.True(MotionBoards.Field<bool>(panel2, "backupInposition"));
                form.Dispose();
            });
        }

        [Fact]
        public void RepeatRunOfThreeCyclesEndsAtTheFirstPosition()
        {
            Sta.Run(() =>
            {
                Assert.True(Motion.DriveEnable(true));
                Assert.True(Motion.ReadStatus(0));
                var form = new FormRepeat();
                form.Show();
                form.Device = Motion;
                var boxes = MotionBoards.Field<CCRangeTextBox[]>(form, "textBoxPositions");
                // Two positions (1000 and 9000), a delay of 0 and a count of 3. The update handler
                // then re-evaluates whether START is enabled.
                boxes[0].Value = 1000;
                boxes[1].Value = 9000;
                MotionBoards.Field<CCRangeTextBox>(form, "textBoxDelay").Value = 0;
                MotionBoards.Field<CCRangeTextBox>(form, "textBoxCount").Value = 3;
                form.CyclicUpdate_OnUpdateViewData(null, EventArgs.Empty);
                Assert.True(MotionBoards.Field<Button>(form, "buttonStart").Enabled);

                MotionBoards.Click(form, "buttonStart_Click");
                RepeatThread thread = MotionBoards.Field<RepeatThread>(form, "m_repeat");
                // Polls up to 100 times at 50 ms, about 5 seconds, until the repeat thread is no
                // longer busy.
                for (int i = 0; i < 100 && thread.IsBusy; i++)
                    Thread.Sleep(50);

                Assert.False(thread.IsBusy);
                // After three cycles CurrentRepeatNo is 3, and the drive ends at the first
                // position, 1000.
                Assert.Equal(3u, Motion.Repeat.CurrentRepeatNo);
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(1000, Motion.ActualPos);
                form.Dispose();
            });
        }

        /// <summary>A count out of its range keeps START locked.</summary>
        [Fact]
        public void RepeatStartIsLockedByAnOutOfRangeField()
        {
            Sta.Run(() =>
            {
                var form = new FormRepeat();
                form.Show();
                form.Device = Motion;
                // Text is set rather than Value so that the range check sees 200000 against the
                // 100000 limit from DESC.
                MotionBoards.Field<CCRangeTextBox[]>(form, "textBoxPositions")[1].Text = "200000";   // past SWLMTPLUSVALUE
                form.CyclicUpdate_OnUpdateViewData(null, EventArgs.Empty);
                Assert.False(MotionBoards.Field<Button>(form, "buttonStart").Enabled);
                form.Dispose();
            });
        }

        [Fact]
        public void FunctionTestSendsTheNamedCommand()
        {
            Sta.Run(() =>
            {
                var form = new FormFuncTest();
                form.Show();
                form.Device = Motion;
                // Apply takes a command signature and its argument text and returns true when the
                // command is sent. Enabling the drive and then moving by 1500 from 0 gives an
                // actual position of 1500.
                Assert.True(form.Apply("CmdServoEnable(bEnable)", "1"));
                Assert.True(form.Apply("CmdMoveSingleAxisIncPos(lIncPos, lVelocity)", "1500, 1000"));
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(1500, Motion.ActualPos);

                // The out parameter appears in the result box as "axisstatus = " followed by its
                // value, which must match the status just read.
                Assert.True(form.Apply("CmdGetAxisStatus(out axisstatus)", ""));
                Assert.Contains("axisstatus = " + Motion.AxisStatus, MotionBoards.Field<TextBox>(form, "textBoxResult").Text);
                form.Dispose();
            });
        }

        /// <summary>An argument that does not parse is refused with the wrong-parameter message, and nothing is sent.</summary>
        [Fact]
        public void FunctionTestRefusesAWrongArgument()
        {
            Sta.Run(() =>
            {
                var form = new FormFuncTest();
                form.Show();
                form.Device = Motion;
                bool sent = true;
                // sent starts as true, so Assert.False proves that Apply returned false when "far"
                // failed to parse.
                string[] shown = MotionBoards.WithMessageBoxes(() => sent = form.Apply("CmdMoveSingleAxisIncPos(lIncPos, lVelocity)", "far, 1000"));

                Assert.False(sent);
                Assert.Single(shown);
                Assert.Contains("confirm your input value", shown[0]);
                form.Dispose();
            });
        }
    }

    /// <summary>
    /// The drives of stubs/DeviceLibs/DeviceBoards.ini that the program's own model_desc files
    /// describe: Motion1 (port 1), Motion2 (port 3) and the POS drive MotionPOS1 (port 4).
    /// </summary>
    public class ShippedDriveTests : IDisposable
    {
        /// <summary>
        /// These tests use drives the shipped description files describe, so no test description is
        /// registered here.
        /// </summary>
        private readonly NetworkManager m_network = NetworkManager.Instance;

        public ShippedDriveTests()
        {
            // main windows of earlier tests are gone but still listen to the manager
            typeof(NetworkManager).GetField("DeviceListUpdated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_network, null);
            m_network.DisconnectAll(true);
        }

        public void Dispose() => m_network.DisconnectAll(true);

        /// <summary>With the one drive that offers autotuning connected and no board selected, Autotuning opens for it.</summary>
        [Fact]
        public void AutotuningOpensForTheOneDriveWithNoBoardSelected()
        {
            OptionsTests.WithOptionsFolder(() =>
            {
                // One drive is connected, on port 4 with slave number 1. With no board selected,
                // the Autotuning button opens a window whose title ends with that drive's short
                // target ID followed by "]".
                Assert.True(m_network.ConnectRs485Device(4, 115200, 1));
                var main = new MDIMainWnd();
                try
                {
                    main.Show();
                    MotionBoards.Field<ToolStripButton>(main, "toolStripButtonAutotuning").PerformClick();
                    FormAutotuning form = main.MdiChildren.OfType<FormAutotuning>().Single();
                    Assert.EndsWith(m_network.Devices.Single().TargetIDShortString + "]", form.Text);
                }
                finally
                {
                    // The main window is closed even if an assertion fails.
                    main.Close();
                }
            });
        }

        /// <summary>Two drives with the same slave number on two ports each get their own row in Multi Motion Test.</summary>
        [Fact]
        public void MultiMotionListsDrivesOfTheSameSlaveNoOnTwoPorts()
        {
            Sta.Run(() =>
            {
                // Slave number 1 is used on both port 1 and port 3, and each must get its own
                // panel.
                Assert.True(m_network.ConnectRs485Device(1, 115200, 1));
                Assert.True(m_network.ConnectRs485Device(3, 115200, 1));
                using (var form = new FormMultiMotion())
                {
                    form.Show();
                    form.AddDevices(m_network.Devices);
                    Assert.Equal(2, MotionBoards.Field<FlowLayoutPanel>(form, "flowLayoutPanelMotionTest").Controls.OfType<UCMiniMotionTest>().Count());
                }
            });
        }

        /// <summary>The first status reading of a freshly connected drive at position 0 shows 0.</summary>
        [Fact]
        public void FirstReadingOfZeroShows()
        {
            PELRELIX.SimBoard board = PELRELIX.SimBoards.Find(1, 1);
            // The simulated board's command and actual positions are set to 0 before connecting,
            // so the first status read must report 0 for both.
            board.CmdPos = board.ActPos = 0;
            Assert.True(m_network.ConnectRs485Device(1, 115200, 1));
            Motion motion = (Motion)m_network.Devices.Single();
            Assert.True(motion.ReadStatus(0));
            // PositionValues is indexed by the POSVALUETYPE members, here the command position and
            // then the actual position.
            Assert.Equal(0, motion.PositionValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION]);
            Assert.Equal(0, motion.PositionValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION]);
        }
    }
}
