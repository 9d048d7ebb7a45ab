/*
 * Handles the main form's tournament workflow: entering match results, switching the grid among
 * pairings, standings, goals and grand-melee points, and building standings tables with shared
 * places and playoff labels. It also fills the rules-document list for the current language and
 * shows the chosen file in the embedded browser, loads and clears player detail fields, and lists,
 * reopens, hides or views closed tournaments. State is shared through Globals.CurTournament and
 * Globals.ShowStandings. Handlers that change data usually reload the grid, then call
 * ResizePairingsColumns and EnableControls so the columns and buttons match the new state. Every
 * SQL statement is built as text, with values passed through SqlText, except the save of the
 * player detail fields, which passes its values as parameters.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DBTools;
using static PriraTor.Networking.Communication;
using SHDocVw;
using Image=System.Drawing.Image;

#endregion

namespace Mantis
{
    public partial class MantisMainForm : Form
    {
        /// <summary>
        /// Maps the menu item's position to a result pair: 0 is pending (-1,-1), 1 a win for the
        /// first side (1,0), 2 a win for the second side (0,1), 3 a double loss (0,0), and any
        /// other index counts as pending. Reordering the menu items changes which result each item
        /// enters.
        /// </summary>
        private void MenuResult_Click(object sender, EventArgs e)
        {
            var source = (MenuItem) sender;
            int winOne = -1;
            int winTwo = -1;

            switch (source.Index)
            {
                case 0:
                    winOne = -1;
                    winTwo = -1;
                    break;
                case 1:
                    winOne = 1;
                    winTwo = 0;
                    break;
                case 2:
                    winOne = 0;
                    winTwo = 1;
                    break;
                case 3:
                    winOne = 0;
                    winTwo = 0;
                    break;
                default:
                    winOne = -1;
                    winTwo = -1;
                    break;
            }

            if (NetworkMode.NODE == network_mode)
                return; // Nodes can't enter match results

            // The result is written to the round being viewed, which is a past round when
            // rdoPrevious is checked, and to the match last selected in the grid.
            EnterMatchResult(Globals.CurTournament, EffectiveRound(), 
                             Globals.CurTournament.currentMatchSelected, winOne, winTwo);

            ResizePairingsColumns();

        	EnableControls();
        }

        private void listPairings_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cboPrevRound_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The table details and the selected match are cleared because the old selection
            // belongs to the round shown before.
            DisplayTableInfo(null);
            Globals.CurTournament.currentMatchSelected = null;
            if (  Globals.CurTournament.TournamentID != null)
            {
                // In the standings view, "-1" is passed to SelectDataGridRow before the view is
                // rebuilt for the chosen round.
                if (Globals.ShowStandings == Globals.DisplayType.Standings)
                {
                    SelectDataGridRow("-1");
                }
                ShowPairingsStandings();
                ResizePairingsColumns();
            }

            EnableControls();
            UpdateStatusbar();
        }

        /// <summary>
        /// The combo box index is zero-based and rounds start at 1, so index 2 means round 3.
        /// </summary>
        private int EffectiveRound()
        {
            if (rdoPrevious.Checked)
                return cboPrevRound.SelectedIndex + 1;
            else
                return Globals.CurTournament.ActiveRound;
        }

        private void rdoResult_Click(object sender, EventArgs e)
        {
            // EnterMatchResult may change currentMatchSelected, so the selection is kept here and
            // restored afterwards so the same table stays highlighted.
            Matchup old = Globals.CurTournament.currentMatchSelected;
            var source = (RadioButton) sender;

            int winOne = -1;
            int winTwo = -1;
            // Uses the same result pairs as MenuResult_Click, chosen by the control's name rather
            // than its position.
            switch (source.Name)
            {
                case "rdoPending":
                    winOne = -1;
                    winTwo = -1;
                    break;

                case "rdoWin1":
                    winOne = 1;
                    winTwo = 0;
                    break;

                case "rdoWin2":
                    winOne = 0;
                    winTwo = 1;
                    break;

                case "rdoDoubleLoss":
                    winOne = 0;
                    winTwo = 0;
                    break;

                default:
                    winOne = -1;
                    winTwo = -1;
                    break;
            }

            // Looks up the pairing by the selected match's table, so the result is entered on the
            // match held in the tournament's pairings list.
            Matchup match =
                Globals.CurTournament.pairings.Find(Globals.CurTournament.currentMatchSelected.table);

            if (NetworkMode.NODE == network_mode)
                return; // Nodes can't enter match results

            EnterMatchResult(Globals.CurTournament, EffectiveRound(), match, winOne, winTwo);
            Globals.CurTournament.currentMatchSelected = old;
            SelectDataGridRow(Globals.CurTournament.currentMatchSelected);

            ResizePairingsColumns();
        	EnableControls();
        }


        private void btnStandings_Click(object sender, EventArgs e)
        {
            // After the view changes, the tournament tab is brought to the front so the updated
            // grid can be seen.
            SwitchPairingsStandings();
            MainTabControl.SelectedTab = TournamentPage;
        }

        /// <summary>
        /// Steps to the next view that has content. For example, from Standings with ActiveRound 0
        /// and at least one goal it moves to Goals. If no candidate applies, the view stays the
        /// same. With no tournament loaded, the call below returns at once.
        /// </summary>
        private void SwitchPairingsStandings()
        {
            if (Globals.CurTournament == null)
            {
                ShowPairingsStandings();
                return;
            }
            switch (Globals.ShowStandings)
            {
                // Pairings are preferred whenever a round has started; goals are used only before
                // the first round.
                case Globals.DisplayType.Standings:
                    if (Globals.CurTournament.ActiveRound > 0)
                        Globals.ShowStandings = Globals.DisplayType.Pairings;
                    else if (Globals.CurTournament.Goals.Count > 0)
                        Globals.ShowStandings = Globals.DisplayType.Goals;
                    break;
                // Goals is the only view that can move on to GrandMelee, and only when there are
                // no standings and no active round.
                case Globals.DisplayType.Goals:
                    if (Globals.CurTournament.ActiveRound > 0)
                        Globals.ShowStandings = Globals.DisplayType.Pairings;
                    else if (Globals.CurTournament.HasStandings)
                        Globals.ShowStandings = Globals.DisplayType.Standings;
                    else if (Globals.CurTournament.IsGrandMeleeStyle)
                        Globals.ShowStandings = Globals.DisplayType.GrandMelee;
                    break;
                case Globals.DisplayType.Pairings:
                    if (Globals.CurTournament.HasStandings)
                        Globals.ShowStandings = Globals.DisplayType.Standings;
                    else if (Globals.CurTournament.Goals.Count > 0)
                        Globals.ShowStandings = Globals.DisplayType.Goals;
                    break;
                case Globals.DisplayType.GrandMelee:
                    if (Globals.CurTournament.Goals.Count > 0)
                        Globals.ShowStandings = Globals.DisplayType.Goals;
                    break;
            }
            ShowPairingsStandings();
        }

        private void ShowPairingsStandings()
        {
            ShowPairingsStandings(Globals.ShowStandings);
        }

        /// <summary>
        /// Draws the requested view and sets the toggle button's caption from resource strings. The
        /// GrandMelee view leaves the caption unchanged.
        /// </summary>
        private void ShowPairingsStandings(Globals.DisplayType show_this)
        {
            if (null == Globals.CurTournament)
                return;

            switch (show_this)
            {
                case Globals.DisplayType.Standings:
                    // Grand-melee-style events show their point totals in place of normal
                    // standings. The grid's current row is cleared first, where it shows rows
                    // (with none .NET's grid does nothing and Mono's fails).
                    if (Globals.CurTournament.IsGrandMeleeStyle)
                    {
                        if (dgListPairings.VisibleRowCount > 0)
                            dgListPairings.CurrentRowIndex = -1;
                        DisplayGrandMeleePoints();
                    }
                    else
                        DisplayStandings();
                    btnStandings.Text = objGlobal.GetString("main_msg_disp_pairings");
                    break;

                case Globals.DisplayType.Pairings:
                    LoadPairing();
                    btnStandings.Text = objGlobal.GetString("main_msg_disp_standings");
                    break;

                case Globals.DisplayType.Goals:
                    DisplayGoals();
                    btnStandings.Text = objGlobal.GetString("main_msg_disp_pairings");
                    break;

                case Globals.DisplayType.GrandMelee:
                    if (dgListPairings.VisibleRowCount > 0)
                        dgListPairings.CurrentRowIndex = -1;
                    DisplayGrandMeleePoints();
                    break;
            }
            EnableControls();
        }

        private void DisplayStandings()
        {
            DisplayStandings(-1, -1);
        }

        /// <summary>
        /// Passing -1 for both ages turns off the age filter, which applies only to individual
        /// events.
        /// </summary>
        private void DisplayStandings(int min_age, int max_age)
        {
            if (Globals.CurTournament == null)
                return;

            this.Cursor = Cursors.WaitCursor;

            // Example: ActiveRound 4 with two matches still outstanding in an event that is not
            // single elimination gives standings as of round 3.
            int round = 0;

            // Previous undecided matches do not count until too late to change
            if (Globals.CurTournament.IsSingleElim || Globals.CurTournament.outstandingMatches == 0)
                round = Globals.CurTournament.ActiveRound;
            else
                round = Globals.CurTournament.ActiveRound - 1;


            // In the previous-round view, the round is taken from the text of the selected combo
            // item, not from its index.
            if(rdoPrevious.Checked)
            	round = 
                    Utility.ConvertToInt(cboPrevRound.SelectedItem.ToString());

            // A new standings table is built on every call and filled by one of the two
            // calculators below.
            DataTable dt = PairingsList.CreateStandingsDataTable();
            if (Globals.CurTournament.IsTeamEvent)
            {
                // Team standings use the in-memory Teams list; only individual standings are
                // reloaded from the database for the computed round.
                CalculateTeamStandings(Globals.CurTournament.Teams, dt);
            }
            else
            {
                PlayerList pl = new PlayerList();
                pl.Load(Globals.CurTournament.TournamentID, true, round);
                CalculateIndividualStandings(pl, dt, min_age, max_age);
            }

            // The first call adds the table to dsPairings and binds to it by name. Later calls
            // leave dsPairings unchanged and bind the grid to a new DataSet. Pairings goes in as a
            // copy because a DataTable can belong to only one DataSet.
            dgListPairings.ClearSelection();
            if (!dsPairings.Tables.Contains("Standings"))
            {
                dsPairings.Tables.Add(dt);
                dgListPairings.SetDataBinding(dsPairings, "Standings");
                ResizePairingsColumns();
            }
            else
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                if (dsPairings.Tables.Contains("Pairings"))
                    ds.Tables.Add(dsPairings.Tables["Pairings"].Copy());
                dgListPairings.DataSource = ds;
                ResizePairingsColumns();
            }
            btnStandings.Text = objGlobal.GetString("main_msg_disp_pairings");
            // The state is set to Standings here too, so a direct call keeps the toggle logic in
            // step with what is shown.
            Globals.ShowStandings = Globals.DisplayType.Standings;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tiebreakers must be computed before sorting, because the sort order and CompareRank
        /// depend on them.
        /// </summary>
        private void CalculateIndividualStandings(PlayerList players, DataTable dt, int min_age, int max_age)
        {
            if (players.Count > 0)
            {
                players.CalcTieBreakers();
                players.SortByPoints();
                PlayerClass prev_player = null;
                int place = 1;
                int count = 0;
                string str_pos = "";
                foreach (PlayerClass p in players.playerList)
                {
                    // A player is listed when they never dropped, dropped after the effective
                    // round, hold playoff points, or the event uses single-elimination random
                    // pairings. Disqualified players are never listed.
                    if (p.DropRound > EffectiveRound() || !p.DropFlag || p.PlayoffPoints > 0 ||
                        Globals.CurTournament.IsSingleElimRandomPairings)
                    {
                        if (!p.Disqualified)
                        {
                            // Age is counted in whole years up to today's date (years of 365
                            // days ran ahead by the leap days), and both bounds are inclusive.
                            // Filtered-out players do not advance count, so places are counted
                            // within the age group.
                            if (min_age != -1 && max_age != -1)
                            {
                                if (p.Age < min_age || p.Age > max_age)
                                    continue;
                            }
                            // Players who rank equal share a place, and the next distinct player
                            // takes count + 1. For example, point totals 9, 9, 6 give places 1, 1,
                            // 3.
                            if (prev_player == null || prev_player.CompareRank(p) != 0)
                            {
                                place = count + 1;
                            }
                            prev_player = p;
                            p.FitName(24);
                            // A playoff label is used only when the player has playoff points, the
                            // event runs playoffs, and the row position is within
                            // PlayoffPositions. The label is picked by row position, not place, so
                            // tied players still get different labels. These rows fill only the
                            // place and name columns; the rest keep their defaults.
                            if (p.PlayoffPoints > 0 && count < PlayoffPositions.Length &&
                                Globals.CurTournament.IsPlayoffs)
                            {
                                string player =
                                    String.Format("{0} {1}", p.ToString(),
                                                  PlayoffPositions[count]);
                                dt.Rows.Add(new object[] { place, player });
                            }
                            else
                            {
                                // Positive tiebreakers get a leading "+". Zero and negative values
                                // get no prefix, so a negative value keeps its own minus sign: 3
                                // becomes "+3", -2 stays "-2", 0 stays "0".
                                string str_tie1 = String.Format("{0}{1}", (p.Tiebreaker1 > 0) ? "+" : str_pos,
                                                           p.Tiebreaker1);
                                string str_tie2 = String.Format("{0}{1}", (p.Tiebreaker2 > 0) ? "+" : str_pos,
                                                           p.Tiebreaker2);
                                // The points column shows MatchPts plus PlayoffPoints/2.
                                dt.Rows.Add(new object[]
                                                {
                                                    place, p.ToString(), p.MatchPts + p.PlayoffPoints/2,
                                                    str_tie1, str_tie2, p.Tiebreaker3
                                                });
                            }
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same filter, shared-place and playoff-label rules as
        /// CalculateIndividualStandings, but without an age filter.
        /// </summary>
        private void CalculateTeamStandings(TeamList teams, DataTable dt)
        {
            if (teams.Count > 0)
            {
                TeamClass prev_team = null;
                teams.CalcTieBreakers();
                teams.SortByPoints();
                int place = 1;
                int count = 0;
                string str_pos = "";
                foreach (TeamClass t in teams)
                {
                    if (t.DropRound > EffectiveRound() || !t.DropFlag || t.PlayoffPoints > 0 ||
                        Globals.CurTournament.IsSingleElimRandomPairings)
                    {
                        if (!t.Disqualified)
                        {
                            if (prev_team == null || prev_team.CompareRank(t) != 0)
                            {
                                place = count + 1;
                            }
                            prev_team = t;
                            t.FitName(24);
                            if (t.PlayoffPoints > 0 && count < PlayoffPositions.Length &&
                                Globals.CurTournament.IsPlayoffs)
                            {
                                string player =
                                    String.Format("{0} {1}", t.ToString(),
                                                  PlayoffPositions[count]);
                                dt.Rows.Add(new object[] { place, player });
                            }
                            else
                            {
                                string str_tie1 = String.Format("{0}{1}", (t.Tiebreaker1 > 0) ? "+" : str_pos,
                                                           t.Tiebreaker1);
                                string str_tie2 = String.Format("{0}{1}", (t.Tiebreaker2 > 0) ? "+" : str_pos,
                                                           t.Tiebreaker2);
                                dt.Rows.Add(new object[]
                                                {
                                                    place, t.ToString(), t.MatchPts + t.PlayoffPoints/2,
                                                    str_tie1, str_tie2, t.Tiebreaker3
                                                });
                            }
                            count++;
                        }
                    }
                }
            }
        }

        private void cboCatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCatList.Items.Count == 0)
                return;

            string docname;
            string docdesc;
            string lang = Data.GetCurrentLanguage();

            cboDocList.Items.Clear();
            bool recordset;

            // If nothing is selected yet, the first category is used.
            DocCategory cat = (DocCategory) cboCatList.SelectedItem;
            if (cat == null)
                cat = (DocCategory) cboCatList.Items[0];

            string strSQL =
                string.Format(
                    "SELECT Filename, DocumentDesc FROM Document WHERE CategoryID = '{0}' and DocLanguage = '{1}' ORDER BY DocumentDesc",
                    SqlText(cat.CategoryID), SqlText(lang));

            try
            {
                // load_records returns the row count; the loop reads each row and moves on with
                // next_record until it returns false.
                recordset = (Globals.DBT.load_records(strSQL) > 0);
                while (recordset)
                {
                    object thisValue = null;

                    Globals.DBT.read_field("Filename", ref (thisValue), "");
                    docname = thisValue.ToString();
                    Globals.DBT.read_field("DocumentDesc", ref (thisValue), "");
                    docdesc = thisValue.ToString();
                    
                    cboDocList.Items.Add(new Document(docname, docdesc));
                    
                    recordset = Globals.DBT.next_record();
                }

                Globals.DBT.CloseRecordSet();
                // With no matching documents, setting index 0 on the empty list throws, and the
                // catch block below handles it.
                cboDocList.SelectedIndex = 0;
                UpdateDoc();
            }
            catch (Exception err)
            {
                MessageBox.Show(this, objGlobal.GetString("load_lists_error_no_categories"), Text);
                // The log entry holds five lines: the message, the exception text, the SQL, the UI
                // culture and the language, so the failed lookup can be reproduced.
                string[] message = {objGlobal.GetString("load_lists_error_no_categories"), err.Message, strSQL, 
				                  System.Globalization.CultureInfo.CurrentUICulture.Name, 
				                  Data.GetCurrentLanguage()};
                
                string strHelp = String.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n", message);
                var error = new Error();
                error.WriteErrorLog(strHelp);
            }
        }

        /// <summary>
        /// Builds the path DocumentsFolder\language\filename for the selected document and loads it
        /// in the embedded browser.
        /// </summary>
        private void UpdateDoc()
        {
            if (cboDocList.Items.Count == 0)
                return;

            // The browser's Navigate method takes its flags, target frame, post data and headers
            // as object references, so these locals are passed by ref. Flags are 0 and the other
            // three are empty strings.
            object missing = 0;
            object empty = "";

            try
            {
                string lang = Data.GetCurrentLanguage();


                Document doc = (Document) cboDocList.SelectedItem;
                if (doc == null)
                {
                    if (cboDocList.Items.Count > 0)
                        doc = (Document) cboDocList.Items[0];
                    else
                        return;
                }

                string filename = Globals.GetPath(Globals.CONST.PathObject.DocumentsFolder);
                
                filename = Path.Combine(filename, lang);
                filename = Path.Combine(filename, doc.DocName);
                
                axHtmDocument.Navigate(filename, ref missing, ref empty, ref empty, ref empty);
            }
            catch
            {
            }
        }
		
        private void cboDocList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDoc();
        }

        private void rtfDocument_GotFocus(object sender, EventArgs e)
        {
            // Focus moves straight to the document list, so the document view does not keep
            // keyboard focus.
            cboDocList.Focus();
        }

        private void menuVersion_Click(object sender, EventArgs e)
        {
        }

        /// Loads the player into the Player Information page
        private void LoadAddPlayerInfo()
        {
            // A blank ID text box falls back to the current player's ude value.
            string playerID = txtAddPlayerID.Text.Trim();
            if (playerID == "" && Globals.currentPlayer != null)
                playerID = Globals.currentPlayer.ude;

            var strSQL = new StringBuilder();
            strSQL.Append(
                "Select NameFirst, NameLast, Address1, City , State, Zip , country,");
            strSQL.Append("birthdate, phone, phone2, email, email2, gender, IsLocal");
            strSQL.Append(" FROM Player");
            strSQL.Append(" WHERE PlayerID = '" + SqlText(playerID) + "'");
            // When no row matches, the fields keep their current values and only IsLocal is
            // checked.
            if (Globals.DBT.load_records(strSQL.ToString()) != 0)
            {
                object fieldValue = null;

                // The value is cast straight to int, so the IsLocal field must come back as a
                // boxed integer.
                Globals.DBT.read_field("IsLocal", ref fieldValue, 0);
                chkIsLocal.Checked = ((int) fieldValue == 1);

                Globals.DBT.read_field("NameFirst", ref fieldValue, "");
                txtAddFirstName.Text = fieldValue.ToString();

                Globals.DBT.read_field("NameLast", ref fieldValue, "");
                txtAddLastName.Text = fieldValue.ToString();

                Globals.DBT.read_field("Address1", ref fieldValue, "");
                txtAddAddress.Text = fieldValue.ToString();

                Globals.DBT.read_field("City", ref fieldValue, "");
                txtAddCity.Text = fieldValue.ToString();

                Globals.DBT.read_field("State", ref fieldValue, "");
                txtAddState.Text = fieldValue.ToString();

                Globals.DBT.read_field("Zip", ref fieldValue, "");
                txtAddZip.Text = fieldValue.ToString();

                Globals.DBT.read_field("country", ref fieldValue, "");
                txtAddCountry.Text = fieldValue.ToString();

                // An empty or unreadable date converts to DateTime.MinValue, and the drop-downs
                // are then left unchanged. The two- and four-digit formats match the value members
                // built by CreateBirthdayDropDown.
                Globals.DBT.read_field("birthdate", ref fieldValue, DateTime.MinValue);
                var bday = Utility.ConvertToDateTime(fieldValue.ToString().Trim());
                if (bday != DateTime.MinValue)
                {
                    ddld.SelectedValue = bday.Day.ToString("00");
                    ddlm.SelectedValue = bday.Month.ToString("00");
                    ddly.SelectedValue = bday.Year.ToString("0000");
                }

                Globals.DBT.read_field("phone", ref fieldValue, "");
                txtAddPrimaryPhone.Text = fieldValue.ToString();

                Globals.DBT.read_field("phone2", ref fieldValue, "");
                txtAddSecondaryPhone.Text = fieldValue.ToString();

                Globals.DBT.read_field("email", ref fieldValue, "");
                txtAddPrimaryEmail.Text = fieldValue.ToString();

                Globals.DBT.read_field("email2", ref fieldValue, "");
                txtAddSecondaryEmail.Text = fieldValue.ToString();

                // Any value other than "M", including an empty one, checks Female.
                Globals.DBT.read_field("gender", ref fieldValue, "");
                if (fieldValue.ToString() == "M")
                    rbMale.Checked = true;
                else
                    rbFemale.Checked = true;
            }
            else
                chkIsLocal.Checked = true;
            // The record set is closed on both paths, whether or not a row was found.
            Globals.DBT.CloseRecordSet();
        }

        /// Saves the Player Information page back to the player's row. A birth date is kept only
        /// when day, month and year are all chosen.
        private void btnAddNewPlayer_Click(object sender, EventArgs e)
        {
            string playerID = txtAddPlayerID.Text.Trim();
            if (playerID == "")
                return;

            string birthdate = "";
            int day = Utility.ConvertToInt(ddld.SelectedValue);
            int month = Utility.ConvertToInt(ddlm.SelectedValue);
            int year = Utility.ConvertToInt(ddly.SelectedValue);
            if (day > 0 && month > 0 && year > 0)
                birthdate = String.Format("{0}/{1}/{2}", month, day, year);

            string gender = rbMale.Checked ? "M" : (rbFemale.Checked ? "F" : "");

            OleDbConnection objConn = new OleDbConnection(Globals.GetDBConnectionString());
            OleDbCommand cmd = new OleDbCommand("UPDATE Player SET NameFirst = ?, NameLast = ?, Address1 = ?, City = ?, State = ?, Zip = ?, country = ?, "
                + "birthdate = ?, phone = ?, phone2 = ?, email = ?, email2 = ?, gender = ?, IsLocal = ? WHERE PlayerID = ?", objConn);
            foreach (object value in new object[] { txtAddFirstName.Text, txtAddLastName.Text, txtAddAddress.Text, txtAddCity.Text,
                txtAddState.Text, txtAddZip.Text, txtAddCountry.Text, birthdate, txtAddPrimaryPhone.Text, txtAddSecondaryPhone.Text,
                txtAddPrimaryEmail.Text, txtAddSecondaryEmail.Text, gender, chkIsLocal.Checked ? 1 : 0, playerID })
                cmd.Parameters.AddWithValue("?", value);
            try
            {
                objConn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                objConn.Close();
            }
        }

        /// Enables/disables controls on the Add tab
        private void EnableAddControls(bool on_off)
        {
            txtAddFirstName.Enabled = on_off;
            txtAddLastName.Enabled = on_off;
            txtAddAddress.Enabled = on_off;
            txtAddCity.Enabled = on_off;
            txtAddState.Enabled = on_off;
            txtAddZip.Enabled = on_off;
            txtAddCountry.Enabled = on_off;
            ddld.Enabled = on_off;
            ddlm.Enabled = on_off;
            ddly.Enabled = on_off;
            txtAddPrimaryPhone.Enabled = on_off;
            txtAddSecondaryPhone.Enabled = on_off;
            txtAddPrimaryEmail.Enabled = on_off;
            txtAddSecondaryEmail.Enabled = on_off;
            rbFemale.Enabled = on_off;
            rbMale.Enabled = on_off;
            chkIsLocal.Enabled = on_off;
            rbFemale.Checked = false;
            rbMale.Checked = false;
            chkIsLocal.Checked = false;
            txtAddFirstName.Text = "";
            txtAddLastName.Text = "";
            txtAddAddress.Text = "";
            txtAddCity.Text = "";
            txtAddState.Text = "";
            txtAddZip.Text = "";
            txtAddCountry.Text = "";
            ddld.SelectedIndex = 0;
            ddlm.SelectedIndex = 0;
            ddly.SelectedIndex = 0;
            txtAddPrimaryPhone.Text = "";
            txtAddSecondaryPhone.Text = "";
            txtAddPrimaryEmail.Text = "";
            txtAddSecondaryEmail.Text = "";
            btnAddNewPlayer.Enabled = on_off;
            chkIsLocal.Enabled = on_off;
        }

        /// <summary>
        /// Rebinds the three date lists, each with a "--" placeholder at index 0, then restores the
        /// earlier selections by position. Before the first binding those positions are -1, so
        /// nothing is selected.
        /// </summary>
        public void CreateBirthdayDropDown(int intMonths, int intDays, int intYears)
        {
            int index1 = ddlm.SelectedIndex;
            int index2 = ddld.SelectedIndex;
            int index3 = ddly.SelectedIndex;

            ArrayList arMonths = Date.MonthList(intMonths);
            var objMonth = new Date.Month("--", "00");
            arMonths.Insert(0, objMonth); 
            ddlm.DataSource = arMonths;
            ddlm.DisplayMember = "MonthName";
            ddlm.ValueMember = "MonthValue";
            ddlm.SelectedIndex = index1;

            ArrayList arDays = Date.DayList(intDays);
            var objDay = new Date.Day("--", "00");
            arDays.Insert(0, objDay); 
            ddld.DataSource = arDays;
            ddld.DisplayMember = "DayName";
            ddld.ValueMember = "DayValue";
            ddld.SelectedIndex = index2;

            ArrayList arYears = Date.YearList(intYears, true);
            var objYear = new Date.Year("----", "0000");
            arYears.Insert(0, objYear); 
            ddly.DataSource = arYears;
            ddly.DisplayMember = "YearName";
            ddly.ValueMember = "YearValue";
            ddly.SelectedIndex = index3;
        }

        private void btnDocPrint_Click(object sender, EventArgs e)
        {
            object missing = null;
            // Prints the loaded document using the browser's default print behaviour.
            axHtmDocument.ExecWB(OLECMDID.OLECMDID_PRINT, OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref missing,
                                 ref missing);
        }

        private bool HasJudge()
        {
            // A null judge list counts as having no judges.
            if (Globals.CurTournament.JudgeList == null)
                return false;
            return (Globals.CurTournament.JudgeList.Count > 0);
        }

        /// <summary>
        /// Returns true as soon as any judge has the HJ flag set.
        /// </summary>
        private bool HasHeadJudge()
        {
            if (Globals.CurTournament.JudgeList == null)
                return false;
            foreach (Judge j in Globals.CurTournament.JudgeList)
            {
                if (j.HJ)
                    return true;
            }
            return false;
        }

        public void LoadClosed()
        {
            LoadClosed(false);
        }

        /// <summary>
        /// Lists tournaments that are not open and whose game is blank, missing, or defined for the
        /// current language. Unless showAll is set, tournaments hidden with btnRemoveFromList_Click
        /// are left out.
        /// </summary>
        public void LoadClosed(bool showAll)
        {
            string tourneyID;
            string tmp;
            object thisValue = null;
            bool recordset = true;
            string lang = Data.GetCurrentLanguage();

            string strSQL;
            if (showAll)
                strSQL =
                    string.Format(
                        "SELECT TournamentID, TournamentName, Progress, TournamentDate, SanctionFlag, UploadDate, Games.Description FROM Tournament left join Games on Tournament.Game = Games.ID WHERE NOT(OpenFlag) and (Tournament.Game = '' or Tournament.Game is null or Games.Lang = '{0}') ORDER BY TournamentName",
                        SqlText(lang));
            else
                strSQL =
                    string.Format(
                        "SELECT TournamentID, TournamentName, Progress, TournamentDate, SanctionFlag, UploadDate, Games.Description FROM Tournament left join Games on Tournament.Game = Games.ID WHERE NOT(OpenFlag) and DisplayInArchive = 1 and (Tournament.Game = '' or Tournament.Game is null or Games.Lang = '{0}') ORDER BY TournamentName",
                        SqlText(lang));

            listClosedTournaments.Items.Clear();
            // The named mutex can be held by other threads or processes; WaitOne blocks until it
            // is free, and it is released after the record set is closed.
            using (var m = new Mutex(false, "mantis_max_player_downloads"))
            {
                m.WaitOne();
                try
                {
                    if (Globals.DBT.load_records(strSQL) > 0)
                    {
                        char[] charsToTrim = {',', ' '};

                        while (recordset)
                        {
                            // Each entry reads "Name (date, sanction text, status text upload date,
                            // game)". Missing parts are skipped, and any trailing comma or space is
                            // trimmed before the closing bracket is added.
                            var tourneyDesc = new StringBuilder();
                            Globals.DBT.read_field("TournamentID", ref (thisValue), "");
                            tourneyID = thisValue.ToString();
                            Globals.DBT.read_field("TournamentName", ref (thisValue), "");
                            tourneyDesc.Append(thisValue.ToString());
                            tourneyDesc.Append(" (");
                            Globals.DBT.read_field("TournamentDate", ref (thisValue), "");
                            if (thisValue.ToString().Length > 0)
                            {
                                tourneyDesc.Append(thisValue.ToString());
                                tourneyDesc.Append(", ");
                            }
                            Globals.DBT.read_field("SanctionFlag", ref (thisValue), false);
                            if (Convert.ToBoolean(thisValue))
                                tourneyDesc.AppendFormat("{0}",
                                                         objGlobal.GetString("archive_tournament_status_sanctioned"));
                            else
                                tourneyDesc.AppendFormat("{0}",
                                                         objGlobal.GetString("archive_tournament_status_unsanctioned"));
                            Globals.DBT.read_field("Progress", ref (thisValue), "Active");
                            if (thisValue.ToString().Length > 0)
                            {
                                // The status resource key is built from the Progress value in lower case,
                                // so "Final" looks up archive_tournament_status_final.
                                string field = string.Format("archive_tournament_status_{0}", thisValue.ToString()).ToLower();
                                tourneyDesc.AppendFormat(", {0}", objGlobal.GetString(field));
                                Globals.DBT.read_field("UploadDate", ref (thisValue), "");
                                if (thisValue.ToString().Length > 0)
                                {
                                    tourneyDesc.AppendFormat(" {0}", thisValue.ToString());
                                }
                                tourneyDesc.Append(",");
                            }
                            Globals.DBT.read_field("Description", ref (thisValue), "");
                            if (thisValue.ToString().Length > 0)
                            {
                                tourneyDesc.AppendFormat(" {0}, ", thisValue.ToString());
                            }
                            tmp = string.Format("{0})", tourneyDesc.ToString().TrimEnd(charsToTrim));

                            listClosedTournaments.Items.Add(new ddItem(tourneyID, tmp));
                            recordset = Globals.DBT.next_record();
                        }
                    }
                }
                finally
                {
                    Globals.DBT.CloseRecordSet();
                    m.ReleaseMutex();
                }
            }
        }

        private void btnClosedOpen_Click(object sender, EventArgs e)
        {
            string tourneyID;
            string strSQL;
            object thisValue = null;

            if (listClosedTournaments.SelectedIndex == -1)
                return;

            var s = (ddItem) listClosedTournaments.SelectedItem;
            tourneyID = s.DDValue;

            //Load the tournament from the database
            strSQL = string.Format("SELECT Progress FROM Tournament WHERE TournamentID = '{0}'", SqlText(tourneyID));
            if (Globals.DBT.load_records(strSQL) > 0)
            {
                Globals.DBT.read_field("Progress", ref (thisValue), "Active");
                // A tournament whose progress is "Final" cannot be reopened, and the handler stops
                // here.
                if (thisValue.ToString() == "Final")
                {
                    MessageBox.Show(objGlobal.GetString("error_open_reported_tournament"),
                                    objGlobal.GetString("tabHistoric"), MessageBoxButtons.OK);
                    Globals.DBT.CloseRecordSet();
                    return;
                }
            }
            Globals.DBT.CloseRecordSet();

            //Set the OpenFlag back to true
            strSQL = string.Format("UPDATE Tournament Set OpenFlag = true WHERE TournamentID = '{0}'", SqlText(tourneyID));
            // Setting OpenFlag to true moves the tournament out of the archive, so the LoadClosed
            // call at the end no longer lists it.
            Globals.DBT.process_SQL(strSQL);

            Globals.CurTournament = new Tournament(tourneyID);
            Globals.CurTournament.LoadPlayers(true, Globals.CurTournament.ActiveRound);
            // Every loaded player is marked local and saved back to the database.
            foreach (PlayerClass p in Globals.CurTournament.players.playerList)
            {
                p.localPlayer = true;
                p.SaveToDB();
            }
            EnableControls();
            LoadTournaments(tourneyID);
            LoadPlayers(true);
            LoadPairing();
            LoadClosed();
        }

        private void btnRemoveFromList_Click(object sender, EventArgs e)
        {
            if (listClosedTournaments.SelectedIndex == -1)
                return;
            var s = (ddItem) listClosedTournaments.SelectedItem;

            // Only hides the tournament from the default archive list; LoadClosed(true) still
            // shows it.
            string strSQL = String.Format("Update tournament set DisplayInArchive = 0 where TournamentID = '{0}'",
                                          SqlText(s.DDValue));
            Globals.DBT.process_SQL(strSQL);

            listClosedTournaments.Items.RemoveAt(listClosedTournaments.SelectedIndex);
        }

        private void btnClosedView_Click(object sender, EventArgs e)
        {
            if (listClosedTournaments.SelectedIndex == -1)
                return;

            var s = (ddItem) listClosedTournaments.SelectedItem;

            // Find the tournament id in the list.
            int index = -1;
            int counter = 0;
            // Non-Tournament items still advance the counter, so index matches the item's position
            // in the combo box.
            foreach (object obj in cboTournamentList.Items)
            {
                if (obj.GetType() == typeof (Tournament))
                {
                    var t = (Tournament) obj;
                    if (t.TournamentID == s.DDValue)
                    {
                        index = counter;
                        break;
                    }
                }
                counter++;
            }

            // Not found in the list, so load it from the Database
            if (index == -1)
            {
                // A tournament not in the list is loaded with its players and its active round's
                // pairings, and added to the combo box. Its OpenFlag is not changed, so it stays
                // archived.
                Globals.CurTournament = new Tournament(s.DDValue);
                Globals.CurTournament.LoadPlayers(true, Globals.CurTournament.ActiveRound);
                Globals.CurTournament.LoadPairings(Globals.CurTournament.ActiveRound, true);
                index = cboTournamentList.Items.Add(Globals.CurTournament);
            }
            cboTournamentList.SelectedIndex = index;
            LoadPlayers();
            LoadPairing();
            EnableControls();

            MainTabControl.SelectedTab = TournamentPage;

        }

        private void menuPenalty_Click(object sender, EventArgs e)
        {
            EnterPenalty(null);
        }

        // Doubles single quotes so a value can sit inside a quoted SQL literal
        private static string SqlText(object value)
        {
            // A null value returns null, which string.Format writes as an empty string. For
            // example, O'Neil becomes O''Neil.
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}
