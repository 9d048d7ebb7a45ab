/*
 * Runs the per-tournament round timers and the registration tab of the main form. Each TimerData
 * in aTimers owns seven controls in panelTimerTournList. RedrawTimers stacks them in rows, the row
 * buttons find their timer by the numeric suffix of the button name, and one shared tick counts
 * every active timer down and raises alerts at whole-minute marks. The team half keeps
 * chkTeamList, Globals.currentTeam and the enrolled-player list in step: mouse down records the
 * clicked row, mouse up asks about unsaved edits and then loads the team, and SetTeamCheckState
 * copies one check state to the team row and to each of its players.
 */
namespace Mantis
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.SqlClient;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Text;
	using System.Resources;
	using System.Timers;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;



    /// <summary>
    /// Mantis Main Form.
    /// </summary>
	public partial class MantisMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Refresh the timer page. This updates the UI with the system settings.
        /// </summary>
             private void RedrawTimers()
        {
            // Layout is suspended while every row is moved, so the panel lays out once at
            // ResumeLayout rather than once per control.
            TimerPage.SuspendLayout();
			// Panel 5 is cleared here and refilled by UpdateTimerStatusBar at the end, so timers
			// deleted since the last redraw drop out of the status text.
			status_bar.Panels[5].Text = "";

			// Rows start 15 px below the panel's display area and are 45 px apart: 30 px of
			// controls plus a 15 px gap.
			int intTop = 15 + panelTimerTournList.DisplayRectangle.Top;

			NumericUpDown numericUpDown;
			ProgressBar progressBar;
			MantisButton button;
			Label lblTitle;
			foreach(TimerData timer in aTimers)
			{
				numericUpDown = (NumericUpDown)timer.UINumericUpDown;
				numericUpDown.Size = new System.Drawing.Size(40, 30);
				// Shorter controls are centred in the 30 px row. A 15 px progress bar sits (30 -
				// 15) / 2 = 7 px below the row top.
				numericUpDown.Location = new System.Drawing.Point(503, intTop + ((30 - numericUpDown.Height) / 2));
				numericUpDown.Increment = 5;

				progressBar = (ProgressBar)timer.UIProgressbar;
				progressBar.Size = new System.Drawing.Size(88, 15);
				progressBar.Location = new System.Drawing.Point(16, intTop + ((30 - progressBar.Height) / 2));

				button = (MantisButton)timer.UIStartButton;
				button.Location = new System.Drawing.Point(412, intTop); // Pos highly dependant on Width!
				button.Size = new System.Drawing.Size(75, 30);

				button = (MantisButton)timer.UISetButton;
				button.Location = new System.Drawing.Point(559, intTop);
				button.Size = new System.Drawing.Size(60, 30);

				button = (MantisButton)timer.UIDeleteButton;
				button.Location = new System.Drawing.Point(635, intTop);
				button.Size = new System.Drawing.Size(75, 30);

				lblTitle = (Label)timer.UITournamentName;
				lblTitle.Location = new System.Drawing.Point(120, intTop);
				lblTitle.Size = new System.Drawing.Size(220, 30);

				lblTitle = (Label)timer.UITimeSpan;
				lblTitle.Location = new System.Drawing.Point(356, intTop);
				lblTitle.Size = new System.Drawing.Size(40, 30);

				intTop += 45;
			}

			UpdateTimerStatusBar();

            TimerPage.ResumeLayout();
		}

		/// <summary>
		/// Adds a timer for the tournament chosen in cbxTimerTournaments, set to its game's round
		/// length, and starts the shared tick. The new timer's id is one above the highest in use.
		/// </summary>
		private void mantisButtonTimerAdd_Click(object sender, System.EventArgs e)
		{
			Tournament tourn = (Tournament)cbxTimerTournaments.SelectedItem;
			if(tourn == null)
				return;

			int intTimerId = 1;
			foreach(TimerData timer in aTimers)
				intTimerId = Math.Max(intTimerId, timer.TimerID + 1);

			TimerData data = new TimerData(intTimerId, tourn.Game);
			data.TournamentID = tourn.TournamentGuid;
			data.TournamentName = tourn.TournamentName;
			data.spanTimeRemaining = new TimeSpan(0, data.Options.RoundLength, 0);
			AddTimerControls(data);
			aTimers.Add(data);
			RedrawTimers();
			timerTournamentTimers.Start();
		}

		private void mantisButtonTimerTourn1_Click(object sender, System.EventArgs e)
		{
			MantisButton button = (MantisButton)sender;
			// The timer id is the text after the last underscore of the button name, so "x_7"
			// selects timer 7. The same lookup is used by the reset and delete handlers.
			int intTimerId = Utility.ConvertToInt(button.Name.Substring(button.Name.LastIndexOf('_') + 1));
			TimerData timer = FindTimer(intTimerId);

			if(timer != null)
				timer.StartStopTimer(!timer.IsActive);
		}

		private void mantisButtonTimerReset1_Click(object sender, System.EventArgs e)
		{
			MantisButton button = (MantisButton)sender;
			int intTimerId = Utility.ConvertToInt(button.Name.Substring(button.Name.LastIndexOf('_') + 1));
			TimerData timer = FindTimer(intTimerId);

			if(timer != null)
			{
				// The timer is stopped before the reset so that the tick cannot count down the
				// fresh span. The redraw then refreshes the status bar.
				timer.StartStopTimer(false);
				timer.ResetTimer();
				RedrawTimers();
			}
		}

		private void mantisButtonTimerDelete1_Click(object sender, System.EventArgs e)
		{
			MantisButton button = (MantisButton)sender;
			int intTimerId = Utility.ConvertToInt(button.Name.Substring(button.Name.LastIndexOf('_') + 1));
			TimerData timer = FindTimer(intTimerId);

			if(timer != null)
			{
				// All seven controls of the row are taken off the panel, and the redraw then
				// closes the gap by moving the later rows up.
				aTimers.Remove(timer);
				panelTimerTournList.Controls.Remove(timer.UIDeleteButton);
				panelTimerTournList.Controls.Remove(timer.UINumericUpDown);
				panelTimerTournList.Controls.Remove(timer.UIProgressbar);
				panelTimerTournList.Controls.Remove(timer.UISetButton);
				panelTimerTournList.Controls.Remove(timer.UIStartButton);
				panelTimerTournList.Controls.Remove(timer.UITimeSpan);
				panelTimerTournList.Controls.Remove(timer.UITournamentName);
				timer.UIDeleteButton.Dispose();
				timer.UINumericUpDown.Dispose();
				timer.UIProgressbar.Dispose();
				timer.UISetButton.Dispose();
				timer.UIStartButton.Dispose();
				timer.UITimeSpan.Dispose();
				timer.UITournamentName.Dispose();
				RedrawTimers();
			}

			// This check runs even when no timer matched. The shared tick stops once the list is
			// empty.
			if(aTimers.Count == 0)
				timerTournamentTimers.Stop();
		}

		private void timerTournamentTimers_Tick(object sender, System.EventArgs e)
		{
			// Each tick takes exactly one second off every active timer, whatever time has really
			// passed.
			TimeSpan tsOneSecond = new TimeSpan(0, 0, 0, 1, 0);
			ProgressBar progressBar;
			int intMinutes;

			foreach(TimerData timer in aTimers)
			{
				if(timer.IsActive)
				{
					timer.spanTimeRemaining -= tsOneSecond;
					timer.UITimeSpan.Text = timer.ReadableTimeSpan;
					UpdateTimerStatusBar();

					progressBar = (ProgressBar)timer.UIProgressbar;
					// Whole minutes left, including hours. After expiry the span is negative and
					// so are its Minutes and Hours, so 1:05:30 gives 65 and -0:05:00 gives -5.
					// Days are not counted.
					intMinutes = timer.spanTimeRemaining.Minutes + (timer.spanTimeRemaining.Hours * 60);
					// The bar shows minutes left and stays at 0 once the round has run over.
					progressBar.Value = Math.Max(0, intMinutes);
					// Each alert fires only on the tick where seconds reach zero at the set
					// minute. With TimeRemaining_TimeSpan 10, it fires once, at 10:00 left.
					if(timer.Options.TimeRemaining_Enabled && intMinutes == timer.Options.TimeRemaining_TimeSpan && timer.spanTimeRemaining.Seconds == 0)
						TimerAlert(timer, "TimeRemaining");

					if(timer.Options.RoundOver_Enabled && intMinutes == 0 && timer.spanTimeRemaining.Seconds == 0)
						TimerAlert(timer, "RoundOver");

					// The late alert uses the negated setting. With RoundLate_TimeSpan 5, it fires
					// when the span reaches -0:05:00, giving intMinutes -5 and Seconds 0.
					if(timer.Options.RoundLate_Enabled && intMinutes == (-1 * timer.Options.RoundLate_TimeSpan) && timer.spanTimeRemaining.Seconds == 0)
						TimerAlert(timer, "RoundLate");
				}
			}
		}

		/// <summary>
		/// Shows the readable spans of the current tournament's timers joined by ", ", so two
		/// timers read "A, B". The panel stays empty when there is no current tournament or it has
		/// no timers.
		/// </summary>
		private void UpdateTimerStatusBar()
		{
			status_bar.Panels[5].Text = "";
			if(Globals.CurTournament == null)
				return;

			foreach(TimerData timer in aTimers)
			{
				if(timer.TournamentID == Globals.CurTournament.TournamentGuid)
				{
					if(status_bar.Panels[5].Text.Length > 0)
						status_bar.Panels[5].Text = string.Format("{0}, {1}", status_bar.Panels[5].Text, timer.ReadableTimeSpan);
					else
						status_bar.Panels[5].Text = timer.ReadableTimeSpan;
				}
			}
		}

		/// <summary>
		/// Picks the message for one of the three alert kinds and shows it in a warning box titled
		/// with the tournament name. An unknown section or an empty message shows nothing.
		/// </summary>
		private void TimerAlert(TimerData data, string section)
		{
			string strText = "";
			bool boolSound = false;
			bool boolFlash = false;

			switch(section)
			{
				case "TimeRemaining":
					strText = data.Options.TimeRemaining_Message;
					boolSound = data.Options.TimeRemaining_Sound;
					boolFlash = data.Options.TimeRemaining_Flash;
					break;
				case "RoundOver":
					strText = data.Options.RoundOver_Message;
					boolSound = data.Options.RoundOver_Sound;
					boolFlash = data.Options.RoundOver_Flash;
					break;
				case "RoundLate":
					strText = data.Options.RoundLate_Message;
					boolSound = data.Options.RoundLate_Sound;
					boolFlash = data.Options.RoundLate_Flash;
					break;
			}

			if(strText.Length > 0)
				MessageBox.Show(strText, data.TournamentName, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
		}

		/// <summary>
		/// Linear search that returns the first timer with the id, or null when none has it.
		/// </summary>
		private TimerData FindTimer(int id)
		{
			foreach(TimerData timer in aTimers)
				if(timer.TimerID == id)
					return timer;

			return null;
		}

		/// <summary>
		/// Collects every timer whose TournamentID equals the guid. The list is empty when none
		/// match, never null.
		/// </summary>
		private ArrayList FindTimers(string tournament_guid)
		{
			ArrayList alRetVal = new ArrayList();

			foreach(TimerData timer in aTimers)
				if(timer.TournamentID == tournament_guid)
					alRetVal.Add(timer);

			return alRetVal;
		}

        private void menuItemPlayerMatchHistory_Click(object sender, System.EventArgs e)
        {
            PlayerHistory frmPlayerHistory = new PlayerHistory();
            frmPlayerHistory.ShowDialog();
            frmPlayerHistory.Dispose();
        }
            

       /// <summary>
       /// One handler serves both the submenu and the tournament menu. It branches on which item
       /// was the sender.
       /// </summary>
       private void subMenuStandingsPairings(object sender, System.EventArgs e)
        {
            MenuItem openingMenu = (MenuItem)sender;
            // The tournament tab is shown first: coming from another tab redraws the view, which would replace an age group's standings.
            MainTabControl.SelectedTab = TournamentPage;
            if (openingMenu == subMenuSP_Standings || openingMenu == menuTournStandingsAll)
            {
                Globals.ShowStandings = Globals.DisplayType.Standings;
                ShowPairingsStandings();
            }
            else if (openingMenu == subMenuSP_Standings14 || openingMenu == menuTournStandings14)
            {
                Globals.ShowStandings = Globals.DisplayType.Standings;
                // Each standings item passes its own fixed argument pair to DisplayStandings. The
                // "all" items go through ShowPairingsStandings instead.
                DisplayStandings(0, 14);
            }
            else if (openingMenu == subMenuSP_Standings18 || openingMenu == menuTournStandings18)
            {
                Globals.ShowStandings = Globals.DisplayType.Standings;
                DisplayStandings(15, 18);
            }
            else if (openingMenu == subMenuSP_Standings12 || openingMenu == menuTournStandings12)
            {
                Globals.ShowStandings = Globals.DisplayType.Standings;
                DisplayStandings(0, 12);
            }

            else if (openingMenu == subMenuSP_PairingsByPlayer)
            {
                // The by-name or by-table radio button is set before the pairings display is
                // built.
                rdoByName.Checked = true;
                Globals.ShowStandings =Globals.DisplayType.Pairings;
                ShowPairingsStandings();
            }
            else if (openingMenu == subMenuSP_PairingsByTable)
            {
                rdoByTable.Checked = true;
                Globals.ShowStandings = Globals.DisplayType.Pairings;
                ShowPairingsStandings();
            }
            else if (openingMenu == subMenuSP_Goals)
            {
                Globals.ShowStandings = Globals.DisplayType.Goals;
                ShowPairingsStandings();
            }

            // Runs for every sender, even one that matched no branch, so the controls are always
            // re-enabled.
            EnableControls();

        }

        private void btnStandingsSubMenu_Click(object sender, System.EventArgs e)
        {
            // The point is relative to the button. A Y of Bottom - Top, the button's height, opens
            // the menu directly under it.
            subMenuPairingsStandings.Show(btnStandingsSubMenu, new Point(0, btnStandingsSubMenu.Bottom - btnStandingsSubMenu.Top));
        }

        private int AddTeamToCheckedList(TeamClass team)
        {
            return AddTeamToCheckedList(team, CheckState.Unchecked);
        }

        /// <summary>
        /// Every entry already in the list whose Name equals the team's Name has its team_position
        /// raised by one. The team's own team_position is set to 1 when the list is not empty. The
        /// item added is Globals.currentTeam, and its index in chkTeamList is returned.
        /// </summary>
        private int AddTeamToCheckedList(TeamClass team, System.Windows.Forms.CheckState check_state)
        {
            foreach (TeamClass list_team in chkTeamList.Items)
            {
                team.team_position = 1;

                if (list_team.Name == team.Name)
                    list_team.team_position++;
            }

            return chkTeamList.Items.Add(Globals.currentTeam, check_state);
        }
		
		/// <summary>
		/// A positive MaxPlayersPerTeam gives the team layout and zero gives the individual layout.
		/// A negative value hides both the team and player boxes.
		/// </summary>
		private void ShowTeamControls(int MaxPlayersPerTeam)
		{
			bool blnTeams = MaxPlayersPerTeam > 0;
			bool blnIndiv = MaxPlayersPerTeam == 0;

			groupBoxTeamPlayers.Visible = blnTeams;
			gbxPlayerID.Visible = blnIndiv;
			chkTeamList.Visible = blnTeams;
			int intPadding = 8;
			// Team mode narrows the left boxes from 376 to 264 px to make room for the team list
			// to the right of the search box.
			int intWidth = blnTeams ? 264 : 376;
			// Shift these around individually
			// Left Side
			gbxPlayerID.Location = new System.Drawing.Point(intPadding, gbxPlayerID.Location.Y);
			gbxPlayerID.Size = new System.Drawing.Size(intWidth, gbxPlayerID.Size.Height);
			
			groupBoxTeamPlayers.Location = new System.Drawing.Point(gbxPlayerID.Location.X, gbxPlayerID.Location.Y);

			groupPlayerSearch.Location = new System.Drawing.Point(gbxPlayerID.Left, gbxPlayerID.Bottom + intPadding);
			groupPlayerSearch.Size = new System.Drawing.Size(intWidth, groupPlayerSearch.Size.Height);
			chkTeamList.Location = new System.Drawing.Point(groupPlayerSearch.Location.X + groupPlayerSearch.Width + intPadding, groupPlayerSearch.Location.Y);
			// The team list fills what the search box leaves of the team group's width, less one 8
			// px gap.
			chkTeamList.Size = new System.Drawing.Size(groupBoxTeamPlayers.Width - groupPlayerSearch.Width - intPadding, groupPlayerSearch.Height);
			
			// Right side (Enrolled players)
			int intRightX = blnTeams ? (groupBoxTeamPlayers.Location.X + groupBoxTeamPlayers.Width) : (gbxPlayerID.Location.X + gbxPlayerID.Width);
			// The right column spans to the page edge less two paddings. A 900 px page with
			// intRightX 384 gives 900 - 384 - 16 = 500 px.
			int intWidthRight = this.PlayerPage.ClientRectangle.Width - intRightX - (intPadding * 2);

			checkEnrolledOnly.Location = new System.Drawing.Point(intRightX + intPadding, checkEnrolledOnly.Location.Y);
			checkEnrolledOnly.Size = new System.Drawing.Size(intWidthRight, checkEnrolledOnly.Size.Height);

			CheckedEnrolledPlayers.Location = new System.Drawing.Point(checkEnrolledOnly.Location.X, checkEnrolledOnly.Bottom + intPadding);
			CheckedEnrolledPlayers.Size = new System.Drawing.Size(intWidthRight, CheckedEnrolledPlayers.Height);

			int intButtonWidth = 88;
			btnPrintPlayers.Location = new System.Drawing.Point(CheckedEnrolledPlayers.Location.X, btnPrintPlayers.Location.Y);
			btnPrintPlayers.Size = new System.Drawing.Size(intButtonWidth, btnPrintPlayers.Size.Height);

			// The seat button sits 8 px right of the 88 px print button.
			btnSeatPlayers.Location = new System.Drawing.Point(btnPrintPlayers.Right + intPadding, btnSeatPlayers.Location.Y);
			btnSeatPlayers.Size = new System.Drawing.Size(intButtonWidth, btnSeatPlayers.Size.Height);

			if(blnTeams)
			{
				txtPlayerId.Size = new System.Drawing.Size(104, txtPlayerId.Size.Height);
				
				cbxTemporaryID.Location = new System.Drawing.Point(128, cbxTemporaryID.Location.Y);
				cbxTemporaryID.Size = new System.Drawing.Size(120, cbxTemporaryID.Size.Height);
				lblLastName.Location = new System.Drawing.Point(128, lblLastName.Location.Y);
				lblLastName.Size = new System.Drawing.Size(88, lblLastName.Size.Height);
				txtFirstName.Size = new System.Drawing.Size(104, txtFirstName.Size.Height);
				txtLastName.Location = new System.Drawing.Point(128, txtLastName.Location.Y);
				txtLastName.Size = new System.Drawing.Size(120, txtLastName.Size.Height);
				btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_TEAMS, btnAddPlayer.Location.Y);
				btnAddPlayer.Size = new System.Drawing.Size(104, btnAddPlayer.Size.Height);
				btnSearch.Location = new System.Drawing.Point(160, btnSearch.Location.Y);
				btnSearch.Size = new System.Drawing.Size(72, btnSearch.Size.Height);
				txtSearchFirstName.Location = new System.Drawing.Point(72, txtSearchFirstName.Location.Y);
				txtSearchFirstName.Size = new System.Drawing.Size(64, txtSearchFirstName.Size.Height);
				txtSearchLastName.Location = new System.Drawing.Point(72, txtSearchLastName.Location.Y);
				txtSearchLastName.Size = new System.Drawing.Size(64, txtSearchLastName.Size.Height);
				txtSearchZip.Location = new System.Drawing.Point(200, txtSearchZip.Location.Y);
				txtSearchZip.Size = new System.Drawing.Size(48, txtSearchZip.Size.Height);
				lblSearchFN.Size = new System.Drawing.Size(48, lblSearchFN.Size.Height);
				lblSearchLN.Size = new System.Drawing.Size(48, lblSearchLN.Size.Height);
				lblSearchZip.Location = new System.Drawing.Point(144, lblSearchZip.Location.Y);
				lblSearchZip.Size = new System.Drawing.Size(56, lblSearchZip.Size.Height);
				listSearchResult.Size = new System.Drawing.Size(232, listSearchResult.Size.Height);

			}
			else
			{
				// This X is provisional. ShowFactionList, called at the end, sets the add button's
				// X again, and its choice is the one that stays.
				if(Globals.CurTournament == null)
					btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_INDIV, btnAddPlayer.Location.Y);
				else if(Globals.CurTournament.Game == "WW")
					btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_FACTION, btnAddPlayer.Location.Y);
				else
					btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_INDIV, btnAddPlayer.Location.Y);
				
				btnAddPlayer.Size = new System.Drawing.Size(152, btnAddPlayer.Size.Height);

				cbxTemporaryID.Location = new System.Drawing.Point(192, cbxTemporaryID.Location.Y);
				cbxTemporaryID.Size = new System.Drawing.Size(168, cbxTemporaryID.Size.Height);
				lblLastName.Location = new System.Drawing.Point(192, lblLastName.Location.Y);
				lblLastName.Size = new System.Drawing.Size(136, lblLastName.Size.Height);
				txtFirstName.Size = new System.Drawing.Size(168, txtFirstName.Size.Height);
				txtLastName.Location = new System.Drawing.Point(192, txtLastName.Location.Y);
				txtLastName.Size = new System.Drawing.Size(168, txtLastName.Size.Height);
				txtPlayerId.Size = new System.Drawing.Size(168, txtPlayerId.Size.Height);
				btnSearch.Location = new System.Drawing.Point(280, btnSearch.Location.Y);
				btnSearch.Size = new System.Drawing.Size(80, btnSearch.Size.Height);
					
				lblSearchFN.Size = new System.Drawing.Size(72, lblSearchFN.Size.Height);
				lblSearchLN.Size = new System.Drawing.Size(80, lblSearchLN.Size.Height);
				lblSearchZip.Location = new System.Drawing.Point(200, lblSearchZip.Location.Y);
				lblSearchZip.Size = new System.Drawing.Size(80, lblSearchZip.Size.Height);
				listSearchResult.Size = new System.Drawing.Size(328, listSearchResult.Size.Height);
				txtSearchFirstName.Location = new System.Drawing.Point(96, txtSearchFirstName.Location.Y);
				txtSearchFirstName.Size = new System.Drawing.Size(96, txtSearchFirstName.Size.Height);
				txtSearchLastName.Location = new System.Drawing.Point(96, txtSearchLastName.Location.Y);
				txtSearchLastName.Size = new System.Drawing.Size(96, txtSearchLastName.Size.Height);
				txtSearchZip.Location = new System.Drawing.Point(280, txtSearchZip.Location.Y);
				txtSearchZip.Size = new System.Drawing.Size(80, txtSearchZip.Size.Height);
			}

			// Enter triggers the team update button in team events and the add-player button
			// otherwise.
			if(Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
				this.AcceptButton = btnTeamsUpdate;
			else
				this.AcceptButton = btnAddPlayer;

			ShowFactionList();
		}

		private void ShowFactionList()
		{
			if(Globals.CurTournament == null)
				ShowFactionList(false);
			else
				ShowFactionList(Globals.CurTournament.RequiresFactions);
		}

		/// <summary>
		/// Shows or hides the faction pickers for both players and teams. Factions take precedence
		/// over team size when placing the add button, and a team size of one or less uses the
		/// individual offset.
		/// </summary>
		private void ShowFactionList(bool show)
		{
			lblAddPlayerFaction.Visible = show;
			ddlAddPlayerFaction.Visible = show;

			if(Globals.CurTournament == null)
				btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_INDIV, btnAddPlayer.Location.Y);			
			else if(Globals.CurTournament.RequiresFactions)
				btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_FACTION, btnAddPlayer.Location.Y);
			else if(Globals.CurTournament.TeamSizeMaximum > 1)
				btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_TEAMS, btnAddPlayer.Location.Y);
			else
				btnAddPlayer.Location = new System.Drawing.Point(OFFSET_ADD_BUTTON_INDIV, btnAddPlayer.Location.Y);

			lblTeamFaction.Visible = show;
			ddlTeamFaction.Visible = show;
		}

		private void chkTeamList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(Globals.currentTeam != null && !team_modified)
			{
				// The stored copy of the current team is found in the tournament by its integer id
				// and loaded back into the form when it has no unsaved edits.
				TeamClass saved_team = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(Globals.currentTeam.ID));
				// A current team whose ID is "-1" has its row unchecked.
				if((Globals.currentTeam.ID == (-1).ToString()))
					SetTeamCheckState(Globals.currentTeam, CheckState.Unchecked);

				ResetTeamInfo(saved_team);
				team_modified = false;
			}

			enrolledteamlist_prev_selected = enrolledteamlist_cur_selected;
			// IndexFromPoint returns -1 when the press is not on an item. The remembered check
			// state is then Unchecked.
			enrolledteamlist_cur_selected = chkTeamList.IndexFromPoint(e.X, e.Y);
			enrolledteamlist_prev_check_state = enrolledteamlist_cur_selected < 0 ? CheckState.Unchecked : chkTeamList.GetItemCheckState(enrolledteamlist_cur_selected);
		}

		/// <summary>
		/// Returns true when the caller may go on. Unmodified or No goes on without saving. Cancel
		/// returns false, and Yes saves through UpdateTeam and also returns false, so the click
		/// that asked is not handled.
		/// </summary>
		private bool CurrentTeamValidate()
		{
			if(this.team_modified)
			{
				DialogResult answer = MessageBox.Show("Team modified, save changes?", this.Text, MessageBoxButtons.YesNoCancel);
				if(answer == DialogResult.Yes)
					UpdateTeam();
				else if(answer == DialogResult.No)
					return true;
				
				return false;
			}

			return true;
		}

		private void chkTeamList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(! CurrentTeamValidate())
				return;

			int index = chkTeamList.IndexFromPoint(e.X, e.Y);
			// A click on empty space or out of range clears the team form instead of selecting a
			// team.
			if((index == -1) || (index > chkTeamList.Items.Count))
			{
				ResetTeamInfo(null);
				return;
			}

			TeamClass team = (TeamClass) chkTeamList.Items[index];
			
			if(team == null)
			{
				ResetTeamInfo(null);
				return;
			}
			NewTeamSelected(team);
		}

		private void NewTeamSelected(TeamClass team)
		{
			CheckState checkstate;

			TeamClass original_team_list_item = Globals.currentTeam;
			// True when the clicked team has the same ID as the current team.
			bool is_new_team = original_team_list_item != null && original_team_list_item.ID == team.ID;

			// When the tournament already holds this team, its stored copy replaces the list entry
			// so enrollment uses the saved data.
			if(Globals.CurTournament != null && Globals.CurTournament.Teams.Find(Utility.ConvertToInt(team.ID)) != null)
				team = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(team.ID));

			ResetTeamInfo(team);
			this.btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");

			// The team is shown in the form even with no tournament. Enrollment and check state
			// need one.
			if(Globals.CurTournament == null)	//Nothing to do here... this function is called from other events.
				return;

			// When factions are in use and neither the team nor the dropdown has one, focus moves
			// to the dropdown and nothing is enrolled.
			if((team.Faction.Length == 0) && (ddlTeamFaction.SelectedIndex == 0) && (ddlTeamFaction.Visible))
			{
				ddlTeamFaction.Focus();
				return;
			}

			// Enrollment works on a copy, and that copy becomes Globals.currentTeam after its row
			// check state is synced.
			TeamClass team_list_item = new TeamClass(team);
			ddItem ddItemFaction = (ddItem)ddlTeamFaction.SelectedItem;

			checkstate = UpdateTeamEnroll(team_list_item, is_new_team);				
			SetTeamCheckState(team_list_item);
			Globals.currentTeam = team_list_item;

			// The button reads as an update for an enrolled team and keeps the other resource text
			// otherwise.
			if(checkstate == CheckState.Checked)
				btnTeamsUpdate.Text = objGlobal.GetString("tab5_btn_update");
			else
				btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");
			
			this.LoadPairing();
			this.EnableControls();
			this.EnableAddControls(true);

			this.UpdateStatusbar();	
		}

		private void SetTeamCheckState(TeamClass team)
		{
			CheckState checkstate = CheckState.Checked;

			// The && binds before ||. The state is Unchecked when there is no tournament, or when
			// the team is not in it and its ID is not "-1". So a team with ID "-1" that is not in
			// the tournament is Checked, or Indeterminate if dropped.
			if((Globals.CurTournament == null) || (! Globals.CurTournament.HasTeam(team.ID)) && (team.ID != (-1).ToString()))
				checkstate = CheckState.Unchecked;
			else if(team.DropFlag == true)
				checkstate = CheckState.Indeterminate;
			else
				checkstate = CheckState.Checked;

			SetTeamCheckState(team, checkstate);
		}

		private void SetTeamCheckState(TeamClass team, CheckState new_checkstate)
		{
			int index;

			// Update team list first
			index = FindTeamPosition(team);
			if(index >= 0)
				chkTeamList.SetItemCheckState(index, new_checkstate);

			// Update LocalPlayerList with team info
			for(int i=0; i < team.PlayerCount; i++)
			{
				PlayerClass player = team.GetPlayer(i);
				// BinarySearch needs the list sorted by the same comparer, so the list is sorted
				// with IComparerUde before each search. Players not in the list are skipped.
				LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());
				index = LocalPlayerList.BinarySearch(new simplePlayerInfo(player.ID), new simplePlayerInfo.IComparerUde());

				if(index >= 0)
				{
					simplePlayerInfo player_list_item = (simplePlayerInfo)LocalPlayerList[index];
					SetCheckedPlayerState(player_list_item, new_checkstate);
				}
			}

			// With the enrolled-only filter on, the players are reloaded so that newly unchecked
			// ones leave the list.
			if(new_checkstate == CheckState.Unchecked)
				if(checkEnrolledOnly.Checked)
					LoadPlayers();
		}

		private void ResetTeamCheckStates()
		{
			// CheckedIndices covers both checked and indeterminate rows, so every row starts
			// unchecked before the tournament's teams are applied again. A copy is walked, as
			// unchecking a row changes CheckedIndices.
			foreach(int index in new ArrayList(chkTeamList.CheckedIndices))
				chkTeamList.SetItemCheckState(index, CheckState.Unchecked);

			if(Globals.CurTournament != null)
			{
				// The teams are sorted by name, and each team's state is worked out again from
				// enrollment and drop flag.
				Globals.CurTournament.Teams.SortByName();
				for(int i=0; i < Globals.CurTournament.Teams.Count; i++)
				{
					TeamClass team = (TeamClass)Globals.CurTournament.Teams[i];
					SetTeamCheckState(team);
				}
			}
		}
	}
}
