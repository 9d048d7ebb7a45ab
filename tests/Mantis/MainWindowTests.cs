/*
 * The tournament program's own main window, started as on a first start: no language chosen yet
 * (LangSelect asks) and a fresh database that holds one open tournament and one local player.
 */
namespace MantisTests
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DBTools;
	using Mantis;
	using Microsoft.Win32;
	using Tests.MainGUI;
	using Xunit;

	/// <summary>
	/// xUnit runs the classes of one collection one after another, which these tests need because
	/// each one moves the same database file aside and puts it back.
	/// </summary>
	[Collection("Mantis database")]
	public class MainWindowTests
	{
		/// <summary>
		/// The false argument keeps DeleteValue from throwing when no Language value is stored, so
		/// this works whether or not a language was chosen before.
		/// </summary>
		static void ForgetLanguage()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\PRIRATOR\\Mantis\\Config"))
				key.DeleteValue("Language", false);
		}

		[Fact]
		public void FirstStartAsksForTheLanguageAndListsTournamentsAndPlayers()
		{
			// The real database file is moved aside to kept and moved back in finally, so the
			// program opens on a path with no file and the user's own data is left as it was.
			string file = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string kept = file + ".test_kept";
			string config = "HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config";
			object language = Registry.GetValue(config, "Language", null);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Move(file, kept);
			try
			{
				ForgetLanguage();
				DBAccess db = new DBAccess();
				db.open_connection(Globals.GetDBConnectionString(file, ""));
				// The tournament and the player are written through a separate connection, which
				// is closed before the window starts.
				db.process_SQL("INSERT INTO Tournament (TournamentID, TournamentName, OpenFlag) VALUES ('7', 'Spring Cup', True)");
				db.process_SQL("INSERT INTO Player (PlayerID, NameFirst, NameLast, IsLocal) VALUES ('100000009', 'Ann', 'Lee', 1)");
				db.close_connection();
				Globals.CurTournament = null;	// as at a start: no tournament chosen yet

				bool asked = false;
				string[] tournaments = null, players = null;
				Sta.Run(() =>
				{
					// Every 300 ms the timer looks for the LangSelect dialog, which the window
					// shows while no language is stored, and presses its select button; asked
					// records that the dialog appeared.
					Timer timer = new Timer { Interval = 300 };
					timer.Tick += (s, e) =>
					{
						Form select = Application.OpenForms.OfType<LangSelect>().FirstOrDefault();
						if (select != null)
						{
							asked = true;
							((Button)select.Controls.Find("btnSelect", true)[0]).PerformClick();
						}
					};
					timer.Start();
					MantisMainForm main = new MantisMainForm();
					main.Show();
					// DoEvents runs the pending timer ticks and window messages before the lists
					// are read.
					Application.DoEvents();
					timer.Stop();
					tournaments = ((ComboBox)main.Controls.Find("cboTournamentList", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
					players = ((CheckedListBox)main.Controls.Find("CheckedEnrolledPlayers", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
					main.Close();
				});

				Assert.True(asked);
				// Pressing select with the dialog's default choice is expected to store the value
				// 0409 under Language.
				Assert.Equal("0409", Registry.GetValue(config, "Language", null));
				Assert.Contains(tournaments, t => t.StartsWith("Spring Cup"));
				Assert.Contains(players, p => p.Contains("Lee"));
			}
			finally
			{
				// The language value read before the test is written back, or removed if there was
				// none, and then the kept database file takes its place again.
				if (language != null)
					Registry.SetValue(config, "Language", language);
				else
					ForgetLanguage();
				File.Delete(file);
				if (File.Exists(kept))
					File.Move(kept, file);
			}
		}
	}
}
