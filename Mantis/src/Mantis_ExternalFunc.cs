/*
 * Holds a dialog that reads a non-negative starting table number, and an ArrayList of teams that
 * loads the roster and match results from the tournament database, sorts itself, pairs a round and
 * computes tie-breakers. TeamList caches its current order in sort_order, and every sort returns
 * early when that order is already set, so any code that refills or appends must reset it to None.
 * Pair first orders teams by match points with random ties, then tries the greedy DoStdPairing and
 * falls back to the backtracking DoRecPairing when that returns null. Both pairing routines share
 * per-team scratch state (IsPaired, PairingLocked, TempPairingMatchup), which ClearPairingInfo
 * resets before each attempt.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Mantis;

namespace Mantis
{
	//##################################################
	//##################################################
	public class TableOffsetForm : Form
	{
		private Label label1;
		private TextBox txtOffset;
		private MantisButton btnOK;
		private MantisButton mantisButtonCancel;
		/// <summary>
		/// Built in the constructor from the language resources and used for every caption and
		/// error message the dialog shows.
		/// </summary>
		protected Globalize	objGlobal;

		/// <summary>
		/// Read by the caller after the dialog returns DialogResult.OK; a value set before showing
		/// is copied into the text box on Load, and it stays unchanged when the user cancels.
		/// </summary>
		public int	table_offset = 1;
		private System.ComponentModel.Container components = null;

		public TableOffsetForm()
		{
			// Required designer constructor
			InitializeComponent();
			// Must run after InitializeComponent, because the labels below only exist once it has
			// created them, and these localized texts replace the designer's defaults.
			System.Resources.ResourceManager	res_man = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TableOffsetForm).Assembly);
			this.objGlobal = new Globalize (res_man);

			label1.Text = this.objGlobal.GetString("tab3_txt_table");
			btnOK.Text = this.objGlobal.GetString("tab3_btn_ok");
			mantisButtonCancel.Text = this.objGlobal.GetString("starting_table_dialog_btn_cancel");

			this.Text = this.objGlobal.GetString("main_menu_4c");

			// Full repaint on resize with double buffering keeps the gradient drawn by the Paint
			// handler stretched over the whole form without flicker.
			SetStyle( ControlStyles.ResizeRedraw, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.DoubleBuffer, true );
		}

		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class handles
			// the window itself.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// Required method for Designer support.
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TableOffsetForm));
			this.label1 = new System.Windows.Forms.Label();
			this.txtOffset = new System.Windows.Forms.TextBox();
			this.btnOK = new Mantis.MantisButton();
			this.mantisButtonCancel = new Mantis.MantisButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter Table Offset";
			// 
			// txtOffset
			// 
			this.txtOffset.Location = new System.Drawing.Point(112, 56);
			this.txtOffset.MaxLength = 4;
			this.txtOffset.Name = "txtOffset";
			this.txtOffset.Size = new System.Drawing.Size(72, 20);
			this.txtOffset.TabIndex = 1;
			this.txtOffset.Text = "";
			this.txtOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Location = new System.Drawing.Point(56, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// mantisButtonCancel
			// 
			this.mantisButtonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.mantisButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mantisButtonCancel.BackgroundImage")));
			this.mantisButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mantisButtonCancel.Location = new System.Drawing.Point(160, 96);
			this.mantisButtonCancel.Name = "mantisButtonCancel";
			this.mantisButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.mantisButtonCancel.TabIndex = 3;
			this.mantisButtonCancel.Text = "Cancel";
			// 
			// TableOffsetForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.mantisButtonCancel;
			this.ClientSize = new System.Drawing.Size(298, 136);
			this.Controls.Add(this.mantisButtonCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtOffset);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableOffsetForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Table Offset";
			this.Load += new System.EventHandler(this.TableOffsetForm_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TableOffsetForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Accepts only a whole number that equals its own absolute value, so 0 and 5 pass but -3
		/// fails (|-3| = 3). On any rejection the dialog stays open so the user can correct the
		/// entry.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A conversion that throws lands in the catch below and shows the invalid-entry
				// message instead of the negative-value one.
				int table_off	= Utility.ConvertToInt(txtOffset.Text);
				if(table_off == System.Math.Abs(table_off))
				{
					table_offset = table_off;
					// Setting DialogResult is what lets the caller tell an accepted value from a
					// cancel, which the Cancel button reports through its own DialogResult.
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					string	message_string	= this.objGlobal.GetString("table_offset_negative_table");
					MessageBox.Show(message_string, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception )
			{
				string	message_string	= this.objGlobal.GetString("table_offset_invalid_table");
				MessageBox.Show(message_string, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void TableOffsetForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = this.DisplayRectangle;

			// The brush spans the display rectangle top to bottom and is disposed after each
			// paint, so a new one is built on every repaint.
			System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(r,Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK,System.Drawing.Drawing2D.LinearGradientMode.Vertical); 
			System.Drawing.Graphics g = e.Graphics;

			g.FillRectangle(lgb,0,0,r.Width, r.Height);
			lgb.Dispose();
		}

		private void TableOffsetForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Prefills the box with the caller's table_offset; SelectAll below lets a typed
				// number replace it at once.
				this.txtOffset.Text = table_offset.ToString();
			}
			catch
			{
				// Falls back to the default starting table if the value cannot be shown.
				this.txtOffset.Text = "1";
			}
			this.txtOffset.SelectAll();	
		}
	}

	//###################################################################
	//###################################################################
	public class TeamList : ArrayList
	{
		public static string TIEBREAKER_VERSION = "2";

		/// <summary>
		/// None means "order unknown", which forces the next sort call to run instead of returning
		/// early.
		/// </summary>
		public enum SortOrderTypes {None, ID, Name, Points, Pairing, Random}

		public int TotalTeams {get{return Count;}}
		/// <summary>
		/// Counts teams whose DropRound is 0; pairing passes this count as the number of teams
		/// still to place.
		/// </summary>
		public int ActiveTeams
		{
			get
			{
				int acount=0;
				foreach (TeamClass dude in this)
					if (dude.DropRound == 0)
						acount++;
				return acount;
			}
		}
		public SortOrderTypes	SortOrder	{get{return this.sort_order;}}
		/// <summary>
		/// Every sort method checks this flag and returns without sorting when it already matches,
		/// so it must reflect the list's real order.
		/// </summary>
		private SortOrderTypes	sort_order	= SortOrderTypes.None;
		/// <summary>
		/// Set during a pairing run when a repeat opponent or a second bye had to be accepted; Pair
		/// clears it first and warns the user afterwards if it became set.
		/// </summary>
		bool repairflag;

		public TeamList() {}
		/// <summary>
		/// AddRange copies references, so the copy shares the same TeamClass objects and their
		/// pairing flags with the source.
		/// </summary>
		public TeamList(TeamList tocopy) {Copy(tocopy);}

		public void Copy(TeamList tocopy)
		{
			Clear();
			AddRange(tocopy);
			// Carrying the order over lets the copy skip a sort it does not need.
			this.sort_order = tocopy.SortOrder;
		}

		//*******************************************************************************
		//	ReSort ()
		//	Sorts the TeamList by the last sort order used with no regard to the 
		//	sort order it was at the time the function was called.
		//*******************************************************************************

		public void ReSort()
		{
			SortOrderTypes	old_order	= this.sort_order;

			// Clearing the flag first is required because each sort method returns early when the
			// flag already matches; for example, re-sorting by points after scores change would
			// otherwise do nothing. Random and Pairing orders are reshuffled, not restored.
			sort_order = SortOrderTypes.None;
			switch(old_order)
			{
				case SortOrderTypes.Name:SortByName();break;
				case SortOrderTypes.Pairing:PairingSort();break;
				case SortOrderTypes.Points:SortByPoints();break;
				case SortOrderTypes.Random:RandomSort();break;
				case SortOrderTypes.ID:SortById();break;
				default:old_order = SortOrderTypes.None;break;
			}
			this.sort_order = old_order;
		}

		//*******************************************************************************
		//	Find ()
		//	Returns a TeamClass object for the team with the PlayerID given, or null if the
		//	ID could not be found.
		//*******************************************************************************

		public TeamClass Find(int team_id)
		{
			// BinarySearch needs the list ordered by the same comparer, so Find re-sorts by ID and
			// leaves the list in ID order, which changes the order a caller sees afterwards.
			SortById();
			// A probe team carrying only the ID as a string, used just for the comparison.
			TeamClass	tc = new TeamClass();
			tc.ID = team_id.ToString();
			int			i = this.BinarySearch(tc, new TeamClass.TeamClassComparerID());
			// A negative BinarySearch result means no team has this ID.
			if(i < 0) return null;
			return (TeamClass)this[i];
		}

		//*******************************************************************************
		//	Sorting Functions
		//	These functions are all self-explainitory.  Each checks the sort order (and if
		//	already sorted by the required key returns) then performs the corresponding 
		//	sort function required.
		//
		//	PairingSort is performed to give players with equal match points a randomised 
		//	but descending order.
		//*******************************************************************************

		public void SortById()
		{
			if (this.sort_order == SortOrderTypes.ID)
				return;
			// ArrayList.Sort is not stable, so teams that compare equal may come out in any
			// relative order.
			this.Sort(new TeamClass.TeamClassComparerID());
			sort_order = SortOrderTypes.ID;
		}

		public void SortByName()
		{
			if (this.sort_order == SortOrderTypes.Name)
				return;
			this.Sort(new TeamClass.TeamClassComparerName());
			sort_order = SortOrderTypes.Name;
		}

		public void SortByPoints()
		{
			if (this.sort_order == SortOrderTypes.Points)
				return;
			this.Sort(new TeamClass.TeamClassComparerRank());
			sort_order = SortOrderTypes.Points;
		}

		//*******************************************************************************
		//	ClearPairingInfo()
		//	This function is called to clear temporary information used in the pairing 
		//	algorithms.  It should always be called before beginning the pair procedure.
		//*******************************************************************************

		public void ClearPairingInfo()
		{
			foreach (TeamClass dude in this)
			{
				// Resets the three scratch fields that the pairing routines use to mark placed
				// teams, teams fixed by a swap, and the matchup a swap candidate came from.
				dude.PairingLocked = false;
				dude.IsPaired = false;
				dude.TempPairingMatchup = null;
			}
		}

		//*******************************************************************************
		//	Pair()
		//	This function determines which pairing procedure should be used and returns
		//	the PairingsList object containing the matchups to be played for the next round.
		//	In the event that the requested pairing routine fails to return a pairings list,
		//	all procedures are called in order until one succeeds.
		//*******************************************************************************

		public PairingsList Pair(int round)
		{

			repairflag = false;
			PairingsList pairings = DoPair(round);
			if (repairflag) {
				// The localized strings are loaded only when a warning actually has to be shown.
				System.Resources.ResourceManager  res_man = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
				Globalize objGlobal = new Globalize (res_man);
				System.Windows.Forms.MessageBox.Show(objGlobal.GetString("error_non_unique_pairings"),objGlobal.GetString("tourn_setup_lblpairing"));
			}
			return pairings;
		}

		private PairingsList DoPair(int round)
		{
			// Both pairing routines walk this list in order, so it must be sorted by descending
			// match points, with ties in random order, before either runs.
			PairingSort();
			PairingsList pairings = new PairingsList();
			
			// A null result means the greedy pass got stuck; the recursive search then starts
			// again from cleared flags.
			pairings = DoStdPairing(ActiveTeams, round);
			if(pairings == null)
				return DoRecPairing(ActiveTeams, round);
			else
				return pairings;
		}

		//*******************************************************************************
		//	DoRecPairing()
		//	This is a pairing algorithm that recursivly pairs players looking for matches
		//	on the same match point level and between different match point levels.  This
		//	is the default algorithm used when the first, simple algorithm fails to meet 
		//	the pair conditions.
		//*******************************************************************************

		private PairingsList DoRecPairing(int matchcount, int round)
		{
			// Wipes flags left over from the failed greedy pass.
			ClearPairingInfo();

			PairingsList pairs = new PairingsList();
			// The first pass refuses repeat opponents and second byes. A failed pass removes every
			// matchup it added and unmarks its teams, so the same list can be reused by the second
			// pass, which allows repeats.
			if (PairRecurse(pairs, matchcount, 0, round, false))
			{
				pairs.SortByTable();
				return pairs;
			}
			PairRecurse(pairs, matchcount, 0, round, true);
			pairs.SortByTable();
			return pairs;
		}
		/// <summary>
		/// Depth-first backtracking: the first unpaired, non-dropped team in list order becomes
		/// player, each later eligible team it has not met is tried as opponent, and the rest is
		/// paired recursively with two fewer teams and the next table. If the recursion fails, the
		/// matchup is undone and the next candidate is tried. For 5 active teams, matchcount goes 5
		/// → 3 → 1, with tables 0, 1 and 2, and the last team gets the bye.
		/// </summary>
		private bool PairRecurse(PairingsList pairings, int matchcount, int table, int round, bool forcerepair)
		{
			TeamClass player=null;

			//Get Out If No Matches Left To Pair
			if (matchcount == 0)
				return true;

			//Loop through all players, checking their status     
			Matchup mTemp;
			foreach (TeamClass dude in this)
			{
				//Player needs to be pair and not a drop
				if((!dude.IsPaired) && (!dude.DropFlag))
				{
					//Create player 1 for the matchup if he doesnt exist yet
					if (player == null)
					{
						player = dude;
						player.IsPaired = true;

						//If last pairing, the remaining player gets a bye, unless he
						//has already played a bye, in which case the pairing only
						//goes through when a re pair is forced.
						if (matchcount == 1)
						{
							if (!forcerepair && player.HasPlayed("0"))
							{
								player.IsPaired = false;
								return false;
							}
							if (player.HasPlayed("0"))
								repairflag = true;
							pairings.AddMatchup(new Matchup(player, new TeamClass(0), table, round, 1, 0));
							return true;
						}  
					}
					//Try to create player 2 
					else if (!player.HasPlayed(dude.ID))
					{
						//Check to see if dude is friendly, if we care
						if ((!Globals.CurTournament.EnemyFactionOnly)||(dude.Faction != player.Faction))
						{
							//Create a Matchup of the current pair
							mTemp = new Matchup(player, dude, table, round);
							pairings.AddMatchupSorted(mTemp);
							dude.IsPaired = true;
							//AddMatchupSorted is a sorting function that sorts by table and/or player id
							//Loop for the remaining pairs and return true if all pairs created
							if (PairRecurse(pairings, matchcount-2, table+1, round, forcerepair))
								return true;
							else
							{
								//This matching failed, delete the matchup and reset
								pairings.DeleteMatchup(mTemp);
								dude.IsPaired = false;                                   
							}
						}
					}
				}
			}  

			// Failed to find a match, break the recursion loop (return false to get out of 
			// this method and force the pair to go back to a previously created pair and
			// try again - this is the recursive function!)
			if (player == null)
				return false;
			// Only in the forced pass: the first remaining eligible team is taken even if already
			// played, and the outcome of the rest is returned without trying further candidates.
			if (forcerepair)
			{
				foreach (TeamClass dude in this)
				{
					//Player needs to be pair and not a drop
					if((!dude.IsPaired) && (!dude.DropFlag))
					{
						//Check to see if dude is friendly, if we care
						if ((!Globals.CurTournament.EnemyFactionOnly)||(dude.Faction != player.Faction))
						{
							//Create a Matchup of the current pair, even if they have played before
							mTemp = new Matchup(player, dude, table, round);
							pairings.AddMatchupSorted(mTemp);
							dude.IsPaired = true;
							repairflag = true;
							return PairRecurse(pairings, matchcount-2, table+1, round, true);
						}
					}
				}
			}
			// Releases player so the caller's loop can try a different earlier opponent.
			player.IsPaired = false;

			return false;
		}

		//*******************************************************************************
		//	DoStdPairing()
		//	This is the simple pairing routine that tries to match up players with equal
		//	match points.  If it encounters stragglers at one match-point level, it 
		//	tries to match them with stragglers at the next match-point level.  This
		//	function returns a PairingsList object if it succeeded.  If it fails to pair
		//	all players properly this function will return null.
		//*******************************************************************************

		public PairingsList DoStdPairing(int matchcount, int round)
		{
			ClearPairingInfo();
			PairingsList pairings = new PairingsList();
			int player_table = 0;
			TeamClass opponent;

			//Search for stragglers and try and pair them up
			foreach (TeamClass thisplayer in this)
			{
				if(!thisplayer.IsPaired && !thisplayer.DropFlag)
				{
					// The last unplaced team gets the bye, but AssignBye may first trade it into
					// an existing matchup if it has already had a bye.
					if (matchcount == 1)
					{
						TeamClass winner = AssignBye (thisplayer, pairings);
						pairings.AddMatchup(new Matchup(winner, new TeamClass(0), player_table, round, 1, 0));
						pairings.SortByTable();
						return pairings;
					}
					opponent = SimplePair(thisplayer, thisplayer.MatchPts, false);
					if (opponent != null)
					{
						pairings.AddMatchupSorted(new Matchup(thisplayer, opponent, player_table, round));
						// matchcount tracks the teams still unplaced, two per matchup.
						matchcount-=2;
					}
					else
					{
						TeamClass tempStraggler = (TeamClass) thisplayer;
						// Each swap locks the incoming team and only unlocked teams can be
						// displaced, so the chain gets shorter each time and must end.
						while (tempStraggler != null)
						{
							TeamClass temp = tempStraggler;
							tempStraggler = PairingSwap(temp, pairings);

							if (tempStraggler == null)
							{    
								// digflag true makes SimplePair keep stepping down through lower
								// point levels until 0.
								opponent = SimplePair(temp, temp.MatchPts - 1, true);

								if (opponent != null)
								{
									pairings.AddMatchupSorted(new Matchup(temp, opponent, player_table, round));
									matchcount-=2;
								}
								else
								{
									pairings.Clear();
									pairings = null;
									return null; //this round can't be paired by this simple method.
								}
							}
							else
							{
								opponent = SimplePair(tempStraggler, tempStraggler.MatchPts, false);
								if (opponent != null)
								{
									pairings.AddMatchupSorted(new Matchup(tempStraggler, opponent, player_table, round));
									matchcount-=2;
									tempStraggler = null;
								}
							}
						}
					}
					// The table counter advances by the team's PlayerCount for every team that
					// starts a pairing here.
					player_table += thisplayer.PlayerCount;
				}
			}

			pairings.SortByTable();
			return pairings;
		}

		// AssignBye: assign a bye and doing any necessary pairings swaps.
		private TeamClass AssignBye(TeamClass t, PairingsList pairings_array)
		{
			//Call this procedure only if there are an odd number of 
			//stragglers that need to be paired.  One of them will have to 
			//sacrifice their match, but first it should try and swap a
			//match with another straggler at its same match count.
			bool fmatchscrewed=false;

			// With no matchups yet there is nothing to swap with.
			if(pairings_array.matchList == null) return t;
			while (t.HasPlayed("0") && !fmatchscrewed)
			{
				TeamClass t1, t2;
				ArrayList stragglers_arr = new ArrayList();
				foreach (Matchup pd in pairings_array.matchList)
				{
					t1 = pd.team1;
					t2 = pd.team2;
					// t would take t1's seat opposite t2, so t must not have met t2; the next test
					// mirrors this for t2's seat.
					if((!t1.PairingLocked) && (t1.MatchPts == t.MatchPts) && !t.HasPlayed((t2.ID)))
					{
						t1.TempPairingMatchup = pd;
						stragglers_arr.Add(t1);
					}
					if((!t2.PairingLocked) && (t2.MatchPts == t.MatchPts) && !t.HasPlayed((t1.ID)))
					{
						t2.TempPairingMatchup = pd;
						stragglers_arr.Add(t2);
					}
				}
				if (stragglers_arr.Count > 0)   //found a swap match
				{
					// A random choice among equal candidates avoids always displacing the same
					// team.
					int pos = Globals.Rnd.Next(stragglers_arr.Count);
					TeamClass ps = (TeamClass) stragglers_arr[pos];
					ps.IsPaired = false;

					t.IsPaired = true;    
					// Locking t keeps later iterations from swapping it out again, so the loop
					// must end once no unlocked candidates remain.
					t.PairingLocked = true;             //pair this result in, can't touch it again
					ps.TempPairingMatchup.Swap (ps, t);    //swap it into the matchup
					t = ps;  //try to assign bye again
				}
				else
					fmatchscrewed = true;  //we give up
			} 
			return t;
		}

		//*******************************************************************************
		//	PairingSwap()
		//	This function looks for a team (with equal match points to the team given) who 
		//	hasn't already played the player given.  If found, the swap between the new 
		//	TeamClass object and the given one is performed.
		//*******************************************************************************

		private TeamClass PairingSwap(TeamClass t, PairingsList pairings_array)
		{
			if(pairings_array.matchList == null) return null;
			TeamClass t1, t2;
			ArrayList stragglers_arr = new ArrayList();
			foreach (Matchup pd in pairings_array.matchList)
			{
				t1 = pd.team1;
				t2 = pd.team2 ;
				if((!t1.PairingLocked) && (t1.MatchPts == t.MatchPts) && !t.HasPlayed((t2.ID)))
				{
					t1.TempPairingMatchup = pd;
					stragglers_arr.Add(t1);
				}
				if((!t2.PairingLocked) && (t2.MatchPts == t.MatchPts) && !t.HasPlayed((t1.ID)))
				{
					t2.TempPairingMatchup = pd;
					stragglers_arr.Add(t2);
				}
			}

			if (stragglers_arr.Count > 0)   //found a swap match
			{
				int pos = Globals.Rnd.Next(stragglers_arr.Count);
				TeamClass ps = (TeamClass) stragglers_arr[pos];
				// The displaced team is marked unpaired so SimplePair can find an opponent for it
				// next.
				ps.IsPaired = false;

				t.IsPaired = true;    
				t.PairingLocked = true;             //pair this result in, can't touch it again
				ps.TempPairingMatchup.Swap (ps, t);    //swap it into the matchup
				return ps;
			}
			else
				return null; //couldn't find a swap match
		}

		/// <summary>
		/// Picks a random opponent at exactly matchpoints among other unpaired, non-dropped,
		/// faction-allowed teams t has not met, and marks both as paired. Without digflag it drops
		/// a level only when no allowed team exists at this level at all. For example, if every
		/// unpaired 3-point team has already met t, hflag is false and null is returned. Levels
		/// below 0 return null.
		/// </summary>
		private TeamClass SimplePair(TeamClass t, int matchpoints, bool digflag)
		{
			if( matchpoints < 0) return null;

			//find a straggler at this match level who hasn't already played this player
			ArrayList stragglers_arr = new ArrayList();
			bool hflag = true;
			foreach(TeamClass thistm in this)
			{
				if (thistm.ID != t.ID )
				{
					if (!thistm.IsPaired && (thistm.MatchPts == matchpoints) && !thistm.DropFlag)
					{
						//Check to see if this matchup is a 'friendly only' matchup
						if((!Globals.CurTournament.EnemyFactionOnly)||(t.Faction != thistm.Faction))
						{	  
							hflag = false;
							if (!t.HasPlayed((thistm.ID)))
								stragglers_arr.Add(thistm);
						}
					}
				}
			}


			if(stragglers_arr.Count > 0)   //found a simple match
			{
				int pos = Globals.Rnd.Next(stragglers_arr.Count);
				TeamClass  ts = (TeamClass) stragglers_arr[pos];
				ts.IsPaired = true;
				t.IsPaired = true;
				return ts;
			}
			else
			{
				// no opponent found at this level, try matchpoints-1, if failing that -> dig
				// just return null if the last level has been checked, this will force the
				// pair routine to go to the complicated DoRecPairing procedure, which will
				// produce the optimal matchups from the remaining TeamClass's.
				if(digflag || hflag)
					return SimplePair (t, matchpoints-1, digflag);
				else
					return null;
			}
		}

		// Doubles single quotes so a value can be placed inside a quoted SQL literal.
		private static string SqlQuote(string value)
		{
			// A null value becomes an empty string; O'Neil becomes O''Neil.
			return value == null ? "" : value.Replace("'", "''");
		}

		//*******************************************************************************
		//	Load()
		//	This routine loads the player roster for the current tournament from the
		//	tournament database.  If AllFlg is true, everything that has been entered 
		//	into the database will be loaded, otherwise information will only be loaded
		//	through the current round that is set.
		//*******************************************************************************
		public void Load (string pTourney)
		{
			// A target round of -1 means no particular round was requested.
			Load (pTourney, false, -1);
		}

		public void Load (string pTourney, bool AllFlg, int target_round)
		{
			object tmpVar = null;
			string tourney_sql = SqlQuote(pTourney);

			// Determine if this is a swiss tournament.
			bool fSwiss = false;
			// The Swiss flag is read once and passed to every AddOpp call below.
			string tournament_type_query = string.Format("select TournamentTypeID from Tournament where TournamentID = '{0}'", tourney_sql);
			Globals.DBT.load_records(tournament_type_query);
			if (Globals.DBT.read_field("TournamentTypeID", ref tmpVar, 1))
				fSwiss = Utility.ConvertToInt(tmpVar, 1) == (int) TournamentTypeClass.Swiss;
			Globals.DBT.CloseRecordSet();

			// If target_round is not set to a particular round, see if we have a results for
			// last of the result rounds entered.  If so, just use that.
			bool	check_last_round	= (target_round == -1);
			// int.MaxValue leaves MatchNo without an upper bound when no round is given.
			int		end_round			= (target_round == -1 ? int.MaxValue : target_round);
			if(check_last_round)
			{
				StringBuilder final_query = new StringBuilder();
				final_query.AppendFormat("SELECT PlayerID FROM TournamentMatch WHERE Tournament = '{0}'", tourney_sql);
				final_query.AppendFormat(" AND ((GamesWon = {0}) OR (GamesLost = {0})) AND MatchNo = {1}", -1, target_round);
				if(Globals.DBT.load_records(final_query.ToString()) > 0)
					end_round--;
				Globals.DBT.CloseRecordSet();
			}

			// Calculate the round before the end round.
			int	target_less_one	= Math.Max(end_round - 1, 0);

           // Create the string for SQL with the correct target selected.
            string tempstring = "";
            if ((end_round == 1) | AllFlg) 
				tempstring = string.Format("SELECT TeamID, DropRound, Faction" +
										   " from TournamentTeams where TournamentId = '{0}'",
										   tourney_sql);
			else
				tempstring = string.Format("SELECT TeamID, DropRound, Faction" +
										   " from TournamentTeams where TournamentId = '{0}' AND DropRound < {1}",
										   tourney_sql, target_less_one);

            //Because I'm also using these functions to select new rounds as well as loading the
            //roster up, this should short circuit the sorts so all players are sorted by target
            //instead of ID (not desirable!)
            sort_order = TeamList.SortOrderTypes.None;

            //Open Database To Load Players In The Tournement 
            int num = Globals.DBT.load_records(tempstring);
			// The current list is emptied even when the query returns no rows.
			Clear();
			if (num > 0)
			{
				//Put a temp record in the hashtable - we'll sort it out later!
				Hashtable	tempHash	= new Hashtable();
				// Teams are gathered in a Hashtable first; a repeated TeamID would make
				// Hashtable.Add throw ArgumentException.
				Clear();

				// Add the teams in the teams table to the total team list.
				object	tmpTeamNum	= null;
				for (int i = 0; i < num; i++)
				{
					Globals.DBT.read_field("TeamID", ref tmpTeamNum, 0);
					int teamnum = Utility.ConvertToInt(tmpTeamNum, 0);
					// Rows with TeamID 0 are skipped, since 0 is the ID given to the bye opponent.
					if (teamnum != 0)
					{
						Globals.DBT.read_field("DropRound", ref tmpTeamNum, 0);
						int dReason = Utility.ConvertToInt(tmpTeamNum, 0);
						Globals.DBT.read_field("Faction", ref tmpTeamNum, "");
						string fact = Convert.ToString(tmpTeamNum);
						tempHash.Add(teamnum, new Object[2] {dReason, fact} );
					}
					Globals.DBT.next_record();
				}
				Globals.DBT.CloseRecordSet();
				
				foreach (int key in tempHash.Keys)
				{
					TeamClass t = new TeamClass(key);
					Object[] x = (Object[]) tempHash[key];
					t.DropRound = Utility.ConvertToInt(x[0]);
					t.Faction = Convert.ToString(x[1]);
					this.Add(t);
				}
				// Ordered by TeamClass's own comparison; sort_order stays None, so the first Find
				// below still performs a real ID sort.
				this.Sort();
				//now come the hard part, add him for all players

				StringBuilder	match_query	= new StringBuilder();
				match_query.Append("SELECT PlayerID, OpponentID, GamesWon, GamesLost, MatchNo, TableNo FROM TournamentMatch");
				match_query.AppendFormat(" WHERE Tournament = '{0}'", tourney_sql);
				// Results for rounds up to end_round only, and never rows whose PlayerID is 0.
				match_query.AppendFormat(" AND MatchNo <= {0} AND PlayerID <> '{1}'", end_round, 0);

				// Select results for 2-person games on up.
				if (Globals.DBT.load_records(match_query.ToString()) > 0)
				{
					bool exitflg = true;
					while (exitflg)
					{
						Globals.DBT.read_field("PlayerID", ref tmpTeamNum, 0);
						// After the first call the list is already flagged as ID order, so each
						// lookup is a plain binary search; results for teams not loaded above
						// return null and are ignored.
						TeamClass tempTeam = Find(Utility.ConvertToInt(tmpTeamNum, 0));

						Globals.DBT.read_field("MatchNo", ref tmpTeamNum, "99999");
						int Matchno = Utility.ConvertToInt(tmpTeamNum, 99999);

                        if (tempTeam != null)
						{
							// Be sure this is a valid team
							if (check_last_round || (Matchno <= target_round))
							{
								Globals.DBT.read_field("OpponentID", ref tmpTeamNum, 0);
								int	opp_id	= Utility.ConvertToInt(tmpTeamNum, 0);
								Globals.DBT.read_field("GamesWon", ref tmpTeamNum, -1);
								int	wins	= Utility.ConvertToInt(tmpTeamNum, -1);
								Globals.DBT.read_field("GamesLost", ref tmpTeamNum, -1);
								int	losses	= Utility.ConvertToInt(tmpTeamNum, -1);
								Globals.DBT.read_field("TableNo", ref tmpTeamNum, 0);
								int table	= Utility.ConvertToInt(tmpTeamNum, 0);
								// A result whose wins or losses read as -1 is not recorded.
								if (wins != -1 && losses != -1)
							        tempTeam.AddOpp(new MatchResult(opp_id, wins, losses, 0, Matchno, table), fSwiss);
							}
						}
							
						// next_record returning false ends the loop at the last row.
						exitflg = Globals.DBT.next_record();
					}
					Globals.DBT.CloseRecordSet();
				}
			}
		}

		//Calculates all TieBreakers for the current team list
		public void CalcTieBreakers()
		{
			if (TotalTeams < 1) return;

			// Every team finishes one measure before any team starts the next: all CalcTB3 calls,
			// then all CalcTB1, then all CalcTB2, with the later two given the whole list.
			this.SortById();
			//first calc OMP's so the teams can use them...
			foreach (TeamClass dude in this)
				dude.CalcTB3();

			foreach (TeamClass dude in this)
				dude.CalcTB1(this);

              foreach (TeamClass dude in this)
                  dude.CalcTB2(this);
		}

		//Adds a team to our master list
		public bool AddTeam(TeamClass team)
		{
			if (team == null)
				return false;

			try
			{
				//Clear out all old sorting info
				sort_order = SortOrderTypes.None;
				this.Add(team);
				return true;
			}
			catch (Exception )
			{
				return false;
			}
		}

		//Randomly sorts the teams in the TeamList
		public void RandomSort()
		{
			// Draws the remaining teams one at a time at random positions without replacement, so
			// every ordering can occur.
			ArrayList temp = new ArrayList(this);
			Clear();

			while(temp.Count > 0)
			{
				int random_entry = Globals.Rnd.Next(temp.Count);
				this.Add(temp[random_entry]);
				temp.RemoveAt(random_entry);
			}
			sort_order = SortOrderTypes.Random;		
		}

		//This is a pairing sort function similar to a bubble sort.  It is used to group all
		//TeamClass objects with equal match points and sort them such that they are randomized
		//but effectively sorted in descending order from most match-pointed to none.
		public void PairingSort()
		{
			if (ActiveTeams < 1) return;

			int match_points;

			SortByPoints();           //clear off old sort information

			match_points = ((TeamClass)this[0]).MatchPts;
			ArrayList	not_yet_sorted	= new ArrayList(this);
			Clear();
			// Looping continues only while some team has fewer points than the current level;
			// dropped teams are included in the reordering.
			bool another_pass = not_yet_sorted.Count > 0;
			while(another_pass)
			{
				another_pass = false;
				//Count the number of teams with a given match level
				int num_rows = 0;
				foreach (TeamClass team in not_yet_sorted)
				{
					if (team.MatchPts == match_points)
						num_rows++;
					if (team.MatchPts < match_points)
						another_pass = true;
				}
				//Add them in a random order, so they appear random when equal in match points
				for (;num_rows > 0; num_rows--)
				{
					int pos = Globals.Rnd.Next(num_rows);
					this.Add(not_yet_sorted[pos]);
					not_yet_sorted.RemoveAt(pos);
				}
				match_points--;         //Move down tp lower ranking
			}
			sort_order = SortOrderTypes.Pairing;
		}

		// get_grand_melee_total
		//	Computes total number of grand melee points scored by all players in this tournament
		public int GrandMeleeTotal
		{
			get
			{
				int	total	= 0;
				foreach (BaseEnrolleeClass eb in this)
					total += eb.GrandMeleePoints;
				return total;
			}
		}
	 
	}
}
