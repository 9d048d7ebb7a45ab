/*
 * Holds proxy settings and the ShowProFlags display flag, read from the Mantis/Settings registry
 * values and written back by Save. The constructor and Load both go through InitializeOptions, so
 * Load replaces any property changes that were not saved. Callers set the properties and then call
 * Save to persist them. Booleans are stored as the strings "1" and "0".
 */
using System;

namespace Mantis
{
	/// <summary>
	/// Summary description for AppOptions.
	/// </summary>
	public class AppOptions
	{
		#region Attributes
		private string mstrProxyURI = "";
		private string mstrProxyUsername = "";
		private string mstrProxyPassword = "";
		private string mstrProxyPort = "";
		private bool mboolUseProxy = false;
		private bool mboolShowProFlags = false;
		/// <summary>
		/// Built without a resource manager; here it serves only registry reads and writes.
		/// </summary>
		protected Globalize objGlobal = new Globalize();
		#endregion

		public AppOptions()
		{
			InitializeOptions();
		}

		public void Load()
		{
			InitializeOptions();
		}

		private void InitializeOptions()
		{
			mstrProxyURI = objGlobal.GetRegistryKey("Mantis", "Settings", "ProxyURI").ToString();
			mstrProxyUsername = objGlobal.GetRegistryKey("Mantis", "Settings", "ProxyUsername").ToString();
			mstrProxyPassword = objGlobal.GetRegistryKey("Mantis", "Settings", "ProxyPassword").ToString();
			mstrProxyPort = objGlobal.GetRegistryKey("Mantis", "Settings", "ProxyPort").ToString();
			// Only an exact "1" turns the flag on; any other stored value, including an empty one,
			// reads as false.
			if (objGlobal.GetRegistryKey("Mantis", "Settings", "UseProxy").ToString() == "1")
			{
				mboolUseProxy = true;
			}
			else
			{
				mboolUseProxy = false;
			}

			if (objGlobal.GetRegistryKey("Mantis", "Settings", "ShowProFlags").ToString() == "1")
			{
				mboolShowProFlags = true;
			}
			else
			{
				mboolShowProFlags = false;
			}
		}

		public void Save()
		{
			// Booleans are written as "1"/"0", matching the test in InitializeOptions.
			objGlobal.SaveRegistryKey("Mantis", "Settings", "UseProxy", mboolUseProxy ? "1" : "0");
			objGlobal.SaveRegistryKey("Mantis", "Settings", "ProxyPassword", mstrProxyPassword);
			objGlobal.SaveRegistryKey("Mantis", "Settings", "ProxyPort", mstrProxyPort);
			// The URI and username are trimmed before saving, while the password and port are
			// stored as entered.
			objGlobal.SaveRegistryKey("Mantis", "Settings", "ProxyURI", mstrProxyURI.Trim());
			objGlobal.SaveRegistryKey("Mantis", "Settings", "ProxyUsername", mstrProxyUsername.Trim());
			objGlobal.SaveRegistryKey("Mantis", "Settings", "ShowProFlags", mboolShowProFlags ? "1" : "0");
		}

		#region Properties
		public string ProxyURI
		{
			get {return mstrProxyURI;}
			set {mstrProxyURI = value;}
		}


		public string ProxyPort
		{
			get {return mstrProxyPort;}
			set {mstrProxyPort = value;}
		}

		public string ProxyUsername
		{
			get {return mstrProxyUsername;}
			set {mstrProxyUsername = value;}
		}

		public string ProxyPassword
		{
			get {return mstrProxyPassword;}
			set {mstrProxyPassword = value;}
		}

		public bool UseProxy
		{
			get {return mboolUseProxy;}
			set {mboolUseProxy = value;}
		}

		public bool ShowProFlags
		{
			get {return mboolShowProFlags;}
			set {mboolShowProFlags = value;}
		}
		#endregion
	}
}
