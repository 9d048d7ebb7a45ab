/*
 * Applies the chosen interface language to the main form and releases the form's components.
 * SetLangResources builds a ResourceManager over the assembly's embedded language resources and
 * wraps it in a Globalize object kept in objGlobal. It then fetches a keyed string for every menu,
 * tab, button, label, grid header and timer button. Finally it rebuilds the lists whose entries
 * carry translated text: the tournament list (keeping the selected tournament where it can), the
 * closed-tournament list, the status bar and the category view. Dispose frees the designer's
 * component container before the base form cleans up.
 */
namespace Mantis {
    using System.Text;
    using System.Data;
    using System.Data.SqlClient;
    using System.Resources;
    using System.Windows.Forms;
    using System;
    using System.Drawing.Printing;
    using System.Reflection;

    using System.Net.Mail;


    using AxSHDocVw;
    
    public partial class MantisMainForm : System.Windows.Forms.Form {

        /// <summary>
        /// Each call replaces objGlobal, so every later GetString call on this form uses the newest
        /// manager. Each call also rebuilds the date-of-birth lists and reloads the tournament and
        /// closed-tournament lists, not just the captions.
        /// </summary>
        public void SetLangResources() {
            // The constructor loads nothing yet. A wrong root name or a missing resource set only
            // shows up when the first string is fetched.
            ResourceManager resxManager = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(resxManager);

            //prime the menu structures
            MenuFile.Text = objGlobal.GetString("main_menu_1");
            menuHeaderTournament.Text = objGlobal.GetString("main_menu_2");
            menuVersion.Text = objGlobal.GetString("main_menu_3");
            menuItemVersionAbout.Text = objGlobal.GetString("menu_version_about");

            // Exit keeps its numbered key ("main_menu_1a") beside the File header's "main_menu_1",
            // while the tournament items below mix numbered and descriptive keys.
            menuItemExit.Text = objGlobal.GetString("main_menu_1a");

            menuItemTournamentUpdate.Text = objGlobal.GetString("menu_tourn_update_tournament");
            menuItemTournamentNew.Text = objGlobal.GetString("menu_tourn_new_tournament");
            menuItemTournamentClose.Text = objGlobal.GetString("main_menu_2c");
            menuItemTournamentBackup.Text = objGlobal.GetString("main_menu_2d");
            menuItemTournamentRestore.Text = objGlobal.GetString("main_menu_2e");

            menuHeaderUtility.Text = objGlobal.GetString("main_menu_4");
            menuItemReconcile.Text = objGlobal.GetString("main_menu_4a");
            menuItemUplink.Text = objGlobal.GetString("main_menu_4b");
            menuItemStartTable.Text = objGlobal.GetString("main_menu_4c");
            menuItemCutToPlayoffs.Text = objGlobal.GetString("menu_item_cut_to_playoffs");
            menuItemCutToTopX.Text = objGlobal.GetString("menu_item_cut_to_top_x");
            menuItemCutToWinRecord.Text = objGlobal.GetString("menu_item_cut_to_record");

            //2>Page Captions
            this.PlayerPage.Text = objGlobal.GetString("tab5");
            this.TournamentPage.Text = objGlobal.GetString("tab2");
            this.DocumentPage.Text = objGlobal.GetString("tab4");
            this.TimerPage.Text = objGlobal.GetString("tab_timer_title");
            this.btnDocPrint.Text = objGlobal.GetString("tab4_print_text");
      
            //Create Player DOB
            CreateBirthdayDropDown(12,31,100);

            // The date-of-birth drop-downs are rebuilt just before their caption is set, so they
            // are rebuilt again every time the language changes.
            this.lblDOB.Text = objGlobal.GetString("tab5_txt_dob_en");
       
            //5>Players
            this.lblFirstName.Text = objGlobal.GetString("tab1_fname");
            this.lblLastName.Text = objGlobal.GetString("tab1_lname");
            // The add button takes its text from an error-title key, so editing that resource
            // entry changes both texts.
            this.btnAddPlayer.Text = objGlobal.GetString("tab1_Error_Title3");
            this.btnPrintPlayers.Text = objGlobal.GetString("tab1_btn_player");
            // The print button and its tournament menu item share one key, so they always read the
            // same; the seat button and menu item below do the same.
            this.menuItemTournamentPrintPlayerList.Text = objGlobal.GetString("tab1_btn_player");
            this.btnSeatPlayers.Text = objGlobal.GetString("tab1_btn_seat");
            this.menuItemTournamentSeatPlayers.Text = objGlobal.GetString("tab1_btn_seat");
            this.cbxTemporaryID.Text = objGlobal.GetString("tab1_btn_tempID");
            this.checkEnrolledOnly.Text = objGlobal.GetString("tab1_chk_players");

            //6>Results
            this.checkOutstanding.Text = objGlobal.GetString("tab2_chk_results");
            this.btnPair.Text = objGlobal.GetString("tab2_btn_pair");
            this.btnManPair.Text = objGlobal.GetString("tab2_btn_manual");
            this.btnRepair.Text = objGlobal.GetString("tab2_btn_repair");

            //Historic Data
            this.rdoCurrent.Text = objGlobal.GetString("tab2_opt_current_results");
            this.rdoPrevious.Text = objGlobal.GetString("tab2_opt_previous_results");
            this.label5.Text = objGlobal.GetString("tab2_txt_table");
            
            this.btnCloseTournament.Text = objGlobal.GetString("tab2_btn_close_tourn");
            this.chkArchiveShowAllClosedTournaments.Text = objGlobal.GetString("tab5_show_all_closed_checkbox");

            //Data Entry
            this.rdoPending.Text = objGlobal.GetString("tab2_opt_unreported");
            this.rdoWin1.Text = objGlobal.GetString("tab2_opt_win1");
            this.rdoWin2.Text = objGlobal.GetString("tab2_opt_win2");
            this.rdoDoubleLoss.Text = objGlobal.GetString("tab2_opt_double_loss");
            this.chkDrop1.Text = objGlobal.GetString("tab2_chk_drop1");
            this.chkDrop2.Text = objGlobal.GetString("tab2_chk_drop2");
            // The null check covers the state where no tournament is loaded; the button then shows
            // the plain playoff text. During playoffs it shows the cancel text, so the caption
            // matches what a click will do.
            if (Globals.CurTournament != null && Globals.CurTournament.IsPlayoffs) {
                this.btnPlayoff.Text = objGlobal.GetString("tab2_btn_playoff_cancel");
            }
            else {
                this.btnPlayoff.Text = objGlobal.GetString("tab2_btn_playoff");
            }
            // The menu item always gets the plain playoff text, whatever the playoff state.
            this.menuItemTournamentPlayoffs.Text = objGlobal.GetString("tab2_btn_playoff");
            this.btnStandings.Text = objGlobal.GetString("tab2_btn_display");

            //7>Text
            this.Text = objGlobal.GetString("main_win_title");

            //8 Manage Language Menu Text
            this.menuItemLanguage.Text = objGlobal.GetString("main_menu_4e");
            // The timer options button reuses the language menu's key, so both always show the
            // same text.
            this.btnTimerOptions.Text = objGlobal.GetString("main_menu_4e");

            //Col 1 - Add //Col5 Player
            this.Add.Text = objGlobal.GetString("tab1");

            this.gbxPlayerID.Text =  objGlobal.GetString("tab5_txt_pid");
            this.lblFname.Text =     objGlobal.GetString("tab5_txt_fname");
            this.lblLname.Text =     objGlobal.GetString("tab5_txt_lname");
            this.lblAddress.Text =   objGlobal.GetString("tab5_txt_address");
            this.lblCity.Text =      objGlobal.GetString("tab5_txt_city");
            this.lblState.Text =     objGlobal.GetString("tab5_txt_state");
            this.lblZip.Text =       objGlobal.GetString("tab5_txt_zip");
            this.lblCountry.Text =   objGlobal.GetString("tab5_txt_country");
            this.bgGender.Text =     objGlobal.GetString("tab5_txt_gender");
            this.rbMale.Text =       objGlobal.GetString("tab5_txt_gender_m");
            this.rbFemale.Text =     objGlobal.GetString("tab5_txt_gender_f");
            this.lblPhone1.Text =    objGlobal.GetString("tab5_txt_phone1");
            this.lblPhone2.Text =    objGlobal.GetString("tab5_txt_phone2");
            this.lblEmail1.Text =    objGlobal.GetString("tab5_txt_email1");
            this.lblEmail2.Text =    objGlobal.GetString("tab5_txt_email2");

            this.btnAddNewPlayer.Text = objGlobal.GetString("tab5_btn_update");
            this.chkIsLocal.Text =   objGlobal.GetString("tab5_lbl_local_player");
            this.lblDataMessage.Text =  objGlobal.GetString("tab5_txt_msg1");

            //Reload Tournaments for Combo Box
            int SelectedIndex=0;
            Tournament SelectedTournament;

            // The empty catches swallow any exception from UpdateDoc or from the reload, and in
            // every such case the remaining captions are still applied.
            try {
                UpdateDoc();
            } catch {}
            try {
                // At index 0, or with nothing selected, the list is reloaded with an empty ID. Any
                // other index takes the selected tournament's ID before LoadTournaments rebuilds
                // the list, so that tournament can be shown again afterwards.
                SelectedIndex = this.cboTournamentList.SelectedIndex;
                if (SelectedIndex <= 0) {
                    LoadTournaments("");
                }
                else {
                    SelectedTournament = (Tournament)this.cboTournamentList.SelectedItem;
                    LoadTournaments(SelectedTournament.TournamentID);
                }
            } catch {}


            //Load Menu
            this.menuItemNetworkingStartStop.Text = objGlobal.GetString("network_start_menu");
            // The networking item gets its translated text but is hidden, so the text only matters
            // if it is later made visible.
            this.menuItemNetworkingStartStop.Visible = false;
            // menuPodMaint and menuPenalty are assigned again further down from different keys,
            // and the later assignments are what the user sees.
            this.menuPodMaint.Text = objGlobal.GetString("draft_pod_maint");
            this.menuPenalty.Text = objGlobal.GetString("menu_penalties");

            //Closed Tourns
            this.btnClosedOpen.Text = objGlobal.GetString("closed_tourn_open_button");
            this.btnClosedView.Text = objGlobal.GetString("closed_tourn_view_button");
            this.btnPrintQueue.Text = objGlobal.GetString("print_queue_button");
            this.menuItemTournamentPrintDocs.Text = objGlobal.GetString("print_queue_button");

            this.lblAddPlayerID.Text = objGlobal.GetString("lblAddPlayerID");
            
            this.menuExportStandings.Text = objGlobal.GetString("menuExportStandings");
            this.menuItemTournamentXmlExport.Text = objGlobal.GetString("menuXmlExportStandings");
            this.menuPenalty.Text = objGlobal.GetString("menuPenalty");

            this.menuPodMaint.Text = objGlobal.GetString("menuPodMaint");

            this.MenuResultDoubleLoss.Text = objGlobal.GetString("MenuResultDoubleLoss");
            this.MenuResultPending.Text = objGlobal.GetString("MenuResultPending");
            this.rdoByName.Text = objGlobal.GetString("rdoByName");
            this.rdoByTable.Text = objGlobal.GetString("rdoByTable");
            this.tabHistoric.Text = objGlobal.GetString("tabHistoric");
            this.btnRemoveFromList.Text = objGlobal.GetString("tab5_hide_from_display");
            this.groupPlayerSearch.Text = objGlobal.GetString("main_form_player_search");
            this.btnSearch.Text = objGlobal.GetString("btnSearch");
            this.lblSearchZip.Text = objGlobal.GetString("label7");
            this.lblSearchLN.Text = objGlobal.GetString("tab1_lname");
            this.lblSearchFN.Text = objGlobal.GetString("tab1_fname");
            this.checkSeated.Text = objGlobal.GetString("checkSeated");
            // The eight slots follow finishing place: one winner, one finalist, two semifinalists
            // and four quarterfinalists. The array must hold at least eight elements, or an
            // IndexOutOfRangeException stops the method here and leaves the later captions
            // untranslated.
            this.PlayoffPositions[0] = objGlobal.GetString("standings_winner");
            this.PlayoffPositions[1] = objGlobal.GetString("standings_finalist");
            this.PlayoffPositions[2] = objGlobal.GetString("standings_semifinalist");
            this.PlayoffPositions[3] = objGlobal.GetString("standings_semifinalist");
            this.PlayoffPositions[4] = objGlobal.GetString("standings_quarterfinalist");
            this.PlayoffPositions[5] = objGlobal.GetString("standings_quarterfinalist");
            this.PlayoffPositions[6] = objGlobal.GetString("standings_quarterfinalist");
            this.PlayoffPositions[7] = objGlobal.GetString("standings_quarterfinalist");

            //context menu
            subMenuPlayerPenalty.Text = objGlobal.GetString("sub_menu_player_penalty");
            subMenuPlayerHistory.Text = objGlobal.GetString("sub_menu_player_history");
            subMenuPlayerInfo.Text = objGlobal.GetString("sub_menu_player_info");
            //datagrids
            this.dgtbTableNo.HeaderText = objGlobal.GetString("pairings_list_table");
            this.dgtbPlayerName.HeaderText = objGlobal.GetString("pairings_list_player");
            this.dgtbOppName.HeaderText = objGlobal.GetString("pairings_list_opponent");
            this.dgtbResult.HeaderText = objGlobal.GetString("pairings_list_result");

            // Standings grid headers: rank, player, match points and three tie-breaker columns,
            // each with its own key.
            this.dgcsStandRank.HeaderText = objGlobal.GetString("standings_list_rank");
            this.dgcsStandPlayerName.HeaderText = objGlobal.GetString("standings_list_player");
            this.dgcsStandMatchPts.HeaderText = objGlobal.GetString("standings_list_matchwins");
            this.dgcsStandTie1.HeaderText = objGlobal.GetString("standings_list_tie1");
            this.dgcsStandTie2.HeaderText = objGlobal.GetString("standings_list_tie2");
            this.dgcsStandTie3.HeaderText = objGlobal.GetString("standings_list_tie3");

            this.menuTournStandings.Text = objGlobal.GetString("tab2_btn_display");
            this.menuTournStandings12.Text = objGlobal.GetString("slips_head_standings_12_under");
            this.menuTournStandings14.Text = objGlobal.GetString("slips_head_standings_14_under");
            // The menuTournStandings18 item reads from the 15-to-18 key, as does its context-menu
            // counterpart subMenuSP_Standings18.
            this.menuTournStandings18.Text = objGlobal.GetString("slips_head_standings_15_18");
            this.menuTournStandingsAll.Text = objGlobal.GetString("tourn_standings_all_players");
            // The context-menu "all players" standings item shares its key with the main menu's
            // all-players item.
            this.subMenuSP_Standings.Text = objGlobal.GetString("tourn_standings_all_players");
            this.subMenuSP_Standings12.Text = objGlobal.GetString("sub_menu_player_standings_12");
            this.subMenuSP_Standings14.Text = objGlobal.GetString("sub_menu_player_standings_14");
            this.subMenuSP_Standings18.Text = objGlobal.GetString("sub_menu_player_standings_1518");
            this.menuItemPlayerMatchHistory.Text = objGlobal.GetString("player_match_history_menu");
            this.subMenuSP_PairingsByTable.Text = objGlobal.GetString("pairings_menu_by_table");
            this.subMenuSP_PairingsByPlayer.Text = objGlobal.GetString("pairings_menu_by_player");

            //timer
            this.lblTimerAdd.Text = objGlobal.GetString("timer_label_add_text");
            // Only the fixed add controls are set here; each timer's own buttons are set in the
            // loop below.
            this.mantisButtonTimerAdd.Text = objGlobal.GetString("timer_button_add_text");

            //Team Enrollment
            this.lblTeamsName.Text = objGlobal.GetString("enroll_player_team_name");
            // The clear button reuses the restore dialog's "new" key, and the delete button reuses
            // the timer delete key.
            this.btnTeamsClear.Text = objGlobal.GetString("restore_btn_new");
            this.btnTeamsDelete.Text = objGlobal.GetString("tab_timer_delete");
            
            // Team slots A, B and C share one key per radio type, so all three slots read alike.
            this.radioTeamPlayerA_UDE.Text = objGlobal.GetString("team_player_enroll_ude_radio");
            this.radioTeamPlayerB_UDE.Text = objGlobal.GetString("team_player_enroll_ude_radio");
            this.radioTeamPlayerC_UDE.Text = objGlobal.GetString("team_player_enroll_ude_radio");
            
            this.radioTeamPlayerA_TempUDE.Text = objGlobal.GetString("team_player_enroll_temp_radio");
            this.radioTeamPlayerB_TempUDE.Text = objGlobal.GetString("team_player_enroll_temp_radio");
            this.radioTeamPlayerC_TempUDE.Text = objGlobal.GetString("team_player_enroll_temp_radio");

            // An active timer's start button shows the stop text so the toggle label matches the
            // timer's state. Every UI button must be a MantisButton, or the cast throws
            // InvalidCastException, which is not caught here.
            foreach (TimerData onetimer in aTimers) {
                if (onetimer.IsActive)
                    ((MantisButton)onetimer.UIStartButton).Text = this.objGlobal.GetString("tab_timer_stop");
                else
                    ((MantisButton)onetimer.UIStartButton).Text = this.objGlobal.GetString("tab_timer_start");
                ((MantisButton)onetimer.UISetButton).Text = this.objGlobal.GetString("tab_timer_set");
                ((MantisButton)onetimer.UIDeleteButton).Text = this.objGlobal.GetString("tab_timer_delete");
            }
            
            // The status bar is refreshed after objGlobal is replaced, since any text it builds
            // must come from the new manager.
            UpdateStatusbar();

            // The closed list is rebuilt with the current state of the show-all checkbox, so the
            // user's filter is kept across a language change.
            LoadClosed(this.chkArchiveShowAllClosedTournaments.Checked);
            try {
                // The handler is called directly with this and EventArgs.Empty to refresh whatever
                // depends on the category selection. Its exceptions are ignored, for example when
                // no category is selected yet.
                cboCatList_SelectedIndexChanged(this, EventArgs.Empty);
            } catch {
            }
            // The player and team faction labels share one key.
            this.lblAddPlayerFaction.Text = objGlobal.GetString("faction_label");
            this.lblTeamFaction.Text = objGlobal.GetString("faction_label");

            this.menuItemTournamentRandomTable.Text = objGlobal.GetString("menu_tournament_choose_random_table");
            this.menuTournamentAssignedSeating.Text = objGlobal.GetString("menu_tournament_assign_player_seatings");

			// The player import and export menu items are set last, after all list reloads have
			// run.
			this.menuItemTournamentExportPlayers.Text = objGlobal.GetString("playerimpexp_exp_players");
			this.menuItemTournamentImportPlayers.Text = objGlobal.GetString("playerimpexp_imp_players");
		}
        
        /// <summary>
        /// Components are only freed when disposing is true, that is through an explicit Dispose
        /// call rather than finalization. The null check covers a form whose designer never created
        /// the container. base.Dispose runs in every case so the Form can release its window
        /// handle.
        /// </summary>
        protected override void  Dispose(bool disposing)
        {
 	        if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
