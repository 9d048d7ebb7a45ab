/*
 * Records one result of a single match for one player (opponent, games won and lost, pod group,
 * round and table), against either an individual or a team opponent, and can write it as a
 * TournamentMatch row. The team constructor also stores the opponent number as text in OppID, so
 * code reading OppID works for both kinds. Load builds these from stored rows through the
 * individual constructor.
 */
using System;
using System.Text;

namespace Mantis
{
	[System.Serializable()]
	public class MatchResult
	{
		// Properties
		public bool IsIndividual
		{
			get
			{
				return is_individual;
			}
		}

		// Class vars
		public string OppID = "BYE";
		public int TeamOppID = 0;
		public int GamesWon = 0;
		public int GamesLost = 0;
		public int PodGroup = 0;
		public int Round = 0;
		public int Table = 0;

		private bool is_individual = true;

		// MatchResult constructors
		public MatchResult(string Opp, int GamesWon, 
						   int GamesLost, int PodGroup, 
						   int Round, int Table)
		{
			is_individual = true;

			this.OppID = Opp;
			this.GamesWon = GamesWon;
			this.GamesLost = GamesLost;
			this.PodGroup = PodGroup;
			this.Round = Round;
			this.Table = Table;
		}	// MatchResult Constructor #1

		// Teams version where we use an int and set our current state to
		// is_individual = false;
		public MatchResult(int TeamOpp, int GamesWon, 
						   int GamesLost, int PodGroup, 
						   int Round, int Table)
		{
			is_individual = false;

			this.TeamOppID = TeamOpp;
			this.OppID = TeamOpp.ToString();
			this.GamesWon = GamesWon;
			this.GamesLost = GamesLost;
			this.PodGroup = PodGroup;
			this.Round = Round;
			this.Table = Table;
		}	// MatchResult Constructor #2

		// Save match result records to the database....
		public void SaveToDatabase(string tournament_id, 
								   string player_id, 
								   int match_points, 
								   int placement)
		{
			// String values are passed through SqlEscape and sit inside quotes in the format
			// below; numbers are formatted without quotes.
			object[] darray = {
								SqlEscape(tournament_id),
								SqlEscape(player_id), 
								Round,
								Table,
								SqlEscape(OppID),
								GamesWon,
								GamesLost,
								match_points,
								placement };
                    
			StringBuilder statement = new StringBuilder();

			statement.Append("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts,Placement)");
			statement.Append(string.Format(" VALUES ('{0}', '{1}', {2}, {3}, '{4}', {5}, {6}, {7}, {8})", darray));

			Globals.DBT.process_SQL(statement.ToString());
		}	// SaveToDatabase

		// SqlEscape - doubles single quotes for use inside a SQL string literal.
		private static string SqlEscape(string value)
		{
			// Doubling quotes keeps an apostrophe inside the SQL literal; null becomes an empty
			// string.
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
