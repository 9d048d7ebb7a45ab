/*
 * Encrypts strings with DES under one fixed key and IV held in static fields and returns Base64,
 * so Decrypt reverses Encrypt. EncryptUserId builds one tagged line from the user name, primary
 * screen size, OS platform, the first CPU's registry name and the current culture, then passes it
 * through Encrypt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Globalization;
using Microsoft.Win32;

namespace Mantis
{
	public class Security
	{
		public Security()
		{}

		static private byte[]  KEY_64 = {0x01,0x23,0x45,0x67,0x89,0xAB,0xCD,0xEF};
		static private byte[]  IV_64  = {0x10,0x32,0x54,0x76,0x98,0xBA,0xDC,0xFE};

		static public string DB_PASSWORD { get { return "DB_PASSWORD_PLACEHOLDER"; } }

		static public string Encrypt(string source)
		{
			// Encrypt
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			MemoryStream ms = new MemoryStream();
			CryptoStream encStream = new CryptoStream(ms, DES.CreateEncryptor(KEY_64, IV_64), CryptoStreamMode.Write);
			StreamWriter sw = new StreamWriter(encStream);
			sw.Write(source);
			sw.Flush();
			// FlushFinalBlock writes the padded last block; without it the tail of the text would
			// be missing from ms.
			encStream.FlushFinalBlock();
			ms.Flush();
			// GetBuffer can be longer than the data written, so only ms.Length bytes are encoded.
			return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length);
		}

		static public string EncryptUserId(string username)
		{
			// Stays "n/a" when the key or value is missing or the registry read throws.
			string sCpu="n/a";
			try
			{
				RegistryKey rk = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
				if (rk!=null)
				{
					object o = rk.GetValue("ProcessorNameString");
					if (o!=null) sCpu=o.ToString();
					rk.Close();
				}
			}
			catch (Exception)
			{}
			string s = string.Format("id=[{0}] sw=[{1}] sh=[{2}] v=[{3}] p=[{4}] lx=[{5}]", username, SystemInformation.PrimaryMonitorSize.Width, SystemInformation.PrimaryMonitorSize.Height, Environment.OSVersion.Platform, sCpu, CultureInfo.CurrentCulture.Name);
			return Encrypt(s);
		}

		static public string Decrypt(string source)
		{
			// Decrypt
			DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
			byte[] decodo = Convert.FromBase64String(source);
			MemoryStream ms = new MemoryStream(decodo);
			CryptoStream decStream = new CryptoStream(ms, DES.CreateDecryptor(KEY_64, IV_64), CryptoStreamMode.Read);
			StreamReader sr = new StreamReader(decStream);
			// A string that isn't valid Base64 makes FromBase64String throw before any decryption.
			return sr.ReadToEnd();
		}
	}
}
