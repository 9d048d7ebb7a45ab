/*
 * Writes a downloaded set of players into the GlobalPlayer table on a worker thread, inserting
 * unknown IDs and updating known ones. A named mutex wraps each lookup-and-write pair and the
 * later control-table update, so other holders of the same mutex name cannot interleave writes.
 * After the rows, it raises the stored UplinkDate control value to the newest player date and
 * passes the dataset's completion message to the callback. A set cancel flag ends the loop early
 * and skips both steps, while a failed player is logged and the loop moves on.
 */
using System;
using System.Data;
using System.Threading;
using System.Globalization;

namespace Mantis
{
	/// <summary>
	/// Receives the completion message text read from the dataset's "extra" table.
	/// </summary>
	public delegate void DownloadedPlayersAddedCallback(string output);

	public class ProcessPlayerDataThread
	{
		WebReference1.datasetResponse data;
		DownloadedPlayersAddedCallback callback;
		/// <summary>
		/// Named, so every Mutex opened under this name, in this or another process, shares the
		/// same lock.
		/// </summary>
		private Mutex mutex_database_writing = new Mutex(false, "mantis_db_writing_mutex");

		public ProcessPlayerDataThread(WebReference1.datasetResponse data, DownloadedPlayersAddedCallback callback)
		{
			this.data = data;
			this.callback = callback;
		}

		/// <summary>
		/// Thread entry point with no arguments; the dataset and callback come from the
		/// constructor.
		/// </summary>
		public void ThreadProc()
		{
			Error e = new Error();
			try
			{
				DataSet ods = data.ds;

				// handle players data
				int nDownloaded = 0;
				// Reused for every row; index 0 is the player ID and 1 to 3 fill the {1} to {3}
				// placeholders of the SQL formats below.
				string[] fields = new string[4];
				string sql;
				foreach (DataRow row in ods.Tables["players"].Rows)
				{
					// check for user cancel
					if (Globals.player_download_canceled)
						return;

					// load up the values
					fields[0] = Globals.DBOut(row["ude_id"]);
					fields[1] = Globals.DBOut(row["firstname"], Globals.CONST.DBLEN.Player.FirstName);
					fields[2] = Globals.DBOut(row["lastname"], Globals.CONST.DBLEN.Player.FirstName);
					fields[3] = Globals.DBOut(row["zip"], Globals.CONST.DBLEN.Player.FirstName);

					// put in a place holder for the database empty fields
					if (fields[1] == "") fields[1] = " ";
					if (fields[2] == "") fields[2] = " ";
					if (fields[3] == "") fields[3] = " ";

					try
					{
						// Incremented before the write, so rows whose write fails are counted too.
						nDownloaded++;
						sql = string.Format("Select * from GlobalPlayer where PlayerID = '{0}'", fields[0]);
						
						// lock access to SQL
						mutex_database_writing.WaitOne();

						// check if exists...if not insert
						if (Globals.DBT.load_records(sql) == 0)
							sql = string.Format("INSERT INTO GlobalPlayer (PlayerID, NameFirst, NameLast, Zip) VALUES ('{0}', '{1}', '{2}', '{3}')", fields);
						else
							sql = string.Format("Update GlobalPlayer set NameFirst = '{1}', NameLast = '{2}', Zip = '{3}' WHERE PlayerID = '{0}'", fields);

						// done with query so close it
						Globals.DBT.CloseRecordSet();

						//  write it to the database
						Globals.DBT.process_SQL(sql);
					}
					catch (Exception exp)
					{
						e.WriteErrorLog(string.Format("--> ProcessPlayerDataThread.ThreadProc() player {0} not stored: {1}", fields[0], exp.Message));
					}
					finally
					{
						mutex_database_writing.ReleaseMutex();
					}

					// give up our timeslice
					Thread.Sleep(0);
				}


				// Only the first row of "extra" is read; the first date is parsed with US culture,
				// while most_recent_player must already hold a DateTime or the cast throws into
				// the outer catch.
				DateTime firstdate = Convert.ToDateTime(data.ds.Tables["extra"].Rows[0]["first_player_date"], new CultureInfo("en-US"));
				DateTime recentdate = (DateTime)data.ds.Tables["extra"].Rows[0]["most_recent_player"];
				// Packs the date as year*10000 + month*100 + day, e.g. month 12 and day 31 add
				// 1231, so a later day always gives a larger integer.
				int uplinkdate = recentdate.Year * 10000 + recentdate.Month * 100 + recentdate.Day;

				// lock access to SQL
				mutex_database_writing.WaitOne();
				try
				{
					// grab latest player check date to maintain thru opening/closing game
					int uplink = Math.Max(uplinkdate, Globals.GetControl("UplinkDate"));
					// Max keeps a later stored value from being replaced by an older download's
					// date.
					Globals.UpdateControl("UplinkDate", uplink);
				}
				finally
				{
					mutex_database_writing.ReleaseMutex();
				}
				
				// Reached only after all rows are processed and not canceled.
				string db_all_complete_message = data.ds.Tables["extra"].Rows[0]["db_update_complete_msg"].ToString();
				if (callback != null)
				{
					callback(db_all_complete_message);
				}
			}
			catch(Exception exp)
			{
				// Missing tables or bad date values end the thread here after logging, and the
				// callback is not called.
				e.WriteErrorLog(string.Format("--> ProcessPlayerDataThread.ThreadProc() Exception: {0}", exp.Message));
			}
		}
	}
}
