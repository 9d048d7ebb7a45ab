/*
 * Hands out seat numbers in random order without repeats: Init fills a pool, and each GetNext
 * draws one from it using Globals.Rnd and removes it.
 */
using System;
using System.Collections;

namespace Mantis
{
	public class RandomSeating
	{
		private ArrayList SeatList;
		private class Seat
		{
			public int num;

			public Seat(int i)
			{
				this.num = i;
			}
		}

		public RandomSeating()
		{
		}

		public void Init(int ToSeatCount, bool TwoPerSeat)
		{
			int num = 0;
			int cnt = 0;

			SeatList = new ArrayList();

			while ( cnt < ToSeatCount )
			{
				SeatList.Add(new Seat(num));
				cnt++;
				// Example: Init(5, true) fills 0, 0, 1, 1, 2; the cnt check stops an odd count
				// from adding a second seat.
				if ( TwoPerSeat && cnt < ToSeatCount )
				{
					SeatList.Add(new Seat(num));
					cnt++;
				}
				num++;
			}
		}

		public int GetNext()
		{
			int i = Globals.Rnd.Next(SeatList.Count); // not incl max
			Seat s = (Seat) SeatList[i];
			SeatList.RemoveAt(i);
			return s.num;
		}
	}
}
