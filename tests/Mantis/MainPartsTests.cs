/*
 * Rules of the parts written for the main window's jobs: draft pods made from a player list.
 */
namespace MantisTests
{
	using System.Linq;
	using Mantis;
	using Xunit;

	public class MainPartsTests
	{
		/// <summary>
		/// Builds a list of count players in order, with IDs P1, P2 and so on and last names L1, L2
		/// and so on, so an index into playerList is the player's number less one.
		/// </summary>
		static PlayerList Players(int count)
		{
			PlayerList list = new PlayerList(0);
			for (int i = 1; i <= count; i++)
				list.AddPlayer(new PlayerClass("P" + i, "F", "L" + i));
			return list;
		}

		[Fact]
		public void DraftPodsSpreadActivePlayersEvenlyAndSetDroppedAside()
		{
			PlayerList list = Players(21);
			PlayerClass dropped = (PlayerClass)list.playerList[20];
			dropped.DropRound = 2;

			// The 20 active players are expected in three pods of 6 to 8, filled 7, 7 and 6 in
			// list order: index 6 takes seat 7 of pod 1, and index 7 opens pod 2 at seat 1.
			Assert.Equal(3, list.CreateDraftPods(6, 8));
			PlayerClass[] active = list.playerList.Cast<PlayerClass>().Take(20).ToArray();
			Assert.Equal(new[] { 7, 7, 6 }, active.GroupBy(p => p.DraftPod).Select(g => g.Count()).ToArray());
			Assert.Equal(new[] { 1, 2, 1, 7 }, new[] { active[0].DraftSeat, active[7].DraftPod, active[7].DraftSeat, active[6].DraftSeat });
			// The player with a DropRound set is left out of the pods and given pod 50000 instead.
			Assert.Equal(50000, dropped.DraftPod);
		}

		[Fact]
		public void DraftPodsRefuseACountThatNoPodSizeFits()
		{
			PlayerList list = Players(9);
			// Nine players fit neither one pod of at most 8 nor two pods of at least 6 each, which
			// would need 12, so 0 pods come back and every DraftPod stays 0.
			Assert.Equal(0, list.CreateDraftPods(6, 8));
			Assert.All(list.playerList.Cast<PlayerClass>(), p => Assert.Equal(0, p.DraftPod));
		}
	}
}
