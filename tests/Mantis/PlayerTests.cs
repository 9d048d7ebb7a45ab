/*
 * Players of a tournament in the main window on a fresh database: saved and enrolled, a temporary ID
 * reconciled to a real one; and the entries the program refuses.
 */
namespace MantisTests
{
	using System.Linq;
	using System.Windows.Forms;
	using Mantis;
	using Tests.MainGUI;
	using Xunit;
	using static TournamentTests;

	/// <summary>
	/// As a member of the same xUnit collection as the other classes here, this class runs one test
	/// at a time alongside them, since each test replaces the shared database file.
	/// </summary>
	[Collection("Mantis database")]
	public class PlayerTests
	{
		/// <summary>
		/// This setup statement creates the open tournament '7'. The enrollment, match and
		/// reconcile queries below filter on that ID.
		/// </summary>
		const string Cup = "INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID) VALUES ('7', 'Cup', True, 0, 0, 1)";

		/// <summary>
		/// Fills the add-player boxes and runs the add handler. A null id leaves txtPlayerId as it
		/// is, so a temporary ID the window has already put there is kept.
		/// </summary>
		static void Enter(MantisMainForm main, string id, string first, string last)
		{
			if (id != null)
				MotionBoards.Field<TextBox>(main, "txtPlayerId").Text = id;
			MotionBoards.Field<TextBox>(main, "txtFirstName").Text = first;
			MotionBoards.Field<TextBox>(main, "txtLastName").Text = last;
			MotionBoards.Click(main, "btnAddPlayer_Click");
		}

		/// <summary>
		/// load_records gives the number of rows the query returned. The record set is closed
		/// before returning, so no set stays open from one check to the next.
		/// </summary>
		static int Count(string sql)
		{
			int n = Globals.DBT.load_records(sql);
			Globals.DBT.CloseRecordSet();
			return n;
		}

		[Fact]
		public void SavedPlayerIsEnrolledCheckedAndItsInfoUpdated()
		{
			InMainWindow(main =>
			{
				Enter(main, "300000007", "Ann", "Lee");
				Assert.True(Globals.CurTournament.IsEnrolled("300000007"));
				CheckedListBox list = MotionBoards.Field<CheckedListBox>(main, "CheckedEnrolledPlayers");
				// The newly saved player is expected to be the selected item of the enrolled list,
				// and to be checked.
				Assert.Equal(CheckState.Checked, list.GetItemCheckState(list.SelectedIndex));
				Assert.Equal(1, Count("SELECT PlayerID FROM Player WHERE PlayerID = '300000007' AND NameLast = 'Lee'"));
				Assert.Equal(1, Count("SELECT PlayerID FROM TournamentPlayer WHERE PlayerID = '300000007' AND TournamentID = '7'"));
				// Saving also copies the player's ID into the info box. The City typed next is
				// therefore written by btnAddNewPlayer_Click to that same Player row.
				Assert.Equal("300000007", MotionBoards.Field<TextBox>(main, "txtAddPlayerID").Text);
				MotionBoards.Field<TextBox>(main, "txtAddCity").Text = "Austin";
				MotionBoards.Click(main, "btnAddNewPlayer_Click");
				Assert.Equal(1, Count("SELECT PlayerID FROM Player WHERE PlayerID = '300000007' AND City = 'Austin'"));
			}, null, Cup);
		}

		[Fact]
		public void PlayerWithoutANameOrWithAMalformedIdIsRefused()
		{
			string[] shown = InMainWindow(main =>
			{
				// The first entry has no last name, and the test treats the second entry's ID as
				// malformed. Neither may reach the Player table, and a single message is expected
				// for the two refusals.
				Enter(main, "300000007", "Ann", "");
				Enter(main, "300000008", "Ann", "Lee");
				Assert.False(Globals.CurTournament.IsEnrolled("300000007"));
				Assert.Equal(0, Count("SELECT PlayerID FROM Player"));
			}, null, Cup);
			Assert.Single(shown);
		}

		[Fact]
		public void TemporaryIdReconciledToARealOneMovesItsResults()
		{
			InMainWindow(main =>
			{
				// Ticking the temporary-ID box is expected to fill txtPlayerId with ATMP00001, so
				// Enter is passed null to keep that ID.
				MotionBoards.Field<CheckBox>(main, "cbxTemporaryID").Checked = true;
				Assert.Equal("ATMP00001", MotionBoards.Field<TextBox>(main, "txtPlayerId").Text);
				Enter(main, null, "Cal", "Fox");
				// Two mirrored match rows, one from each player's side, let the reconcile be
				// checked on both PlayerID and OpponentID. The temporary player's row holds the 3
				// match points looked for after the move.
				Globals.DBT.process_SQL("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts, Placement) VALUES ('7', 'ATMP00001', 1, 1, '100000009', 2, 0, 3, 1)");
				Globals.DBT.process_SQL("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts, Placement) VALUES ('7', '100000009', 1, 1, 'ATMP00001', 0, 2, 0, 2)");
				MotionBoards.Click(main, "menuItemReconcile_Click");
				Assert.Equal(0, Count("SELECT PlayerID FROM TournamentMatch WHERE PlayerID = 'ATMP00001' OR OpponentID = 'ATMP00001'"));
				Assert.Equal(1, Count("SELECT PlayerID FROM TournamentMatch WHERE PlayerID = '500000005' AND MatchPts = 3"));
				Assert.Equal(1, Count("SELECT PlayerID FROM TournamentMatch WHERE OpponentID = '500000005'"));
				Assert.Equal(1, Count("SELECT PlayerID FROM Player WHERE PlayerID = '500000005' AND NameLast = 'Fox'"));
				Assert.True(Globals.CurTournament.IsEnrolled("500000005"));
			}, f =>
			{
				// The check that txtReconcile is still empty keeps the answer from assigning and
				// pressing the buttons again if the reconcile form is seen on a later tick.
				if (f is ReconcileIDForm && F<TextBox>(f, "txtReconcile").Text == "")
				{
					F<TextBox>(f, "txtReconcile").Text = "500000005";
					MotionBoards.Click(f, "btnAssign_Click");
					MotionBoards.Click(f, "btnDone_Click");
				}
			}, Cup);
		}

		[Fact]
		public void DownloadedPlayerFoundBySearchIsEnrolled()
		{
			InMainWindow(main =>
			{
				// "Smi" matches Smith but not Stone, so the single result expected is Dan Smith,
				// shown with his zip. A double-click on it copies his name into the add form.
				MotionBoards.Field<TextBox>(main, "txtSearchLastName").Text = "Smi";
				MotionBoards.Click(main, "btnSearch_Click");
				ListBox found = MotionBoards.Field<ListBox>(main, "listSearchResult");
				Assert.Equal("600000004 - Smith, Dan (73301)", Assert.Single(found.Items.Cast<string>()));
				found.SelectedIndex = 0;
				MotionBoards.Click(main, "listSearchResult_DoubleClick");
				Assert.Equal("Dan", MotionBoards.Field<TextBox>(main, "txtFirstName").Text);
				MotionBoards.Click(main, "btnAddPlayer_Click");
				Assert.True(Globals.CurTournament.IsEnrolled("600000004"));
			}, null, Cup,
			"INSERT INTO GlobalPlayer (PlayerID, NameFirst, NameLast, Zip) VALUES ('600000004', 'Dan', 'Smith', '73301')",
			"INSERT INTO GlobalPlayer (PlayerID, NameFirst, NameLast, Zip) VALUES ('700000003', 'Eve', 'Stone', '')");
		}
	}
}
