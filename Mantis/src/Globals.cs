/*
 * Holds state shared across the application as statics, the constants the tournament code compares
 * against, and helpers that read and write the database through the shared DBT connection. The
 * Controls table acts as a set of named counters: UpdateControl writes one and GetControl reads
 * one. GetEventID, GenerateTempID and GetMantisLocationId use these counters to hand out new ids,
 * after checking the matching tables for collisions. Other helpers build Jet connection strings,
 * locate the data folders, swap in a re-passworded database file, and shorten or escape text
 * before it is spliced into SQL or markup. All database helpers assume DBT has been set up before
 * they are called.
 */
namespace Mantis
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Principal;
    using System.Security.AccessControl;

    using DBTools;
    using System.Linq;


    #region Global

    /// -----------------------------------------------------------------------------
    /// <summary>
    /// Contains global object and variable references for this project.
    /// </summary>
    /// -----------------------------------------------------------------------------
    public partial class Globals
    {
        #region CONSTANT VALUES

        /// <summary>
        /// One shared generator, so all callers draw from a single sequence instead of creating new
        /// instances that might share a time-based seed.
        /// </summary>
        public static System.Random Rnd = new System.Random();

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Holds current Mantis version
        /// </summary>
        /// -----------------------------------------------------------------------------
        public static System.Version CurrentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Gets CurrentVersion, returns 3 digit versions string
        /// </summary>
        /// <remarks>
        /// .Net Versions are 4 dotted integers.  We exclusively use the first 3, so this
        /// function just returns that
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string ThreeDigitVersion
        {
            get
            {
                return String.Format("{0}.{1}.{2}", CurrentVersion.Major, CurrentVersion.Minor, CurrentVersion.Build);
            }
        }


        /// <summary>
        /// Fixed positions for the status bar slots, numbered from 0.
        /// </summary>
        public class StatusBar
        {
            public const int active = 0;
            public const int outstanding = 1;
            public const int round = 2;
            public const int game = 3;
            public const int pods = 4;
            public const int timer = 5;

            /// <summary>
            /// One more than the highest index, so it equals the number of slots.
            /// </summary>
            public const int _max = 6;

        }

        public class CONST
        {
            /// <summary>
            /// Column widths used to cut values before storage; several members share a value, so
            /// casting a number back to one of these enums gives no unique name.
            /// </summary>
            public class DBLEN
            {
                public enum Player : int
                {
                    FirstName = 50,
                    LastName = 50,
                    Address1 = 50,
                    Address2 = 50,
                    City = 50,
                    State = 50,
                    Zip = 50,
                    Email = 50,
                    Phone = 50,
                    Phone2 = 50,
                    Email2 = 50,
                    Birthdate = 50, //DateTime format (see Globals.cs: BIRTHDATE_DT_FORMAT)
                    Age = 50,
                    Country = 50,
                    Gender = 6
                }

                public enum Tournament : int
                {
                    TournamentID = 50,
                    TournamentName = 50,
                    Game = 2,
                    TournamentDate = 15,
                    Progress = 10,
                    SanctionID = 15,
                    UploadDate = 15,
                    OrganizerID = 20,
                }

                public enum Location : int
                {
                    LocationID = 5,
                    LocationName = 50,
                    Address1 = 50,
                    Address2 = 50,
                    City = 50,
                    State = 50,
                    Zip = 20,
                    Country = 50,
                    MantisLocationID = 5
                }
            }

            // App object enumeration for GetPath function
            public enum PathObject : int
            {
                /// <summary>
                /// Numbering starts at 1, so a default (0) PathObject matches no case in GetPath
                /// and yields an empty string.
                /// </summary>
                CommonAppDirectory = 1,
                MantisDatabase = 2,
                DocumentsFolder = 3,
                BackupFolder = 4,
                HtmlExportFolder = 5,
                XmlExportFolder = 6,
                InstallationFolder = 7,
                ArchiveFolder = 8,
                VistaVirtualMantisDatabase = 9,
                ProgramFiles = 10,

            }
        }

        public enum enuScreenNames : int
        {
            screenPlayer = 0,
            screenTournament = 1,
            screenTimers = 2,
            screenDocuments = 3,
            screenPlayerInfo = 4,
            screenArchive = 5

        }

        #endregion CONSTANT VALUES

        #region STATIC VARIABLES

        /// <summary>
        /// Shared by every static database helper below; it must be assigned before any of them
        /// runs.
        /// </summary>
        public static DBTools.DBAccess DBT; //Database connection

        public static PIDclass PID; //Player ID

        public static Tournament CurTournament;

        public static simplePlayerInfo currentPlayer;

        public static Globals.DisplayType ShowStandings;

        /// <summary>
        /// Player ids are nine characters; temporary ids, "ATMP" plus five digits, also come to
        /// nine.
        /// </summary>
        public const int constPlayerIdLength = 9;
        public const int constMaxOpenEvents = 250;
        public static TeamClass currentTeam = new TeamClass();

        public static System.Drawing.Color GRADIANT_COLOR_DARK = System.Drawing.Color.DarkSeaGreen;
        public static System.Drawing.Color GRADIANT_COLOR_LIGHT = System.Drawing.Color.White;

        //Labels for the playoff finishing positions
        public static string[] PlayoffPositions = new string[] {
            "**    Winner     **",
            "**   Finalist    **",
            "*  Semifinalist   *",
            "*  Semifinalist   *",
            "* Quarterfinalist *",
            "* Quarterfinalist *",
            "* Quarterfinalist *",
            "* Quarterfinalist *" };

        public static bool ShowProFlag = true;
        public static bool player_download_canceled = false;

        /// <summary>
        /// Draft pods run up to MAX_DRAFT_POD, and the two ids above it are reserved, so a real pod
        /// number never collides with the unassigned or dropped marker.
        /// </summary>
        public const int IDEAL_POD_SIZE = 8;  //standard pod size
        public const int MAX_DRAFT_POD = 49000; //Highest tournament pod ID for draft events
        public const int UNASSIGNED_DRAFT_POD = 49999; //Pod ID for when a player drop after drafting has started
        public const int DROPPED_PLAYER_POD = 50000; //Fictional pod for dropped players only
        public const int NO_POD_PAIRING = -1;

        /// <summary>
        /// Game result codes: -1 means not yet reported, 0 a loss and 1 a win.
        /// </summary>
        public const int GAMES_UNREP = -1;
        public const int GAMES_LOST = 0;
        public const int GAMES_WON = 1;
        public const int PLACEMENT_PLAYER_1 = 1;
        public const int PLACEMENT_PLAYER_2 = 2;

        /// <summary>
        /// Same width as a generated temporary id, with X in place of the digits.
        /// </summary>
        public const string TEMP_UDE_UNDET = "ATMPXXXXX";//TEMP_UDE + xxxxx
        public const string TEMP_UDE_PREFIX = "ATMP";//TEMP_UDE 

        /// <summary>
        /// String markers stand in for an opponent's player id for a bye or an undecided opponent;
        /// the TEAMS_ constants are the integer counterparts for team ids, with -1 kept for a team
        /// not yet saved.
        /// </summary>
        public const string OPP_BYE_ID = "BYE";
        public const string OPP_UNDET1_ID = "?";
        public const string OPP_UNDET2_ID = "??";
        public const int TEAMS_ID_BYE = 0;
        public const int TEAMS_ID_NOT_SAVED = -1;
        public const int TEAMS_OPP_UNDET1_ID = -2;
        public const int TEAMS_OPP_UNDET2_ID = -3;

        /// <summary>
        /// Tournament type codes run from 1 to 7; the format codes follow, with -1 for a format not
        /// yet chosen.
        /// </summary>
        public const int TOURN_TYPE_SWISS = 1;
        public const int TOURN_TYPE_SINGLE_ELIM = 2;
        public const int TOURN_TYPE_SINGLE_ELIM_RANDOM = 3;
        public const int TOURN_TYPE_PARTICIPATION = 4;
        public const int TOURN_TYPE_PARTICIPATION_GOALS = 5;
        public const int TOURN_TYPE_GRAND_MELEE = 6;
        public enum TournType : int { GrandMelee = TOURN_TYPE_GRAND_MELEE }
        public const int TOURN_TYPE_OPEN_DUELING = 7;

        public const int TOURN_FORMAT_UNDETERMINED = -1;
        public const int TOURN_FORMAT_CONSTRUCTED = 1;
        public const int TOURN_FORMAT_SEALED_PACK = 2;

        //CONSTANTS TO FLAG DATA FILE VERSIONS
        public const string VERSION_1 = "1.0";
        /// <summary>
        /// Data file version markers, compared as strings.
        /// </summary>
        public const string VERSION_2 = "2.0";
        public const string VERSION_2_1 = "2.1";
        public const string VERSION_2_2 = "2.2";
        public const string VERSION_3 = "3.0";
        public const string VERSION_3_0_27 = "3.0.27";
        public const string VERSION_3_0_28 = "3.0.28";
        public const string VERSION_3_0_29 = "3.0.29";
        public const string VERSION_3_0_30 = "3.0.30";
        //CONSTANTS TO FLAG AMATEUR PLAYERS
        public const int AMATEUR = 1;
        /// <summary>
        /// Pro is 0 and amateur is 1.
        /// </summary>
        public const int PRO = 0;

        // Play active flag
        public const int LOCAL_PLAYER = 1;
        public const int NON_LOCAL_PLAYER = 0;

        //CONSTANTS TO DETERMINE GAME_ID
        public const string GAME_ID_YUGIOH = "YU";
        /// <summary>
        /// Two-letter game codes, matching the Tournament.Game column width of 2 in DBLEN.
        /// </summary>
        public const string GAME_ID_VS_SYSTEM = "VS";
        public const string GAME_ID_WORLD_OF_WARCRAFT = "WW";
        public const string GAME_ID_QUICKSTRIKE = "QS";

        /// <summary>
        /// What the standings display shows; each value pairs with one of the table name constants
        /// below.
        /// </summary>
        public enum DisplayType : int
        {
            Pairings = 0,
            Standings = 1,
            Goals = 2,
            GrandMelee = 3

        }

        //CONSTANTS TO DETERMINE PLAYER SUB MENU TYPE
        public const int PLAYER_SUB_MENU_EDIT = 0;
        public const int PLAYER_SUB_MENU_MATCH = 1;
        public const int PLAYER_SUB_MENU_PENALTY = 2;

        public const string strDATABASE_PASSWORD = "DATABASE_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Table and column names used for the display data.
        /// </summary>
        public const string PAIRINGS_TABLE = "Pairings";
        public const string STANDINGS_TABLE = "Standings";
        public const string GOALS_TABLE = "Goals";
        public const string GRAND_MELEE_TABLE = "GrandMelee";
        public const string PAIRINGS_TABLENO = "TableNo";
        public const string PAIRINGS_PLAYERNAME = "PlayerName";
        public const string PAIRINGS_OPPNAME = "OppName";
        public const string PAIRINGS_RESULT = "Result";
        public const string PAIRINGS_MATCHUP = "Matchup";

        //STRINGVALUES THAT ACTUALLY GET WRITTEN TO THE DATABASE
        public const string TOURN_PROGRESS_ACTIVE = "Active";
        /// <summary>
        /// Stored verbatim in the database, so changing a value breaks matching of existing rows.
        /// </summary>
        public const string TOURN_PROGRESS_COMPLETE = "Complete";
        public const string TOURN_PROGRESS_SKIPUPLOAD = "SkipUpload";
        public const string TOURN_PROGRESS_REPORTED = "Reported";
        public const string TOURN_PROGRESS_FINAL = "Final";

        public const int DROP_ROUND_ACTIVE = 0;
        /// <summary>
        /// A drop round of 0 means still active and -1 marks a disqualification.
        /// </summary>
        public const int DROP_ROUND_DQ = -1;
        /// <summary>
        /// Birthdate text uses this fixed month/day/year layout, the one the Birthdate entry in
        /// DBLEN points to.
        /// </summary>
        public const string BIRTHDATE_DT_FORMAT = "MM/dd/yyyy";

        public const int AGE_RESTRICTIONS_NONE = 0;
        //----------------------------------------------------
        //END STATIC VARIABLES
        //-----------------------
        #endregion STATIC VARIABLES

        //----------------------------------------------------
        //STATIC FUNCTIONS
        //-----------------------
        #region STATIC FUNCTIONS
        public static void UpdateControl(string control, int newval)
        {
            // Single quotes are doubled so a name like "a'b" stays inside the SQL literal; a null
            // name is treated as empty.
            string safeControl = (control ?? "").Replace("'", "''");
            string str_sql = "SELECT Val FROM Controls WHERE Id = '" + safeControl + "'";
            // The count of existing rows decides between insert and update, so a counter is
            // created on its first write and changed in place afterwards.
            int numrows = DBT.load_records(str_sql);
            DBT.CloseRecordSet();
            if (numrows == 0)//if the database has no value for this YET
                str_sql = "INSERT into Controls (Val, Id) values (" + newval + ", '" + safeControl + "')";
            else//the database has a value that needs to be updated
                str_sql = "UPDATE Controls set Val = " + newval + " WHERE Id = '" + safeControl + "'";
            DBT.process_SQL(str_sql);
        }

        /// <summary>
        /// Any exception yields 0, including the one thrown when the unboxing cast meets a null or
        /// non-int value, so an absent counter reads as 0.
        /// </summary>
        public static int GetControl(string control)
        {
            try
            {
                string str_sql = "SELECT Val FROM Controls WHERE Id = '" + (control ?? "").Replace("'", "''") + "'";
                object val = null;
                DBT.load_records(str_sql);
                DBT.read_field("Val", ref val, 0);
                DBT.CloseRecordSet();
                return (int)val;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Unlike GetControl, a null value casts to null without throwing, so a missing key can
        /// return null; only an exception returns "".
        /// </summary>
        public static string GetConfig(string strKeyID)
        {
            try
            {
                string str_sql = "SELECT KeyValue FROM Config WHERE KeyID = '" + (strKeyID ?? "").Replace("'", "''") + "'";
                object val = null;
                DBT.load_records(str_sql);
                DBT.read_field("KeyValue", ref val, 0);
                DBT.CloseRecordSet();
                return (string)val;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the Next available Tournament ID
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string GetEventID()
        {
            // Starts one past the stored counter and steps up until no Tournament row has that id:
            // with the counter at 41 and ids 42 and 43 taken, it returns "44" and stores 44.
            int currID = GetControl("TournamentID");
            currID++;
            string strsql;
            bool done = true;
            while (done)
            {
                strsql = "SELECT * FROM Tournament Where TournamentID = '" + currID + "'";
                if (DBT.load_records(strsql) == 0) done = false;//we found a good match
                else currID++;
            }
            UpdateControl("TournamentID", currID);
            return currID.ToString();
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the next free temporary player ID (TEMP_UDE_PREFIX + 5 digits)
        /// </summary>
        /// <returns></returns>
        /// -----------------------------------------------------------------------------
        public static string GenerateTempID()
        {
            // Uses the same probing as GetEventID, against Player: a counter of 11 tries
            // "ATMP00012" first. PadLeft only pads, so numbers above 99999 give a longer id.
            int nextID = GetControl("TempPlayerID") + 1;
            string tempID = "";
            bool searching = true;
            while (searching)
            {
                tempID = TEMP_UDE_PREFIX + nextID.ToString().PadLeft(5, '0');
                string strsql = "SELECT * FROM Player WHERE PlayerID = '" + tempID + "'";
                if (DBT.load_records(strsql) == 0) searching = false;//we found a free ID
                else nextID++;
                DBT.CloseRecordSet();
            }
            UpdateControl("TempPlayerID", nextID);
            return tempID;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the next Team ID (highest saved TeamID + 1)
        /// </summary>
        /// <returns></returns>
        /// -----------------------------------------------------------------------------
        public static int GetNextTeamID()
        {
            // Highest saved TeamID plus one; if val comes back null, Convert.ToInt32 turns it into
            // 0 and the result is 1.
            object val = null;
            DBT.load_records("select max(TeamID) as LastID from Team");
            DBT.read_field("LastID", ref val, 0);
            DBT.CloseRecordSet();
            return Convert.ToInt32(val) + 1;
        }

        public static bool IsTempID(object ude_number)
        {
            try
            {
                // Convert.ToString turns null into an empty string; any exception during the check
                // yields false.
                string id = Convert.ToString(ude_number);
                return IsTempID(id);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Builds the Jet OLE DB connection string for the Mantis database
        /// </summary>
        /// <returns></returns>
        /// -----------------------------------------------------------------------------
        public static string GetDBConnectionString()
        {
            string database_path = GetPath(Globals.CONST.PathObject.MantisDatabase);
            // Builds the string for the default database file with Security.DB_PASSWORD.
            return GetDBConnectionString(database_path, Security.DB_PASSWORD);
        }

        public static string GetDBConnectionString(string password)
        {
            string database_path = GetPath(Globals.CONST.PathObject.MantisDatabase);
            return GetDBConnectionString(database_path, password);
        }

        public static string GetDBConnectionString(string database_path, string password)
        {
            string connection = "";
            // A null or empty password leaves out the password clause: path "d.mdb" with no
            // password gives "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=d.mdb;".
            if (password == null || password.Length == 0)
                connection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};", database_path);
            else
                connection = string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1}", database_path, password);
            return connection;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Changes the database password by compacting the database into a temporary
        /// file with the new password, then swapping it in and keeping a backup.
        /// </summary>
        /// <param name="old_password"></param>
        /// <param name="new_password"></param>
        /// -----------------------------------------------------------------------------
        public static void ChangeDBPassword(string old_password, string new_password)
        {
            // Jet's COM engine is created by ProgID and called by late binding; CompactDatabase
            // reads the current file with the old password and writes a compacted copy under the
            // new one.
            object jetEngine = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
            string tempPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), string.Format("mantis_{0}_temp.mdb", CurrentVersion));
            string dbPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "Mantis.mdb");
            string backupPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "mantis_22_backup.mdb");
            string oldConnection = GetDBConnectionString(dbPath, old_password);
            string newConnection = GetDBConnectionString(tempPath, new_password);
            object[] args = new object[] { oldConnection, newConnection };
            jetEngine.GetType().InvokeMember("CompactDatabase", BindingFlags.InvokeMethod, null, jetEngine, args);
            // The original is moved to the backup name before the new file takes its place, so a
            // failure between the moves still leaves the old data on disk. File.Move throws if its
            // target already exists, so an existing backup file stops the swap here, with the
            // compacted copy left at tempPath.
            System.IO.File.Move(dbPath, backupPath);
            System.IO.File.Move(tempPath, dbPath);
            // Releases the COM object right away instead of waiting for the garbage collector.
            Marshal.ReleaseComObject(jetEngine);
            jetEngine = null;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns " &lt;honor&gt;" for honor tournaments, else an empty string
        /// </summary>
        /// -----------------------------------------------------------------------------
        public static string FormatHonorRating(int honor)
        {
            string result = "";
            if (CurTournament == null)
                return result;
            // Applies only to honor tournaments and a positive rating: 5 gives " <5>"; with no
            // current tournament the result is empty.
            if (CurTournament.HonorTournament && honor > 0)
                result = string.Format(" <{0}>", honor);
            return result;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns " [faction]" for tournaments requiring factions, else an empty string
        /// </summary>
        /// -----------------------------------------------------------------------------
        public static string FormatFaction(string faction)
        {
            string result = "";
            if (CurTournament == null)
                return result;
            // A non-empty faction in a tournament that requires one, e.g. "x", gives " [x]".
            if (CurTournament.RequiresFactions && faction.Length > 0)
                result = string.Format(" [{0}]", faction);
            return result;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Provides simple display string for player_IDs that is basically a dashed 
        /// version of the string.
        /// </summary>
        /// <param name="str">a name</param>
        /// <returns>a formatted name string</returns>
        /// <remarks>
        /// PARAM NOT VALIDATED!
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string DisplayID(string str)
        {
            // Splits the id into groups of three: "123456789" gives "123-456-789"; strings shorter
            // than six characters make Substring throw.
            return str.Substring(0, 3) + "-" + str.Substring(3, 3) + "-" + str.Substring(6);
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the string object output for inserting into SQL DB - no param 
        /// allocation.
        /// </summary>
        /// <param name="obj">The object to be sanitized</param>
        /// <returns>The sanitized string</returns>
        /// <remarks>
        /// The alternative is to create and load up DBDataSets and DBDataAdapters.
        /// It is simpler to use doing it this way.
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string DBOut(object obj)
        {
            if (obj == null)
                return "";
            // null becomes an empty string; anything else is escaped through its ToString text.
            return DBOut(obj.ToString());
        }
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the string object output for inserting into SQL DB - no param 
        /// allocation.
        /// </summary>
        /// <param name="obj">The object to be sanitized</param>
        /// <param name="max_length">The maximum length of the sanitized string</param>
        /// <returns>The sanitized string</returns>
        /// <remarks>
        /// The alternative is to create and load up DBDataSets and DBDataAdapters.
        /// It is simpler to use doing it this way.
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string DBOut(object obj, object max_length)
        {
            if (obj == null)
                return "";
            return DBOut(obj.ToString(), max_length);
        }
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the string object output for inserting into SQL DB - no param 
        /// allocation.
        /// </summary>
        /// <param name="str">The string to be sanitized</param>
        /// <returns>The sanitized string</returns>
        /// <remarks>
        /// The alternative is to create and load up DBDataSets and DBDataAdapters.
        /// It is simpler to use doing it this way.
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string DBOut(string str)
        {
            // Uses twice the string's own length as the limit, the most its doubled quotes can
            // make of it, so nothing is cut; str must not be null here because its Length is read first.
            return DBOut(str, str.Length * 2);
        }
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns the string object output for inserting into SQL DB - no param 
        /// allocation.
        /// </summary>
        /// <param name="str">The string to be sanitized</param>
        /// <param name="max_length">The maximum length of the sanitized string</param>
        /// <returns>The sanitized string</returns>
        /// <remarks>
        /// The alternative is to create and load up DBDataSets and DBDataAdapters.
        /// It is simpler to use doing it this way.
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string DBOut(string str, object max_length)
        {
            // The unboxing cast needs a boxed int; a long or a string in max_length throws
            // InvalidCastException.
            int len = (int)max_length;
            if (str == null) return "";

            //Recude the incoming string to be shorter by the numer of quote Marks that are in it.
            string s = str.Replace("\"", "'");
            // Double quotes become single quotes, then the text is cut so that it still fits len
            // after every quote is doubled: with q quotes the cut keeps len − q characters.
            // "O'Neil" with len 10 keeps all 6 and returns "O''Neil" (7 characters); "it's" with
            // len 3 keeps "it".
            s = s.Substring(0, Math.Min(s.Length, len - s.Split(new char[] { '\'' }).Length + 1));

            // Each single quote is doubled, which is how a quote is written inside a SQL string
            // literal.
            string sql = s.Replace("'", "''");
            //"sql" reprsentes the string as it is intended to be inserted into the DB.
            //	"len" will represent the maxLength of the CHAR variable in the DB.
            //	We need to check the length of our "sql" output against "len", as well as do quote replacements!

            return sql;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Returns a string suitable for displaying in a dropdown list.
        /// </summary>
        /// <param name="str">string to process</param>
        /// <returns>String right for XML Attribute entry</returns>
        /// <remarks>
        /// This function converts quote marks to the HTML friendly single-quote, this 
        /// function does basic character substituion into HTML friendly ascii color codes
        /// </remarks>
        /// <example>
        /// <code>
        /// XmlAttribOut("just some" +"+Name>++</Name End");
        /// </code>
        /// </example>
        public static string XmlAttribOut(object obj)
        {
            if (obj == null)
                return "";
            return XmlAttribOut(obj.ToString());

        }

        public static string XmlAttribOut(string str)
        {
            if (str == null) return "";

            //Recude the incoming string to be shorter by the numer of quote Marks that are in it.
            string s = str.Replace('"', '\'');
            // Double quotes first become single quotes, then HtmlEncode escapes markup characters,
            // so "a<b" becomes "a&lt;b".
            s = System.Web.HttpUtility.HtmlEncode(s);
            return s;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Truncates the input string to at most "length" characters.
        /// </summary>
        /// <param name="input">A string (or string object) intended for insertion.</param>
        /// <param name="length">The maximum length of the output string</param>
        /// <returns>The input, cut to "length" characters; null or empty input is returned
        /// as is</returns>
        /// <example>MaxLen(null, 60);</example>
        /// -----------------------------------------------------------------------------
        public static string MaxLen(object input, object length)
        {
            // The cast throws InvalidCastException when input is neither null nor a string.
            return MaxLen((string)input, length);
        }

        public static string MaxLen(string input, object length)
        {
            // length is converted before the null check, so an unconvertible length throws even
            // for empty input.
            int i_length = Convert.ToInt32(length);

            if ((input == null) || (input.Length == 0))
            {
                return input;
            }

            // Cuts to at most i_length characters: "abcdef" with 4 gives "abcd", and with 10 it
            // comes back whole.
            return input.Substring(0, Math.Min(i_length, input.Length));
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Attempts to find application folder.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        /// -----------------------------------------------------------------------------
        public static string GetPath(Globals.CONST.PathObject path_obj)
        {
            string sPath = "";
            switch (path_obj)
            {
                //Where are work files between runs computer-instance-wise
                case Globals.CONST.PathObject.CommonAppDirectory:
                    // The common application data folder plus two fixed subfolders; most other
                    // entries are built on top of this one by recursion. Mono on Linux gives
                    // /usr/share for it, where only root may create folders, so there the user's
                    // own application data folder (~/.local/share) takes its place.
                    sPath = System.Environment.GetFolderPath(System.IO.Path.DirectorySeparatorChar == '/'
                        ? System.Environment.SpecialFolder.LocalApplicationData
                        : System.Environment.SpecialFolder.CommonApplicationData);
                    sPath = System.IO.Path.Combine(sPath, "PriraTor");
                    sPath = System.IO.Path.Combine(sPath, "Mantis");
                    break;
                case Globals.CONST.PathObject.MantisDatabase:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "mantis.mdb");
                    break;
                case Globals.CONST.PathObject.VistaVirtualMantisDatabase:
                    WindowsIdentity wi = WindowsIdentity.GetCurrent();
                    string[] array = wi.Name.Split('\\');
                    if (array.Length > 0)
                    {
                        sPath = "C:\\Users\\" + array[array.Length - 1] + "\\AppData\\Local\\VirtualStore";
                    }
                    else
                    {
                        sPath = "C:\\Users\\AppData\\Local\\VirtualStore";
                    }
                    string[] arrayPF = GetPath(Globals.CONST.PathObject.ProgramFiles).Split('\\');
                    sPath = System.IO.Path.Combine(sPath, arrayPF[arrayPF.Length - 1]);
                    try
                    {
                        // Appends the part of the installation folder below Program Files; when
                        // the installation folder is shorter than the Program Files path,
                        // Substring throws and a fixed relative folder is used instead.
                        sPath = System.IO.Path.Combine(sPath, GetPath(Globals.CONST.PathObject.InstallationFolder).Substring(GetPath(Globals.CONST.PathObject.ProgramFiles).Length));
                    }
                    catch (Exception)
                    {
                        sPath = System.IO.Path.Combine(sPath, "PriraTor\\Mantis");
                    }
                    sPath = System.IO.Path.Combine(sPath, "mantis.mdb");
                    break;

                case Globals.CONST.PathObject.DocumentsFolder:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "Documents");
                    break;
                case Globals.CONST.PathObject.BackupFolder:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "Backup");
                    break;
                case Globals.CONST.PathObject.HtmlExportFolder:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "HtmlExport");
                    break;
                case Globals.CONST.PathObject.XmlExportFolder:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "XmlExport");
                    break;
                case Globals.CONST.PathObject.InstallationFolder:
                    // This is the process's current working directory, which need not be the
                    // folder holding the executable.
                    sPath = System.IO.Path.GetFullPath(System.Environment.CurrentDirectory);
                    break;
                case Globals.CONST.PathObject.ArchiveFolder:
                    sPath = System.IO.Path.Combine(GetPath(Globals.CONST.PathObject.CommonAppDirectory), "Archive");
                    break;
                case Globals.CONST.PathObject.ProgramFiles:
                    // Mono on Linux has no Program Files folder and gives "", which GetFullPath
                    // refuses; the path then stays "".
                    sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
                    if (sPath != "")
                        sPath = System.IO.Path.GetFullPath(sPath);
                    break;
            }


            // Any PathObject value without a case returns "".
            return sPath;

        }



        public static string GetMantisLocationId()
        {
            int loc_id = 0;
            object val = null;
            // INT converts the text ids so MAX compares numbers, not strings.
            string str_sql = "SELECT MAX(INT(MantisLocationID)) as MantisLocationID FROM Locations";

            if (DBT.load_records(str_sql) > 0)
            {
                DBT.read_field("MantisLocationID", ref val, 0);
                loc_id = Utility.ConvertToInt(val);
            }

            // One past the highest stored id: a maximum of 7 gives "8", and if no row is loaded
            // loc_id stays 0 and the result is "1". The new id is also written to the Controls
            // counter.
            loc_id++;
            DBT.CloseRecordSet();
            UpdateControl("MantisLocationID", loc_id);

            return loc_id.ToString();
        }

        #endregion STATIC FUNCTIONS
        //----------------------------------------------------
        //END STATIC FUNCTIONS
        //-----------------------
    }

    #endregion


}
