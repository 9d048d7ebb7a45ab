/*
 * Stand-in for the tournament data interchange web service (the sanctioning service) that Mantis's data
 * uplink (UplinkForm) calls through its SOAP client WebReference1.UDETournamentDataInterchange. That
 * service is an outside server that can't be had here.
 *
 * A small HTTP server on loopback. It answers each SOAP call the program makes in the document/literal
 * wrapped form that Reference.cs's attributes declare: the request and response namespace below, the
 * <Method>Response element holding <Method>Result, stringResponse/datasetResponse as their public fields,
 * DataSets as schema plus diffgram. Its data are small tab-separated files in its folder (lines starting
 * with # say what they hold, the first other line names the columns); what is posted (locations, sanctions, tournament results) is written there too.
 * It signs in only the user that service.txt names, and never offers a program update.
 *
 * Start: mono stubs/UplinkService/bin/Debug/net48/UplinkService.exe [data folder, default UplinkData beside it]
 */
namespace UplinkService
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Net;
	using System.Text;
	using System.Threading;
	using System.Xml;
	using System.Xml.Serialization;

	public class Service
	{
		// Request and response namespace of every operation (Reference.cs, SoapDocumentMethodAttribute)
		const string Ns = "http://webservices.priratorentertainment.com/";
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly CultureInfo us = new CultureInfo("en-US");

		readonly string folder;
		readonly Dictionary<string, string> settings;
		readonly HttpListener listener = new HttpListener();
		readonly HashSet<string> tickets = new HashSet<string>();
		public readonly string Url;

		/// <summary>Reads service.txt in the folder; url overrides its address (e.g. a free port).</summary>
		public Service(string folder, string url = null)
		{
			this.folder = folder;
			settings = File.ReadAllLines(Path.Combine(folder, "service.txt")).Where(l => l.Contains("=") && !l.StartsWith("#"))
				.ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
			Url = url ?? settings["url"];
			listener.Prefixes.Add(Url);
		}

		public static void Main(string[] args)
		{
			Service service = new Service(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UplinkData"));
			service.Start();
			Console.WriteLine("Uplink service stand-in on {0}, data in {1}", service.Url, service.folder);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while (true)
				{
					HttpListenerContext c;
					try { c = listener.GetContext(); }
					catch (Exception) { return; }
					ThreadPool.QueueUserWorkItem(_ => Answer(c));
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Answer(HttpListenerContext c)
		{
			byte[] body;
			c.Response.ContentType = "text/xml; charset=utf-8";
			try
			{
				lock (tickets)
				{
					if (c.Request.HttpMethod == "GET")
					{
						// the document package handed out by address: download/<name>.zip holds the files of download/<name>
						string files = Path.Combine(folder, "download", Path.GetFileNameWithoutExtension(c.Request.Url.AbsolutePath));
						MemoryStream zip = new MemoryStream();
						using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
							foreach (string file in Directory.GetFiles(files))
								archive.CreateEntryFromFile(file, Path.GetFileName(file));
						body = zip.ToArray();
						c.Response.ContentType = "application/zip";
					}
					else
					{
						XmlDocument request = new XmlDocument();
						request.Load(c.Request.InputStream);
						body = Encoding.UTF8.GetBytes(Envelope((XmlElement)request.SelectSingleNode("//*[local-name()='Body']/*")));
					}
				}
			}
			catch (Exception e)
			{
				c.Response.StatusCode = c.Request.HttpMethod == "GET" ? 404 : 500;
				body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
					+ System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
			}
			c.Response.ContentLength64 = body.Length;
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		}

		string Envelope(XmlElement call)
		{
			object result = Result(call.LocalName, call);
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteStartElement("soap", "Body", SoapNs);
				w.WriteStartElement(call.LocalName + "Response", Ns);
				w.WriteStartElement(call.LocalName + "Result", Ns);
				Reply reply = result as Reply;
				if (reply == null)
					Write(w, result);
				else
				{
					w.WriteElementString("intStatusCode", Ns, reply.Code.ToString());
					w.WriteElementString("strStatusMessage", Ns, reply.Message);
					w.WriteStartElement(reply.Value is DataSet ? "ds" : "strReturnValue", Ns);
					Write(w, reply.Value);
					w.WriteEndElement();
				}
				w.WriteEndDocument();
			}
			return sb.ToString();
		}

		static void Write(XmlWriter w, object value)
		{
			if (value is DataSet)
				((IXmlSerializable)value).WriteXml(w);
			else if (value is bool)
				w.WriteString((bool)value ? "true" : "false");
			else
				w.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		/// <summary>stringResponse or datasetResponse (Reference.cs): status code, message, value.</summary>
		class Reply
		{
			public int Code;
			public string Message;
			public object Value;
			public Reply(int code, string message, object value) { Code = code; Message = message; Value = value; }
		}

		object Result(string method, XmlElement call)
		{
			switch (method)
			{
				case "WS_AuthenticateUser":
					XmlElement login = Part(call, "login");
					if (Arg(login, "username") != settings["user"] || Arg(login, "password") != settings["password"])
						return new Reply(1, "Sign-in refused: unknown username or wrong password.", "");
					string ticket = Guid.NewGuid().ToString("N");
					tickets.Add(ticket);
					// 0: signed in, no program update (3 would require one, 5 offer one)
					return new Reply(0, "Signed in as " + settings["user"] + ".", ticket);
				case "WS_UpdateMantis":
				case "WS_UpdateMantisEx":
					// "instructions": the address of the document package; no program update is offered ("update")
					return Arg(call, "strKeyName") == "instructions" ? new Uri(new Uri(Url), "download/" + settings["documents"]).ToString() : "";
			}
			if (!tickets.Contains(Arg(call, "authticket") ?? ""))
				throw new Exception("Not signed in: unknown authentication ticket.");
			switch (method)
			{
				case "WS_SanctionTournament":
					XmlElement td = Part(call, "td");
					string sid = NextId("sanctions.txt", 1000000000);
					DataRow game = Table("games.txt", "g").Rows.Cast<DataRow>().FirstOrDefault(r => r["upload_id"].ToString() == Arg(td, "game_id"));
					Append("sanctions.txt", sid, Arg(td, "to_ude_num"), Arg(td, "tournament_name"), Arg(td, "location_id"),
						game == null ? "" : game["mantis_code"].ToString(), Arg(td, "format_id"), Arg(td, "date_held"),
						Arg(td, "start_time"), Arg(td, "premiere_level") ?? "1", Arg(td, "weight") ?? "1");
					if (Arg(td, "head_judge_ude_num") != "0")
						Append("judges.txt", sid, Arg(td, "head_judge_ude_num"), "1");
					return new Reply(0, "Tournament sanctioned: " + sid, sid);
				case "WS_GetTOSanctionedTourns":
					// sanctioned tournaments whose results have not come in yet
					DataTable tournaments = Table("sanctions.txt", "tournaments");
					foreach (DataRow row in tournaments.Rows.Cast<DataRow>().Where(r => File.Exists(Path.Combine(folder, "results", r[0] + ".xml"))).ToArray())
						tournaments.Rows.Remove(row);
					DataSet sanctions = Data(tournaments, Table("judges.txt", "judges"));
					return new Reply(0, sanctions.Tables[0].Rows.Count + " sanctioned tournaments downloaded.", sanctions);
				case "GetLocationID":
				case "WS_GetLocationID":
					XmlElement loc = Part(call, "loc");
					string lid = NextId("locations.txt", 500);
					Append("locations.txt", lid, Arg(loc, "location_name"), Arg(loc, "address1"), Arg(loc, "address2"), Arg(loc, "city"),
						Arg(loc, "state"), Arg(loc, "zip"), Arg(loc, "country"), settings["user"]);
					return method == "GetLocationID" ? (object)int.Parse(lid) : new Reply(0, "Location registered.", lid);
				case "WS_GetAllLocations":
				case "WS_GetTOsLocations":
					DataTable locations = Table("locations.txt", "ds");
					if (method == "WS_GetTOsLocations")
						foreach (DataRow row in locations.Rows.Cast<DataRow>().Where(r => r["to_id"].ToString() != settings["user"]).ToArray())
							locations.Rows.Remove(row);
					return new Reply(0, locations.Rows.Count + " locations downloaded.", Data(locations));
				case "WS_GetPlayerData":
				case "WS_GetPlayerDataEx":
					return Players(DateTime.Parse(Arg(call, "strSinceThisDate"), us), method == "WS_GetPlayerDataEx" ? int.Parse(Arg(call, "number")) : int.MaxValue);
				case "GetProPlayerList":
					return Data(Table("pros.txt", "players"));
				case "WS_GetPlayerInformation":
					return Arg(call, "key") == "honor" ? Data(Table("honor.txt", "players")) : new DataSet();
				case "WS_GetCurrentGameList":
					// the program takes the list in when the code is above 0
					DataTable games = Table("games.txt", "games");
					return new Reply(games.Rows.Count > 0 ? 1 : 0, games.Rows.Count + " games in the current game list.", Data(games));
				case "WS_PostTournamentResults":
					string results = Arg(call, "TournamentData");
					XmlDocument report = new XmlDocument();
					report.LoadXml(results);
					long id;
					string name = long.TryParse(report.DocumentElement.GetAttribute("id"), out id) ? id.ToString() : "unsanctioned_" + DateTime.Now.Ticks;
					Directory.CreateDirectory(Path.Combine(folder, "results"));
					File.WriteAllText(Path.Combine(folder, "results", name + ".xml"), results);
					return new Reply(0, "Results received.", "Results of " + report.DocumentElement.GetAttribute("name") + " received.");
				case "WS_ValidateTournamentStatus":
					DataTable status = new DataTable("reported_tournaments");
					foreach (string column in new[] { "sanctioning_id", "status", "name", "description" })
						status.Columns.Add(column);
					foreach (XmlNode node in call.SelectNodes(".//*[local-name()='diffgram']//*[local-name()='sanctioning_id']"))
					{
						bool received = File.Exists(Path.Combine(folder, "results", long.Parse(node.InnerText) + ".xml"));
						// 2: the results are in and final
						status.Rows.Add(node.InnerText, received ? "2" : "1", "",
							string.Format("Tournament {0}: {1}", node.InnerText, received ? "results received, final." : "no results received yet."));
					}
					return new Reply(0, status.Rows.Count + " reported tournaments checked.", Data(status));
				case "GetDatabaseUpdates":
					return new Reply(0, "No database updates.", new DataSet());
			}
			throw new Exception("Unknown operation: " + method);
		}

		/// <summary>Players added after the date, oldest first, at most number of them, and the "extra" row about them.</summary>
		Reply Players(DateTime since, int number)
		{
			DataTable players = Table("players.txt", "players");
			DataRow[] newer = players.Rows.Cast<DataRow>().Where(r => Added(r) > since).OrderBy(Added).ToArray();
			foreach (DataRow row in players.Rows.Cast<DataRow>().Except(newer.Take(number)).ToArray())
				players.Rows.Remove(row);
			DataTable extra = new DataTable("extra");
			extra.Columns.Add("first_player_date", typeof(DateTime));
			extra.Columns.Add("most_recent_player", typeof(DateTime));
			extra.Columns.Add("download_complete", typeof(int));
			extra.Columns.Add("db_update_complete_msg");
			extra.Rows.Add(newer.Length > 0 ? Added(newer[0]) : since, players.Rows.Count > 0 ? Added(newer[players.Rows.Count - 1]) : since,
				newer.Length <= number ? 1 : 0, players.Rows.Count + " players added to the global player list.");
			return new Reply(0, players.Rows.Count + " players downloaded.", Data(players, extra));
		}

		static DateTime Added(DataRow row)
		{
			return DateTime.Parse(row["added"].ToString(), CultureInfo.InvariantCulture);
		}

		static string Arg(XmlElement e, string name)
		{
			XmlNode n = e == null ? null : e.SelectSingleNode("*[local-name()='" + name + "']");
			return n == null ? null : n.InnerText;
		}

		static XmlElement Part(XmlElement e, string name)
		{
			return (XmlElement)e.SelectSingleNode("*[local-name()='" + name + "']");
		}

		static DataSet Data(params DataTable[] tables)
		{
			DataSet ds = new DataSet("NewDataSet");
			ds.Tables.AddRange(tables);
			return ds;
		}

		/// <summary>A tab-separated file of the folder as a table of text columns named by its first line.</summary>
		DataTable Table(string file, string name)
		{
			string[] lines = File.ReadAllLines(Path.Combine(folder, file)).Where(l => l != "" && !l.StartsWith("#")).ToArray();
			DataTable table = new DataTable(name);
			foreach (string column in lines[0].Split('\t'))
				table.Columns.Add(column);
			foreach (string line in lines.Skip(1))
				table.Rows.Add(line.Split('\t'));
			return table;
		}

		string NextId(string file, long first)
		{
			return Table(file, "t").Rows.Cast<DataRow>().Select(r => long.Parse(r[0].ToString())).Concat(new[] { first }).Max() + 1 + "";
		}

		void Append(string file, params string[] values)
		{
			File.AppendAllText(Path.Combine(folder, file), string.Join("\t", values.Select(v => (v ?? "").Replace('\t', ' ').Replace('\n', ' '))) + "\n");
		}
	}
}
