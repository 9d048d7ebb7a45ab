/*
 * Holds one pairing in a round: either two players or two teams, the assigned table, the round,
 * each side's games won (-1 until a result exists), and a placement that orders entries sharing a
 * table. DisplayTable turns the raw table and any fixed seats into the label that is shown,
 * shifted by the tournament's TableOffset and widened into a range for teams. HasTable maps a
 * label back to that range to test it. The Compare methods and nested IComparer classes order
 * matchups by name, pod, shown table or raw table, and PairingsList relies on them for sorting and
 * binary search.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using DBTools;

namespace Mantis 
{
	[Serializable()]
	public class Matchup
	{
		public PlayerClass player1, player2;
		public TeamClass team1, team2;
		/// <summary>
		/// Set from the exact runtime type of the first enrollee in the main constructor; it
		/// decides whether enrollee_1 and enrollee_2 read the player fields or the team fields.
		/// </summary>
		private bool is_individual = true;
		public int table = -1;
		public int round = -1;
		/// <summary>
		/// PairingsList treats player1_gameswon == -1 as no result and a count of exactly 1 as the
		/// winning side.
		/// </summary>
		public int player1_gameswon = -1, player2_gameswon = -1;
		/// <summary>
		/// Text returned by ToString; it stays null unless a caller sets it.
		/// </summary>
		public string listPairingsDisplay = null;

		/// <summary>
		/// Tie-breaker for matchups with the same table in every table comparer; PairingsList.Find
		/// searches with placements 1 and 2.
		/// </summary>
		public int placement = 1;

		public bool IsIndividual { get { return is_individual; } }
		
		public BaseEnrolleeClass enrollee_1
		{
			get {
				if ( is_individual )
					return player1;
				else
					return team1;
			}
			// Stores by exact runtime type, so a value whose type is exactly neither PlayerClass
			// nor TeamClass changes nothing, and a null value throws on GetType.
			set {
				if ( value.GetType() == typeof(TeamClass) )
					team1 = (TeamClass)value;
				else if ( value.GetType() == typeof(PlayerClass) )
					player1 = (PlayerClass)value;
			}
		}

		public BaseEnrolleeClass enrollee_2
		{
			get {
				if ( is_individual )
					return player2;
				else
					return team2;					
			}
			set {
				if ( value.GetType() == typeof(TeamClass) )
					team2 = (TeamClass)value;
				else if ( value.GetType() == typeof(PlayerClass) )
					player2 = (PlayerClass)value;
			}
		}		

		/// <summary>
		/// Example: an individual matchup at raw table 4 with TableOffset 1 and no fixed seats
		/// shows "5"; a team matchup there with three players per team shows "5-7", one table per
		/// player pair.
		/// </summary>
		public string DisplayTable
		{
			get
			{			
				string str = "-1";
				int table_num = -1;
				// When both sides have fixed seats the lower seat is used; when only one does, the
				// label uses the largest of the assigned table and both FixedSeat values.
				if ( enrollee_1.HasFixedSeat || enrollee_2.HasFixedSeat )
				{
					if ( enrollee_1.HasFixedSeat && enrollee_2.HasFixedSeat )
						table_num = Math.Min(enrollee_1.FixedSeat, enrollee_2.FixedSeat);
					else
						table_num = Math.Max(table, Math.Max(enrollee_1.FixedSeat, enrollee_2.FixedSeat));
					
					str = Convert.ToString(table_num + Globals.CurTournament.TableOffset);
				}
				else
				{
					table_num = table;
				}

				if ( IsIndividual )
				{
					str = Convert.ToString(table_num + Globals.CurTournament.TableOffset);
				}
				else
				{
					int table_min = table_num + Globals.CurTournament.TableOffset;
					// The range follows the larger team: teams of 3 and 2 players starting at 5
					// give 5 to 7.
					int table_max = table_min + Math.Max(team1.PlayerCount - 1, team2.PlayerCount - 1);
					if ( table_min == table_max )
						str = string.Format("{0}", table_min);
					else
						str = string.Format("{0}-{1}",table_min, table_max);
				}
				return str;
			}
		}

		public Matchup(PlayerClass p1, PlayerClass p2, int table, int round)
			: this(p1,p2,table,round,-1,-1,1)
		{
		}

		public Matchup(PlayerClass p1, PlayerClass p2, int table, int round, int placement)
			: this(p1,p2,table,round,-1,-1, placement)
		{
		}

		public Matchup(PlayerClass p1, PlayerClass p2, int table, int round, int p1wins, int p2wins)
			: this(p1,p2,table,round,p1wins,p2wins,1)
		{
		}

		public Matchup(PlayerClass p1, PlayerClass p2, int table, int round, int p1wins, int p2wins, int placement)
			: this(p1 as BaseEnrolleeClass, p2 as BaseEnrolleeClass, table, round, p1wins, p2wins, placement)
		{			
		}

		public Matchup(TeamClass t1, TeamClass t2, int table, int round)
			: this(t1,t2,table,round,-1,-1,1)
		{
		}

		public Matchup(TeamClass t1, TeamClass t2, int table, int round, int placement)
			: this(t1,t2,table,round,-1,-1, placement)
		{
		}

		public Matchup(TeamClass t1, TeamClass t2, int table, int round, int p1wins, int p2wins)
			: this(t1,t2,table,round,p1wins,p2wins,1)
		{
		}

		public Matchup(TeamClass t1, TeamClass t2, int table, int round, int p1wins, int p2wins, int placement)
			: this(t1 as BaseEnrolleeClass, t2 as BaseEnrolleeClass, table, round, p1wins, p2wins, placement)
		{			
		}

		public Matchup(BaseEnrolleeClass e1, BaseEnrolleeClass e2, int table, int round, int p1wins, int p2wins, int placement)
		{
			enrollee_1 = e1;
			enrollee_2 = e2;
			this.table = table;
			this.round = round;
			player1_gameswon = p1wins;
			player2_gameswon = p2wins;
			this.placement = placement;
			// Set last and from e1 alone; the enrollee setters above do not read it.
			is_individual = e1.GetType() == typeof(PlayerClass);
		}

		public Matchup(Matchup source)
		{
			Copy(source);
		}

		/// <summary>
		/// Parses a label such as "5-7" by its first number, removes TableOffset and checks the
		/// result against the raw range this matchup occupies. Example: with offset 1, "6" becomes
		/// 5, which lies inside the range 4 to 6 of team table 4 with three-player teams. Any
		/// exception during the work yields false.
		/// </summary>
		public bool HasTable(string table)
		{
			try {
			int table_num = 0;
			int hyphen_idx = table.IndexOf('-');
			if ( hyphen_idx >= 0 )
			{
				table_num = Utility.ConvertToInt(table.Substring(0,hyphen_idx));
			}
			else
			{
				table_num = Utility.ConvertToInt(table);
			}

			table_num -= Globals.CurTournament.TableOffset;

			int table_min = 0;
			int table_max = 0;
			if ( this.IsIndividual )
			{
				// With one fixed seat the range is the largest of the assigned table and both
				// FixedSeat values, as DisplayTable shows it.
				if ( enrollee_1.HasFixedSeat || enrollee_2.HasFixedSeat )
				{
					if ( enrollee_1.HasFixedSeat && enrollee_2.HasFixedSeat )
						table_min = table_max = Math.Min(enrollee_1.FixedSeat, enrollee_2.FixedSeat);
					else
						table_min = table_max = Math.Max(this.table, Math.Max(enrollee_1.FixedSeat, enrollee_2.FixedSeat));
				}
				else
					table_min = table_max = this.table;
			}
			else
			{
				if ( enrollee_1.HasFixedSeat || enrollee_2.HasFixedSeat )
				{
					if ( enrollee_1.HasFixedSeat && enrollee_2.HasFixedSeat )
						table_min = Math.Min(enrollee_1.FixedSeat, enrollee_2.FixedSeat);
					else
						table_min = Math.Max(this.table, Math.Max(enrollee_1.FixedSeat, enrollee_2.FixedSeat));
					
					table_max = table_min + Math.Max(team1.PlayerCount - 1, team2.PlayerCount - 1);
				}
				else
				{
					table_min = this.table;
					table_max = table_min + Math.Max(team1.PlayerCount - 1, team2.PlayerCount - 1);
				}
			}
						
			return ( table_num >= table_min && table_num <= table_max );
			}
			catch ( Exception ) {}
			return false;
		}

		/// <summary>
		/// Replaces every side that compares == to playerout; if neither side matches, the matchup
		/// is unchanged.
		/// </summary>
		public void Swap(PlayerClass playerout, PlayerClass playerin)
		{
			if ( player1 == playerout )
				player1 = playerin;
			if ( player2 == playerout )
				player2 = playerin;			
		}

		public void Swap(TeamClass teamout, TeamClass teamin)
		{
			if ( team1 == teamout )
				team1 = teamin;
			if ( team2 == teamout )
				team2 = teamin;			
		}

		public override string ToString()
		{
			return listPairingsDisplay;
		}

		/// <summary>
		/// Copies field by field; players are rebuilt from the source players, and teams are
		/// rebuilt from their IDs only.
		/// </summary>
		public void Copy(Matchup source)
		{
			player1 = source.player1 == null ? null : new PlayerClass(source.player1);
			player2 = source.player2 == null ? null : new PlayerClass(source.player2);
			team1 = source.team1 == null ? null : new TeamClass(source.team1.ID);
			team2 = source.team2 == null ? null : new TeamClass(source.team2.ID);
			table = source.table;
			round = source.round;
			player1_gameswon = source.player1_gameswon;
			player2_gameswon = source.player2_gameswon;
			listPairingsDisplay = source.listPairingsDisplay;
			placement = source.placement;
			is_individual = source.IsIndividual;
		}

		public int CompareName(object obj)
		{
			Matchup m2 = (Matchup) obj;
			return CompareName(m2);
		}

		/// <summary>
		/// Individuals sort by player1's last name, then first name; teams sort by team1's name.
		/// Any exception makes the pair compare equal.
		/// </summary>
		public int CompareName(Matchup m2)
		{
			try
			{
				if ( is_individual )
				{
					int name_result = player1.LastName.CompareTo( m2.player1.LastName );

					if ( name_result == 0 )
					{
						return player1.FirstName.CompareTo( m2.player1.FirstName );
					}
					else
						return name_result;
				}
				else
				{
					return team1.Name.CompareTo(m2.team1.Name);
				}
			}
			catch(Exception) {}
			
			return 0;
		}

		public int CompareTable(object obj)
		{
			Matchup m2 = (Matchup) obj;
			return CompareTable(m2);
		}

		/// <summary>
		/// Orders by the numeric shown table, so fixed seats and TableOffset count. Teams use the
		/// first number of a range: "5-7" against "9" gives 5 - 9 = -4. Equal tables fall back to
		/// placement.
		/// </summary>
		public int CompareTable(Matchup m2)
		{
            if (IsIndividual)
            {
                int table_num = Utility.ConvertToInt(DisplayTable);
                int table_2_num = Utility.ConvertToInt(m2.DisplayTable);

                if (table_num == table_2_num)
                    return (placement - m2.placement);
                else
                    return (table_num - table_2_num);
            }
            else
            {
                string[] fixed_splits = DisplayTable.Split('-');
                string[] fixed_splits2 = m2.DisplayTable.Split('-');

                int table_num = Utility.ConvertToInt(fixed_splits[0]);
                int table_2_num = Utility.ConvertToInt(fixed_splits2[0]);
                if (table_num == table_2_num)
                    return (placement - m2.placement);
                else
                    return (table_num - table_2_num);
            }
		}

		public int CompareTableName(object obj)
		{
			Matchup m2 = (Matchup) obj;
			return CompareTableName(m2);
		}

		public int CompareTableName(Matchup m2)
		{
			int table_result = CompareTable(m2);
			if ( table_result == 0 )
				return CompareName(m2);
			else
				return table_result;
		}

		public int ComparePods(object obj)
		{
			Matchup m2 = (Matchup) obj;
			return ComparePods(m2);
		}

		/// <summary>
		/// Groups by player1's DraftPod first, then by shown table; it reads player fields, so it
		/// orders individual matchups.
		/// </summary>
		public int ComparePods(Matchup m2)
		{
			if ( player1.DraftPod != m2.player1.DraftPod )
				return player1.DraftPod - m2.player1.DraftPod;
			else
				return CompareTable(m2);
		}

		/// <summary>
		/// Matches on side IDs, raw table and round; results and placement are ignored.
		/// </summary>
		public bool Equals(Matchup m2)
		{
			if ( is_individual )
			{
				return ( player1.ID.CompareTo(m2.player1.ID) == 0 &&
					player2.ID.CompareTo(m2.player2.ID) == 0 &&
					table == m2.table &&
					round == m2.round);
			}
			else
			{
				return ( team1.ID == m2.team1.ID && team2.ID == m2.team2.ID && 
					table == m2.table && round == m2.round );
			}
		}

					
		/// <summary>
		/// Each comparer casts both arguments to Matchup and returns 0 when an ArgumentException
		/// escapes the comparison.
		/// </summary>
		public class MatchupClassComparerLastName : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				Matchup m1 = (Matchup)o_1; 
				Matchup m2 = (Matchup)o_2;
				return Compare(m1, m2);
			}

			public int Compare(Matchup m1, Matchup m2)
			{
				try
				{					
					return m1.CompareName(m2);
				}
				catch(ArgumentException e)
				{
					string s = e.Message;
				}
				return 0;
			}
		}

		public class MatchupClassComparerPods : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				Matchup m1 = (Matchup)o_1; 
				Matchup m2 = (Matchup)o_2;
				return Compare(m1, m2);
			}

			public int Compare(Matchup m1, Matchup m2)
			{
				try
				{					
					return m1.ComparePods(m2);
				}
				catch(ArgumentException e)
				{
					string s = e.Message;
				}
				return 0;
			}
		}

		public class MatchupClassComparerTable : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				Matchup m1 = (Matchup)o_1; 
				Matchup m2 = (Matchup)o_2;
				return Compare(m1, m2);
			}

			public int Compare(Matchup m1, Matchup m2)
			{
				try
				{	
					return m1.CompareTable(m2);
				}
				catch(ArgumentException e)
				{
					string s = e.Message;
				}
				return 0;
			}
		}

		/// <summary>
		/// Uses the stored table instead of DisplayTable, then placement. PairingsList.Find sorts
		/// and binary-searches with this comparer, so search keys built from a raw table number
		/// line up.
		/// </summary>
		public class MatchupClassComparerRawTable : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				Matchup m1 = (Matchup)o_1; 
				Matchup m2 = (Matchup)o_2;
				return Compare(m1, m2);
			}

			public int Compare(Matchup m1, Matchup m2)
			{
				try
				{	
					if (m1.table == m2.table)
						return m1.placement - m2.placement;
					else
						return m1.table - m2.table;
				}
				catch(ArgumentException e)
				{
					string s = e.Message;
				}
				return 0;
			}
		}

		/// <summary>
		/// Name decides only when the shown table and placement are both equal.
		/// </summary>
		public class MatchupClassComparerTableName : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				Matchup m1 = (Matchup)o_1; 
				Matchup m2 = (Matchup)o_2;
				return Compare(m1, m2);
			}

			public int Compare(Matchup m1, Matchup m2)
			{
				try
				{	
					return m1.CompareTableName(m2);
				}
				catch(ArgumentException e)
				{
					string s = e.Message;
				}
				return 0;
			}
		}
	}
}
