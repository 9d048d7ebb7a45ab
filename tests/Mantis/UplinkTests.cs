/*
 * The data uplink (UplinkForm) against the uplink service stand-in (stubs/UplinkService), started here on a
 * free loopback port over a copy of its data folder: the user signs in, ticks tasks and performs them.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Net.Sockets;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using DBTools;
	using Mantis;
	using Tests.MainGUI;
	using Xunit;

	/// <summary>
	/// Shares the collection with the tournament tests because the constructor replaces Globals.DBT
	/// and Globals.PID.
	/// </summary>
	[Collection("Mantis database")]
	public class UplinkTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own copy of the data
		/// folder and its own service.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "uplink_" + Guid.NewGuid().ToString("N"));
		readonly DBAccess db = new DBAccess();
		readonly UplinkService.Service service;

		public UplinkTests()
		{
			Directory.CreateDirectory(folder);
			foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UplinkData")))
				File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
			// Binding to port 0 lets the system pick a free loopback port. The listener is stopped
			// so the service can bind that same port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			service = new UplinkService.Service(folder, "http://127.0.0.1:" + port + "/mantis/");
			service.Start();

			// The copied mantis.mdb becomes Globals.DBT, so the uplink window reads and writes
			// this copy.
			db.open_connection(Globals.GetDBConnectionString(Path.Combine(folder, "mantis.mdb"), ""));
			Globals.DBT = db;
			Globals.PID = new PIDclass();
			// last player download as an installed database holds it
			Globals.UpdateControl("UplinkDate", 20000101);
			// The one seeded GlobalPlayer row has last name "B". The download test expects it
			// overwritten as Berg, for four rows in all; the refused sign-in expects it still
			// alone.
			db.process_SQL("INSERT INTO GlobalPlayer (PlayerID, NameFirst, NameLast, Zip) VALUES ('200000008', 'A', 'B', '1')");
		}

		public void Dispose()
		{
			// The service is stopped and the connection closed before the folder is deleted, so no
			// handle is left open on its files.
			service.Stop();
			db.close_connection();
			Directory.Delete(folder, true);
		}

		/// <summary>Signs in on the uplink window, ticks the tasks shown with these texts and performs them; gives the messages.</summary>
		string Uplink(string password, params string[] tasks)
		{
			string messages = null;
			Sta.Run(() =>
			{
				using (UplinkForm form = new UplinkForm())
				{
					// the SOAP client's address: the stand-in's port
					object link = typeof(UplinkForm).GetField("link", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					// The private SOAP client's Url is pointed at the service's ude_players.asmx.
					link.GetType().GetProperty("Url").SetValue(link, service.Url + "ude_players.asmx");
					form.Show();
					Control Find(string name) => form.Controls.Find(name, true)[0];
					Find("txtUsername").Text = "100000016";
					Find("txtPassword").Text = password;
					CheckedListBox list = (CheckedListBox)Find("checkedTaskList");
					// Every task whose text starts with one of the given texts is ticked, and
					// every other task is unticked.
					for (int i = 0; i < list.Items.Count; i++)
						list.SetItemChecked(i, tasks.Any(t => list.Items[i].ToString().StartsWith(t)));
					((Button)Find("btnUplink")).PerformClick();
					// The results are read right after the click, so the uplink's work is expected
					// to be done when PerformClick returns.
					messages = Find("txtResults").Text;
					form.Close();
				}
			});
			return messages;
		}

		/// <summary>
		/// Returns one field from the first row of the query, closing the record set before
		/// returning.
		/// </summary>
		object Field(string sql, string name)
		{
			object value = null;
			db.load_records(sql);
			db.read_field(name, ref value, null);
			db.CloseRecordSet();
			return value;
		}

		[Fact]
		public void DownloadedPlayersLandInTheDatabase()
		{
			string messages = Uplink("uplink", "Update the global player list");

			Assert.Contains("4 players added to the global player list.", messages);
			Assert.Equal(4, Field("SELECT count(*) AS n FROM GlobalPlayer", "n"));
			Assert.Equal("Dietz", Field("SELECT NameLast FROM GlobalPlayer WHERE PlayerID = '200000022'", "NameLast"));
			Assert.Equal("Berg", Field("SELECT NameLast FROM GlobalPlayer WHERE PlayerID = '200000008'", "NameLast"));
			// UplinkDate must change from the value the constructor wrote to the one the download
			// brings.
			Assert.Equal(20240420, Globals.GetControl("UplinkDate"));
		}

		[Fact]
		public void ReportedResultsReachTheServiceWhole()
		{
			// The closed, sanctioned tournament's SanctionID also names the file the service
			// writes under results.
			db.process_SQL("INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag, SanctionFlag, Progress, SanctionID, ParticipationOnly, ActiveRound, Status, OrganizerID, TournamentTypeID) VALUES ('3', 'Fall Cup', False, 1, 'Complete', '1000000001', False, 1, 0, '100000016', 1)");
			foreach (string p in new[] { "200000015", "200000022" })
			{
				db.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('" + p + "', 'N', 'L" + p + "', 1)");
				db.process_SQL("INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, GrandMeleePoints) VALUES ('3', '" + p + "', 0, 0)");
			}
			db.process_SQL("INSERT INTO TournamentMatch (Tournament, PlayerID, OpponentID, MatchNo, TableNo, GamesWon, GamesLost) VALUES ('3', '200000015', '200000022', 1, 1, 2, 0)");

			string messages = Uplink("uplink", "Report tournament: Fall Cup");

			Assert.Contains("Results of Fall Cup received.", messages);
			XmlDocument posted = new XmlDocument();
			posted.Load(Path.Combine(folder, "results", "1000000001.xml"));
			Assert.Equal("Fall Cup", posted.DocumentElement.GetAttribute("name"));
			Assert.Equal(new[] { "200000015", "200000022" }, posted.SelectNodes("/trn/p/@pid").Cast<XmlNode>().Select(a => a.Value).OrderBy(v => v));
			// Some element must carry both player IDs as attribute values, which is the seeded
			// match between them.
			Assert.NotNull(posted.SelectSingleNode("//*[@*='200000015' and @*='200000022']"));
			Assert.Equal("Reported", Field("SELECT Progress FROM Tournament WHERE TournamentID = '3'", "Progress"));
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			string messages = Uplink("guess", "Update the global player list");

			// A refused sign-in still ends the log normally and adds no players.
			Assert.Contains("Sign-in refused: unknown username or wrong password.", messages);
			Assert.EndsWith("Uplink finished.", messages.TrimEnd());
			Assert.Equal(1, Field("SELECT count(*) AS n FROM GlobalPlayer", "n"));
		}
	}
}
