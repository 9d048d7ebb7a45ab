/*
 * Run first when the main window loads: checks that the database holds data of the version this
 * program reads and writes, the newest of the data file versions in Globals. The version is the
 * Config table's Version key. Any other version stops the program before it touches the data.
 */
namespace Mantis
{
	using System;
	using System.Windows.Forms;

	public class VerControl
	{
		public void CheckVersion()
		{
			string version = Globals.GetConfig("Version");
			if (version == Globals.VERSION_3_0_30)
				return;

			MessageBox.Show(String.Format("The database holds data of version {0}; this program needs version {1}.",
				version, Globals.VERSION_3_0_30), "Mantis", MessageBoxButtons.OK, MessageBoxIcon.Error);
			Environment.Exit(1);
		}
	}
}
