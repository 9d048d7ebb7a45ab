/*
 * Lets the organiser pick one entrant from a drop-down of all players or teams, then lists that
 * entrant's played rounds and can print them. On load the drop-down is filled and, if a caller set
 * player, that entrant is preselected by matching its display text. Every change of selection
 * stores the matching entrant in player and calls ShowHistory, which rebuilds the list and enables
 * Print only when an entrant is chosen. Printing reads that same player field, so the page always
 * matches the on-screen choice.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


namespace Mantis
{
    public class PlayerHistory : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblTitle;
        private MantisButton btnClose;
        private MantisButton btnPrint;
        /// <summary>
        /// Looks up localized text in the mantislang resources from the main form's assembly; every
        /// label, format string and result word comes from it.
        /// </summary>
        protected Globalize objGlobal;
		private System.Windows.Forms.ListBox listMatches;
        private System.Drawing.Printing.PrintDocument printHistory;
		private System.Windows.Forms.ComboBox ddlPlayerList;
        /// <summary>
        /// Holds the chosen entrant; null means none. A caller may set it before showing the form
        /// to preselect that entrant, and the selection handler overwrites it.
        /// </summary>
        public BaseEnrolleeClass player = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PlayerHistory()
        {
            // Reference the resources file and set up the globalization object
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("Mantis.resources.mantislang",typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(resManager);

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

	        // ResizeRedraw makes the whole gradient repaint when the form is resized, and the
	        // double-buffering styles draw it off-screen before it is shown.
	        SetStyle(ControlStyles.ResizeRedraw, true);
	        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
	        SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlayerHistory));
            this.lblTitle = new System.Windows.Forms.Label();
            this.listMatches = new System.Windows.Forms.ListBox();
            this.btnClose = new MantisButton();
            this.btnPrint = new MantisButton();
            this.printHistory = new System.Drawing.Printing.PrintDocument();
            this.ddlPlayerList = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(24, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(392, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "label1";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listMatches
            // 
            this.listMatches.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.listMatches.Location = new System.Drawing.Point(24, 120);
            this.listMatches.Name = "listMatches";
            this.listMatches.Size = new System.Drawing.Size(400, 108);
            this.listMatches.TabIndex = 4;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(248, 256);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 25);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "Close";
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = (AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnPrint.BackColor = System.Drawing.SystemColors.Control;
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.Location = new System.Drawing.Point(128, 256);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(88, 25);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // printHistory
            // 
            this.printHistory.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printHistory_PrintPage);
            // 
            // ddlPlayerList
            // 
            this.ddlPlayerList.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.ddlPlayerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPlayerList.Location = new System.Drawing.Point(24, 72);
            this.ddlPlayerList.MaxDropDownItems = 32;
            this.ddlPlayerList.Name = "ddlPlayerList";
            this.ddlPlayerList.Size = new System.Drawing.Size(400, 21);
            this.ddlPlayerList.TabIndex = 5;
            this.ddlPlayerList.SelectedIndexChanged += new System.EventHandler(this.ddlPlayerList_SelectedIndexChanged);
            // 
            // PlayerHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(456, 318);
            this.Controls.Add(this.ddlPlayerList);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.listMatches);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayerHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PlayerHistory";
            this.Load += new System.EventHandler(this.PlayerHistory_Load);
            this.Paint += new PaintEventHandler(PlayerHistory_Paint);
            this.ResumeLayout(false);

        }
		#endregion

        private void PlayerHistory_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = this.DisplayRectangle;

            // Create the gradient brush
            LinearGradientBrush br = new LinearGradientBrush(r,Globals.GRADIANT_COLOR_LIGHT,Globals.GRADIANT_COLOR_DARK,LinearGradientMode.Vertical);

            Graphics g = e.Graphics;
            g.FillRectangle(br,0,0,r.Width,r.Height);
            // The brush is created on every paint, so it is disposed here each time.
            br.Dispose();

        }

        /// <summary>
        /// Fire this when the form loads
        /// </summary>
        private void PlayerHistory_Load(object sender, System.EventArgs e)
        {
            this.Text              = objGlobal.GetString("history_title");
            lblTitle.Text          = objGlobal.GetString("history_default_description");
            string pformat         = objGlobal.GetString("history_player_format");
            btnPrint.Text          = objGlobal.GetString("tab4_print_text");
            btnClose.Text          = objGlobal.GetString("version_btn_close");
            string wins            = objGlobal.GetString("playoff_wins_option");


            // Add all the players to the list
            if (Globals.CurTournament.IsIndividualEvent)
            {
                // Index 0 is always a placeholder with value -1, and the selection code treats
                // every index above 0 as a real entrant.
                ddlPlayerList.Items.Add(new ddItem("-1",objGlobal.GetString("penalty_select_player")));
                // Sorting the shared player collection in place also changes its order for the
                // rest of the program.
                Globals.CurTournament.players.SortByLastName();
                foreach(PlayerClass p in Globals.CurTournament.players.playerList)
                {
                    // The resource format decides which of last name, first name, ID, match points
                    // and the wins label appear.
                    string plinfo = string.Format(pformat,p.LastName,p.FirstName,p.ID,p.MatchPts,wins);

                    ddlPlayerList.Items.Add(new ddItem(p.ID,plinfo));
                }
            }
            else
            {
                ddlPlayerList.Items.Add(new ddItem("-1",objGlobal.GetString("language_select")));
                Globals.CurTournament.Teams.SortByName();
                foreach(TeamClass t in Globals.CurTournament.Teams)
                {
                    // Team entries use a fixed layout of name, match points and the wins label,
                    // for example "Rooks 6 wins".
                    ddlPlayerList.Items.Add(new ddItem(t.ID,string.Format("{0} {1} {2}",t.Name,t.MatchPts,wins)));
                }
            }

            // With no preset entrant, setting index 0 raises SelectedIndexChanged, which clears
            // the list and disables Print.
            if (player == null)
                ddlPlayerList.SelectedIndex = 0;
            else
            {
                string search = null;
                if (Globals.CurTournament.IsIndividualEvent)
                {
                    PlayerClass p = (PlayerClass)player;

                   // The search text must be built exactly like the item text above, because
                   // entrants are matched by their text and not by ID.
                   search = string.Format(pformat,p.LastName,p.FirstName,p.ID,p.MatchPts,wins);
                }
                else
                {
                    TeamClass t = (TeamClass)player;
                    search = string.Format("{0} {1} {2}",t.Name,t.MatchPts,wins);
                }

                int index = ddlPlayerList.FindStringExact(search);
                // A result of 0 (the placeholder) or -1 (no match) leaves the selection unchanged.
                // For a match at index 3, setting it raises the handler, which looks the entrant
                // up again by its ID.
                if (index > 0)
                    ddlPlayerList.SelectedIndex = index;
            }

        }
        /// <summary>
        /// Rebuilds the title and the match list for one entrant, or resets both when given null.
        /// </summary>
        private void ShowHistory(BaseEnrolleeClass p)
        {
            if (p == null)
            {
                lblTitle.Text = objGlobal.GetString("history_default_description");
                listMatches.Items.Clear();
            }
            else
            {
                string fmt = objGlobal.GetString("history_title_format");
                lblTitle.Text = string.Format(fmt,p.ToString());

                string matchfmt = "";


                if (Globals.CurTournament.IsIndividualEvent)
                {
                    // Individual and team events use different resource formats, but both receive
                    // the same four arguments.
                    matchfmt = objGlobal.GetString("history_match_result_format");
                }
                else
                {
                    matchfmt = objGlobal.GetString("history_match_result_format_teams");
                }


                string result       = "";

                listMatches.Items.Clear();

                foreach (MatchResult mr in p.Matches)
                {
                    // Rounds with -1 in either score are skipped, so only played rounds are
                    // listed.
                    if ((mr.GamesWon!=-1)&&(mr.GamesLost!=-1))
                    {
                        // Both scores 0 counts as a double loss, a win is GamesWon of 1 and a loss
                        // is GamesLost of 1.
                        if ((mr.GamesWon==0)&&(mr.GamesLost==0))
                            result = objGlobal.GetString("export_html_dblloss");
                        else if (mr.GamesWon==1)
                            result = objGlobal.GetString("export_html_won");
                        else if (mr.GamesLost == 1)
                            result = objGlobal.GetString("export_html_lost");

                        BaseEnrolleeClass oppenent =null;

                        if (Globals.CurTournament.IsIndividualEvent)
                        {
                            oppenent = Globals.CurTournament.players.Find(mr.OppID);
                        }
                        else
                        {
                            // Teams are stored by integer ID, so the opponent ID string is
                            // converted before the lookup. Players are found by the string itself.
                            oppenent = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(mr.OppID));
                        }

                        // If no opponent is found, a temporary entrant named "BYE" is used so its
                        // name and ID can still be formatted.
                        if (oppenent == null)
                            oppenent = new PlayerClass("BYE");


                        // Format arguments: {0} round, {1} result word, {2} opponent name, {3}
                        // opponent ID.
                        object[] args = {mr.Round,result,oppenent.ToString(),oppenent.ID};

                        string mtchResult = string.Format(matchfmt,args);
                        // The item's value holds the round and table, for example "3 12"; only the
                        // formatted result is what the list shows.
                        string mtch       = string.Format("{0} {1}",mr.Round,mr.Table);
                        ddItem dditem     = new ddItem(mtch,mtchResult);

                        listMatches.Items.Add(dditem);
                    }
                }
            }

            // Print depends on a non-null player, which printHistory_PrintPage reads without
            // checking it.
            btnPrint.Enabled = (p != null);
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            PrintDialog d = new PrintDialog();
            // A fresh PrinterSettings means the dialog always opens on the default printer.
            d.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

            DialogResult result = d.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The chosen settings are copied to the print document, and Print raises PrintPage
                // to draw the page.
                printHistory.PrinterSettings = d.PrinterSettings;
                printHistory.Print();
            }
            d.Dispose();
        }

        private void printHistory_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Font TheFont      = new System.Drawing.Font("Arial",10);
            System.Drawing.Font TheBoldFont  = new Font("Arial",10,System.Drawing.FontStyle.Bold);

            float y;
            float left      = e.MarginBounds.Left;
            float top       = e.MarginBounds.Top;
            // Result lines are indented by one twentieth of the margin width, using integer
            // division. For example, a width of 650 gives 32 points to the right of the left
            // margin.
            float matchLeft = (e.MarginBounds.Width / 20) + left;

            float height  = TheFont.GetHeight(e.Graphics);
            float height2 = TheBoldFont.GetHeight(e.Graphics);

            y = top;

            // Print the Tournament
            string msg = Globals.CurTournament.ToString();
            e.Graphics.DrawString(msg, TheBoldFont, System.Drawing.Brushes.Black, left, y, new System.Drawing.StringFormat());
            y += height2; // whitespace

            // Print the player's name
            string fmt = objGlobal.GetString("history_title_format");
            // Uses the same title format as ShowHistory, so the printout heading matches the
            // on-screen label.
            msg = string.Format(fmt,player.ToString());
            e.Graphics.DrawString(msg, TheBoldFont, System.Drawing.Brushes.Black, left, y, new System.Drawing.StringFormat());
            y += height2 * 2; // whitespace

            string matchfmt = "";


            if (Globals.CurTournament.IsIndividualEvent)
            {
                matchfmt = objGlobal.GetString("history_match_result_format");
            }
            else
            {
                matchfmt = objGlobal.GetString("history_match_result_format_teams");
            }


            string result       = "";


            foreach (MatchResult mr in player.Matches)
            {
                // Uses the same skip and result rules as ShowHistory, so the printout lists the
                // same rounds in the same order.
                if ((mr.GamesWon!=-1)&&(mr.GamesLost!=-1))
                {
                    if ((mr.GamesWon==0)&&(mr.GamesLost==0))
                        result = objGlobal.GetString("export_html_dblloss");
                    else if (mr.GamesWon==1)
                        result = objGlobal.GetString("export_html_won");
                    else if (mr.GamesLost == 1)
                        result = objGlobal.GetString("export_html_lost");

                    BaseEnrolleeClass oppenent =null;

                    if (Globals.CurTournament.IsIndividualEvent)
                    {
                        oppenent = Globals.CurTournament.players.Find(mr.OppID);
                    }
                    else
                    {
                        oppenent = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(mr.OppID));
                    }

                    if (oppenent == null)
                        oppenent = new PlayerClass("BYE");


                    object[] args = {mr.Round,result,oppenent.ToString(),oppenent.ID};

                    string mtchResult = string.Format(matchfmt,args);
                    e.Graphics.DrawString(mtchResult, TheFont, System.Drawing.Brushes.Black, matchLeft, y, new System.Drawing.StringFormat());
                    // Each result line advances by 1.2 times the regular font height, giving a
                    // little space between rows.
                    y+=height * 1.2f; // whitespace
                }
            }

            // The whole history is drawn on one page, so PrintPage runs once for each print job.
            e.HasMorePages = false;
            TheFont.Dispose();
            TheBoldFont.Dispose();

        }

        private void ddlPlayerList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 (the placeholder) and -1 (no selection) both clear player. Any other index
            // looks the entrant up by the ID stored in the item, using a string for players and an
            // integer for teams.
            if (ddlPlayerList.SelectedIndex > 0)
            {
                ddItem dItem = (ddItem)ddlPlayerList.SelectedItem;

                if (Globals.CurTournament.IsIndividualEvent)
                {
                    player = Globals.CurTournament.players.Find(dItem.DDValue);
                }
                else
                {
                    player = Globals.CurTournament.Teams.Find(Utility.ConvertToInt(dItem.DDValue));
                }
                
            }
            else
                player = null;

            this.ShowHistory(player);
        }
	}
}
