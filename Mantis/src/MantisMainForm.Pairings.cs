/*
 * Drives the pairings tab of the main form: it loads the selected round into a grid, sizes the
 * grid's columns by percentage, and turns clicks and key presses into a selected match, a result
 * menu or a toggled goal. Pairing actions (next round, re-pair, manual pairing, playoffs) all act
 * on the shared Globals.CurTournament, take an automatic backup before changing data, broadcast
 * the new pairings, and finish by calling LoadPairing, UpdateStatusbar and EnableControls to
 * refresh the view. SQL checks against the TournamentMatch table, where a -1 in GamesWon or
 * GamesLost marks an unreported result, decide whether a round may be paired again and whether a
 * tournament may be closed.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBTools;
namespace Mantis
{
	// summary description for MantisMainForm
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the pairings grid for EffectiveRound() from the current tournament, keeping the
		/// previously selected table selected, and is the common refresh step after any pairing
		/// change.
		/// </summary>
		public void LoadPairing ()
		{
			// The grid may only be touched on its UI thread, so a call from another thread
			// re-enters this method through Invoke and returns.
			if (this.dgListPairings.InvokeRequired) {
				dgListPairings.Invoke (new Multithread_LoadPairing(LoadPairing));
				return;
			}
			// The current cursor is saved so it can be restored after the wait cursor; the path
			// with no tournament sets the default cursor instead.
			System.Windows.Forms.Cursor cursor = this.Cursor;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			dgListPairings.ClearSelection ();

			// With no tournament, an empty "Pairings" table is bound so the grid clears while
			// keeping the data member that ResizePairingsColumns checks for.
			if (Globals.CurTournament == null) {
				this.Cursor = System.Windows.Forms.Cursors.Default;

				btnPlayoff.Text = objGlobal.GetString ("tab2_btn_playoff");

                DataSet emptyDataset = new DataSet();
                DataTable emptyDataTable = new System.Data.DataTable("Pairings");
                emptyDataset.Tables.Add(emptyDataTable);
                dgListPairings.SetDataBinding(emptyDataset, "Pairings");
				ResizePairingsColumns ();
				return;
			}
			// "-1" is the marker for no selection; otherwise the selected match's DisplayTable is
			// kept so the same table can be selected again after reloading.
			string selTableNo = "-1";
			if (Globals.CurTournament.currentMatchSelected != null) {
				selTableNo = Globals.CurTournament.currentMatchSelected.DisplayTable;
			}


			// The second argument is true for the active playoff round, and when the by-table
			// radio button is checked.
			int count = Globals.CurTournament.LoadPairings (EffectiveRound (), (Globals.CurTournament.IsPlayoffs && EffectiveRound () == Globals.CurTournament.ActiveRound) || rdoByTable.Checked);


			// The outstanding-only filter applies only when the previous-round view is not
			// selected.
			bool boolOutstandingMatches = checkOutstanding.Checked && (!rdoPrevious.Checked);
			dsPairings = Globals.CurTournament.pairings.GetDataSet (boolOutstandingMatches, EffectiveRound ());

			bool bCanDisplayPairings = count > 0;
			if (bCanDisplayPairings) {
				// Separator rows are added only on the active round of a playoff. Each separator
				// holds a placeholder Matchup whose players have the IDs "?" and "??".
				if (Globals.CurTournament.PlayoffCount > 0 && Globals.CurTournament.ActiveRound == EffectiveRound ()) {
					// The first separator goes after PlayoffCount/2 rows, and the step then
					// halves. Example: PlayoffCount 8 with 7 match rows: a separator is inserted
					// at 4, i becomes 4+2+1=7, a separator is inserted at 7, and i becomes
					// 7+1+1=9, which is not below the new row count of 9, so the loop stops.
					int skip = Globals.CurTournament.PlayoffCount / 2;
					int i = skip;
					string SeperatorFormat = objGlobal.GetString ("pairings_se_round_separator");
					while (i < dsPairings.Tables["Pairings"].Rows.Count) {
						PlayerClass player1 = new PlayerClass ("?", "", "");
						PlayerClass player2 = new PlayerClass ("??", "", "");
						Matchup match = new Matchup (player1, player2, -1, Globals.CurTournament.ActiveRound);
						DataRow row = dsPairings.Tables["Pairings"].NewRow ();

						row.ItemArray = new object[] {
							null, 
							String.Format ("*** {0} ***", String.Format (SeperatorFormat, skip)), 
							null, 
							null, 
							match
						};

						dsPairings.Tables["Pairings"].Rows.InsertAt (row, i);
						skip = skip / 2;
						i = i + skip;
						i++;
					}
				}
				// The selected match is replaced by the freshly loaded Matchup with the same
				// DisplayTable, so the selection refers to the new objects rather than the old
				// ones.
				if (selTableNo != "-1") {
					for (int i = 0; i < dsPairings.Tables["Pairings"].Rows.Count; i++) {
						Matchup m = (Matchup)dsPairings.Tables["Pairings"].Rows [i]["Matchup"];
						if (selTableNo.ToString () == m.DisplayTable) {
							Globals.CurTournament.currentMatchSelected = m;
						}
					}
				}

				dgListPairings.SetDataBinding (dsPairings, "Pairings");
				ResizePairingsColumns ();
				btnStandings.Text = objGlobal.GetString ("main_msg_disp_standings");
				SelectDataGridRow (selTableNo);
			} else {
				// When no rows were loaded, the grid is bound to the new dataset unless the
				// tournament is Grand Melee style.
				if (!Globals.CurTournament.IsGrandMeleeStyle) {
					dgListPairings.SetDataBinding (dsPairings, "Pairings");
				}
			}
			UpdateStatusbar ();
			EnableControls ();

			// Sizing runs again after the status bar and controls are updated, because those
			// updates can change the space the grid has.
			ResizePairingsColumns ();
			this.Cursor = cursor;
		}


		private void dgListPairings_SizeChanged (object sender, System.EventArgs e)
		{
			ResizePairingsColumns ();
		}

		/// <summary>
		/// Sets the grid's column widths as percentages of the visible width, choosing the
		/// percentage set from the DataMember that is currently bound.
		/// </summary>
		private void ResizePairingsColumns ()
		{
			// The grid is scrolled back to the top before sizing.
			if (dgListPairings.VerticalScrollBar.Visible) {
				dgListPairings.VerticalScrollBar.Value = 0;
			}
			if (dgListPairings.DataSource != null) {
				double[] nCols = null;
				if (dgListPairings.DataMember == "Pairings") {
					// Percentages for the four pairings columns. The last column always receives
					// the remaining width, whatever its own value here.
					nCols = new double[] {14, 33, 33, 20}
					;
				}
				if (dgListPairings.DataMember == "Standings") {
					nCols = new double[] {10, 50, 10, 10, 10, 10}
					;
				}
				if (dgListPairings.DataMember == "Goals") {
					DataSet dsData;
					dsData = (DataSet)dgListPairings.DataSource;
					if (dsData.Tables.Count == 0) {
						return;
					}

					// For goals, nCols has one entry per column of the first table, with a minimum of
					// one. The first entry is 40% and the remaining 60% is split evenly. Example:
					// 4 columns gives 40, 20, 20, 20.
					nCols = new double[Math.Max (dsData.Tables [0].Columns.Count, 1)];
					nCols [0] = 40;
					double dblTemp = (100.0 - nCols [0]) / (nCols.Length - 1);
					for (int i = 1; i < nCols.Length; i++) {
						nCols [i] = dblTemp;
					}
				}
				if (dgListPairings.DataMember == "GrandMelee") {
					nCols = new double[] {10, 20, 70}
					;
				}

				if (Globals.CurTournament != null) {
					try {
						// Sizing needs at least one visible row, because the row-header width is
						// read from the X position of cell (0,0).
						if (dgListPairings.VisibleRowCount > 0) {
							headerWidth = dgListPairings.GetCellBounds (0, 0).X;
							SizeEqually (dgListPairings.TableStyles [dgListPairings.DataMember], headerWidth, nCols);
						}
					}
					catch (Exception e) {
					}
				}
			}
		}


		/// <summary>
		/// Splits the usable width among the columns: every column except the last gets the floor
		/// of its share, and the last column takes the remainder, so the widths always add up
		/// exactly to visibleWidth.
		/// </summary>
		private void SizeEqually (System.Windows.Forms.DataGridTableStyle ts, int headerWidth, double[] nCols)
		{
			if (ts == null) {
				return;
			}
			DataSet dsData;
			dsData = (DataSet)dgListPairings.DataSource;
			if (dsData.Tables.Count == 0) {
				return;
			}


			if (ts.GridColumnStyles.Count == 0) {
				return;
			}
			System.Windows.Forms.GridColumnStylesCollection myGridCols = ts.GridColumnStyles;
			// The 4 pixels are subtracted from the width along with the row header, and one more
			// because Mono's grid scrolls sideways, past its scroll bar's end, to a cell of columns
			// that fill it exactly. The scroll bar width is also removed when there are more rows
			// than fit on screen.
			int visibleWidth = dgListPairings.Size.Width - headerWidth - 5;
			int totalWidth = 0;
			if (dgListPairings.VisibleRowCount < dsData.Tables[0].Rows.Count) {
				visibleWidth -= SystemInformation.VerticalScrollBarWidth;
			}

			int lastColumn = nCols.Length - 1;
			// The last column is set to zero width first, and only gets its final width after the
			// other columns have been sized.
			myGridCols [lastColumn].Width = 0;
			double dblWidth = 0.0;
			// Example: a width of 500 and a header of 20 give 475 pixels. The columns at 14, 33
			// and 33 percent get 66, 156 and 156, and the last column gets 475-378=97.
			for (int columnIndex = 0; columnIndex < lastColumn; columnIndex++) {
				dblWidth = visibleWidth * (nCols [columnIndex] / 100.0);
				myGridCols [columnIndex].Width = (int)Math.Floor (dblWidth);
				totalWidth += myGridCols [columnIndex].Width;
			}
			myGridCols [lastColumn].Width = visibleWidth - totalWidth;
		}

		/// <summary>
		/// Looks only at the control's direct children and returns the Visible state of the first
		/// VScrollBar it finds. It returns false when there is none.
		/// </summary>
		private bool IsScrollBarVisible (System.Windows.Forms.Control aControl)
		{ 
			foreach (System.Windows.Forms.Control ctl in aControl.Controls)
			if (ctl.GetType ().Equals (typeof(System.Windows.Forms.VScrollBar)))
			return ctl.Visible;
			return false;
		} 
		/// <summary>
		/// Returns true only for an open tournament whose TournamentMatch rows all have both
		/// results reported, meaning none has -1 in gameswon or gameslost. A closed tournament
		/// always returns false.
		/// </summary>
		bool IsTournamentCompleted (string TournamentID)
		{
			bool retval;
			retval = false;
			;
			if (Globals.CurTournament.IsOpen != true) {
				return retval;
			}

			// If there are no in progress matches - then the tournament is eligible
			// to have its status changed to Completed.
			System.Text.StringBuilder sSqlStr;
			object o = null;
			sSqlStr = new System.Text.StringBuilder ();
			sSqlStr.Append ("	Select count(*) as StillOpen");
			sSqlStr.Append (" From tournamentmatch "); 
			sSqlStr.Append ("Where tournament = '" + Globals.CurTournament.TournamentID.ToString ().Replace ("'", "''") + "'" +
			" and (gameswon = -1 or gameslost = -1) ");
			Globals.DBT.load_records (sSqlStr.ToString ());
			Globals.DBT.read_field ("StillOpen", ref o, 0);
			// The count is compared as text, so a count of "0" means every match has been
			// reported.
			if (o.ToString () == "0") {
				retval = true;
			} else {
				retval = false;}
			Globals.DBT.CloseRecordSet ();
			return retval;
		}

		/// <summary>
		/// Reports whether an open, sanctioned tournament meets the closing requirements: it needs
		/// an active judge (Status = 1) and a location that is not blank and not "0". Tournaments
		/// that are not open, or not sanctioned, always pass.
		/// </summary>
		bool CanTournamentBeClosed (string strTournamentID, out string[] errormsgs)
		{
			System.Text.StringBuilder sSqlStr;

			// The caller gets four slots. Slot 1 receives the resource key for a missing judge and
			// slot 2 the key for a missing location; the other slots stay null.
			errormsgs = new string[4];

			bool retval;
			retval = true;
			if (Globals.CurTournament.IsOpen != true) {
				return retval;
			}
			if (Globals.CurTournament.IsSanctioned) {
				object o = null;
				string safeTournamentID = ("" + strTournamentID).Replace ("'", "''");
				sSqlStr = new System.Text.StringBuilder ();
				sSqlStr.Append (" Select Tournament.Location, TournamentJudge.Judge as judge ");
				sSqlStr.Append (" From  Tournament, TournamentJudge Where Tournament.TournamentID ='" + safeTournamentID + "' ");
				sSqlStr.Append (" and  TournamentJudge.Tournament =   '" + safeTournamentID + "' and TournamentJudge.Status  = 1 ");

				int rc = Globals.DBT.load_records (sSqlStr.ToString ());
				o = null;
				Globals.DBT.read_field ("judge", ref o, "");
				string s = o.ToString ().Trim ();
				if (s == "") {
					retval = false;
					errormsgs [1] = "tab2_error_04";
				}
				o = null;

				// The location is checked only when the join returned at least one row.
				if (rc > 0) {
					Globals.DBT.read_field ("Location", ref o, "");
					s = o.ToString ().Trim ();
					if (s == "" || s == "0") {
						retval = false;
						errormsgs [2] = "tab2_error_05";
					}
				}
				Globals.DBT.CloseRecordSet ();
			}

			return retval;
		}

		/// <summary>
		/// Pairs the next round. If no tournament is current, the one chosen in the combo box
		/// becomes current. A backup is taken unless no round has been played yet.
		/// </summary>
		private void btnPair_Click (object sender, System.EventArgs e)
		{
			if (Globals.CurTournament == null) {
				Globals.CurTournament = (Tournament)cboTournamentList.SelectedItem;
			}
			if (Globals.CurTournament.ActiveRound > 0) {
				Globals.CurTournament.AutoBackup ();
			}
			Globals.ShowStandings = Globals.DisplayType.Pairings;
			// A single-elimination event at round 0 moves to round 1 and builds a bracket sized to
			// the next power of two before pairing.
			if (Globals.CurTournament.IsSingleElim && Globals.CurTournament.ActiveRound == 0) {
				Globals.CurTournament.ActiveRound++;
				Playoff_SingleElim (false);
			}
			CreatePairing ();
			EnableControls ();
			UpdateStatusbar ();
		}

		/// <summary>
		/// Re-pairs the active round after saving a backup named from the tournament name and the
		/// round number. Example: a tournament named Spring on round 3 gives "Auto Spring Repair
		/// 3.mbk".
		/// </summary>
		private void Repair ()
		{
			object o = null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ("SELECT TournamentName FROM Tournament");
			sb.Append (" WHERE TournamentID = '" + ("" + Globals.CurTournament.TournamentID).Replace ("'", "''") + "'");

			Globals.DBT.load_records (sb.ToString ());
			Globals.DBT.read_field ("TournamentName", ref o, "");
			string backupFilename = "Auto " + o.ToString () + " Repair " + Globals.CurTournament.ActiveRound + ".mbk";
			Globals.DBT.CloseRecordSet ();
			Backup backup = new Backup (backupFilename);
			backup.CreateBackup ();
			CreatePairing ();
			EnableControls ();
			UpdateStatusbar ();
		}

		/// <summary>
		/// Pairs the next round only after every result of the active round has been saved to the
		/// database. It returns false when matches are outstanding, when results still disagree
		/// with the database, or when PairNextRound fails.
		/// </summary>
		private bool CreatePairing ()
		{
			if (Globals.CurTournament.outstandingMatches > 0) {
				return false;
			}
			string sql = String.Format ("select * from TournamentMatch where Tournament = '{0}' and MatchNo = {1} and (GamesWon = -1 or GamesLost = -1)", ("" + Globals.CurTournament.TournamentID).Replace ("'", "''"), Globals.CurTournament.ActiveRound);
			// Rows still at -1 may have results held only in memory. Their table numbers are
			// collected, and each one's in-memory score is entered again through EnterMatchResult.
			bool bMismatch = Globals.DBT.load_records (sql) > 0;
			if (bMismatch) {
				ArrayList a = new ArrayList ();

				bool loop = true;
				object o = null;
				int tableNumber;
				while (loop == true) {
					// A tableno that cannot be read becomes -1 and is skipped.
					Globals.DBT.read_field ("tableno", ref o, -1);
					tableNumber = Utility.ConvertToInt (o, -1);
					if (tableNumber >= 0) {
						a.Add (tableNumber);
					}
					loop = Globals.DBT.next_record ();
				}
				Globals.DBT.CloseRecordSet ();

				foreach (int i in a) {
					Matchup m = Globals.CurTournament.pairings.Find (i);
					if (m != null) {
						EnterMatchResult (Globals.CurTournament, m.round, m, m.player1_gameswon, m.player2_gameswon);
					}
				}
				Globals.CurTournament.AutoBackup ();
				// The same query is run again after the results are entered again. Any row still
				// at -1 switches the grid to outstanding matches and shows the mismatch error for
				// the round.
				bMismatch = (Globals.DBT.load_records (sql)) > 0;
				Globals.DBT.CloseRecordSet ();
				if (bMismatch) {
					checkOutstanding.Checked = true;
					LoadPairing ();
					string str = String.Format (objGlobal.GetString ("error_mismatch_of_results"), Globals.CurTournament.ActiveRound);
					MessageBox.Show (str, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return false;
				}
			}

			if (Globals.CurTournament.PairNextRound ()) {
				Globals.ShowStandings = Globals.DisplayType.Pairings;
				Networking_Send_New_Pairings (Globals.CurTournament);

				LoadPairing ();
				UpdatePreviousRoundList ();

				// The timers for this tournament's GUID are each passed false in StartStopTimer
				// and then reset once the new round is paired.
				ArrayList timers = FindTimers (Globals.CurTournament.TournamentGuid);
				foreach (TimerData t in timers) {
					t.StartStopTimer (false);
					t.ResetTimer ();
				}
				UpdateStatusbar ();
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Reads MatchPts for one player and round of the current tournament, with 0 as the default
		/// passed to read_field.
		/// </summary>
		public int GetMatchPts (String pID, int pRound)
		{
			object o = null;
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ("SELECT MatchPts FROM TournamentMatch");
			sb.Append (" WHERE Tournament = '" + ("" + Globals.CurTournament.TournamentID).Replace ("'", "''") + "'");
			sb.Append (" AND PlayerID = '" + ("" + pID).Replace ("'", "''") + "'");
			sb.Append (" AND MatchNo = " + pRound);
			Globals.DBT.load_records (sb.ToString ());
			Globals.DBT.read_field ("MatchPts", ref o, 0);
			Globals.DBT.CloseRecordSet ();
			return (int)o;
		}


		private void btnPlayoff_Click (object sender, System.EventArgs e)
		{
			StartPlayoffs ();
		}

		private void menuItemCutToPlayoffs_Click (object sender, System.EventArgs e)
		{
			StartPlayoffs ();
		}

		/// <summary>
		/// Toggles playoffs. Outside playoffs it advances ActiveRound and builds a bracket, and
		/// moves the round back again if the bracket was not created. Inside playoffs it cancels
		/// them and refreshes the view. The button text is then set from the resulting state.
		/// </summary>
		private void StartPlayoffs ()
		{
			if (Globals.CurTournament != null) {
				if (!Globals.CurTournament.IsPlayoffs) {
					Globals.CurTournament.ActiveRound++;
					bool createdPlayoffs = Playoff_SingleElim (true);
					if (!createdPlayoffs) {
						Globals.CurTournament.ActiveRound--;
					}
				}
				else {
					if (Globals.CurTournament.ActiveRound > 0 && Globals.CurTournament.IsPlayoffs) {
						if (Globals.CurTournament.CancelPlayoffs ()) {
							LoadPairing ();
							UpdatePreviousRoundList ();
							UpdateStatusbar ();
						}
					}
				}
				if (Globals.CurTournament.IsPlayoffs) {
					btnPlayoff.Text = objGlobal.GetString ("tab2_btn_playoff_cancel");
				}
				else {
					btnPlayoff.Text = objGlobal.GetString ("tab2_btn_playoff");
				}
				EnableControls ();
			}
		}

		/// <summary>
		/// Builds single-elimination pairings for the active round and returns true once they are
		/// created and broadcast. Nothing is done while matches are outstanding.
		/// </summary>
		bool Playoff_SingleElim (bool boolPlayoff)
		{
			bool retval = false;
			if (Globals.CurTournament.outstandingMatches > 0) {
				return retval;
			}
			int nCountAll;
			// Team events count active teams; other events count active players.
			if (Globals.CurTournament.IsTeamEvent) {
				nCountAll = Globals.CurTournament.TeamCountActive;
			}
			else {
				nCountAll = Globals.CurTournament.PlayerCountActive;
			}
			int nCount;
			// For a playoff cut, the organizer picks the size in PlayoffOptionsForm. Cancelling,
			// or choosing fewer than 1, leaves the tournament unchanged.
			if (boolPlayoff) {
				PlayoffOptionsForm playoffOptionsForm = new PlayoffOptionsForm (nCountAll);
				if (playoffOptionsForm.ShowDialog () != DialogResult.OK) {
					playoffOptionsForm.Dispose ();
					return retval;
				}
				nCount = playoffOptionsForm.PlayoffPlayerCount;
				playoffOptionsForm.Dispose ();
				if (nCount < 1) {
					return retval;
				}
			}
			else {
				// Otherwise the bracket size is the smallest power of two, starting from 2, that
				// is at least the entrant count. Example: 13 goes 2, 4, 8, 16 and gives 16; 3
				// gives 4; 1 gives 2.
				int nNextPowerOfTwo = 2;
				for (; nNextPowerOfTwo < nCountAll; nNextPowerOfTwo += nNextPowerOfTwo) {}
				nCount = nNextPowerOfTwo;
			}

			// The backup is taken before CreateSingleElimPairings changes the pairings. The whole
			// tournament and the new pairings are then sent over the network.
			Globals.CurTournament.AutoBackup ();
			Globals.CurTournament.CreateSingleElimPairings (nCount, boolPlayoff);
			Networking_Send_Tournament (Globals.CurTournament, -1, true);
			Networking_Send_New_Pairings (Globals.CurTournament);

			UpdatePreviousRoundList ();
			UpdateStatusbar ();

			Globals.ShowStandings = Globals.DisplayType.Pairings;
			ShowPairingsStandings ();
			retval = true;
			return retval;
		}

		private void btnManPair_Click (object sender, System.EventArgs e)
		{
			ShowManualPairingsDlg ();
		}

		/// <summary>
		/// Opens the manual pairing dialog for the active round. Only when the dialog returns OK
		/// are the round's stored pairings deleted and replaced by dlg.newPairings.
		/// </summary>
		void ShowManualPairingsDlg ()
		{
			if (Globals.CurTournament != null) {
				ManualPairForm dlg = new ManualPairForm ();
				dlg.round = Globals.CurTournament.ActiveRound;
				// The by-table view passes the live pairings. Otherwise a separate Tournament is
				// loaded from storage, with teams or players and their pairings for the round, so
				// the dialog starts from stored data.
				if (rdoByTable.Checked) {
					dlg.origPairings = Globals.CurTournament.pairings;
				}
				else {
					Tournament seedTourn = new Tournament (Globals.CurTournament.TournamentID);
					seedTourn.Load ();
					if (seedTourn.IsTeamEvent) {
						seedTourn.LoadTeams (true, Globals.CurTournament.ActiveRound);
						seedTourn.LoadTeamPairings (Globals.CurTournament.ActiveRound, true);
					}
					else {
						seedTourn.LoadPlayers (true, Globals.CurTournament.ActiveRound);
						seedTourn.LoadPairings (Globals.CurTournament.ActiveRound, true);
					}
					dlg.origPairings = seedTourn.pairings;
				}

				if (dlg.ShowDialog () == DialogResult.OK) {
					try {
						// Delete, assign and save must run in this order, so the saved round holds
						// only the dialog's pairings.
						Globals.CurTournament.DeletePairings (Globals.CurTournament.ActiveRound);
						Globals.CurTournament.pairings = dlg.newPairings;
						Globals.CurTournament.SavePairings ();
						Networking_Send_New_Pairings (Globals.CurTournament, true);
						LoadPairing ();
						UpdateStatusbar ();
						EnableControls ();
					}
					catch (System.Exception exc) {
						String aa = exc.Message;
						MessageBox.Show (aa, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						LoadPairing ();
					}
				}
				dlg.Dispose ();
			}
		}

		/// <summary>
		/// Re-pairs the current round after a Yes/No warning. It is refused when a playoff cut
		/// exists in a tournament that is not single elimination.
		/// </summary>
		private void btnRepair_Click (object sender, System.EventArgs e)
		{
			if (Globals.CurTournament.PlayoffCount != 0 && !Globals.CurTournament.IsSingleElim) {
				System.Windows.Forms.MessageBox.Show (objGlobal.GetString ("tab2_txt_repair_error"), objGlobal.GetString ("tab2_txt_repair"), System.Windows.Forms.MessageBoxButtons.OK);
				return;
			}
			string msg;
			// Tournaments that allow re-pairing get a shorter warning. The others get an extra
			// paragraph, with wording for either teams or players.
			if (Globals.CurTournament.AllowRepair) {
				msg = String.Format ("{0}\r\n\r\n{1}", objGlobal.GetString ("main_warning"), objGlobal.GetString ("repairing_warning_3"));
			}
			else {
				if (Globals.CurTournament.IsTeamEvent) {
					msg = String.Format ("{0}\r\n\r\n{1}\r\n\r\n{2}", objGlobal.GetString ("main_warning"), objGlobal.GetString ("repairing_warning_2_teams"), objGlobal.GetString ("repairing_warning_3"));
				}
				else {
					msg = String.Format ("{0}\r\n\r\n{1}\r\n\r\n{2}", objGlobal.GetString ("main_warning"), objGlobal.GetString ("repairing_warning_2"), objGlobal.GetString ("repairing_warning_3"));
				}
			}
			if (System.Windows.Forms.MessageBox.Show (msg, objGlobal.GetString ("main_repair"), System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes) {
				// A single-elimination bracket is rebuilt at its current size rule without
				// advancing the round, unlike the first pairing in btnPair_Click.
				if (Globals.CurTournament.IsSingleElim) {
					Playoff_SingleElim (false);
				}
				else if (Globals.CurTournament.IsSingleElimRandomPairings) {
					Globals.CurTournament.AutoBackup ();

					// Sort pairings by table to make dropping players predictable
					Globals.CurTournament.pairings.SortByTable ();
					for (int i = 0; i < Globals.CurTournament.pairings.Length; i++) {
						Matchup m = (Matchup)Globals.CurTournament.pairings.matchList [i];
						if (Globals.PID.IsValidPid (m.player1.ID) && m.player1.DropRound == EffectiveRound ()) {
							Globals.CurTournament.DropPlayer (m.player1, false);
						}
						if (Globals.PID.IsValidPid (m.player2.ID) && m.player2.DropRound == EffectiveRound ()) {
							Globals.CurTournament.DropPlayer (m.player2, false);
						}
					}
					Globals.CurTournament.CreatePairings ();
					LoadPairing ();
				}
				else if (Globals.CurTournament.ActiveRound != 0) {
					Globals.CurTournament.AutoBackup ();
					if (Globals.CurTournament.CreatePairings ()) {
						Networking_Send_New_Pairings (Globals.CurTournament, true);
						Globals.ShowStandings = Globals.DisplayType.Pairings;
						LoadPairing ();
					}
				}
				EnableControls ();
				UpdateStatusbar ();
			}
		}

		/// <summary>
		/// Routes a grid click by the current display type: it toggles a goal, selects a match and
		/// shows the result menu or table entry, or picks a Grand Melee player.
		/// </summary>
		private void dgListPairings_MouseDown (object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Globals.CurTournament == null) {
				return;
			}
			System.Windows.Forms.DataGrid.HitTestInfo hitTestInfo;
			hitTestInfo = dgListPairings.HitTest (new System.Drawing.Point (e.X, e.Y));
			// Clicks outside a cell, or made when the grid has no current row, are ignored.
			if (hitTestInfo.Equals (System.Windows.Forms.DataGrid.HitTestInfo.Nowhere) || hitTestInfo.Row == -1 || hitTestInfo.Column == -1 || dgListPairings.CurrentCell.RowNumber == -1) {
				return;
			}
			// The current cell moves to the clicked column but keeps the current row.
			if (hitTestInfo.Column != dgListPairings.CurrentCell.ColumnNumber) {
				dgListPairings.CurrentCell = new System.Windows.Forms.DataGridCell (dgListPairings.CurrentCell.RowNumber, hitTestInfo.Column);
			}
			if (hitTestInfo.Type == System.Windows.Forms.DataGrid.HitTestType.Cell) {
				if (Globals.ShowStandings == Globals.DisplayType.Goals) {
					try {
						DataSet dsData;
						dsData = (DataSet)dgListPairings.DataSource;
						if (hitTestInfo.Row < dsData.Tables["Goals"].Rows.Count && hitTestInfo.Column > 0) {
							DataRow aRow = dsData.Tables["Goals"].Rows [hitTestInfo.Row];
							// In the goals table, column 0 holds the enrollee object and column c
							// stands for goal c-1. The toggle is saved and the cell is set to
							// whether the goal now counts as completed.
							BaseEnrolleeClass anEnrollee = (BaseEnrolleeClass)aRow [0];
							int selGoal = hitTestInfo.Column - 1;
							string strGoal = Globals.CurTournament.Goals [selGoal].ToString ();
							anEnrollee.ToggleGoal (strGoal, Globals.CurTournament.TournamentID);
							anEnrollee.SaveGoals (Globals.CurTournament.TournamentID);

							aRow [hitTestInfo.Column] = anEnrollee.HasCompletedGoal (strGoal) >= 0;
						}
					}
					catch (System.Exception exc) {
						String aa = exc.Message;
						MessageBox.Show (aa, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
				else if (Globals.ShowStandings == Globals.DisplayType.Pairings) {
					object o = dsPairings.Tables["Pairings"].Rows [hitTestInfo.Row]["Matchup"];
					// Only cells whose Matchup column holds a Matchup are handled. Separator rows
					// also hold a placeholder Matchup.
					if (o != null && o.GetType () == typeof(Matchup)) {
						Matchup match = (Matchup)o;
						Globals.CurTournament.currentMatchSelected = match;
						SelectDataGridRow (match);
						if (e.Button == System.Windows.Forms.MouseButtons.Right) {
							// Right-clicks on a match with an undetermined side show no menu. The
							// menu opens only for an open tournament, placed 3 pixels up and left
							// of the pointer.
							Xcoord = e.X;
							if (match.enrollee_1.IsUndet1 || match.enrollee_1.IsUndet2 || match.enrollee_2.IsUndet1 || match.enrollee_2.IsUndet2) {
								return;
							}
							UpdateResultMenu (match);
							if (Globals.CurTournament.IsOpen) {

								ResultMenu.Show (dgListPairings, new System.Drawing.Point (e.X - 3, e.Y - 3));
							}
						}
						else {
							// A left-click puts the caret at the "-" in the table-number box, or
							// at the end when there is no dash after the first character, and
							// gives the box focus.
							if (txtTableNo.Text.IndexOf ("-") > 0) {
								txtTableNo.SelectionStart = txtTableNo.Text.IndexOf ("-");
							}
							else {
								txtTableNo.SelectionStart = txtTableNo.Text.Length;
							}
							txtTableNo.Focus ();
							return;
						}
					}
				}
				else if (Globals.ShowStandings == Globals.DisplayType.GrandMelee) {
					try {
						DataView dsData;
						// Grand Melee binds a DataView, so the rows are fetched again with the
						// view's sort to make the clicked index match the displayed order. The
						// PlayerName column holds the enrollee, whose ID goes into the entry box.
						dsData = (DataView)dgListPairings.DataSource;
						if (hitTestInfo.Row < dsData.Table.Rows.Count) {
							DataRow[] rows = dsData.Table.Select (null, dsData.Sort);
							BaseEnrolleeClass anEnrollee = (BaseEnrolleeClass)rows [hitTestInfo.Row]["PlayerName"];

							dgListPairings.Select (hitTestInfo.Row);

							txtGrandMeleeUDE.Text = anEnrollee.ID;
							txtGrandMeleeUDE.SelectAll ();
							txtGrandMeleeUDE.Focus ();
						}
					}
					catch (System.Exception exc) {
						String aa = exc.Message;
					}
				}
			}
		}


		/// <summary>
		/// Keeps the selected match and the table information in step with keyboard navigation in
		/// the pairings view. Grand Melee tournaments are skipped.
		/// </summary>
		private void dgListPairings_KeyUp (object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (Globals.CurTournament == null) {
				return;
			}
			if (Globals.CurTournament.TournamentTypeID == (int)Globals.TournType.GrandMelee ) {
				return;
			}
			if (Globals.ShowStandings == Globals.DisplayType.Pairings) {
				if (dgListPairings.CurrentRowIndex != -1 && dgListPairings.CurrentRowIndex < dsPairings.Tables["Pairings"].Rows.Count && dsPairings.Tables["Pairings"].Rows [dgListPairings.CurrentRowIndex]["Matchup"] != null) {
					Matchup match = (Matchup)(dsPairings.Tables["Pairings"].Rows [dgListPairings.CurrentRowIndex]["Matchup"]);
					if (Globals.CurTournament != null) {
						Globals.CurTournament.currentMatchSelected = match;
					}
					DisplayTableInfo (match);
					EnableControls ();
				}
			}
		}

		/// <summary>
		/// Sets the text and enabled state of the result menu for a match. Both win items start
		/// disabled and are enabled only for a real opponent, and any undetermined side disables
		/// every result except the labels. It always returns true.
		/// </summary>
		bool UpdateResultMenu (Matchup match)
		{
			this.MenuResult10.Enabled = false;
			this.MenuResult01.Enabled = false;
			bool hasUndet = false;

			if (match.IsIndividual) {
				// Individual matches are chosen by player ID: "BYE" shows the bye label, "?" and
				// "??" show the undetermined label, and any other ID offers a win for that player
				// by last and first name.
				switch (match.player1.ID) {
				case "BYE":
					string s1 = objGlobal.GetString ("pairings_bye");
					// A bye's label depends on player1_gameswon: 1 shows the win label, 0 the loss
					// label, and any other value the plain bye label.
					if (match.player1_gameswon == 1) {
						s1 = objGlobal.GetString ("pairings_bye_win");
					}
					else if (match.player1_gameswon == 0) {
						s1 = objGlobal.GetString ("pairings_bye_loss");
					}
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + s1; 
					break;
				case "?":
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				case "??":
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;

				default:
					//player1 Wins
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + String.Format ("{0}, {1}", match.player1.LastName, match.player1.FirstName);
					this.MenuResult10.Enabled = true;
					break;
				}


				switch (match.player2.ID) {
				case "BYE":
					string s1 = objGlobal.GetString ("pairings_bye");
					if (match.player1_gameswon == 1) {
						s1 = objGlobal.GetString ("pairings_bye_win");
					}
					else if (match.player1_gameswon == 0) {
						s1 = objGlobal.GetString ("pairings_bye_loss");
					}

					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + s1; 
					break;
				case "?":
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				case "??":
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;

				default:
					//player2 Wins
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + String.Format ("{0}, {1}", match.player2.LastName, match.player2.FirstName);
					this.MenuResult01.Enabled = true;
					break;
				}
			}
			else {
				// Team matches convert the team ID to an integer: 0 is a bye, -2 and -3 show the
				// undetermined label, and any other value offers a win for that team by name.
				switch (Utility.ConvertToInt (match.team1.ID)) {
				case 0: // BYE
					string s3 = objGlobal.GetString ("pairings_bye");
					if (match.player1_gameswon == 1) {
						s3 = objGlobal.GetString ("pairings_bye_win");
					}
					else if (match.player1_gameswon == 0) {
						s3 = objGlobal.GetString ("pairings_bye_loss");
					}
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + s3; 
					break;
				case -2:
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				case -3:
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				default:
					//player1 Wins
					this.MenuResult10.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + match.team1.Name;
					this.MenuResult10.Enabled = true;
					break;
				}
				switch (Utility.ConvertToInt (match.team2.ID)) {
				case 0: // BYE
					string s4 = objGlobal.GetString ("pairings_bye");
					if (match.player1_gameswon == 1) {
						s4 = objGlobal.GetString ("pairings_bye_win");
					}
					else if (match.player1_gameswon == 0) {
						s4 = objGlobal.GetString ("pairings_bye_loss");
					}
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + s4; 
					break;
				case -2:
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				case -3:
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + objGlobal.GetString ("pairings_undet"); 
					hasUndet = true;
					break;
				default:
					//player2 Wins
					this.MenuResult01.Text = objGlobal.GetString ("rightbutton_menuclick1") + " " + match.team2.Name; 
					this.MenuResult01.Enabled = true;
					break;
				}
			}
			this.MenuResultPending.Text = objGlobal.GetString ("main_msg_msg_unreported");
			this.MenuResultDoubleLoss.Text = objGlobal.GetString ("tab2_opt_double_loss") ;

			this.MenuResultDoubleLoss.Enabled = !hasUndet;
			this.MenuResult01.Enabled = this.MenuResult01.Enabled && !hasUndet;
			this.MenuResult10.Enabled = this.MenuResult10.Enabled && !hasUndet;

			// Marking a match as unreported is offered only in the current-round view, for matches
			// with no undetermined side and no bye.
			this.MenuResultPending.Enabled = rdoCurrent.Checked && !hasUndet && !match.enrollee_1.IsBye && !match.enrollee_2.IsBye;
			return true;
		}
	}
}
