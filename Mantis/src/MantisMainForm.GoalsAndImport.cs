/*
 * Handles the main tournament form's events for team entry, goal tracking, free-for-all point
 * entry, team-list printing and CSV roster import and export. Most handlers read or change the
 * shared Globals.CurTournament and Globals.currentTeam, then call the form's refresh helpers
 * (EnableControls, LoadPlayers, ShowPairingsStandings, UpdateStatusbar) so the screen matches.
 * Team text boxes write straight into the current team's player slots and set team_modified. Point
 * entry finds or enrolls a player, saves the new total and patches the visible grid in place.
 * Printing keeps its position in the form fields seatno, pageno and custom_page_breaks between
 * PrintPage calls. Export and import use the same five-column CSV order, so an exported file can
 * be read back in.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace Mantis
{
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
		public delegate int MultiThread_AddToCheckedPlayerList(simplePlayerInfo player, CheckState state);
		public delegate void Multithread_DisplayTableInfo(Matchup match);
		public delegate void Multithread_LoadPairing();
		public delegate void Multithread_RemovePlayerFromCheckedList(simplePlayerInfo player);
		public delegate int Multithread_SelectTournament(string tourn_guid);
		public delegate void Multithread_SetCheckedPlayerState(simplePlayerInfo player, CheckState state);
		public delegate void Multithread_UpdateDisplayString(Matchup match, bool update_pairings_list);
		public delegate void Multithread_Update_CheckEnrolledPlayers(ArrayList simplePlayerList);

		/// <summary>
		/// Checks the ID typed for team slot player_pos and, if it passes, fills in the names and
		/// stores the ID on Globals.currentTeam. player_pos must be 0, 1 or 2, and currentTeam must
		/// be set when the ID passes. The ID passes if it is a valid PID, or if the slot's
		/// temporary-ID radio button is checked and the text is a 9-character temp ID. The box
		/// turns green on pass and red on fail, and the return value reports which.
		/// </summary>
		private bool ValidateEnteredUDE(int player_pos)
		{
			TextBox txtTempUDE = null;
			TextBox txtTempFirst = null;
			TextBox txtTempLast = null;
			RadioButton radTempUDE = null;
			switch (player_pos)
			{
				case 0:
					txtTempUDE = txtTeamPlayerA_UDE;
					radTempUDE = radioTeamPlayerA_TempUDE;
					txtTempFirst = txtTeamPlayerA_FirstName;
					txtTempLast = txtTeamPlayerA_LastName;
					break;
				case 1:
					txtTempUDE = txtTeamPlayerB_UDE;
					radTempUDE = radioTeamPlayerB_TempUDE;
					txtTempFirst = txtTeamPlayerB_FirstName;
					txtTempLast = txtTeamPlayerB_LastName;
					break;
				case 2:
					txtTempUDE = txtTeamPlayerC_UDE;
					radTempUDE = radioTeamPlayerC_TempUDE;
					txtTempFirst = txtTeamPlayerC_FirstName;
					txtTempLast = txtTeamPlayerC_LastName;
					break;
			}
			if(Globals.PID.IsValidPid(txtTempUDE.Text) || (radTempUDE.Checked && Globals.PID.IsTempID(txtTempUDE.Text) && txtTempUDE.Text.Length==9))
			{
				txtTempUDE.ForeColor = Color.Green;

				// Looks in the local enrollment first, then falls back to the database; names are
				// only overwritten when one of the lookups finds the player.
				simplePlayerInfo player = FindLocalPlayer(txtTempUDE.Text);

				// if it wasn't local or it wasn't a UDE (a temp number) then check the database
				if (player == null)
				{
					player = simplePlayerInfo.Load(txtTempUDE.Text);
				}

				// if either look possible worked, then populate the first and last name
				if (player != null)
				{
					txtTempFirst.Text = player.firstname;
					txtTempLast.Text = player.lastname;
				}

				// otherwise, the user MUST enter his name manually
				if(txtTempUDE.Text != "ATMPXXXXX") //If this is an individual, not a team
					Globals.currentTeam.GetPlayer(player_pos).ID = txtTempUDE.Text;

				return true;
			}
			else
			{
				txtTempUDE.ForeColor = Color.Red;
				return false;
			}
		}

		/// <summary>
		/// All six first and last name handlers work the same way: copy the box text into the
		/// matching player slot (A=0, B=1, C=2), mark the team changed and refresh the team
		/// buttons. They do nothing while no team is loaded, so filling the boxes from code before
		/// a team exists leaves no trace.
		/// </summary>
		private void txtTeamPlayerA_FirstName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(0).FirstName = txtTeamPlayerA_FirstName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void txtTeamPlayerB_FirstName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(1).FirstName = txtTeamPlayerB_FirstName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void txtTeamPlayerC_FirstName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(2).FirstName = txtTeamPlayerC_FirstName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void txtTeamPlayerA_LastName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(0).LastName = txtTeamPlayerA_LastName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void txtTeamPlayerB_LastName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(1).LastName = txtTeamPlayerB_LastName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void txtTeamPlayerC_LastName_TextChanged(object sender, System.EventArgs e)
		{
			if(Globals.currentTeam != null)
			{
				Globals.currentTeam.GetPlayer(2).LastName = txtTeamPlayerC_LastName.Text;
				team_modified = true;
				EnableTeamControls();
			}
		}

		private void btnTimerOptions_Click(object sender, System.EventArgs e)
		{
            DisplayOptions(2);
		}
		
		private void menuTournamentAssignedSeating_Click(object sender, System.EventArgs e)
		{
			AssignedSeating frmAssigned = new AssignedSeating();
			// Pairings are reloaded only when the dialog is confirmed and the pairings view is
			// showing; other views pick up the change the next time they are built.
			if(frmAssigned.ShowDialog(this) == DialogResult.OK)
			{
				if(Globals.ShowStandings == Globals.DisplayType.Pairings)
					LoadPairing();
			}
			frmAssigned.Dispose();
		}

		/// <summary>
		/// Rebuilds the goals grid: the names column first, then one check-box column per
		/// tournament goal. Column k is mapped to the data column named by its 1-based number, so
		/// the bound table must have columns "1" to "n" in goal order. Headers are cut to 10
		/// characters, e.g. goal 3 "Destroy the fortress" shows as "3: Destroy th".
		/// </summary>
		private void SetupGoalsColumns()
		{
			if(Globals.CurTournament == null) return;

			dgtsGoalsCompleted.GridColumnStyles.Clear();
			dgtsGoalsCompleted.GridColumnStyles.Add(dgcsGoalsNames);

			for(int i = 0; i < Globals.CurTournament.Goals.Count; i++)
			{
				DataGridColumnStyle col = new DataGridBoolColumn(dgcsGoalsBoolTemplate.PropertyDescriptor);
				string header = Globals.CurTournament.Goals[i].ToString();
				header = header.Substring(0, Math.Min(10, header.Length));
				col.HeaderText = string.Format("{0}: {1}", Convert.ToString(i + 1), header);
				col.MappingName = Convert.ToString(i + 1);
				dgtsGoalsCompleted.GridColumnStyles.Add(col);
			}
		}

		private void menuItemTournamentRandomTable_Click(object sender, System.EventArgs e)
		{
			RandomTable frmRandomTable = new RandomTable();
			frmRandomTable.ShowDialog();
			frmRandomTable.Dispose();
		}
		
		private void ddlTeamFaction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Unlike the add-player faction list, a change here counts as a team edit.
			team_modified = true;
			EnableControls();
			EnableAddPlayerButton();
		}

		private void ddlAddPlayerFaction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableControls();
			EnableAddPlayerButton();
		}

		/// <summary>
		/// Prints one page of the team list. It starts at team index seatno and sets HasMorePages
		/// until every team has been handled. seatno, pageno and custom_page_breaks are form fields
		/// that carry over from page to page, so they must be reset before each new print job.
		/// </summary>
		private void printTeamList_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) 
		{
			float leftMargin;
			float rightMargin;
			float yPos = 0;
			bool moreLines = true;
			string print_string;

			// the bounds of the starting page
            Rectangle bounds = ev.MarginBounds;

			// all top and left items that don't need to change
            leftMargin = bounds.Left;
            float topMargin = bounds.Top;
        
			// Calculate the lines per page based on the font height of our fixed size font.
            float fontHeight = printFont.GetHeight(ev.Graphics);
            // Despite its name, rightMargin is the lowest y at which a line may still start: the
            // bottom of the margin box minus one line.
            rightMargin = bounds.Height + topMargin - fontHeight;
			yPos = topMargin;

			Font teamFont = new Font("Arial", 10f, FontStyle.Bold);
			Font playerFont = new Font("Arial", 10f);
                
			// Print title
            string info_message;
			if(active_only)
				info_message = objGlobal.GetString("active_player_list_header_format");
			else
				info_message = objGlobal.GetString("master_player_list_header_format");
			
			print_string = string.Format("{0} - {1} - {2} {3}", info_message, cboTournamentList.SelectedItem.ToString(), objGlobal.GetString("master_player_list_header_format_page"), pageno);
			ev.Graphics.DrawString(print_string, teamFont, Brushes.Black, leftMargin, yPos, new StringFormat());
			yPos += teamFont.GetHeight(ev.Graphics);

			// start the custom page break string with an invalid string
			string start_page_title = ";";
			string end_page_title = ";";
			string current_alpha_char = " ";

			// if we're printing custom page breaks, then we want to know what the titles of the pages will be
			if(printPlayerLists.UseCustomPageBreaks && custom_page_breaks.Count > 0)
			{
				try
				{
					// since we are using custom page breaks, get the first page break off the top of the stack and parse the start & end lables for the break
					ArrayList start_end_labels = (ArrayList )custom_page_breaks[0];
					start_page_title = start_end_labels[0].ToString().ToUpper().Substring(0,1);
					end_page_title = start_end_labels[1].ToString().ToUpper().Substring(0,1);
				
					// make sure the order of the start and end title are correct
					if(start_page_title.CompareTo(end_page_title) > 0)
					{
						string tmp = end_page_title;
						end_page_title = start_page_title;
						start_page_title = tmp;
					}
				
					// now, setup the title of the page.  we only want to print the title, "A-C" for example, if we are printing using custom pages
					string custom_page_title = string.Format("{0}-{1}", start_page_title, end_page_title);
					float custom_page_title_x = (float)(Utility.MeasureDisplayStringWidth(ev.Graphics, custom_page_title, printFont72Bold));
					float x = leftMargin + ((bounds.Width -  custom_page_title_x) / 2);
					ev.Graphics.DrawString(custom_page_title, printFont72Bold, Brushes.Black, x, yPos);
					yPos += printFont72Bold.GetHeight(ev.Graphics);
				}
				catch (Exception)
				{
				}
			}

			// if this is a custom page print style, we need to get our next starting caption
			if(custom_page_breaks.Count > 1)
			{
				ArrayList start_end_labels = (ArrayList )custom_page_breaks[1];
				end_page_title = start_end_labels[0].ToString().ToUpper().Substring(0,1);
			}

			// finish off the yPos so that this style prints like the others
			yPos += (fontHeight * 2);

			string tab2_txt_table = objGlobal.GetString("tab2_txt_table");
			while(yPos <= rightMargin && moreLines != false) 
			{
				if(Globals.CurTournament.Teams.Count <= seatno)
				{
					moreLines = false;
					break;
				}

				TeamClass team = (TeamClass) Globals.CurTournament.Teams[seatno];
				// A team is printed only if its whole block fits: name, players and a blank line,
				// i.e. PlayerCount + 2 lines (5 for a three-player team). Otherwise the loop stops
				// without moving seatno, so the team starts the next page and moreLines stays
				// true.
				if((yPos + (team.PlayerCount + 2) * fontHeight) > rightMargin)
					break;

				// if we are looking at an active player list, then determine if they are active 
				// or eliminated.
				if(active_only && team.DropRound <= Globals.CurTournament.ActiveRound && team.DropRound != 0 && Globals.CurTournament.ActiveRound != 0)
				{
					// if so, we don't want to print them.
					// this is for an active player list, for printing or "safety" cards...
					seatno++;
					moreLines = (seatno < Globals.CurTournament.TeamCountTotal);
					continue;
				}

				// Disqualified teams/players are simply removed from the tournament
				// It is as if they were never there.
				if(team.Disqualified)
				{
					seatno++;
					moreLines = (seatno < Globals.CurTournament.TeamCountTotal);
					continue;
				}

				// used to see what our page break character should look like
				current_alpha_char = team.ToString().ToUpper().Substring(0,1);

				// check for custom page printing here
				if(printPlayerLists.UseCustomPageBreaks && current_alpha_char.CompareTo(end_page_title) >= 0 && custom_page_breaks.Count > 1)
				{
					// since we've printed this page break, remove it from the stack so we can move on to the next
					custom_page_breaks.RemoveAt(0);
					
					// force the loop exit 
					yPos = rightMargin + 1;
					break;
				}

				ev.Graphics.DrawString(team.ToString(), teamFont, Brushes.Black, leftMargin, yPos, new StringFormat());
				yPos += fontHeight;
			
				for(int i=0; i < team.PlayerCount; i++) 
				{
					PlayerClass player;
					player = team.GetPlayer(i);
					ev.Graphics.DrawString(player.ToString(), playerFont, Brushes.Black, leftMargin, yPos, new StringFormat());
					yPos += fontHeight;
				}
				
				// add some space between teams/players 
				yPos += fontHeight;
				
				seatno++;
				moreLines = (seatno < Globals.CurTournament.TeamCountTotal);
			}
			// pageno is advanced after the header has used it, so the next page prints the next
			// number.
			ev.HasMorePages = moreLines;
			pageno = pageno + 1;
			teamFont.Dispose();
			playerFont.Dispose();
		}

		private void CheckedEnrolledPlayers_Resize(object sender, System.EventArgs e)
		{
			if(this.WindowState == FormWindowState.Minimized)
				groupBoxTeamPlayers.BackColor = Color.DarkSeaGreen;
			else
				groupBoxTeamPlayers.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Scans the checked list in display order and returns the position of the first entry with
		/// this UDE number, or -1 when none matches.
		/// </summary>
		private int FindCheckedPlayerIndex(string ude_number)
		{
			int index = 0;

			foreach(simplePlayerInfo player in CheckedEnrolledPlayers.Items)
				if(player.ude == ude_number)
					return index;
				else
					index++;
			return -1;
		}

		private void subMenuSP_Goals_Click(object sender, System.EventArgs e)
		{
			Globals.ShowStandings = Globals.DisplayType.Goals;
			ShowPairingsStandings();
		}

		/// <summary>
		/// Throws away the Goals submenu and adds a fresh one at the end of PlayerSubMenu, with one
		/// item per goal of the current tournament. Each item is wired to PlayerSubMenuGoals_Click.
		/// </summary>
		private void ResetGoalSubMenu()
		{
			if(Globals.CurTournament == null) return;
			int index = subMenuPlayerGoals.Index;
			PlayerSubMenu.MenuItems.RemoveAt(index);
			subMenuPlayerGoals = PlayerSubMenu.MenuItems.Add("Goals");

			foreach(string text in Globals.CurTournament.Goals)
			{
				subMenuPlayerGoals.MenuItems.Add(text, new EventHandler(PlayerSubMenuGoals_Click));
			}
		}

		/// <summary>
		/// The clicked item's text is used as the goal key, so it depends on the menu texts
		/// matching the tournament's goal strings exactly. Only the first selected enrollee is
		/// changed.
		/// </summary>
		private void PlayerSubMenuGoals_Click(object sender, System.EventArgs e)
		{
			if(selected_player_label.Count > 0 && Globals.CurTournament != null)
			{
				BaseEnrolleeClass enrollee = (BaseEnrolleeClass )selected_player_label[0];
				MenuItem mi = (MenuItem )sender;
				enrollee.ToggleGoal(mi.Text, Globals.CurTournament.TournamentID);
			}
		}

		/// <summary>
		/// Brings each checked-list entry's faction in line with the tournament. It is cleared when
		/// there is no tournament, when factions aren't required, or when the player isn't
		/// enrolled. Otherwise it is copied from the enrolled player.
		/// </summary>
		private void ResetCheckedPlayerFactions()
		{
			PlayerClass tPlayer;
			foreach(simplePlayerInfo player in CheckedEnrolledPlayers.Items)
			{
				if(Globals.CurTournament == null || !Globals.CurTournament.RequiresFactions)
				{
					player.faction = "";
					continue;
				}

				tPlayer = Globals.CurTournament.players.Find(player.ude);
				if(tPlayer == null)
				{
					player.faction = "";
					continue;
				}

				player.faction = tPlayer.Faction;
			}
		}

		/// <summary>
		/// Switches the form between the normal results and round-selector panels and the
		/// free-for-all point entry controls; exactly one set is visible at a time.
		/// </summary>
		private void ShowHideGrandMeleeControls(bool show)
		{
			groupTournamentResults.Visible = !show;
			groupTournamentRoundSelector.Visible = !show;
			lblGrandMeleeUDE.Visible = show;
			txtGrandMeleeUDE.Visible = show;
			lblGrandMeleeTransaction.Visible = show;
			btnGrandMeleeAddPoint.Visible = show;
			btnGrandMeleeMinusPoint.Visible = show;
		}

		/// <summary>
		/// The point buttons are enabled only for text that is exactly 9 characters long and a
		/// valid PID; any other text turns red and disables them.
		/// </summary>
		private void txtGrandMeleeUDE_TextChanged(object sender, System.EventArgs e)
		{
			bool validPid = false;
			string test = txtGrandMeleeUDE.Text;
			if(test.Length == 9)
			{
				if(Globals.PID.IsValidPid(test))
				{
					txtGrandMeleeUDE.ForeColor = Color.Green;
					validPid = true;
				}
				else
					txtGrandMeleeUDE.ForeColor = Color.Red;
			}
			else
				txtGrandMeleeUDE.ForeColor = Color.Red;

			btnGrandMeleeAddPoint.Enabled = validPid;
			btnGrandMeleeMinusPoint.Enabled = validPid;
		}

		private void btnGrandMeleeAddPoint_Click(object sender, System.EventArgs e)
		{
			AddGrandMeleePoint(txtGrandMeleeUDE.Text, 1);
		}

		private void btnGrandMeleeMinusPoint_Click(object sender, System.EventArgs e)
		{
			AddGrandMeleePoint(txtGrandMeleeUDE.Text, -1);
		}

		/// <summary>
		/// Adds points (1 or -1 from the callers) to a player's free-for-all total and saves it. If
		/// the player isn't enrolled yet, they are looked up through PlayerClass.Load, then
		/// simplePlayerInfo.Load, and finally by asking for their name. They are then enrolled
		/// silently before the points are applied. Cancelling the name prompt leaves everything
		/// unchanged.
		/// </summary>
		private void AddGrandMeleePoint(string ude_number, int points)
		{
			PlayerClass player = null;

			// if they are not locally enrolled, then we also can't add their points
			if (Globals.CurTournament != null)
				player = Globals.CurTournament.players.Find(ude_number);

			if(player == null)
			{
				// we should just enroll them and add the points silently

				simplePlayerInfo entering_player = null;
				player = new PlayerClass(ude_number);
				if(!player.Load())
				{
					// if the player is not in the database, and not in the local enroll then we need to
					// to get their name...or some call they could give us
					entering_player = simplePlayerInfo.Load(ude_number);
					if(entering_player == null)
					{
						EnterPlayerName frmNew = new EnterPlayerName();
						frmNew.udenumber = ude_number;
						if(frmNew.ShowDialog() == DialogResult.OK)
						{
							entering_player = new simplePlayerInfo(ude_number, frmNew.firstname, frmNew.lastname);
							entering_player.faction = frmNew.faction;
							frmNew.Dispose();
						}
						else
						{
							// whoops...they can bail now
							frmNew.Dispose();
							return;
						}

					}

					// redo the player in case we updated it
					player = new PlayerClass(entering_player);
				}
				else
				{
					entering_player = new simplePlayerInfo(player);
				}

				// finally, we've got to enroll the new player with entering the game
				UpdateEnroll(entering_player, false);
			}

			// get a handle to the player and update the try value.  if we just enrolled them, we need to 
			// find the correct PlayerClass object.
			player = Globals.CurTournament.players.Find(ude_number);
			if(player == null) return;

			// this was a previously enrolled player, so we just need to make the adjustments
			player.GrandMeleePoints += points;
			Globals.CurTournament.WritePlayerToDB(player);

			// update the list with the new information...if its currently shown
			if(dgListPairings.DataSource.GetType() == typeof(System.Data.DataView))
			{
				// see if we found them in the display list
				bool found_in_list = false;
				DataView dv = (System.Data.DataView )dgListPairings.DataSource;
				foreach(DataRow row in dv.Table.Rows)
					if(row["UDE"].ToString() == player.ID)
					{
						row["Points"] = player.GrandMeleePoints;
						found_in_list = true;
						break;
					}

				// they may not have been, so add them if not
				if(!found_in_list)
					dv.Table.Rows.Add(new object[]{player.GrandMeleePoints, player.ID, player});
			
				// now, re-sort and display that we've changed the point total
				DataRow []rows = dv.Table.Select(null, dv.Sort);
				for(int X = 0; X < rows.Length; X++)
				{
					if(rows[X]["UDE"].ToString() == player.ID)
						dgListPairings.Select(X);
					else
						dgListPairings.UnSelect(X);
				}

				// update the point history which we last changed
				grand_melee_history.Add(new GrandMeleeHistoryItem(player, points));
				lblGrandMeleeTransaction.Text = grand_melee_history.ToString();
			}

			// redo since we may have added a user, and finally prepare this control for the next entry
			UpdateStatusbar();
			// Focus goes back to the ID box with its text selected, so the next scan or typed ID
			// replaces it.
			txtGrandMeleeUDE.Focus();
			txtGrandMeleeUDE.SelectAll();
		}

		/// <summary>
		/// The goals submenu is rebuilt on every popup so it shows the current goals. Items are
		/// then checked for goals the first selected enrollee has completed (HasCompletedGoal
		/// returns 0 or more). selected_player_label must hold at least one item here.
		/// </summary>
		private void PlayerSubMenu_Popup(object sender, System.EventArgs e)
		{
			ResetGoalSubMenu();
			BaseEnrolleeClass player = (BaseEnrolleeClass )selected_player_label[0];
			if(player != null)
			{
				foreach(MenuItem item in subMenuPlayerGoals.MenuItems)
				{
					item.Checked = (player.HasCompletedGoal(item.Text) >= 0);
				}
			}
		}

		private void txtGrandMeleeUDE_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char chr = e.KeyChar;

			// test if they are hitting the +/- buttons
			if(chr == '+' || chr == '-')
			{
				// test the UDE number
				if(Globals.PID.IsValidPid(txtGrandMeleeUDE.Text))
				{
					// determine which button to "press"
					if(chr == '-')
						AddGrandMeleePoint(txtGrandMeleeUDE.Text, -1);
					else if(chr == '+')
						AddGrandMeleePoint(txtGrandMeleeUDE.Text, 1);

					// they are running the AddPoints, so eat the key
					e.Handled = true;
					txtGrandMeleeUDE.SelectAll();
				}
			}
		}

		private void menuItemTournamentImportPlayers_Click(object sender, System.EventArgs e)
		{
			if(Globals.CurTournament == null)
				return;

			// open up a dialog so they can select the import file
			if(openFileImportPlayers.ShowDialog() == DialogResult.OK)
			{
				// we will be using the System.Data.OleDb for the ADO data grab
				DataSet dsExcel = new DataSet();
				string tmp_file_name, schema_name;
				try
				{
					// make a copy of the input file so that we at least don't corrupt the existing userdata
					tmp_file_name = System.IO.Path.GetTempFileName();
					schema_name = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Schema.ini");
					System.IO.File.Copy(openFileImportPlayers.FileName, tmp_file_name, true);

					// create a Schema.ini file in the temp folder so Jet OLE DB will read the export file
					// correctly...see the MSDN docs for more information on the Schema.ini usage
					StreamWriter writer = System.IO.File.CreateText(schema_name);
					writer.WriteLine("[{0}]", System.IO.Path.GetFileName(tmp_file_name));
					writer.WriteLine("Format=CSVDelimited");
					writer.WriteLine("ColNameHeader=False");
					writer.WriteLine("Col1={0} Text Width 9", "UDENumber");
					writer.WriteLine("Col2={0} Text Width 50", "Firstname");
					writer.WriteLine("Col3={0} Text Width 50", "Lastname");
					writer.WriteLine("Col4={0} Text Width 1", "Faction");
					writer.WriteLine("Col5={0} Integer", "GrandMelee");
					writer.Close();

					// create the connection
					string sConnection = string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""{0}"";Extended Properties=""Text;HDR=No;FMT=Delimited;IMEX=1;""", System.IO.Path.GetTempPath());
					OleDbConnection objConn = new OleDbConnection(sConnection);
					try
					{
						objConn.Open();
						OleDbDataAdapter adapter = new OleDbDataAdapter(string.Format("Select * from [{0}]", System.IO.Path.GetFileName(tmp_file_name)), objConn);
						adapter.Fill(dsExcel);
					}
					finally
					{
						objConn.Close();

						// we are done, so remove the temporary files and move on.
						System.IO.File.Delete(tmp_file_name);
						System.IO.File.Delete(schema_name);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			
				// if there aren't any players, let them know
				if(dsExcel.Tables.Count < 1 || dsExcel.Tables[0].Rows.Count < 1)
				{
					MessageBox.Show("No players found", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			
				// track how many enrolled/found
				int enrollcount = 0;
				int foundcount = 0;

				// setup a default faction if needed
				string default_faction = "A";
				if(ddlAddPlayerFaction.Items.Count > 0)
					default_faction = ddlAddPlayerFaction.Items[ddlAddPlayerFaction.Items.Count-1].ToString();

				// extract the players out
				foreach(DataRow row in dsExcel.Tables[0].Rows)
				{
					// foundcount counts every row with more than two fields, including rows later
					// skipped for an invalid ID. enrollcount counts only new players whose
					// enrollment came back Checked. The message then reads like "8/10".
					if(row.ItemArray.Length > 2)
					{
						foundcount++;
						string ude = row["UDENumber"].ToString();
						if(!Globals.PID.IsValidPid(ude))
						{
							continue;
						}

						string first = row["Firstname"].ToString();
						string last = row["Lastname"].ToString();
						if (row["Faction"] != null && row["Faction"].ToString().Length > 0)
							default_faction = row["Faction"].ToString().Substring(0,1);
					
						// Temporary IDs are replaced by a freshly generated one, so a temp-ID row
						// becomes a new player on every import instead of matching an existing
						// one.
						if(Globals.PID.IsTempID(ude))
							ude = Globals.GenerateTempID();

						PlayerClass player = Globals.CurTournament.players.Find(ude);
						if(player == null)
						{
							player = new PlayerClass(ude, first, last);
							if(Globals.CurTournament.RequiresFactions)
								player.Faction = default_faction;
							player.SaveToDB();
							// then enroll the new guy silently
							simplePlayerInfo newPlayer = new simplePlayerInfo(player);
							if(UpdateEnroll(newPlayer, false) == CheckState.Checked)
							{
								player = Globals.CurTournament.players.Find(newPlayer.ude);
								enrollcount++;
							}
						}
						else
						{
							player.FirstName = first;
							player.LastName = last;
							if(Globals.CurTournament.RequiresFactions)
								player.Faction = default_faction;
							player.SaveToDB();
						}
						if(Globals.CurTournament.IsGrandMeleeStyle)
						{
							// if we're a gm tourney, then we might have points included in this file,
							// so we need to process them
							int gmPoints = 0;
							try
							{
								gmPoints = Utility.ConvertToInt(row["GrandMelee"], 1);
							}
							catch(Exception)
							{
							}
							player.GrandMeleePoints += gmPoints;
						}
						Globals.CurTournament.WritePlayerToDB(player);
					}
				}

				string info_message = string.Format("{0}/{1}", enrollcount, foundcount);
				string format = objGlobal.GetString("playerimpexp_imp_confirmation");
				string output = string.Format(format, info_message);
				MessageBox.Show(output, this.Text, MessageBoxButtons.OK);
				// Lists are only reloaded when someone new was enrolled; updates to existing
				// players alone don't trigger a refresh.
				if(enrollcount > 0)
				{
					LoadPlayers();
					ShowPairingsStandings();
					UpdateStatusbar();
				}
			}
		}

		/// <summary>
		/// Writes one headerless CSV line per tournament player in the import column order: ID,
		/// first name, last name, faction, points. Any error is shown in a message box. The
		/// confirmation still follows, with count giving the number of lines written before the
		/// error.
		/// </summary>
		private void menuItemTournamentExportPlayers_Click(object sender, System.EventArgs e)
		{
			if(Globals.CurTournament == null)
				return;

			// open up a dialog so they can select the export file
			if(saveFileExportPlayers.ShowDialog() == DialogResult.OK)
			{
				int count = 0;
				try
				{
					using (StreamWriter sw = System.IO.File.CreateText(saveFileExportPlayers.FileName))
					{
						foreach(PlayerClass player in Globals.CurTournament.players.playerList)
						{
							// check for commas or qoutations in any of these items.  in the export,
							// these two characters can't be in the output or we have to process them
							string [] output = new string [] {player.ID, player.FirstName, player.LastName, player.Faction, player.GrandMeleePoints.ToString()};
							for(int i = 0; i < output.Length; i++)
							{
								// if there's a quote in this string, replace it with two quotes
								if(output[i].IndexOf('"') >= 0)
									output[i] = output[i].Replace("\"", "\"\"");

								// if we had to replace a quote, or there's a comma in the string, we need to add double quotes too
								if(output[i].IndexOf('"') >= 0 || output[i].IndexOf(',') >= 0)
									output[i] = string.Format("\"{0}\"", output[i]);
							}
							string line = string.Join(",", output);
							sw.WriteLine(line);
							count++;
						}
						sw.Close();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				// confirm the number of players exported
				string confirmation = objGlobal.GetString("playerimpexp_exp_confirmation");
				string message = string.Format(confirmation, count);
				MessageBox.Show(message, this.Text, MessageBoxButtons.OK);
			}
		}
	}

    /// <summary>
    /// Holds three integers, cur, next and seat, that the constructor sets together; the fields are
    /// public and can be changed later.
    /// </summary>
    class playoffTables
    {
        public int cur;
        public int next;
        public int seat;

        public playoffTables(int cur, int next, int seat)
        {
            this.cur = cur;
            this.next = next;
            this.seat = seat;
        }
    }
}
