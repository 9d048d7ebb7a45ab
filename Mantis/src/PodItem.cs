/*
 * Formats a player for a list, putting the seat number in front only when the seat is nonzero and
 * DraftPod is at most 49000.
 */
namespace Mantis
{
    public class PodItem
    {
        private int seat;
        public PlayerClass player;

        public PodItem(int seat, PlayerClass player)
        {
            this.seat = seat;
            this.player = player;
        }

        public override string ToString()
        {
            // Seat 0, or DraftPod above 49000, gives "Last, First"; seat 3 otherwise gives "3 -
            // Last, First".
            if (seat == 0 || player.DraftPod > Globals.MAX_DRAFT_POD)
            {
                return string.Format("{0}, {1}", player.LastName, player.FirstName);
            }
            else
            {
                return string.Format("{0} - {1}, {2}", this.seat, player.LastName, player.FirstName);
            }
        }
    }
}
