/*
 * Lets an administrator replace a player's temporary ID with a permanent one and carry the
 * player's tournament records across. The constructor fills the list through LoadTempIds. Picking
 * a list entry sets OldID from the first nine characters of its text, and typing a valid
 * nine-character ID enables Assign. btnAssign_Click checks both IDs, asks for confirmation when
 * the new ID already exists, rewrites the records of each tournament the old ID is enrolled in,
 * and then renames or deletes the old Player row. OldID and boolUpdateMade are shared by the
 * handlers, and btnDone_Click turns boolUpdateMade into the dialog result.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using DBTools;

namespace Mantis
{
	/// <summary>
	/// Form to assign permanent player IDs to players holding temporary IDs.
	/// </summary>
	public class ReconcileIDForm : System.Windows.Forms.Form
	{
        #region members

        /// <summary>
        /// ID of the selected list entry, taken as the first nine characters of its text. An empty
        /// string means nothing is selected, and btnAssign_Click refuses to run in that case.
        /// </summary>
        private string OldID;
        private System.Windows.Forms.ListBox listReconcile;
        private System.Windows.Forms.Label label1;
		private MantisButton btnAssign;
		private MantisButton btnDone;
		private System.Windows.Forms.TextBox txtReconcile;
        /// <summary>
        /// Supplies the localized captions and messages. It is created in the constructor after
        /// InitializeComponent, so it is not yet set while the designer code runs.
        /// </summary>
        protected Globalize objGlobal;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Becomes true once any player has been reconciled. btnDone_Click then returns Yes instead
        /// of No, so the caller can tell whether data changed.
        /// </summary>
        bool boolUpdateMade = false;
        /// <summary>
        /// The caller must set this before Assign is pressed for a player with enrollments, because
        /// btnAssign_Click enumerates its items. Tournament items matching an updated tournament
        /// also get their in-memory player renamed.
        /// </summary>
        public ComboBox cboTournamentList = null;

        #endregion

        #region construction

        public ReconcileIDForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            ResourceManager rm = new ResourceManager("Mantis.resources.mantislang", typeof(ReconcileIDForm).Assembly);
            objGlobal = new Globalize(rm);
            this.btnAssign.Text = objGlobal.GetString("reconcile_assign");
            this.btnDone.Text = objGlobal.GetString("reconcile_done");
            this.label1.Text = objGlobal.GetString("reconcile_player");
            this.Text = objGlobal.GetString("reconcile_win_title");

			// Repaints the whole form on resize and draws off-screen, so the gradient from
			// ReconcileIDForm_Paint covers the new area without flicker.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

            // OldID is reset before LoadTempIds. Selecting the first entry there raises
            // listReconcile_SelectedIndexChanged, which overwrites it with that entry's ID.
            OldID = "";
            LoadTempIds();
            txtReconcile.Focus();
            // Nine is the ID length that txtReconcile_TextChanged and
            // listReconcile_SelectedIndexChanged also assume.
            txtReconcile.MaxLength = Globals.constPlayerIdLength;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReconcileIDForm));
			this.listReconcile = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAssign = new Mantis.MantisButton();
			this.btnDone = new Mantis.MantisButton();
			this.txtReconcile = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// listReconcile
			// 
			this.listReconcile.Location = new System.Drawing.Point(24, 16);
			this.listReconcile.Name = "listReconcile";
			this.listReconcile.Size = new System.Drawing.Size(264, 147);
			this.listReconcile.TabIndex = 0;
			this.listReconcile.SelectedIndexChanged += new System.EventHandler(this.listReconcile_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(112, 181);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 40);
			this.label1.TabIndex = 1;
			this.label1.Text = "Player ID";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnAssign
			// 
			this.btnAssign.BackColor = System.Drawing.SystemColors.Control;
			this.btnAssign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAssign.BackgroundImage")));
			this.btnAssign.Enabled = false;
			this.btnAssign.Location = new System.Drawing.Point(24, 176);
			this.btnAssign.Name = "btnAssign";
			this.btnAssign.Size = new System.Drawing.Size(72, 24);
			this.btnAssign.TabIndex = 1;
			this.btnAssign.Text = "Assign";
			this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
			// 
			// btnDone
			// 
			this.btnDone.BackColor = System.Drawing.SystemColors.Control;
			this.btnDone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDone.BackgroundImage")));
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(192, 216);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(96, 32);
			this.btnDone.TabIndex = 3;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// txtReconcile
			// 
			this.txtReconcile.Location = new System.Drawing.Point(192, 176);
			this.txtReconcile.MaxLength = 9;
			this.txtReconcile.Name = "txtReconcile";
			this.txtReconcile.Size = new System.Drawing.Size(96, 20);
			this.txtReconcile.TabIndex = 2;
			this.txtReconcile.Text = "";
			this.txtReconcile.TextChanged += new System.EventHandler(this.txtReconcile_TextChanged);
			// 
			// ReconcileIDForm
			// 
			this.AcceptButton = this.btnAssign;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnDone;
			this.ClientSize = new System.Drawing.Size(312, 264);
			this.Controls.Add(this.txtReconcile);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnAssign);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listReconcile);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReconcileIDForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reconcile Temporary Player IDs";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ReconcileIDForm_Paint);
			this.ResumeLayout(false);

        }
        #endregion
        #region events
        /// <summary>
        /// Validates the selection and the new ID, then decides whether the old Player row will be
        /// renamed or deleted. Next it moves records for each tournament the old ID is enrolled in,
        /// and finally changes the Player row only if no tournament was blocked. The early returns
        /// show at most one message; every later path ends by showing stbMessages.
        /// </summary>
        private void btnAssign_Click(object sender, System.EventArgs e)
        {
            string newID;
            object o = null;

            if (OldID == "")
            {
                MessageBox.Show(objGlobal.GetString("penalty_select_player"),
                    this.Text, MessageBoxButtons.OK);
                return;
            }
            if (txtReconcile.Text == "")
            {
                MessageBox.Show(objGlobal.GetString("reconcile_msg4"),
                    this.Text, MessageBoxButtons.OK);
                return;
            }
            // No message is shown for an invalid ID here; focus simply returns to the text box.
            if (Globals.PID.IsValidPid(txtReconcile.Text) == false)
            {
                txtReconcile.Focus();
                return;
            }
            // The target must be permanent, so a temporary ID is rejected as the new ID.
            if (Globals.PID.IsTempID(txtReconcile.Text))
            {
                MessageBox.Show(objGlobal.GetString("reconcile_msg5"),
                    this.Text, MessageBoxButtons.OK);
                return;
            }
            newID = txtReconcile.Text;
            // Single quotes are doubled because both IDs are placed inside quoted SQL literals
            // below. For example, a'b becomes a''b.
            string sqlNewID = newID.Replace("'", "''");
            string sqlOldID = OldID.Replace("'", "''");
            // True when the new ID already has its own Player row. In that case the old row is
            // deleted at the end rather than renamed, so no two rows end up sharing the new ID.
            bool bDoDelete = false;

            StringBuilder stbMessages = new StringBuilder();
            StringBuilder stbSQL = new StringBuilder();
            string sName;

            stbSQL.Append("SELECT NameLast + ', ' + NameFirst as Fullname FROM Player");
            stbSQL.Append(" WHERE PlayerID = '" + sqlNewID + "'");
            // The new ID is already a local player: the user must confirm merging into that
            // player, and answering No leaves everything unchanged.
            if (Globals.DBT.load_records(stbSQL.ToString()) > 0)
            {
                Globals.DBT.read_field("Fullname", ref o, "");
                Globals.DBT.CloseRecordSet();
                sName = o.ToString();

                StringBuilder conf = new StringBuilder();
                conf.Append(string.Format(objGlobal.GetString("reconcile_msg1"), newID, sName));
                conf.Append("  " + objGlobal.GetString("reconcile_msg2"));
                if (MessageBox.Show(conf.ToString(),
                    this.Text, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
                bDoDelete = true;
            }
            else
            {
                stbSQL = new StringBuilder();
                stbSQL.Append("SELECT NameLast + ', ' + NameFirst as Fullname FROM GlobalPlayer");
                stbSQL.Append(" WHERE PlayerID = '" + sqlNewID + "'");
                // The new ID is not local but exists in GlobalPlayer: the user confirms, and the
                // old row will later be renamed, since no local row holds the new ID.
                if (Globals.DBT.load_records(stbSQL.ToString()) > 0)
                {
                    Globals.DBT.read_field("Fullname", ref o, "");
                    Globals.DBT.CloseRecordSet();
                    string msg = string.Format(objGlobal.GetString("reconcile_msg_exists_in_global"), o.ToString());

                    if (MessageBox.Show(msg, this.Text, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Update any active TournamentPlayer / TournamentMatch entries as well
            // But only if the player isn't already in the same tournaments
            bool bDoTmntUpdate = true;
            string tID, tName;
            string tmnt_label = objGlobal.GetString("reconcile_tournament");
            string stbSql1 = string.Format("Select tp.TournamentID, t.TournamentName " +
                "from TournamentPlayer tp, Tournament t " +
                " where tp.TournamentID = t.TournamentID and tp.PlayerID = '{0}'",
                sqlOldID);
            // Collects every tournament the old ID is enrolled in. IDs and names are copied into a
            // list and the record set is closed first, because the loop below issues its own
            // load_records calls on the same Globals.DBT.
            int nRows = Globals.DBT.load_records(stbSql1);
            if (nRows > 0)
            {
                ArrayList arlToUpd = new ArrayList();
                // The do-while reads the current row before calling next_record, which relies on
                // nRows being greater than zero.
                do
                {
                    Globals.DBT.read_field("TournamentID", ref o, "(no name)");
                    tID = o.ToString();
                    Globals.DBT.read_field("TournamentName", ref o, "(no id)");
                    tName = o.ToString();
                    arlToUpd.Add(new String[2] { tID, tName });
                } while (Globals.DBT.next_record());
                Globals.DBT.CloseRecordSet();

                foreach (string[] tStrs in arlToUpd)
                {
                    tID = tStrs[0];
                    tName = tStrs[1];
                    // See if new playerid is already enrolled in this tournament
                    string sql2 = string.Format(
                        "select PlayerID from TournamentPlayer where " +
                         "PlayerID = '{0}' and TournamentID = '{1}'",
                        sqlNewID, tID);
                    // A row here means the new ID is already enrolled in this tournament. That
                    // tournament is skipped and reported, and bDoTmntUpdate becomes false, so the
                    // Player row is left unchanged.
                    int nRow2 = Globals.DBT.load_records(sql2);
                    if (nRow2 == 0)
                    {
                        // Verify that the new playerid is not the tournament organizer or a judge
                        Tournament tmnt = new Tournament(tID);
                        // Both Load and LoadJudges run before OrganizerID and FindJudge are read.
                        tmnt.Load(); tmnt.LoadJudges();
                        string org = tmnt.OrganizerID;
                        // The new ID may not be this tournament's organizer or one of its judges.
                        // A match on either check reports the tournament and blocks the final
                        // Player update.
                        if (org == newID)
                        {
                            stbMessages.AppendFormat("{0} {1}: {2}{3}",
                              tmnt_label, tName, objGlobal.GetString("reconcile_player_to"), "\r\n");
                            bDoTmntUpdate = false;
                        }
                        else if (tmnt.FindJudge(newID) != -1)
                        {
                            stbMessages.AppendFormat("{0} {1}: {2}{3}",
                              tmnt_label, tName, objGlobal.GetString("reconcile_player_judge"), "\r\n");
                            bDoTmntUpdate = false;
                        }
                        else
                        {
                            StringBuilder stbTrn = new StringBuilder();

                            // For this tournament only, the enrollment row is moved first, then
                            // both sides of each match (PlayerID and OpponentID). TournamentMatch
                            // is filtered on a Tournament column, not TournamentID.
                            stbTrn.Append(string.Format("UPDATE TournamentPlayer SET PlayerID = '{0}' ", sqlNewID));
                            stbTrn.Append(string.Format(" WHERE PlayerID = '{0}' and TournamentID = '{1}'", sqlOldID, tID));
                            Globals.DBT.process_SQL(stbTrn.ToString());
                            StringBuilder stbTm1 = new StringBuilder();
                            stbTm1.Append(string.Format("UPDATE TournamentMatch SET PlayerID = '{0}' ", sqlNewID));
                            stbTm1.Append(string.Format(" WHERE PlayerID = '{0}' and Tournament = '{1}'", sqlOldID, tID));
                            Globals.DBT.process_SQL(stbTm1.ToString());

                            StringBuilder stbTm2 = new StringBuilder();
                            stbTm2.Append(string.Format("UPDATE TournamentMatch SET OpponentID = '{0}' ", sqlNewID));
                            stbTm2.Append(string.Format(" WHERE OpponentID = '{0}' and Tournament = '{1}'", sqlOldID, tID));
                            Globals.DBT.process_SQL(stbTm2.ToString());

                            // Update penalty and team players table as well.
                            string update_penalty_sql = string.Format("UPDATE penalty SET player_id = '{0}' WHERE player_id = '{1}' and tournament_id = {2}", sqlNewID, sqlOldID, tID);
                            Globals.DBT.process_SQL(update_penalty_sql);

                            // The TeamPlayers update here and the GoalsCompleted update below have
                            // no tournament condition, so they move all of the old ID's rows.
                            // Repeating them for a later tournament finds nothing left to move.
                            string update_team_players_sql = string.Format("UPDATE TeamPlayers SET PlayerID = '{0}' WHERE PlayerID = '{1}'", sqlNewID, sqlOldID);
                            Globals.DBT.process_SQL(update_team_players_sql);

                            // Also, if this player and tournament is loaded, update the player
                            //  there as well.
                            foreach (object itm in cboTournamentList.Items)
                            {
                                // Only Tournament items in the combo box are considered. A loaded
                                // copy of this tournament gets its player's ID changed in memory,
                                // calling SortByUde before Find and ReSort afterwards.
                                if (itm.GetType() == typeof(Tournament))
                                {
                                    Tournament tn = (Tournament)itm;
                                    if (tn.TournamentID == tID)
                                    {
                                        tn.players.SortByUde();
                                        PlayerClass pla = tn.players.Find(OldID);
                                        if (pla != null)
                                        {
                                            pla.ID = newID;
                                            tn.players.ReSort();
                                        }
                                    }

                                }
                            }

                            // Move completed goals to the new player id.
                            string update_goals_sql = string.Format("Update GoalsCompleted set PlayerID = '{0}' where PlayerID = '{1}'", sqlNewID, sqlOldID);
                            Globals.DBT.process_SQL(update_goals_sql);
                        }
                    }
                    else
                    {
                        stbMessages.AppendFormat("{0} \"{1}\"{2}",
                             objGlobal.GetString("reconcile_player_already_enrolled"), tName, "\r\n");
                        bDoTmntUpdate = false;
                    }
                    // Closes the enrollment check's record set on every path, including the
                    // tournaments that were skipped.
                    Globals.DBT.CloseRecordSet();
                }

		    }

            // A blocked tournament leaves the Player row, the list entry and OldID unchanged, even
            // though tournaments processed without a block have already been moved.
            if (bDoTmntUpdate) // If no errors above, do update of or delete from Player
            {
                StringBuilder stbSQL2 = new StringBuilder();
                if (bDoDelete)
                {
                    stbSQL2.Append("DELETE FROM Player WHERE PlayerID = '" + sqlOldID + "'");
                    Globals.DBT.process_SQL(stbSQL2.ToString());
                }
                else
                {
                    stbSQL2.Append("UPDATE Player SET PlayerID = '" + sqlNewID + "'");
                    stbSQL2.Append(" WHERE PlayerID = '" + sqlOldID + "'");
                    Globals.DBT.process_SQL(stbSQL2.ToString());
                }

                boolUpdateMade = true;

                // Clears the selection state and disables Assign, so the next assignment needs a
                // fresh selection and a newly typed valid ID.
                OldID = "";
                txtReconcile.Text = "";
                btnAssign.Enabled = false;
                listReconcile.Items.Remove(listReconcile.SelectedItem.ToString());

                stbMessages.Append(objGlobal.GetString("reconcile_player_complete"));
            }
            // Reached on every path past the checks. It lists the skipped tournaments, and adds
            // the completion text only when the Player row was changed.
            MessageBox.Show(stbMessages.ToString(),
                this.Text, MessageBoxButtons.OK);

		}

        /// <summary>
        /// Lists every Player whose PlayerID starts with ATMP, formatted as "ID - Last, First".
        /// listReconcile_SelectedIndexChanged relies on the ID being the first nine characters of
        /// that text. The loop runs as many times as the count returned by load_records, stepping
        /// with next_record.
        /// </summary>
        private void LoadTempIds()
        {
            string sSQL;
            int nRecs, idx;
            object o = null;

            sSQL = "SELECT PlayerID, NameFirst, NameLast FROM Player WHERE ( left( PlayerID, 4) = \"ATMP\") ";
            nRecs = Globals.DBT.load_records(sSQL);
            for (idx = 0; idx < nRecs; idx++)
            {
                StringBuilder stbText = new StringBuilder();
                Globals.DBT.read_field("PlayerID", ref o, "");
                stbText.Append(o.ToString() + " - ");
                Globals.DBT.read_field("NameLast", ref o, "");
                stbText.Append(o.ToString() + ", ");
                Globals.DBT.read_field("NameFirst", ref o, "");
                stbText.Append(o.ToString());
                listReconcile.Items.Add(stbText.ToString());
                Globals.DBT.next_record();
            }
            Globals.DBT.CloseRecordSet();
            if (nRecs > 0)
            {
                // Selecting the first entry raises listReconcile_SelectedIndexChanged, which sets
                // OldID.
                listReconcile.SelectedIndex = 0;
            }
        }

        private void listReconcile_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (listReconcile.SelectedIndex >= 0)
            {
                // Takes the first nine characters of "ID - Last, First", which is the ID part of
                // the entry.
                OldID = listReconcile.SelectedItem.ToString().Substring(0, Globals.constPlayerIdLength);
            }
            else
            {
                OldID = "";
            }
        }

        /// <summary>
        /// btnDone is given DialogResult Cancel in the designer. This handler replaces that with
        /// Yes when any player was reconciled during the session, and No otherwise, and the form
        /// closes with that result.
        /// </summary>
        private void btnDone_Click(object sender, System.EventArgs e)
        {
            if (boolUpdateMade)
                DialogResult = DialogResult.Yes;
            else
                DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Cuts text beyond nine characters while keeping the caret position. At exactly nine
        /// characters it checks validity: valid text turns green and enables Assign, invalid text
        /// turns red. Assign is never disabled here, so btnAssign_Click repeats the validity check.
        /// </summary>
        private void txtReconcile_TextChanged(object sender, System.EventArgs e)
        {
            txtReconcile.ForeColor = Color.Black;
            if (txtReconcile.Text.Length > Globals.constPlayerIdLength)
            {
                int x = txtReconcile.SelectionStart;
                txtReconcile.Text = txtReconcile.Text.Substring(0, Globals.constPlayerIdLength);
                txtReconcile.SelectionStart = x;
            }
            if (txtReconcile.Text.Length == Globals.constPlayerIdLength)
            {
                if (Globals.PID.IsValidPid(txtReconcile.Text))
                {
                    txtReconcile.ForeColor = Color.Green;
                    btnAssign.Enabled = true;
                }
                else
                    txtReconcile.ForeColor = Color.Red;
            }
        }
        #endregion

        /// <summary>
        /// Fills the client area with a vertical gradient between the two Globals colours. The
        /// brush is disposed after each paint.
        /// </summary>
        private void ReconcileIDForm_Paint(object sender, PaintEventArgs e)
        {
            { // set background color of dialog
                Rectangle FormRect;
                FormRect = this.DisplayRectangle;
                Graphics formGraphics = e.Graphics;
                System.Drawing.Drawing2D.LinearGradientBrush _drawBrush = new System.Drawing.Drawing2D.LinearGradientBrush(FormRect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
                formGraphics.FillRectangle(_drawBrush, 0, 0, FormRect.Width, FormRect.Height);
                _drawBrush.Dispose();
            }
        }

    }
}
