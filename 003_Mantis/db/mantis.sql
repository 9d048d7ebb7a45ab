-- Schema and seed rows of the program's database (mantis.mdb). The Jet file itself is not in the
-- repository: the database stand-in (stubs/JetOleDb) builds an SQLite mantis.mdb from this script the
-- first time it opens a missing or empty file. Tables and columns are those the program's SQL uses.
-- Declared types give what the program reads back: INT -> Int32, BIT (Jet Yes/No, True = -1) ->
-- Boolean, DATETIME -> DateTime, TEXT -> String (NOCASE: Jet compares text without case).
-- Lookup tables hold plain minimal rows; ResourceKey, name, description and penalty_name values are
-- keys of the program's string resources. Data tables start empty.

CREATE TABLE Config (KeyID TEXT COLLATE NOCASE PRIMARY KEY, KeyValue TEXT COLLATE NOCASE);
CREATE TABLE Controls (ID TEXT COLLATE NOCASE, Val INT);
CREATE TABLE Languages (LanguageID INT PRIMARY KEY, HexValue TEXT COLLATE NOCASE, Culture TEXT COLLATE NOCASE, Lang TEXT COLLATE NOCASE, Active INT);
CREATE TABLE Games (ID TEXT COLLATE NOCASE, Lang TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, Upload_ID INT);
CREATE TABLE Formats (ID INT PRIMARY KEY, ResourceKey TEXT COLLATE NOCASE);
CREATE TABLE TournamentType (TournamentTypeID INT PRIMARY KEY, ResourceKey TEXT COLLATE NOCASE);
CREATE TABLE AgeRestrictions (AR_ID INT PRIMARY KEY, ResourceKey TEXT COLLATE NOCASE);
CREATE TABLE TournamentStartTime (StartTime_ID INT PRIMARY KEY, StartTime TEXT COLLATE NOCASE, DisplayOrder INT);
CREATE TABLE ChallengeLevel (ChallengeLevelID INT PRIMARY KEY, ChallengeLevel INT);
CREATE TABLE Factions (GameID TEXT COLLATE NOCASE, Abbreviation TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE);
CREATE TABLE Country (CountryName TEXT COLLATE NOCASE);
CREATE TABLE State (StateName TEXT COLLATE NOCASE, CountryName TEXT COLLATE NOCASE);
CREATE TABLE DocCategory (CategoryID TEXT COLLATE NOCASE, CategoryDesc TEXT COLLATE NOCASE);
CREATE TABLE Document (ID INT, DocumentName TEXT COLLATE NOCASE, DocLanguage TEXT COLLATE NOCASE, DocumentDesc TEXT COLLATE NOCASE, Filename TEXT COLLATE NOCASE, CategoryID TEXT COLLATE NOCASE);
CREATE TABLE infraction_type (infraction_type_id INT PRIMARY KEY, name TEXT COLLATE NOCASE);
CREATE TABLE infraction (infraction_id INT PRIMARY KEY, infraction_type_id INT, infraction_code TEXT COLLATE NOCASE, description TEXT COLLATE NOCASE, default_penalty_type INT);
CREATE TABLE penalty_type (penalty_type_id INT PRIMARY KEY, penalty_name TEXT COLLATE NOCASE);

CREATE TABLE Tournament (TournamentID TEXT COLLATE NOCASE, TournamentName TEXT COLLATE NOCASE, OpenFlag BIT DEFAULT 0,
  ActiveRound INT, Status INT, StartTable INT, Location TEXT COLLATE NOCASE, Game TEXT COLLATE NOCASE, Format INT,
  OrganizerID TEXT COLLATE NOCASE, TournamentDate TEXT COLLATE NOCASE, SanctionFlag INT, Progress TEXT COLLATE NOCASE,
  SanctionID TEXT COLLATE NOCASE, StartTime_ID INT, TournamentGuid GUID COLLATE jet_guid, PremiereLevelID INT,
  ChallengeLevelID INT, TournamentTypeID INT, CurrentPodGroup INT, PodCount INT, PodGroupCount INT,
  DisplayInArchive INT, TeamSize INT, MaxTeamSize INT, AgeRestriction INT, HobbyLeague INT,
  ParticipationOnly BIT DEFAULT 0, EnemyFactionsOnly BIT DEFAULT 0, UploadDate TEXT COLLATE NOCASE,
  HigherLevelRequested TEXT COLLATE NOCASE);
CREATE TABLE TournamentPlayer (TournamentID TEXT COLLATE NOCASE, PlayerID TEXT COLLATE NOCASE, DropRound INT, Status INT,
  Rnk INT, DraftPod INT, DraftPodSeat INT, Faction TEXT COLLATE NOCASE, GrandMeleePoints INT, AssignedSeat INT);
CREATE TABLE TournamentMatch (Tournament TEXT COLLATE NOCASE, PlayerID TEXT COLLATE NOCASE, OpponentID TEXT COLLATE NOCASE,
  MatchNo INT, TableNo INT, GamesWon INT, GamesLost INT, MatchPts INT, DropFlg BIT DEFAULT 0, Placement INT, PodGroup INT);
CREATE TABLE TournamentJudge (Tournament TEXT COLLATE NOCASE, Judge TEXT COLLATE NOCASE, Status INT);
CREATE TABLE TournamentTeams (TournamentID TEXT COLLATE NOCASE, TeamID INT, DropRound INT, Faction TEXT COLLATE NOCASE);
CREATE TABLE Team (TeamID INT, TeamName TEXT COLLATE NOCASE, Locked INT, Active INT);
CREATE TABLE TeamPlayers (TeamID INT, PlayerID TEXT COLLATE NOCASE, PlayerNumber INT);
CREATE TABLE Goals (TournamentID TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE);
CREATE TABLE GoalsCompleted (TournamentID TEXT COLLATE NOCASE, Description TEXT COLLATE NOCASE, PlayerID TEXT COLLATE NOCASE);
CREATE TABLE Player (PlayerID TEXT COLLATE NOCASE, NameFirst TEXT COLLATE NOCASE, NameLast TEXT COLLATE NOCASE,
  Address1 TEXT COLLATE NOCASE, Address2 TEXT COLLATE NOCASE, City TEXT COLLATE NOCASE, State TEXT COLLATE NOCASE,
  Zip TEXT COLLATE NOCASE, email TEXT COLLATE NOCASE, phone TEXT COLLATE NOCASE, phone2 TEXT COLLATE NOCASE,
  email2 TEXT COLLATE NOCASE, birthdate TEXT COLLATE NOCASE, age TEXT COLLATE NOCASE, country TEXT COLLATE NOCASE,
  gender TEXT COLLATE NOCASE, IsLocal INT, Amateur INT, Honor INT);
CREATE TABLE GlobalPlayer (PlayerID TEXT COLLATE NOCASE, NameFirst TEXT COLLATE NOCASE, NameLast TEXT COLLATE NOCASE, Zip TEXT COLLATE NOCASE);
CREATE TABLE Locations (MantisLocationID TEXT COLLATE NOCASE, LocationID TEXT COLLATE NOCASE, Location_Name TEXT COLLATE NOCASE,
  Address1 TEXT COLLATE NOCASE, Address2 TEXT COLLATE NOCASE, City TEXT COLLATE NOCASE, State TEXT COLLATE NOCASE,
  Zip TEXT COLLATE NOCASE, Country TEXT COLLATE NOCASE, MyLocation BIT DEFAULT 0);
CREATE TABLE penalty (penalty_id INTEGER PRIMARY KEY, tournament_id INT, active_round INT, sanctioning_id BIGINT,
  player_id TEXT COLLATE NOCASE, judge_id TEXT COLLATE NOCASE, infraction_id INT, penalty_type_id INT,
  penalty_note TEXT COLLATE NOCASE, penalty_date DATETIME);

-- The data file version that the version check compares with Globals.VERSION_*.
INSERT INTO Config (KeyID, KeyValue) VALUES ('Version', '3.0.30');
-- Dates (yyyymmdd) from which the uplink asks for players and sanctioned tournaments; each download moves them on.
INSERT INTO Controls (ID, Val) VALUES ('UplinkDate', 20000101);
INSERT INTO Controls (ID, Val) VALUES ('SanctionTournUplinkDate', 20000101);

INSERT INTO Languages (LanguageID, HexValue, Culture, Lang, Active) VALUES (1, '0409', 'en-US', 'English', 1);

-- Game codes as Globals.GAME_ID_* name them.
INSERT INTO Games (ID, Lang, Description, Upload_ID) VALUES ('YU', 'en', 'Yugioh', 1);
INSERT INTO Games (ID, Lang, Description, Upload_ID) VALUES ('VS', 'en', 'VS System', 2);
INSERT INTO Games (ID, Lang, Description, Upload_ID) VALUES ('WW', 'en', 'World of Warcraft', 3);
INSERT INTO Games (ID, Lang, Description, Upload_ID) VALUES ('QS', 'en', 'Quickstrike', 4);
INSERT INTO Factions (GameID, Abbreviation, Description) VALUES ('WW', 'A', 'Alliance');
INSERT INTO Factions (GameID, Abbreviation, Description) VALUES ('WW', 'H', 'Horde');

-- Ids as Globals.TOURN_FORMAT_* and Globals.TOURN_TYPE_* name them.
INSERT INTO Formats (ID, ResourceKey) VALUES (1, 'format_constructed');
INSERT INTO Formats (ID, ResourceKey) VALUES (2, 'format_sealed_pack');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (1, 'pairing_swiss');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (2, 'pairing_single_elim');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (3, 'pairing_single_elim_random');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (4, 'pairing_participation');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (5, 'pairing_participation_goals');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (6, 'pairing_grand_melee');
INSERT INTO TournamentType (TournamentTypeID, ResourceKey) VALUES (7, 'pairing_open_dueling');
INSERT INTO AgeRestrictions (AR_ID, ResourceKey) VALUES (0, 'age_restriction_none');
INSERT INTO ChallengeLevel (ChallengeLevelID, ChallengeLevel) VALUES (1, 10);

-- Start times every half hour; the setup form's default is StartTime_ID 7, 9:00 AM.
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (1, '6:00 AM', 1);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (2, '6:30 AM', 2);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (3, '7:00 AM', 3);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (4, '7:30 AM', 4);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (5, '8:00 AM', 5);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (6, '8:30 AM', 6);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (7, '9:00 AM', 7);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (8, '9:30 AM', 8);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (9, '10:00 AM', 9);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (10, '10:30 AM', 10);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (11, '11:00 AM', 11);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (12, '11:30 AM', 12);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (13, '12:00 PM', 13);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (14, '12:30 PM', 14);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (15, '1:00 PM', 15);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (16, '1:30 PM', 16);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (17, '2:00 PM', 17);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (18, '2:30 PM', 18);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (19, '3:00 PM', 19);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (20, '3:30 PM', 20);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (21, '4:00 PM', 21);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (22, '4:30 PM', 22);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (23, '5:00 PM', 23);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (24, '5:30 PM', 24);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (25, '6:00 PM', 25);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (26, '6:30 PM', 26);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (27, '7:00 PM', 27);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (28, '7:30 PM', 28);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (29, '8:00 PM', 29);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (30, '8:30 PM', 30);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (31, '9:00 PM', 31);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (32, '9:30 PM', 32);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (33, '10:00 PM', 33);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (34, '10:30 PM', 34);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (35, '11:00 PM', 35);
INSERT INTO TournamentStartTime (StartTime_ID, StartTime, DisplayOrder) VALUES (36, '11:30 PM', 36);

INSERT INTO Country (CountryName) VALUES ('United States');
INSERT INTO Country (CountryName) VALUES ('Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Alabama', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Alaska', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Arizona', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Arkansas', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('California', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Colorado', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Connecticut', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Delaware', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('District of Columbia', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Florida', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Georgia', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Hawaii', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Idaho', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Illinois', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Indiana', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Iowa', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Kansas', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Kentucky', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Louisiana', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Maine', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Maryland', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Massachusetts', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Michigan', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Minnesota', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Mississippi', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Missouri', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Montana', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Nebraska', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Nevada', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('New Hampshire', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('New Jersey', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('New Mexico', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('New York', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('North Carolina', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('North Dakota', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Ohio', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Oklahoma', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Oregon', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Pennsylvania', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Rhode Island', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('South Carolina', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('South Dakota', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Tennessee', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Texas', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Utah', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Vermont', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Virginia', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Washington', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('West Virginia', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Wisconsin', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Wyoming', 'United States');
INSERT INTO State (StateName, CountryName) VALUES ('Alberta', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('British Columbia', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Manitoba', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('New Brunswick', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Newfoundland and Labrador', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Northwest Territories', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Nova Scotia', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Nunavut', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Ontario', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Prince Edward Island', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Quebec', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Saskatchewan', 'Canada');
INSERT INTO State (StateName, CountryName) VALUES ('Yukon', 'Canada');

INSERT INTO DocCategory (CategoryID, CategoryDesc) VALUES ('1', 'Rules');
-- The Documents tab selects the first document of the first category in the user's language (Documents/en/...).
-- A document is seeded only where its file ships (003_Mantis/Documents); the uplink's document download brings the rest.
INSERT INTO Document (ID, DocumentName, DocLanguage, DocumentDesc, Filename, CategoryID) VALUES (1, 'Rules', 'en', 'Rules', 'rules.html', '1');

-- Penalty types 4 and 5 are the disqualifications the penalty form checks for.
INSERT INTO infraction_type (infraction_type_id, name) VALUES (1, 'infraction_type_procedure');
INSERT INTO infraction_type (infraction_type_id, name) VALUES (2, 'infraction_type_conduct');
INSERT INTO infraction (infraction_id, infraction_type_id, infraction_code, description, default_penalty_type) VALUES (1, 1, 'P1', 'infraction_slow_play', 1);
INSERT INTO infraction (infraction_id, infraction_type_id, infraction_code, description, default_penalty_type) VALUES (2, 1, 'P2', 'infraction_procedure_error', 2);
INSERT INTO infraction (infraction_id, infraction_type_id, infraction_code, description, default_penalty_type) VALUES (3, 2, 'C1', 'infraction_unsporting_conduct', 2);
INSERT INTO infraction (infraction_id, infraction_type_id, infraction_code, description, default_penalty_type) VALUES (4, 2, 'C2', 'infraction_cheating', 4);
INSERT INTO penalty_type (penalty_type_id, penalty_name) VALUES (1, 'penalty_caution');
INSERT INTO penalty_type (penalty_type_id, penalty_name) VALUES (2, 'penalty_warning');
INSERT INTO penalty_type (penalty_type_id, penalty_name) VALUES (3, 'penalty_game_loss');
INSERT INTO penalty_type (penalty_type_id, penalty_name) VALUES (4, 'penalty_disqualification');
INSERT INTO penalty_type (penalty_type_id, penalty_name) VALUES (5, 'penalty_disqualification_no_prize');
