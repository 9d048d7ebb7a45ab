/*
 * Drives the position table form, its row editor, the columns dialog, the teaching form, and the
 * table's ROM and file save and load against Motion1 of a MotionBoards made for each test and
 * disposed after it. Rows are written straight to the board with Row and read back with BoardRow,
 * so assertions check what the board holds rather than what a form shows. Modal dialogs are
 * handled by a WinForms timer that polls Application.OpenForms every 200 ms while the call that
 * opened the dialog is blocked, then fills and confirms it. Private handlers and fields are
 * reached by name through MotionBoards.Click and MotionBoards.Field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MainGUI;
using NetworkModule;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>The position table jobs on the stand-in drive MotionTest1 (see MotionBoards).</summary>
    public class PosTableTests : IDisposable
    {
        /// <summary>
        /// A new MotionBoards for each test, since xUnit creates a fresh instance per test and
        /// calls Dispose after it.
        /// </summary>
        private readonly MotionBoards m_boards = new MotionBoards();
        private Motion Motion => m_boards.Motion1;

        public void Dispose() => m_boards.Dispose();

        /// <summary>
        /// Writes a row with command 0 and high speed 10000; with the default jump INVALID_PT_NO,
        /// the row has no next row to jump to.
        /// </summary>
        private PTITEM Row(ushort no, int position, ushort jump = PTITEM.INVALID_PT_NO)
        {
            PTITEM item = new PTITEM() { No = no };
            item.command = 0;
            item.position = position;
            item.high_speed = 10000;
            item.jump_table_no = jump;
            // Goes through Motion.WritePosTableItem, so the row is on the board before any form
            // reads it.
            Assert.True(Motion.WritePosTableItem(no, item));
            return item;
        }

        private PTITEM BoardRow(ushort no)
        {
            PTITEM read = new PTITEM() { No = no };
            // Reads the row from the board through Command, not from Motion.PTItems.
            Assert.True(Motion.Command.CmdPosTableReadItem(no, ref read));
            return read;
        }

        private FormPosTable ShowTable()
        {
            var form = new FormPosTable();
            form.Show();
            // Device is set after Show, and Assert.Same checks the form keeps that exact Motion.
            form.Device = Motion;
            Assert.Same(Motion, form.Device);
            return form;
        }

        private static ListView List(FormPosTable form) => MotionBoards.Field<ListView>(form, "listViewPTItems");

        private static void Select(FormPosTable form, params int[] rows)
        {
            // Sets Selected on every row, so rows not listed are deselected, and the selection is
            // exactly the given indexes.
            foreach (ListViewItem item in List(form).Items)
                item.Selected = rows.Contains(item.Index);
        }

        /// <summary>Double-click editing of a row: the editor's fields reach the board and the row shows them.</summary>
        [Fact]
        public void EditedRowReachesTheBoard()
        {
            Sta.Run(() =>
            {
                FormPosTable form = ShowTable();
                Select(form, 2);
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // The editor is modal, so it is looked for on each tick until ShowPTItemEditor
                    // has opened it.
                    FormPTItemTabEdit editor = Application.OpenForms.OfType<FormPTItemTabEdit>().FirstOrDefault();
                    if (editor == null)
                        return;
                    timer.Stop();
                    // m_fields holds one dictionary of text boxes per edited row; index 0 is row
                    // 2, the only one selected.
                    var fields = MotionBoards.Field<List<Dictionary<PTITEM.VIEWINDEX, TextBox>>>(editor, "m_fields");
                    fields[0][PTITEM.VIEWINDEX.CMD].Text = "1";
                    fields[0][PTITEM.VIEWINDEX.POSITION].Text = "4321";
                    fields[0][PTITEM.VIEWINDEX.HIGHSPD].Text = "2500";
                    MotionBoards.Field<Button>(editor, "buttonOK").PerformClick();
                };
                timer.Start();
                // The private ShowPTItemEditor is called by reflection and returns only after the
                // timer has pressed OK.
                form.GetType().GetMethod("ShowPTItemEditor", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, null);

                PTITEM read = BoardRow(2);
                Assert.Equal(1, read.command);
                Assert.Equal(4321, read.position);
                // high_speed is unsigned, hence the 2500u.
                Assert.Equal(2500u, read.high_speed);
                // The position may sit in any column, so the row's cells are searched for the text
                // 4321.
                Assert.Contains("4321", List(form).Items[2].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
                form.Dispose();
            });
        }

        /// <summary>A field that does not parse keeps the editor open and sends nothing.</summary>
        [Fact]
        public void EditorRefusesAFieldThatDoesNotParse()
        {
            Sta.Run(() =>
            {
                Row(3, 777);
                // The editor is built directly for row 3 alone and never shown modally, so
                // ApplyItems can be called and its result checked.
                var editor = new FormPTItemTabEdit { CurrDevice = Motion, PTItems = new List<PTITEM> { Motion.PTItems[3] } };
                editor.Show();
                var fields = MotionBoards.Field<List<Dictionary<PTITEM.VIEWINDEX, TextBox>>>(editor, "m_fields");
                // 12x does not parse as a number, so the position field is refused.
                fields[0][PTITEM.VIEWINDEX.POSITION].Text = "12x";

                Assert.False(editor.ApplyItems());
                Assert.Equal(System.Drawing.Color.Red, fields[0][PTITEM.VIEWINDEX.POSITION].BackColor);
                // The board still holds 777 from Row, so nothing was sent.
                Assert.Equal(777, BoardRow(3).position);
                editor.Dispose();
            });
        }

        /// <summary>A column unchecked in the columns dialog is hidden (width 0); the checked ones stay.</summary>
        [Fact]
        public void ColumnsDialogHidesAnUncheckedColumn()
        {
            Sta.Run(() =>
            {
                FormPosTable form = ShowTable();
                var timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    FormShowPTColumn dialog = Application.OpenForms.OfType<FormShowPTColumn>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    timer.Stop();
                    // The High Spd entry is unchecked in the dialog's list, then the dialog is
                    // confirmed with its accept button.
                    dialog.ColumnListView.Items.Cast<ListViewItem>().Single(i => i.Text == "High Spd").Checked = false;
                    dialog.AcceptButton.PerformClick();
                };
                timer.Start();
                MotionBoards.Click(form, "menuitemShowColumns_Click");

                ColumnHeader[] columns = List(form).Columns.Cast<ColumnHeader>().ToArray();
                // A hidden column stays in the list with width 0 rather than being removed.
                Assert.Equal(0, columns.Single(c => c.Text == "High Spd").Width);
                Assert.NotEqual(0, columns.Single(c => c.Text == "Position").Width);
                form.Dispose();
            });
        }

        [Fact]
        public void CutAndPastedRowsMoveOnTheBoard()
        {
            Sta.Run(() =>
            {
                Row(1, 111);
                Row(2, 222);
                FormPosTable form = ShowTable();
                // Rows 1 and 2 are cut together and pasted at row 6, so they land on rows 6 and 7
                // in the same order.
                Select(form, 1, 2);
                MotionBoards.Click(form, "menuitemCut_Click");
                Select(form, 6);
                MotionBoards.Click(form, "menuitemPaste_Click");

                // The cut leaves row 1 empty on the board (CmdExisted false), so the rows moved
                // rather than being copied.
                Assert.False(BoardRow(1).CmdExisted);
                Assert.Equal(111, BoardRow(6).position);
                Assert.Equal(222, BoardRow(7).position);
                form.Dispose();
            });
        }

        /// <summary>A run from row 0 follows the jump numbers 0 → 1 → 3; a single run does one row.</summary>
        [Fact]
        public void RunFollowsTheTable()
        {
            Sta.Run(() =>
            {
                // Jump numbers chain 0 to 1 to 3; row 2 is skipped and row 3, with no jump, ends
                // the run.
                Row(0, 100, 1);
                Row(1, 200, 3);
                Row(3, 300);
                // The drive is enabled before any run.
                Assert.True(Motion.DriveEnable(true));
                FormPosTable form = ShowTable();
                Assert.True(Motion.ReadStatus(0));
                Select(form, 0);
                MotionBoards.Click(form, "buttonRUN_Click");
                // Status is read after the run so that ActualPos and CurrentItemNo show where it
                // ended: position 300 at row 3.
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(300, Motion.ActualPos);
                Assert.Equal(3, Motion.CurrentItemNo);

                // radioButtonPTMode1 makes a run do a single row, so starting at row 1 stops at
                // 200 and does not follow its jump to row 3.
                MotionBoards.Field<RadioButton>(form, "radioButtonPTMode1").Checked = true;
                Select(form, 1);
                MotionBoards.Click(form, "buttonRUN_Click");
                Assert.True(Motion.ReadStatus(0));
                Assert.Equal(200, Motion.ActualPos);
                form.Dispose();
            });
        }

        [Fact]
        public void TeachingTakesTheActualPosition()
        {
            Sta.Run(() =>
            {
                // Row 5 starts at position 1, so the 2468 found after teaching can only come from
                // the drive's position.
                Row(5, 1);
                Assert.True(Motion.DriveEnable(true));
                Assert.True(Motion.MoveSingleAxisAbsPos(2468, 1000));
                // Status is read after the move so the actual position is 2468 before Teach reads
                // it.
                Assert.True(Motion.ReadStatus(0));
                var form = new FormTeaching();
                form.PTItemNo = 5;
                form.Device = Motion;
                form.Show();

                Assert.True(form.Teach());
                Assert.Equal(2468, BoardRow(5).position);
                // Teach updates both the board row and Motion's own copy in PTItems.
                Assert.Equal(2468, Motion.PTItems[5].position);
                form.Dispose();
            });
        }

        /// <summary>A row with every field set survives the ROM, the text file and the Excel file.</summary>
        [Fact]
        public void RomAndFileRoundTripsKeepEveryField()
        {
            Sta.Run(() =>
            {
                PTITEM full = new PTITEM() { No = 4 };
                // Every field of row 4 is filled from one tab-separated line; ToString of the row
                // then serves as a comparison of all fields at once.
                full.Parse("1\t-5000\t11\t12000\t13\t14\t15\t1\t5\t6\t7\t8\t9\t10\t11\t3\t1\t-70\t21\t22\t23000\t-24\t2");
                string text = full.ToString();
                Assert.True(Motion.WritePosTableItem(4, full));
                Assert.Equal(text, BoardRow(4).ToString());
                FormPosTable form = ShowTable();

                // Each button handler runs inside MotionBoards.WithMessageBoxes.
                MotionBoards.WithMessageBoxes(() => MotionBoards.Click(form, "buttonSaveROM_Click"));
                // Row 4 is overwritten between save and load, so the match afterwards proves the
                // ROM gave it back.
                Row(4, 0);
                MotionBoards.WithMessageBoxes(() => MotionBoards.Click(form, "buttonLoadROM_Click"));
                Assert.Equal(text, BoardRow(4).ToString());

                string dir = Path.Combine(Path.GetTempPath(), "pttests_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                foreach (string name in new[] { "pt.txt", "pt.xlsx" })
                {
                    string path = Path.Combine(dir, name);
                    // The table is read from the board into Motion before each save, so the file
                    // holds row 4 as the board has it.
                    Motion.LoadPosTableItemsWork(null, new DoWorkEventArgs(null));
                    Assert.True(name.EndsWith(".txt") ? Motion.SavePosTableToTxtFile(path) : Motion.SavePosTableToExcelFile(path));
                    Row(4, 0);
                    var e = new DoWorkEventArgs(path);
                    // The path is the DoWorkEventArgs argument, and the loader reports success in
                    // e.Result.
                    if (name.EndsWith(".txt")) Motion.LoadPosTableFromTxtFileWork(null, e); else Motion.LoadPosTableFromExcelFileWork(null, e);
                    // e.Result is an object, so it is compared with the boxed true.
                    Assert.Equal(true, e.Result);
                    Assert.Equal(text, BoardRow(4).ToString());
                }
                Directory.Delete(dir, true);
                form.Dispose();
            });
        }

        /// <summary>A file that holds no position table is refused and the table stays as it was.</summary>
        [Fact]
        public void FileOfTheWrongKindIsRefused()
        {
            // No form is used here, so the test runs without Sta.Run; row 4 holds 4444 before the
            // load is tried.
            Row(4, 4444);
            string path = Path.Combine(Path.GetTempPath(), "pt_wrong_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, "not a position table\r\n1,2,3\r\n");
            var e = new DoWorkEventArgs(path);
            Motion.LoadPosTableFromTxtFileWork(null, e);
            File.Delete(path);

            // The loader refuses the file by setting e.Result to false, and row 4 keeps 4444.
            Assert.Equal(false, e.Result);
            Assert.Equal(4444, BoardRow(4).position);
        }
    }
}
