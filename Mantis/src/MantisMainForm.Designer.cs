/*
 * Builds the main tournament window's menus, six tabs, data grid styles, context menus, print
 * documents and file dialogs, and hooks each control's events to the form's handlers.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using AxSHDocVw;
namespace Mantis
{
	/// <summary>
	/// MANTIS Main tournament coordination window
	/// </summary>


	public partial class MantisMainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Layout stays suspended until every control is set up. All seven standings and pairings
        /// menu items share one click handler, which must tell them apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Mantis.MantisMainForm));
            this.MainMenu = new System.Windows.Forms.MainMenu();
            this.MenuFile = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.menuHeaderUtility = new System.Windows.Forms.MenuItem();
            this.menuItemReconcile = new System.Windows.Forms.MenuItem();
            this.menuItemUplink = new System.Windows.Forms.MenuItem();
            this.menuItemStartTable = new System.Windows.Forms.MenuItem();
            this.menuItemLanguage = new System.Windows.Forms.MenuItem();
            this.menuHeaderTournament = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentNew = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentUpdate = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentClose = new System.Windows.Forms.MenuItem();
            this.menuSeparator2 = new System.Windows.Forms.MenuItem();
            this.menuTournamentAssignedSeating = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentPrintPlayerList = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentSeatPlayers = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentPrintDocs = new System.Windows.Forms.MenuItem();
            this.menuItemPlayerMatchHistory = new System.Windows.Forms.MenuItem();
            this.menuTournStandings = new System.Windows.Forms.MenuItem();
            this.menuTournStandingsAll = new System.Windows.Forms.MenuItem();
            this.menuTournStandings12 = new System.Windows.Forms.MenuItem();
            this.menuTournStandings14 = new System.Windows.Forms.MenuItem();
            this.menuTournStandings18 = new System.Windows.Forms.MenuItem();
            this.menuSeparator6 = new System.Windows.Forms.MenuItem();
            this.menuPodMaint = new System.Windows.Forms.MenuItem();
            this.menuSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentPlayoffs = new System.Windows.Forms.MenuItem();
            this.menuItemCutToPlayoffs = new System.Windows.Forms.MenuItem();
            this.menuItemCutToWinRecord = new System.Windows.Forms.MenuItem();
            this.menuItemCutToTopX = new System.Windows.Forms.MenuItem();
            this.menuSeparator3 = new System.Windows.Forms.MenuItem();
            this.menuPenalty = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentRandomTable = new System.Windows.Forms.MenuItem();
            this.menuSeparator4 = new System.Windows.Forms.MenuItem();
            this.menuExportStandings = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentXmlExport = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentBackup = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentRestore = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentImportPlayers = new System.Windows.Forms.MenuItem();
            this.menuItemTournamentExportPlayers = new System.Windows.Forms.MenuItem();
            this.menuItemNetworkingStartStop = new System.Windows.Forms.MenuItem();
            this.menuQuickPrintPairings = new System.Windows.Forms.MenuItem();
            this.menuVersion = new System.Windows.Forms.MenuItem();
            this.menuItemVersionAbout = new System.Windows.Forms.MenuItem();
            this.MainTabControl = new Mantis.MantisTabControl(this.components);
            this.PlayerPage = new Mantis.MantisTabControl.MantisTabPage();
            this.btnSeatPlayers = new Mantis.MantisButton();
            this.btnPrintPlayers = new Mantis.MantisButton();
            this.checkSeated = new System.Windows.Forms.CheckBox();
            this.groupPlayerSearch = new System.Windows.Forms.GroupBox();
            this.btnSearch = new Mantis.MantisButton();
            this.txtSearchFirstName = new System.Windows.Forms.TextBox();
            this.lblSearchFN = new System.Windows.Forms.Label();
            this.txtSearchLastName = new System.Windows.Forms.TextBox();
            this.txtSearchZip = new System.Windows.Forms.TextBox();
            this.lblSearchLN = new System.Windows.Forms.Label();
            this.lblSearchZip = new System.Windows.Forms.Label();
            this.listSearchResult = new System.Windows.Forms.ListBox();
            this.checkEnrolledOnly = new System.Windows.Forms.CheckBox();
            this.CheckedEnrolledPlayers = new System.Windows.Forms.CheckedListBox();
            this.chkTeamList = new System.Windows.Forms.CheckedListBox();
            this.gbxPlayerID = new System.Windows.Forms.GroupBox();
            this.lblAddPlayerFaction = new System.Windows.Forms.Label();
            this.ddlAddPlayerFaction = new System.Windows.Forms.ComboBox();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtPlayerId = new System.Windows.Forms.TextBox();
            this.btnAddPlayer = new Mantis.MantisButton();
            this.cbxTemporaryID = new System.Windows.Forms.CheckBox();
            this.groupBoxTeamPlayers = new System.Windows.Forms.GroupBox();
            this.ddlTeamFaction = new System.Windows.Forms.ComboBox();
            this.lblTeamFaction = new System.Windows.Forms.Label();
            this.btnTeamsDeletePlayer2 = new Mantis.MantisButton();
            this.btnTeamsDeletePlayer3 = new Mantis.MantisButton();
            this.btnTeamsDeletePlayer1 = new Mantis.MantisButton();
            this.txtTeamPlayerC_FirstName = new System.Windows.Forms.TextBox();
            this.txtTeamPlayerB_FirstName = new System.Windows.Forms.TextBox();
            this.txtTeamPlayerA_FirstName = new System.Windows.Forms.TextBox();
            this.lblTeamPlayerFirstName = new System.Windows.Forms.Label();
            this.panelTeamPlayer1UDE = new System.Windows.Forms.Panel();
            this.radioTeamPlayerA_TempUDE = new System.Windows.Forms.RadioButton();
            this.radioTeamPlayerA_UDE = new System.Windows.Forms.RadioButton();
            this.txtTeamPlayerA_UDE = new System.Windows.Forms.TextBox();
            this.txtTeamPlayerC_LastName = new System.Windows.Forms.TextBox();
            this.txtTeamPlayerB_LastName = new System.Windows.Forms.TextBox();
            this.txtTeamPlayerA_LastName = new System.Windows.Forms.TextBox();
            this.btnTeamsClear = new Mantis.MantisButton();
            this.btnTeamsUpdate = new Mantis.MantisButton();
            this.btnTeamsDelete = new Mantis.MantisButton();
            this.lblTeamsPlayer3 = new System.Windows.Forms.Label();
            this.lblTeamsPlayer2 = new System.Windows.Forms.Label();
            this.lblTeamsPlayer1 = new System.Windows.Forms.Label();
            this.lblTeamsName = new System.Windows.Forms.Label();
            this.txtTeamName = new System.Windows.Forms.TextBox();
            this.lblTeamPlayerLastName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioTeamPlayerB_TempUDE = new System.Windows.Forms.RadioButton();
            this.radioTeamPlayerB_UDE = new System.Windows.Forms.RadioButton();
            this.txtTeamPlayerB_UDE = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioTeamPlayerC_TempUDE = new System.Windows.Forms.RadioButton();
            this.radioTeamPlayerC_UDE = new System.Windows.Forms.RadioButton();
            this.txtTeamPlayerC_UDE = new System.Windows.Forms.TextBox();
            this.TournamentPage = new Mantis.MantisTabControl.MantisTabPage();
            this.groupTournamentResults = new System.Windows.Forms.GroupBox();
            this.rdoDoubleLoss = new System.Windows.Forms.RadioButton();
            this.rdoWin2 = new System.Windows.Forms.RadioButton();
            this.rdoWin1 = new System.Windows.Forms.RadioButton();
            this.rdoPending = new System.Windows.Forms.RadioButton();
            this.lblMatchP2 = new System.Windows.Forms.Label();
            this.lblMatchP1 = new System.Windows.Forms.Label();
            this.chkDrop2 = new System.Windows.Forms.CheckBox();
            this.chkDrop1 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTableNo = new System.Windows.Forms.TextBox();
            this.lblGrandMeleeTransaction = new System.Windows.Forms.Label();
            this.btnStandingsSubMenu = new Mantis.MantisButton();
            this.btnCloseTournament = new Mantis.MantisButton();
            this.btnPrintQueue = new Mantis.MantisButton();
            this.rdoByName = new System.Windows.Forms.RadioButton();
            this.rdoByTable = new System.Windows.Forms.RadioButton();
            this.groupTournamentRoundSelector = new System.Windows.Forms.GroupBox();
            this.cboPrevRound = new System.Windows.Forms.ComboBox();
            this.rdoPrevious = new System.Windows.Forms.RadioButton();
            this.rdoCurrent = new System.Windows.Forms.RadioButton();
            this.btnRepair = new Mantis.MantisButton();
            this.btnManPair = new Mantis.MantisButton();
            this.btnStandings = new Mantis.MantisButton();
            this.btnPair = new Mantis.MantisButton();
            this.checkOutstanding = new System.Windows.Forms.CheckBox();
            this.btnPlayoff = new Mantis.MantisButton();
            this.dgListPairings = new Mantis.ScrollableDataGrid();
            this.dgtsListPainings = new System.Windows.Forms.DataGridTableStyle();
            this.dgtbTableNo = new Mantis.DataGridNoActiveCellColumn();
            this.dgtbPlayerName = new Mantis.DataGridNoActiveCellColumn();
            this.dgtbOppName = new Mantis.DataGridNoActiveCellColumn();
            this.dgtbResult = new Mantis.DataGridNoActiveCellColumn();
            this.dgtsStandings = new System.Windows.Forms.DataGridTableStyle();
            this.dgcsStandRank = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsStandPlayerName = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsStandMatchPts = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsStandTie1 = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsStandTie2 = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsStandTie3 = new Mantis.DataGridNoActiveCellColumn();
            this.dgtsGoalsCompleted = new System.Windows.Forms.DataGridTableStyle();
            this.dgcsGoalsNames = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsGoalsBoolTemplate = new System.Windows.Forms.DataGridBoolColumn();
            this.dgtsGrandMelee = new System.Windows.Forms.DataGridTableStyle();
            this.dgcsPoints = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsGrandMeleeUDE = new Mantis.DataGridNoActiveCellColumn();
            this.dgcsGrandMelee = new Mantis.DataGridNoActiveCellColumn();
            this.lblGrandMeleeUDE = new System.Windows.Forms.Label();
            this.btnGrandMeleeMinusPoint = new Mantis.MantisButton();
            this.btnGrandMeleeAddPoint = new Mantis.MantisButton();
            this.txtGrandMeleeUDE = new System.Windows.Forms.TextBox();
            this.TimerPage = new Mantis.MantisTabControl.MantisTabPage();
            this.btnTimerOptions = new Mantis.MantisButton();
            this.mantisButtonTimerAdd = new Mantis.MantisButton();
            this.cbxTimerTournaments = new System.Windows.Forms.ComboBox();
            this.lblTimerAdd = new System.Windows.Forms.Label();
            this.panelTimerTournList = new System.Windows.Forms.Panel();
            this.DocumentPage = new Mantis.MantisTabControl.MantisTabPage();
            this.cboCatList = new System.Windows.Forms.ComboBox();
            this.btnDocPrint = new Mantis.MantisButton();
            this.axHtmDocument = new AxSHDocVw.AxWebBrowser();
            this.cboDocList = new System.Windows.Forms.ComboBox();
            this.Add = new Mantis.MantisTabControl.MantisTabPage();
            this.lblDataMessage = new System.Windows.Forms.Label();
            this.chkIsLocal = new System.Windows.Forms.CheckBox();
            this.ddly = new System.Windows.Forms.ComboBox();
            this.ddld = new System.Windows.Forms.ComboBox();
            this.ddlm = new System.Windows.Forms.ComboBox();
            this.lblEmail2 = new System.Windows.Forms.Label();
            this.lblEmail1 = new System.Windows.Forms.Label();
            this.lblPhone1 = new System.Windows.Forms.Label();
            this.lblDOB = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.lblState = new System.Windows.Forms.Label();
            this.lblZip = new System.Windows.Forms.Label();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblLname = new System.Windows.Forms.Label();
            this.lblFname = new System.Windows.Forms.Label();
            this.lblAddPlayerID = new System.Windows.Forms.Label();
            this.btnAddNewPlayer = new Mantis.MantisButton();
            this.bgGender = new System.Windows.Forms.GroupBox();
            this.rbMale = new System.Windows.Forms.RadioButton();
            this.rbFemale = new System.Windows.Forms.RadioButton();
            this.txtAddPlayerID = new System.Windows.Forms.TextBox();
            this.txtAddFirstName = new System.Windows.Forms.TextBox();
            this.txtAddAddress = new System.Windows.Forms.TextBox();
            this.txtAddZip = new System.Windows.Forms.TextBox();
            this.txtAddPrimaryPhone = new System.Windows.Forms.TextBox();
            this.txtAddCity = new System.Windows.Forms.TextBox();
            this.txtAddPrimaryEmail = new System.Windows.Forms.TextBox();
            this.txtAddSecondaryEmail = new System.Windows.Forms.TextBox();
            this.txtAddLastName = new System.Windows.Forms.TextBox();
            this.txtAddState = new System.Windows.Forms.TextBox();
            this.txtAddSecondaryPhone = new System.Windows.Forms.TextBox();
            this.txtAddCountry = new System.Windows.Forms.TextBox();
            this.lblPhone2 = new System.Windows.Forms.Label();
            this.tabHistoric = new Mantis.MantisTabControl.MantisTabPage();
            this.chkArchiveShowAllClosedTournaments = new System.Windows.Forms.CheckBox();
            this.btnRemoveFromList = new Mantis.MantisButton();
            this.btnClosedOpen = new Mantis.MantisButton();
            this.btnClosedView = new Mantis.MantisButton();
            this.listClosedTournaments = new System.Windows.Forms.ListBox();
            this.cboTournamentList = new System.Windows.Forms.ComboBox();
            this.ResultMenu = new System.Windows.Forms.ContextMenu();
            this.MenuResultPending = new System.Windows.Forms.MenuItem();
            this.MenuResult10 = new System.Windows.Forms.MenuItem();
            this.MenuResult01 = new System.Windows.Forms.MenuItem();
            this.MenuResultDoubleLoss = new System.Windows.Forms.MenuItem();
            this.printPlayerList = new System.Drawing.Printing.PrintDocument();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.openFileBackup = new System.Windows.Forms.OpenFileDialog();
            this.saveFileBackup = new System.Windows.Forms.SaveFileDialog();
            this.status_bar = new System.Windows.Forms.StatusBar();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.PlayerSubMenu = new System.Windows.Forms.ContextMenu();
            this.subMenuPlayerInfo = new System.Windows.Forms.MenuItem();
            this.subMenuPlayerHistory = new System.Windows.Forms.MenuItem();
            this.subMenuPlayerPenalty = new System.Windows.Forms.MenuItem();
            this.subMenuPlayerGoals = new System.Windows.Forms.MenuItem();
            this.timerTournamentTimers = new System.Windows.Forms.Timer(this.components);
            this.subMenuPairingsStandings = new System.Windows.Forms.ContextMenu();
            this.subMenuSP_Standings = new System.Windows.Forms.MenuItem();
            this.subMenuSP_Standings12 = new System.Windows.Forms.MenuItem();
            this.subMenuSP_Standings14 = new System.Windows.Forms.MenuItem();
            this.subMenuSP_Standings18 = new System.Windows.Forms.MenuItem();
            this.subMenuItemStandingsSeparator = new System.Windows.Forms.MenuItem();
            this.subMenuSP_PairingsByTable = new System.Windows.Forms.MenuItem();
            this.subMenuSP_PairingsByPlayer = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.subMenuSP_Goals = new System.Windows.Forms.MenuItem();
            this.printTeamList = new System.Drawing.Printing.PrintDocument();
            this.openFileImportPlayers = new System.Windows.Forms.OpenFileDialog();
            this.saveFileExportPlayers = new System.Windows.Forms.SaveFileDialog();
            this.MainTabControl.SuspendLayout();
            this.PlayerPage.SuspendLayout();
            this.groupPlayerSearch.SuspendLayout();
            this.gbxPlayerID.SuspendLayout();
            this.groupBoxTeamPlayers.SuspendLayout();
            this.panelTeamPlayer1UDE.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.TournamentPage.SuspendLayout();
            this.groupTournamentResults.SuspendLayout();
            this.groupTournamentRoundSelector.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgListPairings)).BeginInit();
            this.TimerPage.SuspendLayout();
            this.DocumentPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axHtmDocument)).BeginInit();
            this.Add.SuspendLayout();
            this.bgGender.SuspendLayout();
            this.tabHistoric.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuFile,
            this.menuHeaderUtility,
            this.menuHeaderTournament,
            this.menuVersion});
            // 
            // MenuFile
            // 
            this.MenuFile.Index = 0;
            this.MenuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemExit});
            this.MenuFile.Text = "&File";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 0;
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // menuHeaderUtility
            // 
            this.menuHeaderUtility.Index = 1;
            this.menuHeaderUtility.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemReconcile,
            this.menuItemUplink,
            this.menuItemStartTable,
            this.menuItemLanguage});
            this.menuHeaderUtility.Text = "Utility";
            // 
            // menuItemReconcile
            // 
            this.menuItemReconcile.Index = 0;
            this.menuItemReconcile.Text = "Reconcile Temporary IDs";
            this.menuItemReconcile.Click += new System.EventHandler(this.menuItemReconcile_Click);
            // 
            // menuItemUplink
            // 
            this.menuItemUplink.Index = 1;
            this.menuItemUplink.Text = "Perform Data Uplink";
            this.menuItemUplink.Click += new System.EventHandler(this.menuItemUplink_Click);
            // 
            // menuItemStartTable
            // 
            this.menuItemStartTable.Index = 2;
            this.menuItemStartTable.Text = "Set Starting Table Number";
            this.menuItemStartTable.Click += new System.EventHandler(this.menuItemStartTable_Click);
            // 
            // menuItemLanguage
            // 
            this.menuItemLanguage.Index = 3;
            this.menuItemLanguage.Text = "Set Language";
            this.menuItemLanguage.Click += new System.EventHandler(this.menuItemLanguage_Click);
            // 
            // menuHeaderTournament
            // 
            this.menuHeaderTournament.Index = 2;
            this.menuHeaderTournament.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemTournamentNew,
            this.menuItemTournamentUpdate,
            this.menuItemTournamentClose,
            this.menuSeparator2,
            this.menuTournamentAssignedSeating,
            this.menuItemTournamentPrintPlayerList,
            this.menuItemTournamentSeatPlayers,
            this.menuItem1,
            this.menuItemTournamentPrintDocs,
            this.menuItemPlayerMatchHistory,
            this.menuTournStandings,
            this.menuSeparator6,
            this.menuPodMaint,
            this.menuSeparator,
            this.menuItemTournamentPlayoffs,
            this.menuSeparator3,
            this.menuPenalty,
            this.menuItemTournamentRandomTable,
            this.menuSeparator4,
            this.menuExportStandings,
            this.menuItemTournamentXmlExport,
            this.menuItemTournamentBackup,
            this.menuItemTournamentRestore,
            this.menuItem3,
            this.menuItemTournamentImportPlayers,
            this.menuItemTournamentExportPlayers,
            this.menuItemNetworkingStartStop,
            this.menuQuickPrintPairings});
            this.menuHeaderTournament.Text = "&Tournament";
            // 
            // menuItemTournamentNew
            // 
            this.menuItemTournamentNew.Index = 0;
            this.menuItemTournamentNew.Text = "&New";
            this.menuItemTournamentNew.Click += new System.EventHandler(this.menuItemTournamentNew_Click);
            // 
            // menuItemTournamentUpdate
            // 
            this.menuItemTournamentUpdate.Index = 1;
            this.menuItemTournamentUpdate.Text = "&Update";
            this.menuItemTournamentUpdate.Click += new System.EventHandler(this.menuItemTournamentUpdate_Click);
            // 
            // menuItemTournamentClose
            // 
            this.menuItemTournamentClose.Index = 2;
            this.menuItemTournamentClose.Text = "&Close";
            this.menuItemTournamentClose.Click += new System.EventHandler(this.menuItemTournamentClose_Click);
            // 
            // menuSeparator2
            // 
            this.menuSeparator2.Index = 3;
            this.menuSeparator2.Text = "-";
            // 
            // menuTournamentAssignedSeating
            // 
            this.menuTournamentAssignedSeating.Index = 4;
            this.menuTournamentAssignedSeating.Text = "Assign Player Seatings";
            this.menuTournamentAssignedSeating.Click += new System.EventHandler(this.menuTournamentAssignedSeating_Click);
            // 
            // menuItemTournamentPrintPlayerList
            // 
            this.menuItemTournamentPrintPlayerList.Index = 5;
            this.menuItemTournamentPrintPlayerList.Text = "Print Player List";
            this.menuItemTournamentPrintPlayerList.Click += new System.EventHandler(this.btnPrintPlayers_Click);
            // 
            // menuItemTournamentSeatPlayers
            // 
            this.menuItemTournamentSeatPlayers.Index = 6;
            this.menuItemTournamentSeatPlayers.Text = "Seat Players";
            this.menuItemTournamentSeatPlayers.Click += new System.EventHandler(this.btnSeatPlayers_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 7;
            this.menuItem1.Text = "-";
            // 
            // menuItemTournamentPrintDocs
            // 
            this.menuItemTournamentPrintDocs.Index = 8;
            this.menuItemTournamentPrintDocs.Text = "Print Documents";
            this.menuItemTournamentPrintDocs.Click += new System.EventHandler(this.btnPrintQueue_Click);
            // 
            // menuItemPlayerMatchHistory
            // 
            this.menuItemPlayerMatchHistory.Index = 9;
            this.menuItemPlayerMatchHistory.Text = "Player Match History";
            this.menuItemPlayerMatchHistory.Click += new System.EventHandler(this.menuItemPlayerMatchHistory_Click);
            // 
            // menuTournStandings
            // 
            this.menuTournStandings.Index = 10;
            this.menuTournStandings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTournStandingsAll,
            this.menuTournStandings12,
            this.menuTournStandings14,
            this.menuTournStandings18});
            this.menuTournStandings.Text = "Display Standings";
            // 
            // menuTournStandingsAll
            // 
            this.menuTournStandingsAll.Index = 0;
            this.menuTournStandingsAll.Text = "All Players";
            this.menuTournStandingsAll.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // menuTournStandings12
            // 
            this.menuTournStandings12.Index = 1;
            this.menuTournStandings12.Text = "Players Under 13 Years Old";
            this.menuTournStandings12.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // menuTournStandings14
            // 
            this.menuTournStandings14.Index = 2;
            this.menuTournStandings14.Text = "Players 14 Years Old and Under";
            this.menuTournStandings14.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // menuTournStandings18
            // 
            this.menuTournStandings18.Index = 3;
            this.menuTournStandings18.Text = "Players 15 to 18 Years Old";
            this.menuTournStandings18.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // menuSeparator6
            // 
            this.menuSeparator6.Index = 11;
            this.menuSeparator6.Text = "-";
            // 
            // menuPodMaint
            // 
            this.menuPodMaint.Index = 12;
            this.menuPodMaint.Text = "Pods Maint (development)";
            this.menuPodMaint.Click += new System.EventHandler(this.menuPodMaint_Click);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Index = 13;
            this.menuSeparator.Text = "-";
            // 
            // menuItemTournamentPlayoffs
            // 
            this.menuItemTournamentPlayoffs.Index = 14;
            this.menuItemTournamentPlayoffs.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCutToPlayoffs,
            this.menuItemCutToWinRecord,
            this.menuItemCutToTopX});
            this.menuItemTournamentPlayoffs.Text = "Playoff";
            // 
            // menuItemCutToPlayoffs
            // 
            this.menuItemCutToPlayoffs.Index = 0;
            this.menuItemCutToPlayoffs.Text = "Cut to Playoffs";
            this.menuItemCutToPlayoffs.Click += new System.EventHandler(this.menuItemCutToPlayoffs_Click);
            // 
            // menuItemCutToWinRecord
            // 
            this.menuItemCutToWinRecord.Index = 1;
            this.menuItemCutToWinRecord.Text = "Cut To Win Record";
            this.menuItemCutToWinRecord.Click += new System.EventHandler(this.menuItemCutToWinRecord_Click);
            // 
            // menuItemCutToTopX
            // 
            this.menuItemCutToTopX.Index = 2;
            this.menuItemCutToTopX.Text = "Cut to Top X Players";
            this.menuItemCutToTopX.Click += new System.EventHandler(this.menuItemCutToTopX_Click);
            // 
            // menuSeparator3
            // 
            this.menuSeparator3.Index = 15;
            this.menuSeparator3.Text = "-";
            // 
            // menuPenalty
            // 
            this.menuPenalty.Enabled = false;
            this.menuPenalty.Index = 16;
            this.menuPenalty.Text = "&Penalties";
            this.menuPenalty.Click += new System.EventHandler(this.menuPenalty_Click);
            // 
            // menuItemTournamentRandomTable
            // 
            this.menuItemTournamentRandomTable.Index = 17;
            this.menuItemTournamentRandomTable.Text = "Choose Random Table";
            this.menuItemTournamentRandomTable.Click += new System.EventHandler(this.menuItemTournamentRandomTable_Click);
            // 
            // menuSeparator4
            // 
            this.menuSeparator4.Index = 18;
            this.menuSeparator4.Text = "-";
            // 
            // menuExportStandings
            // 
            this.menuExportStandings.Enabled = false;
            this.menuExportStandings.Index = 19;
            this.menuExportStandings.Text = "&Export HTML Standings";
            this.menuExportStandings.Click += new System.EventHandler(this.menuExportStandings_Click);
            // 
            // menuItemTournamentXmlExport
            // 
            this.menuItemTournamentXmlExport.Index = 20;
            this.menuItemTournamentXmlExport.Text = "Export &XML Standings";
            this.menuItemTournamentXmlExport.Click += new System.EventHandler(this.menuItemTournamentXmlExport_Click);
            // 
            // menuItemTournamentBackup
            // 
            this.menuItemTournamentBackup.Enabled = false;
            this.menuItemTournamentBackup.Index = 21;
            this.menuItemTournamentBackup.Text = "Create &Backup";
            this.menuItemTournamentBackup.Click += new System.EventHandler(this.menuItemTournamentBackup_Click);
            // 
            // menuItemTournamentRestore
            // 
            this.menuItemTournamentRestore.Index = 22;
            this.menuItemTournamentRestore.Text = "&Restore Backup";
            this.menuItemTournamentRestore.Click += new System.EventHandler(this.menuItemTournamentRestore_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 23;
            this.menuItem3.Text = "-";
            // 
            // menuItemTournamentImportPlayers
            // 
            this.menuItemTournamentImportPlayers.Index = 24;
            this.menuItemTournamentImportPlayers.Text = "Import Enrolled Players";
            this.menuItemTournamentImportPlayers.Click += new System.EventHandler(this.menuItemTournamentImportPlayers_Click);
            // 
            // menuItemTournamentExportPlayers
            // 
            this.menuItemTournamentExportPlayers.Index = 25;
            this.menuItemTournamentExportPlayers.Text = "Export Enrolled Players";
            this.menuItemTournamentExportPlayers.Click += new System.EventHandler(this.menuItemTournamentExportPlayers_Click);
            // 
            // menuItemNetworkingStartStop
            // 
            this.menuItemNetworkingStartStop.Enabled = false;
            this.menuItemNetworkingStartStop.Index = 26;
            this.menuItemNetworkingStartStop.Text = "Start Networking";
            this.menuItemNetworkingStartStop.Visible = false;
            this.menuItemNetworkingStartStop.Click += new System.EventHandler(this.menuItemNetworkingStartStop_Click);
            // 
            // menuQuickPrintPairings
            // 
            this.menuQuickPrintPairings.Index = 27;
            this.menuQuickPrintPairings.Shortcut = System.Windows.Forms.Shortcut.F9;
            this.menuQuickPrintPairings.ShowShortcut = false;
            this.menuQuickPrintPairings.Text = "Print Pairings (hidden - Hotkey only)";
            this.menuQuickPrintPairings.Visible = false;
            this.menuQuickPrintPairings.Click += new System.EventHandler(this.menuQuickPrintPairings_Click);
            // 
            // menuVersion
            // 
            this.menuVersion.Index = 3;
            this.menuVersion.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemVersionAbout});
            this.menuVersion.Text = "&Version";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // menuItemVersionAbout
            // 
            this.menuItemVersionAbout.Index = 0;
            this.menuItemVersionAbout.Text = "&About";
            this.menuItemVersionAbout.Click += new System.EventHandler(this.menuItemVersionAbout_Click);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.MainTabControl.Controls.Add(this.PlayerPage);
            this.MainTabControl.Controls.Add(this.TournamentPage);
            this.MainTabControl.Controls.Add(this.TimerPage);
            this.MainTabControl.Controls.Add(this.DocumentPage);
            this.MainTabControl.Controls.Add(this.Add);
            this.MainTabControl.Controls.Add(this.tabHistoric);
            this.MainTabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.MainTabControl.ItemSize = new System.Drawing.Size(106, 18);
            this.MainTabControl.Location = new System.Drawing.Point(8, 72);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(776, 440);
            this.MainTabControl.TabIndex = 1;
            this.MainTabControl.SelectedIndexChanged += new System.EventHandler(this.MainTabControl_SelectedIndexChanged);
            // 
            // PlayerPage
            // 
            this.PlayerPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.PlayerPage.Controls.Add(this.btnSeatPlayers);
            this.PlayerPage.Controls.Add(this.btnPrintPlayers);
            this.PlayerPage.Controls.Add(this.checkSeated);
            this.PlayerPage.Controls.Add(this.groupPlayerSearch);
            this.PlayerPage.Controls.Add(this.checkEnrolledOnly);
            this.PlayerPage.Controls.Add(this.CheckedEnrolledPlayers);
            this.PlayerPage.Controls.Add(this.chkTeamList);
            this.PlayerPage.Controls.Add(this.gbxPlayerID);
            this.PlayerPage.Controls.Add(this.groupBoxTeamPlayers);
            this.PlayerPage.Location = new System.Drawing.Point(4, 22);
            this.PlayerPage.Name = "PlayerPage";
            this.PlayerPage.Size = new System.Drawing.Size(768, 414);
            this.PlayerPage.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.PlayerPage.TabForeColor = System.Drawing.Color.Black;
            this.PlayerPage.TabIndex = 0;
            this.PlayerPage.Text = "Enroll Player";
            this.PlayerPage.Paint += new System.Windows.Forms.PaintEventHandler(this.PlayerPage_Paint);
            // 
            // btnSeatPlayers
            // 
            this.btnSeatPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSeatPlayers.BackColor = System.Drawing.SystemColors.Control;
            this.btnSeatPlayers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSeatPlayers.BackgroundImage")));
            this.btnSeatPlayers.Location = new System.Drawing.Point(640, 352);
            this.btnSeatPlayers.Name = "btnSeatPlayers";
            this.btnSeatPlayers.Size = new System.Drawing.Size(88, 40);
            this.btnSeatPlayers.TabIndex = 6;
            this.btnSeatPlayers.Text = "Seat Players";
            this.btnSeatPlayers.Click += new System.EventHandler(this.btnSeatPlayers_Click);
            // 
            // btnPrintPlayers
            // 
            this.btnPrintPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintPlayers.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrintPlayers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrintPlayers.BackgroundImage")));
            this.btnPrintPlayers.Location = new System.Drawing.Point(536, 352);
            this.btnPrintPlayers.Name = "btnPrintPlayers";
            this.btnPrintPlayers.Size = new System.Drawing.Size(88, 40);
            this.btnPrintPlayers.TabIndex = 5;
            this.btnPrintPlayers.Text = "Print Player List";
            this.btnPrintPlayers.Click += new System.EventHandler(this.btnPrintPlayers_Click);
            // 
            // checkSeated
            // 
            this.checkSeated.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkSeated.BackColor = System.Drawing.Color.Transparent;
            this.checkSeated.Location = new System.Drawing.Point(424, 420);
            this.checkSeated.Name = "checkSeated";
            this.checkSeated.Size = new System.Drawing.Size(184, 16);
            this.checkSeated.TabIndex = 7;
            this.checkSeated.Text = "Seated Alphabetically";
            this.checkSeated.Visible = false;
            // 
            // groupPlayerSearch
            // 
            this.groupPlayerSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupPlayerSearch.BackColor = System.Drawing.Color.Transparent;
            this.groupPlayerSearch.Controls.Add(this.btnSearch);
            this.groupPlayerSearch.Controls.Add(this.txtSearchFirstName);
            this.groupPlayerSearch.Controls.Add(this.lblSearchFN);
            this.groupPlayerSearch.Controls.Add(this.txtSearchLastName);
            this.groupPlayerSearch.Controls.Add(this.txtSearchZip);
            this.groupPlayerSearch.Controls.Add(this.lblSearchLN);
            this.groupPlayerSearch.Controls.Add(this.lblSearchZip);
            this.groupPlayerSearch.Controls.Add(this.listSearchResult);
            this.groupPlayerSearch.Location = new System.Drawing.Point(16, 192);
            this.groupPlayerSearch.Name = "groupPlayerSearch";
            this.groupPlayerSearch.Size = new System.Drawing.Size(264, 208);
            this.groupPlayerSearch.TabIndex = 1;
            this.groupPlayerSearch.TabStop = false;
            this.groupPlayerSearch.Text = "Global Player Search";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(160, 64);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(72, 24);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearchFirstName
            // 
            this.txtSearchFirstName.Location = new System.Drawing.Point(72, 24);
            this.txtSearchFirstName.MaxLength = 50;
            this.txtSearchFirstName.Name = "txtSearchFirstName";
            this.txtSearchFirstName.Size = new System.Drawing.Size(64, 20);
            this.txtSearchFirstName.TabIndex = 1;
            this.txtSearchFirstName.Text = "";
            this.txtSearchFirstName.TextChanged += new System.EventHandler(this.txtSearchFirstName_TextChanged);
            // 
            // lblSearchFN
            // 
            this.lblSearchFN.Location = new System.Drawing.Point(16, 24);
            this.lblSearchFN.Name = "lblSearchFN";
            this.lblSearchFN.Size = new System.Drawing.Size(48, 24);
            this.lblSearchFN.TabIndex = 0;
            this.lblSearchFN.Text = "First Name";
            this.lblSearchFN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSearchLastName
            // 
            this.txtSearchLastName.Location = new System.Drawing.Point(72, 64);
            this.txtSearchLastName.MaxLength = 50;
            this.txtSearchLastName.Name = "txtSearchLastName";
            this.txtSearchLastName.Size = new System.Drawing.Size(64, 20);
            this.txtSearchLastName.TabIndex = 5;
            this.txtSearchLastName.Text = "";
            this.txtSearchLastName.TextChanged += new System.EventHandler(this.txtSearchLastName_TextChanged);
            // 
            // txtSearchZip
            // 
            this.txtSearchZip.Location = new System.Drawing.Point(200, 24);
            this.txtSearchZip.MaxLength = 9;
            this.txtSearchZip.Name = "txtSearchZip";
            this.txtSearchZip.Size = new System.Drawing.Size(48, 20);
            this.txtSearchZip.TabIndex = 3;
            this.txtSearchZip.Text = "";
            this.txtSearchZip.TextChanged += new System.EventHandler(this.txtSearchZip_TextChanged);
            // 
            // lblSearchLN
            // 
            this.lblSearchLN.Location = new System.Drawing.Point(16, 64);
            this.lblSearchLN.Name = "lblSearchLN";
            this.lblSearchLN.Size = new System.Drawing.Size(48, 24);
            this.lblSearchLN.TabIndex = 4;
            this.lblSearchLN.Text = "Last Name";
            this.lblSearchLN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSearchZip
            // 
            this.lblSearchZip.Location = new System.Drawing.Point(144, 24);
            this.lblSearchZip.Name = "lblSearchZip";
            this.lblSearchZip.Size = new System.Drawing.Size(56, 24);
            this.lblSearchZip.TabIndex = 2;
            this.lblSearchZip.Text = "Zip Code";
            this.lblSearchZip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listSearchResult
            // 
            this.listSearchResult.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.listSearchResult.Location = new System.Drawing.Point(16, 96);
            this.listSearchResult.Name = "listSearchResult";
            this.listSearchResult.Size = new System.Drawing.Size(232, 95);
            this.listSearchResult.TabIndex = 7;
            this.listSearchResult.Click += new System.EventHandler(this.listSearchResult_DoubleClick);
            // 
            // checkEnrolledOnly
            // 
            this.checkEnrolledOnly.BackColor = System.Drawing.Color.Transparent;
            this.checkEnrolledOnly.Location = new System.Drawing.Point(504, 16);
            this.checkEnrolledOnly.Name = "checkEnrolledOnly";
            this.checkEnrolledOnly.Size = new System.Drawing.Size(216, 16);
            this.checkEnrolledOnly.TabIndex = 3;
            this.checkEnrolledOnly.Text = "&Show Enrolled Players Only";
            this.checkEnrolledOnly.Click += new System.EventHandler(this.checkEnrolledOnly_Click);
            // 
            // CheckedEnrolledPlayers
            // 
            this.CheckedEnrolledPlayers.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.CheckedEnrolledPlayers.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CheckedEnrolledPlayers.Location = new System.Drawing.Point(504, 40);
            this.CheckedEnrolledPlayers.Name = "CheckedEnrolledPlayers";
            this.CheckedEnrolledPlayers.Size = new System.Drawing.Size(248, 289);
            this.CheckedEnrolledPlayers.TabIndex = 4;
            this.CheckedEnrolledPlayers.ThreeDCheckBoxes = true;
            this.CheckedEnrolledPlayers.Resize += new System.EventHandler(this.CheckedEnrolledPlayers_Resize);
            this.CheckedEnrolledPlayers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckedEnrolledPlayers_MouseDown);
            this.CheckedEnrolledPlayers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckedEnrolledPlayers_KeyPress);
            this.CheckedEnrolledPlayers.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CheckedEnrolledPlayers_KeyUp);
            this.CheckedEnrolledPlayers.SelectedIndexChanged += new System.EventHandler(this.CheckedEnrolledPlayers_SelectedIndexChanged);
            this.CheckedEnrolledPlayers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CheckedEnrolledPlayers_MouseUp);
            // 
            // chkTeamList
            // 
            this.chkTeamList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkTeamList.Location = new System.Drawing.Point(296, 192);
            this.chkTeamList.Name = "chkTeamList";
            this.chkTeamList.Size = new System.Drawing.Size(192, 199);
            this.chkTeamList.Sorted = true;
            this.chkTeamList.TabIndex = 2;
            this.chkTeamList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.chkTeamList_KeyUp);
            this.chkTeamList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chkTeamList_MouseUp);
            // 
            // gbxPlayerID
            // 
            this.gbxPlayerID.BackColor = System.Drawing.Color.Transparent;
            this.gbxPlayerID.Controls.Add(this.lblAddPlayerFaction);
            this.gbxPlayerID.Controls.Add(this.ddlAddPlayerFaction);
            this.gbxPlayerID.Controls.Add(this.txtLastName);
            this.gbxPlayerID.Controls.Add(this.txtFirstName);
            this.gbxPlayerID.Controls.Add(this.lblFirstName);
            this.gbxPlayerID.Controls.Add(this.lblLastName);
            this.gbxPlayerID.Controls.Add(this.txtPlayerId);
            this.gbxPlayerID.Controls.Add(this.btnAddPlayer);
            this.gbxPlayerID.Controls.Add(this.cbxTemporaryID);
            this.gbxPlayerID.Location = new System.Drawing.Point(16, 16);
            this.gbxPlayerID.Name = "gbxPlayerID";
            this.gbxPlayerID.Size = new System.Drawing.Size(280, 160);
            this.gbxPlayerID.TabIndex = 0;
            this.gbxPlayerID.TabStop = false;
            this.gbxPlayerID.Text = "gbxPlayerID";
            // 
            // lblAddPlayerFaction
            // 
            this.lblAddPlayerFaction.Location = new System.Drawing.Point(16, 112);
            this.lblAddPlayerFaction.Name = "lblAddPlayerFaction";
            this.lblAddPlayerFaction.Size = new System.Drawing.Size(64, 32);
            this.lblAddPlayerFaction.TabIndex = 4;
            this.lblAddPlayerFaction.Text = "Faction";
            this.lblAddPlayerFaction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblAddPlayerFaction.Visible = false;
            // 
            // ddlAddPlayerFaction
            // 
            this.ddlAddPlayerFaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAddPlayerFaction.Location = new System.Drawing.Point(92, 118);
            this.ddlAddPlayerFaction.Name = "ddlAddPlayerFaction";
            this.ddlAddPlayerFaction.Size = new System.Drawing.Size(48, 21);
            this.ddlAddPlayerFaction.TabIndex = 5;
            this.ddlAddPlayerFaction.Visible = false;
            this.ddlAddPlayerFaction.SelectedIndexChanged += new System.EventHandler(this.ddlAddPlayerFaction_SelectedIndexChanged);
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(128, 72);
            this.txtLastName.MaxLength = 50;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(120, 20);
            this.txtLastName.TabIndex = 3;
            this.txtLastName.Text = "";
            this.txtLastName.TextChanged += new System.EventHandler(this.txtLastName_TextChanged);
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(16, 72);
            this.txtFirstName.MaxLength = 50;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(104, 20);
            this.txtFirstName.TabIndex = 2;
            this.txtFirstName.Text = "";
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(16, 56);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(104, 16);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name";
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(128, 56);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(120, 16);
            this.lblLastName.TabIndex = 1;
            this.lblLastName.Text = "Last Name";
            // 
            // txtPlayerId
            // 
            this.txtPlayerId.Location = new System.Drawing.Point(16, 24);
            this.txtPlayerId.MaxLength = 9;
            this.txtPlayerId.Name = "txtPlayerId";
            this.txtPlayerId.Size = new System.Drawing.Size(104, 20);
            this.txtPlayerId.TabIndex = 0;
            this.txtPlayerId.Text = "";
            this.txtPlayerId.TextChanged += new System.EventHandler(this.txtPlayerId_TextChanged);
            this.txtPlayerId.Leave += new System.EventHandler(this.txtPlayerId_Leave);
            // 
            // btnAddPlayer
            // 
            this.btnAddPlayer.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddPlayer.BackgroundImage")));
            this.btnAddPlayer.Enabled = false;
            this.btnAddPlayer.Location = new System.Drawing.Point(152, 112);
            this.btnAddPlayer.Name = "btnAddPlayer";
            this.btnAddPlayer.Size = new System.Drawing.Size(104, 32);
            this.btnAddPlayer.TabIndex = 6;
            this.btnAddPlayer.Text = "&Add";
            this.btnAddPlayer.Click += new System.EventHandler(this.btnAddPlayer_Click);
            // 
            // cbxTemporaryID
            // 
            this.cbxTemporaryID.Location = new System.Drawing.Point(128, 24);
            this.cbxTemporaryID.Name = "cbxTemporaryID";
            this.cbxTemporaryID.Size = new System.Drawing.Size(120, 24);
            this.cbxTemporaryID.TabIndex = 1;
            this.cbxTemporaryID.TabStop = false;
            this.cbxTemporaryID.Text = "Temporary ID";
            this.cbxTemporaryID.CheckedChanged += new System.EventHandler(this.cbxTemporaryID_CheckedChanged);
            // 
            // groupBoxTeamPlayers
            // 
            this.groupBoxTeamPlayers.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxTeamPlayers.Controls.Add(this.ddlTeamFaction);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamFaction);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsDeletePlayer2);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsDeletePlayer3);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsDeletePlayer1);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerC_FirstName);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerB_FirstName);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerA_FirstName);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamPlayerFirstName);
            this.groupBoxTeamPlayers.Controls.Add(this.panelTeamPlayer1UDE);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerC_LastName);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerB_LastName);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamPlayerA_LastName);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsClear);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsUpdate);
            this.groupBoxTeamPlayers.Controls.Add(this.btnTeamsDelete);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamsPlayer3);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamsPlayer2);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamsPlayer1);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamsName);
            this.groupBoxTeamPlayers.Controls.Add(this.txtTeamName);
            this.groupBoxTeamPlayers.Controls.Add(this.lblTeamPlayerLastName);
            this.groupBoxTeamPlayers.Controls.Add(this.panel1);
            this.groupBoxTeamPlayers.Controls.Add(this.panel2);
            this.groupBoxTeamPlayers.Location = new System.Drawing.Point(16, 16);
            this.groupBoxTeamPlayers.Name = "groupBoxTeamPlayers";
            this.groupBoxTeamPlayers.Size = new System.Drawing.Size(472, 160);
            this.groupBoxTeamPlayers.TabIndex = 0;
            this.groupBoxTeamPlayers.TabStop = false;
            this.groupBoxTeamPlayers.Text = "Team";
            this.groupBoxTeamPlayers.Visible = false;
            // 
            // ddlTeamFaction
            // 
            this.ddlTeamFaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTeamFaction.Location = new System.Drawing.Point(128, 48);
            this.ddlTeamFaction.Name = "ddlTeamFaction";
            this.ddlTeamFaction.Size = new System.Drawing.Size(56, 21);
            this.ddlTeamFaction.TabIndex = 6;
            this.ddlTeamFaction.SelectedIndexChanged += new System.EventHandler(this.ddlTeamFaction_SelectedIndexChanged);
            // 
            // lblTeamFaction
            // 
            this.lblTeamFaction.Location = new System.Drawing.Point(56, 50);
            this.lblTeamFaction.Name = "lblTeamFaction";
            this.lblTeamFaction.Size = new System.Drawing.Size(64, 16);
            this.lblTeamFaction.TabIndex = 22;
            this.lblTeamFaction.Text = "Faction:";
            this.lblTeamFaction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTeamsDeletePlayer2
            // 
            this.btnTeamsDeletePlayer2.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsDeletePlayer2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsDeletePlayer2.BackgroundImage")));
            this.btnTeamsDeletePlayer2.Location = new System.Drawing.Point(448, 102);
            this.btnTeamsDeletePlayer2.Name = "btnTeamsDeletePlayer2";
            this.btnTeamsDeletePlayer2.Size = new System.Drawing.Size(16, 24);
            this.btnTeamsDeletePlayer2.TabIndex = 17;
            this.btnTeamsDeletePlayer2.Text = "X";
            this.btnTeamsDeletePlayer2.Click += new System.EventHandler(this.mantisButton1TeamDeletePlayer2_Click);
            // 
            // btnTeamsDeletePlayer3
            // 
            this.btnTeamsDeletePlayer3.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsDeletePlayer3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsDeletePlayer3.BackgroundImage")));
            this.btnTeamsDeletePlayer3.Location = new System.Drawing.Point(448, 126);
            this.btnTeamsDeletePlayer3.Name = "btnTeamsDeletePlayer3";
            this.btnTeamsDeletePlayer3.Size = new System.Drawing.Size(16, 24);
            this.btnTeamsDeletePlayer3.TabIndex = 0;
            this.btnTeamsDeletePlayer3.Text = "X";
            this.btnTeamsDeletePlayer3.Click += new System.EventHandler(this.mantisButton1TeamDeletePlayer3_Click);
            // 
            // btnTeamsDeletePlayer1
            // 
            this.btnTeamsDeletePlayer1.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsDeletePlayer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsDeletePlayer1.BackgroundImage")));
            this.btnTeamsDeletePlayer1.Location = new System.Drawing.Point(448, 78);
            this.btnTeamsDeletePlayer1.Name = "btnTeamsDeletePlayer1";
            this.btnTeamsDeletePlayer1.Size = new System.Drawing.Size(16, 24);
            this.btnTeamsDeletePlayer1.TabIndex = 12;
            this.btnTeamsDeletePlayer1.Text = "X";
            this.btnTeamsDeletePlayer1.Click += new System.EventHandler(this.mantisButton1TeamDeletePlayer1_Click);
            // 
            // txtTeamPlayerC_FirstName
            // 
            this.txtTeamPlayerC_FirstName.Location = new System.Drawing.Point(208, 128);
            this.txtTeamPlayerC_FirstName.MaxLength = 50;
            this.txtTeamPlayerC_FirstName.Name = "txtTeamPlayerC_FirstName";
            this.txtTeamPlayerC_FirstName.Size = new System.Drawing.Size(104, 20);
            this.txtTeamPlayerC_FirstName.TabIndex = 20;
            this.txtTeamPlayerC_FirstName.Text = "";
            this.txtTeamPlayerC_FirstName.TextChanged += new System.EventHandler(this.txtTeamPlayerC_FirstName_TextChanged);
            // 
            // txtTeamPlayerB_FirstName
            // 
            this.txtTeamPlayerB_FirstName.Location = new System.Drawing.Point(208, 104);
            this.txtTeamPlayerB_FirstName.MaxLength = 50;
            this.txtTeamPlayerB_FirstName.Name = "txtTeamPlayerB_FirstName";
            this.txtTeamPlayerB_FirstName.Size = new System.Drawing.Size(104, 20);
            this.txtTeamPlayerB_FirstName.TabIndex = 15;
            this.txtTeamPlayerB_FirstName.Text = "";
            this.txtTeamPlayerB_FirstName.TextChanged += new System.EventHandler(this.txtTeamPlayerB_FirstName_TextChanged);
            // 
            // txtTeamPlayerA_FirstName
            // 
            this.txtTeamPlayerA_FirstName.Location = new System.Drawing.Point(208, 80);
            this.txtTeamPlayerA_FirstName.MaxLength = 50;
            this.txtTeamPlayerA_FirstName.Name = "txtTeamPlayerA_FirstName";
            this.txtTeamPlayerA_FirstName.Size = new System.Drawing.Size(104, 20);
            this.txtTeamPlayerA_FirstName.TabIndex = 9;
            this.txtTeamPlayerA_FirstName.Text = "";
            this.txtTeamPlayerA_FirstName.TextChanged += new System.EventHandler(this.txtTeamPlayerA_FirstName_TextChanged);
            // 
            // lblTeamPlayerFirstName
            // 
            this.lblTeamPlayerFirstName.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamPlayerFirstName.Location = new System.Drawing.Point(208, 64);
            this.lblTeamPlayerFirstName.Name = "lblTeamPlayerFirstName";
            this.lblTeamPlayerFirstName.Size = new System.Drawing.Size(96, 16);
            this.lblTeamPlayerFirstName.TabIndex = 8;
            this.lblTeamPlayerFirstName.Text = "First Name";
            // 
            // panelTeamPlayer1UDE
            // 
            this.panelTeamPlayer1UDE.Controls.Add(this.radioTeamPlayerA_TempUDE);
            this.panelTeamPlayer1UDE.Controls.Add(this.radioTeamPlayerA_UDE);
            this.panelTeamPlayer1UDE.Controls.Add(this.txtTeamPlayerA_UDE);
            this.panelTeamPlayer1UDE.Location = new System.Drawing.Point(24, 78);
            this.panelTeamPlayer1UDE.Name = "panelTeamPlayer1UDE";
            this.panelTeamPlayer1UDE.Size = new System.Drawing.Size(184, 24);
            this.panelTeamPlayer1UDE.TabIndex = 7;
            // 
            // radioTeamPlayerA_TempUDE
            // 
            this.radioTeamPlayerA_TempUDE.Location = new System.Drawing.Point(136, 0);
            this.radioTeamPlayerA_TempUDE.Name = "radioTeamPlayerA_TempUDE";
            this.radioTeamPlayerA_TempUDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerA_TempUDE.TabIndex = 2;
            this.radioTeamPlayerA_TempUDE.Text = "Temp";
            this.radioTeamPlayerA_TempUDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // radioTeamPlayerA_UDE
            // 
            this.radioTeamPlayerA_UDE.Location = new System.Drawing.Point(0, -2);
            this.radioTeamPlayerA_UDE.Name = "radioTeamPlayerA_UDE";
            this.radioTeamPlayerA_UDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerA_UDE.TabIndex = 0;
            this.radioTeamPlayerA_UDE.Text = "UDE #";
            this.radioTeamPlayerA_UDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // txtTeamPlayerA_UDE
            // 
            this.txtTeamPlayerA_UDE.Location = new System.Drawing.Point(56, 0);
            this.txtTeamPlayerA_UDE.MaxLength = 9;
            this.txtTeamPlayerA_UDE.Name = "txtTeamPlayerA_UDE";
            this.txtTeamPlayerA_UDE.Size = new System.Drawing.Size(72, 20);
            this.txtTeamPlayerA_UDE.TabIndex = 1;
            this.txtTeamPlayerA_UDE.Text = "123456789";
            this.txtTeamPlayerA_UDE.TextChanged += new System.EventHandler(this.txtTeamPlayerA_UDE_TextChanged);
            // 
            // txtTeamPlayerC_LastName
            // 
            this.txtTeamPlayerC_LastName.Location = new System.Drawing.Point(320, 128);
            this.txtTeamPlayerC_LastName.MaxLength = 50;
            this.txtTeamPlayerC_LastName.Name = "txtTeamPlayerC_LastName";
            this.txtTeamPlayerC_LastName.Size = new System.Drawing.Size(120, 20);
            this.txtTeamPlayerC_LastName.TabIndex = 21;
            this.txtTeamPlayerC_LastName.Text = "";
            this.txtTeamPlayerC_LastName.TextChanged += new System.EventHandler(this.txtTeamPlayerC_LastName_TextChanged);
            // 
            // txtTeamPlayerB_LastName
            // 
            this.txtTeamPlayerB_LastName.Location = new System.Drawing.Point(320, 104);
            this.txtTeamPlayerB_LastName.MaxLength = 50;
            this.txtTeamPlayerB_LastName.Name = "txtTeamPlayerB_LastName";
            this.txtTeamPlayerB_LastName.Size = new System.Drawing.Size(120, 20);
            this.txtTeamPlayerB_LastName.TabIndex = 16;
            this.txtTeamPlayerB_LastName.Text = "";
            this.txtTeamPlayerB_LastName.TextChanged += new System.EventHandler(this.txtTeamPlayerB_LastName_TextChanged);
            // 
            // txtTeamPlayerA_LastName
            // 
            this.txtTeamPlayerA_LastName.Location = new System.Drawing.Point(320, 80);
            this.txtTeamPlayerA_LastName.MaxLength = 50;
            this.txtTeamPlayerA_LastName.Name = "txtTeamPlayerA_LastName";
            this.txtTeamPlayerA_LastName.Size = new System.Drawing.Size(120, 20);
            this.txtTeamPlayerA_LastName.TabIndex = 11;
            this.txtTeamPlayerA_LastName.Text = "";
            this.txtTeamPlayerA_LastName.TextChanged += new System.EventHandler(this.txtTeamPlayerA_LastName_TextChanged);
            // 
            // btnTeamsClear
            // 
            this.btnTeamsClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsClear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsClear.BackgroundImage")));
            this.btnTeamsClear.Enabled = false;
            this.btnTeamsClear.Location = new System.Drawing.Point(16, 16);
            this.btnTeamsClear.Name = "btnTeamsClear";
            this.btnTeamsClear.Size = new System.Drawing.Size(48, 24);
            this.btnTeamsClear.TabIndex = 0;
            this.btnTeamsClear.Text = "New";
            this.btnTeamsClear.Click += new System.EventHandler(this.btnTeamsClear_Click);
            // 
            // btnTeamsUpdate
            // 
            this.btnTeamsUpdate.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsUpdate.BackgroundImage")));
            this.btnTeamsUpdate.Enabled = false;
            this.btnTeamsUpdate.Location = new System.Drawing.Point(328, 16);
            this.btnTeamsUpdate.Name = "btnTeamsUpdate";
            this.btnTeamsUpdate.Size = new System.Drawing.Size(64, 24);
            this.btnTeamsUpdate.TabIndex = 4;
            this.btnTeamsUpdate.Text = "Enroll";
            this.btnTeamsUpdate.Click += new System.EventHandler(this.btnTeamsUpdate_Click);
            // 
            // btnTeamsDelete
            // 
            this.btnTeamsDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnTeamsDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTeamsDelete.BackgroundImage")));
            this.btnTeamsDelete.Enabled = false;
            this.btnTeamsDelete.Location = new System.Drawing.Point(400, 16);
            this.btnTeamsDelete.Name = "btnTeamsDelete";
            this.btnTeamsDelete.Size = new System.Drawing.Size(64, 24);
            this.btnTeamsDelete.TabIndex = 5;
            this.btnTeamsDelete.Text = "Delete";
            this.btnTeamsDelete.Click += new System.EventHandler(this.btnTeamsDelete_Click);
            // 
            // lblTeamsPlayer3
            // 
            this.lblTeamsPlayer3.AutoSize = true;
            this.lblTeamsPlayer3.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamsPlayer3.Location = new System.Drawing.Point(8, 130);
            this.lblTeamsPlayer3.Name = "lblTeamsPlayer3";
            this.lblTeamsPlayer3.Size = new System.Drawing.Size(12, 16);
            this.lblTeamsPlayer3.TabIndex = 18;
            this.lblTeamsPlayer3.Text = "C";
            this.lblTeamsPlayer3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTeamsPlayer2
            // 
            this.lblTeamsPlayer2.AutoSize = true;
            this.lblTeamsPlayer2.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamsPlayer2.Location = new System.Drawing.Point(8, 106);
            this.lblTeamsPlayer2.Name = "lblTeamsPlayer2";
            this.lblTeamsPlayer2.Size = new System.Drawing.Size(12, 16);
            this.lblTeamsPlayer2.TabIndex = 13;
            this.lblTeamsPlayer2.Text = "B";
            this.lblTeamsPlayer2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTeamsPlayer1
            // 
            this.lblTeamsPlayer1.AutoSize = true;
            this.lblTeamsPlayer1.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamsPlayer1.Location = new System.Drawing.Point(8, 82);
            this.lblTeamsPlayer1.Name = "lblTeamsPlayer1";
            this.lblTeamsPlayer1.Size = new System.Drawing.Size(12, 16);
            this.lblTeamsPlayer1.TabIndex = 6;
            this.lblTeamsPlayer1.Text = "A";
            this.lblTeamsPlayer1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTeamsName
            // 
            this.lblTeamsName.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamsName.Location = new System.Drawing.Point(72, 16);
            this.lblTeamsName.Name = "lblTeamsName";
            this.lblTeamsName.Size = new System.Drawing.Size(48, 23);
            this.lblTeamsName.TabIndex = 2;
            this.lblTeamsName.Text = "Name:";
            this.lblTeamsName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTeamName
            // 
            this.txtTeamName.Location = new System.Drawing.Point(128, 16);
            this.txtTeamName.MaxLength = 50;
            this.txtTeamName.Name = "txtTeamName";
            this.txtTeamName.Size = new System.Drawing.Size(184, 20);
            this.txtTeamName.TabIndex = 3;
            this.txtTeamName.Text = "";
            this.txtTeamName.TextChanged += new System.EventHandler(this.txtTeamName_TextChanged);
            // 
            // lblTeamPlayerLastName
            // 
            this.lblTeamPlayerLastName.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamPlayerLastName.Location = new System.Drawing.Point(320, 64);
            this.lblTeamPlayerLastName.Name = "lblTeamPlayerLastName";
            this.lblTeamPlayerLastName.Size = new System.Drawing.Size(96, 16);
            this.lblTeamPlayerLastName.TabIndex = 10;
            this.lblTeamPlayerLastName.Text = "Last Name";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioTeamPlayerB_TempUDE);
            this.panel1.Controls.Add(this.radioTeamPlayerB_UDE);
            this.panel1.Controls.Add(this.txtTeamPlayerB_UDE);
            this.panel1.Location = new System.Drawing.Point(24, 102);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 24);
            this.panel1.TabIndex = 14;
            // 
            // radioTeamPlayerB_TempUDE
            // 
            this.radioTeamPlayerB_TempUDE.Location = new System.Drawing.Point(136, 0);
            this.radioTeamPlayerB_TempUDE.Name = "radioTeamPlayerB_TempUDE";
            this.radioTeamPlayerB_TempUDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerB_TempUDE.TabIndex = 2;
            this.radioTeamPlayerB_TempUDE.Text = "Temp";
            this.radioTeamPlayerB_TempUDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // radioTeamPlayerB_UDE
            // 
            this.radioTeamPlayerB_UDE.Location = new System.Drawing.Point(0, -2);
            this.radioTeamPlayerB_UDE.Name = "radioTeamPlayerB_UDE";
            this.radioTeamPlayerB_UDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerB_UDE.TabIndex = 0;
            this.radioTeamPlayerB_UDE.Text = "UDE #";
            this.radioTeamPlayerB_UDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // txtTeamPlayerB_UDE
            // 
            this.txtTeamPlayerB_UDE.Location = new System.Drawing.Point(56, 0);
            this.txtTeamPlayerB_UDE.MaxLength = 9;
            this.txtTeamPlayerB_UDE.Name = "txtTeamPlayerB_UDE";
            this.txtTeamPlayerB_UDE.Size = new System.Drawing.Size(72, 20);
            this.txtTeamPlayerB_UDE.TabIndex = 1;
            this.txtTeamPlayerB_UDE.Text = "123456789";
            this.txtTeamPlayerB_UDE.TextChanged += new System.EventHandler(this.txtTeamPlayerB_UDE_TextChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioTeamPlayerC_TempUDE);
            this.panel2.Controls.Add(this.radioTeamPlayerC_UDE);
            this.panel2.Controls.Add(this.txtTeamPlayerC_UDE);
            this.panel2.Location = new System.Drawing.Point(24, 126);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(184, 24);
            this.panel2.TabIndex = 19;
            // 
            // radioTeamPlayerC_TempUDE
            // 
            this.radioTeamPlayerC_TempUDE.Location = new System.Drawing.Point(136, -2);
            this.radioTeamPlayerC_TempUDE.Name = "radioTeamPlayerC_TempUDE";
            this.radioTeamPlayerC_TempUDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerC_TempUDE.TabIndex = 0;
            this.radioTeamPlayerC_TempUDE.Text = "Temp";
            this.radioTeamPlayerC_TempUDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // radioTeamPlayerC_UDE
            // 
            this.radioTeamPlayerC_UDE.Location = new System.Drawing.Point(0, -2);
            this.radioTeamPlayerC_UDE.Name = "radioTeamPlayerC_UDE";
            this.radioTeamPlayerC_UDE.Size = new System.Drawing.Size(56, 24);
            this.radioTeamPlayerC_UDE.TabIndex = 1;
            this.radioTeamPlayerC_UDE.Text = "UDE #";
            this.radioTeamPlayerC_UDE.Click += new System.EventHandler(this.radioTeamUdeNumber_Clicked);
            // 
            // txtTeamPlayerC_UDE
            // 
            this.txtTeamPlayerC_UDE.Location = new System.Drawing.Point(56, 0);
            this.txtTeamPlayerC_UDE.MaxLength = 9;
            this.txtTeamPlayerC_UDE.Name = "txtTeamPlayerC_UDE";
            this.txtTeamPlayerC_UDE.Size = new System.Drawing.Size(72, 20);
            this.txtTeamPlayerC_UDE.TabIndex = 2;
            this.txtTeamPlayerC_UDE.Text = "123456789";
            this.txtTeamPlayerC_UDE.TextChanged += new System.EventHandler(this.txtTeamPlayerC_UDE_TextChanged);
            // 
            // TournamentPage
            // 
            this.TournamentPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.TournamentPage.Controls.Add(this.groupTournamentResults);
            this.TournamentPage.Controls.Add(this.lblGrandMeleeTransaction);
            this.TournamentPage.Controls.Add(this.btnStandingsSubMenu);
            this.TournamentPage.Controls.Add(this.btnCloseTournament);
            this.TournamentPage.Controls.Add(this.btnPrintQueue);
            this.TournamentPage.Controls.Add(this.rdoByName);
            this.TournamentPage.Controls.Add(this.rdoByTable);
            this.TournamentPage.Controls.Add(this.groupTournamentRoundSelector);
            this.TournamentPage.Controls.Add(this.btnRepair);
            this.TournamentPage.Controls.Add(this.btnManPair);
            this.TournamentPage.Controls.Add(this.btnStandings);
            this.TournamentPage.Controls.Add(this.btnPair);
            this.TournamentPage.Controls.Add(this.checkOutstanding);
            this.TournamentPage.Controls.Add(this.btnPlayoff);
            this.TournamentPage.Controls.Add(this.dgListPairings);
            this.TournamentPage.Controls.Add(this.lblGrandMeleeUDE);
            this.TournamentPage.Controls.Add(this.btnGrandMeleeMinusPoint);
            this.TournamentPage.Controls.Add(this.btnGrandMeleeAddPoint);
            this.TournamentPage.Controls.Add(this.txtGrandMeleeUDE);
            this.TournamentPage.Location = new System.Drawing.Point(4, 22);
            this.TournamentPage.Name = "TournamentPage";
            this.TournamentPage.Size = new System.Drawing.Size(768, 414);
            this.TournamentPage.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.TournamentPage.TabForeColor = System.Drawing.Color.Black;
            this.TournamentPage.TabIndex = 1;
            this.TournamentPage.Text = "Tournament";
            this.TournamentPage.Paint += new System.Windows.Forms.PaintEventHandler(this.TournamentPage_Paint);
            // 
            // groupTournamentResults
            // 
            this.groupTournamentResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTournamentResults.BackColor = System.Drawing.Color.Transparent;
            this.groupTournamentResults.Controls.Add(this.rdoDoubleLoss);
            this.groupTournamentResults.Controls.Add(this.rdoWin2);
            this.groupTournamentResults.Controls.Add(this.rdoWin1);
            this.groupTournamentResults.Controls.Add(this.rdoPending);
            this.groupTournamentResults.Controls.Add(this.lblMatchP2);
            this.groupTournamentResults.Controls.Add(this.lblMatchP1);
            this.groupTournamentResults.Controls.Add(this.chkDrop2);
            this.groupTournamentResults.Controls.Add(this.chkDrop1);
            this.groupTournamentResults.Controls.Add(this.label5);
            this.groupTournamentResults.Controls.Add(this.txtTableNo);
            this.groupTournamentResults.Location = new System.Drawing.Point(432, 128);
            this.groupTournamentResults.Name = "groupTournamentResults";
            this.groupTournamentResults.Size = new System.Drawing.Size(328, 136);
            this.groupTournamentResults.TabIndex = 8;
            this.groupTournamentResults.TabStop = false;
            // 
            // rdoDoubleLoss
            // 
            this.rdoDoubleLoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoDoubleLoss.Location = new System.Drawing.Point(168, 104);
            this.rdoDoubleLoss.Name = "rdoDoubleLoss";
            this.rdoDoubleLoss.Size = new System.Drawing.Size(136, 16);
            this.rdoDoubleLoss.TabIndex = 5;
            this.rdoDoubleLoss.Text = "Double Loss";
            this.rdoDoubleLoss.Click += new System.EventHandler(this.rdoResult_Click);
            // 
            // rdoWin2
            // 
            this.rdoWin2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoWin2.Location = new System.Drawing.Point(168, 80);
            this.rdoWin2.Name = "rdoWin2";
            this.rdoWin2.Size = new System.Drawing.Size(64, 16);
            this.rdoWin2.TabIndex = 4;
            this.rdoWin2.Text = "Win";
            this.rdoWin2.Click += new System.EventHandler(this.rdoResult_Click);
            // 
            // rdoWin1
            // 
            this.rdoWin1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoWin1.Location = new System.Drawing.Point(168, 56);
            this.rdoWin1.Name = "rdoWin1";
            this.rdoWin1.Size = new System.Drawing.Size(64, 16);
            this.rdoWin1.TabIndex = 3;
            this.rdoWin1.Text = "Win";
            this.rdoWin1.Click += new System.EventHandler(this.rdoResult_Click);
            // 
            // rdoPending
            // 
            this.rdoPending.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdoPending.Location = new System.Drawing.Point(168, 32);
            this.rdoPending.Name = "rdoPending";
            this.rdoPending.Size = new System.Drawing.Size(136, 16);
            this.rdoPending.TabIndex = 2;
            this.rdoPending.Text = "Unreported";
            this.rdoPending.Click += new System.EventHandler(this.rdoResult_Click);
            // 
            // lblMatchP2
            // 
            this.lblMatchP2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMatchP2.BackColor = System.Drawing.SystemColors.Window;
            this.lblMatchP2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMatchP2.Location = new System.Drawing.Point(8, 78);
            this.lblMatchP2.Name = "lblMatchP2";
            this.lblMatchP2.Size = new System.Drawing.Size(144, 20);
            this.lblMatchP2.TabIndex = 7;
            this.lblMatchP2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMatchP2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlayerSubMenu_MouseDown);
            // 
            // lblMatchP1
            // 
            this.lblMatchP1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMatchP1.BackColor = System.Drawing.SystemColors.Window;
            this.lblMatchP1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMatchP1.Location = new System.Drawing.Point(8, 54);
            this.lblMatchP1.Name = "lblMatchP1";
            this.lblMatchP1.Size = new System.Drawing.Size(144, 20);
            this.lblMatchP1.TabIndex = 6;
            this.lblMatchP1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMatchP1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlayerSubMenu_MouseDown);
            // 
            // chkDrop2
            // 
            this.chkDrop2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDrop2.Location = new System.Drawing.Point(240, 73);
            this.chkDrop2.Name = "chkDrop2";
            this.chkDrop2.Size = new System.Drawing.Size(88, 30);
            this.chkDrop2.TabIndex = 9;
            this.chkDrop2.Text = "drop";
            this.chkDrop2.Click += new System.EventHandler(this.dropPlayer_Check);
            // 
            // chkDrop1
            // 
            this.chkDrop1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkDrop1.Location = new System.Drawing.Point(240, 49);
            this.chkDrop1.Name = "chkDrop1";
            this.chkDrop1.Size = new System.Drawing.Size(88, 30);
            this.chkDrop1.TabIndex = 8;
            this.chkDrop1.Text = "drop";
            this.chkDrop1.Click += new System.EventHandler(this.dropPlayer_Check);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(8, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 32);
            this.label5.TabIndex = 0;
            this.label5.Text = "Table";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTableNo
            // 
            this.txtTableNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTableNo.Location = new System.Drawing.Point(88, 22);
            this.txtTableNo.MaxLength = 8;
            this.txtTableNo.Name = "txtTableNo";
            this.txtTableNo.Size = new System.Drawing.Size(48, 20);
            this.txtTableNo.TabIndex = 1;
            this.txtTableNo.Text = "";
            this.txtTableNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTableNo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTableNo_KeyUp);
            // 
            // lblGrandMeleeTransaction
            // 
            this.lblGrandMeleeTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGrandMeleeTransaction.BackColor = System.Drawing.Color.Transparent;
            this.lblGrandMeleeTransaction.Location = new System.Drawing.Point(470, 152);
            this.lblGrandMeleeTransaction.Name = "lblGrandMeleeTransaction";
            this.lblGrandMeleeTransaction.Size = new System.Drawing.Size(296, 152);
            this.lblGrandMeleeTransaction.TabIndex = 18;
            this.lblGrandMeleeTransaction.Visible = false;
            // 
            // btnStandingsSubMenu
            // 
            this.btnStandingsSubMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStandingsSubMenu.BackColor = System.Drawing.SystemColors.Control;
            this.btnStandingsSubMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStandingsSubMenu.BackgroundImage")));
            this.btnStandingsSubMenu.Location = new System.Drawing.Point(536, 344);
            this.btnStandingsSubMenu.Name = "btnStandingsSubMenu";
            this.btnStandingsSubMenu.Size = new System.Drawing.Size(24, 48);
            this.btnStandingsSubMenu.TabIndex = 12;
            this.btnStandingsSubMenu.Text = "▼";
            this.btnStandingsSubMenu.Click += new System.EventHandler(this.btnStandingsSubMenu_Click);
            // 
            // btnCloseTournament
            // 
            this.btnCloseTournament.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCloseTournament.BackColor = System.Drawing.SystemColors.Control;
            this.btnCloseTournament.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCloseTournament.BackgroundImage")));
            this.btnCloseTournament.Location = new System.Drawing.Point(218, 344);
            this.btnCloseTournament.Name = "btnCloseTournament";
            this.btnCloseTournament.Size = new System.Drawing.Size(123, 48);
            this.btnCloseTournament.TabIndex = 10;
            this.btnCloseTournament.Text = "btnCloseTournament";
            this.btnCloseTournament.Click += new System.EventHandler(this.menuItemTournamentClose_Click);
            // 
            // btnPrintQueue
            // 
            this.btnPrintQueue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrintQueue.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrintQueue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrintQueue.BackgroundImage")));
            this.btnPrintQueue.Location = new System.Drawing.Point(24, 344);
            this.btnPrintQueue.Name = "btnPrintQueue";
            this.btnPrintQueue.Size = new System.Drawing.Size(123, 48);
            this.btnPrintQueue.TabIndex = 9;
            this.btnPrintQueue.Text = "Print Documents";
            this.btnPrintQueue.Click += new System.EventHandler(this.btnPrintQueue_Click);
            // 
            // rdoByName
            // 
            this.rdoByName.BackColor = System.Drawing.Color.Transparent;
            this.rdoByName.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdoByName.Location = new System.Drawing.Point(160, 12);
            this.rdoByName.Name = "rdoByName";
            this.rdoByName.Size = new System.Drawing.Size(96, 36);
            this.rdoByName.TabIndex = 1;
            this.rdoByName.Text = "List by name";
            this.rdoByName.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdoByName.Click += new System.EventHandler(this.rdoListTournamentPlayers_Click);
            // 
            // rdoByTable
            // 
            this.rdoByTable.BackColor = System.Drawing.Color.Transparent;
            this.rdoByTable.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdoByTable.Checked = true;
            this.rdoByTable.Location = new System.Drawing.Point(32, 12);
            this.rdoByTable.Name = "rdoByTable";
            this.rdoByTable.Size = new System.Drawing.Size(120, 36);
            this.rdoByTable.TabIndex = 0;
            this.rdoByTable.TabStop = true;
            this.rdoByTable.Text = "List by table";
            this.rdoByTable.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.rdoByTable.Click += new System.EventHandler(this.rdoListTournamentPlayers_Click);
            // 
            // groupTournamentRoundSelector
            // 
            this.groupTournamentRoundSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupTournamentRoundSelector.BackColor = System.Drawing.Color.Transparent;
            this.groupTournamentRoundSelector.Controls.Add(this.cboPrevRound);
            this.groupTournamentRoundSelector.Controls.Add(this.rdoPrevious);
            this.groupTournamentRoundSelector.Controls.Add(this.rdoCurrent);
            this.groupTournamentRoundSelector.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupTournamentRoundSelector.Location = new System.Drawing.Point(432, 72);
            this.groupTournamentRoundSelector.Name = "groupTournamentRoundSelector";
            this.groupTournamentRoundSelector.Size = new System.Drawing.Size(328, 56);
            this.groupTournamentRoundSelector.TabIndex = 7;
            this.groupTournamentRoundSelector.TabStop = false;
            // 
            // cboPrevRound
            // 
            this.cboPrevRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrevRound.Location = new System.Drawing.Point(256, 32);
            this.cboPrevRound.Name = "cboPrevRound";
            this.cboPrevRound.Size = new System.Drawing.Size(56, 21);
            this.cboPrevRound.TabIndex = 2;
            this.cboPrevRound.SelectedIndexChanged += new System.EventHandler(this.cboPrevRound_SelectedIndexChanged);
            // 
            // rdoPrevious
            // 
            this.rdoPrevious.Location = new System.Drawing.Point(32, 32);
            this.rdoPrevious.Name = "rdoPrevious";
            this.rdoPrevious.Size = new System.Drawing.Size(216, 16);
            this.rdoPrevious.TabIndex = 1;
            this.rdoPrevious.Text = "Previous Round (Corrections)";
            this.rdoPrevious.Click += new System.EventHandler(this.rdoCurrentRound_Click);
            // 
            // rdoCurrent
            // 
            this.rdoCurrent.Checked = true;
            this.rdoCurrent.Location = new System.Drawing.Point(32, 16);
            this.rdoCurrent.Name = "rdoCurrent";
            this.rdoCurrent.Size = new System.Drawing.Size(280, 16);
            this.rdoCurrent.TabIndex = 0;
            this.rdoCurrent.TabStop = true;
            this.rdoCurrent.Text = "Current Round Results";
            this.rdoCurrent.Click += new System.EventHandler(this.rdoCurrentRound_Click);
            // 
            // btnRepair
            // 
            this.btnRepair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepair.BackColor = System.Drawing.SystemColors.Control;
            this.btnRepair.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRepair.BackgroundImage")));
            this.btnRepair.Location = new System.Drawing.Point(656, 12);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.Size = new System.Drawing.Size(96, 48);
            this.btnRepair.TabIndex = 5;
            this.btnRepair.Text = "Repair Round";
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // btnManPair
            // 
            this.btnManPair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnManPair.BackColor = System.Drawing.SystemColors.Control;
            this.btnManPair.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnManPair.BackgroundImage")));
            this.btnManPair.Location = new System.Drawing.Point(544, 12);
            this.btnManPair.Name = "btnManPair";
            this.btnManPair.Size = new System.Drawing.Size(104, 48);
            this.btnManPair.TabIndex = 4;
            this.btnManPair.Text = "Manual Pairings";
            this.btnManPair.Click += new System.EventHandler(this.btnManPair_Click);
            // 
            // btnStandings
            // 
            this.btnStandings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnStandings.BackColor = System.Drawing.SystemColors.Control;
            this.btnStandings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStandings.BackgroundImage")));
            this.btnStandings.Location = new System.Drawing.Point(412, 344);
            this.btnStandings.Name = "btnStandings";
            this.btnStandings.Size = new System.Drawing.Size(123, 48);
            this.btnStandings.TabIndex = 11;
            this.btnStandings.Text = "Display Standings";
            this.btnStandings.Click += new System.EventHandler(this.btnStandings_Click);
            // 
            // btnPair
            // 
            this.btnPair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPair.BackColor = System.Drawing.SystemColors.Control;
            this.btnPair.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPair.BackgroundImage")));
            this.btnPair.Location = new System.Drawing.Point(432, 12);
            this.btnPair.Name = "btnPair";
            this.btnPair.Size = new System.Drawing.Size(104, 48);
            this.btnPair.TabIndex = 3;
            this.btnPair.Text = "Pair";
            this.btnPair.Click += new System.EventHandler(this.btnPair_Click);
            // 
            // checkOutstanding
            // 
            this.checkOutstanding.BackColor = System.Drawing.Color.Transparent;
            this.checkOutstanding.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkOutstanding.Location = new System.Drawing.Point(264, 12);
            this.checkOutstanding.Name = "checkOutstanding";
            this.checkOutstanding.Size = new System.Drawing.Size(144, 36);
            this.checkOutstanding.TabIndex = 2;
            this.checkOutstanding.Text = "Outstanding";
            this.checkOutstanding.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkOutstanding.Click += new System.EventHandler(this.checkOutstanding_Check);
            // 
            // btnPlayoff
            // 
            this.btnPlayoff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPlayoff.BackColor = System.Drawing.SystemColors.Control;
            this.btnPlayoff.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPlayoff.BackgroundImage")));
            this.btnPlayoff.Location = new System.Drawing.Point(606, 344);
            this.btnPlayoff.Name = "btnPlayoff";
            this.btnPlayoff.Size = new System.Drawing.Size(123, 48);
            this.btnPlayoff.TabIndex = 13;
            this.btnPlayoff.Text = "Playoff";
            this.btnPlayoff.Click += new System.EventHandler(this.btnPlayoff_Click);
            // 
            // dgListPairings
            // 
            this.dgListPairings.AllowSorting = false;
            this.dgListPairings.AlternatingBackColor = System.Drawing.Color.White;
            this.dgListPairings.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.dgListPairings.BackColor = System.Drawing.Color.White;
            this.dgListPairings.BackgroundColor = System.Drawing.Color.White;
            this.dgListPairings.CaptionBackColor = System.Drawing.Color.Silver;
            this.dgListPairings.CaptionForeColor = System.Drawing.Color.Black;
            this.dgListPairings.CaptionVisible = false;
            this.dgListPairings.DataMember = "";
            this.dgListPairings.ForeColor = System.Drawing.Color.Black;
            this.dgListPairings.GridLineColor = System.Drawing.Color.LightGray;
            this.dgListPairings.HeaderBackColor = System.Drawing.Color.LightGray;
            this.dgListPairings.HeaderForeColor = System.Drawing.Color.Black;
            this.dgListPairings.LinkColor = System.Drawing.Color.Blue;
            this.dgListPairings.Location = new System.Drawing.Point(16, 48);
            this.dgListPairings.Name = "dgListPairings";
            this.dgListPairings.ParentRowsBackColor = System.Drawing.Color.LightGray;
            this.dgListPairings.ParentRowsForeColor = System.Drawing.Color.Black;
            this.dgListPairings.ParentRowsVisible = false;
            this.dgListPairings.ReadOnly = true;
            this.dgListPairings.RowHeadersVisible = false;
            this.dgListPairings.SelectionBackColor = System.Drawing.Color.Silver;
            this.dgListPairings.SelectionForeColor = System.Drawing.Color.Black;
            this.dgListPairings.Size = new System.Drawing.Size(408, 264);
            this.dgListPairings.TabIndex = 6;
            this.dgListPairings.TabStop = false;
            this.dgListPairings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgListPairings_MouseDown);
            this.dgListPairings.SizeChanged += new System.EventHandler(this.dgListPairings_SizeChanged);
            this.dgListPairings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgListPairings_KeyUp);
            // 
            // dgtsListPainings
            // 
            this.dgtsListPainings.AllowSorting = false;
            this.dgtsListPainings.AlternatingBackColor = System.Drawing.Color.White;
            this.dgtsListPainings.BackColor = System.Drawing.Color.White;
            this.dgtsListPainings.DataGrid = this.dgListPairings;
            this.dgtsListPainings.ForeColor = System.Drawing.Color.Black;
            this.dgtsListPainings.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgtbTableNo,
            this.dgtbPlayerName,
            this.dgtbOppName,
            this.dgtbResult});
            this.dgtsListPainings.GridLineColor = System.Drawing.Color.LightGray;
            this.dgtsListPainings.HeaderBackColor = System.Drawing.Color.Honeydew;
            this.dgtsListPainings.HeaderForeColor = System.Drawing.Color.Black;
            this.dgtsListPainings.LinkColor = System.Drawing.Color.Blue;
            this.dgtsListPainings.MappingName = "Pairings";
            this.dgtsListPainings.ReadOnly = true;
            this.dgtsListPainings.RowHeadersVisible = false;
            this.dgtsListPainings.SelectionBackColor = System.Drawing.Color.LightGray;
            this.dgtsListPainings.SelectionForeColor = System.Drawing.Color.Black;
            // 
            // dgtbTableNo
            // 
            this.dgtbTableNo.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgtbTableNo.Format = "";
            this.dgtbTableNo.FormatInfo = null;
            this.dgtbTableNo.HeaderText = "Table";
            this.dgtbTableNo.MappingName = "TableNo";
            this.dgtbTableNo.NullText = "";
            this.dgtbTableNo.ReadOnly = true;
            this.dgtbTableNo.Width = 35;
            // 
            // dgtbPlayerName
            // 
            this.dgtbPlayerName.Format = "";
            this.dgtbPlayerName.FormatInfo = null;
            this.dgtbPlayerName.HeaderText = "Player";
            this.dgtbPlayerName.MappingName = "PlayerName";
            this.dgtbPlayerName.NullText = "";
            this.dgtbPlayerName.ReadOnly = true;
            this.dgtbPlayerName.Width = 150;
            // 
            // dgtbOppName
            // 
            this.dgtbOppName.Format = "";
            this.dgtbOppName.FormatInfo = null;
            this.dgtbOppName.HeaderText = "Opponent";
            this.dgtbOppName.MappingName = "OppName";
            this.dgtbOppName.NullText = "";
            this.dgtbOppName.ReadOnly = true;
            this.dgtbOppName.Width = 150;
            // 
            // dgtbResult
            // 
            this.dgtbResult.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgtbResult.Format = "";
            this.dgtbResult.FormatInfo = null;
            this.dgtbResult.HeaderText = "Result";
            this.dgtbResult.MappingName = "Result";
            this.dgtbResult.NullText = "---";
            this.dgtbResult.ReadOnly = true;
            this.dgtbResult.Width = 50;
            // 
            // dgtsStandings
            // 
            this.dgtsStandings.AllowSorting = false;
            this.dgtsStandings.DataGrid = this.dgListPairings;
            this.dgtsStandings.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcsStandRank,
            this.dgcsStandPlayerName,
            this.dgcsStandMatchPts,
            this.dgcsStandTie1,
            this.dgcsStandTie2,
            this.dgcsStandTie3});
            this.dgtsStandings.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgtsStandings.MappingName = "Standings";
            this.dgtsStandings.ReadOnly = true;
            this.dgtsStandings.RowHeadersVisible = false;
            // 
            // dgcsStandRank
            // 
            this.dgcsStandRank.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsStandRank.Format = "";
            this.dgcsStandRank.FormatInfo = null;
            this.dgcsStandRank.HeaderText = "Rank";
            this.dgcsStandRank.MappingName = "Rank";
            this.dgcsStandRank.NullText = "";
            this.dgcsStandRank.ReadOnly = true;
            this.dgcsStandRank.Width = 75;
            // 
            // dgcsStandPlayerName
            // 
            this.dgcsStandPlayerName.Format = "";
            this.dgcsStandPlayerName.FormatInfo = null;
            this.dgcsStandPlayerName.HeaderText = "Player Name";
            this.dgcsStandPlayerName.MappingName = "PlayerName";
            this.dgcsStandPlayerName.NullText = "";
            this.dgcsStandPlayerName.ReadOnly = true;
            this.dgcsStandPlayerName.Width = 200;
            // 
            // dgcsStandMatchPts
            // 
            this.dgcsStandMatchPts.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsStandMatchPts.Format = "";
            this.dgcsStandMatchPts.FormatInfo = null;
            this.dgcsStandMatchPts.HeaderText = "MW";
            this.dgcsStandMatchPts.MappingName = "MW";
            this.dgcsStandMatchPts.NullText = "";
            this.dgcsStandMatchPts.ReadOnly = true;
            this.dgcsStandMatchPts.Width = 75;
            // 
            // dgcsStandTie1
            // 
            this.dgcsStandTie1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsStandTie1.Format = "";
            this.dgcsStandTie1.FormatInfo = null;
            this.dgcsStandTie1.HeaderText = "T1";
            this.dgcsStandTie1.MappingName = "T1";
            this.dgcsStandTie1.NullText = "";
            this.dgcsStandTie1.ReadOnly = true;
            this.dgcsStandTie1.Width = 75;
            // 
            // dgcsStandTie2
            // 
            this.dgcsStandTie2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsStandTie2.Format = "";
            this.dgcsStandTie2.FormatInfo = null;
            this.dgcsStandTie2.HeaderText = "T2";
            this.dgcsStandTie2.MappingName = "T2";
            this.dgcsStandTie2.NullText = "";
            this.dgcsStandTie2.ReadOnly = true;
            this.dgcsStandTie2.Width = 75;
            // 
            // dgcsStandTie3
            // 
            this.dgcsStandTie3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsStandTie3.Format = "";
            this.dgcsStandTie3.FormatInfo = null;
            this.dgcsStandTie3.HeaderText = "T3";
            this.dgcsStandTie3.MappingName = "T3";
            this.dgcsStandTie3.NullText = "";
            this.dgcsStandTie3.ReadOnly = true;
            this.dgcsStandTie3.Width = 75;
            // 
            // dgtsGoalsCompleted
            // 
            this.dgtsGoalsCompleted.AllowSorting = false;
            this.dgtsGoalsCompleted.DataGrid = this.dgListPairings;
            this.dgtsGoalsCompleted.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcsGoalsNames,
            this.dgcsGoalsBoolTemplate});
            this.dgtsGoalsCompleted.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgtsGoalsCompleted.MappingName = "Goals";
            this.dgtsGoalsCompleted.RowHeadersVisible = false;
            // 
            // dgcsGoalsNames
            // 
            this.dgcsGoalsNames.Format = "";
            this.dgcsGoalsNames.FormatInfo = null;
            this.dgcsGoalsNames.HeaderText = "Player";
            this.dgcsGoalsNames.MappingName = "PlayerName";
            this.dgcsGoalsNames.ReadOnly = true;
            this.dgcsGoalsNames.Width = 75;
            // 
            // dgcsGoalsBoolTemplate
            // 
            this.dgcsGoalsBoolTemplate.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgcsGoalsBoolTemplate.AllowNull = false;
            this.dgcsGoalsBoolTemplate.FalseValue = System.Convert.ToBoolean("false");
            this.dgcsGoalsBoolTemplate.HeaderText = "GoalNumber";
            this.dgcsGoalsBoolTemplate.MappingName = "GoalNumber";
            this.dgcsGoalsBoolTemplate.NullValue = "False";
            this.dgcsGoalsBoolTemplate.TrueValue = System.Convert.ToBoolean("true");
            this.dgcsGoalsBoolTemplate.Width = 15;
            // 
            // dgtsGrandMelee
            // 
            this.dgtsGrandMelee.DataGrid = this.dgListPairings;
            this.dgtsGrandMelee.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgcsPoints,
            this.dgcsGrandMeleeUDE,
            this.dgcsGrandMelee});
            this.dgtsGrandMelee.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgtsGrandMelee.MappingName = "GrandMelee";
            this.dgtsGrandMelee.RowHeadersVisible = false;
            this.dgtsGrandMelee.SelectionBackColor = System.Drawing.Color.LightGray;
            this.dgtsGrandMelee.SelectionForeColor = System.Drawing.Color.Black;
            // The styles are added once their mapping names are set: Mono refuses a second style
            // with the same (empty) mapping name.
            this.dgListPairings.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgtsListPainings,
            this.dgtsStandings,
            this.dgtsGoalsCompleted,
            this.dgtsGrandMelee});
            // 
            // dgcsPoints
            // 
            this.dgcsPoints.Format = "";
            this.dgcsPoints.FormatInfo = null;
            this.dgcsPoints.HeaderText = "Points";
            this.dgcsPoints.MappingName = "Points";
            this.dgcsPoints.NullText = "0";
            this.dgcsPoints.Width = 75;
            // 
            // dgcsGrandMeleeUDE
            // 
            this.dgcsGrandMeleeUDE.Format = "";
            this.dgcsGrandMeleeUDE.FormatInfo = null;
            this.dgcsGrandMeleeUDE.HeaderText = "UDE Number";
            this.dgcsGrandMeleeUDE.MappingName = "UDE";
            this.dgcsGrandMeleeUDE.NullText = "";
            this.dgcsGrandMeleeUDE.Width = 75;
            // 
            // dgcsGrandMelee
            // 
            this.dgcsGrandMelee.Format = "";
            this.dgcsGrandMelee.FormatInfo = null;
            this.dgcsGrandMelee.HeaderText = "Player";
            this.dgcsGrandMelee.MappingName = "PlayerName";
            this.dgcsGrandMelee.NullText = "";
            this.dgcsGrandMelee.Width = 200;
            // 
            // lblGrandMeleeUDE
            // 
            this.lblGrandMeleeUDE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGrandMeleeUDE.BackColor = System.Drawing.Color.Transparent;
            this.lblGrandMeleeUDE.Location = new System.Drawing.Point(456, 96);
            this.lblGrandMeleeUDE.Name = "lblGrandMeleeUDE";
            this.lblGrandMeleeUDE.Size = new System.Drawing.Size(40, 23);
            this.lblGrandMeleeUDE.TabIndex = 17;
            this.lblGrandMeleeUDE.Text = "UDE:";
            this.lblGrandMeleeUDE.Visible = false;
            // 
            // btnGrandMeleeMinusPoint
            // 
            this.btnGrandMeleeMinusPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGrandMeleeMinusPoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGrandMeleeMinusPoint.BackgroundImage")));
            this.btnGrandMeleeMinusPoint.Location = new System.Drawing.Point(680, 96);
            this.btnGrandMeleeMinusPoint.Name = "btnGrandMeleeMinusPoint";
            this.btnGrandMeleeMinusPoint.Size = new System.Drawing.Size(40, 23);
            this.btnGrandMeleeMinusPoint.TabIndex = 16;
            this.btnGrandMeleeMinusPoint.Text = "-";
            this.btnGrandMeleeMinusPoint.Visible = false;
            this.btnGrandMeleeMinusPoint.Click += new System.EventHandler(this.btnGrandMeleeMinusPoint_Click);
            // 
            // btnGrandMeleeAddPoint
            // 
            this.btnGrandMeleeAddPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGrandMeleeAddPoint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGrandMeleeAddPoint.BackgroundImage")));
            this.btnGrandMeleeAddPoint.Location = new System.Drawing.Point(632, 96);
            this.btnGrandMeleeAddPoint.Name = "btnGrandMeleeAddPoint";
            this.btnGrandMeleeAddPoint.Size = new System.Drawing.Size(40, 23);
            this.btnGrandMeleeAddPoint.TabIndex = 15;
            this.btnGrandMeleeAddPoint.Text = "+";
            this.btnGrandMeleeAddPoint.Visible = false;
            this.btnGrandMeleeAddPoint.Click += new System.EventHandler(this.btnGrandMeleeAddPoint_Click);
            // 
            // txtGrandMeleeUDE
            // 
            this.txtGrandMeleeUDE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGrandMeleeUDE.Location = new System.Drawing.Point(512, 96);
            this.txtGrandMeleeUDE.MaxLength = 9;
            this.txtGrandMeleeUDE.Name = "txtGrandMeleeUDE";
            this.txtGrandMeleeUDE.TabIndex = 14;
            this.txtGrandMeleeUDE.Text = "";
            this.txtGrandMeleeUDE.Visible = false;
            this.txtGrandMeleeUDE.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtGrandMeleeUDE_KeyPress);
            this.txtGrandMeleeUDE.TextChanged += new System.EventHandler(this.txtGrandMeleeUDE_TextChanged);
            // 
            // TimerPage
            // 
            this.TimerPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.TimerPage.Controls.Add(this.btnTimerOptions);
            this.TimerPage.Controls.Add(this.mantisButtonTimerAdd);
            this.TimerPage.Controls.Add(this.cbxTimerTournaments);
            this.TimerPage.Controls.Add(this.lblTimerAdd);
            this.TimerPage.Controls.Add(this.panelTimerTournList);
            this.TimerPage.Location = new System.Drawing.Point(4, 22);
            this.TimerPage.Name = "TimerPage";
            this.TimerPage.Size = new System.Drawing.Size(768, 414);
            this.TimerPage.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.TimerPage.TabForeColor = System.Drawing.Color.Black;
            this.TimerPage.TabIndex = 2;
            this.TimerPage.Text = "Timers";
            this.TimerPage.Paint += new System.Windows.Forms.PaintEventHandler(this.TimerPage_Paint);
            // 
            // btnTimerOptions
            // 
            this.btnTimerOptions.BackColor = System.Drawing.SystemColors.Control;
            this.btnTimerOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTimerOptions.BackgroundImage")));
            this.btnTimerOptions.Location = new System.Drawing.Point(528, 32);
            this.btnTimerOptions.Name = "btnTimerOptions";
            this.btnTimerOptions.Size = new System.Drawing.Size(72, 32);
            this.btnTimerOptions.TabIndex = 3;
            this.btnTimerOptions.Text = "Options";
            this.btnTimerOptions.Click += new System.EventHandler(this.btnTimerOptions_Click);
            // 
            // mantisButtonTimerAdd
            // 
            this.mantisButtonTimerAdd.BackColor = System.Drawing.SystemColors.Control;
            this.mantisButtonTimerAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mantisButtonTimerAdd.BackgroundImage")));
            this.mantisButtonTimerAdd.Location = new System.Drawing.Point(344, 32);
            this.mantisButtonTimerAdd.Name = "mantisButtonTimerAdd";
            this.mantisButtonTimerAdd.Size = new System.Drawing.Size(72, 32);
            this.mantisButtonTimerAdd.TabIndex = 2;
            this.mantisButtonTimerAdd.Text = "Add";
            this.mantisButtonTimerAdd.Click += new System.EventHandler(this.mantisButtonTimerAdd_Click);
            // 
            // cbxTimerTournaments
            // 
            this.cbxTimerTournaments.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTimerTournaments.Location = new System.Drawing.Point(112, 40);
            this.cbxTimerTournaments.Name = "cbxTimerTournaments";
            this.cbxTimerTournaments.Size = new System.Drawing.Size(208, 21);
            this.cbxTimerTournaments.Sorted = true;
            this.cbxTimerTournaments.TabIndex = 1;
            // 
            // lblTimerAdd
            // 
            this.lblTimerAdd.BackColor = System.Drawing.Color.Transparent;
            this.lblTimerAdd.Location = new System.Drawing.Point(24, 40);
            this.lblTimerAdd.Name = "lblTimerAdd";
            this.lblTimerAdd.Size = new System.Drawing.Size(80, 23);
            this.lblTimerAdd.TabIndex = 0;
            this.lblTimerAdd.Text = "Add Timer";
            this.lblTimerAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTimerTournList
            // 
            this.panelTimerTournList.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.panelTimerTournList.AutoScroll = true;
            this.panelTimerTournList.BackColor = System.Drawing.Color.Transparent;
            this.panelTimerTournList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTimerTournList.Location = new System.Drawing.Point(16, 80);
            this.panelTimerTournList.Name = "panelTimerTournList";
            this.panelTimerTournList.Size = new System.Drawing.Size(730, 309);
            this.panelTimerTournList.TabIndex = 4;
            this.panelTimerTournList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelTimerTournList_MouseUp);
            this.panelTimerTournList.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTimerTournList_Paint);
            // 
            // DocumentPage
            // 
            this.DocumentPage.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.DocumentPage.Controls.Add(this.cboCatList);
            this.DocumentPage.Controls.Add(this.btnDocPrint);
            this.DocumentPage.Controls.Add(this.axHtmDocument);
            this.DocumentPage.Controls.Add(this.cboDocList);
            this.DocumentPage.Location = new System.Drawing.Point(4, 22);
            this.DocumentPage.Name = "DocumentPage";
            this.DocumentPage.Size = new System.Drawing.Size(768, 414);
            this.DocumentPage.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.DocumentPage.TabForeColor = System.Drawing.Color.Black;
            this.DocumentPage.TabIndex = 3;
            this.DocumentPage.Text = "Documents";
            this.DocumentPage.Paint += new System.Windows.Forms.PaintEventHandler(this.DocumentPage_Paint);
            // 
            // cboCatList
            // 
            this.cboCatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCatList.Location = new System.Drawing.Point(24, 24);
            this.cboCatList.Name = "cboCatList";
            this.cboCatList.Size = new System.Drawing.Size(304, 21);
            this.cboCatList.TabIndex = 0;
            this.cboCatList.SelectedIndexChanged += new System.EventHandler(this.cboCatList_SelectedIndexChanged);
            // 
            // btnDocPrint
            // 
            this.btnDocPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnDocPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDocPrint.BackgroundImage")));
            this.btnDocPrint.Location = new System.Drawing.Point(656, 24);
            this.btnDocPrint.Name = "btnDocPrint";
            this.btnDocPrint.Size = new System.Drawing.Size(72, 23);
            this.btnDocPrint.TabIndex = 2;
            this.btnDocPrint.Text = "Print";
            this.btnDocPrint.Click += new System.EventHandler(this.btnDocPrint_Click);
            // 
            // axHtmDocument
            // 
            this.axHtmDocument.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.axHtmDocument.ContainingControl = this;
            this.axHtmDocument.Enabled = true;
            this.axHtmDocument.Location = new System.Drawing.Point(24, 64);
            this.axHtmDocument.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axHtmDocument.OcxState")));
            this.axHtmDocument.Size = new System.Drawing.Size(704, 327);
            this.axHtmDocument.TabIndex = 3;
            // 
            // cboDocList
            // 
            this.cboDocList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocList.Location = new System.Drawing.Point(344, 24);
            this.cboDocList.Name = "cboDocList";
            this.cboDocList.Size = new System.Drawing.Size(304, 21);
            this.cboDocList.TabIndex = 1;
            this.cboDocList.SelectedIndexChanged += new System.EventHandler(this.cboDocList_SelectedIndexChanged);
            // 
            // Add
            // 
            this.Add.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.Add.Controls.Add(this.lblDataMessage);
            this.Add.Controls.Add(this.chkIsLocal);
            this.Add.Controls.Add(this.ddly);
            this.Add.Controls.Add(this.ddld);
            this.Add.Controls.Add(this.ddlm);
            this.Add.Controls.Add(this.lblEmail2);
            this.Add.Controls.Add(this.lblEmail1);
            this.Add.Controls.Add(this.lblPhone1);
            this.Add.Controls.Add(this.lblDOB);
            this.Add.Controls.Add(this.lblCountry);
            this.Add.Controls.Add(this.lblState);
            this.Add.Controls.Add(this.lblZip);
            this.Add.Controls.Add(this.lblCity);
            this.Add.Controls.Add(this.lblAddress);
            this.Add.Controls.Add(this.lblLname);
            this.Add.Controls.Add(this.lblFname);
            this.Add.Controls.Add(this.lblAddPlayerID);
            this.Add.Controls.Add(this.btnAddNewPlayer);
            this.Add.Controls.Add(this.bgGender);
            this.Add.Controls.Add(this.txtAddPlayerID);
            this.Add.Controls.Add(this.txtAddFirstName);
            this.Add.Controls.Add(this.txtAddAddress);
            this.Add.Controls.Add(this.txtAddZip);
            this.Add.Controls.Add(this.txtAddPrimaryPhone);
            this.Add.Controls.Add(this.txtAddCity);
            this.Add.Controls.Add(this.txtAddPrimaryEmail);
            this.Add.Controls.Add(this.txtAddSecondaryEmail);
            this.Add.Controls.Add(this.txtAddLastName);
            this.Add.Controls.Add(this.txtAddState);
            this.Add.Controls.Add(this.txtAddSecondaryPhone);
            this.Add.Controls.Add(this.txtAddCountry);
            this.Add.Controls.Add(this.lblPhone2);
            this.Add.Location = new System.Drawing.Point(4, 22);
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(768, 414);
            this.Add.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.Add.TabForeColor = System.Drawing.Color.Black;
            this.Add.TabIndex = 4;
            this.Add.Text = "Player Info";
            this.Add.Paint += new System.Windows.Forms.PaintEventHandler(this.Add_Paint);
            // 
            // lblDataMessage
            // 
            this.lblDataMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblDataMessage.Location = new System.Drawing.Point(8, 80);
            this.lblDataMessage.Name = "lblDataMessage";
            this.lblDataMessage.Size = new System.Drawing.Size(728, 24);
            this.lblDataMessage.TabIndex = 31;
            this.lblDataMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // chkIsLocal
            // 
            this.chkIsLocal.BackColor = System.Drawing.Color.Transparent;
            this.chkIsLocal.Checked = true;
            this.chkIsLocal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsLocal.Enabled = false;
            this.chkIsLocal.Location = new System.Drawing.Point(576, 18);
            this.chkIsLocal.Name = "chkIsLocal";
            this.chkIsLocal.Size = new System.Drawing.Size(136, 16);
            this.chkIsLocal.TabIndex = 1;
            this.chkIsLocal.Text = "Local Player";
            // 
            // ddly
            // 
            this.ddly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddly.Enabled = false;
            this.ddly.Location = new System.Drawing.Point(304, 208);
            this.ddly.Name = "ddly";
            this.ddly.Size = new System.Drawing.Size(64, 21);
            this.ddly.TabIndex = 12;
            // 
            // ddld
            // 
            this.ddld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddld.Enabled = false;
            this.ddld.Location = new System.Drawing.Point(256, 208);
            this.ddld.Name = "ddld";
            this.ddld.Size = new System.Drawing.Size(48, 21);
            this.ddld.TabIndex = 11;
            // 
            // ddlm
            // 
            this.ddlm.AllowDrop = true;
            this.ddlm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlm.Enabled = false;
            this.ddlm.Location = new System.Drawing.Point(192, 208);
            this.ddlm.Name = "ddlm";
            this.ddlm.Size = new System.Drawing.Size(64, 21);
            this.ddlm.TabIndex = 10;
            // 
            // lblEmail2
            // 
            this.lblEmail2.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail2.Location = new System.Drawing.Point(368, 274);
            this.lblEmail2.Name = "lblEmail2";
            this.lblEmail2.Size = new System.Drawing.Size(160, 32);
            this.lblEmail2.TabIndex = 18;
            this.lblEmail2.Text = "Secondary Email";
            this.lblEmail2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblEmail1
            // 
            this.lblEmail1.BackColor = System.Drawing.Color.Transparent;
            this.lblEmail1.Location = new System.Drawing.Point(16, 274);
            this.lblEmail1.Name = "lblEmail1";
            this.lblEmail1.Size = new System.Drawing.Size(160, 32);
            this.lblEmail1.TabIndex = 25;
            this.lblEmail1.Text = "Primary Email";
            this.lblEmail1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPhone1
            // 
            this.lblPhone1.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone1.Location = new System.Drawing.Point(16, 242);
            this.lblPhone1.Name = "lblPhone1";
            this.lblPhone1.Size = new System.Drawing.Size(160, 32);
            this.lblPhone1.TabIndex = 21;
            this.lblPhone1.Text = "Primary Phone ";
            this.lblPhone1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDOB
            // 
            this.lblDOB.BackColor = System.Drawing.Color.Transparent;
            this.lblDOB.Location = new System.Drawing.Point(16, 210);
            this.lblDOB.Name = "lblDOB";
            this.lblDOB.Size = new System.Drawing.Size(160, 16);
            this.lblDOB.TabIndex = 16;
            this.lblDOB.Text = "DOB (mmm/dd/yyyy)";
            this.lblDOB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCountry
            // 
            this.lblCountry.BackColor = System.Drawing.Color.Transparent;
            this.lblCountry.Location = new System.Drawing.Point(392, 178);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(136, 16);
            this.lblCountry.TabIndex = 14;
            this.lblCountry.Text = "Country";
            this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblState
            // 
            this.lblState.BackColor = System.Drawing.Color.Transparent;
            this.lblState.Location = new System.Drawing.Point(392, 146);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(136, 16);
            this.lblState.TabIndex = 10;
            this.lblState.Text = "State";
            this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblZip
            // 
            this.lblZip.BackColor = System.Drawing.Color.Transparent;
            this.lblZip.Location = new System.Drawing.Point(16, 178);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(160, 16);
            this.lblZip.TabIndex = 12;
            this.lblZip.Text = "Zip";
            this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCity
            // 
            this.lblCity.BackColor = System.Drawing.Color.Transparent;
            this.lblCity.Location = new System.Drawing.Point(16, 146);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(160, 16);
            this.lblCity.TabIndex = 8;
            this.lblCity.Text = "City";
            this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAddress
            // 
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Location = new System.Drawing.Point(16, 114);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(160, 16);
            this.lblAddress.TabIndex = 6;
            this.lblAddress.Text = "Address";
            this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLname
            // 
            this.lblLname.BackColor = System.Drawing.Color.Transparent;
            this.lblLname.Location = new System.Drawing.Point(392, 50);
            this.lblLname.Name = "lblLname";
            this.lblLname.Size = new System.Drawing.Size(136, 16);
            this.lblLname.TabIndex = 3;
            this.lblLname.Text = "Last Name";
            this.lblLname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFname
            // 
            this.lblFname.BackColor = System.Drawing.Color.Transparent;
            this.lblFname.Location = new System.Drawing.Point(16, 50);
            this.lblFname.Name = "lblFname";
            this.lblFname.Size = new System.Drawing.Size(160, 16);
            this.lblFname.TabIndex = 2;
            this.lblFname.Text = "First Name";
            this.lblFname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAddPlayerID
            // 
            this.lblAddPlayerID.BackColor = System.Drawing.Color.Transparent;
            this.lblAddPlayerID.Location = new System.Drawing.Point(48, 18);
            this.lblAddPlayerID.Name = "lblAddPlayerID";
            this.lblAddPlayerID.Size = new System.Drawing.Size(200, 16);
            this.lblAddPlayerID.TabIndex = 0;
            this.lblAddPlayerID.Text = "Player Identification Number";
            this.lblAddPlayerID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnAddNewPlayer
            // 
            this.btnAddNewPlayer.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddNewPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddNewPlayer.BackgroundImage")));
            this.btnAddNewPlayer.Location = new System.Drawing.Point(320, 320);
            this.btnAddNewPlayer.Name = "btnAddNewPlayer";
            this.btnAddNewPlayer.Size = new System.Drawing.Size(120, 40);
            this.btnAddNewPlayer.TabIndex = 20;
            this.btnAddNewPlayer.Text = "Update";
            this.btnAddNewPlayer.Click += new System.EventHandler(this.btnAddNewPlayer_Click);
            // 
            // bgGender
            // 
            this.bgGender.BackColor = System.Drawing.Color.Transparent;
            this.bgGender.Controls.Add(this.rbMale);
            this.bgGender.Controls.Add(this.rbFemale);
            this.bgGender.Location = new System.Drawing.Point(416, 200);
            this.bgGender.Name = "bgGender";
            this.bgGender.Size = new System.Drawing.Size(90, 43);
            this.bgGender.TabIndex = 13;
            this.bgGender.TabStop = false;
            this.bgGender.Text = "Gender";
            // 
            // rbMale
            // 
            this.rbMale.Enabled = false;
            this.rbMale.Location = new System.Drawing.Point(8, 16);
            this.rbMale.Name = "rbMale";
            this.rbMale.Size = new System.Drawing.Size(30, 24);
            this.rbMale.TabIndex = 0;
            this.rbMale.Text = "M";
            // 
            // rbFemale
            // 
            this.rbFemale.Enabled = false;
            this.rbFemale.Location = new System.Drawing.Point(56, 16);
            this.rbFemale.Name = "rbFemale";
            this.rbFemale.Size = new System.Drawing.Size(30, 24);
            this.rbFemale.TabIndex = 1;
            this.rbFemale.Text = "F";
            // 
            // txtAddPlayerID
            // 
            this.txtAddPlayerID.Location = new System.Drawing.Point(272, 16);
            this.txtAddPlayerID.MaxLength = 9;
            this.txtAddPlayerID.Name = "txtAddPlayerID";
            this.txtAddPlayerID.Size = new System.Drawing.Size(144, 20);
            this.txtAddPlayerID.TabIndex = 0;
            this.txtAddPlayerID.Text = "";
            this.txtAddPlayerID.TextChanged += new System.EventHandler(this.txtAddPlayerID_TextChanged);
            // 
            // txtAddFirstName
            // 
            this.txtAddFirstName.Enabled = false;
            this.txtAddFirstName.Location = new System.Drawing.Point(192, 48);
            this.txtAddFirstName.MaxLength = 50;
            this.txtAddFirstName.Name = "txtAddFirstName";
            this.txtAddFirstName.Size = new System.Drawing.Size(160, 20);
            this.txtAddFirstName.TabIndex = 2;
            this.txtAddFirstName.Text = "";
            // 
            // txtAddAddress
            // 
            this.txtAddAddress.Enabled = false;
            this.txtAddAddress.Location = new System.Drawing.Point(192, 112);
            this.txtAddAddress.MaxLength = 50;
            this.txtAddAddress.Name = "txtAddAddress";
            this.txtAddAddress.Size = new System.Drawing.Size(416, 20);
            this.txtAddAddress.TabIndex = 5;
            this.txtAddAddress.Text = "";
            // 
            // txtAddZip
            // 
            this.txtAddZip.Enabled = false;
            this.txtAddZip.Location = new System.Drawing.Point(192, 176);
            this.txtAddZip.MaxLength = 8;
            this.txtAddZip.Name = "txtAddZip";
            this.txtAddZip.Size = new System.Drawing.Size(72, 20);
            this.txtAddZip.TabIndex = 8;
            this.txtAddZip.Text = "";
            // 
            // txtAddPrimaryPhone
            // 
            this.txtAddPrimaryPhone.Enabled = false;
            this.txtAddPrimaryPhone.Location = new System.Drawing.Point(192, 248);
            this.txtAddPrimaryPhone.MaxLength = 50;
            this.txtAddPrimaryPhone.Name = "txtAddPrimaryPhone";
            this.txtAddPrimaryPhone.Size = new System.Drawing.Size(160, 20);
            this.txtAddPrimaryPhone.TabIndex = 14;
            this.txtAddPrimaryPhone.Text = "";
            // 
            // txtAddCity
            // 
            this.txtAddCity.Enabled = false;
            this.txtAddCity.Location = new System.Drawing.Point(192, 144);
            this.txtAddCity.MaxLength = 50;
            this.txtAddCity.Name = "txtAddCity";
            this.txtAddCity.Size = new System.Drawing.Size(160, 20);
            this.txtAddCity.TabIndex = 6;
            this.txtAddCity.Text = "";
            // 
            // txtAddPrimaryEmail
            // 
            this.txtAddPrimaryEmail.Enabled = false;
            this.txtAddPrimaryEmail.Location = new System.Drawing.Point(192, 280);
            this.txtAddPrimaryEmail.MaxLength = 50;
            this.txtAddPrimaryEmail.Name = "txtAddPrimaryEmail";
            this.txtAddPrimaryEmail.Size = new System.Drawing.Size(160, 20);
            this.txtAddPrimaryEmail.TabIndex = 17;
            this.txtAddPrimaryEmail.Text = "";
            // 
            // txtAddSecondaryEmail
            // 
            this.txtAddSecondaryEmail.Enabled = false;
            this.txtAddSecondaryEmail.Location = new System.Drawing.Point(544, 280);
            this.txtAddSecondaryEmail.MaxLength = 50;
            this.txtAddSecondaryEmail.Name = "txtAddSecondaryEmail";
            this.txtAddSecondaryEmail.Size = new System.Drawing.Size(160, 20);
            this.txtAddSecondaryEmail.TabIndex = 19;
            this.txtAddSecondaryEmail.Text = "";
            // 
            // txtAddLastName
            // 
            this.txtAddLastName.Enabled = false;
            this.txtAddLastName.Location = new System.Drawing.Point(544, 48);
            this.txtAddLastName.MaxLength = 50;
            this.txtAddLastName.Name = "txtAddLastName";
            this.txtAddLastName.Size = new System.Drawing.Size(160, 20);
            this.txtAddLastName.TabIndex = 4;
            this.txtAddLastName.Text = "";
            // 
            // txtAddState
            // 
            this.txtAddState.Enabled = false;
            this.txtAddState.Location = new System.Drawing.Point(544, 144);
            this.txtAddState.MaxLength = 50;
            this.txtAddState.Name = "txtAddState";
            this.txtAddState.Size = new System.Drawing.Size(160, 20);
            this.txtAddState.TabIndex = 7;
            this.txtAddState.Text = "";
            // 
            // txtAddSecondaryPhone
            // 
            this.txtAddSecondaryPhone.Enabled = false;
            this.txtAddSecondaryPhone.Location = new System.Drawing.Point(544, 248);
            this.txtAddSecondaryPhone.MaxLength = 50;
            this.txtAddSecondaryPhone.Name = "txtAddSecondaryPhone";
            this.txtAddSecondaryPhone.Size = new System.Drawing.Size(160, 20);
            this.txtAddSecondaryPhone.TabIndex = 16;
            this.txtAddSecondaryPhone.Text = "";
            // 
            // txtAddCountry
            // 
            this.txtAddCountry.Enabled = false;
            this.txtAddCountry.Location = new System.Drawing.Point(544, 176);
            this.txtAddCountry.MaxLength = 50;
            this.txtAddCountry.Name = "txtAddCountry";
            this.txtAddCountry.Size = new System.Drawing.Size(160, 20);
            this.txtAddCountry.TabIndex = 9;
            this.txtAddCountry.Text = "";
            // 
            // lblPhone2
            // 
            this.lblPhone2.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone2.Location = new System.Drawing.Point(368, 242);
            this.lblPhone2.Name = "lblPhone2";
            this.lblPhone2.Size = new System.Drawing.Size(160, 32);
            this.lblPhone2.TabIndex = 15;
            this.lblPhone2.Text = "Secondary Phone ";
            this.lblPhone2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabHistoric
            // 
            this.tabHistoric.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.tabHistoric.Controls.Add(this.chkArchiveShowAllClosedTournaments);
            this.tabHistoric.Controls.Add(this.btnRemoveFromList);
            this.tabHistoric.Controls.Add(this.btnClosedOpen);
            this.tabHistoric.Controls.Add(this.btnClosedView);
            this.tabHistoric.Controls.Add(this.listClosedTournaments);
            this.tabHistoric.Location = new System.Drawing.Point(4, 22);
            this.tabHistoric.Name = "tabHistoric";
            this.tabHistoric.Size = new System.Drawing.Size(768, 414);
            this.tabHistoric.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.tabHistoric.TabForeColor = System.Drawing.Color.Black;
            this.tabHistoric.TabIndex = 5;
            this.tabHistoric.Text = "Historic";
            this.tabHistoric.Paint += new System.Windows.Forms.PaintEventHandler(this.tabHistoric_Paint);
            // 
            // chkArchiveShowAllClosedTournaments
            // 
            this.chkArchiveShowAllClosedTournaments.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.chkArchiveShowAllClosedTournaments.BackColor = System.Drawing.Color.Transparent;
            this.chkArchiveShowAllClosedTournaments.Location = new System.Drawing.Point(568, 304);
            this.chkArchiveShowAllClosedTournaments.Name = "chkArchiveShowAllClosedTournaments";
            this.chkArchiveShowAllClosedTournaments.Size = new System.Drawing.Size(144, 48);
            this.chkArchiveShowAllClosedTournaments.TabIndex = 4;
            this.chkArchiveShowAllClosedTournaments.Text = "Show All Closed";
            this.chkArchiveShowAllClosedTournaments.CheckedChanged += new System.EventHandler(this.chkArchiveShowAllClosedTournaments_CheckedChanged);
            // 
            // btnRemoveFromList
            // 
            this.btnRemoveFromList.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRemoveFromList.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemoveFromList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveFromList.BackgroundImage")));
            this.btnRemoveFromList.Enabled = false;
            this.btnRemoveFromList.Location = new System.Drawing.Point(400, 304);
            this.btnRemoveFromList.Name = "btnRemoveFromList";
            this.btnRemoveFromList.Size = new System.Drawing.Size(144, 48);
            this.btnRemoveFromList.TabIndex = 3;
            this.btnRemoveFromList.Text = "Remove From List";
            this.btnRemoveFromList.Click += new System.EventHandler(this.btnRemoveFromList_Click);
            // 
            // btnClosedOpen
            // 
            this.btnClosedOpen.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClosedOpen.BackColor = System.Drawing.SystemColors.Control;
            this.btnClosedOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClosedOpen.BackgroundImage")));
            this.btnClosedOpen.Enabled = false;
            this.btnClosedOpen.Location = new System.Drawing.Point(232, 304);
            this.btnClosedOpen.Name = "btnClosedOpen";
            this.btnClosedOpen.Size = new System.Drawing.Size(144, 48);
            this.btnClosedOpen.TabIndex = 2;
            this.btnClosedOpen.Text = "Reopen";
            this.btnClosedOpen.Click += new System.EventHandler(this.btnClosedOpen_Click);
            // 
            // btnClosedView
            // 
            this.btnClosedView.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClosedView.BackColor = System.Drawing.SystemColors.Control;
            this.btnClosedView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClosedView.BackgroundImage")));
            this.btnClosedView.Enabled = false;
            this.btnClosedView.Location = new System.Drawing.Point(64, 304);
            this.btnClosedView.Name = "btnClosedView";
            this.btnClosedView.Size = new System.Drawing.Size(144, 48);
            this.btnClosedView.TabIndex = 1;
            this.btnClosedView.Text = "View";
            this.btnClosedView.Click += new System.EventHandler(this.btnClosedView_Click);
            // 
            // listClosedTournaments
            // 
            this.listClosedTournaments.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.listClosedTournaments.Location = new System.Drawing.Point(16, 16);
            this.listClosedTournaments.Name = "listClosedTournaments";
            this.listClosedTournaments.Size = new System.Drawing.Size(728, 238);
            this.listClosedTournaments.TabIndex = 0;
            this.listClosedTournaments.SelectedIndexChanged += new System.EventHandler(this.listClosedTournaments_SelectedIndexChanged);
            // 
            // cboTournamentList
            // 
            this.cboTournamentList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboTournamentList.BackColor = System.Drawing.Color.PaleGreen;
            this.cboTournamentList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTournamentList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cboTournamentList.Location = new System.Drawing.Point(24, 24);
            this.cboTournamentList.Name = "cboTournamentList";
            this.cboTournamentList.Size = new System.Drawing.Size(608, 32);
            this.cboTournamentList.TabIndex = 0;
            this.cboTournamentList.SelectedIndexChanged += new System.EventHandler(this.cboTournamentList_SelectedIndexChanged);
            // 
            // ResultMenu
            // 
            this.ResultMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MenuResultPending,
            this.MenuResult10,
            this.MenuResult01,
            this.MenuResultDoubleLoss});
            // 
            // MenuResultPending
            // 
            this.MenuResultPending.Index = 0;
            this.MenuResultPending.Text = "Pending";
            this.MenuResultPending.Click += new System.EventHandler(this.MenuResult_Click);
            // 
            // MenuResult10
            // 
            this.MenuResult10.Index = 1;
            this.MenuResult10.Text = "1-0";
            this.MenuResult10.Click += new System.EventHandler(this.MenuResult_Click);
            // 
            // MenuResult01
            // 
            this.MenuResult01.Index = 2;
            this.MenuResult01.Text = "0-1";
            this.MenuResult01.Click += new System.EventHandler(this.MenuResult_Click);
            // 
            // MenuResultDoubleLoss
            // 
            this.MenuResultDoubleLoss.Index = 3;
            this.MenuResultDoubleLoss.Text = "Double Loss";
            this.MenuResultDoubleLoss.Click += new System.EventHandler(this.MenuResult_Click);
            // 
            // printPlayerList
            // 
            this.printPlayerList.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printPlayerList_PrintPage);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(840, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(104, 72);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(682, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(96, 72);
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // openFileBackup
            // 
            this.openFileBackup.DefaultExt = "mb2";
            this.openFileBackup.Filter = "Mantis Backups(*.mbk;*.mb2)|*.mbk;*.mb2";
            this.openFileBackup.Title = "Select Mantis Backup";
            // 
            // saveFileBackup
            // 
            this.saveFileBackup.DefaultExt = "mb2";
            this.saveFileBackup.Filter = "Mantis Backups(*.mb2)|*.mb2";
            // 
            // status_bar
            // 
            this.status_bar.Location = new System.Drawing.Point(0, 549);
            this.status_bar.Name = "status_bar";
            this.status_bar.Size = new System.Drawing.Size(792, 24);
            this.status_bar.TabIndex = 0;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // PlayerSubMenu
            // 
            this.PlayerSubMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.subMenuPlayerInfo,
            this.subMenuPlayerHistory,
            this.subMenuPlayerPenalty,
            this.subMenuPlayerGoals});
            this.PlayerSubMenu.Popup += new System.EventHandler(this.PlayerSubMenu_Popup);
            // 
            // subMenuPlayerInfo
            // 
            this.subMenuPlayerInfo.Index = 0;
            this.subMenuPlayerInfo.Text = "Edit Player Info";
            this.subMenuPlayerInfo.Click += new System.EventHandler(this.subMenuPlayerInfo_Click);
            // 
            // subMenuPlayerHistory
            // 
            this.subMenuPlayerHistory.Index = 1;
            this.subMenuPlayerHistory.Text = "Match History";
            this.subMenuPlayerHistory.Click += new System.EventHandler(this.subMenuPlayerHistory_Click);
            // 
            // subMenuPlayerPenalty
            // 
            this.subMenuPlayerPenalty.Index = 2;
            this.subMenuPlayerPenalty.Text = "Enter Penalty";
            this.subMenuPlayerPenalty.Click += new System.EventHandler(this.subMenuPlayerPenalty_Click);
            // 
            // subMenuPlayerGoals
            // 
            this.subMenuPlayerGoals.Index = 3;
            this.subMenuPlayerGoals.Text = "Goals";
            // 
            // timerTournamentTimers
            // 
            this.timerTournamentTimers.Interval = 1000;
            this.timerTournamentTimers.Tick += new System.EventHandler(this.timerTournamentTimers_Tick);
            // 
            // subMenuPairingsStandings
            // 
            this.subMenuPairingsStandings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.subMenuSP_Standings,
            this.subMenuSP_Standings12,
            this.subMenuSP_Standings14,
            this.subMenuSP_Standings18,
            this.subMenuItemStandingsSeparator,
            this.subMenuSP_PairingsByTable,
            this.subMenuSP_PairingsByPlayer,
            this.menuItem2,
            this.subMenuSP_Goals});
            // 
            // subMenuSP_Standings
            // 
            this.subMenuSP_Standings.Index = 0;
            this.subMenuSP_Standings.Text = "Display Standings";
            this.subMenuSP_Standings.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // subMenuSP_Standings12
            // 
            this.subMenuSP_Standings12.Index = 1;
            this.subMenuSP_Standings12.Text = "Display Standings Under 13 Years Old";
            this.subMenuSP_Standings12.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // subMenuSP_Standings14
            // 
            this.subMenuSP_Standings14.Index = 2;
            this.subMenuSP_Standings14.Text = "Display Standings 14 Years Old and Under";
            this.subMenuSP_Standings14.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // subMenuSP_Standings18
            // 
            this.subMenuSP_Standings18.Index = 3;
            this.subMenuSP_Standings18.Text = "Display Standings 15-18 Years old";
            this.subMenuSP_Standings18.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // subMenuItemStandingsSeparator
            // 
            this.subMenuItemStandingsSeparator.Index = 4;
            this.subMenuItemStandingsSeparator.Text = "-";
            // 
            // subMenuSP_PairingsByTable
            // 
            this.subMenuSP_PairingsByTable.Index = 5;
            this.subMenuSP_PairingsByTable.Text = "Display Pairings by Table";
            this.subMenuSP_PairingsByTable.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // subMenuSP_PairingsByPlayer
            // 
            this.subMenuSP_PairingsByPlayer.Index = 6;
            this.subMenuSP_PairingsByPlayer.Text = "Display Pairings by Player";
            this.subMenuSP_PairingsByPlayer.Click += new System.EventHandler(this.subMenuStandingsPairings);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 7;
            this.menuItem2.Text = "-";
            // 
            // subMenuSP_Goals
            // 
            this.subMenuSP_Goals.Index = 8;
            this.subMenuSP_Goals.Text = "Goals";
            this.subMenuSP_Goals.Click += new System.EventHandler(this.subMenuSP_Goals_Click);
            // 
            // printTeamList
            // 
            this.printTeamList.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printTeamList_PrintPage);
            // 
            // openFileImportPlayers
            // 
            this.openFileImportPlayers.Filter = "CSV File (*.csv;*.txt)|*.csv;*.txt";
            this.openFileImportPlayers.Title = "Import Enrolled Players";
            // 
            // saveFileExportPlayers
            // 
            this.saveFileExportPlayers.DefaultExt = "csv";
            this.saveFileExportPlayers.Filter = "CSV File (*.csv;*.txt)|*.csv;*.txt";
            this.saveFileExportPlayers.Title = "Export Enrolled Players";
            // 
            // MantisMainForm
            // 
            this.AcceptButton = this.btnAddPlayer;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.status_bar);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.cboTournamentList);
            this.Controls.Add(this.MainTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MainMenu;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MantisMainForm";
            this.Text = "Mantis Tournament Software";
            this.Resize += new System.EventHandler(this.MantisMainForm_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MantisMainForm_Closing);
            this.Load += new System.EventHandler(this.MantisMainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MantisMainForm_Paint);
            this.MainTabControl.ResumeLayout(false);
            this.PlayerPage.ResumeLayout(false);
            this.groupPlayerSearch.ResumeLayout(false);
            this.gbxPlayerID.ResumeLayout(false);
            this.groupBoxTeamPlayers.ResumeLayout(false);
            this.panelTeamPlayer1UDE.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.TournamentPage.ResumeLayout(false);
            this.groupTournamentResults.ResumeLayout(false);
            this.groupTournamentRoundSelector.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgListPairings)).EndInit();
            this.TimerPage.ResumeLayout(false);
            this.DocumentPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axHtmDocument)).EndInit();
            this.Add.ResumeLayout(false);
            this.bgGender.ResumeLayout(false);
            this.tabHistoric.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
