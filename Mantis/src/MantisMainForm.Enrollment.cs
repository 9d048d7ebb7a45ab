/*
 * Backs the enrollment, team-building, ID-entry, member-search and player-list printing parts of
 * the main tournament form. The two enroll methods take a player or team the user toggled and
 * decide, with confirmation dialogs, whether to add, re-enroll, drop or delete it in
 * Globals.CurTournament. They return the check state the list item should show: Checked for
 * enrolled, Indeterminate for dropped, Unchecked for not enrolled. Team editing shares
 * Globals.currentTeam with ResetTeamInfo and UpdateTeamPlayerDisplay, which redraw the player
 * slots from it. btnPrintPlayers_Click resets pageno, seatno and custom_page_breaks before each
 * Print call, and printPlayerList_PrintPage consumes that state page by page.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Resources;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using DBTools;
using System.Timers;
using System.Text;

namespace Mantis
{
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Toggles a team's enrollment and returns the check state its list item should take. The
		/// size limits are checked first, so a team outside TeamSizeMinimum..TeamSizeMaximum is
		/// never added or looked up. When CanBeDrop is false, a toggle on an enrolled, undropped
		/// team changes nothing.
		/// </summary>
		private CheckState UpdateTeamEnroll( TeamClass new_team, bool CanBeDrop )
		{
			if (Globals.CurTournament == null)
			{
				return CheckState.Unchecked;
			}

			if (new_team.PlayerCount < Globals.CurTournament.TeamSizeMinimum)
			{
				MessageBox.Show(objGlobal.GetString("team_insufficient_players"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				return CheckState.Unchecked;
			}
			else if (new_team.PlayerCount > Globals.CurTournament.TeamSizeMaximum)
			{
				MessageBox.Show(objGlobal.GetString("team_too_many_players"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				return CheckState.Unchecked;
			}

			// BinarySearch is only meaningful on a list sorted by the same key its comparer uses,
			// so the teams are sorted by ID first; a negative pos means no team has this ID.
			Globals.CurTournament.Teams.SortById();
			int pos = Globals.CurTournament.Teams.BinarySearch(new_team, new TeamClass.TeamClassComparerID());

			if (pos < 0)  //New team
			{
				// Once a round is active in a regular event (not playoffs, not single
				// elimination), adding a team needs the user's confirmation; in round 0 or in
				// playoffs it is added without a prompt.
				if (Globals.CurTournament.ActiveRound > 0 &&
					!Globals.CurTournament.IsPlayoffs &&
					!Globals.CurTournament.IsSingleElim)
				{
					string msg = objGlobal.GetString("team_enroll_alert_late_add") + "\r\n" +
						objGlobal.GetString("team_enroll_alert_late_add2");
					string title = objGlobal.GetString("team_enroll_alert_lbl_late_add");

					if (MessageBox.Show(msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
						return CheckState.Unchecked;
					}
				}

				if (AddToLocalTeams(new_team, Globals.CurTournament))
				{
					return CheckState.Checked;
				}
				else
				{
					return CheckState.Unchecked;
				}
			}
			else
			{
				TeamClass old_team = (TeamClass)Globals.CurTournament.Teams[pos];

				// A dropped team is offered for re-enrollment; cancelling returns Indeterminate so
				// the item keeps showing the team as dropped.
				if (old_team.DropFlag)
				{
					if (MessageBox.Show(objGlobal.GetString("team_enroll_alert_team_drop"),
						objGlobal.GetString("team_enroll_alert_reenroll"),
						MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						return CheckState.Indeterminate;
					}
					else
					{
						if (Globals.CurTournament.ReEnroll(old_team))
						{
							return CheckState.Checked;
						}
						else
						{
							return CheckState.Indeterminate;
						}
					}
				}
				else
				{
					if (!CanBeDrop)
						return CheckState.Checked;

					// Before the first round the team is removed outright, and each member is
					// taken out of LocalPlayerList through a simplePlayerInfo built from that
					// player.
					if (Globals.CurTournament.ActiveRound < 1)
					{
						Globals.CurTournament.RemoveTeam(old_team);

						for (int i = 0 ; i < old_team.PlayerCount ; ++i)
						{
							PlayerClass tempplayer = old_team.GetPlayer(i);

							simplePlayerInfo cur = new simplePlayerInfo(tempplayer);
							LocalPlayerList.Remove(cur);
						}

						return CheckState.Unchecked;
					}
					else
					{
						// After play has started the team is dropped rather than removed, and only
						// after confirmation; a failed drop leaves it Checked.
						if (MessageBox.Show(objGlobal.GetString("team_enroll_msg_drop"),
							objGlobal.GetString("err_alert"),
							MessageBoxButtons.OKCancel) == DialogResult.Cancel)
						{
							return CheckState.Checked;
						}

						if (Globals.CurTournament.DropPlayer(old_team, true))
						{
							return CheckState.Indeterminate;
						}
						else
						{
							return CheckState.Checked;
						}
					}
				}
			}
		}

		/// <summary>
		/// Toggles one player's enrollment and returns the check state the item should show. In a
		/// team event it builds or switches Globals.currentTeam instead of enrolling directly.
		/// Otherwise it adds, re-enrolls, deletes or drops the player depending on the active
		/// round, the drop flag and the grand melee style.
		/// </summary>
		private CheckState UpdateEnroll(simplePlayerInfo spi, bool CanBeDrop)
		{
			if (Globals.CurTournament == null)
			{
				return CheckState.Unchecked;
			}

			// An existing player record is reused with its names and faction refreshed from spi;
			// otherwise a new one is built, so found_player is never null below.
			PlayerClass found_player = Globals.CurTournament.players.Find(spi.ude);
			if (found_player == null)
			{
				found_player = new PlayerClass(spi);
			}
			else
			{
				found_player.FirstName = spi.firstname;
				found_player.LastName = spi.lastname;
				found_player.Faction = spi.faction;
			}

			if (Globals.CurTournament.IsTeamEvent)
			{
				if (Globals.currentTeam == null)
				{
					Globals.currentTeam = new TeamClass();
				}

				// Three cases follow: the player is on no team, is on the team being edited, or is
				// on some other team.
				TeamClass found_team = Globals.CurTournament.GetTeamByPlayer(spi.ude);
				if (found_team == null)					//Player is not in any teams
				{
					// HasPlayer short-circuits so a player already on the team is not added twice;
					// when AddPlayer returns false the team is still redrawn but the item stays
					// Unchecked.
					if (Globals.currentTeam.HasPlayer(spi.ude) || Globals.currentTeam.AddPlayer(found_player))
					{
						// The team's faction is taken from ddlTeamFaction each time a player
						// joins; the cast assumes the selected item is a ddItem.
						ddItem itmFct = (ddItem)(this.ddlTeamFaction.SelectedItem);
						Globals.currentTeam.Faction = itmFct.DDValue;

						// ResetTeamInfo clears team_modified, so it is set to true only after that
						// call.
						ResetTeamInfo(Globals.currentTeam);
						team_modified = true;

						if (Globals.currentTeam.DropFlag)
							return CheckState.Indeterminate;
						else
							return CheckState.Checked;
					}
					else
					{
						ResetTeamInfo(Globals.currentTeam);
						team_modified = true;
						return CheckState.Unchecked;
					}
				}
				else if (found_team.ID == Globals.currentTeam.ID)	//Player is in the updated team
				{
					if (Globals.currentTeam.HasPlayer(spi.ude) || Globals.currentTeam.AddPlayer(found_player))
					{
						ResetTeamInfo(Globals.currentTeam);
						team_modified = true;

						if (Globals.currentTeam.DropFlag)
							return CheckState.Indeterminate;
						else
							return CheckState.Checked;
					}
					else
					{
						return CheckState.Unchecked;
					}
				}
				else							//Player is in a different team
				{
					// Before switching to the player's own team, the list item of the team being
					// edited is refreshed; a team whose ID is "-1" is forced to Unchecked.
					if (Globals.currentTeam.ID == "-1")
					{
						SetTeamCheckState(Globals.currentTeam, CheckState.Unchecked);
					}
					else
					{
						SetTeamCheckState(Globals.currentTeam);
					}

					Globals.currentTeam = found_team;

					if (Globals.currentTeam != null)
					{
						// Selects the list entry whose text exactly matches the team's ToString,
						// keeping the list in step with the team now being edited.
						this.chkTeamList.SelectedIndex = this.chkTeamList.FindStringExact(Globals.currentTeam.ToString());
					}

					ResetTeamInfo(Globals.currentTeam);
					team_modified = true;

					if (Globals.currentTeam != null)
					{
						if (!Globals.currentTeam.DropFlag)
							return CheckState.Checked;
						else
							return CheckState.Indeterminate;
					}
					else
					{
						return CheckState.Unchecked;
					}
				}
			}
			else
			{
				if (!Globals.CurTournament.IsEnrolled(spi.ude))
				{
					ddItem itmFct = (ddItem)(this.ddlAddPlayerFaction.SelectedItem);

					if (Globals.CurTournament.IsTeamEvent)
					{
						if (Globals.currentTeam == null)
						{
							Globals.currentTeam = new TeamClass();
							Globals.currentTeam.AddPlayer(found_player);
							Globals.currentTeam.Faction = itmFct.DDValue;
							ResetTeamInfo(Globals.currentTeam);
							return CheckState.Checked;
						}
						else
						{
							//Already added this player to the team list
							if (Globals.currentTeam.HasPlayer(spi.ude))
								return CheckState.Checked;

							//Must have less than the maximum team size
							if (Globals.CurTournament.ActiveRound < 1 && Globals.currentTeam.AddPlayer(found_player))
							{
								Globals.currentTeam.Faction = itmFct.DDValue;
								ResetTeamInfo(Globals.currentTeam);
								return CheckState.Checked;
							}
							else
							{
								return CheckState.Unchecked;
							}
						}
					}
					else
					{
						// Same late-add confirmation as for teams: needed only once a round is
						// active outside playoffs and single elimination.
						if (Globals.CurTournament.ActiveRound > 0 &&
							!Globals.CurTournament.IsPlayoffs &&
							!Globals.CurTournament.IsSingleElim)
						{
							string msg = objGlobal.GetString("tab1_alert_late_add") + "\r\n" +
								objGlobal.GetString("tab1_alert_late_add2");
							string title = objGlobal.GetString("tab1_alert_lbl_late_add");

							if (MessageBox.Show(msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
							{
								return CheckState.Unchecked;
							}
						}

						// Pairings are reloaded after a successful add so the new player appears
						// in them.
						if (AddToLocalPlayers(spi, Globals.CurTournament))
						{
							LoadPairing();
							return CheckState.Checked;
						}
						else
						{
							return CheckState.Unchecked;
						}
					}
				}
				else if (Globals.CurTournament.IsTeamEvent)
				{
					if (Globals.CurTournament.ActiveRound < 1)
					{
						if (Globals.currentTeam != null)
						{
							if (Globals.currentTeam.HasPlayer(spi.ude))
							{
								Globals.CurTournament.players.RemovePlayer(found_player);
								this.ResetTeamInfo(Globals.currentTeam);
								return CheckState.Unchecked;
							}
						}
						else
						{
							Globals.currentTeam = new TeamClass();
							Globals.currentTeam.AddPlayer(found_player);
							this.ResetTeamInfo(Globals.currentTeam);
						}
					}

					return CheckState.Checked;
				}
				else
				{
					// A dropped player is offered re-enrollment. With more than one pod a warning
					// is shown first, but re-enrollment still goes ahead.
					if (found_player.DropFlag)
					{
						if (MessageBox.Show(
							objGlobal.GetString("main_msg_player_drop"),
							objGlobal.GetString("main_msg_reenroll"),
							MessageBoxButtons.OKCancel) == DialogResult.Cancel)
						{
							return CheckState.Indeterminate;
						}
						else
						{
							if (Globals.CurTournament.PodCount > 1)
							{
								MessageBox.Show(objGlobal.GetString("add_player_late_add_with_pods_warning"), objGlobal.GetString("tab1_Error_Title3"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}

							if (Globals.CurTournament.ReEnroll(found_player))
							{
								LoadPairing();
								return CheckState.Checked;
							}
							else
							{
								return CheckState.Indeterminate;
							}
						}
					}
					else if (Globals.CurTournament.IsGrandMeleeStyle)
					{
						if (CanBeDrop)
						{
							if (MessageBox.Show(objGlobal.GetString("main_msg_drop_grand_melee"),
								objGlobal.GetString("err_alert"),
								MessageBoxButtons.OKCancel) == DialogResult.Cancel)
							{
								return CheckState.Checked;
							}

							if (Globals.CurTournament.DeletePlayer(found_player))
								return CheckState.Unchecked;
							else
								return CheckState.Checked;
						}
						else
						{
							return CheckState.Checked;
						}
					}
					else if (CanBeDrop)
					{
						// Before round 1 the player is deleted without a prompt; after that the
						// player is dropped, after confirmation, and shown as Indeterminate.
						if (Globals.CurTournament.ActiveRound < 1)
						{
							if (Globals.CurTournament.DeletePlayer(found_player))
								return CheckState.Unchecked;
							else
								return CheckState.Checked;
						}
						else
						{
							if (MessageBox.Show(objGlobal.GetString("main_msg_drop"),
								objGlobal.GetString("err_alert"),
								MessageBoxButtons.OKCancel) == DialogResult.Cancel)
							{
								return CheckState.Checked;
							}

							if (Globals.CurTournament.DropPlayer(found_player, true))
								return CheckState.Indeterminate;
							else
								return CheckState.Checked;
						}
					}
					else
					{
						// With CanBeDrop false, an enrolled player stays Checked and nothing
						// changes.
						return CheckState.Checked;
					}
				}
			}
		}

		/// <summary>
		/// Clears the single-player entry fields; selecting index 0 needs the faction list to be
		/// non-empty.
		/// </summary>
		private void ResetPlayerInfo()
		{
			Globals.currentPlayer = null;
			this.txtFirstName.Text = "";
			this.txtLastName.Text = "";
			this.ddlAddPlayerFaction.SelectedIndex = 0;
		}

		/// <summary>
		/// With a team, makes it Globals.currentTeam and shows its name, faction and player slots.
		/// With null, clears every slot and starts a fresh TeamClass. Either way team_modified ends
		/// false.
		/// </summary>
		private void ResetTeamInfo(TeamClass newTeam)
		{
			this.lblTeamsPlayer1.Text = "A";
			this.lblTeamsPlayer2.Text = "B";
			this.lblTeamsPlayer3.Text = "C";

			if (newTeam != null)
			{
				Globals.currentTeam = newTeam;

				// A locked team's players cannot be removed, so the delete buttons follow the
				// Locked flag.
				this.btnTeamsDeletePlayer1.Enabled = (!newTeam.Locked);
				this.btnTeamsDeletePlayer2.Enabled = (!newTeam.Locked);
				this.btnTeamsDeletePlayer3.Enabled = (!newTeam.Locked);

				this.txtTeamName.Text = newTeam.Name;
				// FindString returns -1 when no item matches; Math.Max turns that into 0, so an
				// unknown faction shows the first entry.
				this.ddlTeamFaction.SelectedIndex = Math.Max(0,this.ddlTeamFaction.FindString(newTeam.Faction));

				// Each slot up to TeamSizeMaximum is redrawn from the team;
				// UpdateTeamPlayerDisplay blanks a slot whose player is a bye with empty names.
				for (int i = 0 ; i < Globals.CurTournament.TeamSizeMaximum ; ++i)
				{
					UpdateTeamPlayerDisplay(i, Globals.currentTeam.GetPlayer(i));
				}

				SetTeamCheckState(newTeam);
			}
			else
			{
				// An unsaved team (ID "-1") is unchecked in the list before it is replaced.
				if (Globals.currentTeam != null)
				{
					string id = Globals.currentTeam.ID;
					if (id == (-1).ToString())
						SetTeamCheckState(Globals.currentTeam, CheckState.Unchecked);
				}

				// With no tournament open, the previous currentTeam reference is left in place.
				if (Globals.CurTournament != null)
				{
					Globals.currentTeam = new TeamClass();
				}

				this.txtTeamName.Text = "";

				this.txtTeamPlayerA_UDE.Text =
					this.txtTeamPlayerA_FirstName.Text =
					this.txtTeamPlayerA_LastName.Text = "";
				this.txtTeamPlayerB_UDE.Text =
					this.txtTeamPlayerB_FirstName.Text =
					this.txtTeamPlayerB_LastName.Text = "";
				this.txtTeamPlayerC_UDE.Text =
					this.txtTeamPlayerC_FirstName.Text =
					this.txtTeamPlayerC_LastName.Text = "";

				this.txtTeamPlayerA_UDE.Enabled = true;
				this.txtTeamPlayerB_UDE.Enabled = true;
				this.txtTeamPlayerC_UDE.Enabled = true;

				this.radioTeamPlayerA_UDE.Checked = true;
				this.radioTeamPlayerB_UDE.Checked = true;
				this.radioTeamPlayerC_UDE.Checked = true;

				this.radioTeamPlayerA_UDE.Enabled = this.radioTeamPlayerA_TempUDE.Enabled = true;
				this.radioTeamPlayerB_UDE.Enabled = this.radioTeamPlayerB_TempUDE.Enabled = true;
				this.radioTeamPlayerC_UDE.Enabled = this.radioTeamPlayerC_TempUDE.Enabled = true;

				this.btnTeamsDeletePlayer1.Enabled = true;
				this.btnTeamsDeletePlayer2.Enabled = true;
				this.btnTeamsDeletePlayer3.Enabled = true;

				this.btnTeamsUpdate.Text = objGlobal.GetString("tab1_Error_Title3_teams");

				this.ddlTeamFaction.SelectedIndex = 0;
			}

			this.team_modified = false;
		}

		/// <summary>
		/// Fills one team slot on the form: pos 0, 1 and 2 map to the A, B and C controls.
		/// </summary>
		private void UpdateTeamPlayerDisplay(int pos, PlayerClass player)
		{
			RadioButton radio_played_rated = null;
			RadioButton radio_temp_id = null;
			TextBox txt_ude = null;
			TextBox txt_first = null;
			TextBox txt_last = null;

			switch (pos)
			{
				case 0:
					radio_played_rated = this.radioTeamPlayerA_UDE;
					radio_temp_id = this.radioTeamPlayerA_TempUDE;
					txt_ude = this.txtTeamPlayerA_UDE;
					txt_first = this.txtTeamPlayerA_FirstName;
					txt_last = this.txtTeamPlayerA_LastName;
					break;
				case 1:
					radio_played_rated = this.radioTeamPlayerB_UDE;
					radio_temp_id = this.radioTeamPlayerB_TempUDE;
					txt_ude = this.txtTeamPlayerB_UDE;
					txt_first = this.txtTeamPlayerB_FirstName;
					txt_last = this.txtTeamPlayerB_LastName;
					break;
				case 2:
					radio_played_rated = this.radioTeamPlayerC_UDE;
					radio_temp_id = this.radioTeamPlayerC_TempUDE;
					txt_ude = this.txtTeamPlayerC_UDE;
					txt_first = this.txtTeamPlayerC_FirstName;
					txt_last = this.txtTeamPlayerC_LastName;
					break;
			}

			// A bye with no names is treated as an empty slot: the ID box is cleared and editable,
			// and the default ID radio is checked.
			if (player.IsBye && player.FirstName.Length == 0 && player.LastName.Length == 0)
			{
				txt_ude.Text = txt_first.Text = txt_last.Text = "";
				txt_ude.Enabled = true;
				radio_played_rated.Checked = true;
				radio_played_rated.Enabled = radio_temp_id.Enabled = true;
			}
			else
			{
				//Hack to hide BYE ID's
				if (player.ID == "BYE")
				{
					// A BYE ID is shown as fixed placeholder text, and its box is disabled so it
					// cannot be edited.
					txt_ude.Text = "ATMPXXXXX";
					txt_ude.Enabled = false;
				}
				else
				{
					txt_ude.Text = player.ID;
					txt_ude.Enabled = true;
				}

				txt_first.Text = player.FirstName;
				txt_last.Text = player.LastName;

				// The radio shows whether the ID is a bye or temporary; both radios are locked
				// once a player fills the slot.
				if (player.IsBye || Globals.PID.IsTempID(player.ID))
					radio_temp_id.Checked = true;
				else
					radio_played_rated.Checked = true;

				radio_played_rated.Enabled = radio_temp_id.Enabled = false;
			}
		}

		private void CheckedEnrolledPlayers_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Records the selected item's check state before the key press changes it, in
			// enrolledplayerlist_prev_check_state.
			if (this.CheckedEnrolledPlayers.SelectedIndex >= 0)
				this.enrolledplayerlist_prev_check_state = this.CheckedEnrolledPlayers.GetItemCheckState(this.CheckedEnrolledPlayers.SelectedIndex);
		}

		private void txtPlayerId_Leave( object sender, System.EventArgs e )
		{
			// Keeps focus in txtPlayerId while it holds a non-empty ID that IsValidPid rejects; an
			// empty box lets the user move on.
			if ( this.IsDisposed)
			{
				return;
			}

			// if UDE field blank, don't worry; otherwise if invalid format, wait until user does something
			if ( this.txtPlayerId.Text != "" &&
				sender.GetType() == typeof( TextBox ) &&
				!Globals.PID.IsValidPid( this.txtPlayerId.Text ) )
			{
				this.txtPlayerId.Focus();
			}
		}

		/// <summary>
		/// Asks which list to print, then the printer. It prints the player list and, if there are
		/// teams, the team list as a second job.
		/// </summary>
		private void btnPrintPlayers_Click(object sender, EventArgs e)
		{
			DialogResult res = this.printPlayerLists.ShowDialog();
			if (res != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			// IncludeDrops is inverted here: excluding drops sets active_only, which the page
			// handler uses to filter players.
			this.active_only = !this.printPlayerLists.IncludeDrops;

			if (Globals.CurTournament.HasActivePlayers)
			{
				PrintDialog printDialog = new PrintDialog();
				printDialog.PrinterSettings = new PrinterSettings();

				res = printDialog.ShowDialog();
				if (res == System.Windows.Forms.DialogResult.OK)
				{
					// Sorting by last name puts the players in alphabetical order, which the
					// initial-letter page-break test relies on.
					Globals.CurTournament.players.SortByLastName();

					this.printPlayerList.PrinterSettings = printDialog.PrinterSettings;

					// The breaks are copied fresh before each job because the page handler removes
					// a range each time it breaks a page.
					this.custom_page_breaks.Clear();
					this.custom_page_breaks.AddRange(this.printPlayerLists.CustomPageBreaks);

					// pageno and seatno carry over between page calls, so they are reset before
					// each Print.
					this.pageno = 1;
					this.seatno = 0;
					this.printPlayerList.Print();

					if (Globals.CurTournament.Teams.Count > 0)
					{
						Globals.CurTournament.Teams.SortByName();

						this.custom_page_breaks.Clear();
						this.custom_page_breaks.AddRange(this.printPlayerLists.CustomPageBreaks);

						this.pageno = 1;
						this.seatno = 0;
						this.printTeamList.Print();
					}
				}
			}
			else
			{
				MessageBox.Show(objGlobal.GetString("main_warning02"), objGlobal.GetString("err_alert"), MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Called once per printed page. seatno keeps the index of the next player across calls,
		/// and custom_page_breaks loses its front range at each custom break.
		/// </summary>
		private void printPlayerList_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float x, y, height;
			float printWidth;
			string seat_str;
			bool morePages;

			float fTop;
			float fBottom;

			Rectangle bounds = ev.MarginBounds;
			x = bounds.Left;
			y = bounds.Top;
			// Column positions: ID at the left margin, name at one fifth of the width, seat at
			// half. For example, Left 100 and Width 650 give a name column at 230 and a seat
			// column at 425.
			printWidth = (float)(bounds.Width / 5 + bounds.Left);
			float seatPos = (float)(bounds.Width / 2 + bounds.Left);
			height = printFont.GetHeight(ev.Graphics);
			fTop = y;
			// fBottom leaves room for one full line above the bottom margin.
			fBottom = bounds.Height + y - height;

			morePages = true;

			System.Drawing.Font printFontBold = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
			string title = this.active_only ? objGlobal.GetString("active_player_list_header_format") : objGlobal.GetString("master_player_list_header_format");
			object[] values = { title, 
								  cboTournamentList.SelectedItem.ToString(), 
								  objGlobal.GetString("master_player_list_header_format_page"), 
								  this.pageno };
			string printTitle = String.Format("{0} - {1} - {2} {3}", values);
			ev.Graphics.DrawString(printTitle, printFontBold, Brushes.Black, x, fTop, new StringFormat());
			fTop += printFontBold.GetHeight(ev.Graphics);

			// Until custom breaks are read, the start and end letters keep their default ";"
			// values.
			string custom_page_break_start = ";";
			string custom_page_break_end = ";";
			string page_break_string = " ";
			// The first range of custom breaks is printed as a large centred banner such as "C-M".
			// Any exception, such as no range or an empty bound, skips the banner.
			if (printPlayerLists.UseCustomPageBreaks)
			{
				try
				{
					ArrayList custom_bounds = (ArrayList)this.custom_page_breaks[0];
					custom_page_break_start = custom_bounds[0].ToString().ToUpper().Substring(0, 1);
					custom_page_break_end = custom_bounds[1].ToString().ToUpper().Substring(0, 1);
					// Reversed bounds are swapped: "m" and "c" become "M" and "C", then "C" and
					// "M".
					if (custom_page_break_start.CompareTo(custom_page_break_end) > 0)
					{
						string temp = custom_page_break_end;
						custom_page_break_end = custom_page_break_start;
						custom_page_break_start = temp;
					}

					string draw_string = String.Format("{0}-{1}", custom_page_break_start, custom_page_break_end);
					float string_width = (float)Utility.MeasureDisplayStringWidth(ev.Graphics, draw_string, this.printFont72Bold);
					// Half of the unused width goes on each side of the banner, which centres it.
					float quarter_width = (bounds.Width - string_width) / 2;
					float middle_width = (float)(bounds.Left + quarter_width);

					ev.Graphics.DrawString(draw_string, this.printFont72Bold, Brushes.Black, middle_width, fTop, new StringFormat());
					fTop += this.printFont72Bold.GetHeight(ev.Graphics);
				}
				catch (System.Exception)
				{
					;
				}
			}

			// When another range follows, the end letter becomes that range's first letter. With
			// ranges A-F and G-M the end is "G", so the first player starting with G ends the
			// page.
			if (custom_page_breaks.Count > 1)
			{
				ArrayList custom_bounds = (ArrayList)this.custom_page_breaks[1];
				custom_page_break_end = custom_bounds[0].ToString().ToUpper().Substring(0, 1);
			}
			fTop += height * 2;					//Added 2 blank lines at the top of the list

			string table = objGlobal.GetString("tab2_txt_table");
			while ((fTop <= fBottom) && morePages != false)
			{
				if (Globals.CurTournament.players.playerList.Count > seatno)
				{
					PlayerClass pc = (PlayerClass)Globals.CurTournament.players.playerList[seatno];
					
					// With active_only, a player is listed if not yet dropped as of the active
					// round, never dropped (0), or if no round has started.
					if ( !active_only
						|| pc.DropRound > Globals.CurTournament.ActiveRound
						|| pc.DropRound == 0
						|| Globals.CurTournament.ActiveRound == 0)
					{
						// Disqualified and filtered players print nothing but still consume a
						// seatno, so seat numbers follow list position.
						if ( !pc.Disqualified )
						{
							page_break_string = pc.ToString().ToUpper().Substring(0,1);
							if (printPlayerLists.UseCustomPageBreaks && page_break_string.CompareTo(custom_page_break_end) >= 0)
							{
								// A custom break consumes the front range and pushes fTop past
								// fBottom to end the loop. seatno is not advanced, so the same
								// player opens the next page.
								if (this.custom_page_breaks.Count > 1)
								{
									this.custom_page_breaks.RemoveAt(0);

									fTop = fBottom + 1;
									break;
								}
							}
							
							ev.Graphics.DrawString(pc.ID, printFont, Brushes.Black, x, fTop, new StringFormat());
							ev.Graphics.DrawString(pc.FitName(100).Trim(), printFont, Brushes.Black, printWidth, fTop, new StringFormat());
							if (checkSeated.Checked)
							{
								// Two seats share a table: seatno 5 with TableOffset 1 gives table
								// 5/2+1 = 3.
								seat_str = string.Format("{0} {1}", table, seatno / 2 + Globals.CurTournament.TableOffset);
								ev.Graphics.DrawString(seat_str, printFont, Brushes.Black, seatPos, fTop, new StringFormat());
							}
							fTop += height;
						}
					}

					seatno++;
					// Printing stops after the active player count in grand melee style, and after
					// the total count otherwise.
					if (Globals.CurTournament.IsGrandMeleeStyle)
					{
						morePages = seatno < Globals.CurTournament.PlayerCountActive;
					}
					else
					{
						morePages = seatno < Globals.CurTournament.PlayerCountTotal;
					}
				}
				else
				{
					morePages = false;
					break;
				}
			}

			// HasMorePages makes the print job call this handler again for the next page, which
			// gets the incremented pageno.
			ev.HasMorePages = morePages;
			this.pageno++;
			printFontBold.Dispose();
		}

		private void listSearchResult_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// update the Main tab with the member's data
				this.cbxTemporaryID.CheckState = System.Windows.Forms.CheckState.Unchecked;
				// Each search row begins with the nine-character player ID. A row shorter than
				// that, or no selection, throws, and the exception is swallowed.
				this.txtPlayerId.Text = this.listSearchResult.SelectedItem.ToString().Substring(0, 9);
				this.EnableControls();
			}
			catch
			{}

		}

		/// <summary>
		/// Interface for the ID utility to try to link players with the same UDE.
		/// </summary>
		private void menuItemReconcile_Click(object sender, System.EventArgs e)
		{
			// The reconcile form gets the same tournament combo box; players and pairings are
			// reloaded only when it returns Yes.
			ReconcileIDForm tempForm = new ReconcileIDForm();
			tempForm.cboTournamentList = this.cboTournamentList;

			DialogResult result = DialogResult.None;
			result = tempForm.ShowDialog();

			if (result == DialogResult.Yes)
			{
				this.LoadPlayers(true);
				this.LoadPairing();
			}
			tempForm.Dispose();
		}

		// this function checks for a legal ID.
		// It also checks for and prevents entry of ID numbers longer than 9 digits.
		//
		// <params>
		// sender   = object raising the event
		// e        = arguments for the event that has been raised 

		private void txtAddPlayerID_TextChanged(object sender, System.EventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}

			// The colour is reset to black and set again only when exactly nine characters are
			// present.
			this.txtAddPlayerID.ForeColor = Color.Black;

			SelectFaction(txtAddPlayerID);

			// only the first 9 chars of a BYE are checked
			if (this.txtAddPlayerID.Text.Length > 9)
			{
				// Text longer than nine characters is cut to nine with the caret kept in place.
				// Setting Text raises TextChanged again, and that call sees exactly nine
				// characters.
				int pos = this.txtAddPlayerID.SelectionStart;
				this.txtAddPlayerID.Text = this.txtAddPlayerID.Text.Substring(0, 9);
				this.txtAddPlayerID.SelectionStart = pos;
			}

			// if the field is 9 characters long, check for a valid BYE or ID
			// and load enrolled players if valid
			if (this.txtAddPlayerID.Text.Length == 9)
			{
				// A valid nine-character ID turns green, enables the add controls and loads the
				// player's details; an invalid one turns red and disables them.
				if (Globals.PID.IsValidPid(this.txtAddPlayerID.Text))
				{
					this.txtAddPlayerID.ForeColor = Color.Green;

					this.EnableAddControls(true);

					this.LoadAddPlayerInfo();
				}
				else
				{
					this.txtAddPlayerID.ForeColor = Color.Red;
					this.EnableAddControls(false);
				}
			} // END: if (this.txtAddPlayerID.Text.Length == 9)
			else
			{
				this.EnableAddControls(false);
			}
		}

		// This method will build a search string and pass it off to 
		// the DBTools dll to search the database and add all members
		// that match the search criteria to the listSearchResult list
		// dsiplay.
		//
		// <params>
		// sender   = object raising the event
		// e        = arguments for the event that has been raised 

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			// Builds a query on GlobalPlayer from the optional postal-code, last-name and
			// first-name fields, then lists every matching row.
			this.Cursor = Cursors.WaitCursor;

			string Data;
			int Len;
			//build the search string
			StringBuilder WSQL = new StringBuilder();

			WSQL.Append("SELECT DISTINCT PlayerID, NameFirst, NameLast, ZIP");
			WSQL.Append( " FROM GlobalPlayer");
			// "1 = 1" lets every optional condition start with AND whether or not an earlier one
			// was added.
			WSQL.Append(" WHERE 1 = 1 ");

			// if there is something in the Zip field, add it to the search criteria
			if (this.txtSearchZip.Text.Trim().Length > 0)
			{
				WSQL.Append(" AND ZIP = '" + Globals.DBOut(this.txtSearchZip.Text.Trim()) + "'");
			}

			// parse the Last name and then add to search criteria
			object nullvalue = null;
			Len = this.txtSearchLastName.Text.Trim().Length;
			// Name fields are prefix matches: typing "Smi" adds left(NameLast,3) = 'Smi', which
			// matches "Smith".
			if (Len > 0)
			{
				WSQL.Append(" AND left(NameLast," + Len + ") = '" + Globals.DBOut(this.txtSearchLastName.Text.Trim()) + "'");
			}

			// parse the First name and then add to search criteria
			Len = this.txtSearchFirstName.Text.Trim().Length;
			if (Len > 0)
			{
				WSQL.Append(" AND left(NameFirst," + Len + ") = '" + Globals.DBOut(this.txtSearchFirstName.Text.Trim()) + "'");
			}

			WSQL.Append(" ORDER BY NameLast, NameFirst");

			//clear the display list
			this.listSearchResult.Items.Clear();

			// if the search worked, parse the results into a list display view
			if (Globals.DBT.load_records(WSQL.ToString()) > 0)
			{
				bool bValid;
				nullvalue = null;
				bValid = true;

				this.listSearchResult.Items.Clear();

				while (bValid)
				{
					// nullvalue is reused through ref for each field, building rows like "ID -
					// Last, First (ZIP)", with the postal code left out when blank.
					Globals.DBT.read_field("PlayerID", ref nullvalue, "");
					Data = nullvalue.ToString();

					Globals.DBT.read_field("NameLast", ref nullvalue, "");
					Data = Data + " - " + nullvalue.ToString();

					Globals.DBT.read_field("NameFirst", ref nullvalue, "");
					Data = Data + ", " + nullvalue.ToString();

					Globals.DBT.read_field("ZIP", ref nullvalue, "");
					if (nullvalue.ToString().Trim() != "")
					{
						Data = Data + " (" + nullvalue.ToString().Trim() + ")";
					}

					this.listSearchResult.Items.Add(Data);

					// next_record returning false ends the loop after the last row.
					bValid = Globals.DBT.next_record();
				}
			} 
			else
			{
				// With no rows, a single message line is listed instead.
				this.listSearchResult.Items.Add(objGlobal.GetString("main_msg_search_none"));
			}

			this.Cursor = Cursors.Default;

			// close the recordset to free memory
			Globals.DBT.CloseRecordSet();

			// enable/disable the form controls per logic
			this.EnableControls();
		}
	}
}
