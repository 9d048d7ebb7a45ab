/*
 * Tournaments in the main window on a fresh database: a new one set up with a new location and
 * judges, the sanctioning ID dialog, the archive; and the entries the program refuses.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using DBTools;
	using Mantis;
	using Microsoft.Win32;
	using Tests.MainGUI;
	using Xunit;

	/// <summary>
	/// Every test in the "Mantis database" collection runs one at a time under xUnit. That matters
	/// because each one moves the same database file aside and sets static Globals state.
	/// </summary>
	[Collection("Mantis database")]
	public class TournamentTests
	{
		/// <summary>Runs the job on the main window opened on a fresh database (moved aside and back) holding the
		/// seed rows, its first open tournament selected; a timer answers the dialogs that open.</summary>
		internal static string[] InMainWindow(Action<MantisMainForm> job, Action<Form> dialogs = null, params string[] seed)
		{
			// An existing database is renamed to the kept name so the run starts with no file. The
			// finally block deletes the test database and renames the kept one back, so a database
			// present before the run survives it.
			string file = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string kept = file + ".tournament_kept";
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Move(file, kept);
			// The Language value is written only when none exists, so a setting already in the
			// registry is left as it is.
			if (Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", null) == null)
				Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", "0409");
			try
			{
				// Each seed statement runs in order on its own connection. That connection is
				// closed before the window is created.
				DBAccess db = new DBAccess();
				db.open_connection(Globals.GetDBConnectionString(file, ""));
				foreach (string sql in seed)
					db.process_SQL(sql);
				db.close_connection();
				// Holds the text of each message box the timer answers, in the order they
				// appeared; it is read only after Sta.Run returns.
				var shown = new System.Collections.Generic.List<string>();
				Sta.Run(() =>
				{
					// Clearing the current tournament keeps one left by an earlier test from
					// reaching the new window.
					Globals.CurTournament = null;
					MantisMainForm main = new MantisMainForm();
					// A Windows Forms timer ticks on the UI thread, and it also fires while a
					// modal dialog's loop is pumping messages. That is how it can answer dialogs
					// opened inside the job.
					Timer timer = new Timer { Interval = 250 };
					// A message box is answered OK or Yes and its text kept; another dialog is answered from a posted
					// call, so the timer stays free for the dialogs that it opens.
					Form pending = null;
					timer.Tick += (s, e) =>
					{
						// The topmost dialog is taken as the last visible modal form in OpenForms.
						Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
						if (top != null && top.GetType().Name.Contains("MessageBox"))
						{
							// The text comes from the private msgbox_text field by reflection; the
							// null-conditional call gives null when the type has no such field.
							// Ampersands are stripped so a mnemonic such as "&Yes" still matches.
							shown.Add(top.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(top) as string);
							Button ok = top.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == "OK" || c.Text.Replace("&", "") == "Yes");
							if (ok != null) ok.PerformClick(); else top.Close();
							return;
						}
						// The pending check stops the same form from being handed over a second
						// time while the posted call is still waiting to run.
						if (top == null || dialogs == null || pending != null) return;
						pending = top;
						// The handler is posted rather than run inside Tick, so Tick returns and
						// later ticks can answer the dialogs the handler itself opens. pending is
						// cleared first so those nested dialogs are taken. Visible is checked
						// again because the form may have closed before the post ran.
						main.BeginInvoke((Action)(() => { pending = null; if (top.Visible) dialogs(top); }));
					};
					timer.Start();
					try
					{
						// DoEvents lets the window's load work run, so the tournament list is
						// filled before an item is chosen.
						main.Show();
						Application.DoEvents();
						ComboBox list = MotionBoards.Field<ComboBox>(main, "cboTournamentList");
						// With no Tournament in the list, the current selection is simply assigned
						// back to itself.
						list.SelectedItem = list.Items.OfType<Tournament>().FirstOrDefault() ?? list.SelectedItem;
						job(main);
					}
					finally { main.Close(); main.Dispose(); Application.DoEvents(); timer.Stop(); }
				});
				// The texts of all message boxes answered during the run are returned, for tests
				// such as the starting-table one to count.
				return shown.ToArray();
			}
			finally
			{
				File.Delete(file);
				if (File.Exists(kept))
					File.Move(kept, file);
			}
		}

		/// <summary>
		/// Searches the whole control tree by name. A missing name fails with an index error, and
		/// the wrong type fails with an invalid cast. Casting through object lets any control type
		/// be asked for.
		/// </summary>
		internal static T F<T>(Form f, string name) => (T)(object)f.Controls.Find(name, true)[0];

		[Fact]
		public void NewTournamentWithLocationAndJudgesIsListedAndCurrent()
		{
			string id = null, location = null;
			string[] judges = null, countries = null;
			bool freeState = false;
			InMainWindow(main =>
			{
				// The menu opens the setup form modally and the handler answers it, so the new
				// tournament is current once Click returns.
				MotionBoards.Click(main, "menuItemTournamentNew_Click");
				id = Globals.CurTournament.TournamentID;
				location = Globals.CurTournament.LocationID;
				Assert.Same(Globals.CurTournament, MotionBoards.Field<ComboBox>(main, "cboTournamentList").SelectedItem);
				// The result of load_records is compared with 1, so exactly one Tournament row
				// must carry the new ID.
				Assert.Equal(1, Globals.DBT.load_records("SELECT TournamentName, Location FROM Tournament WHERE TournamentID = '" + id + "'"));
				object v = null;
				Globals.DBT.read_field("TournamentName", ref v, "");
				Assert.Equal("Spring Cup", v);
				// Ordering by Status descending is what the expected order rests on: the first
				// judge added must come back first.
				Globals.DBT.load_records("SELECT Judge FROM TournamentJudge WHERE Tournament = '" + id + "' ORDER BY Status DESC");
				judges = new[] { "", "" };
				Globals.DBT.read_field("Judge", ref v, ""); judges[0] = v.ToString();
				Globals.DBT.next_record();
				Globals.DBT.read_field("Judge", ref v, ""); judges[1] = v.ToString();
				Globals.DBT.CloseRecordSet();
				LocationInfo loc = new LocationInfo();
				loc.LoadFromMantisID(location);
				// A France address is expected to keep Austin as the city and an empty state.
				Assert.Equal(new[] { "Austin", "France", "" }, new[] { loc.city, loc.country, loc.state });
			}, f =>
			{
				// Only an empty event name counts as a fresh setup form. When the form is top
				// again after a nested dialog closes, it falls to the else branch, where
				// NewLocation does nothing with it.
				if (f is TournamentSetupForm && F<TextBox>(f, "txtEventName").Text == "")
				{
					F<TextBox>(f, "txtEventName").Text = "Spring Cup";
					// This click blocks while the location dialogs are answered by later ticks, so
					// the location is set before the judges are added.
					MotionBoards.Click(f, "btnNewLocation_Click");
					foreach (string judge in new[] { "100000009", "200000008" })
					{
						F<TextBox>(f, "txtJudgeUDE").Text = judge;
						MotionBoards.Click(f, "btnAddJudge_Click");
					}
					F<ComboBox>(f, "cboGameList").SelectedIndex = 1;
					F<ComboBox>(f, "cboPairing").SelectedIndex = 1;
					MotionBoards.Click(f, "btnAccept_Click");
				}
				else
				{
					if (f is NewLocation)
					{
						// The country list and the state box's visibility are read before
						// NewLocation fills and submits the form.
						ComboBox list = F<ComboBox>(f, "cboCountryList");
						countries = list.Items.Cast<string>().ToArray();
						if (countries.Contains("France"))
							list.SelectedItem = "France";
						freeState = F<TextBox>(f, "txtState").Visible;
					}
					NewLocation(f, "Game Hall");
				}
			});
			// The country list must have no duplicates and must start with United States and then
			// Canada. The state box must stay visible after France is chosen.
			Assert.Equal(countries.Distinct(), countries);
			Assert.Equal(new[] { "United States", "Canada" }, countries.Take(2));
			Assert.True(freeState);
			Assert.Equal(new[] { "100000009", "200000008" }, judges);
			Assert.NotEqual("0", location);
		}

		/// <summary>Answers the dialogs that the setup form's New Location opens: a new location of this name in Austin.</summary>
		static void NewLocation(Form f, string name)
		{
			// NewLocation fills the location form and submits it. An AddLocation dialog gets New
			// Location if its search button is disabled at that tick, and a search otherwise.
			if (f is NewLocation)
			{
				F<TextBox>(f, "txtLocationName").Text = name;
				F<TextBox>(f, "txtAddress1").Text = "1 Main St";
				F<TextBox>(f, "txtCity").Text = "Austin";
				F<TextBox>(f, "txtZip").Text = "73301";
				MotionBoards.Click(f, "btnAddLocation_Click");
			}
			else if (f is AddLocation && !f.Controls.Find("btnAddLocationSearch", true)[0].Enabled)
				MotionBoards.Click(f, "btnNewLocation_Click");
			else if (f is AddLocation)
				MotionBoards.Click(f, "btnAddLocationSearch_Click");
		}

		[Fact]
		public void NamesWithApostrophesAreStoredAsTypedAndTheNewLocationIsChosen()
		{
			string[] stored = null;
			InMainWindow(main =>
			{
				// Adds a player with an apostrophe in the last name to the seeded tournament 7
				// before the setup form is opened for update.
				MotionBoards.Field<TextBox>(main, "txtPlayerId").Text = "300000007";
				MotionBoards.Field<TextBox>(main, "txtFirstName").Text = "Pat";
				MotionBoards.Field<TextBox>(main, "txtLastName").Text = "O'Hara";
				MotionBoards.Click(main, "btnAddPlayer_Click");
				MotionBoards.Click(main, "menuItemTournamentUpdate_Click");
				LocationInfo loc = new LocationInfo();
				loc.LoadFromMantisID(Globals.CurTournament.LocationID);
				// Each value is read back from the database through a fresh object, not from the
				// open window.
				stored = new[] { new Tournament("7").TournamentName, loc.name, simplePlayerInfo.Load("300000007").lastname };
			}, f =>
			{
				// The update form arrives holding the seeded name "Cup", and that name is how the
				// handler tells it apart.
				if (f is TournamentSetupForm && F<TextBox>(f, "txtEventName").Text == "Cup")
				{
					F<TextBox>(f, "txtEventName").Text = "Winter's Team Cup";
					MotionBoards.Click(f, "btnNewLocation_Click");
					MotionBoards.Click(f, "btnAccept_Click");
				}
				else
					NewLocation(f, "Dragon's Den Games");
			}, "INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID, Game, Format, TournamentDate, SanctionID) VALUES ('7', 'Cup', True, 0, 0, 1, 'YU', 1, '10/3/2026', '')");
			Assert.Equal(new[] { "Winter's Team Cup", "Dragon's Den Games", "O'Hara" }, stored);
		}

		/// <summary>
		/// Calls a private key-up handler by reflection with a null sender and a D0 key, as if a
		/// key had been released. The test then reads what the handler did to btnOK's Enabled.
		/// </summary>
		static void KeyUp(Form f, string handler) =>
			f.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new KeyEventArgs(Keys.D0) });

		[Fact]
		public void SanctioningIdIsTakenOnlyWithTenDigits()
		{
			bool okShort = true, okTen = false;
			string sanction = null;
			InMainWindow(main =>
			{
				MotionBoards.Click(main, "menuItemTournamentNew_Click");
				sanction = Globals.CurTournament.SanctionID;
				Assert.True(Globals.CurTournament.IsSanctioned);
			}, f =>
			{
				if (f is ChangeSanctID)
				{
					// Five digits should leave OK disabled; ten digits should enable it. OK is
					// clicked only after the ten-digit entry.
					F<TextBox>(f, "txtSanctID").Text = "12345";
					KeyUp(f, "txtSanctID_KeyUp");
					okShort = f.Controls.Find("btnOK", true)[0].Enabled;
					F<TextBox>(f, "txtSanctID").Text = "1234567890";
					KeyUp(f, "txtSanctID_KeyUp");
					okTen = f.Controls.Find("btnOK", true)[0].Enabled;
					MotionBoards.Click(f, "btnOK_Click");
				}
				else if (f is TournamentSetupForm && F<TextBox>(f, "txtEventName").Text == "")
				{
					F<TextBox>(f, "txtEventName").Text = "Cup";
					// The box is ticked before btnSetSanctioningID opens ChangeSanctID, which the
					// first branch answers on a later tick.
					F<CheckBox>(f, "chkSanctioned").Checked = true;
					MotionBoards.Click(f, "btnSetSanctioningID_Click");
					F<TextBox>(f, "txtOrganizerID").Text = "100000009";
					F<ComboBox>(f, "cboGameList").SelectedIndex = 1;
					F<ComboBox>(f, "cboFormatList").SelectedIndex = 1;
					F<ComboBox>(f, "cboPairing").SelectedIndex = 1;
					MotionBoards.Click(f, "btnAccept_Click");
				}
			});
			Assert.False(okShort);
			Assert.True(okTen);
			Assert.Equal("1234567890", sanction);
		}

		[Fact]
		public void ClosedTournamentIsArchivedHiddenShownAndReopened()
		{
			string progress = null;
			InMainWindow(main =>
			{
				// Closing tournament 7 leaves none current. Both 7 and the already closed 8 then
				// appear in the archive, sorted here because their list order is not asserted.
				MotionBoards.Click(main, "menuItemTournamentClose_Click");
				Assert.Null(Globals.CurTournament);
				ListBox archive = MotionBoards.Field<ListBox>(main, "listClosedTournaments");
				Assert.Equal(new[] { "7", "8" }, archive.Items.Cast<ddItem>().Select(i => i.DDValue).OrderBy(v => v));
				// Selecting by a new ddItem needs ddItem equality to match the list item whose
				// value is "7".
				archive.SelectedItem = new ddItem("7", "");
				MotionBoards.Click(main, "btnRemoveFromList_Click");
				Assert.Single(archive.Items);
				// Removing 7 hides it, leaving one item; ticking show-all brings it back for the
				// count of two.
				MotionBoards.Field<CheckBox>(main, "chkArchiveShowAllClosedTournaments").Checked = true;
				Assert.Equal(2, archive.Items.Count);
				archive.SelectedItem = new ddItem("7", "");
				MotionBoards.Click(main, "btnClosedOpen_Click");
				Assert.Equal("7", Globals.CurTournament.TournamentID);
				Assert.True(Globals.CurTournament.IsOpen);

				// The dialog is opened from the job, and the handler ticks its first item and
				// saves. Tournament 8's Progress is then expected to read SkipUpload.
				new DeleteTournaments().ShowDialog();
				Globals.DBT.load_records("SELECT Progress FROM Tournament WHERE TournamentID = '8'");
				object v = null;
				Globals.DBT.read_field("Progress", ref v, "");
				Globals.DBT.CloseRecordSet();
				progress = v.ToString();
			}, f =>
			{
				if (f is DeleteTournaments)
				{
					F<CheckedListBox>(f, "chkTournaments").SetItemChecked(0, true);
					MotionBoards.Click(f, "btnSave_Click");
				}
			},
			"INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID, DisplayInArchive) VALUES ('7', 'Cup', True, 0, 0, 1, 1)",
			"INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, Progress, SanctionID, DisplayInArchive) VALUES ('8', 'Old Cup', False, 'Complete', '0000000042', 1)");
			Assert.Equal("SkipUpload", progress);
		}

		[Fact]
		public void TeamSavedAndDeleted()
		{
			int saved = 0;
			InMainWindow(main =>
			{
				MotionBoards.Field<TextBox>(main, "txtTeamName").Text = "Owls";
				// Each row gives a team slot letter, a player ID and a first name; the slot letter
				// forms part of the field names.
				foreach (var p in new[] { new[] { "A", "100000009", "Ann" }, new[] { "B", "200000008", "Bob" } })
				{
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + p[0] + "_UDE").Text = p[1];
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + p[0] + "_FirstName").Text = p[2];
					MotionBoards.Field<TextBox>(main, "txtTeamPlayer" + p[0] + "_LastName").Text = "Lee";
				}
				MotionBoards.Click(main, "btnTeamsUpdate_Click");
				CheckedListBox teams = MotionBoards.Field<CheckedListBox>(main, "chkTeamList");
				Assert.Equal("Owls", Assert.Single(teams.Items.Cast<TeamClass>()).Name);
				Assert.True(Globals.CurTournament.IsEnrolled("200000008"));
				// The row count is kept and asserted after the window closes; the team is then
				// deleted to check that the list empties and player B is no longer enrolled.
				saved = Globals.DBT.load_records("SELECT TeamID FROM Team WHERE TeamName = 'Owls'");
				Globals.DBT.CloseRecordSet();
				teams.SelectedIndex = 0;
				MotionBoards.Click(main, "btnTeamsDelete_Click");
				Assert.Empty(teams.Items);
				Assert.False(Globals.CurTournament.IsEnrolled("200000008"));
			}, null, "INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID, TeamSize, MaxTeamSize) VALUES ('7', 'Cup', True, 0, 0, 1, 2, 2)");
			Assert.Equal(1, saved);
		}

		[Fact]
		public void ATeamTournamentWithATeamOpensWithTheTeamTicked()
		{
			CheckState ticked = CheckState.Unchecked;
			// The seed rows link player 100000009 to team 1 and team 1 to tournament 7. The team
			// list's first item must therefore be checked when the window opens.
			InMainWindow(main => ticked = MotionBoards.Field<CheckedListBox>(main, "chkTeamList").GetItemCheckState(0), null,
				"INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID, TeamSize, MaxTeamSize) VALUES ('7', 'Cup', True, 0, 0, 1, 1, 1)",
				"INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('100000009', 'Ann', 'Lee', 1)",
				"INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, AssignedSeat) VALUES ('7', '100000009', 0, -1)",
				"INSERT INTO Team (TeamID, TeamName, Locked, Active) VALUES (1, 'Owls', 0, 1)",
				"INSERT INTO TeamPlayers (TeamID, PlayerID, PlayerNumber) VALUES (1, '100000009', 1)",
				"INSERT INTO TournamentTeams (TournamentID, TeamID, DropRound, Faction) VALUES ('7', 1, 0, '')");
			Assert.Equal(CheckState.Checked, ticked);
		}

		[Fact]
		public void StartingTableNumberIsTakenOnlyWhenNotNegative()
		{
			int offset = 0;
			string[] shown = InMainWindow(main =>
			{
				MotionBoards.Click(main, "menuItemStartTable_Click");
				offset = new Tournament("7").TableOffset;
			}, f =>
			{
				// The form is handled only while it shows the seeded value 1. Clicking OK with -3
				// is expected to raise exactly one message box, which the timer answers, and to
				// leave the form open for 11.
				if (f is TableOffsetForm && F<TextBox>(f, "txtOffset").Text == "1")
				{
					F<TextBox>(f, "txtOffset").Text = "-3";
					MotionBoards.Click(f, "btnOK_Click");
					F<TextBox>(f, "txtOffset").Text = "11";
					MotionBoards.Click(f, "btnOK_Click");
				}
			}, "INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, ActiveRound, Status, TournamentTypeID, StartTable) VALUES ('7', 'Cup', True, 0, 0, 1, 1)");
			Assert.Single(shown);
			Assert.Equal(11, offset);
		}

		[Fact]
		public void OptionsAreKeptAndTheGameDefaultsFillANewTournament()
		{
			// Options are saved before the run and written back in the finally block, together
			// with ShowProFlag and the registry defaults for the chosen game. Passing false makes
			// the delete quiet when that key does not exist.
			AppOptions before = new AppOptions();
			before.Load();
			string name = null, organizer = null, game = null;
			try
			{
				InMainWindow(main =>
				{
					// The dialog this menu item opens is answered by the OptionsForm branch below.
					MotionBoards.Click(main, "menuItemLanguage_Click");
					Assert.True(Globals.ShowProFlag);
					MotionBoards.Click(main, "menuItemTournamentNew_Click");
				}, f =>
				{
					if (f is OptionsForm)
					{
						ComboBox games = F<ComboBox>(f, "ddlDefaultGames");
						games.SelectedIndex = 1;
						// The chosen game's value is reused later: to pick the same game in
						// LoadTournamentDefaults, to check the setup form, and to delete its
						// defaults key.
						game = ((ddItem)games.SelectedItem).DDValue;
						F<TextBox>(f, "txtDefaultName").Text = "Weekly";
						F<TextBox>(f, "txtDefaultTO").Text = "100000009";
						F<CheckBox>(f, "cbxUseProxy").Checked = true;
						F<TextBox>(f, "txtURI").Text = "proxy.local";
						F<TextBox>(f, "txtPort").Text = "8080";
						F<CheckBox>(f, "chkProPlayer").Checked = true;
						MotionBoards.Click(f, "btnOK_Click");
					}
					else if (f is LoadTournamentDefaults)
					{
						((LoadTournamentDefaults)f).ddlGames.SelectedValue = game;
						MotionBoards.Click(f, "btnLoad_Click");
					}
					else if (f is TournamentSetupForm && F<TextBox>(f, "txtEventName").Text == "")
					{
						// Load Defaults opens LoadTournamentDefaults, which the branch above
						// answers. The form is then closed without Accept, so no tournament is
						// created.
						MotionBoards.Click(f, "btnLoadDefaults_Click");
						name = F<TextBox>(f, "txtEventName").Text;
						organizer = F<TextBox>(f, "txtOrganizerID").Text;
						Assert.Equal(game, F<ComboBox>(f, "cboGameList").SelectedValue);
						f.Close();
					}
				});
				AppOptions after = new AppOptions();
				after.Load();
				// A freshly loaded AppOptions shows whether the OptionsForm values were written
				// where Load reads them.
				Assert.True(after.UseProxy && after.ShowProFlags);
				Assert.Equal("proxy.local:8080", after.ProxyURI + ":" + after.ProxyPort);
				Assert.Equal("Weekly 100000009", name + " " + organizer);
			}
			finally
			{
				before.Save();
				Globals.ShowProFlag = false;
				if (game != null)
					Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\PRIRATOR\\Mantis\\Settings\\TournamentDefaults\\" + game, false);
			}
		}
	}
}
