/*
 * Builds value/text lists for combo boxes from database tables and looks up single display names
 * by ID, all through the shared Globals.DBT cursor. Each list method loads a query, reads fields
 * row by row, advances with next_record until it returns false, then closes the record set before
 * returning, because DBT holds one current result at a time. Format and pairing names come from
 * ResourceKey columns translated through objGlobal. Games are filtered by the two-letter culture
 * from GetCurrentLanguage, which maps the registry's language hex code through the Languages
 * table.
 */
namespace Mantis
{
	using System;
	using System.Collections;
	using System.Text;

	/// <summary>
	/// Data provides access to frequently used data for select boxes
	/// </summary>
	public class Data
	{
		/// <summary>
		/// Translator built once per instance from the mantislang resources; it supplies the
		/// placeholder entries and turns ResourceKey columns into display text.
		/// </summary>
		private Globalize objGlobal;

		public Data()
		{
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(manLang);
		}

		/// <summary>
		/// Returns the Games for use in database list boxes or combo boxes
		/// </summary>
		/// <returns></returns>
		public ArrayList GetGameList()
		{
			object objRecVal = null;
			// GetCurrentLanguage runs and closes its own query on the shared cursor, so it must
			// finish before load_records below; called inside the loop, it would replace the game
			// rows being read.
			string strLang = GetCurrentLanguage();
			// Single quotes are doubled so the value stays one SQL string literal, e.g. ab'c
			// becomes 'ab''c'.
			string strSQL = string.Format("SELECT Id, Description FROM Games where Lang = '{0}' Order by Description", strLang.Replace("'", "''"));
			int intRecCount = Globals.DBT.load_records(strSQL);
			// A zero row count skips the loop entirely and returns an empty list.
			bool moreRecs = (intRecCount > 0);

			ArrayList objList = new ArrayList();
			while(moreRecs)
			{
				Globals.DBT.read_field("ID", ref objRecVal, "");
				string strValue = objRecVal.ToString();

				Globals.DBT.read_field("Description", ref objRecVal, "");
				string strText = objRecVal.ToString();
				ddItem item = new ddItem(strValue, strText);
				objList.Add(item);
				moreRecs = Globals.DBT.next_record();
			}
			// Closed even when no row was read, so the next caller starts with a free cursor.
			Globals.DBT.CloseRecordSet();
			return objList;
		}

		/// <summary>
		/// Returns an Locations for use in database list boxes or combo boxes
		/// </summary>
		/// <returns></returns>
		public ArrayList GetLocationList()
		{
			object objRecVal = null;

			ArrayList objList = new ArrayList();
			// Only rows flagged MyLocation are kept, and the list value comes from
			// MantisLocationID rather than from LocationID.
			int intRecCount = Globals.DBT.load_records("SELECT * FROM Locations WHERE (LocationID <> '0' or LocationID is null or LocationID = '') and MyLocation = true Order by Location_Name");
			bool moreRecs = true;

			// The entry with value "0" is always first, so the list is never empty even when no
			// location matches.
			ddItem tbd = new ddItem("0", objGlobal.GetString("tourn_setup_txt_tbd"));
			objList.Add(tbd);
	
			// moreRecs starts true, so this count check is what stops a read on an empty result.
			if (intRecCount != 0)
			{
				while(moreRecs)
				{
					Globals.DBT.read_field("MantisLocationID", ref objRecVal, "");
					string strValue = objRecVal.ToString();

					Globals.DBT.read_field("Location_Name", ref objRecVal, "");
					string strText = objRecVal.ToString();
					ddItem item = new ddItem(strValue, strText);
					objList.Add(item);
					moreRecs = Globals.DBT.next_record();
				}
			}
			Globals.DBT.CloseRecordSet();
			return objList;
		}

		/// <summary>
		/// Returns an Format for use in database list boxes or combo boxes
		/// </summary>
		/// <returns></returns>
		public ArrayList GetFormatList()
		{
			object objRecVal = null;
			int intRecCount = Globals.DBT.load_records("SELECT Id, ResourceKey FROM Formats Order by ID");
			bool moreRecs = (intRecCount > 0);
			ArrayList objList = new ArrayList();
			// Placeholder with value "0" at index 0; GetFormat maps ID 0 back to "".
			objList.Add(new ddItem("0", objGlobal.GetString("tourn_setup_selectformat")));
			while(moreRecs)
			{
				Globals.DBT.read_field("Id", ref objRecVal, "");
				string strValue = objRecVal.ToString();

				Globals.DBT.read_field("ResourceKey", ref objRecVal, "");
				// The column holds a resource key, not text; the displayed text is that key
				// translated in the current language.
				string strText = objGlobal.GetString(objRecVal.ToString());

				objList.Add(new ddItem(strValue, strText));
				moreRecs = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
			return objList;
		}

		/// <summary>
		/// Returns an Pairings for use in database list boxes or combo boxes
		/// </summary>
		/// <returns></returns>
		public ArrayList GetPairingsList()
		{
			object objRecVal = null;
			int intRecCount = Globals.DBT.load_records("SELECT TournamentTypeID, ResourceKey FROM TournamentType Order by TournamentTypeID");
			ArrayList objList = new ArrayList();
			// Placeholder with value "0" at index 0, matching GetPairingType returning "" for 0.
			objList.Add(new ddItem("0", objGlobal.GetString("tourn_setup_selectpairing")));
			bool moreRecs = (intRecCount > 0);
			while(moreRecs)
			{
				Globals.DBT.read_field("TournamentTypeID", ref objRecVal, "");
				string strValue = objRecVal.ToString();

				Globals.DBT.read_field("ResourceKey", ref objRecVal, "");
				string strText = objGlobal.GetString(objRecVal.ToString());
				objList.Add(new ddItem(strValue, strText));
				moreRecs = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
			return objList;
		}

		/// <summary>
		/// Returns a game name from the supplied games.id value
		/// </summary>
		/// <param name="GameID"></param>
		/// <returns></returns>
		public string GetGame(string GameID)
		{
			// Null or empty IDs return "" without touching the database.
			if (GameID == null || GameID.Length == 0)
			{
				return "";
			}
			// The lookup rebuilds the whole game list for the current language and scans it, so a
			// game missing in that language yields "". The match is exact string equality: "07"
			// does not match "7".
			Data objData = new Data();
			ArrayList games = objData.GetGameList();
			foreach(ddItem g in games)
			{
				if (g.DDValue == GameID)
				{
					return g.DDText;
				}
			}
			return "";
		}

		/// <summary>
		/// Returns the factions object for supplied gameid and abbreviation flag.
		/// </summary>
		/// <param name="GameID"></param>
		/// <param name="abbreviations"></param>
		/// <returns></returns>
		public ArrayList GetFactionList(string GameID, bool abbreviations)
		{
			ArrayList objList = new ArrayList();
			// The "?" entry with empty value always comes first and is the only item when GameID
			// is empty or the game has no factions.
			objList.Add(new ddItem("", "?"));
			if (GameID.Length > 0)
			{
				string strSQL = string.Format("Select Abbreviation, Description from Factions where GameID = '{0}' order by Abbreviation", GameID.Replace("'", "''"));
				int intRecCount = Globals.DBT.load_records(strSQL);
				if (intRecCount > 0)
				{
					object objRecVal = null;
					bool moreRecs = true;
					while (moreRecs)
					{
						Globals.DBT.read_field("Abbreviation", ref objRecVal, "");
						string strValue = objRecVal.ToString();
						string strText;
						// With abbreviations set, Description is never read and the abbreviation
						// serves as both value and text.
						if (abbreviations)
						{
							strText =strValue;
						}
						else
						{
							Globals.DBT.read_field("Description", ref objRecVal, "");
							strText = objRecVal.ToString();
						}
						ddItem objItem = new ddItem(strValue, strText);
						objList.Add(objItem);
						moreRecs = Globals.DBT.next_record();
					}
				}
				// Runs only inside the GameID branch, because a record set is loaded only there.
				Globals.DBT.CloseRecordSet();
			}
			return objList;
		}

		/// <summary>
		/// Returns a format type from the supplied format ID value
		/// </summary>
		/// <param name="FormatID"></param>
		/// <returns></returns>
		public string GetFormat(int FormatID)
		{
			// ID 0 means nothing chosen and returns "" with no query.
			if (FormatID == 0) return "";

			// FormatID is an int, so it goes into the SQL unquoted.
			string strSQL = string.Format("Select ResourceKey from FORMATS where ID = {0}", FormatID);
			if (Globals.DBT.load_records(strSQL) > 0)
			{
				object objRecVal = null;
				Globals.DBT.read_field("ResourceKey", ref objRecVal, "");
				// The key is already held in objRecVal, so the cursor is released before
				// translating it.
				Globals.DBT.CloseRecordSet();
				return objGlobal.GetString(objRecVal.ToString());
			}
			else
			{
				Globals.DBT.CloseRecordSet();
				return "";
			}
		}

		/// <summary>
		/// Returns a pairing type from the supplied pairing type ID
		/// </summary>
		/// <param name="PairingType"></param>
		/// <returns></returns>
		public string GetPairingType(int PairingType)
		{
			// ID 0 means nothing chosen and returns "" with no query.
			if (PairingType == 0) return "";

			string strSQL = string.Format("Select ResourceKey from TOURNAMENTTYPE where TournamentTypeID = {0}", PairingType);
			if (Globals.DBT.load_records(strSQL) > 0)
			{
				object objRecVal = null;
				Globals.DBT.read_field("ResourceKey", ref objRecVal, "");
				Globals.DBT.CloseRecordSet();
				return objGlobal.GetString(objRecVal.ToString());
			}
			else
			{
				Globals.DBT.CloseRecordSet();
				return "";
			}
		}

		/// <summary>
		/// Get the numeric value of the hex code for the currently selected user language
		/// </summary>
		public static int GetCurrentLanguageHex()
		{
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			Globalize objGlobal = new Globalize(manLang);
			string strLangHex = objGlobal.GetRegistryKey("Mantis", "Config", "Language");
			// no language set yet so default to English
			if (strLangHex == null || strLangHex.Length == 0)
			{
				return new System.Globalization.CultureInfo("en-US").LCID;
			}
			// The registry string is read as hexadecimal, e.g. "1A" gives 26.
			int iLangHex = int.Parse(strLangHex, System.Globalization.NumberStyles.HexNumber);
			return iLangHex;
		}

		/// <summary>
		/// Returns the current user language
		/// </summary>
		/// <returns>Two letter language value e.g. en for English</returns>
		public static string GetCurrentLanguage()
		{
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			Globalize objGlobal = new Globalize(manLang);

			// no language set yet so default to English
			string strLang = "en";

			try
			{
				object objRecVal = null;
				string strLangHex = objGlobal.GetRegistryKey("Mantis", "Config", "Language");
				// TOP 1 with Active DESC prefers an active row when the same hex code appears more
				// than once.
				string strSQL = string.Format("SELECT TOP 1 Culture FROM Languages WHERE HexValue = '{0}' ORDER BY Active DESC", strLangHex.Replace("'", "''"));
				Globals.DBT.load_records(strSQL);
				Globals.DBT.read_field("Culture", ref objRecVal, "en");
				strLang = objRecVal.ToString();
				// The culture is cut to its first two letters, e.g. "fr-CA" becomes "fr"; anything
				// shorter than two letters falls back to "en".
				if (strLang.Length < 2)
				{
					strLang = "en";
				}
				else if (strLang.Length > 2)
				{
					
					strLang = strLang.Substring(0,2);
				}
			}
			catch (System.Exception)
			{
				// Any failure in the registry read, query or field read falls back to "en".
				strLang = "en";
			}
			finally
			{
				// Runs on both the success and failure paths, so the shared cursor is always
				// released.
				Globals.DBT.CloseRecordSet();
			}

			return strLang;
		}
	}
}
