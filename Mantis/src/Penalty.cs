using System;

namespace Mantis
{		
	/// <summary>
	/// Store all the data associated with a penalty.
	/// </summary>
	[Serializable]
	public class Penalty
	{
		public int		penalty_id;
		public int		tourn_id;
		public int		round;
		public int		sanctioning_id;
		public string	player_ude;		// member_id of the player the penalty is for.
		public string	judge_ude;		// member_id of the judge issuing the penalty.
		public int		infraction_id;
		public int		penalty_type_id;	// match loss, positive points, negative points, other
		public string	penalty_note;
		public DateTime penalty_date;

		/// <summary>
		/// A new penalty: penalty_id -1 makes Save insert it and Delete leave the table alone.
		/// </summary>
		public Penalty()
		{
			penalty_id = -1;
		}

		public Penalty(Penalty source)
		{
			Copy(source);
		}

		public void Copy(Penalty source)
		{
			penalty_id		= source.penalty_id;
			tourn_id		= source.tourn_id;
			round			= source.round;
			sanctioning_id  = source.sanctioning_id;	
			player_ude		= source.player_ude;		
			judge_ude		= source.judge_ude;		
			infraction_id	= source.infraction_id;	
			penalty_type_id = source.penalty_type_id;	
			penalty_note	= source.penalty_note;		
			penalty_date	= source.penalty_date;
		}
		  
		
		public bool Save()
		{	
			object[] data = { // converts the fields to an array of objects, and adds a date_created

								tourn_id,				// tournament_id
					            round,					// active_round
					            sanctioning_id,			// sanctioning_id
								player_ude == null ? null : player_ude.Replace("'", "''"),				// player_id
								FormatJudgeId(judge_ude),				// judge_id
								infraction_id,			// infraction_id
								penalty_type_id,		// penalty_type_id
					            penalty_note.ToString().Replace("'", "''"),			// penalty_note
								DateTime.Now			// penalty_date
							};

			System.Text.StringBuilder sql = new System.Text.StringBuilder();
			// this is an update
			if(penalty_id != -1)
			{
				sql.Append("UPDATE penalty");
				sql.Append(string.Format(" SET tournament_id = {0}, active_round = {1}, sanctioning_id = {2}, player_id = '{3}', judge_id = {4}, infraction_id = {5}, penalty_type_id = {6}, penalty_note = '{7}', penalty_date = '{8}'", data));
				sql.Append(string.Format(" WHERE penalty_id = {0}", penalty_id.ToString()));
			}
			else // this is an insert.
			{
				sql.Append("INSERT INTO penalty (tournament_id, active_round, sanctioning_id, player_id, judge_id, infraction_id, penalty_type_id, penalty_note, penalty_date) VALUES");
				sql.Append(string.Format("({0},{1},{2},'{3}',{4},{5},{6},'{7}','{8}')", data));
			}
			

			Globals.DBT.process_SQL(sql.ToString());

			return true;
		}

		private static string FormatJudgeId(string value)
		{
			if(value == null)
				return "NULL";
			long number;
			if(long.TryParse(value.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
				return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return "'" + value.Replace("'", "''") + "'";
		}

		public bool Delete()
		{
			if(penalty_id != -1)
			{
				string sql = string.Format("DELETE FROM penalty WHERE penalty.penalty_id = {0}", penalty_id);

				Globals.DBT.process_SQL(sql);
				return true;
			}
			return false;
		}
	}
}
