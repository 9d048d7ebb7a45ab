/*
 * Players imported from a CSV file (read through the Jet text driver) and exported to one, from
 * the main window's tournament menu; the file dialog is answered with the file's path.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Forms;
	using Mantis;
	using Tests.MainGUI;
	using Xunit;

	[Collection("Mantis database")]
	public class ImportTests
	{
		readonly string csv = Path.Combine(Path.GetTempPath(), "players_" + Guid.NewGuid().ToString("N") + ".csv");

		/// <summary>Runs a menu handler while a timer types the path into the file dialog and closes each message box; gives the messages.</summary>
		static string[] WithFile(string path, Action action)
		{
			var texts = new System.Collections.Generic.List<string>();
			Timer timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
				{
					if (box.GetType().Name.Contains("MessageBox"))
					{
						texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
						box.Close();
					}
					else if (box.Modal)
					{
						Control[] all = box.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToArray();
						all.Last(c => c.GetType() == typeof(ComboBox)).Text = path;   // File name:
						all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Open" || b.Text.Replace("&", "") == "Save").PerformClick();
					}
				}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); }
			return texts.ToArray();
		}

		[Fact]
		public void ImportedCsvEnrollsItsPlayers()
		{
			File.WriteAllText(csv, "100000047,Eve,Hart,,0\r\n\"100000054\",\"Al\",\"Ng\",,0\r\n");
			string[] shown = null, enrolled = null, none = null;
			PrintTests.WithMainWindow(main =>
			{
				shown = WithFile(csv, () => MotionBoards.Click(main, "menuItemTournamentImportPlayers_Click"));
				enrolled = ((CheckedListBox)main.Controls.Find("CheckedEnrolledPlayers", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
				File.WriteAllText(csv, "");
				none = WithFile(csv, () => MotionBoards.Click(main, "menuItemTournamentImportPlayers_Click"));
			}, "DELETE FROM TournamentMatch", "UPDATE Tournament SET ActiveRound = 0");   // not paired yet
			File.Delete(csv);

			Assert.Contains("2/2", shown.Single());
			Assert.Equal(new[] { "No players found" }, none);
			Assert.Contains("100000047 - Hart, Eve", enrolled);
			Assert.Contains("100000054 - Ng, Al", enrolled);
		}

		[Fact]
		public void ExportedCsvListsTheEnrolledPlayers()
		{
			string[] shown = null;
			PrintTests.WithMainWindow(main => shown = WithFile(csv, () => MotionBoards.Click(main, "menuItemTournamentExportPlayers_Click")));
			string[] lines = File.ReadAllLines(csv);
			File.Delete(csv);

			Assert.Contains("4", shown.Single());
			Assert.Equal(new[] { "100000009,Ann,Lee,,0", "100000016,Bob,Kay,,0", "100000023,Cy,Dunn,,0", "100000030,Di,Moss,,0" }, lines.OrderBy(l => l));
		}
	}
}
