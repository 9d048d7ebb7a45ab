/*
 * Chooses the thread culture for the user interface and serves localized strings from a
 * ResourceManager, with small helpers for reading and writing per-user and machine-wide registry
 * values. The one-argument constructor reads a hexadecimal locale id from the current user's
 * registry. When one is found it goes through the two-argument Initialize, which applies the
 * culture, writes the id back and keeps the ResourceManager in rm. When no id is stored, a
 * language selection form is shown instead. GetString depends on rm having been set by that second
 * Initialize, and returns an empty string otherwise.
 */
namespace Mantis{
	using System;
	using System.Resources;
	using System.Threading;
	using System.Data;
	using System.Globalization;
	using Microsoft.Win32;

	/// -----------------------------------------------------------------------------
	/// <summary>
	/// Globalizing Class
	/// Contains the essential functions to set the language for the user interface and
	/// to retrieve strings from a resx-based ResourceManager
	/// </summary>
	/// <remarks>
	/// May retrieve the LocaleID from the Registry, else, asks the user of the program
	/// to specify it explicitly.
	/// </remarks>
	/// -----------------------------------------------------------------------------
	public class Globalize
	{
		/// <summary>
		/// Stays null until Initialize(Resource, Language) runs, so it is still null after the
		/// parameterless constructor and after the prompt path.
		/// </summary>
		protected ResourceManager rm = null;
 
		//---------------------------------------------------------------
		// Constructors
		//---------------------------------------------------------------

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Resource"></param>
		/// <remarks>
		/// If it does not find the LocaleID in the Registry, asks the for it.
		/// Else, use the LocaleID in the Registry to determine the requested language
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public Globalize(ResourceManager Resource)
		{
 
			// The resource manager is passed through; it is only kept if a registry language is
			// found, see Initialize.
			Initialize(Resource);
        }

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Resource"></param>
		/// <param name="Language"></param>
		/// <remarks>
		/// Sets the requested LocaleID to the requested one.
		/// </remarks>
		/// -----------------------------------------------------------------------------
        public Globalize(ResourceManager Resource, string Language)
		{
			// Sets the apropriate properties, according to LocaleID
			Initialize( Resource, Language );
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// Typical constructor.
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public Globalize()
		{
		}

		#region Methods

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Sets the apropriate properties to reflect the requested LocaleID
		/// </summary>
		/// <remarks>
		/// Calls the functions that use the LocaleID.
		/// </remarks>
		/// -----------------------------------------------------------------------------
		private void Initialize(ResourceManager Resource)
		{
			// Get LocaleID from the Registry
			string mLocaleID = GetRegistryKey( "Mantis" , "Config" ,"Language" );

			// Verifies if the key was read from the Registry
			if( mLocaleID != "" )
			{
				// Any non-empty stored value is accepted here; whether it parses is checked by the
				// two-argument Initialize, which falls back to en-US.
				Initialize( Resource , mLocaleID ); 
				return;
			}

			//There was no registry value for the current language - prompt out:
			LangSelect SelFrm = new LangSelect();
			// With no stored language, the selection form is loaded and shown modally, and this
			// branch itself leaves rm unassigned.
			SelFrm.LoadLanguages();
			SelFrm.SetLangResources(true);
			SelFrm.ShowDialog();
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Validate the LocaleID requested and take the necessary actions
		/// </summary>
		/// <remarks>
		/// If the LocaleID is invalid, set it to a default value and write to the Registry.
		/// Prepares the CultureInfo and the ResourceManager.
		/// </remarks>
		/// -----------------------------------------------------------------------------
        private void Initialize(ResourceManager Resource, string Language)
		{
			try
			{
				// It's hexadecimal!
                int LangID = Int32.Parse(Language, NumberStyles.HexNumber);
				// The value is parsed as hexadecimal, so "0409" gives 0x409 = 1033, the en-US
				// locale id; an unparsable string or an id that CultureInfo rejects throws into
				// the catch below.
				Thread.CurrentThread.CurrentCulture = new CultureInfo(LangID);
				Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

				//save last used language
                SaveRegistryKey("Mantis", "Config", "Language", Language);
			}
			catch
			{
				// For any bad value the fallback is en-US, and "0409" is written back so the next
				// start reads a valid id instead of failing again.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

				//save last used language
				SaveRegistryKey("Mantis", "Config", "Language", "0409");
			}

			//This will be redundant - but it's a small price to pay for security!
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

			// Update the ResourceManager -- a Resx file!
			rm = Resource;
		}


		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Get a global string out of one of the language resources.
		/// </summary>
		/// <param name="strKey">Only a non-empty resource (ResX/String table) string or
		/// Zero-length string</param>
		/// <remarks></remarks>
		/// -----------------------------------------------------------------------------
		public string GetString( string strKey )
		{
			// Returns "" before initialization rather than throwing, so early callers get empty
			// text.
			if( rm == null )
			{
				return "";
			}
			
			// ResourceManager.GetString gives null for a key that the resources don't contain, so
			// callers can get null as well as text.
			return rm.GetString( strKey );
		}

		#endregion

		#region Registry Handling Methods


		//Read the Registry value

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Return the key value from the Registry
		/// </summary>
		/// <param name="App"></param>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <returns>returns the key value from the Registry 
		/// Returns an empty string if key doesn't exist</returns>
		/// <remarks>
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public string GetRegistryKey( string App , string section , string key )
		{
			// Same lookup with an empty string as the default, which is the value Initialize tests
			// for.
			return GetRegistryKey( App , section , key , "" );
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Return the key value from the Registry
		/// </summary>
		/// <param name="App"></param>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <param name="default_value"></param>
		/// <returns>returns the key value from the Registry
		///  Returns the supplied default value if key value doesn't exist</returns>
		/// <remarks>
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public string GetRegistryKey( string App , string section , string key , string default_value )
		{
			// The default is returned unless the application key, the section subkey and the value
			// all exist; a missing section, for example, still returns default_value.
			string mVal = default_value;
			
			//Search for existing settings, named "SOFTWARE\PRIRATOR\MANTIS",
			//	with read-only access
			RegistryKey AppKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\PRIRATOR\\" + App );
			//  If they exist, read the value
			if (AppKey != null)
			{ //  Open the settings/subkeys named "SOFTWARE\PRIRATOR\MANTIS + section"
				RegistryKey cfgkey = AppKey.OpenSubKey( section );
				if( cfgkey != null)
				{
					object objval = cfgkey.GetValue( key );
					if( objval != null )
					{
						// Any stored type is returned through ToString, so a DWORD value comes
						// back as its decimal text.
						mVal = objval.ToString();
					}
					// Each opened key is closed, in reverse order of opening.
					cfgkey.Close();
				}
				AppKey.Close ();
			}
			return mVal;
		} // End GetRegistryKey

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Return the key value from the local machine Registry
		/// </summary>
		/// <param name="path"></param>
		/// <param name="key"></param>
		/// <param name="default_value"></param>
		/// <returns></returns>
		/// -----------------------------------------------------------------------------
		public string GetLocalMachineRegKey( string path , string key , string default_value)
		{
			string val = default_value;
			try
			{
				// Reads under HKEY_LOCAL_MACHINE\SOFTWARE, where path may hold several levels
				// separated by backslashes; any exception, such as missing access rights, leaves
				// default_value as the result.
				RegistryKey Key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + path);
				if(Key != null)
				{
					object objval = Key.GetValue( key );
					if( objval != null )
					{
						val = objval.ToString();
					}
					Key.Close();
				}
			}
			catch(Exception)
			{
			}
			return val;
		}

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Purpose: Save the key value to the Registry
		/// </summary>
		/// <param name="App"></param>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <param name="val"></param>
		/// <remarks>
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public void SaveRegistryKey( string App , string section , string key , string val )
		{
			//Search for existing settings, named "SOFTWARE\PRIRATOR\" + App,
			//	with write access
			RegistryKey AppKey = Registry.CurrentUser.OpenSubKey( "SOFTWARE\\PRIRATOR\\" + App , true );
			
			//  If they don't exist, create those settings/subkeys
			if( AppKey == null )
			{
				// CreateSubKey opens the key if present and creates it otherwise, with write
				// access; a null result ends the save silently.
				AppKey = Registry.CurrentUser.CreateSubKey( "SOFTWARE\\PRIRATOR\\" + App );
				if( AppKey == null )
				{
					return;
				}
			}

			// The section is opened writable first and is built level by level only when it is
			// absent.
			RegistryKey cfgkey = AppKey.OpenSubKey( section , true );
			if( cfgkey == null )
			{
				string subkey = "";

				// Each non-empty segment extends the path and is created in turn: section
				// "Config\Sub" creates "Config" and then "Config\Sub". TrimStart drops the leading
				// backslash left by the first Format, and empty segments from doubled backslashes
				// are skipped. The last level created receives the value.
				foreach( string sk in section.Split( '\\' ) )
				{
					if( sk.Length > 0 )
					{
						subkey = string.Format( "{0}\\{1}" , subkey , sk ).TrimStart( '\\' );
						cfgkey = AppKey.CreateSubKey( subkey );
						// A level that can't be created closes the application key and returns
						// without writing.
						if( cfgkey == null )
						{
							AppKey.Close();
							return;
						}
					}
				}
			}

			// Writes a string value, replacing any earlier value with the same name.
			cfgkey.SetValue( key , val );
			cfgkey.Close();
			AppKey.Close();

			return;
		} // End SaveRegistryKey

		/// -----------------------------------------------------------------------------
		/// <summary>
		/// Sets the given key value in the local machine registry.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="key"></param>
		/// <param name="val"></param>
		/// <remarks>
		/// </remarks>
		/// -----------------------------------------------------------------------------
		public void SetLocalMachineRegKey( string path , string key , string val )
		{
			try
			{
				// Opens HKEY_LOCAL_MACHINE\SOFTWARE writable, which usually needs administrative
				// rights; any exception, including a denied open, is swallowed by the catch and
				// nothing is written.
				RegistryKey appKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true);
				RegistryKey cfgkey = null;
				string subkey = "";

				// Same level-by-level creation as SaveRegistryKey, but the value goes to whatever
				// key the last non-empty segment produced; a path with no segments leaves cfgkey
				// null and writes nothing.
				foreach( string sk in path.Split( '\\' ) )
				{
					if( sk.Length > 0 )
					{
						subkey = string.Format( "{0}\\{1}" , subkey , sk ).TrimStart( '\\' );
						cfgkey = appKey.CreateSubKey(subkey);
					}

				}
				if(cfgkey != null)
				{
					cfgkey.SetValue( key , val );
					cfgkey.Close();
				}
				appKey.Close();
				return;
			}
			catch(Exception)
			{
				return;
			}
		}

		#endregion
	} // class
}
