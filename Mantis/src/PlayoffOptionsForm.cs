/*
 * Lets the user choose how many entrants go on to the next stage, and passes the choice back
 * through public fields. The caller sets CutFormat and the entrant count (through the constructor
 * or the field) before the form loads. Load then fills the dropdown, applies localised text, and
 * shows, hides and stacks the controls for that style. OK stays disabled until the dropdown leaves
 * its prompt or custom text is typed, and btnOK_Click writes PlayoffPlayerCount and IncludeTies
 * for the caller to read once the form closes.
 */
using System;
using System.Data;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Mantis
{
    /// <summary>
    /// Dialog for choosing how the field is cut for the next stage.
    /// </summary>
    public partial class PlayoffOptionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Playoffs and TopX both fill the dropdown with doubling sizes, and only TopX shows the
        /// custom box and tie checkbox. WinRecord fills it with win counts instead.
        /// </summary>
        public enum CutStyle
        {
            Playoffs,
            TopX,
            WinRecord
        }

        /// <summary>
        /// Serves as input and output: before Load it is the entrant count used to build the
        /// dropdown, and after OK it holds the chosen cut size, or the win count in WinRecord mode.
        /// At -1 or 0 the dropdown stays empty.
        /// </summary>
        public int PlayoffPlayerCount = -1;
        /// <summary>
        /// Must be set before Load, because Load, LoadPlayoffCount and SetLangResources all branch
        /// on it.
        /// </summary>
        public CutStyle CutFormat = CutStyle.Playoffs;
        /// <summary>
        /// Overwritten from the checkbox on every accepted OK, even in modes where the checkbox is
        /// hidden. The checkbox starts unchecked, so an OK in Playoffs mode leaves this false.
        /// </summary>
        public bool IncludeTies = true;
        
        public PlayoffOptionsForm()
        {            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            // redraw the background when resized
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //This prevents flicker when drawing
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // A real choice has to be made first; the SelectedIndexChanged and TextChanged
            // handlers turn it back on.
            btnOK.Enabled = false;
        }

        public PlayoffOptionsForm(int intPlayerCount)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Only stored here, because the dropdown is built in Load, once objGlobal exists for
            // the prompt text.
            PlayoffPlayerCount = intPlayerCount;
            
            // redraw the background when resized
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            //This prevents flicker when drawing
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            btnOK.Enabled = false;
        }
        
        // Load the playoff player level selection dropdown
        private void LoadPlayoffCount(int intPlayerCount)
        {
            // Brackets start at two entrants and double from there.
            int intSize = 2;
            int  i = intSize;

            // Clearing first means a second call rebuilds the list instead of appending to it.
            ddlPlayoffCount.Items.Clear();
            
            if (CutFormat == CutStyle.WinRecord)
            {
                // Add all round values
                int intRounds = Globals.CurTournament.ActiveRound;
                string strWins = objGlobal.GetString("playoff_wins_option");
                for (int intRnds = 1; intRnds <= intRounds; intRnds++ )
                {
                    // Each round is inserted at the front, so the list runs from most wins to
                    // fewest: with ActiveRound 3 it reads 3, 2, 1, and the prompt then goes above
                    // them.
                    ddlPlayoffCount.Items.Insert(0, new ddItem(intRnds.ToString(), string.Format("{0} {1}", intRnds, strWins)));
                }
            }
            else
            {
                //Keep iterating doubling for each increment until we find the number of
                //players in the tournament so far... subtract one to test if there are less players
                //than our increment so far, if so, stop looping, this also contains the top cut off.
                //As soon as we find an increment that is equal to or greater than the player count
                //then we give that as the final selection and stop the loop.
                while (i < (intPlayerCount))
                {
                    // Each item carries the number as its value, which btnOK_Click parses. For 12
                    // entrants the loop adds 2, 4 and 8, stops at i = 16, and 16 is added after
                    // the loop. For exactly 8 entrants it adds 2 and 4, then 8 after the loop. For
                    // 2 or fewer entrants only 2 is listed.
                    ddlPlayoffCount.Items.Add(new ddItem(i.ToString(), i.ToString()));
                    i *= 2;
                }

                //Always add the final bracket size, so that people can choose to play with unmatched bye players.
                ddlPlayoffCount.Items.Add(new ddItem(i.ToString(), i.ToString()));
            }
            
            // Always add a selection prompt at the front of the list
            ddlPlayoffCount.Items.Insert(0, new ddItem(objGlobal.GetString("playoff_select"), objGlobal.GetString("playoff_select")));
            ((ComboBox)ddlPlayoffCount).SelectedIndex = 0;   // default to the first item
        }

        //Set up where resource files are
        private void SetLangResources()
        {
            // This builds a fresh Globalize over the same resources Load already opened, so the
            // method also works on its own.
            ResourceManager globalRes = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(globalRes);

            btnOK.Text = objGlobal.GetString("slips_options_button_ok");
            btnCancel.Text = objGlobal.GetString("slips_options_button_cancel");

            if (CutFormat == CutStyle.Playoffs)
            {
                // When no tournament is loaded, the individual wording is used.
                if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
                {
                    lblMaintxt.Text = string.Format("{0}\n\n{1}", objGlobal.GetString("playoff_label_msg_teams"), objGlobal.GetString("playoff_label_msg2"));
                }
                else
                {
                    lblMaintxt.Text = string.Format("{0}\n\n{1}", objGlobal.GetString("playoff_label_msg"), objGlobal.GetString("playoff_label_msg2"));
                }
                this.Text = objGlobal.GetString("menu_item_cut_to_playoffs");
            }
            else if (CutFormat == CutStyle.TopX)
            {
                if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
                {
                    lblMaintxt.Text = string.Format("{0}", objGlobal.GetString("playoff_label_msg_alternate_teams"));
                    this.Text = objGlobal.GetString("menu_item_cut_to_top_x_teams");
                }
                else
                {
                    lblMaintxt.Text = string.Format("{0}", objGlobal.GetString("playoff_label_msg_alternate"));
                    this.Text = objGlobal.GetString("menu_item_cut_to_top_x");
                }
            }
            else if (CutFormat == CutStyle.WinRecord)
            {
                if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
                {
                    lblMaintxt.Text = string.Format("{0}", objGlobal.GetString("playoff_label_msg_win_record_teams"));
                    this.Text = objGlobal.GetString("menu_item_cut_to_record");
                }
                else
                {
                    lblMaintxt.Text = string.Format("{0}", objGlobal.GetString("playoff_label_msg_win_record"));
                    this.Text = objGlobal.GetString("menu_item_cut_to_record");
                }
            }

            // Set in every mode, although only TopX shows the checkbox.
            if (Globals.CurTournament != null && Globals.CurTournament.IsTeamEvent)
            {
                checkBoxKeepTies.Text = objGlobal.GetString("playoff_label_msg_alt_checkbox_teams");
            }
            else
            {
                checkBoxKeepTies.Text = objGlobal.GetString("playoff_label_msg_alt_checkbox");
            }

            rdoCustomCutoffs.Text = objGlobal.GetString("options_playoff_cutoffs_custom");
            rdoDefaultCutoffs.Text = objGlobal.GetString("options_playoff_cutoffs_default");
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // A custom TopX cut ignores the dropdown entirely; the text is converted by
            // Utility.ConvertToInt.
            if (CutFormat == CutStyle.TopX && rdoCustomCutoffs.Checked)
            {
                // Custom cut-off set
                PlayoffPlayerCount = Utility.ConvertToInt(txtCustomCutoff.Text);
                IncludeTies = checkBoxKeepTies.Checked;
                Close();
                // Returning here keeps the dropdown branch from overwriting the custom value.
                return;
            }

            ddItem item = (ddItem) ddlPlayoffCount.SelectedItem;
            // Index 0 is the prompt, and -1 means the list is empty; neither one stores a value.
            if (ddlPlayoffCount.SelectedIndex > 0)
            {
                PlayoffPlayerCount = Utility.ConvertToInt(item.DDValue);
                IncludeTies = checkBoxKeepTies.Checked;
                Close();
            }
        }

        private void PlayoffOptionsForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // DisplayRectangle covers the client area, so the gradient fills the whole visible
            // background.
            Rectangle formRectangle = this.DisplayRectangle;   // whole size
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(
                formRectangle, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK,
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            Graphics control = e.Graphics;

            // color the background
            control.FillRectangle(brush, 0, 0, formRectangle.Width, formRectangle.Height);
            // The brush is created on every paint, so it is disposed each time.
            brush.Dispose();
        }

        private void PlayoffOptionsForm_Load(object sender, EventArgs e)
        {
            // objGlobal has to exist before LoadPlayoffCount, which reads the prompt and wins text
            // through it.
            ResourceManager globalRes = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(globalRes);

            // With no entrant count, no items are added, and the dropdown stays at index -1 with
            // OK disabled.
            if (PlayoffPlayerCount > 0)
            {                
                LoadPlayoffCount(PlayoffPlayerCount);
            }

            // Runs after the dropdown is filled, and before the layout below, which reads the
            // label sizes.
            SetLangResources();

            // spacing between things like the OK and CANCEL buttons
            int verticalSpacing = 16;
            // Used as the top and bottom margin and as the left inset, while verticalSpacing
            // separates stacked controls.
            int horizontalSpacing = 32;

            lblMaintxt.Visible = true;     // always show this

            // In TopX mode the height stacks the label, two radio rows and the checkbox, then
            // doubles the gap before the buttons. Each control is placed relative to the one above
            // it, so the order of these assignments matters.
            if (CutFormat == CutStyle.TopX)
            {
                // show the extra controls
                checkBoxKeepTies.Visible = true;
                rdoDefaultCutoffs.Visible = true;
                rdoCustomCutoffs.Visible = true;
                txtCustomCutoff.Visible = true;

                // adjust the size of the form
                this.ClientSize = new Size(this.ClientSize.Width,
                    horizontalSpacing + 
                    lblMaintxt.Height + verticalSpacing +
                    rdoDefaultCutoffs.Height + verticalSpacing +
                    rdoCustomCutoffs.Height + verticalSpacing +
                    checkBoxKeepTies.Height + verticalSpacing + verticalSpacing +
                    btnOK.Height + horizontalSpacing
                    );

                // move the text label
                lblMaintxt.Location = new Point(horizontalSpacing, horizontalSpacing);
                
                //set the size of the text label
                lblMaintxt.Size = new Size(this.ClientSize.Width - horizontalSpacing - horizontalSpacing, lblMaintxt.Size.Height); 
                
                // move the cut-off size
                rdoDefaultCutoffs.Location = new Point(horizontalSpacing, lblMaintxt.Location.Y + lblMaintxt.Size.Height + verticalSpacing);
                // The dropdown sits beside the default radio button; the custom text box later
                // copies its X, so this must be set first.
                ddlPlayoffCount.Location = new Point(rdoDefaultCutoffs.Location.X + 
                    rdoDefaultCutoffs.Width + verticalSpacing, rdoDefaultCutoffs.Location.Y);

                rdoCustomCutoffs.Location = new Point(horizontalSpacing, rdoDefaultCutoffs.Location.Y + rdoDefaultCutoffs.Size.Height + verticalSpacing);
                txtCustomCutoff.Location = new Point(ddlPlayoffCount.Location.X, rdoCustomCutoffs.Location.Y);
                
                checkBoxKeepTies.Location = new Point(horizontalSpacing, rdoCustomCutoffs.Location.Y + rdoCustomCutoffs.Size.Height + verticalSpacing);

                // move the buttons
                btnOK.Location = new Point(btnOK.Location.X, checkBoxKeepTies.Location.Y + checkBoxKeepTies.Size.Height + verticalSpacing + verticalSpacing);
                btnCancel.Location = new Point(btnCancel.Location.X, btnOK.Location.Y);
            }
            else
            {
                checkBoxKeepTies.Visible = false;
                rdoDefaultCutoffs.Visible = false;
                rdoCustomCutoffs.Visible = false;
                txtCustomCutoff.Visible = false;

                // With the designer sizes (label 104, dropdown 21, button 25), the height comes to
                // 32+104+16+21+16+16+25+32 = 262.
                this.ClientSize = new Size(this.ClientSize.Width,
                    horizontalSpacing +
                    lblMaintxt.Height + verticalSpacing +
                    ddlPlayoffCount.Height + verticalSpacing + verticalSpacing +
                    btnOK.Height + horizontalSpacing
                    );

                lblMaintxt.Location = new Point(horizontalSpacing, horizontalSpacing);
                lblMaintxt.Size = new Size(this.ClientSize.Width - horizontalSpacing - horizontalSpacing, lblMaintxt.Size.Height);      // set the size
                // Centres the dropdown using the outer form width, borders included, not the
                // client width.
                int ddlLocation = (this.Size.Width - ddlPlayoffCount.Size.Width) / 2;
                ddlPlayoffCount.Location = new Point(ddlLocation, lblMaintxt.Location.Y + lblMaintxt.Size.Height + verticalSpacing);

                // move the buttons
                btnOK.Location = new Point(btnOK.Location.X, ddlPlayoffCount.Location.Y + ddlPlayoffCount.Size.Height + verticalSpacing + verticalSpacing);
                btnCancel.Location = new Point(btnCancel.Location.X, btnOK.Location.Y);
            }
        }

        private void ddlPlayoffCount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Turns OK on only for a real option; selecting the prompt, or having no items,
            // disables it.
            btnOK.Enabled = ddlPlayoffCount.SelectedIndex > 0;
        }

        private void rdoDefaultCutoffs_Click(object sender, EventArgs e)
        {
            // The radio buttons switch which input can be edited and match OK's state to it.
            txtCustomCutoff.Enabled = false;
            ddlPlayoffCount.Enabled = true;
            btnOK.Enabled = ddlPlayoffCount.SelectedIndex > 0;
        }

        private void rdoCustomCutoffs_Click(object sender, EventArgs e)
        {
            txtCustomCutoff.Enabled = true;
            ddlPlayoffCount.Enabled = false;
            btnOK.Enabled = txtCustomCutoff.Text.Length > 0;
        }

        private void txtCustomCutoff_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables OK. MaxLength limits the text to four characters, but
            // digits are not checked here.
            btnOK.Enabled = txtCustomCutoff.Text.Length > 0;
        }
    }
}
