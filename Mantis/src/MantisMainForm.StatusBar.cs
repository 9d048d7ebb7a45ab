/*
 * Main window logic that keeps the screen in step with the current tournament held in
 * Globals.CurTournament. It fills the status bar and round controls, records results typed as a
 * table number plus a code character, and keeps the "Pairings" table of dsPairings ordered and
 * filtered as matches change. It also enrolls or unenrolls players from the checked list by mouse
 * and keyboard and runs the playoff-cut menus and the player context menu. The rest keeps the
 * window inside small screens and builds the per-timer controls. Handlers share state through
 * Globals.CurTournament.currentMatchSelected, the enrolledplayerlist_* fields set on mouse down
 * and read on mouse up or key up, and selected_player_label, which is filled before the context
 * menu opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using static PriraTor.Networking.Communication;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Resources;
using Microsoft.Win32;

namespace Mantis
{
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
		#region Fields

        /// <summary>
        /// Created on the first Seat Players click and kept, so every later click shows the same
        /// dialog instance.
        /// </summary>
        private Seatings seatPlayers;

		#endregion


        #region Local Functions

		/// <summary>
		/// Fills the five status bar panels from the current tournament; with no tournament it
		/// hides the panels and resets the network menu to its start text. Panel 1 shows team
		/// counts, a unique player count for grand melee, or active/total players, and panel 2
		/// shows total players for grand melee and outstanding matches otherwise.
		/// </summary>
		private void UpdateStatusbar()
		{
			if (Globals.CurTournament == null)
			{
				menuItemNetworkingStartStop.Text = objGlobal.GetString("network_start_menu");
				status_bar.ShowPanels = false;
				return;
			}

			//Status Bar Panel 1 - Players
			Data objData = new Data();

			if (Globals.CurTournament.IsTeamEvent)
			{
				status_bar.Panels[0].Text = string.Format("{0}: {1}/{2}", objGlobal.GetString("status_bar_active_teams"), Globals.CurTournament.TeamCountActive, Globals.CurTournament.TeamCountTotal);
			}
			else if (Globals.CurTournament.IsGrandMeleeStyle)
			{
				status_bar.Panels[0].Text = string.Format("{0}: {1}", objGlobal.GetString("unique_player_count"), Globals.CurTournament.PlayerCountActive);
			}
			else
			{
				status_bar.Panels[0].Text = string.Format("{0}: {1}/{2}", objGlobal.GetString("status_bar_active"), Globals.CurTournament.PlayerCountActive, Globals.CurTournament.PlayerCountTotal);
			}

			//Status Bar Panel 2 - Outstanding matches/enrolled players
			if (Globals.CurTournament.IsGrandMeleeStyle)
			{
				status_bar.Panels[1].Text = string.Format("{0}: {1}", objGlobal.GetString("total_players"), Globals.CurTournament.PlayerCountTotal);
			}
			else
			{
				status_bar.Panels[1].Text = string.Format("{0}: {1}", objGlobal.GetString("status_bar_outstanding"), Globals.CurTournament.outstandingMatches);
			}

			//Status Bar Panel 3 - Round
			string strRound = "";

			// Grand melee events get no round text, so the third panel is set to an empty string.
			if (!Globals.CurTournament.IsGrandMeleeStyle)
			{
				if (this.rdoCurrent.Checked)
				{
					if (Globals.CurTournament.IsPlayoffs)
					{
						strRound = objGlobal.GetString("tab2_btn_playoff");
					}
					else
					{
						strRound = Globals.CurTournament.ActiveRound.ToString();
					}
				}
				else
				{
                    // When viewing a previous round, one round is taken off ActiveRound if any
                    // playoff exists; with ActiveRound 6 and PlayoffCount 1 the panel reads
                    // "EffectiveRound()/5".
                    int playoffAdjustment = Globals.CurTournament.PlayoffCount > 0 ? 1 : 0;
					int maxRounds = Globals.CurTournament.ActiveRound - playoffAdjustment;
					strRound = string.Format("{0}/{1}", EffectiveRound(), maxRounds);
				}

				strRound = string.Format("{0}: {1}", objGlobal.GetString("status_bar_round"), strRound);
			}
			status_bar.Panels[2].Text = strRound;

			//Status Bar Panel 4 - Format
			string strGame = objData.GetGame(Globals.CurTournament.Game);
			string strFormat = objData.GetFormat(Globals.CurTournament.Format);
			string strPairing = Globals.CurTournament.IsPlayoffs ? objGlobal.GetString("tab2_btn_playoff") : objData.GetPairingType(Globals.CurTournament.TournamentTypeID);

			// Trim drops spaces left at the ends when the game, format or pairing text is empty.
			status_bar.Panels[3].Text = string.Format("{0} {1} {2}", strGame, strFormat, strPairing).Trim();

			//Status Bar Panel 5 - Pods
			if (Globals.CurTournament.PodCount > 1)
			{
				status_bar.Panels[4].Text = string.Format("{0}: {1}", objGlobal.GetString("status_bar_pods_yes"), Globals.CurTournament.PodCount);
			}
			else if (Globals.CurTournament.TeamSizeMaximum > 0)
			{
				// The status_bar_teams text is used as a format string, with the maximum team size
				// filling its {0}.
				status_bar.Panels[4].Text = string.Format(objGlobal.GetString("status_bar_teams"), Globals.CurTournament.TeamSizeMaximum);
			}
			else
			{
				status_bar.Panels[4].Text = objGlobal.GetString("status_bar_pods_no");
			}

			//Timer
			UpdateTimerStatusBar();

			//So it shows up
			status_bar.ShowPanels = true;

			menuItemNetworkingStartStop.Text = (network_mode == NetworkMode.NonNetwork)
				? objGlobal.GetString("network_start_menu")
				: objGlobal.GetString("network_stop_menu");

		}

		/// <summary>
		/// Rebuilds the previous-round list with rounds 1 to ActiveRound - 1, so ActiveRound 4
		/// lists 1, 2, 3, and tries to reselect the item that was selected before.
		/// </summary>
		private void UpdatePreviousRoundList()
		{
			string strPrevSelText = this.cboPrevRound.SelectedText;

			this.cboPrevRound.Items.Clear();

			if (Globals.CurTournament != null)
			{
				for (int round = 1; round < Globals.CurTournament.ActiveRound; round++)
				{
					this.cboPrevRound.Items.Add(round);
				}

				//Find the same text in the new list and select it
				int intIndex = this.cboPrevRound.FindString(strPrevSelText);
				// If the old text is not found, the last round is chosen; an empty list gives
				// Count - 1 = -1, which clears the selection.
				if (intIndex == -1)
				{
					this.cboPrevRound.SelectedIndex = this.cboPrevRound.Items.Count - 1;
				}
				else
				{
					this.cboPrevRound.SelectedIndex = intIndex;
				}

                if (Globals.CurTournament.IsSingleElim)
                {
                    this.btnPair.Text = objGlobal.GetString("btn_pair_round");
                }
                else
                {
                    string format = objGlobal.GetString("btn_pair_round_x");
                    // Non single-elimination events label the pair button with the next round, so
                    // ActiveRound 3 shows round 4.
                    this.btnPair.Text = string.Format(format, Globals.CurTournament.ActiveRound + 1);
                }
				
			}
			else
			{
				this.btnPair.Text = objGlobal.GetString("btn_pair_round");
			}
		}

		/// <summary>
		/// Quick result entry: the character just left of the cursor is a code, and it is cut out
		/// before the remaining text is used as a table number. '-' sets intWinnerGW to 1, '+' or
		/// '=' sets intLoserGW to 1, and '*' sets both to -1 in the current round or only clears
		/// the selection in a previous round. Typing "12-" leaves "12" and records table 12 with
		/// (1, 0).
		/// </summary>
		private void txtTableNo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			if (Globals.CurTournament == null)
				return;

			// Keys pressed with Alt, Control or Shift are ignored, so shortcuts never record a
			// result.
			if (e.Alt || e.Control || e.Shift)
				return;

			bool blnUpdateResult = false;
			bool blnClearSelection = false;
			int intWinnerGW = 0;
			int intLoserGW = 0;
			char chrWinnerCode = ' ';

			if (txtTableNo.Text.Length > 0)
			{
				CheckedEnrolledPlayers.SelectedIndex = -1;
				int intPosCursor = txtTableNo.SelectionStart;
				int intInsPos = txtTableNo.SelectionStart; 

				//Check first character for -, +, *
				if (intInsPos > 0)
				{
					chrWinnerCode = txtTableNo.Text[intInsPos-1];
					switch (chrWinnerCode)
					{
						case '-':
							intWinnerGW = 1;
							blnUpdateResult = true;
							break;
						case '+':
						case '=':
							intLoserGW = 1;
							blnUpdateResult = true;
							break;
						case '*':
							//toggle
							if (this.rdoCurrent.Checked)
							{
								intWinnerGW = -1;
								intLoserGW = -1;
								blnUpdateResult = true;
							}
							else
							{
								blnClearSelection = true;
							}
							break;
						case ',':
						default:
							blnUpdateResult = false;
							break;
					}

					//Recalibrate the portions of the string
					if (blnUpdateResult)
					{
						// Removes the code character at index intInsPos - 1: first position, last
						// position, or middle. With "1-2" and the cursor at 2, the middle branch
						// gives "1" + "2" = "12".
						if (intInsPos == 1)
						{
							//Only character, so replace it with blank
							txtTableNo.Text = txtTableNo.Text.Substring(1);

						}
						else if (intInsPos == txtTableNo.Text.Length)
						{
							//Last character replace and only character replace it with blank
							txtTableNo.Text = (txtTableNo.Text.Length < 2) ? "" : txtTableNo.Text.Substring(0, txtTableNo.Text.Length - 1);
						}
						else
						{
							//Some character in the middle, remove it
							txtTableNo.Text = txtTableNo.Text.Substring(0, intInsPos - 1) + txtTableNo.Text.Substring(intInsPos);
						}
					}
				}

				Matchup objMatch = null;
				// An empty remainder, or one that begins with '-', has nothing before the first
				// '-', so the table info is cleared instead of searching.
				string[] strVals = txtTableNo.Text.Split('-');
				if (strVals[0].Length == 0)
				{
					DisplayTableInfo(null);
				}
				else
				{
					try
					{
						// When no match has this table, objMatch is null and the dereference below
						// throws; the catch turns that into clearing the table info.
						objMatch = SelectDataGridRow(txtTableNo.Text);

						//player 1 is bye
						if (objMatch.enrollee_1.IsBye)
							intWinnerGW = 0;

						//player 2 is bye
						if (objMatch.enrollee_2.IsBye)
							intLoserGW = 0;

						// A bye side keeps zero games, whatever the code character asked for.
						if (blnUpdateResult)
						{
							//Push the data back into the control from which
							//it was created
							if (network_mode != NetworkMode.NetworkClient)
							{
								EnterMatchResult(Globals.CurTournament, EffectiveRound(), objMatch, intWinnerGW, intLoserGW);

								EnableControls();
							}
						}
						else
						{
							DisplayTableInfo(objMatch);
						}
					
						//Highlights the table number if the match result was recorded, but the win loss toggle was entered
						if (blnUpdateResult || blnClearSelection)
						{
							HighlightTableNo();
						}
						else
						{
							//Return the insertion point to its former position
							txtTableNo.SelectionStart = intPosCursor;
							txtTableNo.Focus();
						}

					}
					catch(Exception)
					{
						DisplayTableInfo(null);
					}
				}
			}
			else
			{
				DisplayTableInfo(null);
			}
		}

		private void HighlightTableNo()
		{
			txtTableNo.SelectAll();
			txtTableNo.Focus();
		}

		/// <summary>
		/// Refreshes the pairing row of every match that has this player's ID in either seat.
		/// </summary>
		private void UpdateDisplayString(PlayerClass player)
		{
			if (Globals.CurTournament == null)
				return;

			if (Globals.CurTournament.pairings.Length > 0)
			{
				foreach (Matchup match in Globals.CurTournament.pairings.matchList)
				{
					if ((match.player1.ID == player.ID) || (match.player2.ID == player.ID))
					{
						UpdateDisplayString(match, true);
					}
				}
			}
		}

		private void UpdateDisplayString(Matchup match, bool update_pairings_list)
		{
			UpdateDisplayString(match, update_pairings_list, true);
		}

		/// <summary>
		/// Keeps the "Pairings" DataTable in step with one match. An existing row is found by equal
		/// table and the same player1, then replaced in place or dropped when the outstanding-only
		/// filter hides reported matches. A missing row is inserted in sorted position or appended.
		/// Calls from other threads are marshalled to the grid's thread through Invoke.
		/// </summary>
		private void UpdateDisplayString(Matchup match, bool update_pairings_list, bool select_this_row)
		{
			//The DataTable in a Win Form is NOT thread safe.
			//So we need to check for multithreaded calls
			if (dgListPairings.InvokeRequired)
			{
				dgListPairings.Invoke(new Multithread_UpdateDisplayString(UpdateDisplayString),
					new object[] {match, update_pairings_list});
			}
			else
			{

				if (update_pairings_list)
				{
					// A row is only added when the match is unreported (player1_gameswon -1) or
					// all matches are shown; finding an existing row clears this flag.
					bool insert_row_at_end = ((match.player1_gameswon == -1) || (!checkOutstanding.Checked));

					// Indexed loop because rows are deleted while iterating; k-- keeps the next
					// row from being skipped after a removal.
					for (int k = 0; k < dsPairings.Tables["Pairings"].Rows.Count; k++) //must be foreach changed to for
					{
						Matchup curRowMatch = (Matchup)dsPairings.Tables["Pairings"].Rows[k]["Matchup"];

						//Gone match was found, we recreate the label string
						//and remove and reinsert it at it's proper location
						if (curRowMatch != null)
						{
							if ((match.CompareTable(curRowMatch) == 0)
								&& 
								(match.player1 == curRowMatch.player1))
							{
								//We found the row
								insert_row_at_end = false;

								// With the outstanding filter on, a match that now has a result
								// leaves the list; otherwise the row is rebuilt by CreateDataRow
								// and put back at index k, so its text updates and its position
								// stays.
								if (checkOutstanding.Checked)
								{
									//only the outstanding matches are display
									if (curRowMatch.player1_gameswon != -1)
									{
										//remove it and repair the iterator
										dsPairings.Tables["Pairings"].Rows[k].Delete();
										dsPairings.AcceptChanges();
										k--;
									}
									else
									{
										//just display the changes
										DataRow new_row = Globals.CurTournament.pairings.CreateDataRow(curRowMatch, true, dsPairings.Tables["Pairings"]);
										dsPairings.Tables["Pairings"].Rows[k].Delete();
										dsPairings.Tables["Pairings"].Rows.InsertAt(new_row, k);
										dsPairings.Tables["Pairings"].AcceptChanges();
										break;
									}
								}
								else
								{

									//just display the changes
									DataRow new_row = Globals.CurTournament.pairings.CreateDataRow(curRowMatch, true, dsPairings.Tables["Pairings"]);
									dsPairings.Tables["Pairings"].Rows[k].Delete();
									dsPairings.Tables["Pairings"].Rows.InsertAt(new_row, k);
									dsPairings.Tables["Pairings"].AcceptChanges();
									break;
								}
							}
						}
					}

					//The record wasn't found, so we need to report it at the end
					//unless it's been fully reported (in which case it shouldn't
					//be found). In order to maintain sorting, we need to insert it
					//an appropriate point, not necessarily the end.
					if (insert_row_at_end)
					{
						//Find a proper place
						for (int k = 0; k < dsPairings.Tables["Pairings"].Rows.Count; k++) //must be foreach changed to for
						{
							Matchup curRowMatch = (Matchup)dsPairings.Tables["Pairings"].Rows[k]["Matchup"];

							if (curRowMatch != null)
							{
								if ((rdoByTable.Checked && (match.CompareTable(curRowMatch) < 0)) ||
									(rdoByName.Checked && (match.player1.CompareName(curRowMatch.player1) < 0)))
								{
									//The first match that we find (starting at the beginning)
									//that has a higher table number/player last name should be
									//the place that we insert the new match (at the place of the match)
									//And after we've found it, we don't need to do it again.
									DataRow new_row = dsPairings.Tables["Pairings"].NewRow();
									DataRow new_row2 = Globals.CurTournament.pairings.CreateDataRow(match);
									new_row.ItemArray = new_row2.ItemArray;

									dsPairings.Tables["Pairings"].Rows.InsertAt(new_row, k);
									dsPairings.Tables["Pairings"].AcceptChanges();
									insert_row_at_end = false;
									break;
								}
							}
						}

						if (insert_row_at_end)
						{
							//Generate the display string
							if (!checkOutstanding.Checked || match.player1_gameswon == -1)
							{
								DataRow new_row = dsPairings.Tables["Pairings"].NewRow();
								DataRow new_row2 = Globals.CurTournament.pairings.CreateDataRow(match);
								new_row.ItemArray = new_row2.ItemArray;
								dsPairings.Tables["Pairings"].Rows.Add(new_row);
								dsPairings.Tables["Pairings"].AcceptChanges();
							}
						}

					}

					// SelectDataGridRow moves the grid cursor to the match and also updates
					// currentMatchSelected and the table info.
					if (select_this_row)
					{
						SelectDataGridRow(match);
					}
				}
			}
		}

        private void btnSeatPlayers_Click(object sender, System.EventArgs e)
        {
            if (seatPlayers == null)
            {
                seatPlayers = new Seatings();
            }

            seatPlayers.ShowDialog();
        }

		private void txtSearchFirstName_TextChanged(object sender, System.EventArgs e)
		{
			// Search is enabled when any of the zip, first name or last name boxes holds non-blank
			// text; the three TextChanged handlers share this test.
			btnSearch.Enabled = (this.txtSearchZip.Text.Trim().Length > 0) | (this.txtSearchFirstName.Text.Trim().Length > 0) | (this.txtSearchLastName.Text.Trim().Length > 0);
		}

		private void txtSearchZip_TextChanged(object sender, System.EventArgs e)
		{
			btnSearch.Enabled = (this.txtSearchZip.Text.Trim().Length > 0) | (this.txtSearchFirstName.Text.Trim().Length > 0) | (this.txtSearchLastName.Text.Trim().Length > 0);
		}

		private void txtSearchLastName_TextChanged(object sender, System.EventArgs e)
		{
			btnSearch.Enabled = (this.txtSearchZip.Text.Trim().Length > 0) | (this.txtSearchFirstName.Text.Trim().Length > 0) | (this.txtSearchLastName.Text.Trim().Length > 0);
		}

		/// <summary>
		/// Cut handlers need a tournament with active players and pass the active count to the
		/// options form. After OK they cut the field and reload players and pairings; the top-X cut
		/// also passes IncludeTies, the win-record cut does not.
		/// </summary>
		private void menuItemCutToTopX_Click(object sender, System.EventArgs e)
		{
			if ((Globals.CurTournament != null) && Globals.CurTournament.HasActivePlayers)
			{
				PlayoffOptionsForm objform = new PlayoffOptionsForm(Globals.CurTournament.PlayerCountActive);
				objform.CutFormat = PlayoffOptionsForm.CutStyle.TopX;

				if (objform.ShowDialog(this) == DialogResult.OK)
				{
					Globals.CurTournament.CutToTopX(objform.PlayoffPlayerCount, objform.IncludeTies);

					LoadPlayers();
					LoadPairing();
				}
			}
		}

		private void menuItemCutToWinRecord_Click(object sender, System.EventArgs e)
		{
			if ((Globals.CurTournament != null) && Globals.CurTournament.HasActivePlayers)
			{
				PlayoffOptionsForm objform = new PlayoffOptionsForm(Globals.CurTournament.PlayerCountActive);
				objform.CutFormat = PlayoffOptionsForm.CutStyle.WinRecord;

				if (objform.ShowDialog(this) == DialogResult.OK)
				{
					Globals.CurTournament.CutToWinRecord(objform.PlayoffPlayerCount);

					LoadPlayers();
					LoadPairing();

				}
			}
		}

		/// <summary>
		/// Stores the previous and the newly pressed list index, plus the pressed item's check
		/// state (Unchecked for empty space). Mouse up uses these to spot a second click on the
		/// same row, and Space in KeyUp reapplies the saved state.
		/// </summary>
		private void CheckedEnrolledPlayers_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			enrolledplayerlist_prev_selected = enrolledplayerlist_cur_selected;
			enrolledplayerlist_cur_selected = CheckedEnrolledPlayers.IndexFromPoint(e.X, e.Y);

			enrolledplayerlist_prev_check_state = (enrolledplayerlist_cur_selected < 0)
				? CheckState.Unchecked
				: CheckedEnrolledPlayers.GetItemCheckState(enrolledplayerlist_cur_selected);
		}

		/// <summary>
		/// Acts only when the button is released over the item it was pressed on. It loads the
		/// enrollee's team or player faction into the dropdown and checks the player fields, then
		/// calls UpdateEnroll. The flag passed is true when the same row was already the current
		/// one. The returned state is then applied to the list item.
		/// </summary>
		private void CheckedEnrolledPlayers_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//If the mouse hasn't changed index positions,
			//resume the procedure
			int intIndex = CheckedEnrolledPlayers.IndexFromPoint(e.X, e.Y);
			if (intIndex != enrolledplayerlist_cur_selected)
			{
				return;
			}

			//Nothing is selected, so leave
			if (enrolledplayerlist_cur_selected == -1)
			{
				return;
			}

			//Save off the values as an enrollee
			simplePlayerInfo enrollee = (simplePlayerInfo)CheckedEnrolledPlayers.Items[enrolledplayerlist_cur_selected];

			if ((Globals.CurTournament != null) && Globals.CurTournament.IsEnrolled(enrollee.ude))
			{
				string strFaction = "";

				//Find the faction, and setup the faction selection
				if (Globals.CurTournament.IsTeamEvent)
				{
					TeamClass objTeam = Globals.CurTournament.GetTeamByPlayer(enrollee.ude);
					strFaction = objTeam.Faction;
				}
				else
				{
					strFaction = Globals.CurTournament.players.Find(enrollee.ude).Faction;
				}

				//Setup the index to "No Faction Assigned"
				this.ddlAddPlayerFaction.SelectedIndex = 0;
				foreach (ddItem item in this.ddlAddPlayerFaction.Items)
				{
					if (item.DDValue == strFaction)
					{
						this.ddlAddPlayerFaction.SelectedItem = item;
						break;
					}
				}
			}

			//Regardless of whether or not the player is enrolled, we check the player's
			//biographical info. If the biographical info is not verified, then we 
			//uncheck the box and return out of the method
			if (!this.VerifyPlayerFields())
			{
				SetCheckedPlayerState(enrollee, CheckState.Unchecked);
				return;
			}
                    
			ddItem objFaction = (ddItem)this.ddlAddPlayerFaction.SelectedItem;
			enrollee.faction = objFaction.DDValue;

			//Verify that the change was made (hasn't been deleted)
			CheckState objRefreshState = UpdateEnroll(enrollee, enrolledplayerlist_prev_selected == enrolledplayerlist_cur_selected);

			// In the enrolled-only view an unenrolled player is taken out of the list rather than
			// shown unchecked, and the current index is reset to -1.
			if ((objRefreshState == CheckState.Unchecked) && this.checkEnrolledOnly.Checked)
			{
				//Remove the player from the list
				RemovePlayerFromCheckedList(enrollee);
				enrolledplayerlist_cur_selected = -1;
			}
			else
			{
				SetCheckedPlayerState(enrollee, objRefreshState);
			}

			// A newly enrolled grand melee player with 0 points gets 1 point and is saved; a
			// player who already has points is left unchanged.
			if ((objRefreshState == CheckState.Checked) && (Globals.CurTournament != null) && Globals.CurTournament.IsGrandMeleeStyle)
			{
				PlayerClass objPlayer = Globals.CurTournament.players.Find(enrollee.ude);

				if ((objPlayer != null) && (objPlayer.GrandMeleePoints == 0))
				{
					objPlayer.GrandMeleePoints++;
					Globals.CurTournament.WritePlayerToDB(objPlayer);
				}
			}

			EnableControls();
			UpdateStatusbar();
		}

		/// <summary>
		/// Mirrors the list selection into Globals.currentPlayer and the ID boxes and loads the
		/// add-player details; with nothing selected the player fields are reset and the add
		/// controls disabled.
		/// </summary>
		private void CheckedEnrolledPlayers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//Set the global reference to whatever is selected in the list
			if (this.CheckedEnrolledPlayers.SelectedItem != null)
			{
				simplePlayerInfo objPlayer = (simplePlayerInfo)this.CheckedEnrolledPlayers.SelectedItem;
				Globals.currentPlayer = objPlayer;
				this.cbxTemporaryID.Checked = false;

				//Update the player to whatever the enrolled player has
				this.txtPlayerId.Text = objPlayer.ude;
				this.txtAddPlayerID.Text = objPlayer.ude;

				//Change the state of the adjustment controls to editable
				EnableAddControls(true);

				//Load up the player info

				LoadAddPlayerInfo();
			}
			else
			{
				this.txtPlayerId.Text = "";
				ResetPlayerInfo();

				//Change the state of the adjustment controls to editable
				EnableAddControls(false);
			}			
		}

		/// <summary>
		/// Acts on the first entry of selected_player_label, which PlayerSubMenu_MouseDown fills
		/// before showing the menu; penalty and info are disabled there for team events.
		/// </summary>
		private void subMenuPlayerPenalty_Click(object sender, System.EventArgs e)
		{
			if (selected_player_label.Count > 0)
			{
				EnterPenalty(((PlayerClass)selected_player_label[0]));
			}
		}

		private void subMenuPlayerHistory_Click(object sender, System.EventArgs e)
		{
			if (selected_player_label.Count > 0)
			{
				PlayerHistory player_history = new PlayerHistory();
				// History takes the entry as BaseEnrolleeClass, so it serves both players and
				// teams.
				player_history.player = (BaseEnrolleeClass)selected_player_label[0];
				player_history.ShowDialog();
				player_history.Dispose();
			}
		}

		private void subMenuPlayerInfo_Click(object sender, System.EventArgs e)
		{
			if (selected_player_label.Count > 0)
			{
				PlayerClass player = (PlayerClass)selected_player_label[0];

				this.txtAddPlayerID.Text = player.ID;
				// Shows the player by putting the ID in the add-player box and switching to the
				// Add tab.
				this.MainTabControl.SelectedTab = this.Add;
			}
		}

		/// <summary>
		/// On a right click over a match label while a match is selected, it picks seat 1 for
		/// lblMatchP1 and seat 2 otherwise. It adds that seat's player (individual event, valid
		/// PID) or team (team event, valid team ID) to selected_player_label. The menu opens 3
		/// pixels up and left of the click, and only if something was added.
		/// </summary>
		private void PlayerSubMenu_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Globals.CurTournament == null)
				return;

			if ((e.Button == System.Windows.Forms.MouseButtons.Right) 
				&& (Globals.CurTournament.currentMatchSelected != null))
			{
				//Only active if there's a player to actually do stuff with
				subMenuPlayerInfo.Enabled = !Globals.CurTournament.IsTeamEvent;
				subMenuPlayerPenalty.Enabled = !Globals.CurTournament.IsTeamEvent;

				System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
				selected_player_label.Clear();

				if (label.Name == lblMatchP1.Name)
				{
					if (Globals.CurTournament.IsIndividualEvent && Globals.PID.IsValidPid(Globals.CurTournament.currentMatchSelected.player1.ID))
					{
						selected_player_label.Add(Globals.CurTournament.currentMatchSelected.player1);
					}
					else if (Globals.CurTournament.IsTeamEvent && Globals.PID.IsValidTeamID(Globals.CurTournament.currentMatchSelected.team1.ID))
					{
						selected_player_label.Add(Globals.CurTournament.currentMatchSelected.team1);
					}
				}
				else
				{
					if (Globals.CurTournament.IsIndividualEvent && Globals.PID.IsValidPid(Globals.CurTournament.currentMatchSelected.player2.ID))
					{
						selected_player_label.Add(Globals.CurTournament.currentMatchSelected.player2);
					}
					else if (Globals.CurTournament.IsTeamEvent && Globals.PID.IsValidTeamID(Globals.CurTournament.currentMatchSelected.team2.ID))
					{
						selected_player_label.Add(Globals.CurTournament.currentMatchSelected.team2);
					}
				}

				if (selected_player_label.Count > 0)
				{
					PlayerSubMenu.Show(label, new Point(e.X - 3, e.Y - 3));
				}
			}
		}

		private void listClosedTournaments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		/// <summary>
		/// Only in the pairings view: returns the first match in matchList whose HasTable accepts
		/// the text and selects its grid row; returns null when none matches. Exceptions are
		/// caught, so the result is then whatever was found before the failure.
		/// </summary>
		private Matchup SelectDataGridRow(string table)
		{
			Matchup match = null;

			try
			{
				if ((Globals.ShowStandings == Globals.DisplayType.Pairings) && (Globals.CurTournament != null))
				{
					foreach (Matchup m in Globals.CurTournament.pairings.matchList)
					{
						if (m.HasTable(table))
						{
							match = m;
							break;
						}
					}

					if (match != null)
					{
						SelectDataGridRow(match);
					}
				}
			}
			catch (Exception E)
			{
				string msg = E.Message;
			}

			return match;
		}

		/// <summary>
		/// Walks every grid row: the row whose match has the target's table becomes the current
		/// cell and the others are unselected. Only rows below VisibleRowCount are touched. It then
		/// makes the target the current match if its table differs and shows its table info, or
		/// clears the info when the table is -1.
		/// </summary>
		private void SelectDataGridRow(Matchup target_match)
		{
			try
			{
				if ((Globals.ShowStandings == Globals.DisplayType.Pairings) && (Globals.CurTournament != null))
				{
					for (int i = 0; i < dsPairings.Tables["Pairings"].Rows.Count; i++) //must be foreach changed to for
					{
						object objDataRow = dsPairings.Tables["Pairings"].Rows[i]["Matchup"];

						if ((objDataRow != null) &&
							(objDataRow.GetType() == typeof(Matchup)))
						{
							Matchup match = (Matchup)objDataRow;
							if (match.CompareTable(target_match) == 0)
							{
								if (i < this.dgListPairings.VisibleRowCount)
								{
									// The column alternates between 0 and 1 ((col + 1) % 2), so
									// column 0 becomes 1 and 1 becomes 0.
									int intCol = (this.dgListPairings.CurrentCell.ColumnNumber + 1) % 2;
									this.dgListPairings.CurrentCell = new DataGridCell(i, intCol);
								}
							}
							else
							{
								if (i < this.dgListPairings.VisibleRowCount)
								{
									this.dgListPairings.UnSelect(i);
								}
							}
						}
					}

					//Update the display label (in the edit box, for
					//quick results)
					if ((Globals.CurTournament.currentMatchSelected == null) 
						||
						(target_match.CompareTable(Globals.CurTournament.currentMatchSelected) != 0))
					{
						Globals.CurTournament.currentMatchSelected = target_match;
					}

					if ((Globals.CurTournament.currentMatchSelected != null) 
						&& (Globals.CurTournament.currentMatchSelected.table == -1))
					{
						DisplayTableInfo(null);
					}
					else
					{
						DisplayTableInfo(Globals.CurTournament.currentMatchSelected);
					}
				}
			}
			catch (Exception E)
			{
				string msg = E.Message;
			}

		}


		#region ListView Events

		private void chkArchiveShowAllClosedTournaments_CheckedChanged(object sender, System.EventArgs e)
		{
			LoadClosed(chkArchiveShowAllClosedTournaments.Checked);
			// Remove is offered only in the filtered view and only while a tournament is selected.
			this.btnRemoveFromList.Enabled = (!this.chkArchiveShowAllClosedTournaments.Checked
				&& (this.listClosedTournaments.SelectedIndex != -1));
		}

		#endregion
		

		#region CheckedEnrolledPlayers

		/// <summary>
		/// Keyboard handling for the enrolled list. A letter jumps to the index equal to the count
		/// of players whose last name starts with an earlier letter. With Adams, Baker, Cole,
		/// pressing C gives 2, which is Cole when the list is in last-name order. If every name
		/// sorts earlier, the count equals Items.Count and the index is kept. Arrows keep the
		/// current index and Space reapplies the check state saved at the last mouse down.
		/// </summary>
		private void CheckedEnrolledPlayers_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//Note, this handles it so that handling the list as a list
			//is significantly faster than selecting players from a list
			int intCurrIndex = this.CheckedEnrolledPlayers.SelectedIndex;

			//If it's a character key, we're doing a search
			if ((e.KeyCode >= Keys.A) && (e.KeyCode <= Keys.Z))
			{
				int newindex = 0;
				//Do a count of all the "lesser" entries in the list, and
				//select that index
				string strKey = e.KeyCode.ToString().ToLower();
				foreach (simplePlayerInfo o in this.CheckedEnrolledPlayers.Items)
				{
					if ((o.lastname.ToLower().Substring(0, 1).CompareTo(strKey)) < 0)
						newindex++;
				}

				//Outside the valid bounds, so don't do anything
				if (newindex < this.CheckedEnrolledPlayers.Items.Count)
				{
					intCurrIndex = newindex;
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				if (this.CheckedEnrolledPlayers.Items.Count > 0)
				{
					intCurrIndex = Math.Min(this.CheckedEnrolledPlayers.SelectedIndex, this.CheckedEnrolledPlayers.Items.Count);
				}
			}
			else if (e.KeyCode == Keys.Up)
			{
				if (this.CheckedEnrolledPlayers.Items.Count > 0)
				{
					intCurrIndex = Math.Max(0, this.CheckedEnrolledPlayers.SelectedIndex);			
				}
			}
			else if (e.KeyCode == Keys.Space)
			{
				if (intCurrIndex >= 0)
				{
					this.CheckedEnrolledPlayers.SetItemCheckState(intCurrIndex, this.enrolledplayerlist_prev_check_state);
				}
			}

			this.CheckedEnrolledPlayers.ClearSelected();
			this.CheckedEnrolledPlayers.SelectedIndex = intCurrIndex;
			this.enrolledplayerlist_cur_selected = intCurrIndex;
			// Marks the key as handled once the selection and enrolledplayerlist_cur_selected are
			// set.
			e.Handled = true;
		}

		#endregion

		#region Quick Print

		/// <summary>
		/// Copy counts for PrintPairings: a quick print is one set.
		/// </summary>
		private class PageMode
		{
			public const int Quick = 1;
		}

		private void menuQuickPrintPairings_Click(object sender, System.EventArgs e)
		{
			PrintPairings(PageMode.Quick);
		}

		#endregion


		#region Window

		/// <summary>
		/// In the normal window state, if the working area is no larger than 800x600 in either
		/// direction, the minimum size becomes the working area. The window is then placed at the
		/// VirtualScreen origin with that size; a 1024x568 area gives a 1024x568 window.
		/// </summary>
		private void MantisMainForm_Resize(object sender, System.EventArgs e)
		{
			Form objForm =  (Form)sender;
			if (objForm.WindowState == FormWindowState.Normal)
			{

				//Retrieve the screen size (the app's design size)
				System.Drawing.Size objScreenSize = new System.Drawing.Size(800, 600);

				//This is the check for if it's too small.  All of the following rectangles
				//and sizes are zero indexed though, so the calculations should be fine
				//for shutting off the resizing
				if ((System.Windows.Forms.SystemInformation.WorkingArea.Height <= objScreenSize.Height)
					|| (System.Windows.Forms.SystemInformation.WorkingArea.Width <= objScreenSize.Width))
				{
					//Create a new minimum size
					this.MinimumSize = new Size(
						System.Windows.Forms.SystemInformation.WorkingArea.Width,
						System.Windows.Forms.SystemInformation.WorkingArea.Height);

					//Now reset the size and position of the window to fit in
					//the UI entirely (in this case, it's the WorkingArea size,
					//which is the full amount of space for the app to be displayed)
					Rectangle objNewBounds = new Rectangle(
						System.Windows.Forms.SystemInformation.VirtualScreen.Location,
						this.MinimumSize);

					this.DesktopBounds = objNewBounds;
					this.StartPosition = FormStartPosition.CenterScreen;
				}
			}
		}

		#endregion



		#region Help Items
		private void menuItemVersionAbout_Click(object sender, System.EventArgs e)
		{
			VersionForm aboutbox = new VersionForm();
			aboutbox.ShowDialog();
			aboutbox.Dispose();
		}
		#endregion

		#region Timer
		/// <summary>
		/// Builds the seven controls for one timer, adds them to panelTimerTournList and stores
		/// each on the TimerData, so later timer code reaches them through data rather than by
		/// searching. Every Name ends in the TimerID; the three buttons share handlers and use that
		/// suffix to tell the timers apart.
		/// </summary>
		private void AddTimerControls(TimerData data)
		{
			//First a numeric up/down
			NumericUpDown updTimer = new MantisNumericUpDown();
			updTimer.Name = string.Format("timer_updn_interval_{0}", data.TimerID);
			// The up/down steps in 5-minute units and starts at the remaining whole minutes.
			updTimer.Increment = 5;
			int intMinutes = Math.Max(0, Utility.ConvertToInt(data.spanTimeRemaining.TotalMinutes));
			updTimer.Maximum = Math.Max(updTimer.Maximum, intMinutes);
			updTimer.Value = intMinutes;
			panelTimerTournList.Controls.Add(updTimer);
			data.UINumericUpDown = updTimer;

			//Next a progress bar
			ProgressBar barProgress = new ProgressBar();
			barProgress.Name = string.Format("timer_bar_progress_{0}", data.TimerID);
			barProgress.Minimum = 0;
			// The bar runs from 0 to the remaining minutes (never below 0) and starts full: 50
			// minutes left gives range 0–50 with value 50, stepping by 1.
			barProgress.Maximum = Math.Max(0, Utility.ConvertToInt(data.spanTimeRemaining.TotalMinutes));
			barProgress.Value = barProgress.Maximum;
			barProgress.Step = 1;
			panelTimerTournList.Controls.Add(barProgress);
			data.UIProgressbar = barProgress;

			//Next start button
			MantisButton btnStart = new MantisButton();
			btnStart.Text = objGlobal.GetString("tab_timer_start");
			btnStart.Name = string.Format("timer_btn_start_{0}", data.TimerID);
			btnStart.Click += new System.EventHandler(this.mantisButtonTimerTourn1_Click);
			panelTimerTournList.Controls.Add(btnStart);
			data.UIStartButton = btnStart;

			//Next Set Button
			btnStart = new MantisButton();
			btnStart.Text = objGlobal.GetString("tab_timer_set");
			btnStart.Name = string.Format("timer_btn_set_{0}", data.TimerID);
			btnStart.Click += new System.EventHandler(this.mantisButtonTimerReset1_Click);
			panelTimerTournList.Controls.Add(btnStart);
			data.UISetButton = btnStart;

			//Next Delete Button
			btnStart = new MantisButton();
			btnStart.Text = objGlobal.GetString("tab_timer_delete");
			btnStart.Name = string.Format("timer_btn_delete_{0}", data.TimerID);
			btnStart.Click += new System.EventHandler(this.mantisButtonTimerDelete1_Click);
			panelTimerTournList.Controls.Add(btnStart);
			data.UIDeleteButton = btnStart;

			//Next tournament name label
			Label labelTournName = new Label();
			labelTournName.Text = data.TournamentName;
			labelTournName.Name = string.Format("timer_label_tourn_{0}", data.TimerID);
			labelTournName.BackColor = Color.Transparent;
			labelTournName.TextAlign = ContentAlignment.MiddleLeft;
			panelTimerTournList.Controls.Add(labelTournName);
			data.UITournamentName = labelTournName;

			//Finally countdown label
			labelTournName = new Label();
			labelTournName.Text = data.ReadableTimeSpan;
			labelTournName.Name = string.Format("timer_label_span_{0}", data.TimerID);
			labelTournName.BackColor = Color.Transparent;
			labelTournName.TextAlign = ContentAlignment.MiddleLeft;
			panelTimerTournList.Controls.Add(labelTournName);
			data.UITimeSpan = labelTournName;
		}
		#endregion


		#endregion
	}
}
