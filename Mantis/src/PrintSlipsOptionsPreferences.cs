/*
 * Holds the choices for printing slips. Each kind of printout has an on/off flag and a copy count,
 * and result slips also have a table range and extra options. An announcement text is stored as
 * well. Of all the flags, only the sheetcutter flag starts on.
 */
using System;

namespace Mantis
{
	/// <summary>
	/// Summary description for PrintSlipsOptionsPreferences.
	/// </summary>
	public class PrintSlipsOptionsPreferences
	{
		public Boolean standings = false;
		public int standings_qty = 1;
		public Boolean standings_includedrops = false;
		public Boolean pairingsbyplayer = false;
		public int pairingsbyplayer_qty = 1;

		public Boolean pairingsbytable = false;
		public int pairingsbytable_qty = 1;

		public Boolean pairingsbypod = false;
		public int pairingsbypod_qty = 1;

		public Boolean resultslips = false;
		public int resultslips_qty = 1;
		public Boolean resultslips_tablerange = false;
		public int resultslips_table_start = 1;
		public int resultslips_table_stop = 1;
		public Boolean resultslips_sheetcutter = true;
		public Boolean resultslips_judgesignature = false;

		public string announcement = "";
	}
}
