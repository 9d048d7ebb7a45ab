/*
 * Randomly picks a number of current-round matches in which at least one player's match points
 * fall in a chosen range, shows their table numbers and prints them. Select fills selected_tables,
 * and both the label and the print handler read that list, so Select must run before Print.
 * Printing first shows a print dialog from BeginPrint, then PrintPage draws the list twice on one
 * page. The input boxes are filled with defaults on load from the current tournament.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;


namespace Mantis
{
	/// <summary>
	/// Produce a list of table assignments based for a range of wins.
	/// </summary>
	public class RandomTable : System.Windows.Forms.Form
	{
		protected Globalize objGlobal;
    private System.Windows.Forms.Label lblCount;
    private System.Windows.Forms.TextBox txtCount;
    private System.Windows.Forms.Label lblMaximum;
    private System.Windows.Forms.Label lblMinimum;
    private System.Windows.Forms.TextBox txtMaximum;
    private System.Windows.Forms.TextBox txtMinimum;
    private MantisButton btnSelect;
    private MantisButton btnPrint;
    private System.Windows.Forms.Label lblSelections;
    private MantisButton btnClose;
    private System.Drawing.Printing.PrintDocument printSelectedTables;
		private PrintDialog print_dlg;

    /// <summary>
    /// Holds the matchups chosen by the last Select. It is cleared at the start of every selection
    /// and read when printing.
    /// </summary>
    private ArrayList selected_tables = new ArrayList();
		private System.ComponentModel.Container components = null;

		public RandomTable()
		{
			InitializeComponent();
			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang",typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(rm);
			// ResizeRedraw repaints the whole form on resize so the gradient stretches, and the
			// other two styles double-buffer the fill to avoid flicker.
			SetStyle( ControlStyles.ResizeRedraw, true);
			SetStyle( ControlStyles.AllPaintingInWmPaint, true);
			SetStyle( ControlStyles.DoubleBuffer, true);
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

		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RandomTable));
      this.lblCount = new System.Windows.Forms.Label();
      this.txtCount = new System.Windows.Forms.TextBox();
      this.lblMaximum = new System.Windows.Forms.Label();
      this.lblMinimum = new System.Windows.Forms.Label();
      this.txtMaximum = new System.Windows.Forms.TextBox();
      this.txtMinimum = new System.Windows.Forms.TextBox();
      this.btnSelect = new MantisButton();
      this.btnPrint = new MantisButton();
      this.lblSelections = new System.Windows.Forms.Label();
      this.btnClose = new MantisButton();
      this.printSelectedTables = new System.Drawing.Printing.PrintDocument();
      this.print_dlg = new System.Windows.Forms.PrintDialog();
      this.SuspendLayout();
      // 
      // lblCount
      // 
      this.lblCount.BackColor = System.Drawing.Color.Transparent;
      this.lblCount.Location = new System.Drawing.Point(16, 16);
      this.lblCount.Name = "lblCount";
      this.lblCount.Size = new System.Drawing.Size(168, 40);
      this.lblCount.TabIndex = 0;
      this.lblCount.Text = "Number of Matches";
      this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtCount
      // 
      this.txtCount.Location = new System.Drawing.Point(208, 26);
      this.txtCount.Name = "txtCount";
      this.txtCount.Size = new System.Drawing.Size(48, 20);
      this.txtCount.TabIndex = 1;
      this.txtCount.Text = "";
      // 
      // lblMaximum
      // 
      this.lblMaximum.BackColor = System.Drawing.Color.Transparent;
      this.lblMaximum.Location = new System.Drawing.Point(16, 64);
      this.lblMaximum.Name = "lblMaximum";
      this.lblMaximum.Size = new System.Drawing.Size(168, 40);
      this.lblMaximum.TabIndex = 2;
      this.lblMaximum.Text = "Maximum Wins Per Player";
      this.lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblMinimum
      // 
      this.lblMinimum.BackColor = System.Drawing.Color.Transparent;
      this.lblMinimum.Location = new System.Drawing.Point(16, 112);
      this.lblMinimum.Name = "lblMinimum";
      this.lblMinimum.Size = new System.Drawing.Size(168, 40);
      this.lblMinimum.TabIndex = 4;
      this.lblMinimum.Text = "Minimum Wins Per Player";
      this.lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // txtMaximum
      // 
      this.txtMaximum.Location = new System.Drawing.Point(208, 74);
      this.txtMaximum.Name = "txtMaximum";
      this.txtMaximum.Size = new System.Drawing.Size(48, 20);
      this.txtMaximum.TabIndex = 3;
      this.txtMaximum.Text = "";
      // 
      // txtMinimum
      // 
      this.txtMinimum.Location = new System.Drawing.Point(208, 120);
      this.txtMinimum.Name = "txtMinimum";
      this.txtMinimum.Size = new System.Drawing.Size(48, 20);
      this.txtMinimum.TabIndex = 5;
      this.txtMinimum.Text = "";
      // 
      // btnSelect
      // 
      this.btnSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelect.BackgroundImage")));
      this.btnSelect.Location = new System.Drawing.Point(16, 224);
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.Size = new System.Drawing.Size(96, 40);
      this.btnSelect.TabIndex = 7;
      this.btnSelect.Text = "Select";
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // btnPrint
      // 
      this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
      this.btnPrint.Location = new System.Drawing.Point(120, 224);
      this.btnPrint.Name = "btnPrint";
      this.btnPrint.Size = new System.Drawing.Size(96, 40);
      this.btnPrint.TabIndex = 8;
      this.btnPrint.Text = "Print";
      this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
      // 
      // lblSelections
      // 
      this.lblSelections.BackColor = System.Drawing.Color.Transparent;
      this.lblSelections.Location = new System.Drawing.Point(8, 168);
      this.lblSelections.Name = "lblSelections";
      this.lblSelections.Size = new System.Drawing.Size(296, 40);
      this.lblSelections.TabIndex = 6;
      this.lblSelections.Text = "Selected Tables:";
      this.lblSelections.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnClose
      // 
      this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(224, 224);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(96, 40);
      this.btnClose.TabIndex = 9;
      this.btnClose.Text = "Close";
      // 
      // printSelectedTables
      // 
      this.printSelectedTables.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printSelectedTables_BeginPrint);
      this.printSelectedTables.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printSelectedTables_PrintPage);
      // 
      // RandomTable
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnClose;
      this.ClientSize = new System.Drawing.Size(328, 294);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.lblSelections);
      this.Controls.Add(this.btnPrint);
      this.Controls.Add(this.btnSelect);
      this.Controls.Add(this.txtMinimum);
      this.Controls.Add(this.txtMaximum);
      this.Controls.Add(this.lblMinimum);
      this.Controls.Add(this.lblMaximum);
      this.Controls.Add(this.txtCount);
      this.Controls.Add(this.lblCount);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "RandomTable";
      this.ShowInTaskbar = false;
      this.Text = "RandomTable";
      this.Load += new System.EventHandler(this.RandomTable_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.RandomTable_Paint);
      this.ResumeLayout(false);

    }
		
		private void RandomTable_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rectangle = this.DisplayRectangle;
			System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			System.Drawing.Graphics g = e.Graphics;
			g.FillRectangle(lgb, 0, 0, rectangle.Width, rectangle.Height);
			lgb.Dispose();
		}
#region events
    private void btnSelect_Click(object sender, System.EventArgs e)
    {
			// With no tournament loaded the button does nothing, and the previous selection is
			// kept.
			if( Globals.CurTournament == null )
				return;


      ArrayList potential = new ArrayList();
      selected_tables.Clear();

      try
      {
				Int32 min = Utility.ConvertToInt(txtMinimum.Text);
				Int32 max = Utility.ConvertToInt(txtMaximum.Text);
				Int32 cnt = Utility.ConvertToInt(txtCount.Text);

        // find all the matches with the correct results
        foreach (Matchup match in Globals.CurTournament.pairings.matchList)
        {
          // Both bounds are inclusive and either player may match: with min 0 and max 2, a table
          // with a 3-point player and a 1-point player qualifies.
          if ((match.enrollee_1.MatchPts <= max && match.enrollee_1.MatchPts >= min) ||
            (match.enrollee_2.MatchPts <= max && match.enrollee_2.MatchPts >= min))
            potential.Add(match);
        }

        // make a random selection of the correct amount

        Random rnd = new Random();

        // Picks without replacement, because each chosen match is removed from potential. If cnt
        // exceeds the candidates, rnd.Next(0) returns 0 and indexing the empty list throws. The
        // catch then runs and the tables already picked are kept. A cnt of zero or less picks
        // nothing.
        for (int i = 0; i < cnt; i++)
        {
          int pick = rnd.Next(potential.Count);
          selected_tables.Add(potential[pick]);
          potential.RemoveAt(pick);
        }

      }
      catch (Exception)
      {
        lblSelections.Text = objGlobal.GetString("random_table_selected_tables");
      }
      // sort the array by table number
      selected_tables.Sort(new Matchup.MatchupClassComparerTable());

      // Create a list for display
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append(objGlobal.GetString("random_table_selected_tables"));

      foreach(Matchup match in selected_tables)
      {
        // Each table adds " n,", so after sorting, tables 12 and 5 give the heading followed by "
        // 5, 12,". The trailing comma is trimmed once the text is in the label.
        sb.AppendFormat(" {0},", match.DisplayTable);
      }

      lblSelections.Text = sb.ToString();

      // clean up
      lblSelections.Text = lblSelections.Text.TrimEnd(new char[]{','});

    }

    private void btnPrint_Click(object sender, System.EventArgs e)
    {
      // An empty selection shows a localized error instead of starting a print job.
      if(selected_tables.Count > 0)
      {
				// Print raises BeginPrint, which may cancel the job, and then PrintPage.
				this.printSelectedTables.Print();
      }
      else
      {
        MessageBox.Show(this, objGlobal.GetString("random_table_error_non_selected"),this.Text, MessageBoxButtons.OK);
      }
    }
#endregion

    private void RandomTable_Load(object sender, System.EventArgs e)
    {
      this.Text = objGlobal.GetString("random_table_dialog");
      this.btnPrint.Text = objGlobal.GetString("random_table_btn_print");
      this.btnSelect.Text = objGlobal.GetString("random_table_btn_select");
      this.lblCount.Text = objGlobal.GetString("random_table_match_count");
      this.lblMaximum.Text = objGlobal.GetString("random_table_max_wins");
      this.lblMinimum.Text = objGlobal.GetString("random_table_min_wins");
      this.lblSelections.Text = objGlobal.GetString("random_table_selected_tables");
      this.btnClose.Text = objGlobal.GetString("main_menu_2c");

			if( Globals.CurTournament == null )
				return;

      // Defaults are a minimum of 0, a maximum equal to the active round number, and two tables.
      // They are skipped when no tournament is loaded, which leaves the boxes empty.
      this.txtMinimum.Text = "0";
      this.txtMaximum.Text = Globals.CurTournament.ActiveRound.ToString();
      this.txtCount.Text = "2";
    }

    private void printSelectedTables_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      Font print_font = new Font("Arial", 10);
      Font print_font_b = new Font("Arial", 12, FontStyle.Bold);

      // Calculate the line height.
      float line_height = print_font.GetHeight(e.Graphics)*1.2F;
      float ypos;

      float left = e.MarginBounds.Left;
      float top = e.MarginBounds.Top;

      // Make strings for each column
      string names_head = String.Format("{0}  ",objGlobal.GetString("export_html_table"));
      string names_head2 = String.Format("{0} ",objGlobal.GetString("manual_pair_txt_vs"));

      // Measure heading column widths and spaces
      float head_xpos_1 = left;
      float head_xpos_2 = (float)Utility.MeasureDisplayStringWidth(e.Graphics,names_head, print_font) + head_xpos_1;
      // head_xpos_3 is the width of the versus text, not a position. Example: left 100, margin
      // width 650, table heading 50 wide and versus text 30 wide give head_xpos_2 = 150 and
      // col_width = (750 - 150 - 30) / 2 = 285. The versus text then starts at 435 and the
      // opponent at 465.
      float head_xpos_3 = (float)Utility.MeasureDisplayStringWidth(e.Graphics,names_head2, print_font);
      float col_width = (e.MarginBounds.Right - head_xpos_2 - head_xpos_3)/2;
      float head_xpos_4 = head_xpos_2 + col_width;
      float head_xpos_5 = head_xpos_4 + head_xpos_3;

      // Print table heading
      ypos = top;

      // Draws two identical copies on the same page, with ypos carried from the first copy into
      // the second. After each copy ypos is raised to at least the middle of the margin area, so
      // with top 100 and height 900 the second copy starts at 550, or lower if the first ran past
      // it.
      for (int i = 0; i < 2; i++)
      {
        string title = string.Format("{0} - {1}", objGlobal.GetString("random_table_dialog"), Globals.CurTournament.ToString());
        e.Graphics.DrawString(title, print_font_b, Brushes.Black, left, ypos, new StringFormat());

        ypos += print_font_b.GetHeight(e.Graphics);
        string round = string.Format("{0} {1}", objGlobal.GetString("status_bar_round"), Globals.CurTournament.ActiveRound);
        e.Graphics.DrawString(round, print_font_b, Brushes.Black, left, ypos, new StringFormat());

        ypos += print_font.GetHeight(e.Graphics)*1.5F;
        e.Graphics.DrawString(objGlobal.GetString("export_html_table"), print_font, Brushes.Black, head_xpos_1, ypos, new StringFormat());
        e.Graphics.DrawString(objGlobal.GetString("export_html_player"), print_font, Brushes.Black, head_xpos_2, ypos, new StringFormat());
        e.Graphics.DrawString(objGlobal.GetString("export_html_opponent"), print_font, Brushes.Black, head_xpos_5, ypos, new StringFormat());
        ypos += print_font.GetHeight(e.Graphics)*1.5F;

        // Matchup data
        foreach (Matchup _match in selected_tables)
        {
          string tn = string.Format("{0,3}", _match.DisplayTable);
          e.Graphics.DrawString(tn, print_font, Brushes.Black, head_xpos_1, ypos, new StringFormat());

          // FitName shortens each name to col_width so it stays within its column.
          string str = _match.enrollee_1.FitName(col_width, e.Graphics, print_font).Trim();
          // When enrollee_2 fails Globals.PID.IsValidID, the row shows only the first player,
          // formatted with the slips_pairings_has_bye string.
          if (Globals.PID.IsValidID(_match.enrollee_2))
          {
            string oname = _match.enrollee_2.FitName(col_width, e.Graphics, print_font).Trim();
            e.Graphics.DrawString(str, print_font, Brushes.Black, head_xpos_2, ypos, new StringFormat());
            e.Graphics.DrawString(names_head2, print_font, Brushes.Black, head_xpos_4, ypos, new StringFormat());
            e.Graphics.DrawString(oname, print_font, Brushes.Black, head_xpos_5, ypos, new StringFormat());
          }
          else
          {
            str = String.Format(this.objGlobal.GetString("slips_pairings_has_bye"),str);
            e.Graphics.DrawString(str, print_font, Brushes.Black, head_xpos_2, ypos, new StringFormat());
          }

          ypos = ypos + line_height;
        }

        // Start the next copy no higher than the middle of the page
        ypos = Math.Max(ypos, top + e.MarginBounds.Height / 2);
      }

      // Tell the printer to end the page.
      e.HasMorePages = false;
      print_font.Dispose();
      print_font_b.Dispose();
    }

		private void printSelectedTables_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// The dialog starts from the document's current settings and its choice is written
			// back, so the next print starts from the last printer chosen. Cancelling the dialog
			// cancels the job before any page is drawn.
			print_dlg.PrinterSettings = printSelectedTables.PrinterSettings;
			if( print_dlg.ShowDialog() == DialogResult.OK )
				printSelectedTables.PrinterSettings = print_dlg.PrinterSettings;
			else
				e.Cancel = true;
		}
	}
}
