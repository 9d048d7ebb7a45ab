/*
 * Records penalties, drops or disqualifies players, shows the result of the selected table and
 * turns menus and buttons on or off. EnterPenalty gathers penalties in a dialog and forwards them
 * according to network_mode. It then sends any disqualified player through EnterMatchResult and
 * DropPlayer. DropPlayer changes the tournament and then refreshes the player check state, pairing
 * display strings, standings and status bar. EnableControls rebuilds every control from
 * Globals.CurTournament, the round radio buttons and network_mode, and it calls DisplayTableInfo
 * so the result panel is refreshed along with the menus.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Text;

namespace Mantis
{
    public partial class MantisMainForm : Form
    {

        #region PenaltyCode

        /// <summary>
        /// Shows the penalty dialog, prefilled for one player when penalter is given, and acts on
        /// the penalties it returns. Any network send is a single MantisPacket holding one
        /// PenaltyPacket per penalty.
        /// </summary>
        private void EnterPenalty(PlayerClass penalter)
        {
            PenaltyManagementForm dlgPenalty = new PenaltyManagementForm();
            // Judges are reloaded on every call, so the empty check and the dialog's list both use
            // the tournament's current judges. With none, a message is shown and the dialog is
            // never opened.
            Globals.CurTournament.LoadJudges();
            if (Globals.CurTournament.JudgeList.Count == 0)
            {
                MessageBox.Show(objGlobal.GetString("penalty_judges_required"), dlgPenalty.Text, MessageBoxButtons.OK);
                dlgPenalty.Dispose();
                return;
            }
            dlgPenalty.judges = Globals.CurTournament.JudgeList;
            dlgPenalty.network_client = network_mode == PriraTor.Networking.Communication.NetworkMode.Client;
            // With a player given, the dialog opens on a penalty that already carries that
            // player's ID and the value of EffectiveRound(), not ActiveRound.
            if (penalter != null)
            {
                dlgPenalty.prefilled_penalty = new Penalty();
                dlgPenalty.prefilled_penalty.player_ude = penalter.ID;
                dlgPenalty.prefilled_penalty.round = EffectiveRound();
            }
            // Only a confirmed dialog with at least one new penalty is forwarded. In standalone
            // mode nothing is sent.
            if (dlgPenalty.ShowDialog() == DialogResult.OK && dlgPenalty.new_penalties.Count > 0)
            {
                // As server, the packet carries old_penalties first and then new_penalties, all as
                // PenaltyUpdate with SubCommands.Add.
                if (network_mode == PriraTor.Networking.Communication.NetworkMode.Server)
                {
                    MantisPacket packet = Networking_Create_Mantis_Packet(Globals.CurTournament.TournamentGuid);
                    if (dlgPenalty.old_penalties.Count > 0)
                    {
                        foreach (Penalty p in dlgPenalty.old_penalties)
                        {
                            PenaltyPacket p_packet = new PenaltyPacket(Commands.PenaltyUpdate, SubCommands.Add);
                            p_packet.penalty.Copy(p);
                            packet.Packets.Add(p_packet);
                        }
                    }
                    if (dlgPenalty.new_penalties.Count > 0)
                    {
                        foreach (Penalty p in dlgPenalty.new_penalties)
                        {
                            PenaltyPacket p_packet = new PenaltyPacket(Commands.PenaltyUpdate, SubCommands.Add);
                            p_packet.penalty.Copy(p);
                            packet.Packets.Add(p_packet);
                        }
                    }
                    // A packet with no sub-packets is never sent.
                    if (packet.Packets.Count > 0)
                    {
                        Networking_Send_Packet(packet);
                    }
                }
                else if (network_mode == PriraTor.Networking.Communication.NetworkMode.Client)
                {
                    // As client, only new penalties go out, and they are sent as PenaltyRequest
                    // rather than PenaltyUpdate.
                    MantisPacket packet = Networking_Create_Mantis_Packet(Globals.CurTournament.TournamentGuid);
                    if (dlgPenalty.new_penalties.Count > 0)
                    {
                        foreach (Penalty p in dlgPenalty.new_penalties)
                        {
                            PenaltyPacket p_packet = new PenaltyPacket(Commands.PenaltyRequest, SubCommands.Add);
                            p_packet.penalty.Copy(p);
                            packet.Packets.Add(p_packet);
                        }
                    }
                    if (packet.Packets.Count > 0)
                    {
                        Networking_Send_Packet(packet);
                    }
                }
            }
            // Check to see if we need to mark a player as dropped
            foreach (Penalty p in dlgPenalty.new_penalties)
            {
                // Runs after the dialog closes, whatever it returned. For each new penalty, every
                // match in the loaded pairings is scanned, and a penalised enrollee already marked
                // Disqualified is given a result if pending and then dropped.
                for (int i = 0; i < Globals.CurTournament.pairings.matchList.Count; i++)
                {
                    Matchup m = (Matchup)Globals.CurTournament.pairings.matchList[i];
                    if (m.enrollee_1.ID == p.player_ude && m.enrollee_1.Disqualified)
                    {
                        // -1 marks a pending result, the same value DisplayTableInfo treats as
                        // pending. Passing 0 then 1 scores the match against the disqualified
                        // first seat; the second-seat branch mirrors this with 1 then 0.
                        if (m.player1_gameswon == -1)
                        {
                            EnterMatchResult(Globals.CurTournament, EffectiveRound(), m, 0, 1);
                        }
                        // Both drop and DQ are true, so DropPlayer takes its disqualification
                        // path. The returned bool is ignored here.
                        DropPlayer(Globals.CurTournament, m, true, true, true);
                    }
                    if (m.enrollee_2.ID == p.player_ude && m.enrollee_2.Disqualified)
                    {
                        if (m.player2_gameswon == -1)
                        {
                            EnterMatchResult(Globals.CurTournament, EffectiveRound(), m, 1, 0);
                        }
                        DropPlayer(Globals.CurTournament, m, false, true, true);
                    }
                }
            }
            dlgPenalty.Dispose();
        }

        #endregion

        /// <summary>
        /// A null match, or a match whose table is -1, is shown as no table, which clears and
        /// disables the result panel.
        /// </summary>
        public void DisplayTableInfo(Matchup match)
        {
            if (match == null || match.table == -1)
            {
                DisplayTableInfo(-1);
            }
            else
            {
                DisplayTableInfo(match.table);
            }
        }

        /// <summary>
        /// Fills the result panel from the match at this table number. -1, or a number with no
        /// match, clears the panel. A call from another thread is re-posted to the UI thread
        /// through Invoke and then returns at once.
        /// </summary>
        public void DisplayTableInfo(int table)
        {
            if (txtTableNo.InvokeRequired == true)
            {
                txtTableNo.Invoke(new Multithread_DisplayTableInfo(DisplayTableInfo), new object[] { table });
                return;
            }
            try
            {
                Matchup match = null;
                if (table != -1)
                {
                    // The match is looked up by table, so the panel always shows the Matchup held
                    // in the current pairings.
                    match = Globals.CurTournament.pairings.Find(table);
                }
                if (match == null)
                {
                    // Every label, drop box and result radio is cleared and disabled so no stale
                    // result stays editable. txtTableNo keeps its text.
                    lblMatchP1.Text = "";
                    lblMatchP2.Text = "";
                    chkDrop1.Checked = false;
                    chkDrop2.Checked = false;
                    chkDrop1.Enabled = false;
                    chkDrop2.Enabled = false;
                    rdoPending.Enabled = false;
                    rdoWin1.Enabled = false;
                    rdoWin2.Enabled = false;
                    rdoDoubleLoss.Enabled = false;
                    rdoPending.Checked = false;
                    rdoWin1.Checked = false;
                    rdoWin2.Checked = false;
                    rdoDoubleLoss.Checked = false;
                }
                else
                {
                    txtTableNo.Text = match.DisplayTable;

                    // Set when either seat is undetermined. All result radios are then disabled
                    // below.
                    bool undet_display = false;
                    // A bye seat's label reports the opponent's result. If the opponent won 1 game
                    // it shows the bye-win text, if 0 the bye-loss text, and for any other value,
                    // such as -1 pending, the plain bye text.
                    if (match.enrollee_1.IsBye)
                    {
                        lblMatchP1.Text = objGlobal.GetString("pairings_bye");
                        if (match.player2_gameswon == 1)
                        {
                            lblMatchP1.Text = objGlobal.GetString("pairings_bye_win");
                        }
                        else if (match.player2_gameswon == 0)
                        {
                            lblMatchP1.Text = objGlobal.GetString("pairings_bye_loss");
                        }
                    }
                    else if (match.enrollee_1.IsUndet1 || match.enrollee_1.IsUndet2)
                    {
                        lblMatchP1.Text = objGlobal.GetString("pairings_undet");
                        undet_display = true;
                    }
                    else
                    {
                        lblMatchP1.Text = match.enrollee_1.FitName(100).Trim();
                    }
                    if (match.enrollee_2.IsBye)
                    {
                        lblMatchP2.Text = objGlobal.GetString("pairings_bye");
                        if (match.player1_gameswon == 1)
                        {
                            lblMatchP2.Text = objGlobal.GetString("pairings_bye_win");
                        }
                        else if (match.player1_gameswon == 0)
                        {
                            lblMatchP2.Text = objGlobal.GetString("pairings_bye_loss");
                        }
                    }
                    else if (match.enrollee_2.IsUndet1 || match.enrollee_2.IsUndet2)
                    {
                        lblMatchP2.Text = objGlobal.GetString("pairings_undet");
                        undet_display = true;
                    }
                    else
                    {
                        lblMatchP2.Text = match.enrollee_2.FitName(100).Trim();
                    }

                    // A drop box is checked for a disqualified seat, or for one whose DropRound
                    // equals the round being viewed; for example, DropRound 3 shows checked only
                    // while viewing round 3. It can be toggled only on the current-round view of
                    // an open tournament, and only for a non-bye, non-disqualified seat.
                    chkDrop1.Checked = match.enrollee_1.Disqualified || match.enrollee_1.DropRound == EffectiveRound();
                    chkDrop2.Checked = match.enrollee_2.Disqualified || match.enrollee_2.DropRound == EffectiveRound();
                    chkDrop1.Enabled = !match.enrollee_1.IsBye && rdoCurrent.Checked && Globals.CurTournament.IsOpen && !match.enrollee_1.Disqualified;
                    chkDrop2.Enabled = !match.enrollee_2.IsBye && rdoCurrent.Checked && Globals.CurTournament.IsOpen && !match.enrollee_2.Disqualified;

                    // Outcome is editable when the match is pending, when this instance is not a
                    // client, or when a seat is undetermined. For example, a client viewing a
                    // finished 2-1 match cannot change it, but a server can.
                    bool outcome_editable = (match.player1_gameswon == -1 || network_mode != PriraTor.Networking.Communication.NetworkMode.Client || undet_display == true);

                    // Worked cases: scores 2 and 1 check only rdoWin1; 0 and 0 check only
                    // rdoDoubleLoss; -1 and -1 check only rdoPending, since neither score is
                    // greater.
                    rdoPending.Checked = match.player1_gameswon == -1;
                    rdoWin1.Checked = match.player1_gameswon > match.player2_gameswon;
                    rdoWin2.Checked = match.player1_gameswon < match.player2_gameswon;
                    rdoDoubleLoss.Checked = match.player1_gameswon == 0 && match.player2_gameswon == 0;
                    // Pending can be restored only on the current-round view and only with no bye
                    // seat. The win choices need the winning seat's ID to pass
                    // Globals.PID.IsValidID, and double loss needs at least one seat to pass.
                    rdoPending.Enabled = rdoCurrent.Checked && Globals.CurTournament.IsOpen && outcome_editable && !undet_display && !match.enrollee_1.IsBye && !match.enrollee_2.IsBye;
                    rdoWin1.Enabled = Globals.CurTournament.IsOpen && outcome_editable && Globals.PID.IsValidID(match.enrollee_1) && !undet_display;
                    rdoWin2.Enabled = Globals.CurTournament.IsOpen && outcome_editable && Globals.PID.IsValidID(match.enrollee_2) && !undet_display;
                    rdoDoubleLoss.Enabled = Globals.CurTournament.IsOpen && outcome_editable && (Globals.PID.IsValidID(match.enrollee_1) || Globals.PID.IsValidID(match.enrollee_2)) && !undet_display;
                }
            }
            catch (Exception e)
            {
                string message = e.Message;
            }
        }

        /// <summary>
        /// Shared click handler for the current and previous round radios; the sender's Name
        /// decides which one is set. currentMatchSelected is cleared before LoadPairing, so the
        /// later EnableControls call, which reads these radios and redisplays the selection, shows
        /// an empty panel.
        /// </summary>
        private void rdoCurrentRound_Click(object sender, System.EventArgs e)
        {
            DisplayTableInfo((Matchup)null);
            RadioButton r = (RadioButton)sender;
            if (r.Name == rdoCurrent.Name)
            {
                rdoCurrent.Checked = true;
                rdoPrevious.Checked = false;
            }
            else
            {
                rdoCurrent.Checked = false;
                rdoPrevious.Checked = true;
            }
            if (Globals.CurTournament != null)
            {
                Globals.CurTournament.currentMatchSelected = null;
                LoadPairing();
            }
            EnableControls();
            UpdateStatusbar();
        }

        private void checkEnrolledOnly_Click(object sender, System.EventArgs e)
        {
            LoadPlayers();
        }

        /// <summary>
        /// Pairings are reloaded first so the status bar and controls read the new list.
        /// </summary>
        private void rdoListTournamentPlayers_Click(object sender, System.EventArgs e)
        {
            LoadPairing();
            UpdateStatusbar();
            EnableControls();
        }

        /// <summary>
        /// Handler for both drop checkboxes; the sender's Name picks the seat. The match comes from
        /// currentMatchSelected, found again by table, or else from the grid's current row. The
        /// handler returns with no drop when neither exists or the row's table is -1.
        /// </summary>
        private void dropPlayer_Check(object sender, System.EventArgs e)
        {
            if (Globals.CurTournament == null)
            {
                return;
            }
            Matchup selmatch = null;
            if (Globals.CurTournament != null && Globals.CurTournament.currentMatchSelected != null)
            {
                // Looking up again by table gives the instance held in pairings, not the stored
                // selection object.
                selmatch = Globals.CurTournament.pairings.Find(Globals.CurTournament.currentMatchSelected.table);
            }
            else if (dgListPairings.CurrentRowIndex != -1)
            {
                // The grid's "Matchup" column holds the Matchup object itself, read by the current
                // row index.
                selmatch = (Matchup)dsPairings.Tables["Pairings"].Rows[dgListPairings.CurrentRowIndex]["Matchup"];
                if (selmatch.table == -1)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            CheckBox c = (CheckBox)sender;

            // The enrolled-player list selection is cleared, then DropPlayer runs with DQ false. A
            // checked box drops the seat and an unchecked box reinstates it.
            CheckedEnrolledPlayers.SelectedIndex = -1;
            CheckedEnrolledPlayers.SelectedItem = null;

            // piggy back on existing DropPlayer function
            DropPlayer(Globals.CurTournament, selmatch, c.Name == chkDrop1.Name, c.Checked, false);
            txtTableNo.Focus();
        }

        /// <summary>
        /// Drops (drop true) or reinstates one seat of the match, with DQ choosing
        /// disqualification, and returns the tournament's result. With PlayoffCount above 0 it uses
        /// the single-elimination drop, keyed by table and seat; otherwise it passes the enrollee
        /// to the tournament's DropPlayer, adding a -1 argument for DQ.
        /// </summary>
        private bool DropPlayer(Tournament tourn, Matchup match, bool player_1, bool drop, bool DQ)
        {
            bool retval = false;

            BaseEnrolleeClass enrollee = player_1 ? match.enrollee_1 : match.enrollee_2;

            if (tourn.PlayoffCount > 0)
            {
                retval = tourn.DropSingleElimPlayer(match.table, player_1, drop, DQ);
            }
            else
            {
                if (DQ)
                {
                    retval = tourn.DropPlayer(enrollee, drop, -1);
                }
                else
                {
                    retval = tourn.DropPlayer(enrollee, drop);
                }
            }
            // The tournament passed in may not be the displayed one. When there is no current
            // tournament, or the IDs differ, the result is returned without touching any control.
            if (Globals.CurTournament == null || Globals.CurTournament.TournamentID != tourn.TournamentID)
            {
                return retval;
            }
            // Individual events: the player's check state becomes Indeterminate when dropped and
            // Checked when reinstated. Team events: SetTeamCheckState recomputes the state from
            // the team.
            if (match.IsIndividual)
            {
                SetCheckedPlayerState(new simplePlayerInfo((PlayerClass)enrollee), drop ? CheckState.Indeterminate : CheckState.Checked);
            }
            else
            {
                SetTeamCheckState((TeamClass)enrollee);
            }
            // The table is looked up with both flags, giving original_match and report_match. The
            // first is always redrawn; the second is redrawn only when its placement differs, so
            // the same entry is not redrawn twice. The last argument is true when the entry is at
            // the selected table (CompareTable returns 0) and false when nothing is selected.
            Matchup original_match = Globals.CurTournament.pairings.Find(match.table, true);
            if (Globals.CurTournament.currentMatchSelected == null)
            {
                UpdateDisplayString(original_match, true, false);
            }
            else
            {
                UpdateDisplayString(original_match, true, original_match.CompareTable(Globals.CurTournament.currentMatchSelected) == 0);
            }
            Matchup report_match = Globals.CurTournament.pairings.Find(match.table, false);
            if (original_match.placement != report_match.placement)
            {
                UpdateDisplayString(report_match, true, report_match.CompareTable(Globals.CurTournament.currentMatchSelected) == 0);
            }

            // Standings and the status bar are refreshed after the pairing strings have changed.
            ShowPairingsStandings();
            UpdateStatusbar();
            return retval;
        }


        /// <summary>
        /// Captures the selected match, reloads the pairings, then shows that match's table again.
        /// DisplayTableInfo finds it again by table number.
        /// </summary>
        private void checkOutstanding_Check(object sender, System.EventArgs e)
        {
            Matchup curMatch = Globals.CurTournament.currentMatchSelected;
            LoadPairing();
            DisplayTableInfo(curMatch);
        }

        /// <summary>
        /// Enables or disables form controls based on the state of the tourney and network
        /// </summary>
        public void EnableControls()
        {
            // outstandingMatches stays 0 when no tournament is loaded.
            int outstandingMatches = 0;
            if (Globals.CurTournament != null)
            {
                outstandingMatches = Globals.CurTournament.outstandingMatches;
            }

            bool tournamentOpen = Globals.CurTournament != null; // indicates if we have an active tourney
            bool should_edit = true;
            bool has_display = false;
            if (tournamentOpen == true)
            {
                // With a tournament, only non-client instances may edit. With none, should_edit
                // stays true, so the New menu depends only on list size: it is enabled at 250
                // entries or fewer, so a 251st can be added and then New turns off.
                should_edit = network_mode != PriraTor.Networking.Communication.NetworkMode.Client;
                has_display = Globals.CurTournament.Goals.Count > 0;
            }

            // if there is no tournament don't allow updates
            menuItemTournamentUpdate.Enabled = tournamentOpen && should_edit;

            // Can't add another tourney beyond the limit
            menuItemTournamentNew.Enabled = cboTournamentList.Items.Count <= 250 && should_edit;

            // Pod Maint only for Swiss & not team events
            menuPodMaint.Enabled = tournamentOpen && should_edit && Globals.CurTournament.IsSwiss && !Globals.CurTournament.IsTeamEvent;

            // can't backup if there is no current tourney
            menuItemTournamentBackup.Enabled = tournamentOpen;
            menuExportStandings.Enabled = tournamentOpen;

            // can't export data if there is no current tourney
            menuItemTournamentXmlExport.Enabled = tournamentOpen;

            menuPenalty.Enabled = tournamentOpen;

            // cutting only after a round has started and only if no outstanding matches
            menuItemCutToTopX.Enabled = tournamentOpen && outstandingMatches == 0 && Globals.CurTournament.IsOpen && Globals.CurTournament.ActiveRound > 0;
            // tournamentOpen comes first in each && so Globals.CurTournament is never read when it
            // is null. Both cut items need a started round, no outstanding matches and an open
            // tournament.
            menuItemCutToWinRecord.Enabled = tournamentOpen && outstandingMatches == 0  && Globals.CurTournament.IsOpen && Globals.CurTournament.ActiveRound > 0;

            // can only switch tourneys if there is more than one
            cboTournamentList.Enabled = cboTournamentList.Items.Count > 1 && network_mode == PriraTor.Networking.Communication.NetworkMode.NotActive;
            // Switching tournaments needs at least two in the list and networking NotActive. The
            // closed-tournament buttons follow the selection in listClosedTournaments.
            btnClosedOpen.Enabled = listClosedTournaments.SelectedIndex != -1;
            btnClosedView.Enabled = listClosedTournaments.SelectedIndex != -1;
            btnRemoveFromList.Enabled = listClosedTournaments.SelectedIndex != -1;
            mantisButtonTimerAdd.Enabled = cboTournamentList.Items.Count > 0;
            if (tournamentOpen == true)
            {
                // disp_stnd is false for Grand Melee style, and disp_goal is true when Goals
                // exist. entrantCount is the larger of active players and active teams; for
                // example, 8 players and 0 teams gives 8.
                bool disp_stnd = !Globals.CurTournament.IsGrandMeleeStyle;
                bool disp_goal = has_display;
                int entrantCount = Math.Max(Globals.CurTournament.PlayerCountActive, Globals.CurTournament.TeamCountActive);
                // The result panel is refreshed first, from the current selection.
                DisplayTableInfo(Globals.CurTournament.currentMatchSelected);

                // Pairing needs no outstanding matches, no playoffs, the current-round view, an
                // open and editable tournament and at least two entrants. Single elimination
                // allows it only while ActiveRound is 0.
                btnPair.Enabled = disp_stnd && outstandingMatches == 0 && !Globals.CurTournament.IsPlayoffs && !rdoPrevious.Checked && Globals.CurTournament.IsOpen && should_edit && entrantCount > 1 && !(Globals.CurTournament.IsSingleElim && Globals.CurTournament.ActiveRound > 0);
                // Manual pairing needs the current-round view, no playoffs and a started round.
                // Re-pairing excludes both playoffs and single elimination.
                btnManPair.Enabled = disp_stnd && (rdoCurrent.Checked == true && Globals.CurTournament.PlayoffCount == 0 && Globals.CurTournament.IsOpen && should_edit && Globals.CurTournament.ActiveRound > 0 && entrantCount > 1);
                btnRepair.Enabled = disp_stnd && (rdoCurrent.Checked == true && Globals.CurTournament.IsOpen && should_edit && entrantCount > 1 && Globals.CurTournament.IsPlayoffs == false && Globals.CurTournament.IsSingleElim == false);

                //playoff should only be enabled when we are at the end
                if (Globals.CurTournament.IsOpen == true && Globals.CurTournament.IsSingleElim == false && (Globals.CurTournament.ActiveRound == EffectiveRound()))
                {
                    // Playoff needs an open, non-single-elim event viewed at its active round. It
                    // is enabled either when a started round has no outstanding matches, or, with
                    // standings shown past round 1, when PlayoffCount is above 0. The
                    // cut-to-playoffs menu mirrors it.
                    btnPlayoff.Enabled = (Globals.CurTournament.ActiveRound > 0 && outstandingMatches == 0 && should_edit) ||
                        (disp_stnd && Globals.CurTournament.ActiveRound > 1 && Globals.CurTournament.PlayoffCount > 0 && should_edit);
                }
                else
                {
                    btnPlayoff.Enabled = false;
                }
                menuItemCutToPlayoffs.Enabled = btnPlayoff.Enabled;

                // Standings are enabled for round above 1, round 1 with no outstanding matches, or
                // any started single-elim round, all only when disp_stnd; they are also enabled
                // whenever goals exist. For example, round 1 with 3 outstanding matches and no
                // goals leaves it off. The standings menus also need HasStandings.
                btnStandings.Enabled = (((Globals.CurTournament.ActiveRound > 1 || (Globals.CurTournament.ActiveRound == 1 && outstandingMatches == 0) || Globals.CurTournament.ActiveRound > 0 && Globals.CurTournament.IsSingleElim) && disp_stnd) || disp_goal);
                btnStandingsSubMenu.Enabled = btnStandings.Enabled;
                menuTournStandings.Enabled = btnStandings.Enabled && Globals.CurTournament.HasStandings;
                menuTournStandings14.Enabled = btnStandings.Enabled && Globals.CurTournament.HasStandings;
                menuTournStandings18.Enabled = btnStandings.Enabled && Globals.CurTournament.HasStandings;
                menuTournStandingsAll.Enabled = btnStandings.Enabled && Globals.CurTournament.HasStandings;
                // The previous-round view needs at least two rounds; at ActiveRound 1 it is
                // disabled.
                rdoPrevious.Enabled = (Globals.CurTournament.ActiveRound > 1 && disp_stnd);
                cboPrevRound.Enabled = (rdoPrevious.Checked == true && Globals.CurTournament.ActiveRound > 1 && disp_stnd);
                // An unsanctioned tournament can always be closed. A sanctioned one needs a
                // started round, no outstanding matches, IsTournamentCompleted, an open tournament
                // and edit rights. The close button is also on before the first round (ActiveRound
                // below 1).
                menuItemTournamentClose.Enabled = !Globals.CurTournament.IsSanctioned || (outstandingMatches == 0 && Globals.CurTournament.ActiveRound > 0 && IsTournamentCompleted(Globals.CurTournament.TournamentID) && Globals.CurTournament.IsOpen && should_edit);
                btnCloseTournament.Enabled = menuItemTournamentClose.Enabled || Globals.CurTournament.ActiveRound < 1;
                if (rdoPrevious.Checked == true)
                {
                    checkOutstanding.Enabled = false;
                }
                else
                {
                    // The outstanding filter is available only on the current-round view and only
                    // when the display type is Pairings.
                    checkOutstanding.Enabled = (Globals.ShowStandings != Globals.DisplayType.Pairings) ? false : disp_stnd;
                }
                // Sort by name is off while viewing the active round with PlayoffCount not 0. Both
                // sorts need a started round, the Pairings display and disp_stnd.
                rdoByName.Enabled = (Globals.CurTournament.ActiveRound > 0 && !(EffectiveRound() == Globals.CurTournament.ActiveRound && Globals.CurTournament.PlayoffCount != 0) && Globals.ShowStandings == Globals.DisplayType.Pairings && disp_stnd);
                rdoByTable.Enabled = (Globals.CurTournament.ActiveRound > 0 && Globals.ShowStandings == Globals.DisplayType.Pairings && disp_stnd);
                btnPrintQueue.Enabled = should_edit;
                // The same button toggles: it shows the cancel text while playoffs run.
                if (Globals.CurTournament.IsPlayoffs == true)
                {
                    btnPlayoff.Text = objGlobal.GetString("tab2_btn_playoff_cancel");
                }
                else
                {
                    btnPlayoff.Text = objGlobal.GetString("tab2_btn_playoff");
                }
                btnSeatPlayers.Enabled = Globals.CurTournament.HasActivePlayers;
                btnPrintPlayers.Enabled = Globals.CurTournament.HasActivePlayers;
                menuItemTournamentSeatPlayers.Enabled = Globals.CurTournament.HasActivePlayers;
                menuItemTournamentPrintPlayerList.Enabled = Globals.CurTournament.HasActivePlayers;
                // Grid column headers show only when the grid has visible rows.
                dgListPairings.ColumnHeadersVisible = (dgListPairings.VisibleRowCount > 0);
                menuItemStartTable.Enabled = (network_mode != PriraTor.Networking.Communication.NetworkMode.Client);
                menuItemTournamentRandomTable.Enabled = Globals.CurTournament.pairings.matchList.Count > 0;
                menuTournamentAssignedSeating.Enabled = Globals.CurTournament.HasActivePlayers;

                menuItemPlayerMatchHistory.Enabled = Globals.CurTournament.ActiveRound > 0 && disp_stnd;

                // sub menus
                subMenuSP_Goals.Enabled = Globals.CurTournament.Goals.Count > 0;
                // The standings submenu stays available for Grand Melee style even without
                // standings. The numbered standings and pairing submenus need disp_stnd.
                subMenuSP_Standings.Enabled = Globals.CurTournament.HasStandings || Globals.CurTournament.IsGrandMeleeStyle;
                subMenuSP_Standings12.Enabled = Globals.CurTournament.HasStandings && disp_stnd;
                subMenuSP_Standings14.Enabled = Globals.CurTournament.HasStandings && disp_stnd;
                subMenuSP_Standings18.Enabled = Globals.CurTournament.HasStandings && disp_stnd;
                subMenuSP_PairingsByTable.Enabled = Globals.CurTournament.pairings.matchList.Count > 0 && disp_stnd;
                subMenuSP_PairingsByPlayer.Enabled = Globals.CurTournament.pairings.matchList.Count > 0 && disp_stnd;

                // grand melee-melee
                txtGrandMeleeUDE.Enabled = Globals.CurTournament.IsGrandMeleeStyle;
                // The add and minus point buttons follow the text box, which is enabled only for
                // Grand Melee style.
                btnGrandMeleeAddPoint.Enabled = txtGrandMeleeUDE.Enabled;
                btnGrandMeleeMinusPoint.Enabled = txtGrandMeleeUDE.Enabled;

                // Set max length for UDE ID fields
                txtPlayerId.MaxLength = 9;
                // ID boxes take 9 characters, or 10 when RequiresFactions. The team ID boxes copy
                // txtPlayerId.MaxLength, so they must be set after it.
                if (Globals.CurTournament.RequiresFactions == true)
                {
                    txtPlayerId.MaxLength = 10;
                }
                txtTeamPlayerA_UDE.MaxLength = txtPlayerId.MaxLength;
                txtTeamPlayerB_UDE.MaxLength = txtPlayerId.MaxLength;
                txtTeamPlayerC_UDE.MaxLength = txtPlayerId.MaxLength;

                // import/export
                menuItemTournamentImportPlayers.Enabled = Globals.CurTournament.IsIndividualEvent && Globals.CurTournament.ActiveRound < 1;
                // Import is allowed only before round 1 and export once any player is recorded;
                // both are for individual events only.
                menuItemTournamentExportPlayers.Enabled = Globals.CurTournament.IsIndividualEvent && Globals.CurTournament.PlayerCountTotal > 0;
            }
            else
            {
                // With no tournament, everything that depends on one is disabled and the playoff
                // text reset, so nothing stays enabled from a previous tournament.
                menuItemStartTable.Enabled = false;
                DisplayTableInfo((Matchup)null);
                btnPair.Enabled = false;
                btnManPair.Enabled = false;
                btnRepair.Enabled = false;
                btnPlayoff.Enabled = false;
                menuItemCutToPlayoffs.Enabled = false;
                btnStandings.Enabled = false;
                btnStandingsSubMenu.Enabled = false;
                menuTournStandings.Enabled = false;
                menuTournStandings14.Enabled = false;
                menuTournStandings18.Enabled = false;
                menuTournStandingsAll.Enabled = false;
                rdoPrevious.Enabled = false;
                cboPrevRound.Enabled = false;
                menuItemTournamentClose.Enabled = false;
                btnCloseTournament.Enabled = false;
                checkOutstanding.Enabled = false;
                rdoByName.Enabled = false;
                rdoByTable.Enabled = false;
                rdoByName.Enabled = false;
                btnPrintQueue.Enabled = false;
                btnPlayoff.Text = objGlobal.GetString("tab2_btn_playoff");
                btnSeatPlayers.Enabled = false;
                btnPrintPlayers.Enabled = false;
                menuItemTournamentSeatPlayers.Enabled = false;
                menuItemTournamentPrintPlayerList.Enabled = false;
                menuItemTournamentRandomTable.Enabled = false;
                menuTournamentAssignedSeating.Enabled = false;
                menuItemPlayerMatchHistory.Enabled = false;
                subMenuSP_Standings.Enabled = false;
                subMenuSP_Standings12.Enabled = false;
                subMenuSP_Standings14.Enabled = false;
                subMenuSP_Standings18.Enabled = false;
                subMenuSP_PairingsByTable.Enabled = false;
                subMenuSP_PairingsByPlayer.Enabled = false;
                subMenuSP_Goals.Enabled = false;
                txtGrandMeleeUDE.Enabled = false;
                btnGrandMeleeAddPoint.Enabled = txtGrandMeleeUDE.Enabled;
                btnGrandMeleeMinusPoint.Enabled = txtGrandMeleeUDE.Enabled;
                menuItemTournamentImportPlayers.Enabled = false;
                menuItemTournamentExportPlayers.Enabled = false;
            }
            // Runs in both branches after btnPrintQueue and the cut items are set, so these
            // mirrors read this call's values. The Playoffs parent menu is on when any cut item
            // is.
            menuItemTournamentPrintDocs.Enabled = btnPrintQueue.Enabled;
            menuItemTournamentPlayoffs.Enabled = menuItemCutToPlayoffs.Enabled || menuItemCutToTopX.Enabled || menuItemCutToWinRecord.Enabled;
            // Start/stop is unavailable only after FailedToStart. Its label reads start when
            // NotActive and stop otherwise.
            menuItemNetworkingStartStop.Enabled = network_mode != PriraTor.Networking.Communication.NetworkMode.FailedToStart;
            menuItemNetworkingStartStop.Text = network_mode == PriraTor.Networking.Communication.NetworkMode.NotActive ? objGlobal.GetString("network_start_menu") : objGlobal.GetString("network_stop_menu");

            // Team controls are set last and read Globals.currentTeam and the tournament's team
            // size.
            EnableTeamControls();
        }

        private void EnableTeamControls()
        {
            bool tournamentOpen = Globals.CurTournament != null;
            if (tournamentOpen == true)
            {
                // Update needs a selected team, a name, seats A and B ready, and seat C ready
                // unless the maximum team size is under 3. When the faction dropdown is visible,
                // its selection must be above index 0.
                btnTeamsUpdate.Enabled = Globals.currentTeam != null && txtTeamName.Text.Length > 0 &&
                    PlayerReadyToEnroll(0) && PlayerReadyToEnroll(1) &&
                    (PlayerReadyToEnroll(2) || Globals.CurTournament.TeamSizeMaximum < 3) &&
                    ((ddlTeamFaction.Visible == true && ddlTeamFaction.SelectedIndex > 0) || ddlTeamFaction.Visible == false);

                btnTeamsClear.Enabled = true;

                // Delete buttons follow PlayerCount; for example, 2 players enable buttons 1 and 2
                // but not 3.
                btnTeamsDeletePlayer1.Enabled = Globals.currentTeam != null && Globals.currentTeam.PlayerCount > 0;
                btnTeamsDeletePlayer2.Enabled = Globals.currentTeam != null && Globals.currentTeam.PlayerCount > 1;
                btnTeamsDeletePlayer3.Enabled = Globals.currentTeam != null && Globals.currentTeam.PlayerCount > 2;

                btnTeamsDelete.Enabled = Globals.currentTeam != null;

                // third player fields only for teams of three
                lblTeamsPlayer3.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                // Third-seat fields show only when the maximum team size is at least 3; a maximum
                // of 2 hides them.
                radioTeamPlayerC_UDE.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                radioTeamPlayerC_TempUDE.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                txtTeamPlayerC_UDE.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                txtTeamPlayerC_FirstName.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                txtTeamPlayerC_LastName.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
                btnTeamsDeletePlayer3.Visible = Globals.CurTournament.TeamSizeMaximum >= 3;
            }
            else
            {
                btnTeamsUpdate.Enabled = false;
                btnTeamsClear.Enabled = false;

                btnTeamsDeletePlayer1.Enabled = false;
                btnTeamsDeletePlayer2.Enabled = false;
                btnTeamsDeletePlayer3.Enabled = false;

                btnTeamsDelete.Enabled = false;
            }
            return;
        }

        /// <summary>
        /// Positions 0, 1 and 2 map to team seats A, B and C; any other value leaves the boxes null
        /// and the return expression throws. A seat is ready when its ID passes IsValidPid, or the
        /// temp radio is checked and the ID is a temp ID of exactly 9 characters, and both names
        /// are non-empty.
        /// </summary>
        private bool PlayerReadyToEnroll(int position)
        {
            TextBox iPlayerIDBox = null;
            TextBox iPlayerFirstNameBox = null;
            TextBox iPlayerLastNameBox = null;
            RadioButton iTempIDRadioButton = null;
            switch (position)
            {
                case 0:
                    iPlayerIDBox = txtTeamPlayerA_UDE;
                    iTempIDRadioButton = radioTeamPlayerA_TempUDE;
                    iPlayerFirstNameBox = txtTeamPlayerA_FirstName;
                    iPlayerLastNameBox = txtTeamPlayerA_LastName;
                    break;
                case 1:
                    iPlayerIDBox = txtTeamPlayerB_UDE;
                    iTempIDRadioButton = radioTeamPlayerB_TempUDE;
                    iPlayerFirstNameBox = txtTeamPlayerB_FirstName;
                    iPlayerLastNameBox = txtTeamPlayerB_LastName;
                    break;
                case 2:
                    iPlayerIDBox = txtTeamPlayerC_UDE;
                    iTempIDRadioButton = radioTeamPlayerC_TempUDE;
                    iPlayerFirstNameBox = txtTeamPlayerC_FirstName;
                    iPlayerLastNameBox = txtTeamPlayerC_LastName;
                    break;
            }

            return (
                (Globals.PID.IsValidPid(iPlayerIDBox.Text) 
                || (iTempIDRadioButton.Checked && Globals.PID.IsTempID(iPlayerIDBox.Text) && iPlayerIDBox.Text.Length == 9))
                
                && iPlayerFirstNameBox.Text.Length > 0 && iPlayerLastNameBox.Text.Length > 0);
        }

        /// <summary>
        /// When checked, a generated temp ID fills the box, the box is locked and focus moves to
        /// the first name. When unchecked, the box is cleared and made editable again.
        /// </summary>
        private void cbxTemporaryID_CheckedChanged(object sender, System.EventArgs e)
        {
            if (cbxTemporaryID.Checked)
            {
                txtPlayerId.Text = Globals.GenerateTempID();
                txtPlayerId.Enabled = false;
                txtFirstName.Focus();
            }
            else
            {
                txtPlayerId.Text = null;
                txtPlayerId.Enabled = true;
            }
        }

        /// <summary>
        /// Unless shutdown_because_no_database is set, the network module is shut down and set to
        /// null, so a repeated pass finds it null and skips ShutDown; TemporaryPlayerReminder then
        /// runs. e.Cancel is never set, so the close always proceeds.
        /// </summary>
        private void MantisMainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Avoid calling shutdown on the server twice.
            if (!shutdown_because_no_database)
            {
                if (network_module != null)
                {
                    network_module.ShutDown();
                    network_module = null;
                }

                TemporaryPlayerReminder();
            }
        }
    }
}
