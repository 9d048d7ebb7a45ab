/*
 * Collects print choices for the tournament and runs several PrintDocument jobs from them:
 * standings, grand-melee points standings, pairings by player, table or pod, a playoff bracket or
 * playoff listing, result slips and goal slips. slipsOptionsLoad loads a separate Tournament
 * object, copies the saved print_preferences of Globals.CurTournament into the controls, and
 * decides which options are available. Each Print* method loads and sorts the data it needs,
 * resets the shared cursor fields and calls Print. Print raises BeginPrint once and then PrintPage
 * for each page, and every page handler resumes from current_player_index, current_page and the
 * rank fields. Closing the form writes the control states back into the preferences, and the Close
 * button also stores the custom page-break settings in the registry.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;



namespace Mantis
{
	/// <summary>
	/// Descripción breve de PrintSlipsOptions.
	/// </summary>
	public class PrintSlipsOptions : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created on first use by SelectPrinter. Null means no printer has been chosen, or the
		/// last choice was cancelled. Every print path calls SelectPrinter while this is null and
		/// prints nothing if it is still null afterwards.
		/// </summary>
		public System.Windows.Forms.PrintDialog printer = null;
        /// <summary>
        /// Chooses the title that printPairings_PrintPage prints on each page: 1 for by player, 2
        /// for by table, 3 for by pod. PrintByPlayer, PrintByTable and PrintByPods set it just
        /// before they call Print.
        /// </summary>
        private int pairings_format = 1;

        /// <summary>
        /// Keys passed to IsOptionEnabled and ConvertCheckState. They are case labels in
        /// IsOptionEnabled's switch, so each must stay a distinct compile-time constant.
        /// </summary>
        private const string STANDINGS = "standings";
        private const string INC_DROPS = "include_drops";
        private const string PAIR_PLYR = "pair_players";
        private const string PAIR_TBLS = "pair_table";
        private const string PAIR_PODS = "pair_pods";
        private const string RESULTS = "result_slips";
        private const string GOALS_ONLY = "goals_only";
        private const string NON_GOALS_ONLY = "non_goals_only";

        /// <summary>
        /// Upper bound for current_player_index in the standings, grand-melee and goal-slip pages.
        /// It is set in BeginPrint or in PrintStandings, before the first page is drawn.
        /// </summary>
        private int max_player_count;
        /// <summary>
        /// Cursor shared by successive PrintPage calls of one job, so each page starts where the
        /// last one stopped. For pairings it indexes MyTournament.pairings.matchList instead of a
        /// player list. Every job resets it before printing.
        /// </summary>
        private int current_player_index;
		/// <summary>
		/// Filled by PrintStandings only for the standings pages. PrintStandings sets it back to
		/// null once Print returns.
		/// </summary>
		private PlayerList MyPlayers = null;
		private TeamList MyTeams = null;
		/// <summary>
		/// Separate from Globals.CurTournament and loaded from its TournamentID in
		/// slipsOptionsLoad. The print methods reload players, teams and pairings into it, so its
		/// pairings always hold whatever the last job loaded.
		/// </summary>
		public Tournament MyTournament = null;
		/// <summary>
		/// Result-slip matches filtered by table range and sorted by table. PrintResultSlips builds
		/// it, and printSlips_BeginPrint and printSlips_PrintPage read it.
		/// </summary>
		private PairingsList MyPairings = null;
        /// <summary>
        /// The last enrollee that was ranked. Together with last_rank and rank_count it carries the
        /// ranking across page breaks, so a tie that spans two pages keeps one shared rank.
        /// </summary>
        private BaseEnrolleeClass last_player = null;
        private int last_rank = 0;
        private int rank_count = 1;
        /// <summary>
        /// Page counter for the running job. Every Print* method or BeginPrint resets it to 0, and
        /// each PrintPage adds one. max_page_count is only used by the slip jobs, which know their
        /// page count in advance.
        /// </summary>
        private int current_page = 0;
        private int max_page_count = 0;
        private Globalize objGlobal;

        /// <summary>
        /// Fonts shared by all the page handlers. printFont72Bold is created at 96 points and is
        /// used only for the large letter range above custom page-broken pairings.
        /// </summary>
        public System.Drawing.Font printFont10 = new System.Drawing.Font("Arial", 10.0f);
        public System.Drawing.Font printFont10Itl = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
        public System.Drawing.Font printFont12Bold = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold);
        public System.Drawing.Font printFont72Bold = new System.Drawing.Font("Arial", 96, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// Shown in lblPrinterName when the form loads. After a printer is picked, the label shows
        /// the dialog's printer name instead.
        /// </summary>
        public string printerName = "";
		/// <summary>
		/// Round chosen in cboRoundToPrint, updated by its SelectedIndexChanged handler. During
		/// load, the combo selects this value if it lies between 1 and the active round.
		/// </summary>
		public int selectedRound = 1;
		/// <summary>
		/// Index into matchList for the multi-page playoff listing. It persists across pages and is
		/// reset in printPairings_BeginPrint.
		/// </summary>
		private int playoffMatchCount = 0;
		/// <summary>
		/// Round heading counter for the playoff listing. playoff_pos1 holds the number of matches
		/// in the current round. playoff_pos2 counts down the matches still to print before the
		/// next round heading.
		/// </summary>
		private int RoundCount = 1;
		private int playoff_pos1 = 0;
		private int playoff_pos2 = 0;

		/// <summary>
		/// When both age bounds are -1 the standings are not filtered by age. PrintStandings sets
		/// them for each youth pass.
		/// </summary>
		private int standings_min_age = -1;
		private int standings_max_age = -1;
		/// <summary>
		/// Title printed in the first header line of each standings page. PrintStandings sets it
		/// from the include-drops preference.
		/// </summary>
		private string standings_header = "";
		private System.Windows.Forms.CheckBox checkUseCutSheets;
		private System.Windows.Forms.GroupBox groupBoxPrintOrder;
		private System.Windows.Forms.Label labelTableTo;
		private MantisButton buttonOK;
		private MantisButton buttonCancel;
		private System.Windows.Forms.RadioButton radioAllTables;
		private System.Windows.Forms.RadioButton radioTableRange;
		private System.Windows.Forms.TextBox txtAnnouncement;
		private System.Windows.Forms.Label lblPrinterName;
		private MantisButton btnSelectPrinter;
		private System.Drawing.Printing.PrintDocument printPairings;
		private System.Drawing.Printing.PrintDocument printSlips;
		private System.Drawing.Printing.PrintDocument printStandings;
		private System.Windows.Forms.GroupBox gbxPrinter;
		private System.Windows.Forms.CheckBox cbxStandings;
		private System.Windows.Forms.Label lblCopies;
		private System.Windows.Forms.CheckBox cbxPairingsByPlayer;
		private System.Windows.Forms.CheckBox cbxPairingsByTable;
		private MantisNumericUpDown nudCopiesStandings;
		private MantisNumericUpDown nudCopiesByTable;
		private MantisNumericUpDown nudCopiesByPlayer;
		private MantisNumericUpDown nudTableFrom;
		private MantisNumericUpDown nudTableTo;
		private System.Windows.Forms.GroupBox gbxBatchPrint;
		private System.Windows.Forms.Label lblRoundToPrint;
		private System.Windows.Forms.ComboBox cboRoundToPrint;
		private MantisButton btnSingleResultSlips;
		private MantisButton btnSinglePairByTable;
		private MantisButton btnSinglePairByPlayer;
		private MantisButton btnSingleStandings;
		private System.Windows.Forms.CheckBox checkBoxIncludeJudgeLine;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBoxIncludeDrops;
		private System.Windows.Forms.Panel panelStandings;
		private System.Windows.Forms.Panel panelPairByPlayer;
		private System.Windows.Forms.Panel panelPairByTable;
		private System.Windows.Forms.CheckBox chkPairingsByPods;
		private System.Windows.Forms.Panel panelPairingsByPod;
		private System.Windows.Forms.CheckBox chkPrintResultSlips;
		private System.Windows.Forms.Panel panelResultsSlips;
		private MantisButton btnPairingsByPods;
		private MantisNumericUpDown nudCopiesByPod;
		private CheckBox chkStandingsIncludeYouth;
		private ContextMenu subMenuYouthStandings;
		private MantisButton btnStandingsYouth;
		private MenuItem menuStandingsUnder13;
		private MenuItem menuStandingsUnder15;
		private MenuItem menuStandings1518;
		private Label lblAnnouncement;
		private PrintDocument printGoals;
        private PrintDocument printGoalSlips;
        private TextBox txtSplitPairingsCustom;
        /// <summary>
        /// One entry per goal, each a two-string array: the raw goal text used for the
        /// HasCompletedGoal lookup, and the numbered text cut to fit its column. It is rebuilt on
        /// the first page of each goal-slip job.
        /// </summary>
        private System.Collections.ArrayList goal_list = new System.Collections.ArrayList();
        /// <summary>
        /// Letter ranges parsed from txtSplitPairingsCustom. Each element is an ArrayList whose
        /// first two items give the start and end of a range. printPairings_PrintPage removes the
        /// front range at each custom page break.
        /// </summary>
        private System.Collections.ArrayList arrayPageBreaks = new System.Collections.ArrayList();
        private CheckBox chkPairingsPlayerCustomPagebreaks;
        private PrintDocument printGrandMelee;

		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Controls exist only after InitializeComponent, so the defaults set below must follow it.
		/// slipsOptionsLoad later overwrites them from the saved preferences.
		/// </summary>
		public PrintSlipsOptions()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		    radioAllTables.Checked      = true;
		    radioAllTables.AutoCheck    = true;
		    radioTableRange.AutoCheck   = true;
		    checkUseCutSheets.Checked   = true;

			// Repainting the whole form on resize, with double buffering, keeps the gradient drawn
			// in PrintSlipsOptions_Paint from flickering or smearing.
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Sets every caption from the language resources and creates objGlobal, through which the
		/// rest of the form reads localized strings. slipsOptionsLoad calls it last, after
		/// MyTournament is loaded, so the team-event check below sees the real tournament.
		/// </summary>
		public void GlobalizeForm()
		{
			System.Resources.ResourceManager LangResManager = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);		
			objGlobal = new Globalize(LangResManager);
			// The caption is borrowed from a button, so the ampersand that marks its keyboard
			// accelerator is removed before it becomes the window title.
			this.Text = objGlobal.GetString("print_queue_button").Replace("&", "");
			checkUseCutSheets.Text = objGlobal.GetString("slips_options_check_use_cutsheets");
			groupBoxPrintOrder.Text = objGlobal.GetString("slips_options_group");
			labelTableTo.Text = objGlobal.GetString("slips_options_radio_table_tange_to");
			radioAllTables.Text = objGlobal.GetString("slips_options_radio_all_tables");
			radioTableRange.Text = objGlobal.GetString("slips_options_radio_table_range");
			lblAnnouncement.Text = objGlobal.GetString("print_option_label1");
			buttonOK.Text = objGlobal.GetString("print_option_buttonOK");
			buttonCancel.Text = objGlobal.GetString("print_option_buttonCancel");
			chkPrintResultSlips.Text = objGlobal.GetString("print_option_chkPrintResultSlips");
			chkPairingsByPods.Text = objGlobal.GetString("slips_options_pairings_by_pod");
			btnSelectPrinter.Text = objGlobal.GetString("print_option_btnSelectPrinter");
			gbxPrinter.Text = objGlobal.GetString("print_option_gbxPrinter");
			gbxBatchPrint.Text = objGlobal.GetString("print_option_gbxBatchPrint");
			lblCopies.Text = objGlobal.GetString("print_option_lblCopies");
			cbxPairingsByTable.Text = objGlobal.GetString("print_option_cbxPairingsByTable");
			// Team events use a different label for the by-player pairings option. The team
			// pairings are flattened to individual rows when printed.
			if (this.MyTournament != null && this.MyTournament.IsTeamEvent)
			{
				cbxPairingsByPlayer.Text = objGlobal.GetString("print_option_cbxPairingsByPlayer_teams");
			}
			else
			{
				cbxPairingsByPlayer.Text = objGlobal.GetString("print_option_cbxPairingsByPlayer");
			}
			cbxStandings.Text = objGlobal.GetString("print_option_cbxStandings");
			btnSingleResultSlips.Text = objGlobal.GetString("slips_options_print_single_copy");
			btnSinglePairByTable.Text = objGlobal.GetString("slips_options_print_single_copy");
			btnSinglePairByPlayer.Text = objGlobal.GetString("slips_options_print_single_copy");
			btnSingleStandings.Text = objGlobal.GetString("slips_options_print_single_copy");
			btnPairingsByPods.Text = objGlobal.GetString("slips_options_print_single_copy");
			lblRoundToPrint.Text = objGlobal.GetString("print_option_lblRoundToPrint");
			checkBoxIncludeDrops.Text = objGlobal.GetString("slips_options_include_drops_checkbox");
			chkStandingsIncludeYouth.Text = objGlobal.GetString("slips_options_include_youth_standings");
			checkBoxIncludeJudgeLine.Text = objGlobal.GetString("slips_options_include_judge_signature_checkbox");
			menuStandingsUnder13.Text = objGlobal.GetString("slips_options_standings_Under13");
			menuStandingsUnder15.Text = objGlobal.GetString("slips_options_standings_Under15");
			menuStandings1518.Text = objGlobal.GetString("slips_options_standings_1518");

			// checkBox1 and checkBox2 get the same captions as the standings and include-drops
			// options.
			checkBox1.Text = objGlobal.GetString("print_option_cbxStandings");
			checkBox2.Text = objGlobal.GetString("slips_options_include_drops_checkbox");

            chkPairingsPlayerCustomPagebreaks.Text = objGlobal.GetString("slips_options_custom_page_breaks");
		}


		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Diseñador de Windows Forms generó el código
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintSlipsOptions));
            this.checkUseCutSheets = new System.Windows.Forms.CheckBox();
            this.groupBoxPrintOrder = new System.Windows.Forms.GroupBox();
            this.nudTableTo = new Mantis.MantisNumericUpDown();
            this.nudTableFrom = new Mantis.MantisNumericUpDown();
            this.radioTableRange = new System.Windows.Forms.RadioButton();
            this.radioAllTables = new System.Windows.Forms.RadioButton();
            this.labelTableTo = new System.Windows.Forms.Label();
            this.lblAnnouncement = new System.Windows.Forms.Label();
            this.txtAnnouncement = new System.Windows.Forms.TextBox();
            this.checkBoxIncludeJudgeLine = new System.Windows.Forms.CheckBox();
            this.buttonOK = new Mantis.MantisButton();
            this.buttonCancel = new Mantis.MantisButton();
            this.chkPairingsByPods = new System.Windows.Forms.CheckBox();
            this.lblPrinterName = new System.Windows.Forms.Label();
            this.btnSelectPrinter = new Mantis.MantisButton();
            this.printPairings = new System.Drawing.Printing.PrintDocument();
            this.printSlips = new System.Drawing.Printing.PrintDocument();
            this.printStandings = new System.Drawing.Printing.PrintDocument();
            this.gbxPrinter = new System.Windows.Forms.GroupBox();
            this.gbxBatchPrint = new System.Windows.Forms.GroupBox();
            this.chkPairingsPlayerCustomPagebreaks = new System.Windows.Forms.CheckBox();
            this.txtSplitPairingsCustom = new System.Windows.Forms.TextBox();
            this.btnStandingsYouth = new Mantis.MantisButton();
            this.btnPairingsByPods = new Mantis.MantisButton();
            this.btnSingleResultSlips = new Mantis.MantisButton();
            this.btnSingleStandings = new Mantis.MantisButton();
            this.btnSinglePairByTable = new Mantis.MantisButton();
            this.btnSinglePairByPlayer = new Mantis.MantisButton();
            this.chkStandingsIncludeYouth = new System.Windows.Forms.CheckBox();
            this.checkBoxIncludeDrops = new System.Windows.Forms.CheckBox();
            this.cbxStandings = new System.Windows.Forms.CheckBox();
            this.chkPrintResultSlips = new System.Windows.Forms.CheckBox();
            this.panelResultsSlips = new System.Windows.Forms.Panel();
            this.nudCopiesStandings = new Mantis.MantisNumericUpDown();
            this.nudCopiesByPlayer = new Mantis.MantisNumericUpDown();
            this.nudCopiesByTable = new Mantis.MantisNumericUpDown();
            this.nudCopiesByPod = new Mantis.MantisNumericUpDown();
            this.lblCopies = new System.Windows.Forms.Label();
            this.cbxPairingsByTable = new System.Windows.Forms.CheckBox();
            this.cbxPairingsByPlayer = new System.Windows.Forms.CheckBox();
            this.panelStandings = new System.Windows.Forms.Panel();
            this.panelPairByPlayer = new System.Windows.Forms.Panel();
            this.panelPairByTable = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.panelPairingsByPod = new System.Windows.Forms.Panel();
            this.lblRoundToPrint = new System.Windows.Forms.Label();
            this.cboRoundToPrint = new System.Windows.Forms.ComboBox();
            this.subMenuYouthStandings = new System.Windows.Forms.ContextMenu();
            this.menuStandingsUnder13 = new System.Windows.Forms.MenuItem();
            this.menuStandingsUnder15 = new System.Windows.Forms.MenuItem();
            this.menuStandings1518 = new System.Windows.Forms.MenuItem();
            this.printGoals = new System.Drawing.Printing.PrintDocument();
            this.printGoalSlips = new System.Drawing.Printing.PrintDocument();
            this.printGrandMelee = new System.Drawing.Printing.PrintDocument();
            this.groupBoxPrintOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudTableTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTableFrom)).BeginInit();
            this.gbxPrinter.SuspendLayout();
            this.gbxBatchPrint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesStandings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByPlayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByPod)).BeginInit();
            this.SuspendLayout();
            // 
            // checkUseCutSheets
            // 
            this.checkUseCutSheets.BackColor = System.Drawing.Color.Transparent;
            this.checkUseCutSheets.Checked = true;
            this.checkUseCutSheets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkUseCutSheets.Location = new System.Drawing.Point(360, 20);
            this.checkUseCutSheets.Name = "checkUseCutSheets";
            this.checkUseCutSheets.Size = new System.Drawing.Size(264, 24);
            this.checkUseCutSheets.TabIndex = 4;
            this.checkUseCutSheets.Text = "Print Result Slips for Sheet-Cutter";
            // 
            // groupBoxPrintOrder
            // 
            this.groupBoxPrintOrder.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPrintOrder.Controls.Add(this.nudTableTo);
            this.groupBoxPrintOrder.Controls.Add(this.nudTableFrom);
            this.groupBoxPrintOrder.Controls.Add(this.radioTableRange);
            this.groupBoxPrintOrder.Controls.Add(this.radioAllTables);
            this.groupBoxPrintOrder.Controls.Add(this.labelTableTo);
            this.groupBoxPrintOrder.Controls.Add(this.checkUseCutSheets);
            this.groupBoxPrintOrder.Controls.Add(this.lblAnnouncement);
            this.groupBoxPrintOrder.Controls.Add(this.txtAnnouncement);
            this.groupBoxPrintOrder.Controls.Add(this.checkBoxIncludeJudgeLine);
            this.groupBoxPrintOrder.Location = new System.Drawing.Point(16, 368);
            this.groupBoxPrintOrder.Name = "groupBoxPrintOrder";
            this.groupBoxPrintOrder.Size = new System.Drawing.Size(672, 112);
            this.groupBoxPrintOrder.TabIndex = 4;
            this.groupBoxPrintOrder.TabStop = false;
            this.groupBoxPrintOrder.Text = "Result Slip Options";
            // 
            // nudTableTo
            // 
            this.nudTableTo.Enabled = false;
            this.nudTableTo.Location = new System.Drawing.Point(184, 48);
            this.nudTableTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTableTo.Name = "nudTableTo";
            this.nudTableTo.Size = new System.Drawing.Size(56, 20);
            this.nudTableTo.TabIndex = 3;
            this.nudTableTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTableTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTableTo_KeyUp);
            // 
            // nudTableFrom
            // 
            this.nudTableFrom.Enabled = false;
            this.nudTableFrom.Location = new System.Drawing.Point(104, 48);
            this.nudTableFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTableFrom.Name = "nudTableFrom";
            this.nudTableFrom.Size = new System.Drawing.Size(56, 20);
            this.nudTableFrom.TabIndex = 2;
            this.nudTableFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTableFrom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudTableFrom_KeyUp);
            // 
            // radioTableRange
            // 
            this.radioTableRange.BackColor = System.Drawing.Color.Transparent;
            this.radioTableRange.Location = new System.Drawing.Point(16, 48);
            this.radioTableRange.Name = "radioTableRange";
            this.radioTableRange.Size = new System.Drawing.Size(88, 24);
            this.radioTableRange.TabIndex = 1;
            this.radioTableRange.Text = "Tables";
            this.radioTableRange.CheckedChanged += new System.EventHandler(this.radioTableRange_CheckedChanged);
            // 
            // radioAllTables
            // 
            this.radioAllTables.BackColor = System.Drawing.Color.Transparent;
            this.radioAllTables.Checked = true;
            this.radioAllTables.Location = new System.Drawing.Point(16, 24);
            this.radioAllTables.Name = "radioAllTables";
            this.radioAllTables.Size = new System.Drawing.Size(128, 16);
            this.radioAllTables.TabIndex = 0;
            this.radioAllTables.TabStop = true;
            this.radioAllTables.Text = "All Tables";
            // 
            // labelTableTo
            // 
            this.labelTableTo.BackColor = System.Drawing.Color.Transparent;
            this.labelTableTo.Location = new System.Drawing.Point(160, 48);
            this.labelTableTo.Name = "labelTableTo";
            this.labelTableTo.Size = new System.Drawing.Size(24, 24);
            this.labelTableTo.TabIndex = 1;
            this.labelTableTo.Text = "to";
            this.labelTableTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAnnouncement
            // 
            this.lblAnnouncement.BackColor = System.Drawing.Color.Transparent;
            this.lblAnnouncement.Location = new System.Drawing.Point(16, 86);
            this.lblAnnouncement.Name = "lblAnnouncement";
            this.lblAnnouncement.Size = new System.Drawing.Size(208, 16);
            this.lblAnnouncement.TabIndex = 6;
            this.lblAnnouncement.Text = "Announcement";
            this.lblAnnouncement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAnnouncement
            // 
            this.txtAnnouncement.Location = new System.Drawing.Point(232, 84);
            this.txtAnnouncement.MaxLength = 90;
            this.txtAnnouncement.Name = "txtAnnouncement";
            this.txtAnnouncement.Size = new System.Drawing.Size(424, 20);
            this.txtAnnouncement.TabIndex = 5;
            this.txtAnnouncement.Text = "";
            // 
            // checkBoxIncludeJudgeLine
            // 
            this.checkBoxIncludeJudgeLine.Location = new System.Drawing.Point(360, 49);
            this.checkBoxIncludeJudgeLine.Name = "checkBoxIncludeJudgeLine";
            this.checkBoxIncludeJudgeLine.Size = new System.Drawing.Size(264, 23);
            this.checkBoxIncludeJudgeLine.TabIndex = 26;
            this.checkBoxIncludeJudgeLine.Text = "Judge Signature";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
            this.buttonOK.Location = new System.Drawing.Point(275, 256);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(120, 32);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "Print Batch";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 488);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(112, 32);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // chkPairingsByPods
            // 
            this.chkPairingsByPods.Location = new System.Drawing.Point(24, 169);
            this.chkPairingsByPods.Name = "chkPairingsByPods";
            this.chkPairingsByPods.Size = new System.Drawing.Size(152, 28);
            this.chkPairingsByPods.TabIndex = 6;
            this.chkPairingsByPods.Text = "Pairings By Pod";
            this.chkPairingsByPods.CheckedChanged += new System.EventHandler(this.chkPairingsByPods_CheckedChanged);
            // 
            // lblPrinterName
            // 
            this.lblPrinterName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrinterName.BackColor = System.Drawing.SystemColors.Window;
            this.lblPrinterName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPrinterName.Enabled = false;
            this.lblPrinterName.Location = new System.Drawing.Point(8, 16);
            this.lblPrinterName.Name = "lblPrinterName";
            this.lblPrinterName.Size = new System.Drawing.Size(256, 21);
            this.lblPrinterName.TabIndex = 0;
            // 
            // btnSelectPrinter
            // 
            this.btnSelectPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectPrinter.BackColor = System.Drawing.SystemColors.Control;
            this.btnSelectPrinter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPrinter.BackgroundImage")));
            this.btnSelectPrinter.Location = new System.Drawing.Point(272, 16);
            this.btnSelectPrinter.Name = "btnSelectPrinter";
            this.btnSelectPrinter.Size = new System.Drawing.Size(136, 23);
            this.btnSelectPrinter.TabIndex = 1;
            this.btnSelectPrinter.Text = "Change Printer";
            this.btnSelectPrinter.Click += new System.EventHandler(this.btnSelectPrinter_Click);
            // 
            // printPairings
            // 
            this.printPairings.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printPairings_BeginPrint);
            this.printPairings.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printPairings_PrintPage);
            // 
            // printSlips
            // 
            this.printSlips.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printSlips_BeginPrint);
            this.printSlips.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printSlips_PrintPage);
            // 
            // printStandings
            // 
            this.printStandings.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printStandings_BeginPrint);
            this.printStandings.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printStandings_PrintPage);
            // 
            // gbxPrinter
            // 
            this.gbxPrinter.BackColor = System.Drawing.Color.Transparent;
            this.gbxPrinter.Controls.Add(this.lblPrinterName);
            this.gbxPrinter.Controls.Add(this.btnSelectPrinter);
            this.gbxPrinter.Location = new System.Drawing.Point(272, 8);
            this.gbxPrinter.Name = "gbxPrinter";
            this.gbxPrinter.Size = new System.Drawing.Size(416, 48);
            this.gbxPrinter.TabIndex = 1;
            this.gbxPrinter.TabStop = false;
            this.gbxPrinter.Text = "Printer";
            // 
            // gbxBatchPrint
            // 
            this.gbxBatchPrint.BackColor = System.Drawing.Color.Transparent;
            this.gbxBatchPrint.Controls.Add(this.chkPairingsPlayerCustomPagebreaks);
            this.gbxBatchPrint.Controls.Add(this.txtSplitPairingsCustom);
            this.gbxBatchPrint.Controls.Add(this.btnStandingsYouth);
            this.gbxBatchPrint.Controls.Add(this.btnPairingsByPods);
            this.gbxBatchPrint.Controls.Add(this.btnSingleResultSlips);
            this.gbxBatchPrint.Controls.Add(this.btnSingleStandings);
            this.gbxBatchPrint.Controls.Add(this.btnSinglePairByTable);
            this.gbxBatchPrint.Controls.Add(this.btnSinglePairByPlayer);
            this.gbxBatchPrint.Controls.Add(this.chkStandingsIncludeYouth);
            this.gbxBatchPrint.Controls.Add(this.checkBoxIncludeDrops);
            this.gbxBatchPrint.Controls.Add(this.cbxStandings);
            this.gbxBatchPrint.Controls.Add(this.chkPrintResultSlips);
            this.gbxBatchPrint.Controls.Add(this.panelResultsSlips);
            this.gbxBatchPrint.Controls.Add(this.nudCopiesStandings);
            this.gbxBatchPrint.Controls.Add(this.nudCopiesByPlayer);
            this.gbxBatchPrint.Controls.Add(this.nudCopiesByTable);
            this.gbxBatchPrint.Controls.Add(this.nudCopiesByPod);
            this.gbxBatchPrint.Controls.Add(this.lblCopies);
            this.gbxBatchPrint.Controls.Add(this.cbxPairingsByTable);
            this.gbxBatchPrint.Controls.Add(this.cbxPairingsByPlayer);
            this.gbxBatchPrint.Controls.Add(this.buttonOK);
            this.gbxBatchPrint.Controls.Add(this.panelStandings);
            this.gbxBatchPrint.Controls.Add(this.panelPairByPlayer);
            this.gbxBatchPrint.Controls.Add(this.panelPairByTable);
            this.gbxBatchPrint.Controls.Add(this.checkBox1);
            this.gbxBatchPrint.Controls.Add(this.checkBox2);
            this.gbxBatchPrint.Controls.Add(this.chkPairingsByPods);
            this.gbxBatchPrint.Controls.Add(this.panelPairingsByPod);
            this.gbxBatchPrint.Location = new System.Drawing.Point(17, 64);
            this.gbxBatchPrint.Name = "gbxBatchPrint";
            this.gbxBatchPrint.Size = new System.Drawing.Size(671, 296);
            this.gbxBatchPrint.TabIndex = 2;
            this.gbxBatchPrint.TabStop = false;
            this.gbxBatchPrint.Text = "Batch Printing";
            // 
            // chkPairingsPlayerCustomPagebreaks
            // 
            this.chkPairingsPlayerCustomPagebreaks.Location = new System.Drawing.Point(216, 87);
            this.chkPairingsPlayerCustomPagebreaks.Name = "chkPairingsPlayerCustomPagebreaks";
            this.chkPairingsPlayerCustomPagebreaks.Size = new System.Drawing.Size(168, 24);
            this.chkPairingsPlayerCustomPagebreaks.TabIndex = 39;
            this.chkPairingsPlayerCustomPagebreaks.Text = "Custom Page Breaks";
            // 
            // txtSplitPairingsCustom
            // 
            this.txtSplitPairingsCustom.Location = new System.Drawing.Point(392, 89);
            this.txtSplitPairingsCustom.Name = "txtSplitPairingsCustom";
            this.txtSplitPairingsCustom.Size = new System.Drawing.Size(128, 20);
            this.txtSplitPairingsCustom.TabIndex = 38;
            this.txtSplitPairingsCustom.Text = "A-F,G-M,N-R,S-Z";
            // 
            // btnStandingsYouth
            // 
            this.btnStandingsYouth.BackColor = System.Drawing.SystemColors.Control;
            this.btnStandingsYouth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnStandingsYouth.BackgroundImage")));
            this.btnStandingsYouth.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStandingsYouth.Location = new System.Drawing.Point(496, 46);
            this.btnStandingsYouth.Name = "btnStandingsYouth";
            this.btnStandingsYouth.Size = new System.Drawing.Size(20, 23);
            this.btnStandingsYouth.TabIndex = 35;
            this.btnStandingsYouth.Text = "▼";
            this.btnStandingsYouth.Click += new System.EventHandler(this.btnStandingsYouth_Click);
            // 
            // btnPairingsByPods
            // 
            this.btnPairingsByPods.BackColor = System.Drawing.SystemColors.Control;
            this.btnPairingsByPods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPairingsByPods.BackgroundImage")));
            this.btnPairingsByPods.Location = new System.Drawing.Point(536, 172);
            this.btnPairingsByPods.Name = "btnPairingsByPods";
            this.btnPairingsByPods.Size = new System.Drawing.Size(96, 23);
            this.btnPairingsByPods.TabIndex = 4;
            this.btnPairingsByPods.Text = "Print 1 Copy";
            this.btnPairingsByPods.Click += new System.EventHandler(this.btnPairingsByPods_Click);
            // 
            // btnSingleResultSlips
            // 
            this.btnSingleResultSlips.BackColor = System.Drawing.SystemColors.Control;
            this.btnSingleResultSlips.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSingleResultSlips.BackgroundImage")));
            this.btnSingleResultSlips.Location = new System.Drawing.Point(536, 214);
            this.btnSingleResultSlips.Name = "btnSingleResultSlips";
            this.btnSingleResultSlips.Size = new System.Drawing.Size(96, 23);
            this.btnSingleResultSlips.TabIndex = 3;
            this.btnSingleResultSlips.Text = "Print 1 Copy";
            this.btnSingleResultSlips.Click += new System.EventHandler(this.btnSingleResultSlips_Click);
            // 
            // btnSingleStandings
            // 
            this.btnSingleStandings.BackColor = System.Drawing.SystemColors.Control;
            this.btnSingleStandings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSingleStandings.BackgroundImage")));
            this.btnSingleStandings.Location = new System.Drawing.Point(536, 46);
            this.btnSingleStandings.Name = "btnSingleStandings";
            this.btnSingleStandings.Size = new System.Drawing.Size(96, 23);
            this.btnSingleStandings.TabIndex = 0;
            this.btnSingleStandings.Text = "Print 1 Copy";
            this.btnSingleStandings.Click += new System.EventHandler(this.btnSingleStandings_Click);
            // 
            // btnSinglePairByTable
            // 
            this.btnSinglePairByTable.BackColor = System.Drawing.SystemColors.Control;
            this.btnSinglePairByTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSinglePairByTable.BackgroundImage")));
            this.btnSinglePairByTable.Location = new System.Drawing.Point(536, 130);
            this.btnSinglePairByTable.Name = "btnSinglePairByTable";
            this.btnSinglePairByTable.Size = new System.Drawing.Size(96, 23);
            this.btnSinglePairByTable.TabIndex = 2;
            this.btnSinglePairByTable.Text = "Print 1 Copy";
            this.btnSinglePairByTable.Click += new System.EventHandler(this.btnSinglePairByTable_Click);
            // 
            // btnSinglePairByPlayer
            // 
            this.btnSinglePairByPlayer.BackColor = System.Drawing.SystemColors.Control;
            this.btnSinglePairByPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSinglePairByPlayer.BackgroundImage")));
            this.btnSinglePairByPlayer.Location = new System.Drawing.Point(536, 88);
            this.btnSinglePairByPlayer.Name = "btnSinglePairByPlayer";
            this.btnSinglePairByPlayer.Size = new System.Drawing.Size(96, 23);
            this.btnSinglePairByPlayer.TabIndex = 1;
            this.btnSinglePairByPlayer.Text = "Print 1 Copy";
            this.btnSinglePairByPlayer.Click += new System.EventHandler(this.btnSinglePairByPlayer_Click);
            // 
            // chkStandingsIncludeYouth
            // 
            this.chkStandingsIncludeYouth.Location = new System.Drawing.Point(344, 43);
            this.chkStandingsIncludeYouth.Name = "chkStandingsIncludeYouth";
            this.chkStandingsIncludeYouth.Size = new System.Drawing.Size(152, 28);
            this.chkStandingsIncludeYouth.TabIndex = 32;
            this.chkStandingsIncludeYouth.Text = "Include Youth Standings";
            this.chkStandingsIncludeYouth.CheckedChanged += new System.EventHandler(this.chkStandingsIncludeYouth_CheckedChanged);
            // 
            // checkBoxIncludeDrops
            // 
            this.checkBoxIncludeDrops.Location = new System.Drawing.Point(216, 43);
            this.checkBoxIncludeDrops.Name = "checkBoxIncludeDrops";
            this.checkBoxIncludeDrops.Size = new System.Drawing.Size(120, 28);
            this.checkBoxIncludeDrops.TabIndex = 33;
            this.checkBoxIncludeDrops.Text = "Include Drops";
            this.checkBoxIncludeDrops.CheckedChanged += new System.EventHandler(this.checkBoxIncludeDrops_CheckedChanged);
            // 
            // cbxStandings
            // 
            this.cbxStandings.Location = new System.Drawing.Point(24, 43);
            this.cbxStandings.Name = "cbxStandings";
            this.cbxStandings.Size = new System.Drawing.Size(152, 28);
            this.cbxStandings.TabIndex = 34;
            this.cbxStandings.Text = "Standings";
            this.cbxStandings.CheckedChanged += new System.EventHandler(this.cbxStandings_CheckedChanged);
            // 
            // chkPrintResultSlips
            // 
            this.chkPrintResultSlips.Checked = true;
            this.chkPrintResultSlips.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintResultSlips.Location = new System.Drawing.Point(24, 211);
            this.chkPrintResultSlips.Name = "chkPrintResultSlips";
            this.chkPrintResultSlips.Size = new System.Drawing.Size(152, 28);
            this.chkPrintResultSlips.TabIndex = 30;
            this.chkPrintResultSlips.Text = "Results Slips";
            this.chkPrintResultSlips.CheckStateChanged += new System.EventHandler(this.chkPrintResultSlips_CheckStateChanged);
            // 
            // panelResultsSlips
            // 
            this.panelResultsSlips.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelResultsSlips.Location = new System.Drawing.Point(16, 207);
            this.panelResultsSlips.Name = "panelResultsSlips";
            this.panelResultsSlips.Size = new System.Drawing.Size(640, 36);
            this.panelResultsSlips.TabIndex = 31;
            // 
            // nudCopiesStandings
            // 
            this.nudCopiesStandings.Location = new System.Drawing.Point(176, 47);
            this.nudCopiesStandings.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCopiesStandings.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesStandings.Name = "nudCopiesStandings";
            this.nudCopiesStandings.Size = new System.Drawing.Size(32, 20);
            this.nudCopiesStandings.TabIndex = 1;
            this.nudCopiesStandings.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesStandings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudCopiesStandings_KeyUp);
            // 
            // nudCopiesByPlayer
            // 
            this.nudCopiesByPlayer.Location = new System.Drawing.Point(176, 89);
            this.nudCopiesByPlayer.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCopiesByPlayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesByPlayer.Name = "nudCopiesByPlayer";
            this.nudCopiesByPlayer.Size = new System.Drawing.Size(32, 20);
            this.nudCopiesByPlayer.TabIndex = 3;
            this.nudCopiesByPlayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesByPlayer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudCopiesByPlayer_KeyUp);
            // 
            // nudCopiesByTable
            // 
            this.nudCopiesByTable.Location = new System.Drawing.Point(176, 131);
            this.nudCopiesByTable.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCopiesByTable.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesByTable.Name = "nudCopiesByTable";
            this.nudCopiesByTable.Size = new System.Drawing.Size(32, 20);
            this.nudCopiesByTable.TabIndex = 5;
            this.nudCopiesByTable.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesByTable.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudCopiesByTable_KeyUp);
            // 
            // nudCopiesByPod
            // 
            this.nudCopiesByPod.Location = new System.Drawing.Point(176, 172);
            this.nudCopiesByPod.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudCopiesByPod.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCopiesByPod.Name = "nudCopiesByPod";
            this.nudCopiesByPod.Size = new System.Drawing.Size(32, 20);
            this.nudCopiesByPod.TabIndex = 6;
            this.nudCopiesByPod.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCopies
            // 
            this.lblCopies.Location = new System.Drawing.Point(157, 16);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Size = new System.Drawing.Size(70, 16);
            this.lblCopies.TabIndex = 24;
            this.lblCopies.Text = "Copies";
            this.lblCopies.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbxPairingsByTable
            // 
            this.cbxPairingsByTable.Location = new System.Drawing.Point(24, 127);
            this.cbxPairingsByTable.Name = "cbxPairingsByTable";
            this.cbxPairingsByTable.Size = new System.Drawing.Size(152, 28);
            this.cbxPairingsByTable.TabIndex = 4;
            this.cbxPairingsByTable.Text = "Pairings By Table";
            this.cbxPairingsByTable.CheckedChanged += new System.EventHandler(this.cbxPairingsByTable_CheckedChanged);
            // 
            // cbxPairingsByPlayer
            // 
            this.cbxPairingsByPlayer.Checked = true;
            this.cbxPairingsByPlayer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxPairingsByPlayer.Location = new System.Drawing.Point(24, 85);
            this.cbxPairingsByPlayer.Name = "cbxPairingsByPlayer";
            this.cbxPairingsByPlayer.Size = new System.Drawing.Size(152, 28);
            this.cbxPairingsByPlayer.TabIndex = 2;
            this.cbxPairingsByPlayer.Text = "Pairings By Player";
            this.cbxPairingsByPlayer.CheckedChanged += new System.EventHandler(this.cbxPairingsByPlayer_CheckedChanged);
            // 
            // panelStandings
            // 
            this.panelStandings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelStandings.Location = new System.Drawing.Point(16, 39);
            this.panelStandings.Name = "panelStandings";
            this.panelStandings.Size = new System.Drawing.Size(640, 36);
            this.panelStandings.TabIndex = 27;
            // 
            // panelPairByPlayer
            // 
            this.panelPairByPlayer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPairByPlayer.Location = new System.Drawing.Point(16, 81);
            this.panelPairByPlayer.Name = "panelPairByPlayer";
            this.panelPairByPlayer.Size = new System.Drawing.Size(640, 36);
            this.panelPairByPlayer.TabIndex = 28;
            // 
            // panelPairByTable
            // 
            this.panelPairByTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPairByTable.Location = new System.Drawing.Point(16, 123);
            this.panelPairByTable.Name = "panelPairByTable";
            this.panelPairByTable.Size = new System.Drawing.Size(640, 36);
            this.panelPairByTable.TabIndex = 29;
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(16, 43);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(153, 24);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Standings";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(240, 43);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(144, 24);
            this.checkBox2.TabIndex = 25;
            this.checkBox2.Text = "Include Drops";
            // 
            // panelPairingsByPod
            // 
            this.panelPairingsByPod.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPairingsByPod.Location = new System.Drawing.Point(16, 165);
            this.panelPairingsByPod.Name = "panelPairingsByPod";
            this.panelPairingsByPod.Size = new System.Drawing.Size(640, 36);
            this.panelPairingsByPod.TabIndex = 29;
            // 
            // lblRoundToPrint
            // 
            this.lblRoundToPrint.BackColor = System.Drawing.Color.Transparent;
            this.lblRoundToPrint.Location = new System.Drawing.Point(24, 24);
            this.lblRoundToPrint.Name = "lblRoundToPrint";
            this.lblRoundToPrint.Size = new System.Drawing.Size(124, 26);
            this.lblRoundToPrint.TabIndex = 0;
            this.lblRoundToPrint.Text = "Round to Print";
            this.lblRoundToPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboRoundToPrint
            // 
            this.cboRoundToPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRoundToPrint.Location = new System.Drawing.Point(160, 24);
            this.cboRoundToPrint.Name = "cboRoundToPrint";
            this.cboRoundToPrint.Size = new System.Drawing.Size(88, 21);
            this.cboRoundToPrint.TabIndex = 0;
            this.cboRoundToPrint.SelectedIndexChanged += new System.EventHandler(this.cboRoundToPrint_SelectedIndexChanged);
            // 
            // subMenuYouthStandings
            // 
            this.subMenuYouthStandings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuStandingsUnder13,
            this.menuStandingsUnder15,
            this.menuStandings1518});
            // 
            // menuStandingsUnder13
            // 
            this.menuStandingsUnder13.Index = 0;
            this.menuStandingsUnder13.Text = "Include Standings for Under 13 Years old";
            this.menuStandingsUnder13.Click += new System.EventHandler(this.menuStandings_Select);
            // 
            // menuStandingsUnder15
            // 
            this.menuStandingsUnder15.Index = 1;
            this.menuStandingsUnder15.Text = "Inlcude Standings for 14 Years old and Under";
            this.menuStandingsUnder15.Click += new System.EventHandler(this.menuStandings_Select);
            // 
            // menuStandings1518
            // 
            this.menuStandings1518.Index = 2;
            this.menuStandings1518.Text = "Include Standings for 15-18 Years old";
            this.menuStandings1518.Click += new System.EventHandler(this.menuStandings_Select);
            // 
            // printGoals
            // 
            this.printGoals.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printGoals_BeginPrint);
            this.printGoals.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printGoals_PrintPage);
            // 
            // printGoalSlips
            // 
            this.printGoalSlips.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printGoalSlips_BeginPrint);
            this.printGoalSlips.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printGoalSlips_PrintPage);
            // 
            // printGrandMelee
            // 
            this.printGrandMelee.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printGrandMelee_BeginPrint);
            this.printGrandMelee.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printGrandMelee_PrintPage);
            // 
            // PrintSlipsOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(706, 535);
            this.Controls.Add(this.cboRoundToPrint);
            this.Controls.Add(this.lblRoundToPrint);
            this.Controls.Add(this.gbxBatchPrint);
            this.Controls.Add(this.gbxPrinter);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxPrintOrder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintSlipsOptions";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Print Options";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PrintSlipsOptions_Closing);
            this.Load += new System.EventHandler(this.slipsOptionsLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintSlipsOptions_Paint);
            this.groupBoxPrintOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudTableTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTableFrom)).EndInit();
            this.gbxPrinter.ResumeLayout(false);
            this.gbxBatchPrint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesStandings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByPlayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopiesByPod)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Prints every checked section in this fixed order: standings, pairings by player, by
		/// table, by pod, then result slips. The three pairings jobs share printPairings, and all
		/// the documents share one PrinterSettings object after SelectPrinter. That is why Copies
		/// and Collate are set again right before each job.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// If the user cancels the dialog, printer stays null and the guard below skips the
			// whole batch.
			if (this.printer == null) {
				this.SelectPrinter();
			}

			// printSlips_BeginPrint saves the announcement, and load copies it into the text box.
			// A non-empty announcement that still matches the saved one has therefore not been
			// edited, so the user is asked to confirm. Answering No cancels the whole batch before
			// anything prints.
			if ((this.chkPrintResultSlips.Checked)
			    && (Globals.CurTournament.print_preferences.announcement == this.txtAnnouncement.Text)
			    && (Globals.CurTournament.print_preferences.announcement != ""))
			{
				if (MessageBox.Show(objGlobal.GetString("slips_alert_announcement"),
				                    objGlobal.GetString("slips_alert_title_announcement"),
				                    MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
			}

			if (this.printer != null)
			{
				// Compares against CheckState.Checked, so an Indeterminate box, which marks an
				// unavailable option, is skipped.
				if (this.cbxStandings.CheckState == CheckState.Checked)
				{
					// PrinterSettings.Copies is a short. The copy boxes allow only 1 to 10, so the
					// conversion cannot overflow.
					this.printStandings.PrinterSettings.Copies = System.Convert.ToInt16(this.nudCopiesStandings.Value);
					PrintAllStandings();
				}

				if (this.cbxPairingsByPlayer.Checked) 
				{
					this.printPairings.PrinterSettings.Copies = System.Convert.ToInt16(this.nudCopiesByPlayer.Value);
					// With collation on, each copy comes out as a complete set of pages instead of
					// several copies of page 1 first.
					this.printPairings.PrinterSettings.Collate = true;
					this.PrintByPlayer();
				}

				if (this.cbxPairingsByTable.Checked)
				{
					this.printPairings.PrinterSettings.Copies = System.Convert.ToInt16(this.nudCopiesByTable.Value);
					this.printPairings.PrinterSettings.Collate = true;
					this.PrintByTable();
				}

				if (this.chkPairingsByPods.CheckState == CheckState.Checked)
				{
					this.printPairings.PrinterSettings.Copies = System.Convert.ToInt16(this.nudCopiesByPod.Value);
					this.printPairings.PrinterSettings.Collate = true;
					this.PrintByPods();
				}

                //don't print results slips for round selected from past rounds, only for active round
                if (chkPrintResultSlips.Checked 
					&& (Utility.ConvertToInt(cboRoundToPrint.SelectedItem) == this.MyTournament.ActiveRound))
                {
                    // A reversed range, such as from 12 to 8, stops here with a warning. The
                    // sections earlier in the batch have already been sent to the printer by then.
                    if (radioTableRange.Checked && (nudTableTo.Value < nudTableFrom.Value))
                    {
                        MessageBox.Show(objGlobal.GetString("slips_alert_table_range"), objGlobal.GetString("slips_alert_title_table_range"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

					// Result slips always print one copy, whatever the other copy counts are.
					this.printSlips.PrinterSettings.Copies = 1;
                    PrintResultSlips();
                }
			}
		}

		private void radioTableRange_CheckedChanged(object sender, System.EventArgs e)
		{
			// The range boxes are usable only while the range radio is selected and the tournament
			// is not goals-only. The event fires on both check and uncheck, so choosing All Tables
			// disables them again.
			this.nudTableFrom.Enabled = radioTableRange.Checked && IsOptionEnabled(NON_GOALS_ONLY);
			this.nudTableTo.Enabled = radioTableRange.Checked && IsOptionEnabled(NON_GOALS_ONLY);
		}

		/// <summary>
		/// Fills the form from the tournament and its saved print preferences, then enables or
		/// disables each option. The order matters: limits before values, and round items before
		/// the round selection.
		/// </summary>
		private void slipsOptionsLoad(object sender, System.EventArgs e)
		{
			Cursor prevCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			// A fresh Tournament instance keeps the loads done here and by the print jobs apart
			// from the live Globals.CurTournament object.
			this.MyTournament = new Tournament(Globals.CurTournament.TournamentID);
			this.MyTournament.Load();
			// The form shows table numbers with TableOffset added. For example, with TableOffset
			// 100 and hightable 20, the allowed range is 100 to 120.
			int low_table = this.MyTournament.TableOffset;
			int high_table = this.MyTournament.hightable + this.MyTournament.TableOffset;
			this.MyTournament.LoadPairings(selectedRound, true);

			// Clamps the saved range into [low_table, high_table], because setting a NumericUpDown
			// value outside Minimum..Maximum throws. With the range 100..120, a saved stop of 500
			// becomes 120 and a saved start of 0 becomes 100.
			Globals.CurTournament.print_preferences.resultslips_table_start = Math.Max(low_table, Math.Min(high_table, this.MyTournament.print_preferences.resultslips_table_start));
			Globals.CurTournament.print_preferences.resultslips_table_stop  = Math.Max(low_table, Math.Min(high_table, this.MyTournament.print_preferences.resultslips_table_stop));


			//set numupdowns from current tourn preferences
			
			//table range for result slips
			this.nudTableFrom.Minimum = low_table;
			// The limits are set before the values below, so the clamped values are always legal
			// for the control.
			this.nudTableTo.Minimum = low_table;
			this.nudTableFrom.Maximum = high_table;
			this.nudTableTo.Maximum = high_table;

			//standings section
			this.cbxStandings.Checked = Globals.CurTournament.print_preferences.standings;
			// Restores the saved checked state, then lets ConvertCheckState show it as
			// Indeterminate if standings are unavailable for this tournament. An unchecked box
			// stays unchecked.
			this.cbxStandings.CheckState = this.ConvertCheckState(STANDINGS, cbxStandings.CheckState);
			// The saved quantity must lie within the box's 1 to 10 range, or the assignment
			// throws.
			this.nudCopiesStandings.Value = Globals.CurTournament.print_preferences.standings_qty;
			this.checkBoxIncludeDrops.Checked = Globals.CurTournament.print_preferences.standings_includedrops;
			this.checkBoxIncludeDrops.CheckState = this.ConvertCheckState(INC_DROPS, this.checkBoxIncludeDrops.CheckState);
						
			//pairings by player section
			this.cbxPairingsByPlayer.Checked = Globals.CurTournament.print_preferences.pairingsbyplayer;
			this.cbxPairingsByPlayer.CheckState = this.ConvertCheckState(PAIR_PLYR, this.cbxPairingsByPlayer.CheckState);
			this.nudCopiesByPlayer.Value = Globals.CurTournament.print_preferences.pairingsbyplayer_qty;

			//pairings by pod section
			this.chkPairingsByPods.Checked = Globals.CurTournament.print_preferences.pairingsbypod;
			this.chkPairingsByPods.CheckState = this.ConvertCheckState(PAIR_PODS, this.chkPairingsByPods.CheckState);
			this.nudCopiesByPod.Value = Globals.CurTournament.print_preferences.pairingsbypod_qty;

			//pairings by table section
			this.cbxPairingsByTable.Checked = Globals.CurTournament.print_preferences.pairingsbytable;
			this.cbxPairingsByTable.CheckState = this.ConvertCheckState(PAIR_TBLS, this.cbxPairingsByTable.CheckState);
			this.nudCopiesByTable.Value = Globals.CurTournament.print_preferences.pairingsbytable_qty;
			this.chkPrintResultSlips.Checked = Globals.CurTournament.print_preferences.resultslips;
			this.chkPrintResultSlips.CheckState = this.ConvertCheckState(RESULTS, chkPrintResultSlips.CheckState);

			if (Globals.CurTournament.print_preferences.resultslips_tablerange) {
				this.radioTableRange.Checked = true;
			} else {
				this.radioAllTables.Checked = true;
			}

			// Only a saved range flag selects the range radio. Its CheckedChanged handler then
			// enables the number boxes when the tournament is not goals-only.
			this.nudTableFrom.Value = Globals.CurTournament.print_preferences.resultslips_table_start;
			this.nudTableTo.Value = Globals.CurTournament.print_preferences.resultslips_table_stop;
			this.checkUseCutSheets.Checked = Globals.CurTournament.print_preferences.resultslips_sheetcutter;
			this.checkBoxIncludeJudgeLine.Checked = Globals.CurTournament.print_preferences.resultslips_judgesignature;
			this.txtAnnouncement.Text = Globals.CurTournament.print_preferences.announcement;

			//round to print
			cboRoundToPrint.Items.Clear();
			// Only rounds 1 up to the active round can be chosen. If the active round is 0, the
			// list stays empty.
			for (int i = 1; i <= this.MyTournament.ActiveRound; i++) {
				cboRoundToPrint.Items.Add(i);
			}
			// Selecting the item raises cboRoundToPrint_SelectedIndexChanged. That handler reloads
			// the round's pairings and resets the table boxes to span from Minimum to Maximum.
			cboRoundToPrint.SelectedItem = this.selectedRound;

			// Individual Print Buttons
			btnSingleStandings.Enabled   = this.IsOptionEnabled(STANDINGS)    
					&& this.IsOptionEnabled(NON_GOALS_ONLY);
			// Result slips stay available in goals-only tournaments, because PrintResultSlips then
			// prints goal slips.
			btnSingleResultSlips.Enabled = this.IsOptionEnabled(RESULTS)   
				|| this.IsOptionEnabled(GOALS_ONLY);
			btnPairingsByPods.Enabled    = this.IsOptionEnabled(PAIR_PODS)    
				&& this.IsOptionEnabled(NON_GOALS_ONLY);
			btnSinglePairByPlayer.Enabled= this.IsOptionEnabled(PAIR_PLYR)   
					&& this.IsOptionEnabled(NON_GOALS_ONLY);
			btnSinglePairByTable.Enabled = this.IsOptionEnabled(PAIR_TBLS)   
					&& this.IsOptionEnabled(NON_GOALS_ONLY);

			//enable button if one of the print buttons is enabled
			buttonOK.Enabled = btnSinglePairByTable.Enabled || btnSinglePairByPlayer.Enabled 
				|| btnSingleResultSlips.Enabled || btnSingleStandings.Enabled || this.btnPairingsByPods.Enabled;

            //label printer name
			lblPrinterName.Text = this.printerName;

            //label customized pagebreak field
            string path = "Mantis";
            // Registry location shared with buttonCancel_Click, which writes the same two values
            // back.
            string section = "Settings";
            string regEnable = "CustomPageBreaksEnabled";
            string otherName = "CustomPageBreaks";
            string enabled = "Enabled";

            // The default range list is used when nothing has been saved yet.
            this.txtSplitPairingsCustom.Text = this.objGlobal.GetRegistryKey(path, section, otherName, "A-G,H-M,N-R,S-Z");

            // Only the exact stored word "Enabled" turns custom page breaks on. A missing or
            // different value leaves them off.
            if (this.objGlobal.GetRegistryKey(path, section, regEnable) == enabled)
                this.chkPairingsPlayerCustomPagebreaks.Checked = true;
            else
                this.chkPairingsPlayerCustomPagebreaks.Checked = false;
			// Captions are applied last, after MyTournament is loaded, so they can depend on the
			// tournament type.
			GlobalizeForm();
			this.Cursor = prevCursor;
		}

		/// <summary>
		/// Opens the printer dialog, creating it on first use. On OK the chosen settings go to the
		/// standings, pairings and slip documents. On cancel, printer is set back to null, so
		/// callers skip printing and the next call creates a new dialog.
		/// </summary>
		private void SelectPrinter()
		{
			if (this.printer == null) 
			{
				this.printer = new System.Windows.Forms.PrintDialog();
				this.printer.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
			}

			if (this.printer.ShowDialog() == DialogResult.OK)
			{
				this.lblPrinterName.Text = this.printer.PrinterSettings.PrinterName;
				this.SetPrinterSettings(printer.PrinterSettings);
			}
			else
			{
				this.printer = null;
			}
		}

		/// <summary>
		/// All the documents get the same PrinterSettings object, so a Copies or Collate value
		/// set through one document is seen by the others.
		/// </summary>
		public void SetPrinterSettings(System.Drawing.Printing.PrinterSettings newSettings)
		{
            this.printStandings.PrinterSettings     = newSettings;
            this.printPairings.PrinterSettings      = newSettings;
            this.printSlips.PrinterSettings         = newSettings;
            this.printGoals.PrinterSettings         = newSettings;
            this.printGoalSlips.PrinterSettings     = newSettings;
            this.printGrandMelee.PrinterSettings    = newSettings;
		}

		private void btnSelectPrinter_Click(object sender, System.EventArgs e)
		{
			this.SelectPrinter();
		}

        /// <summary>
        /// Prepares a goal-slip run for every enrollee. It loads the goals, resets the cursor and
        /// fixes the page count at four slips per page. The announcement and sheet-cutter choice go
        /// into the preferences because the page handler reads them from there.
        /// </summary>
        private void printGoalSlips_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            this.MyTournament.LoadGoals();
            this.current_player_index = 0;
            // The bound is the list that the page walks: the whole player list (dropped players
            // included, as the page does not skip them), or the team list in team events.
            this.max_player_count = this.MyTournament.IsIndividualEvent ? this.MyTournament.players.Count : this.MyTournament.TeamCountTotal;
            this.current_page = 0;
            // Rounds up to whole pages. For example, 10 players give (10 + 3) / 4 = 3 pages, the
            // last holding 2 slips.
            this.max_page_count = (this.max_player_count + 3) / 4;

            Globals.CurTournament.print_preferences.announcement = this.txtAnnouncement.Text;
            Globals.CurTournament.print_preferences.resultslips_sheetcutter = this.checkUseCutSheets.Checked;
        }

        /// <summary>
        /// Draws up to four goal slips per page, each with the enrollee, the tournament name, the
        /// announcement and a grid of goal boxes. A box is crossed when the enrollee has completed
        /// that goal. It needs at least one goal, because goal_per_column is a divisor.
        /// PrintResultSlips calls this job only when goals exist.
        /// </summary>
        private void printGoalSlips_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Cursor prevCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            // goal_per_column is the number of columns per row. For example, 6 goals give (6 + 3)
            // / 4 = 2 columns, so the goals fill 3 rows at half the page width each.
            int goal_per_column = (MyTournament.Goals.Count + 3) / 4;
            float column_width = (e.MarginBounds.Width / goal_per_column);
            // 25 units are held back for the 20-unit box and the gap before the text.
            float text_width = column_width - 25;

            // Text widths are the same on every page, so the numbered, shortened goal labels are
            // built only once per job, on the first page.
            if (current_page == 0)
            {
                int goal_number = 1;
                goal_list.Clear();

                foreach (string goal in MyTournament.Goals)
                {
                    string fit_goal = string.Format("{0}) {1}", goal_number++, goal);
                    fit_goal = FitString(fit_goal, e.Graphics, printFont10, text_width);

                    goal_list.Add(new String[] { goal, fit_goal });
                }
            }

            float print_x;
            float print_y;
            float print_row;
            float line_height      = this.printFont10.GetHeight(e.Graphics);
            float margin_left      = (float)e.MarginBounds.Left;
            // Top of the next slip. After each slip it moves to one line below that slip's bottom
            // cut line.
            float page_look_ahead  = (float)e.MarginBounds.Top;

            System.Drawing.Pen slip_pen = new System.Drawing.Pen(System.Drawing.Brushes.Black, 2);

            string tourn_name = MyTournament.ToString();
            // X position that centres the tournament name across the margin width.
            print_x = margin_left + e.MarginBounds.Width / 2 - e.Graphics.MeasureString(tourn_name, this.printFont10).Width / 2;

            for (int i = 0; i < 4; i++)
            {
                // Stops once every enrollee has a slip, so the last page may carry fewer than
                // four.
                if (this.current_player_index >= this.max_player_count)
                {
                    break;
                }

                string p1 = "";
                BaseEnrolleeClass be = null;

                // Individual events take the player list and team events take the team list, using
                // the same index.
                if (this.MyTournament.IsIndividualEvent)
                {
                    if (this.MyTournament.players.playerList.Count < this.current_player_index)
                    {
                        continue;
                    }
                    else
                    {
                        be = this.MyTournament.players.GetPlayer(this.current_player_index);
                    }
                }
                else
                {
                    if (this.MyTournament.Teams.Count < this.current_player_index)
                    {
                        continue;
                    }
                    else
                    {
                        be = (BaseEnrolleeClass)this.MyTournament.Teams[this.current_player_index];
                    }
                }

                if (be != null)
                {
                    p1 = be.ToString();
                }

                print_y = page_look_ahead;
                // Only the first slip on a page draws its own top cut line. The other slips start
                // under the previous slip's bottom line.
                if (i == 0)
                {
                    e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.Black, 1), e.MarginBounds.Left / 2, print_y, e.MarginBounds.Left + e.MarginBounds.Width, print_y);
                    print_y += line_height;
                }
                print_y += (float)(line_height * .5);
                e.Graphics.DrawString(p1, this.printFont10, System.Drawing.Brushes.Black, margin_left, print_y, new System.Drawing.StringFormat());
                e.Graphics.DrawString(tourn_name, this.printFont10, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
                print_y += (float)(line_height * 1.5);

                // A non-empty announcement is printed in italics on a light grey band across the
                // slip.
                if (Globals.CurTournament.print_preferences.announcement != "")
                {
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.LightGray), (float)e.MarginBounds.Left, print_y, (float)e.MarginBounds.Width, line_height);
                    e.Graphics.DrawString(Globals.CurTournament.print_preferences.announcement, this.printFont10Itl, System.Drawing.Brushes.Black, (float)e.MarginBounds.Left, print_y, new System.Drawing.StringFormat());
                }

                int column = 0;

                foreach (string[] goal_pair in goal_list)
                {
                    // Each goal's box starts at its column's left edge. When the column count
                    // reaches goal_per_column, the row moves down 1.5 lines and restarts at column
                    // 0.
                    print_row = margin_left + (column_width * column);

                    //draw X-Box
                    e.Graphics.DrawRectangle(slip_pen, print_row, print_y, 20, 20);
                    //draw line
                    e.Graphics.DrawString(goal_pair[1], this.printFont10, System.Drawing.Brushes.Black, print_row + 25, print_y, new System.Drawing.StringFormat());

                    //draw X if player has completed goal
                    if (be.HasCompletedGoal(goal_pair[0]) >= 0)
                    {
                        e.Graphics.DrawLine(slip_pen, print_row, print_y, print_row + 20, print_y + 20);
                        e.Graphics.DrawLine(slip_pen, print_row + 20, print_y, print_row, print_y + 20);
                    }

                    column++;

                    if (column >= goal_per_column)
                    {
                        print_y += line_height * 1.5f;
                        column = 0;
                    }
                }

                // Slip boundaries sit at fixed quarters of the margin height, whatever the slip
                // contains. With Top 100 and Height 1000, the cut lines fall at 350, 600, 850 and
                // 1100.
                print_y = e.MarginBounds.Top + (e.MarginBounds.Height / 4) * (i + 1);
                e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Brushes.Black, 1), e.MarginBounds.Left / 2, print_y, e.MarginBounds.Left + e.MarginBounds.Width, print_y);
                page_look_ahead = (print_y + line_height);

                current_player_index++;
            }//end of quadrant loop

            current_page++;
            // The page count was fixed in BeginPrint, so more pages are requested until it is
            // reached.
            e.HasMorePages = (current_page < max_page_count);
            this.Cursor = prevCursor;
        }//end printGoalSlips_PrintPage()

        private void printGoals_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) { }
        private void printGoals_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) { }

		/// <summary>
		/// Resets the ranking and cursor state for a new standings run. max_player_count is set
		/// again to the count of the list that PrintStandings loaded.
		/// </summary>
		private void printStandings_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			this.last_player = null;
            this.current_player_index = 0;
			this.last_rank = 0;
			this.rank_count = 1;
			this.current_page = 0;

			if (this.MyTournament.IsIndividualEvent)
            {
				// The bound is the whole loaded list: dropped entries in it are skipped while
				// printing, so an active count would leave out the last active players.
				this.max_player_count = this.MyPlayers.Count;
			}
            else
			{
				this.max_player_count = this.MyTeams.TotalTeams;
			}
		}

		/// <summary>
		/// Prints one page of the standings table: rank, name, match points and three tiebreakers,
		/// plus a drop column when drops are included. It skips enrollees that are filtered out and
		/// carries ranks and the list position over to the next page.
		/// </summary>
		private void printStandings_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
            Cursor prevCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

			float line_height = this.printFont10.GetHeight(e.Graphics) * 1.20F;
            float print_x = (float)e.MarginBounds.Left;
            float print_y = (float)e.MarginBounds.Top;
			float print_name   = print_x + 50;
            // Lowest y at which a full text line still fits inside the bottom margin.
            float page_limit = (float)e.MarginBounds.Height + print_y - printFont10.GetHeight(e.Graphics);
            float print_x_midpoint = (float)e.MarginBounds.Width / 2 + print_x;

			int print_round = Utility.ConvertToInt(cboRoundToPrint.SelectedItem);
			// PrintStandings loaded the data for the previous round when the active round still
			// has unreported matches. The header does the same, so the printed round number
			// matches the data.
			if ((MyTournament.outstandingMatches > 0) && (print_round == MyTournament.ActiveRound))
            {
				// -1 to show on BASED on latest posted round
				print_round -= 1;										
			}

			// The final standings of a playoff event are labelled with the playoffs string instead
			// of a round number.
			string str_round = ((print_round == MyTournament.ActiveRound) && MyTournament.IsPlayoffs)
				? objGlobal.GetString("slips_head_standings_playoffs") : print_round.ToString();

			string page_header = string.Format("{0} - {1}", standings_header, MyTournament.ToString());
			e.Graphics.DrawString(page_header, printFont12Bold, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
			print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);

			page_header = string.Format("{0} {1} - {2} {3}", objGlobal.GetString("slips_head_round"), str_round, objGlobal.GetString("slips_head_page"), this.current_page + 1);
			e.Graphics.DrawString(page_header, printFont12Bold, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
            print_y += (float)this.printFont12Bold.GetHeight(e.Graphics) * 2;

			//Print All column Headers
			e.Graphics.DrawString(objGlobal.GetString("slips_col_player"), this.printFont10, System.Drawing.Brushes.Black, print_name, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_col_matchwins"), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_col_tie1"), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 50, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_col_tie2"), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 100, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_col_tie3"), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 150, print_y, new System.Drawing.StringFormat());
			if (Globals.CurTournament.print_preferences.standings_includedrops)
				e.Graphics.DrawString(objGlobal.GetString("slips_col_dropped"), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 200, print_y, new System.Drawing.StringFormat());
			print_y += (float)this.printFont10.GetHeight(e.Graphics);
			
			//Print player or team standings within metrics
			float fit_text_width = print_x_midpoint - print_name;
			// Ranking continues from the last rank printed on the previous page.
			int r = last_rank;
			bool print_enrollee = true;
			string yes_string = objGlobal.GetString("generic_string_yes");
			while ((print_y <= page_limit) && (current_player_index < max_player_count))
			{
				if (this.MyTournament.IsIndividualEvent)
				{
					if (this.MyPlayers.playerList.Count < this.current_player_index)
                    {
						continue;
					}
				}
				else
				{
					if (this.MyTeams.Count < this.current_player_index)
                    {
                        continue;
                    }
				}
					
                BaseEnrolleeClass be = this.MyTournament.IsTeamEvent ? (BaseEnrolleeClass)this.MyTeams[this.current_player_index] : (BaseEnrolleeClass)this.MyPlayers.GetPlayer(this.current_player_index);
                //only print teams if they are eligable to win
                //or if print eveyr team BUT player als has not dropped by this round
                if ((Globals.CurTournament.print_preferences.standings_includedrops || !be.DropFlag || be.DropRound > print_round || be.PlayoffPoints > 0 || this.MyTournament.IsSingleElimRandomPairings) && !be.Disqualified)
				{
					// The age filter applies only when both bounds are set and the enrollee is an
					// individual player. Age is whole years up to today's date, as the standings
					// menus count it (years of 365 days ran ahead by the leap days).
					if (standings_min_age != -1 && standings_max_age != -1 && be.GetType() == typeof(PlayerClass))
					{
						PlayerClass p = (PlayerClass)be;
						print_enrollee = (p.Age >= standings_min_age && p.Age <= standings_max_age);
					}

					if (print_enrollee)
					{
						//check if the 2 enrollees have the same score, if so, insert the same rank and leave the current rank the name.
						if (this.last_player == null || be.CompareRank(this.last_player) != 0)
						{
							r = r + rank_count;
							this.last_rank = r;
							rank_count = 1;
						}
						else
						{
							rank_count++;
						}
						// Only printed rows update last_player, so enrollees that were filtered
						// out never break or create a tie.
						this.last_player = be;

						e.Graphics.DrawString(r.ToString().PadLeft(3, ' '), printFont10, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
						e.Graphics.DrawString(be.FitName(fit_text_width, e.Graphics, this.printFont10).Trim(), printFont10, System.Drawing.Brushes.Black, (print_x + 50), print_y, new System.Drawing.StringFormat());

						// During playoffs, a ranked enrollee with playoff points shows its entry
						// from Globals.PlayoffPositions instead of points and tiebreakers. The r
						// <= Length check keeps the r - 1 index inside that array.
						if (be.PlayoffPoints > 0 && (r <= Globals.PlayoffPositions.Length) && (Globals.CurTournament.IsPlayoffs))
						{
							e.Graphics.DrawString(Globals.PlayoffPositions[r - 1], printFont10, System.Drawing.Brushes.Black, print_x_midpoint, print_y, new System.Drawing.StringFormat());
						}
						else
						{
							// Half the playoff points, rounded down, are added to match points. 9
							// match points and 3 playoff points print as 9 + 1 = 10.
							int mpts = be.MatchPts + be.PlayoffPoints / 2;
							e.Graphics.DrawString(mpts.ToString().PadLeft(3, ' '), printFont10, System.Drawing.Brushes.Black, print_x_midpoint, print_y, new System.Drawing.StringFormat());
						
							// Positive tiebreakers get a leading plus. 5 prints as "+5", while 0
							// and -2 print as they are.
							string tieBreaker1 = string.Format("{0}{1}", be.Tiebreaker1 > 0 ? "+" : "", be.Tiebreaker1);
							string tieBreaker2 = string.Format("{0}{1}", be.Tiebreaker2 > 0 ? "+" : "", be.Tiebreaker2);

							e.Graphics.DrawString(tieBreaker1.PadLeft(3, ' '), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 50, print_y, new System.Drawing.StringFormat());
							e.Graphics.DrawString(tieBreaker2.ToString().PadLeft(3, ' '), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 100, print_y, new System.Drawing.StringFormat());
							e.Graphics.DrawString(be.Tiebreaker3.ToString().PadLeft(3, ' '), this.printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 150, print_y, new System.Drawing.StringFormat());
						}

						// Dropped enrollees show the localized yes word followed by their drop
						// round in brackets.
						if (be.DropFlag && Globals.CurTournament.print_preferences.standings_includedrops && !Globals.CurTournament.IsSingleElimRandomPairings)
						{
							e.Graphics.DrawString(string.Format("{0} ({1})", yes_string, be.DropRound), printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 200, print_y, new System.Drawing.StringFormat());
						}
						print_y += line_height;
					}
				}
				// The cursor advances for filtered rows too, so they are consumed without using
				// page space.
				this.current_player_index++;
			}

			e.HasMorePages = (current_player_index < max_player_count);
			current_page++;
			this.Cursor = prevCursor;
		}

		/// <summary>
		/// Draws playoff pairings for the active round in one of two ways. With up to 32 playoff
		/// entrants it draws a one-page bracket tree with the champion on the right. With more
		/// entrants it lists the matches as text, round by round, over as many pages as needed,
		/// using playoffMatchCount and the playoff_pos counters between pages.
		/// </summary>
		private void printPlayoffBrackets(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Cursor prevCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			Pen drawPen = new Pen(Color.Black);
			SolidBrush drawBrush = new SolidBrush(Color.Black);

			string tableString = objGlobal.GetString("slips_form_table") + " ";

            float print_x;
            float print_y;
            int page_width = e.MarginBounds.Width;
            int page_height = e.MarginBounds.Height - e.MarginBounds.Top;
            // Vertical space kept under the top margin for the tournament name before the first
            // bracket line.
            int table_height = 50;
            float line_height;
	
	        if (MyTournament.PlayoffCount <= 32)
	        {
		        // Load current pairings list
		        MyTournament.LoadPairings(Utility.ConvertToInt(cboRoundToPrint.SelectedItem), true);
    	
		        string byeString			= objGlobal.GetString("pairings_bye");
		        string byeLossString		= objGlobal.GetString("pairings_bye_loss");
		        string byeWinString			= objGlobal.GetString("pairings_bye_win");

		        // The first bracket round has half as many matches as entrants, and the count
		        // halves after each drawn round.
		        int matchCount = MyTournament.PlayoffCount / 2;
		        int rounds = -1;
		
		        // Determine how many rounds
		        switch ( MyTournament.PlayoffCount )
		        {
			        // Number of bracket rounds for each supported field size: 2, 4, 8, 16 or 32
			        // entrants give 1 to 5 rounds. Any other size is drawn as 3 rounds.
			        case 2:
			        {
				        rounds = 1;
				        break;
			        }
			        case 4:
			        {
				        rounds = 2;
				        break;
			        }
			        case 8:
			        {
				        rounds = 3;
				        break;
			        }
			        case 16:
			        {
				        rounds = 4;
				        break;
			        }
			        case 32:
			        {
				        rounds = 5;
				        break;
			        }
			        default:
			        {
				        rounds = 3;
				        break;
			        }
		        }

		        // PlayerNames
		        string player1 = "Player1";
		        string player2 = "Player2";
		        string winner  = "";

		        // Point Locations
		        int y1 = 0;
		        int y2 = 0;
		        int match_x1 = 0;
		        int match_x2 = 0;
		        int name_width = 0;
		        // The width is split into one column per round plus one for the champion. For
		        // example, 3 rounds on a 700-unit width give columns 175 wide.
		        int x_increment = page_width / (rounds + 1);
		        double match_y = 0;
		        int match_offset;
		
		        match_offset = 0;
				
				string tourn_name = MyTournament.ToString();
				print_x = e.MarginBounds.Left + page_width / 2 - e.Graphics.MeasureString(tourn_name, printFont10).Width / 2;
				e.Graphics.DrawString(tourn_name, printFont10, drawBrush, print_x, (float)e.MarginBounds.Top);
		
		        // Rounds are drawn from the widest, leftmost column (j = rounds) down to the final
		        // (j = 1).
		        for(int j = rounds; j > 0; j--)
		        {
			        // Vertical unit for this column. Each match spans two units and matches repeat
			        // every four. With a page_height of 900 and j = 3, the unit is 900 / 16 =
			        // 56.25. At j = 2 it doubles to 112.5, which centres each later match between
			        // the two matches that feed it.
			        match_y = ((page_height)/(Math.Pow(2, (j+1))));

			        match_x1 = e.MarginBounds.Left + (x_increment * (rounds - j));
			        match_x2 = (match_x1 + x_increment);
			        name_width = match_x2 - match_x1 - 2;
			
			        for( int i = 0; i < matchCount; i++)
			        {
				        // For example, at j = 3 match 0 starts 56 units below the title area and
				        // match 1 starts 5 × 56.25 ≈ 281 units below it.
				        y1 = e.MarginBounds.Top + table_height + (int)(match_y * ((i*4)+1));
				        y2 = y1 + (int)(match_y * 2);

				        //Draw outline of table
				        e.Graphics.DrawLine(drawPen, match_x1, y1, match_x2, y1);
				        e.Graphics.DrawLine(drawPen, match_x2, y1, match_x2, y2);
				        e.Graphics.DrawLine(drawPen, match_x1, y2, match_x2, y2);

						// Matches are read from matchList one after another across every round.
						// The list must therefore hold the first-round matches first, then the
						// next round, in bracket order, with an entry for every box drawn.
						Matchup mtch = (Matchup) MyTournament.pairings.matchList[match_offset++];
						// A bye is labelled by the real opponent's games won: 1 gives the bye-win
						// string, 0 the bye-loss string, and any other value the plain bye string.
						if(mtch.enrollee_1.IsBye)
						{
							if(mtch.player2_gameswon == 1)
							{
								player1 = byeWinString;
							}
							else if(mtch.player2_gameswon == 0)
							{
								player1 = byeLossString;
							}
							else
							{
								player1 = byeString;
							}
						}
						else
						{
							player1	= mtch.enrollee_1.FitName((float)(name_width), e.Graphics, this.printFont10).Trim();
						}

						if(mtch.enrollee_2.IsBye)
						{
							if(mtch.player1_gameswon == 1)
							{
								player2 = byeWinString;
							}
							else if(mtch.player1_gameswon == 0)
							{
								player2 = byeLossString;
							}
							else
							{
								player2 = byeString;
							}
						}
						else
						{
							player2	= mtch.enrollee_2.FitName((float)(name_width), e.Graphics, this.printFont10).Trim();
						}
						// Names sit 20 units above the line that closes their side of the match
						// box.
						e.Graphics.DrawString(player1, printFont10, drawBrush, (float)(match_x1 + 5), (float)(y1 - 20));
                		e.Graphics.DrawString(player2, printFont10, drawBrush, (float)(match_x1 + 5), (float)(y2 - 20));

						// Only the final's result names the champion. The side with one game won
						// is taken as the winner, and if neither side has one, no champion is
						// printed.
						if(j == 1)
						{
							if(mtch.player1_gameswon == 1)
							{
								winner = player1;
							}
							else if(mtch.player2_gameswon == 1)
							{
								winner = player2;
							}
						}
			        }

			        matchCount /= 2;
		        }

		        // Draw Title Table
				e.Graphics.DrawLine(drawPen, e.MarginBounds.Right - x_increment, e.MarginBounds.Top + table_height + page_height / 2, e.MarginBounds.Right, e.MarginBounds.Top + table_height + page_height / 2);
				if(winner.Length > 0)
				{
					e.Graphics.DrawString(winner, printFont10, drawBrush, (float)(e.MarginBounds.Right - x_increment + 5), (float)(e.MarginBounds.Top + table_height + page_height / 2 - 20));
				}

		        e.HasMorePages = false;
	        }
	        else
	        {
				// The notice that the field is too large for a bracket is shown once, on the first
				// page only.
				if(this.current_page == 0)
				{
					string bigBracketString = this.objGlobal.GetString("slips_alert_non_bracket");
					string bigBracketLabel = this.objGlobal.GetString("slips_alert_non_bracket_label");

					System.Windows.Forms.MessageBox.Show(bigBracketString, bigBracketLabel, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}

				// Pairings are reloaded on every page, and the returned count decides when the
				// listing ends.
				int pairCount = MyTournament.LoadPairings(Utility.ConvertToInt(cboRoundToPrint.SelectedItem), true);

		        string player1 = "";
		        string player2 = "";
		        bool has_more_pages = true;
		        bool player1_tbd = false;
		        bool player2_tbd = false;

		        string print_string;
		        float fit_text_width;

		        line_height = printFont10.GetHeight(e.Graphics) * 1.20F;

		        float margin_left = (float)e.MarginBounds.Left;
		        float margin_right = (float)e.MarginBounds.Right;
		        print_y = (float)e.MarginBounds.Top;

		        float page_limit = (float)e.MarginBounds.Height + print_y - this.printFont10.GetHeight(e.Graphics);
		        // Three text columns: first player at the left margin, table label at one third of
		        // the width, opponent at half.
		        float print_x_table = page_width / 3 + margin_left;
		        float print_x_winner = page_width / 2 + margin_left;
		        fit_text_width = print_x_table - margin_left;

		        print_string = string.Format("{0} - {1}, {2} {3} - {4} {5}", objGlobal.GetString("slips_head_pairings"), MyTournament.ToString(), objGlobal.GetString("slips_head_playoffs"), "", objGlobal.GetString("slips_head_page"), this.current_page + 1);
		        e.Graphics.DrawString(print_string, printFont12Bold, System.Drawing.Brushes.Black, margin_left, print_y, new System.Drawing.StringFormat());
		        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics) * 2;

		        while ((print_y <= page_limit) && (has_more_pages != false))
		        {
				    // playoffMatchCount keeps its value between pages, so each page continues with
				    // the next match.
				    Matchup mtch = (Matchup) MyTournament.pairings.matchList[playoffMatchCount++];
				    player1_tbd = false;
				    player2_tbd = false;

			        // Round headings come from a countdown. With 64 entrants BeginPrint sets both
			        // counters to 32, and round 1 lists matches 1 to 32 while playoff_pos2 falls
			        // to 0. Match 33 then prints the round 2 heading and sets playoff_pos1 = 16
			        // and playoff_pos2 = 15, so round 2 covers 16 matches. Round 3 then covers 8,
			        // and so on.
			        if (RoundCount == 1)
			        {
				        e.Graphics.DrawString(objGlobal.GetString("slips_head_round") + RoundCount.ToString(), printFont12Bold, System.Drawing.Brushes.Black, margin_left, print_y, new System.Drawing.StringFormat());
				        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
				        e.Graphics.DrawLine(drawPen, margin_left, print_y, margin_right, print_y);
				        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
				        RoundCount++;
			        }
			        if (playoff_pos2 == 0)
			        {
				        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
				        e.Graphics.DrawString(objGlobal.GetString("slips_head_round") + RoundCount.ToString(), printFont12Bold, System.Drawing.Brushes.Black, margin_left, print_y, new System.Drawing.StringFormat());
				        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
				        e.Graphics.DrawLine(drawPen, margin_left, print_y, margin_right, print_y);
				        print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
				        playoff_pos1 = playoff_pos1 / 2;
				        playoff_pos2 = playoff_pos1 - 1;
				        RoundCount++;
			        }
			        else
			        {
				        playoff_pos2--;
			        }

			        // Byes and undetermined entrants are shown by localized labels instead of
			        // names. Both kinds of undetermined entrant mark that side as not yet known.
			        if(mtch.enrollee_1.IsBye)
					{
						player1 = objGlobal.GetString("slips_txt_bye");
					}
					else if(mtch.enrollee_1.IsUndet1)
					{
						player1 = objGlobal.GetString("slips_txt_undetermined");
						player1_tbd = true;
					}
					else if(mtch.enrollee_1.IsUndet2)
					{
						player1 = objGlobal.GetString("slips_txt_undetermined");
						player1_tbd = true;
					}
					else
					{
						player1	= mtch.enrollee_1.FitName(fit_text_width, e.Graphics, this.printFont10).Trim();
					}

					if(mtch.enrollee_2.IsBye)
					{
						player2 = objGlobal.GetString("slips_txt_bye");
					}
					else if(mtch.enrollee_2.IsUndet1)
					{
						player2 = objGlobal.GetString("slips_txt_undetermined");
						player2_tbd = true;
					}
					else if(mtch.enrollee_2.IsUndet2)
					{
						player2 = objGlobal.GetString("slips_txt_undetermined");
						player2_tbd = true;
					}
					else
					{
						player2	= mtch.enrollee_2.FitName(fit_text_width, e.Graphics, this.printFont10).Trim();
					}

			        // A row is skipped only when both sides are undetermined. It still counts
			        // toward the round countdown above.
			        if ((player1_tbd != true) || (player2_tbd != true))
			        {
				        e.Graphics.DrawString(player1, printFont10, System.Drawing.Brushes.Black, margin_left, print_y, new System.Drawing.StringFormat());
				        print_string = mtch.DisplayTable;
				        print_string = tableString.ToString() + print_string.PadLeft(3, ' ') + " vs. ";

				        e.Graphics.DrawString(print_string, printFont10, System.Drawing.Brushes.Black, print_x_table, print_y, new System.Drawing.StringFormat());
				        e.Graphics.DrawString(player2, printFont10, System.Drawing.Brushes.Black, print_x_winner, print_y, new System.Drawing.StringFormat());
				        print_y += (float)line_height;
			        }

			        // The listing ends once every loaded pairing has been read.
			        if (playoffMatchCount < pairCount)
			        {
				        has_more_pages = true;
			        }
			        else
			        {
				        has_more_pages = false;
			        }
		        }
		        e.HasMorePages = has_more_pages;
		        current_page++;
			}

			this.Cursor = prevCursor;
		}
		   
		/// <summary>
		/// Resets the playoff listing state before each pairings job. The round counters matter
		/// only when a playoff is running.
		/// </summary>
		private void printPairings_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) 
		{
			playoffMatchCount = 0;
			if (MyTournament.PlayoffCount > 0)
			{
				RoundCount = 1;
				playoff_pos1 = MyTournament.PlayoffCount / 2;
				playoff_pos2 = playoff_pos1;
			}

		}

		/// <summary>
		/// Prints one page of pairings for the by-player, by-table and by-pod jobs. During a
		/// playoff on the active round it hands the page to printPlayoffBrackets instead. Rows come
		/// from MyTournament.pairings in whatever order the calling Print* method sorted them, and
		/// current_player_index walks that list across pages.
		/// </summary>
		private void printPairings_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			if ((MyTournament.PlayoffCount > 0) && (this.selectedRound == Globals.CurTournament.ActiveRound))
			{
				this.printPlayoffBrackets(sender, e);
				return;
			}

			Cursor prevCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			float line_height    = this.printFont10.GetHeight(e.Graphics) * 1.20F;
            float print_x        = e.MarginBounds.Left;
            float print_y        = e.MarginBounds.Top;
            // The pod column appears only when pods exist and the active round is being printed.
            // Otherwise podIndicator is empty, so it takes no width.
            bool isPodIndicatorVisible = (Globals.CurTournament.PodCount > 0) && (this.selectedRound == Globals.CurTournament.ActiveRound);
            string podIndicator = isPodIndicatorVisible ? this.objGlobal.GetString("slips_col_pod") + "  " : "";
            string tableIndicator = this.objGlobal.GetString("export_html_table") + "  ";
            // The "(99 wins" text is never printed. It is measured as the widest win-count suffix
            // a name can carry.
            string winsIndicator = " (99" + this.objGlobal.GetString("slips_txt_wins");
            string vsIndicator = this.objGlobal.GetString("manual_pair_txt_vs") + " ";

			float x_pod = print_x;
            float x_table = x_pod + Utility.MeasureDisplayStringWidth(e.Graphics, podIndicator, printFont10);
			float x_player = x_table + Utility.MeasureDisplayStringWidth(e.Graphics, tableIndicator, printFont10);
            float winsWidth = Utility.MeasureDisplayStringWidth(e.Graphics, winsIndicator, printFont10);
            float vsWidth = Utility.MeasureDisplayStringWidth(e.Graphics, vsIndicator, printFont10);
            // Column layout: names get winsOffset units, then the suffix width, then "vs". For
            // example, with remainingWidth 500 and winsWidth 60, winsOffset is 190. The "vs"
            // starts at x_player + 250 and the opponent column right after it.
            float remainingWidth = e.MarginBounds.Right - (x_player + vsWidth);
            float winsOffset = remainingWidth/2 - winsWidth;

            float x_name1 = x_player + winsOffset;
			float x_name2 = x_name1 + winsWidth + vsWidth;

            float page_limit = (float)e.MarginBounds.Height + print_y - printFont10.GetHeight(e.Graphics);
            bool has_more_pages = true;

            string copyTypeString = null;
            // Any other format value leaves the title empty, and the header then shows only the
            // separator and the tournament name.
            if (pairings_format == 1)
            {
                copyTypeString = this.objGlobal.GetString("print_option_cbxPairingsByPlayer");
            }
            else if (pairings_format == 2)
            {
                copyTypeString = this.objGlobal.GetString("print_option_cbxPairingsByTable");
            }
            else if (pairings_format == 3)
            {
                copyTypeString = this.objGlobal.GetString("slips_options_pairings_by_pod");
            }

            string pageHeader = string.Format("{0} - {1}", copyTypeString, MyTournament.ToString());
			e.Graphics.DrawString(pageHeader, printFont12Bold, System.Drawing.Brushes.Black, print_x, print_y, new StringFormat());
			print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);

			pageHeader = string.Format("{0} {1} - {2} {3}",
                                                        objGlobal.GetString("slips_head_round"),
                                                        this.selectedRound,
                                                        objGlobal.GetString("slips_head_page"),
                                                        this.current_page + 1);
            
			e.Graphics.DrawString(pageHeader, printFont12Bold, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
            print_y += (float)this.printFont12Bold.GetHeight(e.Graphics);
            print_y += line_height;


            // ";" is the resting value of both letters until a custom range is read.
            string startBreak = ";";
            string endBreak   = ";";
                        string pageBreakDisplay = " ";
			// With custom page breaks, the current range's first letters are upper-cased, put in
			// order ("r-n" becomes "N-R") and printed very large, centred at the top of the page.
			// Any exception, for example an empty range list, turns the option off for the rest of
			// the run.
			if (chkPairingsPlayerCustomPagebreaks.Checked)
			{
                try
                {
                    ArrayList tempArray = (ArrayList)arrayPageBreaks[0];
                    startBreak = tempArray[0].ToString().ToUpper().Substring(0, 1);
                    endBreak = tempArray[1].ToString().ToUpper().Substring(0, 1);

                    if (startBreak.CompareTo(endBreak) > 0)
                    {
                        string swapString = endBreak;
                        endBreak = startBreak;
                        startBreak = swapString;
                    }
                    string pageRange = startBreak + "-" + endBreak;
                    float pageRangeWidth = Utility.MeasureDisplayStringWidth(e.Graphics, pageRange, printFont72Bold);
                    float startPageRangeLineX = print_x + (e.MarginBounds.Width - pageRangeWidth) / 2;
                    e.Graphics.DrawString(pageRange, printFont72Bold, System.Drawing.Brushes.Black, startPageRangeLineX, print_y, new System.Drawing.StringFormat());

                    print_y += (float)this.printFont72Bold.GetHeight(e.Graphics);
                    print_y += line_height;
                }
                catch (Exception)
                {
                    chkPairingsPlayerCustomPagebreaks.Checked = false;
                }
            }

			// While a next range exists, its first letter ends this page. With "A-G,H-M", the
			// first page stops at the first name starting with H.
			if (arrayPageBreaks.Count > 1)
			{
				ArrayList tempArray = (ArrayList)arrayPageBreaks[1];
				endBreak = tempArray[0].ToString().ToUpper().Substring(0, 1);
			}

            if (isPodIndicatorVisible)
                e.Graphics.DrawString(this.objGlobal.GetString("slips_col_pod"), printFont10, System.Drawing.Brushes.Black, x_pod, print_y, new System.Drawing.StringFormat());
            e.Graphics.DrawString(this.objGlobal.GetString("export_html_table"), printFont10, System.Drawing.Brushes.Black, x_table, print_y, new System.Drawing.StringFormat());
            e.Graphics.DrawString(this.objGlobal.GetString("export_html_player"), printFont10, System.Drawing.Brushes.Black, x_player, print_y, new System.Drawing.StringFormat());
            e.Graphics.DrawString(this.objGlobal.GetString("export_html_opponent"), printFont10, System.Drawing.Brushes.Black, x_name2, print_y, new System.Drawing.StringFormat());
			print_y += (float)this.printFont10.GetHeight(e.Graphics) * 1.5f;

			while ((print_y <=page_limit) && (has_more_pages != false))
			{
                // Rows are printed only when the first enrollee has a valid ID and dropped before
                // the active round.
                if (MyTournament.pairings.matchList.Count >= current_player_index)
                {
                    Matchup mtch = (Matchup)MyTournament.pairings.matchList[current_player_index];
                    if (Globals.PID.IsValidID(mtch.enrollee_1)
                        && mtch.enrollee_1.DropRound < this.MyTournament.ActiveRound)
                    {
                        // First letter of the first enrollee's name, compared with the page's end
                        // letter.
                        pageBreakDisplay = mtch.enrollee_1.ToString().ToUpper().Substring(0, 1);

                        // Reaching the end letter discards the current range and pushes print_y
                        // past the limit so the page ends. The index is not advanced, so this row
                        // opens the next page under the next range.
                        if (chkPairingsPlayerCustomPagebreaks.Checked && pageBreakDisplay.CompareTo(endBreak) >= 0 && arrayPageBreaks.Count > 1)
                        {
                            arrayPageBreaks.RemoveAt(0);
                            print_y = (page_limit + 1);
                            break;
                        }
						string podDisplay = "";
						if (isPodIndicatorVisible && (mtch.enrollee_1.GetType() == typeof(PlayerClass)))
						{
							// Pod value 49999 prints the localized not-applicable string, 50000
							// and 0 print nothing, and any other value prints as a number.
							switch (mtch.player1.DraftPod)
	                        {
		                        case Globals.UNASSIGNED_DRAFT_POD:
			                        {
				                        podDisplay = this.objGlobal.GetString("pod_number_n_a");
				                        break;
			                        }
		                        case Globals.DROPPED_PLAYER_POD:
		                        case 0:
			                        {
				                        podDisplay = "";
				                        break;
			                        }
		                        default:
			                        {
				                        podDisplay = mtch.player1.DraftPod.ToString();
				                        break;
			                        }
	                        }
						}
                        // Table numbers are right-aligned in three characters. Any pairing with a
                        // bye shows "*" instead.
                        string tableDisplay = string.Format("{0,3}", mtch.DisplayTable);
                        if (mtch.enrollee_1.IsBye || mtch.enrollee_2.IsBye)
                        {
                            tableDisplay = "*";
                        }

						e.Graphics.DrawString(podDisplay, printFont10, System.Drawing.Brushes.Black, x_pod, print_y, new System.Drawing.StringFormat());
						e.Graphics.DrawString(tableDisplay, printFont10, System.Drawing.Brushes.Black, x_table, print_y, new System.Drawing.StringFormat());
                        

                        {
                            // Names are cut to winsOffset so the win suffix and "vs" columns line
                            // up on every row.
                            string playerName = mtch.enrollee_1.FitName(winsOffset, e.Graphics, this.printFont10).Trim();
                            string player1 = "";
                            // Round 1 shows names only. Later rounds add the match points with the
                            // singular win word for 1 or less and the plural above that, for
                            // example "Name (3 wins".
                            if (this.selectedRound == 1)
                            {
                                player1 = playerName;
                            }
                            else
                            {
                                string player1Win = mtch.enrollee_1.MatchPts > 1 ? objGlobal.GetString("slips_txt_wins") : objGlobal.GetString("slips_txt_win");
                                player1 = string.Format("{0} ({1}{2}", playerName, mtch.enrollee_1.MatchPts, player1Win);
                            }

                            // Without a valid opponent, the row uses the localized has-bye format
                            // around the player text and prints no opponent column.
                            if (Globals.PID.IsValidID(mtch.enrollee_2))
                            {
                                playerName = mtch.enrollee_2.FitName(winsOffset, e.Graphics, this.printFont10).Trim();
                                string player2 = "";
                                if (this.selectedRound == 1)
                                {
                                    player2 = playerName;
                                }
                                else
                                {
                                    string player2Win = mtch.enrollee_2.MatchPts > 1 ? objGlobal.GetString("slips_txt_wins") : objGlobal.GetString("slips_txt_win");
                                    player2 = string.Format("{0} ({1}{2}", playerName, mtch.enrollee_2.MatchPts, player2Win);
                                }

                                e.Graphics.DrawString(player1, printFont10, System.Drawing.Brushes.Black, x_player, print_y, new System.Drawing.StringFormat());
                                e.Graphics.DrawString(vsIndicator, printFont10, System.Drawing.Brushes.Black, x_name1 + winsWidth, print_y, new System.Drawing.StringFormat());
                                e.Graphics.DrawString(player2, printFont10, System.Drawing.Brushes.Black, x_name2, print_y, new System.Drawing.StringFormat());
                            }
                            else
                            {
                                player1 = string.Format(objGlobal.GetString("slips_pairings_has_bye"), player1);
                                e.Graphics.DrawString(player1, printFont10, System.Drawing.Brushes.Black, x_player, print_y, new System.Drawing.StringFormat());
                            }
                        }
						print_y += line_height;
                    }
                    current_player_index++;
				    // The job ends after the last pairing, even when the page has space left.
				    has_more_pages = (current_player_index < MyTournament.pairings.matchList.Count);
                }
			}

			e.HasMorePages = has_more_pages;
			current_page++;
            this.Cursor = prevCursor;
        }//end printPairings_PrintPage()

		/// <summary>
		/// The page handler reads the announcement, sheet-cutter and judge-signature choices from
		/// the preferences, so they are stored here first. Pages hold four slips each: 10 matches
		/// need (10 + 3) / 4 = 3 pages.
		/// </summary>
		private void printSlips_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			Globals.CurTournament.print_preferences.announcement = this.txtAnnouncement.Text;
			Globals.CurTournament.print_preferences.resultslips_sheetcutter = this.checkUseCutSheets.Checked;
			Globals.CurTournament.print_preferences.resultslips_judgesignature = this.checkBoxIncludeJudgeLine.Checked;
			this.current_page = 0;
			this.max_page_count = ((MyPairings.Length + 3) / 4);
		}

		/// <summary>
		/// Draws up to four result slips per page. Each slip has the table, tournament and round,
		/// the announcement, winner boxes, optional goal boxes, drop boxes and signature lines. The
		/// sheet-cutter order spreads consecutive matches across the pages so cut stacks come out
		/// in table order.
		/// </summary>
		private void printSlips_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Cursor prevCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			float line_height = printFont10.GetHeight(e.Graphics);
			float print_x = e.MarginBounds.Left;
			float print_y = e.MarginBounds.Top;
			float print_name_x = print_y;										// Moving down name length of line
			//draw region pen
			Pen drawBigPen = new Pen(Brushes.Black, 2);								// Set pen for slips
			float boxSize	 = 20;													//size of goal boxes
			
			//headers
			string p_round = this.objGlobal.GetString("slips_head_round") + " " + MyTournament.ActiveRound;
			string p_tourn_name = MyTournament.ToString();
			string p_table = this.objGlobal.GetString("slips_form_table");
			string p_winner = this.objGlobal.GetString("slips_form_winner");
			string p_drop = this.objGlobal.GetString("slips_form_drop");
			string p_judge_name_line = "______________________";
			float match_offset;
			string p_judge_sig = objGlobal.GetString("penalty_col_judge");
			string p_goal      = string.Format("{0}:", objGlobal.GetString("tourn_options_goals"));

			float printer_center_x;
			float printer_right_x;
			float printer_drop_width;
			float printer_right_margin;
			float printer_middle_margin;
			float printer_left_margin;
			float p_player_sig_x;
			float p_winner_box_x;
			float p_drop_box_x;
			float p_judge_sig_x;
			int match_index_offset = 0;
			float goal_print_offset;
			float goal_box_width = boxSize;
			float goal_string_width;
			float player_box_x;

			//set mark for sheetcutter
			printer_center_x = e.MarginBounds.Left + e.MarginBounds.Width / 2 - e.Graphics.MeasureString(p_tourn_name, printFont10).Width / 2;
			printer_right_x = e.MarginBounds.Left + e.MarginBounds.Width - e.Graphics.MeasureString(p_round, printFont10).Width;
			printer_drop_width = e.Graphics.MeasureString(p_drop, printFont10).Width;
			// The drop label is placed so the label and the 20-unit box at the right edge fit with
			// 30 units of spacing.
			printer_right_margin = e.MarginBounds.Left + e.MarginBounds.Width - printer_drop_width - 30;
			printer_middle_margin = e.MarginBounds.Left + e.MarginBounds.Width / 3 - 10;
			printer_left_margin = e.MarginBounds.Left + 50;
			match_offset = e.MarginBounds.Left + e.MarginBounds.Width / 3 + 50;
			p_player_sig_x = e.MarginBounds.Left + 2 * e.MarginBounds.Width / 3 + 50;

			p_winner_box_x = printer_middle_margin + 25;
			p_drop_box_x = p_winner_box_x + 15 + e.Graphics.MeasureString(p_goal, printFont10).Width;
			p_judge_sig_x = printer_right_margin - 40;
			float p_goal_width = p_judge_sig_x - p_drop_box_x;

			// Space left after the goal boxes is shared among the gaps between goals. With 400
			// units of goal width and 3 goals: 400 − 60 = 340, divided by 2 gives 170, so goal i
			// starts at p_drop_box_x + i × 190. With a single goal no division happens.
			goal_string_width = p_goal_width - MyTournament.Goals.Count * goal_box_width;
			if (MyTournament.Goals.Count > 1)
			{
				goal_string_width = goal_string_width/(MyTournament.Goals.Count - 1);
			}

			//set counter
			for (int print_count = 0; print_count < 4; print_count++)
			{
				// Sheet-cutter order: slot s on page p shows match max_page_count × s + p. With 10
				// matches over 3 pages, page 0 prints 0, 3, 6, 9, page 1 prints 1, 4, 7, and page
				// 2 prints 2, 5, 8. Otherwise pages hold consecutive matches, page × 4 + slot.
				if(Globals.CurTournament.print_preferences.resultslips_sheetcutter)
				{
					match_index_offset = this.max_page_count * print_count + this.current_page;
				}
				else
				{
					match_index_offset = this.current_page * 4 + print_count;
				}

				// An index past the last match ends this page's slot loop.
				if (match_index_offset >= this.MyPairings.Length) {
					print_count = 4;
				} 
				else if (this.MyPairings.matchList.Count >= match_index_offset)
				{
					Matchup mtch = (Matchup) this.MyPairings.matchList[match_index_offset];

					//print names
					string p_player1 = mtch.enrollee_1.FitName(printer_middle_margin - e.MarginBounds.Left, e.Graphics, this.printFont10).Trim();
					string p_player2 = mtch.enrollee_2.FitName(printer_middle_margin - e.MarginBounds.Left, e.Graphics, this.printFont10).Trim();

					// Each slip starts where the previous one ended, so slips are as tall as their
					// content.
					print_name_x = print_y;

					//draw line if first match on page
					if (print_count == 0)
					{
						// Only the top slip draws a leading cut line. Each slip draws its own
						// bottom line.
						e.Graphics.DrawLine(new Pen(Brushes.Black, 1), e.MarginBounds.Left / 2, print_name_x, e.MarginBounds.Left + e.MarginBounds.Width, print_name_x);
						print_name_x += line_height;
					}

					//print table # and tournament name
					print_name_x += (float)(line_height * 0.5);
					string print_string = p_table + mtch.DisplayTable;
					e.Graphics.DrawString(print_string, printFont10, Brushes.Black, e.MarginBounds.Left, print_name_x, new StringFormat());
					e.Graphics.DrawString(p_tourn_name, this.printFont10, Brushes.Black, printer_center_x, print_name_x, new StringFormat());
					e.Graphics.DrawString(p_round, printFont10, Brushes.Black, printer_right_x, print_name_x, new StringFormat());
					print_name_x += (float)(line_height * 1.5);

					//print announcement
					if (Globals.CurTournament.print_preferences.announcement != "")
					{
						e.Graphics.FillRectangle(Brushes.LightGray, (float)e.MarginBounds.Left, print_name_x, (float)e.MarginBounds.Width, line_height);
						e.Graphics.DrawString(Globals.CurTournament.print_preferences.announcement, printFont10Itl, Brushes.Black, (float)e.MarginBounds.Left, print_name_x, new StringFormat());
					}
					print_name_x += (float)(line_height * 1.5);
				
					//print goal header
					if (MyTournament.Goals.Count == 0) 
					{
						e.Graphics.DrawString(p_winner, printFont10, Brushes.Black, printer_middle_margin - e.Graphics.MeasureString(p_winner, printFont10).Width / 2, print_name_x, new StringFormat());
					}
					else
					{
						e.Graphics.DrawString(p_winner, printFont10, Brushes.Black, e.MarginBounds.Left, print_name_x, new StringFormat());
						e.Graphics.DrawString(p_goal, printFont10, Brushes.Black, p_winner_box_x, print_name_x, new StringFormat());
						for (int i = 0; i < MyTournament.Goals.Count; i++)
						{
							goal_print_offset = p_drop_box_x + (i * goal_box_width) + i * goal_string_width;
							string p_real_goal = MyTournament.Goals[i].ToString();
							// Each goal name is cut to its box and gap width less 10 units, so it
							// ends before the next goal's column.
							p_real_goal = FitString(p_real_goal, e.Graphics, printFont10, (goal_box_width + goal_string_width - 10));
							e.Graphics.DrawString(p_real_goal, printFont10, Brushes.Black, goal_print_offset, print_name_x, new StringFormat());
						}
					}

					print_name_x += (float)(line_height * 1.5);

					//print player1 name
					if (MyTournament.Goals.Count == 0)
					{
						e.Graphics.DrawString(p_player1, printFont10, Brushes.Black, printer_middle_margin - e.Graphics.MeasureString(p_player1, printFont10).Width, print_name_x, new StringFormat());
						e.Graphics.DrawRectangle(drawBigPen, printer_middle_margin, print_name_x, boxSize, boxSize);
					} 
					else 
					{
						e.Graphics.DrawRectangle(drawBigPen, e.MarginBounds.Left, print_name_x, boxSize, boxSize);
						e.Graphics.DrawString(p_player1, printFont10, Brushes.Black, e.MarginBounds.Left + boxSize + 5, print_name_x, new StringFormat());

						for (int i = 0; i < MyTournament.Goals.Count; i++)
						{
							player_box_x = p_drop_box_x + (i * goal_box_width) + i * goal_string_width;
							e.Graphics.DrawRectangle(drawBigPen, player_box_x, print_name_x, boxSize, boxSize);
							// A pre-crossed box marks a goal the enrollee already completed, as
							// tested by HasCompletedGoal returning zero or more.
							if (mtch.enrollee_1.HasCompletedGoal(MyTournament.Goals[i].ToString()) >= 0)
							{
								e.Graphics.DrawLine(drawBigPen, player_box_x, print_name_x, player_box_x + boxSize, print_name_x + boxSize);
								e.Graphics.DrawLine(drawBigPen, player_box_x + boxSize, print_name_x, player_box_x, print_name_x + boxSize);
							}
						}
					}

					e.Graphics.DrawString(p_drop, printFont10, Brushes.Black, printer_right_margin, print_name_x, new StringFormat());
					// The drop box always sits flush with the right margin.
					e.Graphics.DrawRectangle(drawBigPen, e.MarginBounds.Left + e.MarginBounds.Width - boxSize, print_name_x, boxSize, boxSize);

					print_name_x += (float)(line_height * 2);
			
					//print player2 name

					if (MyTournament.Goals.Count == 0)
					{
						e.Graphics.DrawString(p_player2, printFont10, Brushes.Black, printer_middle_margin - e.Graphics.MeasureString(p_player2, printFont10).Width, print_name_x, new StringFormat());
						e.Graphics.DrawRectangle(drawBigPen, printer_middle_margin, print_name_x, boxSize, boxSize);
					} 
					else 
					{
						e.Graphics.DrawRectangle(drawBigPen, e.MarginBounds.Left, print_name_x, boxSize, boxSize);
						e.Graphics.DrawString(p_player2, printFont10, Brushes.Black, e.MarginBounds.Left + boxSize + 5, print_name_x, new StringFormat());
						for (int i = 0; i < MyTournament.Goals.Count; i++)
						{
							e.Graphics.DrawRectangle(drawBigPen, p_drop_box_x + (i * goal_box_width) + i * goal_string_width, print_name_x, boxSize, boxSize);

							player_box_x = p_drop_box_x + (i * goal_box_width) + i * goal_string_width;
							e.Graphics.DrawRectangle(drawBigPen, player_box_x, print_name_x, boxSize, boxSize);
							if (mtch.enrollee_2.HasCompletedGoal(MyTournament.Goals[i].ToString()) >= 0)
							{
								e.Graphics.DrawLine(drawBigPen, player_box_x, print_name_x, player_box_x + boxSize, print_name_x + boxSize);
								e.Graphics.DrawLine(drawBigPen, player_box_x + boxSize, print_name_x, player_box_x, print_name_x + boxSize);
							}
						}
					}

					e.Graphics.DrawString(p_drop, printFont10, Brushes.Black, printer_right_margin, print_name_x, new StringFormat());
					e.Graphics.DrawRectangle(drawBigPen, e.MarginBounds.Left + e.MarginBounds.Width - boxSize, print_name_x, boxSize, boxSize);
					
					print_name_x += (float)(line_height * 3);

					//print signiture lines
					e.Graphics.DrawString(p_judge_name_line, printFont10, Brushes.Black, printer_left_margin, print_name_x, new StringFormat());
					e.Graphics.DrawString(p_judge_name_line, printFont10, Brushes.Black, match_offset, print_name_x, new StringFormat());
					// Player signature lines are always printed. The judge line and its caption
					// appear only when the judge signature option is on.
					if (Globals.CurTournament.print_preferences.resultslips_judgesignature)
					{
						e.Graphics.DrawString(p_judge_name_line, printFont10, Brushes.Black, p_player_sig_x, print_name_x, new StringFormat());
					}

					print_name_x += (float)line_height;
					e.Graphics.DrawString(p_player1, printFont10, Brushes.Black, (printer_left_margin + boxSize), print_name_x, new StringFormat());
					e.Graphics.DrawString(p_player2, printFont10, Brushes.Black, (match_offset + boxSize), print_name_x, new StringFormat());
					if(Globals.CurTournament.print_preferences.resultslips_judgesignature)
					{
						e.Graphics.DrawString(p_judge_sig, printFont10, Brushes.Black, (p_player_sig_x + boxSize), print_name_x, new StringFormat());
					}

					print_name_x += (float)(line_height * 1.5);
					e.Graphics.DrawLine(new Pen(Brushes.Black, 1), e.MarginBounds.Left / 2, print_name_x, e.MarginBounds.Left + e.MarginBounds.Width, print_name_x);

					//increment pictch counter
					print_y = print_name_x + line_height;
				}
			}
			this.current_page ++;
			e.HasMorePages = (current_page < max_page_count);
			this.Cursor = prevCursor;
		} //end printSlips_PrintPage

		/// <summary>
		/// Prints one page of grand-melee standings: rank, grand-melee points and name, plus a drop
		/// marker when drops are included. Rank state is carried between pages as in the normal
		/// standings.
		/// </summary>
		private void printGrandMelee_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Cursor prevCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			float line_height = this.printFont10.GetHeight(e.Graphics) * 1.20F;
            float print_x = (float)e.MarginBounds.Left;
            float print_y = (float)e.MarginBounds.Top;

			this.Cursor = Cursors.WaitCursor;

            float page_limit = (float)e.MarginBounds.Height + print_y - printFont10.GetHeight(e.Graphics);
            float print_x_midpoint = (float)e.MarginBounds.Width / 2 + print_x;

			string print_string = objGlobal.GetString("slips_head_grand_melee");
			// When TournamentTypeID is 7 the plain standings title is used instead of the
			// grand-melee title.
			if(MyTournament.TournamentTypeID == 7)
			{
				print_string = objGlobal.GetString("slips_head_standings");
			}
			print_string = string.Format("{0} - {1} {2}", print_string, objGlobal.GetString("slips_head_page"), this.current_page + 1);
			e.Graphics.DrawString(print_string, printFont12Bold, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
			print_y += (float)this.printFont12Bold.GetHeight(e.Graphics) * 2;

			//Print All column Headers
			e.Graphics.DrawString(objGlobal.GetString("export_html_rank"), printFont10, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_grand_melee_points"), printFont10, System.Drawing.Brushes.Black, print_x + 50, print_y, new System.Drawing.StringFormat());
			e.Graphics.DrawString(objGlobal.GetString("slips_col_player"), this.printFont10, System.Drawing.Brushes.Black, print_x + 100, print_y, new System.Drawing.StringFormat());
			
			print_y += (float)this.printFont10.GetHeight(e.Graphics);
			
			//Print player or team standings within metrics
			int r = this.last_rank;
			// The drop marker comes from a different resource key than the one the normal
			// standings use.
			string yes_string = objGlobal.GetString("tab2_chk_drop1");
			while ((print_y <= page_limit) && (current_player_index < max_player_count))
			{
				if (this.MyTournament.players.playerList.Count >= this.current_player_index)
				{
					BaseEnrolleeClass be = (BaseEnrolleeClass)this.MyTournament.players.GetPlayer(this.current_player_index);
					//only print teams if they are eligable to win
					//or if print eveyr team BUT player als has not dropped by this round
					if ((Globals.CurTournament.print_preferences.standings_includedrops || !be.DropFlag)
						&& !be.Disqualified)
					{
						//check if the 2 enrollees have the same score, if so, insert the same rank and leave the current rank the name.
						if (this.last_player == null || be.GrandMeleePoints < this.last_player.GrandMeleePoints)
						{
							r = r + rank_count;
							this.last_rank = r;
							rank_count = 1;
						}
						else
						{
							rank_count++;
						}
						this.last_player = be;

						e.Graphics.DrawString(r.ToString().PadLeft(3, ' '), printFont10, System.Drawing.Brushes.Black, print_x, print_y, new System.Drawing.StringFormat());
						e.Graphics.DrawString(be.GrandMeleePoints.ToString().PadLeft(3, ' '), printFont10, System.Drawing.Brushes.Black, (print_x + 50), print_y, new System.Drawing.StringFormat());
						e.Graphics.DrawString(be.ToString(), printFont10, System.Drawing.Brushes.Black, (print_x + 100), print_y, new System.Drawing.StringFormat());


						if (be.DropFlag && Globals.CurTournament.print_preferences.standings_includedrops && !Globals.CurTournament.IsSingleElimRandomPairings)
						{
							e.Graphics.DrawString(yes_string, printFont10, System.Drawing.Brushes.Black, print_x_midpoint + 200, print_y, new System.Drawing.StringFormat());
						}
						print_y += line_height;
					}
					this.current_player_index++;
				}
			}

			e.HasMorePages = (current_player_index < max_player_count);
			current_page++;
			this.Cursor = prevCursor;
		}

		/// <summary>
		/// Loads and sorts the players for grand-melee standings and resets the ranking state. If
		/// no printer is chosen yet, the printer dialog is opened from here.
		/// </summary>
		private void printGrandMelee_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			this.MyTournament.LoadPlayers(true, -1);
			this.MyTournament.players.SortbyGrandMeleePoints();
			this.max_player_count = this.MyTournament.players.Count;
			this.last_player = null;
			this.current_player_index = 0;
			this.last_rank = 0;
			this.rank_count = 1;
			this.current_page = 0;

			if(this.printer == null)
			{
				this.SelectPrinter();
			}
		}

		/// <summary>
		/// Prints one standings pass, optionally limited to an age range. It stores the filter and
		/// drop settings, loads the players or teams as of the last fully reported round, computes
		/// tiebreakers, sorts by points and prints. PrintAllStandings calls it once for everyone
		/// and once for each youth group.
		/// </summary>
		private void PrintStandings(int min_age, int max_age)
		{
			standings_min_age = min_age;
			standings_max_age = max_age;
			
			// Single-elimination random pairing events always include drops.
			if (this.MyTournament.IsSingleElimRandomPairings)
            {
				Globals.CurTournament.print_preferences.standings_includedrops = true;
			}
            else
            {
				Globals.CurTournament.print_preferences.standings_includedrops = this.checkBoxIncludeDrops.Checked;
			}
			
			// A youth pass keeps the header that PrintAllStandings set for its age group.
			if (min_age == -1 && Globals.CurTournament.print_preferences.standings_includedrops) 
            {
				standings_header = objGlobal.GetString("slips_head_standings_with_drops");
			}
            else if (min_age == -1)
            {
				standings_header = objGlobal.GetString("slips_head_standings");
			}

			this.Cursor = Cursors.WaitCursor;

			// When the active round still has unreported matches, standings are taken from the
			// round before. For example, printing round 4 with open matches shows the results
			// after round 3.
			int print_round = Utility.ConvertToInt(this.cboRoundToPrint.SelectedItem);
			//if the most current round has not been completely graded
			if (this.MyTournament.outstandingMatches > 0 && print_round == this.MyTournament.ActiveRound)
            {
				print_round--;											//BASED on latest posted round
			}

			if (this.MyTournament.IsTeamEvent)
            {
				this.MyTeams = new TeamList();
				this.MyTeams.Load(this.MyTournament.TournamentID, true, print_round);
				this.MyTeams.CalcTieBreakers();
				this.MyTeams.SortByPoints();

				this.max_player_count = this.MyTeams.TotalTeams;
			}
            else
            {
				this.MyPlayers = new PlayerList();
				this.MyPlayers.Load(this.MyTournament.TournamentID, true, print_round);
                PlayerClass print_player;
				// Seat assignments are copied from the live tournament by player ID. Players not
				// found there keep the value they were loaded with.
				foreach (PlayerClass p in this.MyPlayers.playerList)
				{
                    print_player = Globals.CurTournament.players.Find(p.ID);
                    if (print_player != null)
                    {
                        p.FixedSeat = print_player.FixedSeat;
                    }
                }

				// Tiebreakers must be computed before sorting, because the point sort and
				// CompareRank rely on them.
				this.MyPlayers.CalcTieBreakers();
				this.MyPlayers.SortByPoints();
				this.max_player_count = this.MyPlayers.Count;
			}

			this.current_player_index = 0;
            this.last_rank = 0;
            this.rank_count = 1;

			if(this.printer == null)
			{
				this.SelectPrinter();
			}

            // current_page is reset only when printing really starts. A cancelled dialog leaves
            // the state alone.
            if (this.printer != null)
            {
                this.current_page = 0;
                this.printStandings.Print();
            }

			// The lists are dropped once Print returns, so each pass loads fresh data.
			this.MyPlayers = null;
			this.MyTeams = null;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Grand-melee events print only their points table. Other events print the full standings,
		/// then one extra pass for each youth group ticked in the menu while the youth option is
		/// on. The passes use ages 0–12, 0–14 and 15–18.
		/// </summary>
		private void PrintAllStandings()
		{
			if (Globals.CurTournament.IsGrandMeleeStyle)
			{
				this.printGrandMelee.Print();
			}
			else
			{
				this.PrintStandings(-1, -1);
				if (chkStandingsIncludeYouth.Checked)
				{
					if(menuStandingsUnder13.Checked)
					{
						if (Globals.CurTournament.print_preferences.standings_includedrops)
						{
							standings_header = objGlobal.GetString("slips_head_standings_12_under_with_drops");
						}
						else
						{
							standings_header = objGlobal.GetString("slips_head_standings_12_under");
						}
						this.PrintStandings(0, 12);
					}

					if(menuStandingsUnder15.Checked)
					{
						if (Globals.CurTournament.print_preferences.standings_includedrops)
						{
							standings_header =  objGlobal.GetString("slips_head_standings_14_under_with_drops");
						}
						else
						{
							standings_header = objGlobal.GetString("slips_head_standings_14_under");
						}
						this.PrintStandings(0, 14);
					}

					if(menuStandings1518.Checked)
					{
						if (Globals.CurTournament.print_preferences.standings_includedrops)
						{
							standings_header = objGlobal.GetString("slips_head_standings_15_18_with_drops");
						}
						else
						{
							standings_header = objGlobal.GetString("slips_head_standings_15_18");
						}
						this.PrintStandings(15, 18);
					}
				}
			}
		}

		/// <summary>
		/// Prints pairings in name order, with team pairings split into individual rows. Before
		/// printing it parses the custom letter ranges when page breaks are on. Players and seats
		/// are loaded for the last fully reported round, and the pairings for the selected round.
		/// </summary>
		public void PrintByPlayer()
		{
			this.pairings_format = 1;
			int print_round = Utility.ConvertToInt(cboRoundToPrint.SelectedItem);

			// The round is moved back by one while the active round has unreported matches, as in
			// the standings.
			if (this.MyTournament.outstandingMatches > 0 && print_round == this.MyTournament.ActiveRound) {
				print_round -= 1;
			}

			this.MyTournament.LoadPlayers(true, print_round);
            PlayerClass print_player;
			foreach (PlayerClass p in this.MyTournament.players.playerList)
			{
                print_player = Globals.CurTournament.players.Find(p.ID);
                if (print_player != null)
                {
                    p.FixedSeat = print_player.FixedSeat;
                }
            }

            this.MyTournament.LoadTeams(true, this.selectedRound - 1);
            TeamClass print_team;
            foreach (TeamClass t in this.MyTournament.Teams)
            {
                print_team = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(t.ID));
                if (print_team != null)
                {
                    t.FixedSeat = print_team.FixedSeat;
                }
            }
			this.MyTournament.LoadPairings(selectedRound, false);
			
			if (this.MyTournament.IsTeamEvent)
			{
				this.MyTournament.pairings = this.MyTournament.TeamPairingsToIndividual();
			}
			// Name order is what makes the letter ranges work, because the page handler breaks
			// when a name's first letter reaches the next range.
			this.MyTournament.pairings.SortByName();

            if (this.chkPairingsPlayerCustomPagebreaks.Checked)
            {

                this.arrayPageBreaks.Clear();

                // A null parse result leaves the list empty. The page handler then turns the
                // custom breaks off on its first page.
                ArrayList tempArray = Utility.ParseCustomPageBreakString(this.txtSplitPairingsCustom.Text);
                if (tempArray != null)
                {
                    this.arrayPageBreaks = tempArray;
                }
            }

			// Nothing prints, and no printer dialog opens, when the round has no pairings.
			if (this.MyTournament.pairings.Length > 0) 
			{
				this.current_player_index = 0;
				if (this.printer == null) 
				{
					this.SelectPrinter();
				}

				if (this.printer != null)
				{
					this.current_page = 0;
					this.printPairings.Print();
				}
			}
		}

		private void PrintByTable()
		{
            // Clearing the ranges means no letter break can end a page in this table-ordered
            // listing.
            this.arrayPageBreaks.Clear();

			this.pairings_format = 2;
			int print_round = Utility.ConvertToInt(cboRoundToPrint.SelectedItem);

			if (this.MyTournament.outstandingMatches > 0 && print_round == this.MyTournament.ActiveRound) {
				print_round -= 1;
			}

			this.MyTournament.LoadPlayers(true, print_round);
            PlayerClass print_player;
			foreach (PlayerClass p in this.MyTournament.players.playerList)
			{
                print_player = Globals.CurTournament.players.Find(p.ID);
                if (print_player != null)
                {
                    p.FixedSeat = print_player.FixedSeat;
                }
            }

            this.MyTournament.LoadTeams(true, this.selectedRound - 1);
            TeamClass print_team;
            foreach (TeamClass t in this.MyTournament.Teams)
            {
                print_team = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(t.ID));
                if (print_team != null)
                {
                    t.FixedSeat = print_team.FixedSeat;
                }
            }
			this.MyTournament.LoadPairings(selectedRound, true);
			
			if (this.MyTournament.IsTeamEvent) 
			{
				this.MyTournament.pairings = this.MyTournament.TeamPairingsToIndividual();
			}
			this.MyTournament.pairings.SortByTable();

			if (this.MyTournament.pairings.Length > 0)
			{
				this.current_player_index = 0;
				if (this.printer == null) {
					this.SelectPrinter();
				}

				if (this.printer != null)
				{
					this.current_page = 0;
					this.printPairings.Print();
				}
			}
		}

		/// <summary>
		/// Pod listings load players for the selected round itself, with no adjustment for
		/// unreported matches. They are sorted by pod, and the page handler prints the pod column
		/// when pods exist on the active round.
		/// </summary>
		private void PrintByPods()
		{
            this.arrayPageBreaks.Clear();

			this.pairings_format = 3;
			this.MyTournament.LoadPlayers(true, this.selectedRound);
            PlayerClass print_player;
			foreach (PlayerClass p in this.MyTournament.players.playerList)
			{
				print_player = Globals.CurTournament.players.Find(p.ID);
				if (print_player != null)
				{
					p.FixedSeat = print_player.FixedSeat;
				}
			}
			this.MyTournament.LoadPairings(selectedRound, true);
			this.MyTournament.pairings.SortByPods();

			if (this.MyTournament.pairings.Length > 0)
			{
				this.current_player_index = 0;
				if (this.printer == null) {
					this.SelectPrinter();
				}

				if (this.printer != null)
				{
					this.current_page = 0;
					this.printPairings.Print();
				}
			}
		}

		/// <summary>
		/// Builds the result-slip list for the chosen round and prints it. If the round has no
		/// pairings but the tournament has goals, it prints goal slips for every player in
		/// last-name order instead.
		/// </summary>
		private void PrintResultSlips()
		{
			this.MyTournament.LoadPairings(Utility.ConvertToInt(this.cboRoundToPrint.SelectedItem), true);
			this.MyPairings = new PairingsList();

			if (this.MyTournament.pairings.Length > 0)
            {
				if (this.radioAllTables.Checked) 
				{
					// "All tables" uses a range wide enough to take every table number.
					Globals.CurTournament.print_preferences.resultslips_table_start = 0;
					Globals.CurTournament.print_preferences.resultslips_table_stop = 1000000;
				} 
				else 
				{
					// Converts the displayed numbers back to stored table numbers. With
					// TableOffset 100, a range of 105 to 110 selects tables 5 to 10.
					Globals.CurTournament.print_preferences.resultslips_table_start = Utility.ConvertToInt(this.nudTableFrom.Value) - this.MyTournament.TableOffset;
					Globals.CurTournament.print_preferences.resultslips_table_stop = Utility.ConvertToInt(this.nudTableTo.Value) - this.MyTournament.TableOffset;
				}
				
				foreach (Matchup m in this.MyTournament.pairings.matchList)
				{
					// Only matches with valid IDs on both sides and a table inside the range get a
					// slip.
					if (Globals.PID.IsValidID(m.enrollee_1)
						&& Globals.PID.IsValidID(m.enrollee_2)
						&& m.table >= Globals.CurTournament.print_preferences.resultslips_table_start
						&& m.table <= Globals.CurTournament.print_preferences.resultslips_table_stop)
					{
						this.MyPairings.AddMatchup(m);
					}
				}

				this.MyPairings.SortByTable();

				if (this.printer == null)
                {
					this.SelectPrinter();
				}

				if (this.printer != null)
				{
					this.printSlips.Print();
				}
			}
			else if (this.MyTournament.Goals.Count > 0)
			{
				MyTournament.players.SortByLastName();

				if (this.printer == null)
                {
					this.SelectPrinter();
				}

				if (this.printer != null)
				{
					this.printGoalSlips.Print();
				}
			}
		}

		/// <summary>
		/// The checked-change handlers re-apply ConvertCheckState, so ticking an unavailable option
		/// shows Indeterminate. Indeterminate still counts as Checked, so setting it does not raise
		/// the event again.
		/// </summary>
		private void cbxPairingsByPlayer_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbxPairingsByPlayer.CheckState = this.ConvertCheckState(PAIR_PLYR, this.cbxPairingsByPlayer.CheckState);
		}

		private void cbxPairingsByTable_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbxPairingsByTable.CheckState = this.ConvertCheckState(PAIR_TBLS, this.cbxPairingsByTable.CheckState);
		}

		private void checkBoxIncludeDrops_CheckedChanged(object sender, System.EventArgs e)
		{
			this.checkBoxIncludeDrops.CheckState = this.ConvertCheckState(INC_DROPS, this.checkBoxIncludeDrops.CheckState);
		}

		/// <summary>
		/// Runs on every close, however the form is closed. It writes all control states back into
		/// the current tournament's print preferences.
		/// </summary>
		private void PrintSlipsOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Globals.CurTournament.print_preferences.standings = cbxStandings.Checked;
			Globals.CurTournament.print_preferences.standings_qty = Utility.ConvertToInt(this.nudCopiesStandings.Value.ToString());
			Globals.CurTournament.print_preferences.standings_includedrops = this.checkBoxIncludeDrops.Checked;

			Globals.CurTournament.print_preferences.pairingsbyplayer = cbxPairingsByPlayer.Checked;
			Globals.CurTournament.print_preferences.pairingsbyplayer_qty = Utility.ConvertToInt(nudCopiesByPlayer.Value.ToString());

			Globals.CurTournament.print_preferences.pairingsbypod = chkPairingsByPods.Checked;
			Globals.CurTournament.print_preferences.pairingsbypod_qty = Utility.ConvertToInt(nudCopiesByPod.Value.ToString());

			Globals.CurTournament.print_preferences.pairingsbytable = cbxPairingsByTable.Checked;
			Globals.CurTournament.print_preferences.pairingsbytable_qty = Utility.ConvertToInt(nudCopiesByTable.Value.ToString());
			Globals.CurTournament.print_preferences.resultslips = this.chkPrintResultSlips.Checked;

			Globals.CurTournament.print_preferences.resultslips_tablerange = radioTableRange.Checked;
			Globals.CurTournament.print_preferences.resultslips_table_start = Utility.ConvertToInt(nudTableFrom.Value.ToString());
			Globals.CurTournament.print_preferences.resultslips_table_stop = Utility.ConvertToInt(nudTableTo.Value.ToString());
			Globals.CurTournament.print_preferences.resultslips_sheetcutter = checkUseCutSheets.Checked;
			Globals.CurTournament.print_preferences.resultslips_judgesignature = this.checkBoxIncludeJudgeLine.Checked;
			Globals.CurTournament.print_preferences.announcement = this.txtAnnouncement.Text;
		}

		private void chkPrintResultSlips_CheckStateChanged(object sender, System.EventArgs e)
		{
			this.chkPrintResultSlips.CheckState = this.ConvertCheckState(RESULTS, this.chkPrintResultSlips.CheckState);
		}

		/// <summary>
		/// The KeyUp handlers pull a typed value above the control's Maximum back to the Maximum.
		/// </summary>
		private void nudTableTo_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.nudTableTo.Value > this.nudTableTo.Maximum)
				this.nudTableTo.Value = this.nudTableTo.Maximum;
		}

		private void nudTableFrom_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.nudTableFrom.Value > this.nudTableFrom.Maximum)
				this.nudTableFrom.Value = this.nudTableFrom.Maximum;
		}

		private void chkPairingsByPods_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkPairingsByPods.CheckState = this.ConvertCheckState(PAIR_PODS, this.chkPairingsByPods.CheckState);
		}

		private void btnPairingsByPods_Click(object sender, System.EventArgs e)
		{
			// A single copy. The pairings document shares its PrinterSettings with the others once
			// a printer is chosen.
			this.printPairings.PrinterSettings.Copies = 1;
			this.PrintByPods();
		}

		/// <summary>
		/// Fills the client area with a vertical gradient between the two global colours. The brush
		/// is disposed after each paint.
		/// </summary>
		private void PrintSlipsOptions_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = this.DisplayRectangle;
			LinearGradientBrush brush = new LinearGradientBrush(r, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, 0, 0, r.Width, r.Height);
			brush.Dispose();
		}

		private void cbxStandings_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbxStandings.CheckState = this.ConvertCheckState(STANDINGS, this.cbxStandings.CheckState);
		}

		/// <summary>
		/// Changing the round reloads its pairings, widens the table range to that round's highest
		/// table plus the offset, and resets the boxes to the full span. Result-slip availability
		/// is recomputed because it depends on whether the chosen round is the active one.
		/// </summary>
		private void cboRoundToPrint_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//set the selected round
			this.selectedRound = Utility.ConvertToInt(cboRoundToPrint.SelectedItem);

			//change table range upper bound
			this.MyTournament.LoadPairings(this.selectedRound, true);
			int high_table = MyTournament.hightable;
			this.nudTableFrom.Maximum = high_table + this.MyTournament.TableOffset;
			this.nudTableFrom.Value = this.nudTableFrom.Minimum;
			this.nudTableTo.Maximum = high_table + this.MyTournament.TableOffset;
			this.nudTableTo.Value = this.nudTableTo.Maximum;

			//adjust print option enabled state
			btnSingleResultSlips.Enabled = this.IsOptionEnabled(RESULTS) || this.IsOptionEnabled(GOALS_ONLY);
			chkPrintResultSlips.CheckState = this.ConvertCheckState(RESULTS, this.chkPrintResultSlips.CheckState);
		}

		private void btnSingleResultSlips_Click(object sender, System.EventArgs e)
		{
			this.printSlips.PrinterSettings.Copies = 1;

            // A reversed range, such as from 12 to 8, is rejected before anything is loaded.
            if (radioTableRange.Checked && (nudTableTo.Value < nudTableFrom.Value))
            {
                MessageBox.Show(objGlobal.GetString("slips_alert_table_range"), objGlobal.GetString("slips_alert_title_table_range"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

			PrintResultSlips();
		}

		private void btnSinglePairByTable_Click(object sender, System.EventArgs e)
		{
			this.printPairings.PrinterSettings.Copies = 1;
			this.PrintByTable();
		}

		private void btnSinglePairByPlayer_Click(object sender, System.EventArgs e)
		{
			this.printPairings.PrinterSettings.Copies = 1;
			this.PrintByPlayer();
		}

		private void btnSingleStandings_Click(object sender, System.EventArgs e)
		{
            // Standings print only after round 1 is fully reported, or from round 2 onward, or in
            // grand-melee events. Otherwise the click does nothing.
            if (this.MyTournament.ActiveRound > 1 || (this.MyTournament.outstandingMatches == 0 && this.MyTournament.ActiveRound == 1) || this.MyTournament.IsGrandMeleeStyle)
			{
				this.printStandings.PrinterSettings.Copies = 1;
				PrintAllStandings();
			}
		}


		private void nudCopiesByTable_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.nudCopiesByTable.Value > this.nudCopiesByTable.Maximum)
				this.nudCopiesByTable.Value = this.nudCopiesByTable.Maximum;
		}

		private void nudCopiesByPlayer_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.nudCopiesByPlayer.Value > this.nudCopiesByPlayer.Maximum) 
				this.nudCopiesByPlayer.Value = this.nudCopiesByPlayer.Maximum;
		}

		private void nudCopiesStandings_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (this.nudCopiesStandings.Value > this.nudCopiesStandings.Maximum)
				this.nudCopiesStandings.Value = this.nudCopiesStandings.Maximum;
		}

		/// <summary>
		/// Saves the custom page-break flag and the range text, with spaces removed, to the
		/// registry and then closes the form. Because it is the form's CancelButton, Escape also
		/// runs it. The Closing handler then saves the other preferences.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            string path = "Mantis";
            string section = "Settings";
            string regEnable = "CustomPageBreaksEnabled";
            string otherName = "CustomPageBreaks";
            string enabled = "Enabled";
            string disabled = "Disabled";

            string saveEnable = chkPairingsPlayerCustomPagebreaks.Checked ? enabled : disabled;
            string savePageBreaks = this.txtSplitPairingsCustom.Text.Replace(" ", "");

            this.objGlobal.SaveRegistryKey(path, section, otherName, savePageBreaks);
            this.objGlobal.SaveRegistryKey(path, section, regEnable, saveEnable);

		    this.Close();
		}

		/// <summary>
		/// Decides whether a print option applies to this tournament. In C#, &amp;&amp; binds
		/// tighter than ||. So standings apply to grand-melee events, or to events with standings
		/// that are not goals-only. Results apply when a round exists and the chosen round is the
		/// active one, or when the event is goals-only. Unknown keys return false.
		/// </summary>
		private bool IsOptionEnabled(string option)
		{
			bool retVal = false;

			switch(option)
			{
				case STANDINGS:
				{
					retVal = MyTournament.IsGrandMeleeStyle || MyTournament.HasStandings && IsOptionEnabled(NON_GOALS_ONLY);
					break;
				}
				case INC_DROPS:
				{
					retVal = this.MyTournament.HasStandings && IsOptionEnabled(NON_GOALS_ONLY);
					break;
				}
				case PAIR_PLYR:
				case PAIR_TBLS:
				{
					retVal = this.MyTournament.ActiveRound > 0 && IsOptionEnabled(NON_GOALS_ONLY);
					break;
				}
				case PAIR_PODS:
				{
					retVal = this.MyTournament.ActiveRound > 0 && MyTournament.PodCount > 0 
						&& this.MyTournament.IsIndividualEvent && IsOptionEnabled(NON_GOALS_ONLY);
					break;
				}
				case RESULTS:
				{
					retVal = this.MyTournament.ActiveRound > 0 && Utility.ConvertToInt(cboRoundToPrint.SelectedItem) == this.MyTournament.ActiveRound || IsOptionEnabled(GOALS_ONLY);
					break;
				}
				case GOALS_ONLY:
				{
					retVal = MyTournament.IsGoalsOnly;
					break;
				}
				case NON_GOALS_ONLY:
				{
					retVal = !MyTournament.IsGoalsOnly;
					break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Unchecked stays Unchecked. Any checked state becomes Checked when the option applies and
		/// Indeterminate when it does not, which shows the saved wish without treating it as
		/// available.
		/// </summary>
		private CheckState ConvertCheckState(string option, System.Windows.Forms.CheckState desired_state)
		{
			if (desired_state == CheckState.Unchecked)
			{
				return desired_state;
			}

			return (IsOptionEnabled(option) ? CheckState.Checked : CheckState.Indeterminate);
		}
		#region Standings Yourth Stuff

		private void btnStandingsYouth_Click(object sender, System.EventArgs e)
		{
			// The youth menu opens directly under the arrow button, offset by the button's height.
			subMenuYouthStandings.Show(btnStandingsYouth, new Point(0, btnStandingsYouth.Bottom - btnStandingsYouth.Top));
		}
		private void menuStandings_Select(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem) sender;
			// Each menu item toggles its own check mark, and PrintAllStandings reads those marks
			// to choose which youth passes to print.
			mi.Checked = !mi.Checked;
		}

		private void chkStandingsIncludeYouth_CheckedChanged(object sender, System.EventArgs e)
		{
			// The youth option follows the availability of standings.
			chkStandingsIncludeYouth.CheckState = this.ConvertCheckState(STANDINGS, chkStandingsIncludeYouth.CheckState);
		}

		#endregion

        /// <summary>
        /// Returns the text unchanged if it fits. Otherwise it drops one character at a time and
        /// appends "..." until the text fits. If even the shortest form is too wide, the Substring
        /// call throws once the length goes negative, and the catch returns an empty string.
        /// </summary>
        private string FitString(string input, System.Drawing.Graphics g, System.Drawing.Font f, float print_width)
        {
            if (g.MeasureString(input, f).Width <= print_width)
                return input;
            string seg = input + "...";
            int length = seg.Length;
            try
            {
                while (g.MeasureString(seg, f).Width > print_width)
                {
                    length--;
                    // Math.Min keeps the first passes from reading past the end of the input.
                    // Those passes repeat the full text until the length falls below the input's
                    // length.
                    seg = input.Substring(0, Math.Min(input.Length, length)) + "...";
                }
            }
            catch (Exception)
            {
                seg = "";
            }
            return seg;
        }

    }//end PrintSlipsOptions
}
