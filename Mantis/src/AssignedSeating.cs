/*
 * Lets staff pair each team or player of the current tournament with a fixed table number, editing
 * a DataTable shown in a grid and writing the result on OK. Load fills the drop-down with every
 * entrant and the table with those already holding a fixed seat; Add and Delete change only the
 * DataTable, so nothing is stored until OK. Table numbers are shown and entered with the
 * tournament's TableOffset added, and OK subtracts it again before assigning seats. OK first
 * clears every stored seat for the tournament, then reassigns only the rows left in the table, so
 * a removed row leaves its entrant without a fixed seat.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Mantis
{
	/// <summary>
	/// Summary description for AssignedSeating.
	/// </summary>
	public class AssignedSeating : System.Windows.Forms.Form
	{
		private ScrollableDataGrid dgExisting;
		private MantisButton btnDelete;
		private MantisButton btnAdd;
		private System.Windows.Forms.Label lblPlayer;
		private System.Windows.Forms.ComboBox ddlPlayers;
		private MantisButton btnOK;
		private MantisButton btnCancel;
		private System.Windows.Forms.Label lblSeat;
		private System.Windows.Forms.TextBox txtAssignedTable;
		/// <summary>
		/// Container for resources
		/// </summary>
		private System.ComponentModel.Container components = null;	    
				                              
		/// <summary>
		/// Each row holds the entrant object under Name and the displayed table number, offset
		/// included, under Table; the grid style's MappingName must match the table name Seats.
		/// </summary>
		private System.Data.DataTable seatlist = null;

        protected Globalize objGlobal;


		public AssignedSeating()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Runs after InitializeComponent because it writes into the labels and buttons created
            // there.
            SetLanguageText();
            
			seatlist = new DataTable("Seats");
			seatlist.Columns.Add("Name", typeof(BaseEnrolleeClass));
			seatlist.Columns.Add("Table", typeof(int));
		}

        /// <summary>
        /// Sets language-dependent text strings in the control.
        /// </summary>
        private void SetLanguageText()
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Mantis.resources.mantislang",
                typeof(AddLocation).Assembly);
            objGlobal = new Globalize(rm);

            // Get all the strings
            if (Globals.CurTournament != null)
            {
                if (Globals.CurTournament.IsIndividualEvent)
                {
                    lblPlayer.Text = objGlobal.GetString("export_html_player");
                }
                else
                {
                    lblPlayer.Text = objGlobal.GetString("export_html_player_teams");
                }
                lblSeat.Text = objGlobal.GetString("export_html_table");
                btnAdd.Text = objGlobal.GetString("tourn_options_btn_add");
                btnDelete.Text = objGlobal.GetString("tourn_options_btn_delete");
                btnOK.Text = objGlobal.GetString("tab3_btn_ok");
                btnCancel.Text = objGlobal.GetString("manual_pair_btn_cancel");
            }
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AssignedSeating));
			this.dgExisting = new Mantis.ScrollableDataGrid();
			this.btnDelete = new MantisButton();
			this.btnAdd = new MantisButton();
			this.ddlPlayers = new System.Windows.Forms.ComboBox();
			this.lblPlayer = new System.Windows.Forms.Label();
			this.btnOK = new MantisButton();
			this.btnCancel = new MantisButton();
			this.lblSeat = new System.Windows.Forms.Label();
			this.txtAssignedTable = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dgExisting)).BeginInit();
			this.SuspendLayout();
			// 
			// dgExisting
			// 
			this.dgExisting.AllowNavigation = false;
			this.dgExisting.CaptionVisible = false;
			this.dgExisting.DataMember = "";
			this.dgExisting.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgExisting.Location = new System.Drawing.Point(16, 112);
			this.dgExisting.Name = "dgExisting";
			this.dgExisting.ParentRowsVisible = false;
			this.dgExisting.ReadOnly = true;
			this.dgExisting.RowHeadersVisible = false;
			this.dgExisting.Size = new System.Drawing.Size(240, 224);
			this.dgExisting.TabIndex = 5;
			this.dgExisting.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgExisting_MouseUp);
			this.dgExisting.CurrentCellChanged += new System.EventHandler(this.dgExisting_CurrentCellChanged);
			// 
			// btnDelete
			// 
			this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
			this.btnDelete.Location = new System.Drawing.Point(280, 120);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 32);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAdd.BackgroundImage")));
			this.btnAdd.Location = new System.Drawing.Point(280, 56);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 32);
			this.btnAdd.TabIndex = 4;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// ddlPlayers
			// 
			this.ddlPlayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlPlayers.Location = new System.Drawing.Point(16, 56);
			this.ddlPlayers.Name = "ddlPlayers";
			this.ddlPlayers.Size = new System.Drawing.Size(184, 21);
			this.ddlPlayers.TabIndex = 2;
			// 
			// lblPlayer
			// 
			this.lblPlayer.BackColor = System.Drawing.Color.Transparent;
			this.lblPlayer.Location = new System.Drawing.Point(16, 24);
			this.lblPlayer.Name = "lblPlayer";
			this.lblPlayer.TabIndex = 0;
			this.lblPlayer.Text = "Player";
			this.lblPlayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnOK
			// 
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Location = new System.Drawing.Point(88, 368);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 32);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Cancel";
			// 
			// lblSeat
			// 
			this.lblSeat.BackColor = System.Drawing.Color.Transparent;
			this.lblSeat.Location = new System.Drawing.Point(208, 24);
			this.lblSeat.Name = "lblSeat";
			this.lblSeat.Size = new System.Drawing.Size(64, 23);
			this.lblSeat.TabIndex = 1;
			this.lblSeat.Text = "Seat";
			this.lblSeat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAssignedTable
			// 
			this.txtAssignedTable.Location = new System.Drawing.Point(208, 56);
			this.txtAssignedTable.MaxLength = 4;
			this.txtAssignedTable.Name = "txtAssignedTable";
			this.txtAssignedTable.Size = new System.Drawing.Size(40, 20);
			this.txtAssignedTable.TabIndex = 3;
			this.txtAssignedTable.Text = "";
			this.txtAssignedTable.WordWrap = false;
			// 
			// AssignedSeating
			// 
			this.AcceptButton = this.btnAdd;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(368, 438);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblPlayer);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.dgExisting);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.ddlPlayers);
			this.Controls.Add(this.txtAssignedTable);
			this.Controls.Add(this.lblSeat);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AssignedSeating";
			this.ShowInTaskbar = false;
			this.Text = "Assigned Seating";
			this.Load += new System.EventHandler(this.AssignedSeating_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AssignedSeating_Paint);
			((System.ComponentModel.ISupportInitialize)(this.dgExisting)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void AssignedSeating_Load(object sender, System.EventArgs e)
		{
			// With no current tournament the form opens with an empty list and an unbound grid.
			if (Globals.CurTournament == null)
			{
				return;
			}

			if (Globals.CurTournament.IsTeamEvent)
			{
				foreach (BaseEnrolleeClass aTeam in Globals.CurTournament.Teams)
				{
					ddlPlayers.Items.Add(aTeam);
					if (aTeam.HasFixedSeat) 
					{
						// Stored seats exclude the offset, so FixedSeat 12 with TableOffset 100
						// shows as table 112.
						seatlist.Rows.Add(new object[] {aTeam, aTeam.FixedSeat + Globals.CurTournament.TableOffset});
					}
				}
			}
			else
			{
				foreach (BaseEnrolleeClass cEnrollee in Globals.CurTournament.players.playerList)
				{
					ddlPlayers.Items.Add(cEnrollee);
					if (cEnrollee.HasFixedSeat)
					{
						seatlist.Rows.Add(new object[] {cEnrollee, cEnrollee.FixedSeat + Globals.CurTournament.TableOffset});
					}
				}
			}
			if (ddlPlayers.Items.Count > 0)
			{
				// Selecting the first entrant keeps SelectedIndex valid for btnAdd_Click.
				ddlPlayers.SelectedIndex = 0;
			}

			dgExisting.DataSource = seatlist;

			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Seats";
			ts.RowHeadersVisible = false;

			DataGridNoActiveCellColumn cs1 = new DataGridNoActiveCellColumn();
			cs1.MappingName = "Name";
			cs1.HeaderText = "Name";
			cs1.Width = 150;
			ts.GridColumnStyles.Add(cs1);

			DataGridNoActiveCellColumn cs2 = new DataGridNoActiveCellColumn();
			cs2.MappingName = "Table";
			cs2.HeaderText = "Table";
			// The Table column takes the grid's client width left after the 150-pixel Name column
			// and 5 spare pixels.
			cs2.Width = dgExisting.ClientSize.Width - 5 - cs1.Width;
			ts.GridColumnStyles.Add(cs2);

			dgExisting.TableStyles.Add(ts);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Any exception, such as from an empty drop-down leaving SelectedIndex at -1, ends the
			// click with no row added and no message.
			try
			{
				BaseEnrolleeClass aCont = (BaseEnrolleeClass) ddlPlayers.Items[ddlPlayers.SelectedIndex];
				int num = Utility.ConvertToInt(txtAssignedTable.Text);
				// num is the number as typed; num2 removes the offset to compare against stored
				// seats, so 112 with offset 100 gives 12.
				int num2 = num - Globals.CurTournament.TableOffset;
				// The seat must exceed both hightable and half of players.Incount, using integer
				// division; with hightable 20 and Incount 50 it must be above 25, so 26 passes and
				// 25 shows the too-small message.
				if ((aCont != null) && (num2 > Globals.CurTournament.hightable) && (num2 > Globals.CurTournament.players.Incount / 2))
				{
					bool bPlayer = false;
					bool bSeat = false;
					// One pass over all rows flags an entrant already listed, matched by ID, and a
					// seat already taken once the offset is removed.
					foreach (DataRow row in seatlist.Rows)
					{
						BaseEnrolleeClass aPlayer = (BaseEnrolleeClass) row[0];
						int nSeat = Utility.ConvertToInt(row[1]) - Globals.CurTournament.TableOffset;
						if (aPlayer.ID == aCont.ID)
						{
							bPlayer = true;
						}
						if (num2 == nSeat)
						{
							bSeat = true;
						}
					}
					// A taken table is reported before a listed entrant, so a row that clashes on
					// both shows only the table message.
					if (bSeat)
					{
						MessageBox.Show (this, objGlobal.GetString("assigned_table_dupe_table_error"), this.Text );
					}
					else
					{
						if (bPlayer)
						{
							MessageBox.Show (this, objGlobal.GetString("assigned_table_dupe_player_error"), this.Text);
						}
						else
						{
							// Stores the typed number with the offset included, matching the rows
							// built by the Load handler; unbound meanwhile, as Mono's grid moves to
							// the new row before it draws it.
							dgExisting.DataSource = null;
							seatlist.Rows.Add ( new object[] { aCont, num } );
							dgExisting.DataSource = seatlist;
						}
					}
				}
				else
				{
					MessageBox.Show (this, objGlobal.GetString("assigned_table_number_too_small"), this.Text ); 
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Both bounds are checked because CurrentRowIndex is -1 when no row is current.
			if ((seatlist != null) && (dgExisting.CurrentRowIndex >= 0) && (dgExisting.CurrentRowIndex < seatlist.Rows.Count))
			{
				seatlist.Rows.Remove(seatlist.DefaultView[dgExisting.CurrentRowIndex].Row);
				dgExisting.DataSource = seatlist;
				// Only while rows are left (with none Mono's grid fails).
				if (dgExisting.VisibleRowCount > 0)
					dgExisting.CurrentRowIndex = -1;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (Globals.CurTournament != null)
			{
				// Save unassigned seats
				string sSeats = String.Format("Update TournamentPlayer set AssignedSeat = -1 where TournamentID = '{0}'", Convert.ToString(Globals.CurTournament.TournamentID).Replace("'", "''"));
				// Marks every stored seat of this tournament as -1, doubling any quotes in the ID,
				// before the kept rows are saved again.
				Globals.DBT.process_SQL(sSeats);

				if (Globals.CurTournament.IsTeamEvent)
				{
					foreach (TeamClass aTeam in Globals.CurTournament.Teams)
					{
						// Mirrors the database reset in memory, including each team member, so
						// entrants deleted from the grid end up with no fixed seat.
						aTeam.FixedSeat = -1;
						for (int j = 0; j < aTeam.PlayerCount; j++)
						{
							aTeam.GetPlayer(j).FixedSeat = -1;
						}
					}
				}
				else if (Globals.CurTournament.IsIndividualEvent)
				{
					foreach (BaseEnrolleeClass cEnrollee in Globals.CurTournament.players.playerList)
					{
						cEnrollee.FixedSeat = -1;
					}
				}

				foreach (DataRow row in seatlist.Rows)
				{
					BaseEnrolleeClass Competitor = (BaseEnrolleeClass)row[0];
					// Converts the displayed table back to a stored seat by removing the offset.
					int nSeat = Utility.ConvertToInt(row[1]) - Globals.CurTournament.TableOffset;
					Competitor.FixedSeat = nSeat;
					// Only an object of exactly TeamClass, not a subclass, spreads its seat across
					// its players: a team at seat 10 with 4 players puts them at 10, 11, 12 and
					// 13.
					if (Competitor.GetType() == typeof(TeamClass))
					{
						TeamClass aTeam = (TeamClass)Competitor;
						for (int i = 0; i < aTeam.PlayerCount; i++)
						{
							aTeam.GetPlayer(i).FixedSeat = nSeat + i;
						}
					}
					// Called once for each kept row, after every in-memory seat is set, with the
					// current tournament's ID.
					Competitor.SaveAssignedSeat(Globals.CurTournament.TournamentID);
				}
			}

			// Returns OK even when there was no tournament and nothing was saved.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void AssignedSeating_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Rectangle DisplayRect = this.DisplayRectangle;
			// Paints a horizontal light-to-dark gradient over the display rectangle behind the
			// controls; the brush is disposed once drawn.
			System.Drawing.Drawing2D.LinearGradientBrush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(DisplayRect, 
				Globals.GRADIANT_COLOR_LIGHT,
				Globals.GRADIANT_COLOR_DARK, 
				LinearGradientMode.Horizontal);

			System.Drawing.Graphics graphics1 = e.Graphics;
			graphics1.FillRectangle(gradientBrush, 0, 0, DisplayRect.Width, DisplayRect.Height);
			gradientBrush.Dispose();
		}

        private void dgExisting_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			// Both grid handlers select the whole current row so the row Delete would remove stays
			// highlighted; -1 means no current row and is skipped, as is Mono's row 0 of an empty list.
			if ((dgExisting.CurrentRowIndex < 0) || (dgExisting.CurrentRowIndex >= seatlist.Rows.Count))
			{
				return;
			}
            dgExisting.Select(dgExisting.CurrentRowIndex);
        }

        private void dgExisting_CurrentCellChanged(object sender, EventArgs e)
        {
			// Same as the mouse handler, covering current-cell changes not made by a click, such
			// as keyboard moves.
			if (dgExisting.CurrentRowIndex < 0)
			{
				return;
			}
            dgExisting.Select(dgExisting.CurrentRowIndex);
        }
	}
}
