/*
 * Drives a dialog that edits one tournament object. On Load it fills the game, format, pairing,
 * age, location, start time and team lists from the database, then, for a tournament that already
 * has an ID, shows its saved values. The judge and goal lists are kept in private working lists
 * until Accept, which checks the entries, copies everything into TSFTournament through
 * SetUpTournament, and closes with DialogResult.OK. The caller must set TSFTournament (and
 * IsUpdate when editing) before the form loads, because Load and EnableControls read it without a
 * null check. Lookups share the Globals.DBT record set: each query is loaded, read field by field,
 * stepped with next_record and closed before the next query.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

namespace Mantis
{
    /// <summary>
    /// This window is used for creating a new tournament and editing
    /// tournament data.
    /// </summary>
	public class TournamentSetupForm : System.Windows.Forms.Form
    {
        //-----------------------------------------------------------------------------------
		// Data members
		//-----------------------------------------------------------------------------------
		
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The designer sets this button's DialogResult to Cancel, so closing through it reports
		/// Cancel to the caller. This form also names it as the CancelButton, so Escape does the
		/// same.
		/// </summary>
		internal MantisButton btnCancel;
        internal MantisButton btnAccept;
		/// <summary>
		/// The designer allows 50 characters, but txtEventName_TextChanged cuts the text to 40.
		/// </summary>
		internal System.Windows.Forms.TextBox txtEventName;
		/// <summary>
		/// Its text colour records the ID check: black for unchecked, green for a valid
		/// nine-character ID and red for an invalid one.
		/// </summary>
		private System.Windows.Forms.TextBox txtOrganizerID;
		private System.Windows.Forms.Label lblOrganizerUde;
        /// <summary>
        /// Shows the name found for the organizer ID, as "Last, First", or stays blank when no
        /// player row matches.
        /// </summary>
        private System.Windows.Forms.Label lblOrganizerName;
        private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Load inserts a placeholder with an empty value at index 0, so index 0 means that no game
		/// was chosen.
		/// </summary>
		private System.Windows.Forms.ComboBox cboGameList;
		private System.Windows.Forms.ComboBox cboFormatList;
		private System.Windows.Forms.CheckBox chkSanctioned;
		private System.Windows.Forms.DateTimePicker dteEventDate;
		private System.Windows.Forms.ComboBox ddlEventLocation;
        private MantisButton btnNewLocation;
        /// <summary>
        /// Supplies localized strings by resource key. The constructor builds it, so it is ready
        /// before Load runs.
        /// </summary>
        protected Globalize objGlobal;
		
		// Judge info
		private System.Windows.Forms.Label lblJudgeUDE;
		/// <summary>
		/// A green ForeColor on this box is the signal, read by Accept and by the Add Judge button
		/// state, that the typed ID passed the PID check.
		/// </summary>
		private System.Windows.Forms.TextBox txtJudgeUDE;
		private System.Windows.Forms.Label lblJudgeName;
        private MantisButton btnAddJudge;
		/// <summary>
		/// Holds the Judge objects themselves, so SelectedItem can be cast back to Judge.
		/// DisplayJudgeList puts the head judge first.
		/// </summary>
		private System.Windows.Forms.ListBox ListJudges;
        private MantisButton btnRemoveJudge;
        private ComboBox cboTournStartTime;
		private System.ComponentModel.IContainer components;
        private MantisButton btnSetAsHJ;
        private Label lblPairings;
        private ComboBox cboPairing;
        internal Label lblTournamentName;
        private MantisButton btnSetSanctioningID;
        private Label lblTeamStructure;
        private ComboBox ddlTeamStructure;
        /// <summary>
        /// Follows chkSanctioned and is updated only by EnableSetSanctioningIDButton.
        /// </summary>
        private bool is_sanctioned = false;
        /// <summary>
        /// Working copy of the sanctioning ID, taken from the tournament on Load. It can be
        /// replaced through the ChangeSanctID dialog and is written back only when Accept runs with
        /// Sanctioned checked.
        /// </summary>
        private string sanction_id = "";
        private Label lblAgeRestriction;
        private ComboBox cboAgeRestrictions;
        private CheckBox chkHobbyLeague;
        private MantisTabControl tabTournamentSetup;
        private MantisTabControl.MantisTabPage tabTournSetupBasic;
        private MantisTabControl.MantisTabPage tabTournSetupAdvanced;
        private Label lblGoals;
        private ListBox listGoals;
        /// <summary>
        /// Source of truth for goals, as plain strings; listGoals shows numbered copies at the same
        /// indexes, which the delete handler relies on.
        /// </summary>
        private ArrayList goals = new ArrayList();
        private CheckBox chkEnemyFactionsOnly;
        private MantisButton btnLoadDefaults;
        private MantisButton btnGoalsAdd;
        private MantisButton btnGoalsDelete;
        private CheckBox chkParticipationOnly;

        /// <summary>
        /// The tournament being edited. It must be non-null when the form loads, and it receives
        /// the edited values only in SetUpTournament.
        /// </summary>
        public Tournament TSFTournament = null;
        public static Hashtable htLocation = new Hashtable();
        /// <summary>
        /// Working judge list, copied into TSFTournament.JudgeList only when Accept succeeds. When
        /// editing, it holds the same Judge instances as the tournament, so HJ flag changes reach
        /// those objects at once.
        /// </summary>
        private ArrayList judges = new ArrayList();

        /// <summary>
        /// Determines if this window has been opened for a new or created
        /// tournament or for updating an existing one.
        /// </summary>
        public bool IsUpdate = false;

		//-----------------------------------------------------------------------------------
		// Constructor(s)
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
		public TournamentSetupForm()
		{
            // Controls must exist before the styles are set and before Load binds data to them.
            this.InitializeComponent();

            // Resources come from the "Mantis.resources.mantislang" set in this assembly, and
            // every GetString key in the form is looked up there.
            ResourceManager LangResMgr = new ResourceManager("Mantis.resources.mantislang", typeof(TournamentSetupForm).Assembly);
            this.objGlobal = new Globalize(LangResMgr);

            // These three styles make the form repaint on resize and paint off-screen, so the
            // full-window gradient in TournamentSetupForm_Paint is redrawn whole rather than in
            // flickering strips.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

        //-----------------------------------------------------------------------------------
		// SetUpTournament
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Creates the tournament.
        /// </summary>
        private void SetUpTournament()
        {
            // The picker value is converted to the short date-time string format that DateHeld
            // stores.
            string eventDateTime = Utility.ConvertToShortDateTimeString(this.dteEventDate.Value);

			// A new Tournament is created only if the caller supplied none; otherwise the existing
			// object is updated in place.
			if(this.TSFTournament == null)
			{
				this.TSFTournament = new Tournament();
			}
            // Every call marks the tournament open.
            this.TSFTournament.TournamentName = this.txtEventName.Text;

			// Set a default open value of true
			this.TSFTournament.IsOpen = true;

            // Location is optional; with no selection the previous LocationID is kept.
            if (this.ddlEventLocation.SelectedValue != null)
                this.TSFTournament.LocationID = this.ddlEventLocation.SelectedValue.ToString();

            // With the game placeholder still selected this stores its empty value, which only
            // sanctioned events reject.
            this.TSFTournament.Game = this.cboGameList.SelectedValue.ToString();
            // Format, start time, pairing, team size and age values are bound as strings and
            // turned into integers here.
            this.TSFTournament.Format = Utility.ConvertToInt(this.cboFormatList.SelectedValue);

            // Only a blank or whitespace-only ID is stored as empty; any other text is stored
            // untrimmed.
            if(this.txtOrganizerID.Text.Trim().ToString() != "")
            {
                this.TSFTournament.OrganizerID = this.txtOrganizerID.Text;
            }
            else
            {
                this.TSFTournament.OrganizerID = "";
            }

            this.TSFTournament.DateHeld = eventDateTime;
            // SanctionID is written only when Sanctioned is checked; when unchecked the flag is
            // cleared but the stored ID is left as it was.
            if(this.chkSanctioned.Checked)
            {
                this.TSFTournament.IsSanctioned = true;
                this.TSFTournament.SanctionID = sanction_id;
            }
            else
                this.TSFTournament.IsSanctioned = false;

            this.TSFTournament.StartTime_ID = Utility.ConvertToInt(cboTournStartTime.SelectedValue);

            this.TSFTournament.TournamentTypeID = Utility.ConvertToInt(this.cboPairing.SelectedValue);

            // Minimum and maximum both take the one team-structure value, so for "2" each becomes
            // 2 and for individual play each becomes 0.
            this.TSFTournament.TeamSizeMinimum = Utility.ConvertToInt(ddlTeamStructure.SelectedValue);
            this.TSFTournament.TeamSizeMaximum = Utility.ConvertToInt(ddlTeamStructure.SelectedValue);

            this.TSFTournament.AgeRestrictions = Utility.ConvertToInt(this.cboAgeRestrictions.SelectedValue);
            this.TSFTournament.HobbyLeague = this.chkHobbyLeague.Checked;
            this.TSFTournament.EnemyFactionOnly = this.chkEnemyFactionsOnly.Checked;
            this.TSFTournament.ParticipationOnly = this.chkParticipationOnly.Checked; ;

            // Replaces the tournament's judge list with the current working list.
            this.AddAllJudges();

            // Clearing first makes goals removed in the dialog disappear instead of piling up on
            // the old list.
            this.TSFTournament.Goals.Clear();

            foreach(string str in goals)
                this.TSFTournament.Goals.Add(str);
        }

        //-----------------------------------------------------------------------------------
		// btnAccept_Click
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Accept (Create) button click.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnAccept_Click(object sender, System.EventArgs e)
        {
            // Only an exactly empty name is refused; the first failed check shows its message,
            // focuses the field and returns without saving.
            if(this.txtEventName.Text == "")
            {
                string strMessage = objGlobal.GetString("tourn_setup_name_required");

                string strMessageBoxTitle = objGlobal.GetString("tourn_setup_alert_required");
                MessageBox.Show(strMessage, strMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtEventName.Focus();
                return;
            }
            
			// A sanctioned event needs an organizer ID that passes the PID check, plus a real game
			// and format, where index 0 counts as no choice. The checks run in that order, so only
			// the first failing one is reported.
			if(this.chkSanctioned.Checked)
            {
                if(txtOrganizerID.Text.Trim() == "")
                {
                    String messagebox_text = objGlobal.GetString("tourn_setup_missing1");
                    MessageBox.Show(messagebox_text, objGlobal.GetString("main_win_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtOrganizerID.Focus();
                    return;
                }
                else if(Globals.PID.IsValidPid(this.txtOrganizerID.Text) == false)
                {
                    String messagebox_text = objGlobal.GetString("tourn_setup_ude1");
                    MessageBox.Show(messagebox_text, objGlobal.GetString("main_win_title"),MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtOrganizerID.Focus();
                    return;
                }
                else if(this.cboGameList.SelectedIndex == 0)
                {
                    String messagebox_text = objGlobal.GetString("tourn_setup_missing2"); 
                    MessageBox.Show(messagebox_text, objGlobal.GetString("main_win_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cboGameList.Focus();
                    return;
                }
                else if(this.cboFormatList.SelectedIndex == 0)
                {
                    String messagebox_text = objGlobal.GetString("tourn_setup_missing3"); 
                    MessageBox.Show(messagebox_text, objGlobal.GetString("main_win_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cboFormatList.Focus();
                    return;
                }
            }

            // A pairing style is required for every event; index 0 counts as no choice.
            if (this.cboPairing.SelectedIndex == 0)
            {
                String messagebox_text = objGlobal.GetString("tourn_setup_missing4");
                MessageBox.Show(messagebox_text, objGlobal.GetString("main_win_title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.cboPairing.Focus();
                return;
            }
            else if (this.TSFTournament != null && this.TSFTournament.players != null && this.TSFTournament.IsEnrolled(txtOrganizerID.Text))
            {
                MessageBox.Show(objGlobal.GetString("tournament_organizer_is_player_error"), this.Text);
                txtOrganizerID.Focus();
                txtOrganizerID.SelectAll();
                return;
            }

            // if they type in a judge and hit create, we'll add that judge
            if (this.txtJudgeUDE.ForeColor == System.Drawing.Color.Green)
            {
                Judge judge = new Judge(txtJudgeUDE.Text, lblJudgeName.Text);
                AddJudge(judge);
            }


            // Check for valid to_ude
            if (this.txtOrganizerID.Text.Length > 0 && !Globals.PID.IsValidPid(this.txtOrganizerID.Text))
            {
                MessageBox.Show(objGlobal.GetString("update_tournament_invalid_to_ude"), this.Text);
                return;
            }
            
            // Check for valid judge ude
            foreach (Judge j in judges)
            {
                if (!Globals.PID.IsValidPid(j.UDE))
                {
                    MessageBox.Show(objGlobal.GetString("update_tournament_invalid_judge_ude"), this.Text);
                    return;
                }
            }

            // Values are copied into TSFTournament only after every check passes, and DialogResult
            // is set before Close so the caller sees OK.
            this.SetUpTournament();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

      
        /// <summary>
        /// Builds a new ArrayList holding the same Judge instances as the working list, so later
        /// edits to the working list do not change the tournament's list.
        /// </summary>
        private void AddAllJudges()
        {
            this.TSFTournament.JudgeList = new ArrayList();

            foreach (Judge j in judges)
            {
                this.TSFTournament.JudgeList.Add(j);
            }
        }

        //-----------------------------------------------------------------------------------
		// Dispose
		//-----------------------------------------------------------------------------------
		protected override void Dispose( bool disposing )
		{
			// Releases designer-created components only on explicit disposal, then lets the base
			// Form dispose its controls.
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//-----------------------------------------------------------------------------------
		// InitializeComponent
		//-----------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TournamentSetupForm));
            this.btnCancel = new Mantis.MantisButton();
            this.btnAccept = new Mantis.MantisButton();
            this.txtEventName = new System.Windows.Forms.TextBox();
            this.lblTournamentName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOrganizerID = new System.Windows.Forms.TextBox();
            this.lblOrganizerUde = new System.Windows.Forms.Label();
            this.lblOrganizerName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dteEventDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.cboGameList = new System.Windows.Forms.ComboBox();
            this.cboFormatList = new System.Windows.Forms.ComboBox();
            this.chkSanctioned = new System.Windows.Forms.CheckBox();
            this.ddlEventLocation = new System.Windows.Forms.ComboBox();
            this.btnNewLocation = new Mantis.MantisButton();
            this.lblJudgeUDE = new System.Windows.Forms.Label();
            this.txtJudgeUDE = new System.Windows.Forms.TextBox();
            this.lblJudgeName = new System.Windows.Forms.Label();
            this.btnAddJudge = new Mantis.MantisButton();
            this.ListJudges = new System.Windows.Forms.ListBox();
            this.btnRemoveJudge = new Mantis.MantisButton();
            this.cboTournStartTime = new System.Windows.Forms.ComboBox();
            this.btnSetAsHJ = new Mantis.MantisButton();
            this.lblPairings = new System.Windows.Forms.Label();
            this.cboPairing = new System.Windows.Forms.ComboBox();
            this.btnSetSanctioningID = new Mantis.MantisButton();
            this.lblTeamStructure = new System.Windows.Forms.Label();
            this.ddlTeamStructure = new System.Windows.Forms.ComboBox();
            this.cboAgeRestrictions = new System.Windows.Forms.ComboBox();
            this.lblAgeRestriction = new System.Windows.Forms.Label();
            this.chkHobbyLeague = new System.Windows.Forms.CheckBox();
            this.tabTournamentSetup = new Mantis.MantisTabControl(this.components);
            this.tabTournSetupBasic = new Mantis.MantisTabControl.MantisTabPage();
            this.btnLoadDefaults = new Mantis.MantisButton();
            this.tabTournSetupAdvanced = new Mantis.MantisTabControl.MantisTabPage();
            this.chkParticipationOnly = new System.Windows.Forms.CheckBox();
            this.btnGoalsDelete = new Mantis.MantisButton();
            this.btnGoalsAdd = new Mantis.MantisButton();
            this.chkEnemyFactionsOnly = new System.Windows.Forms.CheckBox();
            this.listGoals = new System.Windows.Forms.ListBox();
            this.lblGoals = new System.Windows.Forms.Label();
            this.tabTournamentSetup.SuspendLayout();
            this.tabTournSetupBasic.SuspendLayout();
            this.tabTournSetupAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(168, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAccept.BackColor = System.Drawing.Color.Transparent;
            this.btnAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAccept.BackgroundImage")));
            this.btnAccept.Location = new System.Drawing.Point(112, 496);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(168, 32);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "Add New Tournament";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // txtEventName
            // 
            this.txtEventName.Location = new System.Drawing.Point(136, 40);
            this.txtEventName.MaxLength = 50;
            this.txtEventName.Name = "txtEventName";
            this.txtEventName.Size = new System.Drawing.Size(240, 20);
            this.txtEventName.TabIndex = 0;
            this.txtEventName.Text = "";
            this.txtEventName.TextChanged += new System.EventHandler(this.txtEventName_TextChanged);
            // 
            // lblTournamentName
            // 
            this.lblTournamentName.BackColor = System.Drawing.Color.Transparent;
            this.lblTournamentName.Location = new System.Drawing.Point(8, 40);
            this.lblTournamentName.Name = "lblTournamentName";
            this.lblTournamentName.Size = new System.Drawing.Size(120, 27);
            this.lblTournamentName.TabIndex = 0;
            this.lblTournamentName.Text = "Tournament Name";
            this.lblTournamentName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 27);
            this.label1.TabIndex = 5;
            this.label1.Text = "Event Location";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrganizerID
            // 
            this.txtOrganizerID.Location = new System.Drawing.Point(136, 136);
            this.txtOrganizerID.MaxLength = 9;
            this.txtOrganizerID.Name = "txtOrganizerID";
            this.txtOrganizerID.Size = new System.Drawing.Size(96, 20);
            this.txtOrganizerID.TabIndex = 8;
            this.txtOrganizerID.Text = "";
            this.txtOrganizerID.TextChanged += new System.EventHandler(this.txtOrganizerID_TextChanged);
            // 
            // lblOrganizerUde
            // 
            this.lblOrganizerUde.BackColor = System.Drawing.Color.Transparent;
            this.lblOrganizerUde.Location = new System.Drawing.Point(8, 136);
            this.lblOrganizerUde.Name = "lblOrganizerUde";
            this.lblOrganizerUde.Size = new System.Drawing.Size(120, 27);
            this.lblOrganizerUde.TabIndex = 7;
            this.lblOrganizerUde.Text = "Organizer ID";
            this.lblOrganizerUde.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOrganizerName
            // 
            this.lblOrganizerName.BackColor = System.Drawing.SystemColors.Window;
            this.lblOrganizerName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblOrganizerName.Location = new System.Drawing.Point(256, 136);
            this.lblOrganizerName.Name = "lblOrganizerName";
            this.lblOrganizerName.Size = new System.Drawing.Size(224, 20);
            this.lblOrganizerName.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(8, 392);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 32);
            this.label4.TabIndex = 22;
            this.label4.Text = "Date and Time";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dteEventDate
            // 
            this.dteEventDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dteEventDate.Location = new System.Drawing.Point(136, 400);
            this.dteEventDate.MaxDate = new System.DateTime(2050, 12, 31, 0, 0, 0, 0);
            this.dteEventDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dteEventDate.Name = "dteEventDate";
            this.dteEventDate.Size = new System.Drawing.Size(104, 20);
            this.dteEventDate.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(8, 328);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 32);
            this.label5.TabIndex = 17;
            this.label5.Text = "Game and Format";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboGameList
            // 
            this.cboGameList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGameList.Location = new System.Drawing.Point(136, 328);
            this.cboGameList.Name = "cboGameList";
            this.cboGameList.Size = new System.Drawing.Size(136, 21);
            this.cboGameList.TabIndex = 18;
            // 
            // cboFormatList
            // 
            this.cboFormatList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormatList.Location = new System.Drawing.Point(288, 328);
            this.cboFormatList.Name = "cboFormatList";
            this.cboFormatList.Size = new System.Drawing.Size(128, 21);
            this.cboFormatList.TabIndex = 19;
            // 
            // chkSanctioned
            // 
            this.chkSanctioned.BackColor = System.Drawing.Color.Transparent;
            this.chkSanctioned.Location = new System.Drawing.Point(8, 72);
            this.chkSanctioned.Name = "chkSanctioned";
            this.chkSanctioned.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkSanctioned.Size = new System.Drawing.Size(144, 28);
            this.chkSanctioned.TabIndex = 2;
            this.chkSanctioned.Text = "Sanctioned";
            this.chkSanctioned.CheckedChanged += new System.EventHandler(this.chkSanctioned_CheckedChanged);
            // 
            // ddlEventLocation
            // 
            this.ddlEventLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlEventLocation.Location = new System.Drawing.Point(136, 104);
            this.ddlEventLocation.Name = "ddlEventLocation";
            this.ddlEventLocation.Size = new System.Drawing.Size(232, 21);
            this.ddlEventLocation.TabIndex = 4;
            // 
            // btnNewLocation
            // 
            this.btnNewLocation.BackColor = System.Drawing.SystemColors.Control;
            this.btnNewLocation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNewLocation.BackgroundImage")));
            this.btnNewLocation.Location = new System.Drawing.Point(384, 104);
            this.btnNewLocation.Name = "btnNewLocation";
            this.btnNewLocation.Size = new System.Drawing.Size(128, 23);
            this.btnNewLocation.TabIndex = 6;
            this.btnNewLocation.Text = "New Location";
            this.btnNewLocation.Click += new System.EventHandler(this.btnNewLocation_Click);
            // 
            // lblJudgeUDE
            // 
            this.lblJudgeUDE.BackColor = System.Drawing.Color.Transparent;
            this.lblJudgeUDE.Location = new System.Drawing.Point(8, 160);
            this.lblJudgeUDE.Name = "lblJudgeUDE";
            this.lblJudgeUDE.Size = new System.Drawing.Size(120, 27);
            this.lblJudgeUDE.TabIndex = 10;
            this.lblJudgeUDE.Text = "Judge ID";
            this.lblJudgeUDE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtJudgeUDE
            // 
            this.txtJudgeUDE.Location = new System.Drawing.Point(136, 168);
            this.txtJudgeUDE.MaxLength = 9;
            this.txtJudgeUDE.Name = "txtJudgeUDE";
            this.txtJudgeUDE.Size = new System.Drawing.Size(96, 20);
            this.txtJudgeUDE.TabIndex = 11;
            this.txtJudgeUDE.Text = "";
            this.txtJudgeUDE.TextChanged += new System.EventHandler(this.txtJudgeID_TextChanged);
            this.txtJudgeUDE.Leave += new System.EventHandler(this.txtJudgeUDE_Leave);
            this.txtJudgeUDE.Enter += new System.EventHandler(this.txtJudgeUDE_Enter);
            // 
            // lblJudgeName
            // 
            this.lblJudgeName.BackColor = System.Drawing.SystemColors.Window;
            this.lblJudgeName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblJudgeName.Location = new System.Drawing.Point(256, 168);
            this.lblJudgeName.Name = "lblJudgeName";
            this.lblJudgeName.Size = new System.Drawing.Size(224, 20);
            this.lblJudgeName.TabIndex = 12;
            // 
            // btnAddJudge
            // 
            this.btnAddJudge.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddJudge.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddJudge.BackgroundImage")));
            this.btnAddJudge.Enabled = false;
            this.btnAddJudge.Location = new System.Drawing.Point(384, 192);
            this.btnAddJudge.Name = "btnAddJudge";
            this.btnAddJudge.Size = new System.Drawing.Size(111, 32);
            this.btnAddJudge.TabIndex = 14;
            this.btnAddJudge.Text = "Add Judge";
            this.btnAddJudge.Click += new System.EventHandler(this.btnAddJudge_Click);
            // 
            // ListJudges
            // 
            this.ListJudges.Location = new System.Drawing.Point(136, 192);
            this.ListJudges.Name = "ListJudges";
            this.ListJudges.Size = new System.Drawing.Size(240, 121);
            this.ListJudges.TabIndex = 13;
            this.ListJudges.SelectedIndexChanged += new System.EventHandler(this.ListJudges_SelectedIndexChanged);
            // 
            // btnRemoveJudge
            // 
            this.btnRemoveJudge.BackColor = System.Drawing.SystemColors.Control;
            this.btnRemoveJudge.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveJudge.BackgroundImage")));
            this.btnRemoveJudge.Enabled = false;
            this.btnRemoveJudge.Location = new System.Drawing.Point(384, 240);
            this.btnRemoveJudge.Name = "btnRemoveJudge";
            this.btnRemoveJudge.Size = new System.Drawing.Size(111, 32);
            this.btnRemoveJudge.TabIndex = 15;
            this.btnRemoveJudge.Text = "Remove Judge";
            this.btnRemoveJudge.Click += new System.EventHandler(this.btnRemoveJudge_Click);
            // 
            // cboTournStartTime
            // 
            this.cboTournStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTournStartTime.Location = new System.Drawing.Point(248, 400);
            this.cboTournStartTime.MaxDropDownItems = 30;
            this.cboTournStartTime.Name = "cboTournStartTime";
            this.cboTournStartTime.Size = new System.Drawing.Size(88, 21);
            this.cboTournStartTime.TabIndex = 24;
            // 
            // btnSetAsHJ
            // 
            this.btnSetAsHJ.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetAsHJ.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetAsHJ.BackgroundImage")));
            this.btnSetAsHJ.Enabled = false;
            this.btnSetAsHJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetAsHJ.Location = new System.Drawing.Point(384, 280);
            this.btnSetAsHJ.Name = "btnSetAsHJ";
            this.btnSetAsHJ.Size = new System.Drawing.Size(111, 32);
            this.btnSetAsHJ.TabIndex = 16;
            this.btnSetAsHJ.Text = "Make Head Judge";
            this.btnSetAsHJ.Click += new System.EventHandler(this.btnSetAsHJ_Click);
            // 
            // lblPairings
            // 
            this.lblPairings.BackColor = System.Drawing.Color.Transparent;
            this.lblPairings.Location = new System.Drawing.Point(8, 360);
            this.lblPairings.Name = "lblPairings";
            this.lblPairings.Size = new System.Drawing.Size(120, 32);
            this.lblPairings.TabIndex = 20;
            this.lblPairings.Text = "Pairings";
            this.lblPairings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboPairing
            // 
            this.cboPairing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPairing.Location = new System.Drawing.Point(136, 368);
            this.cboPairing.Name = "cboPairing";
            this.cboPairing.Size = new System.Drawing.Size(248, 21);
            this.cboPairing.TabIndex = 21;
            // 
            // btnSetSanctioningID
            // 
            this.btnSetSanctioningID.BackColor = System.Drawing.SystemColors.Control;
            this.btnSetSanctioningID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSetSanctioningID.BackgroundImage")));
            this.btnSetSanctioningID.Enabled = false;
            this.btnSetSanctioningID.Location = new System.Drawing.Point(176, 72);
            this.btnSetSanctioningID.Name = "btnSetSanctioningID";
            this.btnSetSanctioningID.Size = new System.Drawing.Size(184, 24);
            this.btnSetSanctioningID.TabIndex = 3;
            this.btnSetSanctioningID.Text = "Change Sanctioning ID";
            this.btnSetSanctioningID.Click += new System.EventHandler(this.btnSetSanctioningID_Click);
            // 
            // lblTeamStructure
            // 
            this.lblTeamStructure.BackColor = System.Drawing.Color.Transparent;
            this.lblTeamStructure.Location = new System.Drawing.Point(56, 56);
            this.lblTeamStructure.Name = "lblTeamStructure";
            this.lblTeamStructure.Size = new System.Drawing.Size(104, 24);
            this.lblTeamStructure.TabIndex = 2;
            this.lblTeamStructure.Text = "Team Structure";
            this.lblTeamStructure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ddlTeamStructure
            // 
            this.ddlTeamStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlTeamStructure.Location = new System.Drawing.Point(176, 58);
            this.ddlTeamStructure.Name = "ddlTeamStructure";
            this.ddlTeamStructure.Size = new System.Drawing.Size(192, 21);
            this.ddlTeamStructure.TabIndex = 3;
            // 
            // cboAgeRestrictions
            // 
            this.cboAgeRestrictions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAgeRestrictions.Location = new System.Drawing.Point(176, 10);
            this.cboAgeRestrictions.Name = "cboAgeRestrictions";
            this.cboAgeRestrictions.Size = new System.Drawing.Size(160, 21);
            this.cboAgeRestrictions.TabIndex = 1;
            // 
            // lblAgeRestriction
            // 
            this.lblAgeRestriction.BackColor = System.Drawing.Color.Transparent;
            this.lblAgeRestriction.Location = new System.Drawing.Point(56, 8);
            this.lblAgeRestriction.Name = "lblAgeRestriction";
            this.lblAgeRestriction.Size = new System.Drawing.Size(104, 24);
            this.lblAgeRestriction.TabIndex = 0;
            this.lblAgeRestriction.Text = "Age Restrictions";
            this.lblAgeRestriction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkHobbyLeague
            // 
            this.chkHobbyLeague.BackColor = System.Drawing.Color.Transparent;
            this.chkHobbyLeague.Location = new System.Drawing.Point(24, 104);
            this.chkHobbyLeague.Name = "chkHobbyLeague";
            this.chkHobbyLeague.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkHobbyLeague.Size = new System.Drawing.Size(168, 24);
            this.chkHobbyLeague.TabIndex = 4;
            this.chkHobbyLeague.Text = "Hobby League";
            // 
            // tabTournamentSetup
            // 
            this.tabTournamentSetup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.tabTournamentSetup.Controls.Add(this.tabTournSetupBasic);
            this.tabTournamentSetup.Controls.Add(this.tabTournSetupAdvanced);
            this.tabTournamentSetup.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabTournamentSetup.Location = new System.Drawing.Point(16, 16);
            this.tabTournamentSetup.Name = "tabTournamentSetup";
            this.tabTournamentSetup.SelectedIndex = 0;
            this.tabTournamentSetup.Size = new System.Drawing.Size(576, 464);
            this.tabTournamentSetup.TabIndex = 0;
            // 
            // tabTournSetupBasic
            // 
            this.tabTournSetupBasic.BackColor = System.Drawing.Color.Transparent;
            this.tabTournSetupBasic.Controls.Add(this.btnLoadDefaults);
            this.tabTournSetupBasic.Controls.Add(this.cboTournStartTime);
            this.tabTournSetupBasic.Controls.Add(this.cboGameList);
            this.tabTournSetupBasic.Controls.Add(this.lblPairings);
            this.tabTournSetupBasic.Controls.Add(this.cboPairing);
            this.tabTournSetupBasic.Controls.Add(this.label4);
            this.tabTournSetupBasic.Controls.Add(this.cboFormatList);
            this.tabTournSetupBasic.Controls.Add(this.label5);
            this.tabTournSetupBasic.Controls.Add(this.dteEventDate);
            this.tabTournSetupBasic.Controls.Add(this.lblJudgeUDE);
            this.tabTournSetupBasic.Controls.Add(this.ListJudges);
            this.tabTournSetupBasic.Controls.Add(this.txtEventName);
            this.tabTournSetupBasic.Controls.Add(this.ddlEventLocation);
            this.tabTournSetupBasic.Controls.Add(this.chkSanctioned);
            this.tabTournSetupBasic.Controls.Add(this.btnSetSanctioningID);
            this.tabTournSetupBasic.Controls.Add(this.lblOrganizerName);
            this.tabTournSetupBasic.Controls.Add(this.lblOrganizerUde);
            this.tabTournSetupBasic.Controls.Add(this.txtOrganizerID);
            this.tabTournSetupBasic.Controls.Add(this.label1);
            this.tabTournSetupBasic.Controls.Add(this.lblTournamentName);
            this.tabTournSetupBasic.Controls.Add(this.btnSetAsHJ);
            this.tabTournSetupBasic.Controls.Add(this.btnRemoveJudge);
            this.tabTournSetupBasic.Controls.Add(this.btnAddJudge);
            this.tabTournSetupBasic.Controls.Add(this.lblJudgeName);
            this.tabTournSetupBasic.Controls.Add(this.txtJudgeUDE);
            this.tabTournSetupBasic.Controls.Add(this.btnNewLocation);
            this.tabTournSetupBasic.Location = new System.Drawing.Point(4, 22);
            this.tabTournSetupBasic.Name = "tabTournSetupBasic";
            this.tabTournSetupBasic.Size = new System.Drawing.Size(568, 438);
            this.tabTournSetupBasic.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.tabTournSetupBasic.TabForeColor = System.Drawing.Color.Black;
            this.tabTournSetupBasic.TabIndex = 0;
            this.tabTournSetupBasic.Text = "Basic Settings";
            this.tabTournSetupBasic.Paint += new System.Windows.Forms.PaintEventHandler(this.tabTournSetupBasic_Paint);
            // 
            // btnLoadDefaults
            // 
            this.btnLoadDefaults.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLoadDefaults.BackgroundImage")));
            this.btnLoadDefaults.Location = new System.Drawing.Point(408, 16);
            this.btnLoadDefaults.Name = "btnLoadDefaults";
            this.btnLoadDefaults.Size = new System.Drawing.Size(144, 48);
            this.btnLoadDefaults.TabIndex = 1;
            this.btnLoadDefaults.Text = "Tournament Defaults";
            this.btnLoadDefaults.Click += new System.EventHandler(this.btnLoadDefaults_Click);
            // 
            // tabTournSetupAdvanced
            // 
            this.tabTournSetupAdvanced.BackColor = System.Drawing.Color.Transparent;
            this.tabTournSetupAdvanced.Controls.Add(this.chkParticipationOnly);
            this.tabTournSetupAdvanced.Controls.Add(this.btnGoalsDelete);
            this.tabTournSetupAdvanced.Controls.Add(this.btnGoalsAdd);
            this.tabTournSetupAdvanced.Controls.Add(this.chkEnemyFactionsOnly);
            this.tabTournSetupAdvanced.Controls.Add(this.listGoals);
            this.tabTournSetupAdvanced.Controls.Add(this.lblGoals);
            this.tabTournSetupAdvanced.Controls.Add(this.cboAgeRestrictions);
            this.tabTournSetupAdvanced.Controls.Add(this.lblAgeRestriction);
            this.tabTournSetupAdvanced.Controls.Add(this.chkHobbyLeague);
            this.tabTournSetupAdvanced.Controls.Add(this.lblTeamStructure);
            this.tabTournSetupAdvanced.Controls.Add(this.ddlTeamStructure);
            this.tabTournSetupAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tabTournSetupAdvanced.Name = "tabTournSetupAdvanced";
            this.tabTournSetupAdvanced.Size = new System.Drawing.Size(568, 438);
            this.tabTournSetupAdvanced.TabBackColor = System.Drawing.Color.DarkSeaGreen;
            this.tabTournSetupAdvanced.TabForeColor = System.Drawing.Color.Black;
            this.tabTournSetupAdvanced.TabIndex = 1;
            this.tabTournSetupAdvanced.Text = "Advanced Settings";
            this.tabTournSetupAdvanced.Paint += new System.Windows.Forms.PaintEventHandler(this.tabTournSetupAdvanced_Paint);
            // 
            // chkParticipationOnly
            // 
            this.chkParticipationOnly.Location = new System.Drawing.Point(32, 200);
            this.chkParticipationOnly.Name = "chkParticipationOnly";
            this.chkParticipationOnly.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkParticipationOnly.Size = new System.Drawing.Size(160, 24);
            this.chkParticipationOnly.TabIndex = 6;
            this.chkParticipationOnly.Text = "Participation Only";
            // 
            // btnGoalsDelete
            // 
            this.btnGoalsDelete.BackColor = System.Drawing.SystemColors.Control;
            this.btnGoalsDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGoalsDelete.BackgroundImage")));
            this.btnGoalsDelete.Enabled = false;
            this.btnGoalsDelete.Location = new System.Drawing.Point(464, 312);
            this.btnGoalsDelete.Name = "btnGoalsDelete";
            this.btnGoalsDelete.Size = new System.Drawing.Size(72, 32);
            this.btnGoalsDelete.TabIndex = 10;
            this.btnGoalsDelete.Text = "Remove";
            this.btnGoalsDelete.Click += new System.EventHandler(this.btnGoalsDelete_Click);
            // 
            // btnGoalsAdd
            // 
            this.btnGoalsAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnGoalsAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGoalsAdd.BackgroundImage")));
            this.btnGoalsAdd.Location = new System.Drawing.Point(464, 256);
            this.btnGoalsAdd.Name = "btnGoalsAdd";
            this.btnGoalsAdd.Size = new System.Drawing.Size(72, 32);
            this.btnGoalsAdd.TabIndex = 9;
            this.btnGoalsAdd.Text = "Add";
            this.btnGoalsAdd.Click += new System.EventHandler(this.btnGoalsAdd_Click);
            // 
            // chkEnemyFactionsOnly
            // 
            this.chkEnemyFactionsOnly.Location = new System.Drawing.Point(8, 152);
            this.chkEnemyFactionsOnly.Name = "chkEnemyFactionsOnly";
            this.chkEnemyFactionsOnly.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkEnemyFactionsOnly.Size = new System.Drawing.Size(184, 24);
            this.chkEnemyFactionsOnly.TabIndex = 5;
            this.chkEnemyFactionsOnly.Text = "Enemy Faction Pairings Only";
            // 
            // listGoals
            // 
            this.listGoals.HorizontalScrollbar = true;
            this.listGoals.Location = new System.Drawing.Point(176, 248);
            this.listGoals.Name = "listGoals";
            this.listGoals.Size = new System.Drawing.Size(264, 160);
            this.listGoals.TabIndex = 8;
            this.listGoals.SelectedIndexChanged += new System.EventHandler(this.listGoals_SelectedIndexChanged);
            // 
            // lblGoals
            // 
            this.lblGoals.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblGoals.Location = new System.Drawing.Point(56, 248);
            this.lblGoals.Name = "lblGoals";
            this.lblGoals.Size = new System.Drawing.Size(104, 24);
            this.lblGoals.TabIndex = 7;
            this.lblGoals.Text = "Goals";
            this.lblGoals.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // TournamentSetupForm
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(602, 568);
            this.Controls.Add(this.tabTournamentSetup);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TournamentSetupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tournament Setup";
            this.Load += new System.EventHandler(this.TournamentSetupForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TournamentSetupForm_Paint);
            this.tabTournamentSetup.ResumeLayout(false);
            this.tabTournSetupBasic.ResumeLayout(false);
            this.tabTournSetupAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        //-----------------------------------------------------------------------------------
		// btnCancel_Click
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Cancel button click.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The form's DialogResult is Cancel because of the button's designer setting, so the
            // caller can tell it apart from Accept.
            this.Close();
        }

        //-----------------------------------------------------------------------------------
		// TournamentSetupForm_Load
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Called before this window is displayed.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void TournamentSetupForm_Load(object sender, System.EventArgs e)
        {
            // Sanction state is copied first, because EnableSetSanctioningIDButton and Accept work
            // from these fields.
            this.is_sanctioned = TSFTournament.IsSanctioned;
            this.sanction_id = TSFTournament.SanctionID;
            bool mbRet;
            Object mField = null;
            // One Data instance serves the game, format and pairing lookups below.
            Data objSQL = new Data();

            // Load the game data associated with this tournament
            System.Collections.ArrayList games = objSQL.GetGameList();
            // Puts the "select a game" entry with an empty value at index 0; the Accept checks
            // treat index 0 as no game.
            games.Insert(0, new ddItem("", objGlobal.GetString("tourn_setup_selectgame")));
            // Bind it to the games combo box
            this.cboGameList.DataSource = games;
            // Every list on this form binds to ddItem objects, showing DDText and using DDValue as
            // SelectedValue.
            this.cboGameList.DisplayMember = "DDText";
            this.cboGameList.ValueMember = "DDValue";
            // A null Game means none is set yet, so the placeholder is shown.
            if (TSFTournament.Game != null)
            {
                this.cboGameList.SelectedValue = TSFTournament.Game;
            }
            else
            {
                this.cboGameList.SelectedIndex = 0;
            }
            // Load the format data associated with the games and tournament
            this.cboFormatList.DataSource = objSQL.GetFormatList();
            this.cboFormatList.DisplayMember = "DDText";
            this.cboFormatList.ValueMember = "DDValue";
            // Format -1 means no format set; otherwise it is selected by its value as a string.
            if (this.TSFTournament.Format != -1)
            {
                this.cboFormatList.SelectedValue = this.TSFTournament.Format.ToString();
            }
            else
            {
                this.cboFormatList.SelectedIndex = 0;
            }

            // Set here because SetLanguageLabels does not localize this button.
            this.btnSetSanctioningID.Text = objGlobal.GetString("tourn_setup_change_sanctioning_id_btn");

            // Load the pairings data
            this.cboPairing.DataSource = objSQL.GetPairingsList();
            this.cboPairing.DisplayMember = "DDText";
            this.cboPairing.ValueMember = "DDValue";

            // Add the age restrictions data
            ArrayList age_restrictions = new ArrayList();
            // load_records returns the row count, so a result above zero means the first row is
            // ready to read.
            mbRet = Globals.DBT.load_records("SELECT AR_ID, ResourceKey FROM AgeRestrictions Order by AR_ID") > 0;
            string val;
            string label;
            int id;

            // Each row yields one item: its resource key is turned into localized text, and AR_ID
            // becomes the value. For example, a row with AR_ID 2 becomes the item value "2".
            while (mbRet)
            {
                // mField is reused for both fields, so each value is taken out before the next
                // read.
                Globals.DBT.read_field("ResourceKey", ref mField, "");
                label = objGlobal.GetString(mField.ToString());
                Globals.DBT.read_field("AR_ID", ref mField, 0);
                id = Utility.ConvertToInt(mField);
                val = id.ToString();
                age_restrictions.Add(new ddItem(val, label));
                mbRet = Globals.DBT.next_record();
            }
            // Items keep the AR_ID order from the query.
            this.cboAgeRestrictions.DataSource = age_restrictions;
            this.cboAgeRestrictions.DisplayMember = "DDText";
            this.cboAgeRestrictions.ValueMember = "DDValue";
            // A null TournamentID marks a tournament never saved; it starts at the first age
            // option, while a saved one shows its stored restriction.
            if (TSFTournament.TournamentID != null)
            {
                this.cboAgeRestrictions.SelectedValue = this.TSFTournament.AgeRestrictions.ToString();
            }
            else
            {
                this.cboAgeRestrictions.SelectedIndex = 0;
            }

            // The hobby league flag is restored only for a saved tournament; a new one keeps the
            // unchecked default.
            if (TSFTournament.TournamentID != null)
            {
                this.chkHobbyLeague.Checked = TSFTournament.HobbyLeague;
            }

            // Pairing selection follows IsUpdate rather than TournamentID, so the caller's flag
            // decides whether the stored pairing is shown.
            if (this.IsUpdate)
            {
                // Display the pairings data
                this.cboPairing.SelectedValue = this.TSFTournament.TournamentTypeID.ToString();
            }
            else
            {
                this.cboPairing.SelectedIndex = 0;
            }
            // Setup the date picker
            this.dteEventDate.Format = DateTimePickerFormat.Custom;
            // The date shows in the current culture's short date pattern, replacing the fixed
            // Short format set in the designer.
            this.dteEventDate.CustomFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;


            // Display Locations for current tournament
            this.LoadLocationComboBox();

            // Populate the start times dropdown
            this.AddTournament_StartTimes();

            // Add the team structure data
            this.ddlTeamStructure.Items.Clear();

            // Team structure values are the team sizes "2" and "3", with "0" for individual play;
            // SetUpTournament turns the chosen value into TeamSizeMinimum and TeamSizeMaximum.
            ArrayList team_structure = new ArrayList();
            team_structure.Add(new ddItem("0", objGlobal.GetString("tourn_setup_team_individual")));
            team_structure.Add(new ddItem("2", objGlobal.GetString("tourn_setup_team_two_players")));
            team_structure.Add(new ddItem("3", objGlobal.GetString("tourn_setup_team_three_players")));
            this.ddlTeamStructure.DataSource = team_structure;
            this.ddlTeamStructure.DisplayMember = "DDText";
            this.ddlTeamStructure.ValueMember = "DDValue";
            // Individual play is the default; a saved tournament's stored team size replaces it
            // further down.
            this.ddlTeamStructure.SelectedIndex = 0;

            // Everything in this block restores a saved tournament's values over the defaults set
            // above.
            if (this.TSFTournament.TournamentID != null)
            {
                // Load the challenge level info
                Globals.CurTournament.GetChallangeValue(this.TSFTournament.ChallengeLevelID);

                // Display the tournament date
                this.dteEventDate.Value = Utility.ConvertToDateTime(this.TSFTournament.DateHeld);

                Globals.DBT.read_field("SanctionFlag", ref mField, 0);
                if (this.TSFTournament.IsSanctioned)
                    this.chkSanctioned.Checked = true;

                // Disable game and format if sanctioned
                if (this.TSFTournament.SanctionID != "")
                {
                    // Once a sanctioning ID exists, the sanctioned flag, organizer, game and
                    // format are locked. EnableControls later works out the same rule again.
                    this.chkSanctioned.Enabled = false;
                    this.txtOrganizerID.Enabled = false;
                    this.cboGameList.Enabled = false;
                    this.cboFormatList.Enabled = false;
                }

                // Must run after chkSanctioned has its saved value, because the button state is
                // read from that checkbox.
                EnableSetSanctioningIDButton();

                // Display the event name
                this.txtEventName.Text = TSFTournament.TournamentName;

                // Display the organizer ID
                this.txtOrganizerID.Text = this.TSFTournament.OrganizerID;

                // Display Team Structure
                this.ddlTeamStructure.SelectedValue = this.TSFTournament.TeamSizeMinimum.ToString();

                // Copies references, so the working list and the tournament share Judge instances.
                foreach (Judge j in this.TSFTournament.JudgeList)
                {
                    this.judges.Add(j);
                }

                // Display judges
                this.DisplayJudgeList();

                // Closes whatever record set Globals.DBT holds before other lookups use it.
                Globals.DBT.CloseRecordSet();

                // Display Goals
                listGoals.Items.Clear();

                // Goals are copied into the working list, so removing one leaves the tournament's
                // list alone until Accept.
                foreach (string str in TSFTournament.Goals)
                    goals.Add(str);

                DisplayGoals();

                // Display participation option
                this.chkEnemyFactionsOnly.Checked = this.TSFTournament.EnemyFactionOnly;

                // These two options are restored only for a saved tournament.
                this.chkParticipationOnly.Checked = this.TSFTournament.ParticipationOnly;
            }

            // Enabling runs after all values are loaded, because it reads sanction ID, open state,
            // rounds and player counts from the tournament.
            this.EnableControls();
            // Localized text replaces the designer's English captions. The Accept caption depends
            // on IsUpdate, so that flag must be set before the form loads.
            this.SetLanguageLabels();

            this.txtEventName.Focus();

            //Restrict the length of inputs in the Organizer ID and Judges boxes
            this.txtOrganizerID.MaxLength = 9;
            // Nine matches the truncation length used by both ID TextChanged handlers.
            this.txtJudgeUDE.MaxLength = 9;
        }

        /// <summary>
        /// The Accept button reads "update" when editing and "add" when creating; every other
        /// caption is a fixed resource key.
        /// </summary>
        private void SetLanguageLabels()
        {
            if (IsUpdate)
                this.btnAccept.Text = objGlobal.GetString("tourn_update");
            else          
                this.btnAccept.Text = objGlobal.GetString("tourn_setup_btn_add");
            this.lblTournamentName.Text = objGlobal.GetString("tourn_setup_txt_name");
            this.label1.Text = objGlobal.GetString("tourn_setup_txt_location");
            this.lblOrganizerUde.Text = objGlobal.GetString("tourn_setup_txt_orgid");
            this.label5.Text = objGlobal.GetString("tourn_setup_txt_game_format");
            this.label4.Text = objGlobal.GetString("tourn_setup_date_time");
            this.lblPairings.Text = objGlobal.GetString("pairings_structure");
            this.chkSanctioned.Text = objGlobal.GetString("tourn_setup_chk_sanctioned");
            this.btnCancel.Text = objGlobal.GetString("tourn_setup_btn_cancel");
            this.Text = objGlobal.GetString("tourn_setup_win_title");

            this.btnNewLocation.Text = objGlobal.GetString("tourn_setup_btn_newlocation2");
            this.btnAddJudge.Text = objGlobal.GetString("tourn_setup_btn_addjudge");
            this.btnRemoveJudge.Text = objGlobal.GetString("tourn_setup_btn_removejudge");
            this.btnSetAsHJ.Text = objGlobal.GetString("tourn_setup_btn_setashj");

            this.lblJudgeUDE.Text = objGlobal.GetString("tourn_setup_judge");

            this.lblTeamStructure.Text = objGlobal.GetString("tourn_setup_team_structure");
            this.chkHobbyLeague.Text = objGlobal.GetString("tourn_options_hobby_league");
            this.lblAgeRestriction.Text = objGlobal.GetString("tourn_options_age_restrictions");
            this.lblGoals.Text = objGlobal.GetString("tourn_options_goals");
            this.btnGoalsAdd.Text = objGlobal.GetString("tourn_options_btn_add");
            this.btnGoalsDelete.Text = objGlobal.GetString("tourn_options_btn_delete");
            this.tabTournSetupBasic.Text = objGlobal.GetString("tourn_options_settings_tab");
            this.tabTournSetupAdvanced.Text = objGlobal.GetString("tourn_options_advanced_settings_tab");
        }

        //-----------------------------------------------------------------------------------
		// AddTournament_StartTimes
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Populates the list of tournament start times.
        /// </summary>
        private void AddTournament_StartTimes()
        {
            // Builds the start-time list from TournamentStartTime and selects either the
            // tournament's saved time or the default time.
            string lmSQL;
            bool mbRet;
            Object field = null;
            string start_time = "";
            string StartTime_ID = "";
            // Fallback display text for the default choice; a row whose ID equals the constant
            // below replaces it with that row's formatted time.
            string defaultStartTimeValue = "9:00 AM";
            const string stringDefaultStartTime_ID = "7";

            // Items appear in DisplayOrder order, not in time order.
            lmSQL = "SELECT * FROM TournamentStartTime ORDER BY " +
                "TournamentStartTime.DisplayOrder;";

            // Clear all items
            this.cboTournStartTime.Items.Clear();
            ArrayList items = new ArrayList();

            // Create a culture providing info on how to write short dates
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");

            // Same cursor pattern as the age list: a count above zero means the first row is
            // ready.
            mbRet = Globals.DBT.load_records(lmSQL) > 0;

            while (mbRet)
            {
                Globals.DBT.read_field("StartTime", ref field, "");
                // the prepended 2 feb 2005 will prevent Parse's use of the culture providing short date
                start_time = string.Format("2 Feb 2005 {0}", field.ToString());
                // A fixed date is put in front so the text parses as a full DateTime; only its
                // time part is used.
                DateTime dtTime = DateTime.Parse(start_time, culture);
                // The shown text uses the current culture. For example, a stored "9:00 AM" shows
                // as "09:00" under a 24-hour culture.
                start_time = dtTime.ToShortTimeString();

                Globals.DBT.read_field("StartTime_ID", ref field, "");
                StartTime_ID = field.ToString();
                items.Add(new ddItem(StartTime_ID, start_time));

                // Takes the formatted text of the default row so it can be matched against the
                // displayed items later.
                if (StartTime_ID == stringDefaultStartTime_ID)
                {
                    defaultStartTimeValue = start_time;
                }
                mbRet = Globals.DBT.next_record();
            }

            // The record set is closed before data binding, which does not read the database.
            Globals.DBT.CloseRecordSet();

            this.cboTournStartTime.DataSource = items;
            this.cboTournStartTime.DisplayMember = "DDText";
            this.cboTournStartTime.ValueMember = "DDValue";
            // A StartTime_ID of 0 means none saved, so the default time is chosen instead.
            if (this.TSFTournament.StartTime_ID != 0)
            {
                this.cboTournStartTime.SelectedValue = this.TSFTournament.StartTime_ID.ToString();
            }
            else
            {
                // set up the default start time
                int defaultTimeIndex = cboTournStartTime.FindStringExact(defaultStartTimeValue);

                // FindStringExact returns -1 when the default text is not in the list; then the
                // selection is left as binding set it.
                if (defaultTimeIndex >= 0)
                {
                    this.cboTournStartTime.SelectedIndex = defaultTimeIndex;
                }
            }
        }

        //-----------------------------------------------------------------------------------
		// LoadLocationComboBox
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Populates the list of tournament locations.
        /// </summary>
		private void LoadLocationComboBox()
		{
			// Binds the location list and selects the tournament's location, or the TBD entry when
			// it has none.
			Data objSql = new Data();
                       
			this.ddlEventLocation.DataSource = objSql.GetLocationList();
            this.ddlEventLocation.DisplayMember = "DDText";
            this.ddlEventLocation.ValueMember = "DDValue";

		    // A null, empty or "0" LocationID all count as no location chosen.
		    if (this.TSFTournament.LocationID == null
		        || this.TSFTournament.LocationID == ""
		        || this.TSFTournament.LocationID == "0")
            {
			    // The TBD entry has value "0" and localized text; it is selected as an item, not
			    // by value.
			    ddItem item = new ddItem("0", objGlobal.GetString("tourn_setup_txt_tbd"));
			    this.ddlEventLocation.SelectedItem = item;
            }
            else
            {
				// The location is selected by its ID string, so it must match a DDValue from
				// GetLocationList.
				this.ddlEventLocation.SelectedValue = this.TSFTournament.LocationID.ToString();
            }
		}
		
        //-----------------------------------------------------------------------------------
		// txtOrganizerID_TextChanged
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the organizer UDE Text Change event.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void txtOrganizerID_TextChanged(object sender, System.EventArgs e)
        {
             // Runs on every change, including changes made in code, such as loading defaults or
             // the truncation below.
             bool mbRet = false;

             // Name and colour are reset first, so a partly typed or shortened ID never keeps an
             // earlier lookup's result.
             this.lblOrganizerName.Text = "";
             this.txtOrganizerID.ForeColor = System.Drawing.Color.Black;

             // A longer paste is cut to 9 characters with the cursor kept in place. Setting Text
             // fires this handler again, which then sees exactly 9 characters.
             if(this.txtOrganizerID.Text.Length > 9)
             {
                int lmCursorPosition = this.txtOrganizerID.SelectionStart;
                this.txtOrganizerID.Text = this.txtOrganizerID.Text.Substring(0, 9);
                this.txtOrganizerID.SelectionStart = lmCursorPosition;
             }
             // Only a full 9-character ID is checked; shorter text stays black and unverified.
             if(this.txtOrganizerID.Text.Length == 9)
             {
                // A valid ID is turned green before any name is found, so an ID with no player row
                // still counts as verified.
                if(Globals.PID.IsValidPid(this.txtOrganizerID.Text))
                {
                    // Change text color to indicate valid ude
                    this.txtOrganizerID.ForeColor = System.Drawing.Color.Green;

                    // Check player table to see if player is enrolled in tournament
                    mbRet = (Globals.DBT.load_records("Select NameFirst, NameLast "
                            + "from Player where PlayerID = '"
                            + this.txtOrganizerID.Text.Replace("'", "''")
                            + "'") != 0);

                    // If no match was found in player try globalplayer
                    if(!mbRet)
                        mbRet = (Globals.DBT.load_records("Select NameFirst,NameLast "
                                + "from GlobalPlayer where PlayerID = '"
                                + this.txtOrganizerID.Text.Replace("'", "''")
                                + "'") != 0);

                    // If a match was found display the name
                    if(mbRet)
                    {
                       // Fields are read from the GlobalPlayer query if the Player query found
                       // nothing, because each load_records replaces the current record set.
                       object mField = null;

                       Globals.DBT.read_field( "NameLast", ref mField, "");
                       this.lblOrganizerName.Text = mField.ToString();

                       Globals.DBT.read_field("NameFirst", ref mField, "");
                       // Always produces "Last, First", so an empty first name leaves a trailing
                       // comma and space.
                       this.lblOrganizerName.Text += ", " + mField.ToString();
                    }
                    // Closes the record set whether or not a row matched.
                    Globals.DBT.CloseRecordSet();
                }
                else
                {
                    // Change text color to red to indicate invalid ude
                    this.txtOrganizerID.ForeColor = System.Drawing.Color.Red;
                }
            }
        }

		//-----------------------------------------------------------------------------------
		// btnNewLocation_Click
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Launches the Add Location window and selects the new location.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnNewLocation_Click(object sender, System.EventArgs e)
        {
            // Opens the Add Location dialog modally and, unless it was cancelled, reloads the list
            // and selects the new entry.
            AddLocation lmCreateWindow = new AddLocation();

            // See if a new location was created
            if(lmCreateWindow.ShowDialog() != DialogResult.Cancel)
            {
                // The old index is saved because reloading rebinds the list and changes the
                // selection.
                int idx = this.ddlEventLocation.SelectedIndex;

                // Reload the location combo box to include the new location
                this.LoadLocationComboBox();

                // Only the first entry in location_list is looked up, and it is matched by name,
                // not by ID.
                if (lmCreateWindow.location_list.Count > 0)
                {
                    // Get the new location from the add locaiton window.
                    // The add location window must create a location for each modal
                    // launch.
                    LocationInfo locInfo = (LocationInfo)lmCreateWindow.location_list[0];

                    // Find the new location name in the combo box
                    int i = 0;
                    int iNewLoc = -1;
                    // The loop runs over every item, so if several locations share the name, the
                    // last one is selected.
                    foreach (ddItem item in this.ddlEventLocation.Items)
                    {
                        if (item.DDText == locInfo.name)
                        {
                            iNewLoc = i;
                        }
                        i++;
                    }
				
                    // If no name matches, the old index is restored, limited to the new list
                    // length; for example, index 5 with 4 items becomes 3, while a previous -1
                    // stays -1 and leaves nothing selected.
                    if (iNewLoc != -1)
                    {
                        // new location is now available, select it
                        this.ddlEventLocation.SelectedIndex = iNewLoc;
                    }
                    else
                    {
                        // The new value is not available, set to something safe for now.
                        this.ddlEventLocation.SelectedIndex = Math.Min(idx, ddlEventLocation.Items.Count-1);
                    }
                }
            }
            lmCreateWindow.Dispose();
        }

        //-----------------------------------------------------------------------------------
		// txtJudgeID_TextChanged
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Judge ID Text Change event.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void txtJudgeID_TextChanged(object sender, System.EventArgs e)
        {
            // Same check as the organizer handler, and it also decides whether the Add Judge
            // button is enabled.
            bool mbRet = false;

            this.lblJudgeName.Text = "";
            this.txtJudgeUDE.ForeColor = System.Drawing.Color.Black;

            // Cut to 9 characters; the assignment fires this handler again with the shortened
            // text.
            if (this.txtJudgeUDE.Text.Length > 9)
            {
                int lmCursorPosition = this.txtJudgeUDE.SelectionStart;
                this.txtJudgeUDE.Text = this.txtJudgeUDE.Text.Substring(0, 9);
                this.txtJudgeUDE.SelectionStart = lmCursorPosition;
            }
            if(this.txtJudgeUDE.Text.Length == 9)
            {
                if(Globals.PID.IsValidPid(this.txtJudgeUDE.Text))
                {
                    // Change text color to indicate valid ude
                    this.txtJudgeUDE.ForeColor = System.Drawing.Color.Green;

                    // Check player table to see if player is enrolled in tournament
                    mbRet = (Globals.DBT.load_records("Select NameFirst, NameLast "
                            + "from Player where PlayerID = '"
                            + this.txtJudgeUDE.Text.Replace("'", "''")
                            + "'") != 0);

                    // If no match was found in player try globalplayer
                    if(!mbRet)
                        mbRet = (Globals.DBT.load_records("Select NameFirst,NameLast "
                                + "from GlobalPlayer where PlayerID = '"
                                + this.txtJudgeUDE.Text.Replace("'", "''")
                                + "'") != 0);

                    // If a match was found display the name
                    if(mbRet)
                    {
                       object mField = null;
                       object lastname = null;

                       Globals.DBT.read_field( "NameLast", ref lastname, "");
                       Globals.DBT.read_field("NameFirst", ref mField, "");
                       // Name display: "Last, First" when both parts exist, the one part that
                       // exists, or blank when both are empty.
                       if (mField.ToString().Length > 0 && lastname.ToString().Length > 0)
                            this.lblJudgeName.Text = String.Format("{0}, {1}", lastname.ToString(),mField.ToString());
                       else if (lastname.ToString().Length > 0)
                            this.lblJudgeName.Text = lastname.ToString();
                       else if (mField.ToString().Length > 0)
                            this.lblJudgeName.Text = mField.ToString();
                    }
                    // Closes the record set from whichever query ran last.
                    Globals.DBT.CloseRecordSet();
                }
                else
                {
                    // Change text color to red to indicate invalid ude
                    this.txtJudgeUDE.ForeColor = System.Drawing.Color.Red;
                }
            }

            // Add Judge works only for a verified (green) ID on an open tournament, so any edit
            // that resets the colour disables it again.
            this.btnAddJudge.Enabled = (this.txtJudgeUDE.ForeColor == System.Drawing.Color.Green) &&
                this.TSFTournament.IsOpen;
        }

        //-----------------------------------------------------------------------------------
		// btnAddJudge_Click
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Add Judge button Click.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnAddJudge_Click(object sender, System.EventArgs e)
        {
            // Checked again because the button could be enabled while the text does not pass the
            // PID check.
            if (!Globals.PID.IsValidPid(txtJudgeUDE.Text))
            {
                txtJudgeUDE.Focus();
                return;
            }

            Judge judge = new Judge(this.txtJudgeUDE.Text, this.lblJudgeName.Text);
            // The first judge becomes head judge. AddJudge applies the same rule, and a later
            // judge never takes over from here.
            judge.HJ = (judges.Count == 0);
            AddJudge(judge);

            // Clearing the text fires txtJudgeID_TextChanged, which resets the colour and disables
            // the Add button. The next two lines set the same state directly.
            this.txtJudgeUDE.Text = "";
            this.txtJudgeUDE.ForeColor = System.Drawing.Color.Black;
            this.lblJudgeName.Text = "";
        }			

        //-----------------------------------------------------------------------------------
		// btnRemoveJudge_Click
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Remove Judge button Click.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnRemoveJudge_Click(object sender, System.EventArgs e)
        {
            // Does nothing with no selection; the button can be enabled by EnableControls even
            // when nothing is selected.
            if (this.ListJudges.SelectedIndex >= 0)
            {
                //If this is a new tournament, just remove the judge
                if (this.TSFTournament.TournamentID == null)
                {

                    // A tournament never saved can have no penalties, so the judge is removed by
                    // object reference without checking.
                    Judge j = (Judge)this.ListJudges.SelectedItem;

                    for (int i = 0; i < judges.Count; i++)
                        if (j == (Judge)judges[i])
                            judges.RemoveAt(i);

                    DisplayJudgeList();
                }
                // If this is an existing tournament, make sure the judge has not submitted
                // any penalties before committing to removing him
                else
                {
                    // Find the online player number for the judge the user wants to remove
                    Judge j = (Judge)this.ListJudges.SelectedItem;

                    string sql;
                    int record_count;

                    // Check to see if any penalties have been submitted by this judge
                    sql = "select penalty_id from penalty where judge_id = '"
                        + j.UDE.Replace("'", "''") + "' and tournament_id = " +
                        this.TSFTournament.TournamentID;
                    // The number of penalty rows this judge has recorded in this tournament
                    // decides whether removal is allowed.
                    record_count = Globals.DBT.load_records(sql);
                    Globals.DBT.CloseRecordSet();

                    // If judge has no penalties delete
                    if (record_count == 0)
                    {
                        for (int i = 0; i < judges.Count; i++)
                            if (j == (Judge)judges[i])
                                judges.RemoveAt(i);

                        DisplayJudgeList();
                    }
                    // If judge has issued penalties display a message indicating judge cannot
                    // be deleted
                    else
                    {
                        // A judge with recorded penalties stays in the list, and an error is
                        // shown.
                        MessageBox.Show(objGlobal.GetString("tsf_error_remove_judge_with_penalties"),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

		//-----------------------------------------------------------------------------------
		// txtEventName_TextChanged
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Event Name Text Changed event.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void txtEventName_TextChanged(object sender, System.EventArgs e)
        {
            // Limits the name to 40 characters, fewer than the designer's MaxLength of 50; for
            // example, a 45-character paste is cut to its first 40.
            if(this.txtEventName.Text.Length > 40)
            {
                int lmCursorPosition = this.txtEventName.SelectionStart;
                this.txtEventName.Text = this.txtEventName.Text.Substring(0, 40);
                this.txtEventName.SelectionStart = lmCursorPosition;
            }
        }

        //-----------------------------------------------------------------------------------
		// ListJudges_SelectedIndexChanged
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Handles the Judge List Item Selection Changed event.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void ListJudges_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Remove and Make Head Judge need a selected judge and an open tournament.
            this.btnRemoveJudge.Enabled = (this.ListJudges.SelectedIndex != -1 && this.TSFTournament.IsOpen);
            this.btnSetAsHJ.Enabled = (this.ListJudges.SelectedIndex != -1 && this.TSFTournament.IsOpen);
        }

        //-----------------------------------------------------------------------------------
        // btnSetAsHJ_Click
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Sets the head judge.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void btnSetAsHJ_Click(System.Object sender, System.EventArgs e)
        {
            // Head judge status goes to the selected judge's ID; every other judge loses it.
            if (this.ListJudges.SelectedIndex >= 0)
            {
                Judge j = (Judge)this.ListJudges.Items[this.ListJudges.SelectedIndex];
                foreach (Judge judge in judges)
                    judge.HJ = (judge.UDE == j.UDE);
                // Redisplaying moves the new head judge to the top of the list.
                this.DisplayJudgeList();                
            }
        }

        /// <summary>
        /// Adds one judge to the working list, enforcing the rules: each UDE at most once, no
        /// enrolled players, exactly one head judge when the judge asks to be one, and the first
        /// judge is always head judge.
        /// </summary>
        private void AddJudge(Judge judge)
        {
            // first, see if the judge already exists
            foreach (Judge j in judges)
            {
                // A duplicate UDE is ignored without a message, using a case-sensitive exact
                // match.
                if (j.UDE.Equals(judge.UDE))
                {
                    return;
                }
            }

            // see if judge is a player
            if (this.TSFTournament != null
                && this.TSFTournament.players != null
                && this.TSFTournament.IsEnrolled(judge.UDE))
            {
                // A judge who is an enrolled player is refused; this needs an existing tournament
                // with a player list.
                MessageBox.Show(this.objGlobal.GetString("add_judge_error_is_player"), this.Text);
                return;
            }

            // set head judge if this is first judge added
            if (judges.Count == 0)
            {
                // The first judge is made head judge whatever flag it came with.
                judge.HJ = true;
            }
            else if (judge.HJ)
            {
                // other judges are no longer HJ
                foreach (Judge j in judges)
                    j.HJ = false;
            }

            // Added at the end; DisplayJudgeList then decides the shown order.
            judges.Add(judge);

            // update the list of judges
            this.DisplayJudgeList();
        }

        //-----------------------------------------------------------------------------------
		// EnableControls
		//-----------------------------------------------------------------------------------
        /// <summary>
        /// Determines which controls are enabled.
        /// </summary>
        private void EnableControls()
        {
            // Almost every control needs an open tournament. Fields tied to sanctioning also need
            // the tournament to have no sanction ID, and team and pairing settings depend on how
            // far play has gone.
            this.btnAccept.Enabled = this.TSFTournament.IsOpen;
            this.txtEventName.Enabled = this.TSFTournament.IsOpen;
            if (this.txtEventName.Enabled)
            {
                this.txtEventName.Focus();
            }

            // Enabled here for any open tournament; the judge text and list handlers narrow it
            // again when the user types or selects.
            this.btnAddJudge.Enabled = this.TSFTournament.IsOpen;
            this.btnNewLocation.Enabled = this.TSFTournament.IsOpen;
            this.btnRemoveJudge.Enabled = this.TSFTournament.IsOpen;
            this.btnSetAsHJ.Enabled = this.TSFTournament.IsOpen;
            // A tournament with a sanction ID keeps its sanctioned flag, game, format, organizer,
            // hobby league, age limits and defaults fixed.
            this.chkSanctioned.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            this.cboFormatList.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            this.cboGameList.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            // allow changing pairings only for non GM.
            bool isGM = TSFTournament.IsGrandMeleeStyle && TSFTournament.PlayerCountActive > 0;
            // Pairing style can change only before round 1 starts (ActiveRound 0), and not for a
            // Grand Melee style event that already has active players.
            this.cboPairing.Enabled = TSFTournament.ActiveRound == 0 && TSFTournament.IsOpen && isGM == false;
            this.cboTournStartTime.Enabled = this.TSFTournament.IsOpen;
            this.ddlEventLocation.Enabled = this.TSFTournament.IsOpen;
            this.dteEventDate.Enabled = this.TSFTournament.IsOpen;
            this.ListJudges.Enabled = this.TSFTournament.IsOpen;
            this.txtJudgeUDE.Enabled = this.TSFTournament.IsOpen;
            this.txtOrganizerID.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            this.chkHobbyLeague.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            this.cboAgeRestrictions.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);
            this.btnLoadDefaults.Enabled = (this.TSFTournament.SanctionID == ""
                && this.TSFTournament.IsOpen);

            // allow changing team structure only when no data has accumulated
            this.ddlTeamStructure.Enabled = (this.TSFTournament.ActiveRound == 0
                && this.TSFTournament.Teams.Count == 0 && TSFTournament.PlayerCountTotal == 0);

            // Goal editing and the two pairing options depend only on the open state.
            this.btnGoalsAdd.Enabled = this.TSFTournament.IsOpen;
            this.btnGoalsDelete.Enabled = this.TSFTournament.IsOpen;
            this.chkParticipationOnly.Enabled = this.TSFTournament.IsOpen;
            this.chkEnemyFactionsOnly.Enabled = this.TSFTournament.IsOpen;
        }
        #region Form Painting

        //-----------------------------------------------------------------------------------
        // TournamentSetupForm_Paint
        //-----------------------------------------------------------------------------------
        /// <summary>
        /// Paints the form background.
        /// </summary>
        /// <param name="sender">Object firing this event.</param>
        /// <param name="e">Arguments.</param>
        private void TournamentSetupForm_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Fills the whole form with a vertical gradient from the light to the dark global
            // colour.
            Rectangle formRectangle = this.DisplayRectangle;
            System.Drawing.Drawing2D.LinearGradientBrush brush;
                               
            brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                                 formRectangle,
                                 Globals.GRADIANT_COLOR_LIGHT,
                                 Globals.GRADIANT_COLOR_DARK,
                                 System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            Graphics g = e.Graphics;
            g.FillRectangle(brush, 0, 0, formRectangle.Width, formRectangle.Height);
            // Each paint creates a brush, so it is disposed each time.
            brush.Dispose();
        }

        #endregion		
   
        /// <summary>
        /// While the judge ID box has focus, Enter adds the judge instead of accepting the form.
        /// </summary>
        private void txtJudgeUDE_Enter(object sender, EventArgs e)
        {
            this.AcceptButton = btnAddJudge;
        }

        private void txtJudgeUDE_Leave(object sender, EventArgs e)
        {
            // On leaving the box, Enter goes back to accepting the form.
            this.AcceptButton = btnAccept;
        }

        private void btnSetSanctioningID_Click(object sender, EventArgs e)
        {
            // The user must confirm a warning before the sanction ID dialog opens.
            if (MessageBox.Show(objGlobal.GetString("change_sanct_id_warning"),
                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                            != DialogResult.Yes)
            {
                return;
            }

            ChangeSanctID dlg = new ChangeSanctID();
            // The dialog starts with the working ID and replaces it only when closed with OK; the
            // tournament gets it only on Accept.
            dlg.sanct_id = sanction_id;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                sanction_id = dlg.sanct_id;
            }

            // Refreshes the button, which may have been disabled by a change of the checkbox.
            EnableSetSanctioningIDButton();
        }

        private void EnableSetSanctioningIDButton()
        {
            // The button works only while Sanctioned is checked and the tournament has no saved
            // sanction ID, so a saved ID cannot be changed here.
            this.is_sanctioned = chkSanctioned.Checked;
            this.btnSetSanctioningID.Enabled =
                this.is_sanctioned
                && (this.TSFTournament.SanctionID == "");
        }

        private void chkSanctioned_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps is_sanctioned and the button in step with the checkbox.
            EnableSetSanctioningIDButton();
        }

        private void tabTournSetupBasic_Paint(object sender, PaintEventArgs e)
        {
            // Tab pages use the reverse gradient of the form, dark at the top and light at the
            // bottom.
            Rectangle rect = tabTournSetupBasic.DisplayRectangle;
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                rect, Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            Graphics g = e.Graphics;
            g.FillRectangle(brush, 0, 0, rect.Width, rect.Height);
            brush.Dispose();
        }

        private void tabTournSetupAdvanced_Paint(object sender, PaintEventArgs e)
        {
            // Same painting as the basic tab, for the advanced tab.
            Rectangle rect = tabTournSetupAdvanced.DisplayRectangle;
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                rect, Globals.GRADIANT_COLOR_DARK, Globals.GRADIANT_COLOR_LIGHT,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            Graphics g = e.Graphics;
            g.FillRectangle(brush, 0, 0, rect.Width, rect.Height);
            brush.Dispose();
        }

        private void btnGoalsAdd_Click(object sender, EventArgs e)
        {
            // Asks for one goal's text, using the Add button caption as the title.
            TextEntryDialog dlg = new TextEntryDialog();
            dlg.Title = btnGoalsAdd.Text;
            dlg.Caption = this.objGlobal.GetString("goals_add_goal");
            
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result adds a goal; the text is stored exactly as entered.
                goals.Add(dlg.EntryText);
            }
            
            // Redisplaying either way resets the numbering and disables Delete.
            DisplayGoals();
        }

        private void btnGoalsDelete_Click(object sender, EventArgs e)
        {
            // No selection means nothing to delete.
            if (listGoals.SelectedIndex == -1)
            {
                return;
            }

            // Protects the lookup below, which uses the list index directly as an index into
            // goals.
            if (listGoals.SelectedIndex >= listGoals.Items.Count) /* might happen if list gets cleared */
            {
                return;
            }
            
            // Be paranoid.  Make sure we're deleting what the user wants to delete
            string strGoal = (string)goals[listGoals.SelectedIndex];
            // The resource string gets the goal text as its {0} argument, so the confirmation
            // names the goal to be deleted.
            string str = this.objGlobal.GetString("goals_delete_goal");
            string strMsg = string.Format(str, strGoal);

            if (MessageBox.Show(strMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // List and goals indexes match, so the same index removes the chosen goal.
                goals.RemoveAt(listGoals.SelectedIndex);
                DisplayGoals();
            }
        }

        /// <summary>
        /// Rebuilds the list from goals with 1-based numbers; for example, goals "A" and "B" show
        /// as "1) A" and "2) B".
        /// </summary>
        private void DisplayGoals()
        {
            int i = 1;
            listGoals.Items.Clear();

            // Visually number the goals
            foreach (string goal in goals)
                listGoals.Items.Add(string.Format("{0}) {1}", i++, goal));

            // Clearing the items drops the selection, so Delete stays off until a new selection.
            btnGoalsDelete.Enabled = false;
        }

          private void listGoals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete is allowed only for a selection that is in range.
            btnGoalsDelete.Enabled =
                listGoals.Items.Count > 0
                && listGoals.SelectedIndex >= 0
                && listGoals.SelectedIndex < listGoals.Items.Count;
        }

        private void btnLoadDefaults_Click(object sender, EventArgs e)
        {
            // Loads a saved set of tournament options picked in the defaults dialog and applies
            // each one that is set.
            LoadTournamentDefaults dlg = new LoadTournamentDefaults();

            DialogResult dr = dlg.ShowDialog();

            if (dr == DialogResult.OK)
            {
                // The DDValue of the chosen entry is the key from which TournamentOptions loads
                // the saved values.
                ddItem item = (ddItem)dlg.ddlGames.SelectedItem;
                string s = item.DDValue;

                TournamentOptions o = new TournamentOptions(s);
                
                // Each saved value is applied only if it is not empty, so empty values leave the
                // current entries as they are.
                if (o.name.Length > 0)
                    this.txtEventName.Text = o.name;

                // Setting this text runs the organizer lookup and colour check, as if the ID had
                // been typed.
                if (o.TO.Length > 0)
                    this.txtOrganizerID.Text = o.TO;

                if (o.format.Length > 0)
                    this.cboFormatList.SelectedValue = o.format;

                if (o.location.Length > 0)
                    this.ddlEventLocation.SelectedValue = o.location;

                if (o.pairing.Length > 0)
                    this.cboPairing.SelectedValue = o.pairing;

                if (o.game_id.Length > 0)
                    this.cboGameList.SelectedValue = o.game_id;

                // A saved head judge is used only if the ID passes the PID check.
                if (o.HJ.Length > 0 && Globals.PID.IsValidPid(o.HJ))
                {
                    Judge j = null;

                    // try to get judge info
                    simplePlayerInfo info = simplePlayerInfo.Load(o.HJ);

                    // If no player info is found, the judge is added with the ID alone.
                    if (info != null)
                    {
                        j = new Judge(info.ude, String.Format("{0}, {1}",
                            info.lastname, info.firstname));
                    }
                    else
                    {
                        j = new Judge(o.HJ);
                    }

                    // Flagged as head judge so AddJudge clears the flag on the others, unless it
                    // refuses the judge as a duplicate or an enrolled player.
                    j.HJ = true;
                    AddJudge(j);
                }

                // Refreshes the list even when no judge was added.
                DisplayJudgeList();
            }
        }

        private void DisplayJudgeList()
        {
            // Rebuilds the list each time: head judges go in at index 0 and the rest are added in
            // list order; for example, judges A, B (head), C show as B, A, C.
            ListJudges.Items.Clear();

            foreach (Judge j in judges)
            {
                if (j.HJ)
                    ListJudges.Items.Insert(0, j);
                else
                    ListJudges.Items.Add(j);
            }
        }
    }
}
