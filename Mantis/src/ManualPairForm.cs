/*
 * Lets an organiser rebuild one round's pairings by hand, starting from the pairings handed in
 * through origPairings. On load, complete matches go into tempPairingsList and lone entrants go
 * into ByeList. FillPairings then redraws both list boxes from those two collections, filtered by
 * the pod selector. The shared split_match flag decides what the middle button does: split the
 * selected match, or pair pair1 with pair2. Saving gives every remaining waiting entrant a bye on
 * the tables after the last one, then puts the result in newPairings.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DBTools;
using System.Linq;

namespace Mantis
{
	/// <summary>
	/// Dialog for editing the pairings of a round by hand.
	/// </summary>
	public class ManualPairForm : Form
	{
        /// <summary>
        /// Wraps a waiting entrant with the games won and lost it carries into a bye; the list
        /// boxes show it through ToString.
        /// </summary>
        private class ManualPairingPlayer
        {
            public string DisplayName = "";
            public int player_gameswon;
            public int player_gameslost;
            public BaseEnrolleeClass enrollee = null;

            public ManualPairingPlayer(BaseEnrolleeClass p, int win, int loss)
            {
                if (Globals.PID.IsValidID(p))
                {
                    // Match points come first in the display text, so the sorted waiting list
                    // orders by that text.
                    DisplayName = string.Format("{0} {1}", p.MatchPtsExceptThisRound, p.ToString());
                }
                else
                {
                    DisplayName = "BYE";
                }

                enrollee = p;
                player_gameswon = win;
                player_gameslost = loss;
            }

            public override string ToString()
            {
                return DisplayName;
            }
        }

		/// <summary>
		/// Set by FillPairings to the table just past the last match; btnSave_Click hands out bye
		/// tables from here upward.
		/// </summary>
		private int toptable;
		/// <summary>
		/// Set by FillPairings to the first gap among the tables, or to toptable when there is no
		/// gap.
		/// </summary>
		private int firstopentable;
		private System.Windows.Forms.ListBox listManualPair;
		private MantisButton btnSplit;
		private MantisButton btnSave;
		private MantisButton btnCancel;
		protected Globalize objGlobal;
		private System.Windows.Forms.ListBox listManualBye;
		public ArrayList ByeList = null;
		public PairingsList origPairings = null;
		public PairingsList newPairings = null;
		private ArrayList tempPairingsList = null;
		public int round = -1;
		/// <summary>
		/// True when the middle button splits the selected match, false when it pairs pair1 with
		/// pair2.
		/// </summary>
		private bool split_match = false;
		private System.Windows.Forms.Label lblTableNo;
		private System.Windows.Forms.Label lblPair1;
		private System.Windows.Forms.Label lblPair2;
        private System.Windows.Forms.Label lblPod;
        private System.Windows.Forms.Label lblPairings;
        private System.Windows.Forms.Label lblByes;
        /// <summary>
        /// The first and second entrants picked from the waiting list; pairing is possible only
        /// once both are set.
        /// </summary>
        private ManualPairingPlayer pair1 = null;
        private ManualPairingPlayer pair2 = null;
        private MantisButton btnClearPair;
        private MantisNumericUpDown numericPod;

		/// <summary>
		/// Sets the localized control texts and turns on double buffering for the gradient
		/// background drawn in ManualPairForm_Paint.
		/// </summary>
		public ManualPairForm()
		{
			//
			// Required for Windows Form Designer support.
			//

			InitializeComponent();


			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang", Assembly.GetExecutingAssembly());
            objGlobal = new Globalize(resManager);
			btnSplit.Text = objGlobal.GetString("manual_pair_btn_split");
			btnSave.Text = objGlobal.GetString("manual_pair_btn_save");
			btnCancel.Text = objGlobal.GetString("manual_pair_btn_cancel");
            btnClearPair.Text = objGlobal.GetString("manual_pair_btn_clear");
            lblPairings.Text = objGlobal.GetString("manual_pair_lbl_pairings");
            lblByes.Text = objGlobal.GetString("manual_pair_lbl_byes");
            lblPod.Text = objGlobal.GetString("manual_pair_lbl_pods");
			this.Text = objGlobal.GetString("manual_pair_win_title");

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Creates and lays out the controls and wires their events.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualPairForm));
            this.listManualPair = new System.Windows.Forms.ListBox();
            this.btnSplit = new MantisButton();
            this.btnSave = new MantisButton();
            this.btnCancel = new MantisButton();
            this.listManualBye = new System.Windows.Forms.ListBox();
            this.lblPairings = new System.Windows.Forms.Label();
            this.lblByes = new System.Windows.Forms.Label();
            this.lblTableNo = new System.Windows.Forms.Label();
            this.lblPair1 = new System.Windows.Forms.Label();
            this.lblPair2 = new System.Windows.Forms.Label();
            this.lblPod = new System.Windows.Forms.Label();
            this.numericPod = new Mantis.MantisNumericUpDown();
            this.btnClearPair = new MantisButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericPod)).BeginInit();
            this.SuspendLayout();
            // 
            // listManualPair
            // 
            this.listManualPair.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listManualPair.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listManualPair.ItemHeight = 14;
            this.listManualPair.Location = new System.Drawing.Point(16, 48);
            this.listManualPair.Name = "listManualPair";
            this.listManualPair.Size = new System.Drawing.Size(360, 382);
            this.listManualPair.TabIndex = 1;
            this.listManualPair.DoubleClick += new System.EventHandler(this.listManualPair_DoubleClick);
            this.listManualPair.Enter += new System.EventHandler(this.list_clicked);
            this.listManualPair.SelectedIndexChanged += new System.EventHandler(this.listManualPair_SelectedIndexChanged);
            // 
            // btnSplit
            // 
            this.btnSplit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSplit.BackColor = System.Drawing.SystemColors.Control;
            this.btnSplit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSplit.BackgroundImage")));
            this.btnSplit.Location = new System.Drawing.Point(392, 96);
            this.btnSplit.Name = "btnSplit";
            this.btnSplit.Size = new System.Drawing.Size(104, 40);
            this.btnSplit.TabIndex = 2;
            this.btnSplit.Text = "Split ->";
            this.btnSplit.Click += new System.EventHandler(this.btnSplit_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
            this.btnSave.Location = new System.Drawing.Point(276, 472);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(104, 40);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save and Exit";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(420, 472);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 40);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            // 
            // listManualBye
            // 
            this.listManualBye.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listManualBye.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listManualBye.ItemHeight = 14;
            this.listManualBye.Location = new System.Drawing.Point(512, 48);
            this.listManualBye.Name = "listManualBye";
            this.listManualBye.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listManualBye.Size = new System.Drawing.Size(208, 382);
            this.listManualBye.Sorted = true;
            this.listManualBye.TabIndex = 7;
            this.listManualBye.DoubleClick += new System.EventHandler(this.listManualBye_DoubleClick);
            this.listManualBye.Click += new System.EventHandler(this.listManualBye_Click);
            this.listManualBye.Enter += new System.EventHandler(this.list_clicked);
            this.listManualBye.SelectedIndexChanged += new System.EventHandler(this.listManualBye_SelectedIndexChanged);
            // 
            // lblPairings
            // 
            this.lblPairings.BackColor = System.Drawing.Color.Transparent;
            this.lblPairings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPairings.Location = new System.Drawing.Point(24, 32);
            this.lblPairings.Name = "lblPairings";
            this.lblPairings.Size = new System.Drawing.Size(192, 16);
            this.lblPairings.TabIndex = 12;
            this.lblPairings.Text = "Pairings";
            // 
            // lblByes
            // 
            this.lblByes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblByes.BackColor = System.Drawing.Color.Transparent;
            this.lblByes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblByes.Location = new System.Drawing.Point(512, 32);
            this.lblByes.Name = "lblByes";
            this.lblByes.Size = new System.Drawing.Size(176, 16);
            this.lblByes.TabIndex = 13;
            this.lblByes.Text = "Byes";
            // 
            // lblTableNo
            // 
            this.lblTableNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTableNo.BackColor = System.Drawing.Color.Transparent;
            this.lblTableNo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTableNo.Location = new System.Drawing.Point(392, 192);
            this.lblTableNo.Name = "lblTableNo";
            this.lblTableNo.Size = new System.Drawing.Size(40, 16);
            this.lblTableNo.TabIndex = 3;
            // 
            // lblPair1
            // 
            this.lblPair1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPair1.BackColor = System.Drawing.Color.Transparent;
            this.lblPair1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPair1.Location = new System.Drawing.Point(392, 224);
            this.lblPair1.Name = "lblPair1";
            this.lblPair1.Size = new System.Drawing.Size(104, 16);
            this.lblPair1.TabIndex = 4;
            // 
            // lblPair2
            // 
            this.lblPair2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPair2.BackColor = System.Drawing.Color.Transparent;
            this.lblPair2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPair2.Location = new System.Drawing.Point(392, 256);
            this.lblPair2.Name = "lblPair2";
            this.lblPair2.Size = new System.Drawing.Size(104, 16);
            this.lblPair2.TabIndex = 5;
            // 
            // lblPod
            // 
            this.lblPod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPod.BackColor = System.Drawing.Color.Transparent;
            this.lblPod.Location = new System.Drawing.Point(392, 400);
            this.lblPod.Name = "lblPod";
            this.lblPod.Size = new System.Drawing.Size(56, 16);
            this.lblPod.TabIndex = 17;
            this.lblPod.Text = "Pod";
            this.lblPod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericPod
            // 
            this.numericPod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericPod.Location = new System.Drawing.Point(456, 398);
            this.numericPod.Name = "numericPod";
            this.numericPod.Size = new System.Drawing.Size(40, 20);
            this.numericPod.TabIndex = 8;
            this.numericPod.ValueChanged += new System.EventHandler(this.numericPod_ValueChanged);
            // 
            // btnClearPair
            // 
            this.btnClearPair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearPair.BackColor = System.Drawing.SystemColors.Control;
            this.btnClearPair.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClearPair.BackgroundImage")));
            this.btnClearPair.Location = new System.Drawing.Point(392, 288);
            this.btnClearPair.Name = "btnClearPair";
            this.btnClearPair.Size = new System.Drawing.Size(104, 40);
            this.btnClearPair.TabIndex = 6;
            this.btnClearPair.Text = "Clear";
            this.btnClearPair.Click += new System.EventHandler(this.btnClearPair_Click);
            // 
            // ManualPairForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(736, 534);
            this.Controls.Add(this.btnClearPair);
            this.Controls.Add(this.numericPod);
            this.Controls.Add(this.lblPod);
            this.Controls.Add(this.lblPairings);
            this.Controls.Add(this.lblPair2);
            this.Controls.Add(this.lblPair1);
            this.Controls.Add(this.lblTableNo);
            this.Controls.Add(this.lblByes);
            this.Controls.Add(this.listManualBye);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSplit);
            this.Controls.Add(this.listManualPair);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(592, 528);
            this.Name = "ManualPairForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Pairings";
            this.Load += new System.EventHandler(this.ManualPairForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ManualPairForm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.numericPod)).EndInit();
            this.ResumeLayout(false);

        }

		private void listManualBye_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            EnableControls();
		}

		private void listManualPair_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Picking an empty-table row chooses that table for the next pair and switches to pair
			// mode; any other selection switches to split mode.
			if (listManualPair.SelectedIndex >= 0 && listManualPair.SelectedItem.GetType() == typeof(EmptyTable))
			{
				// EmptyTable holds the zero-based table, so the offset is added for display;
				// btnSplit_Click subtracts it again.
				lblTableNo.Text = (((EmptyTable)listManualPair.SelectedItem).table + Globals.CurTournament.TableOffset).ToString();
				split_match = false;
			}
			else
			{
				lblTableNo.Text = "";
				split_match = true;
			}

            EnableControls();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Each waiting entrant becomes a match against a placeholder opponent, numbered from
			// toptable. For example, toptable 7 and two player byes give tables 7 and 8; a team
			// bye moves toptable on by its player count.
			if (ByeList != null && ByeList.Count > 0)
			{
				foreach (ManualPairingPlayer player in ByeList)
				{
                    Matchup m = null;

                    if (player.enrollee.GetType() == typeof(PlayerClass))
                    {
                        m = new Matchup((PlayerClass)player.enrollee, new PlayerClass("BYE"), toptable, round, player.player_gameswon, player.player_gameslost);
                        toptable++;
                    }
                    else
                    {
                        TeamClass t = (TeamClass)player.enrollee;
                        m = new Matchup(t, new TeamClass(0), toptable, round, player.player_gameswon, player.player_gameslost);
                        toptable += t.PlayerCount;
                    }

                    tempPairingsList.Add(m);
				}
			}

            // Only a save fills newPairings; Cancel leaves it null.
            newPairings = new PairingsList();
            newPairings.matchList.AddRange(tempPairingsList);
            DialogResult = DialogResult.OK;
            Close();
		}

		private void btnSplit_Click(object sender, System.EventArgs e)
		{
			if (split_match)
			{
				// Both valid entrants go back to the waiting list as 1 win, 0 losses, and their
				// match is removed.
				if (listManualPair.SelectedItem != null && listManualPair.SelectedItem.GetType() == typeof(Matchup))
				{
					Matchup m = (Matchup)listManualPair.SelectedItem;
					if (Globals.PID.IsValidID(m.enrollee_1))
					{
						ByeList.Add(new ManualPairingPlayer(m.enrollee_1, 1, 0));
					}

					if (Globals.PID.IsValidID(m.enrollee_2))
					{
						ByeList.Add(new ManualPairingPlayer(m.enrollee_2, 1, 0));
					}

					// The list is sorted by table before the binary search, which relies on that
					// order to find the selected match.
					tempPairingsList.Sort(new Matchup.MatchupClassComparerTable());
					int index = tempPairingsList.BinarySearch(m, new Matchup.MatchupClassComparerTable());
					tempPairingsList.RemoveAt(index);
					listManualPair.Items.RemoveAt(listManualPair.SelectedIndex);
				}
			}
            else
            {
                if (pair2 != null)
                {
                    int table = 0;
                    int spacing = 1;

                    // When no seat is fixed, the table comes from the selected empty row, or from
                    // the first free table when no row is selected.
                    if (pair1.enrollee.HasFixedSeat && pair2.enrollee.HasFixedSeat)
                    {
                        // Use the higher fixed seat
                        table = Math.Max(pair1.enrollee.FixedSeat, pair2.enrollee.FixedSeat);
                    }
                    else if (pair1.enrollee.HasFixedSeat || pair2.enrollee.HasFixedSeat)
                    {
                        // Use the seat of the entrant that has one
                        table = pair1.enrollee.HasFixedSeat ? pair1.enrollee.FixedSeat : pair2.enrollee.FixedSeat;
                    }
                    else if (lblTableNo.Text == "")
                    {
                        if (pair1.enrollee.GetType() == typeof(TeamClass))
                        {
                            TeamClass team1 = (TeamClass)pair1.enrollee;
                            spacing = team1.PlayerCount;

                            // Looks for the first gap in the table-sorted list. With spacing 4 and
                            // matches on tables 0, 4 and 12, index 2 finds 12 > 8 and gives table
                            // 8; with no gap the table is count × spacing.
                            table = tempPairingsList.Count * spacing;
                            for (int i = 0; i < tempPairingsList.Count; i++)
                            {
                                Matchup m = (Matchup)tempPairingsList[i];
                                if (m.table > (i * spacing))
                                {
                                    table = i * spacing;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            table = firstopentable;
                        }
                    }
                    else
                    {
                        // Turns the displayed table number back into a zero-based table.
                        table = Utility.ConvertToInt(lblTableNo.Text) - Globals.CurTournament.TableOffset;
                    }

                    Matchup m2 = new Matchup(pair1.enrollee, pair2.enrollee, table, round, -1, -1, 1);
                    tempPairingsList.Add(m2);

                    // The paired entrants leave the waiting list, so they can't also get a bye on
                    // save.
                    ByeList.Remove(pair1);
                    ByeList.Remove(pair2);

                    pair1 = null;
                    pair2 = null;
                    lblTableNo.Text = "";
                    lblPair1.Text = "";
                    lblPair2.Text = "";
                }
            }

			// Rebuilds both lists so empty rows and the table numbers reflect the change.
			FillPairings();
            EnableControls();
		}

		private void listManualPair_DoubleClick(object sender, System.EventArgs e)
		{
			if (btnSplit.Enabled)
			{
				btnSplit_Click(sender, e);
			}
		}

		private void listManualBye_Click(object sender, System.EventArgs e)
		{
			// The first click sets pair1. A later click on a different entrant sets or replaces
			// pair2, and clicking pair1 again does nothing.
			if (listManualBye.SelectedIndex != -1)
			{
				if (pair1 == null)
				{
					pair1 = (ManualPairingPlayer)listManualBye.SelectedItem;
					lblPair1.Text = pair1.enrollee.ToString();
				}
				else
				{
					if (pair1 != (ManualPairingPlayer)listManualBye.SelectedItem)
					{
						pair2 = (ManualPairingPlayer)listManualBye.SelectedItem;
						lblPair2.Text = pair2.enrollee.ToString();
						btnSplit.Enabled = true;
					}
				}
			}
		}

		private void listManualBye_DoubleClick(object sender, System.EventArgs e)
		{
			if (btnSplit.Enabled)
			{
				btnSplit_Click(sender, e);
			}
		}

		private void ManualPairForm_Load(object sender, System.EventArgs e)
		{
			// Both lists are created before numericPod.Value is set, because that set may raise
			// ValueChanged, which calls FillPairings.
			tempPairingsList = new ArrayList();
			ByeList = new ArrayList();

            // With no pods, the selector stays at 0, so only entrants whose DraftPod is 0 are
            // listed.
            if (Globals.CurTournament.PodCount == 0)
            {
                numericPod.Value = 0;
                numericPod.Enabled = false;
            }
            else
            {
                numericPod.Value = 1;
                numericPod.Enabled = true;
                numericPod.Minimum = 1;
                numericPod.Maximum = Globals.CurTournament.PodCount;
            }

			if (origPairings != null && origPairings.matchList != null)
			{
				foreach (Matchup m in origPairings.matchList)
				{
					// A match with two valid entrants is kept. A match with one goes to the
					// waiting list with that entrant's own wins as its games won and the other
					// side's wins as its games lost. A match with neither is dropped.
					if (Globals.PID.IsValidID(m.enrollee_1) && Globals.PID.IsValidID(m.enrollee_2))
					{
						tempPairingsList.Add(m);
					}
					else if (Globals.PID.IsValidID(m.enrollee_1))
					{
						ByeList.Add(new ManualPairingPlayer(m.enrollee_1, m.player1_gameswon, m.player2_gameswon));
					}
					else if (Globals.PID.IsValidID(m.enrollee_2))
					{
						ByeList.Add(new ManualPairingPlayer(m.enrollee_2, m.player2_gameswon, m.player1_gameswon));
					}
				}

				FillPairings();
			}

			// Setup the buttons
            EnableControls();
        }

        public void EnableControls()
        {
            // Clear is offered while either picked slot shows a name.
            btnClearPair.Enabled = lblPair1.Text != "" || lblPair2.Text != "";

            btnSplit.Text = split_match ? objGlobal.GetString("manual_pair_btn_split") : objGlobal.GetString("manual_pair_btn_pair");
            if (split_match)
            {
                // Split needs a selected row; pair needs both entrants picked.
                btnSplit.Enabled = listManualPair.SelectedIndex != -1;
            }
            else
            {
                btnSplit.Enabled = pair2 != null;
            }
        }

        private void FormatMatchDisplay(Matchup m)
        {
            // Each entrant name is fitted to 18 characters so the columns line up in the
            // fixed-width font.
            int padding = 18;
            string p1 = Globals.PID.IsValidID(m.enrollee_1) ? m.enrollee_1.FitName(padding) : "BYE";
            string p2 = Globals.PID.IsValidID(m.enrollee_2) ? m.enrollee_2.FitName(padding) : "BYE";
            m.listPairingsDisplay = string.Format("{0} {1} ({2}) {3} ({4})", m.DisplayTable, p1, m.enrollee_1.MatchPtsExceptThisRound, p2, m.enrollee_2.MatchPtsExceptThisRound);
        }

		private void FillPairings()
		{
			// Walks the tables in order and fills every gap with an empty row. For example, with
			// one player per table and matches on tables 0, 1 and 3, it adds an empty row for
			// table 2, sets firstopentable to 2, and ends with toptable 4 and a trailing empty row
			// for 4.
			toptable = 0;
			firstopentable = -1;

            // In team events each match takes TeamSizeMaximum table numbers, so the walk steps by
            // that amount.
            int playersPerTable = 1;
            if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
            {
                playersPerTable = Globals.CurTournament.TeamSizeMaximum;
            }

			listManualPair.Items.Clear();
			if (tempPairingsList != null && tempPairingsList.Count > 0)
			{
				tempPairingsList.Sort(new Matchup.MatchupClassComparerTable());
				foreach (Matchup m in tempPairingsList)
				{
					while (toptable < m.table)
					{
						if (firstopentable == -1)
						{
							firstopentable = toptable;
						}

						listManualPair.Items.Add(new EmptyTable(toptable));
						toptable += playersPerTable;
					}

                    // Matches outside the chosen pod are hidden, yet their tables still move
                    // toptable on, so the numbering stays the same across pods.
                    if (m.enrollee_1.DraftPod == numericPod.Value)
                    {
                        FormatMatchDisplay(m);
                        listManualPair.Items.Add(m);
                    }

                    toptable += playersPerTable;
				}
			}

			if (firstopentable == -1)
			{
				firstopentable = toptable;
			}
			// There is always an empty row after the last table, so a new pair can be put at the
			// end.
			listManualPair.Items.Add(new EmptyTable(toptable));
			listManualPair.ClearSelected();

			listManualBye.Items.Clear();
			if (ByeList != null && ByeList.Count > 0)
			{
				foreach (ManualPairingPlayer player in ByeList)
				{
                    if (player.enrollee.DraftPod == numericPod.Value)
                    {
                        listManualBye.Items.Add(player);
                    }
				}
			}
		}

		private void list_clicked(object sender, System.EventArgs e)
		{
			ListBox selected = (ListBox)sender;

			// Focusing a list sets the mode: the pairings list means split, the waiting list means
			// pair.
			split_match = selected.Name == listManualPair.Name ? true : false;
            btnSplit.Text = split_match ? objGlobal.GetString("manual_pair_btn_split") : objGlobal.GetString("manual_pair_btn_pair");
		}

		private void ManualPairForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Rectangle backRect = this.DisplayRectangle;
            // The brush is disposed right after the fill because a new one is made on every paint.
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(backRect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            System.Drawing.Graphics g = e.Graphics;
            g.FillRectangle(brush, 0, 0, backRect.Width, backRect.Height);
            brush.Dispose();
		}

        private void numericPod_ValueChanged(object sender, System.EventArgs e)
        {
            // A new pod hides entrants from other pods, so the picks and table are cleared before
            // the lists are refilled.
            pair1 = null;
            pair2 = null;
            lblPair1.Text = "";
            lblPair2.Text = "";
            lblTableNo.Text = "";
            FillPairings();
        }

        private void btnClearPair_Click(object sender, System.EventArgs e)
        {
            pair1 = null;
            pair2 = null;
            lblPair1.Text = "";
            lblPair2.Text = "";
            lblTableNo.Text = "";
            EnableControls();
        }
	}

	/// <summary>
	/// A list row for a free table: table is zero-based, and the text adds the tournament's table
	/// offset.
	/// </summary>
	public class EmptyTable
	{
		public int table;
		public int index;
        protected Globalize objGlobal;

		public EmptyTable(int tbl)
		{
			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang", Assembly.GetExecutingAssembly());
            objGlobal = new Globalize(resManager);
			table = tbl;
		}

		public override string ToString()
		{
			return (table + Globals.CurTournament.TableOffset).ToString() + "  - " + objGlobal.GetString("manual_pair_text1");
		}
	}
}
