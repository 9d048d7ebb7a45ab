/*
 * Holds one site address and moves it between the object and the local locations table. A caller
 * either loads a row by the local key (MantisLocationID) or by the server key (LocationID), or
 * fills the properties directly, and then calls SaveLocation. SaveLocation inserts when no row has
 * been loaded or saved yet, and otherwise updates the row matching the local key. Every string
 * setter passes its value through Globals.MaxLen with a column length limit, and all database
 * access goes through the shared Globals.DBT record set.
 */
using System;


namespace Mantis
{
	public class LocationInfo
	{
		/// <summary>
		/// Stays true until a load finds a row or a save runs. SaveLocation uses it to choose
		/// between fetching a new local key and inserting, or updating.
		/// </summary>
		private bool _new_location = true;
		private string _name = "";
		private string _address = "";
		private string _address2 = "";
		private string _city = "";
		private string _state = "";
		private string _country = "";
		private string _zip = "";
		private string _local_id = "-1";
		private string _server_id = "";
		private bool _my_location = true;

		public string name 
		{ 
			get { return _name; }
			set { _name = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}

		public string address
		{ 
			get { return _address; }
			set { _address = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}
		public string address2
		{
			get { return _address2; }
			set { _address2 = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}
		public string city 
		{ 
			get { return _city; } 
			set { _city = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}

		public string state 
		{ 
			get { return _state; } 
			set { _state = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}

		public string country 
		{ 
			get { return _country; } 
			set { _country = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationName); }
		}

		public string zip 
		{ 
			get { return _zip; }
			set { _zip = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.Zip); }
		}
		
		public string key_id 
		{ 
			get { return _local_id; }
			set { _local_id = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationID); }
		}

		public string server_id
		{
			get { return _server_id; }
			set { _server_id = Globals.MaxLen(value, Globals.CONST.DBLEN.Location.LocationID); }
		}

		public bool my_location
		{ 
			get { return _my_location; }
			set { _my_location = value; }
		}





		public LocationInfo()
		{
		}

		public void LoadFromMantisID(string MantisID)
		{
			// Set before the query so the object keeps the requested key when no row matches. In
			// that case _new_location is left unchanged, so a later save on a fresh object inserts
			// under a newly fetched key instead.
			key_id = MantisID;

			object val=null;
			// Single quotes are doubled to keep the key inside the SQL literal, and a null key
			// queries for an empty string.
			string SQLStmt = string.Format("select * from locations where MantisLocationID = '{0}'", (MantisID ?? "").Replace("'", "''"));

			if (Globals.DBT.load_records(SQLStmt) > 0)
			{
				Globals.DBT.read_field("Location_Name", ref val, "");
				name = val.ToString();
				Globals.DBT.read_field("Address1", ref val, "");
				address = val.ToString();
				Globals.DBT.read_field("Address2", ref val, "");
				address2 = val.ToString();
				Globals.DBT.read_field("City", ref val, "");
				city = val.ToString();
				Globals.DBT.read_field("State", ref val, "");
				state = val.ToString();
				Globals.DBT.read_field("zip", ref val, "");
				zip = val.ToString();
				Globals.DBT.read_field("Country", ref val, "");
				country = val.ToString();
				Globals.DBT.read_field("MantisLocationID", ref val, "-1");
				key_id = val.ToString();
				Globals.DBT.read_field("LocationID", ref val, "");
				server_id = val.ToString();
				Globals.DBT.read_field("MyLocation", ref val, true);
				my_location = Convert.ToBoolean(val);

				_new_location = false;
			}
			// Runs whether or not a row was read, releasing the shared record set.
			Globals.DBT.CloseRecordSet();
			
		}

		public void LoadFromLocationID(string LocationID)
		{
			server_id = LocationID;
			object val=null;
			string SQLStmt = string.Format("select * from locations where LocationID = '{0}'", (LocationID ?? "").Replace("'", "''"));

			if (Globals.DBT.load_records(SQLStmt) > 0)
			{
				Globals.DBT.read_field("Location_Name", ref val, "");
				name = val.ToString();
				Globals.DBT.read_field("Address1", ref val, "");
				address = val.ToString();
				Globals.DBT.read_field("Address2", ref val, "");
				address2 = val.ToString();
				Globals.DBT.read_field("City", ref val, "");
				city = val.ToString();
				Globals.DBT.read_field("State", ref val, "");
				state = val.ToString();
				Globals.DBT.read_field("zip", ref val, "");
				zip = val.ToString();
				Globals.DBT.read_field("Country", ref val, "");
				country = val.ToString();
				Globals.DBT.read_field("MantisLocationID", ref val, "-1");
				key_id = val.ToString();
				Globals.DBT.read_field("LocationID", ref val, "");
				server_id = val.ToString();
				Globals.DBT.read_field("MyLocation", ref val, true);
				my_location = Convert.ToBoolean(val);
				_new_location = false;
			}
			Globals.DBT.CloseRecordSet();
			
		}

		public void SaveLocation()
		{
			if (_new_location)
			{
				key_id = Globals.GetMantisLocationId();
			}
			
			string[] dbFields = {
									"Location_Name",
									"Address1",
									"Address2",
									"City",
									"State",
									"zip",
									"Country",
									"MantisLocationID",
									"LocationID",
									"MyLocation"
			
								};
			// Each entry must sit at the same index as its column name in dbFields. An empty name
			// is written as a single space.
			object[] values = {	name == "" ?" " : name,
								address,
								address2,
								city,
								state,
								zip,
								country,
								key_id,
								server_id,
								_my_location
							};
			
			string SQLStmt = "";
			if (_new_location)
			{
				SQLStmt = Utility.BuildInsertQuery("insert into locations ", dbFields, values);
			}
			else
			{
				// The update finds its row by MantisLocationID, so key_id must hold the key the
				// row was loaded or inserted with.
				SQLStmt = Utility.BuildUpdateQuery("Update Locations set ", dbFields, values, "MantisLocationID" );
			}
			Globals.DBT.process_SQL(SQLStmt);
			// Cleared so that a second call updates the row just inserted instead of inserting
			// again.
			_new_location = false;
		}

		public LocationInfo(string name, string address, string city, string state, string zip, string key_id)
		{
			// Trim is called on every argument, so a null argument throws. address2, country and
			// server_id keep their empty defaults, and the object still counts as new.
			this.name = name.Trim();
			this.address = address.Trim();
			this.city = city.Trim();
			this.state = state.Trim();
			this.zip = zip.Trim();
			this.key_id = key_id.Trim();
		}

		private string Left(string MyString, int length)
		{
			if (MyString == null)
			{
				return "";
			}
			// Returns at most length characters: Left("Warehouse", 4) gives "Ware", and a shorter
			// string comes back whole.
			string strReturn = MyString.Substring(0, System.Math.Min(MyString.Length,length)); 
			return strReturn;
		}
		public override string ToString()
		{
			// Each column is cut or padded to exactly 20 characters and separated by tabs, so a
			// 30-character address shows its first 20 characters.
			return string.Format("{0} \t {1} \t {2}", name.Length>20?name.Substring(0, 20):name.PadRight(20), address.Length>20?address.Substring(0, 20):address.PadRight(20), city.Length>20?city.Substring(0,20):city.PadRight(20));
		}
	}
}
