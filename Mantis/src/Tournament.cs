/*
 * Holds one tournament's settings, roster (players or teams), judges, goals and current pairings,
 * and reads and writes them through the shared cursor `Globals.DBT` using SQL strings.
 * `Tournament(string)` calls `Load`, which reads the Tournament row and then the judges, the
 * players or teams, and the goals. Each round, `PairNextRound` raises and stores `ActiveRound`.
 * `CreatePairings` then wipes that round's rows, builds new matchups and writes two
 * TournamentMatch rows per match with `SavePairings`. Results go through `TableResult`, which
 * hands earlier rounds to `ModPrevResult` and playoff rounds to `PlayoffResult`; playoff brackets
 * move winners along a table-to-next-table map. `DBT` holds one record set at a time, so each
 * `load_records` and `read_field` sequence is closed before another query opens.
 */
using System;
using System.Collections;
using System.Text;

namespace Mantis
{
    /// <summary>
    /// Has a single member, `Swiss`, whose value comes from `Globals.TOURN_TYPE_SWISS`.
    /// </summary>
    public enum TournamentTypeClass { Swiss = Globals.TOURN_TYPE_SWISS }

    /// <summary>
    /// The three constructors give a fresh unsaved event, a full load by ID, or a light object
    /// filled from the current row of a caller's record set. Most members read or change the public
    /// fields directly and push each change to the database straight away, so the in-memory state
    /// and the tables are meant to move together.
    /// </summary>
    public class Tournament
    {
        #region Class Variables / Declaration
        /// <summary>
        /// Supplies localized message and title strings for the dialogs shown by `AddLatePlayer`
        /// and `AddTeam`; it is built from the mantislang resources in the constructors and again
        /// in `Load`.
        /// </summary>
        protected Globalize objGlobal;
        /// <summary>
        /// Highest TableNo seen by the most recent `LoadPairings` or `LoadTeamPairings`; each load
        /// resets it to 0 before scanning rows.
        /// </summary>
        public int hightable;

        /// <summary>
        /// `Alphabetical` seating is computed fresh on every `GetSeating` call, while `Random` and
        /// `SemiRandom` are built by `RandomizeSeatings` into the cached `SeatingsRandom` list.
        /// </summary>
        public enum SeatingType { Alphabetical = 1, Random = 2, SemiRandom = 3 }

        #region Properties
        public string TournamentName
        {
            get { return _tournament_name; }
            set
            {
                // `value` must not be null, since `Trim` is called on it directly and a null
                // throws `NullReferenceException`; the trimmed text is then cut to the column
                // length through `Globals.MaxLen`.
                string st = value.Trim();
                _tournament_name = Globals.MaxLen(st,Globals.CONST.DBLEN.Tournament.TournamentID);
            }
        }
        public string TournamentID
        {
            get { return _tournament_id; }
            set 
            { 
                // `SaveTournament` tests the backing field for null to decide between insert and
                // update. Because this setter trims, assigning null throws, so the field is null
                // only until the first real ID is set.
                _tournament_id = Globals.MaxLen(value.Trim(),Globals.CONST.DBLEN.Tournament.TournamentID); 
            }
        }
        public string TournamentGuid
        {
            get { return _tournament_guid; }
            // Strips surrounding braces so a GUID written as "{...}" and the bare form from
            // `Guid.ToString()` are stored the same way.
            set { _tournament_guid = value.Trim(new char[] { '{', '}' }); }
        }
        public string LocationID
        {
            get { return _location_id; }
            // Trimmed and limited to the Location column length; `Load` fills it from the Location
            // column and `SaveTournament` writes it back there.
            set { _location_id = Globals.MaxLen(value.Trim(), Globals.CONST.DBLEN.Location.LocationID); }
        }
        public string SanctionID
        {
            get { return _sanction_id; }
            set { _sanction_id = Globals.MaxLen(value.Trim(), Globals.CONST.DBLEN.Tournament.TournamentDate); }
        }
        public string DateHeld
        {
            get { return _date_held; }
            set { _date_held = Globals.MaxLen(value.Trim(), Globals.CONST.DBLEN.Tournament.TournamentDate); }
        }
        public string Game
        {
            get { return _game; }
            set { _game = Globals.MaxLen(value.Trim(), Globals.CONST.DBLEN.Tournament.Game); }
        }
        public string OrganizerID
        {
            get { return _organizer_id; }
            set { _organizer_id = Globals.MaxLen(value.Trim(),Globals.CONST.DBLEN.Tournament.OrganizerID); }
        }
        /// <summary>
        /// Unlike the other properties, setting this writes straight to the Tournament row as well
        /// as to the field. `Load` and `CreateDraftPods` assign `_PodGroupCount` directly to avoid
        /// that extra update.
        /// </summary>
        public int PodGroupCount
        {
            get { return _PodGroupCount; }
            set
            {
                try
                {
                    // Any exception from the update is swallowed, and the field is still assigned
                    // afterwards, so memory and database can differ if the write fails.
                    string sql = String.Format("Update Tournament set PodGroupCount = {0} where TournamentID = '{1}'", value, TournamentID);
                    Globals.DBT.process_SQL(sql);
                }
                catch (Exception) { }

                _PodGroupCount = value;
            }
        }
        public string Progress
        {
            get { return _progress; }
            set { _progress = value; }
        }
        /// <summary>
        /// Set true by the parameterless constructor and at the end of `Load`. The record-set
        /// constructor clears it.
        /// </summary>
        public bool IsLoaded { get { return _loaded; } }
        /// <summary>
        /// Counts teams with `DropRound` 0. `DropPlayer` sets `DropRound` to the drop round and
        /// back to 0 on re-entry, so this is the number of teams still playing.
        /// </summary>
        public int TeamCountActive
        {
            get
            {
                int ret_val = 0;
                foreach (TeamClass t in Teams)
                    if (t.DropRound == 0)
                        ret_val++;

                return ret_val;
            }
        }
        public int TeamCountTotal { get { return Teams.Count; } }
        /// <summary>
        /// In individual events it returns `players.Incount`, which `DropPlayer` moves up or down
        /// as players drop or return. In team events it returns `Teams.ActiveTeams`.
        /// </summary>
        public int PlayerCountActive
        {
            get
            {
                if (IsIndividualEvent)
                    return players.Incount;
                else
                    return Teams.ActiveTeams;
            }
        }
        /// <summary>
        /// Grand-melee events take their total from the team or player list's `GrandMeleeTotal`;
        /// every other type returns the plain player count, including dropped players.
        /// </summary>
        public int PlayerCountTotal
        {
            get
            {
                if(IsGrandMeleeStyle)
                {
                    if(IsTeamEvent)
                        return Teams.GrandMeleeTotal;
                    else
                        return players.GrandMeleeTotal;
                }

                return players.Count;
            }
        }
        /// <summary>
        /// `PairNextRound` refuses to pair when this is false; either an active player or an active
        /// team is enough.
        /// </summary>
        public bool HasActivePlayers { get { return PlayerCountActive > 0 || TeamCountActive > 0; } }
        public bool IsTeamEvent { get { return TeamSizeMaximum > 0; } }
        public bool IsIndividualEvent { get { return TeamSizeMaximum == 0; } }
        /// <summary>
        /// A match counts as outstanding when either side's games-won value is still -1, the value
        /// new unplayed matchups are built with. Returns 0 when `pairings` is null.
        /// </summary>
        public int outstandingMatches
        {
            set { }
            get
            {
                int ret_val = 0;

                if (pairings == null)
                    return 0;

                foreach (Matchup m in pairings.matchList)
                    if (m.player1_gameswon == -1 || m.player2_gameswon == -1)
                        ret_val++;

                return ret_val;
            }
        }
        public bool HasStandings
        {
            // True from round 2 on. In round 1 it is true only once every match is reported and at
            // least one exists. Example: `ActiveRound` 1 with 8 matches and 1 still at -1 gives
            // false. `RandomizeSeatings` uses this to choose points-based semi-random seating.
            get { return ActiveRound > 1 || (outstandingMatches == 0 && ActiveRound == 1 && pairings.Length > 0); }
        }
        /// <summary>
        /// Playoffs need both a playoff size (`PlayoffCount`, stored in the Status column) and a
        /// round past the first.
        /// </summary>
        public bool IsPlayoffs { get { return ActiveRound > 1 && PlayoffCount > 0; } }
        #endregion

        #region Variables
        //  Config settings
        private bool _loaded = false;

        //  Tournament settings
        private string _tournament_name = null;
        private string _tournament_id = null;
        private string _tournament_guid = null;
        private string _location_id = null;
        private string _sanction_id = "";
        private string _date_held = "";
        private string _game = "";
        private string _organizer_id = "";
        /// <summary>
        /// Written to the Progress column by `SaveTournament`; `Close` writes "Complete" to the
        /// database directly without changing this field.
        /// </summary>
        private string _progress = "Active";
        private int _PodGroupCount = 0;

        /// <summary>
        /// In team events `LoadTeams` replaces this list with the members of every loaded team, so
        /// player lookups also work for team tournaments.
        /// </summary>
        public PlayerList players = new PlayerList();
        /// <summary>
        /// Matchups of the round being shown or played. `DeletePairings`, `CreatePairings` and the
        /// load methods replace or clear it, and the playoff code indexes it by table number.
        /// </summary>
        public PairingsList pairings = new PairingsList();
        /// <summary>
        /// Holds `Judge` objects kept in last-name order by `LoadJudges` and `FindJudge`;
        /// `SaveTournament` rewrites TournamentJudge from it.
        /// </summary>
        public ArrayList JudgeList = new ArrayList();
        public TeamList Teams = new TeamList();

        public PrintSlipsOptionsPreferences print_preferences = new PrintSlipsOptionsPreferences();
        public Matchup currentMatchSelected = null;
        public ArrayList Goals = new ArrayList();

        /// <summary>
        /// 0 means no round has been paired. `PairNextRound` raises it and `CancelPlayoffs` lowers
        /// it; both write it to the ActiveRound column.
        /// </summary>
        public int ActiveRound = 0;
        /// <summary>
        /// Stored in the StartTable column by `Load` and `SaveTournament`.
        /// </summary>
        public int TableOffset = 1;
        public bool IsOpen = true;
        public bool IsSanctioned = false;

        public int TeamSizeMinimum = 0;
        public int TeamSizeMaximum = 0;

        public int PlayoffCount = 0;                //  player count for the playoffs, not for this round
        public int TournamentTypeID = 1;            //  type table = 1 [swiss], 2 [single elim], 3 [round robin]

        /// <summary>
        /// -1 until loaded; `RequiresFactions` checks for the value 1.
        /// </summary>
        public int Format = -1;
        public int StartTime_ID = 0;
        public int ChallengeLevelID = 1;
        public int PremiereLevel = 1;
        public int AgeRestrictions = 0;

        public bool HobbyLeague = false;
        public bool DisplayInArchive = true;
        public bool ParticipationOnly = false;

        /// <summary>
        /// Number of draft pods. A value above 0 makes newly inserted players start in
        /// `Globals.UNASSIGNED_DRAFT_POD` and turns on pod pairing in `players.Pair`.
        /// `LoadPairings` recomputes it from the highest DraftPod below `Globals.MAX_DRAFT_POD`.
        /// </summary>
        public int PodCount = 0;
        /// <summary>
        /// Written into the PodGroup column of every match row saved, and moved to the new group
        /// number by `CreateDraftPods`.
        /// </summary>
        public int CurrentPodGroup = 0;

        /// <summary>
        /// Set true when the roster or an earlier result changes after pairing has begun
        /// (`InsertPlayer`, `ModPrevResult`). Cleared whenever pairings are created, deleted or
        /// rebuilt.
        /// </summary>
        public bool AllowRepair = false;
        public bool ForceRepair = false;

        /// <summary>
        /// Seating order used for `Random` and `SemiRandom` seating, with each entry's `printTable`
        /// set. `AddToSeatings` and `RemoveFromSeatings` keep it current between full rebuilds.
        /// </summary>
        public PlayerList SeatingsRandom = new PlayerList();
        /// <summary>
        /// Seating type `SeatingsRandom` was last built for. `GetSeating` rebuilds only when a
        /// different type is asked for; the initial `Alphabetical` forces a build on the first
        /// random request.
        /// </summary>
        private SeatingType CurrentSeatingType = SeatingType.Alphabetical;
        /// <summary>
        /// `SeatingsCurrentTable` and `SeatingsTableInc` are the counters behind
        /// `SeatingsNextEmptyTable`. `RandomizeSeatings` resets both to 0 so numbering restarts at
        /// table 0.
        /// </summary>
        private int SeatingsCurrentTable = 0;
        private int SeatingsTableInc = 0;

        /// <summary>
        /// Read from and written to the EnemyFactionsOnly column. The public getter
        /// `EnemyFactionOnly` also requires `RequiresFactions`.
        /// </summary>
        private bool _enemy_faction_pairings_only = false;
        #endregion
        #endregion
        #region Constructor
        /// <summary>
        /// Creates an unsaved tournament with a new GUID and no ID, so the first `SaveTournament`
        /// takes the insert branch and assigns an ID from `Globals.GetEventID`. It is marked loaded
        /// even though nothing was read.
        /// </summary>
        public Tournament()
        {
            // The resource manager is bound to the assembly that contains `TableOffsetForm`, which
            // is where the mantislang resources are looked up.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
            objGlobal = new Globalize(rm);

            TournamentGuid = Guid.NewGuid().ToString();
            _loaded = true;
        }
        /// <summary>
        /// Reads this tournament's judges with their names and head-judge status, then sorts them
        /// by last name. Names come from the Player table through subqueries. A judge with no name
        /// there gets a second lookup in GlobalPlayer.
        /// </summary>
        public void LoadJudges()
        {
            object field = null;

            StringBuilder sb = new StringBuilder();
                sb.Append("SELECT Judge,Status,");
                sb.Append("(SELECT NameFirst FROM Player p WHERE tj.Judge = p.PlayerID) as NameFirst,");
                sb.Append("(SELECT NameLast FROM Player p WHERE tj.Judge = p.PlayerID) as NameLast");
                sb.Append(" FROM TournamentJudge tj");
                sb.Append(" WHERE tj.Tournament = '" + TournamentID + "'");

            // When no rows come back, `JudgeList` is left exactly as it was; it is replaced only
            // when at least one judge row exists.
            if(Globals.DBT.load_records(sb.ToString()) > 0)
            {
                bool lr = true;
                object nf = null;
                object nl = null;
                JudgeList = new ArrayList();

                while (lr)
                {
                    Globals.DBT.read_field("Judge", ref field, "");
                    Globals.DBT.read_field("NameLast", ref nl, "");
                    Globals.DBT.read_field("NameFirst", ref nf, "");

                    Judge j = new Judge(field.ToString());

                    // Builds "Last, First" when both parts exist, or the single non-empty part
                    // otherwise. With neither part, the name falls back to the judge's `UDE`, and
                    // that equality is what the second pass below looks for.
                    if (nl.ToString().Length > 0 && nf.ToString().Length > 0)
                        j.Name = String.Format("{0}, {1}", nl.ToString(), nf.ToString());
                    else if (nl.ToString().Length > 0)
                        j.Name = nl.ToString();
                    else if (nf.ToString().Length > 0)
                        j.Name = nf.ToString();
                    else
                        j.Name = j.UDE;

                    Globals.DBT.read_field("Status", ref field, 0);
                    // Any nonzero Status sets `HJ`; `SaveTournament` writes Status 1 for judges
                    // with `HJ` set and leaves Status out for the rest.
                    j.HJ = (Utility.ConvertToInt(field) == 0) ? false : true;

                    JudgeList.Add(j);
                    lr = Globals.DBT.next_record();
                }
                // This pass starts only after the `while` loop has used up the TournamentJudge
                // rows. The GlobalPlayer queries below replace the open record set, so they could
                // not run inside that loop.
                foreach (Judge j in JudgeList)
                {
                    if (j.Name == j.UDE)
                    {
                        object lastName, firstName;
                        // A judge found in GlobalPlayer always gets the "Last, First" form, comma
                        // included, even if one part is empty. A judge not found there keeps the
                        // `UDE` as the name.
                        if (Globals.DBT.load_records("SELECT NameFirst,NameLast from GlobalPlayer WHERE PlayerID = '" + j.UDE + "'") != 0)
                        {
                            lastName = null;
                            firstName = null;
                            Globals.DBT.read_field("NameFirst", ref firstName, "");
                            Globals.DBT.read_field("NameLast", ref lastName, "");
                            j.Name = String.Format("{0}, {1}", lastName.ToString(), firstName.ToString());
                        }
                    }
                }

                // Last-name order is the order `JudgeList` is kept in; `FindJudge` sorts
                // differently for its search and then restores this order.
                JudgeList.Sort(new Judge.IComparerLastName());
            }
            // Runs whether or not rows were found, closing whichever record set is open last: the
            // judge query or the final GlobalPlayer lookup.
            Globals.DBT.CloseRecordSet();
        }
        #endregion
        #region Class Methods
        /// <summary>
        /// `TournamentID` must be set before `Load`, because `Load` selects the Tournament row and
        /// every child table by this ID.
        /// </summary>
        public Tournament(string ID)
        {
            TournamentID = ID;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
            objGlobal = new Globalize(rm);
            Load();
            LoadGoals();
        }
        /// <summary>
        /// Load the tournament information from the database
        /// </summary>
        public void Load()
        {
    		// Reads the Tournament row for `TournamentID` into the fields, then loads judges, the
    		// roster (players or teams by team size) and goals, and resets print preferences. The
    		// roster must be in memory before `LoadGoals`, which walks `players` and `Teams`. If
    		// no row matches, the fields keep their current values but the roster and goals are
    		// still loaded.
    		System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
            objGlobal = new Globalize(rm);

            String C = String.Format("SELECT * FROM Tournament where TournamentID = '{0}'", TournamentID);

            if ((Globals.DBT.load_records(C)) > 0)
            {
                object field = null;
                // A boxed 0 passed as the default for the flag columns read with
                // `Utility.ConvertToInt`.
                object zero =0;

                Globals.DBT.read_field("TournamentName", ref field, "");
                TournamentName = field.ToString();
                Globals.DBT.read_field("SanctionFlag", ref field, "");
                IsSanctioned = (field.ToString() == "1");
                Globals.DBT.read_field("SanctionID", ref field, "");
                SanctionID = field.ToString();

                Globals.DBT.read_field("TournamentGuid", ref field, "");
                TournamentGuid = field.ToString();
                // The direct casts here and below require `read_field` to hand back a boxed
                // `Int32` (or a bool for OpenFlag); any other boxed type throws
                // `InvalidCastException`.
                Globals.DBT.read_field("ActiveRound", ref field, 0);
                ActiveRound = (int)field;
                Globals.DBT.read_field("StartTable", ref field, 0);
                TableOffset = (int)field;
                Globals.DBT.read_field("PodGroupCount", ref field, 0);
                // Assigns the backing field so that loading does not trigger the database update
                // in the `PodGroupCount` setter.
                _PodGroupCount = (int)field;
                Globals.DBT.read_field("CurrentPodGroup", ref field, 0);
                CurrentPodGroup = (int)field;
                Globals.DBT.read_field("PodCount", ref field, 0);
                PodCount = (int)field;
                Globals.DBT.read_field("TournamentDate", ref field, 0);
                DateHeld = field.ToString();
                // The Status column holds the playoff size. `SaveTournament` writes `PlayoffCount`
                // back there, and `CreateSingleElimPairings` updates it together with ActiveRound.
                Globals.DBT.read_field("Status", ref field, 0);
                PlayoffCount = (int)field;
                Globals.DBT.read_field("OpenFlag", ref field, 0);
                IsOpen = (bool)field;

                Globals.DBT.read_field("TournamentTypeID", ref field, 0);
                TournamentTypeID = (int)field;

                Globals.DBT.read_field("Game", ref field, "");				
				Game = field.ToString(); 
			    Globals.DBT.read_field("Format", ref field, 0);				
				Format = (int) field; 
			    Globals.DBT.read_field("OrganizerID", ref field, "");
                OrganizerID = field.ToString(); 
			    Globals.DBT.read_field("ChallengeLevelID", ref field, 0);
                ChallengeLevelID = (int)field;

                Globals.DBT.read_field("StartTime_ID", ref field, 0);
                StartTime_ID = (int)field;
			    Globals.DBT.read_field("Location",ref field,"");				
				LocationID = field.ToString(); 
				Globals.DBT.read_field("TeamSize",ref field,0);		
        		TeamSizeMinimum = Utility.ConvertToInt(field); 
				Globals.DBT.read_field("MaxTeamSize",ref field,0);		
				TeamSizeMaximum = Utility.ConvertToInt(field); 
				Globals.DBT.read_field("AgeRestriction",ref field,0);	
                AgeRestrictions = Utility.ConvertToInt(field, 0);
                Globals.DBT.read_field("HobbyLeague", ref field, zero);
                HobbyLeague = Utility.ConvertToInt(field) == 1;

                Globals.DBT.read_field("DisplayInArchive", ref field, zero);
                DisplayInArchive = Utility.ConvertToInt(field) == 1;

                Globals.DBT.read_field("EnemyFactionsOnly", ref field, false);
                _enemy_faction_pairings_only = Convert.ToBoolean(field);

                Globals.DBT.read_field("ParticipationOnly", ref field, false);
                ParticipationOnly = Convert.ToBoolean(field);

                Globals.DBT.read_field("PremiereLevelID", ref field, 1);
                PremiereLevel = Utility.ConvertToInt(field);

                //Allow the user to add sanctioned event numbers manually
                if (SanctionID == "0")
                    SanctionID = "";

                // Closed before `LoadJudges`, because `LoadJudges` opens its own record set on the
                // same `DBT` cursor.
                Globals.DBT.CloseRecordSet();

                LoadJudges();
            }
            // Also reached when no Tournament row was found, so a zero-row record set is closed
            // too.
            Globals.DBT.CloseRecordSet();
            // A maximum team size of 0 marks an individual event, the same test as
            // `IsIndividualEvent`. `LoadPlayers` is given the active round so only players still
            // relevant to it are loaded, while `LoadTeams` loads every team and rebuilds `players`
            // from their members.
            if (TeamSizeMaximum == 0)
                LoadPlayers(true, ActiveRound);
            else
                LoadTeams();


            //Goals
            LoadGoals();

            this.print_preferences = new PrintSlipsOptionsPreferences();
   
            _loaded = true;
        }

        /// <summary>
        /// Looks up the tournament whose SanctionID equals the argument. On a match it switches
        /// this object to that ID and runs a full `Load`. The `SanctionID` parameter hides the
        /// property of the same name, so the query uses the argument.
        /// </summary>
        public bool LoadFromSanctioningID(string SanctionID)
        {
            object field = null;
            String S = String.Format("select TournamentID FROM Tournament WHERE SanctionID = '{0}'", SanctionID);
            Globals.DBT.load_records(S);
            // "-1" is passed as the default and is the value treated as "no tournament found".
            Globals.DBT.read_field("TournamentID", ref field, "-1");

            string tournamentID = field.ToString();
            Globals.DBT.CloseRecordSet();

            if(tournamentID != "-1")
            {
                this.TournamentID = tournamentID;
                this.Load();
                return true;
            }
        
            return false;
        }


        /// <summary>
        /// Builds a light summary from the row the caller's record set is positioned on. Every
        /// field is first reset to the same defaults as the field initializers, because this
        /// constructor may be used to read a list of tournaments. Only name, ID, date, open flag
        /// and participation flag are read. Players, pairings, judges and goals are not loaded, and
        /// `_loaded` stays false.
        /// </summary>
        public Tournament(DBTools.DBAccess DB)
        {
            _loaded = false;

            //  Tournament settings
            _tournament_name = null;
            _tournament_id = null;
            _tournament_guid = null;
            _location_id = null;
            _sanction_id = "";
            _date_held = "";
            _game = "";
            _organizer_id = "";
            _progress = "Active";
            _PodGroupCount = 0;

            players = new PlayerList();
            pairings = new PairingsList();
            JudgeList = new ArrayList();
            Teams = new TeamList();

            print_preferences = new PrintSlipsOptionsPreferences();
            currentMatchSelected = null;
            Goals = new ArrayList();

            ActiveRound = 0;
            TableOffset = 1;
            IsOpen = true;
            IsSanctioned = false;

            TeamSizeMinimum = 0;
            TeamSizeMaximum = 0;

            PlayoffCount = 0;                //  player count for the playoffs, not for this round
            TournamentTypeID = 1;            //  type table = 1 [swiss], 2 [single elim], 3 [round robin]

            Format = -1;
            StartTime_ID = 0;
            ChallengeLevelID = 1;
            PremiereLevel = 1;
            AgeRestrictions = 0;

            HobbyLeague = false;
            DisplayInArchive = true;
            ParticipationOnly = false;

            PodCount = 0;
            CurrentPodGroup = 0;

            AllowRepair = false;
            ForceRepair = false;
            
            SeatingsRandom = new PlayerList();//player list which maintains the random seating order
            CurrentSeatingType = SeatingType.Alphabetical;
            SeatingsCurrentTable = 0;
            SeatingsTableInc = 0;
            _enemy_faction_pairings_only = false;



            // Reads from the caller's `DB` object rather than `Globals.DBT`, and leaves the cursor
            // position to the caller.
            object field = null;

            DB.read_field("TournamentName",ref field,"");
			TournamentName = field.ToString(); 
			DB.read_field("TournamentID",ref field,"");
            TournamentID = field.ToString();
			DB.read_field("TournamentDate",ref field,0);
			DateHeld = field.ToString(); 
			DB.read_field("OpenFlag",ref field,false);
			IsOpen = (bool) field; 
            DB.read_field("ParticipationOnly", ref field, false);
            ParticipationOnly = Convert.ToBoolean(field);
        }
		
        /// <summary>
        /// Gives the display text: closed events are prefixed with " ** ", then the name, then the
        /// date in the current culture's long date pattern. The weekday is removed and the month
        /// name abbreviated. Example: the pattern "dddd, MMMM d, yyyy" becomes ", MMM d, yyyy" and,
        /// after trimming commas and spaces, "MMM d, yyyy".
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();

            if (!IsOpen)
                s.Append(" ** ");

            s.Append(TournamentName);

            // `DateHeld` starts as "" and is never set to null by the setter, so its length check
            // is the test for "has a date".
            if (DateHeld.Length > 0)
            {
                DateTime dt = Utility.ConvertToDateTime(DateHeld);
                String format = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongDatePattern;
                format = format.Replace("dddd", "");
                format = format.Replace("MMMM", "MMM");
                format = format.Trim(new char[] { ',', ' ' });
                s.AppendFormat(" ({0})", dt.ToString(format));
            }

            return s.ToString();
        }
        #endregion

        #region Database Methods
        /// <summary>
        /// Writes the whole tournament. It inserts when no ID exists yet, and otherwise updates the
        /// row and clears the judge rows. It then rewrites the judges, teams and goals. Insert and
        /// update failures are caught and not reported; judge insert failures are written to the
        /// error log, and processing continues with the next judge.
        /// </summary>
        public void SaveTournament()
        {
            Hashtable data = new Hashtable();

            data.Add("TournamentId", TournamentID);
            data.Add("TournamentName", TournamentName);
            data.Add("OpenFlag", IsOpen);
            data.Add("ActiveRound", ActiveRound);
            data.Add("Status", PlayoffCount);
            data.Add("StartTable", TableOffset);
            data.Add("Location", LocationID);
            data.Add("Game", Game);
            data.Add("Format", Format);
            data.Add("OrganizerID", OrganizerID);
            data.Add("TournamentDate", DateHeld);
            data.Add("SanctionFlag", Utility.ConvertToInt(IsSanctioned));
            data.Add("Progress", Progress);
            data.Add("SanctionID", SanctionID);
            data.Add("StartTime_ID", StartTime_ID);
            data.Add("TournamentGuid", TournamentGuid);
            data.Add("PremiereLevelID", PremiereLevel);
            data.Add("ChallengeLevelID", ChallengeLevelID);
            data.Add("TournamentTypeID", TournamentTypeID);
            data.Add("CurrentPodGroup", CurrentPodGroup);
            data.Add("PodCount", PodCount);
            data.Add("PodGroupCount", PodGroupCount);
            // These flags are passed as "1"/"0" strings, while OpenFlag and EnemyFactionsOnly are
            // passed as bool values and IsSanctioned as an int; `Utility.BuildInsertQuery` and
            // `Utility.BuildUpdateQuery` turn them into SQL.
            data.Add("DisplayInArchive", (DisplayInArchive)?"1":"0");
            data.Add("TeamSize", TeamSizeMinimum);
            data.Add("MaxTeamSize", TeamSizeMaximum);
            data.Add("AgeRestriction", AgeRestrictions);
            data.Add("HobbyLeague", (HobbyLeague)?"1":"0");
            data.Add("ParticipationOnly", (ParticipationOnly)?"1":"0");
            data.Add("EnemyFactionsOnly", _enemy_faction_pairings_only);

            // Null only for a tournament created with the parameterless constructor, whose ID was
            // never assigned.
            if (TournamentID == null)
            {
                TournamentID = Globals.GetEventID();
                data["TournamentId"] = TournamentID;
                // `Hashtable` enumerates `Keys` and `Values` in matching order, so `keys[i]` and
                // `values[i]` stay a column/value pair when copied.
                string[] keys = new string[data.Keys.Count];
                object[] values = new object[data.Values.Count];
                data.Keys.CopyTo(keys, 0);
                data.Values.CopyTo(values, 0);
                string sql = Utility.BuildInsertQuery("Insert into tournament", keys, values);
                

                try
                {
                    Globals.DBT.process_SQL(sql);
                }
                catch (Exception err)
                {
                    string s = err.Message;
                }
            }
            else
            {
                StringBuilder sql = new StringBuilder();
                // Judges are deleted only in the update branch; the loop after the if/else then
                // inserts the current `JudgeList` again for both new and existing tournaments.
                sql.AppendFormat("DELETE FROM TournamentJudge WHERE Tournament = '{0}'", TournamentID);
                Globals.DBT.process_SQL(sql.ToString());


                string[] keys = new string[data.Keys.Count];
                object[] values = new object[data.Values.Count];
                data.Keys.CopyTo(keys, 0);
                data.Values.CopyTo(values, 0);
                string sqlUpdate = Utility.BuildUpdateQuery("UPDATE Tournament SET ", keys, values, "TournamentId");

                try
                {
                    Globals.DBT.process_SQL(sqlUpdate);
                }
                catch (Exception err)
                {
                    string s = err.Message;
                }
            }

			if (JudgeList != null)
            {
                string sqlJudge;
                foreach (Judge j in JudgeList)
                {
                    sqlJudge = null;
                    // Judges with `HJ` set get Status 1. For others the Status column is left out
                    // of the insert.
                    if (j.HJ)
                        sqlJudge = String.Format("Insert Into TournamentJudge (Tournament, Judge, Status) values ({0}, {1}, {2})", TournamentID, j.UDE, 1);
                    else
                        sqlJudge = String.Format("Insert Into TournamentJudge (Tournament, Judge) values ({0}, {1})", TournamentID, j.UDE);

                    try
                    {
                        Globals.DBT.process_SQL(sqlJudge);
                    }
                    catch (Exception err)
                    {
                        string errstring = String.Format("Error inserting judge {0} for {1}: {2}", j, TournamentName, err.Message);
                        Error e = new Error();
                        e.WriteErrorLog(errstring);
                    }
                }
            }
            // `SaveTeams` and `SaveGoals` each delete their rows for this tournament and rewrite
            // them from memory.
            this.SaveTeams();
            this.SaveGoals();
		}
        /// <summary>
        /// Called at the start of `CutToTopX` and `CutToWinRecord`, before any player is dropped.
        /// </summary>
        public void AutoBackup()
        {
            Backup backup = new Backup();
            backup.CreateBackup();
        }
        
        /// <summary>
        /// Returns false without changes when no player or team is active. Otherwise `ActiveRound`
        /// is raised and stored before pairing, so the stored round has already moved even if
        /// `CreatePairings` then fails.
        /// </summary>
        public bool PairNextRound()
        {
            if (!HasActivePlayers)
                return false;
            else
            {
                ActiveRound++;
                string sql = String.Format("UPDATE Tournament SET ActiveRound = {0} WHERE TournamentID = '{1}'",
                    ActiveRound,
                    TournamentID);
                Globals.DBT.process_SQL(sql);
                return CreatePairings();
            }
        }
        /// <summary>
        /// Team events go to `CreateTeamPairings`. Otherwise the current round's rows and results
        /// are cleared, `players.Pair` builds the new matchups, and `SavePairings` writes them. In
        /// random single-elim events the bracket is then padded with bye matches.
        /// </summary>
        public bool CreatePairings()
        {
            if (IsTeamEvent)
                return CreateTeamPairings();

            // At this point `pairings` still holds the previous round. In random single-elim, any
            // earlier-round player who won fewer than one game is dropped before the new round is
            // paired.
            if (IsSingleElimRandomPairings)
                foreach (Matchup m in pairings.matchList)
                {
                    if (m.round < ActiveRound)
                    {
                        if (m.player1_gameswon < 1)
                            DropPlayer(m.player1, true);

                        if (m.player2_gameswon < 1)
                            DropPlayer(m.player2, true);
                    }
                }

            DeletePairings(ActiveRound);
            // Passing `PodCount > 0` tells the player list to pair within draft pods.
            pairings = players.Pair(ActiveRound, (PodCount>0) );

            // Pads the match count up to a power of two. `pdCount` becomes the smallest power of
            // two at least as large as `pairings.Length`. Each pass removes the first match and
            // appends its two players as separate matches against a BYE, preset 1-0, which adds
            // one match. Example: 5 matches gives `pdCount` 8, so 3 splits produce 8 matches.
            if (IsSingleElimRandomPairings)
            {
                int pdCount = 1;
                while (pairings.Length > pdCount)
                    pdCount *= 2;

                while (pairings.Length > 0 && pairings.Length < pdCount)
                {
                    Matchup m = (Matchup)pairings.matchList[0];
                    pairings.matchList.RemoveAt(0);

                    Matchup m1 = new Matchup(m.player1, new PlayerClass("BYE"), -1, m.round, 1, 0);
                    pairings.AddMatchup(m1);
                    Matchup m2 = new Matchup(m.player2, new PlayerClass("BYE"), -1, m.round, 1, 0);
                    pairings.AddMatchup(m2);
                }

                // Split matches were created with table -1, so every match is renumbered 0, 1,
                // 2... in list order.
                int tn = 0;

                foreach (Matchup m in pairings.matchList)
                    m.table = tn++;
            }

            AllowRepair = false;
            return SavePairings();
        }

        /// <summary>
        /// Creates a pairings list for team events
        /// </summary>
        /// <returns></returns>
        public bool CreateTeamPairings()
        {

            // Mirrors `CreatePairings` for team events: in random single-elim, teams that won
            // fewer than one game in earlier rounds are dropped. The round is then cleared,
            // `Teams.Pair` pairs it, the bracket is padded to a power of two with bye matches, and
            // tables are renumbered from 0.
            if (IsSingleElimRandomPairings)
                foreach (Matchup m in pairings.matchList)
                {
                    if (m.round < ActiveRound)
                    {
                        if (m.player1_gameswon < 1)
                            DropPlayer(m.team1, true);

                        if (m.player2_gameswon < 1)
                            DropPlayer(m.team2, true);
                    }
                }


            DeletePairings(ActiveRound);
            pairings = Teams.Pair(ActiveRound);

            if (IsSingleElimRandomPairings)
            {
                int pdCount = 1;
                while (pairings.Length > pdCount)
                    pdCount *= 2;

                while (pairings.Length > 0 && pairings.Length < pdCount)
                {
                    Matchup m = (Matchup)pairings.matchList[0];
                    pairings.matchList.RemoveAt(0);

                    Matchup m1 = new Matchup(m.player1, new PlayerClass("BYE"), -1, m.round, 1, 0);
                    pairings.AddMatchup(m1);
                    Matchup m2 = new Matchup(m.player2, new PlayerClass("BYE"), -1, m.round, 1, 0);
                    pairings.AddMatchup(m2);
                }

                int tn = 0;

                foreach (Matchup m in pairings.matchList)
                    m.table = tn++;
            }

            AllowRepair = false;
            return this.SavePairings();
        }

        /// <summary>
        /// Always empties the in-memory `pairings`. A `round` of -1 removes every match row of the
        /// tournament but leaves players' stored results alone. Any other round first strips that
        /// round's results from every player and team in memory, then deletes that round's rows.
        /// Always returns true.
        /// </summary>
        public bool DeletePairings(int round)
        {
            pairings = new PairingsList();
            string sql = null;
            if (round == -1)                //delete all pairings
            {
                sql = String.Format("DELETE FROM TournamentMatch WHERE Tournament = '{0}'", TournamentID);
            }
            else
            {
                foreach (PlayerClass p in players.playerList)
                    p.RemoveMatchResult(round);

                foreach (TeamClass t in Teams)
                    t.RemoveMatchResult(round);

                sql = String.Format("DELETE FROM TournamentMatch WHERE MatchNo = {0} AND Tournament = '{1}'", round, TournamentID);
            }
            Globals.DBT.process_SQL(sql);
            AllowRepair = false;
            return true;
        }
        /// <summary>
        /// Undoes a playoff round. It deletes the playoff pairings, steps back one round, clears
        /// the playoff size, reloads that round's pairings, and reloads players from the database
        /// for that round. Finally it saves the tournament so ActiveRound and Status are stored.
        /// Returns false when no playoffs are running.
        /// </summary>
        public bool CancelPlayoffs()
        {
            if (IsPlayoffs)
            {
                DeletePairings(ActiveRound);
                ActiveRound--;

                this.PlayoffCount = 0;

                this.LoadPairings(ActiveRound, true);
                PlayerList active = new PlayerList();
                active.Load(this.TournamentID, true, ActiveRound);

                //make sure fixed seats are maintained
                foreach(PlayerClass pCA in active.playerList)
                {
                    PlayerClass pINT = players.Find(pCA.ID);
                    if(pINT != null)
                        pCA.FixedSeat = pINT.FixedSeat;
                }
                players.playerList.Clear();
                players.Copy(active);

                this.LoadGoals();
                this.SaveTournament();

                return true;
            }

            return false;
        }
        /// <summary>
        /// Rewrites the active round. The round's rows are deleted first, then each matchup is
        /// added to both sides' in-memory results and written as two rows, one from each side's
        /// point of view. Returns true even when there are no matchups, after the delete.
        /// </summary>
        public bool SavePairings()
        {
            string sql = String.Format("DELETE FROM TournamentMatch WHERE MatchNo = {0} AND Tournament = '{1}'", ActiveRound, TournamentID);
            Globals.DBT.process_SQL(sql);

            if (pairings.Length == 0)
                return true;

            const string ins = "INSERT INTO TournamentMatch (Tournament, PlayerID, MatchNo, OpponentID, TableNo, GamesWon, GamesLost, MatchPts,Placement,PodGroup, DropFlg)";
            foreach (Matchup m in pairings.matchList)
            {
                int p1MP = 0, p2MP = 0;

                if (m.IsIndividual)
                {
                    m.player1.AddOpp(new MatchResult(m.player2.ID, m.player1_gameswon, m.player2_gameswon, CurrentPodGroup, m.round, m.table));
                    m.player2.AddOpp(new MatchResult(m.player1.ID, m.player2_gameswon, m.player1_gameswon, CurrentPodGroup, m.round, m.table));

                    // The MatchPts column gets the player's current points, plus 1 when the
                    // opponent's ID is not a valid PID, as with a BYE. Example: a player on 6
                    // points paired with "BYE" is written with 7.
                    p1MP = (Globals.PID.IsValidPid(m.player2.ID)) ? m.player1.MatchPts : m.player1.MatchPts + 1;
                    p2MP = (Globals.PID.IsValidPid(m.player1.ID)) ? m.player2.MatchPts : m.player2.MatchPts + 1;

                }
                else
                {
                    m.team1.AddOpp(new MatchResult(Utility.ConvertToInt(m.team2.ID), m.player1_gameswon, m.player2_gameswon, CurrentPodGroup, m.round, m.table));
                    m.team2.AddOpp(new MatchResult(Utility.ConvertToInt(m.team1.ID), m.player2_gameswon, m.player1_gameswon, CurrentPodGroup, m.round, m.table));

                    p1MP = (m.team2.IsBye) ? m.team1.MatchPts + 1 : m.team1.MatchPts;
                    p2MP = (m.team1.IsBye) ? m.team2.MatchPts + 1 : m.team2.MatchPts;
                }
                object[] f1 = { ins, TournamentID, (m.IsIndividual) ? m.player1.ID : m.team1.ID.ToString(), m.round, (m.IsIndividual) ? m.player2.ID : m.team2.ID.ToString(),m.table, m.player1_gameswon,m.player2_gameswon,
						      p1MP, m.placement, CurrentPodGroup, (m.IsIndividual) ? m.player1.DropFlag : m.team1.DropFlag} ;
                sql = String.Format("{0} VALUES({1},'{2}',{3},'{4}',{5},{6},{7},{8},{9},{10},{11})", f1);
                Globals.DBT.process_SQL(sql);

                // The second row swaps player and opponent and their games. A placement of 1
                // becomes 2, and any other placement becomes 1.
                object[] f2 = { ins, TournamentID, (m.IsIndividual) ? m.player2.ID : m.team2.ID.ToString(), m.round, (m.IsIndividual) ? m.player1.ID : m.team1.ID.ToString(), m.table, m.player2_gameswon, m.player1_gameswon,
						      p2MP, (m.placement == 1) ? 2 : 1, CurrentPodGroup, (m.IsIndividual) ? m.player2.DropFlag : m.team2.DropFlag };
                sql = String.Format("{0} VALUES({1},'{2}',{3},'{4}',{5},{6},{7},{8},{9},{10},{11})", f2);
                Globals.DBT.process_SQL(sql);

                // Runs once per matchup, writing the same `PodGroupCount` each time.
                string sql_update = String.Format("UPDATE Tournament Set PodGroupCount = {0} WHERE TournamentID = '{1}'", PodGroupCount, TournamentID);
                Globals.DBT.process_SQL(sql_update);

            }
            return true;
        }
        #endregion

        #region Tournament methods
        /// <summary>
        /// Keeps the best `topX` undropped entrants by points after tiebreakers and drops the rest
        /// in the active round. With `include_ties`, anyone ranked level with the last kept entrant
        /// (`CompareRank` against it returns 0 or less) is kept as well and becomes the new
        /// reference. Example: `topX` 8 with the 9th tied to the 8th keeps 9. Already-dropped
        /// entrants are skipped and not counted.
        /// </summary>
        public bool CutToTopX(int topX, bool include_ties)
        {
            this.AutoBackup();

            if (IsIndividualEvent)
            {
                players.CalcTieBreakers();
                players.SortByPoints();
                int count = 0;
                PlayerClass curr = null;
                foreach (PlayerClass p in players.playerList)
                {
                    if (!p.DropFlag)
                    {
                        if (curr == null || count < topX || (include_ties && p.CompareRank(curr) <= 0))
                        {
                            count++;
                            curr = p;
                        }
                        else
                            DropPlayer(p, true);
                    }
                }
            }
            else
            {
                Teams.CalcTieBreakers();
                Teams.SortByPoints();
                int count = 0;
                BaseEnrolleeClass curr = null;
                foreach (BaseEnrolleeClass t in this.Teams)
                {
                    if (!t.DropFlag)
                    {
                        if (curr == null || count < topX || (include_ties && t.CompareRank(curr) <= 0))
                        {
                            count++;
                            curr = t;
                        }
                        else
                            DropPlayer(t, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Drops every undropped entrant whose match points are below `wins`. Example: with `wins`
        /// 9, an entrant on 6 points is dropped and one on 9 stays. The sort does not change who is
        /// dropped.
        /// </summary>
        public bool CutToWinRecord(int wins)
        {
            this.AutoBackup();
            if (IsIndividualEvent)
            {
                players.CalcTieBreakers();
                players.SortByPoints();

                foreach (PlayerClass p in players.playerList)
                {
                    if(p.MatchPts < wins && !p.DropFlag)
                        this.DropPlayer(p, true);
                }

            }
            else
            {
                Teams.CalcTieBreakers();
                Teams.SortByPoints();

                foreach (BaseEnrolleeClass t in this.Teams)
                {
                    if (t.MatchPts < wins && !t.DropFlag)
                        this.DropPlayer(t, true);
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the playoff bracket for the current round. It clears the round, stores the
        /// playoff size, builds the bracket for teams or players, saves it, and writes ActiveRound
        /// and Status (the playoff size) to the Tournament row. `ActiveRound` itself is not changed
        /// here.
        /// </summary>
        public bool CreateSingleElimPairings(int playoffCount, bool playoffs)
        {
            DeletePairings(ActiveRound);
            PlayoffCount = playoffCount;

            if (IsTeamEvent)
                CreateTeamPlayoffs(playoffCount);
            else
                CreateIndividualPlayerPlayoffs(playoffCount);

            this.SavePairings();
            Globals.DBT.process_SQL(String.Format("UPDATE Tournament SET ActiveRound = {0},  Status = {1} WHERE TournamentID = '{2}'",
                    ActiveRound, playoffCount, TournamentID));

            AllowRepair = false;
            return true;
        }

        /// <summary>
        /// Takes the top `playoffCount` undropped players by points and pads the field with BYEs to
        /// a power of two. First-round matches pair seeds so that the top seeds meet late. It then
        /// appends placeholder matches for every later round, each reading its players from the two
        /// matches that feed it.
        /// </summary>
        private void CreateIndividualPlayerPlayoffs(int playoffCount)
        {
            players.CalcTieBreakers();
            players.SortByPoints();

            PlayerList playoffs = new PlayerList();
            int top = 0;
            foreach (PlayerClass p in players.playerList)
            {
                if (top < playoffCount && !p.DropFlag)
                {
                    playoffs.AddPlayer(p);
                    top++;
                }
                if (top >= playoffCount)
                    break;
            }

            // Bracket size is 2 raised to the ceiling of log2 of `playoffCount`. Example: 6 gives
            // log2 ≈ 2.585, rounded up to 3, so the size is 8 and two BYEs are added; 8 stays 8.
            double log = Math.Log((double)playoffCount, 2); 
            log = Math.Ceiling(log);
            int match_size = (int)Math.Pow(2, log);

            while (playoffs.Count<match_size)
                playoffs.AddPlayer(new PlayerClass("BYE"));

            // Builds the order in which seeds fill the top slots. Each level inserts, after every
            // entry x, its mirror `length + 1 - x`. Trace for size 8: levels 0 and 1 insert
            // nothing, level 2 gives [1,2], and level 3 gives [1,4,2,3].
            int levels = ((int)log) + 1;
            //make the list of numbers
            ArrayList list = new ArrayList();
            list.Add(1);
            for (int level = 0; level < levels; level++)
            {
                int length = ((int)Math.Pow(2,level))/2;
                for (int pos = 0; pos < length/2; pos++)
                {
                    int index = (pos*2)+1;
                    list.Insert(index, length + 1 - ((int)list[index - 1]));
                }
            }

            // Each list entry s meets seed `size + 1 - s`. For size 8 this gives tables 0:1v8,
            // 1:4v5, 2:2v7, 3:3v6, so seeds 1 and 2 can meet only in the final. A BYE in the
            // second seat gets a preset 1-0; other matches start at -1,-1.
            int inc = match_size / 2;
            int table = 0;
            for (int i = 0; i < inc; i++)
            {
                int index1 = (int)list[i] - 1;
                int index2 = match_size - 1 - index1;

                PlayerClass p1 = playoffs.GetPlayer(index1);
                PlayerClass p2 = playoffs.GetPlayer(index2);
   
                if (p2.ID == "BYE")
                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, 1, 0));
                else
                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, -1, -1));

                table++;
            }
            // Each later-round match takes consecutive matches from the round before: the offset
            // `table - (inc*2 - i)` moves by two as `table` grows. For size 8, the semifinal at
            // table 4 reads tables 0 and 1, table 5 reads tables 2 and 3, and the final at table 6
            // reads tables 4 and 5.
            inc = inc / 2;
            while (inc > 0)
            {
                for (int i = 0; i < inc; i++)
                {
                    Matchup m1 = (Matchup)this.pairings.matchList[table - ((inc * 2) - i)];
                    Matchup m2 = (Matchup)this.pairings.matchList[table - ((inc * 2) - i) + 1];

                    PlayerClass p1 = null, p2 = null;
                    // A slot is filled directly only when its feeder match is decided by a bye;
                    // otherwise it gets the placeholder "?" for the first seat or "??" for the
                    // second.
                    if (m1.player1.IsReal && m1.player2.IsReal)             //both players exist
                        p1 = new PlayerClass("?");
                    else if (m1.player1.IsReal && m1.player2.IsBye)         //player 1 exists, player2 is a bye
                        p1 = m1.player1;
                    else if (m1.player2.IsReal && m1.player1.IsBye)         //player 2 exists, plyer 1 is a bye
                        p1 = m1.player2;
                    else if (m1.player1.IsBye && m1.player2.IsBye)        //both are byes
                        p1 = m1.player1;
                    else                                                    //none exists
                        p1 = new PlayerClass("?");

                    if (m2.player1.IsReal && m2.player2.IsReal)             //both players exist in the Matchup
                        p2 = new PlayerClass("??");
                    else if (m2.player1.IsReal && m2.player2.IsBye)         //player 1 exists
                        p2 = m2.player1;
                    else if (m2.player2.IsReal && m2.player1.IsBye)         //player 2 is a bye
                        p2 = m2.player2;
                    else if (m2.player1.IsBye && m2.player2.IsBye)        //both are byes
                        p2 = m2.player1;
                    else                                                    //none exists
                        p2 = new PlayerClass("??");

                    int m1val = -1, m2val = -1;

                    // A later match starts decided only when a bye is involved: the side that
                    // `IsReal` wins 1-0 or 0-1, and two byes give 0-0. All others start at -1,-1.
                    if (p1.IsBye || p2.IsBye)
                        if (p1.IsReal)
                        {
                            m1val = 1;
                            m2val = 0;
                        }
                        else if (p2.IsReal)
                        {
                            m1val = 0;
                            m2val = 1;
                        }
                        else if (p1.IsBye && p2.IsBye)
                        {
                            m1val = 0;
                            m2val = 0;
                        }

                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, m1val, m2val));
                    table++;
                }
                inc = inc / 2;
            }
        }

        /// <summary>
        /// Team version of the bracket builder. It takes the top `playoffCount` undropped teams and
        /// pads with bye teams (ID 0) until `ActiveTeams` reaches `playoffCount`. The index
        /// arithmetic lays out a full bracket when `playoffCount` is a power of two of at least 4.
        /// Later rounds get placeholder teams -2 and -3 unless a bye carried a team through.
        /// </summary>
        private void CreateTeamPlayoffs(int playoffCount)
        {
            this.Teams.CalcTieBreakers();
            this.Teams.SortByPoints();

            TeamList playoffs = new TeamList();
            int top = 0;
            foreach (TeamClass t in this.Teams)
            {
                if (top < playoffCount && !t.DropFlag)
                {
                    playoffs.AddTeam(t);
                    top++;
                }
            }

            while (playoffs.ActiveTeams < playoffCount)
                playoffs.AddTeam(new TeamClass(0));//add bye team

            // `seed[i]` ends up as the 0-based seed that plays at first-round table i, and `team1`
            // records which slot each new seed went into. Trace for 8: seed starts [0,_,1,_], and
            // the loop with inc 1 fills slots 3 and 1, giving [0,3,1,2].
            int[] seed = new int[playoffCount / 2];
            int[] team1 = new int[Math.Max(2, playoffCount / 2)];

            seed[0] = 0;
            team1[0] = 0;
            seed[playoffCount / 4] = 1;
            team1[1] = playoffCount / 4;

            int seeds = 2;
            int inc = playoffCount / 8;
            while (inc > 0)
            {
                for (int i = seeds - 1; i >= 0; i--)
                {
                    team1[seeds] = team1[i] + inc;
                    seed[team1[i] + inc] = seeds;
                    seeds++;
                }
                inc = inc / 2;
            }

            inc = playoffCount / 2;
            int table = 0;
            for (int i = 0; i < inc; i++)
            {
                // The opponent is the mirror index `playoffCount - t1 - 1`. For 8 this gives
                // tables 0v7, 3v4, 1v6, 2v5, the same bracket as the individual builder.
                int t1 = seed[i];
                int t2 = playoffCount - t1 - 1;

                TeamClass p1 = (TeamClass)playoffs[t1];
                TeamClass p2 = (TeamClass)playoffs[t2];

                if (p2.IsBye)
                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, 1, 0));
                else
                {
                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, -1, -1));
                    // A real match leaves the next slot undecided, so its seed entry becomes -1. A
                    // bye match keeps the seed index so that team can be placed straight into the
                    // next round.
                    seed[i] = -1;
                }

                table++;
            }
            inc /= 2;
            while (inc > 0)
            {
                for (int i = 0; i < inc; i++)
                {
                    // Pairs adjacent seed entries. A -1 becomes placeholder team -2 or -3 by seat.
                    // Both entries are then set to -1, so rounds after this one always start with
                    // placeholders, and every later match starts at -1,-1.
                    int t1 = seed[i * 2];
                    int t2 = seed[i * 2 + 1];

                    TeamClass p1 = (t1 != -1) ? (TeamClass)playoffs[t1] : new TeamClass(-2);
                    TeamClass p2 = (t2 != -1) ? (TeamClass)playoffs[t2] : new TeamClass(-3);

                    seed[i * 2] = -1;
                    seed[i * 2 + 1] = -1;

                    this.pairings.AddMatchup(new Matchup(p1, p2, table, ActiveRound, -1, -1));
                    table++;
                }
                inc = inc / 2;
            }
        }


        /// <summary>
        /// Loads one round into `pairings` and returns the match count. Team events go to
        /// `LoadTeamPairings`, always in table order. In table order only Placement 1 rows are
        /// read, one matchup per table. Otherwise both rows of each match are read, so every player
        /// shows once as the first side, and rows whose player is not a valid PID are skipped.
        /// </summary>
        public int LoadPairings(int round, bool orderByTable)
        {
            if (IsTeamEvent)
                return this.LoadTeamPairings(round, true);

            this.pairings.Clear();

            // `PodCount` is refreshed from the highest DraftPod below `Globals.MAX_DRAFT_POD`. If
            // the value cannot be converted, it falls back to 0.
            string sqlCount = String.Format("Select max(draftpod) as podcount from tournamentplayer where tournamentid = '{0}' and draftpod < {1}", TournamentID, Globals.MAX_DRAFT_POD);
            object field;
            if (Globals.DBT.load_records(sqlCount) > 0)
            {
                field = null;
                Globals.DBT.read_field("podcount", ref field, 0);
                try
                {
                    this.PodCount = Utility.ConvertToInt(field);
                }
                catch (Exception)
                {
                    this.PodCount = 0;
                }
            }
            else
                this.PodCount = 0;
            Globals.DBT.CloseRecordSet();





            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT TableNo, PlayerID, OpponentId, Placement, GamesWon, GamesLost");
            sql.Append( ",(SELECT NameFirst from Player p1 WHERE p1.PlayerID = tm.PlayerID) as NameFirst" );
            sql.Append( ",(SELECT NameLast from Player p1 WHERE p1.PlayerID = tm.PlayerID) as NameLast" );
            sql.Append( ",(SELECT Amateur from Player p1 WHERE p1.PlayerID = tm.PlayerID) as Amateur" );
            sql.Append( ",(SELECT NameFirst from Player p2 WHERE p2.PlayerID = tm.OpponentID) as OppFirst" );
            sql.Append( ",(SELECT NameLast from Player p2 WHERE p2.PlayerID = tm.OpponentID) as OppLast" );
            sql.Append(",(SELECT Amateur from Player p2 WHERE p2.PlayerID = tm.OpponentID) as OppAmateur");
            sql.AppendFormat(",(SELECT DraftPod from TournamentPlayer p1 WHERE p1.PlayerID = tm.PlayerID and TournamentID = '{0}') as PlayerPod",
                    TournamentID);
            sql.AppendFormat(",(SELECT DraftPodSeat from TournamentPlayer p1 WHERE p1.PlayerID = tm.PlayerID and TournamentID = '{0}') as PlayerSeat",
                    TournamentID);
            sql.AppendFormat(",(SELECT DraftPod from TournamentPlayer p2 WHERE p2.PlayerID = tm.OpponentID and TournamentID = '{0}') as OppPod",
                    TournamentID);
            sql.AppendFormat(",(SELECT DraftPodSeat from TournamentPlayer p2 WHERE p2.PlayerID = tm.OpponentID and TournamentID = '{0}') as OppSeat",
                    TournamentID);
            string sqlFrom = " FROM TournamentMatch tm";
            string sqlWhere = "";
            string sqlOrder = "";
            if (orderByTable)
            {
                sqlWhere = String.Format(" WHERE tm.Tournament = '{0}' AND tm.Matchno = {1} AND tm.Placement = {2}", TournamentID, round, 1);
                sqlOrder = " ORDER BY tm.TableNo, Placement,'NameLast','NameFirst'";
            }
            else
            {
                sqlWhere = String.Format(" WHERE tm.Tournament = '{0}' AND tm.Matchno = {1}", TournamentID, round);
                sqlOrder = " ORDER BY 'NameLast','NameFirst', 'Placement'";
            }
            String C = String.Format("{0} {1} {2} {3}", sql.ToString(), sqlFrom, sqlWhere, sqlOrder);

            int count = Globals.DBT.load_records(C);
            hightable = 0;

            bool more = (count > 0);
            // `players` is sorted by UDE before the `Find` lookups below. Players found there are
            // reused, so the name and pod values read from the row are written onto those shared
            // roster objects; unknown or invalid IDs such as "BYE" get a new `PlayerClass`.
            players.SortByUde();
            while (more)
            {
                field = null;

                PlayerClass p1 = null;
                PlayerClass p2 = null;

                Globals.DBT.read_field("PlayerID", ref field, "");
                if (field != null && field.ToString().Length > 0 && Globals.PID.IsValidPid(field.ToString()))
                   p1 = players.Find(field.ToString());
                if(p1 == null)
                    p1 = new PlayerClass(field.ToString());


                Globals.DBT.read_field("OpponentId", ref field, "");
                if (field != null && field.ToString().Length > 0 && Globals.PID.IsValidPid(field.ToString()))
                    p2 = players.Find(field.ToString());
                if (p2 == null)
                    p2 = new PlayerClass(field.ToString());

                Globals.DBT.read_field("NameLast", ref field, "");
                p1.LastName = field.ToString();
                Globals.DBT.read_field("NameFirst", ref field, "");
                p1.FirstName = field.ToString();
                Globals.DBT.read_field("Amateur", ref field, 1);
                p1.Amateur = (Utility.ConvertToInt(field, 1) == 1);

                Globals.DBT.read_field("OppLast", ref field, "");
                p2.LastName = field.ToString();
                Globals.DBT.read_field("OppFirst", ref field, "");
                p2.FirstName = field.ToString();
                Globals.DBT.read_field("OppAmateur", ref field, 1);
                p2.Amateur = (Utility.ConvertToInt(field,1) == 1);

                Globals.DBT.read_field("TableNo", ref field, 0);
                // `hightable` tracks the largest table number in the round.
                if ((int)field > hightable)
                    hightable = (int)field;

                Matchup m = new Matchup(p1, p2, (int)field, round, 1);
                Globals.DBT.read_field("GamesWon", ref field, -1);
                m.player1_gameswon = (int)field;
                Globals.DBT.read_field("GamesLost", ref field, -1);
                m.player2_gameswon = (int)field;

                Globals.DBT.read_field("PlayerPod", ref field, 0);
                m.player1.DraftPod = (int)field;
                Globals.DBT.read_field("PlayerSeat", ref field, 0);
                m.player1.DraftSeat = (int)field;
                Globals.DBT.read_field("OppPod", ref field, 0);
                m.player2.DraftPod = (int)field;
                Globals.DBT.read_field("OppSeat", ref field, 0);
                m.player2.DraftSeat = (int)field;

                Globals.DBT.read_field("Placement", ref field, 1);
                m.placement = (int)field;

                more = Globals.DBT.next_record();

                // `more` is advanced before this filter, so skipping a row does not stall the
                // loop.
                if (orderByTable || Globals.PID.IsValidPid(m.player1.ID))//this elimates BYES from the assorted pairings lists.
                this.pairings.AddMatchup(m);
            }
            Globals.DBT.CloseRecordSet();

            if (orderByTable)
                pairings.SortByTable();
            else
                pairings.SortByName();

            return pairings.Length;
        }

        /// <summary>
        /// Team version of `LoadPairings`. All rows are first buffered into `int[6]` records (team,
        /// opponent, table, won, lost, placement) and the record set is closed. Only then are
        /// `Team` objects looked up or created. "BYE" IDs become team 0, the ID used for bye teams
        /// elsewhere. `PodCount` is forced to 0 because team events have no draft pods.
        /// </summary>
        public int LoadTeamPairings(int round, bool orderByTable)
        {
            pairings.Clear();
            this.PodCount = 0;

            ArrayList SavedMatches = new ArrayList();

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT TableNo, PlayerID, OpponentId, Placement, GamesWon, GamesLost");
            
            string sqlFrom = " FROM TournamentMatch tm";
            string sqlWhere = "";
            string sqlOrder = "";
            if (orderByTable)
            {
                sqlWhere = String.Format(" WHERE tm.Tournament = '{0}' AND tm.Matchno = {1} AND tm.Placement = {2}", TournamentID, round, 1);
                sqlOrder = " ORDER BY tm.TableNo, Placement";
            }
            else
            {
                sqlWhere = String.Format(" WHERE tm.Tournament = '{0}' AND tm.Matchno = {1}", TournamentID, round);
                sqlOrder = " ORDER BY 'Placement'";
            }
            String C = String.Format("{0} {1} {2} {3}", sql.ToString(), sqlFrom, sqlWhere, sqlOrder);

            int count = Globals.DBT.load_records(C);
            hightable = 0;

            bool more = (count > 0);
            Teams.Sort();
            while (more)
            {
                object field = null;
                int[] matchData = new int[6];
                Globals.DBT.read_field("PlayerID", ref field, 0);
                matchData[0] = (field.ToString() == "BYE") ? 0 : Utility.ConvertToInt(field, 0);
                Globals.DBT.read_field("OpponentId", ref field, 0);
                matchData[1] = (field.ToString() == "BYE") ? 0 : Utility.ConvertToInt(field, 0);

                Globals.DBT.read_field("TableNo", ref field, 0);
                matchData[2] = Utility.ConvertToInt(field);

                Globals.DBT.read_field("GamesWon", ref field, -1);
                matchData[3] = Utility.ConvertToInt(field, -1);
                Globals.DBT.read_field("GamesLost", ref field, -1);
                matchData[4] = Utility.ConvertToInt(field, -1);

                Globals.DBT.read_field("Placement", ref field, 1);
                matchData[5] = Utility.ConvertToInt(field, 1);

                SavedMatches.Add(matchData);

                more = Globals.DBT.next_record();
            }
            Globals.DBT.CloseRecordSet();

            foreach (int[] matchData in SavedMatches)
            {
                TeamClass p1 = Teams.Find(matchData[0]);
                if (p1 == null)
                    p1 = new TeamClass(matchData[0]);
                TeamClass p2 = Teams.Find(matchData[1]);
                if (p2 == null)
                    p2 = new TeamClass(matchData[1]);

                if (matchData[2] > hightable)
                    hightable = matchData[2];

                Matchup m = new Matchup(p1, p2, matchData[2], round, 1);
                m.player1_gameswon = matchData[3];
                m.player2_gameswon = matchData[4];
                m.placement = matchData[5];
                // In name order, matches whose first team is a bye are left out; in table order
                // every row is kept.
                if(orderByTable || !m.team1.IsBye)//this elimates BYES from the assorted pairings lists.
                    this.pairings.AddMatchup(m);
            }

            if (orderByTable)
                pairings.SortByTable();
            else
                pairings.SortByName();

            return pairings.Length;
        }

        /// <summary>
        /// Finds the current matchup at table `tblno` in memory and passes it to the overload
        /// below. `round` decides which path that overload takes.
        /// </summary>
        public Matchup TableResult(int round, int tblno, int p1wins, int p2wins, bool duplicate_match)
        {// This method should only be used by the front end to change the results
            Matchup m = pairings.Find(tblno);
            return TableResult(round, m, p1wins, p2wins, duplicate_match);
        }

        /// <summary>
        /// Records a result. A round other than `ActiveRound` goes to `ModPrevResult`, and playoffs
        /// go to `PlayoffResult`, which returns null. Otherwise both stored rows are updated, each
        /// matched by tournament, table, round, player and opponent. The MatchPts column gets each
        /// side's points as they stand before the result is added. Finally the result is added to
        /// both sides in memory.
        /// </summary>
        public Matchup TableResult(int round, Matchup m, int p1wins, int p2wins, bool duplicate_match)
        {// This method should only be used by the front end to change the results

            if (round != ActiveRound)
                return ModPrevResult(m, p1wins, p2wins);

            if (this.PlayoffCount > 0)
                return PlayoffResult(m, p1wins, p2wins);

            m.player1_gameswon = p1wins;
            m.player2_gameswon = p2wins;


            int p1MP = (m.IsIndividual) ? m.player1.MatchPts : m.team1.MatchPts;
            int p2MP = (m.IsIndividual) ? m.player2.MatchPts : m.team2.MatchPts;

            // `enrollee_1` and `enrollee_2` give an ID for both players and teams, so one pair of
            // UPDATE statements serves both event kinds.
            string p1ID = m.enrollee_1.ID.ToString();
            string p2ID = m.enrollee_2.ID.ToString();

            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("UPDATE TournamentMatch Set GamesWon = {0}, GamesLost = {1}, MatchPts = {2}"
                             , p1wins, p2wins, p1MP);
            sql.AppendFormat(" WHERE Tournament = '{0}' AND TableNo = {1} AND Matchno = {2}",TournamentID,m.table,round);
            sql.AppendFormat(" AND PlayerID = '{0}' AND OpponentID = '{1}'",p1ID, p2ID);

            Globals.DBT.process_SQL(sql.ToString());
            sql = new StringBuilder();
            sql.AppendFormat("UPDATE TournamentMatch Set GamesWon = {0}, GamesLost = {1}, MatchPts = {2}"
                             , p2wins, p1wins, p2MP);
            sql.AppendFormat(" WHERE Tournament = '{0}' AND TableNo = {1} AND Matchno = {2}", TournamentID, m.table, round);
            sql.AppendFormat(" AND PlayerID = '{0}' AND OpponentID = '{1}'", p2ID, p1ID);

            Globals.DBT.process_SQL(sql.ToString());

            if (m.IsIndividual)
            {
                m.player1.AddOpp(new MatchResult(p2ID, p1wins, p2wins, this.CurrentPodGroup, round, m.table));
                m.player2.AddOpp(new MatchResult(p1ID, p2wins, p1wins, this.CurrentPodGroup, round, m.table));
            }
            else
            {
                m.team1.AddOpp(new MatchResult(Utility.ConvertToInt(p2ID), p1wins, p2wins, this.CurrentPodGroup, round, m.table));
                m.team2.AddOpp(new MatchResult(Utility.ConvertToInt(p1ID), p2wins, p1wins, this.CurrentPodGroup, round, m.table));
            }

            return m;
        }

        /// <summary>
        /// Changes a result in an earlier round. The stored row for the match's table and placement
        /// supplies the IDs and the old games. Nothing is written when no row exists or the score
        /// is unchanged. When the match winner changes, `matchDelta` adjusts the running MatchPts
        /// on that round's row and all later rows for both sides.
        /// </summary>
        private Matchup ModPrevResult(Matchup m, int p1wins, int p2wins)
        {
            m.player1_gameswon = p1wins;
            m.player2_gameswon = p2wins;

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT PlayerID, OpponentId, GamesWon, GamesLost FROM TournamentMatch");
            sql.AppendFormat(" WHERE Tournament = '{0}' AND Matchno = {1} AND TableNo = {2}", TournamentID, m.round, m.table);
            sql.AppendFormat(" AND Placement = {0}", m.placement);
            if (Globals.DBT.load_records(sql.ToString()) == 0)
            {
                Globals.DBT.CloseRecordSet();
                return m;
            }


            object field = null;
            Globals.DBT.read_field("PlayerID", ref field, "");
            string p1ID = field.ToString();
            Globals.DBT.read_field("OpponentID", ref field, "");
            string p2ID = field.ToString();
            Globals.DBT.read_field("GamesWon", ref field, -1);
            int old_p1wins = (int)field;
            Globals.DBT.read_field("GamesLost", ref field, -1);
            int old_p2wins = (int)field;

            if (p1wins == old_p1wins && p2wins == old_p2wins)
            {
                Globals.DBT.CloseRecordSet();
                return m;
            }

            // +1 if the new score is a first-side win, -1 if the old one was. Examples: old 1-2 to
            // new 2-1 gives +1; old 2-1 to new 2-0 gives 0, so only games change; old 2-1 to new
            // 1-1 gives -1. The opponent receives the opposite change.
            int matchDelta = 0;
            if (p1wins > p2wins) matchDelta++;
            if (old_p1wins > old_p2wins) matchDelta--;
            
            Globals.DBT.CloseRecordSet();

            StringBuilder sqlp1 = new StringBuilder();
            sqlp1.Append( String.Format("UPDATE TournamentMatch SET GamesWon = {0}, GamesLost = {1}", p1wins, p2wins) );
            sqlp1.Append( String.Format(" WHERE Tournament = '{0}' AND MatchNo = {1} AND TableNo = {2}", TournamentID, m.round, m.table));
            sqlp1.Append( String.Format(" AND PlayerID = '{0}'",p1ID));
            Globals.DBT.process_SQL(sqlp1.ToString());
            if (matchDelta != 0)
            {
                StringBuilder sqlmp1 = new StringBuilder();
                sqlmp1.Append(String.Format("UPDATE TournamentMatch SET  MatchPts = MatchPts + {0}", matchDelta));
                sqlmp1.Append(String.Format(" WHERE Tournament = '{0}' AND MatchNo >= {1} AND PlayerID = '{2}'", TournamentID, m.round, p1ID));
                Globals.DBT.process_SQL(sqlmp1.ToString());
            }
            // A "BYE" opponent, or the team bye ID "0", has no rows to update.
            if (p2ID != "BYE" && p2ID!=0.ToString() )
            {
                StringBuilder sqlp2 = new StringBuilder();
                sqlp2.Append(String.Format("UPDATE TournamentMatch SET GamesWon = {0}, GamesLost = {1}", p2wins, p1wins));
                sqlp2.Append(String.Format(" WHERE Tournament = '{0}' AND MatchNo = {1} AND TableNo = {2}", TournamentID, m.round, m.table));
                sqlp2.Append(String.Format(" AND PlayerID = '{0}'", p2ID));
                Globals.DBT.process_SQL(sqlp2.ToString());
                if (matchDelta != 0)
                {
                    StringBuilder sqlmp2 = new StringBuilder();
                    matchDelta = -matchDelta;
                    sqlmp2.Append(String.Format("UPDATE TournamentMatch SET MatchPts = MatchPts + {0}", matchDelta));
                    sqlmp2.Append(String.Format(" WHERE Tournament = '{0}' AND MatchNo >= {1} AND PlayerID = '{2}'",TournamentID, m.round, p2ID));
                    Globals.DBT.process_SQL(sqlmp2.ToString());
                }
            }

            if (m.IsIndividual)
            {
                m.player1.AddOpp(new MatchResult(p2ID, p1wins, p2wins, this.CurrentPodGroup, m.round, m.table));
                m.player2.AddOpp(new MatchResult(p1ID, p2wins, p1wins, this.CurrentPodGroup, m.round, m.table));
            }
            else
            {
                m.team1.AddOpp(new MatchResult(Utility.ConvertToInt(p2ID), p1wins, p2wins, this.CurrentPodGroup, m.round, m.table));
                m.team2.AddOpp(new MatchResult(Utility.ConvertToInt(p1ID), p2wins, p1wins, this.CurrentPodGroup, m.round, m.table));
            }

            this.AllowRepair = (ActiveRound > 0);

            // In random single-elim, changing an old result also resets eliminations for that
            // round: a side with 0 wins is dropped, and any other side is marked active again.
            // Byes and placeholders are ignored by `DropPlayer`.
            if(IsSingleElimRandomPairings)
            {
                this.DropPlayer(m.player1, (p1wins == 0), m.round);
                this.DropPlayer(m.player2, (p2wins == 0), m.round);
            }

            return m;
        }

        /// <summary>
        /// Records a playoff result and moves the winner to the next table. It clears everything
        /// downstream of that slot, then recurses into the next match so byes carry forward
        /// automatically. It saves the round and returns null.
        /// </summary>
        private Matchup PlayoffResult(Matchup match, int p1wins, int p2wins)
        {
            ArrayList ret_val = new ArrayList();

            int count = this.PlayoffCount / 2;
            int table = 0;
            int count2 = count;

            // Rebuilds the bracket map: entry t says which table table t feeds and in which seat.
            // Trace for `PlayoffCount` 8: tables 0 and 1 feed table 4 seats 1 and 2, tables 2 and
            // 3 feed table 5, and tables 4 and 5 feed table 6. The final, table 6, has no entry.
            while (count > 1)
            {
                count = Math.Max(1, count / 2);

                for (int i = 0; i < count; i++)
                {
                    ret_val.Add(new playoffTables(table++, count2, 1));
                    ret_val.Add(new playoffTables(table++, count2++, 2));
                }
            }

            match.player1_gameswon = p1wins;
            match.player2_gameswon = p2wins;

            // A result of -1 clears the match, so both sides lose the result they had for it.
            if (p1wins == -1)
            {
                if (match.IsIndividual)
                {
                    match.player1.RemoveMatchResult(match);
                    match.player2.RemoveMatchResult(match);
                }
                else
                {
                    match.team1.RemoveMatchResult(match);
                    match.team2.RemoveMatchResult(match);
                }
            }
            else
            {
                if (match.IsIndividual)
                {
                    match.player1.AddOpp(new MatchResult(match.player2.ID, p1wins, p2wins, match.player2.DraftPod, ActiveRound, match.table));
                    match.player2.AddOpp(new MatchResult(match.player1.ID, p2wins, p1wins, match.player1.DraftPod, ActiveRound, match.table));
                }
                else
                {
                    match.team1.AddOpp(new MatchResult(match.team2.ID, p1wins, p2wins, 0, ActiveRound, match.table));
                    match.team2.AddOpp(new MatchResult(match.team1.ID, p2wins, p1wins, 0, ActiveRound, match.table));
                }
            }

            if (match.table < ret_val.Count)
            {
                playoffTables pTable = (playoffTables)ret_val[match.table];

                PlayerClass currentWinner = null;
                TeamClass currentWinnerTeam = null;
                bool p1dropped = (match.IsIndividual) ? match.player1.DropFlag : match.team1.DropFlag;
                bool p2dropped = (match.IsIndividual) ? match.player2.DropFlag : match.team2.DropFlag;

                // A side counts as winner only with a value of exactly 1 and while not dropped.
                // 0-0 sends a BYE forward. An unreported match sends the placeholder for its seat,
                // "?" or "??". Any other case, such as a winner who has dropped, sends a BYE.
                if (p1wins == 0 && p2wins == 0)
                {
                    currentWinner = new PlayerClass("BYE");
                    currentWinnerTeam = new TeamClass(0);
                }
                else if (p1wins == 1 && !p1dropped)
                {
                    currentWinner = match.player1;
                    currentWinnerTeam = match.team1;
                }
                else if (p2wins == 1 && !p2dropped)
                {
                    currentWinner = match.player2;
                    currentWinnerTeam = match.team2;
                }
                else if (match.player1_gameswon == -1)
                {
                    currentWinner = new PlayerClass((pTable.seat == 1) ? "?" : "??");
                    currentWinnerTeam = new TeamClass((pTable.seat == 1) ? -2 : -3);
                }
                else
                {
                    currentWinner = new PlayerClass("BYE");
                    currentWinnerTeam = new TeamClass(0);
                }
                int pos = pTable.seat;

                Matchup mNext = (Matchup)this.pairings.Find(pTable.next);
                PlayerClass playerNext = null;
                TeamClass teamNext = null;

                if (pos == 1)
                {
                    mNext.player1 = currentWinner;
                    mNext.team1 = currentWinnerTeam;
                    playerNext = mNext.player2;
                    teamNext = mNext.team2;
                }
                else
                {
                    mNext.player2 = currentWinner;
                    mNext.team2 = currentWinnerTeam;
                    playerNext = mNext.player1;
                    teamNext = mNext.team1;
                }

                Matchup m;
                // Walks the chain of later tables from the next match onward, resetting the slot
                // this path feeds to a placeholder and making each of those matches pending. Trace
                // for 8: a result at table 0 fills table 4, then resets seat 1 of the final, table
                // 6, and stops.
                if (pTable.next < ret_val.Count)
                {
                    pTable = (playoffTables)ret_val[pTable.next];
                    pairings.SortByTable();
                    while (pTable.next <= ret_val.Count)
                    {
                        m = pairings.Find(pTable.next);
                        if (pTable.seat == 1)
                        {
                            m.player1 = new PlayerClass("?");
                            m.team1 = new TeamClass(-2);
                        }
                        else
                        {
                            m.player2 = new PlayerClass("??");
                            m.team2 = new TeamClass(-3);
                        }
                        m.player1_gameswon = -1;
                        m.player2_gameswon = -1;
                        if (pTable.next >= ret_val.Count)
                            break;
                        else
                            pTable = (playoffTables)ret_val[pTable.next];
                    }
                }

                // The next match's starting score depends only on byes. When one side is a BYE and
                // the other a valid ID, the real side gets 1 and the BYE 0, with `pos` deciding
                // which value is the first seat. Two BYEs give 0-0, and anything else gives -1,-1.
                // The recursive call then applies that score, which pushes byes further through
                // the bracket.
                int mwv = -1, mlv = -1;

                if (match.IsIndividual)
                {
                    if (currentWinner.ID == "BYE" || playerNext.ID == "BYE")
                    {
                        if (Globals.PID.IsValidPid(currentWinner.ID) || Globals.PID.IsValidPid(playerNext.ID))
                        {
                            if (pos == 1)
                            {
                                mwv = (currentWinner.ID == "BYE") ? 0 : 1;
                                mlv = (playerNext.ID == "BYE") ? 0 : 1;
                            }
                            else
                            {
                                mwv = (playerNext.ID == "BYE") ? 0 : 1;
                                mlv = (currentWinner.ID == "BYE") ? 0 : 1;
                            }
                        }
                        else if (playerNext.ID == "BYE" && currentWinner.ID == "BYE")
                        {
                            mwv = 0;
                            mlv = 0;
                        }
                    }
                }
                else
                {
                    if (currentWinnerTeam.IsBye || teamNext.IsBye)
                    {
                        if (Globals.PID.IsValidTeamID(currentWinnerTeam.ID) || Globals.PID.IsValidTeamID(teamNext.ID))
                        {
                            if (pos == 1)
                            {
                                mwv = (currentWinnerTeam.IsBye) ? 0 : 1;
                                mlv = (teamNext.IsBye) ? 0 : 1;
                            }
                            else
                            {
                                mwv = (teamNext.IsBye) ? 0 : 1;
                                mlv = (currentWinnerTeam.IsBye) ? 0 : 1;
                            }
                        }
                        else if (teamNext.IsBye && currentWinnerTeam.IsBye)
                        {
                            mwv = 0;
                            mlv = 0;
                        }
                    }
                }
                PlayoffResult(mNext, mwv, mlv);
            }

            this.SavePairings();
            return null;
        }

        public bool DropSingleElimPlayer(int table, bool player_1, bool drop)
        {
            return this.DropSingleElimPlayer(table, player_1, drop, false);
        }
        /// <summary>
        /// Drops or restores one side of a playoff match, by list position `table` (the bracket
        /// builders number tables 0..n-1 in list order). `DQ` records drop round -1, a drop records
        /// `ActiveRound`, and a restore records 0. The surviving side, or a BYE, moves into the
        /// next match. That match is saved and rescored through `TableResult`, which during
        /// playoffs continues through `PlayoffResult`.
        /// </summary>
        public bool DropSingleElimPlayer(int table, bool player_1, bool drop, bool DQ)
        {
            ArrayList ret_val = new ArrayList();

            int count = this.PlayoffCount / 2;
            int block = 0;
            int count2 = count;
            while (count > 1)
            {
                count = Math.Max(1, count / 2);

                for (int i = 0; i < count; i++)
                {
                    ret_val.Add(new playoffTables(block++, count2, 1));
                    ret_val.Add(new playoffTables(block++, count2++, 2));
                }
            }


            BaseEnrolleeClass drpPlayer1 = null;
            BaseEnrolleeClass drpPlayer2 = null;

            int round = 0;

            if (DQ)
                round = -1;
            else if (drop)
                round = ActiveRound;
            else
                round = 0;
            
            Matchup m = (Matchup)pairings.matchList[table];

            if (player_1)//drop player 1 from tourney
            {
                BaseEnrolleeClass enrollee = ((IsTeamEvent) ? (BaseEnrolleeClass)m.team1 : (BaseEnrolleeClass)m.player1);
                drpPlayer1 = enrollee;
                drpPlayer1.DropRound = round;
            }
            else		//drop player 2 from tourney
            {
                BaseEnrolleeClass enrollee = ((IsTeamEvent) ? (BaseEnrolleeClass)m.team2 : (BaseEnrolleeClass)m.player2);
                drpPlayer1 = enrollee;
                drpPlayer1.DropRound = round;
            }

            string sqlplayer = String.Format("UPDATE TournamentPlayer SET DropRound = {0} WHERE TournamentID = '{1}' AND PlayerID = '{2}'",
                    drpPlayer1.DropRound, TournamentID, drpPlayer1.ID);
            Globals.DBT.process_SQL(sqlplayer);


            // Checked after the side's `DropRound` has been updated, so only a winner still not
            // dropped moves on; otherwise a BYE takes the slot.
            if (m.player1_gameswon == 1 && !m.enrollee_1.DropFlag)
                drpPlayer2 = m.enrollee_1;
            else if (m.player2_gameswon == 1 && !m.enrollee_2.DropFlag)
                drpPlayer2 = m.enrollee_2;
            else if (m.IsIndividual)
                drpPlayer2 = new PlayerClass("BYE");
            else
                drpPlayer2 = new TeamClass(0);


            if (table < ret_val.Count)
            {
                playoffTables pTable = (playoffTables)ret_val[table];
                Matchup mNext = (Matchup)pairings.matchList[pTable.next];
                if (pTable.seat == 1)//if moving to the next round then place the remaining player into the table
                    mNext.enrollee_1 = drpPlayer2;
                else
                    mNext.enrollee_2 = drpPlayer2;

                SavePairings();

                bool p1valid = Globals.PID.IsValidID(mNext.enrollee_1);
                bool p2valid = Globals.PID.IsValidID(mNext.enrollee_2);

                int p1wins = -1, p2wins = -1;
                // Both slots valid means a real match still to be played; one valid side against a
                // bye gives that side 1-0 or 0-1; two byes give 0-0. Any other mix stays at -1,-1.
                if (p1valid && p2valid != false)
                {
                    p1wins = -1;
                    p2wins = -1;
                }
                else if (p1valid && mNext.enrollee_2.IsBye)
                {
                    p1wins = 1;
                    p2wins = 0;
                }
                else if (p2valid && mNext.enrollee_1.IsBye)
                {
                    p1wins = 0;
                    p2wins = 1;
                }
                else if (mNext.enrollee_1.IsBye && mNext.enrollee_2.IsBye)
                {
                    p1wins = 0;
                    p2wins = 0;
                }

                TableResult(mNext.round, mNext, p1wins, p2wins, false);
            }

            RemoveFromSeatings(drpPlayer1.ID);
            return true;
        }

        /// <summary>
        /// Writes to the database first; because `&amp;&amp;` short-circuits, a failed save leaves
        /// `pairings` unchanged.
        /// </summary>
        public bool AddMatch(Matchup match)
        {
            return SaveMatchup(match, false) && pairings.AddMatchup(match);
        }

        /// <summary>
        /// Deletes only matches of the active round that exist in memory at that table. Both stored
        /// rows, one per placement, share the table number and are removed together. Returns false
        /// otherwise.
        /// </summary>
        public bool DeleteMatch(Matchup match)
        {
            Matchup m = this.pairings.Find(match.table);
            if (match.round == this.ActiveRound && m != null)
            {
                string sql = String.Format("Delete from TournamentMatch where Tournament = '{0}' and MatchNo = {1} and TableNo = {2}", this.TournamentID, match.round, match.table);
                Globals.DBT.process_SQL(sql);

                return this.pairings.DeleteMatchup(match);
            }
            else
                return false;
        }

        
        public bool IsSingleElim{ get { return TournamentTypeID == 2; } }
        public bool IsSwiss { get { return TournamentTypeID == 1; } }
        public bool IsSingleElimRandomPairings { get { return TournamentTypeID == 3; } }
        public bool IsGrandMeleeStyle{ get { return (TournamentTypeID==6 || TournamentTypeID == 7); } }
        public bool IsGoalsOnly { get { return false; } } //we removed this option... may come back later
        public bool HasGoals { get { return Goals.Count > 0; } }

        /// <summary>
        /// Writes a matchup as its two rows, the second with player and opponent swapped and
        /// placement 1 exchanged for 2. `update` rewrites existing rows found by round, table and
        /// placement, and false inserts new rows. MatchPts is written as the player's points plus 1
        /// when the opponent's ID is a valid PID. Any exception makes it return false.
        /// </summary>
        public bool SaveMatchup(Matchup match, bool update)
        {
            try
            {
                String sql;

                if (update)
                {
                    object[] f1 = { match.player1.ID, match.player2.ID, match.player1_gameswon,match.player2_gameswon,
						      (Globals.PID.IsValidPid(match.player2.ID))? match.player1.MatchPts+1: match.player1.MatchPts, 
                              this.CurrentPodGroup, TournamentID, match.round, match.table, match.placement};
                    sql = String.Format("Update TournamentMatch set PlayerID = '{0}', OpponentID = '{1}', GamesWon = {2}, GamesLost = {3}, MatchPts = {4}, PodGroup = {5} where Tournament = '{6}' and MatchNo = {7} and TableNo = {8} and Placement = {9}", f1);
                    Globals.DBT.process_SQL(sql);

                    object[] f2 = { match.player2.ID, match.player1.ID, match.player2_gameswon, match.player1_gameswon,
						      (Globals.PID.IsValidPid(match.player1.ID))? match.player2.MatchPts+1: match.player2.MatchPts, 
                              this.CurrentPodGroup, TournamentID, match.round, match.table, (match.placement==1)? 2:1 };
                    sql = String.Format("Update TournamentMatch set PlayerID = '{0}', OpponentID = '{1}', GamesWon = {2}, GamesLost = {3}, MatchPts = {4}, PodGroup = {5} where Tournament = '{6}' and MatchNo = {7} and TableNo = {8} and Placement = {9}", f2);
                    Globals.DBT.process_SQL(sql);

                }
                else
                {
                    string ins = "INSERT INTO TournamentMatch (Tournament, PlayerID, TableNo, OpponentID, MatchNo, GamesWon, GamesLost, MatchPts, Placement, PodGroup)";
                    object[] f1 = { ins, TournamentID, match.player1.ID, match.table, match.player2.ID, match.round,match.player1_gameswon, 
						      match.player2_gameswon,(Globals.PID.IsValidPid(match.player2.ID))? match.player1.MatchPts + 1 : match.player1.MatchPts, match.placement,
                              this.CurrentPodGroup};

                    sql = String.Format("{0} VALUES('{1}','{2}',{3},'{4}',{5},{6},{7},{8},{9},{10})", f1);
                    Globals.DBT.process_SQL(sql);

                    object[] f2 = { ins, TournamentID, match.player2.ID, match.table, match.player1.ID, match.round, match.player2_gameswon, match.player1_gameswon,
						      (Globals.PID.IsValidPid(match.player1.ID))? match.player2.MatchPts+1: match.player2.MatchPts, 
                              (match.placement==1)? 2:1, this.CurrentPodGroup};
                    sql = String.Format("{0} VALUES({1},'{2}',{3},'{4}',{5},{6},{7},{8},{9},{10})", f2);
                    Globals.DBT.process_SQL(sql);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool SaveMatchResults(Matchup match)
        {
            return true;
        }

        #endregion

        #region RoundRobin Methods (supports Single Elim and Swiss too)
        /// <summary>
        /// Refuses anyone already enrolled (directly or on a team), listed as a judge, or equal to
        /// `OrganizerID`. Before round 1 the player is simply inserted; after that `AddLatePlayer`
        /// handles them. Only a successful add is placed into `SeatingsRandom`.
        /// </summary>
        public bool AddPlayer(simplePlayerInfo newplayer)
        {
            bool success = false;
            if (!this.IsEnrolled(newplayer.ude) && FindJudge(newplayer.ude) < 0 && !newplayer.ude.Equals(OrganizerID))
            {
                if (this.ActiveRound < 1) 
                    success = this.InsertPlayer(newplayer);
                else
                    success = AddLatePlayer(newplayer);
            }

            if(success)
                this.AddToSeatings(players.Find(newplayer.ude));

            return success; 
        }

        /// <summary>
        /// Adds a player after pairing has started. Playoff state is read from
        /// `Globals.CurTournament`, not from this instance. Without playoffs, the player gets a 0-0
        /// BYE row at the next free table for every round up to and including the active one.
        /// During an unfinished first playoff round, the new player takes a bye slot, or after two
        /// confirmations the bracket is rebuilt. Returns true only when the player was added.
        /// </summary>
        public bool AddLatePlayer(simplePlayerInfo newplayer)
        {
            if (this.ActiveRound == 0)
                return false;

            if (Globals.CurTournament.PlayoffCount == 0)
            {
                if (this.InsertPlayer(newplayer))
                {
                    for (int R = 1; R <= ActiveRound; R++)
                    {
                        object[] f1 = {TournamentID, newplayer.ude, R, NextTable(R), "BYE", 0, 0, 0, 1};
                        StringBuilder sql1 = new StringBuilder();
                        sql1.Append("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts,Placement)");
                        sql1.Append( String.Format(" VALUES ('{0}', '{1}', {2}, {3}, '{4}', {5}, {6}, {7}, {8})", f1) );
                        Globals.DBT.process_SQL(sql1.ToString());
                    }
                    return true;
                }
                // Reached only when `InsertPlayer` returned false, for example when the list
                // already holds this player.
                this.AllowRepair = (ActiveRound > 0);
            }
            else
            {
                if (Globals.CurTournament.IsPlayoffs)//You can't add players during the playoffs
                {
                    String msg = this.objGlobal.GetString("tab2_alert_add_late_playoff");
                    String msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");
                    System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }


                // Scans the first `PlayoffCount / 2` matches, the first playoff round.
                // `has_results` is set when any of them is still unreported (-1), and `byes`
                // counts matches with a side that is not a valid PID.
                int count = Globals.CurTournament.PlayoffCount / 2;
                int byes = 0;
                bool has_results = false;
                for (int i = 0; i < count; i++)
                {
                    Matchup m = (Matchup)Globals.CurTournament.pairings.matchList[i];
                    if (m.player1_gameswon == -1 || m.player2_gameswon == -1)
                        has_results = true;

                    if (!Globals.PID.IsValidPid(m.player1.ID) || !Globals.PID.IsValidPid(m.player2.ID))
                        byes++;
                }
                
                if (has_results && byes > 0)
                {
                    String msg;
                    msg = "This player will be added and matched up with a player who previously had a BYE.\r\nAfter all adds are complete please review your tournament pairings.";
                    String msgTitle = "New Matchup";
                    System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    if (this.InsertPlayer(newplayer))
                    {
                        for (int i = 0; i < count; i++)
                        {
                            Matchup m = (Matchup)Globals.CurTournament.pairings.matchList[i];
                            if (!Globals.PID.IsValidPid(m.player1.ID))
                            {
                                m.player1 = this.players.Find(newplayer.ude);
                                this.SaveMatchup(m, true);

                                // The slot's old bye result is reset to unplayed (-1,-1) through
                                // `TableResult`, so the new pairing starts open.
                                this.TableResult(m.round, m, -1, -1, false);
                                break;
                            }
                            if (!Globals.PID.IsValidPid(m.player2.ID))
                            {
                                m.player2 = this.players.Find(newplayer.ude);
                                this.SaveMatchup(m, true);

                                this.TableResult(m.round, m, -1, -1, false);
                                break;
                            }
                        }
                        this.AllowRepair = false;
                        return true;
                    }
                }
                else if (has_results && byes == 0)
                {
                    string msg = this.objGlobal.GetString("tab2_alert_add_repair");
                    string msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");

                    if (System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        if (System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("main_warning"), this.objGlobal.GetString("main_repair"), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        {
                            this.InsertPlayer(newplayer);

                            // The new bracket size is the smallest power of two, starting from 2,
                            // that is not below the active player count. Example: 9 active players
                            // gives 2, 4, 8, 16, so the bracket is 16.
                            int eliminations = 2;
                            while (eliminations < this.PlayerCountActive)
                                eliminations *= 2;


                            this.CreateSingleElimPairings(eliminations, false);

                            this.AllowRepair = false;
                            return true;
                        }
                        else
                            System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("error_tournament_re_pair_cancelled"), this.objGlobal.GetString("error_tournament_re_pair_cancelled_title"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("error_tournament_re_pair_cancelled"), this.objGlobal.GetString("error_tournament_re_pair_cancelled_title"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else
                {
                    string msg = this.objGlobal.GetString("tab2_alert_add_round1");
                    string msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");
                    System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
            
            return false;
        }

        /// <summary>
        /// Returns a dropped player to play. The player's draft pod is reset to unassigned when
        /// pods exist, or 0 otherwise. Each round after the drop round, up to the active round,
        /// gets a stored 0-0 BYE result at the next free table. Then the drop is cleared and the
        /// player is seated. Example: `DropRound` 2 with `ActiveRound` 4 adds BYEs for rounds 3 and
        /// 4.
        /// </summary>
        public bool ReEnroll(PlayerClass p)
        {
            if (p == null)
                return false;

            int count = p.DropRound;

            if (PodCount > 0)
                p.DraftPod = Globals.UNASSIGNED_DRAFT_POD;
            else
                p.DraftPod = 0;


            if (count != this.ActiveRound)
            {
                for (int i = count + 1; i <= this.ActiveRound; i++)
                {
                    int tbl = NextTable(i);
                    MatchResult m = new MatchResult("BYE", 0, 0, p.DraftPod, i, tbl);
                    m.SaveToDatabase(TournamentID, p.ID, p.MatchPts, 1);
                    p.Matches.Add(m);
                }
            }

            DropPlayer(p, false);
            AddToSeatings(p);
          
            return true;
        }

        /// <summary>
        /// Team version of `ReEnroll`: each missed round gets a 0-0 result against team 0 with pod
        /// 0, saved under the team ID, and then the drop is cleared. Seating is not touched.
        /// </summary>
        public bool ReEnroll(TeamClass re_team)
        {
            if (re_team == null)
                return false;

            int count = re_team.DropRound;

            if (count != this.ActiveRound)
            {
                for (int i = count + 1; i <= this.ActiveRound; i++)
                {
                    int tbl = NextTable(i);
                    MatchResult m = new MatchResult(0, 0, 0, 0, i, tbl);
                    m.SaveToDatabase(TournamentID, re_team.ID.ToString(), 0, 1);
                    re_team.Matches.Add(m);
                }
            }

            DropPlayer(re_team, false);
            return true;
        }

        /// <summary>
        /// Returns one more than the highest table number stored for the round. The default -1
        /// makes an empty round start at table 0. Example: highest table 11 gives 12. Because it
        /// reads stored rows, it sees matches inserted just before the call.
        /// </summary>
        private int NextTable(int RoundNo)
        {
            object field = null;
            StringBuilder sql = new StringBuilder ();
            sql.Append(String.Format("SELECT TOP 1 TableNo FROM TournamentMatch WHERE Tournament = '{0}' AND MatchNo = {1} ORDER BY TableNo DESC",TournamentID,RoundNo));
            Globals.DBT.load_records(sql.ToString());
            Globals.DBT.read_field("TableNo", ref field, -1);
            Globals.DBT.CloseRecordSet();

            return ((int)field)+1;
        }

        #region Player Methods
        private bool InsertPlayer(simplePlayerInfo newplayer)
        { 

            PlayerClass p = new PlayerClass(newplayer);
            return InsertPlayer(p);
        }
        /// <summary>
        /// When pods exist, the player starts unassigned. The database row is written only if
        /// `players.AddPlayer` accepts the player, with DropRound 0 and AssignedSeat -1. Adding
        /// after round 1 sets `AllowRepair`.
        /// </summary>
        public bool InsertPlayer(PlayerClass p)
        {
            if(PodCount > 0)
                p.DraftPod = Globals.UNASSIGNED_DRAFT_POD;

            if (players.AddPlayer(p))
            {
                object[] f1 = { TournamentID, p.ID, p.DraftPod, Globals.DBOut(p.Faction)};
                string sql = String.Format("INSERT INTO TournamentPlayer (TournamentId, PlayerID, DropRound, DraftPod, Faction, AssignedSeat) VALUES ('{0}', '{1}', 0, {2}, '{3}', -1)", f1);
                Globals.DBT.process_SQL(sql);

                this.AllowRepair = (ActiveRound > 0);

				return true;
		    }
		    return false;
        }
        /// <summary>
        /// A null argument removes every player of the tournament from the database and replaces
        /// `players` with an empty list. Otherwise it removes just that player from the database,
        /// the roster and the seating list. Any exception returns false.
        /// </summary>
        public bool DeletePlayer(PlayerClass p)
        {
            try
            {
                if(p != null)
                {
                    string sql = String.Format("DELETE FROM TournamentPlayer WHERE TournamentId = '{0}' AND PlayerId = '{1}'", TournamentID, p.ID);
                    Globals.DBT.process_SQL(sql);
                    players.RemovePlayer(p);
                    this.RemoveFromSeatings(p.ID);
                }
                else
                {
                    string sql = String.Format("DELETE FROM TournamentPlayer WHERE TournamentId = '{0}'", TournamentID);
                    Globals.DBT.process_SQL(sql);
                    players = new PlayerList();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Uses the active round as the round of the drop.
        /// </summary>
        public bool DropPlayer(BaseEnrolleeClass playa, bool drop)
        {
            return DropPlayer(playa, drop, ActiveRound);
        }
        /// <summary>
        /// Sets or clears the drop state of a player or team in memory and in the database. Byes
        /// and the undetermined placeholders are accepted and ignored. The active count
        /// `players.incount` changes only when the drop state actually flips, so repeating a call
        /// does not count twice.
        /// </summary>
        public bool DropPlayer(BaseEnrolleeClass playa, bool drop, int round)
        {
            if (playa == null)
                return false;

            if(playa.IsBye || playa.IsUndet1 || playa.IsUndet2)
                return true;

            if (playa.DropFlag != drop)
            {
                            if(drop)
								players.incount--;
							else
								players.incount++;
            }

            playa.DropRound = drop ? round : 0;


            String sql = "";
            // A drop flags only that round's match row, while a return clears the flag on all of
            // the enrollee's rows; `drop.ToString()` puts "True" or "False" into the SQL.
            if (drop)
            {
                object[] f1 = { drop.ToString(), TournamentID, playa.ID, round };
                sql = String.Format("UPDATE TournamentMatch SET DropFlg = {0} WHERE Tournament = '{1}' AND PlayerID = '{2}' AND MatchNo = {3}", f1);
            }
            else
            {
                object[] f1 = { drop.ToString(), TournamentID, playa.ID };
                sql = String.Format("UPDATE TournamentMatch SET DropFlg = {0} WHERE Tournament = '{1}' AND PlayerID = '{2}'", f1);
            }

            Globals.DBT.process_SQL(sql);

            // The exact runtime type picks the roster table: players also leave or rejoin the
            // random seating list, while teams update TournamentTeams only.
            if (playa.GetType() == typeof(PlayerClass))
            {
                sql = String.Format("UPDATE TournamentPlayer SET DropRound = {0} WHERE TournamentID = '{1}' AND PlayerID = '{2}'", playa.DropRound, TournamentID, playa.ID);
				Globals.DBT.process_SQL(sql);

                if (drop)
                    this.RemoveFromSeatings(playa.ID);
                else
                    this.AddToSeatings((PlayerClass)playa);
            }
            else if (playa.GetType() == typeof(TeamClass))
            {
                sql = String.Format("UPDATE TournamentTeams SET DropRound = {0} WHERE TournamentID = '{1}' AND TeamID = {2}", playa.DropRound, TournamentID, playa.ID);
                Globals.DBT.process_SQL(sql);
            }

            return true;
        }

        #region Team Methods
        public void AddTeam(TeamClass new_team)
        {
            this.AddTeam(new_team, false);
        }
        /// <summary>
        /// Without `add_missing_rounds`, or before round 1, the team is only appended to `Teams`;
        /// `SaveTeams` later writes it. With missed rounds outside playoffs, each round the team
        /// has no result for gets a BYE row at the next free table and a matching in-memory result.
        /// During an unfinished first playoff round it follows the same bye-slot or re-pair steps
        /// as `AddLatePlayer`.
        /// </summary>
        public void AddTeam(TeamClass new_team, bool add_missing_rounds)
        {
            if (ActiveRound == 0 || !add_missing_rounds)
            {
                this.Teams.Add(new_team);
                return;
            }
            else
            {
                if (this.PlayoffCount == 0)
                {
                    this.Teams.Add(new_team);
                    for (int R = 1; R <= ActiveRound; R++)
                    {
                        // Rounds are counted as played by the size of `Matches`, so a team that
                        // already has results for the first rounds only gets rows for the later
                        // ones.
                        if (new_team.Matches.Count < R)
                        {
                            int table_NO = this.NextTable(R);
                            object[] f1 = {TournamentID, new_team.ID, R, table_NO, "BYE", 0, 0, 0, 1};
                            StringBuilder sql1 = new StringBuilder();
                            sql1.Append("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts,Placement)");
                            sql1.Append( String.Format(" VALUES ('{0}', '{1}', {2}, {3}, '{4}', {5}, {6}, {7}, {8})", f1) );
                            Globals.DBT.process_SQL(sql1.ToString());
                            new_team.AddOpp(new MatchResult(0, 0, 1, 0, R, table_NO));
                        }
                    }
                }
                else
                {
                    if (this.IsPlayoffs)//You can't add players during the playoffs
                    {
                        String msg = this.objGlobal.GetString("tab2_alert_add_late_playoff");
                        String msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");
                        System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                    int count = Globals.CurTournament.PlayoffCount / 2;
                    int byes = 0;
                    bool has_results = false;
                    for (int i = 0; i < count; i++)
                    {
                        Matchup m = (Matchup)this.pairings.matchList[i];
                        if (m.player1_gameswon == -1 || m.player2_gameswon == -1)
                            has_results = true;

                        if (!Globals.PID.IsValidPid(m.player1.ID) || !Globals.PID.IsValidPid(m.player2.ID))
                            byes++;
                    }

                    if (has_results && byes > 0)
                    {
                        this.Teams.Add(new_team);
                        String msg;
                        msg = "This player will be added and matched up with a player who previously had a BYE.\r\nAfter all adds are complete please review your tournament pairings.";
                        String msgTitle = "New Matchup";
                        System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        for (int i = 0; i < count; i++)
                        {
                            Matchup m = (Matchup)this.pairings.matchList[i];
                            if (!Globals.PID.IsValidTeamID(m.enrollee_1.ID))
                            {
                                m.enrollee_1 = new_team;
                                this.SaveMatchup(m, true);
                                this.TableResult(m.round, m, -1, -1, false);
                                break;
                            }
                            if (!Globals.PID.IsValidTeamID(m.enrollee_2.ID))
                            {
                                m.enrollee_2 = new_team;
                                this.SaveMatchup(m, true);
                                this.TableResult(m.round, m, -1, -1, false);
                                break;
                            }
                        }
                    }
                    else if (has_results && byes == 0)
                    {
                        string msg = this.objGlobal.GetString("tab2_alert_add_repair");
                        string msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");

                        if (System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if (System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("main_warning"), this.objGlobal.GetString("main_repair"), System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                            {
                                this.Teams.Add(new_team);

                                int eliminations = 2;
                                while (eliminations < this.PlayerCountActive)
                                    eliminations *= 2;


                                this.CreateSingleElimPairings(eliminations, false);

                                this.AllowRepair = false;
                            }
                            else
                                System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("error_tournament_re_pair_cancelled"), this.objGlobal.GetString("error_tournament_re_pair_cancelled_title"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this.objGlobal.GetString("error_tournament_re_pair_cancelled"), this.objGlobal.GetString("error_tournament_re_pair_cancelled_title"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        string msg = this.objGlobal.GetString("tab2_alert_add_round1");
                        string msgTitle = this.objGlobal.GetString("tab2_alert_lbl_late_player");
                        System.Windows.Forms.MessageBox.Show(msg, msgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    }
                }
            }
            // Runs after every path except the early return for a plain add.
            this.AllowRepair = false;
        }

        /// <summary>
        /// Deletes each member player, removes the first team in `Teams` with the same ID, then
        /// deletes the team's TournamentTeams row.
        /// </summary>
        public void RemoveTeam(TeamClass old_team)
        {
            for (int i = 0; i < old_team.PlayerCount; i++)
            {
                PlayerClass p = old_team.GetPlayer(i);
                DeletePlayer(p);
            }

            for (int i = 0; i < Teams.Count; i++)
            {
                TeamClass t = (TeamClass)Teams[i];
                if (t.ID == old_team.ID)
                {
                    Teams.RemoveAt(i);
                    break;
                }
            }
            string sql = String.Format("Delete from TournamentTeams where TournamentID = '{0}' and TeamID = {1}",this.TournamentID, old_team.ID);
            Globals.DBT.process_SQL(sql);
        }

        #endregion

        /// <summary>
        /// Marks the tournament closed in the database and in `IsOpen`; `ToString` then prefixes
        /// the name with " ** ".
        /// </summary>
        public void Close()
        {
            string sql = String.Format("Update Tournament Set OpenFlag = 0, Progress = '{1}' where TournamentId = '{0}'", TournamentID, "Complete");
            Globals.DBT.process_SQL(sql);
            IsOpen = false;
        }
        /// <summary>
        /// Ranks players by points after tiebreakers and asks the list to split them into pods of
        /// 6. When at least one pod is made, the pod count is stored and a new pod group is started
        /// and made current. All three values are written to the Tournament row. Returns false when
        /// no pod was created.
        /// </summary>
        public bool CreateDraftPods()
        {
            players.CalcTieBreakers();
            players.PairingSort();
            players.SortByPoints();
            int podSize = 6;
            int count = players.CreateDraftPods(podSize);
            if (count > 0)
            {
                this.PodCount = count;
                this._PodGroupCount++; this.CurrentPodGroup = this._PodGroupCount;
                String sql = "Update Tournament set PodGroupCount = {0}, CurrentPodGroup = {1}, PodCount = {2} where TournamentID = '{3}'";
                object[] f1 = { this._PodGroupCount, this.CurrentPodGroup, this.PodCount, TournamentID};
                sql = String.Format(sql, f1);
                Globals.DBT.process_SQL(sql);
                AllowRepair = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 10 when no ChallengeLevel row has the given ID. The cast needs the column to
        /// come back as a boxed `Int32`.
        /// </summary>
        public int GetChallangeValue(int cLevelID)
        {
            object field = null;
            StringBuilder sql = new StringBuilder();
            sql.Append(string.Format("SELECT ChallengeLevel FROM ChallengeLevel WHERE ChallengeLevelID = {0}",cLevelID));
            Globals.DBT.load_records(sql.ToString());
            Globals.DBT.read_field("ChallengeLevel", ref field, 10);
            Globals.DBT.CloseRecordSet();
            return (int)field;
        }

        /// <summary>
        /// Returns -1 when the UDE is not a judge, 0 for a judge without `HJ` set, and 1 for one
        /// with `HJ`. `BinarySearch` needs the list in the default `Judge` order, so the list is
        /// sorted that way first and put back into last-name order after a match.
        /// </summary>
        public int FindJudge(string UDE)
        {
            if (JudgeList == null)
                return -1;

            JudgeList.Sort();
            int pos = JudgeList.BinarySearch(new Judge(UDE));
            if (pos < 0)
                return -1;

            Judge j = (Judge)JudgeList[pos];
            JudgeList.Sort(new Judge.IComparerLastName());
            if (!j.HJ)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Splits every current match whose two players sit in different draft pods into two bye
        /// matches, one for each real player. Matches to split are collected first so that
        /// `pairings.matchList` is not changed while it is being enumerated. A player's bye counts
        /// as a win (1) only if their pod is below `Globals.MAX_DRAFT_POD`.
        /// </summary>
        public void SplitCrossPodPairings()
        {
            ArrayList matches = new ArrayList();
            // Numbering starts past both the highest stored table and the highest table in memory,
            // and `NextTable` is re-read after each insert so new tables do not collide.
            int tableNo = this.NextTable(ActiveRound);

            if(pairings.matchList == null) return;

            foreach (Matchup m in pairings.matchList)
            {
                if (m.player1.DraftPod != m.player2.DraftPod)
                    matches.Add(m);

                if (m.table >= tableNo)
                    tableNo = m.table + 1;
            }

            foreach (Matchup m in matches)
            {
                PlayerClass p1 = m.player1;
                PlayerClass p2 = m.player2;

                this.DeleteMatch(m);

                if (p1.ID != "BYE")
                {
                    int val = (p1.DraftPod < Globals.MAX_DRAFT_POD) ? 1 : 0;
                    this.AddMatch(new Matchup(p1, new PlayerClass("BYE"), tableNo, ActiveRound, val, 0));
                    p1.AddOpp(new MatchResult("BYE", val, 0, p1.DraftPod, m.round, tableNo));
                    tableNo = NextTable(ActiveRound);
                }

                if (p2.ID != "BYE")
                {
                    int val = (p2.DraftPod < Globals.MAX_DRAFT_POD) ? 1 : 0;
                    this.AddMatch(new Matchup(p2, new PlayerClass("BYE"), tableNo, ActiveRound, val, 0));
                    p2.AddOpp(new MatchResult("BYE", val, 0, p2.DraftPod, m.round, tableNo));
                    tableNo = NextTable(ActiveRound);
                }
            }
        }

        /// <summary>
        /// Writes a player's per-tournament fields (drop round, pod, seat in pod, faction,
        /// grand-melee points, fixed seat) to their TournamentPlayer row.
        /// </summary>
        public void WritePlayerToDB(PlayerClass player)
        {
                String sql = "Update TournamentPlayer set DropRound = {0}, DraftPod = {1}, DraftPodSeat = {2}, Faction = '{3}', GrandMeleePoints = '{4}', AssignedSeat = {5} where TournamentID = '{6}' and PlayerID = '{7}'";
                object[] f1 = {player.DropRound, player.DraftPod, player.DraftSeat, Globals.DBOut(player.Faction), player.GrandMeleePoints, player.FixedSeat, this.TournamentID, player.ID };
                sql = String.Format(sql, f1);
                Globals.DBT.process_SQL(sql);
        }

        /// <summary>
        /// Counts players whose ID `Globals.PID.IsTempID` accepts; returns 0 without scanning when
        /// there are no players.
        /// </summary>
        public int TempPlayerCount
        {
            get 
            {
                int ret_val=0;
                if (this.PlayerCountTotal > 0)
                    foreach (PlayerClass p in players.playerList)
                        if (Globals.PID.IsTempID(p.ID))
                            ret_val++;

                return ret_val;
            }
        }

        #region Seatings methods
        private void RemoveFromSeatings(string ude)
        {
            PlayerClass p = this.SeatingsRandom.Find(ude);
            if (p != null)
                this.SeatingsRandom.RemovePlayer(p);
        }
        /// <summary>
        /// Alphabetical seating works on a new list over `players`. Teams are sorted by team (with
        /// each player's faction taken from their team) and individuals by last name. Undropped
        /// players with fixed seats keep them, and the rest fill tables two at a time: 0, 0, 1, 1,
        /// 2, 2. Fixed-seat players do not move the counter. Other types return the cached random
        /// list, rebuilt only when the type changes.
        /// </summary>
        public PlayerList GetSeating(SeatingType seating_type)
        {
            if (seating_type == SeatingType.Alphabetical)
            {
                int table = 0; int inc = 0;
                PlayerList seating = new PlayerList(players);
                if (IsTeamEvent)
                    seating.SortByTeam();
                else
                    seating.SortByLastName();

                TeamClass team;
                foreach (PlayerClass p in seating.playerList)
                {
                    if (!p.DropFlag)
                    {
                        if (IsTeamEvent)
                        {
                            team = GetTeamByPlayer(p.ID);
                            p.Faction = team.Faction;
                        }

                        if (p.HasFixedSeat)
                        {
                            p.printTable = p.FixedSeat;
                        }
                        else
                        {
                            p.printTable = table;
                            table += inc;
                            inc = 1 - inc;
                        }
                    }
                }
                return seating;
            }
            else
            {
                if (this.CurrentSeatingType != seating_type)
                    this.RandomizeSeatings(seating_type);

                CurrentSeatingType = seating_type;
                return SeatingsRandom;
            }
        }
        /// <summary>
        /// Adds a new `PlayerClass` built from `p`, not `p` itself, at the next free seat. A player
        /// already in the seating list is left where they are.
        /// </summary>
        private void AddToSeatings(PlayerClass p)
        {
            if (this.SeatingsRandom.Find(p.ID) == null)
            {
                PlayerClass pNew = new PlayerClass(p);
                pNew.printTable = this.SeatingsNextEmptyTable();

                this.SeatingsRandom.AddPlayer(pNew);
            }
        }
        /// <summary>
        /// Rebuilds `SeatingsRandom` and restarts table numbering. SemiRandom while a round is
        /// unfinished spreads players by table quarter, and SemiRandom with standings spreads them
        /// by points quarter. Anything else is a shuffled copy. Team events order teams the same
        /// way and then seat each team's members as a block.
        /// </summary>
        public void RandomizeSeatings(SeatingType seating_type)
        {
            this.SeatingsCurrentTable = 0;
            this.SeatingsTableInc = 0;
            SeatingsRandom = new PlayerList();

            if (IsIndividualEvent)
            {
                if (this.pairings.Length > 0 && outstandingMatches > 0 && seating_type == SeatingType.SemiRandom)
                {
                    int inc;

                    this.pairings.SortByTable();
                    // `inc` is the quarter size, rounded up. Each pass takes tables i, 2·inc+i,
                    // inc+i and 3·inc+i. Example: 8 tables gives `inc` 2, so first seats come from
                    // tables 0, 4, 2, 6, 1, 5, 3, 7. The same pattern is repeated for second
                    // seats.
                    inc = (pairings.Length + 3) / 4;
                    for (int i = 0; i < inc; i++)
                    {
                        Matchup m = (Matchup)pairings.matchList[i];
                        if (!m.player1.IsBye)
                            SeatingsRandom.AddPlayer(m.player1);

                        if (2 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[2 * inc + i];
                            if (!m.player1.IsBye)
                                SeatingsRandom.AddPlayer(m.player1);
                        }

                        if (inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[inc + i];
                            if (!m.player1.IsBye)
                                SeatingsRandom.AddPlayer(m.player1);
                        }

                        if (3 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[3 * inc + i];
                            if (!m.player1.IsBye)
                                SeatingsRandom.AddPlayer(m.player1);
                        }
                    }
                    for (int i = 0; i < inc; i++)
                    {
                        Matchup m = (Matchup)pairings.matchList[i];
                        if (!m.player2.IsBye)
                            SeatingsRandom.AddPlayer(m.player2);

                        if (2 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[2 * inc + i];
                            if (!m.player2.IsBye)
                                SeatingsRandom.AddPlayer(m.player2);
                        }

                        if (inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[inc + i];
                            if (!m.player2.IsBye)
                                SeatingsRandom.AddPlayer(m.player2);
                        }

                        if (3 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[3 * inc + i];
                            if (!m.player2.IsBye)
                                SeatingsRandom.AddPlayer(m.player2);
                        }
                    }
                }
                else if (this.HasStandings && seating_type == SeatingType.SemiRandom)
                {
                    int inc;

                    players.SortByPoints();
                    // Same quarter interleave as above, applied to the players sorted by points
                    // instead of to table order.
                    inc = (players.Count + 3) / 4;
                    for (int i = 0; i < inc; i++)
                    {
                        SeatingsRandom.AddPlayer(players.GetPlayer(i));
                        if (2 * inc + i < players.Count)
                            SeatingsRandom.AddPlayer(players.GetPlayer(2 * inc + i));

                        if (inc + i < players.Count)
                            SeatingsRandom.AddPlayer(players.GetPlayer(inc + i));

                        if (3*inc + i < players.Count)
                            SeatingsRandom.AddPlayer(players.GetPlayer(3 * inc + i));
                    }
                }
                else
                {
                    SeatingsRandom.Copy(players);
                    SeatingsRandom.RandomSort();
                }

                // Undropped players keep a fixed seat or take the next seat from
                // `SeatingsNextEmptyTable`; dropped players stay in the list with their
                // `printTable` unchanged.
                foreach (PlayerClass p in SeatingsRandom.playerList)
                {
                    if (!p.DropFlag)
                    {
                        if (p.HasFixedSeat)
                        {
                            p.printTable = p.FixedSeat;
                        }
                        else
                        {
                            p.printTable = this.SeatingsNextEmptyTable();
                        }
                    }
                }
            }
            else
            {
                //make a team list with players in pairing order
                SeatingsRandom.Copy(players);
                // `SeatingsRandom` is filled with the players sorted by UDE, and team members are
                // found there by ID to receive their seats.
                SeatingsRandom.SortByUde();
                TeamList temp = new TeamList();

                if (this.pairings.Length > 0 && outstandingMatches > 0 && seating_type == SeatingType.SemiRandom)
                {
                    int inc;

                    this.pairings.SortByTable();
                    inc = (pairings.Length + 3) / 4;
                    for (int i = 0; i < inc; i++)
                    {
                        Matchup m = (Matchup)pairings.matchList[i];
                        if (!m.team1.IsBye)
                            temp.AddTeam(m.team1);

                        if (2 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[2 * inc + i];
                            if (!m.team1.IsBye)
                                temp.AddTeam(m.team1);
                        }

                        if (inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[inc + i];
                            if (!m.team1.IsBye)
                                temp.AddTeam(m.team1);
                        }

                        if (3 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[3 * inc + i];
                            if (!m.team1.IsBye)
                                temp.AddTeam(m.team1);
                        }
                    }
                    for (int i = 0; i < inc; i++)
                    {
                        Matchup m = (Matchup)pairings.matchList[i];
                        if (!m.team2.IsBye)
                            temp.AddTeam(m.team2);

                        if (2 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[2 * inc + i];
                            if (!m.team2.IsBye)
                                temp.AddTeam(m.team2);
                        }

                        if (inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[inc + i];
                            if (!m.team2.IsBye)
                                temp.AddTeam(m.team2);
                        }

                        if (3 * inc + i < pairings.Length)
                        {
                            m = (Matchup)pairings.matchList[3 * inc + i];
                            if (!m.team2.IsBye)
                                temp.AddTeam(m.team2);
                        }
                    }
                }
                else if (this.HasStandings && seating_type == SeatingType.SemiRandom)
                {
                    int inc;

                    Teams.SortByPoints();
                    inc = (Teams.Count + 3) / 4;
                    for (int i = 0; i < inc; i++)
                    {
                        TeamClass t = (TeamClass)Teams[i];
                        temp.AddTeam(t);
                        if (2 * inc + i < Teams.Count)
                        {
                            t = (TeamClass)Teams[2 * inc + i];
                            temp.AddTeam(t);
                        }

                        if (inc + i < Teams.Count)
                        {
                            t = (TeamClass)Teams[inc + i];
                            temp.AddTeam(t);
                        }

                        if (3 * inc + i < Teams.Count)
                        {
                            t = (TeamClass)Teams[3 * inc + i];
                            temp.AddTeam(t);
                        }
                    }
                }
                else
                {
                    temp.Copy(Teams);
                    temp.RandomSort();
                }

                // `goState` lets two consecutive teams start at the same `startRange`. Only after
                // the second team does the range advance past the larger of the two. Trace with
                // three 3-player teams: A gets seats 0-2, B also gets 0-2, and C starts at 3.
                // Fixed-seat teams sit at `FixedSeat` + member index and do not affect the
                // alternation.
                bool goState = true;
                int startRange = 0, maxRange = 0;

                for (int i = 0; i < temp.Count; i++)
                {
                    TeamClass t = (TeamClass)temp[i];
                    if (t.HasFixedSeat)
                    {
                        for (int j = 0; j < t.PlayerCount; j++)
                        {
                            PlayerClass p1 = t.GetPlayer(j);
                            PlayerClass p2 = SeatingsRandom.Find(p1.ID);
                            p2.printTable = t.FixedSeat + j;
                        }
                    }
                    else
                    {
                        for (int j = 0; j < t.PlayerCount; j++)
                        {
                            PlayerClass p1 = t.GetPlayer(j);
                            PlayerClass p2 = SeatingsRandom.Find(p1.ID);
                            p2.printTable = startRange + j;
                        }

                        maxRange = Math.Max(maxRange, startRange + t.PlayerCount);
                        if (!goState)
                            startRange = maxRange;

                        goState = !goState;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the current table and advances by 0 and 1 alternately, so successive calls after
        /// a reset give 0, 0, 1, 1, 2, 2: two seats per table.
        /// </summary>
        private int SeatingsNextEmptyTable()
        {

            int ret_val = this.SeatingsCurrentTable;
            this.SeatingsCurrentTable += this.SeatingsTableInc;
            this.SeatingsTableInc = 1 - this.SeatingsTableInc;
            return ret_val;
        }
        
        #endregion

        /// <summary>
        /// `reloadFromDB` is passed to `LoadTeams` as its load-all-teams switch in team events.
        /// </summary>
        public void LoadPlayers(bool reloadFromDB, int round)
        {
            if (IsTeamEvent)
            {
                LoadTeams(reloadFromDB, round);
                return;
            }

            players.Load(TournamentID, reloadFromDB, round);
        }

        public void LoadTeams()
        {
            LoadTeams(true, -1);
        }

        /// <summary>
        /// Rebuilds `Teams` and, from their members, `players`. A `round` of -1 forces loading
        /// every team; otherwise `load_all_teams` false keeps only teams whose DropRound is below
        /// `round`. `Hashtable` key order is unspecified, so teams arrive in no particular order. A
        /// duplicate TeamID row would make `Add` throw `ArgumentException`.
        /// </summary>
        public void LoadTeams(bool load_all_teams, int round)
        {
            Teams.Clear();

            bool all = ((round == -1)) ? true : load_all_teams;
            //to prevent horrible race conditions later on I need to build the whole list of teams
            //in a hashtable before I process it
            Hashtable team_data = new Hashtable();
            String sql = "";
            if (all)
                sql = String.Format("Select TeamID, DropRound, Faction from TournamentTeams where TournamentID = '{0}'", TournamentID);
            else
                sql = String.Format("Select TeamID, DropRound, Faction from TournamentTeams where TournamentID = '{0}' and DropRound < {1}", TournamentID, round);

            // The player list is emptied even when no teams are found.
            players = new PlayerList();
            if (Globals.DBT.load_records(sql) > 0)
            {
                bool more = true;
                object field = null;
                object dft = 0;
                while (more)
                {
                    Globals.DBT.read_field("TeamID", ref field, dft);
                    // Compares references with the boxed default `dft`, so a row is kept unless
                    // `read_field` handed back that exact default object.
                    if (field != dft)
                    {
                        int teamID = Utility.ConvertToInt(field);
                        Globals.DBT.read_field("DropRound", ref field, dft);
                        int drp = Utility.ConvertToInt(field);
                        Globals.DBT.read_field("Faction", ref field, "");
                        string faction = Convert.ToString(field);
                        team_data.Add(teamID, new object[2] { drp, faction });
                    }
                    more = Globals.DBT.next_record();
                }
            }

            Globals.DBT.CloseRecordSet();

            foreach (int teamID in team_data.Keys)
            {
                TeamClass t = new TeamClass(teamID);
                object[] sqlData = (object[])team_data[teamID];
                t.DropRound = Utility.ConvertToInt(sqlData[0]);
                t.Faction = Convert.ToString(sqlData[1]);
                t.LoadHistories(TournamentID);
                // Uses the single-argument `AddTeam`, which only appends, so loading never creates
                // BYE rows for missed rounds.
                this.AddTeam(t);
                for (int i = 0; i < t.PlayerCount; i++)
                    players.AddPlayer(t.GetPlayer(i));
            }
        }

        /// <summary>
        /// Replaces all TournamentTeams rows for this tournament with the teams in memory.
        /// </summary>
        public void SaveTeams()
        {
            string sql = String.Format("Delete from TournamentTeams where TournamentID = '{0}'", TournamentID);
            Globals.DBT.process_SQL(sql);
            foreach (TeamClass t in Teams)
            {
                object[] f1 = { TournamentID, t.ID, t.DropRound, Globals.DBOut(t.Faction)};
                string sqli = String.Format("Insert into TournamentTeams (TournamentID, TeamID, DropRound, Faction) values ('{0}', {1}, {2}, '{3}')", f1);
                Globals.DBT.process_SQL(sqli);
            }
        }

        public bool HasTeam(string team_id)
        {
            foreach (TeamClass t in Teams)
                if (t.ID == team_id)
                    return true;

            return false;
        }

        /// <summary>
        /// A player counts as enrolled if they are in the player list or on any team, so team
        /// members are found even if `players` was not rebuilt.
        /// </summary>
        public bool IsEnrolled(string player_ude)
        {
            PlayerClass p = players.Find(player_ude);
            
            if (p != null)
                return true;

            foreach (TeamClass t in Teams)
                if (t.HasPlayer(player_ude))
                    return true;

            return false;
        }

        public TeamClass GetTeamByPlayer(string player_ude)
        {
            foreach (TeamClass t in Teams)
                if (t.HasPlayer(player_ude))
                    return t;
            return null;
        }

        /// <summary>
        /// Expands team matchups into individual matchups seat by seat, each seat giving two
        /// entries so either player can be listed first, and skipping entries for a BYE. The team
        /// with more players drives the loop. Tables come from a running offset, raised past team
        /// fixed seats. Example: two 3-player teams at offset 0 use tables 0-2, and the next match
        /// starts at 3.
        /// </summary>
        public PairingsList TeamPairingsToIndividual()
        {
            int table_offset = 0;
            PairingsList new_pairings = new PairingsList();

            foreach (Matchup m in pairings.matchList)
            {
                TeamClass t1 = null, t2 = null;
                if (m.team1.PlayerCount > m.team2.PlayerCount)
                {
                    t1 = m.team1;
                    t2 = m.team2;
                }
                else
                {
                    t1 = m.team2;
                    t2 = m.team1;
                }

                int startTable=table_offset;

                // Both teams fixed puts the block at the lower fixed seat. With one fixed, the
                // block starts at the larger of the running offset and the two `FixedSeat` values.
                if (t1.HasFixedSeat || t2.HasFixedSeat)
                {
                    if (t1.HasFixedSeat && t2.HasFixedSeat)
                        startTable = Math.Min(t1.FixedSeat, t2.FixedSeat);
                    else
                        startTable = Math.Max(startTable, Math.Max(t1.FixedSeat, t2.FixedSeat));
                }


                for (int i = 0; i < t1.PlayerCount; i++)
                {
                    PlayerClass p1 = t1.GetPlayer(i);
                    PlayerClass p2 = t2.GetPlayer(i);
                    if (p1.ID != "BYE")
                        new_pairings.AddMatchup(new Matchup(p1, p2, startTable + i, ActiveRound)); 

                    if (p2.ID != "BYE")
                        new_pairings.AddMatchup(new Matchup(p2, p1, startTable + i, ActiveRound)); 
                }

                // Only a match between two real teams advances the offset, so bye matches do not
                // use up tables.
                if (!t1.IsBye && !t2.IsBye)
                    table_offset += t1.PlayerCount;
            }


            return new_pairings;
        }
        #endregion

        #region Goals Methods
        /// <summary>
        /// Replaces the tournament's goal list from the Goals table, then has every player and team
        /// load their own goal status for this tournament.
        /// </summary>
        public void LoadGoals()
        {
            this.Goals.Clear();
            String sql = String.Format("Select Description from Goals where TournamentID = '{0}'", TournamentID);
            if (Globals.DBT.load_records(sql) > 0)
            {
                bool more = true;
                object field = null;
                while (more)
                {
                    Globals.DBT.read_field("Description", ref field, "");
                    string goal = Convert.ToString(field);
                    this.Goals.Add(goal);

                    more = Globals.DBT.next_record();
                }
            }

            foreach (PlayerClass p in players.playerList)
                p.LoadGoals(TournamentID);

            foreach (TeamClass t in Teams)
                t.LoadGoals(TournamentID);

            Globals.DBT.CloseRecordSet();
        }
        /// <summary>
        /// Rewrites the tournament's goals, then has every player and team save their own goal
        /// status.
        /// </summary>
        private void SaveGoals()
        {
            String sql = String.Format("Delete from Goals where TournamentID = '{0}'", TournamentID);
            Globals.DBT.process_SQL(sql);

            foreach (string s in Goals)
            {
                String goalSQL = String.Format("insert into goals (TournamentID, Description) values ('{0}', '{1}')", TournamentID, Globals.DBOut(s));
                Globals.DBT.process_SQL(goalSQL);
            }

            foreach (PlayerClass p in players.playerList)
                p.SaveGoals(TournamentID);

            foreach (TeamClass t in Teams)
                t.SaveGoals(TournamentID);
        }
        /// <summary>
        /// Returns one table: a column holding the player or team object, then one bool column per
        /// goal named "1", "2", and so on in goal order. A cell is true when `HasCompletedGoal`
        /// returns 0 or more. Team events list teams, individual events list players.
        /// </summary>
        public System.Data.DataSet GetGoalStandings()
        {
            System.Data.DataSet ds = new System.Data.DataSet("Goals");
            System.Data.DataTable dt = ds.Tables.Add();
            dt.TableName = "Goals";
            dt.Columns.Add(new System.Data.DataColumn("PlayerName", typeof(BaseEnrolleeClass)));

            for (int i = 0; i < Goals.Count; i++)
            {
                string goal = Goals[i].ToString();
                string header = goal.Substring(0, Math.Min(10, goal.Length));
                System.Data.DataColumn dc = new System.Data.DataColumn(""+(i+1), typeof(Boolean));
                dt.Columns.Add(dc);
            }

            if (IsIndividualEvent)
            {
                foreach (PlayerClass p in players.playerList)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr[0] = p;
                    int j = 1;
                    foreach (string goal in Goals)
                    {
                        dr[j] = (p.HasCompletedGoal(goal) >= 0);
                        j++;
                    }
                    dt.Rows.Add(dr);
                }
            }
            else if(IsTeamEvent)
            {
                foreach (TeamClass p in Teams)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr[0] = p;
                    int j = 1;
                    foreach (string goal in Goals)
                    {
                        dr[j] = (p.HasCompletedGoal(goal) >= 0);
                        j++;
                    }
                    dt.Rows.Add(dr);
                }
            }
            
            return ds;
        }
        /// <summary>
        /// Builds Points, UDE and PlayerName columns for each player; a team event returns the same
        /// columns with no rows.
        /// </summary>
        public System.Data.DataSet GetGrandMeleeStandings()
        {
            System.Data.DataSet ds = new System.Data.DataSet("GrandMelee");
            System.Data.DataTable dt = ds.Tables.Add();
            dt.TableName = "GrandMelee";

            dt.Columns.Add(new System.Data.DataColumn("Points", typeof(int)));
            dt.Columns.Add(new System.Data.DataColumn("UDE", typeof(string)));
            dt.Columns.Add(new System.Data.DataColumn("PlayerName", typeof(BaseEnrolleeClass)));

            if (IsIndividualEvent)
            {
                foreach (PlayerClass p in players.playerList)
                {
                    System.Data.DataRow dr = dt.NewRow();
                    dr[0] = p.GrandMeleePoints;
                    dr[1] = p.ID;
                    dr[2] = p;
                    dt.Rows.Add(dr);
                }
            }
            return ds;
        }
        #endregion
        #region Misc methods

        public bool HonorTournament { get { return (this.Game == "WW"); } }
        #region Faction methods

        /// <summary>
        /// The getter is true only when the event `RequiresFactions` and the flag is set; the
        /// setter stores the flag regardless, and `SaveTournament` writes the raw flag.
        /// </summary>
        public bool EnemyFactionOnly 
        {
            get 
            { 
                return (RequiresFactions) && _enemy_faction_pairings_only; 
            }
            set { _enemy_faction_pairings_only = value; }
        }

        /// <summary>
        /// Format 1 and game "WW" are both required, and the grand-melee check is read from
        /// `Globals.CurTournament` rather than from this instance.
        /// </summary>
        public bool RequiresFactions { get { return (Format == 1 && Game == "WW" && !Globals.CurTournament.IsGrandMeleeStyle); } }
        #endregion
        #endregion
    }
}
