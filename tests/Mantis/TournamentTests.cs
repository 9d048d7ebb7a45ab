/*
 * Tournaments in the main window on a fresh database: a new one set up with a new location and
 * judges, the sanctioning ID dialog, the archive; and the entries the program refuses.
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

	[Collection("Mantis database")]
	public class TournamentTests
	{
		/// <summary>Runs the job on the main window opened on a fresh database (moved aside and back) holding the
		/// seed rows, its first open tournament selected; a timer answers the dialogs that open.</summary>
		internal static string[] InMainWindow(Action<MantisMainForm> job, Action<Form> dialogs = null, params string[] seed)
		{
			string file = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			string kept = file + ".tournament_kept";
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			if (File.Exists(file))
				File.Move(file, kept);
			if (Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", null) == null)
				Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\PRIRATOR\\Mantis\\Config", "Language", "0409");
			try
			{
				DBAccess db = new DBAccess();
				db.open_connection(Globals.GetDBConnectionString(file, ""));
				foreach (string sql in seed)
					db.process_SQL(sql);
				db.close_connection();
				string[] shown = null;
				Sta.Run(() =>
				{
					Timer timer = new Timer { Interval = 250 };
					// The topmost dialog is answered from a posted call, so the timer stays free for the dialogs it opens.
					Form pending = null;
					timer.Tick += (s, e) =>
					{
						Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
						if (top == null || dialogs == null || pending != null) return;
						pending = top;
						top.BeginInvoke((Action)(() => { pending = null; dialogs(top); }));
					};
					timer.Start();
					try
					{
						shown = MotionBoards.WithMessageBoxes(() =>
						{
							Globals.CurTournament = null;
							MantisMainForm main = new MantisMainForm();
							main.Show();
							Application.DoEvents();
							ComboBox list = MotionBoards.Field<ComboBox>(main, "cboTournamentList");
							list.SelectedItem = list.Items.OfType<Tournament>().FirstOrDefault() ?? list.SelectedItem;
							try { job(main); }
							finally { main.Close(); main.Dispose(); Application.DoEvents(); }
						});
					}
					finally { timer.Stop(); }
				});
				return shown;
			}
			finally
			{
				File.Delete(file);
				if (File.Exists(kept))
					File.Move(kept, file);
			}
		}

		internal static T F<T>(Form f, string name) => (T)(object)f.Controls.Find(name, true)[0];

		[Fact]
		public void NewTournamentWithLocationAndJudgesIsListedAndCurrent()
		{
			string id = null, location = null;
			string[] judges = null;
			InMainWindow(main =>
			{
				MotionBoards.Click(main, "menuItemTournamentNew_Click");
				id = Globals.CurTournament.TournamentID;
				location = Globals.CurTournament.LocationID;
				Assert.Same(Globals.CurTournament, MotionBoards.Field<ComboBox>(main, "cboTournamentList").SelectedItem);
				Assert.Equal(1, Globals.DBT.load_records("SELECT TournamentName, Location FROM Tournament WHERE TournamentID = '" + id + "'"));
				object v = null;
				Globals.DBT.read_field("TournamentName", ref v, "");
				Assert.Equal("Spring Cup", v);
				Globals.DBT.load_records("SELECT Judge FROM TournamentJudge WHERE Tournament = '" + id + "' ORDER BY Status DESC");
				judges = new[] { "", "" };
				Globals.DBT.read_field("Judge", ref v, ""); judges[0] = v.ToString();
				Globals.DBT.next_record();
				Globals.DBT.read_field("Judge", ref v, ""); judges[1] = v.ToString();
				Globals.DBT.CloseRecordSet();
				LocationInfo loc = new LocationInfo();
				loc.LoadFromMantisID(location);
				Assert.Equal("Austin", loc.city);
			}, f =>
			{
				if (f is NewLocation)
				{
					F<TextBox>(f, "txtLocationName").Text = "Game Hall";
					F<TextBox>(f, "txtAddress1").Text = "1 Main St";
					F<TextBox>(f, "txtCity").Text = "Austin";
					F<TextBox>(f, "txtZip").Text = "73301";
					MotionBoards.Click(f, "btnAddLocation_Click");
				}
				else if (f is AddLocation && !f.Controls.Find("btnAddLocationSearch", true)[0].Enabled)
					MotionBoards.Click(f, "btnNewLocation_Click");
				else if (f is AddLocation)
					MotionBoards.Click(f, "btnAddLocationSearch_Click");
				else if (f is TournamentSetupForm && F<TextBox>(f, "txtEventName").Text == "")
				{
					F<TextBox>(f, "txtEventName").Text = "Spring Cup";
					MotionBoards.Click(f, "btnNewLocation_Click");
					foreach (string judge in new[] { "100000009", "200000008" })
					{
						F<TextBox>(f, "txtJudgeUDE").Text = judge;
						MotionBoards.Click(f, "btnAddJudge_Click");
					}
					F<ComboBox>(f, "cboGameList").SelectedIndex = 1;
					F<ComboBox>(f, "cboPairing").SelectedIndex = 1;
					MotionBoards.Click(f, "btnAccept_Click");
				}
			});
			Assert.Equal(new[] { "100000009", "200000008" }, judges);
			Assert.NotEqual("0", location);
		}
	}
}
