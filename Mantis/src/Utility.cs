/*
 * Provides static helpers used across the application and a nested exporter that writes tournament
 * data to disk. The helpers close the shared record set and connection before exiting, measure
 * rendered string width, build a DataTable from a comma-separated field specification, convert
 * loosely typed values to int and DateTime with fallbacks, split page-break text into start/end
 * pairs, and assemble INSERT and UPDATE statement text from parallel key and value arrays.
 * WebTools first clears old export files from a configured folder. It then reads the current
 * tournament from Globals round by round and writes pairings, standings, grand melee rankings,
 * team rosters and goals, either to one XML file or to one HTML page per round. The Generate
 * methods read objGlobal in their early-exit message before they assign it, so the Create methods
 * must set it before calling them.
 */
namespace Mantis
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Resources;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;
	using System.Xml;

	/// <summary>
	/// Shared helper functions.
	/// </summary>
	public class Utility
	{
		protected Globalize objGlobal;

		public Utility()
		{
		}

		/// <summary>
		/// Closes the shared record set, then the connection, then ends the Windows Forms message
		/// loops. Only the connection close is wrapped in a try, so the exit still happens if that
		/// call throws; an exception from CloseRecordSet is not caught here and leaves Exit
		/// unreached.
		/// </summary>
		public static void AppShutDown()
		{
			Globals.DBT.CloseRecordSet();
			try {
				Globals.DBT.close_connection();
			} catch {
			}
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Returns the right edge, plus one unit, of the region GDI+ reports for the whole string
		/// laid out in a box at the origin. Because the box starts at x=0, any leading offset
		/// before the first glyph is included in the width. Null or empty text returns 0 without
		/// touching graphics.
		/// </summary>
		public static float MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
		{
			if (text == null || text.Length == 0) {
				return 0f;
			}
			StringFormat format = new StringFormat();
			// The layout box is 1000 by 1000 and the default StringFormat wraps, so text wider
			// than 1000 units wraps inside the box and the measured width tops out near 1001.
			RectangleF rect = new RectangleF(0f, 0f, 1000f, 1000f);
			// A single range covering every character makes MeasureCharacterRanges return exactly
			// one region, which is why only regions[0] is read.
			CharacterRange[] ranges = new CharacterRange[] { new CharacterRange(0, text.Length) };
			format.SetMeasurableCharacterRanges(ranges);
			Region[] regions = graphics.MeasureCharacterRanges(text, font, rect, format);
			rect = regions[0].GetBounds(graphics);
			foreach (Region region in regions) {
				region.Dispose();
			}
			format.Dispose();
			// The extra unit is a margin; a region whose bounds end at 57.3 gives 58.3.
			return rect.Right + 1f;
		}

		/// <summary>
		/// Builds an empty DataTable from a spec such as "ID Int32 REQUIRED, Name String, Total
		/// Decimal Price * Qty". Each comma-separated entry is trimmed and split on spaces into a
		/// name, a type name without its System prefix, and an optional third part. REQUIRED in any
		/// case makes the column non-nullable; any other third part becomes a computed-column
		/// expression; two parts give a nullable column. Only single spaces may separate name and
		/// type, because "ID  Int32" splits into an empty type name that fails the lookup.
		/// </summary>
		public static DataTable CreateTable(string TableName, string FieldList)
		{
			DataTable table = new DataTable(TableName);
			DataColumn column;
			string[] fields = FieldList.Split(new char[] { ',' });
			foreach (string field in fields) {
				// The limit of 3 keeps an expression whole even if it contains spaces: "Total
				// Decimal Price * Qty" gives "Total", "Decimal" and "Price * Qty".
				string[] parts = field.Trim().Split(" ".ToCharArray(), 3);
				if (parts.Length == 2) {
					// The lookup throws on an unknown type and ignores case, so "int32" resolves
					// to System.Int32 while a C# alias such as "int" becomes "System.int" and
					// throws.
					column = table.Columns.Add(parts[0].Trim(), Type.GetType("System." + parts[1].Trim(), true, true));
					column.AllowDBNull = true;
				} else if (parts.Length == 3) {
					string option = parts[2].Trim();
					if (option.ToUpper() == "REQUIRED") {
						column = table.Columns.Add(parts[0].Trim(), Type.GetType("System." + parts[1].Trim(), true, true));
						column.AllowDBNull = false;
					} else {
						// The three-argument Add creates an expression column; an invalid
						// expression throws from DataColumn rather than being caught here.
						column = table.Columns.Add(parts[0].Trim(), Type.GetType("System." + parts[1].Trim(), true, true), option);
					}
				} else {
					// Reached for entries with one part, including the empty entry produced by a
					// trailing comma or by an empty FieldList, so an empty spec throws instead of
					// returning a table with no columns.
					throw new ArgumentException("Invalid field definition: '" + field + "'.");
				}
			}
			return table;
		}

		/// <summary>
		/// Uses 0 as the fallback for values that cannot be converted.
		/// </summary>
		public static int ConvertToInt(object data)
		{
			return ConvertToInt(data, 0);
		}

		/// <summary>
		/// Convert.ToInt32 maps null to 0, so a null argument returns 0 rather than default_value.
		/// Strings are parsed in the current culture and must be whole numbers: "2.5" throws and
		/// yields default_value, as do DBNull and values outside the Int32 range. A double 2.5 is
		/// not a string and rounds to even, giving 2.
		/// </summary>
		public static int ConvertToInt(object data, int default_value)
		{
			int result = default_value;
			try {
				result = Convert.ToInt32(data);
			} catch {
				result = default_value;
			}
			return result;
		}

		/// <summary>
		/// Uses DateTime.MinValue as the fallback when no format matches.
		/// </summary>
		public static DateTime ConvertToDateTime(object data)
		{
			return ConvertToDateTime(data, DateTime.MinValue);
		}

		/// <summary>
		/// Always uses the en-US short date pattern M/d/yyyy, the same form ConvertToDateTime tries
		/// first, so a date formatted here parses back to the same day regardless of the user's
		/// culture.
		/// </summary>
		public static string ConvertToShortDateTimeString(DateTime date)
		{
			return date.ToString("d", new CultureInfo("en-US"));
		}

		/// <summary>
		/// Tries three strategies in order and returns the first success: the fixed en-US M/d/yyyy
		/// form, the current short date pattern, then a fixed list of fallback cultures. data must
		/// not be null because ToString is called on it before any check; DBNull and empty strings
		/// return default_value at once.
		/// </summary>
		public static DateTime ConvertToDateTime(object data, DateTime default_value)
		{
			if (data.ToString().Length == 0) {
				return default_value;
			}
			CultureInfo usCulture = new CultureInfo("en-US");
			// result keeps default_value unless one of the fallback cultures below parses the
			// text.
			DateTime result = default_value;
			string text = Convert.ToString(data);
			try {
				// Accepts one- or two-digit month and day and a four-digit year, with surrounding
				// whitespace allowed.
				return DateTime.ParseExact(text, "M/d/yyyy", usCulture, DateTimeStyles.AllowWhiteSpaces);
			} catch (Exception) {
			}

			// Culture built from the language setting returned by Data.GetCurrentLanguageHex; it
			// supplies separators and names for the second attempt.
			CultureInfo currentLanguage = new CultureInfo(Data.GetCurrentLanguageHex());
			try {
				// The pattern comes from the thread's current culture while parsing uses
				// currentLanguage. Reducing MM to M and dd to d lets ParseExact accept both padded
				// and unpadded parts: a pattern dd.MM.yyyy becomes d.M.yyyy, which matches both
				// 5.3 and 05.03 style prefixes.
				string pattern = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				pattern = pattern.Replace("MM", "M");
				pattern = pattern.Replace("dd", "d");
				return DateTime.ParseExact(text, pattern, currentLanguage, DateTimeStyles.AllowWhiteSpaces);
			} catch (Exception) {
			}

			// Culture identifiers written in hex, tried in this order; the first culture whose
			// reduced short date pattern parses the text wins.
			string[] fallbackLanguages = new string[] { "0407", "040C", "0410", "0411", "0416", "0409", "0C0A" };
			foreach (string languageHex in fallbackLanguages) {
				// Each entry is parsed as a hexadecimal culture identifier before the CultureInfo
				// is built.
				CultureInfo culture = new CultureInfo(int.Parse(languageHex, NumberStyles.HexNumber));
				try {
					string pattern = culture.DateTimeFormat.ShortDatePattern;
					pattern = pattern.Replace("MM", "M");
					pattern = pattern.Replace("dd", "d");
					result = DateTime.ParseExact(text, pattern, culture, DateTimeStyles.AllowWhiteSpaces);
				} catch (Exception) {
					// A failed parse moves on to the next culture; the break below stops at the
					// first success, so earlier cultures win when the day and month order is
					// ambiguous.
					continue;
				}
				break;
			}
			// Still default_value if every fallback culture failed.
			return result;
		}

		/// <summary>
		/// Turns page-break text into an ArrayList of two-element ArrayLists of strings: "1-3, 5"
		/// gives ["1","3"] and ["5","5"]. Spaces are removed first, a single value becomes a pair
		/// with equal ends, and parts after a second dash, as in "1-2-3", are dropped. Values stay
		/// strings and are not checked as numbers, so "a-b" passes through; empty input yields one
		/// pair of empty strings.
		/// </summary>
		public static ArrayList ParseCustomPageBreakString(string input)
		{
			try {
				ArrayList breaks = new ArrayList();
				string cleaned = input.Replace(" ", "");
				string[] ranges = cleaned.Split(new char[] { ',' });
				foreach (string range in ranges) {
					string[] bounds = range.Split(new char[] { '-' });
					if (bounds.Length > 0) {
						ArrayList pair = new ArrayList();
						pair.Add(bounds[0]);
						if (bounds.Length > 1) {
							pair.Add(bounds[1]);
						} else {
							pair.Add(bounds[0]);
						}
						breaks.Add(pair);
					}
				}
				return breaks;
			} catch (Exception) {
				// A static method has no Globalize instance, so one is built here just for the
				// localized error text. Any exception, such as from null input, shows the message
				// box and returns null, which callers must handle.
				ResourceManager resxmantis = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				Globalize global = new Globalize(resxmantis);
				System.Windows.Forms.MessageBox.Show(global.GetString("error_in_page_breaks"), "Mantis", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return null;
			}
		}

		/// <summary>
		/// Produces "prefix (k1, k2) VALUES (v1, v2)". Strings are quoted with embedded single
		/// quotes doubled, so "O'Brien" becomes 'O''Brien'. Other values use their default
		/// formatting in the current culture. keys and values are paired by position but their
		/// lengths are not compared, and a null value throws from GetType.
		/// </summary>
		public static string BuildInsertQuery(string prefix, string[] keys, object[] values)
		{
			StringBuilder valueList = new StringBuilder();
			foreach (object value in values) {
				if (value.GetType() == typeof(string)) {
					valueList.AppendFormat("'{0}', ", ((string)value).Replace("'", "''"));
				} else {
					valueList.AppendFormat("{0}, ", value);
				}
			}
			// TrimEnd removes the separator after the last value: values {3, "A"} build "3, 'A', "
			// and become "3, 'A'".
			return string.Format("{0} ({1}) VALUES ({2})", prefix, string.Join(", ", keys), valueList.ToString().TrimEnd(new char[] { ' ', ',' }));
		}

		/// <summary>
		/// Appends " key = value," for every key except where_key, whose value becomes the WHERE
		/// clause instead; prefix must end where the assignments begin. Example: prefix "UPDATE T
		/// SET", keys {ID, Name}, values {7, "Bo"}, where_key "ID" give "UPDATE T SET Name = 'Bo'
		/// where ID = 7", with two spaces before where. Keys are matched case-sensitively; if
		/// where_key is absent no WHERE clause is added, and if it appears twice the last one is
		/// used. values must be at least as long as keys.
		/// </summary>
		public static string BuildUpdateQuery(string prefix, string[] keys, object[] values, string where_key)
		{
			string whereClause = "";
			StringBuilder query = new StringBuilder();
			query.Append(prefix);
			for (int i = 0; i < keys.Length; i++) {
				if (keys[i] == where_key) {
					if (values[i].GetType() == typeof(string)) {
						whereClause = string.Format(" where {0} = '{1}'", keys[i], ((string)values[i]).Replace("'", "''"));
					} else {
						whereClause = string.Format(" where {0} = {1}", keys[i], values[i]);
					}
				} else if (values[i].GetType() == typeof(string)) {
					query.AppendFormat(" {0} = '{1}',", keys[i], ((string)values[i]).Replace("'", "''"));
				} else {
					query.AppendFormat(" {0} = {1},", keys[i], values[i]);
				}
			}
			// Removes the trailing comma of the last assignment; if every key is the where key,
			// setClause is just the prefix.
			string setClause = query.ToString().TrimEnd(new char[] { ' ', ',' });
			return string.Format("{0} {1}", setClause, whereClause);
		}

		/// <summary>
		/// Exports pairings and standings as XML and HTML files.
		/// </summary>
		public class WebTools
		{
			/// <summary>
			/// Localized string lookup used for message boxes and page text; set by the Create
			/// methods and reassigned inside the Generate methods.
			/// </summary>
			protected Globalize objGlobal;

			public WebTools()
			{
			}

			/// <summary>
			/// Prepares the XML export folder, then writes the export. Existing files whose names
			/// match the unanchored pattern .*\.xml are deleted, so a name such as a.xml.bak also
			/// matches; files that cannot be deleted are skipped silently. A missing folder is
			/// created instead.
			/// </summary>
			public bool CreateXmlStandings()
			{
				ResourceManager resxmantis = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				// Must be assigned before GenerateXmlStandings, whose early-exit message reads
				// objGlobal before that method assigns it.
				objGlobal = new Globalize(resxmantis);
				string folder = Globals.GetPath(Globals.CONST.PathObject.XmlExportFolder);
				DirectoryInfo dirInfo = new DirectoryInfo(folder);
				if (dirInfo.Exists) {
					FileInfo[] files = dirInfo.GetFiles("*.*");
					foreach (FileInfo file in files) {
						if (Regex.IsMatch(file.Name, ".*\\.xml")) {
							try {
								file.Delete();
							} catch (Exception) {
							}
						}
					}
				} else {
					Directory.CreateDirectory(folder);
				}
				return GenerateXmlStandings(folder);
			}

			/// <summary>
			/// Same preparation as CreateXmlStandings but only per-round pairing and standing pages
			/// are deleted, so pages for rounds that no longer exist disappear. Grand melee and
			/// team member pages are left to be overwritten when rewritten. Because the patterns
			/// allow zero digits and are unanchored, any name containing such a prefix also
			/// matches.
			/// </summary>
			public bool CreateWebStandings()
			{
				ResourceManager resxmantis = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				objGlobal = new Globalize(resxmantis);
				string folder = Globals.GetPath(Globals.CONST.PathObject.HtmlExportFolder);
				DirectoryInfo dirInfo = new DirectoryInfo(folder);
				if (dirInfo.Exists) {
					FileInfo[] files = dirInfo.GetFiles("*.html");
					foreach (FileInfo file in files) {
						if (Regex.IsMatch(file.Name, "mnts_pair_rnd_[0-9]*\\.html") || Regex.IsMatch(file.Name, "mnts_stand_rnd_[0-9]*\\.html")) {
							try {
								file.Delete();
							} catch (Exception) {
							}
						}
					}
				} else {
					Directory.CreateDirectory(folder);
				}
				return GenerateHTMLStandings(folder);
			}

			/// <summary>
			/// Builds one XmlDocument and writes it as pairings_standings.xml. Sections are
			/// appended in a fixed order: tournament, one pairings element per round up to the
			/// active round, standings per completed round or a grand_melee ranking, teams for team
			/// events, tournament goals, then every enrolled player with completed goals. Returns
			/// false on the early exit or when writing fails, true otherwise.
			/// </summary>
			private bool GenerateXmlStandings(string strDirectory)
			{
				bool success = false;
				int activeRound = Globals.CurTournament.ActiveRound;
				int outstanding = Globals.CurTournament.outstandingMatches;
				// Nothing is exported when no round has started and no matches are open, except
				// for grand melee style, which ranks players without rounds.
				if (activeRound == 0 && outstanding == 0 && !Globals.CurTournament.IsGrandMeleeStyle) {
					System.Windows.Forms.MessageBox.Show(objGlobal.GetString("tab2_error_01"), objGlobal.GetString("restore_alert"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return success;
				}
				// Standings cover only finished rounds: active round 3 with open matches gives
				// rounds 1 to 2, with none open rounds 1 to 3.
				int completedRounds = activeRound;
				if (outstanding > 0) {
					completedRounds--;
				}

				ResourceManager resxmantis = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				objGlobal = new Globalize(resxmantis);
				// Works on a Tournament loaded by ID; the per-round loads below replace its
				// pairings and players on each pass of the round loop.
				Tournament tournament = new Tournament(Globals.CurTournament.TournamentID);
				tournament.Load();

				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("mantis_xml_export");
				root.SetAttribute("version", Globals.CurrentVersion.ToString());
				doc.AppendChild(root);
				XmlElement tournamentElement = doc.CreateElement("tournament");
				tournamentElement.SetAttribute("name", tournament.TournamentName);
				tournamentElement.SetAttribute("sanctioning_id", tournament.SanctionID);
				tournamentElement.SetAttribute("date_held", tournament.DateHeld);
				root.AppendChild(tournamentElement);

				string score = "0-0";
				string scoreFormat = "{0}-{1}";
				string resultFormat = " {0} {1}";
				string doubleLossText = objGlobal.GetString("export_html_dblloss");
				string lostText = objGlobal.GetString("export_html_lost");
				string wonText = objGlobal.GetString("export_html_won");
				string byeText = objGlobal.GetString("slips_txt_bye");
				string undeterminedText = objGlobal.GetString("slips_txt_undetermined");
				string player1Name, player2Name;

				for (int round = 1; round <= activeRound; round++) {
					XmlElement pairingsElement = doc.CreateElement("pairings");
					root.AppendChild(pairingsElement);
					pairingsElement.SetAttribute("round", round.ToString());
					// Team events load teams before team pairings; other events load players as of
					// this round before the pairings, which are then put in table order.
					if (tournament.IsTeamEvent) {
						tournament.LoadTeams();
						tournament.LoadTeamPairings(round, true);
					} else {
						tournament.players.Load(tournament.TournamentID, true, round);
						tournament.LoadPairings(round, true);
					}
					tournament.pairings.SortByTable();
					// When the loaded tournament reports no outstanding matches, each match gets
					// score and result; otherwise only names are written, with empty score and
					// result attributes.
					if (tournament.outstandingMatches == 0) {
						foreach (Matchup mup in tournament.pairings.matchList) {
							// Score is player 1 games won, a dash, player 2 games won, for example
							// "1-0".
							score = string.Format(scoreFormat, mup.player1_gameswon, mup.player2_gameswon);
							XmlElement matchElement = doc.CreateElement("match");
							pairingsElement.AppendChild(matchElement);
							matchElement.SetAttribute("score", score);
							string resultText;
							// Only the exact strings "0-1" and "1-0" map to lost and won from
							// player 1's side; every other score, including "0-0", "1-1" or "2-1",
							// is labelled with the double-loss text.
							switch (score) {
								case "0-1":
									resultText = lostText;
									break;
								case "1-0":
									resultText = wonText;
									break;
								default:
									resultText = doubleLossText;
									break;
							}
							// The result reads as a leading space, the label and the score, such
							// as " won 1-0" with the localized label, HTML-encoded before it is
							// stored.
							score = HttpUtility.HtmlEncode(string.Format(resultFormat, resultText, score));
							matchElement.SetAttribute("result", score);
							// Bye and undetermined flags take priority over the enrollee's own
							// name, and either undetermined flag yields the same placeholder text.
							if (mup.enrollee_1.IsBye) {
								player1Name = byeText;
							} else if (mup.enrollee_1.IsUndet1 || mup.enrollee_1.IsUndet2) {
								player1Name = undeterminedText;
							} else {
								player1Name = mup.enrollee_1.ToString();
							}
							if (mup.enrollee_2.IsBye) {
								player2Name = byeText;
							} else if (mup.enrollee_2.IsUndet1 || mup.enrollee_2.IsUndet2) {
								player2Name = undeterminedText;
							} else {
								player2Name = mup.enrollee_2.ToString();
							}
							matchElement.SetAttribute("player1", player1Name);
							matchElement.SetAttribute("player2", player2Name);
						}
					} else {
						foreach (Matchup mup in tournament.pairings.matchList) {
							XmlElement matchElement = doc.CreateElement("match");
							pairingsElement.AppendChild(matchElement);
							if (mup.enrollee_1.IsBye) {
								player1Name = byeText;
							} else if (mup.enrollee_1.IsUndet1 || mup.enrollee_1.IsUndet2) {
								player1Name = undeterminedText;
							} else {
								player1Name = mup.enrollee_1.ToString();
							}
							if (mup.enrollee_2.IsBye) {
								player2Name = byeText;
							} else if (mup.enrollee_2.IsUndet1 || mup.enrollee_2.IsUndet2) {
								player2Name = undeterminedText;
							} else {
								player2Name = mup.enrollee_2.ToString();
							}
							matchElement.SetAttribute("player1", player1Name);
							matchElement.SetAttribute("player2", player2Name);
							// Empty attributes keep open-round match elements the same shape as
							// finished ones.
							matchElement.SetAttribute("score", "");
							matchElement.SetAttribute("result", "");
						}
					}
				}

				// Grand melee rankings are written only when no round is complete; once a round
				// completes, per-round standings take their place.
				if (completedRounds > 0) {
					Tournament standingsTournament = new Tournament(Globals.CurTournament.TournamentID);
					standingsTournament.Load();
					for (int round = 1; round <= completedRounds; round++) {
						XmlElement standingsElement = doc.CreateElement("standings");
						standingsElement.SetAttribute("round", round.ToString());
						root.AppendChild(standingsElement);
						ArrayList enrollees = null;
						if (standingsTournament.IsTeamEvent) {
							// Load, tie-breaker calculation and sort run in this order on the same
							// collection each round, and the loop below reads that collection.
							standingsTournament.Teams.Load(Globals.CurTournament.TournamentID, true, round);
							standingsTournament.Teams.CalcTieBreakers();
							standingsTournament.Teams.SortByPoints();
							enrollees = standingsTournament.Teams;
						} else {
							standingsTournament.players.Load(Globals.CurTournament.TournamentID, true, round);
							standingsTournament.players.CalcTieBreakers();
							standingsTournament.players.SortByPoints();
							enrollees = standingsTournament.players.playerList;
						}
						BaseEnrolleeClass previous = null;
						int rank = 1;
						int position = 0;
						foreach (BaseEnrolleeClass enrollee in enrollees) {
							// An entry appears if it dropped after this round, never dropped
							// (DropRound 0) or has playoff points; disqualified entries never
							// appear. An entry with DropRound 2 is listed for round 1 and hidden
							// from round 2 on.
							if (enrollee.DropRound > round || enrollee.DropRound == 0 || enrollee.PlayoffPoints > 0) {
								if (!enrollee.Disqualified) {
									XmlElement playerElement = doc.CreateElement("player");
									standingsElement.AppendChild(playerElement);
									// Standard competition ranking: an entry that CompareRank
									// finds equal to the previous one shares its rank, and the
									// next different entry takes its position plus one. A, B tied,
									// then C gives ranks 1, 1, 3.
									if (previous == null || previous.CompareRank(enrollee) != 0) {
										rank = position + 1;
									}
									previous = enrollee;
									playerElement.SetAttribute("rank", rank.ToString());
									playerElement.SetAttribute("player", enrollee.ToString());
									// The playoff label is picked by listed position from
									// Globals.PlayoffPositions, only when playoffs are on and the
									// position is inside that array.
									if (enrollee.PlayoffPoints > 0 && position < Globals.PlayoffPositions.Length && Globals.CurTournament.IsPlayoffs) {
										playerElement.SetAttribute("playoff", Globals.PlayoffPositions[position]);
									}
									// Integer division halves playoff points and drops the
									// remainder: MatchPts 9 with PlayoffPoints 5 gives 9 + 2 = 11.
									int matchPoints = enrollee.MatchPts + enrollee.PlayoffPoints / 2;
									playerElement.SetAttribute("mp", matchPoints.ToString());
									playerElement.SetAttribute("t1", enrollee.Tiebreaker1.ToString());
									playerElement.SetAttribute("t2", enrollee.Tiebreaker2.ToString());
									playerElement.SetAttribute("t3", enrollee.Tiebreaker3.ToString());
									position++;
								}
							}
						}
					}
				} else if (Globals.CurTournament.IsGrandMeleeStyle) {
					// Loads every player with round -1, sorts by grand melee points, and skips
					// dropped or disqualified players.
					Tournament meleeTournament = new Tournament(Globals.CurTournament.TournamentID);
					meleeTournament.Load();
					meleeTournament.LoadPlayers(true, -1);
					meleeTournament.players.SortbyGrandMeleePoints();
					XmlElement meleeElement = doc.CreateElement("grand_melee");
					root.AppendChild(meleeElement);
					BaseEnrolleeClass previous = null;
					int rank = 1;
					int position = 0;
					foreach (BaseEnrolleeClass enrollee in meleeTournament.players.playerList) {
						if (!enrollee.DropFlag && !enrollee.Disqualified) {
							XmlElement playerElement = doc.CreateElement("player");
							meleeElement.AppendChild(playerElement);
							// With the list in descending point order, rank changes only when
							// points fall below the previous entry: 10, 10, 7 gives ranks 1, 1, 3.
							if (previous == null || previous.GrandMeleePoints > enrollee.GrandMeleePoints) {
								rank = position + 1;
							}
							previous = enrollee;
							playerElement.SetAttribute("rank", rank.ToString());
							playerElement.SetAttribute("grand_melee_points", enrollee.GrandMeleePoints.ToString());
							playerElement.SetAttribute("player", enrollee.ToString());
							position++;
						}
					}
				}

				// Each team lists its players by zero-based seat index.
				if (Globals.CurTournament.IsTeamEvent) {
					tournament.LoadTeams();
					XmlElement teamsElement = doc.CreateElement("teams");
					root.AppendChild(teamsElement);
					foreach (TeamClass team in tournament.Teams) {
						XmlElement teamElement = doc.CreateElement("team");
						teamsElement.AppendChild(teamElement);
						teamElement.SetAttribute("name", team.Name);
						teamElement.SetAttribute("faction", team.Faction);
						teamElement.SetAttribute("amateur", team.Amateur.ToString());
						teamElement.SetAttribute("grandmeleepoints", team.GrandMeleePoints.ToString());
						for (int seat = 0; seat < team.PlayerCount; seat++) {
							PlayerClass member = team.GetPlayer(seat);
							XmlElement memberElement = doc.CreateElement("player");
							teamElement.AppendChild(memberElement);
							memberElement.SetAttribute("firstname", member.FirstName);
							memberElement.SetAttribute("lastname", member.LastName);
							memberElement.SetAttribute("ude", member.ID);
							memberElement.SetAttribute("display_name", member.ToString());
							memberElement.SetAttribute("seat", seat.ToString());
						}
					}
				}

				// Reloads the player list with round -1 before goals are listed, replacing the
				// per-round list left by the pairing loop.
				tournament.LoadPlayers(true, -1);
				tournament.LoadGoals();
				XmlElement goalsElement = doc.CreateElement("tourn_goals");
				root.AppendChild(goalsElement);
				foreach (string goal in tournament.Goals) {
					XmlElement goalElement = doc.CreateElement("tourn_goal");
					goalsElement.AppendChild(goalElement);
					goalElement.SetAttribute("goal", goal);
				}

				XmlElement enrolledElement = doc.CreateElement("enrolled_players");
				root.AppendChild(enrolledElement);
				foreach (PlayerClass player in tournament.players.playerList) {
					XmlElement playerElement = doc.CreateElement("enrolled_player");
					enrolledElement.AppendChild(playerElement);
					playerElement.SetAttribute("firstname", player.FirstName);
					playerElement.SetAttribute("lastname", player.LastName);
					playerElement.SetAttribute("ude", player.ID);
					playerElement.SetAttribute("display_name", player.ToString());
					playerElement.SetAttribute("grand_melee_points", player.GrandMeleePoints.ToString());
					playerElement.SetAttribute("faction", player.Faction);
					XmlElement playerGoalsElement = doc.CreateElement("player_goals");
					playerElement.AppendChild(playerGoalsElement);
					foreach (string goal in tournament.Goals) {
						// A non-negative return from HasCompletedGoal counts as completed; only
						// those goals get a player_goal element.
						if (player.HasCompletedGoal(goal) >= 0) {
							XmlElement playerGoalElement = doc.CreateElement("player_goal");
							playerGoalsElement.AppendChild(playerGoalElement);
							playerGoalElement.SetAttribute("goal", goal);
						}
					}
				}

				// Fixed file name, overwritten on every export.
				string fileName = strDirectory + "\\pairings_standings.xml";
				try {
					// UTF-8 with indentation; WriteContentTo writes the document's children, and
					// since the document has no declaration node none is written.
					XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
					writer.Formatting = Formatting.Indented;
					doc.WriteContentTo(writer);
					writer.Flush();
					writer.Close();
					success = true;
				} catch (Exception) {
					success = false;
				}
				return success;
			}

			/// <summary>
			/// Writes one mnts_pair_rnd_N.html per round, one mnts_stand_rnd_N.html per completed
			/// round or a single mnts_grand_melee.html, and mnts_team_members.html for team events.
			/// A page that fails to write is skipped silently and the rest continue. Returns false
			/// only on the early exit and true in every other case.
			/// </summary>
			private bool GenerateHTMLStandings(string strDirectory)
			{
				bool success = false;
				int activeRound = Globals.CurTournament.ActiveRound;
				int outstanding = Globals.CurTournament.outstandingMatches;
				if (activeRound == 0 && outstanding == 0 && !Globals.CurTournament.IsGrandMeleeStyle) {
					System.Windows.Forms.MessageBox.Show(objGlobal.GetString("tab2_error_01"), objGlobal.GetString("restore_alert"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return success;
				}
				int completedRounds = activeRound;
				if (outstanding > 0) {
					completedRounds--;
				}

				string fileName;
				StreamWriter writer;
				ResourceManager resxmantis = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				objGlobal = new Globalize(resxmantis);
				Tournament tournament = new Tournament(Globals.CurTournament.TournamentID);
				tournament.Load();
				// Counts pairing rows across all rounds and is never reset, so a page's first row
				// colour follows from earlier pages: three rows in round 1 leave it at 4, so round
				// 2 starts on white.
				int rowCounter = 1;

				// The {0} after the localized label is filled with the round number by
				// AppendFormat when the page is built.
				StringBuilder header = new StringBuilder();
				header.Append(HttpUtility.HtmlEncode(objGlobal.GetString("export_html_pair_txt")));
				header.Append(" {0}<br>\r\n");
				header.Append("<TABLE WIDTH=\"100%\" CELLPADDING=\"3\" CELLSPACING=\"1\" BORDER=\"0\">\r\n");
				header.Append("\t<TR VALIGN=\"middle\" BGCOLOR=\"#000000\">\r\n");
				header.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_table")));
				header.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_player")));
				header.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_result")));
				header.Append("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>&nbsp;</B></TD>\r\n");
				header.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_opponent")));
				header.Append("\t</TR>\r\n");
				// Header for finished rounds, with five columns including the result; the header
				// built next has four and omits it.
				string resultHeader = header.ToString();

				header = new StringBuilder();
				header.Append(HttpUtility.HtmlEncode(objGlobal.GetString("export_html_pair_txt")));
				header.Append(" {0}<br>\r\n");
				header.Append("<TABLE WIDTH=\"100%\" CELLPADDING=\"3\" CELLSPACING=\"1\" BORDER=\"0\">\r\n");
				header.Append("\t<TR VALIGN=\"middle\" BGCOLOR=\"#000000\">\r\n");
				header.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_table")));
				header.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_player")));
				header.Append("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>&nbsp;</B></TD>\r\n");
				header.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_opponent")));
				header.Append("\t</TR>\r\n");
				string pairingHeader = header.ToString();

				// Row templates start with cells only; the grey or white TR opening is appended
				// just before each row is formatted.
				StringBuilder row = new StringBuilder();
				row.Append("\t\t<TD ALIGN=\"CENTER\">{0}</TD>\r\n");
				row.Append("\t\t<TD >{1}</TD>\r\n");
				row.Append("\t\t<TD ALIGN=\"CENTER\">{2}</TD>\r\n");
				row.Append("\t\t<TD ALIGN=\"CENTER\">vs</TD>\r\n");
				row.Append("\t\t<TD >{3}</TD>\r\n");
				row.Append("\t</TR>\r\n");
				string resultRow = row.ToString();

				row = new StringBuilder();
				row.Append("\t\t<TD ALIGN=\"CENTER\">{0}</TD>\r\n");
				row.Append("\t\t<TD >{1}</TD>\r\n");
				row.Append("\t\t<TD ALIGN=\"CENTER\">vs</TD>\r\n");
				row.Append("\t\t<TD >{2}</TD>\r\n");
				row.Append("\t</TR>\r\n");
				string pairingRow = row.ToString();

				string score = "0-0";
				string scoreFormat = "{0}-{1}";
				string resultFormat = " {0} {1}";
				string pairingFileFormat = "{0}\\mnts_pair_rnd_{1}.html";
				string greyRow = "\t<TR VALIGN=\"middle\" BGCOLOR=\"#DCDCDC\">\r\n";
				string whiteRow = "\t<TR VALIGN=\"middle\" BGCOLOR=\"#FFFFFF\">\r\n";
				string doubleLossText = objGlobal.GetString("export_html_dblloss");
				string lostText = objGlobal.GetString("export_html_lost");
				string wonText = objGlobal.GetString("export_html_won");
				string byeText = objGlobal.GetString("slips_txt_bye");
				string undeterminedText = objGlobal.GetString("slips_txt_undetermined");
				string player1Name, player2Name;

				for (int round = 1; round <= activeRound; round++) {
					StringBuilder page = new StringBuilder();
					// Each round gets its own page, starting with the shared head.
					page.Append(GenerateHTMLHead(string.Format("{0} {1}", objGlobal.GetString("export_html_pair_title"), round.ToString())));
					if (tournament.IsTeamEvent) {
						tournament.LoadTeams();
						tournament.LoadTeamPairings(round, true);
					} else {
						tournament.players.Load(tournament.TournamentID, true, round);
						tournament.LoadPairings(round, true);
					}
					tournament.pairings.SortByTable();
					if (tournament.outstandingMatches == 0) {
						page.AppendFormat(resultHeader, round);
						foreach (Matchup mup in tournament.pairings.matchList) {
							score = string.Format(scoreFormat, mup.player1_gameswon, mup.player2_gameswon);
							string resultText;
							switch (score) {
								case "0-1":
									resultText = lostText;
									break;
								case "1-0":
									resultText = wonText;
									break;
								default:
									resultText = doubleLossText;
									break;
							}
							score = HttpUtility.HtmlEncode(string.Format(resultFormat, resultText, score));
							// + binds tighter than &, so this tests whether rowCounter + 1 is
							// even: odd rowCounter values give grey rows, even ones white.
							if ((rowCounter + 1 & 1) == 0) {
								page.Append(greyRow);
							} else {
								page.Append(whiteRow);
							}
							if (mup.enrollee_1.IsBye) {
								player1Name = byeText;
							} else if (mup.enrollee_1.IsUndet1 || mup.enrollee_1.IsUndet2) {
								player1Name = undeterminedText;
							} else {
								// Real names come from FitName(200); names and placeholders alike
								// are HTML-encoded below before they enter the row.
								player1Name = mup.enrollee_1.FitName(200);
							}
							if (mup.enrollee_2.IsBye) {
								player2Name = byeText;
							} else if (mup.enrollee_2.IsUndet1 || mup.enrollee_2.IsUndet2) {
								player2Name = undeterminedText;
							} else {
								player2Name = mup.enrollee_2.FitName(200);
							}
							player1Name = HttpUtility.HtmlEncode(player1Name);
							player2Name = HttpUtility.HtmlEncode(player2Name);
							// Table number, encoded player 1, encoded result text and encoded
							// player 2 fill placeholders 0 to 3.
							page.AppendFormat(resultRow, new object[] { mup.DisplayTable, player1Name, score, player2Name });
							rowCounter++;
						}
					} else {
						page.AppendFormat(pairingHeader, round);
						foreach (Matchup mup in tournament.pairings.matchList) {
							if ((rowCounter + 1 & 1) == 0) {
								page.Append(greyRow);
							} else {
								page.Append(whiteRow);
							}
							if (mup.enrollee_1.IsBye) {
								player1Name = byeText;
							} else if (mup.enrollee_1.IsUndet1 || mup.enrollee_1.IsUndet2) {
								player1Name = undeterminedText;
							} else {
								player1Name = mup.enrollee_1.FitName(200);
							}
							if (mup.enrollee_2.IsBye) {
								player2Name = byeText;
							} else if (mup.enrollee_2.IsUndet1 || mup.enrollee_2.IsUndet2) {
								player2Name = undeterminedText;
							} else {
								player2Name = mup.enrollee_2.FitName(200);
							}
							player1Name = HttpUtility.HtmlEncode(player1Name);
							player2Name = HttpUtility.HtmlEncode(player2Name);
							page.AppendFormat(pairingRow, new object[] { mup.DisplayTable, player1Name, player2Name });
							rowCounter++;
						}
					}
					page.Append("</TABLE>\r\n");
					page.Append(GenerateHtmlClose());
					// One file per round, overwritten if it already exists.
					fileName = string.Format(pairingFileFormat, strDirectory, round);
					try {
						writer = File.CreateText(fileName);
						writer.Write(page.ToString());
						writer.Close();
					} catch (Exception) {
					}
				}

				if (completedRounds > 0) {
					Tournament standingsTournament = new Tournament(Globals.CurTournament.TournamentID);
					standingsTournament.Load();
					StringBuilder standingsHeaderBuilder = new StringBuilder();
					standingsHeaderBuilder.Append(HttpUtility.HtmlEncode(objGlobal.GetString("export_html_stand_txt")));
					standingsHeaderBuilder.Append(" {0}<br>\r\n");
					standingsHeaderBuilder.Append("<TABLE WIDTH=\"100%\" CELLPADDING=\"3\" CELLSPACING=\"1\" BORDER=\"0\">\r\n");
					standingsHeaderBuilder.Append("\t<TR VALIGN=\"middle\" BGCOLOR=\"#000000\">\r\n");
					standingsHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_rank")));
					standingsHeaderBuilder.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_player")));
					standingsHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_match_pnts")));
					standingsHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_tie1")));
					standingsHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_tie2")));
					standingsHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_tie3")));
					standingsHeaderBuilder.Append("\t</TR>\r\n");
					string standingsHeader = standingsHeaderBuilder.ToString();
					string rankCell = "\t\t<TD ALIGN=\"CENTER\">{0}</TD>\r\n";
					string nameCell = "\t\t<TD>{0}</TD>\r\n";
					string valueCell = "\t\t<TD ALIGN=\"CENTER\">{0}</TD>\r\n";
					string positiveValueCell = "\t\t<TD ALIGN=\"CENTER\">+{0}</TD>\r\n";
					// Spans the four numeric columns, so a playoff label replaces match points and
					// all three tie-breakers.
					string playoffCell = "\t\t<TD COLSPAN=\"4\">{0}</TD>\r\n";

					for (int round = 1; round <= completedRounds; round++) {
						StringBuilder page = new StringBuilder();
						// Title text and round number are joined with no separator.
						page.Append(GenerateHTMLHead(objGlobal.GetString("export_html_stand_title") + round.ToString()));
						page.AppendFormat(standingsHeader, round);
						ArrayList enrollees = null;
						if (standingsTournament.IsTeamEvent) {
							standingsTournament.Teams.Load(Globals.CurTournament.TournamentID, true, round);
							standingsTournament.Teams.CalcTieBreakers();
							standingsTournament.Teams.SortByPoints();
							enrollees = standingsTournament.Teams;
						} else {
							standingsTournament.players.Load(Globals.CurTournament.TournamentID, true, round);
							standingsTournament.players.CalcTieBreakers();
							standingsTournament.players.SortByPoints();
							enrollees = standingsTournament.players.playerList;
						}
						BaseEnrolleeClass previous = null;
						int rank = 1;
						int position = 0;
						foreach (BaseEnrolleeClass enrollee in enrollees) {
							if (enrollee.DropRound > round || enrollee.DropRound == 0 || enrollee.PlayoffPoints > 0) {
								if (!enrollee.Disqualified) {
									StringBuilder line = new StringBuilder();
									// Standings rows are coloured by listed position, reset for
									// each page, so the first row is always white: position 0
									// gives 1 & 1 = 1.
									if ((position + 1 & 1) == 0) {
										line.Append(greyRow);
									} else {
										line.Append(whiteRow);
									}
									if (previous == null || previous.CompareRank(enrollee) != 0) {
										rank = position + 1;
									}
									previous = enrollee;
									line.AppendFormat(rankCell, rank.ToString());
									string name = HttpUtility.HtmlEncode(enrollee.FitName(200));
									line.AppendFormat(nameCell, name);
									if (enrollee.PlayoffPoints > 0 && position < Globals.PlayoffPositions.Length && Globals.CurTournament.IsPlayoffs) {
										line.AppendFormat(playoffCell, Globals.PlayoffPositions[position]);
									} else {
										line.AppendFormat(valueCell, enrollee.MatchPts + enrollee.PlayoffPoints / 2);
										// Positive tie-breakers are prefixed with +, zero and
										// negative ones are printed as they are: 3 shows as +3, -2
										// as -2.
										line.AppendFormat(enrollee.Tiebreaker1 > 0 ? positiveValueCell : valueCell, enrollee.Tiebreaker1);
										line.AppendFormat(enrollee.Tiebreaker2 > 0 ? positiveValueCell : valueCell, enrollee.Tiebreaker2);
										line.AppendFormat(enrollee.Tiebreaker3 > 0 ? positiveValueCell : valueCell, enrollee.Tiebreaker3);
									}
									position++;
									line.Append("\t</TR>\r\n");
									page.Append(line.ToString());
								}
							}
						}
						page.Append("</TABLE>\r\n");
						page.Append(GenerateHtmlClose());
						fileName = strDirectory + "\\mnts_stand_rnd_" + round.ToString() + ".html";
						try {
							writer = File.CreateText(fileName);
							writer.Write(page.ToString());
							writer.Close();
						} catch (Exception) {
						}
					}
				} else if (Globals.CurTournament.IsGrandMeleeStyle) {
					Tournament meleeTournament = new Tournament(Globals.CurTournament.TournamentID);
					meleeTournament.LoadPlayers(true, -1);
					meleeTournament.players.SortbyGrandMeleePoints();
					StringBuilder meleeHeaderBuilder = new StringBuilder();
					meleeHeaderBuilder.Append("<TABLE WIDTH=\"100%\" CELLPADDING=\"3\" CELLSPACING=\"1\" BORDER=\"0\">\r\n");
					meleeHeaderBuilder.Append("\t<TR VALIGN=\"middle\" BGCOLOR=\"#000000\">\r\n");
					meleeHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_rank")));
					meleeHeaderBuilder.AppendFormat("\t\t<TD ALIGN=\"CENTER\" STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_match_pnts")));
					meleeHeaderBuilder.AppendFormat("\t\t<TD STYLE=\"color:#FFFFFF;\"><B>{0}</B></TD>\r\n", HttpUtility.HtmlEncode(objGlobal.GetString("export_html_player")));
					meleeHeaderBuilder.Append("\t</TR>\r\n");
					string meleeHeader = meleeHeaderBuilder.ToString();
					string centerCell = "\t\t<TD ALIGN=\"CENTER\">{0}</TD>\r\n";
					string nameCell = "\t\t<TD>{0}</TD>\r\n";
					StringBuilder page = new StringBuilder();
					page.Append(GenerateHTMLHead(objGlobal.GetString("slips_head_grand_melee")));
					page.Append(meleeHeader);
					BaseEnrolleeClass previous = null;
					int rank = 1;
					int position = 0;
					// Same eligibility and shared-rank rule as the XML grand melee ranking, with
					// the row colour taken from the listed position.
					foreach (PlayerClass player in meleeTournament.players.playerList) {
						StringBuilder line = new StringBuilder();
						if (!player.DropFlag && !player.Disqualified) {
							if ((position + 1 & 1) == 0) {
								line.Append(greyRow);
							} else {
								line.Append(whiteRow);
							}
							if (previous == null || previous.GrandMeleePoints > player.GrandMeleePoints) {
								rank = position + 1;
							}
							previous = player;
							line.AppendFormat(centerCell, rank.ToString());
							string name = HttpUtility.HtmlEncode(player.FitName(200).Trim());
							// Points are written before the name, matching the header order of
							// rank, points, player.
							line.AppendFormat(centerCell, player.GrandMeleePoints);
							line.AppendFormat(nameCell, name);
							position++;
							line.Append("\t</TR>\r\n");
							page.Append(line.ToString());
						}
					}
					page.Append("</TABLE>\r\n");
					page.Append(GenerateHtmlClose());
					fileName = strDirectory + "\\mnts_grand_melee.html";
					try {
						writer = File.CreateText(fileName);
						writer.Write(page.ToString());
						writer.Close();
					} catch (Exception) {
					}
				}

				// The team roster page builds its own minimal HTML head instead of using
				// GenerateHTMLHead, so it carries no charset meta tag.
				if (Globals.CurTournament.IsTeamEvent) {
					tournament.LoadTeams();
					StringBuilder page = new StringBuilder();
					page.AppendFormat("<html><head><title>{0}</title></head><body>\r\n", HttpUtility.HtmlEncode(tournament.TournamentName));
					page.Append("<TABLE WIDTH=\"100%\" CELLPADDING=\"3\" CELLSPACING=\"1\" BORDER=\"0\">\r\n");
					foreach (TeamClass team in tournament.Teams) {
						page.AppendFormat("<TR><TD><B>{0}</B></TD></TR>\r\n", HttpUtility.HtmlEncode(team.Name));
						for (int seat = 0; seat < team.PlayerCount; seat++) {
							PlayerClass member = team.GetPlayer(seat);
							page.AppendFormat("<TR><TD>{0}</TD></TR>\r\n", HttpUtility.HtmlEncode(member.ToString()));
						}
					}
					page.Append("</TABLE></BODY></HTML>\r\n");
					fileName = strDirectory + "\\mnts_team_members.html";
					try {
						writer = File.CreateText(fileName);
						writer.Write(page.ToString());
						writer.Close();
					} catch (Exception) {
					}
				}
				// Reached even when individual page writes failed, because those errors are
				// swallowed above.
				success = true;
				return success;
			}

			/// <summary>
			/// Encodes the title here, so callers pass plain text. The UTF-8 meta tag matches
			/// File.CreateText, which writes UTF-8.
			/// </summary>
			private string GenerateHTMLHead(string strTitle)
			{
				StringBuilder head = new StringBuilder();
				head.Append("<HTML>\r\n");
				head.Append("<HEAD>\r\n");
				head.Append("\t<META http-equiv=Content-Type content=\"text/html; charset=UTF-8\">\r\n");
				head.Append("\t<TITLE>" + HttpUtility.HtmlEncode(strTitle) + "</TITLE>\r\n");
				head.Append("</HEAD>\r\n\r\n");
				head.Append("<BODY BGCOLOR=\"#FFFFFF\">\r\n");
				return head.ToString();
			}

			/// <summary>
			/// Closes only BODY and HTML; callers append the closing TABLE tag first.
			/// </summary>
			private string GenerateHtmlClose()
			{
				StringBuilder close = new StringBuilder();
				close.Append("</BODY>\r\n");
				close.Append("</HTML>");
				return close.ToString();
			}
		}
	}
}
