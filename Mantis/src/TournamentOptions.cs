/*
 * Loads and saves per-game tournament defaults through the Globalize registry helpers. The
 * constructor builds a settings path from the game id and reads seven string values from it, and
 * Save writes those same seven values back to that path. Callers construct with a game id, change
 * the public fields, then call Save.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace Mantis
{
	public class TournamentOptions
	{
		public string game = "";
		public string format = "";
		public string HJ = "";
		public string location = "";
		public string name = "";
		public string pairing = "";
		public string TO = "";
		public string game_id = "";

		private string app_name = "Mantis";
		private string session = "";

		public TournamentOptions(string game_id)
		{
			this.game_id = game_id;
			// The path is built only here, so changing game_id after construction does not change
			// where Save writes.
			session = string.Format("Settings\\TournamentDefaults\\{0}", game_id);

			System.Resources.ResourceManager res = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
			Globalize glob = new Globalize(res);
						
			game = glob.GetRegistryKey(app_name, session, "game");
			format = glob.GetRegistryKey(app_name, session, "format");
			HJ = glob.GetRegistryKey(app_name, session, "HJ");
			location = glob.GetRegistryKey(app_name, session, "location");
			name = glob.GetRegistryKey(app_name, session, "name");
			pairing = glob.GetRegistryKey(app_name, session, "pairing");
			TO = glob.GetRegistryKey(app_name, session, "TO");
		}

		/// <summary>
		/// The game_id is part of the path rather than a stored key, so it is not written.
		/// </summary>
		public void Save()
		{
			System.Resources.ResourceManager res = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
			Globalize glob = new Globalize(res);
			

			glob.SaveRegistryKey(app_name, session, "game", game);
			glob.SaveRegistryKey(app_name, session, "format", format);
			glob.SaveRegistryKey(app_name, session, "HJ", HJ);
			glob.SaveRegistryKey(app_name, session, "location", location);
			glob.SaveRegistryKey(app_name, session, "name", name);
			glob.SaveRegistryKey(app_name, session, "pairing", pairing);
			glob.SaveRegistryKey(app_name, session, "TO", TO);
		}
	}
}
