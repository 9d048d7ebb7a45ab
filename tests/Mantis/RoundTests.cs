/*
 * Rounds of a Swiss tournament in the main window: pairing, results by table number, standings,
 * the next round; and the entries the program refuses. Then the other round jobs: re-pairing, the
 * result menu and buttons, the views of the grid, seating, playoffs, goals and a team event.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DBTools;
	using Mantis;
	using Microsoft.Win32;
	using Tests.MainGUI;
	using Xunit;

	/// <summary>
	/// This class shares the collection of the other database tests, so xUnit runs its tests one at
	/// a time with theirs, because each one swaps the same database file.
	/// </summary>
	[Collection("Mantis database")]
	public class RoundTests
	{
		/// <summary>Runs the job on the main window opened on a fresh database holding tournament 7 with these players (ids ATMP0000n) and what the statements add.</summary>
		static string[] InMainWindow(int players, Action<MantisMainForm> job, Action<Form> dialogs = null, int type = 1, params string[] statements)
		{
			// The real database is moved to kept and restored in the outer finally, so each job
			// starts on a database holding only what is written below.
			string file = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string kept = file + ".round_kept";
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Move(file, kept);
			// A language is written only when none is stored, which stops LangSelect from opening.
			// A value that already exists is left alone, and one written here is not removed
			// afterwards.
			if (Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", null) == null)
				Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", "0409");
			try
			{
				DBAccess db = new DBAccess();
				db.open_connection(Globals.GetDBConnectionString(file, ""));
				// type is written into TournamentTypeID. The default of 1 is used for the Swiss
				// tests, and the grand-melee tests pass 6.
				db.process_SQL("INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID) VALUES ('7', 'Cup', True, 0, 0, " + type + ")");
				// Each ID is the prefix followed by i, so an ID keeps nine characters only for
				// counts up to 9. Every test here uses at most 8 players.
				for (int i = 1; i <= players; i++)
				{
					db.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('ATMP0000" + i + "', 'P', 'L" + i + "', 1)");
					db.process_SQL("INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, AssignedSeat) VALUES ('7', 'ATMP0000" + i + "', 0, -1)");
				}
				foreach (string statement in statements)
					db.process_SQL(statement);
				db.close_connection();
				string[] shown = null;
				// The messages shown while the job runs, as gathered by WithMessageBoxes, are what
				// this method returns.
				Sta.Run(() => shown = MotionBoards.WithMessageBoxes(() =>
				{
					// The topmost dialog is answered from a posted call, so the timer stays free for the dialogs it opens.
					Timer timer = new Timer { Interval = 250 };
					Form pending = null;
					Exception failed = null;
					timer.Tick += (s, e) =>
					{
						// Message boxes are left out here because WithMessageBoxes answers them.
						// Only the topmost other modal window is handed to dialogs.
						Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.GetType().Name.Contains("MessageBox"));
						// pending holds a dialog whose answer has been posted but has not run yet.
						// This stops a later tick from posting a second answer for the same
						// window.
						if (top == null || dialogs == null || pending != null) return;
						pending = top;
						// When an answer throws, the error is kept with the dialog's type and
						// title, the dialog is closed so the job can go on, and the error is
						// thrown again after the job on the test thread.
						top.BeginInvoke((Action)(() => { pending = null; try { dialogs(top); } catch (Exception ex) { failed = new Exception("answering " + top.GetType().Name + " '" + top.Text + "'", ex); top.Close(); } }));
					};
					timer.Start();
					// CurTournament is cleared so the window starts with no tournament chosen. The
					// only Tournament in the list is then selected, as the user would do.
					Globals.CurTournament = null;
					MantisMainForm main = new MantisMainForm();
					main.Show();
					Application.DoEvents();
					ComboBox list = MotionBoards.Field<ComboBox>(main, "cboTournamentList");
					list.SelectedItem = list.Items.OfType<Tournament>().Single();
					// The timer is stopped before the window closes, so no tick answers a window
					// during teardown. DoEvents then runs the messages that closing leaves behind.
					try { job(main); if (failed != null) throw failed; }
					finally { timer.Stop(); main.Close(); main.Dispose(); Application.DoEvents(); }
				}));
				return shown;
			}
			finally
			{
				// The database the job used is deleted, and the user's file, if one was kept, is
				// moved back to its place.
				File.Delete(file);
				if (File.Exists(kept))
					File.Move(kept, file);
			}
		}

		/// <summary>Types the table number and the result code into the table box, as the user does.</summary>
		static void Type(MantisMainForm main, string text)
		{
			// The text is a table number, optionally followed by a code. The tests use "3" alone
			// to select table 3's match, "3-" to give its first player the win, and "3+" to give
			// the win to the second player.
			TextBox box = MotionBoards.Field<TextBox>(main, "txtTableNo");
			box.Text = text;
			// The caret is put at the end of the text, where typing would leave it, before the
			// handler reads the box.
			box.SelectionStart = text.Length;
			// Every entry raises the same key, OemMinus, and the tests still expect "+" and "-" to
			// give different results, so the handler goes by the box's text.
			Raise(main, "txtTableNo_KeyUp", box, new KeyEventArgs(Keys.OemMinus));
		}

		/// <summary>
		/// Calls a non-public instance handler of the form by its name through reflection. If no
		/// handler has that name, GetMethod returns null and Invoke fails with a
		/// NullReferenceException.
		/// </summary>
		static void Raise(object form, string handler, object sender, EventArgs e) =>
			form.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new[] { sender, e });

		/// <summary>
		/// Each match becomes a string "id1-id2". A bye shows as the ID BYE in the second place.
		/// </summary>
		static string[] Pairs(Tournament t) =>
			t.pairings.matchList.Cast<Matchup>().Select(m => m.player1.ID + "-" + m.player2.ID).ToArray();

		/// <summary>
		/// Every player 1 to players must be seated exactly once, and there are players % 2 byes:
		/// one bye for 5 players and none for 4.
		/// </summary>
		static void AssertEachOnce(string[] pairs, int players)
		{
			string[] seated = pairs.SelectMany(p => p.Split('-')).ToArray();
			Assert.Equal(Enumerable.Range(1, players).Select(i => "ATMP0000" + i), seated.Where(id => id != "BYE").OrderBy(id => id));
			Assert.Equal(players % 2, seated.Count(id => id == "BYE"));
		}

		[Fact]
		public void RoundsPairEveryPlayerOnceAndResultsMakeTheStandings()
		{
			string[] round1 = null, round2 = null, standings = null;
			InMainWindow(5, main =>
			{
				// Round 1 is paired and each table is given to its first player. The standings are
				// then read before round 2 is paired.
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				round1 = Pairs(t);
				EnterRound(main);
				MotionBoards.Click(main, "btnStandings_Click");
				System.Data.DataTable shown = ((System.Data.DataSet)MotionBoards.Field<DataGrid>(main, "dgListPairings").DataSource).Tables["Standings"];
				standings = shown.Rows.Cast<System.Data.DataRow>().Select(r => r["PlayerName"] + "=" + r["MW"]).ToArray();
				MotionBoards.Click(main, "btnPair_Click");
				round2 = Pairs(t);
			});

			AssertEachOnce(round1, 5);
			AssertEachOnce(round2, 5);
			// Round 2 must share no "id1-id2" string with round 1.
			Assert.Empty(round2.Intersect(round1));
			// Player 1 of each table won (the bye is a win): they lead on one match win.
			string[] winners = round1.Select(p => p.Split('-')[0]).ToArray();
			// With 5 players the tables are A-B, C-D and E-BYE. A, C and E each get a match win,
			// shown as "L<last digit>, P=1", and these three lead while the last two rows end in
			// "=0".
			Assert.Equal(winners.Select(id => "L" + id.Last() + ", P=1").OrderBy(n => n), standings.Take(3).OrderBy(n => n));
			Assert.All(standings.Skip(3), row => Assert.EndsWith("=0", row));
		}

		[Fact]
		public void GrandMeleePointsGoUpAndDownAndEnrollAPlayerNotYetIn()
		{
			string[] points = null;
			InMainWindow(2, main =>
			{
				// ATMP00009 is in the Player table but not yet enrolled in tournament 7, so the
				// point added for it is expected to enroll it.
				Globals.DBT.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('ATMP00009', 'Jo', 'New', 1)");
				TextBox id = MotionBoards.Field<TextBox>(main, "txtGrandMeleeUDE");
				// Each entry is a nine-character ID followed by + or -. ATMP00002 gets +1 twice
				// for 2, ATMP00001 gets +1 then -1 for 0, and ATMP00009 gets +1 for 1.
				foreach (string entry in new[] { "ATMP00002+", "ATMP00002+", "ATMP00001+", "ATMP00001-", "ATMP00009+" })
				{
					id.Text = entry.Substring(0, 9);
					MotionBoards.Click(main, entry.EndsWith("+") ? "btnGrandMeleeAddPoint_Click" : "btnGrandMeleeMinusPoint_Click");
				}
				// In a grand-melee tournament the grid is bound to a DataView with UDE and Points
				// columns, not to a DataSet of pairings and standings.
				System.Data.DataView shown = (System.Data.DataView)MotionBoards.Field<DataGrid>(main, "dgListPairings").DataSource;
				points = shown.Cast<System.Data.DataRowView>().Select(r => r["UDE"] + "=" + r["Points"]).ToArray();
			}, null, 6);

			Assert.Equal(new[] { "ATMP00001=0", "ATMP00002=2", "ATMP00009=1" }, points.OrderBy(p => p));
		}

		[Fact]
		public void ADroppedPlayerIsNotPairedAgain()
		{
			string dropped = null;
			string[] round2 = null;
			InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				Matchup first = (Matchup)t.pairings.matchList[0];
				dropped = first.player1.ID;
				// Typing only the table number selects that match, so chkDrop1 acts on its first
				// player. Checked is set and the handler is then raised by hand.
				Type(main, first.DisplayTable);
				CheckBox drop = MotionBoards.Field<CheckBox>(main, "chkDrop1");
				drop.Checked = true;
				Raise(main, "dropPlayer_Check", drop, EventArgs.Empty);
				// A second pairing while round 1 still has no results is expected to be refused,
				// leaving ActiveRound at 1.
				MotionBoards.Click(main, "btnPair_Click");
				Assert.Equal(1, t.ActiveRound);
				EnterRound(main);
				MotionBoards.Click(main, "btnPair_Click");
				round2 = Pairs(t);
			});

			// The three players who remain give two tables in round 2: one match and one bye. The
			// dropped player is on neither.
			Assert.Equal(2, round2.Length);
			Assert.DoesNotContain(dropped, string.Join("-", round2));
			Assert.Single(round2, p => p.EndsWith("-BYE"));
		}

		[Fact]
		public void AResultForATableWithNoMatchAndARoundWithNoPlayerLeftAreRefused()
		{
			InMainWindow(2, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				// The only match is not on table 9, so this result is refused and
				// outstandingMatches stays at 1.
				Type(main, "9-");
				Assert.Equal(1, t.outstandingMatches);
				Matchup only = (Matchup)t.pairings.matchList[0];
				Type(main, only.DisplayTable + "-");
				// The real result is entered, and then each player of that table is dropped in
				// turn, each time after selecting the table.
				foreach (string name in new[] { "chkDrop1", "chkDrop2" })
				{
					Type(main, only.DisplayTable);
					CheckBox drop = MotionBoards.Field<CheckBox>(main, name);
					drop.Checked = true;
					Raise(main, "dropPlayer_Check", drop, EventArgs.Empty);
				}
				// With no player left, the pairing is expected to be refused. The round stays at 1
				// and the pairing stays as it was.
				MotionBoards.Click(main, "btnPair_Click");
				Assert.Equal(1, t.ActiveRound);
				Assert.Equal(new[] { only.player1.ID + "-" + only.player2.ID }, Pairs(t));
			});
		}

		[Fact]
		public void ACutToTheTopFourPairsTheFourBestOfTheStandings()
		{
			string[] winners = null, bracket = null;
			InMainWindow(5, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				winners = t.pairings.matchList.Cast<Matchup>().Select(m => m.player1.ID).ToArray();
				EnterRound(main);
				MotionBoards.Click(main, "btnPlayoff_Click");
				// Index 2 of ddlPlayoffCount, chosen in the dialog answer below, is expected to
				// set a cut of 4.
				Assert.Equal(4, t.PlayoffCount);
				// Only IDs that start with ATMP are kept, which leaves out byes and any places not
				// yet filled.
				bracket = t.pairings.matchList.Cast<Matchup>().SelectMany(m => new[] { m.player1.ID, m.player2.ID }).Where(id => id.StartsWith("ATMP")).ToArray();
			}, dialog =>
			{
				MotionBoards.Field<ComboBox>(dialog, "ddlPlayoffCount").SelectedIndex = 2;
				MotionBoards.Field<Button>(dialog, "btnOK").PerformClick();
			});

			Assert.Equal(4, bracket.Distinct().Count());
			// The three round-1 winners (two table winners and the bye) must all be among the four
			// distinct players in the bracket.
			Assert.Subset(bracket.ToHashSet(), winners.ToHashSet());
		}

		[Fact]
		public void APenaltySavedInThePenaltyDialogsReadsBack()
		{
			string[] listed = null;
			bool added = false;
			InMainWindow(3, main =>
			{
				Globals.DBT.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('ATMP00009', 'Jo', 'Judge', 1)");
				Globals.DBT.process_SQL("INSERT INTO TournamentJudge (Tournament, Judge, Status) VALUES ('7', 'ATMP00009', 1)");
				MotionBoards.Click(main, "btnPair_Click");
				// The first click opens the penalty list. Its answer presses add, the PenaltyForm
				// answer saves a penalty and sets added, and the list is then read and closed. The
				// second click opens a fresh list, read the same way, so listed shows what was
				// stored.
				MotionBoards.Click(main, "menuPenalty_Click");
				MotionBoards.Click(main, "menuPenalty_Click");
			}, dialog =>
			{
				if (dialog is PenaltyForm)
				{
					foreach (string name in new[] { "cboPlayerName", "cboInfractionType", "cboPenaltyType", "cboJudgeName" })
						MotionBoards.Field<ComboBox>(dialog, name).SelectedIndex = 1;
					MotionBoards.Click(dialog, "btnSave_Click");
					added = true;
				}
				else if (!added)
					MotionBoards.Click(dialog, "btnAddPenalty_Click");
				else
				{
					listed = dialog.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Control>().Prepend(c)).OfType<ListView>()
						.SelectMany(l => l.Items.Cast<ListViewItem>()).Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();
					dialog.Close();
				}
			});

			Assert.Single(listed);
			// The one row is expected to start with the player "L1, P" and then "1".
			Assert.StartsWith("L1, P|1|", listed[0]);
		}

		[Fact]
		public void ATimerCountsDownFromTheRoundLengthAndResets()
		{
			TimeSpan full = TimeSpan.Zero, counted = TimeSpan.Zero, reset = TimeSpan.Zero, typed = TimeSpan.Zero;
			int left = -1;
			InMainWindow(2, main =>
			{
				// The new TimerData is the only entry in aTimers. Its buttons are passed as
				// senders because the handlers are raised by hand.
				MotionBoards.Click(main, "mantisButtonTimerAdd_Click");
				TimerData timer = MotionBoards.Field<System.Collections.ArrayList>(main, "aTimers").Cast<TimerData>().Single();
				full = timer.spanTimeRemaining;
				Raise(main, "mantisButtonTimerTourn1_Click", timer.UIStartButton, EventArgs.Empty);
				// Window messages are run for 2.5 seconds so the countdown can tick. The assert
				// below allows anything from 1 to 3 seconds to have been counted.
				for (DateTime end = DateTime.Now.AddSeconds(2.5); DateTime.Now < end; System.Threading.Thread.Sleep(50))
					Application.DoEvents();
				counted = timer.spanTimeRemaining;
				Assert.Equal(timer.ReadableTimeSpan, timer.UITimeSpan.Text);
				Raise(main, "mantisButtonTimerReset1_Click", timer.UISetButton, EventArgs.Empty);
				reset = timer.spanTimeRemaining;
				// Minutes typed twice, then Set: the second value is the one used
				timer.UINumericUpDown.Text = "2";
				timer.UINumericUpDown.Text = "7";
				Raise(main, "mantisButtonTimerReset1_Click", timer.UISetButton, EventArgs.Empty);
				typed = timer.spanTimeRemaining;
				Raise(main, "mantisButtonTimerDelete1_Click", timer.UIDeleteButton, EventArgs.Empty);
				left = MotionBoards.Field<System.Collections.ArrayList>(main, "aTimers").Count;
			});

			Assert.True(full > TimeSpan.Zero);
			Assert.InRange((full - counted).TotalSeconds, 1, 3);
			Assert.Equal(full, reset);
			Assert.Equal(TimeSpan.FromMinutes(7), typed);
			Assert.Equal(0, left);
		}

		[Fact]
		public void AManualPairingSplitsTwoTablesAndPairsTheirPlayersAcross()
		{
			string[] round1 = null, manual = null;
			InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				round1 = Pairs(Globals.CurTournament);
				MotionBoards.Click(main, "btnManPair_Click");
				manual = Pairs(Globals.CurTournament);
			}, dialog =>
			{
				ListBox pairs = MotionBoards.Field<ListBox>(dialog, "listManualPair"), byes = MotionBoards.Field<ListBox>(dialog, "listManualBye");
				for (int i = 0; i < 2; i++)
				{
					// The first Matchup in the list is selected and split, twice. This leaves
					// empty tables in listManualPair and the four players in listManualBye.
					pairs.SelectedIndex = pairs.Items.IndexOf(pairs.Items.OfType<Matchup>().First());
					MotionBoards.Click(dialog, "btnSplit_Click");
				}
				// The first players of the two split tables against each other, then the two second players, each on an empty table.
				string[][] split = round1.Select(p => p.Split('-')).ToArray();
				// With round 1 as 1-2 and 3-4, the picks are {1, 3} and then {2, 4}, so the manual
				// pairing is 1-3 and 2-4.
				foreach (string[] pick in new[] { new[] { split[0][0], split[1][0] }, new[] { split[0][1], split[1][1] } })
				{
					pairs.SelectedIndex = -1;
					// The selection is cleared first, so choosing the empty table counts as a
					// change even if that index was already selected.
					pairs.SelectedIndex = pairs.Items.IndexOf(pairs.Items.Cast<object>().First(o => o.GetType().Name == "EmptyTable"));
					foreach (string id in pick)
					{
						byes.ClearSelected();
						// A player is found in the bye list by the ending " L<digit>, P" of their
						// line.
						byes.SelectedIndex = byes.Items.IndexOf(byes.Items.Cast<object>().Single(o => o.ToString().EndsWith(" L" + id.Last() + ", P")));
						MotionBoards.Click(dialog, "listManualBye_Click");
					}
					MotionBoards.Click(dialog, "btnSplit_Click");
				}
				MotionBoards.Field<Button>(dialog, "btnSave").PerformClick();
			});

			AssertEachOnce(manual, 4);
			Assert.Equal(2, manual.Length);
			// Each manual pair is compared both ways round, so neither 1-2 nor 2-1 may come back.
			Assert.Empty(manual.SelectMany(p => new[] { p, string.Join("-", Enumerable.Reverse(p.Split('-'))) }).Intersect(round1));
		}

		[Fact]
		public void AResultChangedInThePreviousRoundTurnsItsWinnerInTheStandings()
		{
			int[] before = null, after = null;
			string[] shown = InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				Matchup first = (Matchup)t.pairings.matchList[0];
				// Round 1's first table is player1 over player2, as entered by EnterRound, which
				// gives the before value {1, 0}.
				PlayerClass winner = t.players.Find(first.player1.ID), loser = t.players.Find(first.player2.ID);
				EnterRound(main);
				MotionBoards.Click(main, "btnPair_Click");
				before = new[] { winner.MatchPts, loser.MatchPts };
				// The previous-round view is chosen, and cboPrevRound index 0 is round 1. "+" then
				// hands that table to the second player, so the points are expected to turn to {0,
				// 1}.
				Raise(main, "rdoCurrentRound_Click", MotionBoards.Field<RadioButton>(main, "rdoPrevious"), EventArgs.Empty);
				MotionBoards.Field<ComboBox>(main, "cboPrevRound").SelectedIndex = 0;
				Type(main, first.DisplayTable + "+");
				Raise(main, "rdoCurrentRound_Click", MotionBoards.Field<RadioButton>(main, "rdoCurrent"), EventArgs.Empty);
				after = new[] { winner.MatchPts, loser.MatchPts };
				// In the stored row, the former loser is now expected to have GamesWon 1.
				Globals.DBT.load_records("SELECT GamesWon FROM TournamentMatch WHERE MatchNo = 1 AND PlayerID = '" + loser.ID + "'");
				object won = null;
				Globals.DBT.read_field("GamesWon", ref won, null);
				Globals.DBT.CloseRecordSet();
				Assert.Equal(1, won);
			});

			Assert.Equal(new[] { 1, 0 }, before);
			Assert.Equal(new[] { 0, 1 }, after);
			// Exactly one message is expected to be shown while the job runs.
			Assert.Single(shown);
		}

		/// <summary>Shows the tournament tab, as the user does before working in its grid.</summary>
		static DataGrid TournamentGrid(MantisMainForm main)
		{
			// The tournament tab is shown and messages are run, so the grid is laid out before
			// cell bounds are taken from it.
			MotionBoards.Field<TabControl>(main, "MainTabControl").SelectedTab = MotionBoards.Field<TabPage>(main, "TournamentPage");
			Application.DoEvents();
			return MotionBoards.Field<DataGrid>(main, "dgListPairings");
		}

		/// <summary>Presses the mouse on the middle of a grid cell, through the grid's own handling as a real click.</summary>
		static void ClickCell(DataGrid grid, int row, int column, MouseButtons button)
		{
			System.Drawing.Rectangle cell = grid.GetCellBounds(row, column);
			// Only OnMouseDown is sent, which is enough to select a cell or open a context menu.
			Press(grid, button, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, "OnMouseDown");
		}

		/// <summary>Runs the control's own mouse handlers (OnMouseDown, OnMouseUp) in turn at the point.</summary>
		static void Press(Control control, MouseButtons button, int x, int y, params string[] presses)
		{
			// OnMouseDown and OnMouseUp are found on Control, but Invoke calls the override of the
			// actual control, so the grid's or list's own handling runs.
			foreach (string press in presses)
				typeof(Control).GetMethod(press, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		/// <summary>Runs the right click that opens the context menu and, once it shows, clicks the enabled item that pick chooses and closes the menu.</summary>
		static void ChooseFromMenu(MantisMainForm main, string menu, Func<MenuItem> pick, Action rightClick)
		{
			bool chosen = false;
			// The choice is posted before the right click because the right click opens the menu,
			// whose loop does not return until the menu closes. The posted call runs inside that
			// loop.
			main.BeginInvoke((Action)(() =>
			{
				MenuItem item = pick();
				// chosen records whether the item was enabled, and only an enabled item is
				// clicked, as the user could only click an enabled one.
				if (chosen = item.Enabled)
					item.PerformClick();
				// The menu runs its own loop until it is closed (Mono's ContextMenu.Hide is internal).
				typeof(ContextMenu).GetMethod("Hide", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(MotionBoards.Field<ContextMenu>(main, menu), null);
			}));
			rightClick();
			// This fails if the item was disabled or if the posted call never ran while the menu
			// was open.
			Assert.True(chosen);
		}

		/// <summary>Chooses the main window's menu item, which must be enabled for the user to choose it.</summary>
		static void Menu(MantisMainForm main, string item)
		{
			// The item must be enabled, as it is for the user, and its name is the failure
			// message.
			Assert.True(MotionBoards.Field<MenuItem>(main, item).Enabled, item);
			MotionBoards.Field<MenuItem>(main, item).PerformClick();
		}

		/// <summary>
		/// Returns the row count of the query and closes the record set before returning.
		/// </summary>
		static int Rows(string sql)
		{
			int rows = Globals.DBT.load_records(sql);
			Globals.DBT.CloseRecordSet();
			return rows;
		}

		/// <summary>
		/// Names of the standings table bound to the grid, in the order shown.
		/// </summary>
		static string[] Standings(MantisMainForm main) =>
			((System.Data.DataSet)MotionBoards.Field<DataGrid>(main, "dgListPairings").DataSource).Tables["Standings"].Rows.Cast<System.Data.DataRow>()
				.Select(r => r["PlayerName"].ToString()).ToArray();

		/// <summary>
		/// The matches are copied to a list first, so the loop does not run over matchList itself
		/// while results are entered.
		/// </summary>
		static void EnterRound(MantisMainForm main)
		{
			// "n-" gives each table's first player the win. The bye shows as a table of its own
			// and is typed the same way.
			foreach (Matchup m in Globals.CurTournament.pairings.matchList.Cast<Matchup>().ToList())
				Type(main, m.DisplayTable + "-");
		}

		[Fact]
		public void ARepairLeavesOutAPlayerDroppedSinceThePairingAndClearsTheResults()
		{
			string dropped = null;
			string[] again = null;
			string[] shown = InMainWindow(5, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				// With 5 players there are two real tables and one bye. The first real table is
				// taken, its result is entered, and its first player is then dropped.
				Matchup first = t.pairings.matchList.Cast<Matchup>().First(m => m.player2.ID != "BYE");
				dropped = first.player1.ID;
				Type(main, first.DisplayTable + "-");
				Type(main, first.DisplayTable);
				CheckBox drop = MotionBoards.Field<CheckBox>(main, "chkDrop1");
				drop.Checked = true;
				Raise(main, "dropPlayer_Check", drop, EventArgs.Empty);
				// The re-pair is expected to keep round 1, pair the four remaining players at two
				// tables with no bye, and clear the results: 2 tables × 2 player rows = 4 rows
				// with GamesWon -1 and none with any other value.
				MotionBoards.Click(main, "btnRepair_Click");
				again = Pairs(t);
				Assert.Equal(1, t.ActiveRound);
				Assert.Equal(2, t.outstandingMatches);
				Assert.Equal(4, Rows("SELECT * FROM TournamentMatch WHERE MatchNo = 1 AND GamesWon = -1"));
				Assert.Equal(0, Rows("SELECT * FROM TournamentMatch WHERE MatchNo = 1 AND GamesWon <> -1"));
			});

			Assert.Single(shown);
			Assert.Equal(2, again.Length);
			Assert.DoesNotContain(dropped, string.Join("-", again));
			Assert.DoesNotContain("BYE", string.Join("-", again));
		}

		[Fact]
		public void TheResultMenuOnAGridRowAndTheResultButtonsEnterWinsPendingAndADoubleLoss()
		{
			int[] points = null;
			int pending = -1;
			InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				Matchup a = (Matchup)t.pairings.matchList[0], b = (Matchup)t.pairings.matchList[1];
				// A right click on row 0, column 1 opens ResultMenu for table a. MenuResult01
				// carries the second player's name and enters 0-1 for that table.
				DataGrid grid = TournamentGrid(main);
				// A right click on table a's row offers "Win: <second player>", which enters 0-1.
				ChooseFromMenu(main, "ResultMenu", () => MotionBoards.Field<MenuItem>(main, "MenuResult01"), () => ClickCell(grid, 0, 1, MouseButtons.Right));
				Assert.EndsWith(a.player2.LastName + ", P", MotionBoards.Field<MenuItem>(main, "MenuResult01").Text);
				// Selecting table b and pressing rdoWin1 gives b's first player the win, so the
				// points of a1, a2, b1 and b2 are expected to be 0, 1, 1, 0.
				Type(main, b.DisplayTable);
				MotionBoards.Field<RadioButton>(main, "rdoWin1").PerformClick();
				points = new[] { a.player1, a.player2, b.player1, b.player2 }.Select(p => t.players.Find(p.ID).MatchPts).ToArray();
				// Pending puts table a back among the open matches, so 1 is outstanding. The
				// double loss then closes it, with 0-0 stored on both player rows.
				ChooseFromMenu(main, "ResultMenu", () => MotionBoards.Field<MenuItem>(main, "MenuResultPending"), () => ClickCell(grid, 0, 1, MouseButtons.Right));
				pending = t.outstandingMatches;
				Type(main, a.DisplayTable);
				MotionBoards.Field<RadioButton>(main, "rdoDoubleLoss").PerformClick();
				Assert.Equal(0, t.outstandingMatches);
				Assert.Equal(2, Rows("SELECT * FROM TournamentMatch WHERE MatchNo = 1 AND TableNo = " + a.table + " AND GamesWon = 0 AND GamesLost = 0"));
			});

			Assert.Equal(new[] { 0, 1, 1, 0 }, points);
			Assert.Equal(1, pending);
		}

		[Fact]
		public void ARowOfThePairingsIsChosenByAClickAfterARowOfTheLongerStandings()
		{
			string second = null, chosen = null;
			InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				EnterRound(main);
				MotionBoards.Click(main, "btnPair_Click");
				DataGrid grid = TournamentGrid(main);
				MotionBoards.Click(main, "btnStandings_Click");
				// With 4 players the standings have four rows and the pairings two. Row 3 is
				// clicked while the standings are shown, then the view is switched back, and row 1
				// of the now shorter pairings must still be chosen by a click.
				ClickCell(grid, 3, 1, MouseButtons.Left);
				MotionBoards.Click(main, "btnStandings_Click");
				second = ((Matchup)((System.Data.DataSet)grid.DataSource).Tables["Pairings"].Rows[1]["Matchup"]).DisplayTable;
				ClickCell(grid, 1, 1, MouseButtons.Left);
				chosen = Globals.CurTournament.currentMatchSelected.DisplayTable;
			});

			Assert.Equal(second, chosen);
		}

		[Fact]
		public void TheGridTakesAClickAfterItIsBoundAnewWithFewerRows()
		{
			string shown = null;
			InMainWindow(4, main =>
			{
				// The goals view's last row is clicked, then its player is unticked on the Enroll tab.
				DataGrid grid = TournamentGrid(main);
				// The goals view for 4 players has one row per player, so row 3 is the last one.
				Menu(main, "subMenuSP_Goals");
				ClickCell(grid, 3, 0, MouseButtons.Left);
				MotionBoards.Field<TabControl>(main, "MainTabControl").SelectedTab = MotionBoards.Field<TabPage>(main, "PlayerPage");
				Application.DoEvents();
				CheckedListBox enrolled = MotionBoards.Field<CheckedListBox>(main, "CheckedEnrolledPlayers");
				// The point is 5 pixels inside the fourth item's rectangle, halfway down it.
				System.Drawing.Rectangle item = enrolled.GetItemRectangle(3);
				// The first click chooses the player, the second unticks it.
				Press(enrolled, MouseButtons.Left, item.X + 5, item.Y + item.Height / 2, "OnMouseDown", "OnMouseUp", "OnMouseDown", "OnMouseUp");
				// The grid is shown again, now with one row fewer, and a click on row 2 must be
				// taken.
				TournamentGrid(main);
				ClickCell(grid, 2, 0, MouseButtons.Left);
				// A pairings row is clicked, then a new grand-melee tournament is made current and loaded, as New Tournament does.
				MotionBoards.Click(main, "btnPair_Click");
				// After pairing, row 1 of the pairings is clicked. Tournament 8 is then loaded
				// with 0 matches, so a grid that held a selected row is bound again.
				ClickCell(grid, 1, 0, MouseButtons.Left);
				Globals.DBT.process_SQL("INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID) VALUES ('8', 'Melee', True, 0, 0, 6)");
				main.Reload("8");
				main.LoadPairing();
				shown = Globals.CurTournament.TournamentName;
			}, null, 1, "INSERT INTO Goals (TournamentID, Description) VALUES ('7', 'Win with a trade')");

			Assert.Equal("Melee", shown);
		}

		[Fact]
		public void AnEmptyGridTakesTheFocusAndKeys()
		{
			bool seatings = false, tabbed = false;
			// Not yet paired, so the tournament grid is empty.
			InMainWindow(2, main =>
			{
				DataGrid grid = TournamentGrid(main);
				grid.Focus();
				Application.DoEvents();
				// Key presses go to the grid while it has no rows. Tab is expected to move the
				// focus to another control.
				Key(grid, Keys.PageUp);
				Key(grid, Keys.Tab);
				tabbed = main.ActiveControl != grid;
				Menu(main, "menuTournamentAssignedSeating");
			}, dialog =>
			{
				DataGrid list = MotionBoards.Field<DataGrid>(dialog, "dgExisting");
				// Focus returns true only if the grid took the focus, and that value is what the
				// test checks.
				seatings = list.Focus();
				Key(list, Keys.PageDown);
				dialog.Close();
			});

			Assert.True(seatings);
			Assert.True(tabbed);
		}

		/// <summary>Sends a key press to the control as the message loop does, then its release.</summary>
		static void Key(Control control, Keys key)
		{
			// 0x100 and 0x101 are the Windows key-down and key-up messages, carrying the key code
			// in wParam.
			Message press = Message.Create(control.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
			// The key-down goes through PreProcessMessage, where keys such as Tab and the page
			// keys are handled, as the message loop does. The key-up is sent straight to WndProc.
			control.PreProcessMessage(ref press);
			typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(control, new object[] { Message.Create(control.Handle, 0x101, (IntPtr)(int)key, IntPtr.Zero) });
		}

		[Fact]
		public void TheSeatingListTakesAClickWhileEmptyAndShowsEachSeatAdded()
		{
			bool chosen = false;
			int left = -1;
			InMainWindow(6, main => Menu(main, "menuTournamentAssignedSeating"), dialog =>
			{
				DataGrid list = MotionBoards.Field<DataGrid>(dialog, "dgExisting");
				// A click on the empty grid at 40, 60 comes before any seat exists. It must not
				// throw.
				Press(list, MouseButtons.Left, 40, 60, "OnMouseDown", "OnMouseUp");
				MotionBoards.Field<TextBox>(dialog, "txtAssignedTable").Text = "7";
				MotionBoards.Click(dialog, "btnAdd_Click");
				// The first seat is a row of the grid at once, and takes a click.
				System.Drawing.Rectangle cell = list.GetCellBounds(0, 1);
				Press(list, MouseButtons.Left, cell.X + 5, cell.Y + 5, "OnMouseDown", "OnMouseUp");
				chosen = list.IsSelected(0);
				MotionBoards.Click(dialog, "btnDelete_Click");
				Press(list, MouseButtons.Left, 40, 60, "OnMouseDown", "OnMouseUp");
				// After the delete, the grid's binding is expected to hold 0 rows.
				left = list.BindingContext[list.DataSource].Count;
				dialog.Close();
			});

			Assert.True(chosen);
			Assert.Equal(0, left);
		}

		[Fact]
		public void TheOutstandingViewListsOnlyOpenTablesAndByNameListsEachPlayerInOrder()
		{
			string[] open = null, byName = null, all = null;
			InMainWindow(6, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Matchup done = (Matchup)Globals.CurTournament.pairings.matchList[0];
				// With 6 players there are three tables, and the first gets a result. The
				// outstanding view is expected to show 2 tables, and by name it lists their 4
				// players.
				Type(main, done.DisplayTable + "-");
				DataGrid grid = TournamentGrid(main);
				Func<string[]> rows = () => ((System.Data.DataSet)grid.DataSource).Tables["Pairings"].Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ":" + r[1].ToString().Trim()).ToArray();
				CheckBox only = MotionBoards.Field<CheckBox>(main, "checkOutstanding");
				only.Checked = true;
				Raise(main, "checkOutstanding_Check", only, EventArgs.Empty);
				open = rows();
				MotionBoards.Field<RadioButton>(main, "rdoByName").PerformClick();
				byName = rows();
				only.Checked = false;
				Raise(main, "checkOutstanding_Check", only, EventArgs.Empty);
				all = rows();
				Assert.DoesNotContain(open, r => r.StartsWith(done.DisplayTable + ":"));
			});

			Assert.Equal(2, open.Length);
			Assert.Equal(4, byName.Length);
			// With every table shown by name, each of the six players has a row. The text after
			// ':' is read with any leading '»' and spaces removed.
			Assert.Equal(new[] { "L1, P", "L2, P", "L3, P", "L4, P", "L5, P", "L6, P" }, all.Select(r => r.Substring(r.IndexOf(':') + 1).TrimStart('»', ' ')));
		}

		[Fact]
		public void AgeGroupStandingsListOnlyThePlayersOfThatAge()
		{
			string[][] shown = new string[4][];
			DateTime today = DateTime.Today;
			// 12 (13 in three days), 13, 15, 18 and 30 years old
			DateTime[] born = { today.AddYears(-13).AddDays(3), today.AddYears(-13).AddDays(-100), today.AddYears(-15).AddDays(-100), today.AddYears(-18).AddDays(-100), today.AddYears(-30) };
			InMainWindow(5, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				EnterRound(main);
				// Chosen from the Players tab, where the window opens.
				string[] menus = { "menuTournStandings12", "menuTournStandings14", "menuTournStandings18", "menuTournStandingsAll" };
				// The ages 12, 13, 15, 18 and 30 give L1 for the under-13 list, L1 and L2 for the
				// 14 menu, L3 and L4 for the 18 menu, and all five for the full standings.
				for (int i = 0; i < menus.Length; i++)
				{
					Menu(main, menus[i]);
					shown[i] = Standings(main).OrderBy(n => n).ToArray();
				}
			}, null, 1, born.Select((b, i) => "UPDATE Player SET birthdate = '" + b.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' WHERE PlayerID = 'ATMP0000" + (i + 1) + "'").ToArray());

			Assert.Equal(new[] { "L1, P" }, shown[0]);
			Assert.Equal(new[] { "L1, P", "L2, P" }, shown[1]);
			Assert.Equal(new[] { "L3, P", "L4, P" }, shown[2]);
			Assert.Equal(5, shown[3].Length);
		}

		[Fact]
		public void PlayerMatchHistoryListsEachRoundsResultAndOpponent()
		{
			string[][] rounds = new string[2][];
			string[] lines = null;
			string chosen = null;
			InMainWindow(4, main =>
			{
				// Two rounds are paired and entered, each one won by the first player of every
				// table.
				for (int r = 0; r < 2; r++)
				{
					MotionBoards.Click(main, "btnPair_Click");
					rounds[r] = Pairs(Globals.CurTournament);
					EnterRound(main);
				}
				Menu(main, "menuItemPlayerMatchHistory");
			}, dialog =>
			{
				ComboBox who = MotionBoards.Field<ComboBox>(dialog, "ddlPlayerList");
				who.SelectedIndex = 1;
				chosen = who.SelectedItem.ToString();
				lines = MotionBoards.Field<ListBox>(dialog, "listMatches").Items.Cast<object>().Select(o => o.ToString()).ToArray();
				dialog.Close();
			});

			// The list is by name: L1 first. Player 1 of each table won.
			string[] opponents = rounds.Select(pairs => pairs.Select(p => p.Split('-')).Single(p => p.Contains("ATMP00001"))).Select(p => p[0] == "ATMP00001" ? "Won against L" + p[1].Last() : "Lost against L" + p[0].Last()).ToArray();
			Assert.StartsWith("L1, P (ATMP00001)", chosen);
			// For each round the expected line comes from that round's pair holding ATMP00001:
			// "Won against" if it sat first, otherwise "Lost against", followed by the other
			// player's L-name.
			Assert.Equal(2, lines.Length);
			for (int r = 0; r < 2; r++)
				Assert.StartsWith("Round " + (r + 1) + ": " + opponents[r], lines[r]);
		}

		[Fact]
		public void ACutByWinRecordLeavesTheWinnersAndTheirPlayoffIsPlayedToTheFinal()
		{
			string[] winners = null, left = null, bracket = null, final = null, standings = null;
			InMainWindow(8, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				Tournament t = Globals.CurTournament;
				winners = t.pairings.matchList.Cast<Matchup>().Select(m => m.player1.ID).ToArray();
				EnterRound(main);
				// Cut to win record, answered with "1 Wins", is expected to leave only the four
				// round-1 winners undropped.
				Menu(main, "menuItemCutToWinRecord");
				left = t.players.playerList.Cast<PlayerClass>().Where(p => !p.DropFlag).Select(p => p.ID).ToArray();
				MotionBoards.Click(main, "btnPlayoff_Click");
				bracket = Pairs(t);
				// Only tables of real players are entered. Tables still shown with "?" wait for
				// the semifinal winners, and the last table, the final, is given to its second
				// player with "+".
				foreach (Matchup m in t.pairings.matchList.Cast<Matchup>().Where(m => m.player1.ID.StartsWith("ATMP")).ToList())
					Type(main, m.DisplayTable + "-");
				Matchup last = t.pairings.matchList.Cast<Matchup>().Last();
				final = new[] { last.player1.ID, last.player2.ID };
				Type(main, last.DisplayTable + "+");
				Assert.Equal(0, t.outstandingMatches);
				MotionBoards.Click(main, "btnStandings_Click");
				standings = Standings(main);
			}, dialog =>
			{
				ComboBox count = MotionBoards.Field<ComboBox>(dialog, "ddlPlayoffCount");
				// "1 Wins" for the cut, then a bracket of 4
				count.SelectedIndex = count.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "4" || i.ToString() == "1 Wins");
				MotionBoards.Field<Button>(dialog, "btnOK").PerformClick();
			});

			Assert.Equal(winners.OrderBy(id => id), left.OrderBy(id => id));
			// A bracket of 4 starts with two filled tables, holding exactly the four winners. The
			// final is still marked "?".
			Assert.Equal(2, bracket.Count(p => !p.Contains("?")));
			Assert.Equal(winners.OrderBy(id => id), bracket.Where(p => !p.Contains("?")).SelectMany(p => p.Split('-')).OrderBy(id => id));
			Assert.Subset(winners.ToHashSet(), final.ToHashSet());
			// The final's second player, who won it with "+", stands first as Winner, and its
			// first player stands second as Finalist.
			Assert.StartsWith("L" + final[1].Last() + ", P Winner", standings[0]);
			Assert.StartsWith("L" + final[0].Last() + ", P Finalist", standings[1]);
		}

		[Fact]
		public void SeatingsPutTwoToATableAndTheStandingsBasedOneSeatsWinnersBesideLosers()
		{
			string[] winners = null;
			string[][] listed = new string[3][];
			InMainWindow(8, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				winners = Globals.CurTournament.pairings.matchList.Cast<Matchup>().Select(m => "L" + m.player1.ID.Last() + ", P").ToArray();
				EnterRound(main);
				Menu(main, "menuItemTournamentSeatPlayers");
			}, dialog =>
			{
				ListBox list = MotionBoards.Field<ListBox>(dialog, "listSeatings");
				listed[0] = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				// The same window is read three times: in the default order, then random, then
				// semi-random.
				MotionBoards.Field<RadioButton>(dialog, "rdoSeatRandom").PerformClick();
				listed[1] = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				MotionBoards.Field<RadioButton>(dialog, "rdoSeatSemiRandom").PerformClick();
				listed[2] = list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
				dialog.Close();
			});

			// "  0 L1, P": the table, then the player
			var tables = listed.Select(l => l.Select(x => new { table = int.Parse(x.Substring(0, 3)), name = x.Substring(4) }).ToArray()).ToArray();
			// Each line holds the table in its first three characters and the name from the fifth.
			// The default seating is by name, two to a table, from table 0: 0, 0, 1, 1, 2, 2, 3,
			// 3.
			Assert.Equal(Enumerable.Range(1, 8).Select(i => "L" + i + ", P"), tables[0].Select(x => x.name));
			Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3 }, tables[0].Select(x => x.table));
			foreach (var seating in tables.Skip(1))
				Assert.All(seating.GroupBy(x => x.table), table => Assert.Equal(2, table.Count()));
			// In the semi-random seating, each table is expected to hold exactly one round-1
			// winner beside one loser.
			Assert.All(tables[2].GroupBy(x => x.table), table => Assert.Single(table, x => winners.Contains(x.name)));
		}

		[Fact]
		public void AnAssignedSeatGivesThePlayerThatTableInThePairingAndTheSeatings()
		{
			string[] tables = null, seats = null;
			InMainWindow(6, main =>
			{
				// The assigned-seating dialog puts ATMP00001 at table 7 before pairing. The
				// pairing and the seating list must then both show that player, and only that
				// player, at table 7.
				Menu(main, "menuTournamentAssignedSeating");
				MotionBoards.Click(main, "btnPair_Click");
				tables = Globals.CurTournament.pairings.matchList.Cast<Matchup>().Select(m => m.DisplayTable + ":" + m.player1.ID + "-" + m.player2.ID).ToArray();
				Menu(main, "menuItemTournamentSeatPlayers");
			}, dialog =>
			{
				if (dialog is AssignedSeating)
				{
					ComboBox who = MotionBoards.Field<ComboBox>(dialog, "ddlPlayers");
					who.SelectedIndex = who.Items.IndexOf(who.Items.Cast<PlayerClass>().Single(p => p.ID == "ATMP00001"));
					MotionBoards.Field<TextBox>(dialog, "txtAssignedTable").Text = "7";
					MotionBoards.Click(dialog, "btnAdd_Click");
					MotionBoards.Click(dialog, "btnOK_Click");
				}
				else
				{
					seats = MotionBoards.Field<ListBox>(dialog, "listSeatings").Items.Cast<object>().Select(o => o.ToString()).ToArray();
					dialog.Close();
				}
			});

			Assert.Single(tables, m => m.StartsWith("7:") && m.Contains("ATMP00001"));
			Assert.Contains("  7 L1, P", seats);
			Assert.Single(seats, s => s.StartsWith("  7 "));
		}

		[Fact]
		public void ARandomTableIsPickedOnlyAmongTheMatchesInTheWinRange()
		{
			string[] oneWin = null;
			string shown = null;
			InMainWindow(8, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				EnterRound(main);
				MotionBoards.Click(main, "btnPair_Click");
				// After round 1, with 8 players, round 2 pairs the 1-0 players together, which
				// gives 2 tables where a player has one win.
				oneWin = Globals.CurTournament.pairings.matchList.Cast<Matchup>().Where(m => m.player1.MatchPts == 1 || m.player2.MatchPts == 1).Select(m => m.DisplayTable).ToArray();
				Menu(main, "menuItemTournamentRandomTable");
			}, dialog =>
			{
				// The range of 1 to 1 wins and a count of 1 pick one table. The text after its
				// last ':' must be one of those two tables.
				MotionBoards.Field<TextBox>(dialog, "txtMinimum").Text = "1";
				MotionBoards.Field<TextBox>(dialog, "txtMaximum").Text = "1";
				MotionBoards.Field<TextBox>(dialog, "txtCount").Text = "1";
				MotionBoards.Click(dialog, "btnSelect_Click");
				shown = MotionBoards.Field<Label>(dialog, "lblSelections").Text;
				dialog.Close();
			});

			Assert.Equal(2, oneWin.Length);
			Assert.Contains(shown.Split(':').Last().Trim(), oneWin);
		}

		[Fact]
		public void GoalsAreTickedInTheGoalsViewAndFromAPlayersMenu()
		{
			string[] ticked = null;
			string clicked = null, fromMenu = null;
			InMainWindow(4, main =>
			{
				MotionBoards.Click(main, "btnPair_Click");
				DataGrid grid = TournamentGrid(main);
				Menu(main, "subMenuSP_Goals");
				System.Data.DataTable goals = ((System.Data.DataSet)grid.DataSource).Tables["Goals"];
				// The goals table holds an enrollee in column 0 of each row, so the ID of row 1 is
				// the player whose box is then clicked.
				clicked = ((BaseEnrolleeClass)goals.Rows[1][0]).ID;
				// The second player's box of the second goal
				ClickCell(grid, 1, 2, MouseButtons.Left);
				Assert.Equal(true, goals.Rows[1][2]);
				MotionBoards.Click(main, "btnStandings_Click");
				Matchup m = (Matchup)Globals.CurTournament.pairings.matchList[0];
				fromMenu = m.player1.ID;
				Type(main, m.DisplayTable);
				// The first item of the selected match's player-1 goals submenu is "Win with a
				// trade". The right click reaches the label through the PlayerSubMenu_MouseDown
				// handler.
				ChooseFromMenu(main, "PlayerSubMenu", () => MotionBoards.Field<MenuItem>(main, "subMenuPlayerGoals").MenuItems[0],
					() => Raise(main, "PlayerSubMenu_MouseDown", MotionBoards.Field<Label>(main, "lblMatchP1"), new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)));
				Globals.DBT.load_records("SELECT PlayerID, Description FROM GoalsCompleted WHERE TournamentID = '7' ORDER BY Description");
				System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
				// The first record is read before next_record is called, and the loop ends when
				// next_record returns false. The rows come ordered by Description, so "Bring a
				// friend" comes first.
				for (bool more = true; more; more = Globals.DBT.next_record())
				{
					object id = null, goal = null;
					Globals.DBT.read_field("PlayerID", ref id, "");
					Globals.DBT.read_field("Description", ref goal, "");
					rows.Add(id + "=" + goal);
				}
				Globals.DBT.CloseRecordSet();
				ticked = rows.ToArray();
			}, null, 5, "INSERT INTO Goals (TournamentID, Description) VALUES ('7', 'Win with a trade')", "INSERT INTO Goals (TournamentID, Description) VALUES ('7', 'Bring a friend')");

			Assert.Equal(new[] { clicked + "=Bring a friend", fromMenu + "=Win with a trade" }, ticked);
		}

		/// <summary>Makes these teams of two in the Teams tab, of players ATMP00001 and on in turn.</summary>
		static void AddTeams(MantisMainForm main, params string[] names)
		{
			// Team i gets players 2i+1 and 2i+2: Owls get ATMP00001 and 2, Bats 3 and 4, Cats 5
			// and 6, Dogs 7 and 8.
			for (int i = 0; i < names.Length; i++)
			{
				MotionBoards.Field<TextBox>(main, "txtTeamName").Text = names[i];
				foreach (string slot in new[] { "A", "B" })
				{
					string n = (2 * i + (slot == "A" ? 1 : 2)).ToString();
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + slot + "_UDE").Text = "ATMP0000" + n;
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + slot + "_FirstName").Text = "P";
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + slot + "_LastName").Text = "L" + n;
				}
				MotionBoards.Click(main, "btnTeamsUpdate_Click");
			}
		}

		[Fact]
		public void ATeamsFirstTiebreakerIsItsOpponentsRecord()
		{
			string[] t1 = null;
			// No players are seeded here. The teams are made in the Teams tab, on a tournament set
			// to teams of two.
			InMainWindow(0, main =>
			{
				AddTeams(main, "Owls", "Bats");
				MotionBoards.Click(main, "btnPair_Click");
				EnterRound(main);
				MotionBoards.Click(main, "btnStandings_Click");
				t1 = ((System.Data.DataSet)MotionBoards.Field<DataGrid>(main, "dgListPairings").DataSource).Tables["Standings"].Rows.Cast<System.Data.DataRow>()
					.Select(r => r["T1"].ToString()).ToArray();
			}, null, 1, "UPDATE Tournament SET TeamSize = 2, MaxTeamSize = 2 WHERE TournamentID = '7'");

			// The winner stands first; each team's T1 is its opponent's wins less losses.
			Assert.Equal(new[] { "-1", "+1" }, t1);
		}

		[Fact]
		public void ATeamEventPairsTheTeamsMadeInTheTeamsTabAndThenItsWinnersTogether()
		{
			string[] round1 = null, standings = null, round2 = null;
			InMainWindow(0, main =>
			{
				AddTeams(main, "Owls", "Bats", "Cats", "Dogs");
				Tournament t = Globals.CurTournament;
				// The team names are trimmed before the pairs are compared, as the same is done
				// with the names in the standings.
				Func<string[]> pairs = () => t.pairings.matchList.Cast<Matchup>().Select(m => m.team1.Name.Trim() + "-" + m.team2.Name.Trim()).ToArray();
				MotionBoards.Click(main, "btnPair_Click");
				round1 = pairs();
				EnterRound(main);
				Assert.Equal(0, t.outstandingMatches);
				MotionBoards.Click(main, "btnStandings_Click");
				standings = ((System.Data.DataSet)MotionBoards.Field<DataGrid>(main, "dgListPairings").DataSource).Tables["Standings"].Rows.Cast<System.Data.DataRow>()
					.Select(r => r["PlayerName"].ToString().Trim() + "=" + r["MW"]).ToArray();
				MotionBoards.Click(main, "btnPair_Click");
				round2 = pairs();
			}, null, 1, "UPDATE Tournament SET TeamSize = 2, MaxTeamSize = 2 WHERE TournamentID = '7'");

			Assert.Equal(new[] { "Bats", "Cats", "Dogs", "Owls" }, round1.SelectMany(p => p.Split('-')).OrderBy(n => n));
			string[] winners = round1.Select(p => p.Split('-')[0]).ToArray();
			Assert.Equal(winners.Select(w => w + "=1").OrderBy(w => w), standings.Take(2).OrderBy(w => w));
			// After round 1, the two winning teams lead on one win each, and round 2 is expected
			// to pair them, either way round.
			Assert.Contains(round2, p => p == winners[0] + "-" + winners[1] || p == winners[1] + "-" + winners[0]);
		}

		/// <summary>
		/// The pairer of a drafted event with enemy factions only, on standings where its first pass
		/// fails: each active player is placed once, a dropped one not at all, and a player moved
		/// off a second bye meets another faction. Each case is paired in the random orders (seeds
		/// of Globals.Rnd) that went wrong before.
		/// </summary>
		[Fact]
		public void EnemyFactionPairingsPlaceEachActivePlayerOnceAgainstAnotherFaction()
		{
			// factions by player, each round's results as winner-loser with a lone number for a bye, the dropped players, the seeds
			var cases = new[]
			{
				("XXY", new[] { "2-0 1" }, new[] { 2 }, 1),                                  // a dropped player is given no bye
				("YXWWW", new[] { "0-3 1-2 4", "0-4 3-2 1", "0-4 2-1 3" }, new int[0], 1),     // one refused a second bye is placed later
				("WZZWWX", new[] { "0-1 5-4 3-2", "1-3 5-4 2-0" }, new int[0], 7),             // a forced table that led nowhere is taken back
				("YXZXZ", new[] { "0-3 2-4 1", "4-2 0-1 3" }, new int[0], 5),                  // the second bye goes past his own faction
			};
			// The test replaces Globals.CurTournament itself, so the one in place before is put
			// back in finally.
			Tournament kept = Globals.CurTournament;
			try
			{
				Sta.Run(() => MotionBoards.WithMessageBoxes(() =>
				{
					foreach (var (factions, rounds, dropped, seeds) in cases)
						for (int seed = 0; seed < seeds; seed++)
						{
							// A new PID and a Random seeded with seed are set for each case and
							// seed, so each run pairs in a repeatable order.
							Globals.PID = new PIDclass();
							Globals.Rnd = new Random(seed);
							// ActiveRound is the round being paired, one past the rounds already
							// played.
							Globals.CurTournament = new Tournament { Format = 1, Game = "WW", EnemyFactionOnly = true, ActiveRound = rounds.Length + 1 };
							// Player i gets the ID "P"+i and the i-th letter of factions as its
							// faction. A dropped player's DropRound is the number of rounds
							// played.
							PlayerClass[] players = factions.Select((f, i) => new PlayerClass("P" + i) { Faction = f.ToString(), DraftPod = 1, DropRound = dropped.Contains(i) ? rounds.Length : 0 }).ToArray();
							for (int r = 0; r < rounds.Length; r++)
								foreach (int[] table in rounds[r].Split(' ').Select(t => t.Split('-').Select(int.Parse).ToArray()))
								{
									// "2-0 1" means that P2 beat P0 and P1 had a bye. The winner's
									// record, or the bye's, takes 3 in its second argument and the
									// loser's takes 0, both in round r + 1.
									players[table[0]].AddOpp(new MatchResult(table.Length == 1 ? "BYE" : "P" + table[1], 3, 0, 0, r + 1, 0));
									if (table.Length == 2)
										players[table[1]].AddOpp(new MatchResult("P" + table[0], 0, 0, 0, r + 1, 0));
								}
							foreach (PlayerClass p in players)
								Globals.CurTournament.players.AddPlayer(p);

							Matchup[] pairs = Globals.CurTournament.players.Pair(rounds.Length + 1, true).matchList.Cast<Matchup>().ToArray();
							string shown = factions + " seed " + seed + ": " + string.Join(" ", pairs.Select(m => m.player1.ID + "-" + m.player2.ID));
							// Each active ID must appear exactly once among the pairs, with BYE
							// left out, and no dropped ID may appear. shown names the factions,
							// the seed and the pairs for the failure message.
							Assert.True(players.Where(p => !p.DropFlag).Select(p => p.ID).OrderBy(id => id).SequenceEqual(pairs.SelectMany(m => new[] { m.player1.ID, m.player2.ID }).Where(id => id != "BYE").OrderBy(id => id)), shown);
							// The faction check is made only for the YXZXZ case, where every
							// non-bye table must join two different factions.
							if (factions == "YXZXZ")
								Assert.All(pairs, m => Assert.True(m.player2.ID == "BYE" || m.player1.Faction != m.player2.Faction, shown));
						}
				}));
			}
			finally
			{
				Globals.CurTournament = kept;
			}
		}
	}
}
