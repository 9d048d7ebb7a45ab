/*
 * Models one tournament team: a roster of PlayerClass entries padded with "BYE" placeholder
 * players, plus the team's match history and the points and tiebreakers derived from it. Load
 * reads the name and roster from the Team and TeamPlayers tables, and SaveToDB writes them back,
 * reusing a stored team with the same name and players when one exists. Every match result added
 * to the team is also passed to each roster player. Tiebreakers depend on call order across the
 * whole TeamList: CalcTB3 zeroes all four values and sets Tiebreaker0, then CalcTB1 reads
 * opponents' Tiebreaker0, then CalcTB2 reads opponents' Tiebreaker1. CompareRank and the nested
 * comparers then order teams by those results.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;

namespace Mantis
{
	/// <summary>
	/// Class representing a team in a magic tournament.
	/// </summary>
	public class TeamClass : BaseEnrolleeClass,IComparable
	{
		/// <summary>
		/// String of letters, suffixes such as "A" for various teams.
		/// </summary>
		private static String TEAM_POS_SUFFIX = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		/// <summary>
		/// If in a match with 2 or more teams from the same player, this field indicates which teamname column to print next to the player name.
		/// For instance, if a player is in 3 teams and the teams are named "Mantis", there are 3 copies printed on the result sheet named
		/// "Mantis", "Mantis (B)", and "Mantis (C)".
		/// </summary>
		public int team_position = 1;
		/// <summary>
		/// -1 marks a team not yet stored, which SaveToDB treats as new; 0 is the bye team and -2
		/// or -3 are the undetermined placeholders set by Load.
		/// </summary>
		private int _id = -1;
		private string _faction = "";
		/// <summary>
		/// Set true by Load for the special placeholder ids and by Lock and Delete; there is no
		/// setter.
		/// </summary>
		private bool locked = false;
		private string team_name = "";
		/// <summary>
		/// Holds PlayerClass objects in roster order; slots not yet filled hold "BYE" placeholder
		/// players, so the count usually equals the team size.
		/// </summary>
		private ArrayList players = new ArrayList();

		/// <summary>
		/// Constructor
		/// </summary>
		public TeamClass() {SetBlankTeam();}
		/// <summary>
		/// The size is TeamSizeMaximum when the current tournament is a team event, otherwise 3.
		/// </summary>
		private void SetBlankTeam()
		{
			int size=3;	// default team
			if ((Globals.CurTournament!=null)&&(Globals.CurTournament.IsTeamEvent))
			{
				size = Globals.CurTournament.TeamSizeMaximum;
			}
			SetBlankTeam(size);
		}
		/// <summary>
		/// Creates a new team full of blank players with the size passed.
		/// </summary>
		/// <param name="player_count"></param>
		public void SetBlankTeam(int player_count)
		{
			// Clearing first lets this reset an existing roster rather than append to it.
			players.Clear();
			for (int i=0;i<player_count;i++) 
			{
				// AddPlayer later replaces the first BYE slot whose first and last names are
				// empty.
				players.Add(new PlayerClass("BYE"));
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		public TeamClass(int id) {SetBlankTeam(); Load(id);}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		public TeamClass(string id) {SetBlankTeam(); Load(Utility.ConvertToInt(id));}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="source"></param>
		public TeamClass(TeamClass source) {SetBlankTeam(); Copy(source);}
		/// <summary>
		/// Copies the passed team into this team.
		/// </summary>
		/// <param name="source"></param>
		public override void Copy(BaseEnrolleeClass source)
		{
			// The check is on the exact type, so a subclass instance leaves this team unchanged.
			if (source.GetType()!=typeof(TeamClass)) {return;}
			TeamClass t = (TeamClass)source;
			this.DropRound = t.DropRound;
			this.ID = t.ID;
			this.locked = t.Locked;
			// New ArrayLists copy the lists but share the MatchResult and PlayerClass objects, so
			// adding or removing entries affects only this team while editing a shared object
			// affects both.
			this.Matches = new ArrayList(t.Matches);
			this.team_name = t.Name;
			this.players = new ArrayList(t.players);
			// Assigned through the property after the roster copy so every copied player also
			// receives the faction.
			Faction = t.Faction;
		}

		/// <summary>
		/// Compares two teams by ID, then by name, then by their rosters.
		/// </summary>
		/// <param name="obj">Team to compare against.</param>
		/// <returns>Integer less than 0 if this team sorts first, greater than 0 if it sorts after.</returns>
		public int CompareTo(object obj)
		{
			if (obj is TeamClass)
			{
				TeamClass t = (TeamClass)obj;
				// IDs are compared as strings, so "10" sorts before "9".
				if (ID==t.ID)
				{
					if (Name==t.Name)
					{
						// With both rosters empty the teams are equal; with one empty the count
						// difference puts the empty roster first.
						if ((PlayerCount==0)&&(t.PlayerCount==0)) {return 0;}
						if ((PlayerCount==0)||(t.PlayerCount==0)) {return PlayerCount-t.PlayerCount;}
						// Finds the first player of this team absent from the other roster and
						// compares it with the other team's player at the same index, clamped to
						// that roster's range; for example, a miss at i=2 against a two-player
						// roster compares with index 1.
						for (int i=0;i<PlayerCount;i++)
						{
							PlayerClass p = (PlayerClass)players[i];
							if (!t.HasPlayer(p.ID))
							{
								int j = Math.Max(0,Math.Min(i,t.PlayerCount-1));
								return p.CompareName(t.players[j]);
							}
						}
						// Every player here appears in the other roster, in any order, so the
						// teams compare equal.
						return 0;
					}
					return Name.CompareTo(t.Name);
				}
				return ID.CompareTo(t.ID);
			}
			throw new ArgumentException("object is not a TeamClass");
		}

		/// <summary>
		/// Gets or sets the team's faction.  Setting it also sets the faction of every player in the roster.
		/// </summary>
		public override string Faction
		{
			get {return _faction;}
			set
			{
				_faction = value;
				foreach (PlayerClass p in players) {p.Faction = _faction;}
			}
		}

		/// <summary>
		/// Gets whether the team's roster is locked.
		/// </summary>
		public bool Locked
		{
			get {return locked;}
		}

		/// <summary>
		/// Copies the player list from the passed team to this team.  Matches may exist for this team from a previous round; this should be preserved.
		/// </summary>
		/// <param name="team">Player list to copy.</param>
		public void CopyPlayers(TeamClass team)
		{
			// Only the roster is replaced; Matches is left untouched, and the PlayerClass objects
			// are shared with the source team rather than copied.
			players.Clear();
			for (int i=0;i<team.PlayerCount;i++)
			{
				players.Add(team.GetPlayer(i));
			}
		}
		/// <summary>
		/// Loads a team and its players from the database.
		/// </summary>
		public void Load(int id)
		{
			// The resource manager supplies localized display names for the placeholder teams.
			Globalize globalize;
			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang",typeof(MantisMainForm).Assembly);
			globalize = new Globalize(rm);
			// special cases
			if (id==0)
			{
				_id = id;
				this.Name = globalize.GetString("pairings_bye"); //"Bye";
				this.locked = true; // just to make sure it never changes
				return;
			}
			else if ((id==-2)||(id==-3))
			{
				_id = id;
				this.Name = globalize.GetString("pairings_undet"); //"Undetermined";
				this.locked = true; // just to make sure it never changes
				return;
			}
			else
			{
				// If no row matches, _id keeps its previous value (-1 from the constructors) and
				// the name stays empty.
				string Command = String.Format("Select TeamName, Locked, Active from Team where TeamID = {0}",id);
				if (Globals.DBT.load_records(Command)>0)
				{
					_id = id;
					object o=null;
					object val0 = 0;
					object val1 = 1;
					Globals.DBT.read_field("TeamName",ref o,"No Name"); this.team_name = o.ToString();
					Globals.DBT.read_field("Locked",ref o,val0); locked = (o.ToString()=="1");
					Globals.DBT.read_field("Active",ref o,val1); if (o.ToString()=="0") {locked = true;}
					// The team recordset is closed before the roster query reuses Globals.DBT.
					Globals.DBT.CloseRecordSet();
					// load players
					Command = String.Format("Select PlayerID from TeamPlayers where TeamID = {0} order by PlayerNumber",id);
					if (Globals.DBT.load_records(Command)>0)
					{
						// Player IDs are collected and the recordset closed before any player is
						// resolved, because the seat lookup below issues its own query through the
						// same Globals.DBT.
						ArrayList playernames = new ArrayList();
						bool bMore = true;
						while (bMore)
						{
							Globals.DBT.read_field("PlayerID",ref o,"");	playernames.Add(o);
							bMore = Globals.DBT.next_record();
						}
                        Globals.DBT.CloseRecordSet();
						foreach (string playername in playernames)
						{
							if (playername!="")
							{
								// IDs that simplePlayerInfo.Load cannot resolve are skipped.
								simplePlayerInfo p = simplePlayerInfo.Load(playername);
								if (p!=null)
								{
									PlayerClass pc = new PlayerClass(p);
									if (Globals.CurTournament!=null)
									{
										string SQL = String.Format("select AssignedSeat from TournamentPlayer where PlayerID = '{0}' and TournamentID = '{1}'",Globals.DBOut(playername),Globals.CurTournament.TournamentID);
										Globals.DBT.load_records(SQL);
										Globals.DBT.read_field("AssignedSeat",ref o,-1);
										// -1 means the player has no assigned seat in the current
										// tournament.
										pc.FixedSeat=Utility.ConvertToInt(o,-1);
										// The team's seat becomes the lowest assigned seat among
										// its players; seats 7 and 4 give 4, and players without a
										// seat are ignored.
										if (pc.FixedSeat!=-1)
										{
											if (this.FixedSeat==-1) {this.FixedSeat=pc.FixedSeat;}
											else { this.FixedSeat = Math.Min(this.FixedSeat,pc.FixedSeat);}
										}
										Globals.DBT.CloseRecordSet();
									}
									// If every slot already holds a real player, AddPlayer returns
									// false and this player is left out of the roster.
									AddPlayer(pc);
								}
							}
						}						
					}
				}
			}
		}
		
		/// <summary>
		/// Reads this team's rows from TournamentMatch, with the team ID in the PlayerId column,
		/// and appends each as a MatchResult, which AddOpp also passes to every roster player. An
		/// OpponentID of "BYE" becomes 0. Rows where GamesWon or GamesLost reads as -1 are skipped.
		/// Matches is not cleared first and append is true, so calling this again adds the same
		/// rows a second time.
		/// </summary>
		public void LoadHistories(string tourn_id)
		{
			// Needed for stats list:	ID	Name	Matches	Wins	MatchPts
			string Command = String.Format("SELECT OpponentID,GamesWon,GamesLost,MatchPts,MatchNo,TableNo FROM TournamentMatch WHERE Tournament = '{0}' and PlayerId = '{1}'  ORDER BY PlayerID, MatchNo",Globals.DBOut(tourn_id),ID);
			if (Globals.DBT.load_records(Command)>0)
			{
				object o=null;
				bool bMore = true;
				while (bMore)
				{
					Globals.DBT.read_field("MatchNo",ref o,"0"); int rnd = Utility.ConvertToInt(o);
					Globals.DBT.read_field("OpponentID",ref o,0); int opp = (o.ToString()=="BYE")? 0:Utility.ConvertToInt(o,0);
					Globals.DBT.read_field("GamesWon",ref o,-1); int gw = (int)o;
					Globals.DBT.read_field("GamesLost",ref o,-1); int gl = (int)o;
					Globals.DBT.read_field("TableNo",ref o,0); int table = (int)o;
					if ((gw!=-1)&&(gl!=-1)) {AddOpp(new MatchResult(opp,gw,gl,0, rnd, table),true);}
					bMore = Globals.DBT.next_record();
				}
                Globals.DBT.CloseRecordSet();
            }
		}

		/// <summary>
		/// Lock the roster of this team from changes (players cannot be added or removed).
		/// </summary>
		/// <returns></returns>
		public bool Lock()
		{
			// SaveToDB runs first so a new team has its TeamID before the update refers to it.
			try 
			{ 
				if (!SaveToDB()) {return false;}
				string Command = String.Format("Update Team set Locked = 1 where TeamID = {0}", ID);
				Globals.DBT.process_SQL(Command);
				locked = true;
				return true;
			} 
			catch (Exception) { }
			return false;
		}
		/// <summary>
		/// Mark the team as deleted.  Players cannot be added or removed from the roster.
		/// </summary>
		/// <returns></returns>
		public bool Delete()
		{ 
			// Saves first for the same reason as Lock, then marks the row inactive and locks the
			// in-memory roster.
			try 
			{
				if (!SaveToDB()) {return false;}
				string Command = String.Format("Update Team set Active = 0 where TeamID = {0}", ID );
				Globals.DBT.process_SQL(Command);
				locked = true;
				return true;
			} 
			catch (Exception) {}
			return false;
		}
		/// <summary>
		/// Save the team's information to the database.
		/// </summary>
		/// <returns>True on success.</returns>
		public bool SaveToDB()			// use after changes are made to save to database
		{
			// This is the 1-based PlayerNumber counter. It advances only for real players, so
			// stored numbers stay contiguous when BYE slots are skipped.
			int PlayerID=1;
			string del_cmd="";
			string ins_cmd="";
			object o = null;
			try 
			{
				// For an unsaved team, looks for a stored team with the same name and the same
				// player set so its ID can be reused instead of creating a duplicate.
				if (_id==-1)
				{
					// check for a matching team (same name and player list
					string cmd = String.Format("select TeamID from Team where TeamName = '{0}'",Globals.DBOut(this.team_name));
					if (Globals.DBT.load_records(cmd)>0)
					{
						// The recordset is closed first because LoadMatchingTeams runs its own
						// queries and builds teams through Load.
						Globals.DBT.CloseRecordSet();
						ArrayList res = this.LoadMatchingTeams(this.team_name);
						foreach( TeamClass t in res ) 
						{
							// A match needs an equal roster size and every player here present in
							// the candidate; the loop does not stop, so the last matching team
							// supplies the ID.
							if (t.PlayerCount==this.PlayerCount)
							{
								bool match = true;
								foreach (PlayerClass p in players)
								{
									if (!t.HasPlayer(p.ID)) {match=false;break;}
								}
                                if (match) 
                                { 
                                    // The ID setter parses the string back into _id, so the check
                                    // below sees that the team is no longer new.
                                    ID = t.ID; 
                                }
                            }
                        }
					}
				}
                if (_id == -1)
                {
                    Globals.DBT.CloseRecordSet();
                    // A new ID is one past the current maximum; a largest stored TeamID of 41
                    // gives 42.
                    Globals.DBT.load_records("select max(TeamID) as LastID from Team");
                    Globals.DBT.read_field("LastID", ref o, 0);
                    _id = Utility.ConvertToInt(o) + 1;
                    Globals.DBT.CloseRecordSet();
                    ins_cmd = String.Format("Insert into Team (TeamID, TeamName, Locked, Active) values ({0}, '{1}', 0, 1)",
                        ID, Globals.DBOut(team_name));
                }
                else
                {
                    // An existing team is renamed and set Active again, so saving a deleted team
                    // reactivates it; Locked is not changed.
                    ins_cmd = String.Format("Update Team set TeamName = '{1}', Active = 1 where TeamID = {0}", ID,
                        Globals.DBOut(team_name));
                }
                Globals.DBT.process_SQL(ins_cmd);
				// All roster rows are deleted and reinserted, so the stored PlayerNumber order
				// follows the in-memory order.
				del_cmd = String.Format("delete from TeamPlayers where TeamID = {0}",ID);
				Globals.DBT.process_SQL(del_cmd);
				foreach (PlayerClass player in players) 
				{	
					// Every entry is saved, placeholders included, but only real players get a
					// TeamPlayers row.
					player.SaveToDB();
					if (!player.IsBye && !player.IsUndet1 && !player.IsUndet2)
					{
						del_cmd = String.Format("Insert into TeamPlayers (TeamID, PlayerID, PlayerNumber) values ({0}, '{1}', {2})",ID,Globals.DBOut(player.ID),PlayerID++);
						Globals.DBT.process_SQL(del_cmd);
					}
				}
				// Any exception returns false; statements already sent before it stay in the
				// database.
				return true;
			} 
			catch (Exception) { return false; } 
		}

		/// <summary>
		/// Collects every TeamID stored under the name, then builds a full TeamClass for each,
		/// which loads each team's roster. IDs are gathered before construction because each
		/// constructor runs its own queries. Exceptions are swallowed, and the list built so far is
		/// returned.
		/// </summary>
		private ArrayList LoadMatchingTeams(string target_name)
		{
			// find all teams with the same name, and check their playerlists
			ArrayList res = new ArrayList();
			ArrayList teamids = new ArrayList();
			string SQL = String.Format("select TeamID from team where TeamName = '{0}'",Globals.DBOut(target_name));
			try
			{
				if (Globals.DBT.load_records(SQL)>0)
				{
					bool bMore = true;
					while(bMore)
					{
						object o=null;
						Globals.DBT.read_field("TeamID",ref o,0); 
						int teamid = Utility.ConvertToInt(o);
						teamids.Add(teamid);
						bMore = Globals.DBT.next_record();
					}
					Globals.DBT.CloseRecordSet();
					foreach (int teamid in teamids) {res.Add( new TeamClass(teamid.ToString()));}
				}
			}
			catch (Exception e)
			{
				string error = e.Message;
			}
			return res;
		}
		/// <summary>
		/// Gets or sets team's name.
		/// </summary>
		public string Name 
		{
			get {return team_name;}
			set {team_name = value;}
		}
		/// <summary>
		/// Gets or sets the team's id field.
		/// </summary>
		public override string ID
		{
			// The numeric id is exposed as a string, which is why IsBye and the other placeholder
			// checks compare against "0", "-2" and "-3".
			get {return _id.ToString();}
			set {_id = Utility.ConvertToInt(value);}
		}
		/// <summary>
		/// Returns the number of players in this team.
		/// </summary>
		public int PlayerCount
		{
			get {return players.Count;}
		}
		/// <summary>
		/// Returns a player, given their index in the list of this team's members.
		/// </summary>
		/// <param name="index">Position of player in member list.  Must be nonnegative.</param>
		/// <returns>A PlayerClass object representing a player in this team.  If index is out of bounds, returns a blank (BYE) player.</returns>
		public PlayerClass GetPlayer(int index)
		{
			// A bye team returns a fresh BYE player for any index rather than a stored entry.
			if (IsBye) {return new PlayerClass("BYE");}
			if (index < players.Count) {PlayerClass p = (PlayerClass)(this.players[index]); return p;}
			return new PlayerClass("BYE");
		}
		/// <summary>
		/// Adds a player to this team.  If the player is already a team member, the player will be updated.
		/// </summary>
		/// <param name="p">Player to be added or updated.</param>
		/// <returns>True if player added or updated in roster, false if the team is full.</returns>
		public bool AddPlayer(PlayerClass p)
		{
			// In each slot the empty-BYE test runs before the ID test. For [Ann, BYE, BYE], adding
			// Bob fills index 1, while adding an updated Ann replaces index 0.
			for (int i=0; i<players.Count; i++)
			{
				PlayerClass p2 = GetPlayer(i);
				if ((p2.IsBye)&&(p2.FirstName=="")&&(p2.LastName==""))
				{
					players.RemoveAt(i);
					players.Insert(i,p);
					// The player takes the team's faction, as the Faction setter does for the
					// existing roster.
					p.Faction = Faction;
					return true;
				}
				else if (p2.ID==p.ID)
				{
					p.Faction = Faction;
					players[i]=p;
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Inserts a player at the given 0-based position in the roster (or at the end if the position is past the end),
		/// then drops the last roster entry if it is a BYE.
		/// </summary>
		/// <param name="p">Player to be added or updated.</param>
		/// <param name="index">Position of player in roster.</param>
		/// <returns>Number of players in the team.</returns>
		public int InsertPlayer(PlayerClass p, int index)
		{
			// An index past the end appends; a negative index inserts nothing, but the trailing
			// BYE is still trimmed.
			if (index >= players.Count)
			{
				players.Add(p);
			}
			else if (index >= 0)
			{ 
				players.Insert(index, p);
			}

			// Dropping a trailing BYE keeps the size stable when filler exists: inserting Bob at 0
			// into [Ann, BYE, BYE] gives [Bob, Ann, BYE].
			PlayerClass t = (PlayerClass)players[players.Count-1];
			if (t.IsBye) {players.RemoveAt(players.Count-1);}	
			return PlayerCount;
		}

		/// <summary>
		/// Removes a player from this team's roster.
		/// </summary>
		/// <param name="p">Player to remove from roster.</param>
		/// <returns>Number of players in roster.</returns>
		public int RemovePlayer(PlayerClass p)
		{
			// Only the first entry with a matching ID is removed; if none matches, the roster is
			// unchanged and its count is returned.
			for (int i=0; i<players.Count; i++)
			{
				PlayerClass p2 = GetPlayer(i);
				if ((p2!=null)&&(p2.ID==p.ID))
				{
					return RemovePlayer(i);
				}
			}

			return PlayerCount;
		}
		/// <summary>
		/// Removes a player from a team's roster.
		/// </summary>
		/// <param name="position">0-based position in the roster to delete.</param>
		/// <returns>Number of players in roster.</returns>
		public int RemovePlayer(int position) 
		{
			// position is the 0-based index of player to remove from team
			// players decends by 1 (as this is an array)
			// add BYE as last player on roster
			players.RemoveAt(position);
			// A BYE is appended for each removal, so the roster length is unchanged: removing
			// index 0 from [Ann, Bob, Cy] gives [Bob, Cy, BYE].
			players.Add(new PlayerClass("BYE"));
			return PlayerCount;
		}
		/// <summary>
		/// Swaps the Nth and Kth team members.
		/// </summary>
		/// <param name="player1">1-based position (1, 2, or 3) in team roster to swap.</param>
		/// <param name="player2">Second 1-based player in team roster to swap.</param>
		public void SwapPlayers(int player1, int player2)		
		{
			// 1 is the first one
			if ((player1<=0)||(player1>this.PlayerCount)||(player2<=0)||(player2>this.PlayerCount)||(player1==player2)) {return;}
			// The positions are 1-based and converted here; out-of-range or equal positions were
			// already ignored by the guard above.
			object o = players[player1-1];
			players[player1-1] = players[player2-1];
			players[player2-1] = o;
		}
		/// <summary>
		/// Returns true if a player is in this team's roster.
		/// </summary>
		/// <param name="UDE">Player ID to search for.</param>
		/// <returns>True if player is in this roster.</returns>
		public bool HasPlayer(string UDE)
		{
			// A linear search by ID string over every slot, placeholders included.
			foreach (PlayerClass p in players) { if (p.ID == UDE) { return true; } }
			return false;
		}
		/// <summary>
		/// Returns roster as an ArrayList of players.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetPlayerArray() {return players;}
		
		/// <summary>
		/// Returns human-readable representation of this team's name and faction.
		/// </summary>
		/// <returns></returns>
		public override string ToString() 
		{
			string pos_suffix = "";
			if (team_position > 1)
			{
				// Position 3 on a team named "Mantis" yields "Mantis (C) " followed by the
				// formatted faction; position 1 adds no suffix.
				pos_suffix =  String.Format("({0}) ",TEAM_POS_SUFFIX.Substring(team_position-1,1));
			}
			string faction = Globals.FormatFaction(this.Faction);
			return String.Format("{0} {1}{2}",Name, pos_suffix, faction);
		}
		/// <summary>
		/// Shortens a team name to the desired max size limit, followed by the team's faction if present.  Completes the length with spaces and puts ellipses on the team name if it needs to be shortened.
		/// </summary>
		/// <param name="max_characters"></param>
		/// <returns></returns>
		public override string FitName(int max_characters)
		{
			string n;
			string ellipses = "...";
			string faction = Globals.FormatFaction(Faction);
			// The faction counts toward the limit and is never cut; only the name is shortened.
			if (team_name.Length+faction.Length>max_characters)
			{
				// For the name "Thunderbirds" with an empty faction and a limit of 10, the result
				// is "Thunder..."; the limit must be at least 3 plus the faction length, or
				// Substring throws.
				n = team_name.Substring(0,max_characters-ellipses.Length-faction.Length)+ellipses+faction;
			}
			else
			{
				n = team_name + faction;
			}
			// Shorter results are padded with spaces to exactly max_characters.
			return n.PadRight(max_characters,' ');
		}
		/// <summary>
		/// Shortens a team's name to size that will fit within a print area.
		/// </summary>
		/// <param name="print_width">Width in pixels of print area.</param>
		/// <param name="g">Graphics area that will be printed on.</param>
		/// <param name="f">Desired font to be printed in.</param>
		/// <returns></returns>
		public override string FitName(float print_width, Graphics g, Font f)
		{
			string star = Globals.ShowProFlag && this.Pro ? "*" : "";
			string faction = Globals.FormatFaction(Faction);
			// The starting length covers the whole name, so the first attempt is untruncated.
			int max_characters = this.Name.Length+star.Length+faction.Length;
			string n =  this.FitName(max_characters);
			// Each pass shortens the limit by one character and remeasures with the given font
			// until the text fits print_width.
			while (g.MeasureString(n,f).Width > print_width)
			{
				max_characters --;
				n = this.FitName(max_characters);
			}
			return n;
		}
		/// <summary>
		/// Checks this players Assigned Seat and saves it to the database if needed
		/// </summary>
		/// <param name="TournamentID">The tournament being processed.</param>
		public override void SaveAssignedSeat(string TournamentID) 
		{
			// Each player saves its own seat, placeholders included.
			foreach (PlayerClass p in this.players) {p.SaveAssignedSeat(TournamentID);}
		}
		/// <summary>
		/// Returns a team's sorting rank relative to the source team.  >0 implies (this > source) relative to current rank.
		/// </summary>
		/// <param name="source">Target team to rank against.</param>
		/// <returns>Integer: Difference between playoff points of two teams if different, then match points, then Tiebreaker1,
		/// Tiebreaker2 and Tiebreaker3 differences if tied.  &lt;0 implies a team is ranked ahead of the source team,&gt;0 implies a team is ranked below.</returns>
		public override int CompareRank(object source)
		{
			// A non-TeamClass source is treated as a tie.
			if (source.GetType()!=typeof(TeamClass)) {return 0;}
			TeamClass t = (TeamClass) source;
			try { 
				// Each step subtracts this team's value from the source's, so a larger value sorts
				// first: this team with 9 match points against 6 gives 6-9=-3, placing this team
				// ahead. A higher Tiebreaker3 also sorts first.
				if (t.PlayoffPoints==this.PlayoffPoints)
				{
					if (t.MatchPts==this.MatchPts)
					{
						if (t.Tiebreaker1==Tiebreaker1) 
						{
							if (t.Tiebreaker2==Tiebreaker2) {return t.Tiebreaker3-this.Tiebreaker3;}
							return t.Tiebreaker2-Tiebreaker2; 
						}
						return t.Tiebreaker1-Tiebreaker1; 
					}
					return t.MatchPts-MatchPts; 
				}
				return t.PlayoffPoints-PlayoffPoints;
			}
			catch (ArgumentException e1) 
			{
				// Only ArgumentException is caught here; other exceptions propagate.
				string s = e1.Message;
			} 
			return 0;
		}
		
		/// <summary>
		/// Returns a team's sorting by names' relative to the source team.  &lt;0 implies a team is ranked ahead of the source team,&gt;0 implies
		/// a team is ranked below.  Returns difference between the team's names, and then by the team IDs if equal.
		/// </summary>
		/// <param name="source">Target team to rank against.</param>
		/// <returns>Integer greater than 0 implies this team ranks below source, less than 0 implies higher.</returns>
		public override int CompareName(object source)
		{
			if (source.GetType()!=typeof(TeamClass)) {return 0;}
			TeamClass t = (TeamClass) source;
			int val = 0;
			try 
			{
				val =  Name.CompareTo(t.Name);
				// IDs break ties between equal names, as strings, so "10" precedes "9".
				if (val==0) {val=ID.CompareTo(t.ID);}
			}
			catch (Exception){}
			return val;
		}

		/// <summary>
		/// Represents a custom sorting class for sorting teams.
		/// </summary>
		public class TeamClassComparerID : IComparer
		{
			/// <summary>
			/// Compares 2 teams by their IDs.
			/// </summary>
			/// <param name="t1"></param>
			/// <param name="t2"></param>
			/// <returns>Comparison of the ID values</returns>
			public int Compare(Object t1, Object t2) 
			{
				try 
				{ 
					// Only ArgumentException is caught, so a non-TeamClass argument raises
					// InvalidCastException from these casts.
					TeamClass _t1 = (TeamClass) t1;			
					TeamClass _t2 = (TeamClass) t2;			
					return _t1.ID.CompareTo(_t2.ID);
				}		
				catch (ArgumentException e1) 
				{
					string s = e1.Message;
				}
				return 0;	
			}
		}

		/// <summary>
		/// Represents a custom sorting class for sorting teams.
		/// </summary>
		public class TeamClassComparerRank : IComparer
		{
			/// <summary>
			/// Compares 2 teams by their rank and tiebreakers.
			/// </summary>
			/// <param name="t1"></param>
			/// <param name="t2"></param>
			/// <returns>Value of call to CompareRank.</returns>
			public int Compare(Object t1, Object t2) 
			{
				try 
				{ 
					TeamClass _t1 = (TeamClass) t1;			
					TeamClass _t2 = (TeamClass) t2;			
					// The rank order comes from CompareRank, so a sort puts the highest playoff
					// and match points first.
					return _t1.CompareRank(_t2);
				}		
				catch (ArgumentException e1) 
				{
					string s = e1.Message;
				}
				return 0;	
			}
		}

		/// <summary>
		/// Represents a custom sorting class for sorting teams.
		/// </summary>
		public class TeamClassComparerName : IComparer
		{
			/// <summary>
			/// Compares 2 teams by their names.
			/// </summary>
			/// <param name="t1"></param>
			/// <param name="t2"></param>
			/// <returns>Value of call to CompareName.</returns>
			public int Compare(Object t1, Object t2) 
			{
				try 
				{ 
					TeamClass _t1 = (TeamClass) t1;			
					TeamClass _t2 = (TeamClass) t2;			
					// Name order comes from CompareName, with the ID string deciding equal names.
					return _t1.CompareName(_t2);
				}		
				catch (ArgumentException e1) 
				{
					string s = e1.Message;
				}
				return 0;	
			}
		}
		/// <summary>
		/// Gets whether this team is a BYE (empty team).  Set by checking ID field.
		/// </summary>
		public override bool IsBye
		{
			// Matches the id that Load gives the bye team.
			get { return ID == "0"; }
		}

		/// <summary>
		/// Gets whether this team has the "undetermined" status (group games).  Set by checking ID field.
		/// </summary>
		public override bool IsUndet1
		{
			get { return ID == "-2";}
		}

		/// <summary>
		/// Gets whether this team has the "undetermined 2" status (top 8 games).  Set by checking ID field.
		/// </summary>
		public override bool IsUndet2
		{
			get { return ID == "-3";}
		}

		/// <summary>
		/// Adds a match result to this team.  The match result can be the player is battling, or the next match in a tournament.  This function will
		/// check to see if there's already a match added for the round and table.  To force the match to be added, use the AddOpp[bool append]
		/// function.
		/// </summary>
		/// <param name="mr">Match result to add.</param>
		public override void AddOpp(MatchResult mr) { AddOpp(mr,false);}
		/// <summary>
		/// Adds a match result to this team.  The match result can be the player is battling, or the next match in a tournament.  This function will
		/// check to see if there's already a match added for the round and table.  To force the match to be added, use the append=true
		/// parameter.
		/// </summary>
		/// <param name="mr">Match result to add.</param>
		/// <param name="append">True to force the match to be added into the Matches list.  If false, the function will check the
		/// match list for existing matches with the same round and table, and update the match if one exists.</param>
		public override void AddOpp(MatchResult mr, bool append) 
		{
			// append adds the result even if one for the same round and table exists;
			// LoadHistories relies on this.
			if (append) {Matches.Add(mr);}
			else
			{
				bool already_recorded = false;
				foreach (MatchResult m in Matches) 
				{ 
					// Every stored result with the same round and table is updated in place, and
					// mr itself is not stored in that case.
					if ((m.Round==mr.Round)&&(m.Table==mr.Table)) 
					{	
						already_recorded=true; 
						m.GamesLost=mr.GamesLost;
						m.GamesWon=mr.GamesWon;
						m.OppID=mr.OppID;
						m.PodGroup=mr.PodGroup;
					}
				}
				if (!already_recorded) {Matches.Add(mr);}
			}
			// Each roster player, placeholders included, receives the same MatchResult object
			// whichever branch ran.
			foreach (PlayerClass p in players) {p.AddOpp(mr);}
		}
		/// <summary>
		/// Removes a match result to the tournament history from this team.  If multiple match results for the round and table are found,
		/// they will all be deleted.
		/// </summary>
		/// <param name="match">Matchup object to search for.  Must have 'round' and 'table' fields set.</param>
		public override void RemoveMatchResult(Matchup match)
		{
            // Matches are collected first because removing from an ArrayList while enumerating it
            // throws InvalidOperationException.
            ArrayList remove = new ArrayList();
			foreach (MatchResult m in Matches) 
			{ 
				if ((m.Round==match.round)&&(m.Table==match.table)) 
				{	
					remove.Add(m);
				}
			}
			foreach(MatchResult m in remove) {Matches.Remove(m);}
			remove.Clear();
		}

		/// <summary>
		/// Removes a match result to the tournament history from this team.  If multiple match results for the round are found,
		/// they will all be deleted.
		/// </summary>
		/// <param name="round">Round number of match.</param>
		public void RemoveMatchResult(int round)
		{
            // Collected first for the same enumeration reason.
            ArrayList remove = new ArrayList();
			foreach (MatchResult m in Matches) 
			{ 
				if (m.Round==round)
				{	
					remove.Add(m);
				}
			}
			foreach(MatchResult m in remove) {Matches.Remove(m);}
			remove.Clear();
		}

		/// <summary>
		/// Returns true if the tournament history contains a match result between this and the seat to target.
		/// </summary>
		/// <param name="opp_id">ID of the other seat, or the internal value symbolizing an empty seat.</param>
		/// <returns>True if there is a record of these two playing in the same game according to Tournament history.</returns>
		public override bool HasPlayed(string opp_id)
		{
			// The opponent ID is compared as a string, so the bye opponent is found by its stored
			// ID value.
			foreach (MatchResult m in Matches) {if (m.OppID==opp_id) return true;}
			return false;
		}
		/// <summary>
		/// Gets the number of points received for only completed games in the tournament (the round must also be past the outstanding games point).
		/// </summary>
		public override int MatchPts 
		{
			get 
			{ 
				if (Globals.CurTournament==null) {return 0;}
				int pts = 0;
				foreach (MatchResult m in Matches) 
				{
					// A result counts when its round is before the active round, or every round
					// counts once there are no outstanding matches and no playoffs. With
					// ActiveRound 4 and games won 2, 1, 0, 2 in rounds 1 to 4, outstanding matches
					// leave 3 points.
					if ((m.Round < Globals.CurTournament.ActiveRound)||((Globals.CurTournament.outstandingMatches==0)&&(Globals.CurTournament.PlayoffCount==0))) {pts+=m.GamesWon;}
				}
				return pts;
			}
		}
		/// <summary>
		/// Gets the number of points a team has in playoffs, including the win point.  Is 0 if no legs of the event are in playoffs.
		/// </summary>
		public override int PlayoffPoints 
		{
			get 
			{ 
				if (Globals.CurTournament==null) {return 0;}
				int pts = 0;
				foreach (MatchResult m in Matches) 
				{
					// Counts rounds at or after the active round when playoffs exist, or every
					// round in single elimination, with each adding 1 plus its games won: wins of
					// 2 and 0 give 3+1=4.
					if ((m.Round >= Globals.CurTournament.ActiveRound && Globals.CurTournament.PlayoffCount > 0 ) || Globals.CurTournament.IsSingleElim) {pts+=1+m.GamesWon;}
				}
				return pts;
			}
		}
		/// <summary>
		/// Gets the number of points received for only completed games in the tournament, except the last round (if the round must be an outstanding match).
		/// </summary>
		public override int MatchPtsExceptThisRound 
		{
			get 
			{ 
				if (Globals.CurTournament==null) {return 0;}
				int pts = 0;
				foreach (MatchResult m in Matches) 
				{
					// Only rounds before the active round count, whatever the outstanding-match or
					// playoff state.
					if (m.Round < Globals.CurTournament.ActiveRound) {pts+=m.GamesWon;}
				}
				return pts;
			}
		}

		/// <summary>
		/// Sorting tiebreaker: adds the Tiebreaker0 values of the opponents of completed matches to Tiebreaker1.
		/// </summary>
		/// <param name="source_list">Source of opponents, only works for TeamList objects.</param>
		public override void CalcTB1(object source_list)
		{
			// Only a TeamList source is used; any other list leaves the tiebreakers unchanged.
			if (source_list.GetType()!=typeof(TeamList)) {return;}
			TeamList pl = (TeamList)source_list;
			this.Tiebreaker2=0;
			if (Globals.CurTournament==null) {return ;}
			TeamClass p;
			foreach (MatchResult m in Matches) 
			{
				// The same completed-round rule as MatchPts decides which matches count.
				if ((m.Round < Globals.CurTournament.ActiveRound)||((Globals.CurTournament.outstandingMatches==0)&&(Globals.CurTournament.PlayoffCount==0))) 
				{
					// Opponents not found in the list, such as a bye, add nothing.
					p = pl.Find(m.TeamOppID);
					if (p!=null) 
					{
						// Tiebreaker1 is added to without being zeroed here, so CalcTB3 must have
						// reset it, and every team's Tiebreaker0 must be computed before any team
						// runs this.
						this.Tiebreaker1+=p.Tiebreaker0;
					}					
				}
			}
		}
		/// <summary>
		/// Sorting tiebreaker: set to the sum of the Tiebreaker1 values of the opponents of completed matches.
		/// </summary>
		/// <param name="source_list">Source of opponents, only works for TeamList objects.</param>
		public override void CalcTB2(object source_list)
		{
			if (source_list.GetType()!=typeof(TeamList)) {return;}
			TeamList pl = (TeamList)source_list;
			// Reset before summing, so every team must finish CalcTB1 before any team runs this.
			this.Tiebreaker2=0;
			if (Globals.CurTournament==null) {return ;}
			TeamClass p;
			foreach (MatchResult m in Matches) 
			{
				if ((m.Round < Globals.CurTournament.ActiveRound)||((Globals.CurTournament.outstandingMatches==0)&&(Globals.CurTournament.PlayoffCount==0))) 
				{
					p = pl.Find(m.TeamOppID);
					if (p!=null) 
					{
						this.Tiebreaker2 += p.Tiebreaker1;
					}					
				}
			}
		}
		/// <summary>
		/// Calculates the tiebreaker values based on wins and losses and which rounds were lost.  Tiebreaker0 is wins minus losses,
		/// Tiebreaker3 is the sum of the squares of the rounds lost.
		/// </summary>
		public override void CalcTB3()
		{

			// Zeroing all four makes this the first step of each recalculation pass.
			this.Tiebreaker0=0;
			this.Tiebreaker1=0;
			this.Tiebreaker2=0;
			this.Tiebreaker3=0;
			if (Globals.CurTournament==null) {return ;}
			foreach (MatchResult m in Matches) 
			{
				if ((m.Round < Globals.CurTournament.ActiveRound)||((Globals.CurTournament.outstandingMatches==0)&&(Globals.CurTournament.PlayoffCount==0))) 
				{
                    // A drawn match, with equal games, changes neither value.
                    if (m.GamesWon > m.GamesLost) { this.Tiebreaker0++; }
                    if (m.GamesWon < m.GamesLost)
                    {
                        this.Tiebreaker0--;
                        // Losses in rounds 2 and 5 give 4+25=29, so later losses weigh more.
                        this.Tiebreaker3 += m.Round*m.Round;
                    }
				}
			}
            // Tiebreaker0 is floored at -3: no wins and five losses give -3 rather than -5.
            if (Tiebreaker0 < -3) { Tiebreaker0 = -3; }
		}
	}
}
