/*
 * Models a tournament entrant and an event judge. PlayerClass derives its scores from its list of
 * MatchResult records. It reads the active round, the playoff count and the outstanding match
 * count from Globals.CurTournament, so that tournament must be set before the scoring properties
 * mean anything. CalcTB3 must run for every player before any CalcTB1, and CalcTB1 for every
 * player before any CalcTB2, because each pass sums a value that the previous pass stored on the
 * opponents. The nested comparer classes wrap the Compare methods for non-generic sorting, and
 * FitName shrinks a display name to a character or pixel budget. SaveToDB and Load move a player's
 * row through Globals.DBT, and Judge holds a judge's identifier and name and sorts by either.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Mantis
{
	/// <summary>
	/// The player class is used in pairings.
	/// </summary>
	[Serializable]
	public class PlayerClass : BaseEnrolleeClass, IComparable
	{
		/// <summary>
		/// Backing store for ID. The setter upper-cases every value, so an ID assigned as "bye"
		/// still matches the "BYE" checks below. Assigning null throws from ToUpper.
		/// </summary>
		private string _id;
		public override string ID
		{
			get { return _id; }
			set	{ _id = value.ToUpper(); }
		}
		/// <summary>
		/// "BYE", "?" and "??" are placeholder IDs used in pairings. IsReal is true only when the
		/// ID is none of the three.
		/// </summary>
		public override bool IsBye
		{
			get { return ID == "BYE"; }
		}
		public override bool IsUndet1
		{
			get { return ID == "?"; }
		}
		public override bool IsUndet2
		{
			get { return ID == "??"; }
		}
		public bool IsReal
		{
			get { return !IsBye && !IsUndet1 && !IsUndet2; }
		}
		
		public bool HasTempID()
		{
			return Globals.PID.IsTempID(this.ID);
		}
		/// <summary>
		/// Holds the player's first name
		/// </summary>
		public string FirstName = "";

		/// <summary>
		/// Holds the player's character lastname
		/// </summary>	
		public string LastName = "";
		private string _faction = "";
		public override string Faction
		{
            get 
            { 
                return _faction; 
            }
            set 
            {
                _faction = value;
            }
		}

		/// <summary>
		/// Counts one point for each qualifying match plus that match's games won. For example,
		/// playoff matches with GamesWon 2 and 1 give (1+2)+(1+1)=5. A match qualifies when the
		/// tournament has playoffs and the match round is at or after the active round, or always
		/// in a single-elimination event. Returns 0 when there is no current tournament.
		/// </summary>
		public override int PlayoffPoints
		{
			get
			{
				if (Globals.CurTournament == null)
					return 0;

				int points = 0;
				foreach (MatchResult res in Matches)
				{
					if ((res.Round >= Globals.CurTournament.ActiveRound && Globals.CurTournament.PlayoffCount > 0) ||
						Globals.CurTournament.IsSingleElim)
					{
						points++;
						points += res.GamesWon;
					}
				}
				return points;
			}
		}

		/// <summary>
		/// Sums GamesWon over rounds before the active round. The active round counts only once no
		/// matches are outstanding and there are no playoffs, so a round still in play adds
		/// nothing. Returns 0 with no current tournament.
		/// </summary>
		public override int MatchPts
		{
			get
			{
				if (Globals.CurTournament == null)
					return 0;

				int points = 0;
				foreach (MatchResult res in Matches)
				{
					if (res.Round < Globals.CurTournament.ActiveRound || 
						(Globals.CurTournament.outstandingMatches == 0 && Globals.CurTournament.PlayoffCount == 0))
						points += res.GamesWon;
				}
				return points;
			}
		}

		/// <summary>
		/// Same sum without the completion exception, so the active round never counts. It reads
		/// Globals.CurTournament with no null check, so a current tournament must exist.
		/// </summary>
		public override int MatchPtsExceptThisRound
		{
			get
			{
				int points = 0;
				foreach (MatchResult res in Matches)
				{
					if (res.Round < Globals.CurTournament.ActiveRound)
						points += res.GamesWon;
				}
				return points;
			}
		}

		/// <summary>
		/// Holds the player's birthdate
		/// </summary>	
		public DateTime BirthDay = DateTime.MinValue;

		/// <summary>
		/// Whole years from the birthdate up to today's date, as the age-group standings count it
		/// </summary>
		public int Age
		{
			get
			{
				int age = DateTime.Today.Year - BirthDay.Year;
				return BirthDay.AddYears(age) > DateTime.Today ? age - 1 : age;
			}
		}

		/// <summary>
		/// Holds the seat that a players was assigned in the drafting seat assignment.
		/// Or if the seat was drafted, it holds the final draft seat
		/// </summary>	
		public int   DraftSeat = 0;

		/// <summary>
		/// Indicates if the is a 'local' player. Local players are those that are a part of the stored player
		/// table and are found in the local store player/character database.
		/// A non-local player if generally loaded from a network.
		/// </summary>
		public bool localPlayer = true;

		/// <summary>
		/// Indicates the order in which players should be printed,
		/// after randomly swapping two players at the table...this is sometimes needed to make sure
		/// two people from the same store do not play each other multiple days.
		/// </summary>		
		public Int32 printTable = 0;

		/// <summary>
		/// zero arg constructs
		/// </summary>
		public PlayerClass()
		{
		}

		/// <summary>
		/// The ID goes through the upper-casing setter, so pID must not be null.
		/// </summary>
		public PlayerClass(string pID)
		{
			ID = pID;
		}


		public PlayerClass(string pID, string firstname, string lastName) 
		{
			ID		 = pID;
			FirstName = firstname;
			LastName = lastName;
		}

		public PlayerClass(simplePlayerInfo source)
		{
			ID = source.ude;
			FirstName = source.firstname;
			LastName = source.lastname;
			Amateur = source.amateur;
			BirthDay = source.birthdate;
			Faction = source.faction;
			Honor = source.honor;
		}

		/// <summary>
		/// Goes through Copy, so the new player gets its own MatchResult objects, and later edits
		/// to one player's results leave the other's untouched.
		/// </summary>
		public PlayerClass(PlayerClass source)
		{
			Copy(source);
		}

		/// <summary>
		/// COPY a generic enrolleee class into a player class
		/// </summary>
		/// <param name="source"></param>
		public override void Copy(BaseEnrolleeClass source)
		{
			// The check compares exact types, so a subclass instance, like any other type, leaves
			// this object unchanged.
			if (source.GetType() != typeof(PlayerClass))
				return;

			PlayerClass ps = (PlayerClass)source;
			
			ID		 = ps.ID;
			FirstName = ps.FirstName;			
			LastName = ps.LastName;
			// Matches is rebuilt from new MatchResult instances instead of sharing the source's
			// objects. AddOpp updates records in place, so sharing them would change the source
			// too.
			Matches	 = new ArrayList(ps.Matches.Count);
			foreach(MatchResult mr in ps.Matches)
				Matches.Add(new MatchResult(mr.OppID, mr.GamesWon, mr.GamesLost, mr.PodGroup, mr.Round, mr.Table));

			Tiebreaker1 = ps.Tiebreaker1;
			Tiebreaker2 = ps.Tiebreaker2;
			Tiebreaker3 = ps.Tiebreaker3;
			DropRound = ps.DropRound;
			IsPaired = ps.IsPaired;

			DraftPod = ps.DraftPod;
			DraftSeat = ps.DraftSeat;
			localPlayer = ps.localPlayer;
			printTable = ps.printTable;
            Amateur = ps.Amateur;
			BirthDay = ps.BirthDay;
			Honor= ps.Honor;
			FixedSeat = ps.FixedSeat;
			Faction = ps.Faction;
		}

		/// <summary>
		/// Removes a pairing from the matches array
		/// </summary>
		/// <param name="match"></param>
		public override void RemoveMatchResult(Matchup match)
		{
			// Matching records are gathered first and removed afterwards, because removing from an
			// ArrayList inside its foreach throws InvalidOperationException. Every record with the
			// matchup's round and table is removed, not only the first.
			ArrayList remove_list = new ArrayList();

			foreach (MatchResult mr in Matches)
			{
				if (mr.Round == match.round && 
					mr.Table == match.table)
				{
					remove_list.Add(mr);
					continue;
				}
			}

			foreach(Object o in remove_list)
				Matches.Remove(o);

			remove_list.Clear();
		}

		/// <summary>
		/// Removes any pairings that involve a specific round
		/// </summary>
		/// <param name="round"></param>
		public void RemoveMatchResult(int round)
		{
			// Same two-pass removal, dropping every record of the round whatever its table.
			ArrayList remove_list = new ArrayList();

			foreach (MatchResult mr in Matches)
			{
				if (mr.Round == round) 
				{
					remove_list.Add(mr);
					continue;
				}
			}

			foreach(Object o in remove_list)
				Matches.Remove(o);

			remove_list.Clear();
		}


		public override void AddOpp(MatchResult mr)
		{
			AddOpp(mr, false);
		}

		/// <summary>
		/// Adds an opponent match result to the internal matches array.
		/// </summary>
		/// <param name="mr"></param>
		/// <param name="append"></param>
		public override void AddOpp(MatchResult mr, bool append)
		{
			// With append set, mr is added even when a record for the same round and table already
			// exists, so the list can then hold both.
			if (append)
			{
				Matches.Add(mr);
				return;
			}

			// Otherwise a record with the same round and table is updated in place (games,
			// opponent and pod group), and mr itself is not stored. Only when no record matches is
			// mr added.
			bool found = false;
			foreach (MatchResult rec in Matches)
				if (rec.Round == mr.Round && rec.Table == mr.Table)
				{
					found = true;
					rec.GamesLost = mr.GamesLost;
					rec.GamesWon = mr.GamesWon;
					rec.OppID = mr.OppID;
					rec.PodGroup = mr.PodGroup;
				}

			if (!found)
				Matches.Add(mr);
		}
		
		
		/// <summary>
		/// An opponent counts as already played only within the tournament's current pod group. A
		/// meeting in another pod group returns false.
		/// </summary>
		public override bool HasPlayed(string opp_id)
		{
			foreach(MatchResult p in this.Matches)			
				if (p.OppID == opp_id &&
					p.PodGroup == Globals.CurTournament.CurrentPodGroup)
					return true;				

			return false;
		}

		// If the total log falls below -3 then we wack it back to -3.
		
		public override void CalcTB3()
		{
			// All four tiebreakers are zeroed here, which is what lets CalcTB1 later add into
			// Tiebreaker1 from zero. This must therefore run for every player before CalcTB1.
			Tiebreaker0 = 0;
			Tiebreaker1 = 0;
			Tiebreaker2 = 0;
			Tiebreaker3 = 0;

			// Rounds are counted by the same rule as MatchPts. Tiebreaker0 becomes match wins
			// minus match losses, and draws change nothing. Each loss also adds the square of its
			// round to Tiebreaker3, so losses in rounds 1 and 3 give 1+9=10.
			foreach (MatchResult res in Matches)
			{
				if (res.Round < Globals.CurTournament.ActiveRound || 
					(Globals.CurTournament.outstandingMatches == 0 && Globals.CurTournament.PlayoffCount == 0)) 
				{
					if (res.GamesWon > res.GamesLost)
						Tiebreaker0++;

					if (res.GamesWon < res.GamesLost) 
					{
						Tiebreaker0--;
						Tiebreaker3 += res.Round * res.Round;
					}
				}
			}
			// For example, 1 win and 6 losses gives -5, which is stored as -3.
			if (Tiebreaker0 < -3) Tiebreaker0 = -3;
		}

		public override void CalcTB1(Object source_list)
		{
			// Only an exact PlayerList is accepted. Anything else returns with no change.
			if (source_list.GetType() != typeof(PlayerList))
				return;

			PlayerList lp = (PlayerList)source_list;
		
			Tiebreaker2 = 0;

			// Adds each counted opponent's Tiebreaker0 into Tiebreaker1, so CalcTB3 must already
			// have run for every opponent. An opponent ID that PlayerList.Find does not return
			// contributes nothing.
			foreach (MatchResult res in Matches)
			{
				if (res.Round < Globals.CurTournament.ActiveRound || 
					(Globals.CurTournament.outstandingMatches == 0 && Globals.CurTournament.PlayoffCount == 0)) 
				{
					PlayerClass opp = lp.Find(res.OppID);
					if (opp != null)
						Tiebreaker1 = Tiebreaker1 + opp.Tiebreaker0;
				}
			}
		}

		public override void CalcTB2(Object source_list)
		{
			if (source_list.GetType() != typeof(PlayerList))
				return;

			PlayerList lp = (PlayerList)source_list;
		
			Tiebreaker2 = 0;
			// Sums the counted opponents' Tiebreaker1, so CalcTB1 must have finished for every
			// player first. For example, opponents with Tiebreaker1 of 2 and -1 give Tiebreaker2 =
			// 1.
			foreach (MatchResult res in Matches)
			{
				if (res.Round < Globals.CurTournament.ActiveRound || 
					(Globals.CurTournament.outstandingMatches == 0 && Globals.CurTournament.PlayoffCount == 0)) 
				{
					PlayerClass opp = lp.Find(res.OppID);
					if (opp != null)
						Tiebreaker2 = Tiebreaker2 + opp.Tiebreaker1;
				}
			}
		}

		/// <summary>
		/// Queries the distinct player IDs starting with ATMP that are entered in a tournament
		/// whose SanctionFlag is 1. It returns the number that load_records reports and closes the
		/// record set before returning.
		/// </summary>
		public static int GetTempPlayerIdCount()
		{
			int mycount = 0;

			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			sql.Append("Select distinct p.PlayerId from Player p, TournamentPlayer tp, Tournament t");								
			sql.Append(" where p.PlayerId like 'ATMP%'");
			sql.Append(" and p.PlayerID = tp.PlayerID");
			sql.Append(" and t.TournamentID = tp.TournamentID");
			sql.Append(" and t.SanctionFlag = 1");
			
			mycount = Globals.DBT.load_records(sql.ToString());
			Globals.DBT.CloseRecordSet();
			
			return mycount;
		}
		
		/// <summary>
		/// Overridden toString() method for the player class
		/// </summary>
		/// <returns></returns>
		public override String ToString()
		{
			// A ResourceManager is built on every call. Both "?" and "??" map to the same
			// localized text.
			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang", System.Reflection.Assembly.GetAssembly(typeof(MantisMainForm)));
			Globalize lang = new Globalize(resManager);

			String myString = "";
			switch (ID)
			{
				case ("BYE"): myString = lang.GetString("pairings_bye"); break;
				case ("?"):	myString = lang.GetString("pairings_undet"); break;
				case ("??"): myString = lang.GetString("pairings_undet"); break;
				default: 
					string HonorString = Globals.FormatHonorRating(Honor);
					string FactionString = Globals.FormatFaction(Faction);
					string ProString = "";
					if (Globals.ShowProFlag && Pro)
						ProString = "*";

					// A real player prints as "Last, First", then an asterisk when ShowProFlag is
					// on and the player is Pro, then the formatted faction and honor strings.
					myString = String.Format("{0}, {1}{2}{3}{4}", LastName, FirstName, ProString, FactionString, HonorString);
					break;
			} //switch
			return myString;
		}
	
		/// <summary>
		///	Returns a neat table name based upon the amount of space allotted
		/// </summary>
		/// <param name="max_characters"></param>
		/// <returns></returns>
		public override String FitName(int max_characters)
		{
			// The result is padded with spaces up to max_characters. PadRight never shortens, so a
			// result longer than the budget keeps its length.
			StringBuilder strn = new StringBuilder();

			string sep			= ", ";
			string eliminate	= "...";
			string ProString	= Globals.ShowProFlag && Pro ? "*" : "";
			string HonorString	= Globals.FormatHonorRating(Honor);
			string FactionString = Globals.FormatFaction(Faction);

			// if we don't have both first and last names then use whichever one we have

			if ((FirstName.Length == 0) || 
				(LastName.Length == 0)) 
			{
				string name = FirstName.Length > 0 ? FirstName : LastName;

				// When the single name plus its suffixes is too long, the name is cut to leave
				// room for "..." and the suffixes, keeping at least one character. For example,
				// "Abcdefghij" with no suffixes and a maximum of 8 keeps 8-3=5 characters:
				// "Abcde...".
				if (name.Length + ProString.Length + FactionString.Length + HonorString.Length > max_characters) 
				{
					string[] states = { name.Substring(0, Math.Max(1, max_characters - eliminate.Length - ProString.Length - FactionString.Length - HonorString.Length)),
										eliminate,
										ProString,
										FactionString,
										HonorString
									  };

					strn.AppendFormat("{0}{1}{2}{3}{4}", states);
				} 
				else 
				{
					strn.AppendFormat("{0}{1}{2}{3}", name, ProString, FactionString, HonorString);
				}
			} 
			else if (LastName.Length + sep.Length + FirstName.Length + ProString.Length + FactionString.Length + HonorString.Length <= max_characters) 
			{
				// Everything fits, so "Last, First" and the suffixes are used unchanged.
				string[] states = { LastName,
									sep,
									FirstName,
									ProString,
									FactionString,
									HonorString
								  };

				strn.AppendFormat("{0}{1}{2}{3}{4}{5}", states);
			} 
			else 
			{
				// tempstrnlen is the room left for the last name: the smaller of the budget minus
				// the separator and one initial, or the whole last name, less the suffixes. For
				// example, last "Abcdefghijkl" (12), first "Mn", no suffixes and a maximum of 10
				// give min(10-2-1, 12)=7.
				int tempstrnlen = Math.Min(max_characters - sep.Length - 1, LastName.Length) - ProString.Length - FactionString.Length - HonorString.Length;

				// The last name is longer than its room, so it is cut and followed by "...", the
				// separator and the first initial. With the example, 7-3=4 characters give
				// "Abcd..., M", exactly 10 characters.
				if (LastName.Length > tempstrnlen) 
				{
					strn.Append(LastName.Substring(0, Math.Max(1, tempstrnlen - eliminate.Length - ProString.Length - FactionString.Length - HonorString.Length)));
					strn.Append(eliminate);
					strn.Append(sep);
					strn.Append(FirstName.Substring(0, 1));
					strn.Append(ProString);
					strn.Append(FactionString);
					strn.Append(HonorString);
				} 
				else if (LastName.Length + sep.Length + eliminate.Length - ProString.Length - FactionString.Length < max_characters)
				{
					// The whole last name fits, so the first name is cut to the remaining room,
					// keeping at least one character, and "..." follows it.
					strn.Append(LastName);
					strn.Append(sep);
					strn.Append(FirstName.Substring(0, Math.Max(1,
						(max_characters - LastName.Length - sep.Length - eliminate.Length - ProString.Length - FactionString.Length - HonorString.Length))));
					strn.Append(eliminate);
					strn.Append(ProString);
					strn.Append(FactionString);
					strn.Append(HonorString);

				} 
				else 
				{
					// The last fallback keeps the whole last name and as much of the first name as
					// the arithmetic allows (at least one character), with no ellipsis.
					strn.Append(LastName);
					strn.Append(sep);
					strn.Append(FirstName.Substring(0, Math.Max(1,
						(max_characters - LastName.Length - sep.Length - ProString.Length - FactionString.Length - HonorString.Length))));
					strn.Append(ProString);
					strn.Append(FactionString);
					strn.Append(HonorString);							
				}
			}

			return strn.ToString().PadRight(max_characters, ' ');
		}


		/// <summary>
		/// Asks the character-count FitName for one fewer character on each pass until
		/// Graphics.MeasureString reports a width within print_width in the given font.
		/// </summary>
		public override string FitName(float print_width, Graphics g, Font f)
		{
			string sep = ", ";

			string ProString = Globals.ShowProFlag && Pro ? "*" : "";
			string FactionString = Globals.FormatFaction(Faction);
			string HonorString = Globals.FormatHonorRating(Honor);

			// The starting count is the full untrimmed length. For example, "Abcde" and "Fgh" with
			// no suffixes start at 5+2+3=10.
			int start = LastName.Length + sep.Length + FirstName.Length + ProString.Length + FactionString.Length + HonorString.Length;

			string target = FitName(start);
			while(g.MeasureString(target, f).Width > print_width && start > 0)
				target = FitName(--start);
			return target;
		}

		public void SaveToDB()
		{
			// Placeholder IDs are never written to the player table.
			if (ID == "BYE") return;
			if (ID == "?") return;
			if (ID == "??") return;

			string sql = String.Format("select namefirst from player where playerid = '{0}'", Globals.DBOut(ID));
			string res = "";

			// Looks for an existing row first, so one call either updates or inserts. The record
			// set is closed before the write runs.
			int count = Globals.DBT.load_records(sql);
			int islocal = (localPlayer) ? 1 : 0;
			int isamateur = (Amateur) ? 1: 0;
			Globals.DBT.CloseRecordSet();

			// One array feeds both statements by position: {0} the ID, {1} and {2} the names, {3}
			// IsLocal and {4} Amateur as 1 or 0, {5} the birth date as a short date string, and
			// {6} honor.
			object[] bindvars = { 
									Globals.DBOut(ID),
									Globals.DBOut(FirstName, Globals.CONST.DBLEN.Player.FirstName),
									Globals.DBOut(LastName, Globals.CONST.DBLEN.Player.LastName),
									islocal,
									isamateur,
									Utility.ConvertToShortDateTimeString(BirthDay),
									Honor
								};
			if (count > 0) 				
				res = String.Format("update player set namefirst = '{1}', namelast = '{2}', IsLocal = {3}, Amateur = {4}, birthdate = '{5}', honor = {6} where playerid = '{0}'", bindvars);
			else 
				res = String.Format("insert into player (playerid, namefirst, namelast, IsLocal, Amateur, birthdate, honor) values ('{0}', '{1}', '{2}', {3}, {4}, '{5}', {6})", bindvars);

			Globals.DBT.process_SQL(res);
		}

		// busts the player field into the current class
		public bool Load()
		{
			// Returns true when a row was read from player or, failing that, from GlobalPlayer. If
			// neither has a row, the fields stay as they were and it returns false.
			bool success = false;
			Object value = null;

			string sql = String.Format("select * from player where playerid = '{0}'", Globals.DBOut(ID));
			if (Globals.DBT.load_records(sql) > 0) 
			{
				// Each read_field call reuses value and supplies a default (empty, 1 or 0) for a
				// missing field. IsLocal and Amateur become true only when the stored value
				// converts to 1.
				Globals.DBT.read_field("namefirst", ref value, "");
				FirstName = value.ToString();
				Globals.DBT.read_field("namelast", ref value, "");
				LastName = value.ToString();
				Globals.DBT.read_field("IsLocal", ref value, 1);
				localPlayer = (Utility.ConvertToInt(value, 1) == 1);
				Globals.DBT.read_field("Amateur", ref value, 1);
				Amateur = (Utility.ConvertToInt(value, 1) == 1);
				Globals.DBT.read_field("birthdate", ref value, "");
				BirthDay = Utility.ConvertToDateTime(value);
				Globals.DBT.read_field("honor", ref value, 0);
				Honor = Utility.ConvertToInt(value);
				success = true;
			} 
			else 
			{
				// Load from the Global Player Table
				// Import what data is there, save the player record to the local DB, and 
				// then reload.  This attempts to put the SaveToDB OUTSIDE of the read result
				// set overlap loop.

				sql = String.Format("Select NameFirst,NameLast from GlobalPlayer where PlayerID = '{0}'", Globals.DBOut(ID));
				Globals.DBT.CloseRecordSet();
				if (Globals.DBT.load_records(sql) != 0) 
				{
					Globals.DBT.read_field("NameFirst", ref value, "");
					FirstName = value.ToString();
					Globals.DBT.read_field("NameLast", ref value, "");
					LastName = value.ToString();
					// A player found only in GlobalPlayer gets just the two names, is marked local
					// and is written to player by SaveToDB. The next Load then takes the first
					// branch.
					localPlayer = true;
					success = true;
					SaveToDB();
				}
			}
			Globals.DBT.CloseRecordSet();
			return success;
		}
		
		/// <summary>
		/// Writes FixedSeat as AssignedSeat on this player's row for the given tournament. Being an
		/// UPDATE, it creates no row when none exists.
		/// </summary>
		public override void SaveAssignedSeat(string TournamentID)
		{
			string update = String.Format("Update TournamentPlayer set AssignedSeat = {0} where PlayerID = '{1}' and TournamentID = '{2}'",
											this.FixedSeat, Globals.DBOut(this.ID), Globals.DBOut(TournamentID));
											
			Globals.DBT.process_SQL(update);			
		}

		/// <summary>
		/// Each nested comparer casts both objects to PlayerClass outside the try, so a
		/// non-PlayerClass element throws InvalidCastException. An ArgumentException from the
		/// comparison itself is swallowed, and the pair is treated as equal.
		/// </summary>
		public class PlayerClassComparerUde : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.CompareUde(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}


		public class PlayerClassComparerRank : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{				
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.CompareRank(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}

		public class PlayerClassComparerTeams : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{				
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					 
					// Orders by team ID and, within one team, by name. GetTeamByPlayer must return
					// a team for both players.
					TeamClass t1 = Globals.CurTournament.GetTeamByPlayer(p1.ID);
					TeamClass t2 = Globals.CurTournament.GetTeamByPlayer(p2.ID);
					if (t1.ID == t2.ID)
						return p1.CompareName(p2);
					else
						return t1.ID.CompareTo(t2.ID);
								
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}

		public class PlayerClassComparerLastName : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.CompareName(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}

		}

		public class PlayerClassComparerPrintTable : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.ComparePrintTable(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}

		public class PlayerClassComparerPodPlayTableOrder : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.ComparePodPlayTableOrder(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}

		public class PlayerClassComparerPodSeat : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.ComparePodSeat(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}

		public class PlayerClassComparerGrandMeleePoints : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				PlayerClass p1 = (PlayerClass)o_1;
				PlayerClass p2 = (PlayerClass)o_2;
				return Compare(p1, p2);
			}

			public int Compare(PlayerClass p1, PlayerClass p2)
			{
				try 
				{
					return p1.CompareGrandMeleePoints(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}


		public int CompareUde(object obj) {
			PlayerClass p2 = (PlayerClass)obj;
			return this.CompareUde(p2);
		}

		/// <summary>
		/// compares two player classes by their ude
		/// </summary>
		/// <param name="p2"></param>
		/// <returns></returns>
		public int CompareUde(PlayerClass p2) {
			int con = 0;

			try 
			{
				// The operands are reversed (p2 against this), so a sort with this comparer puts
				// IDs in descending order. Any exception, such as one from a null p2, yields 0.
				return p2.ID.CompareTo(this.ID);
			} 
			catch(Exception) 
			{
				// this actually happens when the comparinator is null
			}
			return con;
		}


		/// <summary>
		/// Compares two players by their table ranking points
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public override int CompareRank(Object source) 
		{
			// A source that is not exactly a PlayerClass compares equal.
			if (source.GetType() != typeof(PlayerClass))
				return 0;

			PlayerClass p2 = (PlayerClass)source;

			int con = 0;
			try 
			{
				// The keys are tried in turn: playoff points, match points, Tiebreaker1,
				// Tiebreaker2, then Tiebreaker3. Each returns p2's value minus this one's, so
				// larger values sort first. For example, equal playoff points with match points 9
				// here and 6 on p2 return -3, putting this player ahead. PlayoffPoints and
				// MatchPts are recomputed from Matches on each access.
				if (p2.PlayoffPoints == this.PlayoffPoints)
				if (p2.MatchPts == this.MatchPts)
				if (p2.Tiebreaker1 == this.Tiebreaker1)
				if (p2.Tiebreaker2 == this.Tiebreaker2)
				return p2.Tiebreaker3 - this.Tiebreaker3;
				else
				return p2.Tiebreaker2 - this.Tiebreaker2;
				else
				return p2.Tiebreaker1 - this.Tiebreaker1;
				else
				return p2.MatchPts - this.MatchPts;
				else
				return p2.PlayoffPoints - this.PlayoffPoints;
			} 
			catch (ArgumentException e) 
			{
				string msg = e.Message;
				// this actually happens when the comparinator is null
			}
			return con;
		}
	

		/// <summary>
		/// Compares two players by their last name then first name...
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public override int CompareName(Object source)
		{
			if (source.GetType() != typeof(PlayerClass))
				return 0;

			PlayerClass p2 = (PlayerClass)source;
			int diff = 0;
			try 
			{	
				// Last name, then first name, then ID, each compared with String.CompareTo, which
				// is culture-sensitive. A later step runs only when the earlier ones were equal,
				// so any exception yields 0.
				diff = this.LastName.CompareTo(p2.LastName);
				if (diff == 0) 
				{
					diff = this.FirstName.CompareTo(p2.FirstName);
					if (diff == 0) 
					{
						diff = this.ID.CompareTo(p2.ID);
					}
				}
			} 
			catch(Exception) 
			{
				// this actually happens when the comparinator is null
			}
			return diff;
		}

		/// <summary>
		/// compares two player classes by the printTable field.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int ComparePrintTable(object obj) {
			PlayerClass p2 = (PlayerClass)obj;
			return this.ComparePrintTable(p2);
		}

		public int ComparePrintTable(PlayerClass p2) {
			int con = 0;

			try {
				// Ascending by printTable.
				con = this.printTable.CompareTo(p2.printTable);
			} catch(Exception) {
			}

			return con;
		}

		/// <summary>
		/// Sorts the players by their draft seat and then their draft pod
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int ComparePodPlayTableOrder(object obj) 
		{
			PlayerClass p2 = (PlayerClass)obj;
			return this.ComparePodPlayTableOrder(p2);
		}

		public int ComparePodPlayTableOrder(PlayerClass p2) 
		{
			// Draft seat first and pod second, both ascending.
			int con = DraftSeat - p2.DraftSeat;															
			if (con == 0)
				con = DraftPod - p2.DraftPod;

			return con;
		}


		/// <summary>
		/// Sorts the players by their draft pod and then their draft seat
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int ComparePodSeat(object obj) 
		{
			PlayerClass p2 = (PlayerClass)obj;
			return this.ComparePodSeat(p2);
		}

		public int ComparePodSeat(PlayerClass p2) 
		{
			// Draft pod first and seat second, both ascending.
			int con = DraftPod - p2.DraftPod;															
			if (con == 0)
				con = DraftSeat - p2.DraftSeat;
									
			return con;
		}

		/// <summary>
		/// Sorts the players by GrandMeleePoints
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareGrandMeleePoints(object obj) 
		{
			PlayerClass p2 = (PlayerClass)obj;
			return this.CompareGrandMeleePoints(p2);
		}

		public int CompareGrandMeleePoints(PlayerClass p2) 
		{		
			// Higher GrandMeleePoints sort first.
			return p2.GrandMeleePoints - GrandMeleePoints;
		}

		/// <summary>
		/// The default IComparable order, which ArrayList.Sort uses without a comparer, is by name.
		/// </summary>
		public int CompareTo(object source)
		{
			return CompareName(source);
		}

	}

	/// <summary>
	/// A judge listed for the event, keyed by UDE. HJ adds a localized prefix in ToString.
	/// </summary>
	class Judge : IComparable 
	{
		public string UDE = "";
		public string Name = null;
		public bool HJ = false;
		public bool TO = false;		
		
		public Judge() {}
		public Judge(string UDE)
		{
			this.UDE = UDE;
		}
		
		public Judge(string UDE, string Name)
		{
			this.UDE = UDE;
			// A null or empty name leaves Name null, which ToString and CompareName treat
			// specially.
			if (Name != null && Name.Length > 0)
			{
				this.Name = Name;
			}
		}

		public override string ToString()
		{
			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang", System.Reflection.Assembly.GetAssembly(typeof(TournamentSetupForm)));
			Globalize lang	= new Globalize(resManager);

			// With HJ set, the text starts with the localized prefix and a space, then UDE, then "
			// - Name" when a name is present.
			string HJString = String.Format("{0} ", lang.GetString("tourn_setup_hj_prefix"));

			if (Name == null || Name.Length == 0)
				return String.Format("{0}{1}", HJ ? HJString : "", UDE);
			else 
				return String.Format("{0}{1}{2}", HJ ? HJString : "", UDE, (Name == null) ? "" : String.Format(" - {0}", Name));
		}

		public int CompareTo(object x)
		{
			Judge j2 = (Judge)x;
			return this.CompareTo(j2);
		}

		public int CompareTo(Judge x)
		{
			// The default order is by UDE, culture-sensitive.
			return this.UDE.CompareTo(x.UDE);
		}

		public int CompareName(object obj)
		{
			Judge j2 = (Judge)obj;
			return this.CompareName(j2);
		}

		public int CompareName(Judge j2)
		{		
			int con = 0;

			try 
			{
				// Name first, then UDE. A null Name on this judge makes the call throw, and the
				// catch returns 0. A null Name on j2 only sorts this judge after it.
				con = this.Name.CompareTo(j2.Name);
			
				if (con == 0)
					con = this.UDE.CompareTo(j2.UDE);
			} 
			catch(Exception) 
			{
				// this actually happens when the comparinator is null
			}
			return con;
		}

		/// <summary>
		/// Orders judges through CompareName, so by Name and then UDE. The casts sit outside the
		/// try, so a non-Judge element throws.
		/// </summary>
		public class IComparerLastName : IComparer 
		{
			public int Compare(Object o_1, Object o_2)
			{
				Judge ju1 = (Judge)o_1;
				Judge ju2 = (Judge)o_2;
				return Compare(ju1, ju2);
			}

			public int Compare(Judge p1, Judge p2)
			{
				try 
				{
					return p1.CompareName(p2);
				} 
				catch (ArgumentException e) 
				{
					string msg = e.Message;
				}
				return 0;
			}
		}
	}
}
