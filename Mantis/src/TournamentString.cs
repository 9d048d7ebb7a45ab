/*
 * Builds an XML report of a tournament under a root "trn" element from a series of Add calls.
 * Players, judges and penalties are appended to the XML at once, while matches are kept in a table
 * stamped with the current round counter and teams in a hashtable keyed by team ID. EndTournament
 * sets the root's settings attributes and then writes the team and round nodes, so GetValue gives
 * the full report only after it. Callers call EndRound between batches of AddMatch calls to move
 * matches into the next round.
 */
using System;
using System.Xml;
using System.Data;
using System.Collections;

namespace Mantis
{
	public class TournamentString
	{
		/// <summary>
		/// Written as the root's id attribute only in EndTournament.
		/// </summary>
		private string TournamentID;

		private XmlDocument report = null;
		private XmlElement root = null;
		private string TournamentName = "";
		/// <summary>
		/// Stamped on each match by AddMatch; starts at 1 and only EndRound changes it.
		/// </summary>
		private int roundno = 1;
		/// <summary>
		/// These public settings are read only in EndTournament, so they can be set any time before
		/// it.
		/// </summary>
		public int swissroundcount = 0;
		public int playoffsize = 0;
		public int AgeRestriction = 0;
		public bool HobbyLeague = false;
		public bool ParticipationOnly = false;
		public int TournamentType = 1;

		/// <summary>
		/// A team gathered before output; players holds player ID strings in the order added.
		/// </summary>
		class UploadTeam
		{
			public int ID;
			public string Name;
			public string Faction;
			public ArrayList players = new ArrayList();
		}
		private DataTable dt_matches = new DataTable("matches");
		/// <summary>
		/// Maps an int team ID to its UploadTeam; AddTeam and AddTeamMember fill it in either
		/// order.
		/// </summary>
		private Hashtable team_hash = new Hashtable();

		public TournamentString(string TID, string TournamentName)
		{
			report = new XmlDocument();
			root = report.CreateElement("trn");
			report.AppendChild(root);

			// reset round counter
			roundno = 1;

			TournamentID = TID;
			this.TournamentName = TournamentName;
			root.SetAttribute("name", this.TournamentName);

			// build up table for matches b/c they can be in random order
			dt_matches.Columns.Add("round", typeof(Int32));
			dt_matches.Columns.Add("p1", typeof(string));
			dt_matches.Columns.Add("p2", typeof(string));
			dt_matches.Columns.Add("mp", typeof(string));
		}

		/// <summary>
		/// Returns what has been built so far; team and round nodes exist only after EndTournament.
		/// </summary>
		public string GetValue()
		{
			return report.OuterXml;
		}

		/// <summary>
		/// The match is filed under the round current at the time of the call, with mp "1" for a
		/// win and "0" otherwise.
		/// </summary>
		public void AddMatch(string p1, string p2, bool win)
		{
			string mp;

			if (win)
				mp = "1";
			else
				mp = "0";

			dt_matches.Rows.Add(new object[] { roundno, p1, p2, mp});
		}

		/// <summary>
		/// Walks matches in row order and opens a new "rnd" element whenever the round differs from
		/// the previous row; rounds stamped 1,1,2 give two rounds with pp 1,2 and then 1. Grouping
		/// depends on AddMatch's counter never decreasing.
		/// </summary>
		private void GenerateMatches()
		{
			int currentround;
			// Starting at 0 means the first row, with round 1 or higher, always opens a round, so
			// round is set before the first AppendChild.
			int lastround = 0;
			int matchpos = 1;

			XmlElement round = null;
			foreach (DataRow row in dt_matches.Rows)
			{
				currentround = Utility.ConvertToInt(row["round"]);

				// if round dosn't match add new round
				if (currentround != lastround)
				{
					round = report.CreateElement("rnd");
					round.SetAttribute("num", currentround.ToString());
					report.DocumentElement.AppendChild(round);

					// reset match pos counter
					matchpos = 1;
				}

				// rebuild match node
				XmlElement match = report.CreateElement("m");
				// pp is the 1-based position of the match within its round.
				match.SetAttribute("pp", matchpos.ToString());
				match.SetAttribute("pid", row["p1"].ToString());
				match.SetAttribute("oid", row["p2"].ToString());
				match.SetAttribute("mp", row["mp"].ToString());


				// add match to round and round to report
				round.AppendChild(match);

				// increments
				matchpos++;
				lastround = currentround;
			}
			
		}
		/// <summary>
		/// Only advances the counter; no XML is written.
		/// </summary>
		public void EndRound()
		{
			// increment round number
			roundno++;
		}
		/// <summary>
		/// The element is named by judgetype and its attribute is judgetype plus "id", so a type
		/// "hj" gives an hj element with an hjid attribute.
		/// </summary>
		public void AddJudge(string judgeID, string judgetype)
		{
			// build the xml string element for judges
			string attr = judgetype + "id";
			XmlElement judge = report.CreateElement(judgetype);
			judge.SetAttribute(attr, judgeID);
			root.AppendChild(judge);
		}
		/// <summary>
		/// Appended at once, so players come before team and round nodes in the output.
		/// </summary>
		public void AddPlayer(string PlayerID, string FirstName, string LastName, string Faction, string GrandMeleePoints)
		{
			XmlElement player = report.CreateElement("p");
			player.SetAttribute("pid", PlayerID);
			player.SetAttribute("fn", FirstName);
			player.SetAttribute("ln", LastName);
			player.SetAttribute("faction", Faction);
			player.SetAttribute("grandmelee", GrandMeleePoints);
			root.AppendChild(player);
		}
		public void AddPenalty(int round, long sanctioningid, string playerid, string judgeid, int infractionid, int penaltytypeid, string penaltynote, DateTime penaltydate)
		{
			XmlElement ele = report.CreateElement("penalty");
			ele.SetAttribute("active_round", round.ToString());
			ele.SetAttribute("sanctioning_id", sanctioningid.ToString());
			ele.SetAttribute("player_id", playerid);
			ele.SetAttribute("judge_id", judgeid);
			ele.SetAttribute("infraction_id", infractionid.ToString());
			ele.SetAttribute("penalty_type_id", penaltytypeid.ToString());
			ele.SetAttribute("penalty_note", penaltynote);
			ele.SetAttribute("penalty_date", Utility.ConvertToShortDateTimeString(penaltydate));

			root.AppendChild(ele);
		}

		public void EndTournament(bool boolTournamentClosed, string strHigherLevelRequested, string user_login)
		{
			// Shadows the field; both refer to the same document element.
			XmlElement root = report.DocumentElement;
			root.SetAttribute("cvaluereq", "false");
			// Lower-cased to "true" or "false", while hobby and participation keep bool's "True"
			// or "False".
			root.SetAttribute("close", boolTournamentClosed.ToString().ToLower());
			root.SetAttribute("id", TournamentID);
			root.SetAttribute("playoffsize", playoffsize.ToString());
			root.SetAttribute("swissroundcount", swissroundcount.ToString());
			root.SetAttribute("tiebreakermethod", PlayerList.TIEBREAKER_VERSION);
			root.SetAttribute("version", Globals.CurrentVersion.ToString());
			root.SetAttribute("age", AgeRestriction.ToString());
			root.SetAttribute("hobby", HobbyLeague.ToString());
			root.SetAttribute("participation", ParticipationOnly.ToString());
			root.SetAttribute("tournamenttype", TournamentType.ToString());
			// The login is stored only in the form returned by Security.EncryptUserId.
			string enc = Security.EncryptUserId(user_login);
			root.SetAttribute("userid", enc);
			Security.Decrypt(enc);

			// finish up root elements
			GenerateTeams();
			GenerateMatches();
		}
		private void GenerateTeams()
		{
			// generate and hook up teams
			foreach(int key in team_hash.Keys)
			{
				UploadTeam team = (UploadTeam)team_hash[key];

				// manual gen of team node
				XmlElement team_ele = report.CreateElement("team");
				team_ele.SetAttribute("name", team.Name);
				team_ele.SetAttribute("id", team.ID.ToString());
				team_ele.SetAttribute("faction", team.Faction);

				foreach (string player_id in team.players)
				{
					XmlElement player = report.CreateElement("p");
					player.SetAttribute("pid", player_id);
					team_ele.AppendChild(player);
				}

				root.AppendChild(team_ele);
			}
		}

		/// <summary>
		/// Re-adding an existing ID replaces its name and faction but keeps its member list.
		/// </summary>
		public void AddTeam(int id, string team_name, string faction)
		{
			// first check if we have this team 
			if (team_hash.ContainsKey(id))
			{
				// update
				UploadTeam team = (UploadTeam)team_hash[id];
				team.Name = team_name;
				team.Faction = faction;
			}
			else
			{
				// new
				UploadTeam team = new UploadTeam();
				team.ID = id;
				team.Name = team_name;
				team.Faction = faction;

				team_hash.Add(id, team);
			}
		}
		/// <summary>
		/// A member may arrive before its team; the team then gets the name "n/a" and no faction
		/// until AddTeam sets them.
		/// </summary>
		public void AddTeamMember(int id, string player_id)
		{
			// first check if we have this team 
			if (team_hash.ContainsKey(id))
			{
				// update
				UploadTeam team = (UploadTeam)team_hash[id];
				team.players.Add(player_id);
			}
			else
			{
				// new team with bogus team name
				UploadTeam team = new UploadTeam();
				team.ID = id;
				team.Name = "n/a";
				team.players.Add(player_id);

				team_hash.Add(id, team);
			}
		}
	}
}
