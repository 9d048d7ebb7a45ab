/*
 * Holds a player's ID, names, faction, honor and amateur flag, keeps a cached display string in
 * step with them, and loads or saves players through Globals.DBT. Each setter that changes a value
 * rebuilds display_name through SetDisplayName, which ToString returns. Load reads the local
 * Player table first and falls back to GlobalPlayer; LoadAllPlayers gathers local player IDs first
 * and then calls Load for each. CompareTo and the nested comparers order players by last name,
 * then first name, then ID.
 */
using System;
using DBTools;
using System.Collections;

namespace Mantis
{
	public class simplePlayerInfo : IComparable
	{
		#region Private Members
		private string _ude = "";
		private string _fname = "";
		private string _lname = "";
		private string display_name = "";
		private string _faction = "";
		private int _honor = 0;
		private bool _amateur = true;
		#endregion

		#region Public Members
		public bool local_player = true;
		public DateTime birthdate = DateTime.MinValue;
		#endregion

		#region IComparable Members
		/// <summary>
		/// A null or foreign object fails the is-test and reaches the ArgumentException.
		/// String.CompareTo uses the current culture, so ordering can differ between machines.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is simplePlayerInfo)
			{
				simplePlayerInfo sp = (simplePlayerInfo) obj;
				
				if (lastname == sp.lastname)
				{
					if (firstname == sp.firstname)
						return ude.CompareTo(sp.ude);
					else
						return firstname.CompareTo(sp.firstname);
				}
				else
					return lastname.CompareTo(sp.lastname);
			}

			throw new ArgumentException("object is not a simplePlayerInfo");
		}
		#endregion

		#region Public Properties
		public string firstname 
		{
			get { return _fname; }
			set
			{
				if (_fname != value)
				{
					_fname = value;
					SetDisplayName();
				}
			}
		}

		public string lastname 
		{
			get { return _lname; }
			set
			{
				if (_lname != value)
				{
					_lname = value;
					SetDisplayName();
				}
			}
		}

		public string ude 
		{
			get { return _ude; }
			set
			{
				// The test compares the raw value before upper-casing, so setting "ab" while "AB"
				// is stored still reassigns and rebuilds the display name.
				if (_ude != value)
				{
					_ude = value.ToUpper();
					SetDisplayName();
				}
			}
		}

		public bool amateur 
		{
			get { return _amateur; }
			set
			{
				if (_amateur != value)
				{
					_amateur = value;
					SetDisplayName();
				}
			}
		}


		public bool pro 
		{
			get { return !amateur; }
		}

		public string faction 
		{
			get { return _faction; }
			set 
			{
				if (faction != value)
				{
					_faction = value;
					SetDisplayName();
				}
			}
		}

		public int honor 
		{
			get { return _honor; }
			set
			{
				if (_honor != value)
				{
					_honor = value;
					SetDisplayName();
				}
				return;
			}
		}
		#endregion

		#region Constructors
		public simplePlayerInfo(string ude, string first, string last) : this(ude, first, last, true)
		{}
		
		public simplePlayerInfo(string ude) :  this(ude, "", "")
		{}
		
		/// <summary>
		/// faction is assigned after the chained constructor, so the display name is rebuilt a
		/// second time, now including the faction.
		/// </summary>
		public simplePlayerInfo(PlayerClass pc) : this(pc.ID, pc.FirstName, pc.LastName, pc.Amateur, 0)
		{
			faction = pc.Faction;
		}
		#endregion

		#region Constructor helpers
		public simplePlayerInfo(string ude, string first, string last, bool amateur) : this(ude, first, last, amateur, 0)
		{}

		/// <summary>
		/// Each assignment goes through its property setter, so display_name is rebuilt as each
		/// value changes; ude is upper-cased here and again in the setter, and a null ude throws
		/// NullReferenceException.
		/// </summary>
		public simplePlayerInfo(string ude, string first, string last, bool amateur, int honor_rating)
		{
			this.ude = ude.ToUpper();
			firstname = first;
			lastname = last;
			this.amateur = amateur;
			honor = honor_rating;
		}
		#endregion
		
		#region ToString
		public override string ToString()
		{
			return display_name;
		}
		#endregion

		#region Database management functions
		public bool SaveToDatabase()
		{
			// Query for record
			string query = string.Format("select namefirst from player where playerid = '{0}'", Globals.DBOut(ude));
			string sql = "";

			try
			{
				var count = Globals.DBT.load_records(query);

				var isLocal = (local_player) ? 1 : 0;
				var isAmateur = (amateur) ? 1 : 0;
				
				// The existence check is finished with the count, so its recordset is closed
				// before the update or insert runs on the same connection.
				Globals.DBT.CloseRecordSet();

				// The array positions match the {0} to {6} placeholders in both statements;
				// faction is not among the saved fields.
				object[] fields_to_record = new object[] {Globals.DBOut(ude), Globals.DBOut(firstname), Globals.DBOut(lastname), 
														   isLocal, isAmateur, Utility.ConvertToShortDateTimeString(birthdate), _honor};
				// Update Player on DB if available
				if (count > 0)
				{
					sql = string.Format("update player set namefirst = '{1}', namelast = '{2}', IsLocal = {3}, Amateur = {4}, birthdate = '{5}', honor={6} where playerid = '{0}'",
										fields_to_record);
				}
				// Otherwise add a new player
				else
				{
					sql = string.Format("insert into player (playerid, namefirst, namelast, IsLocal, Amateur, birthdate, honor) values ('{0}', '{1}', '{2}', {3}, {4}, '{5}', {6})",
						fields_to_record);
				}

				Globals.DBT.process_SQL(sql);

				return true;
			}
			catch (Exception)
			{
				// Any failure, from the query, the conversion or the write, gives false rather
				// than an exception.
				return false;
			}
		}

		/// <summary>
		/// Returns null when neither the Player nor the GlobalPlayer table has the ID; the created
		/// object's ude is upper-cased by its constructor.
		/// </summary>
		public static simplePlayerInfo Load(string ude_number)
		{
			object obj = null;
			simplePlayerInfo sp = null;

			string query1 = string.Format("Select NameFirst, NameLast, Amateur, Birthdate, IsLocal, Honor from Player where PlayerID = '{0}'", Globals.DBOut(ude_number));
			if (Globals.DBT.load_records(query1) > 0)
			{
				sp = new simplePlayerInfo(ude_number);
				Globals.DBT.read_field("IsLocal",ref obj, "0");
				sp.local_player = Utility.ConvertToInt(obj) == 1;
                Globals.DBT.read_field("NameFirst", ref obj, "");
				sp.firstname = obj.ToString();
                Globals.DBT.read_field("NameLast", ref obj, "");
				sp.lastname = obj.ToString();
                Globals.DBT.read_field("Amateur", ref obj, 1);
				sp.amateur = Utility.ConvertToInt(obj,1) == 1;
                Globals.DBT.read_field("Birthdate", ref obj, DateTime.MinValue);
				sp.birthdate = Utility.ConvertToDateTime(obj, DateTime.MinValue);
                Globals.DBT.read_field("Honor", ref obj, 0);
				sp.honor = Utility.ConvertToInt(obj);
			}
			else
			{
				// The first query's recordset is closed before the GlobalPlayer query is opened on
				// the same Globals.DBT.
				Globals.DBT.CloseRecordSet();

				// This may be a world player
				query1 = string.Format("Select NameFirst,NameLast from GlobalPlayer where PlayerID = '{0}'", Globals.DBOut(ude_number));
				if (Globals.DBT.load_records(query1) != 0)
				{
					sp = new simplePlayerInfo(ude_number);
					// GlobalPlayer supplies only names, so amateur keeps its default true and
					// birthdate, honor and faction keep their defaults.
					sp.local_player = false;
					Globals.DBT.read_field("NameFirst", ref obj, "");
					sp.firstname = obj.ToString();
					Globals.DBT.read_field("NameLast", ref obj, "");
					sp.lastname = obj.ToString();
				}
			}

			// Closes whichever recordset was opened last, on both the found and not-found paths.
			Globals.DBT.CloseRecordSet();

			return sp;
		}
		#endregion

		#region Largely static functions
		public static ArrayList LoadAllPlayers()
		{
			ArrayList retval = new ArrayList();

			// IDs are collected into temp and the recordset is closed before any Load call,
			// because Load runs its own queries through the same Globals.DBT.
			ArrayList temp = new ArrayList();
			string query = "SELECT PlayerID FROM Player WHERE IsLocal = 1 AND PlayerID <> 'BYE' ORDER by NameLast, NameFirst, PlayerID";
			// Load all local players
			var count = Globals.DBT.load_records(query);

			if (count > 0)
			{
				object obj = null;
				for (int i = 0; i < count; i++)
				{
					Globals.DBT.read_field("PlayerID", ref obj, "");
					temp.Add(obj.ToString());
					Globals.DBT.next_record();
				}
			}

			Globals.DBT.CloseRecordSet();

			// Players come back in the query's last-name, first-name, ID order, keeping only IDs
			// that Globals.PID.IsValidPid accepts.
			foreach (string s in temp)
			{
				if (Globals.PID.IsValidPid(s))
				{
					retval.Add(Load(s));
				}
			}

			return retval;
		}
		#endregion

		#region Sorting functions
		/// <summary>
		/// Sort classes
		/// </summary>
		public class IComparerLastName : IComparer
		{
			/// <summary>
			/// A non-simplePlayerInfo argument throws InvalidCastException here, outside the try in
			/// the typed overload.
			/// </summary>
			public int Compare(object o_1, object o_2)
			{
				simplePlayerInfo p1 = (simplePlayerInfo)o_1;
				simplePlayerInfo p2 = (simplePlayerInfo)o_2;
				return Compare(p1,p2);
			}

			public int Compare(simplePlayerInfo p1, simplePlayerInfo p2)
			{
				try
				{
					// CompareName catches its own exceptions, so this catch only matters if an
					// ArgumentException escapes it.
					return p1.CompareName(p2);
				}
				catch (ArgumentException e)
				{
					string err = e.Message;
				}

				return 0;
			}
		}

		public int CompareName(object obj)
		{
			simplePlayerInfo p2 = (simplePlayerInfo)obj;
			return CompareName(p2);
		}

		public int CompareName(simplePlayerInfo p2)
		{
			int retval = 0;

			// Any exception, such as a null p2 or null name, ends the comparison and returns the
			// last value of retval, which is 0 if the first comparison failed.
			try
			{
				retval = lastname.CompareTo(p2.lastname);

				if (retval == 0)
				{
					retval = firstname.CompareTo(p2.firstname);
					if (retval == 0)
						retval = ude.CompareTo(p2.ude);
				}
			}
			catch (Exception)
			{
			}
			return retval;
		}


		/// <summary>
		/// Sort classes
		/// </summary>
		public class IComparerUde : IComparer
		{
			public int Compare(object o_1, object o_2)
			{
				simplePlayerInfo p1 = (simplePlayerInfo)o_1;
				simplePlayerInfo p2 = (simplePlayerInfo)o_2;
				return Compare(p1,p2);
			}

			public int Compare(simplePlayerInfo p1, simplePlayerInfo p2)
			{
				try
				{
					return p1.CompareUde(p2);
				}
				catch (ArgumentException e)
				{
					string err = e.Message;
				}

				return 0;
			}
		}

		public int CompareUde(object obj)
		{
			simplePlayerInfo p2 = (simplePlayerInfo)obj;
			return CompareUde(p2);
		}

		public int CompareUde(simplePlayerInfo p2)
		{
			// No exception handling here, so a null p2 throws to the caller.
			return ude.CompareTo(p2.ude);
		}
		#endregion

		/// <summary>
		/// Formats as "ude - last, first" followed by "*" for a pro when Globals.ShowProFlag is
		/// set, then the faction and honor strings; for example ude "X1", last "L", first "F", pro
		/// shown and empty faction and honor strings give "X1 - L, F*".
		/// </summary>
		private void SetDisplayName()
		{
			string hon = Globals.FormatHonorRating(honor);
			string p = "";
			string f = Globals.FormatFaction(faction);

			if (Globals.ShowProFlag && pro)
				p = "*";

			string[] formatargs = {ude, lastname, firstname, p, f, hon };

			display_name = string.Format("{0} - {1}, {2}{3}{4}{5}", formatargs);
		}
	}
}
