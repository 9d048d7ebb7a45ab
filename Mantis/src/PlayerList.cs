/*
 * Keeps the tournament's players in one ArrayList, tracks the order that list is currently sorted
 * in, loads players and their earlier match results from the database, and builds each round's
 * pairings. Pair runs DoPair, which first orders players by matchpoints with random order inside
 * each level. It then tries DoStdPairing, a greedy pass that swaps players out of existing
 * matchups and digs to lower matchpoint levels, and falls back to the backtracking PairRecurse
 * when that pass returns null. PairWithPods runs the same two pairers once per draft pod and
 * interleaves the results. Pairing state lives on the players themselves (IsPaired, PairingLocked,
 * TempPairingMatchup), so ClearPairingInfo must run before each attempt.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Mantis;

namespace Mantis
{
	public partial class PlayerList
	{
		// Updated with new TB mechanism
		public static string TIEBREAKER_VERSION = "2";
		// SortOrderTypes enumerated type used to set playerList/active to
		// either none, UDE (UniqueDigitalEnrollee), LastName, Points,
		// PrintTable, PodSeat, or PodPlayTable order.
		public enum SortOrderTypes{None=0,UDE=1,LastName=2,
								   Points=3,PrintTable = 4, PodSeat=5,
								   PodPlayTable=6,Pairing=7,Random=8,Teams=9,
								   GrandMeleePoints=10};
		// incount counts the number of players in a round that are
		// still active - not dropped in a previous round.
		public int incount=0;
		// The playerList holds the entire list of players.
		public ArrayList playerList = new ArrayList();
		// Sort_Order holds a value of PlayerList.SortOrderTypes (default None)
		// that hold the current order of the playerList array list so that
		// we can avoid unnecessary sorts.
		private SortOrderTypes sort_order = SortOrderTypes.None;
		/// <summary>
		/// Set true by PairRecurse whenever it forces a rematch or gives a player a second bye;
		/// Pair clears it before pairing and reads it afterwards to decide whether to warn the
		/// user.
		/// </summary>
		private bool repairflag;
		
		// Properties
		public SortOrderTypes SortOrder
		{
			get{ return sort_order; }
		}
		
		// ReSort - resort used when people are added, scores are updated, etc.
		public void ReSort()
		{
			// The SortBy methods return at once when sort_order already names their order, so the
			// current order is saved here and sort_order is cleared, which makes the matching call
			// below really sort again.
			SortOrderTypes order = sort_order;
			
			// Set the sort order to none to force a resort.
			sort_order = SortOrderTypes.None;

			switch(order)
			{
				case SortOrderTypes.LastName:
					SortByLastName();
					break;
				case SortOrderTypes.Pairing:
					PairingSort();
					break;
				case SortOrderTypes.PodPlayTable:
					SortbyPodPlayTable();
					break;
				case SortOrderTypes.PodSeat:
					SortbyPodSeat();
					break;
				case SortOrderTypes.Points:
					SortByPoints();
					break;
				case SortOrderTypes.PrintTable:
					SortByPrintTable();
					break;
				case SortOrderTypes.Random:
					RandomSort();
					break;
				case SortOrderTypes.UDE:
					SortByUde();
					break;
				// Teams, GrandMeleePoints and None have no case, so after ReSort the list is
				// marked None and the next sort call of any kind will sort.
				default:
					order = SortOrderTypes.None;
					break;
			}

			// Set the sort order back to what it was on call.
			sort_order = order;
		}	// ReSort
		
		// Constructors - auto default required and construct with just size
		public PlayerList()
		{ }	// PlayerList
		
		public PlayerList( int length )
		{
			playerList = new ArrayList();
		}	// Playerlist
		
		// Copy constructor
		public PlayerList(PlayerList tocopy)
		{
			// Runs after the field initializers, so playerList already exists as an empty
			// ArrayList and Copy appends to it.
			Copy(tocopy);
		}

		// Copy - create a copy of the playerlist one player at a time.
		public void Copy(PlayerList tocopy)
		{
			incount = 0;

			if(tocopy.playerList != null)
			{
				// Start with a blank player list and add a copy of each
				// player.
				foreach(PlayerClass copyplayer in tocopy.playerList)
				{
					// Each entry is a new PlayerClass built from the source player, so the two
					// lists hold different player objects; AddPlayer also counts non-dropped
					// players into incount.
					AddPlayer(new PlayerClass(copyplayer));
				}	// foreach
			}	// if

			// AddPlayer marks the list unsorted, but the copies were appended in the source's
			// order, so the source's sort order still holds and is restored here.
			sort_order = tocopy.SortOrder;
		}	// Copy
		
		// Find - if found returns reference to player; else returns null.
		public PlayerClass Find( string UDE)
		{
			// have to do this sort always so if the sort order changes
			// the find can still work.
			
			if(playerList == null)
			{
				return null;
			}

			// BinarySearch only works on a list sorted by the same comparer it uses; the side
			// effect is that the list is left in UDE order, and any earlier order such as Points
			// or Pairing is lost.
			SortByUde();
			
			// The probe is a new PlayerClass built from the UDE string, compared only through the
			// UDE comparer; a negative index means no player has that UDE.
			int i = playerList.BinarySearch(new PlayerClass(UDE), new PlayerClass.PlayerClassComparerUde());
            
			if(i < 0)
			{
				return null;
			}
			else
			{
				return (PlayerClass)playerList[i];
			}

		}	// Find

		public bool RemovePlayer(PlayerClass p)
		{
			// Remove player p from the list if present.  Return true if we
			// remove the target; false otherwise.
			// have to do this sort always so if the sort order changes
			// the remove can still work.
			SortByUde();

			// Matches by UDE through the comparer, so the element removed is the list's player
			// with p's UDE even when p is a different object.
			int i = playerList.BinarySearch(p, new PlayerClass.PlayerClassComparerUde());

			if(i < 0)
			{
				return false;
			}
			else
			{
				playerList.RemoveAt(i);

				// incount only ever counted non-dropped players, so it is only decremented for
				// those.
				if(p.DropFlag == false)
				{
					incount--;
				}

				return true;
			}
		}	// Remove

		public void SortByUde()
		{
			// Early return keeps repeated Find calls cheap: once the list is in UDE order nothing
			// re-sorts it until AddPlayer, Load or another sort changes sort_order.
			if(sort_order == SortOrderTypes.UDE)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort( new PlayerClass.PlayerClassComparerUde());
			}
			
				sort_order = SortOrderTypes.UDE;
		}

		public void SortByLastName()
		{
			if(sort_order == SortOrderTypes.LastName)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerLastName());
			}
			
			sort_order=SortOrderTypes.LastName;
		}
		
		public void SortByTeam()
		{
			if(sort_order == SortOrderTypes.Teams)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerTeams());
			}
			
			sort_order = SortOrderTypes.Teams;
		}

		public void SortByPrintTable()
		{
			if(sort_order == SortOrderTypes.PrintTable)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerPrintTable());
			}
			
			sort_order = SortOrderTypes.PrintTable;
		}

		public void SortByPoints()
		{
			if(sort_order == SortOrderTypes.Points)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerRank());
			}
			
			sort_order = SortOrderTypes.Points;
		}

		// ClearPairingInfo - Make sure none of the players are "locked" to
		// a particular opponent, and make sure none of the players are
		// flagged as already "ispaired".  Should be called at the beginning
		// of every pairing attempt.
		public void ClearPairingInfo()
		{
			// Resets every player in the list, not just those of one pod; DoStdPairing and
			// DoRecPairing call this before each attempt.
			if(playerList != null)
			{
				foreach(PlayerClass p in playerList)
				{
					p.PairingLocked = false;
					p.IsPaired = false;
				}	// foreach
			}

		}	// ClearPairingInfo
		
		public void SortbyPodPlayTable()
		{
			if(sort_order == SortOrderTypes.PodPlayTable)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerPodPlayTableOrder());
			}
			
			sort_order = SortOrderTypes.PodPlayTable;
		}	// SortByPodPlayTable

		public void SortbyPodSeat()
		{
			if(sort_order == SortOrderTypes.PodSeat)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerPodSeat());
			}
			sort_order = SortOrderTypes.PodSeat;
		}	// SortByPodSeat

		public void SortbyGrandMeleePoints()
		{
			if(sort_order == SortOrderTypes.GrandMeleePoints)
			{
				return;
			}

			if(playerList != null)
			{
				playerList.Sort(new PlayerClass.PlayerClassComparerGrandMeleePoints());
			}
			sort_order = SortOrderTypes.GrandMeleePoints;
		}	// SortByGrandMeleePoints

		// Count - Returns number of players in player list arraylist
		public int Count
		{
			get
			{
				int count = 0;

				if(playerList != null)
				{
					count = playerList.Count;
				}

				return count;
			}
		}	// Count

		// Incount - Returns number of players in player list arraylist that are
		// not in the drop list.
		public int Incount
		{
			// Unlike the incount field, which AddPlayer, RemovePlayer, Copy and Load adjust by
			// DropFlag, this is recounted on every read from DropRound, where 0 counts the player
			// as still in.
			get
			{
				int count = 0;

				if(playerList != null)
				{
					foreach(PlayerClass p in playerList)
					{
						// Players dropped in earlier rounds
						// do not count.
						if(p.DropRound == 0)
						{
							count++;
						}
					}	// foreach
				}	// if

				return count;
			}
		}

		// PairWithPods(round) - returns pairingslist holding the pairings for
		// the given round, when the class is using draft pods.
		public PairingsList PairWithPods(int round)
		{
			// Pairs each draft pod separately, then builds one list from all pods with fresh table
			// numbers; dropped players are skipped entirely.
			ArrayList rtnList = new ArrayList();
			ArrayList Bye_list = new ArrayList();
			Hashtable pods = new Hashtable();
			PairingsList tempList;
			Matchup rtnmatch;
			
			// NOTE: DraftPod 49999 is a bye designation 

            foreach(PlayerClass p in playerList)
			{
				if(p.DropFlag == false)
				{
					if(p.DraftPod == Globals.UNASSIGNED_DRAFT_POD)
					{	// These guys are automatically paired with a bye.
						// Pod 49999 players never enter the pods table; their matchups carry 0
						// games each and a final argument of 1, which is kept as placement when
						// they are re-added at the end.
						Bye_list.Add(new Matchup(p,new PlayerClass("BYE"),0,round,0,0,1));
					}
					else
					{	// if we haven't seen this pod yet, add it to the list of pods.
						// pods maps pod number to player count, so the count becomes each pod's
						// matchcount for the pairers below.
						if(pods.ContainsKey(p.DraftPod) == false)
						{
							pods.Add(p.DraftPod, 0);
						}	// if
						// count this player as yet another in this pod
						pods[p.DraftPod] = (int)pods[p.DraftPod] + 1;
					}	// if inner else
						// DraftPod == 49999
				}	// if
			}	// foreach PlayerClass p;

			// Sort the pods so that we will attempt to pair strictly
			// per Pod Group, in asending order, so that we will always
			// match the lower pod groups with byes.
			int[] pod_array = new int[pods.Keys.Count];
			// Hashtable key order is unspecified, so the keys are copied out and sorted to make
			// pod processing and interleaving run in ascending pod order.
			pods.Keys.CopyTo(pod_array, 0);
			Array.Sort(pod_array);

			int num_elements;
			Hashtable tempPairings = new Hashtable();

			// Attempt to match each pod, storing each in the hashtable.
			foreach( int key in pod_array)
			{
				num_elements = (int)pods[key];

                if( num_elements > 0)
				{
					// For every non-empty pod, attempt to match.
					tempList = DoStdPairing(num_elements, key, round);

					// DoStdPairing returns null when even its rematch fallbacks fail; DoRecPairing
					// always returns a list, so every pod ends up with an entry in tempPairings.
					if(tempList == null)
					{
						tempList = DoRecPairing(num_elements, key, round);
					}

					tempPairings[key] = tempList;
				}	// if
			}	// foreach

			// To avoid some proximity rule violations, create the final
			// list by matching across pods if possible (take 1 from each
			// pod in key order (ascending).

			PairingsList rtnPairingsList = new PairingsList();

			// Each pass of the do loop takes the first remaining matchup from every pod in key
			// order until a pass takes none. Example: pod 1 with matchups a,b,c and pod 2 with x,y
			// gives tables 0..4 as a,x,b,y,c.
			int tablecounter = 0;
			int num_added;
			do
			{
				num_added = 0;

				foreach( int key in pod_array)
				{
					// get the pairings for this pod
					tempList = (PairingsList)tempPairings[key];

					// if there are any pairings left
					if(tempList.Length > 0)
					{
						// Get the first one and remove it from the pod's list.
						rtnmatch = (Matchup)tempList.matchList[0];
						tempList.matchList.RemoveAt(0);

						// Keep track of how many added this round, as we will
						// need to know when to stop.
						num_added++;

						// Handle bye matches differently.  We will add all
						// bye matches to the end of the list to keep them
						// from screwing up the table order.
						if(rtnmatch.player2.ID == "BYE")
						{
							// Bye matchups get no table number here; they join the pod-49999 byes
							// and are numbered after all real tables.
							Bye_list.Add(rtnmatch);
						}
						else
						{
							// Ok, it's not a bye matchup, so we add it to
							// the running list and bump the table counter.
							rtnPairingsList.AddMatchupSorted(
								new Matchup(rtnmatch.player1,
								rtnmatch.player2,
								tablecounter++,
								rtnmatch.round,
								rtnmatch.player1_gameswon,
								rtnmatch.player2_gameswon));
						}	// if..else
						
					}	// if tempList.Length
				}	// foreach pod_array
			}while( num_added > 0) ;

			// We are done with all standard matchups.  Now we take the Bye List
			// and add them to the end.
			foreach(Matchup m in Bye_list)
			{
				// tablecounter carries on from the last real table, so byes always sit at the
				// highest table numbers.
				rtnPairingsList.AddMatchupSorted(new Matchup(m.player1,m.player2,tablecounter++,m.round,
													m.player1_gameswon,m.player2_gameswon,m.placement));
			}	// foreach m in Bye_list;

			// Bye's at the end...
			rtnPairingsList.SortByTable();

			return rtnPairingsList;
		}	// PairWithPods
		
		public PairingsList Pair(int round, bool pods)
		{
			// repairflag must be cleared here because only PairRecurse ever sets it, and a value
			// from an earlier round would otherwise trigger the warning.
			repairflag = false;
			PairingsList rtnlist =  DoPair(round, pods);
			
			if(repairflag)
			{
				// bring up a message box telling the user that we had to
				// repair a previously unpaired player.
				System.Resources.ResourceManager rm
				= new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				Globalize g = new Globalize(rm);
				MessageBox.Show(g.GetString("error_non_unique_pairings"),g.GetString("tourn_setup_lblpairing"));
			}	// if

			return rtnlist;

		}	// Pair

		private PairingsList DoPair(int round, bool pods)
		{
			// For each player in the list, match the first player
			// with the next player who he has not already played.
			// add the match to the pairingslist as we go and move
			// to the next player who has not already be tentatively paired
			// to a player.
			
			if(playerList == null)
			{
				return null;
			}
			
			// The standard pairer walks players in list order, so this ordering (highest
			// matchpoints first, random within a level) decides who is paired first.
			PairingSort();
			Globals.CurTournament.PodGroupCount = Globals.CurTournament.CurrentPodGroup;
			
			if(pods == true)
			{
				return PairWithPods(round);
			}
			else
			{
				// will be set to null if std pairing won't work because of rematch issues
				PairingsList rtnlist = new PairingsList();

				// simple pair just requires one pass
				rtnlist = DoStdPairing(incount, -1, round);

				// incount is passed as the number of players to pair, so it must match the active
				// players in the list for the count to reach exactly 0 or 1.
				if(rtnlist == null)
				{
					// handle very rare rematch only issue
					// we'll go to the recursive pairer.
					return DoRecPairing(incount, 0, round);
				}
				else
				{
					return rtnlist;
				}
			}
		}	// DoPair
		
		// DoRecPairing - recursive pairing, used when the standard pairing
		// fails.  Supports draft pods/teams/factions.
		private PairingsList DoRecPairing(int matchcount, int pod, int round)
		{
			if(pod == 0)
			{	// Will only happen if we can't pair even with recurser... should
				// be REALLY rare...
				System.Resources.ResourceManager rm
					= new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				Globalize g = new Globalize(rm);
				MessageBox.Show(g.GetString("error_pairings_low_playercount"),g.GetString("tourn_setup_lblpairing"));
			}

			// PairRecurse finds unpaired players by IsPaired, so flags left over from a failed
			// DoStdPairing must be cleared first.
			ClearPairingInfo();
			PairingsList rtnList = new PairingsList();

			// If the first attempt succeeds, we are done.  We try to ignore
			// rematches when we score... Only as a last resort do we assign rematches.
			if(PairRecurse(rtnList,matchcount,0, round, pod, false))
			{
				// A successful unforced pass has paired everyone, including any bye, so no extra
				// bye step is needed.
				rtnList.SortByTable();
				return rtnList;
			}

			// Failed...try forced repairing!
			PairRecurse(rtnList,matchcount,0,round, pod, true);

			// Now fill in the bye players...
			
			// Get table count...
			int max_table = 0;

			// The forced pass reuses rtnList; the highest table number found here is where the
			// extra bye tables start.
			foreach(Matchup m in rtnList.matchList)
			{
				max_table = Math.Max(max_table, m.table);
			}	// foreach

			// Add them in at the end to not screw up any pods.
			foreach(PlayerClass p in Globals.CurTournament.players.playerList)
			{
				// Walks the current tournament's player list rather than this instance's list and
				// gives every active player of this pod still unmarked a bye at the next free table.
				if(p.IsPaired == false && p.DraftPod == pod && p.DropFlag == false)
				{
					p.IsPaired = true;
					rtnList.AddMatchup(
						new Matchup(p,new PlayerClass("BYE"),(++max_table), round, 1, 0));
				}
			}	// foreach

			rtnList.SortByTable();
			return rtnList;
            
		}	// DoRecPairing

		// Do Recursive Pairing - fill the pairings list with pairs.
		private bool PairRecurse(PairingsList pairings, 
		                     int tomatch, int table, int round,
		                     int pod, bool forcerepair)
		{
			// First, find an empty player.
			PlayerClass to_pair = null;
			

			// if tomatch is 0, we are done!  We end the recursion by returning
			// TRUE at the point past the very last match made!
			if(tomatch == 0)
			{
				// Each made match subtracts 2 from tomatch and a bye ends the pass at 1, so
				// reaching 0 means every player in the pod is placed.
				return true;
			} // if tomatch == 0;

			// OK, we need to find ANY player who is not paired
			// not just ANY player, they have to match the Pod to be OK
			// for this particular pass.

			foreach(PlayerClass p in playerList)
			{
				// As long as the player matches the requirements for
				// a pair,
				if((p.IsPaired == false) &&
					(p.DraftPod == pod) &&
					(p.DropFlag == false))
				{
					// If we don't already have a non-paired player...
					// make this player that player.
					if(to_pair == null)
					{
						// The first eligible player in list order becomes the one to place at this
						// level; only players after it are tried as partners.
						to_pair = p;
						to_pair.IsPaired = true;

						// this is needed as we could have odd number of players
						// and the bye guy must then be paired at the last
						// opportunity.
						if(tomatch == 1)
						{
							// With one player left that player takes the bye; a player who already
							// had a bye is refused unless this is the forced pass, and the refusal
							// backtracks a level.
							if(forcerepair == true || 
								to_pair.HasPlayed("BYE") == false)
							{	// If we force it, a second bye counts as a repair.
								if(to_pair.HasPlayed("BYE") == true)
								{
									repairflag = true;
								}

								pairings.AddMatchup(new Matchup(to_pair, 
								new PlayerClass("BYE"), table, round, 1, 0));

								// Return success here.
								return true;
							}
							else
							{
								// Pop us back up a level, unpaired so another branch can place us.
								to_pair.IsPaired = false;
								return false;
							}
							
						}  // if tomatch == 1

						// continue down the list... if no pairs are good for
						// this player we'll end this pass, bubble up and try again.
						continue;
					}	// if to_pair == null, we got first unpaired guy

					// bool logic to let us ignore faction pairings when we don't care

					bool faction_is_ok =
						Globals.CurTournament.EnemyFactionOnly == false ||
						to_pair.Faction != p.Faction;

					// Attempt to match to_pair with this guy....
					if((to_pair.HasPlayed(p.ID) == false) &&
					    faction_is_ok  )
					{
						// The candidate is tentatively committed and the rest of the pod is paired
						// recursively at the next table; only when that whole subtree succeeds
						// does the choice stand.
						Matchup newmatch = new Matchup(to_pair, p, table, round);

						pairings.AddMatchupSorted(newmatch);
						p.IsPaired = true;

						// If this whole attempt worked out, return true, and
						// we are done!
						if(PairRecurse(pairings, tomatch-2, table+1, round,
							pod, forcerepair) == true)
						{
							return true;
						}
						else
						{	// Oops, couldn't work; have to pop back down...
							// remove the attempted match, set it to non
							// paired again and bump up a level...
							pairings.DeleteMatchup(newmatch);
							// Undo restores both the list and the partner's flag, so the loop can
							// try the next candidate for to_pair in a clean state.
							p.IsPaired = false;
						}
					}	// if
				}	// if
			}	// foreach

			// No eligible player left in this pod while tomatch is still above 0 means the count
			// and the players disagree, so this branch fails.
			if(to_pair == null)
			{	// No one left to pair in this pod.
				// Pop us up!
				return false;
			}

			// Now... if we made it here, we didn't make a successful match for
			// our current client.
			// We need to either pop back up to
			// a valid match (we might have placed to_pair wrong) or set to_pair
			// to unpaired and exit this level as a failure.

			// Do the forced pass to force at least one match for each player.
			if(forcerepair == true)
			{
				// Take the first player that is not yet paired, allowing rematches.
				foreach(PlayerClass p in playerList)
				{
					// In the forced pass the first remaining player in the pod with an allowed
					// faction is taken even as a rematch, and that choice is final: its recursion
					// result is returned without trying another partner. A failed one is taken back
					// first, so the caller's next try starts from clean flags and tables.
					bool facdiffs = Globals.CurTournament.EnemyFactionOnly == false ||
									to_pair.Faction != p.Faction;

					if(p.IsPaired == false &&
						p.DraftPod == pod &&
						p.DropFlag == false &&
						facdiffs == true)
					{
						// OK, we are forcing this pairing.
						Matchup newmatch = new Matchup(to_pair, p, table, round);
						pairings.AddMatchupSorted(newmatch);
						p.IsPaired = true;

						// Marks that a rematch was forced, which makes Pair show its warning.
						repairflag = true;

						bool done = PairRecurse(pairings, tomatch - 2, table + 1, round,
							pod, true);
						if(done == false)
						{
							pairings.DeleteMatchup(newmatch);
							p.IsPaired = false;
							to_pair.IsPaired = false;
						}
						return done;
					}	// if
				}	// end visiting each possible non-Drop player

				if(to_pair.IsPaired == false)
				{
					Matchup newmatch = new Matchup(to_pair, 
						new PlayerClass("BYE"), table, round);

					pairings.AddMatchupSorted(newmatch);
					to_pair.IsPaired = true;

					repairflag = true;

					return PairRecurse(pairings, tomatch-2, table+1, round,
						pod, true);
				}	// if
			}	// if forcerepair==true

			// Alas, we have been unable to pair this player...
			// therefore, we fail and set this guy to unpaired
			// so that we can attempt a different selection.
			to_pair.IsPaired = false;

			// to_pair was reset just above, so the caller can place it differently on its next
			// candidate.
			return false;

		}	// PairRecurse (top)

		// DoStdPairing - pairs players by matchpoints, swapping with already
		// paired players and digging down a level when needed.
		// Supports draft pods, just like regular PairWithPods.
		// Returns null when it fails, so the recursive pairer can be used.
		public PairingsList DoStdPairing(int matchcount, int pod, int round)
		{
			// Without allow_repeat_pairings the first SimplePair attempts refuse rematches; only
			// the fallbacks deeper in the swap loop allow them.
			return DoStdPairing(matchcount, pod, round, false);
		}

		public PairingsList DoStdPairing(int matchcount, int pod, int round, bool allow_repeat_pairings)
		{
			if(playerList == null)
			{
				// Do nothing.
				return null;
			}

			// Clear out old left over pairinginfo.
			ClearPairingInfo();

			// Matchups are added by AddMatchupSorted while pairing and sorted by table only once
			// pairing is complete.
			PairingsList pairings_array = new PairingsList();
			// We don't want to set any pairingslist comparer
			// because we want to keep this in round order until we are done
			PlayerClass player2;
			int table = 0;

			int totalplayers = playerList.Count;

			foreach(PlayerClass p in playerList)
			{
				// pod -1 means every player takes part; any other value keeps only that pod.
				// SimplePair still only pairs players whose DraftPod values are equal.
				bool similar_pod = pod == -1 || p.DraftPod == pod;
				// Pair this player with another who has not played him/her
				// as long as there are unpaired players...
				// also call AssignBye when we need a bye.

				if(similar_pod && p.IsPaired == false && p.DropFlag == false)
				{
					// Keep in mind matchcount is 1 based, counting down to 0,
					// but table counter is 0 based.

					if(matchcount == 1)
					{
						// Last player unpaired... find his bye...
						player2 = AssignBye(p, pairings_array);
						// AssignBye may hand the bye to a different player and move this one into
						// that player's matchup; either way one player remains, so the list is
						// finished here.
						pairings_array.AddMatchup(
							new Matchup(player2,
							new PlayerClass("BYE"),table++,round, 1, 0));
						pairings_array.SortByTable();
						return pairings_array;
					}
					else
					{
						// Found player...
						PlayerClass down_p = SimplePair(p, p.MatchPts, false, allow_repeat_pairings);
						
						// SimplePair already flagged both players as paired, so they are skipped
						// when the foreach reaches them.
						if(down_p != null)
						{
							// This first attempt worked; add it and move on...
							pairings_array.AddMatchupSorted(new Matchup(p,down_p, table++, round));

							// Keep track of pairings so we know when to quit.
							matchcount -= 2;
						}		// those guys are paired...
						else
						{
							// Swap with already paired players until a pair is found.
							PlayerClass d_player = p, u_player = p;

							// Each swap locks the incoming player and only unlocked players can be
							// swapped out, so the pool of swappable players shrinks every turn and
							// the loop ends.
							while(d_player != null)
							{
								PlayerClass old_d_player = d_player;
								// PairingSwap puts old_d_player into an existing matchup at the
								// same matchpoints and returns the player it displaced, who now
								// needs an opponent.
								d_player = PairingSwap(old_d_player, pairings_array);

                                if (d_player != null)
                                {
                                    down_p = SimplePair(d_player, d_player.MatchPts, false, allow_repeat_pairings);
                                    if (down_p != null)
                                    {
                                        // Success!
                                        pairings_array.AddMatchupSorted(new Matchup(d_player,
                                            down_p, table++, round));

                                        // Keep track of pairings so we know when to quit.
                                        matchcount -= 2;
                                        // We are done, baby!
                                        d_player = null;
                                    }
                                }
                                else
                                {
                                    // No swap possible; dig down one matchpoint level.
                                    down_p = SimplePair(old_d_player, old_d_player.MatchPts - 1, true);

                                    // Fallbacks run in a fixed order so rematches come last:
                                    // digging below this level without rematches, then a rematch
                                    // at the same level, then a rematch one level down.
                                    if (down_p != null)
                                    {
                                        pairings_array.AddMatchupSorted(new Matchup(old_d_player,
                                            down_p, table++, round));

                                        // Keep track of pairings so we know when to quit.
                                        matchcount -= 2;
                                    }
                                    else
                                    {
                                        // Allow rematches at the same matchpoint level.
                                        down_p = SimplePair(old_d_player, old_d_player.MatchPts, false, true);

                                        // With rematches allowed SimplePair only digs when nobody
                                        // at all was eligible at the level, so this stays at the
                                        // same matchpoints whenever anyone is available there.
                                        if (down_p != null)
                                        {
                                            pairings_array.AddMatchupSorted(new Matchup(old_d_player,
                                                down_p, table++, round));

                                            // Keep track of pairings so we know when to quit.
                                            matchcount -= 2;
                                        }
                                        else
                                        {
                                            // Allow rematches one matchpoint level down.
                                            down_p = SimplePair(old_d_player, old_d_player.MatchPts - 1, false, true);

                                            // Example: a 3-point player who has met every eligible
                                            // 3-point player and every unpaired player below, and
                                            // can swap with nobody, lands here looking for a
                                            // 2-point rematch.
                                            if (down_p != null)
                                            {
                                                pairings_array.AddMatchupSorted(new Matchup(old_d_player,
                                                    down_p, table++, round));

                                                // Keep track of pairings so we know when to quit.
                                                matchcount -= 2;
                                            }
                                            else
                                            {
                                                // Fail this pairing; have to retry at the
                                                // top level.
                                                pairings_array.Clear();
                                                pairings_array = null;
                                                // Null tells DoPair or PairWithPods to fall back to
                                                // the recursive pairer, which starts again from
                                                // cleared pairing flags.
                                                return null;
                                            }
                                        }
                                    }
                                }
							}		// down_p + pairings_array loop
						}
					}							// else for not the last player
				}								// if p.Ispaired... p.DropFlag
			}									// foreach p in playerList

			// If we got here, that means we completed everything....

			pairings_array.SortByTable();
			// Reached when every active player was paired without needing a bye, so matchcount was
			// even.
			return pairings_array;
		}									// end DoStdPairing
		
		// Search the pairings array for a player at the same matchpoints
		// who can take the bye instead of the current player, swapping them.
		// Designed to deal with single bye matchpoint issues.
        private PlayerClass AssignBye(PlayerClass player, PairingsList pairings_array)
		{
			// Only players in existing matchups are considered; when matchList is null nobody can
			// be swapped, so the given player keeps the bye.
			bool final_bye_assign = false;
			PlayerClass p1,p2;
			ArrayList matchups = new ArrayList();

			if(pairings_array.matchList == null)
			{
				return player;
			}

			// Keeps swapping while the bye holder has had a bye before. Example: A, with an
			// earlier bye, takes B's seat opposite C; B becomes the holder and the loop repeats
			// for B.
			while(player.HasPlayed("BYE") == true &&
				final_bye_assign == false)
			{ // reset array
				matchups.Clear();

				// Search for matchups
				foreach(Matchup mu in pairings_array.matchList)
				{
					p1 = mu.player1;
					p2 = mu.player2;

					// For each player in the matchup
					if(p1.PairingLocked == false &&
						p1.MatchPts == player.MatchPts &&
						player.HasPlayed(p2.ID) == false &&
                        player.DraftPod == p1.DraftPod)
					{
						if(Globals.CurTournament.EnemyFactionOnly == false ||
							p2.Faction != player.Faction)
						{
							p1.TempPairingMatchup = mu;
							matchups.Add(p1);
						}
					}

					if(p2.PairingLocked == false &&
						p2.MatchPts == player.MatchPts &&
						player.HasPlayed(p1.ID) == false &&
                        player.DraftPod == p2.DraftPod)
					{
						if(Globals.CurTournament.EnemyFactionOnly == false ||
							p1.Faction != player.Faction)
						{
							p2.TempPairingMatchup = mu;
							matchups.Add(p2);
						}
					}
				}

				// Ok find a matchup at random
				if(matchups.Count > 0)
				{
					// A random pick among equal candidates keeps the same player from always being
					// moved.
					int index = Globals.Rnd.Next(matchups.Count);
					PlayerClass old_player = (PlayerClass)matchups[index];

					old_player.IsPaired = false;
					player.IsPaired = true;
					player.PairingLocked = true;
					// Swap puts player into the matchup in old_player's place; locking player
					// means later swaps cannot move it back out.
					old_player.TempPairingMatchup.Swap(old_player, player);
					player = old_player;
				}				// We tried to move down.
				else
				{
					final_bye_assign = true;
				}
			}	// while(player.Hasplayed("BYE")==true)

			// May still be a player with an earlier bye when no candidate was found; the caller
			// gives the bye regardless.
			return player;
		}	// end of AssignBye

		// Search the pairings array for a player at the same matchpoints
		// who can be swapped with the current player, returning the player
		// who is now unpaired.
		private PlayerClass PairingSwap(PlayerClass player, PairingsList pairings_array)
		{
			// A candidate is an unlocked player at exactly the same matchpoints and pod whose
			// current opponent this player has not yet faced, so the swap never creates a rematch
			// for the incoming player.
			PlayerClass p1, p2;
			ArrayList matchups = new ArrayList();

			if(pairings_array.matchList == null)
			{
				return null;
			}

			// Search for matchups
			foreach(Matchup mu in pairings_array.matchList)
			{
				p1 = mu.player1;
				p2 = mu.player2;

				// For each player in the matchup
				if(p1.PairingLocked == false &&
					p1.MatchPts == player.MatchPts &&
					player.HasPlayed(p2.ID) == false &&
                    player.DraftPod == p1.DraftPod )
				{
					if(Globals.CurTournament.EnemyFactionOnly == false ||
						p1.Faction == player.Faction)
					{
						p1.TempPairingMatchup = mu;
						matchups.Add(p1);
					}
				}

				if(p2.PairingLocked == false &&
					p2.MatchPts == player.MatchPts &&
					player.HasPlayed(p1.ID) == false &&
                    player.DraftPod == p2.DraftPod )
				{
					if(Globals.CurTournament.EnemyFactionOnly == false ||
						p2.Faction == player.Faction)
					{
						p2.TempPairingMatchup = mu;
						matchups.Add(p2);
					}
				}
			}

			// Ok find a matchup at random
			if(matchups.Count > 0)
			{
				int index = Globals.Rnd.Next(matchups.Count);
				PlayerClass old_player = (PlayerClass)matchups[index];

				old_player.IsPaired = false;
				player.IsPaired = true;
				player.PairingLocked = true;
				// TempPairingMatchup was set on each candidate during the scan, so the chosen one
				// knows which matchup to swap inside.
				old_player.TempPairingMatchup.Swap(old_player, player);
				return old_player;
			}				// We tried to move down.
			else
			{
				return null;
			}
		}	// end of PairingSwap

		/// <summary>
		/// Without the fourth argument rematches are refused.
		/// </summary>
		private PlayerClass SimplePair(PlayerClass player, int matchpoints, bool dig_same_faction)
		{
			return SimplePair(player, matchpoints, dig_same_faction, false);
		}

		// SimplePair - picks a random unpaired opponent at the given
		// matchpoints; digs down a level when allowed.
		private PlayerClass SimplePair(PlayerClass player, int matchpoints, bool dig_same_faction, bool allow_repeat_pairings)
		{
			// Don't look below zero matchpoints.
			if(matchpoints < 0)
			{
				// Ends the digging recursion, so an empty search below 0 returns null instead of
				// going on forever.
				return null;
			}

			ArrayList matches = new ArrayList();

			// Stays true only if no player at this level passed the filters below, rematches
			// included; it decides whether to dig even when digging is off.
			bool no_matches_seen = true;

			foreach(PlayerClass p2 in playerList)
			{
                // if the tournament is using faction only enforcement,
                // then refuse to match players that are of the same faction
				bool facdiffs = Globals.CurTournament.EnemyFactionOnly == false ||
                                player.Faction != p2.Faction;

				// Eligible means another unpaired, active player with exactly this matchpoint
				// value, the same DraftPod and, under EnemyFactionOnly, a different faction.
				if(p2.ID != player.ID &&
					p2.IsPaired == false &&
					p2.MatchPts == matchpoints &&
					p2.DropFlag == false &&
                    player.DraftPod == p2.DraftPod &&
                    facdiffs == true)
				{
					no_matches_seen = false;

					// Only rematches if allow_repeat_pairings == true;
					if((player.HasPlayed(p2.ID) == false || allow_repeat_pairings == true))
					{
						matches.Add(p2);
					}
				}
			}

			// Both players are marked paired before returning, so callers only have to build the
			// matchup.
			if(matches.Count > 0)
			{
				// Now we pick one of the players at random...
				int mpick = Globals.Rnd.Next(matches.Count);

				// Get the player...
				PlayerClass to_pair = (PlayerClass)matches[mpick];
                                                                        
				// Flag the guy as paired...
				to_pair.IsPaired = true;
				// and the other guy, too...
				player.IsPaired = true;
			
				// Return a reference to the new fella...
				return to_pair;
			}
			else if(dig_same_faction == true || no_matches_seen == true)
			{
				// Dig down to the next matchpoint level.
                return SimplePair(player, matchpoints - 1, dig_same_faction, allow_repeat_pairings);
			}
			else
			{	
				// Candidates existed at this level but all were rematches, and digging was not
				// requested, so the caller moves on to swapping or to its fallbacks.
				return null;
			}
		}									// SimplePair

		// Load - loads a previous tournament from the database...
		public void Load(string pTourney)
		{
			// -1 as target round loads every stored result.
			Load(pTourney,false,-1);
		}
		
		public void Load(string pTourney, bool AllFlg, int target_round)
		{
			// the old code used -1 to signal this fact
			bool STORE_ALL_FLAG = target_round == -1;
			// With -1 the round limit becomes int.MaxValue so every stored round counts as at or
			// below it.
			int calc_round = target_round == -1 ? int.MaxValue : target_round;

			// Doubling single quotes keeps an apostrophe in the tournament id inside the string
			// literal in every query below.
			string safe_tourney = SqlEscape(pTourney);
			
			StringBuilder stmt = new StringBuilder();

			// Check whether this tournament type uses dislike records
			string p_sql = string.Format("Select TournamentTypeID from Tournament where TournamentID = '{0}'", safe_tourney);
			Globals.DBT.load_records(p_sql);
			object anobj = null;
			bool has_dislikes = false;
			if (Globals.DBT.read_field("TournamentTypeID", ref anobj, 1))
			{
				// has_dislikes is true only when TournamentTypeID reads as 2, and it is passed to
				// every AddOpp call below.
				has_dislikes = Utility.ConvertToInt(anobj) == 2;
			}

			Globals.DBT.CloseRecordSet();
			
			// Looks for result rows still holding -1 games for the target round; with target -1
			// the query asks for MatchNo -1.
			stmt.Append(string.Format("SELECT PlayerID FROM TournamentMatch WHERE Tournament = '{0}'", safe_tourney));
			stmt.Append(string.Format(" AND ((GamesWon = {0}) OR (GamesLost = {0})) AND MatchNo = {1}", -1,target_round));
            
			// Unfinished round results: don't count that round.
			if(Globals.DBT.load_records(stmt.ToString()) > 0)
			{
				// Only the load-all case lowers calc_round; a specific target round is left as
				// given.
				if(STORE_ALL_FLAG == true)
					calc_round--;
			}
			Globals.DBT.CloseRecordSet();

			stmt = new StringBuilder();
					
			// Example: target round 3 gives calc_round 3 and to_round 2, so the else branch loads
			// the players with a round-2 match and DropRound below 2; round 1 gives 0 and never
			// goes negative.
			int to_round = Math.Max(calc_round-1, 0);
   
			// Round 1, or a request for everyone, loads every enrolled player with the stored
			// DropRound; otherwise DropRound is forced to 0 for the players selected.
			if(calc_round == 1 | AllFlg)
			{
				stmt.Append("SELECT p.PlayerID, p.NameFirst, p.NameLast, p.Amateur, p.BirthDate, tp.DraftPod, tp.DraftPodSeat, tp.DropRound, tp.Faction, p.Honor, tp.GrandMeleePoints, tp.AssignedSeat FROM Player p, TournamentPlayer tp");
				stmt.Append(string.Format(" WHERE p.PlayerID = tp.PlayerID AND tp.TournamentId = '{0}'", safe_tourney));
			}
			else
			{
				// Only the players who played the previous round and had not dropped.
				stmt.Append("SELECT p.PlayerID, p.NameFirst, p.NameLast, p.Amateur, p.BirthDate, tp.DraftPod, tp.DraftPodSeat, 0 as DropRound, tp.Faction, p.Honor, tp.GrandMeleePoints, tp.AssignedSeat FROM Player p, TournamentPlayer tp, TournamentMatch tm");

				// Joining on TournamentMatch with MatchNo = to_round keeps only players who have a
				// record for that round.
				stmt.Append(string.Format(" WHERE p.PlayerID = tm.PlayerID  AND p.PlayerID = tp.PlayerID AND tm.MatchNo = {0}",to_round));
				stmt.Append(string.Format(" AND tm.Tournament = '{0}' AND tp.TournamentId = '{0}' AND tp.DropRound < {1}",safe_tourney, to_round));
            }// if

			// We'll sort these differently later....
			sort_order = SortOrderTypes.None;

			int x = Globals.DBT.load_records(stmt.ToString());
   
			// incount starts as the row count and loses one for each dropped player read below.
			incount = x;
			// The list is emptied even when the query returns no rows.
			playerList = new ArrayList();
   
			if(x > 0)
			{
				object tempobject = null;
				// this is for correct string to int conversion
				// so we don't have to handle all cuture logic
				System.Globalization.CultureInfo provider 
					= new System.Globalization.CultureInfo( "en-US" );
				
				for(int i=0; i<x; i++)
				{
					// read in the Player record into a new player class
					Globals.DBT.read_field("PlayerID", ref tempobject, "");
					// read_field reads from the current row with the given default; next_record
					// below advances, so the fields must be read before that call.
					PlayerClass temp = new PlayerClass(tempobject.ToString());

					Globals.DBT.read_field("DraftPod", ref tempobject, 0);
					temp.DraftPod = (int)tempobject;
					Globals.DBT.read_field("DraftPodSeat", ref tempobject, 0);
					temp.DraftSeat = (int)tempobject;
					Globals.DBT.read_field("NameFirst", ref tempobject, "");
					temp.FirstName = (tempobject.ToString());
					Globals.DBT.read_field("NameLast", ref tempobject, "");
					temp.LastName = (tempobject.ToString());
					Globals.DBT.read_field("Amateur", ref tempobject, 1);
					temp.Amateur = Utility.ConvertToInt(tempobject,1) == 1;
					Globals.DBT.read_field("BirthDate", ref tempobject, "");
					temp.BirthDay = Utility.ConvertToDateTime(tempobject, temp.BirthDay);
					Globals.DBT.read_field("DropRound", ref tempobject, 0);
					temp.DropRound = Utility.ConvertToInt(tempobject,0);
					Globals.DBT.read_field("Faction", ref tempobject, "");
					temp.Faction = Convert.ToString(tempobject);
					Globals.DBT.read_field("Honor", ref tempobject, 0);
					temp.Honor = Utility.ConvertToInt(tempobject);
					Globals.DBT.read_field("GrandMeleePoints", ref tempobject, 0);
					temp.GrandMeleePoints = Utility.ConvertToInt(tempobject);
					Globals.DBT.read_field("AssignedSeat", ref tempobject, 0);
					temp.FixedSeat = Utility.ConvertToInt(tempobject);
					
					// DropFlag is read after DropRound has been set from the row.
					if(temp.DropFlag == true)
					{
						incount--;
					}

					playerList.Add(temp);
					Globals.DBT.next_record();

				}	// end for... done reading in player list

				Globals.DBT.CloseRecordSet();
				// sort_order was set to None above, so this sort really happens once; every Find
				// in the loop below then skips sorting.
				SortByUde();
				
				// Recalc current counts... points earned in previous rounds...
				StringBuilder opquery = new StringBuilder();

				// Ordered by player and round, so each player's results are added in round order;
				// BYE rows as PlayerID are left out.
				opquery.Append("SELECT PlayerID, OpponentID,GamesWon,GamesLost,MatchPts,MatchNo,PodGroup,TableNo FROM TournamentMatch");
				opquery.Append(" WHERE Tournament = '" + safe_tourney + "'");
			
				opquery.Append(" AND MatchNo <= " + calc_round);

				opquery.Append(" AND PlayerID <> 'BYE'");
				opquery.Append(" ORDER BY PlayerID, MatchNo");

                if (Globals.DBT.load_records(opquery.ToString()) > 0)
				{
					bool still_looking = true;
					
					while(still_looking == true)
					{
						// read the player id 
						Globals.DBT.read_field("PlayerID", ref tempobject, "");
						// Results for a PlayerID not in the loaded list make Find return null and
						// are skipped.
						PlayerClass pc = Find(tempobject.ToString());
						
						string wvtemp = "";

						Globals.DBT.read_field("MatchNo", ref tempobject, "0");

						wvtemp = tempobject.ToString();

						int match_num = Utility.ConvertToInt(wvtemp);
						
						if(pc != null)
						{
							// only process rounds up to the target round...
                            if (STORE_ALL_FLAG || match_num <=target_round)
							{
                                Globals.DBT.read_field("OpponentID", ref tempobject, "");
                                string opponent = tempobject.ToString();

                                Globals.DBT.read_field("GamesWon", ref tempobject, -1);
                                int gamesWon = (int)tempobject;

                                Globals.DBT.read_field("GamesLost", ref tempobject, -1);
                                int gamesLost = (int)tempobject;

                                Globals.DBT.read_field("PodGroup", ref tempobject, -1);
                                int pod_group = (int)tempobject;

                                Globals.DBT.read_field("TableNo", ref tempobject, 0);
                                int table = (int)tempobject;

                                // Results still holding -1 games are not added to the player's
                                // history, so unfinished matches do not count.
                                if (gamesWon != -1 && gamesLost != -1)
                                {
                                    pc.AddOpp(new MatchResult(opponent,
                                                        gamesWon,
                                                        gamesLost,
                                                        pod_group,
                                                        match_num,
                                                        table), has_dislikes);
                                }
                            }
						}
						
						// next_record returning false ends the loop after the last row.
						still_looking = Globals.DBT.next_record();

					}

					Globals.DBT.CloseRecordSet();
				}
			}
		}	// Load

		// SqlEscape - doubles single quotes for use inside a SQL string literal.
		private static string SqlEscape(string value)
		{
			// Null becomes an empty string, so the quoted literal is empty rather than the query
			// failing to format.
			return value == null ? "" : value.Replace("'", "''");
		}

		// GetPlayer - returns player ptr by index
		public PlayerClass GetPlayer(int i)
		{
			if(playerList == null)
			{
				return null;
			}

			// Out-of-range indexes return null instead of throwing.
			if(i >= 0 && i < playerList.Count)
			{
				return (PlayerClass)playerList[i];
			}
			else
			{
				return null;
			}
		}

		// CalcTieBreakers - using OOMWP, Sos, and SoSoS - after all varieties
		// of matches are counted set to our PlayerList
		public void CalcTieBreakers()
		{
			if(playerList == null)
			{
				return;
			}

			// With the list already in UDE order, any Find on this list during the passes returns
			// without sorting; ArrayList.Sort inside these foreach loops would make the enumerator
			// throw.
			SortByUde();

			// Calculate OOMWP (1st tiebreaker)
			foreach(PlayerClass p in playerList)
			{
				// Each tiebreaker runs as its own full pass, so every player has the earlier value
				// set before any player's next one is computed; keep the three passes in this
				// order.
				p.CalcTB3();					// try this first
			}

			// Calculate the SoS (2nd tiebreaker)
			foreach(PlayerClass p in playerList)
			{
				p.CalcTB1(this);
			}

			// Calculate the SOSoS (3rd tiebreaker)
			foreach(PlayerClass p in playerList)
			{
				p.CalcTB2(this);
			}
		}	// CalcTieBreakers

		// CreateDraftPods - given a player list with at least 8 players, create
		// draft pods, then assign players to different draft pods.
		public int CreateDraftPods(int min_pod_size)
		{
			// Delegates with 8 as the second argument.
			return CreateDraftPods(min_pod_size, Globals.IDEAL_POD_SIZE);
		} // Create Draft Pods

		// CreateDraftPods - spreads the active players, in list order, over the fewest pods
		// of at most max_pod_size; pod sizes differ by one at most, the first pods taking the
		// extra players, and seats run from 1 in list order. Dropped players go to pod 50000.
		// Returns the pod count, or 0 (nothing changed) when the pods would fall below
		// min_pod_size: with 6 and 8, 20 players make pods of 7, 7 and 6, and 9 players none.
		public int CreateDraftPods(int min_pod_size, int max_pod_size)
		{
			ArrayList active = new ArrayList();
			foreach(PlayerClass p in playerList)
			{
				if(!p.DropFlag)
					active.Add(p);
			}

			int pods = (active.Count + max_pod_size - 1) / max_pod_size;
			if(pods == 0 || active.Count < pods * min_pod_size)
				return 0;

			foreach(PlayerClass p in playerList)
			{
				if(p.DropFlag)
				{
					p.DraftPod = Globals.DROPPED_PLAYER_POD;
					p.DraftSeat = 0;
				}
			}

			int index = 0;
			for(int pod = 1; pod <= pods; pod++)
			{
				int size = active.Count / pods + (pod <= active.Count % pods ? 1 : 0);
				for(int seat = 1; seat <= size; seat++, index++)
				{
					PlayerClass p = (PlayerClass)active[index];
					p.DraftPod = pod;
					p.DraftSeat = seat;
				}
			}
			return pods;
		}


		// Add Player into PlayerList


		public bool AddPlayer(PlayerClass p)
		{
			// A null player is rejected without touching the list or incount.
			if(p == null)
			{
				return false;
			}

			try
			{
				if(playerList == null)
				{
					playerList = new ArrayList();
				}

				// Appending breaks whatever order the list had, which is why sort_order is cleared
				// below.
				playerList.Add(p);
				
				if(p.DropFlag == false)
				{
					incount++;
				}

				// Set SortOrder to none so that we know that subsequent
				// get's will need to be resorted.
				sort_order = SortOrderTypes.None;

				return true;
			}
			catch(Exception)
			{
			}

			// Reached only when adding threw; the exception is swallowed and reported as false.
			return false;
		}	// AddPlayer

		
		// RandomSort - puts the players in random order.
		public void RandomSort()
		{
			// a safer sorting and rand order decider
			ArrayList temp_player_list = new ArrayList();
		
			// create a copy of the list and then randomally remove everybody
			// and put them in the new list in order of removal...
			// may be slow...
			foreach(PlayerClass p in playerList)
			{
				// Drawing a random index from the remaining players and removing it gives every
				// order the same chance.
				temp_player_list.Add(p);
			}
			
			playerList = new ArrayList();

			while(temp_player_list.Count > 0)
			{
				// Globals.Rnd is shared, so pairing and sorting draw from one random sequence.
				int pos = Globals.Rnd.Next(temp_player_list.Count);
				playerList.Add(temp_player_list[pos]);
				temp_player_list.RemoveAt(pos);
			}
			
			sort_order = SortOrderTypes.Random;
		}

		// PairingSort - sort the current list by matchpts, in random order
		// within each matchpoint level.
		public void PairingSort()
		{
			int max_level;
			ArrayList rtnList = new ArrayList();
			ArrayList mtemplist = new ArrayList();

			max_level = 0;
			
			foreach(PlayerClass p in playerList)
			{
				if(p.MatchPts > max_level)
					max_level = p.MatchPts;
			}
			
			// Example: matchpoints 3, 0, 3, 1 give the two 3-point players in random order, then
			// the 1-point player, then the 0-point player; levels step down by one to 0.
			for(; max_level >= 0; max_level--)
			{
				mtemplist.Clear();
				
				foreach(PlayerClass p2 in playerList)
				{
					if( p2.MatchPts == max_level)
					{
						mtemplist.Add(p2);
					}
				}
                
				while( mtemplist.Count > 0 )
				{
					int pair = Globals.Rnd.Next(mtemplist.Count);
					rtnList.Add(mtemplist[pair]);
					mtemplist.RemoveAt(pair);
				}
			}
			
			// The list is rebuilt, so a foreach running over the old list reference is unaffected.
			playerList = rtnList;
			
			sort_order = SortOrderTypes.Pairing;
		}	// PairingSort

		// GrandMeleeTotal - calculated for use in GM rnds only
		public int GrandMeleeTotal
		{
		    get
			{
				// Sums every player in the list, dropped players included.
				int total = 0;

				foreach(BaseEnrolleeClass p in playerList)
				{
					total += p.GrandMeleePoints;
				}

				return total;
			}
		}
	}	// class PlayerList;
}	// Mantis namespace
