/*
 * Standings exported as web pages and as XML (Utility.WebTools) into the program's export folders.
 */
namespace MantisTests
{
	using System;
	using Microsoft.Win32;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Xml;
	using DBTools;
	using Mantis;
	using Tests.MainGUI;
	using Xunit;

	[Collection("Mantis database")]
	public class ExportTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N") + ".mdb");
		readonly DBAccess db = new DBAccess();

		public ExportTests()
		{
			db.open_connection(Globals.GetDBConnectionString(file, ""));
			Globals.DBT = db;
			Globals.PID = new PIDclass();
			if (Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", null) == null)
				Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", "0409");
			BackupTests.Tournament(db);
			Globals.CurTournament = new Tournament("3");
			Globals.CurTournament.Load();
		}

		public void Dispose()
		{
			// a tournament left current changes how the main window starts in a later test
			Globals.CurTournament = null;
			db.close_connection();
			File.Delete(file);
		}

		[Fact]
		public void ExportedStandingsListThePlayersInOrder()
		{
			// on the one UI thread: names are fitted through WinForms
			bool html = false, xml = false;
			Sta.Run(() => { html = new Utility.WebTools().CreateWebStandings(); xml = new Utility.WebTools().CreateXmlStandings(); });
			Assert.True(html && xml);

			string page = File.ReadAllText(Path.Combine(Globals.GetPath(Globals.CONST.PathObject.HtmlExportFolder), "mnts_stand_rnd_1.html"));
			string[] rows = Regex.Matches(page, @"<TD ALIGN=""CENTER"">(\d)</TD>\s*<TD>([^<]*)</TD>\s*<TD ALIGN=""CENTER"">(\d)</TD>").Cast<Match>()
				.Select(m => m.Groups[1].Value + " " + m.Groups[2].Value.Trim() + " " + m.Groups[3].Value).ToArray();
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(Globals.GetPath(Globals.CONST.PathObject.XmlExportFolder), "pairings_standings.xml"));
			string[] listed = doc.SelectNodes("//standings[@round='1']/player").Cast<XmlElement>()
				.Select(p => p.GetAttribute("rank") + " " + p.GetAttribute("player") + " " + p.GetAttribute("mp")).ToArray();

			// rank, name, match points: the two winners share rank 1 (same points and tie-breakers)
			Assert.Equal(new[] { "1 Lee, Ann 2", "1 Moss, Di 2" }, rows.Take(2).OrderBy(r => r));
			Assert.Equal(new[] { "3 Dunn, Cy 1", "4 Kay, Bob 0" }, rows.Skip(2));
			Assert.Equal(rows, listed);
		}
	}
}
