/*
 * Saves one tournament's database records to an XML .mb2 file and loads such a file back into the
 * database. CreateBackup starts a Mantis root element that carries the program version and an auto
 * flag. Each Add… method then queries rows for Globals.CurTournament and appends one element per
 * row, storing values as attributes or child elements. Restore reads the file into a DataSet,
 * remaps temporary player IDs, and then either clears a matching tournament through
 * ValidateRestore or saves a new one. It hands each table to its Write… method, and these methods
 * share m_TournamentID, the temp-ID map and the team lookup.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace Mantis
{
	/// <summary>
	/// An instance holds the state of one backup or one restore run. During Restore, team_id_lookup
	/// and slNewTempId are filled and never cleared.
	/// </summary>
	public class Backup
	{
		/// <summary>
		/// Database ID of the tournament the restore writes into. The caller sets it through
		/// TournamentID before a merge, and WriteTournament sets it from the newly saved
		/// tournament.
		/// </summary>
		private int m_TournamentID;
		/// <summary>
		/// When set, ValidateRestore finds the existing tournament by this value instead of by
		/// m_TournamentID. The 1.0 restore path gives this value to the new tournament.
		/// </summary>
		private string m_TournamentGuid;
		/// <summary>
		/// Built by CreateBackup. AddAttribute and AddChild create their nodes from this document,
		/// and every Add… method appends under backupRoot.
		/// </summary>
		private XmlDocument backupDoc;
		private XmlNode backupRoot;
		/// <summary>
		/// Holds the backup file during Restore, one table per element name. Every Write… method
		/// reads its rows from here.
		/// </summary>
		private DataSet ds;
		protected Globalize objGlobal;
		/// <summary>
		/// Path read by Restore and written by CreateBackup. It is either generated by
		/// CreateFilename or given to the second constructor.
		/// </summary>
		private string filename = "";
		/// <summary>
		/// Largest MatchNo seen by WriteMatch, starting from 0.
		/// </summary>
		private int m_HighRound = 0;
		/// <summary>
		/// Location key of the tournament. AddTournament fills it from the Location column so
		/// CreateBackup can decide on AddLocation, and WriteLocation sets it to the location found
		/// or created on restore.
		/// </summary>
		private string m_LocationID = null;
		private Tournament m_RestoringTournament = null;
		/// <summary>
		/// True for the constructor that generates the file name; the explicit-path constructor
		/// clears it. CreateBackup writes it into the root as auto='True' or auto='False' and shows
		/// a success message only when it is false.
		/// </summary>
		private bool IsAutoBackup = true;
		/// <summary>
		/// Maps each temporary player ID in the backup's player table to a newly generated one. It
		/// stays null when the backup has no such player.
		/// </summary>
		private SortedList slNewTempId = null;
		/// <summary>
		/// Keyed by the backup's TeamID text, each entry holds the TeamClass rebuilt from the file.
		/// WriteMatch uses it to swap a backup team ID for the ID the team gets when saved.
		/// </summary>
		private Hashtable team_id_lookup = new Hashtable();

		/// <summary>
		/// Starts as the running program's version. Restore replaces it with the version stored in
		/// the backup, and the Write… methods branch on it to read older layouts.
		/// </summary>
		private System.Version version = new System.Version(Application.ProductVersion);

	
		/// <summary>
		/// Used for automatic backups. The file name is built from the current tournament, so
		/// Globals.CurTournament must be set before construction.
		/// </summary>
		public Backup()
		{
			filename = CreateFilename();
			
			// Messages and captions come from the string resources in the main form's assembly.
			System.Resources.ResourceManager rm = 
				new System.Resources.ResourceManager("Mantis.resources.mantislang",
				typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(rm);
		}

		/// <summary>
		/// Used when a path is supplied, such as one picked by the user. It marks the backup as
		/// manual, so CreateBackup confirms success with a message box.
		/// </summary>
		public Backup(string fn)
		{
			filename = fn;
			System.Resources.ResourceManager rm = 
				new System.Resources.ResourceManager("Mantis.resources.mantislang",
				typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(rm);
			IsAutoBackup = false;
		}

		/// <summary>
		/// Joins the backup folder with GUID_date_round.mb2, where the date is two-digit month,
		/// two-digit day and four-digit year. For active round 3 the name ends in _3.mb2, so a
		/// second backup of the same tournament on the same day and round gets the same name and
		/// replaces the earlier file. It also stores the result in the filename field.
		/// </summary>
		private string CreateFilename()
		{
			filename = Globals.GetPath(Globals.CONST.PathObject.BackupFolder);
			string file = string.Format("{0}_{1}_{2}.mb2", 
				Globals.CurTournament.TournamentGuid, 
				DateTime.Now.ToString("MMddyyyy"), 
				Globals.CurTournament.ActiveRound.ToString());
			filename = Path.Combine(filename, file);
			return filename;
		}

		/// <summary>
		/// Loads the backup at filename and writes it into the database. With CreateFlag false the
		/// file merges into an existing tournament that the caller names through TournamentID or
		/// TournamentGuid; if none is found, a message is shown and false is returned before any
		/// table is written. With CreateFlag true a new tournament is saved and its ID is used for
		/// every table. Several writers skip rows whose insert throws, so a true result does not
		/// show that every row was stored.
		/// </summary>
		public bool Restore(bool CreateFlag)
		{
			ds = new DataSet();
			// A backup holds no inline schema: Auto infers it (Mono's ReadSchema reads nothing then)
			ds.ReadXml(filename, XmlReadMode.Auto);

			// The root Mantis element's version attribute arrives as the first row of a table
			// named Mantis. A file without that table throws here, before anything is written.
			version = new System.Version(ds.Tables["Mantis"].Rows[0]["version"].ToString());

			m_RestoringTournament = new Tournament();

			// Temp IDs are remapped before any writer runs, because WriteTournamentPlayer,
			// WriteTournamentTeams, WriteMatch and WritePlayers all index slNewTempId.
			if(ds.Tables["player"] != null)
			{
				CreateNewTempPlayers();
			}

			if (!CreateFlag)
			{
				if(!ValidateRestore())
				{
					MessageBox.Show(objGlobal.GetString("backup_restore"), objGlobal.GetString("main_menu_2e"), MessageBoxButtons.OK);
					return false;
				}
			}

			// Saving the tournament first puts the new ID in m_TournamentID before any other table
			// is walked.
			if (CreateFlag)
				WriteTournament();

			// Tables are handled in the order the data set holds them, and the writers rely on the
			// element order CreateBackup writes. Teams come before matches, so team_id_lookup is
			// filled by the time WriteMatch reads it. Tables with no case, such as Mantis and
			// TournamentTeamPlayer, are passed over here; WriteTournamentTeams reads
			// TournamentTeamPlayer itself.
			foreach (DataTable table in ds.Tables)
			{
				switch (table.TableName)
				{
					case "Tournament":
						if (CreateFlag) WriteTournament();
						break;

					case "TournamentPlayer":
						WriteTournamentPlayer();
						break;

					case "TournamentTeam":
						WriteTournamentTeams();
						break;

					case "TournamentJudge":
						WriteJudge();
						break;

					case "TournamentMatch":
						WriteMatch();
						break;

					case "penalty":
						WritePenalty();
						break;

					case "player":
						WritePlayers();
						break;

					case "location":
						WriteLocation();
						break;

					case "Goal":
						WriteGoals();
						break;

					case "CompletedGoal":
						WriteCompletedGoals();
						break;
				}
			}
				      
			return true;
		}


		/// <summary>
		/// Filters the player table to IDs beginning with ATMP and pairs each with a new ID from
		/// Globals.GenerateTempID. The map is created only when at least one row matches. The same
		/// ID appearing twice makes SortedList.Add throw, and Restore does not catch that.
		/// </summary>
		private void CreateNewTempPlayers()
		{
			DataView dv = new DataView(ds.Tables["player"]);
			dv.RowFilter = "player_id LIKE 'ATMP%'";

			if(dv.Count > 0)
			{
				slNewTempId = new SortedList();
			}

			for(int k = 0; k < dv.Count ; ++k)
			{
				slNewTempId.Add(dv[k]["player_id"], Globals.GenerateTempID());
			}
		}

		/// <summary>
		/// The id a restored row gives its player: the new id of a temporary player made by
		/// CreateNewTempPlayers, else the id as it stands.
		/// </summary>
		private string RestoredPlayerID(string id)
		{
			// All three checks are needed. An ID that IsTempID accepts but that was not in the
			// player table, or a restore with no temp players at all, comes back unchanged instead
			// of failing on the lookup.
			if (Globals.PID.IsTempID(id) && slNewTempId != null && slNewTempId.ContainsKey(id))
				return slNewTempId[id].ToString();
			return id;
		}


		/// <summary>
		/// Finds the tournament to merge into and clears its per-tournament rows so the backup can
		/// replace them. It returns true when the lookup query returns at least one row. Otherwise
		/// it closes the record set and returns false with nothing changed.
		/// </summary>
		private bool ValidateRestore()
		{
			bool status;

			//Determine if the same tournament already exists in the database.
			//The match and player records will be deleted and replaced when the merge is done.
			DataRow tourny = ds.Tables["Tournament"].Rows[0];
			StringBuilder sbTournamentUIDCheck= new StringBuilder();
			sbTournamentUIDCheck.Append("SELECT TournamentName FROM Tournament");
			// The GUID is used when set. In either case the UPDATE and the DELETEs below key on
			// m_TournamentID, so the caller's ID must belong to the same tournament.
			if(m_TournamentGuid!=null)
				sbTournamentUIDCheck.Append(string.Format(" WHERE TournamentGuid = '{0}'", Globals.DBOut(m_TournamentGuid)));
			else
				sbTournamentUIDCheck.Append(string.Format(" WHERE TournamentID = '{0}'", m_TournamentID));
		
			if(Globals.DBT.load_records(sbTournamentUIDCheck.ToString()) > 0)
			{
				// The lookup's record set is closed before the update and deletes run.
				Globals.DBT.CloseRecordSet();
				StringBuilder sb = new StringBuilder();
				sb.Append("UPDATE Tournament Set");
				// A merge copies only ActiveRound and Status from the backup's tournament row; the
				// other tournament columns keep their database values.
				sb.AppendFormat(" ActiveRound = '{0}',", Globals.DBOut(tourny["ActiveRound"]));
				sb.AppendFormat(" Status = '{0}'", Globals.DBOut(tourny["Status"]));
				sb.AppendFormat(" WHERE TournamentID = '{0}'", m_TournamentID);
				Globals.DBT.process_SQL(sb.ToString());

				// Players, judges, matches and penalties are cleared here. Teams, goals and
				// completed goals are cleared by their own writers, and no Player rows are
				// deleted.
				string sql = string.Format("DELETE FROM TournamentPlayer WHERE TournamentID = '{0}'", m_TournamentID);
				Globals.DBT.process_SQL(sql);

				sql = string.Format("DELETE FROM TournamentJudge WHERE Tournament = '{0}'", m_TournamentID);
				Globals.DBT.process_SQL(sql);

				sql = string.Format("DELETE FROM TournamentMatch WHERE Tournament = '{0}'", m_TournamentID);
				Globals.DBT.process_SQL(sql);

				// tournament_id is compared as a number here, unquoted, unlike the quoted IDs in
				// the statements above.
				sql = string.Format("DELETE FROM penalty WHERE tournament_id = {0}", m_TournamentID);
				Globals.DBT.process_SQL(sql);

				status = true;
				
			}
			else
			{			
				Globals.DBT.CloseRecordSet();
				status = false;
				
			}
			return status;
		}

		
		private void WriteTournament()
		{
			string[] arrFields = 
				{"Game", "TournamentDate", "Progress", "SanctionID", "OrganizerID", "Location"};

			foreach (DataRow tourny in ds.Tables["Tournament"].Rows)
			{
				StringBuilder sql = new StringBuilder();
				StringBuilder sql_fields = new StringBuilder();
				StringBuilder sql_values = new StringBuilder();

				//Add all fields that aren't blank & don't need to be converted
				foreach (string column_name in arrFields)
				{
					try
					{
						if (tourny[column_name].ToString().Length > 0)
						{
							sql_fields.AppendFormat("{0}, ", column_name);
							sql_values.AppendFormat("\"{0}\", ", tourny[column_name]);
						}
					}
					catch (Exception){} 
				}

				//Add all the fields that we need to do some processing on the data
				if (version > new System.Version("1.0"))
				{
					m_RestoringTournament.TournamentName = GetString(tourny, "TournamentName", "No Name");
					m_RestoringTournament.TournamentGuid = GetString(tourny, "TournamentGuid");
					// OpenFlag goes through Convert.ToBoolean, so only True or False text is read;
					// anything else leaves the default of true.
					m_RestoringTournament.IsOpen = GetBoolean(tourny, "OpenFlag", true);
					m_RestoringTournament.ActiveRound = Utility.ConvertToInt(GetString(tourny, "ActiveRound", "0"));
					// The Status column feeds PlayoffCount, matching AddTournament, which exports
					// the database Status column under that name.
					m_RestoringTournament.PlayoffCount = Utility.ConvertToInt(GetString(tourny, "Status", "0"));
					m_RestoringTournament.TableOffset = Utility.ConvertToInt(GetString(tourny, "StartTable", "1"), 1);
					m_RestoringTournament.LocationID = GetString(tourny, "Location", "0");
					m_RestoringTournament.Game = GetString(tourny, "Game");
					m_RestoringTournament.Format = Utility.ConvertToInt(GetString(tourny, "Format"));
					m_RestoringTournament.OrganizerID = GetString(tourny, "OrganizerID");
					m_RestoringTournament.DateHeld = GetString(tourny, "TournamentDate");
					m_RestoringTournament.IsSanctioned = (Utility.ConvertToInt(GetString(tourny, "SanctionFlag")) == 1);
					m_RestoringTournament.SanctionID = GetString(tourny, "SanctionID");
					m_RestoringTournament.StartTime_ID = Utility.ConvertToInt(GetString(tourny, "StartTime_ID"));
					m_RestoringTournament.ChallengeLevelID = Utility.ConvertToInt(GetString(tourny, "ChallengeLevelID"), 1);
					m_RestoringTournament.PodCount = Utility.ConvertToInt(GetString(tourny, "PodCount"));
					m_RestoringTournament.CurrentPodGroup = Utility.ConvertToInt(GetString(tourny, "CurrentPodGroup"));
					m_RestoringTournament.PodGroupCount = Utility.ConvertToInt(GetString(tourny, "PodGroupCount"));
					m_RestoringTournament.TournamentTypeID = Utility.ConvertToInt(GetString(tourny, "TournamentTypeID"));
					// AgeRestriction and HobbyLeague are read only from backups of version 2.2 or
					// later; older files leave the new Tournament's own values. HobbyLeague is
					// true only when the text is exactly "1".
					if (version >= new System.Version("2.2"))
					{
						m_RestoringTournament.AgeRestrictions = Utility.ConvertToInt(GetString(tourny, "AgeRestriction"));
						m_RestoringTournament.HobbyLeague = ((GetString(tourny, "HobbyLeague") == "1") ? true : false);
					}

					// The two faction and participation flags exist only in backups of version 3.0
					// or later. A missing or unparsable value gives false.
					if (version >= new System.Version("3.0"))
					{
						m_RestoringTournament.EnemyFactionOnly = GetBoolean(tourny, "EnemyFactionsOnly", false);
						m_RestoringTournament.ParticipationOnly = GetBoolean(tourny, "ParticipationOnly", false);
					}

					// SaveTournament must run before the UPDATE below, because that statement is
					// keyed on the ID it assigns.
					m_RestoringTournament.SaveTournament();
					m_TournamentID = Utility.ConvertToInt(m_RestoringTournament.TournamentID);
					var DisplayInArchive = GetString(tourny, "DisplayInArchive", "0");
					var UploadDate = GetString(tourny, "UploadDate");
					var TeamSize = GetString(tourny, "TeamSize", "0");
					var MaxTeamSize = GetString(tourny, "MaxTeamSize", "0");
					var Progress = GetString(tourny, "Progress", "0");
					var PremiereLevelID = GetString(tourny, "PremiereLevelID");

					// These columns are not set through the Tournament object, so an UPDATE keyed
					// on the new ID writes them directly. A column absent from the backup gives
					// the default passed to GetString, "0" or empty.
					var sqlx = new StringBuilder();
					sqlx.Append("Update Tournament set ");
					sqlx.AppendFormat("Progress = '{0}', ", Progress);
					sqlx.AppendFormat("PremiereLevelID = '{0}', ", PremiereLevelID);
					sqlx.AppendFormat("DisplayInArchive = '{0}', ", DisplayInArchive);
					sqlx.AppendFormat("UploadDate = '{0}', ", UploadDate);
					sqlx.AppendFormat("TeamSize = '{0}', ", TeamSize);
					sqlx.AppendFormat("MaxTeamSize = '{0}' ", MaxTeamSize);
					sqlx.AppendFormat(" where TournamentID = '{0}'", m_RestoringTournament.TournamentID);

					Globals.DBT.process_SQL(sqlx.ToString());
				}
				else if (version == new System.Version("1.0"))
				{
					// A 1.0 backup takes the GUID the caller set on this Backup rather than one
					// from the file. Settings that format lacks get fixed values: TournamentTypeID
					// 1, no pods, open, table offset 1, no location, StartTime_ID 7 and
					// ChallengeLevelID 1.
					m_RestoringTournament.TournamentGuid = m_TournamentGuid;
					m_RestoringTournament.TournamentName = GetString(tourny, "TournamentName");
					m_RestoringTournament.ActiveRound = Utility.ConvertToInt(GetString(tourny, "ActiveRound"));
					m_RestoringTournament.PlayoffCount =Utility.ConvertToInt(GetString(tourny, "Status"));
					m_RestoringTournament.Game = GetString(tourny, "Game");
					m_RestoringTournament.Format = Utility.ConvertToInt(GetString(tourny, "Format"));
					m_RestoringTournament.OrganizerID = GetString(tourny, "OrganizerID");
					m_RestoringTournament.DateHeld = GetString(tourny, "TournamentDate");
					m_RestoringTournament.IsSanctioned = (Utility.ConvertToInt(GetString(tourny, "SanctionFlag")) == 1);
					m_RestoringTournament.SanctionID = GetString(tourny, "SanctionID");
					m_RestoringTournament.TournamentTypeID = 1;
					m_RestoringTournament.PodCount = 0;
					m_RestoringTournament.PodGroupCount = 0;
					m_RestoringTournament.CurrentPodGroup = 0;
					m_RestoringTournament.IsOpen = true;
					m_RestoringTournament.TableOffset = 1;
					m_RestoringTournament.LocationID = "";
					m_RestoringTournament.StartTime_ID = 7;
					m_RestoringTournament.ChallengeLevelID = 1;
					m_RestoringTournament.SaveTournament();
					m_TournamentID = Utility.ConvertToInt(m_RestoringTournament.TournamentID);
				}
			}
		}

		
		/// <summary>
		/// Replaces the tournament's TournamentPlayer rows with those in the backup. Backups newer
		/// than 1.0 carry the per-tournament columns and leave names to the player table. Older
		/// backups hold names in each row, so that branch also creates or updates the player
		/// record.
		/// </summary>
		private void WriteTournamentPlayer()
		{
			string sql; 

			//Remove all of the current player records for this tournament, since we're replacing
			//all the player records from the backup.
			sql = string.Format("delete from TournamentPlayer where TournamentID = '{0}'", m_TournamentID);
			Globals.DBT.process_SQL(sql);
        
			if (version > new System.Version("1.0"))
			{
				foreach (DataRow trny_player in ds.Tables["TournamentPlayer"].Rows)
				{
					try
					{
						StringBuilder sqlb = new StringBuilder();
						sqlb.Append("INSERT INTO TournamentPlayer (TournamentID,PlayerID,DropRound,Status,Rnk,DraftPod,DraftPodSeat,Faction,GrandMeleePoints,AssignedSeat) VALUES (");
						sqlb.AppendFormat("'{0}',", m_TournamentID);
						// A temp ID is written as the new value that CreateNewTempPlayers
						// generated for it; any other ID goes in as stored.
						if(Globals.PID.IsTempID(trny_player["PlayerID"]))
						{
							sqlb.AppendFormat("'{0}',", slNewTempId[trny_player["PlayerID"]]);
						}
						else
						{
							sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["PlayerID"]));
						}
						sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["DropRound"]));
						sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["Status"]));
						sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["Rnk"]));
						sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["DraftPod"]));
						sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["DraftPodSeat"]));
						// Faction, GrandMeleePoints and AssignedSeat may be missing from the table
						// in some backups. Reading a missing column throws, and the defaults '',
						// '0' and '-1' are written instead.
						try
						{
							sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["Faction"]));
						}
						catch(Exception)
						{
							sqlb.Append("'',");
						}
						try
						{
							sqlb.AppendFormat("'{0}',", Globals.DBOut(trny_player["GrandMeleePoints"]));
						}
						catch(Exception)
						{
							sqlb.Append("'0',");
						}

						try
						{
							sqlb.AppendFormat("'{0}'", Globals.DBOut(trny_player["AssignedSeat"]));
						}
						catch(Exception)
						{
							sqlb.Append("'-1'");
						}
						sqlb.Append(")");
						Globals.DBT.process_SQL(sqlb.ToString());

						// Every restored tournament player is marked local, using the same ID the
						// insert used.
						var playerID = Globals.PID.IsTempID(trny_player["PlayerID"]) ? Globals.DBOut(slNewTempId[trny_player["PlayerID"]].ToString()) : Globals.DBOut(trny_player["PlayerID"].ToString());
						sql = string.Format("update player set IsLocal = {1} where playerid = '{0}'", playerID, 1); 
						Globals.DBT.process_SQL(sql);
					}
					catch(Exception ex)
					{
						var errorMessage = ex.Message;
					}
				}
			}
			else
			{
				// This branch handles backups of version 1.0 or earlier, where each
				// TournamentPlayer row also carries the player's names and amateur flag.
				foreach (DataRow trny_player in ds.Tables["TournamentPlayer"].Rows)
				{
					string player_id = (string)trny_player["PlayerID"];
					string first_name = Globals.DBOut((string)trny_player["NameFirst"]);
					string last_name = Globals.DBOut((string)trny_player["NameLast"]);
					string faction = "";
					try
					{
						faction = Globals.DBOut((string)trny_player["Faction"]);
					}
					catch(Exception){}

					bool amateur = false; 
					try
					{
						// An Amateur value of 1 sets the flag; a missing column leaves it false.
						amateur = Utility.ConvertToInt(trny_player["Amateur"]) == 1;
					}
					catch (Exception){}
					
					object tourny_round = trny_player["DropRound"];

					// Blank names become Unknown before they are stored in the player record.
					if (first_name.Length==0) first_name = "Unknown";
					if (last_name.Length==0) last_name = "Unknown";
				
					StringBuilder sbSQLInsert= new StringBuilder();
					sbSQLInsert.Append("INSERT INTO TournamentPlayer (TournamentID,PlayerID,DropRound,Faction,GrandMeleePoints,AssignedSeat) VALUES (");
					sbSQLInsert.AppendFormat("'{0}',", m_TournamentID);
					sbSQLInsert.AppendFormat("'{0}',", Globals.DBOut(player_id));
					// Faction has already been through Globals.DBOut above. GrandMeleePoints 0 and
					// AssignedSeat -1 are fixed for this format.
					sbSQLInsert.AppendFormat("'{0}','{1}',0,-1)", Globals.DBOut(tourny_round), faction);	

					Globals.DBT.process_SQL(sbSQLInsert.ToString());	 
					
					// An existing player record gets the backup's names and amateur flag; a
					// missing one is created with the same values.
					var p = simplePlayerInfo.Load(player_id);
					if(p == null)
					{
						p = new simplePlayerInfo(player_id);
					}
					p.firstname = first_name;
					p.lastname = last_name;
					p.amateur = amateur;
					p.SaveToDatabase();
				}
			}
		}

		
		/// <summary>
		/// Rebuilds the tournament's teams in three passes. It first builds a TeamClass per
		/// TournamentTeam row keyed by its TeamID, then adds members from TournamentTeamPlayer
		/// rows, then saves each team and links it to the tournament. The ID stored in
		/// TournamentTeams is the one the team has after SaveToDB, which can differ from the
		/// backup's TeamID.
		/// </summary>
		private void WriteTournamentTeams()
		{
			string sql;

			//Remove all of the current team records for this tournament, since we're replacing
			//all the team records from the backup.
			sql = string.Format("Delete from TournamentTeams where TournamentID = '{0}'", m_TournamentID);
			Globals.DBT.process_SQL(sql);

			foreach (DataRow trny_team in ds.Tables["TournamentTeam"].Rows)
			{
				try
				{
					string team_id = Globals.DBOut(trny_team["TeamID"].ToString());
					var tp = new TeamClass();
					// Every team is sized from the tournament row's MaxTeamSize, or "0" when that
					// column is missing.
					var max_number = (string)GetString(ds.Tables["Tournament"].Rows[0], "MaxTeamSize", "0");

					tp.SetBlankTeam(Utility.ConvertToInt(max_number));
					tp.DropRound = Utility.ConvertToInt(trny_team["DropRound"]);
					try
					{
						tp.Faction = Convert.ToString(trny_team["Faction"]);
					}
					catch(Exception){}
					tp.Name = Globals.DBOut(trny_team["TeamName"].ToString());
					// A repeated TeamID makes Hashtable.Add throw, and the catch drops that row,
					// so the first team with that ID is kept.
					team_id_lookup.Add(team_id, tp);
				}
				catch(Exception ex)
				{
					var errorMessage = ex.Message;
				}
			}
			

			if (ds.Tables["TournamentTeamPlayer"] != null)
			foreach (DataRow trny_player in ds.Tables["TournamentTeamPlayer"].Rows)
			{
				try
				{
					string team_id = Globals.DBOut(trny_player["TeamID"].ToString());
					// A member whose TeamID matches no built team leaves tp null. AddPlayer then
					// throws, and the catch skips that member.
					var tp = (TeamClass)team_id_lookup[team_id];
					PlayerClass newPlayer = null;

					if(Globals.PID.IsTempID(trny_player["PlayerID"]))
					{
						// A temp member ID is replaced by its new ID so the team points at the
						// player record WritePlayers creates.
						newPlayer = new PlayerClass(slNewTempId[trny_player["PlayerID"]].ToString());
					}
					else
					{
						newPlayer = new PlayerClass(trny_player["PlayerID"].ToString());
					}
					
					tp.AddPlayer(newPlayer);
				}
				catch(Exception ex)
				{
					var errorMessage = ex.Message;
				}
			}
			
			// Hashtable enumeration has no defined order, so teams are saved in no particular
			// sequence.
			foreach(TeamClass tp in team_id_lookup.Values)
			{
				//add the team to the tourny_team record
				tp.SaveToDB();

				//now add the team to the tournament team database
				object [] data = {TournamentID, tp.ID, tp.DropRound, Globals.DBOut(tp.Faction)};
				sql = string.Format("insert into TournamentTeams (TournamentID, TeamID, DropRound, Faction) values ('{0}', {1}, {2}, '{3}');", data);
				Globals.DBT.process_SQL(sql);
			}				
		}
		

		
		/// <summary>
		/// Inserts a TournamentJudge row for each backup judge whose ID passes
		/// Globals.PID.IsValidPid; other judges are dropped. No delete runs here because in a merge
		/// ValidateRestore has already cleared the tournament's judges.
		/// </summary>
		private void WriteJudge()
		{
			string judge_id;
			string status;
			string sql;

			foreach (DataRow trny_judge in ds.Tables["TournamentJudge"].Rows)
			{
				judge_id = Globals.DBOut(trny_judge["Judge"].ToString());
				status = Globals.DBOut(trny_judge["Status"].ToString());
				if(Globals.PID.IsValidPid(judge_id))
				{
					sql = string.Format("INSERT INTO TournamentJudge (Tournament,Judge,Status) VALUES ('{0}', '{1}', '{2}')", m_TournamentID, judge_id, status);
					Globals.DBT.process_SQL(sql);
				}
			}
		}

		
		/// <summary>
		/// Inserts one TournamentMatch row per backup row and tracks the highest MatchNo in
		/// m_HighRound. Backups newer than 1.0 include PodGroup and may refer to teams. Older ones
		/// have no PodGroup column, and their empty results are rewritten.
		/// </summary>
		private void WriteMatch()
		{
			string placement;
			StringBuilder sbSQLInsert;
			System.Version prevVersion = new System.Version("1.0");

			foreach (DataRow match in ds.Tables["TournamentMatch"].Rows)
			{
				string player_id = match["PlayerID"].ToString();
				string opponent_id = match["OpponentID"].ToString();

				sbSQLInsert = new StringBuilder();
				if (version > prevVersion)
				{
					sbSQLInsert.Append("INSERT INTO TournamentMatch (Tournament,PlayerID,OpponentID,MatchNo,");
					sbSQLInsert.Append("TableNo,GamesWon,GamesLost,MatchPts,DropFlg,Placement,PodGroup) VALUES (");
					sbSQLInsert.Append("'" + m_TournamentID + "',");

					// Each side is resolved the same way. A temp ID becomes its new ID. Otherwise,
					// if teams were restored, the ID is treated as a backup TeamID and swapped for
					// that team's saved ID, and an unknown key or "0" uses the ID of new
					// TeamClass(0). With no teams, the ID goes in as stored. For example, with
					// team "12" restored, PlayerID "12" is written as team 12's new ID.
					if(Globals.PID.IsTempID(player_id) && version > prevVersion)
					{
						sbSQLInsert.Append("'" + slNewTempId[player_id] + "',");
					}
					else if(team_id_lookup.Count > 0)
					{
						var tc = (TeamClass)team_id_lookup[player_id];
						if(tc == null || player_id == "0")
						{
							tc = new TeamClass(0);
						}
						sbSQLInsert.Append("'" + tc.ID + "',");
					}
					else
					{
						sbSQLInsert.Append("'" + Globals.DBOut(player_id) + "',");
					}

					if(Globals.PID.IsTempID(opponent_id) && version > prevVersion)
					{
						sbSQLInsert.Append("'" + slNewTempId[opponent_id] + "',");
					}
					else if(team_id_lookup.Count > 0)
					{
						var tc = (TeamClass)team_id_lookup[opponent_id];
						if(tc == null || opponent_id == "0")
						{
							tc = new TeamClass(0);
						}
						sbSQLInsert.Append("'" + tc.ID + "',");
					}
					else
					{
						sbSQLInsert.Append("'" + Globals.DBOut(opponent_id) + "',");
					}
					sbSQLInsert.Append("'" + Globals.DBOut(match["MatchNo"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["TableNo"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["GamesWon"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["GamesLost"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["MatchPts"].ToString()) + "',");
					placement = Globals.DBOut(match["DropFlg"].ToString());
					// DropFlg is stored as 1 or 0 in the file and becomes a true or false literal
					// in the SQL.
					if (placement == "1")
						sbSQLInsert.Append("true,");
					else
						sbSQLInsert.Append("false,");
					sbSQLInsert.Append("'" + Globals.DBOut(match["Placement"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["PodGroup"].ToString()) + "')");
				}
				else
				{
					// In this branch the version is at most 1.0, so the temp-ID tests cannot pass
					// and both IDs are written as stored.
					sbSQLInsert.Append("INSERT INTO TournamentMatch (Tournament,PlayerID,OpponentID,MatchNo,");
					sbSQLInsert.Append("TableNo,GamesWon,GamesLost,MatchPts,DropFlg,Placement) VALUES (");
					sbSQLInsert.Append("'" + m_TournamentID + "',");
			
					if(Globals.PID.IsTempID(match["PlayerID"]) && version > prevVersion)
					{
						sbSQLInsert.Append("'" + slNewTempId[player_id] + "',");
					}
					else
					{
						sbSQLInsert.Append("'" + Globals.DBOut(player_id) + "',");
					}

					if(Globals.PID.IsTempID(opponent_id) && version > prevVersion)
					{
						sbSQLInsert.Append("'" + slNewTempId[opponent_id] + "',");
					}
					else
					{
						sbSQLInsert.Append("'" + Globals.DBOut(opponent_id) + "',");
					}
					string wins = Globals.DBOut(match["GamesWon"].ToString());
					string losses = Globals.DBOut(match["GamesLost"].ToString());
					// A 0–0 result from these backups is rewritten as -1/-1, the same value
					// AddTournamentMatch uses when scores are missing.
					if (wins == "0" && losses == "0")
					{
						wins = "-1";
						losses = "-1";
					}
					sbSQLInsert.Append("'" + Globals.DBOut(match["MatchNo"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["TableNo"].ToString()) + "',");
					sbSQLInsert.Append("'" + wins + "',");
					sbSQLInsert.Append("'" + losses + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(match["MatchPts"].ToString()) + "',");
					placement = Globals.DBOut(match["DropFlg"].ToString());
					if (placement == "1")
						sbSQLInsert.Append("true,");
					else
						sbSQLInsert.Append("false,");
					sbSQLInsert.Append("'" + Globals.DBOut(match["Placement"].ToString()) + "')");
				}

				try
				{
					// If parsing MatchNo throws, m_HighRound is left as it was and the row is
					// still inserted. Rows with MatchNo 1, 2 and 3 leave m_HighRound at 3.
					m_HighRound = Math.Max(m_HighRound, Utility.ConvertToInt(Globals.DBOut(match["MatchNo"].ToString())));
				}
				catch (Exception) {}
				Globals.DBT.process_SQL(sbSQLInsert.ToString());
			}
		}

	
		/// <summary>
		/// Inserts each backup penalty under m_TournamentID. It keeps the file's penalty_id, remaps
		/// a temp player_id through RestoredPlayerID and leaves judge_id as stored. Numeric columns
		/// go through Utility.ConvertToInt and are written unquoted, while text columns are quoted.
		/// </summary>
		private void WritePenalty()
		{
			StringBuilder sbSQLInsert;

			foreach (DataRow fine in ds.Tables["penalty"].Rows)
			{
				 
				sbSQLInsert = new StringBuilder();
				sbSQLInsert.Append("INSERT INTO penalty (penalty_id,tournament_id,active_round,sanctioning_id,");
				sbSQLInsert.Append("player_id,judge_id,infraction_id,penalty_type_id,penalty_note,penalty_date)");
				sbSQLInsert.Append(" VALUES (");
				sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(fine["penalty_id"].ToString())) + ",");
				sbSQLInsert.Append(Utility.ConvertToInt(m_TournamentID) + ",");
				sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(fine["active_round"].ToString())) + ",");
				sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(fine["sanctioning_id"].ToString())) + ",");
				sbSQLInsert.Append("'" + Globals.DBOut(RestoredPlayerID(fine["player_id"].ToString())) + "',");
				sbSQLInsert.Append("'" + Globals.DBOut(fine["judge_id"].ToString()) + "',");
				sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(fine["infraction_id"].ToString())) + ",");
				sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(fine["penalty_type_id"].ToString())) + ",");
				sbSQLInsert.Append("'" + Globals.DBOut(fine["penalty_note"].ToString()) + "',");
				// penalty_date is written as the text of the value Utility.ConvertToDateTime
				// returns.
				sbSQLInsert.Append("'" + Utility.ConvertToDateTime(fine["penalty_date"]) + "'");
				sbSQLInsert.Append(")");

				Globals.DBT.process_SQL(sbSQLInsert.ToString());
			}
		}

		/// <summary>
		/// Brings each backup player into the Player table, swapping a temp ID for its new one
		/// first. An unknown ID is inserted with every stored field, IsLocal from the backup and
		/// amateur 0. A known ID has only its names updated and IsLocal set to 1, so its other
		/// fields keep their database values.
		/// </summary>
		private void WritePlayers()
		{
			StringBuilder sbSQLInsert;
			int numRows;
			string player_id;
			string first;
			string last;
			string sql;

				
			foreach (DataRow player in ds.Tables["player"].Rows)
			{
				player_id = player["player_id"].ToString();
				
				if(Globals.PID.IsTempID(player_id))
				{
					player_id = slNewTempId[player_id].ToString();
				}
				//Determine if the Player already exists
				StringBuilder sbSQLSelect= new StringBuilder();
				sbSQLSelect.Append("SELECT PlayerID FROM Player WHERE PlayerID = '" + Globals.DBOut(player_id) + "'");
				numRows = Globals.DBT.load_records(sbSQLSelect.ToString());
				
				if(numRows == 0)
				{
					sbSQLInsert = new StringBuilder();
					sbSQLInsert.Append("INSERT INTO Player (PlayerID,NameFirst,NameLast,Address1,Address2,City,");
					sbSQLInsert.Append("State,Zip,email,phone,phone2,email2,birthdate,age,country,gender,IsLocal,amateur)");
					sbSQLInsert.Append(" VALUES (");
					sbSQLInsert.Append("'" + Globals.DBOut(player_id) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["first_name"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["last_name"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["address1"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["address2"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["city"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["state"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["postal_code"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["email"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["phone"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["phone2"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["email2"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["birthdate"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["age"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["country"].ToString()) + "',");
					sbSQLInsert.Append("'" + Globals.DBOut(player["gender"].ToString()) + "',");
					sbSQLInsert.Append(Utility.ConvertToInt(Globals.DBOut(player["is_local"].ToString())));
					sbSQLInsert.Append(",0");
					sbSQLInsert.Append(")");

					// The existence check left a record set open, and it is closed before the
					// insert runs.
					Globals.DBT.CloseRecordSet();
					Globals.DBT.process_SQL(sbSQLInsert.ToString());
				}
				else
				{
					var pid = Globals.DBOut(player_id);
					first = Globals.DBOut((string)player["first_name"]);
					last = Globals.DBOut((string)player["last_name"]);
					sql = string.Format("update player set namefirst = '{0}', namelast = '{1}', IsLocal = 1 where playerid = '{2}'", first, last, pid); 
					Globals.DBT.process_SQL(sql);
				}
				
				Globals.DBT.CloseRecordSet();
			}
		}

		/// <summary>
		/// Replaces the tournament's goal list by deleting the existing rows, then inserting one
		/// row per Goal element's description.
		/// </summary>
		private void WriteGoals()
		{
			string description;
			string sql;

			sql = string.Format("Delete from Goals where TournamentID = '{0}'", m_TournamentID);
			Globals.DBT.process_SQL(sql);

			foreach (DataRow goal in ds.Tables["Goal"].Rows)
			{
				description = Globals.DBOut(goal["Description"].ToString());
				
				sql = string.Format("insert into Goals (TournamentID, Description) values ('{0}', '{1}')", m_TournamentID, description);
				Globals.DBT.process_SQL(sql);
			}
		}

		/// <summary>
		/// Works like WriteGoals for completed goals. Each PlayerID goes through RestoredPlayerID
		/// so goals of temp players point at their new IDs.
		/// </summary>
		private void WriteCompletedGoals()
		{
			string description;
			string playerid;
			string sql;

			sql = string.Format("Delete from GoalsCompleted where TournamentID = '{0}'", m_TournamentID);
			Globals.DBT.process_SQL(sql);

			foreach (DataRow goal in ds.Tables["CompletedGoal"].Rows)
			{
				description = Globals.DBOut(goal["Description"].ToString());
				playerid = Globals.DBOut(RestoredPlayerID(goal["PlayerID"].ToString()));
				

				sql = string.Format("insert into GoalsCompleted (TournamentID, Description, PlayerID) values ('{0}', '{1}', '{2}')", m_TournamentID, description, playerid);
				Globals.DBT.process_SQL(sql);

			}
		}

		
		/// <summary>
		/// Finds or creates the local location for each backup location row and points the
		/// tournament's Location column at it. A row with a location_id is matched on LocationID; a
		/// row without one is matched on name, postal code and country. A miss saves a new
		/// LocationInfo and uses its key_id. After the loop, a non-empty result is kept in
		/// m_LocationID.
		/// </summary>
		private void WriteLocation()
		{
			StringBuilder sbSQLInsert;
			string location_id = "";
			string mantis_id = "";
			bool new_location = false;
			object sql_result = null;
			LocationInfo newLoc;


			foreach (DataRow trny_location in ds.Tables["location"].Rows)
			{
				location_id = Globals.DBOut(trny_location["location_id"].ToString());

				sbSQLInsert = new StringBuilder();
				if (location_id != "")
				{
					sbSQLInsert.Append("SELECT MantisLocationID FROM Locations WHERE LocationID = '" + location_id + "'");
					
					if(Globals.DBT.load_records(sbSQLInsert.ToString()) > 0)
					{
						// Only the first matching row's MantisLocationID is used.
						Globals.DBT.read_field("MantisLocationID", ref sql_result, "");
						mantis_id = sql_result.ToString();
						Globals.DBT.next_record();
					}
					else
						new_location = true;
				}
				else
				{
					sbSQLInsert.Append("SELECT MantisLocationID FROM Locations WHERE Location_Name = '" + Globals.DBOut(trny_location["location_name"].ToString()) + "' AND Zip = '" + Globals.DBOut(trny_location["postal_code"].ToString()) + "' AND Country = '" + Globals.DBOut(trny_location["country"].ToString()) + "'");
					if(Globals.DBT.load_records(sbSQLInsert.ToString()) > 0)
					{
						Globals.DBT.read_field("MantisLocationID", ref sql_result, "");
						mantis_id = sql_result.ToString();
						Globals.DBT.next_record();
					}
					else
						new_location = true;
				}
				
				Globals.DBT.CloseRecordSet();
				//if there is no location, add it
				if (new_location)
				{
					// The new location is built from the backup's address fields. SaveLocation
					// supplies the key_id used below.
					newLoc = new LocationInfo();
					newLoc.name   = trny_location["location_name"].ToString();
					newLoc.address= trny_location["address1"].ToString();
					newLoc.address2 = trny_location["address2"].ToString();
					newLoc.city   = trny_location["city"].ToString();
					newLoc.state  = trny_location["state"].ToString();
					newLoc.zip    = trny_location["postal_code"].ToString();
					newLoc.country= trny_location["country"].ToString();
					newLoc.SaveLocation();
					mantis_id = newLoc.key_id;

				}
				sbSQLInsert = new StringBuilder();
				// The Location column gets the local MantisLocationID, not the location_id stored
				// in the backup.
				sbSQLInsert.Append("UPDATE Tournament SET Location = '" + Globals.DBOut(mantis_id) + "' WHERE TournamentID = '" + m_TournamentID + "'");
				
				Globals.DBT.process_SQL(sbSQLInsert.ToString());
			}
			if (mantis_id != "")
			{
				m_LocationID = mantis_id;
			}
		}


		/// <summary>
		/// Returns the text from index 1 up to the first space after it, such as the name in a tag:
		/// for '&lt;player id="7"&gt;' it gives 'player'. With no space after index 1, Substring
		/// throws.
		/// </summary>
		private string GetRecord(string Info)
		{
			int start = 1;
			int end = Info.IndexOf(' ', start);
			return (Info.Substring(start, end - start));
		}

		
		/// <summary>
		/// Returns a quoted attribute value from tag text. It finds Val followed by '=', skips that
		/// '=' and the opening quote, and reads up to the next double quote. For Info 'a id="42" b'
		/// and Val 'id', start lands on 6, end on 8, and the result is '42'.
		/// </summary>
		private string GetValue(string Info, string Val)
		{
			int start = Info.IndexOf(Val + "=", 0);
			start = Info.IndexOf("=", start) + 2;
			int end = Info.IndexOf('"', start);
			
			return (Info.Substring(start, end - start));
		}

		/// <summary>
		/// Writes the current tournament to filename as tab-indented UTF-16 XML. Any exception
		/// while building or writing shows the backup error alert instead of reaching the caller.
		/// The success message appears only for manual backups.
		/// </summary>
		public void CreateBackup()
		{
			try
			{
				
				backupDoc = new XmlDocument();
				// The root carries the program version, which Restore reads back to choose how to
				// parse older layouts, and the auto flag as True or False.
				var doc = string.Format("<Mantis version='{0}' auto='{1}'></Mantis>", Application.ProductVersion, IsAutoBackup.ToString());

				backupDoc.Load(new StringReader(doc));
				
				backupRoot = backupDoc.DocumentElement;

				// AddTournament must run first because it sets m_LocationID, which decides whether
				// AddLocation runs. Element order here also sets the table order Restore walks,
				// with teams ahead of matches.
				AddTournament();
				AddTournamentTeams();
				AddTournamentPlayer();
				AddTournamentJudge();
				AddTournamentMatch();
				AddTournamentPenalty();
				AddLocalPlayers();
				AddGoals();
				AddCompletedGoals();
				if (m_LocationID != "")
					this.AddLocation();

				// The backup folder is created on first use. XmlTextWriter replaces any file
				// already at this path.
				var dir = Path.GetDirectoryName(filename);

				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}

				XmlTextWriter w = new XmlTextWriter(filename, Encoding.Unicode);
				w.Formatting = Formatting.Indented;
				w.Indentation = 1;
				w.IndentChar = '\t';
				backupDoc.WriteTo(w);
				w.Close();
				if (!IsAutoBackup)
				{
					MessageBox.Show(objGlobal.GetString("backup_restore1"), objGlobal.GetString("main_menu_2d"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception)
			{
				Error err = new Error();
				string[] strArr1 = {objGlobal.GetString("err_button_continue")};
				string strStr1 = objGlobal.GetString("backup_restore_err1");
				err.showAlertBox(strStr1, strArr1);
			}
		}


		/// <summary>
		/// Copies the current tournament's row into one Tournament element, storing each column as
		/// an attribute under the name WriteTournament reads back. Only the first row returned is
		/// read. When no row matches, no element is added and m_LocationID keeps its earlier value.
		/// </summary>
		private void AddTournament()
		{
			object sql_result = null;
			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT * FROM Tournament");
			sbSQLSelect.Append(" WHERE TournamentID = '" + Globals.CurTournament.TournamentID + "'");
			if (Globals.DBT.load_records(sbSQLSelect.ToString()) > 0)
			{
				XmlElement Tournament = backupDoc.CreateElement("Tournament");
				backupRoot.AppendChild(Tournament);
			
				Globals.DBT.read_field("TournamentName", ref sql_result, "");
				AddAttribute(Tournament, "TournamentName", sql_result.ToString());
				Globals.DBT.read_field("TournamentGuid", ref sql_result, "");
				AddAttribute(Tournament, "TournamentGuid", sql_result.ToString());
				Globals.DBT.read_field("OpenFlag", ref sql_result, "");
				AddAttribute(Tournament, "OpenFlag", sql_result.ToString());
				Globals.DBT.read_field("ActiveRound", ref sql_result, 0);
				AddAttribute(Tournament, "ActiveRound", sql_result.ToString());
				Globals.DBT.read_field("Status", ref sql_result, 0);
				AddAttribute(Tournament, "Status", sql_result.ToString());
				Globals.DBT.read_field("StartTable", ref sql_result, 0);
				AddAttribute(Tournament, "StartTable", sql_result.ToString());
				Globals.DBT.read_field("Location", ref sql_result, "");
				AddAttribute(Tournament, "Location", sql_result.ToString());
				// Kept so CreateBackup can decide whether to add the location element.
				m_LocationID = sql_result.ToString();
				Globals.DBT.read_field("Game", ref sql_result, 0);
				AddAttribute(Tournament, "Game", sql_result.ToString());
				Globals.DBT.read_field("Format", ref sql_result, 0);
				AddAttribute(Tournament, "Format", sql_result.ToString());
				Globals.DBT.read_field("OrganizerID", ref sql_result, "");
				AddAttribute(Tournament, "OrganizerID", sql_result.ToString());
				Globals.DBT.read_field("TournamentDate", ref sql_result, "");
				AddAttribute(Tournament, "TournamentDate", sql_result.ToString());
				Globals.DBT.read_field("SanctionFlag", ref sql_result, 0);
				AddAttribute(Tournament, "SanctionFlag", sql_result.ToString());
				Globals.DBT.read_field("SanctionID", ref sql_result, 0);
				AddAttribute(Tournament, "SanctionID", sql_result.ToString());
				Globals.DBT.read_field("Progress", ref sql_result, "Active");
				AddAttribute(Tournament, "Progress", sql_result.ToString());
				Globals.DBT.read_field("HigherLevelRequested", ref sql_result, "");
				AddAttribute(Tournament, "HigherLevelRequested", sql_result.ToString());
				Globals.DBT.read_field("StartTime_ID", ref sql_result, 0);
				AddAttribute(Tournament, "StartTime_ID", sql_result.ToString());
				Globals.DBT.read_field("PremiereLevelID", ref sql_result, 0);
				AddAttribute(Tournament, "PremiereLevelID", sql_result.ToString());
				Globals.DBT.read_field("ChallengeLevelID", ref sql_result, 0);
				AddAttribute(Tournament, "ChallengeLevelID", sql_result.ToString());
				Globals.DBT.read_field("PodCount", ref sql_result, 0);
				AddAttribute(Tournament, "PodCount", sql_result.ToString());
				Globals.DBT.read_field("CurrentPodGroup", ref sql_result, 0);
				AddAttribute(Tournament, "CurrentPodGroup", sql_result.ToString());
				Globals.DBT.read_field("PodGroupCount", ref sql_result, 0);
				AddAttribute(Tournament, "PodGroupCount", sql_result.ToString());
				Globals.DBT.read_field("TournamentTypeID", ref sql_result, 0);
				AddAttribute(Tournament, "TournamentTypeID", sql_result.ToString());
				Globals.DBT.read_field("AgeRestriction", ref sql_result, 0);
				AddAttribute(Tournament, "AgeRestriction", sql_result.ToString());
				Globals.DBT.read_field("HobbyLeague", ref sql_result, 0);
				AddAttribute(Tournament, "HobbyLeague", sql_result.ToString());
				Globals.DBT.read_field("EnemyFactionsOnly", ref sql_result, false);
				AddAttribute(Tournament, "EnemyFactionsOnly", sql_result.ToString());
				Globals.DBT.read_field("DisplayInArchive", ref sql_result, 0);
				AddAttribute(Tournament, "DisplayInArchive", sql_result.ToString());
				Globals.DBT.read_field("UploadDate", ref sql_result, 0);
				AddAttribute(Tournament, "UploadDate", sql_result.ToString());
				Globals.DBT.read_field("TeamSize", ref sql_result, 0);
				AddAttribute(Tournament, "TeamSize", sql_result.ToString());
				Globals.DBT.read_field("MaxTeamSize", ref sql_result, 0);
				AddAttribute(Tournament, "MaxTeamSize", sql_result.ToString());
				Globals.DBT.read_field("ParticipationOnly", ref sql_result, false);
				AddAttribute(Tournament, "ParticipationOnly", sql_result.ToString());

				Globals.DBT.CloseRecordSet();
			}
		}


		/// <summary>
		/// Appends one TournamentPlayer element per tournament player, ordered by PlayerID, holding
		/// the columns WriteTournamentPlayer inserts. The loop continues while next_record reports
		/// another row, and the record set is closed even when the query returned none.
		/// </summary>
		private void AddTournamentPlayer()
		{
			object sql_result = null;

			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT tp.PlayerID, tp.DropRound, tp.Status, tp.Rnk, tp.DraftPod, tp.DraftPodSeat, tp.Faction, tp.GrandMeleePoints, tp.AssignedSeat");
			sbSQLSelect.Append(" FROM TournamentPlayer tp");
			sbSQLSelect.Append(" WHERE TournamentID = '" + Globals.CurTournament.TournamentID + "'");
			sbSQLSelect.Append(" ORDER BY tp.PlayerID");
	
			bool bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement TourPlayer = backupDoc.CreateElement("TournamentPlayer");
				backupRoot.AppendChild(TourPlayer);

				Globals.DBT.read_field("PlayerID", ref sql_result, 0);
				AddAttribute(TourPlayer, "PlayerID", sql_result.ToString());
				Globals.DBT.read_field("DropRound", ref sql_result, 0);
				AddAttribute(TourPlayer, "DropRound", sql_result.ToString());
				Globals.DBT.read_field("Status", ref sql_result, 0);
				AddAttribute(TourPlayer, "Status", sql_result.ToString());
				Globals.DBT.read_field("Rnk", ref sql_result, 0);
				AddAttribute(TourPlayer, "Rnk", sql_result.ToString());
				Globals.DBT.read_field("DraftPod", ref sql_result, 0);
				AddAttribute(TourPlayer, "DraftPod", sql_result.ToString());
				Globals.DBT.read_field("DraftPodSeat", ref sql_result, 0);
				AddAttribute(TourPlayer, "DraftPodSeat", sql_result.ToString());
				Globals.DBT.read_field("Faction", ref sql_result, "");
				AddAttribute(TourPlayer, "Faction", sql_result.ToString());
				Globals.DBT.read_field("GrandMeleePoints", ref sql_result, 0);
				AddAttribute(TourPlayer, "GrandMeleePoints", sql_result.ToString());
				Globals.DBT.read_field("AssignedSeat", ref sql_result, 0);
				AddAttribute(TourPlayer, "AssignedSeat", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		/// <summary>
		/// Writes a TournamentTeam element for each team joined with its Team row for the name. It
		/// then writes a TournamentTeamPlayer element for each member, ordered by team and player.
		/// WriteTournamentTeams rebuilds teams from these two element kinds.
		/// </summary>
		private void AddTournamentTeams()
		{
			object sql_result = null;

			string sbSQLSelect= string.Format("SELECT TournamentTeams.TeamID, DropRound, TeamName, Faction FROM TournamentTeams, Team WHERE TournamentID = '{0}' and TournamentTeams.TeamID = Team.TeamID ORDER BY TournamentTeams.TeamID", Globals.CurTournament.TournamentID);

			bool bStatus = Globals.DBT.load_records(sbSQLSelect) > 0;

			while(bStatus)
			{
				XmlElement teamElement = backupDoc.CreateElement("TournamentTeam");
				backupRoot.AppendChild(teamElement);

				Globals.DBT.read_field("TeamID", ref sql_result, 0);
				AddAttribute(teamElement, "TeamID", sql_result.ToString());
				Globals.DBT.read_field("DropRound", ref sql_result, 0);
				AddAttribute(teamElement, "DropRound", sql_result.ToString());
				Globals.DBT.read_field("TeamName", ref sql_result, "");
				AddAttribute(teamElement, "TeamName", sql_result.ToString());
				Globals.DBT.read_field("Faction", ref sql_result, "");
				AddAttribute(teamElement, "Faction", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();

			sbSQLSelect = string.Format("SELECT TeamPlayers.TeamID, PlayerID, PlayerNumber FROM TeamPlayers, TournamentTeams WHERE TournamentID = '{0}' AND TeamPlayers.TeamID = TournamentTeams.TeamID ORDER BY TeamPlayers.TeamID, PlayerID", Globals.CurTournament.TournamentID);
			bStatus = Globals.DBT.load_records(sbSQLSelect) > 0;
			while(bStatus)
			{
				XmlElement teamPlayer = backupDoc.CreateElement("TournamentTeamPlayer");
				backupRoot.AppendChild(teamPlayer);

				Globals.DBT.read_field("TeamID", ref sql_result, 0);
				AddAttribute(teamPlayer, "TeamID", sql_result.ToString());
				Globals.DBT.read_field("PlayerID", ref sql_result, 0);
				AddAttribute(teamPlayer, "PlayerID", sql_result.ToString());
				Globals.DBT.read_field("PlayerNumber", ref sql_result, 0);
				AddAttribute(teamPlayer, "PlayerNumber", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		/// <summary>
		/// Writes one TournamentJudge element with the judge's ID and status for each judge of the
		/// tournament.
		/// </summary>
		private void AddTournamentJudge()
		{
			object sql_result = null;

			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT Judge,Status");
			sbSQLSelect.Append(" FROM TournamentJudge");
			sbSQLSelect.Append(" WHERE Tournament = '" + Globals.CurTournament.TournamentID + "'");
	
			bool bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement TourMatch = backupDoc.CreateElement("TournamentJudge");
				backupRoot.AppendChild(TourMatch);

				Globals.DBT.read_field("Judge", ref sql_result, 0);
				AddAttribute(TourMatch, "Judge", sql_result.ToString());
				Globals.DBT.read_field("Status", ref sql_result, 0);
				AddAttribute(TourMatch, "Status", sql_result.ToString());
			
				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		/// <summary>
		/// Writes one TournamentMatch element per match row, in MatchNo, TableNo, Placement order.
		/// Missing scores default to -1, and the DropFlg boolean is written as 1 or 0, which
		/// WriteMatch turns back into true or false.
		/// </summary>
		private void AddTournamentMatch()
		{
			object sql_result = null;
			
			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT PlayerID, OpponentID ,MatchNo,");
			sbSQLSelect.Append(" TableNo, GamesWon, GamesLost, MatchPts, DropFlg, Placement, PodGroup");
			sbSQLSelect.Append(" FROM TournamentMatch");
			sbSQLSelect.Append(" WHERE Tournament = '" + Globals.CurTournament.TournamentID + "'");
			sbSQLSelect.Append(" ORDER BY MatchNo, TableNo, Placement");
	
			bool bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement match = backupDoc.CreateElement("TournamentMatch");
				backupRoot.AppendChild(match);
	
				Globals.DBT.read_field("PlayerID", ref sql_result, 0);
				AddAttribute(match, "PlayerID", sql_result.ToString());
				Globals.DBT.read_field("OpponentID", ref sql_result, 0);
				AddAttribute(match, "OpponentID", sql_result.ToString());
				Globals.DBT.read_field("MatchNo", ref sql_result, 0);
				AddAttribute(match, "MatchNo", sql_result.ToString());
				Globals.DBT.read_field("TableNo", ref sql_result, 0);
				AddAttribute(match, "TableNo", sql_result.ToString());
				Globals.DBT.read_field("GamesWon", ref sql_result, -1);
				AddAttribute(match, "GamesWon", sql_result.ToString());
				Globals.DBT.read_field("GamesLost", ref sql_result, -1);
				AddAttribute(match, "GamesLost", sql_result.ToString());
				Globals.DBT.read_field("MatchPts", ref sql_result, 0);
				AddAttribute(match, "MatchPts", sql_result.ToString());
				Globals.DBT.read_field("DropFlg", ref sql_result, false);
				if ((bool)sql_result)
					AddAttribute(match, "DropFlg", "1");
				else
					AddAttribute(match, "DropFlg", "0");
				Globals.DBT.read_field("Placement", ref sql_result, 0);
				AddAttribute(match, "Placement", sql_result.ToString());
				Globals.DBT.read_field("PodGroup", ref sql_result, 0);
				AddAttribute(match, "PodGroup", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		/// <summary>
		/// Writes each penalty as a penalty element with its columns as child elements instead of
		/// attributes. The data set reads both forms as columns, so WritePenalty uses the same
		/// names.
		/// </summary>
		private void AddTournamentPenalty()
		{
			object sql_result = null;
			bool bStatus;

			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT *");
			sbSQLSelect.Append(" FROM penalty");
			// tournament_id is compared unquoted, as a number, like the DELETE in ValidateRestore.
			sbSQLSelect.Append(" WHERE tournament_id = " + Globals.CurTournament.TournamentID);
			sbSQLSelect.Append(" ORDER BY penalty_id");
	
			bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement fines = backupDoc.CreateElement("penalty");
				backupRoot.AppendChild(fines);
			
				Globals.DBT.read_field("penalty_id", ref sql_result, 0);
				AddChild(fines, "penalty_id", sql_result.ToString());
				Globals.DBT.read_field("tournament_id", ref sql_result, 0);
				AddChild(fines, "tournament_id", sql_result.ToString());
				Globals.DBT.read_field("active_round", ref sql_result, 0);
				AddChild(fines, "active_round", sql_result.ToString());
				Globals.DBT.read_field("sanctioning_id", ref sql_result, 0);
				AddChild(fines, "sanctioning_id", sql_result.ToString());
				Globals.DBT.read_field("player_id", ref sql_result, 0);
				AddChild(fines, "player_id", sql_result.ToString());
				Globals.DBT.read_field("judge_id", ref sql_result, 0);
				AddChild(fines, "judge_id", sql_result.ToString());
				Globals.DBT.read_field("infraction_id", ref sql_result, 0);
				AddChild(fines, "infraction_id", sql_result.ToString());
				Globals.DBT.read_field("penalty_type_id", ref sql_result, 0);
				AddChild(fines, "penalty_type_id", sql_result.ToString());
				Globals.DBT.read_field("penalty_note", ref sql_result, "");
				AddChild(fines, "penalty_note", sql_result.ToString());
				Globals.DBT.read_field("penalty_date", ref sql_result, 0);
				AddChild(fines, "penalty_date", sql_result.ToString());
			
				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		/// <summary>
		/// Writes a player element for each player in the tournament, whether registered directly
		/// in TournamentPlayer or a member of one of its teams. UNION drops a player found both
		/// ways. Database column names are renamed to the lower-case names WritePlayers reads, such
		/// as Zip to postal_code and IsLocal to is_local.
		/// </summary>
		private void AddLocalPlayers()
		{
			object sql_result = null;
			bool bStatus;
			StringBuilder sbSQLSelect= new StringBuilder();
			
			sbSQLSelect.Append("SELECT p.*");
			sbSQLSelect.Append(" FROM TournamentPlayer tp");
			sbSQLSelect.Append(" INNER JOIN Player p");
			sbSQLSelect.Append(" ON tp.PlayerID = p.PlayerID");
			sbSQLSelect.Append(" WHERE tp.TournamentID = '" + Globals.CurTournament.TournamentID + "'");
			sbSQLSelect.Append("UNION SELECT Player.*");
			sbSQLSelect.Append(" FROM Player, TournamentTeams, TeamPlayers");
			sbSQLSelect.Append(" WHERE TournamentTeams.TournamentID = '" + Globals.CurTournament.TournamentID + "'");
			sbSQLSelect.Append(" AND TeamPlayers.TeamID = TournamentTeams.TeamID");
			sbSQLSelect.Append(" AND Player.PlayerID = TeamPlayers.PlayerID");
			sbSQLSelect.Append(" ORDER BY p.PlayerID");
	
			bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement player = backupDoc.CreateElement("player");
				backupRoot.AppendChild(player);
			
				Globals.DBT.read_field("PlayerID", ref sql_result, 0);
				AddChild(player, "player_id", sql_result.ToString());
				Globals.DBT.read_field("NameFirst", ref sql_result, "");
				AddChild(player, "first_name", sql_result.ToString());
				Globals.DBT.read_field("NameLast", ref sql_result, "");
				AddChild(player, "last_name", sql_result.ToString());
				Globals.DBT.read_field("Address1", ref sql_result, "");
				AddChild(player, "address1", sql_result.ToString());
				Globals.DBT.read_field("Address2", ref sql_result, "");
				AddChild(player, "address2", sql_result.ToString());
				Globals.DBT.read_field("City", ref sql_result, "");
				AddChild(player, "city", sql_result.ToString());
				Globals.DBT.read_field("State", ref sql_result, "");
				AddChild(player, "state", sql_result.ToString());
				Globals.DBT.read_field("Zip", ref sql_result, "");
				AddChild(player, "postal_code", sql_result.ToString());
				Globals.DBT.read_field("email", ref sql_result, "");
				AddChild(player, "email", sql_result.ToString());
				Globals.DBT.read_field("email2", ref sql_result, "");
				AddChild(player, "email2", sql_result.ToString());
				Globals.DBT.read_field("phone", ref sql_result, "");
				AddChild(player, "phone", sql_result.ToString());
				Globals.DBT.read_field("phone2", ref sql_result, "");
				AddChild(player, "phone2", sql_result.ToString());
				Globals.DBT.read_field("birthdate", ref sql_result, "");
				AddChild(player, "birthdate", sql_result.ToString());
				Globals.DBT.read_field("age", ref sql_result, "");
				AddChild(player, "age", sql_result.ToString());
				Globals.DBT.read_field("country", ref sql_result, "");
				AddChild(player, "country", sql_result.ToString());
				Globals.DBT.read_field("gender", ref sql_result, "");
				AddChild(player, "gender", sql_result.ToString());
				Globals.DBT.read_field("IsLocal", ref sql_result, 0);
				AddChild(player, "is_local", sql_result.ToString());
				
				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}

		/// <summary>
		/// Writes the Locations row whose MantisLocationID equals m_LocationID as a location
		/// element. WriteLocation matches on its location_id, or on name, postal_code and country
		/// when that is empty.
		/// </summary>
		private void AddLocation()
		{
			object sql_result = null;
			bool bStatus;

			StringBuilder sbSQLSelect= new StringBuilder();
			sbSQLSelect.Append("SELECT l.*");
			sbSQLSelect.Append(" FROM Locations l");
			sbSQLSelect.Append(" WHERE l.MantisLocationID = '" + m_LocationID + "'");
			sbSQLSelect.Append(" ORDER BY l.MantisLocationID");
	
			bStatus = Globals.DBT.load_records(sbSQLSelect.ToString()) > 0;

			while(bStatus)
			{
				XmlElement location = backupDoc.CreateElement("location");
				backupRoot.AppendChild(location);
			
				Globals.DBT.read_field("LocationID", ref sql_result, "");
				AddChild(location, "location_id", sql_result.ToString());
				Globals.DBT.read_field("Location_Name", ref sql_result, "");
				AddChild(location, "location_name", sql_result.ToString());
				Globals.DBT.read_field("Address1", ref sql_result, "");
				AddChild(location, "address1", sql_result.ToString());
				Globals.DBT.read_field("Address2", ref sql_result, "");
				AddChild(location, "address2", sql_result.ToString());
				Globals.DBT.read_field("City", ref sql_result, "");
				AddChild(location, "City", sql_result.ToString());
				Globals.DBT.read_field("State", ref sql_result, "");
				AddChild(location, "State", sql_result.ToString());
				Globals.DBT.read_field("Zip", ref sql_result, "");
				AddChild(location, "postal_code", sql_result.ToString());
				Globals.DBT.read_field("Country", ref sql_result, "");
				AddChild(location, "country", sql_result.ToString());
				Globals.DBT.read_field("MantisLocationID", ref sql_result, "");
				AddChild(location, "mantis_location_id", sql_result.ToString());
				// MyLocation is written as favorite and defaults to True when the field is empty.
				Globals.DBT.read_field("MyLocation", ref sql_result, "True");
				AddChild(location, "favorite", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}

		/// <summary>
		/// Writes one Goal element per goal description of the current tournament.
		/// </summary>
		private void AddGoals()
		{
			object sql_result = null;
			bool bStatus;
			string sbSQLSelect = string.Format("SELECT Description FROM Goals WHERE TournamentID = '{0}'", Globals.CurTournament.TournamentID);
	
			bStatus = Globals.DBT.load_records(sbSQLSelect) > 0;

			while(bStatus)
			{
				XmlElement goal = backupDoc.CreateElement("Goal");
				backupRoot.AppendChild(goal);
			
				Globals.DBT.read_field("Description", ref sql_result, "");
				AddAttribute(goal, "Description", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}

		/// <summary>
		/// Writes one CompletedGoal element per completed goal, with its description and the player
		/// ID as stored.
		/// </summary>
		private void AddCompletedGoals()
		{
			object sql_result = null;
			bool bStatus;
			string sbSQLSelect = string.Format("SELECT Description, PlayerID FROM GoalsCompleted WHERE TournamentID = '{0}'", Globals.CurTournament.TournamentID);
	
			bStatus = Globals.DBT.load_records(sbSQLSelect) > 0;

			while(bStatus)
			{
				XmlElement goal = backupDoc.CreateElement("CompletedGoal");
				backupRoot.AppendChild(goal);
			
				Globals.DBT.read_field("Description", ref sql_result, "");
				AddAttribute(goal, "Description", sql_result.ToString());
				Globals.DBT.read_field("PlayerID", ref sql_result, "");
				AddAttribute(goal, "PlayerID", sql_result.ToString());

				bStatus = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
		}


		
		/// <summary>
		/// Set by the caller before a merging Restore. After a creating Restore it returns the new
		/// tournament's ID.
		/// </summary>
		public int TournamentID
		{
			get { return m_TournamentID; }
			set { m_TournamentID = value; }
		}

		/// <summary>
		/// When set before a merging Restore, the existing tournament is found by this GUID instead
		/// of by ID.
		/// </summary>
		public string TournamentGuid
		{
			get { return m_TournamentGuid; }
			set { m_TournamentGuid = value; }
		}

		/// <summary>
		/// Exposes m_LocationID, which AddTournament and WriteLocation set.
		/// </summary>
		public string TounamentLocationID
		{
			get { return m_LocationID; }
			set { m_LocationID = value; }
		}
				
		/// <summary>
		/// The attribute is created from backupDoc, so CreateBackup must have built the document
		/// first.
		/// </summary>
		private void AddAttribute(XmlElement element, string  attrib_name, string attrib_value)
		{
			XmlAttribute attrib = backupDoc.CreateAttribute(attrib_name);
			attrib.Value = attrib_value;
			element.Attributes.Append(attrib);
		}

		/// <summary>
		/// Adds a child element with no namespace whose text is the value. Penalty, player and
		/// location data use this form.
		/// </summary>
		private void AddChild(XmlElement element, string  child_name, string child_value)
		{
			XmlNode node = backupDoc.CreateNode(XmlNodeType.Element, child_name, "");
			node.InnerText = child_value;
			element.AppendChild(node);
		}

		private string GetString(DataRow row, string col)
		{
			return GetString(row, col, "");
		}

		/// <summary>
		/// Returns the column's text after Globals.DBOut, or default_value when reading throws, as
		/// it does for a column missing from the table. A column that exists but is empty on this
		/// row gives an empty string, not the default, because Convert.ToString turns DBNull into
		/// an empty string.
		/// </summary>
		private string GetString(DataRow row, string col, string default_value)
		{
			string ret = default_value;
			try
			{
				string str = Convert.ToString(row[col]);
				ret = Globals.DBOut(str);
			}
			catch{}

			return ret;
		}

		private bool GetBoolean(DataRow row, string col)
		{
			return GetBoolean(row, col, false);
		}

		/// <summary>
		/// Convert.ToBoolean accepts True or False text. DBNull, a missing column or other text
		/// such as "1" throws and leaves default_value.
		/// </summary>
		private bool GetBoolean(DataRow row, string col, bool default_value)
		{
			var ret = default_value;
			try
			{
				ret = Convert.ToBoolean(row[col]);
			}
			catch{}
			return ret;
		}
	}
}
