/*
 * Lets the user edit application settings in a tabbed dialog: interface language, proxy details,
 * per-game round timer alerts, per-game tournament defaults and a pro-player flag. The constructor
 * that takes a form loads stored AppOptions into the proxy and other controls and localizes every
 * caption. Load reads the game list once and builds two hashtables keyed by game id, one of
 * TimerOptions and one of TournamentOptions, then binds the dropdowns and opens the tab chosen by
 * DefaultTab. Edit handlers write straight into those in-memory per-game objects and raise the
 * options_changed flag. SaveChanges persists AppOptions, the language choice and every per-game
 * object, and Closing asks before discarding when the flag is set.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DBTools;

namespace Mantis 
{
	/// <summary>
	/// Caller sets DefaultTab before showing the dialog and can read Options afterwards.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox txtURI;
		private System.Windows.Forms.TextBox txtUsername;
		private System.Windows.Forms.TextBox txtPassword;
		private MantisButton btnOK;
		private MantisButton btnCancel;
		private System.Windows.Forms.Label lblProxy;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		#region Class Variables;

		/// <summary>
		/// Localized string source for every caption and prompt; it is rebuilt in the constructors,
		/// in SetLangResources and in SaveChanges.
		/// </summary>
		protected Globalize objGlobal;
		#endregion
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox cbxUseProxy;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.ComboBox ddlLanguages;
		private System.Windows.Forms.Label lblMaintxt;
		private MantisTabControl tabControlOptions;
		private MantisTabControl.MantisTabPage tabPageLanguage;
		private MantisTabControl.MantisTabPage tabPageProxy;
		private MantisTabControl.MantisTabPage tabPageAlerts;
		private MantisTabControl.MantisTabPage tabPageDefaultTournament;
		private MantisTabControl.MantisTabPage tabPageOther;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.CheckBox checkBox9;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lblMinutes;
		private System.Windows.Forms.CheckBox chkAlert_TR;
		private System.Windows.Forms.CheckBox chkAlert_RL;
		private System.Windows.Forms.CheckBox chkAlert_RO;
		private MantisButton btnAlert_TR_Message;
		private MantisButton btnAlert_RL_Message;
		private System.Windows.Forms.ComboBox ddlAlertGameList;
		private System.Windows.Forms.Label lblAlertGame;
		private System.Windows.Forms.Label lblAlertRoundLength;
		private System.Windows.Forms.TextBox txtAlertRoundLength;
		private System.Windows.Forms.TextBox txtAlertRoundLate;
		private System.Windows.Forms.TextBox txtAlertTimeRemaining;
		private MantisButton btnAlert_RO_Message;
		/// <summary>
		/// Maps game id (ddItem.DDValue) to TimerOptions; filled in Load, edited live by the alert
		/// handlers, and every entry is saved by SaveChanges. The placeholder's empty id never has
		/// an entry, so looking it up yields null.
		/// </summary>
		private System.Collections.Hashtable hashAlertSettings = new Hashtable();
		/// <summary>
		/// Maps game id to TournamentOptions; Load fills it with Hashtable.Add, which throws
		/// ArgumentException if the game list repeats an id, unlike the indexer assignment used for
		/// the alert table.
		/// </summary>
		private System.Collections.Hashtable hashDefaultTournaments = new Hashtable();
		private System.Windows.Forms.CheckBox chkProPlayer;
		/// <summary>
		/// Created only by the constructor that takes a form; the parameterless constructor leaves
		/// it null.
		/// </summary>
		private AppOptions options;
		/// <summary>
		/// Tab index read once in Load: 0 Language, 1 Proxy, 2 Alerts, 3 Tournament Defaults, 4
		/// Other; any other value opens Language.
		/// </summary>
		private int defaultTab = 0;
		/// <summary>
		/// Dirty flag set by almost every edit handler and cleared at the end of Load and of
		/// SaveChanges; OptionsForm_Closing prompts only while it is true.
		/// </summary>
		private bool options_changed = false;

		public AppOptions Options
		{
			get
			{
				return options;
			}
		}
		private System.Windows.Forms.TextBox txtDefaultHJName;
		private System.Windows.Forms.TextBox txtDefaultTOName;
		private System.Windows.Forms.ComboBox ddlDefaultPairings;
		private System.Windows.Forms.ComboBox ddlDefaultFormats;
		private System.Windows.Forms.ComboBox ddlDefaultLocation;
		private System.Windows.Forms.TextBox txtDefaultHJ;
		private System.Windows.Forms.TextBox txtDefaultTO;
		private System.Windows.Forms.TextBox txtDefaultName;
		private System.Windows.Forms.Label lblDefaultName;
		private System.Windows.Forms.Label lblDefaultPairing;
		private System.Windows.Forms.Label lblDefaultFormat;
		private System.Windows.Forms.Label lblDefaultLocation;
		private System.Windows.Forms.Label lblDefaultHJ;
		private System.Windows.Forms.Label lblDefaultTO;
		private System.Windows.Forms.ComboBox ddlDefaultGames;
		private System.Windows.Forms.Label lblDefaultGame;

		/// <summary>
		/// Must be set before the form loads, because OptionsForm_Load reads it only once.
		/// </summary>
		public int DefaultTab
		{
			get { return defaultTab; }
			set { defaultTab = value; }
		}

		/// <summary>
		/// Sets up the controls and painting styles only; options stays null and captions keep
		/// their designer text.
		/// </summary>
		public OptionsForm() 
		{
			ResourceManager resManager =new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(resManager);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Together these styles repaint the whole client area on resize and draw through a
			// back buffer, so the gradient in OptionsForm_Paint is redrawn without flicker.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
		}

		public OptionsForm(System.Windows.Forms.Form frm)
		{
			ResourceManager resManager =new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(resManager);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Fills the proxy and pro-flag controls from a freshly loaded AppOptions; the password
			// box is left empty.
			options = new AppOptions();
			txtURI.Text = options.ProxyURI.ToString();
			txtUsername.Text = options.ProxyUsername.ToString();
			txtPort.Text = options.ProxyPort.ToString();
			// Setting Checked and the Text values fires CheckedChanged and TextChanged, which
			// enable the proxy boxes and set options_changed; Load later clears the flag so these
			// programmatic changes don't count as edits.
			cbxUseProxy.Checked = options.UseProxy;
			chkProPlayer.Checked = options.ShowProFlags;

			// Also fills the language list, whose selection change sets options_changed as well.
			this.SetLangResources();
		}

		/// <summary>
		/// The per-game tables must be built before the placeholder is inserted, so the placeholder
		/// never gets an entry; from then on index 0 in either game dropdown means no game, and any
		/// index above 0 maps to a table key.
		/// </summary>
		private void OptionsForm_Load(object sender, System.EventArgs e)
		{
			Data db = new Data();

			// game list used for common game dropdown and tournament stuff
			ArrayList gamelist = db.GetGameList();

			// create our per-game hashtable of alert settings
			TimerOptions topt;
			// Each ddItem's DDValue is the game id; the TimerOptions and TournamentOptions objects
			// are constructed from it and keyed by their own game_id.
			foreach(ddItem ddi in gamelist)
			{
				topt = new TimerOptions(ddi.DDValue);
				hashAlertSettings[topt.game_id] = topt;
				// get default tournament info (COMMON config)
				TournamentOptions tOptions = new TournamentOptions(ddi.DDValue);
				hashDefaultTournaments.Add(tOptions.game_id, tOptions);
			}

			// The placeholder has an empty value, which GetTournamentDefaults rejects and the
			// index checks treat as no game.
			gamelist.Insert(0, new ddItem("", objGlobal.GetString("tourn_setup_selectgame")));

			// Game Settings
			ddlAlertGameList.DataSource = gamelist;
			ddlAlertGameList.DisplayMember = "DDText";
			ddlAlertGameList.ValueMember = "DDValue";

			// Default Tournament
			ddlDefaultLocation.DataSource = db.GetLocationList();
			ddlDefaultLocation.DisplayMember = "DDText";
			ddlDefaultLocation.ValueMember = "DDValue";

			ddlDefaultFormats.DataSource = db.GetFormatList();
			ddlDefaultFormats.DisplayMember = "DDText";
			ddlDefaultFormats.ValueMember = "DDValue";

			ddlDefaultPairings.DataSource = db.GetPairingsList();
			ddlDefaultPairings.DisplayMember = "DDText";
			ddlDefaultPairings.ValueMember = "DDValue";

			ddlDefaultGames.DataSource = gamelist;
			ddlDefaultGames.DisplayMember = "DDText";
			ddlDefaultGames.ValueMember = "DDValue";
			// Selecting the placeholder runs ddlGames_SelectedIndexChanged, which clears the
			// tournament fields and disables their editors.
			ddlDefaultGames.SelectedIndex = 0;

			switch(DefaultTab)
			{
				case 0:
				{
					tabControlOptions.SelectedTab = tabPageLanguage;
					break;
				}
				case 1:
				{
					tabControlOptions.SelectedTab = tabPageProxy;
					break;
				}
				case 2:
				{
					tabControlOptions.SelectedTab = tabPageAlerts;
					break;
				}
				case 3:
				{
					tabControlOptions.SelectedTab = tabPageDefaultTournament;
					break;
				}
				case 4:
				{
					tabControlOptions.SelectedTab = tabPageOther;
					break;
				}
				default:
				{
					tabControlOptions.SelectedTab = tabPageLanguage;
					break;
				}
			}

			// Binding and selecting items above triggered change handlers that set the flag; it is
			// cleared so that simply opening the dialog never causes the save prompt.
			options_changed = false;

			EnableTournamentDefaultButtons(false);
		}

		/// <summary>
		/// Rebuilds objGlobal from the resource manager without a language argument, sets every
		/// caption, and then reloads the language list.
		/// </summary>
		private void SetLangResources()
		{
			// Globalize controls
			ResourceManager resManager =new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(resManager);

			// Tabs
			tabPageLanguage.Text	  = objGlobal.GetString("label_proxy_node2");
			tabPageProxy.Text		  = objGlobal.GetString("label_proxy_node1");
			tabPageAlerts.Text		  = objGlobal.GetString("tab_timer_title");
			tabPageDefaultTournament.Text = objGlobal.GetString("tab_tournament_defaults");
			tabPageOther.Text		  = objGlobal.GetString("options_tab_title_other");

			// Tab Control: Default
			lblDefaultGame.Text = objGlobal.GetString("tourn_setup_txt_game");
			lblDefaultFormat.Text = objGlobal.GetString("tourn_setup_txt_format");
			lblDefaultHJ.Text = objGlobal.GetString("tourn_setup_txt_head_judge");
			lblDefaultLocation.Text = objGlobal.GetString("tourn_setup_txt_location");
			lblDefaultName.Text = objGlobal.GetString("tourn_setup_txt_name");
			lblDefaultPairing.Text = objGlobal.GetString("tourn_setup_lblpairing");
			lblDefaultTO.Text = objGlobal.GetString("tourn_setup_txt_orgid");
		
			// TCP/IP
			lblPort.Text = objGlobal.GetString("label_proxy_uri_port");
			lblProxy.Text = objGlobal.GetString("label_proxy_uri");
			lblUsername.Text = objGlobal.GetString("label_proxy_un");
			lblPassword.Text = objGlobal.GetString("label_proxy_pass");
			cbxUseProxy.Text = objGlobal.GetString("label_direction1");

			// buttons
			btnOK.Text = objGlobal.GetString("slips_options_button_ok");
			btnCancel.Text = objGlobal.GetString("slips_options_button_cancel");

			// Language form text
			lblMaintxt.Text = objGlobal.GetString("language_txt_main");

			this.Text = objGlobal.GetString("options_dlg_header");

			// tab: alerts
			lblAlertGame.Text = objGlobal.GetString("tourn_setup_txt_game");
			lblAlertRoundLength.Text = objGlobal.GetString("options_timer_round_length");
			lblMinutes.Text = objGlobal.GetString("options_timer_minutes");
			labelMessage.Text = objGlobal.GetString("options_timer_message");
			chkAlert_TR.Text = objGlobal.GetString("options_timer_check_tr");
			chkAlert_RO.Text = objGlobal.GetString("options_timer_check_ro");
			chkAlert_RL.Text = objGlobal.GetString("options_timer_check_rl");

			// tab: other
			chkProPlayer.Text = objGlobal.GetString("options_other_pro_player_check");
			// Clears and refills ddlLanguages, then reselects the language stored in the registry.
			LoadLanguages_DBTools();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsForm));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.txtURI = new System.Windows.Forms.TextBox();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new MantisButton();
			this.btnCancel = new MantisButton();
			this.lblProxy = new System.Windows.Forms.Label();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.cbxUseProxy = new System.Windows.Forms.CheckBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.ddlLanguages = new System.Windows.Forms.ComboBox();
			this.lblMaintxt = new System.Windows.Forms.Label();
			this.tabControlOptions = new MantisTabControl(this.components);
			this.tabPageLanguage = new MantisTabControl.MantisTabPage();
			this.tabPageAlerts = new MantisTabControl.MantisTabPage();
			this.txtAlertTimeRemaining = new System.Windows.Forms.TextBox();
			this.txtAlertRoundLength = new System.Windows.Forms.TextBox();
			this.lblAlertRoundLength = new System.Windows.Forms.Label();
			this.lblAlertGame = new System.Windows.Forms.Label();
			this.ddlAlertGameList = new System.Windows.Forms.ComboBox();
			this.btnAlert_RL_Message = new MantisButton();
			this.btnAlert_RO_Message = new MantisButton();
			this.btnAlert_TR_Message = new MantisButton();
			this.chkAlert_RO = new System.Windows.Forms.CheckBox();
			this.chkAlert_RL = new System.Windows.Forms.CheckBox();
			this.chkAlert_TR = new System.Windows.Forms.CheckBox();
			this.txtAlertRoundLate = new System.Windows.Forms.TextBox();
			this.lblMinutes = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.tabPageProxy = new MantisTabControl.MantisTabPage();
			this.tabPageDefaultTournament = new MantisTabControl.MantisTabPage();
			this.txtDefaultHJName = new System.Windows.Forms.TextBox();
			this.txtDefaultTOName = new System.Windows.Forms.TextBox();
			this.ddlDefaultPairings = new System.Windows.Forms.ComboBox();
			this.ddlDefaultFormats = new System.Windows.Forms.ComboBox();
			this.ddlDefaultLocation = new System.Windows.Forms.ComboBox();
			this.txtDefaultHJ = new System.Windows.Forms.TextBox();
			this.txtDefaultTO = new System.Windows.Forms.TextBox();
			this.txtDefaultName = new System.Windows.Forms.TextBox();
			this.lblDefaultName = new System.Windows.Forms.Label();
			this.lblDefaultPairing = new System.Windows.Forms.Label();
			this.lblDefaultFormat = new System.Windows.Forms.Label();
			this.lblDefaultLocation = new System.Windows.Forms.Label();
			this.lblDefaultHJ = new System.Windows.Forms.Label();
			this.lblDefaultTO = new System.Windows.Forms.Label();
			this.ddlDefaultGames = new System.Windows.Forms.ComboBox();
			this.lblDefaultGame = new System.Windows.Forms.Label();
			this.tabPageOther = new MantisTabControl.MantisTabPage();
			this.chkProPlayer = new System.Windows.Forms.CheckBox();
			this.checkBox9 = new System.Windows.Forms.CheckBox();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.tabControlOptions.SuspendLayout();
			this.tabPageLanguage.SuspendLayout();
			this.tabPageAlerts.SuspendLayout();
			this.tabPageProxy.SuspendLayout();
			this.tabPageDefaultTournament.SuspendLayout();
			this.tabPageOther.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// txtURI
			// 
			this.txtURI.Enabled = false;
			this.txtURI.Location = new System.Drawing.Point(16, 104);
			this.txtURI.Name = "txtURI";
			this.txtURI.Size = new System.Drawing.Size(208, 20);
			this.txtURI.TabIndex = 2;
			this.txtURI.Text = "";
			this.txtURI.TextChanged += new System.EventHandler(this.txtURI_TextChanged);
			// 
			// txtUsername
			// 
			this.txtUsername.Enabled = false;
			this.txtUsername.Location = new System.Drawing.Point(16, 168);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(280, 20);
			this.txtUsername.TabIndex = 4;
			this.txtUsername.Text = "";
			this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
			// 
			// txtPassword
			// 
			this.txtPassword.Enabled = false;
			this.txtPassword.Location = new System.Drawing.Point(16, 224);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(280, 20);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.Text = "";
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 408);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 25);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(304, 408);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 25);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblProxy
			// 
			this.lblProxy.BackColor = System.Drawing.Color.Transparent;
			this.lblProxy.Location = new System.Drawing.Point(8, 80);
			this.lblProxy.Name = "lblProxy";
			this.lblProxy.Size = new System.Drawing.Size(120, 16);
			this.lblProxy.TabIndex = 6;
			// 
			// lblUsername
			// 
			this.lblUsername.BackColor = System.Drawing.Color.Transparent;
			this.lblUsername.Location = new System.Drawing.Point(8, 144);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(248, 16);
			this.lblUsername.TabIndex = 7;
			// 
			// lblPassword
			// 
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblPassword.Location = new System.Drawing.Point(8, 200);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(248, 16);
			this.lblPassword.TabIndex = 8;
			// 
			// cbxUseProxy
			// 
			this.cbxUseProxy.BackColor = System.Drawing.Color.Transparent;
			this.cbxUseProxy.Location = new System.Drawing.Point(8, 32);
			this.cbxUseProxy.Name = "cbxUseProxy";
			this.cbxUseProxy.Size = new System.Drawing.Size(304, 40);
			this.cbxUseProxy.TabIndex = 1;
			this.cbxUseProxy.Text = "Click to use a proxy server for your connection.";
			this.cbxUseProxy.CheckedChanged += new System.EventHandler(this.cbxUseProxy_CheckedChanged);
			// 
			// lblPort
			// 
			this.lblPort.BackColor = System.Drawing.Color.Transparent;
			this.lblPort.Location = new System.Drawing.Point(248, 80);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(64, 16);
			this.lblPort.TabIndex = 13;
			// 
			// txtPort
			// 
			this.txtPort.Enabled = false;
			this.txtPort.Location = new System.Drawing.Point(256, 104);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(64, 20);
			this.txtPort.TabIndex = 3;
			this.txtPort.Text = "";
			this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
			// 
			// ddlLanguages
			// 
			this.ddlLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlLanguages.Location = new System.Drawing.Point(96, 96);
			this.ddlLanguages.Name = "ddlLanguages";
			this.ddlLanguages.Size = new System.Drawing.Size(168, 21);
			this.ddlLanguages.TabIndex = 0;
			this.ddlLanguages.SelectedIndexChanged += new System.EventHandler(this.ddlLanguages_SelectedIndexChanged);
			// 
			// lblMaintxt
			// 
			this.lblMaintxt.BackColor = System.Drawing.Color.Transparent;
			this.lblMaintxt.Location = new System.Drawing.Point(24, 24);
			this.lblMaintxt.Name = "lblMaintxt";
			this.lblMaintxt.Size = new System.Drawing.Size(296, 40);
			this.lblMaintxt.TabIndex = 33;
			this.lblMaintxt.Text = "label1";
			this.lblMaintxt.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tabControlOptions
			// 
			this.tabControlOptions.Controls.Add(this.tabPageLanguage);
			this.tabControlOptions.Controls.Add(this.tabPageAlerts);
			this.tabControlOptions.Controls.Add(this.tabPageProxy);
			this.tabControlOptions.Controls.Add(this.tabPageDefaultTournament);
			this.tabControlOptions.Controls.Add(this.tabPageOther);
			this.tabControlOptions.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControlOptions.Location = new System.Drawing.Point(16, 56);
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.SelectedIndex = 0;
			this.tabControlOptions.Size = new System.Drawing.Size(520, 336);
			this.tabControlOptions.TabIndex = 2;
			// 
			// tabPageLanguage
			// 
			this.tabPageLanguage.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageLanguage.Controls.Add(this.lblMaintxt);
			this.tabPageLanguage.Controls.Add(this.ddlLanguages);
			this.tabPageLanguage.ForeColor = System.Drawing.Color.Black;
			this.tabPageLanguage.Location = new System.Drawing.Point(4, 22);
			this.tabPageLanguage.Name = "tabPageLanguage";
			this.tabPageLanguage.Size = new System.Drawing.Size(512, 310);
			this.tabPageLanguage.TabBackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageLanguage.TabForeColor = System.Drawing.Color.Black;
			this.tabPageLanguage.TabIndex = 0;
			this.tabPageLanguage.Text = "Language";
			this.tabPageLanguage.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageLanguage_Paint);
			// 
			// tabPageAlerts
			// 
			this.tabPageAlerts.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageAlerts.Controls.Add(this.txtAlertTimeRemaining);
			this.tabPageAlerts.Controls.Add(this.txtAlertRoundLength);
			this.tabPageAlerts.Controls.Add(this.lblAlertRoundLength);
			this.tabPageAlerts.Controls.Add(this.lblAlertGame);
			this.tabPageAlerts.Controls.Add(this.ddlAlertGameList);
			this.tabPageAlerts.Controls.Add(this.btnAlert_RL_Message);
			this.tabPageAlerts.Controls.Add(this.btnAlert_RO_Message);
			this.tabPageAlerts.Controls.Add(this.btnAlert_TR_Message);
			this.tabPageAlerts.Controls.Add(this.chkAlert_RO);
			this.tabPageAlerts.Controls.Add(this.chkAlert_RL);
			this.tabPageAlerts.Controls.Add(this.chkAlert_TR);
			this.tabPageAlerts.Controls.Add(this.txtAlertRoundLate);
			this.tabPageAlerts.Controls.Add(this.lblMinutes);
			this.tabPageAlerts.Controls.Add(this.labelMessage);
			this.tabPageAlerts.ForeColor = System.Drawing.Color.Black;
			this.tabPageAlerts.Location = new System.Drawing.Point(4, 22);
			this.tabPageAlerts.Name = "tabPageAlerts";
			this.tabPageAlerts.Size = new System.Drawing.Size(512, 310);
			this.tabPageAlerts.TabBackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageAlerts.TabForeColor = System.Drawing.Color.Black;
			this.tabPageAlerts.TabIndex = 2;
			this.tabPageAlerts.Text = "Alerts";
			this.tabPageAlerts.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageAlerts_Paint);
			// 
			// txtAlertTimeRemaining
			// 
			this.txtAlertTimeRemaining.Location = new System.Drawing.Point(156, 154);
			this.txtAlertTimeRemaining.MaxLength = 2;
			this.txtAlertTimeRemaining.Name = "txtAlertTimeRemaining";
			this.txtAlertTimeRemaining.Size = new System.Drawing.Size(32, 20);
			this.txtAlertTimeRemaining.TabIndex = 8;
			this.txtAlertTimeRemaining.Text = "";
			this.txtAlertTimeRemaining.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAlert_KeyPress);
			// 
			// txtAlertRoundLength
			// 
			this.txtAlertRoundLength.Location = new System.Drawing.Point(408, 24);
			this.txtAlertRoundLength.MaxLength = 2;
			this.txtAlertRoundLength.Name = "txtAlertRoundLength";
			this.txtAlertRoundLength.Size = new System.Drawing.Size(32, 20);
			this.txtAlertRoundLength.TabIndex = 2;
			this.txtAlertRoundLength.Text = "";
			this.txtAlertRoundLength.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAlert_KeyPress);
			// 
			// lblAlertRoundLength
			// 
			this.lblAlertRoundLength.BackColor = System.Drawing.Color.Transparent;
			this.lblAlertRoundLength.Location = new System.Drawing.Point(304, 24);
			this.lblAlertRoundLength.Name = "lblAlertRoundLength";
			this.lblAlertRoundLength.TabIndex = 1;
			this.lblAlertRoundLength.Text = "Round Length:";
			this.lblAlertRoundLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAlertGame
			// 
			this.lblAlertGame.BackColor = System.Drawing.Color.Transparent;
			this.lblAlertGame.Location = new System.Drawing.Point(16, 24);
			this.lblAlertGame.Name = "lblAlertGame";
			this.lblAlertGame.Size = new System.Drawing.Size(72, 23);
			this.lblAlertGame.TabIndex = 21;
			this.lblAlertGame.Text = "Game";
			this.lblAlertGame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ddlAlertGameList
			// 
			this.ddlAlertGameList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlAlertGameList.Location = new System.Drawing.Point(96, 24);
			this.ddlAlertGameList.Name = "ddlAlertGameList";
			this.ddlAlertGameList.Size = new System.Drawing.Size(136, 21);
			this.ddlAlertGameList.TabIndex = 0;
			this.ddlAlertGameList.SelectedIndexChanged += new System.EventHandler(this.ddlAlertGameList_SelectedIndexChanged);
			// 
			// btnAlert_RL_Message
			// 
			this.btnAlert_RL_Message.BackColor = System.Drawing.SystemColors.Control;
			this.btnAlert_RL_Message.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAlert_RL_Message.BackgroundImage")));
			this.btnAlert_RL_Message.Location = new System.Drawing.Point(232, 240);
			this.btnAlert_RL_Message.Name = "btnAlert_RL_Message";
			this.btnAlert_RL_Message.Size = new System.Drawing.Size(264, 40);
			this.btnAlert_RL_Message.TabIndex = 20;
			this.btnAlert_RL_Message.Text = "(none)";
			this.btnAlert_RL_Message.Click += new System.EventHandler(this.btnAlert_RL_Message_Click);
			// 
			// btnAlert_RO_Message
			// 
			this.btnAlert_RO_Message.BackColor = System.Drawing.SystemColors.Control;
			this.btnAlert_RO_Message.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAlert_RO_Message.BackgroundImage")));
			this.btnAlert_RO_Message.Location = new System.Drawing.Point(232, 192);
			this.btnAlert_RO_Message.Name = "btnAlert_RO_Message";
			this.btnAlert_RO_Message.Size = new System.Drawing.Size(264, 40);
			this.btnAlert_RO_Message.TabIndex = 15;
			this.btnAlert_RO_Message.Text = "(none)";
			this.btnAlert_RO_Message.Click += new System.EventHandler(this.btnAlert_RO_Message_Click);
			// 
			// btnAlert_TR_Message
			// 
			this.btnAlert_TR_Message.BackColor = System.Drawing.SystemColors.Control;
			this.btnAlert_TR_Message.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAlert_TR_Message.BackgroundImage")));
			this.btnAlert_TR_Message.Location = new System.Drawing.Point(232, 144);
			this.btnAlert_TR_Message.Name = "btnAlert_TR_Message";
			this.btnAlert_TR_Message.Size = new System.Drawing.Size(264, 40);
			this.btnAlert_TR_Message.TabIndex = 11;
			this.btnAlert_TR_Message.Text = "(none)";
			this.btnAlert_TR_Message.Click += new System.EventHandler(this.btnAlert_TR_Message_Click);
			// 
			// chkAlert_RO
			// 
			this.chkAlert_RO.BackColor = System.Drawing.Color.Transparent;
			this.chkAlert_RO.Location = new System.Drawing.Point(8, 200);
			this.chkAlert_RO.Name = "chkAlert_RO";
			this.chkAlert_RO.TabIndex = 12;
			this.chkAlert_RO.Text = "Round Over";
			this.chkAlert_RO.Click += new System.EventHandler(this.chkAlert_Clicked);
			// 
			// chkAlert_RL
			// 
			this.chkAlert_RL.BackColor = System.Drawing.Color.Transparent;
			this.chkAlert_RL.Location = new System.Drawing.Point(8, 248);
			this.chkAlert_RL.Name = "chkAlert_RL";
			this.chkAlert_RL.TabIndex = 16;
			this.chkAlert_RL.Text = "Round Late";
			this.chkAlert_RL.Click += new System.EventHandler(this.chkAlert_Clicked);
			// 
			// chkAlert_TR
			// 
			this.chkAlert_TR.BackColor = System.Drawing.Color.Transparent;
			this.chkAlert_TR.Location = new System.Drawing.Point(8, 152);
			this.chkAlert_TR.Name = "chkAlert_TR";
			this.chkAlert_TR.Size = new System.Drawing.Size(144, 24);
			this.chkAlert_TR.TabIndex = 7;
			this.chkAlert_TR.Text = "Time Remaining";
			this.chkAlert_TR.Click += new System.EventHandler(this.chkAlert_Clicked);
			// 
			// txtAlertRoundLate
			// 
			this.txtAlertRoundLate.Location = new System.Drawing.Point(156, 250);
			this.txtAlertRoundLate.MaxLength = 2;
			this.txtAlertRoundLate.Name = "txtAlertRoundLate";
			this.txtAlertRoundLate.Size = new System.Drawing.Size(32, 20);
			this.txtAlertRoundLate.TabIndex = 17;
			this.txtAlertRoundLate.Text = "";
			this.txtAlertRoundLate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAlert_KeyPress);
			// 
			// lblMinutes
			// 
			this.lblMinutes.BackColor = System.Drawing.Color.Transparent;
			this.lblMinutes.Location = new System.Drawing.Point(128, 88);
			this.lblMinutes.Name = "lblMinutes";
			this.lblMinutes.Size = new System.Drawing.Size(88, 40);
			this.lblMinutes.TabIndex = 3;
			this.lblMinutes.Text = "Minutes";
			this.lblMinutes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelMessage
			// 
			this.labelMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelMessage.Location = new System.Drawing.Point(232, 88);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(264, 40);
			this.labelMessage.TabIndex = 6;
			this.labelMessage.Text = "Message";
			this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tabPageProxy
			// 
			this.tabPageProxy.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageProxy.Controls.Add(this.lblPassword);
			this.tabPageProxy.Controls.Add(this.lblUsername);
			this.tabPageProxy.Controls.Add(this.lblProxy);
			this.tabPageProxy.Controls.Add(this.txtPassword);
			this.tabPageProxy.Controls.Add(this.txtUsername);
			this.tabPageProxy.Controls.Add(this.txtURI);
			this.tabPageProxy.Controls.Add(this.txtPort);
			this.tabPageProxy.Controls.Add(this.lblPort);
			this.tabPageProxy.Controls.Add(this.cbxUseProxy);
			this.tabPageProxy.ForeColor = System.Drawing.Color.Black;
			this.tabPageProxy.Location = new System.Drawing.Point(4, 22);
			this.tabPageProxy.Name = "tabPageProxy";
			this.tabPageProxy.Size = new System.Drawing.Size(512, 310);
			this.tabPageProxy.TabBackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageProxy.TabForeColor = System.Drawing.Color.Black;
			this.tabPageProxy.TabIndex = 1;
			this.tabPageProxy.Text = "Proxy";
			this.tabPageProxy.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageProxy_Paint);
			// 
			// tabPageDefaultTournament
			// 
			this.tabPageDefaultTournament.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageDefaultTournament.Controls.Add(this.txtDefaultHJName);
			this.tabPageDefaultTournament.Controls.Add(this.txtDefaultTOName);
			this.tabPageDefaultTournament.Controls.Add(this.ddlDefaultPairings);
			this.tabPageDefaultTournament.Controls.Add(this.ddlDefaultFormats);
			this.tabPageDefaultTournament.Controls.Add(this.ddlDefaultLocation);
			this.tabPageDefaultTournament.Controls.Add(this.txtDefaultHJ);
			this.tabPageDefaultTournament.Controls.Add(this.txtDefaultTO);
			this.tabPageDefaultTournament.Controls.Add(this.txtDefaultName);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultName);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultPairing);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultFormat);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultLocation);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultHJ);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultTO);
			this.tabPageDefaultTournament.Controls.Add(this.ddlDefaultGames);
			this.tabPageDefaultTournament.Controls.Add(this.lblDefaultGame);
			this.tabPageDefaultTournament.ForeColor = System.Drawing.Color.Black;
			this.tabPageDefaultTournament.Location = new System.Drawing.Point(4, 22);
			this.tabPageDefaultTournament.Name = "tabPageDefaultTournament";
			this.tabPageDefaultTournament.Size = new System.Drawing.Size(512, 310);
			this.tabPageDefaultTournament.TabBackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageDefaultTournament.TabForeColor = System.Drawing.Color.Black;
			this.tabPageDefaultTournament.TabIndex = 3;
			this.tabPageDefaultTournament.Text = "Tournament Defaults";
			this.tabPageDefaultTournament.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageDefaultTournament_Paint);
			// 
			// txtDefaultHJName
			// 
			this.txtDefaultHJName.Location = new System.Drawing.Point(304, 128);
			this.txtDefaultHJName.Name = "txtDefaultHJName";
			this.txtDefaultHJName.ReadOnly = true;
			this.txtDefaultHJName.Size = new System.Drawing.Size(168, 20);
			this.txtDefaultHJName.TabIndex = 15;
			this.txtDefaultHJName.Text = "";
			// 
			// txtDefaultTOName
			// 
			this.txtDefaultTOName.Location = new System.Drawing.Point(304, 96);
			this.txtDefaultTOName.Name = "txtDefaultTOName";
			this.txtDefaultTOName.ReadOnly = true;
			this.txtDefaultTOName.Size = new System.Drawing.Size(168, 20);
			this.txtDefaultTOName.TabIndex = 14;
			this.txtDefaultTOName.Text = "";
			// 
			// ddlDefaultPairings
			// 
			this.ddlDefaultPairings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlDefaultPairings.Location = new System.Drawing.Point(192, 225);
			this.ddlDefaultPairings.Name = "ddlDefaultPairings";
			this.ddlDefaultPairings.Size = new System.Drawing.Size(216, 21);
			this.ddlDefaultPairings.TabIndex = 13;
			this.ddlDefaultPairings.SelectedIndexChanged += new System.EventHandler(this.ddlDefaultPairings_SelectedIndexChanged);
			// 
			// ddlDefaultFormats
			// 
			this.ddlDefaultFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlDefaultFormats.Location = new System.Drawing.Point(192, 193);
			this.ddlDefaultFormats.Name = "ddlDefaultFormats";
			this.ddlDefaultFormats.Size = new System.Drawing.Size(216, 21);
			this.ddlDefaultFormats.TabIndex = 12;
			this.ddlDefaultFormats.SelectedIndexChanged += new System.EventHandler(this.ddlDefaultFormats_SelectedIndexChanged);
			// 
			// ddlDefaultLocation
			// 
			this.ddlDefaultLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlDefaultLocation.Location = new System.Drawing.Point(192, 161);
			this.ddlDefaultLocation.Name = "ddlDefaultLocation";
			this.ddlDefaultLocation.Size = new System.Drawing.Size(216, 21);
			this.ddlDefaultLocation.TabIndex = 11;
			this.ddlDefaultLocation.SelectedIndexChanged += new System.EventHandler(this.ddlDefaultLocation_SelectedIndexChanged);
			// 
			// txtDefaultHJ
			// 
			this.txtDefaultHJ.Location = new System.Drawing.Point(192, 129);
			this.txtDefaultHJ.Name = "txtDefaultHJ";
			this.txtDefaultHJ.TabIndex = 10;
			this.txtDefaultHJ.Text = "";
			this.txtDefaultHJ.TextChanged += new System.EventHandler(this.txtHJ_TextChanged);
			// 
			// txtDefaultTO
			// 
			this.txtDefaultTO.Location = new System.Drawing.Point(192, 97);
			this.txtDefaultTO.Name = "txtDefaultTO";
			this.txtDefaultTO.TabIndex = 9;
			this.txtDefaultTO.Text = "";
			this.txtDefaultTO.TextChanged += new System.EventHandler(this.txtTO_TextChanged);
			// 
			// txtDefaultName
			// 
			this.txtDefaultName.Location = new System.Drawing.Point(192, 65);
			this.txtDefaultName.Name = "txtDefaultName";
			this.txtDefaultName.Size = new System.Drawing.Size(248, 20);
			this.txtDefaultName.TabIndex = 8;
			this.txtDefaultName.Text = "";
			this.txtDefaultName.TextChanged += new System.EventHandler(this.txtDefaultName_TextChanged);
			// 
			// lblDefaultName
			// 
			this.lblDefaultName.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultName.Location = new System.Drawing.Point(32, 64);
			this.lblDefaultName.Name = "lblDefaultName";
			this.lblDefaultName.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultName.TabIndex = 7;
			this.lblDefaultName.Text = "Tournament Name";
			this.lblDefaultName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultPairing
			// 
			this.lblDefaultPairing.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultPairing.Location = new System.Drawing.Point(32, 224);
			this.lblDefaultPairing.Name = "lblDefaultPairing";
			this.lblDefaultPairing.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultPairing.TabIndex = 6;
			this.lblDefaultPairing.Text = "Pairing";
			this.lblDefaultPairing.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultFormat
			// 
			this.lblDefaultFormat.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultFormat.Location = new System.Drawing.Point(32, 192);
			this.lblDefaultFormat.Name = "lblDefaultFormat";
			this.lblDefaultFormat.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultFormat.TabIndex = 5;
			this.lblDefaultFormat.Text = "Format";
			this.lblDefaultFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultLocation
			// 
			this.lblDefaultLocation.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultLocation.Location = new System.Drawing.Point(32, 160);
			this.lblDefaultLocation.Name = "lblDefaultLocation";
			this.lblDefaultLocation.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultLocation.TabIndex = 4;
			this.lblDefaultLocation.Text = "Location";
			this.lblDefaultLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultHJ
			// 
			this.lblDefaultHJ.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultHJ.Location = new System.Drawing.Point(32, 128);
			this.lblDefaultHJ.Name = "lblDefaultHJ";
			this.lblDefaultHJ.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultHJ.TabIndex = 3;
			this.lblDefaultHJ.Text = "Head Judge";
			this.lblDefaultHJ.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDefaultTO
			// 
			this.lblDefaultTO.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultTO.Location = new System.Drawing.Point(32, 96);
			this.lblDefaultTO.Name = "lblDefaultTO";
			this.lblDefaultTO.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultTO.TabIndex = 2;
			this.lblDefaultTO.Text = "Tournament Organizer";
			this.lblDefaultTO.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ddlDefaultGames
			// 
			this.ddlDefaultGames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlDefaultGames.Location = new System.Drawing.Point(192, 27);
			this.ddlDefaultGames.Name = "ddlDefaultGames";
			this.ddlDefaultGames.Size = new System.Drawing.Size(168, 21);
			this.ddlDefaultGames.TabIndex = 1;
			this.ddlDefaultGames.SelectedIndexChanged += new System.EventHandler(this.ddlGames_SelectedIndexChanged);
			// 
			// lblDefaultGame
			// 
			this.lblDefaultGame.BackColor = System.Drawing.Color.Transparent;
			this.lblDefaultGame.Location = new System.Drawing.Point(32, 26);
			this.lblDefaultGame.Name = "lblDefaultGame";
			this.lblDefaultGame.Size = new System.Drawing.Size(144, 23);
			this.lblDefaultGame.TabIndex = 0;
			this.lblDefaultGame.Text = "Game";
			this.lblDefaultGame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tabPageOther
			// 
			this.tabPageOther.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageOther.Controls.Add(this.chkProPlayer);
			this.tabPageOther.ForeColor = System.Drawing.Color.Black;
			this.tabPageOther.Location = new System.Drawing.Point(4, 22);
			this.tabPageOther.Name = "tabPageOther";
			this.tabPageOther.Size = new System.Drawing.Size(512, 310);
			this.tabPageOther.TabBackColor = System.Drawing.Color.DarkSeaGreen;
			this.tabPageOther.TabForeColor = System.Drawing.Color.Black;
			this.tabPageOther.TabIndex = 2;
			this.tabPageOther.Text = "Other";
			this.tabPageOther.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPageOther_Paint);
			// 
			// chkProPlayer
			// 
			this.chkProPlayer.BackColor = System.Drawing.Color.Transparent;
			this.chkProPlayer.Location = new System.Drawing.Point(32, 24);
			this.chkProPlayer.Name = "chkProPlayer";
			this.chkProPlayer.Size = new System.Drawing.Size(248, 40);
			this.chkProPlayer.TabIndex = 0;
			this.chkProPlayer.Text = "Show Pro Players\' Flags";
			this.chkProPlayer.CheckedChanged += new System.EventHandler(this.chkProPlayer_CheckedChanged);
			// 
			// checkBox9
			// 
			this.checkBox9.Location = new System.Drawing.Point(0, 0);
			this.checkBox9.Name = "checkBox9";
			this.checkBox9.TabIndex = 0;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.Text = "statusBarPanel1";
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Text = "notifyIcon1";
			this.notifyIcon1.Visible = true;
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(554, 448);
			this.Controls.Add(this.tabControlOptions);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(528, 416);
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsForm_Closing);
			this.Load += new System.EventHandler(this.OptionsForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OptionsForm_Paint);
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageLanguage.ResumeLayout(false);
			this.tabPageAlerts.ResumeLayout(false);
			this.tabPageProxy.ResumeLayout(false);
			this.tabPageDefaultTournament.ResumeLayout(false);
			this.tabPageOther.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// SaveChanges clears options_changed before Close, so OptionsForm_Closing lets the dialog
		/// close without prompting.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Persists AppOptions first, then applies the chosen language, then saves every per-game
		/// timer and tournament object, whether or not it was edited; the dirty flag is cleared
		/// last.
		/// </summary>
		private void SaveChanges()
		{
			//write proxy info
			options.UseProxy = cbxUseProxy.Checked;
			// When the proxy is off, only UseProxy is written and the stored URI, port, username
			// and password are kept as they were.
			if (options.UseProxy)
			{
				options.ProxyPassword = txtPassword.Text;
				options.ProxyPort = txtPort.Text;
				options.ProxyURI = txtURI.Text;
				options.ProxyUsername = txtUsername.Text;
			}

			// write main options info
			options.ShowProFlags = chkProPlayer.Checked;

			options.Save();

			// write language
			AddLangInfo theLangInfo = (AddLangInfo)ddlLanguages.SelectedItem;
			// The hex handle comes from Languages.HexValue as loaded by LoadLanguages_DBTools.
			string languageHdl = theLangInfo.hex.ToString();
			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang", typeof(LangSelect).Assembly);
			objGlobal = new Globalize(resManager, languageHdl);
			SetLangResources();

			// Alert settings
			TimerOptions topt;
			foreach(string key in hashAlertSettings.Keys)
			{
				topt = (TimerOptions)hashAlertSettings[key];
				topt.Save();
			}

			// Default Tournament
			TournamentOptions tOptions = null;
			foreach(string key in hashDefaultTournaments.Keys)
			{
				tOptions = (TournamentOptions)hashDefaultTournaments[key];
				tOptions.Save();
			}

			options_changed = false;
		}

		/// <summary>
		/// All four proxy inputs follow the checkbox, so they can only be edited while a proxy is
		/// in use.
		/// </summary>
		private void cbxUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			txtPassword.Enabled = cbxUseProxy.Checked;
			txtURI.Enabled = cbxUseProxy.Checked;
			txtUsername.Enabled = cbxUseProxy.Checked;
			txtPort.Enabled = cbxUseProxy.Checked;

			options_changed = true;
		}

		/// <summary>
		/// Runs two queries through Globals.DBT: the first lists active languages in LanguageID
		/// order as AddLangInfo items, and the second turns the stored HexValue back into a display
		/// name so that it can be selected.
		/// </summary>
		private void LoadLanguages_DBTools()
		{
			bool bContinue;
			object objValue = null;
			ddlLanguages.Items.Clear();
			int intLoad;
			string strHexValue = "";
			string strLanguage = "";

			StringBuilder sb = new StringBuilder();
			sb.Append(" SELECT lang.HexValue,lang.Lang");				
			sb.Append(" FROM Languages lang");
			sb.Append(" WHERE lang.Active = 1");
			sb.Append(" ORDER BY lang.LanguageID");
		
			intLoad = Globals.DBT.load_records(sb.ToString());
			
			bContinue = true;

			// A result of zero from load_records means no rows, so the loop is skipped; otherwise
			// the current row is read before next_record is asked, and the loop stops when
			// next_record returns false.
			if (intLoad != 0)
			{
				while (bContinue)
				{
					Globals.DBT.read_field("HexValue", ref objValue, "");				
					strHexValue = objValue.ToString();
					Globals.DBT.read_field("Lang", ref objValue, "");				
					strLanguage = objValue.ToString();
					AddLangInfo test = new AddLangInfo(strLanguage, strHexValue);
					ddlLanguages.Items.Add(test);
					bContinue = Globals.DBT.next_record();
				}
				Globals.DBT.CloseRecordSet();
			}

			// This section checks the registry for what language we used last
			string config_lang = objGlobal.GetRegistryKey("Mantis", "Config", "Language");
			StringBuilder sb2 = new StringBuilder();

			try
			{  
				sb2.Append(" SELECT Lang ");
				sb2.Append(" FROM Languages ");
				// Single quotes are doubled so the value stays inside the SQL string literal; for
				// example, a'b becomes a''b.
				sb2.Append(" WHERE HexValue = '" + config_lang.ToString().Replace("'", "''") + "'"); 
				Globals.DBT.load_records(sb2.ToString());
				objValue = null;                    
				Globals.DBT.read_field("Lang", ref objValue, "");
				config_lang = objValue.ToString();
				Globals.DBT.CloseRecordSet();
				// FindString returns the first item whose text starts with the name, or -1 when
				// none does, in which case setting SelectedIndex to -1 clears the selection.
				int i = ddlLanguages.FindString(config_lang.ToString());
				ddlLanguages.SelectedIndex = i;
			}
			catch	
			{
			}	
			if (ddlLanguages.SelectedIndex < 0 && ddlLanguages.Items.Count > 0)
				ddlLanguages.SelectedIndex = 0;
		}

		/// <summary>
		/// Fills the form with a vertical light-to-dark gradient; the tab pages use the reverse
		/// order. A new brush is created and disposed on every paint.
		/// </summary>
		private void OptionsForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Draw the gradient for the Form
			System.Drawing.Rectangle rect = this.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_LIGHT,
				Globals.GRADIANT_COLOR_DARK,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0,rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		private void tabPageLanguage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageLanguage.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		private void tabPageProxy_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageLanguage.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		private void tabPageAlerts_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageLanguage.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		private void tabPageDefaultTournament_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageDefaultTournament.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		private void tabPageOther_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageOther.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}
		private void tabPageTimers_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle rect = this.tabPageLanguage.DisplayRectangle; 

			System.Drawing.Drawing2D.LinearGradientBrush lgb =
				new System.Drawing.Drawing2D.LinearGradientBrush(
				rect,Globals.GRADIANT_COLOR_DARK,
				Globals.GRADIANT_COLOR_LIGHT,
				System.Drawing.Drawing2D.LinearGradientMode.Vertical);

			System.Drawing.Graphics formGraph = e.Graphics;		
			formGraph.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);		
	
			lgb.Dispose();
		}

		/// <summary>
		/// With force_disable, every alert editor is turned off. Otherwise the checkboxes and the
		/// round-length box need a real game (index above 0), and each minutes box and message
		/// button also needs its own Enabled flag in that game's TimerOptions.
		/// </summary>
		private void EnableAlertControls(bool force_disable)
		{
			// first, see if it's ok to enable the checkboxes for the timer settings
			if(force_disable)
			{
				// disable control first
				txtAlertRoundLength.Enabled = false;
				chkAlert_RL.Enabled = false;
				chkAlert_RO.Enabled = false;
				chkAlert_TR.Enabled = false;
				txtAlertRoundLate.Enabled = false;
				btnAlert_RL_Message.Enabled = false;
				btnAlert_RO_Message.Enabled = false;
				txtAlertTimeRemaining.Enabled = false;
				btnAlert_TR_Message.Enabled = false;
			}
			else
			{
				// For the placeholder, topt below is null; the && checks short-circuit on a false
				// bEnableSettings, so topt is never read in that case.
				bool bEnableSettings = (ddlAlertGameList.SelectedIndex > 0)?true:false;
				chkAlert_RL.Enabled = bEnableSettings;
				chkAlert_RO.Enabled = bEnableSettings;
				chkAlert_TR.Enabled = bEnableSettings;

				ddItem di = (ddItem)ddlAlertGameList.SelectedItem;
				TimerOptions topt = (TimerOptions)hashAlertSettings[di.DDValue];

				txtAlertRoundLength.Enabled		= bEnableSettings;
				// These lines read the stored flags rather than the checkboxes, so UpdateSettings
				// must copy the checkbox states into topt first; chkAlert_Clicked does this in
				// that order. For example, with a game selected and RoundLate_Enabled false, both
				// the round-late box and its button are disabled.
				txtAlertRoundLate.Enabled		= (bEnableSettings && topt.RoundLate_Enabled);
				btnAlert_RL_Message.Enabled		= (bEnableSettings && topt.RoundLate_Enabled);
				btnAlert_RO_Message.Enabled		= (bEnableSettings && topt.RoundOver_Enabled);
				txtAlertTimeRemaining.Enabled	= (bEnableSettings && topt.TimeRemaining_Enabled);
				btnAlert_TR_Message.Enabled		= (bEnableSettings && topt.TimeRemaining_Enabled);
			}
		}

		// switches the settings to soon-to-be old and new game, change the UI properly
		private void ddlAlertGameList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the placeholder and clears the fields; any other index passes
			// SelectedValue, which is the game id.
			if(ddlAlertGameList.SelectedIndex == 0)
			{
				DisplaySettings(null);
			}
			else
			{
				DisplaySettings(ddlAlertGameList.SelectedValue.ToString());
			}
			EnableAlertControls(false);
			options_changed = true;
		}

		/// <summary>
		/// Copies a game's TimerOptions into the controls, or blanks them for null. Setting Checked
		/// in code raises no Click and setting Text raises no KeyUp, so displaying values never
		/// writes them back through UpdateSettings.
		/// </summary>
		private void DisplaySettings(string game_id)
		{
			// Retrieve timer object for this game, display it on the form
			string noneSpecified = objGlobal.GetString("tourn_options_age_restrictions_none");
			if(game_id == null)
			{
				txtAlertRoundLength.Text = "";
				txtAlertRoundLate.Text = "";
				btnAlert_RL_Message.Text = noneSpecified;
				btnAlert_RO_Message.Text = noneSpecified;
				txtAlertTimeRemaining.Text = "";
				btnAlert_TR_Message.Text = noneSpecified;
			}
			else
			{
				TimerOptions topt = (TimerOptions)hashAlertSettings[game_id];

				txtAlertRoundLength.Text = topt.RoundLength.ToString();
				txtAlertRoundLate.Text = topt.RoundLate_TimeSpan.ToString();
				txtAlertTimeRemaining.Text = topt.TimeRemaining_TimeSpan.ToString();

				// RoundLate
				chkAlert_RL.Checked = topt.RoundLate_Enabled;
				btnAlert_RL_Message.Text = topt.RoundLate_Message;

				// RoundOver
				chkAlert_RO.Checked = topt.RoundOver_Enabled;
				btnAlert_RO_Message.Text = topt.RoundOver_Message;

				// TimeRemaining
				chkAlert_TR.Checked = topt.TimeRemaining_Enabled;
				btnAlert_TR_Message.Text = topt.TimeRemaining_Message;
			}
		}

		/// <summary>
		/// Writes every alert control back into the selected game's TimerOptions; an empty minutes
		/// box stores 0, otherwise Utility.ConvertToInt converts the text, so "50" is stored as 50.
		/// Nothing is written when the placeholder is selected.
		/// </summary>
		private void UpdateSettings(object sender, System.EventArgs e)
		{
			// Update the hash for the current game, for all options
			string noneSpecified = objGlobal.GetString("tourn_options_age_restrictions_none");

			if(ddlAlertGameList.SelectedIndex > 0)
			{
				ddItem di = (ddItem)ddlAlertGameList.SelectedItem;
				TimerOptions topt = (TimerOptions)hashAlertSettings[di.DDValue];

				topt.RoundLength			= (txtAlertRoundLength.Text.Length > 0)?Utility.ConvertToInt(txtAlertRoundLength.Text):0;				
				topt.RoundLate_Enabled		= chkAlert_RL.Checked;
				// The localized "none" text is only a display marker, so it is mapped back to an
				// empty message instead of being stored.
				topt.RoundLate_Message		= (btnAlert_RL_Message.Text == noneSpecified)?"":btnAlert_RL_Message.Text;
				topt.RoundLate_TimeSpan		= (txtAlertRoundLate.Text.Length > 0)?Utility.ConvertToInt(txtAlertRoundLate.Text):0;
				topt.RoundOver_Enabled		= chkAlert_RO.Checked;
				topt.RoundOver_Message		= (btnAlert_RO_Message.Text == noneSpecified)?"":btnAlert_RO_Message.Text;
				topt.TimeRemaining_Enabled	= chkAlert_TR.Checked;
				topt.TimeRemaining_Message	= (btnAlert_TR_Message.Text == noneSpecified)?"":btnAlert_TR_Message.Text;
				topt.TimeRemaining_TimeSpan = (txtAlertTimeRemaining.Text.Length > 0)?Utility.ConvertToInt(txtAlertTimeRemaining.Text):0;
			}
		}

		/// <summary>
		/// Lets the user edit the time-remaining message in a text dialog, stores the result
		/// directly in the selected game's TimerOptions and shows the full text on the button.
		/// EnableAlertControls keeps the button disabled for the placeholder, whose topt would be
		/// null.
		/// </summary>
		private void btnAlert_TR_Message_Click(object sender, System.EventArgs e)
		{
			ddItem di = (ddItem)ddlAlertGameList.SelectedItem;
			TimerOptions topt = (TimerOptions)hashAlertSettings[di.DDValue];
			string title = objGlobal.GetString("timer_options_name");
			string curr = topt.TimeRemaining_Message;
			string caption = objGlobal.GetString("timer_options_tr_prompt");
			topt.TimeRemaining_Message = GetUserText(title, caption, curr);
			btnAlert_TR_Message.Text = topt.TimeRemaining_Message;
			options_changed = true;
		}

		/// <summary>
		/// Same flow as the time-remaining button, for the round-over message.
		/// </summary>
		private void btnAlert_RO_Message_Click(object sender, System.EventArgs e)
		{
			ddItem di = (ddItem)ddlAlertGameList.SelectedItem;
			TimerOptions topt = (TimerOptions)hashAlertSettings[di.DDValue];
			string title = objGlobal.GetString("timer_options_name");
			string curr = topt.RoundOver_Message;
			string caption = objGlobal.GetString("timer_options_ro_prompt");
			topt.RoundOver_Message = this.GetUserText(title, caption, curr);
			btnAlert_RO_Message.Text = topt.RoundOver_Message;
			options_changed = true;
		}

		/// <summary>
		/// Same flow as the time-remaining button, for the round-late message.
		/// </summary>
		private void btnAlert_RL_Message_Click(object sender, System.EventArgs e)
		{
			ddItem di = (ddItem)ddlAlertGameList.SelectedItem;
			TimerOptions topt = (TimerOptions)hashAlertSettings[di.DDValue];
			string title = objGlobal.GetString("timer_options_name");
			string curr = topt.RoundLate_Message;
			string caption = objGlobal.GetString("timer_options_rl_prompt");
			topt.RoundLate_Message = GetUserText(title, caption, curr);
			btnAlert_RL_Message.Text = topt.RoundLate_Message;
			options_changed = true;
		}

		/// <summary>
		/// for buttons that display texts, trims the string for buttons
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		private string ShortenString(string input)
		{
			// An empty input returns the localized "none" text, and longer input is cut to 30
			// characters plus "..."; a 45-character message becomes 33 characters. A null input
			// throws on Length.
			string none = objGlobal.GetString("tourn_options_age_restrictions_none");

			int max_len = 30;
			string output = "";
			if(input.Length == 0)
			{
				output = none;
			}
			else if(input.Length > max_len)
			{
				output = input.Substring(0,max_len) + "...";
			}
			else
			{
				output = input;
			}

			return output;
		}

		/// <summary>
		/// Shows TextEntryDialog modally with the given title, caption and starting text; EntryText
		/// is returned whichever way the dialog was closed.
		/// </summary>
		private string GetUserText(string title, string caption, string text)
		{
			using (TextEntryDialog dlg = new TextEntryDialog())
			{
				dlg.Caption = caption;
				dlg.EntryText = text;
				dlg.Title = title;
				dlg.ShowDialog();
				return dlg.EntryText;
			}
		}

		private void chkAlert_Clicked(object sender, System.EventArgs e)
		{
			// UpdateSettings must run before EnableAlertControls, which reads the enabled flags
			// from TimerOptions rather than from the checkboxes.
			UpdateSettings(sender, e);
			EnableAlertControls(false);
			options_changed = true;
		}

		private void txtAlert_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			UpdateSettings(sender, e);
			options_changed = true;
		}

		/// <summary>
		/// Runs on every close, including OK and Cancel; the prompt appears only while
		/// options_changed is set. Yes saves and closes, No closes without saving, and Cancel sets
		/// e.Cancel so the dialog stays open.
		/// </summary>
		private void OptionsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// if changes exist, prompt
			if( options_changed )
			{
				DialogResult res = MessageBox.Show("Save changes?", this.Text, MessageBoxButtons.YesNoCancel);
				if(res == DialogResult.Yes)
				{
					SaveChanges();
					DialogResult = DialogResult.Yes;
					this.Close();
				}
				else if(res == DialogResult.No)
				{
					options_changed = false;
					DialogResult = DialogResult.No;
					this.Close();
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// This and the following proxy, language and pro-player handlers only mark the dialog
		/// dirty; SaveChanges reads the values from the controls themselves.
		/// </summary>
		private void ddlLanguages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void txtURI_TextChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void txtPort_TextChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void txtUsername_TextChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void chkProPlayer_CheckedChanged(object sender, System.EventArgs e)
		{
			options_changed = true;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Stores the name in the selected game's defaults; the placeholder is ignored. Because
		/// ddlGames_SelectedIndexChanged sets this text in code, switching games also writes the
		/// same name back and sets the dirty flag.
		/// </summary>
		private void txtDefaultName_TextChanged(object sender, System.EventArgs e)
		{
			if(ddlDefaultGames.SelectedIndex == 0)
				return;

			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			TournamentOptions tOptions = (TournamentOptions)hashDefaultTournaments[game.DDValue];
			
			tOptions.name = txtDefaultName.Text;
			options_changed = true;
		}

		/// <summary>
		/// Each guard returns early: no selected game, the placeholder (GetTournamentDefaults
		/// returns null for an empty id), or no selected location. The format and pairing handlers
		/// below follow the same pattern.
		/// </summary>
		private void ddlDefaultLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			if(game == null)
				return;


			TournamentOptions tOptions = GetTournamentDefaults(game);
			if(tOptions == null)
				return;

			ddItem location = (ddItem)ddlDefaultLocation.SelectedItem;
			if(location == null)
				return;

			tOptions.location = location.DDValue;
			options_changed = true;
		}

		private void ddlDefaultFormats_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			if(game == null)
				return;


			TournamentOptions tOptions = GetTournamentDefaults(game);
			if(tOptions == null)
				return;

			ddItem format = (ddItem)ddlDefaultFormats.SelectedItem;
			if(format == null)
				return;

			tOptions.format = format.DDValue;
			options_changed = true;
		}

		private void ddlDefaultPairings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			if(game == null)
				return;


			TournamentOptions tOptions = GetTournamentDefaults(game);
			if(tOptions == null)
				return;

			ddItem pairing = (ddItem)ddlDefaultPairings.SelectedItem;
			if(pairing == null)
				return;

			tOptions.pairing = pairing.DDValue;
			options_changed = true;
		}
		
		/// <summary>
		/// Only a PID accepted by Globals.PID.IsValidPid is stored; it turns the box green and
		/// shows the player as "last, first" when simplePlayerInfo.Load finds one. Any other text
		/// turns the box red, clears the name and stores an empty TO, so a half-typed ID stores
		/// nothing.
		/// </summary>
		private void txtTO_TextChanged(object sender, System.EventArgs e)
		{
			// Get Defaults for game, set the PID
			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			TournamentOptions tOptions = GetTournamentDefaults(game);
			if(tOptions == null)
				return;

			if( Globals.PID.IsValidPid(txtDefaultTO.Text) )
			{
				txtDefaultTO.ForeColor = Color.Green;

				simplePlayerInfo p = simplePlayerInfo.Load(txtDefaultTO.Text);
				if(p != null)
				{
					txtDefaultTOName.Text = string.Format("{0}, {1}",p.lastname,p.firstname);
				}

				tOptions.TO = txtDefaultTO.Text;
			}
			else
			{
				txtDefaultTO.ForeColor = Color.Red;
				txtDefaultTOName.Text = "";
				tOptions.TO = "";
			}
			options_changed = true;
		}
		
		/// <summary>
		/// Same validation as the organizer field, except that empty text returns at once, leaving
		/// the stored HJ and the shown name unchanged.
		/// </summary>
		private void txtHJ_TextChanged(object sender, System.EventArgs e)
		{
			if(txtDefaultHJ.Text.Length == 0)
				return;
			// Get Defaults for game, set the PID
			ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
			TournamentOptions tOptions = GetTournamentDefaults(game);
			if(tOptions == null)
				return;

			if( Globals.PID.IsValidPid(txtDefaultHJ.Text) )
			{
				txtDefaultHJ.ForeColor = Color.Green;

				simplePlayerInfo p = simplePlayerInfo.Load(txtDefaultHJ.Text);
				if(p != null)
				{
					txtDefaultHJName.Text = string.Format("{0}, {1}",p.lastname,p.firstname);
				}
				
				tOptions.HJ = txtDefaultHJ.Text;
			}
			else
			{
				txtDefaultHJ.ForeColor = Color.Red;
				txtDefaultHJName.Text = "";
				tOptions.HJ = "";
			}
			options_changed = true;
		}

		/// <summary>
		/// fill in defaults when game changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ddlGames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = ddlDefaultGames.SelectedIndex;
			if(index > 0)
			{
				ddItem game = (ddItem)ddlDefaultGames.SelectedItem;
				TournamentOptions tOptions = (TournamentOptions)hashDefaultTournaments[game.DDValue];
				ddlDefaultFormats.SelectedValue = tOptions.format;
				ddlDefaultLocation.SelectedValue = tOptions.location;
				ddlDefaultPairings.SelectedValue = tOptions.pairing;

				txtDefaultHJ.Text = tOptions.HJ;
				// The name boxes are cleared here because the HJ handler returns early on empty
				// text and would otherwise keep the previous game's name.
				if(tOptions.HJ.Length == 0)
					txtDefaultHJName.Text = "";

				txtDefaultTO.Text = tOptions.TO;
				if(tOptions.TO.Length == 0)
					txtDefaultTOName.Text = "";

				txtDefaultName.Text = tOptions.name;
			}
			else
			{
				// clear out values
				ddlDefaultFormats.SelectedIndex = 0;
				ddlDefaultLocation.SelectedIndex = 0;
				ddlDefaultPairings.SelectedIndex = 0;
				txtDefaultHJName.Text = "";
				txtDefaultTOName.Text = "";
				txtDefaultHJ.Text = "";
				txtDefaultTO.Text = "";
				txtDefaultName.Text = "";
			}
			EnableTournamentDefaultButtons(index>0);
		}

		/// <summary>
		/// Enables the six editable default fields; the two name boxes are read-only and only
		/// display looked-up names.
		/// </summary>
		private void EnableTournamentDefaultButtons(bool enable)
		{
			ddlDefaultFormats.Enabled = enable;
			ddlDefaultLocation.Enabled = enable;
			ddlDefaultPairings.Enabled = enable;
			txtDefaultHJ.Enabled = enable;
			txtDefaultTO.Enabled = enable;
			txtDefaultName.Enabled = enable;
		}

		/// <summary>
		/// Returns null for no game or for the placeholder's empty id; otherwise it returns the
		/// table entry, creating one when the game is missing.
		/// </summary>
		private TournamentOptions GetTournamentDefaults(ddItem game)
		{
			if(game == null)
				return null;

			if(game.DDValue == "")
				return null;
			
			TournamentOptions tOptions = (TournamentOptions)hashDefaultTournaments[game.DDValue];
			if(tOptions == null)
			{
				tOptions = new TournamentOptions(game.DDValue);
				hashDefaultTournaments.Add(tOptions,"");
			}
			return tOptions;
		}

		/// <summary>
		/// Wired to KeyUp on the three minutes boxes, so each key release writes all alert values
		/// back. MaxLength 2 limits each box to two characters, such as "90".
		/// </summary>
		private void txtAlert_KeyPress(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UpdateSettings(sender, e);
			options_changed = true;
		}

		/// <summary>
		/// One language entry: the display name and the HexValue handle; ToString returns the name,
		/// so the combo shows it and FindString matches against it.
		/// </summary>
		private class AddLangInfo
		{
		
			public string name = "";
			public string hex = "";
			public AddLangInfo(string name,string hex)
			{
				this.name = name;
				this.hex = hex;
			}
			public override string ToString()
			{
				return string.Format("{0}",name);
			}
		}
	}
}
