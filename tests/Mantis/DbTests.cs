/*
 * The Mantis database: the Jet SQL that the program sends, as it sends it, run through DBTools.DBAccess
 * (Globals.DBT) on a fresh mantis.mdb built from db/mantis.sql.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Threading;
	using DBTools;
	using Mantis;
	using Xunit;

	// Globals.DBT is static: tests that set it run one at a time.
	[Collection("Mantis database")]
	public class DbTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), "dbtests_" + Guid.NewGuid().ToString("N") + ".mdb");
		readonly DBAccess db = new DBAccess();

		public DbTests()
		{
			db.open_connection(Globals.GetDBConnectionString(file, ""));
			Globals.DBT = db;
		}

		public void Dispose()
		{
			db.close_connection();
			File.Delete(file);
		}

		object Field(string name)
		{
			object value = null;
			db.read_field(name, ref value, null);
			return value;
		}

		[Fact]
		public void LoadRecordsCountsRowsAndStartsOnTheFirst()
		{
			// Seven types; after load_records the first row is already current.
			Assert.Equal(7, db.load_records("SELECT TournamentTypeID, ResourceKey FROM TournamentType Order by TournamentTypeID"));
			// Column names match regardless of case.
			Assert.Equal(1, Field("tournamenttypeid"));
			Assert.Equal("pairing_swiss", Field("RESOURCEKEY"));
			int more = 0;
			while (db.next_record())
				more++;
			Assert.Equal(6, more);
			object value = null;
			// Past the last row, read_field returns false and hands back the default.
			Assert.False(db.read_field("ResourceKey", ref value, "none"));
			Assert.Equal("none", value);
		}

		[Fact]
		public void ReadFieldGivesTheDefaultForNullAndForAnUnknownColumn()
		{
			// On an empty Team table the next team id is 1.
			Assert.Equal(1, Globals.GetNextTeamID());
			db.load_records("select max(TeamID) as LastID from Team");
			object value = null;
			// MAX over no rows is NULL, which read_field also treats as missing: false and the
			// default 0.
			Assert.False(db.read_field("LastID", ref value, 0));
			Assert.Equal(0, value);
			Assert.False(db.read_field("NoSuchColumn", ref value, "x"));
			Assert.Equal("x", value);
		}

		[Fact]
		public void YesNoColumnsKeepJetTrue()
		{
			db.process_SQL("Insert into tournament (TournamentId, TournamentName, OpenFlag) VALUES ('1', 'Cup', True)");
			// Jet stores True as -1, so openflag = -1 finds the row, and it is read back as the
			// boolean true.
			Assert.Equal(1, db.load_records("SELECT TournamentId from Tournament where openflag = -1 order by TournamentName"));
			db.load_records("SELECT * FROM Tournament where TournamentID = '1'");
			Assert.Equal(true, Field("OpenFlag"));
			db.process_SQL("Update Tournament Set OpenFlag = 0, Progress = 'Complete' where TournamentId = '1'");
			Assert.Equal(1, db.load_records("SELECT TournamentID, TournamentName FROM Tournament WHERE NOT(OpenFlag) and Progress = 'Complete'"));
		}

		[Fact]
		public void JetFunctionsAndLiteralsRun()
		{
			db.process_SQL("insert into player (playerid, namefirst, namelast, IsLocal, Amateur, birthdate, honor) values ('ATMP00001', 'Ann', 'Lee', 1, 1, '', 0)");
			// The comparison ignores case, so 'atmp00001' finds ATMP00001.
			db.load_records("SELECT NameLast + ', ' + NameFirst as Fullname FROM Player WHERE PlayerID = 'atmp00001'");
			Assert.Equal("Lee, Ann", Field("Fullname"));
			Assert.Equal(1, db.load_records("SELECT PlayerID, NameFirst, NameLast FROM Player WHERE ( left( PlayerID, 4) = \"ATMP\") "));

			db.process_SQL("Insert into tournament (TournamentId, Progress, SanctionID) VALUES ('5', 'Reported', '')");
			db.process_SQL("Insert into tournament (TournamentId, Progress, SanctionID) VALUES ('6', 'Reported', '0000000042')");
			// Only tournament 6 has a non-empty SanctionID, so len() > 0 gives one row.
			Assert.Equal(1, db.load_records("select sanctionid from tournament where progress = 'Reported' and len(SanctionID) > 0"));

			// The judge id arrives already quoted, and the date is written as text, yet it reads
			// back as a DateTime.
			db.process_SQL(string.Format("INSERT INTO penalty (tournament_id, active_round, sanctioning_id, player_id, judge_id, infraction_id, penalty_type_id, penalty_note, penalty_date) VALUES({0},{1},{2},'{3}',{4},{5},{6},'{7}','{8}')",
				6, 1, 0, "ATMP00001", "'J1'", 1, 2, "", DateTime.Now));
			Assert.Equal(1, db.load_records("SELECT penalty.penalty_date, Tournament.SanctionID as sanctioning_id FROM penalty INNER JOIN Tournament ON penalty.tournament_id = cint(Tournament.TournamentID) WHERE penalty.tournament_id = 6 ORDER BY penalty.penalty_id"));
			Assert.IsType<DateTime>(Field("penalty_date"));

			db.process_SQL("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts,Placement) VALUES ('6', 'A', 1, 3, 'B', 0, 0, 0, 1)");
			db.process_SQL("INSERT into TournamentMatch (Tournament, PlayerID, MatchNo, TableNo, OpponentID, GamesWon, GamesLost, MatchPts,Placement) VALUES ('6', 'C', 1, 4, 'D', 0, 0, 0, 1)");
			// TOP 1 over a descending order gives the highest table number, 4.
			Assert.Equal(1, db.load_records("SELECT TOP 1 TableNo FROM TournamentMatch WHERE Tournament = '6' AND MatchNo = 1 ORDER BY TableNo DESC"));
			Assert.Equal(4, Field("TableNo"));
			db.process_SQL("Insert into TournamentJudge (Tournament, Judge, Status ) VALUES ('6','J2', 1 )");
			db.load_records("SELECT TOP 1 TournamentName, (SELECT TOP 1 Judge from TournamentJudge tj WHERE tj.Tournament = t.TournamentID AND tj.Status = 1) as HeadJudge FROM Tournament t WHERE TournamentID = '6'");
			Assert.Equal("J2", Field("HeadJudge"));
		}

		[Fact]
		public void MantisLocationIdComparesIdsAsNumbers()
		{
			db.process_SQL("insert into locations  (Location_Name, MantisLocationID) VALUES ('A', '7')");
			db.process_SQL("insert into locations  (Location_Name, MantisLocationID) VALUES ('B', '12')");
			// As text, '7' would be the larger id; compared as numbers, 12 is larger, so the next
			// id is 13, stored as the control value too.
			Assert.Equal("13", Globals.GetMantisLocationId());
			Assert.Equal(13, Globals.GetControl("MantisLocationID"));
		}

		[Fact]
		public void AnotherThreadLeavesTheRecordSetInPlace()
		{
			db.load_records("SELECT * FROM TournamentStartTime ORDER BY TournamentStartTime.DisplayOrder;");
			// The worker loads and closes its own record set on a separate thread; the record set
			// loaded above must still be on its first row afterwards.
			Thread worker = new Thread(() => { db.load_records("SELECT Lang FROM Languages"); db.CloseRecordSet(); });
			worker.Start();
			worker.Join();
			Assert.Equal("6:00 AM", Field("StartTime"));
		}
	}
}
