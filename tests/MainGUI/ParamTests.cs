/*
 * Checks the parameter list, parameter compare, alarm log, Drive Manage menu, all-data folder and
 * parameter-file import on two drives connected through NetworkManager.Instance and described by
 * the DESC model. xUnit makes a new instance for each test. The constructor therefore clears the
 * manager and connects both drives afresh, and Dispose disconnects them and deletes the temporary
 * folder m_dir. Forms are driven by reaching their private fields and handlers through reflection.
 * A WinForms timer from Answer answers modal message boxes while the click that opened them is
 * still blocked. Expected values are read from the drive with BoardParameter, not from the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MainGUI;
using NetworkModule;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>
    /// The parameter, alarm log and all-data jobs on the two stand-in drives ParamMotion1/2 (port 5,
    /// slaves 1 and 2 of stubs/DeviceBoards.ini), connected through the program's network manager
    /// with a description of their own (type 77).
    /// </summary>
    public class ParamTests : IDisposable
    {
        /// <summary>
        /// The tests lean on these numbers: Speed (No 0) defaults to 100, Accel (No 1) allows 0 to
        /// 10000, and the alarm names for codes 2 and 4 are what the alarm log shows.
        /// </summary>
        private const string DESC = @"<?xml version=""1.0""?>
<Model Network=""RS485"" Protocol=""x1"" Type=""77"">
  <Info><Name>ParamTestMotion</Name><ProductID>PARAM-TEST</ProductID><DriveType>STEP</DriveType></Info>
  <Parameter><DefaultParam>
    <param No=""0""><Name>Speed</Name><Min>0</Min><Max>10000</Max><Default>100</Default></param>
    <param No=""1""><Name>Accel</Name><Min>0</Min><Max>10000</Max><Default>10</Default></param>
  </DefaultParam></Parameter>
  <View>
    <ParameterList/>
    <IOMonitor><InputLogic><logicname No=""0""><Name>Limit+</Name></logicname></InputLogic>
      <OutputLogic><logicname No=""0""><Name>Alarm</Name></logicname></OutputLogic></IOMonitor>
    <IOSetting><InputPin><pinname No=""0""><Name>IN1</Name></pinname></InputPin>
      <OutputPin><pinname No=""0""><Name>OUT1</Name></pinname></OutputPin></IOSetting>
    <PT><PTCount>8</PTCount></PT>
    <AlarmLogs><AlarmCode code=""2"">Overcurrent</AlarmCode><AlarmCode code=""4"">Overheat</AlarmCode></AlarmLogs>
  </View>
</Model>";

        /// <summary>Adds the test description, once, to the manager's catalog of description files.</summary>
        private static class Catalog
        {
            /// <summary>
            /// The static constructor runs only once per process, before the first use of Catalog.
            /// However many ParamTests instances xUnit creates, the description is added to
            /// DescCatalog a single time.
            /// </summary>
            static Catalog()
            {
                MotionBoards.DescCatalog.Add("Desc_ParamTestMotion.xml", DESC);
            }

            /// <summary>
            /// Empty on purpose: calling it only forces the static constructor to have run before
            /// the drives are connected.
            /// </summary>
            public static void Add() { }
        }

        private readonly string m_dir;
        private readonly NetworkManager m_network = NetworkManager.Instance;
        /// <summary>
        /// Devices[0] and Devices[1] as taken in the constructor, so m_motion1 is the first drive
        /// connected and m_motion2 the second.
        /// </summary>
        private readonly Motion m_motion1, m_motion2;

        public ParamTests()
        {
            m_dir = Path.Combine(Path.GetTempPath(), "paramtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_dir);
            Catalog.Add();

            // Devices left by an earlier test would shift the indexes read below, so the manager
            // is emptied before both drives are connected.
            DisconnectAll();
            Assert.True(m_network.ConnectRs485Device(5, 115200, 1));
            Assert.True(m_network.ConnectRs485Device(5, 115200, 2));
            // The casts hold only if the manager builds a Motion for the type 77 description;
            // otherwise the constructor throws and the test fails before it starts.
            m_motion1 = (Motion)m_network.Devices[0];
            m_motion2 = (Motion)m_network.Devices[1];
        }

        public void Dispose()
        {
            DisconnectAll();
            Directory.Delete(m_dir, true);
        }

        private void DisconnectAll()
        {
            // main windows made by the tests are gone but still listen to the manager
            typeof(NetworkManager).GetField("DeviceListUpdated", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_network, null);
            // The handlers are cleared first, so any list update raised while disconnecting
            // reaches no handler.
            m_network.DisconnectAll(true);
        }

        /// <summary>
        /// GetField on owner.GetType() finds only private fields declared on the runtime type
        /// itself, not ones declared on a base class; a wrong name gives null and the call throws.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>
        /// The declaring type is passed explicitly so that protected members of Control, such as
        /// OnMouseDoubleClick and OnKeyDown, can be reached on a derived list or text box.
        /// </summary>
        private static void Invoke(object target, Type type, string method, params object[] args) =>
            type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        private static int BoardParameter(Motion motion, uint no)
        {
            int value;
            // Reads through motion.Command straight from the drive rather than from the Motion's
            // own copy, so asserts see what the board holds.
            Assert.True(motion.Command.CmdGetParameter(no, out value));
            return value;
        }

        /// <summary>Answers each message box that opens with the button of this text and notes its title.</summary>
        private static Timer Answer(string button, List<string> titles = null)
        {
            // A WinForms timer ticks on the UI thread, and a modal box keeps pumping messages, so
            // Tick still fires while the click that opened the box is blocked.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because clicking a button closes the box and
                // would change OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    // The title is recorded before the button is pressed, so a caller can assert
                    // that no box appeared at all.
                    titles?.Add(box.Text);
                    // First throws if the box has no button with that text, which fails the test
                    // instead of leaving the box open.
                    box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                }
            };
            // The caller disposes the timer, which stops it, once the calls that may open boxes
            // have returned.
            timer.Start();
            return timer;
        }

        /// <summary>Types a value into the editor over row's Value cell and confirms it with Enter.</summary>
        private static void EditValue(CCEditableListView list, int row, string text)
        {
            // Column 5 is the Value column in every test here; the double-click lands 2 pixels
            // inside that cell so the list opens its in-place editor there.
            Rectangle cell = list.Items[row].SubItems[5].Bounds;
            Invoke(list, typeof(Control), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0));
            // The editor is a child TextBox of the list; Single fails if the list holds none or
            // more than one.
            TextBox editor = list.Controls.OfType<TextBox>().Single();
            Assert.True(editor.Visible);
            editor.Text = text;
            // Enter confirms the edit, which is what sends the value on; leaving Enter out would
            // leave the drive unchanged.
            Invoke(editor, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        private FormParamList ShowParamList(IDevice device)
        {
            var form = new FormParamList();
            form.Show();
            // The device is assigned after Show; Assert.Same then checks the property keeps the
            // exact object passed in.
            form.Device = device;
            Assert.Same(device, form.Device);
            return form;
        }

        [Fact]
        public void EditedParameterReachesTheDriveAndShowsWhatItReadsBack()
        {
            Sta.Run(() =>
            {
                FormParamList form = ShowParamList(m_motion1);
                var list = Field<CCEditableListView>(form, "listParamTable");
                // Column 1 holds the parameter names, listed in the description's order: No 0 then
                // No 1.
                Assert.Equal(new[] { "Speed", "Accel" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                EditValue(list, 0, "4321");

                // The value is checked on the drive itself and in the cell, which shows what was
                // read back from the drive.
                Assert.Equal(4321, BoardParameter(m_motion1, 0));
                Assert.Equal("4321", list.Items[0].SubItems[5].Text);
                form.Dispose();
            });
        }

        [Fact]
        public void ValueOutOfRangeIsNotSentToTheDrive()
        {
            Sta.Run(() =>
            {
                // Accel is set to 20 through Motion first, so the unchanged value after the
                // refused edit can be told apart from the default 10.
                Assert.True(m_motion1.SetParameter(1, 20));
                FormParamList form = ShowParamList(m_motion1);
                var list = Field<CCEditableListView>(form, "listParamTable");

                // 10001 is one past Accel's Max of 10000, so the edit must not reach the drive.
                EditValue(list, 1, "10001");

                Assert.Equal(20, BoardParameter(m_motion1, 1));
                Assert.Equal("20", list.Items[1].SubItems[5].Text);
                form.Dispose();
            });
        }

        [Fact]
        public void CompareMarksTheParameterThatDiffers()
        {
            Sta.Run(() =>
            {
                var form = new FormParamCompare();
                // The DoWork-style loaders are called directly with null arguments, so the
                // parameters are read on this thread before the values are changed.
                m_motion1.LoadParametersWork(null, null);
                m_motion2.LoadParametersWork(null, null);
                Assert.True(m_motion1.SetParameter(0, 500));
                Assert.True(m_motion2.SetParameter(0, 600));
                Assert.True(m_motion1.SetParameter(1, 7));
                Assert.True(m_motion2.SetParameter(1, 7));

                form.Devices = new List<IDevice> { m_motion1, m_motion2 };
                form.Show();
                var list = Field<ListView>(form, "listParamComp");

                // Columns 4 and 5 hold the first and second device's values for a row; row 0 is
                // Speed with 500 against 600.
                Assert.Equal(new[] { "500", "600" }, new[] { list.Items[0].SubItems[4].Text, list.Items[0].SubItems[5].Text });
                // A differing row is marked Wheat, while row 1 (Accel, 7 on both) keeps the
                // default Window color.
                Assert.Equal(Color.Wheat, list.Items[0].SubItems[4].BackColor);
                Assert.Equal(SystemColors.Window, list.Items[1].SubItems[4].BackColor);
                form.Dispose();
            });
        }

        [Fact]
        public void AlarmLogShowsTheHistoryAndResetEmptiesIt()
        {
            Sta.Run(() =>
            {
                var form = new FormAlarmLog();
                form.Show();
                form.Device = m_motion1;
                var list = Field<ListView>(form, "listAlarmLogs");
                // Each entry of the drive's history is shown as the alarm name from the
                // description followed by its code in brackets.
                Assert.Equal(new[] { "Overcurrent [2]", "Overheat [4]" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));

                // The reset asks for confirmation in a message box, answered Yes by the timer.
                using (Answer("Yes"))
                    Field<Button>(form, "buttonReset").PerformClick();

                Assert.Empty(list.Items);
                // The log is read again from the drive, so the check covers the drive and not only
                // the emptied list.
                Assert.True(m_motion1.LoadAlarmLogs());
                Assert.Empty(m_motion1.AlarmLogs);
                form.Dispose();
            });
        }

        /// <summary>
        /// Drive Manage menu on all boards: save to ROM, set to default, load from ROM brings the
        /// saved values back without an error box.
        /// </summary>
        [Fact]
        public void AllBoardsLoadFromRomWhatTheySavedThere()
        {
            Sta.Run(() =>
            {
                var main = new MDIMainWnd();
                // Calls the main window's private click handlers by name, with a null sender and
                // empty event arguments.
                Action<string> menu = name => Invoke(main, typeof(MDIMainWnd), name, null, EventArgs.Empty);
                m_motion1.LoadParametersWork(null, null);
                m_motion2.LoadParametersWork(null, null);
                Assert.True(m_motion1.SetParameter(0, 555));
                Assert.True(m_motion2.SetParameter(0, 666));
                var boxes = new List<string>();

                // Any box that opens is answered OK so the test cannot hang, and its title lands
                // in boxes.
                using (Answer("OK", boxes))
                {
                    menu("menuitemAllSaveROM_Click");
                    menu("menuitemAllSetToDefault_Click");
                    // After Set To Default, Speed is back at the description's default of 100, so
                    // the later 555 can only come from the ROM.
                    Assert.Equal(100, BoardParameter(m_motion1, 0));
                    menu("menuitemAllLoadROM_Click");
                }

                // No box means none of the three commands reported an error.
                Assert.Empty(boxes);
                Assert.Equal(555, BoardParameter(m_motion1, 0));
                Assert.Equal(666, BoardParameter(m_motion2, 0));
                main.Dispose();
            });
        }

        /// <summary>
        /// All boards saved to a folder, then changed, then loaded back from that folder through the
        /// loading dialog: each board gets its own values back.
        /// </summary>
        [Fact]
        public void AllDataSavedToAFolderIsLoadedBackOntoEveryDrive()
        {
            Sta.Run(() =>
            {
                Motion_LoadSaveAllFile alldata = Motion_LoadSaveAllFile.Instance;
                var motions = new List<Motion> { m_motion1, m_motion2 };
                m_motion1.LoadParametersWork(null, null);
                m_motion2.LoadParametersWork(null, null);
                Assert.True(m_motion1.SetParameter(0, 1111));
                Assert.True(m_motion2.SetParameter(0, 2222));
                alldata.strAllDataRoot = m_dir;
                // The save runs as a FormProgress background job with the motions list as its
                // argument; OK is the dialog's result for work that did not fail.
                Assert.Equal(DialogResult.OK, new FormProgress().StartDialog(alldata.AllDataSave_Param_IO_PT, motions));
                // Both drives are changed after the save, so the values 1111 and 2222 can only
                // come back from the folder.
                Assert.True(m_motion1.SetParameter(0, 1));
                Assert.True(m_motion2.SetParameter(0, 2));

                var dialog = new FormAllDataLoading();
                dialog.Show();
                // The root folder is assigned again after Show and before InitComboBoxSetting
                // fills the rows, so they are built from m_dir; one row per saved drive is
                // expected.
                alldata.strAllDataRoot = m_dir;
                dialog.InitComboBoxSetting();
                var list = Field<CCComboboxListView>(dialog, "ComboboxListView1");
                Assert.Equal(2, list.Items.Count);
                foreach (ListViewItem row in list.Items)
                {
                    // Column 2 is expected empty for both rows before they are checked for
                    // loading.
                    Assert.Equal("", row.SubItems[2].Text);
                    row.Checked = true;
                }
                // The load runs for each checked row only.
                Field<Button>(dialog, "ButtonLoadAll").PerformClick();

                Assert.Equal(1111, BoardParameter(m_motion1, 0));
                Assert.Equal(2222, BoardParameter(m_motion2, 0));

                // A drive unchecked after a load is left as it is at the next load.
                Assert.True(m_motion1.SetParameter(0, 1));
                Assert.True(m_motion2.SetParameter(0, 2));
                // Only row 1 (the second drive) is unchecked, so the second load restores drive 1
                // to 1111 and leaves drive 2 at 2.
                list.Items[1].Checked = false;
                Field<Button>(dialog, "ButtonLoadAll").PerformClick();
                Assert.Equal(1111, BoardParameter(m_motion1, 0));
                Assert.Equal(2, BoardParameter(m_motion2, 0));
                dialog.Dispose();
            });
        }

        [Fact]
        public void ImportedParameterFileShowsItsValues()
        {
            Sta.Run(() =>
            {
                m_motion1.LoadParametersWork(null, null);
                Assert.True(m_motion1.SetParameter(0, 3456));
                Assert.True(m_motion1.SetParameter(1, 78));
                string path = Path.Combine(m_dir, "saved.prm");
                // The file is written from the drive's current values 3456 and 78.
                Assert.True(m_motion1.SaveParameterstoFile(path));

                // A device built from a file is virtual, not connected to a drive.
                IDevice imported = m_network.CreateDeviceFromFile(path);
                Assert.True(imported.IsVirtual);
                FormParamList form = ShowParamList(imported);
                var list = Field<CCEditableListView>(form, "listParamTable");

                Assert.Equal(new[] { "3456", "78" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[5].Text));
                // Loading from ROM needs a drive, so the button is disabled for the imported
                // device.
                Assert.False(Field<Button>(form, "buttonLoadROM").Enabled);
                form.Dispose();
            });
        }

        [Fact]
        public void FileThatHoldsNoBoardIsNotImported()
        {
            // No window is shown here, so the test runs without Sta.Run; a file holding no board
            // gives null instead of a device.
            string path = Path.Combine(m_dir, "notes.prm");
            File.WriteAllText(path, "just some notes\n");

            Assert.Null(m_network.CreateDeviceFromFile(path));
        }
    }
}
