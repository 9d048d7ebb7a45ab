/*
 * Keeps a round's matchups in an ArrayList and turns them into rows for display. Find and
 * DeleteMatchup first sort the list in place with the same comparer their binary search uses, so
 * the list order changes after either call. GetDataSet and CreateDataRow fill the five-column
 * pairing table by position, using localized strings for byes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Collections;

namespace Mantis
{
	public class PairingsList
	{
		/// <summary>
		/// Looks up localized text, such as the bye labels, from the mantislang resources loaded in
		/// the constructor.
		/// </summary>
		protected Globalize objGlobal;

		public ArrayList matchList = new ArrayList();

		#region Constructor
		public PairingsList()
		{
			ResourceManager objRM = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(objRM);
		}

		public PairingsList(int length)
		{
			ResourceManager objRM = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(objRM);
		}
		#endregion

		#region Find
		public Matchup Find(int table)
		{
			return Find(table, true);
		}

		// Refers to raw table numbers
		public Matchup Find(int table, bool first_player)
		{
			if ( matchList == null )
				return null;

			// BinarySearch needs the list ordered by the comparer it searches with, so the list is
			// re-sorted by raw table and placement on every call.
			SortByRawTable();

			int which_player = first_player ? 1 : 2;


			// The search key only needs a table and a placement; the placeholder players are never
			// compared. The requested placement is tried first, then the other: Find(4, false)
			// tries table 4 placement 2, then placement 1.
			int idx = matchList.BinarySearch(new Matchup(new PlayerClass("BYE"), new PlayerClass("BYE"), table, 0,which_player),
				new Matchup.MatchupClassComparerRawTable());

			if ( idx < 0 )
			{
				which_player = ( which_player == 2 ) ? 1 : 2;
				idx = matchList.BinarySearch(new Matchup(new PlayerClass("BYE"), new PlayerClass("BYE"), table, 0, which_player), new Matchup.MatchupClassComparerRawTable());
			}

		 
			if ( idx < 0 )
				return null;
			else
				return (Matchup) matchList[idx];
		}
		#endregion

		#region Sorting
		public void SortByName()
		{
			if ( matchList != null )
				matchList.Sort( new Matchup.MatchupClassComparerLastName() );
		}

		public void SortByPods()
		{
			if ( matchList != null )
				matchList.Sort( new Matchup.MatchupClassComparerPods() );
		}

		/// <summary>
		/// This shown-table order is the one DeleteMatchup sorts into before its binary search.
		/// </summary>
		public void SortByTable()
		{
			if ( matchList != null )
				matchList.Sort( new Matchup.MatchupClassComparerTable() );
		}

		public void SortByRawTable()
		{
			if ( matchList != null )
				matchList.Sort( new Matchup.MatchupClassComparerRawTable() );
		}

		public void SortByTablePlayerName()
		{
			if ( matchList != null )
				matchList.Sort( new Matchup.MatchupClassComparerTableName() );
		}
		#endregion
		#region Add/Delete
		// splitting functionality around b/c it allows you to add to the end of the list
		public bool AddMatchup(Matchup m)
		{
			if ( matchList == null )
				matchList = new ArrayList();

			matchList.Add(m);
			return true;
		}

		/// <summary>
		/// Puts the alphabetically earlier side first, then appends m; the list as a whole is not
		/// re-sorted. Players are swapped only when both IDs pass Globals.PID.IsValidPid, so a
		/// pairing containing an invalid ID keeps its order.
		/// </summary>
		public bool AddMatchupSorted(Matchup m)
		{
			if ( matchList == null )
				matchList = new ArrayList();

			if ( m.IsIndividual )
			{
				if ( Globals.PID.IsValidPid(m.player1.ID) && Globals.PID.IsValidPid(m.player2.ID))
				{
					if (m.player1.CompareName(m.player2) > 0)
					{
						PlayerClass temp = m.player1;
						m.player1 = m.player2;
						m.player2 = temp;
					}
				}
			}
			else
			{
				if ( m.team1.Name.CompareTo(m.team2.Name) > 0 )
				{
					TeamClass temp = m.team1;
					m.team1 = m.team2;
					m.team2 = temp;
				}
			}
			matchList.Add(m);
			return true;
		}

		/// <summary>
		/// Finds by shown table and placement, not by identity, so the matchup removed is any one
		/// that shares both with m. Returns false when none matches.
		/// </summary>
		public bool DeleteMatchup(Matchup m)
		{
			try
			{
				if ( matchList == null )
					return false;

				// Sorted with the same comparer the BinarySearch below uses; without it the index
				// found is meaningless.
				SortByTable();
                
				int idx = matchList.BinarySearch(m, new Matchup.MatchupClassComparerTable());
			
				if ( idx >= 0 )
					matchList.RemoveAt(idx);

				return ( idx >= 0 );
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
		}
		#endregion

		public void Clear()
		{
			if ( matchList != null )
				matchList.Clear();
		}

		public int Length { get { return matchList != null ? matchList.Count : 0; } }

		/// <summary>
		/// Finds the first matchup outside excludepod that contains PlayerID and reports whether
		/// both of its IDs pass IsValidPid. Returns false when the player is in no other pod. Pods
		/// are read from player1 only.
		/// </summary>
		public bool PairedInPod(string PlayerID, int excludepod)
		{
			PIDclass pids = new PIDclass();

			if ( matchList == null )
				return false;

			foreach ( Matchup m in this.matchList )
			{
				if ( m.player1.DraftPod == excludepod )
					continue;
				if ( m.player1.ID == PlayerID || m.player2.ID == PlayerID )
				{
					return ( pids.IsValidPid(m.player1.ID) && pids.IsValidPid(m.player2.ID) );
				}
			}

			return false;
		}

		// generate a dataset for easy binding
		public DataSet GetDataSet(bool showOutstanding, int effround)
		{
			// Always returns a DataSet with one Pairings table, which stays empty when no
			// tournament is loaded.
			DataSet ds = new DataSet();
			DataTable tbl = CreatePairingDataTable();

			if ( Globals.CurTournament != null && matchList != null )
			{
				foreach ( Matchup m in matchList )
				{
					string pgw = "", p1 = "", p2 = "";
					string p1won = "", p2won = "";

					string enrollee_1_str = "",	enrollee_2_str = "";

					// start deal with byes here
					if ( m.enrollee_1.IsBye )
					{
						// A bye's label reflects the opponent's result: if player2 has 1 game won
						// the column reads the bye-win text, 0 gives bye-loss, and anything else,
						// such as -1, gives the plain bye text.
						if ( m.player2_gameswon == 1 )
							enrollee_1_str = objGlobal.GetString("pairings_bye_win");
						else if ( m.player2_gameswon == 0 )
							enrollee_1_str = objGlobal.GetString("pairings_bye_loss");
                        else
                            enrollee_1_str = objGlobal.GetString("pairings_bye");
					}
					else
						enrollee_1_str = m.enrollee_1.ToString();

					if ( m.enrollee_2.IsBye )
					{
						if ( m.player1_gameswon == 1 )
							enrollee_2_str = objGlobal.GetString("pairings_bye_win");
						else if ( m.player1_gameswon == 0 )
							enrollee_2_str = objGlobal.GetString("pairings_bye_loss");
                        else
                            enrollee_2_str = objGlobal.GetString("pairings_bye");
					}
					else
						enrollee_2_str = m.enrollee_2.ToString();
					// end deal with byes

					if ( m.enrollee_1.DropRound == effround || m.enrollee_1.Disqualified )
					{
						// Marks only a side that dropped in effround or is disqualified; drops in
						// other rounds get no mark.
						p1 = "X";
					}
					if ( m.enrollee_2.DropRound == effround || m.enrollee_2.Disqualified )
					{
						p2 = "X";
					}

					if ( m.player1_gameswon != -1 )
					{
						// Example: counts of 1 and 0 give "1 - 0" and the » mark for player1. The
						// mark goes only to a side with exactly 1 game won, and player1 is checked
						// first.
						pgw = m.player1_gameswon.ToString() + " - " + m.player2_gameswon.ToString();
						if ( m.player1_gameswon == 1 )
						{
							p1won = "»";
						}
						else if ( m.player2_gameswon == 1 )
						{
							p2won = "»";
						}
					}

					if ( showOutstanding )
					{
						// With showOutstanding, only matchups without a recorded result are
						// listed.
						if ( m.player1_gameswon == -1 )
						{
							if ( Globals.CurTournament.PlayoffCount == 0 && m.enrollee_1.IsBye )
							{
								object[] ary = {m.DisplayTable,
										   p1+p1won+" "+enrollee_1_str,
										   p2+p2won+" "+enrollee_2_str,
										   pgw,
										   m};
								tbl.Rows.Add(ary);
							}
							else
							{
								object[] ary = {m.DisplayTable,
												   p1+p1won+" "+enrollee_1_str,
												   p2+p2won+" "+enrollee_2_str,
												   pgw,
												   m};
								tbl.Rows.Add(ary);
							}
						}
					}
					else
					{
						object[] ary = {m.DisplayTable,
										   p1+p1won+" "+enrollee_1_str,
										   p2+p2won+" "+enrollee_2_str,
										   pgw,
										   m};
						tbl.Rows.Add(ary);
					}
				}
			}

			ds.Tables.Add(tbl);

			return ds;
		}

		/// <summary>
		/// Rows are filled by position, so this column order must match the item arrays in
		/// GetDataSet and CreateDataRow: table, first side, second side, result, matchup.
		/// </summary>
		public static DataTable CreatePairingDataTable()
		{
			DataTable tbl = new DataTable("Pairings");

			DataColumn col_table_no, col_player_name, col_opp_name, col_result, col_matchup;

			col_table_no = new DataColumn("TableNo", typeof(string));
			tbl.Columns.Add(col_table_no);
			col_player_name = new DataColumn("PlayerName", typeof(string));
			tbl.Columns.Add(col_player_name);
			col_opp_name = new DataColumn("OppName", typeof(string));
			tbl.Columns.Add(col_opp_name);
			col_result = new DataColumn("Result", typeof(string));
			tbl.Columns.Add(col_result);
			col_matchup = new DataColumn("Matchup", typeof(Matchup));
			tbl.Columns.Add(col_matchup);

			tbl.Columns["Matchup"].ColumnMapping = System.Data.MappingType.Hidden;

			return tbl;
		}

		public static DataTable CreateStandingsDataTable()
		{
			DataTable tbl = new DataTable("Standings");

			DataColumn col_rank, col_player_name, col_mw, col_t1, col_t2, col_t3;

			col_rank = new DataColumn("Rank", typeof(int));
			tbl.Columns.Add(col_rank);
			col_player_name = new DataColumn("PlayerName", typeof(string));
			tbl.Columns.Add(col_player_name);
			col_mw = new DataColumn("MW", typeof(string));
			tbl.Columns.Add(col_mw);
			col_t1 = new DataColumn("T1", typeof(string));
			tbl.Columns.Add(col_t1);
			col_t2 = new DataColumn("T2", typeof(string));
			tbl.Columns.Add(col_t2);
			col_t3 = new DataColumn("T3", typeof(int));		
			tbl.Columns.Add(col_t3);

			return tbl;
		}

		public DataRow CreateDataRow(Matchup m)
		{
			return CreateDataRow(m, true);
		}

		public DataRow CreateDataRow(Matchup m, bool player1_first)
		{
			DataTable tbl = CreatePairingDataTable();
			return CreateDataRow(m, player1_first, tbl);
		}

		/// <summary>
		/// Builds one pairing row in target_table's schema but does not add it; NewRow leaves the
		/// row detached until the caller adds it. With player1_first false, the sides and the score
		/// swap: 2 and 1 games give "1 - 2".
		/// </summary>
		public DataRow CreateDataRow(Matchup m, bool player1_first, DataTable target_table)
		{
			string result = "";
			string p1gw = "", p1so = "", p1won = "", p2so = "", p2gw = "", p2won = "";

			p1gw = m.enrollee_1.ToString();
			// Unlike GetDataSet, a bye without a result keeps the enrollee's own ToString text.
			if ( m.enrollee_1.IsBye )
			{
				if ( m.player2_gameswon == 1 )
					p1gw = objGlobal.GetString("pairings_bye_win");
				else if ( m.player2_gameswon == 0 )
					p1gw = objGlobal.GetString("pairings_bye_loss");
			}
			p2gw = m.enrollee_2.ToString();
			if ( m.enrollee_2.IsBye )
			{
				if ( m.player1_gameswon == 1 )
					p2gw = objGlobal.GetString("pairings_bye_win");
				else if ( m.player1_gameswon == 0 )
					p2gw = objGlobal.GetString("pairings_bye_loss");
			}
			
			// Drop marks here come from DropFlag instead of a drop round.
			if ( m.enrollee_1.DropFlag )
				p1so = "X";
			if ( m.enrollee_2.DropFlag )
				p2so = "X";

			if ( m.player1_gameswon != -1 )
			{
				if ( player1_first )
					result = string.Format("{0} - {1}", m.player1_gameswon.ToString(), m.player2_gameswon.ToString());
				else
					result = string.Format("{1} - {0}", m.player1_gameswon.ToString(), m.player2_gameswon.ToString());

				if ( m.player1_gameswon == 1 )
				{
					p1won = "»";					
				}
				else if ( m.player2_gameswon == 1 )
				{
					p2won = "»";
				}
			}
			DataRow dr = target_table.NewRow();
			if ( player1_first )
			{
				dr.ItemArray = new object[] {m.DisplayTable,
										   p1so+p1won+" "+p1gw,
										   p2so+p2won+" "+p2gw,
										   result,
										   m};
			}
			else
			{
				dr.ItemArray = new object[] {m.DisplayTable,
										   p2so+p2won+" "+p2gw,
										   p1so+p1won+" "+p1gw,
										   result,
										   m};
			}
			return dr;
		}
	}
}
