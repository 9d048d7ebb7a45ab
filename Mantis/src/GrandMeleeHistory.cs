/*
 * Keeps a short, newest-first history of point changes: each GrandMeleeHistoryItem pairs a player
 * with a signed change, and GrandMeleeHistoryList adds a change to the newest entry when it is for
 * the same player, otherwise puts it in front, then trims the oldest entries beyond MaxLength.
 */
using System.Collections;
using System.Text;

namespace Mantis
{
	public class GrandMeleeHistoryItem
	{
		private PlayerClass _player = null;
		private int _points = 0;

		public PlayerClass Player
		{
			get { return _player; }
		}
		public int PointsChange
		{
			get { return _points; }
			set { _points = value; }
		}

		public override string ToString()
		{
			string retval = "";
			
			if (_player != null)
			{
				// Zero and positive changes get a leading '+', and negatives keep their own '-': 3
				// gives "+3", 0 gives "+0" and -2 gives "-2".
				string point_string = string.Format("{0}{1}", (_points < 0) ? "": "+", _points);
				retval = string.Format("{0}: {1} {2}", point_string, _player.ID, _player);
			}
			return retval;
		}

		public GrandMeleeHistoryItem(PlayerClass player, int points)
		{
			_player = player;
			_points = points;
		}
	}

	public class GrandMeleeHistoryList : ArrayList
	{
		private int _max_length = 5;

		public int MaxLength
		{
			get { return _max_length; }
			set { _max_length = value; }
		}
		/// <summary>
		/// Objects whose type is not exactly GrandMeleeHistoryItem are ignored and the unchanged
		/// count is returned. Example: [A +3, B -1] plus A +2 becomes [A +5, B -1]; adding C +1
		/// then gives [C +1, A +5, B -1].
		/// </summary>
		public override int Add(object value)
		{
			if (value.GetType() != typeof(GrandMeleeHistoryItem))
				return this.Count;

			GrandMeleeHistoryItem gmhi = (GrandMeleeHistoryItem) value;

			if (this.Count > 0)
			{
				GrandMeleeHistoryItem last_entry = (GrandMeleeHistoryItem)this[0];
				if (last_entry.Player.ID == gmhi.Player.ID)
					last_entry.PointsChange += gmhi.PointsChange;
				else
					this.Insert(0, gmhi);
			}
			else
				base.Add(gmhi);

			while (Count > MaxLength) 
				RemoveAt(Count - 1);

			return Count;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GrandMeleeHistoryItem gmhi in this)
				sb.AppendFormat("{0}\r\n", gmhi.ToString());

			return sb.ToString();
		}
	}
}
