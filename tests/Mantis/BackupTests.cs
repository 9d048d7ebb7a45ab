/*
 * Backup and restore of a tournament (Backup, Restore): a backup file written from one database and
 * restored into a fresh one, and a file in the backup folder that is no backup.
 */
namespace MantisTests
{
	using System;
	using Microsoft.Win32;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using DBTools;
	using Mantis;
	using Tests.MainGUI;
	using Xunit;

	/// <summary>
	/// Shares a collection with the other database tests, so tests that set the static Globals.DBT
	/// never run at the same time.
	/// </summary>
	[Collection("Mantis database")]
	public class BackupTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "backup_" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Replaced by Open whenever a test switches to a second database; it always holds the
		/// connection Globals.DBT points to.
		/// </summary>
		DBAccess db;

		public BackupTests()
		{
			Directory.CreateDirectory(folder);
			Open("a.mdb");
			// Both values are global, so they are set up for each test; the language is written
			// only when absent, leaving an existing setting untouched.
			Globals.PID = new PIDclass();
			if (Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", null) == null)
				Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", "0409");
		}

		public void Dispose()
		{
			// a tournament left current changes how the main window starts in a later test
			Globals.CurTournament = null;
			// Closes whichever database was opened last, which is b.mdb after a test has switched.
			db.close_connection();
			Directory.Delete(folder, true);
		}

		void Open(string name)
		{
			// The previous connection is closed before the next file is opened, so only one stays
			// open.
			if (db != null)
				db.close_connection();
			db = new DBAccess();
			db.open_connection(Globals.GetDBConnectionString(Path.Combine(folder, name), ""));
			// Program code such as Backup and Restore works through Globals.DBT, so repointing it
			// moves them to the new file.
			Globals.DBT = db;
		}

		string[] Rows(string sql, params string[] fields)
		{
			var rows = new System.Collections.Generic.List<string>();
			// load_records returns the row count and leaves the first row current; next_record
			// returns false after the last row, so an empty result adds no rows.
			for (bool more = db.load_records(sql) > 0; more; more = db.next_record())
				rows.Add(string.Join("|", fields.Select(f => { object v = null; db.read_field(f, ref v, ""); return Convert.ToString(v); })));
			// Closing the record set frees the connection for the next query.
			db.CloseRecordSet();
			return rows.ToArray();
		}

		internal static void Tournament(DBAccess db)
		{
			// Tournament 3 with four players and two tables; each match is stored twice, once per
			// side.
			db.process_SQL("INSERT INTO Tournament (TournamentID, TournamentName, TournamentGuid, OpenFlag, ActiveRound, Status, TournamentDate, TournamentTypeID, StartTable) VALUES ('3', 'Fall Cup', '6f1c2a9e-0b7d-4c1e-9a55-2d3e4f5a6b7c', True, 1, 0, '10/3/2026', 1, 1)");
			string[] names = { "Ann Lee", "Bob Kay", "Cy Dunn", "Di Moss" };
			for (int i = 0; i < 4; i++)
			{
				string id = new[] { "100000009", "100000016", "100000023", "100000030" }[i];
				db.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('" + id + "', '" + names[i].Split(' ')[0] + "', '" + names[i].Split(' ')[1] + "', 1)");
				db.process_SQL("INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, GrandMeleePoints, AssignedSeat) VALUES ('3', '" + id + "', 0, 0, -1)");
			}
			// Fields after the two ids: MatchNo, TableNo, GamesWon, GamesLost, MatchPts,
			// Placement. At table 1, 100000009 wins 2-0 for 3 points; at table 2, 100000030 wins
			// 2-1 for 3 points.
			foreach (string m in new[] { "'100000009', '100000016', 1, 1, 2, 0, 3, 1", "'100000016', '100000009', 1, 1, 0, 2, 0, 2", "'100000023', '100000030', 1, 2, 1, 2, 0, 1", "'100000030', '100000023', 1, 2, 2, 1, 3, 2" })
				db.process_SQL("INSERT INTO TournamentMatch (Tournament, PlayerID, OpponentID, MatchNo, TableNo, GamesWon, GamesLost, MatchPts, Placement) VALUES ('3', " + m + ")");
		}

		[Fact]
		public void BackupRestoredIntoAFreshDatabaseGivesTheSameTournament()
		{
			Tournament(db);
			string file = Path.Combine(folder, "Fall Cup.mb2");
			// Read before the backup, so the restored rows can be compared with these exact
			// strings.
			string[] players = Rows("SELECT PlayerID, DropRound FROM TournamentPlayer ORDER BY PlayerID", "PlayerID", "DropRound");
			string[] matches = Rows("SELECT * FROM TournamentMatch ORDER BY TableNo, PlayerID", "PlayerID", "OpponentID", "MatchNo", "TableNo", "GamesWon", "GamesLost", "MatchPts");
			string[] shown = null;
			Sta.Run(() => shown = MotionBoards.WithMessageBoxes(() =>
			{
				// CreateBackup works from the current tournament, so it is set and loaded first.
				Globals.CurTournament = new Tournament("3");
				Globals.CurTournament.Load();
				new Backup(file).CreateBackup();
			}));
			// Exactly one message box is expected while the backup is written.
			Assert.Single(shown);

			Open("b.mdb");
			bool restored = false;
			Sta.Run(() => restored = new Backup(file).Restore(true));
			Assert.True(restored);

			// The restored tournament is found by its GUID because its id may differ from 3 in the
			// new file; Single() also checks it was restored only once.
			string id = Rows("SELECT TournamentID FROM Tournament WHERE TournamentGuid = '6f1c2a9e-0b7d-4c1e-9a55-2d3e4f5a6b7c'", "TournamentID").Single();
			Assert.Equal(new[] { "Fall Cup|1|10/3/2026" }, Rows("SELECT * FROM Tournament", "TournamentName", "ActiveRound", "TournamentDate"));
			Assert.Equal(players, Rows("SELECT PlayerID, DropRound FROM TournamentPlayer WHERE TournamentID = '" + id + "' ORDER BY PlayerID", "PlayerID", "DropRound"));
			Assert.Equal(matches, Rows("SELECT * FROM TournamentMatch WHERE Tournament = '" + id + "' ORDER BY TableNo, PlayerID", "PlayerID", "OpponentID", "MatchNo", "TableNo", "GamesWon", "GamesLost", "MatchPts"));
			Assert.Equal(new[] { "Ann|Lee" }, Rows("SELECT NameFirst, NameLast FROM Player WHERE PlayerID = '100000009'", "NameFirst", "NameLast"));
		}

		[Fact]
		public void PenaltyAndGoalOfATemporaryPlayerFollowItsNewIdOnRestore()
		{
			Tournament(db);
			db.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('ATMP00001', 'Ed', 'Fox', 1)");
			db.process_SQL("INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, GrandMeleePoints, AssignedSeat) VALUES ('3', 'ATMP00001', 0, 0, -1)");
			db.process_SQL("INSERT INTO penalty (tournament_id, active_round, player_id, infraction_id, penalty_type_id, penalty_note, penalty_date) VALUES (3, 1, 'ATMP00001', 1, 1, 'late', '10/3/2026')");
			db.process_SQL("INSERT INTO GoalsCompleted (TournamentID, Description, PlayerID) VALUES ('3', 'Win with a trade', 'ATMP00001')");
			string file = Path.Combine(folder, "Fall Cup.mb2");
			Sta.Run(() => MotionBoards.WithMessageBoxes(() =>
			{
				Globals.CurTournament = new Tournament("3");
				Globals.CurTournament.Load();
				new Backup(file).CreateBackup();
			}));

			Open("b.mdb");
			// Sets the control value TempPlayerID in the fresh database to 5 before restoring, and
			// the restored temporary player is then expected to get an id other than ATMP00001.
			Globals.UpdateControl("TempPlayerID", 5);
			bool restored = false;
			Sta.Run(() => restored = new Backup(file).Restore(true));
			Assert.True(restored);

			// Exactly one temporary player comes back, and the penalty and goal rows below must
			// carry its new id.
			string temp = Rows("SELECT PlayerID FROM TournamentPlayer WHERE PlayerID LIKE 'ATMP%'", "PlayerID").Single();
			Assert.NotEqual("ATMP00001", temp);
			Assert.Equal(new[] { temp }, Rows("SELECT player_id FROM penalty", "player_id"));
			Assert.Equal(new[] { temp }, Rows("SELECT PlayerID FROM GoalsCompleted", "PlayerID"));
		}

			/// <summary>Opens the restore dialog on the test folder, sets Show All Backups, picks the row of this file (if given) and clicks Restore; OK is answered to each message box. Gives the list and the messages.</summary>
		string[] RestoreDialog(string pick, out string[] listed, bool showAll = true)
		{
			var texts = new System.Collections.Generic.List<string>();
			string[] rows = null;
			Sta.Run(() =>
			{
				// Message boxes are found by a type name that contains MessageBox; each one's
				// title is recorded, then OK is clicked, or the box is closed if it has no OK.
				Timer timer = new Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					// Copied to a list because closing a box changes OpenForms during the loop.
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
					{
						texts.Add(box.Text);
						Button ok = box.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == "OK");
						if (ok != null) ok.PerformClick(); else box.Close();
					}
				};
				timer.Start();
				using (Restore restore = new Restore())
				{
					// Set before Show so that the form lists the test folder and not the program's
					// backup folder.
					typeof(Restore).GetField("strDirectoryPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(restore, folder);
					restore.Show();
					((CheckBox)restore.Controls.Find("cbxShowAll", true)[0]).Checked = showAll;
					ListView list = (ListView)restore.Controls.Find("lsvFileList", true)[0];
					// Column 4 holds the file name; the list is read after the Show All box has
					// been set.
					rows = list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text).ToArray();
					if (pick != null)
					{
						// Single() throws unless the picked file is listed exactly once.
						list.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == pick).Selected = true;
						MotionBoards.Click(restore, "btnRestore_Click");
					}
					restore.Close();
				}
				// Stopped only after the form has closed, so boxes raised by the restore are still
				// answered.
				timer.Stop();
			});
			listed = rows;
			return texts.ToArray();
		}

		[Fact]
		public void RestoringOverTheSameTournamentReplacesItsResults()
		{
			Tournament(db);
			string file = Path.Combine(folder, "Fall Cup.mb2");
			Sta.Run(() => MotionBoards.WithMessageBoxes(() =>
			{
				Globals.CurTournament = new Tournament("3");
				Globals.CurTournament.Load();
				new Backup(file).CreateBackup();
			}));
			// Results are zeroed after the backup, so only a restore can bring them back.
			db.process_SQL("UPDATE TournamentMatch SET GamesWon = 0, GamesLost = 0, MatchPts = 0");

			string[] listed;
			string[] shown = RestoreDialog("Fall Cup.mb2", out listed);

			Assert.Equal(new[] { "Fall Cup.mb2" }, listed);
			Assert.Equal(2, shown.Length);
			// Same GUID as the backup, so the tournament is replaced under id 3 rather than added.
			Assert.Equal(new[] { "3" }, Rows("SELECT TournamentID FROM Tournament", "TournamentID"));
			// Rows come ordered by table, then player: the winners 2|3 at each table, the losers
			// 0|0 and 1|0.
			Assert.Equal(new[] { "2|3", "0|0", "1|0", "2|3" }, Rows("SELECT GamesWon, MatchPts FROM TournamentMatch ORDER BY TableNo, PlayerID", "GamesWon", "MatchPts"));
		}

		[Fact]
		public void ShowAllBackupsTickedListsABackupWithNoTournamentCurrentAndUntickedListsNone()
		{
			Tournament(db);
			Sta.Run(() => MotionBoards.WithMessageBoxes(() =>
			{
				Globals.CurTournament = new Tournament("3");
				Globals.CurTournament.Load();
				new Backup(Path.Combine(folder, "Fall Cup.mb2")).CreateBackup();
			}));
			// With no current tournament, only Show All can list the backup.
			Globals.CurTournament = null;

			string[] all, none;
			RestoreDialog(null, out all);
			RestoreDialog(null, out none, false);

			Assert.Equal(new[] { "Fall Cup.mb2" }, all);
			Assert.Empty(none);
		}

		[Fact]
		public void RestoreInTheMainWindowWithTheTournamentSelectedListsAndSelectsIt()
		{
			// The program's real backup folder is used, with a unique name, and the file is
			// deleted in finally.
			string file = Path.Combine(Globals.GetPath(Globals.CONST.PathObject.BackupFolder), "Cup " + Guid.NewGuid().ToString("N") + ".mb2");
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			object selected = null;
			try
			{
				TournamentTests.InMainWindow(main =>
				{
					new Backup(file).CreateBackup();
					MotionBoards.Click(main, "menuItemTournamentRestore_Click");
					selected = MotionBoards.Field<ComboBox>(main, "cboTournamentList").SelectedItem;
					Assert.Same(selected, Globals.CurTournament);
				}, f =>
				{
					// Other forms that open are left alone; only the restore dialog is driven.
					if (!(f is Restore)) return;
					TournamentTests.F<ListView>(f, "lsvFileList").Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == Path.GetFileName(file)).Selected = true;
					MotionBoards.Click(f, "btnRestore_Click");
				}, "INSERT INTO Tournament (TournamentID, TournamentName, TournamentGuid, OpenFlag, ActiveRound, Status, TournamentDate, TournamentTypeID) VALUES ('7', 'Cup', '6f1c2a9e-0b7d-4c1e-9a55-2d3e4f5a6b7c', True, 0, 0, '10/3/2026', 1)");
			}
			finally { File.Delete(file); }
			// The restored tournament selected in the main window is the one inserted with id 7.
			Assert.Equal("7", Assert.IsType<Tournament>(selected).TournamentID);
		}

		[Fact]
		public void AFileThatIsNoBackupIsRefused()
		{
			// The text file sits in the backup folder but is not a backup: it must not be listed,
			// and one message is expected.
			File.WriteAllText(Path.Combine(folder, "notes.mbk"), "Round 1 at ten\r\n");

			string[] listed;
			string[] shown = RestoreDialog(null, out listed);

			Assert.Empty(listed);
			Assert.Single(shown);
		}
	}
}
