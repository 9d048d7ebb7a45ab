/*
 * Printing through System.Drawing.Printing: under Mono that needs a CUPS printer (cups-pdf's queue
 * here); the jobs print to a file (PrinterSettings.PrintToFile, PostScript), read back with
 * Ghostscript's ps2ascii.
 */
namespace MantisTests
{
	using System;
	using System.Diagnostics;
	using System.Drawing.Printing;
	using System.IO;
	using System.Linq;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using DBTools;
	using Mantis;
	using Microsoft.Win32;
	using Tests.MainGUI;
	using Xunit;

	[Collection("Mantis database")]
	public class PrintTests
	{
		readonly string output = Path.Combine(Path.GetTempPath(), "print_" + Guid.NewGuid().ToString("N") + ".ps");

		/// <summary>Settings of the default printer that print to the given file.</summary>
		internal static PrinterSettings ToFile(string path)
		{
			PrinterSettings settings = new PrinterSettings();
			Assert.True(settings.IsValid, "no printer: CUPS with a queue (cups-pdf) is needed");
			settings.PrintToFile = true;
			settings.PrintFileName = path;
			return settings;
		}

		internal static string Text(string path)
		{
			Process gs = Process.Start(new ProcessStartInfo("ps2ascii", "\"" + path + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
			string text = gs.StandardOutput.ReadToEnd();
			gs.WaitForExit();
			File.Delete(path);
			return text;
		}

		/// <summary>Starts the main window on a fresh database holding BackupTests' tournament (changed by the SQL given), runs the job, closes it.</summary>
		internal static void WithMainWindow(Action<MantisMainForm> job, params string[] sql)
		{
			string file = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string kept = file + ".print_kept";
			string config = "HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config";
			object language = Registry.GetValue(config, "Language", null);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Move(file, kept);
			try
			{
				Registry.SetValue(config, "Language", "0409");
				DBAccess db = new DBAccess();
				db.open_connection(Globals.GetDBConnectionString(file, ""));
				BackupTests.Tournament(db);
				foreach (string change in sql)
					db.process_SQL(change);
				db.close_connection();
				Globals.CurTournament = null;
				Sta.Run(() =>
				{
					MantisMainForm main = new MantisMainForm();
					main.Show();
					((ComboBox)main.Controls.Find("cboTournamentList", true)[0]).SelectedIndex = 1;   // Fall Cup
					Application.DoEvents();
					try { job(main); }
					finally { main.Close(); }
				});
			}
			finally
			{
				Globals.CurTournament = null;
				if (language != null)
					Registry.SetValue(config, "Language", language);
				File.Delete(file);
				if (File.Exists(kept))
					File.Move(kept, file);
			}
		}

		[Fact]
		public void QuickPrintedPairingsPageHoldsThePairings()
		{
			WithMainWindow(main =>
			{
				// the printer as chosen once in the print dialog
				PrintSlipsOptions queue = MotionBoards.Field<PrintSlipsOptions>(main, "printQueue");
				PrinterSettings settings = ToFile(output);
				queue.printer = new PrintDialog { PrinterSettings = settings };
				queue.SetPrinterSettings(settings);
				MotionBoards.WithMessageBoxes(() => MotionBoards.Click(main, "menuQuickPrintPairings_Click"));
			});

			string text = Regex.Replace(Text(output), @"\s+", " ");
			// table (stored from 0, shown from the start table 1), player, opponent; in name order
			Assert.Contains("Round 1 - Page 1", text);
			Assert.Matches("2 Kay, Bob vs.Lee, Ann 2 Lee, Ann vs.Kay, Bob 3 Moss, Di vs.Dunn, Cy", text.Substring(text.IndexOf("Dunn")));
		}

		[Fact]
		public void DocumentShownOnTheDocumentsTabPrints()
		{
			// the seeded document (category Rules, rules.html in English), printed by the browser
			// stand-in to the default printer: cups-pdf writes it to ~/PDF
			string folder = Path.Combine(Globals.GetPath(Globals.CONST.PathObject.DocumentsFolder), "en");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "rules.html"), "<html><body><h1>Floor Rules</h1><p>Judges &amp; players</p></body></html>");
			string[] before = PdfsBefore();
			string shown = null;
			WithMainWindow(main =>
			{
				shown = MotionBoards.Field<Control>(main, "axHtmDocument").Text;
				MotionBoards.Click(main, "btnDocPrint_Click");
			});
			File.Delete(Path.Combine(folder, "rules.html"));

			Assert.Contains("Floor Rules", shown);
			Assert.Contains("Judges & players", shown);
			string printed = PrintedPdf(before);
			Assert.Contains("Floor Rules", printed);
		}

		[Fact]
		public void PrintedPlayerListHoldsThePlayers()
		{
			string[] before = PdfsBefore();
			// the list's options, then the print dialog on the default printer (cups-pdf)
			WithMainWindow(main => Answering(() => MotionBoards.Click(main, "btnPrintPlayers_Click"), f => Press(f, "Print", "OK")));

			string printed = Regex.Replace(PrintedPdf(before), @"\s+", " ");
			Assert.Contains("Fall Cup", printed);
			Assert.Matches("Dunn, Cy.*Kay, Bob.*Lee, Ann.*Moss, Di", printed);
		}

		[Fact]
		public void MatchSlipsPrintedFromThePrintQueueHoldTheTablesPlayers()
		{
			WithMainWindow(main => PrintFromQueue(main, f => MotionBoards.Field<CheckBox>(f, "chkPrintResultSlips").Checked = true));

			string text = Regex.Replace(Text(output), @"\s+", " ");
			// a slip a table (shown from the start table 1), each with its two players
			Assert.Matches("Table2 Fall Cup.*Lee, Ann.*Kay, Bob.*Table3 Fall Cup.*Dunn, Cy.*Moss, Di", text);
		}

		[Fact]
		public void YouthStandingsPrintedFromThePrintQueueHoldOnlyThatAgeGroup()
		{
			DateTime today = DateTime.Today;
			// Ann 15, Bob 14 (15 in three days), Cy 18, Di 19
			DateTime[] born = { today.AddYears(-15).AddDays(-100), today.AddYears(-15).AddDays(3), today.AddYears(-18).AddDays(-100), today.AddYears(-19) };
			WithMainWindow(main => PrintFromQueue(main, f =>
			{
				MotionBoards.Field<CheckBox>(f, "cbxStandings").Checked = true;
				MotionBoards.Field<CheckBox>(f, "chkStandingsIncludeYouth").Checked = true;
				foreach (string menu in new[] { "menuStandingsUnder13", "menuStandingsUnder15", "menuStandings1518" })
					MotionBoards.Field<MenuItem>(f, menu).Checked = menu == "menuStandings1518";
			}), born.Select((b, i) => "UPDATE Player SET birthdate = '" + b.ToString("M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "' WHERE PlayerID = '1000000" + new[] { "09", "16", "23", "30" }[i] + "'").ToArray());

			// the 15-18 pass, printed last over the full standings in the file: Ann and Cy alone, under its own title
			string text = Text(output);
			Assert.Equal(new[] { "Lee, Ann", "Dunn, Cy" }, Regex.Matches(text, @"[A-Z][a-z]+, [A-Z][a-z]+").Cast<Match>().Select(m => m.Value));
			Assert.Contains("Players 15 to 18 Years Old - Fall Cup", Regex.Replace(text, @"\s+", " "));
		}

		[Fact]
		public void StandingsWithoutDropsHoldEveryActivePlayer()
		{
			// Di, second on her win, dropped after round 1; Bob, with no game won, comes last
			WithMainWindow(main => PrintFromQueue(main, f => MotionBoards.Field<CheckBox>(f, "cbxStandings").Checked = true),
				"UPDATE TournamentPlayer SET DropRound = 1 WHERE PlayerID = '100000030'");

			Assert.Equal(new[] { "Lee, Ann", "Dunn, Cy", "Kay, Bob" }, Regex.Matches(Text(output), @"[A-Z][a-z]+, [A-Z][a-z]+").Cast<Match>().Select(m => m.Value));
		}

		[Fact]
		public void GoalSlipsHoldASlipForEachPlayerOrTeam()
		{
			// a goal, the round unpaired: result slips print goal slips, four a page in name order; with Bob dropped,
			// Eve, fifth, still gets hers on the second page
			string[] goal = { "DELETE FROM TournamentMatch", "INSERT INTO Goals (TournamentID, Description) VALUES ('3', 'Win a game')" };
			WithMainWindow(main => PrintFromQueue(main, f => MotionBoards.Field<CheckBox>(f, "chkPrintResultSlips").Checked = true),
				goal.Concat(new[] { "UPDATE TournamentPlayer SET DropRound = 1 WHERE PlayerID = '100000016'", "INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('100000037', 'Eve', 'Vale', 1)",
					"INSERT INTO TournamentPlayer (TournamentID, PlayerID, DropRound, GrandMeleePoints, AssignedSeat) VALUES ('3', '100000037', 0, 0, -1)" }).ToArray());
			Assert.Contains("Vale, Eve", Text(output));

			// two teams of two
			WithMainWindow(main => PrintFromQueue(main, f => MotionBoards.Field<CheckBox>(f, "chkPrintResultSlips").Checked = true),
				"UPDATE Tournament SET MaxTeamSize = 2", goal[0], goal[1],
				"INSERT INTO Team (TeamID, TeamName, Locked, Active) VALUES (1, 'Reds', 0, 1)", "INSERT INTO Team (TeamID, TeamName, Locked, Active) VALUES (2, 'Blues', 0, 1)",
				"INSERT INTO TeamPlayers (TeamID, PlayerID, PlayerNumber) VALUES (1, '100000009', 1), (1, '100000016', 2), (2, '100000023', 1), (2, '100000030', 2)",
				"INSERT INTO TournamentTeams (TournamentID, TeamID, DropRound, Faction) VALUES ('3', 1, 0, ''), ('3', 2, 0, '')");

			string text = Regex.Replace(Text(output), @"\s+", " ");
			Assert.Equal(2, Regex.Matches(text, "Win a game").Count);
			Assert.Matches("(Reds|Blues) Fall Cup.*(Reds|Blues) Fall Cup", text);
		}

		[Fact]
		public void GrandMeleeStandingsFromThePrintQueueGoToItsPrinterWithThePoints()
		{
			WithMainWindow(main => PrintFromQueue(main, f => MotionBoards.Field<CheckBox>(f, "cbxStandings").Checked = true),
				"UPDATE Tournament SET TournamentTypeID = 6", "UPDATE TournamentPlayer SET GrandMeleePoints = 4 WHERE PlayerID = '100000023'");

			Assert.Contains("Rank Points Player 1 4 Dunn, Cy 2 0", Regex.Replace(Text(output), @"\s+", " "));
		}

		[Fact]
		public void PrintedSeatingHoldsEachPlayerAtATable()
		{
			string[] before = PdfsBefore();
			// Print in the seating window, OK in the print dialog (default printer, cups-pdf), then the window closes
			WithMainWindow(main => Answering(() => MotionBoards.Click(main, "btnSeatPlayers_Click"), f =>
			{
				if (f is Seatings) { MotionBoards.Field<Button>(f, "btnPrint").PerformClick(); f.Close(); }
				else Press(f, "OK");
			}));

			// in name order, two players a table from the start table 1
			string printed = Regex.Replace(PrintedPdf(before), @"\s+", " ");
			Assert.Contains("Fall Cup - 10/3/2026 - Page 1", printed);
			Assert.Contains("Table 1 Dunn, Cy (100000023) Table 1 Kay, Bob (100000016) Table 2 Lee, Ann (100000009) Table 2 Moss, Di (100000030)", printed);
		}

		/// <summary>The printer as chosen once in the print dialog (to the output file); in the print queue what choose ticks, then OK.</summary>
		void PrintFromQueue(MantisMainForm main, Action<Form> choose)
		{
			PrintSlipsOptions queue = MotionBoards.Field<PrintSlipsOptions>(main, "printQueue");
			PrinterSettings settings = ToFile(output);
			queue.printer = new PrintDialog { PrinterSettings = settings };
			queue.SetPrinterSettings(settings);
			Answering(() => MotionBoards.Click(main, "btnPrintQueue_Click"), f =>
			{
				choose(f);
				MotionBoards.Field<Button>(f, "buttonOK").PerformClick();
				f.Close();
			});
		}

		/// <summary>
		/// Runs the job while a timer answers the topmost modal window. The answer runs from a posted call: Mono fires no
		/// timer again while its Tick handler runs, so a dialog opened inside the Tick would stay unanswered.
		/// </summary>
		static void Answering(Action job, Action<Form> answer)
		{
			Timer timer = new Timer { Interval = 300 };
			timer.Tick += (s, e) =>
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (top == null) return;
				timer.Stop();
				top.BeginInvoke((Action)(() => { timer.Start(); answer(top); }));
			};
			timer.Start();
			try { job(); }
			finally { timer.Stop(); }
		}

		/// <summary>Clicks the window's first button (on it or in one of its groups) that shows one of the texts.</summary>
		static void Press(Form form, params string[] texts) =>
			form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>().First(b => texts.Contains(b.Text)).PerformClick();

		static readonly string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

		/// <summary>The PDFs in ~/PDF once the jobs still queued (an earlier test's, whose PDFs land late) are done.</summary>
		static string[] PdfsBefore()
		{
			for (int i = 0; i < 100 && Process.Start(new ProcessStartInfo("lpstat", "-o") { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd() != ""; i++)
				System.Threading.Thread.Sleep(200);
			return Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf") : new string[0];
		}

		/// <summary>Text of the PDF that cups-pdf writes to ~/PDF for a job sent after the PDFs before.</summary>
		static string PrintedPdf(string[] before)
		{
			string pdf = null;
			for (int i = 0; i < 100 && pdf == null; i++, System.Threading.Thread.Sleep(200))
				pdf = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf").Except(before).FirstOrDefault() : null;
			Assert.NotNull(pdf);
			System.Threading.Thread.Sleep(500);
			Process text = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
			string printed = text.StandardOutput.ReadToEnd();
			text.WaitForExit();
			File.Delete(pdf);
			return printed;
		}
	}
}
