/*
 * Records a new penalty, or edits one the caller passed in, through a modal dialog. On load it
 * localizes the labels and fills the player list from the tournament database. It then builds a
 * descending round list, reads infraction and penalty types into a shared DataSet to make combo
 * items, and adds the judges the caller supplied. If a penalty object was passed in, it selects
 * that penalty's values last. Every combo starts with a placeholder whose empty ID blocks saving.
 * Saving copies the selections into the penalty object and saves it, and for two penalty types it
 * offers to drop the player.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Resources;

namespace Mantis
{
	public class PenaltyForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Label			lblPlayerName;
		private System.Windows.Forms.Label			lblActiveRound;
		private System.Windows.Forms.Label			lblInfractionType;
		private System.Windows.Forms.Label			lblJudgeName;
		private System.Windows.Forms.ComboBox		cboPlayerName;
		private System.Windows.Forms.ComboBox		cboActiveRound;
		private System.Windows.Forms.ComboBox		cboInfractionType;
		private System.Windows.Forms.ComboBox		cboJudgeName;
		private System.Windows.Forms.Label			lblPenaltyType;
		private System.Windows.Forms.ComboBox		cboPenaltyType;
		private System.Windows.Forms.TextBox		tbxPenaltyNotes;
		private System.Windows.Forms.Label			lblPenaltyNotes;
		private MantisButton			btnSave;
		private MantisButton			btnCancel;
		/// <summary>
		/// Used by both the player and the judge combo; ToString supplies the shown text, and
		/// UDENumber is the ID matched in SetupEdit and stored on save. The player placeholder uses
		/// null and the judge placeholder uses "", and btnSave_Click tests exactly those values.
		/// </summary>
		private class PlayerInfo {
			public string	FullName;
			public string	UDENumber;

			public override string ToString(){
				return FullName.ToString();
			}
		};
		/// <summary>
		/// InfractionID 0 marks the placeholder. DefaultPenalty drives the automatic penalty choice
		/// in cboInfractionType_SelectedIndexChanged; the placeholder leaves it at 0.
		/// </summary>
		private class Infraction{
			public string	InfractionDisplayName;
			public int	InfractionTypeID;
			public int	InfractionID;
			public string	InfractionCode;
			public string	InfractionName;
			public string	Description;
			public int		DefaultPenalty;
			public override string ToString(){
				return	InfractionDisplayName.ToString();
			}
		};
		/// <summary>
		/// PenaltyTypeID 0 marks the placeholder, which btnSave_Click rejects.
		/// </summary>
		private class PenaltyType{
			public string	PenaltyTypeName;
			public int		PenaltyTypeID;
			public override string ToString(){
				return PenaltyTypeName.ToString();
			}
		};
		protected Globalize			objGlobal;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Null means a new penalty, and non-null at load puts the form in edit mode. After a save
		/// it holds the saved record that the read-only properties below report.
		/// </summary>
		public Penalty			penalty = null;
		/// <summary>
		/// Filled by BuildPenaltyDataSet with the tables "infraction" and "penalty_type", and read
		/// only by the two list builders.
		/// </summary>
		private DataSet ds = new DataSet("Penalty");
		/// <summary>
		/// Must hold Judge objects and be filled before the form loads, because CreateJudgeList
		/// reads it only during Load.
		/// </summary>
		public ArrayList		judges = new ArrayList();		//	This is the list of judges shown in the judge chooser
		//	The round to preselect, -1 for the active round
		public int				round = -1;

		public PenaltyForm(){
			InitializeComponent();
			// ResizeRedraw repaints the whole gradient from PenaltyForm_Paint on resize;
			// AllPaintingInWmPaint with DoubleBuffer paints through a buffer to reduce flicker.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
		}

		protected override void Dispose( bool disposing ){
			if( disposing ){
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Needs objGlobal, so it can only run after Load has created it; it replaces the designer
		/// placeholder texts with localized strings.
		/// </summary>
		private void GlobalizeForm() {
			lblPlayerName.Text		= objGlobal.GetString("penalty_lbl_player");
			lblActiveRound.Text		= objGlobal.GetString("penalty_lbl_round");
			lblInfractionType.Text	= objGlobal.GetString("penalty_lbl_infraction");
			lblPenaltyType.Text		= objGlobal.GetString("penalty_lbl_penalty");
			lblJudgeName.Text		= objGlobal.GetString("penalty_lbl_judge");
			lblPenaltyNotes.Text	= objGlobal.GetString("penalty_lbl_note");
			btnSave.Text			= objGlobal.GetString("penalty_btn_save");
			btnCancel.Text			= objGlobal.GetString("penalty_btn_cancel");
			this.Text				= objGlobal.GetString("penalty_frm_penalty");
		}

		private void CreatePlayerList() {
			//	This creates the list
			cboPlayerName.Items.Clear();
			PlayerInfo				f;
			// Individual events read TournamentPlayer, while team events gather the players of
			// every team in the tournament; both sort by last name, then first name.
			OleDbConnection			Cn						= GetConnection();
			StringBuilder			SQLStatement			= new StringBuilder();
			if(Globals.CurTournament.IsIndividualEvent){
				SQLStatement.Append("SELECT TournamentPlayer.PlayerID, ");
				SQLStatement.Append("Player.NameFirst, Player.NameLast");
				SQLStatement.Append(" FROM TournamentPlayer");
				SQLStatement.Append(" INNER JOIN Player");
				SQLStatement.Append(" ON TournamentPlayer.PlayerID = Player.PlayerID");
				SQLStatement.Append(" WHERE TournamentPlayer.TournamentID = ?");
				SQLStatement.Append(" ORDER BY Player.NameLast,Player.NameFirst");
			}else{
				SQLStatement.Append("SELECT Player.PlayerID, Player.NameFirst, Player.NameLast FROM TournamentTeams, TeamPlayers, Player");
				SQLStatement.Append(" WHERE TournamentTeams.TournamentID = ? AND TeamPlayers.PlayerID = Player.PlayerID AND TournamentTeams.TeamID = TeamPlayers.TeamID");
				SQLStatement.Append(" ORDER BY Player.NameLast,Player.NameFirst");
			}
			f					= new PlayerInfo();
			f.FullName			= objGlobal.GetString("penalty_select_player");
			f.UDENumber			= null;
			cboPlayerName.Items.Add(f);
			OleDbCommand			cmd						= new OleDbCommand(SQLStatement.ToString(), Cn);
			// OleDb binds "?" by position, so the parameter name is ignored and only its order
			// matters.
			cmd.Parameters.AddWithValue("@TournamentID", Convert.ToString(Globals.CurTournament.TournamentID));
			Cn.Open();
			try{
				OleDbDataReader	reader	= cmd.ExecuteReader();
				while(reader.Read()){
					f					= new PlayerInfo();
					//	We're going to populate the list of players, using PlayerClass to format the name.
					PlayerClass	r	= new PlayerClass("BYE",reader["NameFirst"].ToString(),reader["NameLast"].ToString());
					// The fitted name becomes the shown text, and the PlayerID string becomes the
					// UDENumber that SetupEdit compares with penalty.player_ude.
					f.FullName			= r.FitName(100);
					f.UDENumber			= reader["PlayerID"].ToString();
					cboPlayerName.Items.Add(f);
				}
				reader.Close();
			}finally{
				Cn.Close();
			}
			// Index 0 is the placeholder, so a new penalty starts with no player chosen.
			cboPlayerName.SelectedIndex			= 0;
		}
		private void CreateRoundList() {
			//	This creates the list
			cboActiveRound.Items.Clear();
			// Lists rounds from the active round down to 0; for example, active round 3 gives 3,
			// 2, 1, 0. The items are boxed ints, which SetupEdit unboxes and Load matches by their
			// text.
			for(int	i = Globals.CurTournament.ActiveRound; i >= 0; i--){
				cboActiveRound.Items.Add(i);
			}
			cboActiveRound.SelectedItem			= Globals.CurTournament.ActiveRound;
		}

		/// <summary>
		/// Both queries share one opened connection. Fill adds rows to the named tables, so this
		/// must run before CreateInfractionTypeList and CreatePenaltyList, and only once per form.
		/// </summary>
		private void BuildPenaltyDataSet() {
			//	This builds the dataset for the penalty infractions.
			OleDbConnection		Cn						= GetConnection();
			OleDbDataAdapter	da						= new OleDbDataAdapter();
			StringBuilder		SQLStatement			= new StringBuilder();
			//	First, get the infractions..
			SQLStatement.Append("SELECT infraction_type.infraction_type_id, infraction.infraction_id, infraction.infraction_code, infraction_type.name, infraction.description, infraction.default_penalty_type");
			SQLStatement.Append(" FROM infraction_type");
			SQLStatement.Append(" INNER JOIN infraction");
			SQLStatement.Append(" ON infraction_type.infraction_type_id = infraction.infraction_type_id");
			SQLStatement.Append(" ORDER BY infraction_type.infraction_type_id,infraction.infraction_id");
			//	Next, the penalties
			StringBuilder		SQLStatement2			= new StringBuilder();
			SQLStatement2.Append("SELECT penalty_type_id, penalty_name");
			SQLStatement2.Append(" FROM penalty_type");
			SQLStatement2.Append(" ORDER BY penalty_type_id");
			Cn.Open();
			try{
				da.SelectCommand		= new OleDbCommand(SQLStatement.ToString(),Cn);
				da.Fill(ds, "infraction");
				da.SelectCommand		= new OleDbCommand(SQLStatement2.ToString(),Cn);
				da.Fill(ds, "penalty_type");
			}finally{
				if(Cn.State.ToString() == "Open"){
					Cn.Close();
				}
			}
		}
		/// <summary>
		/// The name and description columns act as resource keys; the shown text is the localized
		/// name, " - ", and the localized description.
		/// </summary>
		private void CreateInfractionTypeList() {
			cboInfractionType.Items.Clear();
			Infraction	f;

			f							= new Infraction();
			f.InfractionDisplayName		= objGlobal.GetString("penalty_inf_default");
			f.InfractionName			= null;
			f.InfractionTypeID			= 0;
			f.InfractionID				= 0;
			f.InfractionCode			= null;
			f.Description				= null;

			cboInfractionType.Items.Add(f);


			DataView pdv = new DataView(ds.Tables["infraction"]);
			int count = pdv.Count;
			for(int i = 0; i < count; i++) {
				f							= new Infraction();
				f.InfractionDisplayName		= objGlobal.GetString(pdv[i]["name"].ToString()) + " - "+objGlobal.GetString(pdv[i]["description"].ToString());
				f.InfractionName			= pdv[i]["name"].ToString();
				f.InfractionTypeID			= Utility.ConvertToInt(pdv[i]["infraction_type_id"]);
				f.InfractionID				= Utility.ConvertToInt(pdv[i]["infraction_id"]);
				f.InfractionCode			= pdv[i]["infraction_code"].ToString();
				f.Description				= pdv[i]["description"].ToString();
				f.DefaultPenalty			= Utility.ConvertToInt(pdv[i]["default_penalty_type"]);
				cboInfractionType.Items.Add(f);
			}
			// Setting SelectedIndex fires cboInfractionType_SelectedIndexChanged, but during Load
			// the penalty list is still empty at this point, so no default penalty is chosen here.
			if(this.penalty != null) {
				cboInfractionType.SelectedIndex = 0;
			} else {
				cboInfractionType.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Same pattern as the infraction list: placeholder with ID 0 first, then one item per
		/// penalty_type row with a localized name.
		/// </summary>
		public void CreatePenaltyList() {
			cboPenaltyType.Items.Clear();
			PenaltyType		d;

			d						= new PenaltyType();
			d.PenaltyTypeName		= objGlobal.GetString("penalty_type_default");
			d.PenaltyTypeID			= 0;
			cboPenaltyType.Items.Add(d);

			DataView pdv = new DataView(ds.Tables["penalty_type"]);
			int count = pdv.Count;
			for(int i = 0; i < count; i++) {
				d						= new PenaltyType();
				d.PenaltyTypeName		= objGlobal.GetString(pdv[i]["penalty_name"].ToString());
				d.PenaltyTypeID			= Utility.ConvertToInt(pdv[i]["penalty_type_id"]);
				cboPenaltyType.Items.Add(d);
			}
			if(this.penalty != null) {
				cboPenaltyType.SelectedIndex = 0;
			} else {
				cboPenaltyType.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// The placeholder's UDENumber is "", so a judge whose UDE is also empty counts as no judge
		/// when saving.
		/// </summary>
		public void CreateJudgeList() {
			cboJudgeName.Items.Clear();

			PlayerInfo	e			= new PlayerInfo();
			e.FullName				= objGlobal.GetString("penalty_select_judge");
			e.UDENumber				= "";

			cboJudgeName.Items.Add(e);

			// Each element is cast to Judge, so any other element type throws an
			// InvalidCastException.
			foreach(Judge j in this.judges) {
				e					= new PlayerInfo();
				e.FullName			= j.Name;
				e.UDENumber			= j.UDE;
				cboJudgeName.Items.Add(e);
			}
			cboJudgeName.SelectedIndex			= 0;
		}
		/// <summary>
		/// Each combo is scanned for the item whose ID matches the stored value; if none matches,
		/// the combo keeps its earlier selection. Infraction must come before penalty type, because
		/// choosing an infraction selects its default penalty, which the stored penalty type then
		/// overrides.
		/// </summary>
		private void SetupEdit() {
			//This is called when we're editing a penalty.
			int		x		= 0;
			foreach(PlayerInfo u in cboPlayerName.Items){
				if(u.UDENumber == this.penalty.player_ude){
					cboPlayerName.SelectedIndex	= x;
				}
				x++;
			}
			x					= 0;
			foreach(Int32 n in cboActiveRound.Items){
				if(n==this.penalty.round){
					cboActiveRound.SelectedIndex	= x;
				}
				x++;
			}
			x= 0;
			if(this.penalty.infraction_id == -1){
				cboInfractionType.SelectedIndex = 0;
			}else{
				foreach(Infraction i in cboInfractionType.Items){
					if(i.InfractionID == this.penalty.infraction_id){
						cboInfractionType.SelectedIndex	= x;
					}
					x++;
				}
				x = 0;
			}
			if(this.penalty.penalty_type_id == -1){
				cboPenaltyType.SelectedIndex = 0;
			}else{
				foreach(PenaltyType p in cboPenaltyType.Items){
					if(p.PenaltyTypeID == this.penalty.penalty_type_id){
						cboPenaltyType.SelectedIndex	= x;
					}
					x++;
				}
				x = 0;
			}
			// An empty or whitespace judge ID selects the placeholder.
			if(this.penalty.judge_ude == null || this.penalty.judge_ude.Trim().Length == 0){
				cboJudgeName.SelectedIndex = 0;
			}else{
				foreach(PlayerInfo p in cboJudgeName.Items){
					if(p.UDENumber == this.penalty.judge_ude){
						cboJudgeName.SelectedIndex	= x;
					}
					x++;
				}
				x = 0;
			}
			this.tbxPenaltyNotes.Text		= penalty.penalty_note;
		}
		/// <summary>
		/// Returns a new, unopened connection on each call; every caller opens and closes its own.
		/// </summary>
		private OleDbConnection GetConnection(){
			string	strPath					= Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string	cnString				= Globals.GetDBConnectionString(strPath, Security.DB_PASSWORD);
			OleDbConnection	objCn			= new OleDbConnection(cnString);
			return objCn;
		}

		/// <summary>
		/// Only ever widens the dropdown, never narrows it, and is called only for the infraction
		/// combo, whose descriptions can be long.
		/// </summary>
		private  void SetDropDownWidth(ComboBox cbo){
			/*
				Sets the dropdown width based on the largest item in the list
			*/
			System.IntPtr		pH;
			Graphics			g;
			Font				fnt;
			StringFormat		fmt;
			SizeF				size;

			pH					= new IntPtr();
			pH					= this.Handle;
			g					= Graphics.FromHwnd(pH);
			fnt					= cbo.Font;
			fmt					= StringFormat.GenericTypographic;

			int	count			= cbo.Items.Count;
			for(int i= 0; i<count;i++){
				size			= new SizeF();
				// GenericTypographic measures without extra padding, and 1000 caps the layout
				// width used for wrapping.
				size			= g.MeasureString(cbo.Items[i].ToString(),fnt,1000, fmt);
				if(size.Width > cbo.DropDownWidth){
					// For example, text measuring 310 against the designer width of 184 sets the
					// width to 310 + 25 = 335, if the conversion yields 310.
					cbo.DropDownWidth		= Utility.ConvertToInt(size.Width) +25;
				}
			}
			g.Dispose();
		}

		/// <summary>
		/// btnCancel is also the form's CancelButton with DialogResult.Cancel, so both Escape and a
		/// click close the form without saving.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void PenaltyForm_Load(object sender, System.EventArgs e) {
			// objGlobal must exist before GlobalizeForm and every list builder, since they all
			// read localized strings.
			System.Resources.ResourceManager res = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			this.objGlobal = new Globalize(res);
			GlobalizeForm();
			//Create the list of players
			CreatePlayerList();
			//	create the list of rounds, we'll start by putting the active round at the top
			CreateRoundList();
			//	load the infractions and penalty types
			BuildPenaltyDataSet();
			//	create our little infraction chooser list.
			CreateInfractionTypeList();
			//	create our little penalty type list chooser
			CreatePenaltyList();
			//	Create our judge list
			CreateJudgeList();
			//	Intialize the text box
			this.tbxPenaltyNotes.Text	= "";
			//	Any UI initialization goes here, in front of the possibility of editing...
			SetDropDownWidth(this.cboInfractionType);
			// Runs after CreateRoundList, matching the item text; a round not in the list, such as
			// one above the active round, leaves the active round selected.
			if(this.round != -1){
				//	Set the ActiveRound to the round we are editing here....
				int rIndex				= this.cboActiveRound.FindStringExact(this.round.ToString());
				if(rIndex	>=0){
					cboActiveRound.SelectedIndex	= rIndex;
				}
			}
			// Runs last so its selections override the defaults the builders set.
			if(this.penalty != null)	{
				//	This was passed in, we're editing...  translate!
				//	But don't forget that it's not a one to one!
				this.SetupEdit();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e) {
			StringBuilder							Message					= new StringBuilder();
			//	We must have these items, at the very least...
			PlayerInfo				SelectedPlayer			= (PlayerInfo)cboPlayerName.SelectedItem;
			Infraction				SelectedInfraction		= (Infraction)cboInfractionType.SelectedItem;
			PenaltyType				SelectedPenalty			= (PenaltyType)cboPenaltyType.SelectedItem;
			PlayerInfo				SelectedJudge			= (PlayerInfo)cboJudgeName.SelectedItem;
			// Each missing field adds its localized label text to Message; the checks test the
			// placeholder values set by the list builders.
			if(SelectedPlayer.UDENumber == null){
				Message.Append(objGlobal.GetString("penalty_lbl_player")+"\n");
			}
			if(SelectedInfraction.InfractionID == 0){
				Message.Append(objGlobal.GetString("penalty_lbl_infraction")+"\n");
			}
			if(SelectedPenalty.PenaltyTypeID == 0){
				Message.Append(objGlobal.GetString("penalty_lbl_penalty")+"\n");
			}
			if(SelectedJudge.UDENumber == ""){
				Message.Append(objGlobal.GetString("penalty_lbl_judge")+"\n");
			}

			if(Globals.CurTournament.SanctionID != ""){
				Int32		x				= Utility.ConvertToInt(Globals.CurTournament.SanctionID);
			}
			// When anything is missing, the form stays open with the user's choices intact and
			// nothing is saved.
			if(Message.Length > 0){
				string	msg		= objGlobal.GetString("penalty_provide_info") + "\n" + Message.ToString();
				MessageBox.Show(msg,objGlobal.GetString("tourn_setup_alert_required"),MessageBoxButtons.OK, MessageBoxIcon.Information);
			}else{
				//	Create a new penalty...
				if(this.penalty == null){
					// An existing penalty object is reused, so an edit updates the object the
					// caller passed, including its penalty_id.
					this.penalty					= new Penalty();
				}
				this.penalty.tourn_id				= Utility.ConvertToInt(Globals.CurTournament.TournamentID);
				// An empty SanctionID is stored as 0.
				if(Globals.CurTournament.SanctionID.Length > 0){
					this.penalty.sanctioning_id		= Utility.ConvertToInt(Globals.CurTournament.SanctionID);
				}else{
					this.penalty.sanctioning_id		= 0;
				};
				// The round comes back from the item text; for example, item 2 gives "2", which
				// becomes 2.
				this.penalty.round					= Utility.ConvertToInt(this.cboActiveRound.SelectedItem.ToString());
				this.penalty.player_ude				= SelectedPlayer.UDENumber;
				this.penalty.judge_ude				= SelectedJudge.UDENumber;
				// The date is overwritten with the current time on every save, including edits.
				this.penalty.penalty_date			= DateTime.Now;
				this.penalty.penalty_note			= this.tbxPenaltyNotes.Text;
				this.penalty.penalty_type_id		= SelectedPenalty.PenaltyTypeID;
				this.penalty.infraction_id			= SelectedInfraction.InfractionID;
				// Save runs before the drop prompt, so the penalty is stored even if the user
				// answers No.
				this.penalty.Save();
				/*	EXPLANATION
				 * There are two type of penalties that ask the tournament manager if they would like to
				 * perform the associated task...  If the penalty type is a DQ or a Drop Player penalty, then
				 * the TM is asked if they would like to perform the action associated with applying the penalty.
				 */
				if(this.penalty.penalty_type_id == 4 || this.penalty.penalty_type_id == 5){
					//	Drop or DQ..
					string	dlg		= objGlobal.GetString("dq_drop_message");
					if(MessageBox.Show(dlg,this.Text, MessageBoxButtons.YesNo,MessageBoxIcon.Question) ==DialogResult.Yes){
						// The player is looked up by the same ID string that was stored on the
						// penalty.
						PlayerClass		sp		= Globals.CurTournament.players.Find(SelectedPlayer.UDENumber);
						Globals.CurTournament.DropPlayer(sp, true, -1);
					}
				}
				// OK tells the caller it can read the saved values through the properties below.
				this.DialogResult	= DialogResult.OK;
				this.Close();
			}
		}
		/// <summary>
		/// Like the properties below, reports the saved penalty and returns 0 or "" when there is
		/// none.
		/// </summary>
		public Int32 ActiveRound {
			get{
				if(this.penalty != null){
					return this.penalty.round;
				}else{
					return 0;
				}
			}
		}
		public string PlayerID {
			get{
				if(this.penalty != null){
					return this.penalty.player_ude;
				}else{
					return "";
				}
			}
		}
		public string JudgeID {
			get{
				if(this.penalty != null){
					return this.penalty.judge_ude;
				}else{
					return "";
				}
			}
		}
		public Int32 InfractionID {
			get{
				if(this.penalty != null){
					return this.penalty.infraction_id;
				}else{
					return 0;
				}
			}
		}
		public Int32 PenaltyTypeID {
			get{
				if(this.penalty != null){
					return this.penalty.penalty_type_id;
				}else{
					return 0;
				}
			}
		}
		public Int32 PenaltyID{
			get{
				if(this.penalty != null){
					return this.penalty.penalty_id;
				}else{
					return 0;
				}
			}
			// Creates a Penalty if needed, so setting this before showing the form puts it into
			// edit mode when it loads.
			set{
				if(this.penalty == null){
					this.penalty			= new Penalty();
				}
				this.penalty.penalty_id		= value;
			}
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (Mantis.PenaltyForm));
			this.cboPlayerName = new System.Windows.Forms.ComboBox();
			this.lblPlayerName = new System.Windows.Forms.Label();
			this.lblActiveRound = new System.Windows.Forms.Label();
			this.cboActiveRound = new System.Windows.Forms.ComboBox();
			this.lblInfractionType = new System.Windows.Forms.Label();
			this.cboInfractionType = new System.Windows.Forms.ComboBox();
			this.lblJudgeName = new System.Windows.Forms.Label();
			this.cboJudgeName = new System.Windows.Forms.ComboBox();
			this.lblPenaltyType = new System.Windows.Forms.Label();
			this.cboPenaltyType = new System.Windows.Forms.ComboBox();
			this.tbxPenaltyNotes = new System.Windows.Forms.TextBox();
			this.lblPenaltyNotes = new System.Windows.Forms.Label();
			this.btnSave = new Mantis.MantisButton();
			this.btnCancel = new Mantis.MantisButton();
			this.SuspendLayout();
			//
			// cboPlayerName
			//
			this.cboPlayerName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPlayerName.Location = new System.Drawing.Point(16, 32);
			this.cboPlayerName.Name = "cboPlayerName";
			this.cboPlayerName.Size = new System.Drawing.Size(184, 21);
			this.cboPlayerName.TabIndex = 1;
			//
			// lblPlayerName
			//
			this.lblPlayerName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblPlayerName.BackColor = System.Drawing.Color.Transparent;
			this.lblPlayerName.Location = new System.Drawing.Point(16, 16);
			this.lblPlayerName.Name = "lblPlayerName";
			this.lblPlayerName.Size = new System.Drawing.Size(184, 16);
			this.lblPlayerName.TabIndex = 0;
			this.lblPlayerName.Text = "lblPlayerName";
			//
			// lblActiveRound
			//
			this.lblActiveRound.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblActiveRound.BackColor = System.Drawing.Color.Transparent;
			this.lblActiveRound.Location = new System.Drawing.Point(16, 75);
			this.lblActiveRound.Name = "lblActiveRound";
			this.lblActiveRound.Size = new System.Drawing.Size(184, 16);
			this.lblActiveRound.TabIndex = 2;
			this.lblActiveRound.Text = "lblActiveRound";
			//
			// cboActiveRound
			//
			this.cboActiveRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboActiveRound.Location = new System.Drawing.Point(16, 92);
			this.cboActiveRound.Name = "cboActiveRound";
			this.cboActiveRound.Size = new System.Drawing.Size(184, 21);
			this.cboActiveRound.TabIndex = 3;
			//
			// lblInfractionType
			//
			this.lblInfractionType.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblInfractionType.BackColor = System.Drawing.Color.Transparent;
			this.lblInfractionType.Location = new System.Drawing.Point(16, 139);
			this.lblInfractionType.Name = "lblInfractionType";
			this.lblInfractionType.Size = new System.Drawing.Size(184, 16);
			this.lblInfractionType.TabIndex = 4;
			this.lblInfractionType.Text = "lblInfractionType";
			//
			// cboInfractionType
			//
			this.cboInfractionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInfractionType.DropDownWidth = 184;
			this.cboInfractionType.Location = new System.Drawing.Point(16, 155);
			this.cboInfractionType.Name = "cboInfractionType";
			this.cboInfractionType.Size = new System.Drawing.Size(184, 21);
			this.cboInfractionType.TabIndex = 5;
			this.cboInfractionType.SelectedIndexChanged += new System.EventHandler(this.cboInfractionType_SelectedIndexChanged);
			//
			// lblJudgeName
			//
			this.lblJudgeName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblJudgeName.BackColor = System.Drawing.Color.Transparent;
			this.lblJudgeName.Location = new System.Drawing.Point(16, 259);
			this.lblJudgeName.Name = "lblJudgeName";
			this.lblJudgeName.Size = new System.Drawing.Size(184, 16);
			this.lblJudgeName.TabIndex = 8;
			this.lblJudgeName.Text = "lblJudgeName";
			//
			// cboJudgeName
			//
			this.cboJudgeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboJudgeName.Location = new System.Drawing.Point(16, 275);
			this.cboJudgeName.Name = "cboJudgeName";
			this.cboJudgeName.Size = new System.Drawing.Size(184, 21);
			this.cboJudgeName.TabIndex = 9;
			//
			// lblPenaltyType
			//
			this.lblPenaltyType.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblPenaltyType.BackColor = System.Drawing.Color.Transparent;
			this.lblPenaltyType.Location = new System.Drawing.Point(16, 198);
			this.lblPenaltyType.Name = "lblPenaltyType";
			this.lblPenaltyType.Size = new System.Drawing.Size(184, 16);
			this.lblPenaltyType.TabIndex = 6;
			this.lblPenaltyType.Text = "lblPenaltyType";
			//
			// cboPenaltyType
			//
			this.cboPenaltyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPenaltyType.Location = new System.Drawing.Point(16, 214);
			this.cboPenaltyType.Name = "cboPenaltyType";
			this.cboPenaltyType.Size = new System.Drawing.Size(184, 21);
			this.cboPenaltyType.TabIndex = 7;
			//
			// tbxPenaltyNotes
			//
			this.tbxPenaltyNotes.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.tbxPenaltyNotes.Location = new System.Drawing.Point(216, 32);
			this.tbxPenaltyNotes.MaxLength = 250;
			this.tbxPenaltyNotes.Multiline = true;
			this.tbxPenaltyNotes.Name = "tbxPenaltyNotes";
			this.tbxPenaltyNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbxPenaltyNotes.Size = new System.Drawing.Size(184, 144);
			this.tbxPenaltyNotes.TabIndex = 11;
			this.tbxPenaltyNotes.Text = "tbxPenaltyNotes";
			//
			// lblPenaltyNotes
			//
			this.lblPenaltyNotes.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
			this.lblPenaltyNotes.BackColor = System.Drawing.Color.Transparent;
			this.lblPenaltyNotes.Location = new System.Drawing.Point(216, 16);
			this.lblPenaltyNotes.Name = "lblPenaltyNotes";
			this.lblPenaltyNotes.Size = new System.Drawing.Size(184, 16);
			this.lblPenaltyNotes.TabIndex = 10;
			this.lblPenaltyNotes.Text = "lblPenaltyNotes";
			//
			// btnSave
			//
			this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
			this.btnSave.Location = new System.Drawing.Point(80, 320);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(120, 23);
			this.btnSave.TabIndex = 12;
			this.btnSave.Text = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//
			// btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 320);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(120, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// PenaltyForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(418, 375);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblPenaltyNotes);
			this.Controls.Add(this.tbxPenaltyNotes);
			this.Controls.Add(this.lblPenaltyType);
			this.Controls.Add(this.cboPenaltyType);
			this.Controls.Add(this.lblJudgeName);
			this.Controls.Add(this.cboJudgeName);
			this.Controls.Add(this.lblInfractionType);
			this.Controls.Add(this.cboInfractionType);
			this.Controls.Add(this.lblActiveRound);
			this.Controls.Add(this.cboActiveRound);
			this.Controls.Add(this.lblPlayerName);
			this.Controls.Add(this.cboPlayerName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(424, 400);
			this.Name = "PenaltyForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PenaltyForm";
			this.Load += new System.EventHandler(this.PenaltyForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PenaltyForm_Paint);
			this.ResumeLayout(false);
		}
		#endregion

		private void PenaltyForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// Fills the display rectangle with a vertical gradient; the brush is created and
			// disposed on every paint.
			Rectangle objRect	= this.DisplayRectangle;
			LinearGradientBrush lgb		= new LinearGradientBrush(objRect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			Graphics Canvas		= e.Graphics;
			Canvas.FillRectangle(lgb,0,0,objRect.Width,objRect.Height);
			lgb.Dispose();
		}

		/// <summary>
		/// Selects the penalty type whose ID equals the infraction's DefaultPenalty; for example, a
		/// default of 2 selects the item with PenaltyTypeID 2. The placeholder's 0 matches the
		/// penalty placeholder, and when nothing matches the selection is unchanged.
		/// </summary>
		private void cboInfractionType_SelectedIndexChanged(object sender, System.EventArgs e) {
			Infraction	SelectCurrent	= (Infraction)this.cboInfractionType.SelectedItem;
			foreach(PenaltyType pt in this.cboPenaltyType.Items){
				if(SelectCurrent.DefaultPenalty == pt.PenaltyTypeID){
					cboPenaltyType.SelectedItem	= pt;
				}
			}
		}
	}
}
