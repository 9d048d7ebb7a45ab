/*
 * Shows the current tournament's seating in a list and prints it page by page. Seatings_Load fills
 * in localized labels, restores the custom page break settings from the registry and calls
 * LoadSeatings, which asks the tournament for a seating of the chosen type and lists the players
 * who have not dropped. The seating and sorting radio buttons and the redraw button all rebuild
 * the list through LoadSeatings. Printing runs btnPrint_Click first, which resets the page number,
 * the player cursor and the parsed break ranges. printPlayerList_PrintPage then consumes that
 * state across repeated page calls.
 */
namespace Mantis 
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Resources;

	public class Seatings : System.Windows.Forms.Form 
	{
		private System.Windows.Forms.ListBox listSeatings;
		private System.Windows.Forms.GroupBox gbSeating;
		private System.Windows.Forms.GroupBox gbOrdering;
		private MantisButton btnRandomizeSeating;
		private System.Windows.Forms.RadioButton rdoSeatRandom;
		private System.Windows.Forms.RadioButton rdoSeatAlpha;
		private System.Windows.Forms.RadioButton rdoSortPlayer;
		private System.Windows.Forms.RadioButton rdoSortTable;
		private MantisButton btnPrint;
		private System.Drawing.Printing.PrintDocument printPlayerList;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Page number shown in each printed header; set to 1 before printing and raised after
		/// every page.
		/// </summary>
		private int pageno;
		/// <summary>
		/// Position in the print list where the next page resumes; it carries over between
		/// PrintPage calls and is reset only in btnPrint_Click.
		/// </summary>
		private int intIndex = 0;
		private Font printFont;

		private string app_name           =  "Mantis";
		private string session            =  "Settings";
		
		private string custom_breaks_enabled_reg_key = "CustomPageBreaksEnabled";
		private string custom_breaks_reg_key = "CustomPageBreaks";

		private string enabled = "Enabled";
		private string disabled = "Disabled";

		protected Globalize objGlobal;
		/// <summary>
		/// Parsed alphabetical ranges, one ArrayList of start and end per page group; printing
		/// removes the front range each time a group ends.
		/// </summary>
		private ArrayList CustomPageBreaks = new ArrayList();
		private System.Windows.Forms.TextBox txtCustomPageSplits;
		private System.Windows.Forms.CheckBox chkUseCustomPaging;
		private MantisButton btnClose;
		private System.Windows.Forms.RadioButton rdoSeatSemiRandom;
		/// <summary>
		/// 96-point bold Arial for the large letter-range title at the top of a custom-paged page.
		/// </summary>
		private Font printFont72Bold = new Font("Arial", 96, FontStyle.Bold);

		#region Constructor, Dispose
		public Seatings()
		{
			InitializeComponent();
			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang", typeof(VersionForm).Assembly);
			objGlobal = new Globalize(rm);
		}

		protected override void Dispose( bool disposing ) 
		{
			if( disposing ) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(Seatings));
			this.listSeatings = new System.Windows.Forms.ListBox();
			this.gbSeating = new System.Windows.Forms.GroupBox();
			this.rdoSeatRandom = new System.Windows.Forms.RadioButton();
			this.rdoSeatAlpha = new System.Windows.Forms.RadioButton();
			this.gbOrdering = new System.Windows.Forms.GroupBox();
			this.rdoSortTable = new System.Windows.Forms.RadioButton();
			this.rdoSortPlayer = new System.Windows.Forms.RadioButton();
			this.btnRandomizeSeating = new MantisButton();
			this.btnClose = new MantisButton();
			this.btnPrint = new MantisButton();
			this.printPlayerList = new System.Drawing.Printing.PrintDocument();
			this.txtCustomPageSplits = new System.Windows.Forms.TextBox();
			this.chkUseCustomPaging = new System.Windows.Forms.CheckBox();
			this.rdoSeatSemiRandom = new System.Windows.Forms.RadioButton();
			this.gbSeating.SuspendLayout();
			this.gbOrdering.SuspendLayout();
			this.SuspendLayout();
			// 
			// listSeatings
			// 
			this.listSeatings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listSeatings.Location = new System.Drawing.Point(16, 24);
			this.listSeatings.Name = "listSeatings";
			this.listSeatings.Size = new System.Drawing.Size(402, 420);
			this.listSeatings.TabIndex = 0;
			// 
			// gbSeating
			// 
			this.gbSeating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbSeating.BackColor = System.Drawing.Color.Transparent;
			this.gbSeating.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.rdoSeatSemiRandom,
																					this.rdoSeatRandom,
																					this.rdoSeatAlpha});
			this.gbSeating.Location = new System.Drawing.Point(434, 24);
			this.gbSeating.Name = "gbSeating";
			this.gbSeating.Size = new System.Drawing.Size(152, 96);
			this.gbSeating.TabIndex = 1;
			this.gbSeating.TabStop = false;
			this.gbSeating.Text = "Seating";
			// 
			// rdoSeatRandom
			// 
			this.rdoSeatRandom.Location = new System.Drawing.Point(8, 40);
			this.rdoSeatRandom.Name = "rdoSeatRandom";
			this.rdoSeatRandom.Size = new System.Drawing.Size(136, 16);
			this.rdoSeatRandom.TabIndex = 1;
			this.rdoSeatRandom.Text = "Random";
			this.rdoSeatRandom.Click += new System.EventHandler(this.rdoSeat_Click);
			// 
			// rdoSeatAlpha
			// 
			this.rdoSeatAlpha.Checked = true;
			this.rdoSeatAlpha.Location = new System.Drawing.Point(8, 24);
			this.rdoSeatAlpha.Name = "rdoSeatAlpha";
			this.rdoSeatAlpha.Size = new System.Drawing.Size(136, 16);
			this.rdoSeatAlpha.TabIndex = 0;
			this.rdoSeatAlpha.TabStop = true;
			this.rdoSeatAlpha.Text = "Alphabetic";
			this.rdoSeatAlpha.Click += new System.EventHandler(this.rdoSeat_Click);
			// 
			// gbOrdering
			// 
			this.gbOrdering.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gbOrdering.BackColor = System.Drawing.Color.Transparent;
			this.gbOrdering.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.rdoSortTable,
																					 this.rdoSortPlayer});
			this.gbOrdering.Location = new System.Drawing.Point(434, 128);
			this.gbOrdering.Name = "gbOrdering";
			this.gbOrdering.Size = new System.Drawing.Size(152, 64);
			this.gbOrdering.TabIndex = 2;
			this.gbOrdering.TabStop = false;
			this.gbOrdering.Text = "Sorting";
			// 
			// rdoSortTable
			// 
			this.rdoSortTable.Location = new System.Drawing.Point(8, 40);
			this.rdoSortTable.Name = "rdoSortTable";
			this.rdoSortTable.Size = new System.Drawing.Size(136, 16);
			this.rdoSortTable.TabIndex = 1;
			this.rdoSortTable.Text = "By Table";
			this.rdoSortTable.Click += new System.EventHandler(this.rdoSort_Click);
			// 
			// rdoSortPlayer
			// 
			this.rdoSortPlayer.Checked = true;
			this.rdoSortPlayer.Location = new System.Drawing.Point(8, 24);
			this.rdoSortPlayer.Name = "rdoSortPlayer";
			this.rdoSortPlayer.Size = new System.Drawing.Size(136, 16);
			this.rdoSortPlayer.TabIndex = 0;
			this.rdoSortPlayer.TabStop = true;
			this.rdoSortPlayer.Text = "By Player";
			this.rdoSortPlayer.Click += new System.EventHandler(this.rdoSort_Click);
			// 
			// btnRandomizeSeating
			// 
			this.btnRandomizeSeating.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRandomizeSeating.BackColor = System.Drawing.SystemColors.Control;
			this.btnRandomizeSeating.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRandomizeSeating.BackgroundImage")));
			this.btnRandomizeSeating.Location = new System.Drawing.Point(440, 312);
			this.btnRandomizeSeating.Name = "btnRandomizeSeating";
			this.btnRandomizeSeating.Size = new System.Drawing.Size(144, 40);
			this.btnRandomizeSeating.TabIndex = 3;
			this.btnRandomizeSeating.Text = "Create New Randomization";
			this.btnRandomizeSeating.Click += new System.EventHandler(this.btnRandomizeSeating_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(440, 408);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(144, 40);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Done";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
			this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
			this.btnPrint.Location = new System.Drawing.Point(440, 360);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(144, 40);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// printPlayerList
			// 
			this.printPlayerList.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printPlayerList_PrintPage);
			// 
			// txtCustomPageSplits
			// 
			this.txtCustomPageSplits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtCustomPageSplits.Location = new System.Drawing.Point(440, 272);
			this.txtCustomPageSplits.Name = "txtCustomPageSplits";
			this.txtCustomPageSplits.Size = new System.Drawing.Size(144, 20);
			this.txtCustomPageSplits.TabIndex = 7;
			this.txtCustomPageSplits.Text = "A-F,G-M,N-R,S-Z";
			// 
			// chkUseCustomPaging
			// 
			this.chkUseCustomPaging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkUseCustomPaging.BackColor = System.Drawing.Color.Transparent;
			this.chkUseCustomPaging.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.chkUseCustomPaging.Location = new System.Drawing.Point(440, 216);
			this.chkUseCustomPaging.Name = "chkUseCustomPaging";
			this.chkUseCustomPaging.Size = new System.Drawing.Size(144, 48);
			this.chkUseCustomPaging.TabIndex = 6;
			this.chkUseCustomPaging.Text = "Use Custom Paging";
			// 
			// rdoSeatSemiRandom
			// 
			this.rdoSeatSemiRandom.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdoSeatSemiRandom.Location = new System.Drawing.Point(8, 56);
			this.rdoSeatSemiRandom.Name = "rdoSeatSemiRandom";
			this.rdoSeatSemiRandom.Size = new System.Drawing.Size(136, 32);
			this.rdoSeatSemiRandom.TabIndex = 2;
			this.rdoSeatSemiRandom.Text = "Standings-based Random";
			this.rdoSeatSemiRandom.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rdoSeatSemiRandom.Click += new System.EventHandler(this.rdoSeat_Click);
			// 
			// Seatings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.ClientSize = new System.Drawing.Size(602, 472);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtCustomPageSplits,
																		  this.chkUseCustomPaging,
																		  this.btnPrint,
																		  this.btnClose,
																		  this.btnRandomizeSeating,
																		  this.gbOrdering,
																		  this.gbSeating,
																		  this.listSeatings});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Seatings";
			this.ShowInTaskbar = false;
			this.Text = "Seatings";
			this.Load += new System.EventHandler(this.Seatings_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Seatings_Paint);
			this.gbSeating.ResumeLayout(false);
			this.gbOrdering.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the whole client area with a vertical gradient behind the controls.
		/// </summary>
		private void Seatings_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = this.DisplayRectangle;
			System.Drawing.Drawing2D.LinearGradientBrush g = new System.Drawing.Drawing2D.LinearGradientBrush(r, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			Graphics objGraphics = e.Graphics;
			objGraphics.FillRectangle(g, 0, 0, r.Width, r.Height);
			g.Dispose();
		}

		private void LoadSeatings(PlayerList players)
		{
			ArrayList seats = new ArrayList();
			this.listSeatings.Items.Clear();

			foreach (PlayerClass player in players.playerList) 
			{
				Tournament mo_tournament;
				mo_tournament = Globals.CurTournament;

				// The table shown is the stored table plus the tournament offset; for example,
				// printTable 3 with TableOffset 10 shows table 13.
				int seat = player.printTable + mo_tournament.TableOffset;
				// In team events a player is listed only when their team exists and has not
				// dropped, and the player takes the team's faction; otherwise the player's own
				// DropRound decides.
				if (mo_tournament.IsTeamEvent) 
				{
					TeamClass team = mo_tournament.GetTeamByPlayer(player.ID);
					if (team != null && team.DropRound == 0) 
					{
						player.Faction = team.Faction;
						seats.Add(new SeatItem(seat, player, team.ID));
					}
				}
				else if (player.DropRound == 0) 
				{
					seats.Add(new SeatItem(seat, player));
				}
			}

			// sort the data again
			if (rdoSortPlayer.Checked) 
			{
				// Letter ranges only fit a name-ordered list, so custom paging is allowed only
				// when sorting by player; sorting by table unchecks and disables it.
				seats.Sort(new SeatItem.IComparePlayer());
				this.chkUseCustomPaging.Enabled = true;
				this.txtCustomPageSplits.Enabled = true;
			}
			else 
			{
				seats.Sort(new SeatItem.IComparerTable());
				this.chkUseCustomPaging.Checked = false;
				this.chkUseCustomPaging.Enabled = false;
				this.txtCustomPageSplits.Enabled = false;
			}

			// load the data
			foreach (SeatItem seat in seats) 
			{
				listSeatings.Items.Add(seat);
			}
		}
		
		private void printPlayerList_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float ypos, linesPerPage, left, right;
			float yPosOfTable;
			string tMargin, strTemp; 
			int count;
			PlayerList printList;
			Tournament.SeatingType stType;
			Font listFont;

			/* beginning positions of print text items on the paper */
			left = ev.MarginBounds.Left;
			// Despite its name, this holds the top margin and is the starting y position for the
			// page.
			right = ev.MarginBounds.Top;

			/* determine the right position where the player name will start printing */
			tMargin = objGlobal.GetString("slips_form_table") + " 9999";
			// Player names start at a fixed x position past the widest expected table label, so
			// all names line up; this needs printFont, which btnPrint_Click sets before printing.
			yPosOfTable = left + (float)Utility.MeasureDisplayStringWidth(ev.Graphics, tMargin, printFont);

			count = 0; 
			stType = Tournament.SeatingType.Alphabetical;
			if (rdoSeatRandom.Checked) 
			{
				stType = Tournament.SeatingType.Random;
			}
			else if (rdoSeatSemiRandom.Checked) 
			{
				stType = Tournament.SeatingType.SemiRandom;
			}

			// The seating is fetched and sorted again on every page, so each page indexes into the
			// same ordering with intIndex.
			printList = Globals.CurTournament.GetSeating(stType);

			// sort the players
			if (rdoSortPlayer.Checked) 
			{
				printList.SortByLastName();
			}
			else 
			{
				printList.SortByPrintTable();
			}
			// Lowest y at which a line may still start: the bottom margin minus one line height.
			linesPerPage = ev.MarginBounds.Height + right - printFont.GetHeight(ev.Graphics);

			ypos = right;

			listFont = new Font("Arial", 10, FontStyle.Bold);
			object[] objDetails =
				{ 
					objGlobal.GetString("master_player_list_header_format"), 
					Globals.CurTournament.TournamentName.ToString() + " - " + Globals.CurTournament.DateHeld, 
					objGlobal.GetString("master_player_list_header_format_page"), 
					pageno 
				};


			// Header line: the format text, then the tournament name and date, then the page label
			// and pageno.
			strTemp = String.Format( "{0} - {1} - {2} {3}", objDetails);
			ev.Graphics.DrawString(strTemp, listFont, Brushes.Black, left, ypos, new StringFormat());
			ypos += listFont.GetHeight(ev.Graphics);

			strTemp = ";";
			String endPageBreak = ";";
			String localStr = " ";

			if(chkUseCustomPaging.Checked == true)
			{
				try {
					// The front range sets the first letters of the page group and the title, for
					// example "A-F". If no range is present, the exception is swallowed, no title
					// is drawn and endPageBreak keeps ";".
					ArrayList range = (ArrayList)CustomPageBreaks[0];

					strTemp = range[0].ToString().ToUpper().Substring(0,1);
					endPageBreak = range[1].ToString().ToUpper().Substring(0,1);


					String bigTitle = String.Format("{0}-{1}", strTemp, endPageBreak);
					float bigPageLetterWidth = (float)Utility.MeasureDisplayStringWidth(ev.Graphics, bigTitle, printFont72Bold);
					float xPosOfTitle = left + ((ev.MarginBounds.Width - bigPageLetterWidth)/2);

					ev.Graphics.DrawString(bigTitle, printFont72Bold, Brushes.Black, xPosOfTitle, ypos, new StringFormat());
					ypos += printFont72Bold.GetHeight(ev.Graphics);
				} 
				catch (Exception)
				{
				}
			}

			ypos += listFont.GetHeight(ev.Graphics);
			count = printList.Count;
			while(ypos <= linesPerPage && intIndex < count)
			{
				PlayerClass player = printList.GetPlayer(intIndex);
				localStr = player.ToString().ToUpper().Substring(0,1);

				if(chkUseCustomPaging.Checked == true)
				{
					// A name starting past the group's end letter ends the page and drops the
					// finished range. For example, with A-F and G-M, "Garcia" starts a new page
					// titled G-M. The last range is never removed, so later names stay under it.
					if((localStr.CompareTo(endPageBreak) > 0) && (CustomPageBreaks.Count > 1))
					{
						CustomPageBreaks.RemoveAt(0);
						// Pushes ypos past the limit so the page closes without drawing this
						// player, who is printed first on the next page.
						ypos = linesPerPage + 1;
						break;
					}
				
				}

				// Dropped players are skipped but still advance intIndex.
				if (player.DropRound == 0) 
				{
					strTemp = objGlobal.GetString("slips_form_table") + " " + Convert.ToString(player.printTable + Globals.CurTournament.TableOffset);
					ev.Graphics.DrawString(strTemp, printFont, Brushes.Black, left, ypos, new StringFormat());
					
					strTemp = String.Format("{0} ({1})", player.FitName(40).Trim(), player.ID);
					ev.Graphics.DrawString(strTemp, printFont, Brushes.Black, yPosOfTable, ypos, new StringFormat());
					
					ypos += (printFont.GetHeight(ev.Graphics) * 1.2F);
				}
				intIndex++;
			}
			// More pages are requested while players remain; for example, with 50 players and
			// intIndex at 30, the next call resumes at player 30.
			ev.HasMorePages = (count > intIndex);
			pageno++;
			listFont.Dispose();
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Settings are saved to the registry before printing, so they persist even if the
			// print dialog is cancelled.
			string value = chkUseCustomPaging.Checked ? enabled : disabled;

			objGlobal.SaveRegistryKey(app_name, session, custom_breaks_reg_key, this.txtCustomPageSplits.Text);
			objGlobal.SaveRegistryKey(app_name, session, custom_breaks_enabled_reg_key, value);

			// Ranges are rebuilt on every print because the previous print consumed them. If
			// parsing returns null, the list stays empty and no range titles are printed.
			CustomPageBreaks.Clear();
			if(chkUseCustomPaging.Checked == true)
			{
				if(Utility.ParseCustomPageBreakString(this.txtCustomPageSplits.Text) != null)
				{
					CustomPageBreaks = Utility.ParseCustomPageBreakString(this.txtCustomPageSplits.Text);
				}
			}

			PrintDialog printDlg = new PrintDialog();
			printDlg.PrinterSettings = new PrinterSettings();
			printFont = new Font("Arial", 10);
			DialogResult result = printDlg.ShowDialog();

			if (result == DialogResult.OK) 
			{
				printPlayerList.PrinterSettings = printDlg.PrinterSettings;
				// Resetting the cursor and page number is required; PrintPage resumes from
				// whatever values these fields hold.
				pageno = 1;
				this.intIndex = 0;
				printPlayerList.Print();
			}
			printFont.Dispose();
		}

		/// <summary>
		/// Maps the checked seating radio button to a seating type, with Alphabetical as the
		/// fallback, and lists that seating.
		/// </summary>
		private void LoadSeatings()
		{
			Tournament.SeatingType stType = Tournament.SeatingType.Alphabetical;
			if (rdoSeatRandom.Checked) 
			{
				stType = Tournament.SeatingType.Random;
			}
			else if (rdoSeatSemiRandom.Checked) 
			{
				stType = Tournament.SeatingType.SemiRandom;
			}
			this.LoadSeatings(Globals.CurTournament.GetSeating(stType));
		}

		private void Seatings_Load(object sender, System.EventArgs e)
		{
			gbOrdering.Text = objGlobal.GetString("seat_group2");
			gbSeating.Text = objGlobal.GetString("seat_group1");
			rdoSeatRandom.Text = objGlobal.GetString("seat_seat_random");
			rdoSeatSemiRandom.Text = objGlobal.GetString("seat_seat_semi_random");

			if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
			{
				rdoSeatAlpha.Text = objGlobal.GetString("seat_sort_player_teams");
			}
			else
			{
				rdoSeatAlpha.Text = objGlobal.GetString("seat_seat_alpha");
			}

			rdoSortTable.Text = objGlobal.GetString("seat_sort_table");
			rdoSortPlayer.Text = objGlobal.GetString("seat_sort_player");
			btnRandomizeSeating.Text = objGlobal.GetString("seat_btn_randomize");
			btnPrint.Text = objGlobal.GetString("seat_btn_print");
			btnClose.Text = objGlobal.GetString("seat_btn_done");
			this.Text = objGlobal.GetString("seatings_dialog_title");

			this.chkUseCustomPaging.Text = objGlobal.GetString("slips_options_custom_page_breaks");

			// Custom paging is restored as checked only when the stored value is exactly
			// "Enabled". The break text falls back to "A-G,H-M,N-R,S-Z" when nothing is stored.
			bool reg_enabled = (objGlobal.GetRegistryKey(app_name, session, custom_breaks_enabled_reg_key) == enabled);
			string regBreaks = objGlobal.GetRegistryKey(app_name, session, custom_breaks_reg_key, "A-G,H-M,N-R,S-Z");

			this.txtCustomPageSplits.Text = regBreaks;
			this.chkUseCustomPaging.Checked = reg_enabled;


			LoadSeatings();
		}

		private void btnRandomizeSeating_Click(object sender, System.EventArgs e)
		{
			Tournament.SeatingType stType = Tournament.SeatingType.Alphabetical;
			if (rdoSeatRandom.Checked) 
			{
				stType = Tournament.SeatingType.Random;
			}
			else if (this.rdoSeatSemiRandom.Checked) 
			{
				stType = Tournament.SeatingType.SemiRandom;
			}

			// Asks the tournament to redraw seats of the chosen type, then reloads the list so the
			// new tables show.
			Globals.CurTournament.RandomizeSeatings(stType);
			LoadSeatings();
		}

		private void rdoSeat_Click(object sender, System.EventArgs e)
		{
			LoadSeatings();
		}

		private void rdoSort_Click(object sender, System.EventArgs e)
		{
			LoadSeatings();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string value = chkUseCustomPaging.Checked ? enabled : disabled;
			// Spaces are stripped before saving here, while btnPrint_Click saves the text
			// unchanged.
			string tString = this.txtCustomPageSplits.Text.Replace(" ", "");

			objGlobal.SaveRegistryKey(app_name, session, custom_breaks_reg_key, tString);
			objGlobal.SaveRegistryKey(app_name, session, custom_breaks_enabled_reg_key, value);
		}
	}

	public class SeatItem 
	{
		private int seat;
		private PlayerClass player;
		private string team_id;

		/// <summary>
		/// Players outside a team event get the team id "-1".
		/// </summary>
		public SeatItem(int seat, PlayerClass player) : this(seat, player, (-1).ToString())
		{
		}

		public SeatItem(int seat, PlayerClass player, string team_id) 
		{
			this.seat = seat;
			this.player = player;
			this.team_id = team_id;
		}

		public override string ToString() 
		{
			// The seat is right-aligned in three characters, so seat 7 shows as "  7" followed by
			// the player's text.
			return string.Format("{0,3} {1}", seat, player.ToString());
		}

		public class IComparerTable : IComparer 
		{
			public int Compare(object o_1, object o_2)
			{
				SeatItem p_1 = (SeatItem) o_1;
				SeatItem p_2 = (SeatItem) o_2;
				// Orders items by ascending seat number.
				return p_1.seat - p_2.seat;
			}

			public int Compare(SeatItem p1, SeatItem p2)
			{
				return p1.seat - p2.seat;
			} 
		}

		public class IComparePlayer : IComparer 
		{
			public int Compare(object o_1, object o_2)
			{
				SeatItem p_1 = (SeatItem) o_1;
				SeatItem p_2 = (SeatItem) o_2;
				// Orders items by the player's name comparison, used for the by-player listing.
				return p_1.player.CompareName(p_2.player);
			}

			public int Compare(SeatItem p1, SeatItem p2)
			{
				return p1.player.CompareName(p2.player);
			} 
		}
	}
}
