/*
 * Runs the main tournament window: it starts the Windows Forms application, sizes the form to the
 * desktop, adds an application-wide exception handler, and on load fills the category, tournament
 * and player lists from the database through Globals.DBT. Globals.CurTournament is the shared
 * state that ties the handlers together: selecting an entry in cboTournamentList sets it, and
 * nearly every other handler reads it before reloading players, teams, pairings and the status
 * bar. The tournament menu handlers (new, update, close, backup, restore, table offset, uplink)
 * each change data and then call LoadTournaments, LoadPairing, EnableControls and UpdateStatusbar
 * to refresh the views. The player tab saves a player through simplePlayerInfo, keeps the cached
 * LocalPlayerList in step, and shows enrollment in a checked list box where an indeterminate check
 * marks a dropped player. Every database read follows the same order: load_records, then
 * read_field and next_record per row, then CloseRecordSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Web;

using System.Reflection;
using static PriraTor.Networking.Communication;
using System.Threading;


namespace Mantis
{
    //=======================================================================
    // MantisMainForm.  Type = Window
    // Descr:  Main application level driver form. Handles loading data and 
    // displaying tournaments and players.
    //======================================================================= 
    public partial class MantisMainForm : Form
    {
        /// <summary>
        /// Entry point; Windows Forms needs the single-threaded apartment for common dialogs such
        /// as the save-file dialog used for backups.
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region Mantis Globalize
            // The data folder holds the database that LangSelect reads the languages from; where
            // no installer has made it, the first start does.
            System.IO.Directory.CreateDirectory(Globals.GetPath(Globals.CONST.PathObject.CommonAppDirectory));
            // Localized strings come from the mantislang resources embedded in this assembly, and
            // the manager is handed to Globalize before any form is built.
            ResourceManager objResManager = new ResourceManager(
                                "Mantis.resources.mantislang",
                                Assembly.GetExecutingAssembly());

            Globalize objGlobalize = new Globalize(objResManager);
            #endregion

            #region Mantis Main Form
            MantisMainForm m = new MantisMainForm();

            // If construction left the form disposed, Main returns without ever starting a message
            // loop.
            if (!m.IsDisposed)
            {
                #region //---- Workaround for smaller desktop areas ----
                // 800x600 is the threshold for the desktop working area and also the window size
                // on larger desktops.
                Size displaySize = new Size();
                displaySize.Height = 600;
                displaySize.Width = 800;

                // Uses <= on either dimension, so a 1024x560 working area is maximized (560 <=
                // 600) and pinned to that minimum size, as is one exactly 800 wide; a 1280x1024
                // area gets a fixed 800x600 window.
                if (SystemInformation.WorkingArea.Height <= displaySize.Height
                    || SystemInformation.WorkingArea.Width <= displaySize.Width)
                {
                    m.WindowState = FormWindowState.Maximized;
                    m.MinimumSize = new Size(SystemInformation.WorkingArea.Width,
                        SystemInformation.WorkingArea.Height);
                }
                else
                {
                    m.Size = displaySize;
                }
                #endregion

                #region Show, Activate and Add Error Handling
                // The form is shown and activated before Application.Run, which also makes it the
                // main form, so closing it ends the loop.
                m.Visible = true;
                m.Activate();

                //-- Add application level exception handler
                Error err = new Error();
                // Exceptions left unhandled on the UI thread go to
                // Error.Application_ThreadException instead of the default Windows Forms dialog;
                // it is attached before Run so it covers every handler in this form.
                Application.ThreadException +=
                    new System.Threading.ThreadExceptionEventHandler(err.Application_ThreadException);
                #endregion

                //-- Main Form
                Application.Run(m);
            }
            #endregion
        }
        /// <summary>
        /// Startup order: version check, language strings, options, category list, status panels,
        /// then tournaments and players, and finally control states based on what was loaded.
        /// </summary>
        private void MantisMainForm_Load(object sender, System.EventArgs e)
        {
            foreach (TabPage page in MainTabControl.TabPages)
                page.ResumeLayout(false);
            #region Application Init

            #region check version
            vercont = new VerControl();
            vercont.CheckVersion();
            #endregion
            //-- Set language
            SetLangResources();
            // -- Get Application setting into Options class
            AppOptions options = new AppOptions();
            // Stored globally so the pairing views can read it, and so DisplayOptions can tell
            // whether the setting changed.
            Globals.ShowProFlag = (bool)options.ShowProFlags;

            //-- Load drop down lists
            LoadLists();

            //-- Init Status bar panels
            for (int i = 0; i < 6; i++)
            {
                // Six spring-sized panels share the bar's width; the last is then sized to its
                // contents instead.
                System.Windows.Forms.StatusBarPanel newPanel = new StatusBarPanel();
                newPanel.AutoSize = StatusBarPanelAutoSize.Spring;
                status_bar.Panels.Add(newPanel);
            }

            //-- Set custom settings for status bar panels 
            status_bar.Panels[5].AutoSize = StatusBarPanelAutoSize.Contents;
            // With ShowPanels false the bar shows only its simple text until something switches
            // the panels on.
            status_bar.ShowPanels = false;
            #endregion
            #region Application Set Data

            // An empty key matches no tournament ID, so index 0 (the prompt item) is selected and
            // no tournament is current at startup.
            LoadTournaments("");
            LoadPlayers();

            EnableControls();
            this.Cursor = Cursors.Default;

            TemporaryPlayerReminder();

            // Assign maximum lengths
            txtSearchZip.MaxLength = 9;
            // MaxLength limits only what is typed; text set in code or pasted past the limit is
            // cut back to 9 characters in txtPlayerId_TextChanged.
            txtPlayerId.MaxLength = Globals.constPlayerIdLength;
            txtTeamPlayerA_UDE.MaxLength = Globals.constPlayerIdLength;
            txtTeamPlayerB_UDE.MaxLength = Globals.constPlayerIdLength;
            txtTeamPlayerC_UDE.MaxLength = Globals.constPlayerIdLength;
            txtGrandMeleeUDE.MaxLength = Globals.constPlayerIdLength;
            txtAddPlayerID.MaxLength = Globals.constPlayerIdLength;
            txtPlayerId.MaxLength = Globals.constPlayerIdLength;
            #endregion
        }
        //-------------------------------------------------------------
        // Sub:  LoadLists
        // Descr:  Loads the various drop down lists with data from
        // the various tables.
        //-------------------------------------------------------------

        private void LoadLists()
        {
            // Ordered by description so the combo box lists categories alphabetically.
            const string cStmt = "SELECT CategoryID, CategoryDesc FROM DocCategory ORDER BY CategoryDesc";

            try
            {
                Object id = null;
                String categoryId;
                String name;
                // The loop runs only if at least one row loaded; each pass reads the current row
                // and next_record returns false after the last one.
                bool done = (Globals.DBT.load_records(cStmt) > 0);

                while (done)
                {
                    //-- Read info
                    Globals.DBT.read_field("CategoryID", ref id, "");
                    categoryId = id.ToString();
                    Globals.DBT.read_field("CategoryDesc", ref id, "");
                    name = id.ToString();

                    //-- Load if valid
                    if ((categoryId != "") && (name != ""))
                    {
                        // Rows where either value reads back as an empty string are skipped, so
                        // the list holds only complete categories.
                        cboCatList.Items.Add(new DocCategory(categoryId, name));
                    }

                    //-- Go to next record
                    done = Globals.DBT.next_record();
                }

                Globals.DBT.CloseRecordSet();

                //-- Set default selection
                if (cboCatList.Items.Count > 0)
                {
                    // The first category is selected by default so a non-empty list never shows a
                    // blank choice.
                    cboCatList.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                // On any failure the user gets the localized message and a five-line entry is
                // logged: that message, the exception text, the SQL, the UI culture name and the
                // current language.
                MessageBox.Show(this, objGlobal.GetString("load_lists_error_no_categories"), this.Text);

                String[] error_string = new String[5];
                error_string[0] = objGlobal.GetString("load_lists_error_no_categories");
                error_string[1] = e.Message;
                error_string[2] = cStmt;
                error_string[3] = System.Globalization.CultureInfo.CurrentUICulture.Name;
                error_string[4] = Data.GetCurrentLanguage();

                // The string array fills the params object[] argument, so its five elements map to
                // {0} through {4} in order.
                String errMsg = String.Format("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}\r\n", error_string);

                Error myErr = new Error();
                myErr.WriteErrorLog(errMsg);
            }
        }

        /// <summary>
        /// The cast assumes the enum values follow the tab order. Enter triggers btnTeamsUpdate on
        /// the player tab for team events and btnAddPlayer otherwise; the tournament tab has no
        /// default button and refreshes pairings or standings each time it is shown.
        /// </summary>
        private void MainTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The event can be raised while the form is being torn down, and the controls are not
            // touched then.
            if (this.IsDisposed) return;

            Globals.enuScreenNames screen = (Globals.enuScreenNames)MainTabControl.SelectedIndex;

            switch (screen)
            {
                case Globals.enuScreenNames.screenPlayer:
                    if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent) { this.AcceptButton = btnTeamsUpdate; }
                    else { this.AcceptButton = btnAddPlayer; }
                    break;
                case Globals.enuScreenNames.screenTournament:
                    this.AcceptButton = null;
                    ShowPairingsStandings();
                    break;
                default:
                    this.AcceptButton = null;
                    break;
            }
        }

        private void DisplayGoals()
        {
            if (Globals.CurTournament != null && Globals.CurTournament.HasGoals)
            {
                // Bound by table name, so the DataSet must contain a table called "Goals"; the
                // grid is left unchanged when there is no current tournament or it has no goals.
                DataSet goals = Globals.CurTournament.GetGoalStandings();
                dgListPairings.ClearSelection();
                dgListPairings.SetDataBinding(goals, "Goals");

                ResizePairingsColumns();
            }
        }

        private void DisplayGrandMeleePoints()
        {
            if (Globals.CurTournament != null && Globals.CurTournament.IsGrandMeleeStyle)
            {
                // The grand melee grid is bound through a DataView over the "GrandMelee" table
                // instead of SetDataBinding.
                DataSet gm = Globals.CurTournament.GetGrandMeleeStandings();
                DataView gmdv = new DataView(gm.Tables["GrandMelee"]);

                dgListPairings.ClearSelection();
                dgListPairings.DataSource = gmdv;

                ResizePairingsColumns();
            }
        }

        //**********
        // START DIALOG CONTROL
        //**********
        public void Reload(String pFindName)
        {
            // The argument is compared with tournament IDs, not names, so passing an ID keeps that
            // tournament selected after the reload.
            LoadTournaments(pFindName);
            LoadPlayers();
            EnableControls();

            //-- Update player info
            UpdateStatusbar();
        }

        //**********
        // END DIALOG CONTROL
        //**********

        //******
        // START MENU METHODS
        //******
        private void menuItemUplink_Click(object sender, System.EventArgs e)
        {
            // After the uplink dialog the current tournament is reselected by ID. LoadTournaments
            // builds fresh Tournament objects, so Globals.CurTournament is replaced by a new
            // instance.
            UplinkForm upld = new UplinkForm();

            upld.ShowDialog();
            upld.Dispose();

            if (Globals.CurTournament != null)
            {
                LoadTournaments(Globals.CurTournament.TournamentID.ToString());
            }
            else
            {
                LoadTournaments("");
            }
            UpdateStatusbar();
            UpdateDoc();
            LoadClosed(chkArchiveShowAllClosedTournaments.Checked);
        }

        private void menuItemStartTable_Click(object sender, System.EventArgs e)
        {
            //-- For pairing manipulations
            TableOffsetForm objForm = new TableOffsetForm();

            objForm.table_offset = Globals.CurTournament.TableOffset;

            if (objForm.ShowDialog() == DialogResult.OK)
            {
                int mover = 0;
                // Fixed seats shift by old offset minus new offset, e.g. offset 1 changed to 11
                // gives mover -10, so a fixed seat of 25 becomes 15; each changed seat is saved
                // before the new offset is stored on the tournament.
                mover = Globals.CurTournament.TableOffset - objForm.table_offset;

                foreach (PlayerClass cur in Globals.CurTournament.players.playerList)
                {
                    if (cur.HasFixedSeat)
                    {
                        cur.FixedSeat += mover;
                        cur.SaveAssignedSeat(Globals.CurTournament.TournamentID);
                    }
                }
                //
                Globals.CurTournament.TableOffset = objForm.table_offset;
                // The new offset is saved only after every fixed seat has been written.
                Globals.CurTournament.SaveTournament();

                //-- Force a reload
                LoadPairing();
                // In server mode the changed tournament is pushed to clients after the local
                // pairings are rebuilt.
                if (network_mode == NetworkMode.Server) Networking_Send_Tournament(Globals.CurTournament, -1, true);
            }
        }

        private void menuItemLanguage_Click(object sender, System.EventArgs e)
        {
            DisplayOptions(0);
        }

        private void DisplayOptions(int tab_number)
        {
            // tab_number picks which options tab opens; the language menu passes 0.
            OptionsForm objLang = new OptionsForm(this);
            objLang.DefaultTab = tab_number;

            if (objLang.ShowDialog() == DialogResult.OK)
            {
                SetLangResources();

                // Update timer form options.
                foreach (TimerData td in aTimers)
                {
                    // Each running timer looks up its tournament by ID so its options can be
                    // refreshed from that tournament's game.
                    Tournament t = FindTournament(td.TournamentID);
                    if (t.Game != "")
                    {
                        // Only the eight enable, message and time-span settings are copied; the
                        // rest of the running timer's options are kept.
                        TimerOptions to = new TimerOptions(t.Game);

                        if (to != null)
                        {
                            td.Options.RoundLate_Enabled = to.RoundLate_Enabled;
                            td.Options.RoundOver_Enabled = to.RoundOver_Enabled;
                            td.Options.TimeRemaining_Enabled = to.TimeRemaining_Enabled;
                            td.Options.TimeRemaining_Message = to.TimeRemaining_Message;
                            td.Options.RoundOver_Message = to.RoundOver_Message;
                            td.Options.RoundLate_Message = to.RoundLate_Message;
                            td.Options.TimeRemaining_TimeSpan = to.TimeRemaining_TimeSpan;
                            td.Options.RoundLate_TimeSpan = to.RoundLate_TimeSpan;
                        }
                    }
                }

                //-- Flag display items
                if (objLang.Options.ShowProFlags != Globals.ShowProFlag)
                {
                    // Pairings are rebuilt only when the pro-flag setting actually changed, since
                    // that setting affects the pairing display.
                    Globals.ShowProFlag = objLang.Options.ShowProFlags;

                    //-- Refresh player pairing lists
                    LoadPairing();
                }
            }
        }

        //******
        // END MENUITEMS
        //******

        //*********
        // START TOURNAMENT LINK CONTROL
        //*********   
        private void LoadTournaments(String pLoc)
        {
            // Index 0 of cboTournamentList is always a prompt string and tournaments start at
            // index 1, so idx defaults to that prompt unless pLoc matches an ID.
            int idx = 0;

            // Change cursor
            this.Cursor = Cursors.WaitCursor;

            bool has_rows = false;

            // Only rows with openflag = -1 are listed, sorted by tournament name.
            int load_count =
                Globals.DBT.load_records("SELECT TournamentId from Tournament where openflag = -1 order by TournamentName");
            ArrayList tourney_ids = new ArrayList();
            cboTournamentList.Items.Clear();
            cbxTimerTournaments.Items.Clear();

            //-- Init tournament list
            if (load_count == 0)
            {
                // PaleGoldenrod with the msg2 prompt marks an empty list; PaleGreen with the msg1
                // prompt means tournaments are available.
                has_rows = false;
                cboTournamentList.BackColor = Color.PaleGoldenrod;
                cboTournamentList.Items.Add(objGlobal.GetString("main_act_tourn_ddl_msg2"));
            }
            else
            {
                has_rows = true;
                cboTournamentList.BackColor = Color.PaleGreen;
                cboTournamentList.Items.Add(objGlobal.GetString("main_act_tourn_ddl_msg1"));

                //--  Load Tournament IDs
                object field_value = null;
                while (has_rows)
                {
                    // Every ID is read into tourney_ids, so the walk over the shared record set is
                    // complete before any Tournament object is built.
                    Globals.DBT.read_field("TournamentID", ref field_value, "");

                    tourney_ids.Add(field_value.ToString());

                    has_rows = Globals.DBT.next_record();
                }

                // The timer list was cleared above, so this count is 0 here and the first open
                // tournament becomes the timer selection whenever one exists.
                int alreadyTimerCnt = cbxTimerTournaments.Items.Count;
                //-- Load Tournaments
                foreach (string cur in tourney_ids)
                {
                    Tournament curTmnt = new Tournament(cur);
                    int index = cboTournamentList.Items.Add(curTmnt);
                    // The timer combo gets only tournaments whose IsOpen is true.
                    if (curTmnt.IsOpen) { cbxTimerTournaments.Items.Add(curTmnt); }
                    if (cur.Equals(pLoc))
                    {
                        idx = index;
                        // A match makes the new object the current tournament even when the
                        // selected index does not change.
                        Globals.CurTournament = curTmnt;
                    }
                }
                if (alreadyTimerCnt == 0 && cbxTimerTournaments.Items.Count > 0) { cbxTimerTournaments.SelectedIndex = 0; }
            }

            // Also reached when no rows loaded, so the record set is closed on both paths.
            Globals.DBT.CloseRecordSet();

            //-- Set selection
            cboTournamentList.Enabled = tourney_ids.Count > 0;
            // Creating a tournament stays possible only while 250 or fewer are listed.
            menuItemTournamentNew.Enabled = (tourney_ids.Count <= 250);
            // Assigning an unchanged index would not raise SelectedIndexChanged, so the full
            // reload in that handler runs only when the position really changes.
            if (cboTournamentList.SelectedIndex != idx) cboTournamentList.SelectedIndex = idx;

            //-- Restore cursor
            this.Cursor = Cursors.Default;

            //-- Update player info
            UpdateStatusbar();
        }

        private void cboTournamentList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Generate new cursor
            Cursor holder = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // The prompt string at index 0 is told apart from a Tournament by type, and no item (Mono
            // raises this when the selected entry is removed) counts as no tournament. Green marks an
            // open tournament, red a closed one and goldenrod no tournament, in which case the
            // player ID box is also cleared.
            if (cboTournamentList.SelectedItem is Tournament)
            {
                Globals.CurTournament = (Tournament)cboTournamentList.SelectedItem;
                if (Globals.CurTournament.IsOpen)
                {
                    cboTournamentList.BackColor = Color.PaleGreen;
                }
                else
                {
                    cboTournamentList.BackColor = System.Drawing.Color.Red;
                }
            }
            else
            {
                Globals.CurTournament = null;
                txtPlayerId.Text = "";
                cboTournamentList.BackColor = Color.PaleGoldenrod;
            }

            // Each tournament change resets the view to the current round.
            rdoCurrent.Checked = true;
            //-- configure faction lists
            ShowFactionList();
            if (Globals.CurTournament != null)
            {
                //-- load players 
                if (!Globals.CurTournament.IsLoaded) Globals.CurTournament.Load();

                // Team controls follow the tournament's maximum team size; 0 hides them when no
                // tournament is selected.
                ShowTeamControls(Globals.CurTournament.TeamSizeMaximum);
                if (Globals.CurTournament.IsTeamEvent) LoadTeamList();


                Data data = new Data();
                // Both faction combos are bound to the selected game's faction list.
                ddlAddPlayerFaction.DataSource = data.GetFactionList(Globals.CurTournament.Game, true);
                ddlTeamFaction.DataSource = data.GetFactionList(Globals.CurTournament.Game, true);

                // Grand melee tournaments show grand melee standings by default and all others
                // show pairings; the grand melee controls are shown or hidden to match.
                if (Globals.CurTournament.IsGrandMeleeStyle)
                {
                    Globals.ShowStandings = Globals.DisplayType.GrandMelee;
                }
                else
                {
                    Globals.ShowStandings = Globals.DisplayType.Pairings;
                }
                ShowHideGrandMeleeControls(Globals.CurTournament.IsGrandMeleeStyle);
            }
            else
            {
                ddlAddPlayerFaction.DataSource = null;
                ddlAddPlayerFaction.Items.Clear();
                // With no tournament each faction combo holds a single "?" item with an empty
                // value, and index 0 never counts as a chosen faction in EnableAddPlayerButton or
                // VerifyPlayerFields.
                ddlAddPlayerFaction.Items.Add(new ddItem("", "?"));
                ddlAddPlayerFaction.SelectedIndex = 0;

                ddlTeamFaction.DataSource = null;
                ddlTeamFaction.Items.Clear();
                ddlTeamFaction.Items.Add(new ddItem("", "?"));
                ddlTeamFaction.SelectedIndex = 0;

                ShowTeamControls(0);

                ShowHideGrandMeleeControls(false);
            }

            // Team info, goal columns, player and team lists, faction checks, pairings, standings
            // and the previous-round list are all rebuilt for the new selection, in that order.
            ResetTeamInfo(null);
            SetupGoalsColumns();
            LoadPlayers();
            if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent) LoadTeamList();
            ResetCheckedPlayerFactions();
            LoadPairing();
            ShowPairingsStandings();
            UpdatePreviousRoundList();
            this.txtTableNo.Text = "";
            EnableControls();

            //-- Update player info
            UpdateStatusbar();

            // Reset seating cache, if it exists
            this.seatPlayers = null;

            // The seating cache and grand melee history belong to the previous tournament and are
            // dropped here, together with the transaction label.
            grand_melee_history.Clear();
            
            lblGrandMeleeTransaction.Text = "";

            // The saved cursor is restored instead of Default, so a caller that set a wait cursor
            // keeps it.
            this.Cursor = holder;
        }



        private void menuItemExit_Click(object sender, System.EventArgs e)
        {
            Utility.AppShutDown();
        }

        private void menuItemTournamentUpdate_Click(object sender, System.EventArgs e)
        {
            if (Globals.CurTournament != null)
            {
                TournamentSetupForm objForm = new TournamentSetupForm();

                // Load judges for the tournament
                objForm.TSFTournament = Globals.CurTournament;
                // Judges are loaded onto the tournament before the setup dialog opens.
                if (objForm.TSFTournament != null) objForm.TSFTournament.LoadJudges();

                // Update title text
                objForm.Text = objGlobal.GetString("menu_tourn_update_tournament");
                objForm.IsUpdate = true;

                // Nothing is saved or reloaded if the dialog is cancelled; after OK the list is
                // rebuilt with the edited tournament reselected by ID.
                if (objForm.ShowDialog() == DialogResult.OK)
                {
                    //-- Save Tournament
                    objForm.TSFTournament.SaveTournament();

                    //-- Reload view
                    LoadTournaments(objForm.TSFTournament.TournamentID);
                    // Pairings, status bar, grand melee controls, goal columns and faction checks
                    // are refreshed because the edit may have changed style, goals or game.
                    LoadPairing();
                    UpdateStatusbar();
                    ShowHideGrandMeleeControls(Globals.CurTournament.IsGrandMeleeStyle);

                    SetupGoalsColumns();
                    ResetCheckedPlayerFactions();
                }
            }
        }

        private void menuItemTournamentNew_Click(object sender, System.EventArgs e)
        {
            // Remembered so the timer combo gets a default selection only if it was empty before
            // this tournament is added.
            int alreadyTimerCnt = cbxTimerTournaments.Items.Count;

            TournamentSetupForm objForm = new TournamentSetupForm();
            //-- Allocate new Tournament
            objForm.TSFTournament = new Tournament();

            // Update title text
            objForm.Text = objGlobal.GetString("menu_tourn_new_tournament");

            // The new tournament is saved and then added straight to both lists instead of
            // re-querying the database.
            if (objForm.ShowDialog() == DialogResult.OK)
            {
                //-- Save Tournament
                objForm.TSFTournament.SaveTournament();

                //-- Show tournament list
                int index = cboTournamentList.Items.Add(objForm.TSFTournament);
                cbxTimerTournaments.Items.Add(objForm.TSFTournament);
                // Selecting the new entry raises SelectedIndexChanged, which makes it the current
                // tournament and loads its views.
                cboTournamentList.SelectedIndex = index;
                LoadPairing();
                EnableControls();

                //-- Update player info
                UpdateStatusbar();
            }

            if (alreadyTimerCnt == 0 && cbxTimerTournaments.Items.Count > 0) { cbxTimerTournaments.SelectedIndex = 0; }
        }

        /// <summary>
        /// Closing takes up to four gates in order: a temporary-player warning (Cancel aborts),
        /// CanTournamentBeClosed reasons (any reason aborts), an incomplete-tournament warning (No
        /// aborts) and a final OK/Cancel.
        /// </summary>
        private void menuItemTournamentClose_Click(object sender, System.EventArgs e)
        {
            if (Globals.CurTournament == null) return;

            // Verify user really wants to close.
            if (Globals.CurTournament.TempPlayerCount > 0)
            {
                if (MessageBox.Show(objGlobal.GetString("tournament_close_temp_players_warning"),
                    objGlobal.GetString("tab2_error_title"), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                { return; }
            }

            String[] aStrReasons;
            // The out array holds resource keys; null entries are skipped and each remaining key
            // is localized and followed by a blank line in the message.
            if (!CanTournamentBeClosed(Globals.CurTournament.TournamentID.ToString(), out aStrReasons))
            {
                StringBuilder sb = new StringBuilder();

                foreach (String strReason in aStrReasons)
                {
                    if (strReason != null)
                    {
                        sb.Append(objGlobal.GetString(strReason.ToString()) + "\n\n");
                    }
                }
                MessageBox.Show(sb.ToString(), objGlobal.GetString("tab2_error_title"), MessageBoxButtons.OK);

                return;
            }

            //-- Warn about incomplete tournaments
            if (!IsTournamentCompleted(Globals.CurTournament.TournamentID.ToString()))
            {
                if (MessageBox.Show(
                        objGlobal.GetString("tab2_error_06"),
                        objGlobal.GetString("tab2_error_title"),
                        MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.No) return;
            }

            if (MessageBox.Show(objGlobal.GetString("tab2_error_02"),
                objGlobal.GetString("tab2_error_title"),
                MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                // After Close the open list is rebuilt with an empty key, which selects index 0,
                // the prompt item, so no tournament stays current.
                Globals.CurTournament.Close();

                // Select _last_ item in list (whether there is one or not)
                LoadTournaments("");
                // The player list and the closed-tournament list are refreshed too.
                LoadPlayers();
                LoadClosed();
            }

            EnableControls();

            //-- Update player info
            UpdateStatusbar();
        }

        //-------------------------------------------------------------      
        // Menu File, Backup and Restore 
        //-------------------------------------------------------------      
        private void menuItemTournamentBackup_Click(object sender, System.EventArgs e)
        {
            // The backup folder is created on first use and becomes the dialog's starting folder.
            String pathBackup = Mantis.Globals.GetPath(Globals.CONST.PathObject.BackupFolder);
            if (!System.IO.Directory.Exists(pathBackup)) System.IO.Directory.CreateDirectory(pathBackup);
            saveFileBackup.InitialDirectory = pathBackup;

            if (Globals.CurTournament != null)
            {
                // The tournament name is only the suggested file name; the backup runs even with
                // no tournament selected.
                saveFileBackup.FileName = Globals.CurTournament.TournamentName;
            }

            if (saveFileBackup.ShowDialog() == DialogResult.OK)
            {
                // The backup is written only to the path the user confirmed in the dialog.
                Backup backup = new Backup(saveFileBackup.FileName);
                backup.CreateBackup();
            }
        }

        private void menuItemTournamentRestore_Click(object sender, System.EventArgs e)
        {
            // The restore dialog is a long-lived field; its tournament is non-null only when a
            // restore produced one.
            restore.ShowDialog(this);

            if (restore.tournament != null)
            {
                // Any list entry with the same GUID is removed first, so a restored tournament
                // replaces its older copy instead of appearing twice.
                RemoveTournamentFromDDL(restore.tournament.TournamentGuid);

                // add new backup to tournament dropdown
                // + select it
                int index = cboTournamentList.Items.Add(restore.tournament);
                // Only open tournaments are offered to the timer combo, as in LoadTournaments.
                if (restore.tournament.IsOpen) { cbxTimerTournaments.Items.Add(restore.tournament); }
                cboTournamentList.SelectedIndex = index;
                // Selecting the entry already raised SelectedIndexChanged; the tournament is then
                // made current explicitly, and its players are loaded for its active round before
                // pairings, players, teams and goals are refreshed.
                Globals.CurTournament = restore.tournament;

                EnableControls();

                restore.tournament.LoadPlayers(true, restore.tournament.ActiveRound);

                LoadPairing();
                LoadPlayers(true);
                LoadTeamList();
                Globals.CurTournament.LoadGoals();
                ResetTeamCheckStates();
                EnableControls();

                //-- Update player info
                UpdateStatusbar();
            }
        }

        //-------------------------------------------------------------      
        // Player Tab  Methods
        //-------------------------------------------------------------
        public void LoadPlayers()
        {
            // Uses the cached player list unless it is empty.
            LoadPlayers(false);
        }
        public void LoadPlayers(bool forceReloadFromDB)
        {
            // Change cursor
            Cursor holder = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // With "enrolled only" checked the list comes from the current tournament; otherwise
            // it is every known player.
            ArrayList simple_player_list = new ArrayList();

            if (checkEnrolledOnly.Checked)
            {
                if (Globals.CurTournament != null)
                {
                    // Team events list players team by team through GetPlayer; individual events
                    // first sort the tournament's own players by last name.
                    if (Globals.CurTournament.IsTeamEvent)
                    {
                        if (Globals.CurTournament.TeamCountTotal > 0)
                        {
                            int j;
                            foreach (TeamClass cur_team in Globals.CurTournament.Teams)
                            {
                                for (j = 0; j < cur_team.PlayerCount; j++)
                                {
                                    PlayerClass temp = cur_team.GetPlayer(j);
                                    simple_player_list.Add(new simplePlayerInfo(temp));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Globals.CurTournament.PlayerCountTotal > 0)
                        {
                            //-- Sort tournament team list
                            Globals.CurTournament.players.SortByLastName();

                            foreach (PlayerClass cur_player in Globals.CurTournament.players.playerList)
                            {
                                simple_player_list.Add(new simplePlayerInfo(cur_player));
                            }
                        }
                    }
                }
            }
            else
            {
                // The full list comes from the database only when forced or when the cache is
                // empty.
                if (forceReloadFromDB || LocalPlayerList.Count == 0) { LocalPlayerList = simplePlayerInfo.LoadAllPlayers(); }
                // This is the cache itself, not a copy, so the last-name sort below reorders
                // LocalPlayerList; btnAddPlayer re-sorts it by ude before searching it.
                simple_player_list = LocalPlayerList;
            }

            if (simple_player_list.Count > 0)
            {
                // Both branches end up sorted by last name before the check list is filled.
                simple_player_list.Sort(new simplePlayerInfo.IComparerLastName());
                Update_CheckEnrolledPlayers(simple_player_list);
            }
            else
            {
                CheckedEnrolledPlayers.Items.Clear();
            }

            this.Cursor = holder;
        }
        private void Update_CheckEnrolledPlayers(ArrayList simplePlayerList)
        {
            // Calls from a worker thread are re-run on the UI thread through Invoke, because the
            // list box may only be changed on the thread that created it.
            if (CheckedEnrolledPlayers.InvokeRequired)
            {
                this.Invoke(new Multithread_Update_CheckEnrolledPlayers(Update_CheckEnrolledPlayers), new object[] { simplePlayerList });
            }
            else
            {
                // Selection and scroll position are saved so rebuilding the items does not move
                // the user's view.
                int cur_idx = CheckedEnrolledPlayers.SelectedIndex;
                int cur_top = CheckedEnrolledPlayers.TopIndex;

                // BeginUpdate and EndUpdate stop repainting while every item is replaced; new
                // items start unchecked.
                CheckedEnrolledPlayers.BeginUpdate();
                CheckedEnrolledPlayers.Items.Clear();
                CheckedEnrolledPlayers.Items.AddRange(simplePlayerList.ToArray());
                CheckedEnrolledPlayers.EndUpdate();

                //----------

                if (Globals.CurTournament != null)
                {
                    foreach (simplePlayerInfo spi in simplePlayerList)
                    {
                        PlayerClass pc = Globals.CurTournament.players.Find(spi.ude);

                        if (pc != null)
                        {
                            // A player in the current tournament is checked, or indeterminate if
                            // dropped; anyone not found stays unchecked.
                            CheckState cs = (pc.DropFlag) ? CheckState.Indeterminate : CheckState.Checked;
                            int checkedIndex = FindCheckedPlayerIndex(spi.ude);
                            if (checkedIndex != -1) CheckedEnrolledPlayers.SetItemCheckState(checkedIndex, cs);
                        }
                    }
                }

                // The old selection and top row are restored only while they are still within the
                // new item count; a previous selection of -1 leaves nothing selected.
                if (CheckedEnrolledPlayers.Items.Count > cur_idx) CheckedEnrolledPlayers.SelectedIndex = cur_idx;
                if (CheckedEnrolledPlayers.Items.Count > cur_top) CheckedEnrolledPlayers.TopIndex = cur_top;

                ResetTeamCheckStates();
            }
        }

        private void LoadPlayerInfo()
        {
            // A player record is loaded only for a non-empty ID that IsValidPid accepts; a null
            // Globals.currentPlayer clears the fields and stops there.
            if (txtPlayerId.Text.Length > 0 && Globals.PID.IsValidPid(txtPlayerId.Text))
            {
                Globals.currentPlayer = simplePlayerInfo.Load(txtPlayerId.Text);
            }

            if (Globals.currentPlayer == null)
            {
                ResetPlayerInfo();
                return;
            }

            txtFirstName.Text = Globals.currentPlayer.firstname;

            txtLastName.Text = Globals.currentPlayer.lastname;

            if (Globals.CurTournament != null)
            {
                PlayerClass player = Globals.CurTournament.players.Find(txtPlayerId.Text);
                if (player != null)
                {
                    //-- Select Faction
                    int faction_idx = ddlAddPlayerFaction.Items.IndexOf(new ddItem(player.Faction, player.Faction));
                    // The tournament's stored faction is matched through ddItem equality; with no
                    // match, index 0, the blank choice, is selected.
                    if (faction_idx < 0)
                    {
                        ddlAddPlayerFaction.SelectedIndex = 0;     //Not found in database.  Use blank option. 
                    }
                    else
                    {
                        ddlAddPlayerFaction.SelectedIndex = faction_idx;
                    }
                }
            }
        }

        private void txtPlayerId_TextChanged(object sender, System.EventArgs e)
        {
            // The faction index in effect is saved before the fields are cleared, so a choice made
            // before typing the ID can be put back.
            ResetPlayerInfo();
            int currentFactionIndex = SelectFaction(txtPlayerId);

            txtPlayerId.ForeColor = System.Drawing.Color.Black;

            if (txtPlayerId.Text.Length > Globals.constPlayerIdLength)
            {
                int selectStart = txtPlayerId.SelectionStart;
                // Setting Text raises TextChanged again, so the nested call handles the cut
                // 9-character value; the caret position is put back afterwards.
                txtPlayerId.Text = txtPlayerId.Text.Substring(0, Globals.constPlayerIdLength);
                txtPlayerId.SelectionStart = selectStart;
            }

            // Color shows validity only at exactly 9 characters: green for a valid ID, red for an
            // invalid one, black while shorter.
            if (txtPlayerId.Text.Length == Globals.constPlayerIdLength)
            {
                bool result = Globals.PID.IsValidPid(txtPlayerId.Text);

                if (result == true)
                {
                    // A valid ID fills the name and faction fields from the stored player record.
                    txtPlayerId.ForeColor = System.Drawing.Color.Green;

                    LoadPlayerInfo();
                    // If there was a previously selected faction then load it after player info.
                    // (if not: screen will load player's faction from DB as normal)
                    if (currentFactionIndex >= 0)
                    {
                        // Force a change event
                        ddlAddPlayerFaction.SelectedIndex = -1;
                        // Setting -1 first makes the change event fire even when the index equals
                        // the current one, so the earlier faction overrides the one just loaded.
                        ddlAddPlayerFaction.SelectedIndex = currentFactionIndex;
                    }
                }
                else
                    txtPlayerId.ForeColor = System.Drawing.Color.Red;
            }
            EnableAddPlayerButton();
        }

        private void EnableAddPlayerButton()
        {
            String firstname = txtFirstName.Text.Trim();
            String lastname = txtLastName.Text.Trim();

            // Needs a valid ID or a temporary ID, trimmed non-empty first and last names, and a
            // real faction (index above 0) when the faction combo is visible; e.g. a valid ID with
            // last name "  " keeps the button disabled.
            btnAddPlayer.Enabled = ((Globals.PID.IsValidPid(txtPlayerId.Text) || cbxTemporaryID.Checked) && firstname.Length > 0 && lastname.Length > 0 && (!ddlAddPlayerFaction.Visible || ddlAddPlayerFaction.SelectedIndex > 0));
        }
        private bool VerifyPlayerFields()
        {
            // Only an invalid ID shows a message; the other failures just move focus to the field
            // that needs filling.
            if (!Globals.PID.IsValidPid(txtPlayerId.Text))
            {
                MessageBox.Show(objGlobal.GetString("tab1_Error_1"), this.Text, MessageBoxButtons.OK);
                txtPlayerId.Focus();
                return false;
            }

            if (txtFirstName.Text == "")
            {
                txtFirstName.Focus();
                return false;
            }

            if (txtLastName.Text == "")
            {
                txtLastName.Focus();
                return false;
            }

            if (ddlAddPlayerFaction.Visible && ddlAddPlayerFaction.SelectedIndex < 1)
            {
                ddlAddPlayerFaction.Focus();
                return false;
            }
            return true;
        }
        private void btnAddPlayer_Click(object sender, System.EventArgs e)
        {
            simplePlayerInfo objPlayer;
            CheckState cs = CheckState.Checked;

            // The player is found by ID or created from the typed fields, saved, cached, enrolled,
            // written to the tournament, and then shown again in the check list.
            if (!VerifyPlayerFields()) return;

            objPlayer = simplePlayerInfo.Load(txtPlayerId.Text);
            if (objPlayer == null)
            {
                objPlayer = new simplePlayerInfo(txtPlayerId.Text,
                    txtFirstName.Text,
                    txtLastName.Text);
            }
            else
            {
                // An existing record takes the typed names and is marked local.
                objPlayer.firstname = txtFirstName.Text;
                objPlayer.lastname = txtLastName.Text;
                objPlayer.local_player = true;
            }

            // The faction is stored only while the combo is visible, using the selected item's
            // value.
            if (ddlAddPlayerFaction.Visible)
            {
                ddItem fctn = (ddItem)ddlAddPlayerFaction.SelectedItem;
                objPlayer.faction = fctn.DDValue;
            }

            // Add to local database
            if (!objPlayer.SaveToDatabase()) return;

            // If new player, add to our cached player list, or replace existing record with new if needed.
            LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());
            // BinarySearch needs the list sorted by the same comparer, hence the sort above; a
            // negative result means the ID is new and it is appended, otherwise the cached entry
            // is replaced.
            int found = LocalPlayerList.BinarySearch(objPlayer, new simplePlayerInfo.IComparerUde());
            if (found < 0) { LocalPlayerList.Add(objPlayer); }
            else { LocalPlayerList[found] = objPlayer; }

            //-- check in player list
            cs = UpdateEnroll(objPlayer, false);

            //-- Update player into tournament
            if (Globals.CurTournament != null)
            {
                PlayerClass curPlayer = Globals.CurTournament.players.Find(objPlayer.ude);
                if (curPlayer != null)
                {
                    // A newly checked player in a grand melee event starts at 1 point instead of
                    // 0; existing totals are left alone.
                    if (cs == CheckState.Checked && Globals.CurTournament.IsGrandMeleeStyle && curPlayer.GrandMeleePoints == 0)
                    {
                        curPlayer.GrandMeleePoints++;
                    }

                    //-- Add/Update to tournament
                    Globals.CurTournament.WritePlayerToDB(curPlayer);
                }
            }

            //--Update Checkbox List

            int chk_index = FindCheckedPlayerIndex(objPlayer.ude);
            // Any existing check-list entry is removed first so the player appears once, with the
            // new check state, and is selected.
            if (chk_index >= 0)
            {
                RemovePlayerFromCheckedList((simplePlayerInfo)CheckedEnrolledPlayers.Items[chk_index]);
            }

            CheckedEnrolledPlayers.SelectedIndex = AddToCheckedPlayerList(objPlayer, cs);

            if (cbxTemporaryID.Checked)
            {
                // In temporary-ID mode the next temporary ID is filled in and locked, and focus
                // goes to the first name to speed up repeated entry; setting Text also runs
                // txtPlayerId_TextChanged.
                txtPlayerId.Text = Globals.GenerateTempID();
                txtPlayerId.Enabled = false;
                txtFirstName.Focus();
            }
            else
            {

                txtPlayerId.Enabled = true;
                txtPlayerId.Text = "";
                txtPlayerId.Focus();
            }
            // The name and faction fields are cleared last, after the ID box has been reset.
            ResetPlayerInfo();

            // Pairings, standings, column widths, status bar and control states are refreshed
            // because enrollment changed.
            LoadPairing();
            ShowPairingsStandings();
            ResizePairingsColumns();

            //-- Update player info
            UpdateStatusbar();
            EnableControls();
        }
    }
}
