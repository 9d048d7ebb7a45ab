/*
 * Drives the Teams tab of the main form: it keeps the checked team list, the team editor and the
 * shared Globals.currentTeam in step. Picking a list entry copies that team into
 * Globals.currentTeam and the editor, and typing a team name starts a new one. Each ID box strips
 * a trailing faction sign, picks the matching faction and moves focus on. UpdateTeam checks the
 * IDs, gives temporary IDs to empty slots, saves and re-lists the team, then clears the editor.
 * Deleting drops the team from every open tournament or past drop, and team_modified marks unsaved
 * edits for the Clear prompt.
 */
using System;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace Mantis
{
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Edits a copy of the selected team, so the list entry stays as it was until UpdateTeam
        /// saves and replaces it.
        /// </summary>
        private void chkTeamList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chkTeamList.SelectedItem != null)
            {
                TeamClass ttt = (TeamClass)chkTeamList.SelectedItem;
                Globals.currentTeam = new TeamClass(ttt);
                cbxTemporaryID.Checked = false;
            }
            else
            {
                txtTeamName.Text = "";
            }

            // The button reads as an update when a team is loaded, and shows the other label when
            // the editor is empty.
            if (chkTeamList.SelectedItem != null)
            {
                btnTeamsUpdate.Text = objGlobal.GetString("tab5_btn_update");
            }
            else
            {
                btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");
            }

            ResetTeamInfo(Globals.currentTeam);

            // Loading a team is not an edit, so the flag is reset after ResetTeamInfo has filled
            // the boxes.
            team_modified = false;
            EnableAddControls(Globals.currentTeam != null);
        }

        /// <summary>
        /// Handles keys itself (e.Handled) so the list's own key handling does not move the
        /// selection or toggle checks on top of this.
        /// </summary>
        private void chkTeamList_KeyUp(object sender, KeyEventArgs e)
        {
            int selected_index = chkTeamList.SelectedIndex;
            // A letter jumps to the first team whose name starts with that letter or a later one,
            // by counting the names that sort before it; this only lands right because
            // LoadTeamList sorts by name. Example: Alpha, Bravo, Delta and the C key give a count
            // of 2, selecting Delta.
            if (e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                int new_position = 0;
                string key = e.KeyCode.ToString().ToLower();
                foreach (TeamClass tmpTeam in chkTeamList.Items)
                {
                    if (tmpTeam.Name.ToLower().Substring(0, 1).CompareTo(key) < 0)
                    {
                        ++new_position;
                    }
                }
                // If every name sorts before the key, the count equals the item count and the
                // selection is left as it was.
                if (new_position < chkTeamList.Items.Count)
                {
                    selected_index = new_position;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (chkTeamList.Items.Count > 0)
                {
                    selected_index = Math.Min(chkTeamList.SelectedIndex, chkTeamList.Items.Count);
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (chkTeamList.Items.Count > 0)
                {
                    selected_index = Math.Max(0, chkTeamList.SelectedIndex);
                }
            }
            else if (e.KeyCode == Keys.Space)
            {
                // Space puts back the check state kept in enrolledteamlist_prev_check_state.
                if (selected_index >= 0)
                {
                    chkTeamList.SetItemCheckState(selected_index, enrolledteamlist_prev_check_state);
                }
            }

            // Clearing first makes the assignment below reselect the item, even when the index has
            // not changed.
            chkTeamList.ClearSelected();
            chkTeamList.SelectedIndex = selected_index;
            enrolledteamlist_cur_selected = selected_index;

            e.Handled = true;
        }

        private void btnTeamsUpdate_Click(object sender, System.EventArgs e)
        {
            UpdateTeam();
        }

        /// <summary>
        /// Saves the editor's team. Any failed check selects the text of the bad ID box and
        /// returns, so nothing is saved and the user can type over it.
        /// </summary>
        private void UpdateTeam()
        {
            if (txtTeamName.Text.Length > 0)
            {
                if (radioTeamPlayerA_UDE.Checked && !Globals.PID.IsValidPid(txtTeamPlayerA_UDE.Text))
                {
                    txtTeamPlayerA_UDE.Select(0, txtTeamPlayerA_UDE.Text.Length);
                    return;
                }
                if (radioTeamPlayerB_UDE.Checked && !Globals.PID.IsValidPid(txtTeamPlayerB_UDE.Text))
                {
                    txtTeamPlayerB_UDE.Select(0, txtTeamPlayerB_UDE.Text.Length);
                    return;
                }
                // The third player's ID is only required when the tournament allows teams larger
                // than two.
                if (radioTeamPlayerC_UDE.Checked && !Globals.PID.IsValidPid(txtTeamPlayerC_UDE.Text))
                {
                    if (Globals.CurTournament.TeamSizeMaximum > 2)
                    {
                        txtTeamPlayerC_UDE.Select(0, txtTeamPlayerC_UDE.Text.Length);
                        return;
                    }
                }
                // Duplicate checks compare the typed IDs in pairs, skipping any pair where one
                // slot uses a temporary ID, since those boxes all hold the same placeholder text.
                if (!radioTeamPlayerA_TempUDE.Checked &&
                    !radioTeamPlayerB_TempUDE.Checked &&
                    txtTeamPlayerA_UDE.Text == txtTeamPlayerB_UDE.Text)
                {
                    txtTeamPlayerB_UDE.Select(0, txtTeamPlayerB_UDE.Text.Length);
                    return;
                }
                if (!radioTeamPlayerA_TempUDE.Checked &&
                    !radioTeamPlayerC_TempUDE.Checked &&
                    txtTeamPlayerA_UDE.Text == txtTeamPlayerC_UDE.Text)
                {
                    txtTeamPlayerC_UDE.Select(0, txtTeamPlayerC_UDE.Text.Length);
                    return;
                }
                if (!radioTeamPlayerB_TempUDE.Checked &&
                    !radioTeamPlayerC_TempUDE.Checked &&
                    txtTeamPlayerB_UDE.Text == txtTeamPlayerC_UDE.Text)
                {
                    txtTeamPlayerC_UDE.Select(0, txtTeamPlayerC_UDE.Text.Length);
                    return;
                }

                Globals.currentTeam.Name = txtTeamName.Text;
                // A temporary ID is only generated for an empty (bye) slot, so a player who
                // already has an ID keeps it when the team is saved again.
                if (radioTeamPlayerA_TempUDE.Checked && Globals.currentTeam.GetPlayer(0).IsBye)
                {
                    Globals.currentTeam.GetPlayer(0).ID = Globals.GenerateTempID();
                }
                if (radioTeamPlayerB_TempUDE.Checked && Globals.currentTeam.GetPlayer(1).IsBye)
                {
                    Globals.currentTeam.GetPlayer(1).ID = Globals.GenerateTempID();
                }
                if (radioTeamPlayerC_TempUDE.Checked && Globals.CurTournament.TeamSizeMaximum > 2 && Globals.currentTeam.GetPlayer(2).IsBye)
                {
                    Globals.currentTeam.GetPlayer(2).ID = Globals.GenerateTempID();
                }

                if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
                {
                    ddItem tItem = (ddItem)ddlTeamFaction.SelectedItem;
                    Globals.currentTeam.Faction = tItem.DDValue;

                    // The team is only saved and put in the list when the enrol step returns
                    // Checked. A team with no list entry by ID is added, and one that has an entry
                    // is replaced through UpdateTeam(TeamClass).
                    System.Windows.Forms.CheckState cs = UpdateTeamEnroll(Globals.currentTeam, false);
                    if (cs == CheckState.Checked)
                    {
                        SetTeamCheckState(Globals.currentTeam);
                        Globals.currentTeam.SaveToDB();
                        if (FindTeamByID(Globals.currentTeam) < 0)
                        {
                            AddTeamToCheckedList(Globals.currentTeam);
                        }
                        else
                        {
                            UpdateTeam(Globals.currentTeam);
                        }
                    }
                    ResetTeamInfo(Globals.currentTeam);
                    btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");
                    // The tournament's own copy of the team is refreshed too, so pairings and
                    // standings show the new names and faction.
                    TeamClass target_team = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(Globals.currentTeam.ID));
                    if (target_team != null)
                    {
                        target_team.Copy(Globals.currentTeam);
                    }
                    // Clearing the current team ends the edit. The next name typed starts a new
                    // team in txtTeamName_TextChanged.
                    Globals.currentTeam = null;

                    // Pairings and standings are only redrawn once a round has begun.
                    if (Globals.CurTournament.ActiveRound > 0)
                    {
                        this.ShowPairingsStandings();
                    }
                }
                ResetTeamInfo(Globals.currentTeam);
                txtTeamName.Focus();
            }
        }

        /// <summary>
        /// Yes saves before clearing, No discards the edits, and Cancel leaves the editor as it is.
        /// </summary>
        private void btnTeamsClear_Click(object sender, System.EventArgs e)
        {
            if (team_modified)
            {
                DialogResult result = MessageBox.Show("Team modified, save changes?", this.Text, MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    UpdateTeam();
                }
                team_modified = false;
            }

            btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");
            // An ID of "-1" marks a team that has never been saved, so its list check is cleared
            // as well as the editor.
            if (Globals.currentTeam != null && Globals.currentTeam.ID == "-1")
            {
                SetTeamCheckState(Globals.currentTeam, CheckState.Unchecked);
            }
            ResetTeamInfo(null);
            txtTeamName.Focus();

        }
        /// <summary>
        /// Finds the list entry by TeamClass.CompareTo, whereas FindTeamByID matches on the ID
        /// string. Both scan the whole list and give null or -1 when nothing matches.
        /// </summary>
        private TeamClass FindTeam(TeamClass target_team)
        {
            int current_position;
            if ((current_position = FindTeamPosition(target_team)) == -1)
            {
                return null;
            }
            TeamClass updateTeam = (TeamClass)(chkTeamList.Items[current_position]);

            return updateTeam;
        }
        private int FindTeamPosition(TeamClass target_team)
        {
            for (int ctr = 0; ctr < chkTeamList.Items.Count; ++ctr)
            {
                TeamClass tteam = (TeamClass)(chkTeamList.Items[ctr]);
                if (tteam.CompareTo(target_team) == 0)
                {
                    return ctr;
                }
            }
            return -1;
        }
        private int FindTeamByID(TeamClass target_team)
        {
            for (int ctr = 0; ctr < chkTeamList.Items.Count; ++ctr)
            {
                TeamClass tteam = (TeamClass)(chkTeamList.Items[ctr]);
                if (tteam.ID == target_team.ID)
                {
                    return ctr;
                }
            }
            return -1;
        }
        /// <summary>
        /// Takes the team's entry out of the list and calls Delete on it, returning the entry's
        /// check state so a caller can re-add it the same way. If the ID is not in the list it
        /// returns Unchecked and changes nothing.
        /// </summary>
        private CheckState RemoveTeam(TeamClass deletee)
        {
            int current_position;
            if ((current_position = FindTeamByID(deletee)) < 0)
            {
                return CheckState.Unchecked;
            }
            TeamClass removeTeam = (TeamClass)(chkTeamList.Items[current_position]);

            CheckState new_check_state = CheckState.Unchecked;
            int deletee_id = Utility.ConvertToInt(deletee.ID);
            // A team enrolled in the current tournament after a round has begun is marked
            // Indeterminate rather than Unchecked before it is taken out.
            if (Globals.CurTournament != null && Globals.CurTournament.Teams.Find(deletee_id) != null &&
                Globals.CurTournament.ActiveRound > 0)
            {
                new_check_state = CheckState.Indeterminate;
            }
            SetTeamCheckState(deletee, new_check_state);
            // The state is read after SetTeamCheckState has run, so the value returned is the one
            // just set.
            CheckState cs = chkTeamList.GetItemCheckState(current_position);
            chkTeamList.Items.RemoveAt(current_position);

            removeTeam.Delete();
            return cs;
        }
        /// <summary>
        /// Replaces a team's list entry by removing it, saving, and adding it back with the old
        /// check state. It then copies each player into the tournament's player list and refreshes
        /// the enrolled-player list.
        /// </summary>
        private void UpdateTeam(TeamClass new_team)
        {
            CheckState cs = RemoveTeam(new_team);
            new_team.SaveToDB();
            AddTeamToCheckedList(new_team, cs);
            if (Globals.CurTournament != null)
            {
                for (int idx = 0; idx < new_team.PlayerCount; ++idx)
                {
                    PlayerClass ppp = new_team.GetPlayer(idx);
                    PlayerClass player_to_update = Globals.CurTournament.players.Find(ppp.ID);
                    if (player_to_update != null)
                    {
                        player_to_update.Copy(ppp);
                        player_to_update.SaveToDB();

                    }
                    int positionId = FindCheckedPlayerIndex(ppp.ID);
                    if (positionId >= 0)
                    {
                        // The enrolled-player entry is removed and added again with its old check
                        // state so the list shows the new names. The entry moves to the end of the
                        // list.
                        simplePlayerInfo player_position = (simplePlayerInfo)CheckedEnrolledPlayers.Items[positionId];
                        player_position.firstname = ppp.FirstName;
                        player_position.lastname = ppp.LastName;
                        CheckState player_check_state = CheckedEnrolledPlayers.GetItemCheckState(positionId);
                        CheckedEnrolledPlayers.Items.RemoveAt(positionId);
                        CheckedEnrolledPlayers.Items.Add(player_position, player_check_state);
                    }
                }
            }
            // Pairings are reloaded last, after every player record has been saved.
            LoadPairing();
        }
        /// <summary>
        /// The first character typed into an empty editor creates a new team, so later handlers can
        /// assume Globals.currentTeam is set.
        /// </summary>
        private void txtTeamName_TextChanged(object sender, System.EventArgs e)
        {
            if (Globals.currentTeam == null)
            {
                Globals.currentTeam = new TeamClass();
            }
            Globals.currentTeam.Name = txtTeamName.Text;
            EnableTeamControls();
            team_modified = true;
        }
        private void btnTeamsDelete_Click(object sender, System.EventArgs e)
        {
            if (Globals.currentTeam == null)
            {
                return;
            }
            TeamClass tteam = null;
            bool blnDeleteCurrent = false;
            // The selected list team is deleted if it is the team being edited, or if the editor
            // is blank, meaning no team name and no player first or last names.
            if (chkTeamList.SelectedIndex >= 0)
            {
                tteam = (TeamClass)chkTeamList.Items[chkTeamList.SelectedIndex];
                blnDeleteCurrent = (tteam.ID == Globals.currentTeam.ID);
                if (!blnDeleteCurrent)
                {
                    int num_chars = Globals.currentTeam.Name.Length;
                    for (int ttt = 0; ttt < Globals.currentTeam.PlayerCount; ++ttt)
                    {
                        PlayerClass ppp = Globals.currentTeam.GetPlayer(ttt);
                        num_chars += ppp.FirstName.Length + ppp.LastName.Length;
                    }
                    blnDeleteCurrent = (num_chars == 0);
                }
            }

            if (blnDeleteCurrent)
            {
                string msg =
                    string.Format(objGlobal.GetString("team_confirm_delete"), tteam.Name);
                if (MessageBox.Show(msg, this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    == DialogResult.Yes)
                {
                    // Finds every tournament where this team has a drop round or that is still
                    // open. Those enrolments must be dropped before the team can go.
                    string query_statement = String.Format("select tournament.tournamentid from tournament, tournamentteams where tournament.tournamentid = tournamentteams.tournamentid and tournamentteams.teamid = {0} and (tournamentteams.dropround <> 0 or tournament.openflag = true)", tteam.ID);
                    int numrecs = Globals.DBT.load_records(query_statement);
                    if (numrecs > 0)
                    {
                        string msg2 = objGlobal.GetString("team_enroll_msg_drop");
                        if (MessageBox.Show(msg2, this.Text,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        {
                            return;
                        }
                        // The IDs are read into a list and the recordset is closed before any
                        // tournament is changed below.
                        ArrayList dropTournaments = new ArrayList();
                        bool goodRecord = true;
                        object field = null;
                        while (goodRecord)
                        {
                            Globals.DBT.read_field("TournamentID", ref field, 0);
                            string tournament_id = Convert.ToString(field);
                            dropTournaments.Add(tournament_id);
                            goodRecord = Globals.DBT.next_record();
                        }
                        Globals.DBT.CloseRecordSet();
                        foreach (string tournID in dropTournaments)
                        {
                            if (tournID == Globals.CurTournament.TournamentID)
                            {
                                // In the current tournament, a team can simply be removed before
                                // round 1. After that it is dropped through its matchup, or given
                                // the active round as its drop round when there are no pairings.
                                if (Globals.CurTournament.ActiveRound < 1)
                                {
                                    RemoveTeam(tteam);
                                    Globals.CurTournament.RemoveTeam(tteam);
                                }
                                else if (Globals.CurTournament.pairings.matchList.Count > 0)
                                {
                                    foreach (Matchup current_match in Globals.CurTournament.pairings.matchList)
                                    {
                                        // DropPlayer is told through the boolean whether the team
                                        // is the first or the second enrollee of the matchup.
                                        if (current_match.enrollee_1.ID == tteam.ID)
                                        {
                                            DropPlayer(Globals.CurTournament, current_match, true, true, false);
                                            break;
                                        }
                                        else if (current_match.enrollee_2.ID == tteam.ID)
                                        {
                                            DropPlayer(Globals.CurTournament, current_match, false, true, false);
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    TeamClass team_to_drop = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(tteam.ID));
                                    team_to_drop.DropRound = Globals.CurTournament.ActiveRound;
                                    team_to_drop.SaveToDB();
                                }
                            }
                            else
                            {
                                // Other tournaments reuse the instance held in the tournament
                                // combo box where there is one, and otherwise one is built from
                                // the ID. Its active-round pairings are loaded before the team's
                                // matchup is searched.
                                Tournament ttt = null;
                                foreach (object anItem in cboTournamentList.Items)
                                {
                                    if (anItem.GetType() == typeof(Tournament))
                                    {
                                        Tournament tmpTournament = (Tournament)anItem;
                                        if (tmpTournament.TournamentID == tournID)
                                        {
                                            ttt = tmpTournament;
                                            break;
                                        }
                                    }
                                }
                                if (ttt == null)
                                {
                                    ttt = new Tournament(tournID);
                                }
                                if (!ttt.IsLoaded)
                                {
                                    ttt.Load();
                                    ttt.LoadPairings(ttt.ActiveRound, true);
                                }
                                foreach (Matchup current_match in ttt.pairings.matchList)
                                {
                                    if (current_match.enrollee_1.ID == tteam.ID)
                                    {
                                        DropPlayer(ttt, current_match, true, true, false);
                                        break;
                                    }
                                    else if (current_match.enrollee_2.ID == tteam.ID)
                                    {
                                        DropPlayer(ttt, current_match, false, true, false);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Also runs after a pre-round removal in the current tournament. By then the
                    // ID is no longer in the list, so this call finds nothing and returns
                    // Unchecked.
                    RemoveTeam(tteam);
                }
                else
                {
                    return;
                }
            }
            else if (Globals.currentTeam.ID == (-1).ToString())
            {
                // An unsaved team is only discarded from the editor. Its real players are
                // unchecked in the enrolled-player list, and temporary placeholders are skipped.
                for (int idx = 0; idx < Globals.currentTeam.PlayerCount; ++idx)
                {
                    PlayerClass player = Globals.currentTeam.GetPlayer(idx);
                    if (player.ID != "ATMPXXXXX")
                    {
                        SetCheckedPlayerState(new simplePlayerInfo(player), CheckState.Unchecked);
                    }
                }
                ResetTeamInfo(null);
            }
            else
            {
                return;
            }
            EnableTeamControls();
            Globals.currentTeam = null;
            ResetTeamInfo(Globals.currentTeam);
            this.UpdateStatusbar();

        }
        /// <summary>
        /// Rebuilds the team list for team events from every active team. Individual events or no
        /// tournament leave the list untouched.
        /// </summary>
        private void LoadTeamList()
        {
            if (Globals.CurTournament == null  ||  Globals.CurTournament.IsIndividualEvent)
            {
                return;
            }
            string query_statement =
                "Select Team.TeamID, count(TeamPlayers.PlayerID) as Player_Count from Team, TeamPlayers where " +
                "Team.Active = 1 " +
                "and TeamPlayers.TeamID = Team.TeamID group by Team.TeamID";
            if (Globals.DBT.load_records(query_statement) > 0)
            {
                bool goodRecord = true;
                object field = null;
                object default_value = 0;
                System.Collections.ArrayList team_id_list = new System.Collections.ArrayList();
                TeamList team_list = new TeamList();
                while (goodRecord)
                {
                    try
                    {
                        Globals.DBT.read_field("Player_Count", ref field, default_value);
                        int player_count = Utility.ConvertToInt(field);
                        Globals.DBT.read_field("TeamID", ref field, default_value);
                        // Only teams with exactly the tournament's maximum team size are listed.
                        // With a maximum of 3, a team of two players is left out.
                        if (player_count == Globals.CurTournament.TeamSizeMaximum && field != default_value)
                        {
                            team_id_list.Add(field);
                        }
                    }
                    catch (Exception exc)
                    {
                    }
                    goodRecord = Globals.DBT.next_record();
                }
                foreach (int team_ID in team_id_list)
                {
                    TeamClass new_team = new TeamClass();
                    // A team already in the tournament uses the tournament's own instance, so the
                    // list and the tournament share one object.
                    if (Globals.CurTournament != null  &&  Globals.CurTournament.HasTeam(team_ID.ToString()))
                    {
                        new_team = Globals.CurTournament.Teams.Find(team_ID);
                    }
                    else
                    {
                        new_team.Load(team_ID);
                    }
                    team_list.Add(new_team);
                }
                TeamClass last_team_1 = null;
                team_list.SortByName();
                // Numbers teams that share a name in sorted order. Blues, Reds, Reds get positions
                // 1, 1 and 2.
                foreach (TeamClass team in team_list)
                {
                    if (last_team_1 == null  ||  last_team_1.Name != team.Name)
                    {
                        team.team_position = 1;
                    }
                    else
                    {
                        team.team_position = last_team_1.team_position + 1;
                    }
                    last_team_1 = team;
                }
                chkTeamList.Items.Clear();
                // Convert to an array of System.Object instances.
                object[] teams = team_list.ToArray();
                chkTeamList.Items.AddRange(teams);
                // Check states are applied after the new items are in place, since clearing the
                // list drops them.
                ResetTeamCheckStates();
            }
        }
		/// <summary>
		/// Shows each of these localized team messages in turn with its own buttons and icon. The
		/// user's choices are not used.
		/// </summary>
		private void ErrorMessagesTest()
		{
			MessageBox.Show( objGlobal.GetString("main_warning02_teams"),
				objGlobal.GetString("err_alert"),MessageBoxButtons.OK);

			string tst_msg = string.Format( "{0}\r\n{1}",
				objGlobal.GetString("tab1_alert_late_add_teams"),
				objGlobal.GetString("tab1_alert_late_add2_teams"));
			string tst_cap = objGlobal.GetString("tab1_alert_lbl_late_add_teams");

			MessageBox.Show( tst_msg,tst_cap,MessageBoxButtons.OKCancel,MessageBoxIcon.Warning);

			string strMsg = objGlobal.GetString("tab2_alert_add_late_playoff_teams");
			string strCap = objGlobal.GetString("tab2_alert_lbl_late_player_teams");

			MessageBox.Show( strMsg,strCap,
				MessageBoxButtons.OK,MessageBoxIcon.Stop);
			
			strMsg = objGlobal.GetString("tab2_alert_add_round1_teams");
			strCap = objGlobal.GetString("tab2_alert_lbl_late_player_teams");
			MessageBox.Show( strMsg,strCap,
				MessageBoxButtons.OK,MessageBoxIcon.Warning);

			strMsg = objGlobal.GetString("tab2_alert_add_repair_teams");
			strCap = objGlobal.GetString("tab2_alert_lbl_late_player_teams");
			MessageBox.Show( strMsg,strCap,
				MessageBoxButtons.YesNo,MessageBoxIcon.Warning);

			MessageBox.Show( objGlobal.GetString("error_pairings_low_playercount_teams"),
				objGlobal.GetString("tourn_setup_lblpairing"),
				MessageBoxButtons.OK);
		}
        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            EnableAddPlayerButton();
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            EnableAddPlayerButton();
        }

        private void panelTimerTournList_MouseUp(object sender, MouseEventArgs e)
        {
            // Forces the panel to repaint after a mouse release.
            this.panelTimerTournList.Invalidate();
        }

        /// <summary>
        /// Sets a player ID box when that slot's ID radio button changes, with player numbered 1 to
        /// 3; any other number does nothing. An empty slot, or no current team, shows the temporary
        /// placeholder locked or an empty editable box. A filled slot shows its ID, and the box is
        /// locked when that ID is temporary.
        /// </summary>
        private void TempPlayerIDCheck(int player, bool temp_ude)
        {
            TextBox target_ude = null;
            switch (player)
            {
                case 1:
                    target_ude = txtTeamPlayerA_UDE;
                    break;
                case 2:
                    target_ude = txtTeamPlayerB_UDE;
                    break;
                case 3:
                    target_ude = txtTeamPlayerC_UDE;
                    break;
            }
            if (target_ude == null)
            {
                return;
            }
            PlayerClass player_class = null;
            if (Globals.currentTeam != null)
            {
                player_class = Globals.currentTeam.GetPlayer(player - 1);
            }
            else
            {
                player_class = new PlayerClass("BYE");
            }

            if (player_class.IsBye)
            {
                if (temp_ude)
                {
                    target_ude.Text = "ATMPXXXXX";
                    target_ude.Enabled = false;
                }
                else
                {
                    target_ude.Text = "";
                    target_ude.Enabled = true;
                }
            }
            else
            {
                target_ude.Text = player_class.ID;
                target_ude.Enabled = !Globals.PID.IsTempID(target_ude.Text);
            }
        }

        /// <summary>
        /// One handler serves all six ID radio buttons. It picks the slot and mode by matching the
        /// sender's control name.
        /// </summary>
        private void radioTeamUdeNumber_Clicked(object sender, EventArgs e)
        {
            RadioButton clicked_button = (RadioButton)sender;

            if (clicked_button.Name == radioTeamPlayerA_TempUDE.Name)
            {
                TempPlayerIDCheck(1, true);
            }
            else if (clicked_button.Name == radioTeamPlayerA_UDE.Name)
            {
                TempPlayerIDCheck(1, false);
            }
            else if (clicked_button.Name == radioTeamPlayerB_TempUDE.Name)
            {
                TempPlayerIDCheck(2, true);
            }
            else if (clicked_button.Name == radioTeamPlayerB_UDE.Name)
            {
                TempPlayerIDCheck(2, false);
            }
            else if (clicked_button.Name == radioTeamPlayerC_TempUDE.Name)
            {
                TempPlayerIDCheck(3, true);
            }
            else if (clicked_button.Name == radioTeamPlayerC_UDE.Name)
            {
                TempPlayerIDCheck(3, false);
            }
        }

        private void mantisButton1TeamDeletePlayer1_Click(object sender, EventArgs e)
        {
            RemoveTeamPlayerX(0, txtTeamPlayerA_UDE.Text, txtTeamPlayerA_FirstName.Text, txtTeamPlayerA_LastName.Text);
        }

        private void mantisButton1TeamDeletePlayer2_Click(object sender, EventArgs e)
        {
            RemoveTeamPlayerX(1, txtTeamPlayerB_UDE.Text, txtTeamPlayerB_FirstName.Text, txtTeamPlayerB_LastName.Text);
        }

        private void mantisButton1TeamDeletePlayer3_Click(object sender, EventArgs e)
        {
            RemoveTeamPlayerX(2, txtTeamPlayerC_UDE.Text, txtTeamPlayerC_FirstName.Text, txtTeamPlayerC_LastName.Text);
        }

        /// <summary>
        /// Takes the player at the zero-based position out of the current team and out of the
        /// tournament's player list, and unchecks them in the enrolled-player list. A position past
        /// the team's player count changes nothing, but the editor is still refreshed and marked
        /// modified.
        /// </summary>
        private void RemoveTeamPlayerX(int position, string ude_number, string firstname, string lastname)
        {
            if (Globals.currentTeam == null)
            {
                return;
            }
            if (position < Globals.currentTeam.PlayerCount)
            {
                simplePlayerInfo player_info = new simplePlayerInfo(ude_number, firstname, lastname);
                Globals.currentTeam.RemovePlayer(position);
                PlayerClass player = Globals.CurTournament.players.Find(ude_number);
                if (player != null)
                {
                    Globals.CurTournament.players.RemovePlayer(player);
                }
                SetCheckedPlayerState(player_info, CheckState.Unchecked);
            }
            ResetTeamInfo(Globals.currentTeam);
            EnableTeamControls();
            team_modified = true;
        }

        private void txtTeamPlayerA_UDE_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box does not mark the team modified or change focus.
            if (txtTeamPlayerA_UDE.Text.Length == 0)
            {
                return;
            }
            // Faction signs are stripped first, so the ID is checked without them.
            SelectFaction(txtTeamPlayerA_UDE);
            if (ValidateEnteredUDE(0))
            {
                // Once the ID is valid, focus goes to the first empty name box, or on to the next
                // player's ID with its text selected.
                if (txtTeamPlayerA_FirstName.Text.Length == 0)
                {
                    txtTeamPlayerA_FirstName.Focus();
                }
                else if (txtTeamPlayerA_LastName.Text.Length == 0)
                {
                    txtTeamPlayerA_LastName.Focus();
                }
                else
                {
                    txtTeamPlayerB_UDE.Select(0, txtTeamPlayerB_UDE.Text.Length);
                    txtTeamPlayerB_UDE.Focus();
                }
            }
            team_modified = true;
            EnableTeamControls();
        }

        /// <summary>
        /// Removes any '+', '-' or '/' from the box and selects the faction item whose text is
        /// exactly A, H or M to match. If more than one sign is present, the last one tested ('/')
        /// wins. It returns the chosen faction index, or -1 when none was set.
        /// </summary>
        private int SelectFaction(TextBox input_ude)
        {
            string update_value = input_ude.Text;
            string faction_indicator = "";
            string faction_value = "";
            if (update_value.IndexOf('+') >= 0)
            {
                faction_indicator = "+";
                update_value = update_value.Replace("+", "");
            }
            if (update_value.IndexOf('-') >= 0)
            {
                faction_indicator = "-";
                update_value = update_value.Replace("-", "");
            }
            if (update_value.IndexOf('/') >= 0)
            {
                faction_indicator = "/";
                update_value = update_value.Replace("/", "");
            }
            switch (faction_indicator)
            {
                case "+" :
                    faction_value = "A";
                    break;
                case "-" :
                    faction_value = "H";
                    break;
                case "/" :
                    faction_value = "M";
                    break;
            }
            int selection_start = -1,
                faction_control_to_update = -1;
            // Changing the faction lists can move focus, so the active control and its caret are
            // saved and put back afterwards.
            Control saved_active_control = this.ActiveControl;
            if (this.ActiveControl.GetType() == typeof(TextBox))
            {
                selection_start = ((TextBox)this.ActiveControl).SelectionStart;
            }
            if (ddlTeamFaction.Visible)
            {
                int faction_index = ddlTeamFaction.FindStringExact(faction_value);
                if (faction_index >= 0)
                {
                    // Going through -1 makes the list raise its change event even when the same
                    // faction was already selected.
                    ddlTeamFaction.SelectedIndex = -1;
                    ddlTeamFaction.SelectedIndex = faction_index;
                    faction_control_to_update = faction_index;
                }
            }
            if (ddlAddPlayerFaction.Visible)
            {
                int faction_index = ddlAddPlayerFaction.FindStringExact(faction_value);
                if (faction_index >= 0)
                {
                    ddlAddPlayerFaction.SelectedIndex = -1;
                    ddlAddPlayerFaction.SelectedIndex = faction_index;
                    faction_control_to_update = faction_index;
                }
            }
            ActiveControl = saved_active_control;
            if (selection_start >= 0)
            {
                ((TextBox)this.ActiveControl).SelectionStart = Math.Min(selection_start, update_value.Length);
            }
            // Writing the stripped text fires this box's TextChanged again. That second pass finds
            // no sign, leaves the text alone and so stops there.
            if (input_ude.Text != update_value)
            {
                input_ude.Text = update_value;
            }
            return faction_control_to_update;
        }
        private void txtTeamPlayerB_UDE_TextChanged(object sender, EventArgs e)
        {
            if (txtTeamPlayerB_UDE.Text.Length == 0)
            {
                return;
            }
            SelectFaction(txtTeamPlayerB_UDE);
            if (ValidateEnteredUDE(1))
            {
                // In a team of two, the second player is the last one, so focus goes straight to
                // the update button.
                if (Globals.CurTournament.TeamSizeMaximum > 2)
                {
                    if (txtTeamPlayerB_FirstName.Text.Length == 0)
                    {
                        txtTeamPlayerB_FirstName.Focus();
                    }
                    else if (txtTeamPlayerB_LastName.Text.Length == 0)
                    {
                        txtTeamPlayerB_LastName.Focus();
                    }
                    else
                    {
                        txtTeamPlayerC_UDE.Select(0, txtTeamPlayerC_UDE.Text.Length);
                        txtTeamPlayerC_UDE.Focus();
                    }
                }
                else
                {
                    btnTeamsUpdate.Focus();
                }
            }

            team_modified = true;
            EnableTeamControls();
        }

        private void txtTeamPlayerC_UDE_TextChanged(object sender, EventArgs e)
        {
            if (txtTeamPlayerC_UDE.Text.Length == 0)
            {
                return;
            }
            SelectFaction(txtTeamPlayerC_UDE);
            // The third player is always the last, so a filled row sends focus to the update
            // button.
            if (ValidateEnteredUDE(2))
            {
                if (txtTeamPlayerC_FirstName.Text.Length == 0)
                {
                    txtTeamPlayerC_FirstName.Focus();
                }
                else if (txtTeamPlayerC_LastName.Text.Length == 0)
                {
                    txtTeamPlayerC_LastName.Focus();
                }
                else
                {
                    btnTeamsUpdate.Focus();
                }
            }
            team_modified = true;
            EnableTeamControls();
        }

    }
}
