/*
 * Tests that a motion drive's parameters and its position table survive a save to a file and a
 * load back onto the drive. They also test that a parameter's comment is computed by its script.
 * xUnit builds a new LibraryJobsTests for each test. Its constructor writes the description XML to
 * a fresh temporary folder, reads it, attaches to the board and builds a Motion on that
 * connection, and Dispose disconnects and deletes the folder. Each round trip writes values, saves
 * them, overwrites them on the drive, loads the file and then reads the drive directly.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using NetworkModule;
using Xunit;

namespace Tests.NetworkModule
{
    /// <summary>
    /// The library's file jobs on a motion drive reached over RS485 (the stand-in board Motion2 at port 3,
    /// slave 1 of stubs/DeviceLibs/DeviceBoards.ini): parameters to a text file and back, the
    /// position table to a text and an Excel file and back.
    /// </summary>
    public class LibraryJobsTests : IDisposable
    {
        /// <summary>
        /// The description gives three parameters, of which only number 2 is marked readonly, and a
        /// position table of 8 items; the tests write parameters 0 and 1 and position item 3.
        /// </summary>
        private const string DESC = @"<?xml version=""1.0""?>
<Model Network=""RS485"" Protocol=""x6"" Type=""20"">
  <Info><Name>TestMotion</Name><ProductID>TEST-MOTION</ProductID><DriveType>SERVO</DriveType></Info>
  <Parameter><DefaultParam>
    <param No=""0""><Name>Speed</Name><Min>0</Min><Max>100000</Max><Default>100</Default></param>
    <param No=""1""><Name>Accel</Name><Min>0</Min><Max>100000</Max><Default>10</Default></param>
    <param No=""2"" readonly=""true""><Name>Encoder</Name><Default>0</Default></param>
  </DefaultParam></Parameter>
  <View><ParameterList/><PT><PTCount>8</PTCount></PT></View>
</Model>";

        private readonly string m_dir;
        private readonly DescFileNode m_desc;
        private readonly CommandPlusR m_cmd;
        private readonly Motion m_motion;

        public LibraryJobsTests()
        {
            // The "N" format gives 32 hex digits with no hyphens, so every test instance gets its
            // own folder and no test reads another's saved files.
            m_dir = Path.Combine(Path.GetTempPath(), "nmtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_dir);
            string descpath = Path.Combine(m_dir, "Desc_TestMotion.xml");
            File.WriteAllText(descpath, DESC);
            m_desc = new DescFileNode();
            // Asserting here makes every test fail at setup if the description cannot be read,
            // rather than failing later in the Motion.
            Assert.True(m_desc.ReadFile(descpath));

            m_cmd = CommandPlusR.Attach(3, 115200, 1);
            // Attach can return null, and every later call on m_cmd depends on this check.
            Assert.NotNull(m_cmd);
            Assert.True(m_cmd.RequestSlaveInfo());
            m_motion = NewMotion(m_cmd);
        }

        public void Dispose()
        {
            m_cmd.Disconnect();
            // The recursive delete also removes the description and any files a test saved.
            Directory.Delete(m_dir, true);
        }

        private Motion NewMotion(ICommand cmd)
        {
            Motion motion = new Motion(cmd);
            Assert.True(motion.SetDeviceDescription(m_desc));
            Assert.True(motion.LoadDeviceDescription());
            return motion;
        }

        /// <summary>
        /// Builds a Motion whose command channel is a CommandFile over the given path instead of
        /// the board, using the same description as the drive's Motion.
        /// </summary>
        private Motion FileMotion(string path)
        {
            CommandFile cmdfile = new CommandFile(path);
            Assert.True(cmdfile.RequestSlaveInfo());
            Motion motion = NewMotion(cmdfile);
            return motion;
        }

        /// <summary>
        /// Reads straight through m_cmd, so the value comes from the board and not from anything
        /// m_motion holds.
        /// </summary>
        private int BoardParameter(uint no)
        {
            int value;
            Assert.True(m_cmd.CmdGetParameter(no, out value));
            return value;
        }

        [Fact]
        public void ParametersSavedToTextFileAreReadBackOntoTheDrive()
        {
            Assert.True(m_motion.SetParameter(0, 1234));
            Assert.True(m_motion.SetParameter(1, 56));
            string path = Path.Combine(m_dir, "params.txt");
            Assert.True(m_motion.SaveParameterstoFile(path));

            // The drive now holds 1 and 2, so reading back 1234 and 56 can only come from the file
            // load.
            Assert.True(m_motion.SetParameter(0, 1));
            Assert.True(m_motion.SetParameter(1, 2));
            DoWorkEventArgs e = new DoWorkEventArgs(FileMotion(path));
            // The work method is called directly on this thread with a null sender, and its
            // outcome is taken from e.Result.
            m_motion.LoadParametersFromFileWork(null, e);

            // Assert.Equal compares objects here, so a null Result fails the same way a boxed
            // false does.
            Assert.Equal(true, e.Result);
            Assert.Equal(1234, BoardParameter(0));
            Assert.Equal(56, BoardParameter(1));
        }

        /// <summary>
        /// Saves the table holding item 3 to a file, overwrites item 3 on the drive, loads the
        /// file and reads item 3 back from the drive.
        /// </summary>
        private void PositionTableRoundTrip(string file, Func<string, bool> save, DoWorkEventHandler load)
        {
            PTITEM item = new PTITEM() { No = 3 };
            item.clear();
            item.command = 1;
            item.position = 12345;
            item.high_speed = 5000;
            item.accel_time = 100;
            Assert.True(m_motion.WritePosTableItem(3, item));
            // Runs the table load work on this thread with a null argument, between writing item 3
            // and saving.
            m_motion.LoadPosTableItemsWork(null, new DoWorkEventArgs(null));
            string path = Path.Combine(m_dir, file);
            Assert.True(save(path));

            // Command 2 and position -1 differ from the saved item, so the checks below pass only
            // if the file load rewrites item 3.
            PTITEM other = new PTITEM() { No = 3 };
            other.clear();
            other.command = 2;
            other.position = -1;
            Assert.True(m_motion.WritePosTableItem(3, other));
            // Unlike the parameter test, the work argument here is the file path itself.
            DoWorkEventArgs e = new DoWorkEventArgs(path);
            load(null, e);

            Assert.Equal(true, e.Result);
            PTITEM read = new PTITEM();
            Assert.True(m_cmd.CmdPosTableReadItem(3, ref read));
            Assert.Equal(1, read.command);
            Assert.Equal(12345, read.position);
            Assert.Equal(5000u, read.high_speed);
            Assert.Equal(100, read.accel_time);
        }

        [Fact]
        public void PositionTableSavedToTextFileIsWrittenBackToTheDrive()
        {
            // Both methods are passed as method groups, matching the save and load delegate types
            // of the round trip.
            PositionTableRoundTrip("pt.txt", m_motion.SavePosTableToTxtFile, m_motion.LoadPosTableFromTxtFileWork);
        }

        [Fact]
        public void PositionTableSavedToExcelFileIsWrittenBackToTheDrive()
        {
            PositionTableRoundTrip("pt.xlsx", m_motion.SavePosTableToExcelFile, m_motion.LoadPosTableFromExcelFileWork);
        }
    }

    /// <summary>
    /// A parameter's comment computed by the script of its description.
    /// </summary>
    public class ParameterCommentTests
    {
        private static PARAMETER ScriptParameter(string script)
        {
            XmlDocument doc = new XmlDocument();
            // The CDATA section keeps characters in the script, such as the "<" in "v < 0", from
            // being parsed as XML markup.
            doc.LoadXml("<param No=\"5\"><param_comments><script><![CDATA[" + script + "]]></script></param_comments></param>");
            return new PARAMETER(doc.DocumentElement);
        }

        [Fact]
        public void ParameterCommentComesFromItsScript()
        {
            // With v = 10 the script returns 10 * 2 + ' rpm', giving "20 rpm"; with v = -1 the v <
            // 0 branch returns "reverse".
            PARAMETER param = ScriptParameter("function CommentFunc(v) { return v < 0 ? 'reverse' : (v * 2) + ' rpm'; }");

            Assert.True(param.IsCommented);
            Assert.Equal("20 rpm", param.GetComment(10));
            Assert.Equal("reverse", param.GetComment(-1));
        }

        [Fact]
        public void ParameterCommentIsEmptyWhenItsScriptThrows()
        {
            PARAMETER param = ScriptParameter("function CommentFunc(v) { throw 'no comment'; }");

            // A script that throws yields an empty string rather than an exception escaping
            // GetComment.
            Assert.Equal("", param.GetComment(1));
        }
    }
}
