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
			DateTime start = DateTime.Now.AddSeconds(-1);
			string shown = null;
			WithMainWindow(main =>
			{
				shown = MotionBoards.Field<Control>(main, "axHtmDocument").Text;
				MotionBoards.Click(main, "btnDocPrint_Click");
			});
			File.Delete(Path.Combine(folder, "rules.html"));

			Assert.Contains("Floor Rules", shown);
			Assert.Contains("Judges & players", shown);
			string printed = PrintedPdf(start);
			Assert.Contains("Floor Rules", printed);
		}

		[Fact]
		public void PrintedPlayerListHoldsThePlayers()
		{
			DateTime start = DateTime.Now.AddSeconds(-1);
			WithMainWindow(main =>
			{
				// the list's options, then the print dialog on the default printer (cups-pdf)
				Timer timer = new Timer { Interval = 300 };
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						f.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
							.OfType<Button>().First(b => b.Text == "Print" || b.Text == "OK").PerformClick();
				};
				timer.Start();
				MotionBoards.Click(main, "btnPrintPlayers_Click");
				timer.Stop();
			});

			string printed = Regex.Replace(PrintedPdf(start), @"\s+", " ");
			Assert.Contains("Fall Cup", printed);
			Assert.Matches("Dunn, Cy.*Kay, Bob.*Lee, Ann.*Moss, Di", printed);
		}

		/// <summary>Text of the PDF that cups-pdf writes to ~/PDF for a job sent after start.</summary>
		static string PrintedPdf(DateTime start)
		{
			string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			string pdf = null;
			for (int i = 0; i < 100 && pdf == null; i++, System.Threading.Thread.Sleep(200))
				pdf = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start) : null;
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
