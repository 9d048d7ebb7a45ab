/*
 * Holds one game's round length and alert settings and keeps them in the registry for the Mantis
 * application under Settings\Alerts\ followed by the game id, so each game has its own values. The
 * constructor reads every value at once, and numbers with no stored value fall back to defaults.
 * Save writes every field back under the same keys. Flags are stored as the words Enabled or
 * Disabled, numbers as decimal text and messages as typed.
 */
using System;
using System.Windows.Forms;
using System.Resources;


namespace Mantis
{
	public class TimerOptions
	{
		#region Public variables

		/// <summary>
		/// The constructor overwrites this and every other initial value below with what it reads
		/// from the registry or with its own defaults.
		/// </summary>
		public int RoundLength = 50;

		public bool TimeRemaining_Enabled = false;
		public int TimeRemaining_TimeSpan = 10;
		public bool TimeRemaining_Sound = false;
		public string TimeRemaining_Message = "";
		public bool TimeRemaining_Flash = false;

		public bool RoundOver_Enabled = false;
		public bool RoundOver_Sound = false;
		public string RoundOver_Message = "";
		public bool RoundOver_Flash = false;

		public bool RoundLate_Enabled = false;
		public int RoundLate_TimeSpan = 10;
		public bool RoundLate_Sound = false;
		public string RoundLate_Message = "";
		public bool RoundLate_Flash = false;

		public string game_id = "";

		#endregion
			
		#region Private members

		Globalize objGlobal;
		/// <summary>
		/// Registry application name and per-game section; Save writes to the same pair the
		/// constructor reads.
		/// </summary>
		string app_name = "Mantis";
		string session = "";
		/// <summary>
		/// Flags are written as one of these two words. On read, only an exact match with
		/// strEnabled gives true, so a missing or different value gives false.
		/// </summary>
		string strEnabled = "Enabled";
		string strDisabled = "Disabled";

		#endregion


		/// <summary>
		/// The game id selects both the registry section and the default round length: VS defaults
		/// to 30, any other id to 40.
		/// </summary>
		public TimerOptions(string game_id)
		{
			//default round length
			int default_round_length = (game_id == "VS") ? 30 : 40;

			//default time to remaining with clock time
			int default_remaining_minutes = 5;


			this.game_id = game_id;
			string temp_string = "";

			//get the application resource manager
			ResourceManager appResManager = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			//create our object
			objGlobal = new Globalize(appResManager);

			//need session per tourney id
			session = String.Format ("Settings\\Alerts\\{0}", game_id);

			//round length
			temp_string = objGlobal.GetRegistryKey(app_name, session, "RoundLength");
			// An empty stored value means no round length was saved, so the per-game default
			// applies. For example, a first run for game VS gives 30.
			RoundLength =  temp_string.Length > 0 ? Utility.ConvertToInt(temp_string) : default_round_length;

			//time remaining
			TimeRemaining_Enabled = objGlobal.GetRegistryKey(app_name, session, "TimeRemaining_Enabled") == strEnabled;
			TimeRemaining_Flash =  objGlobal.GetRegistryKey(app_name, session, "TimeRemaining_Flash") == strEnabled;
			
			temp_string = objGlobal.GetRegistryKey(app_name, session, "TimeRemaining_TimeSpan");
			// Same fallback, but to 5 rather than the field's initial 10.
			TimeRemaining_TimeSpan =  temp_string.Length > 0 ? Utility.ConvertToInt(temp_string) : default_remaining_minutes;

			TimeRemaining_Sound = objGlobal.GetRegistryKey(app_name, session, "TimeRemaining_Sound") == strEnabled;
			TimeRemaining_Message = objGlobal.GetRegistryKey(app_name, session, "TimeRemaining_Message");


			//round over
			RoundOver_Enabled = objGlobal.GetRegistryKey(app_name, session, "RoundOver_Enabled") == strEnabled;
			RoundOver_Sound = objGlobal.GetRegistryKey(app_name, session, "RoundOver_Sound") == strEnabled;
			RoundOver_Message = objGlobal.GetRegistryKey(app_name, session, "RoundOver_Message");

			//round late
			RoundLate_Enabled = objGlobal.GetRegistryKey(app_name, session, "RoundLate_Enabled") == strEnabled;
			RoundOver_Flash = objGlobal.GetRegistryKey(app_name, session, "RoundOver_Flash") == strEnabled;

			temp_string = objGlobal.GetRegistryKey(app_name, session, "RoundLate_TimeSpan");
			// Also falls back to 5 when nothing is stored.
			RoundLate_TimeSpan =  temp_string.Length > 0 ? Utility.ConvertToInt(temp_string) : default_remaining_minutes;

			RoundLate_Sound = objGlobal.GetRegistryKey(app_name, session, "RoundLate_Sound") == strEnabled;
			RoundLate_Message = objGlobal.GetRegistryKey(app_name, session, "RoundLate_Message");
			RoundLate_Flash = objGlobal.GetRegistryKey(app_name, session, "RoundLate_Flash") == strEnabled;
		}

		public void Save()
		{
			// Every key is rewritten on each call, whether or not it changed. Numbers are written
			// with ToString, and the constructor reads them back through Utility.ConvertToInt.
			objGlobal.SaveRegistryKey(app_name, session, "RoundLength", RoundLength.ToString());

			//save time remaining setting
			objGlobal.SaveRegistryKey(app_name, session, "TimeRemaining_Enabled", TimeRemaining_Enabled ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "TimeRemaining_Flash", TimeRemaining_Flash ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "TimeRemaining_TimeSpan", TimeRemaining_TimeSpan.ToString());
			objGlobal.SaveRegistryKey(app_name, session, "TimeRemaining_Sound", TimeRemaining_Sound  ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "TimeRemaining_Message", TimeRemaining_Message);
			
			//save time round over settings
			objGlobal.SaveRegistryKey(app_name, session, "RoundOver_Enabled", RoundOver_Enabled ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "RoundOver_Flash",  RoundOver_Flash ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "RoundOver_Sound", RoundOver_Sound ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "RoundOver_Message", RoundOver_Message);

			//save time round late settings
			objGlobal.SaveRegistryKey(app_name, session, "RoundLate_Enabled", RoundLate_Enabled ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "RoundLate_Flash", RoundLate_Flash ? strEnabled : strDisabled);

			objGlobal.SaveRegistryKey(app_name, session, "RoundLate_TimeSpan", RoundLate_TimeSpan.ToString());
			objGlobal.SaveRegistryKey(app_name, session, "RoundLate_Sound", RoundLate_Sound ? strEnabled : strDisabled);
			objGlobal.SaveRegistryKey(app_name, session, "RoundLate_Message", RoundLate_Message);
		}
	}
}
