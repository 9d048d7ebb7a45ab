/*
 * Provides the penalty list dialog, the ID checks and the shared base for players and teams. The
 * dialog loads every penalty of Globals.CurTournament from the database into a DataSet sorted by
 * player name and copies it into a ListView. It reloads both after each add, edit or delete done
 * through PenaltyForm. Callers must set judges, and optionally network_client and
 * prefilled_penalty, before showing it, because Load reads them. PIDclass accepts an ATMP
 * temporary number, or a nine-digit player number whose weighted digit sum ends in zero, and picks
 * the player or team check by exact type. BaseEnrolleeClass holds standings fields, a fixed seat
 * that is ignored during playoffs, and a list of completed goals that is rewritten to the database
 * on every change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Text;
using System.Net.Sockets;
using System.Collections;

namespace Mantis
{
	#region PenaltyManagementForm
	/// <summary>
	/// Summary description for PenaltyManagementForm.
	/// </summary>
	public class PenaltyManagementForm : Form
    {
        #region Variables
        /// <summary>
        /// Shows one row per penalty; a hidden seventh subitem carries penalty_id, which the edit
        /// and delete handlers read back to find the matching Penalty object.
        /// </summary>
        private ListView lsvPenalty;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private MantisButton btnAddPenalty;
        private MantisButton btnEditPenalty;
        private MantisButton btnDeletePenalty;
        private MantisButton btnCancel;
        /// <summary>
        /// Set in Load from the mantislang resources; GlobalizeForm and CreateDataSet both call
        /// GetString on it, so neither may run before Load.
        /// </summary>
        protected Globalize objGlobal;
        /// <summary>
        /// Rebuilt from scratch on every CreateDataSet call; holds the single Penalty table.
        /// </summary>
        private DataSet ds;
        /// <summary>
        /// Sorted view over the Penalty table by player_name; PopulateListView walks it in that
        /// order, and the edit and delete handlers scan its underlying table rows.
        /// </summary>
        private DataView dv;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private Label lblTornamentInfo;
        /// <summary>
        /// Must hold Judge objects: CreateDataSet casts each entry to Judge to turn a judge_ude
        /// into a name, and the list is also handed to every PenaltyForm; if it is empty, judges
        /// appear by ID only.
        /// </summary>
        public System.Collections.ArrayList judges = new ArrayList();
        /// <summary>
        /// Read once in Load; true disables the edit and delete buttons, so it must be set before
        /// the form is shown.
        /// </summary>
        public bool network_client = false;
        /// <summary>
        /// Collected for the caller: each add appends the penalty returned by PenaltyForm, and each
        /// edit appends a copy of the edited state. Both lists are recreated in the constructor and
        /// never cleared afterwards.
        /// </summary>
        public System.Collections.ArrayList new_penalties = new ArrayList();
        public System.Collections.ArrayList old_penalties = new ArrayList();
        /// <summary>
        /// -1 means no penalty has been added yet; otherwise it holds the round of the last added
        /// penalty, which prefills the round of the next add.
        /// </summary>
        int last_round_entered = -1;
        /// <summary>
        /// When non-null at Load, a PenaltyForm opens at once with this penalty and its round
        /// preset.
        /// </summary>
        public Penalty prefilled_penalty = null;
        #endregion Variables
        #region Constructors and Overrides.
        public PenaltyManagementForm()
        {
            InitializeComponent();
            new_penalties = new ArrayList();
            old_penalties = new ArrayList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Constructors and Overrides.
        #region Private Methods.
        /// <summary>
        /// Replaces the designer placeholder captions with localized text; it needs objGlobal, so
        /// it runs from Load after the resource manager is created.
        /// </summary>
        private void GlobalizeForm()
        {
            //Globalize the column headers
            this.columnHeader1.Text = objGlobal.GetString("penalty_col_player");
            this.columnHeader2.Text = objGlobal.GetString("penalty_col_round");
            this.columnHeader3.Text = objGlobal.GetString("penalty_col_infraction");
            this.columnHeader4.Text = objGlobal.GetString("penalty_col_penalty");
            this.columnHeader5.Text = objGlobal.GetString("penalty_col_judge");
            this.columnHeader6.Text = objGlobal.GetString("penalty_col_notes");
            this.btnAddPenalty.Text = objGlobal.GetString("penalty_btn_add");
            this.btnEditPenalty.Text = objGlobal.GetString("penalty_btn_edit");
            this.btnDeletePenalty.Text = objGlobal.GetString("penalty_btn_delete");
            this.btnCancel.Text = objGlobal.GetString("penalty_btn_saveexit");
            this.Text = objGlobal.GetString("penalty_frm_manage");
        }
        
        /// <summary>
        /// Discards the old DataSet and reloads all penalties of the current tournament. The query
        /// joins penalty to Player, infraction, infraction_type and penalty_type, so each row
        /// carries display text plus the ids needed to rebuild a Penalty object. That object is
        /// kept in a hidden column for later editing or deletion.
        /// </summary>
        private void CreateDataSet()
        {
            ds = new DataSet("PenaltyManagement");
            DataTable penaltyTable = new DataTable("Penalty");
            //create the DataColumns
            DataColumn penaltyColumn = new DataColumn("penalty_id", typeof(System.Int32));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("player_name", typeof(System.String));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("active_round", typeof(System.Int32));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("infraction", typeof(System.String));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("penalty", typeof(System.String));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("judge", typeof(System.String));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("notes", typeof(System.String));
            penaltyTable.Columns.Add(penaltyColumn);

            penaltyColumn = new DataColumn("penalty_object", typeof(Penalty));
            penaltyTable.Columns.Add(penaltyColumn);
            // Hidden mapping keeps the object column out of the DataSet's XML form, while the
            // handlers can still read it from each row.
            penaltyTable.Columns["penalty_object"].ColumnMapping = MappingType.Hidden;

            //add the records
            ds.Tables.Add(penaltyTable);

            StringBuilder SQLString = new StringBuilder();
            SQLString.Append("SELECT penalty.penalty_id, Player.PlayerID, Player.NameFirst, Player.NameLast, penalty.active_round, penalty.infraction_id, infraction_type.name, infraction.description, penalty.penalty_type_id, penalty_type.penalty_name, penalty.judge_id, penalty.penalty_note");
            SQLString.Append(" FROM penalty,Player,infraction_type, infraction, penalty_type");
            SQLString.Append(" WHERE penalty.player_id = Player.PlayerID AND infraction.infraction_type_id = infraction_type.infraction_type_id AND penalty.infraction_id = infraction.infraction_id AND penalty.penalty_type_id = penalty_type.penalty_type_id AND penalty.tournament_id  = " + Globals.CurTournament.TournamentID);
            int rows = Globals.DBT.load_records(SQLString.ToString());

            //loop through the list and create a DataRow for each
            if (rows > 0)
            {
                // Walks the loaded record set one row at a time; next_record returning false ends
                // the loop.
                bool MoreRecords = true;
                string first_name;
                string last_name;
                string player;
                Penalty penalty_object;
                while (MoreRecords)
                {
                    penalty_object = new Penalty();
                    // One object is reused for every read_field call, so each value is converted
                    // or copied to a string before the next read overwrites it.
                    Object tempString = null;
                    string temp_infraction;
                    string temp_penalty;
                    Globals.DBT.read_field("penalty_id", ref tempString, "0");
                    penalty_object.penalty_id = Utility.ConvertToInt(tempString);

                    Globals.DBT.read_field("PlayerID", ref tempString, "");
                    penalty_object.player_ude = tempString.ToString();

                    Globals.DBT.read_field("active_round", ref tempString, "0");
                    penalty_object.round = Utility.ConvertToInt(tempString);

                    Globals.DBT.read_field("infraction_id", ref tempString, "0");
                    penalty_object.infraction_id = Utility.ConvertToInt(tempString);

                    Globals.DBT.read_field("penalty_type_id", ref tempString, "0");
                    penalty_object.penalty_type_id = Utility.ConvertToInt(tempString);

                    Globals.DBT.read_field("judge_id", ref tempString, "");
                    penalty_object.judge_ude = tempString.ToString();

                    Globals.DBT.read_field("penalty_note", ref tempString, "");
                    penalty_object.penalty_note = tempString.ToString();

                    Globals.DBT.read_field("NameLast", ref tempString, "");
                    last_name = tempString.ToString();

                    Globals.DBT.read_field("NameFirst", ref tempString, "");
                    first_name = tempString.ToString();

                    // Example: NameLast Smith and NameFirst Ann give "Smith, Ann"; if both are
                    // empty, the player's ID string is shown instead.
                    if (first_name.Length > 0 || last_name.Length > 0) // if the player is in the player table, get that name info.
                    {
                        player = string.Format("{0}, {1}", last_name, first_name);
                    }
                    else
                    {
                        player = penalty_object.player_ude; // if the player isn't enrolled, then output the UDE.
                    }

                    Globals.DBT.read_field("name", ref tempString, "");
                    // Both the infraction type name and its description are used as resource keys,
                    // giving text of the form "name - description" in the current language.
                    temp_infraction = objGlobal.GetString(tempString.ToString()) + " - ";
                    Globals.DBT.read_field("description", ref tempString, "");
                    temp_infraction += objGlobal.GetString(tempString.ToString());
                    Globals.DBT.read_field("penalty_name", ref tempString, "");
                    temp_penalty = objGlobal.GetString(tempString.ToString());
                    string judge_name = penalty_object.judge_ude; // in case the loop fails to find the judge's name, at least we will see the id.
                    // Linear scan over judges; if several share the ID the last match wins, and
                    // with no match the ID itself stays.
                    foreach (Judge j in judges)
                    {
                        if (j.UDE == penalty_object.judge_ude) judge_name = j.Name;
                    }
                    //add the record
                    penaltyTable.Rows.Add(new object[8] { penalty_object.penalty_id, player, penalty_object.round, temp_infraction, temp_penalty, judge_name, penalty_object.penalty_note, penalty_object });
                    MoreRecords = Globals.DBT.next_record();
                }
            }
            // Closed even when no rows loaded, so the shared record set is released on every path.
            Globals.DBT.CloseRecordSet();
            //now create the DataView
            dv = new DataView();
            dv.Table = ds.Tables["Penalty"];
            // Sorting here fixes the order in which PopulateListView adds items.
            dv.Sort = "player_name";
        }
		
        /// <summary>
        /// Copies every view row into the ListView in player-name order. The seventh subitem,
        /// penalty_id, has no header and so is not shown, yet the edit and delete handlers depend
        /// on it staying at index 6.
        /// </summary>
        private void PopulateListView()
        {
            lsvPenalty.Items.Clear();
            int rowCount = dv.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dv[i].Row;
                ListViewItem entry = lsvPenalty.Items.Add(dr["player_name"].ToString());
                entry.SubItems.Add(dr["active_round"].ToString());
                entry.SubItems.Add(dr["infraction"].ToString());
                entry.SubItems.Add(dr["penalty"].ToString());
                entry.SubItems.Add(dr["judge"].ToString());
                entry.SubItems.Add(dr["notes"].ToString());
                entry.SubItems.Add(dr["penalty_id"].ToString());
            }
            // Widths are only resized when there are rows: -1 fits a column to its longest item
            // and -2 fits it to its header, which for the last column also stretches it over the
            // remaining width. The round column keeps its designer width.
            if (rowCount > 0)
            {
                lsvPenalty.Columns[0].Width = -1;
                lsvPenalty.Columns[2].Width = -1;
                lsvPenalty.Columns[3].Width = -1;
                lsvPenalty.Columns[4].Width = -1;
                lsvPenalty.Columns[5].Width = -2;
            }
        }
        #endregion Private Methods.
        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout; the captions set here are placeholders that GlobalizeForm overwrites in
        /// Load. Enter triggers btnCancel through AcceptButton, and that button's DialogResult is
        /// OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PenaltyManagementForm));
            this.lsvPenalty = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnAddPenalty = new MantisButton();
            this.btnEditPenalty = new MantisButton();
            this.btnDeletePenalty = new MantisButton();
            this.btnCancel = new MantisButton();
            this.lblTornamentInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lsvPenalty
            // 
            this.lsvPenalty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lsvPenalty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.columnHeader1,
                                                                                         this.columnHeader2,
                                                                                         this.columnHeader3,
                                                                                         this.columnHeader4,
                                                                                         this.columnHeader5,
                                                                                         this.columnHeader6});
            this.lsvPenalty.FullRowSelect = true;
            this.lsvPenalty.GridLines = true;
            this.lsvPenalty.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvPenalty.HideSelection = false;
            this.lsvPenalty.Location = new System.Drawing.Point(15, 32);
            this.lsvPenalty.MultiSelect = false;
            this.lsvPenalty.Name = "lsvPenalty";
            this.lsvPenalty.Size = new System.Drawing.Size(512, 272);
            this.lsvPenalty.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lsvPenalty.TabIndex = 0;
            this.lsvPenalty.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Player";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Round";
            this.columnHeader2.Width = 45;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Infraction";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Penalty";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Judge";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Notes";
            this.columnHeader6.Width = 103;
            // 
            // btnAddPenalty
            // 
            this.btnAddPenalty.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAddPenalty.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddPenalty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddPenalty.BackgroundImage")));
            this.btnAddPenalty.Location = new System.Drawing.Point(16, 315);
            this.btnAddPenalty.Name = "btnAddPenalty";
            this.btnAddPenalty.Size = new System.Drawing.Size(120, 40);
            this.btnAddPenalty.TabIndex = 1;
            this.btnAddPenalty.Text = "btnAddPenalty";
            this.btnAddPenalty.Click += new System.EventHandler(this.btnAddPenalty_Click);
            // 
            // btnEditPenalty
            // 
            this.btnEditPenalty.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnEditPenalty.BackColor = System.Drawing.SystemColors.Control;
            this.btnEditPenalty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnEditPenalty.BackgroundImage")));
            this.btnEditPenalty.Location = new System.Drawing.Point(146, 315);
            this.btnEditPenalty.Name = "btnEditPenalty";
            this.btnEditPenalty.Size = new System.Drawing.Size(120, 40);
            this.btnEditPenalty.TabIndex = 2;
            this.btnEditPenalty.Text = "btnEditPenalty";
            this.btnEditPenalty.Click += new System.EventHandler(this.btnEditPenalty_Click);
            // 
            // btnDeletePenalty
            // 
            this.btnDeletePenalty.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDeletePenalty.BackColor = System.Drawing.SystemColors.Control;
            this.btnDeletePenalty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeletePenalty.BackgroundImage")));
            this.btnDeletePenalty.Location = new System.Drawing.Point(276, 315);
            this.btnDeletePenalty.Name = "btnDeletePenalty";
            this.btnDeletePenalty.Size = new System.Drawing.Size(120, 40);
            this.btnDeletePenalty.TabIndex = 3;
            this.btnDeletePenalty.Text = "btnDeletePenalty";
            this.btnDeletePenalty.Click += new System.EventHandler(this.btnDeletePenalty_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(406, 315);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Save & Exit";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTornamentInfo
            // 
            this.lblTornamentInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTornamentInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblTornamentInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTornamentInfo.Location = new System.Drawing.Point(16, 8);
            this.lblTornamentInfo.Name = "lblTornamentInfo";
            this.lblTornamentInfo.Size = new System.Drawing.Size(512, 16);
            this.lblTornamentInfo.TabIndex = 5;
            this.lblTornamentInfo.Text = "lblTornamentInfo";
            this.lblTornamentInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PenaltyManagementForm
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ClientSize = new System.Drawing.Size(544, 375);
            this.Controls.Add(this.lblTornamentInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDeletePenalty);
            this.Controls.Add(this.btnEditPenalty);
            this.Controls.Add(this.btnAddPenalty);
            this.Controls.Add(this.lsvPenalty);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(550, 400);
            this.Name = "PenaltyManagementForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PenaltyManagement";
            this.Load += new System.EventHandler(this.PenaltyManagementForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PenaltyManagementForm_Paint);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
        #region Event Handlers.
        /// <summary>
        /// Only closes the form; because the button's DialogResult is OK, a ShowDialog caller
        /// receives OK and can then read new_penalties and old_penalties.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) //save and close
        {
            this.Close();
        }
        
		/// <summary>
		/// Opens PenaltyForm with the shared judges and, after the first add, the previous round.
		/// On OK the list is reloaded from the database and the new penalty's round becomes the
		/// default for the next add; on cancel nothing changes.
		/// </summary>
		private void btnAddPenalty_Click(object sender, System.EventArgs e) //add penalty
        {
            PenaltyForm edit_form = new PenaltyForm();
            edit_form.judges = this.judges;
            if (this.last_round_entered != -1)
            {
                edit_form.round = this.last_round_entered;
            }
            if (edit_form.ShowDialog(this) == DialogResult.OK)
            {
                this.CreateDataSet();
                this.PopulateListView();
                this.new_penalties.Add(edit_form.penalty);
                this.last_round_entered = edit_form.penalty.round;
            }
		}
		
        /// <summary>
        /// Edits the single selected penalty. Its id is read from hidden subitem 6 and matched
        /// against the Penalty objects in the table, and that same object, not a copy, is passed to
        /// PenaltyForm.
        /// </summary>
        private void btnEditPenalty_Click(object sender, System.EventArgs e) //edit penalty
        {
            if (lsvPenalty.SelectedItems.Count == 1)  // if an item is selected, get to work
            {
                PenaltyForm edit_form = new PenaltyForm();
                int penalty_id = Utility.ConvertToInt(lsvPenalty.SelectedItems[0].SubItems[6].Text); // get the penalty_id to find in the dataset.
                foreach (System.Data.DataRow dr in dv.Table.Rows)
                {
                    Penalty penTemp = (Penalty)dr["penalty_object"];
                    if (penTemp.penalty_id == penalty_id) edit_form.penalty = penTemp; // pass a reference to the desired penalty to the sub form.
                }
                edit_form.judges = this.judges;
                // The copy is taken before the dialog can alter the shared object. On OK it goes
                // to old_penalties and a copy of the result goes to new_penalties, so the caller
                // holds both the before and after states.
                Penalty old = new Penalty(edit_form.penalty); // save the old version for later in case we need to re-add a warning.
                if (edit_form.ShowDialog() == DialogResult.OK) // show the edit penalty dialog.
                {
                    this.old_penalties.Add(old);
                    this.new_penalties.Add(new Penalty(edit_form.penalty));
                    // Rebuilds from the database rather than from the edited object, so the list
                    // shows what is stored.
                    this.CreateDataSet(); // re-create the dataset
                    this.PopulateListView(); // update the display
                }
            }
            else
            {
                string text = objGlobal.GetString("penalty_edit_select"); // message that says "Select player to edit"
                string title = objGlobal.GetString("penalty_select_title"); // title for select a penalty to edit dialog.
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        
		/// <summary>
		/// Asks for confirmation, then calls Delete on the Penalty whose id matches the selected
		/// row. success stays false if no row matches or Delete returns false; in that case an
		/// error is shown and the list is not reloaded.
		/// </summary>
		private void btnDeletePenalty_Click(object sender, System.EventArgs e) //delete penalty
		{
            if (lsvPenalty.SelectedItems.Count == 1) // if item selected delete penalty
			{
                string text = objGlobal.GetString("penalty_delete_confirm");
                string title = objGlobal.GetString("penalty_delete_title");
				if (MessageBox.Show(text, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
				{
                    bool success = false;
                    PenaltyForm edit_form = new PenaltyForm();
                    int penalty_id = Utility.ConvertToInt(lsvPenalty.SelectedItems[0].SubItems[6].Text);
                    foreach (System.Data.DataRow dr in dv.Table.Rows)
                    {
                        Penalty penTemp = (Penalty)dr["penalty_object"];
                        if (penTemp.penalty_id == penalty_id) success = penTemp.Delete(); // delete it from the database.
                    }
                    if (success)
                    {
                        this.CreateDataSet(); // re-create the dataset
                        this.PopulateListView(); // update the display
                    }
                    else
                    {
                        text = objGlobal.GetString("penalty_delete_error");
                        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning); // can't be deleted because it's locked.
                    }
				}
			}
			else
			{
                string text = objGlobal.GetString("penalty_delete_select"); // message that says "Select player to delete"
                string title = objGlobal.GetString("penalty_select_title"); // title for select a player to delete dialog.
                MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
		}

        /// <summary>
        /// Fills the whole client area with a vertical gradient from the light to the dark global
        /// color; a new brush is created on each paint and disposed right after use.
        /// </summary>
        private void PenaltyManagementForm_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = this.DisplayRectangle;
            Graphics g = e.Graphics;

            LinearGradientBrush gradient_brush = new LinearGradientBrush(r, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);

            g.FillRectangle(gradient_brush, 0, 0, r.Width, r.Height);

            gradient_brush.Dispose();
        }     

		/// <summary>
		/// Order matters here: the resource manager and objGlobal must exist before GlobalizeForm
		/// and CreateDataSet call GetString, and the caller must already have set network_client,
		/// judges and prefilled_penalty.
		/// </summary>
		private void PenaltyManagementForm_Load(object sender, System.EventArgs e)
		{
			//see if we are a client; if so disable buttons that shouldn't be clicked
			if (this.network_client == true) //only if we are a client
			{
                btnEditPenalty.Enabled = false;
                btnDeletePenalty.Enabled = false;
			}
            System.Resources.ResourceManager res_man; // Resource Manager
            res_man = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(Mantis.MantisMainForm).Assembly); // Load the resource library for the current culture, instead of for the executing code's culture.
            this.objGlobal = new Globalize(res_man);
            GlobalizeForm();
            this.CreateDataSet();
            this.PopulateListView();
            // The heading combines the tournament text, a localized label and the active round
            // number, for example "name - label: 3".
            this.lblTornamentInfo.Text = string.Format("{0} - {1}: {2}", Globals.CurTournament.ToString(), objGlobal.GetString("penalty_current_round"), Globals.CurTournament.ActiveRound.ToString());
            //enable double buffering on the form
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // Double buffering, all painting in WM_PAINT and redraw on resize keep the gradient
            // from flickering or smearing when the form changes size.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            //handle prefilled penalties.
            if (this.prefilled_penalty != null) // this happens when judge, choose infraction, screen from console.
            {
                PenaltyForm edit_form = new PenaltyForm();
                edit_form.penalty = this.prefilled_penalty;
                edit_form.judges = this.judges;
                edit_form.round = this.prefilled_penalty.round;
                if (edit_form.ShowDialog(this) == DialogResult.OK)
                {
                    this.CreateDataSet();
                    this.PopulateListView();
                    // Same follow-up as the add button: record the penalty and remember its round
                    // as the next default.
                    this.new_penalties.Add(edit_form.penalty);
                    this.last_round_entered = edit_form.penalty.round;
                }
            }

            //see if there is any one to assign penalities to
            this.btnAddPenalty.Enabled = Globals.CurTournament.PlayerCountTotal > 0;
        }
        #endregion Event Handlers.
    }
	#endregion PenaltyManagementForm
	#region PIDclass
	//********************************************
	//	PIDclass		                          *
	//********************************************
	public class PIDclass
	{
		#region variable_declaration
		/// <summary>
		/// Weights applied to the nine digits starting from the rightmost, so index 0 weights the
		/// last digit.
		/// </summary>
		private int[]		Multiplier = {1,3,9,7,1,3,9,7,1};
		#endregion
		#region consructor_and_destructor

		public PIDclass()
		{
		}

		#endregion

		#region public_methods (validation)
		/// <summary>
		/// Accepts a nine-character ID that is either an ATMP temporary ID or nine digits with no
		/// leading zero whose weighted sum is a multiple of ten. Example: 100000009 read from the
		/// right is 9,0,0,0,0,0,0,0,1 with weights 1,3,9,7,1,3,9,7,1, giving 9*1 + 1*1 = 10; 10 %
		/// 10 = 0, so it is valid. 100000008 gives 9 and fails.
		/// </summary>
		public bool IsValidPid(string pCheck)
		{
			int		iSubTotal;
			int		iTotal;
			int		iCount;
			int		iValue;

			string	strRemaining;

			// Surrounding spaces are ignored, but a null argument throws here, outside the try.
			string	strCheck = pCheck.Trim();

			//this checks for the zero prefix
			if (strCheck.StartsWith("0"))	return false;

			//this checks for the right length
			if (strCheck.Length != Globals.constPlayerIdLength)		return false;

			//check for non digits - just in case someone creates a 9 position char field!!!!!!!!!!
			try
			{
				// Checked before the digit test because ATMP IDs contain letters and would
				// otherwise fail it.
				if (Globals.PID.IsTempID(strCheck)) return true; // It's either a temp, or a real one. 

				// Trim strips digits only from both ends, so a non-digit anywhere stops it and
				// leaves a non-empty remainder.
				strRemaining = strCheck.Trim(new char[] {'0','1','2','3','4','5','6','7','8','9'});
				if (strRemaining.Length != 0)	return false;

				iTotal = 0;
				// Nine digits never exceed int range, so the whole ID fits in one int; a result of
				// -1 is treated as a failed conversion.
				iSubTotal = Utility.ConvertToInt(strCheck,-1);

				if (iSubTotal == -1) return false;

				// Each pass takes the lowest digit, adds it times its weight, then drops it.
				for(iCount = 0; iCount < 9; iCount++)
				{
					iValue = iSubTotal % 10;
					iTotal += iValue * Multiplier[iCount];
					iSubTotal /= 10;
				}

				iValue = iTotal % 10;

				return (iValue == 0);
			}
			catch
			{
				return false;
			}
		}//end of IsValidPid

        /// <summary>
        /// Converts the ID to an int and rejects only 0, -2 and -3; every other value passes,
        /// including other negatives.
        /// </summary>
        public bool IsValidTeamID(string TeamID)
        {
            int iTest;

            iTest = Utility.ConvertToInt(TeamID);

            return ((iTest != 0) && (iTest != -2) && (iTest != -3));
        }

        /// <summary>
        /// Compares the exact runtime type, so only TeamClass and PlayerClass themselves are
        /// checked; any other type, including one derived from them, returns false.
        /// </summary>
        public bool IsValidID(BaseEnrolleeClass source)
        {
            if (source.GetType() == typeof(TeamClass))
                return IsValidTeamID(source.ID);
            else if (source.GetType() == typeof(PlayerClass))
                return IsValidPid(source.ID);

            return false;
        }
        #endregion
        /// <summary>
        /// This function simply checks to see whether the number input is a valid temporary ude number or not.
        /// 
        /// <para>Example: IsTempID("ATMP12345") returns true.</para>
        /// </summary>
        /// <param name="ude_number">This is a 9 character long ude player ID number.</param>
        /// <returns>True if the number follows the auto generated temp ID format. otherwise, false </returns>
        public bool IsTempID(object ude_number)
        {
            // Converts to string and uses the string overload; a null argument throws.
            return IsTempID(ude_number.ToString());
        }

        /// <summary>
        /// True only for exactly nine characters that start with ATMP in any letter case and end in
        /// five digits. Example: atmp00042 passes; ATMP1234 fails on length; ATMPX1234 leaves X
        /// after the digits are trimmed and fails.
        /// </summary>
        public bool IsTempID(string ude_number)
        {
            if (ude_number.Length != Globals.constPlayerIdLength) return false;

            if (ude_number.ToUpper().StartsWith("ATMP"))
            {
                string test_string = ude_number.Substring("ATMP".Length);
                if (test_string.Length != Globals.constPlayerIdLength - "ATMP".Length) return false;

                test_string = test_string.Trim(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                return (test_string.Length == 0);
            }
            return false;
        }
    }
	#endregion
    #region BaseEnrolleeClass
    /// <summary>
    /// Base class for enrollee stuff, such as players and teams.
    /// </summary>
    public abstract class BaseEnrolleeClass
    {
        #region Variables
        /// <summary>
        /// Backing value for Honor.
        /// </summary>
        private int _honor = 0; // player_honor
        /// <summary>
        /// -1 means no fixed seat; read through FixedSeat.
        /// </summary>
        private int fixed_seat = -1;
        
        public bool Amateur = true; // player_amateur
		public bool PairingLocked = false; // player_pairinglocked
		public bool IsPaired = false; // is_paired
		public int Tiebreaker0 = 0; // tb0
		public int Tiebreaker1 = 0; // tb1
		public int Tiebreaker2 = 0; // tb2
		public int Tiebreaker3 = 0; // tb3
		public int DraftPod = 0;  // player_draft_pod
		public int DropRound = 0; // dropped
		public System.Collections.ArrayList Matches = new ArrayList();
        public Matchup TempPairingMatchup;

        /// <summary>
        /// Goal descriptions. HasCompletedGoal sorts this list in place, so the order changes on
        /// lookups and indices are only meaningful right after a call to it.
        /// </summary>
        private System.Collections.ArrayList _completed_goals = new ArrayList(); // stores the player's completed goals

        //--- Grand Melee
        public int GrandMeleePoints = 0;
        #endregion Variables
        #region Constructors
        protected BaseEnrolleeClass()
        {
        }
        #endregion Constructors
        #region Properties
        /// <summary>
        /// This is the enrollee's unique identifier within Mantis. It is the table key within the dabase.
        /// </summary>
        public abstract string ID {get;set;}
        /// <summary>
        /// This is the enrollee's numeric representation of their position within the tournament.
        /// </summary>
		public int Honor
		{
			get{return _honor;}
		    set{_honor = value;}
		}
		/// <summary>
		/// A fixed seat is where you want your player/team to be placed on the paring boards.
		/// 
		/// <para>If a fixed seat number is equal to or greater than 0, then that player will be placed at the specified
		/// position on the paring boards instead of random as normal. one important note, though, is that if 2 players/teams
		/// both are set in the same seat, or both seats are invalid, then the player with the higher number of tourniment wins 
		/// will be placed in the desired seat, and the other will be placed elsewere random.</para>
		/// 
		/// <para>Also, if a seat setting greater than the total number of pairings is given, this player will be set random, as normal.
		/// one good way of using this, is if you have people who don't want to sit near a monitor, or near each other.</para>
		/// 
		/// <para>During playoffs no fixed seat is used.</para>
		/// </summary>
        /// <example>
        /// Player A = 4
        /// 
        /// The player will be placed at the 4th seat (left to right) on the paring board.
        /// 
        /// Player B = -1
        /// 
        /// The player will be rand else where as before, since she never requested a specific seat.
        /// </example>
		public int FixedSeat
		{
			// Returns -1 while the current tournament is in playoffs, whatever is stored, so a
			// seat set earlier applies again once playoffs are not active; with no current
			// tournament the stored value is returned.
			get{return (Globals.CurTournament != null && Globals.CurTournament.IsPlayoffs)? -1: fixed_seat; }
			set{fixed_seat = value; }
		}
		/// <summary>
		/// Tells whether this enrollee has a fixed seat.
		/// </summary>
		public bool HasFixedSeat
		{
			// Any value other than -1 counts as a fixed seat; during playoffs FixedSeat yields -1,
			// so this is false.
			get{return !(this.FixedSeat == -1);}
		}
		/// <summary>
		/// This is specific to vanguard. Just follow what the property says.
		/// </summary>
        public abstract string Faction { get; set; }

        /// <summary>
        /// Always the opposite of Amateur; it has no setter of its own.
        /// </summary>
        public bool Pro
		{
			get{return !Amateur;}
		}
		public abstract bool IsBye { get; }
		public abstract bool IsUndet1 { get; }
        public abstract bool IsUndet2 { get; }
        /// <summary>
        /// Any non-zero DropRound counts as dropped, so a disqualified enrollee with -1 is also
        /// dropped.
        /// </summary>
        public bool DropFlag
		{
			get{return !(DropRound == 0);}
		}
		public bool Disqualified
		{
			get{return (DropRound == -1);}
		}
        #endregion Properties
        #region Methods
        /// <summary>
        /// Sorts the list in place and binary searches it, returning the goal's index or a negative
        /// value when absent: -1 for an empty list, otherwise the complement of the insertion point
        /// from ArrayList.BinarySearch. The sort must come before the search because AddGoal
        /// appends out of order.
        /// </summary>
        public int HasCompletedGoal(string goal)
        {
            if (_completed_goals.Count == 0) return -1;
            _completed_goals.Sort();
            return _completed_goals.BinarySearch(goal);
        }
        /// <summary>
        /// The index from HasCompletedGoal points into the list as just sorted, so RemoveAt removes
        /// the right entry, and the full goal set is then rewritten to the database. Returns false
        /// without writing when the goal is absent.
        /// </summary>
        public bool RemoveGoal(string goal, string tournament_id)
        {
            int temp = HasCompletedGoal(goal);
            if (temp >= 0)
            {
                this._completed_goals.RemoveAt(temp);
                this.SaveGoals(tournament_id);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Adds only when absent, so this path never stores a goal twice, then saves the whole
        /// list; for a duplicate it returns false and writes nothing.
        /// </summary>
        public bool AddGoal(string goal, string tournament_id)
        {
            int temp = HasCompletedGoal(goal);
            if (temp < 0)
            {
                this._completed_goals.Add(goal);
                this.SaveGoals(tournament_id);
                return true;
            }
            return false;
        }
        /// <summary>
        /// The lookup happens twice, here and again inside RemoveGoal or AddGoal, and each lookup
        /// sorts the list; either way exactly one save follows.
        /// </summary>
        public void ToggleGoal(string goal, string tournament_id)
        {
            int temp = HasCompletedGoal(goal);
            if (temp >= 0)
            {
                this.RemoveGoal(goal, tournament_id);
            }
            else
            {
                this.AddGoal(goal, tournament_id);
            }
        }
        /// <summary>
        /// Replaces the stored goals for this tournament and this ID: all rows are deleted, then
        /// one row is inserted per goal, so the table mirrors the list. Every value passes through
        /// Globals.DBOut before being placed inside quotes, and an empty list leaves no rows.
        /// </summary>
        public void SaveGoals(string TournamentID)
        {
            string sqlTemp = string.Format("Delete from GoalsCompleted where TournamentID = '{0}' and PlayerID = '{1}'", Globals.DBOut(TournamentID), Globals.DBOut(this.ID));
            Globals.DBT.process_SQL(sqlTemp);
            foreach (string goal in this._completed_goals)
            {
                sqlTemp = string.Format("Insert into GoalsCompleted (TournamentID, Description, PlayerID) values ('{0}', '{1}', '{2}')", Globals.DBOut(TournamentID), Globals.DBOut(goal), Globals.DBOut(this.ID));
                Globals.DBT.process_SQL(sqlTemp);
            }
        }
        /// <summary>
        /// Appends each stored description to the in-memory list without clearing it first, so
        /// calling it twice duplicates entries. The record set is closed whether or not rows came
        /// back.
        /// </summary>
        public void LoadGoals(string TournamentID)
		{
            string sql = string.Format("Select Description from GoalsCompleted where TournamentID = '{0}' and PlayerID = '{1}'", Globals.DBOut(TournamentID), Globals.DBOut(this.ID));
            if (Globals.DBT.load_records(sql) > 0)
            {
                bool loop = true;
                object temp = null;
                while (loop)
                {
                    Globals.DBT.read_field("Description", ref temp, "");
                    this._completed_goals.Add(temp.ToString());
                    loop = Globals.DBT.next_record();
                }
            }
            Globals.DBT.CloseRecordSet();
        }

        #region Abstract
		public abstract bool HasPlayed(string opp_id);
        /// <summary>
        /// When passed a matchup, this adds the correct result to the peoples results. It can be combined with TournamentPairs.AddMatchResults.
        /// </summary>
        /// <param name="match"></param>
        public abstract void AddOpp(MatchResult match);
        /// <summary>
        /// This is a special function for playoffs since they use the same tournament ID.
        /// </summary>
        /// <param name="match"></param>
        /// <param name="Append"></param>
        public abstract void AddOpp(MatchResult match, bool Append);
        public abstract void RemoveMatchResult(Matchup match);
        public abstract int PlayoffPoints { get; }
		#region TBS
		public abstract int MatchPts { get; }
		public abstract int MatchPtsExceptThisRound { get; }
		/// <summary>
		/// This function calculates the enrollee's first tiebreaker.
		/// </summary>
		/// <param name="source_list">This is a generic list of enrollees to look up records. Gets passed in since it is different for each inheriting class.</param>
		public abstract void CalcTB1(object source_list);
		/// <summary>
		/// This function calculates the enrollee's second tiebreaker.
		/// </summary>
		/// <param name="source_list">This is a generic list of enrollees to look up records. Gets passed in since it is different for each inheriting class.</param>
		public abstract void CalcTB2(object source_list);
		public abstract void CalcTB3();
		#endregion
		#region Comparisons and Copies
        /// <summary>
		/// This function makes this enrollee a copy of another enrollee.
		/// </summary>
		/// <param name="source">The source enrollee to copy.</param>
		public abstract void Copy(BaseEnrolleeClass source);
		/// <summary>
		/// Compares a player's rank. That is, who is better in the tourniment at the given time of execution. based off match result.
		/// </summary>
		/// <param name="source">This is the enrollee to compare rank with. it can be either a player or team.</param>
		/// <returns></returns>
		public abstract int CompareRank(object source);
		/// <summary>
		/// This compares names for quicksorts.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public abstract int CompareName(object source);
		#endregion
		#region Display functions
		/// <summary>
		/// This takes in an enrollee and a graphics destination and prints just that enrollee's name to it.
		/// </summary>
		/// <param name="max_characters">The maximum number of characters to write to the print device.</param>
		/// <returns>A string representing the part of the enrollee's name that was printed.</returns>
		public abstract string FitName(int max_characters);
		/// <summary>
		/// This takes in an enrollee and a graphics destination and prints just that enrollee's name to it.
		/// </summary>
		/// <param name="print_width">The width available for the name.</param>
		/// <param name="g">This is the graphics to print to.</param>
		/// <param name="f">The font the name is printed with.</param>
		/// <returns>A string representing the part of the enrollee's name that was printed.</returns>
		public abstract string FitName(float print_width, Graphics g, Font f);
		#endregion
		#region Misc Functions
		/// <summary>
		/// This function saves an enrollee's seat when they've done an in-tournament swap.
		/// </summary>
		/// <param name="TournamentID"></param>
		public abstract void SaveAssignedSeat(string TournamentID);
		#endregion
		#endregion
        #endregion Methods
    }
    #endregion
}
