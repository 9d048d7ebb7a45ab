/*
 * Manages draft pods for the current tournament on a private copy of its player list, groups
 * players into pods of up to six, and shows them in a list box with a header row before each pod.
 * Create, reset and move actions change only that copy, set a dirty flag and redraw the list
 * through LoadPods, which also rebuilds the move menu and move combo box. SavePods writes the pod
 * group, pod count and each player's pod and seat to the database, replaces the tournament's
 * player list, and reloads pairings. Two print documents print a seating list sorted by last name
 * or one block per pod, each keeping its position in a field between pages.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;

namespace Mantis
{
  public class PodForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Supplies every caption, heading and message text on the form and on printed pages by
    /// resource key.
    /// </summary>
    protected Globalize objGlobal;

    private PlayerList PodPlayers;  // copy of full player list for manipulation
    private int podgroup;    // Current pod group
    private int startpodgroup; // pod group when window opened, for comparison purposes
    private PlayerClass PlayerToMove;  // player to switch pods.

    // printing variables
    private System.Drawing.Font printFont10;
    /// <summary>
    /// Both print fonts are created anew each time a print button is clicked, before the print
    /// dialog is shown.
    /// </summary>
    private System.Drawing.Font printFont12Bold;
    private int currentPage;
    /// <summary>
    /// Page number printed in the by-name header; set to 1 before each print and again in both
    /// EndPrint handlers.
    /// </summary>
    private int pageno;
    /// <summary>
    /// Index into PodPlayers.playerList of the next player to print by name; it carries over from
    /// one PrintPage call to the next.
    /// </summary>
    private int playerToPrint;
    /// <summary>
    /// Set when pods are created, so the first print afterwards warns that the new pods are not yet
    /// saved.
    /// </summary>
    private bool printwarning;

    // pod count
    private int podcount = 0;
    /// <summary>
    /// Index of the next player to print by pod; it is reset only in that document's EndPrint
    /// handler.
    /// </summary>
    private int playerCount = 0;

    // track amek changes
    private bool changes_made = false;

    // Popup menu
    private System.Windows.Forms.ContextMenu PodMoveMenu = null;

    private System.Windows.Forms.ListBox listPodViewer;
    private MantisButton btnClose;
    private MantisButton btnPodSave;
    private System.Windows.Forms.GroupBox groupBox1;
    private MantisButton btnCreatePods;
    private MantisButton btnResetPods;
    private System.Windows.Forms.GroupBox groupBox2;
    private MantisButton btnPodByPlayer;
    private MantisButton btnPodsByGroup;
    private System.Drawing.Printing.PrintDocument printPodSeatByName;
    private System.Drawing.Printing.PrintDocument printPodSeatByPod;
    private System.Windows.Forms.GroupBox groupBoxMovePLayer;
    /// <summary>
    /// Second way to move a player: it moves the player last clicked in the list box, the same
    /// PlayerToMove the popup menu uses.
    /// </summary>
    private System.Windows.Forms.ComboBox cbMovePlayerDestination;

    private System.ComponentModel.Container components = null;

    public PodForm()
    {
      // The controls must exist before anything else runs; objGlobal is created here so that every
      // later handler can look up text.
      InitializeComponent();
      // variable to define culture of textInfo
      ResourceManager rm = new ResourceManager("Mantis.resources.mantislang", typeof(VersionForm).Assembly);
      objGlobal = new Globalize(rm);

    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PodForm));
      this.listPodViewer = new System.Windows.Forms.ListBox();
      this.btnClose = new MantisButton();
      this.btnPodSave = new MantisButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnResetPods = new MantisButton();
      this.btnCreatePods = new MantisButton();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnPodsByGroup = new MantisButton();
      this.btnPodByPlayer = new MantisButton();
      this.printPodSeatByName = new System.Drawing.Printing.PrintDocument();
      this.printPodSeatByPod = new System.Drawing.Printing.PrintDocument();
      this.groupBoxMovePLayer = new System.Windows.Forms.GroupBox();
      this.cbMovePlayerDestination = new System.Windows.Forms.ComboBox();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBoxMovePLayer.SuspendLayout();
      this.SuspendLayout();
      // 
      // listPodViewer
      // 
      this.listPodViewer.Location = new System.Drawing.Point(24, 24);
      this.listPodViewer.Name = "listPodViewer";
      this.listPodViewer.Size = new System.Drawing.Size(248, 342);
      this.listPodViewer.TabIndex = 0;
      this.listPodViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listPodViewer_MouseDown);
      // 
      // btnClose
      // 
      this.btnClose.BackColor = System.Drawing.SystemColors.Control;
      this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnClose.Location = new System.Drawing.Point(80, 392);
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(136, 32);
      this.btnClose.TabIndex = 6;
      this.btnClose.Text = "Cancel";
      // 
      // btnPodSave
      // 
      this.btnPodSave.BackColor = System.Drawing.SystemColors.Control;
      this.btnPodSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPodSave.BackgroundImage")));
      this.btnPodSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnPodSave.Location = new System.Drawing.Point(248, 392);
      this.btnPodSave.Name = "btnPodSave";
      this.btnPodSave.Size = new System.Drawing.Size(136, 32);
      this.btnPodSave.TabIndex = 7;
      this.btnPodSave.Text = "Save and Exit";
      this.btnPodSave.Click += new System.EventHandler(this.btnPodSave_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.Transparent;
      this.groupBox1.Controls.Add(this.btnResetPods);
      this.groupBox1.Controls.Add(this.btnCreatePods);
      this.groupBox1.Location = new System.Drawing.Point(296, 24);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(160, 96);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      // 
      // btnResetPods
      // 
      this.btnResetPods.BackColor = System.Drawing.SystemColors.Control;
      this.btnResetPods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResetPods.BackgroundImage")));
      this.btnResetPods.Location = new System.Drawing.Point(8, 56);
      this.btnResetPods.Name = "btnResetPods";
      this.btnResetPods.Size = new System.Drawing.Size(144, 32);
      this.btnResetPods.TabIndex = 3;
      this.btnResetPods.Text = "Reset Pods";
      this.btnResetPods.Click += new System.EventHandler(this.btnResetPods_Click);
      // 
      // btnCreatePods
      // 
      this.btnCreatePods.BackColor = System.Drawing.SystemColors.Control;
      this.btnCreatePods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCreatePods.BackgroundImage")));
      this.btnCreatePods.Location = new System.Drawing.Point(8, 16);
      this.btnCreatePods.Name = "btnCreatePods";
      this.btnCreatePods.Size = new System.Drawing.Size(144, 32);
      this.btnCreatePods.TabIndex = 1;
      this.btnCreatePods.Text = "Create Pods";
      this.btnCreatePods.Click += new System.EventHandler(this.btnCreatePods_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.BackColor = System.Drawing.Color.Transparent;
      this.groupBox2.Controls.Add(this.btnPodsByGroup);
      this.groupBox2.Controls.Add(this.btnPodByPlayer);
      this.groupBox2.Location = new System.Drawing.Point(296, 128);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(160, 128);
      this.groupBox2.TabIndex = 6;
      this.groupBox2.TabStop = false;
      // 
      // btnPodsByGroup
      // 
      this.btnPodsByGroup.BackColor = System.Drawing.SystemColors.Control;
      this.btnPodsByGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPodsByGroup.BackgroundImage")));
      this.btnPodsByGroup.Location = new System.Drawing.Point(8, 72);
      this.btnPodsByGroup.Name = "btnPodsByGroup";
      this.btnPodsByGroup.Size = new System.Drawing.Size(144, 48);
      this.btnPodsByGroup.TabIndex = 5;
      this.btnPodsByGroup.Text = "Print Pod Seating Slips";
      this.btnPodsByGroup.Click += new System.EventHandler(this.btnPodsByGroup_Click);
      // 
      // btnPodByPlayer
      // 
      this.btnPodByPlayer.BackColor = System.Drawing.SystemColors.Control;
      this.btnPodByPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPodByPlayer.BackgroundImage")));
      this.btnPodByPlayer.Location = new System.Drawing.Point(8, 16);
      this.btnPodByPlayer.Name = "btnPodByPlayer";
      this.btnPodByPlayer.Size = new System.Drawing.Size(144, 48);
      this.btnPodByPlayer.TabIndex = 4;
      this.btnPodByPlayer.Text = "Print Pod Assignment by Player";
      this.btnPodByPlayer.Click += new System.EventHandler(this.btnPodByPlayer_Click);
      // 
      // printPodSeatByName
      // 
      this.printPodSeatByName.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printPodSeatByName_BeginPrint);
      this.printPodSeatByName.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printPodSeatByName_EndPrint);
      this.printPodSeatByName.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printPodSeatByName_PrintPage);
      // 
      // printPodSeatByPod
      // 
      this.printPodSeatByPod.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printPodSeatByPod_BeginPrint);
      this.printPodSeatByPod.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.printPodSeatByPod_EndPrint);
      this.printPodSeatByPod.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printPodSeatByPod_PrintPage);
      // 
      // groupBoxMovePLayer
      // 
      this.groupBoxMovePLayer.BackColor = System.Drawing.Color.Transparent;
      this.groupBoxMovePLayer.Controls.Add(this.cbMovePlayerDestination);
      this.groupBoxMovePLayer.Location = new System.Drawing.Point(296, 272);
      this.groupBoxMovePLayer.Name = "groupBoxMovePLayer";
      this.groupBoxMovePLayer.Size = new System.Drawing.Size(160, 80);
      this.groupBoxMovePLayer.TabIndex = 8;
      this.groupBoxMovePLayer.TabStop = false;
      // 
      // cbMovePlayerDestination
      // 
      this.cbMovePlayerDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbMovePlayerDestination.Location = new System.Drawing.Point(8, 40);
      this.cbMovePlayerDestination.Name = "cbMovePlayerDestination";
      this.cbMovePlayerDestination.Size = new System.Drawing.Size(144, 21);
      this.cbMovePlayerDestination.TabIndex = 1;
      this.cbMovePlayerDestination.SelectedIndexChanged += new System.EventHandler(this.cbMovePlayerDestination_SelectedIndexChanged);
      // 
      // PodForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.DarkSeaGreen;
      this.ClientSize = new System.Drawing.Size(466, 446);
      this.Controls.Add(this.groupBoxMovePLayer);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnPodSave);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.listPodViewer);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PodForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "PodForm";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.PodForm_Closing);
      this.Load += new System.EventHandler(this.PodForm_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.PodForm_Paint);
      this.groupBox1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBoxMovePLayer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    //--------------------------------------------------------------------
    // Support Construts
    //--------------------------------------------------------------------

    // escape a value for use inside a quoted SQL literal
    private static string SqlEscape(object value)
    {
      // A null value becomes an empty string, and each single quote is doubled so the value can
      // sit between quotes in a SQL literal.
      return value == null ? "" : value.ToString().Replace("'", "''");
    }

    // populate list
    private void LoadPods()
    {
      // Pod numbers start at 1, so a lastpod of 0 means no header has been written yet, and
      // players whose pod is 0 get no header at all.
      int lastpod = 0;
      bool noPodFlag = false;

      // With no pods, the list is ordered by last name; once pods exist, it is ordered by pod and
      // seat so each pod's players are together.
      if (podcount==0)
      {
        PodPlayers.SortByLastName();
      }
      else
      {
        PodPlayers.SortbyPodSeat();
      }

      listPodViewer.Items.Clear();
      // The pod count is worked out again from the highest numbered pod that is listed, so that
      // moves into a new pod are counted.
      podcount = 0;

      string strPodMsg;

      foreach (PlayerClass player in PodPlayers.playerList)
      {
        // A header is written only when the pod number changes, which relies on the sort above.
        if (lastpod != player.DraftPod)
        {
          if (lastpod != 0)
            listPodViewer.Items.Add("");

          lastpod = player.DraftPod;

          // Pod numbers of 49000 and above are not numbered pods: 49999 is listed under the
          // not-assigned heading and the others under the dropped-players heading.
          if (lastpod < Globals.MAX_DRAFT_POD)
          {
            strPodMsg = string.Format("{0} {1}:", objGlobal.GetString("pods_head_pod_number"), lastpod);
            listPodViewer.Items.Add(strPodMsg);
            podcount = Math.Max(podcount, lastpod);
          }
          else if (lastpod == Globals.UNASSIGNED_DRAFT_POD)
          {
            // Recording the not-assigned heading stops a second copy from being written before the
            // dropped players or after the loop.
            noPodFlag = true;
            strPodMsg = string.Format("{0}:", objGlobal.GetString("pod_not_assigned"));
            listPodViewer.Items.Add(strPodMsg);

          }
          else
          {
            // The not-assigned heading is written with nothing under it when dropped players come
            // first, so it is always there as a place to move players to.
            if (!noPodFlag)
            {
              noPodFlag = true;
              strPodMsg = string.Format("{0}:", objGlobal.GetString("pod_not_assigned"));
              listPodViewer.Items.Add(strPodMsg);
              listPodViewer.Items.Add("");
            }

            strPodMsg = string.Format("{0}:", objGlobal.GetString("pods_head_pod_dropped_players"));
            listPodViewer.Items.Add(strPodMsg);
          }
        }

        // Player rows are PodItem objects and headings are plain strings; the mouse handler uses
        // this type difference to tell them apart.
        PodItem item = new PodItem(player.DraftSeat, player);

        listPodViewer.Items.Add(item);
      }

      // Example: pods 1 and 2 with no 49999 players give the rows "Pod 1:", players, blank, "Pod
      // 2:", players, blank, then the not-assigned heading.
      if (!noPodFlag && podcount > 0)
      {
        listPodViewer.Items.Add("");
        strPodMsg = string.Format("{0}:", objGlobal.GetString("pod_not_assigned"));
        listPodViewer.Items.Add(strPodMsg);
      }

      // Must follow the podcount update above, because the menu and combo box offer pods 1 to
      // podcount+1.
      CreatePodMenu();

    }

    private void PodForm_Load(object sender, System.EventArgs e)
    {
      btnCreatePods.Text = objGlobal.GetString("pods_button_create");
      btnResetPods.Text = objGlobal.GetString("pods_button_reset");
      btnClose.Text = objGlobal.GetString("pods_button_close");
      btnPodByPlayer.Text = objGlobal.GetString("pods_button_print_player");
      btnPodsByGroup.Text = objGlobal.GetString("pods_button_print_group");
      btnPodSave.Text = objGlobal.GetString("pods_button_save_exit");
      groupBoxMovePLayer.Text = objGlobal.GetString("pods_move_player_group");

      this.Text = objGlobal.GetString("menuPodMaint");

      // All edits work on this copy; the tournament's own list is replaced only in SavePods.
      PodPlayers = new PlayerList(Globals.CurTournament.players);

      startpodgroup = Globals.CurTournament.PodGroupCount;
      podgroup = startpodgroup;
      // LoadPods reads podcount to choose between name order and pod order.
      podcount = Globals.CurTournament.PodCount;

      LoadPods();

      printwarning = false;

      base.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
      base.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
      base.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);

      // Runs after LoadPods so the buttons reflect the pod count just worked out.
      EnableControls();
    }

    // create pods
    private void btnCreatePods_Click(object sender, System.EventArgs e)
    {
      // The tie-breakers and sorts come first so that CreateDraftPods receives the players ordered
      // by points.
      PodPlayers.CalcTieBreakers();
      PodPlayers.PairingSort();
      PodPlayers.SortByPoints();
      // A result of 0 means no pods were made, and the player-limit message is shown; the local
      // variable hides the field until it is copied across.
      int podcount = PodPlayers.CreateDraftPods(6);

      if ( podcount > 0)
      {
        this.podcount = podcount;
        // Creating pods, like resetting them, moves to the pod group after the one in place when
        // the form opened.
        podgroup = startpodgroup + 1;

        printwarning = true;
      }
      else
      {
        MessageBox.Show(objGlobal.GetString("draft_pod_player_limits"), this.Text);
      }

      LoadPods();

      // The form is marked as changed even when creation failed, so Save stays enabled.
      changes_made = true;
      EnableControls();
    }

    // reset pods
    private void btnResetPods_Click(object sender, System.EventArgs e)
    {
      // A reset also counts as a new pod group, so saving a reset still moves the stored group
      // forward.
      podgroup = startpodgroup + 1;
      // Zero pods makes LoadPods sort by name and makes EnableControls disable reset, printing and
      // moving.
      podcount = 0;

      foreach (PlayerClass player in PodPlayers.playerList)
      {
        player.DraftPod = 0;
        player.DraftSeat = 0;
      }

      LoadPods();

      changes_made = true;
      EnableControls();
    }

    private void PodForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Rectangle rectangle = this.DisplayRectangle;

      // The brush is built from the current display rectangle on every paint and disposed once the
      // fill is done.
      LinearGradientBrush brush = new LinearGradientBrush(rectangle, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);

      Graphics objGraphics = e.Graphics;

      objGraphics.FillRectangle(brush, 0, 0, rectangle.Width, rectangle.Height);

      brush.Dispose();
    }

    private void btnPodSave_Click(object sender, System.EventArgs e)
    {
      SavePods();
      // Setting DialogResult closes the modal form; changes_made is already false, so Closing does
      // not ask again.
      this.DialogResult = DialogResult.OK;
    }

    private void SavePods()
    {
      // The tournament row is updated first, then the in-memory tournament, then one UPDATE for
      // each player.
      string strSQL = string.Format("UPDATE Tournament Set CurrentPodGroup = {0}, PodCount = {1} WHERE TournamentID = '{2}'",
        podgroup, podcount, SqlEscape(Globals.CurTournament.TournamentID));
      Globals.DBT.process_SQL(strSQL);

      Globals.CurTournament.CurrentPodGroup = podgroup;

      // A fresh list built from the edited copy, so later edits in this form do not change what
      // the tournament holds.
      Globals.CurTournament.players = new PlayerList(PodPlayers);

      foreach (PlayerClass player in PodPlayers.playerList)
      {
        strSQL = @"UPDATE TournamentPlayer set DraftPod = {0}, DraftPodSeat = {1} WHERE TournamentID = '{2}' and PlayerID = '{3}'";
        strSQL = string.Format(strSQL, player.DraftPod, player.DraftSeat, SqlEscape(Globals.CurTournament.TournamentID), SqlEscape(player.ID));
        Globals.DBT.process_SQL(strSQL);
      }

      // reload pairings to get Pairing Player info
      Globals.CurTournament.LoadPairings(Globals.CurTournament.ActiveRound, true);

      // PodCount is set only after the pairings are reloaded.
      Globals.CurTournament.PodCount = podcount;

      // if this completes pairing, peform cross pod swap if needed
      if (podgroup == Globals.CurTournament.PodGroupCount && Globals.CurTournament.outstandingMatches > 0)
      {
        Globals.CurTournament.SplitCrossPodPairings();
      }

      // Clearing the flag turns off the Save button and stops the prompt on close.
      changes_made = false;
      EnableControls();
    }

    private void printPodSeatByName_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      // Indent
      float xpos = e.MarginBounds.Left;
      float ypos = e.MarginBounds.Top;

      // Add podseat headers
      string strPod = string.Format("{0} X", objGlobal.GetString("slips_col_pod"));
      // The pod column width is the wider of a sample "Pod X" heading and the not-applicable text,
      // so either fits.
      string strPodNA = objGlobal.GetString("pod_number_n_a");
      string strPodSeat = string.Format("{0} X", objGlobal.GetString("slips_col_seat"));

      // calc position of headers
      float xpos_seat = xpos + Math.Max(Utility.MeasureDisplayStringWidth(e.Graphics, strPod, printFont10), Utility.MeasureDisplayStringWidth(e.Graphics, strPodNA, printFont10));
      // The name column gets whatever width is left inside the margins, and FitName shortens names
      // to that width.
      float xpos_name = xpos_seat + Utility.MeasureDisplayStringWidth(e.Graphics, strPodSeat, printFont10);
      float name_width = e.MarginBounds.Right - xpos_name;

      // Calculate the number of lines per page
      int lineheight = e.MarginBounds.Height;
      float header_height = printFont10.GetHeight(e.Graphics);

      // print title
      float yhead = ypos;
      // Number of player rows allowed on this page, made by dividing the height left by the
      // 10-point line height.
      int linesonpage = Utility.ConvertToInt(Math.Floor((float)(lineheight - e.MarginBounds.Top) / printFont10.GetHeight(e.Graphics)));
      e.Graphics.DrawString(objGlobal.GetString("slips_head_pod_seating") + " - " + Globals.CurTournament.ToString(),
        printFont12Bold, Brushes.Black, xpos, yhead, new StringFormat());
      yhead += printFont12Bold.GetHeight(e.Graphics);

      // print round and page
      e.Graphics.DrawString(objGlobal.GetString("slips_head_round") + " " + Globals.CurTournament.ActiveRound +
        " - " + objGlobal.GetString("slips_head_page") + " " + pageno, printFont12Bold, Brushes.Black, xpos, yhead, new StringFormat());
      yhead += (printFont12Bold.GetHeight(e.Graphics) * 2);

      // print header
      e.Graphics.DrawString(objGlobal.GetString("slips_col_pod"), printFont10, Brushes.Black, xpos, yhead, new StringFormat());
      e.Graphics.DrawString(objGlobal.GetString("slips_col_seat"), printFont10, Brushes.Black, xpos_seat, yhead, new StringFormat());
      e.Graphics.DrawString(objGlobal.GetString("slips_col_player"), printFont10, Brushes.Black, xpos_name, yhead, new StringFormat());
      yhead += header_height;

      // Dropped players are skipped and do not use up any of the page's lines.
      while (linesonpage > 0 && playerToPrint < PodPlayers.playerList.Count)
      {
        PlayerClass player = (PlayerClass)PodPlayers.playerList[playerToPrint];
        if (!player.DropFlag)
        {
          string strPodCode = "";

          // 49999 prints the not-applicable text, 50000 and 0 leave the pod blank, and any other
          // value prints the pod number.
          switch (player.DraftPod)
          {
            case Globals.UNASSIGNED_DRAFT_POD:
              strPodCode = objGlobal.GetString("pod_number_n_a");
              break;
            case Globals.DROPPED_PLAYER_POD:
              strPodCode = "";
              break;
            case 0:
              strPodCode = "";
              break;
            default:
              strPodCode = player.DraftPod.ToString();
              break;
          }

          e.Graphics.DrawString(strPodCode, printFont10, Brushes.Black, xpos, yhead, new StringFormat());
          e.Graphics.DrawString(player.DraftSeat.ToString(), printFont10, Brushes.Black, xpos_seat, yhead, new StringFormat());

          e.Graphics.DrawString(player.FitName(name_width, e.Graphics, printFont10).Trim(), printFont10, Brushes.Black, xpos_name, yhead, new StringFormat());
          yhead += header_height;
          linesonpage--;
        }
        // The index moves on for every player, printed or skipped, so the next page starts
        // straight after this one.
        playerToPrint++;
      }

      // find next non-dropped player
      bool flag = false;
      // Skipping dropped players before deciding means another page is asked for only when a
      // printable player is left.
      while (!flag && playerToPrint < PodPlayers.playerList.Count)
      {
        PlayerClass player = (PlayerClass)PodPlayers.playerList[playerToPrint];
        if (player.DropFlag)
        {
          playerToPrint++;
        }
        else
        {
          flag = true;
        }
      }

      // If more lines exist, print another page.
      e.HasMorePages = flag;

      currentPage++;
      pageno++;
    }

    private void printPodSeatByName_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // Resets the page counters so the next print starts at page 1.
      currentPage = 0;
      pageno = 1;
    }

    private void printPodSeatByName_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // Each print starts from the first player, in last-name order; this re-sorts the shared
      // PodPlayers list.
      playerToPrint = 0;
      PodPlayers.SortByLastName();
    }

    private void printPodSeatByPod_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
    {
      float x1, yPos;

      // set margins
      float xpos_head = e.MarginBounds.Left;
      int lineson = 0;

      // set seat and name columns
      float xpos_seat = xpos_head + 20;
      // Player names start after the seat column, which is as wide as the text "999 ".
      x1 = xpos_seat + (float)Utility.MeasureDisplayStringWidth(e.Graphics, "999 ", printFont10);

      // calculate positions
      float headerAreaHeight = printFont12Bold.GetHeight(e.Graphics) * 2f;
      // Each pod block is sized for a 12-point heading and nine 10-point lines.
      float playerAreaHeight = 9 * printFont10.GetHeight(e.Graphics) + printFont12Bold.GetHeight(e.Graphics);

      float freeSpace = e.MarginBounds.Height - headerAreaHeight;
      // Example: margin height 900, top 100, heading heights 20 and 16 give (900-40-100)/164,
      // rounded down to 4 pods per page.
      int podsPerReportPage = Utility.ConvertToInt(Math.Floor((e.MarginBounds.Height - headerAreaHeight - e.MarginBounds.Top) / playerAreaHeight));
      // With the same numbers, (900-40)/4 gives blocks 215 units tall, so block j starts at top
      // plus (j-1)*215.
      int podAreaHeight = Utility.ConvertToInt(freeSpace / podsPerReportPage);

      // print until no space left on the page
      for (int j = 1; j <= podsPerReportPage; j++)
      {
        // Stop filling this page once every player has been printed.
        if (PodPlayers.playerList.Count <= playerCount)
          break;

        PlayerClass player = (PlayerClass)PodPlayers.playerList[playerCount];
        lineson = player.DraftPod;

        // From the second block on, a dashed line separates the pods, starting at half the left
        // margin.
        if (j > 1)
        {
          yPos = e.MarginBounds.Top + ((j - 1) * podAreaHeight);
          Pen p = new Pen(Brushes.Black, 1);
          p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
          e.Graphics.DrawLine(p, e.MarginBounds.Left / 2, yPos, xpos_head + e.MarginBounds.Width, yPos);
          yPos += printFont10.GetHeight(e.Graphics);
        }
        else
          yPos = e.MarginBounds.Top + headerAreaHeight;

        string strPod = "";

        // Every pod numbered 49000 or higher is printed under the not-assigned heading.
        if (player.DraftPod < Globals.MAX_DRAFT_POD)
        {
          strPod = string.Format("{0} {1}", objGlobal.GetString("slips_col_pod"), player.DraftPod);
        }
        else
          strPod = objGlobal.GetString("pod_not_assigned");

        e.Graphics.DrawString(strPod, printFont12Bold, Brushes.Black, xpos_head, yPos, new StringFormat());

        yPos += printFont10.GetHeight(e.Graphics);

        // Prints players in a row for as long as they share the pod number of the block's first
        // player, which relies on the pod-seat sort from BeginPrint.
        do
        {
          e.Graphics.DrawString(player.DraftSeat.ToString(), printFont10, Brushes.Black, xpos_seat, yPos, new StringFormat());
          e.Graphics.DrawString(player.LastName + ", " + player.FirstName.ToString(), printFont10, Brushes.Black, x1, yPos, new StringFormat());

          yPos += printFont10.GetHeight(e.Graphics);

          playerCount++;
          if (PodPlayers.playerList.Count <= playerCount)
            break;

          player = (PlayerClass)PodPlayers.playerList[playerCount];
        }
        while (lineson == player.DraftPod);

        // When the next pod is 50000, the cursor jumps to the end, so the dropped players are
        // never printed and no further page is requested.
        if (player.DraftPod == Globals.DROPPED_PLAYER_POD)
        {
          playerCount = PodPlayers.playerList.Count;
          break;     // dropped players
        }
      }

      // Another page is needed only when players are left; playerCount keeps its value for that
      // page.
      e.HasMorePages = PodPlayers.playerList.Count > playerCount;

      if (e.HasMorePages)
        currentPage++;

      pageno++;
    }

    private void printPodSeatByPod_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      currentPage = 0;
      // The by-pod cursor is cleared here and not in BeginPrint, so each print starts from the
      // first player.
      playerCount = 0;
      pageno = 1;
    }

    private void printPodSeatByPod_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
    {
      // Puts players in pod and seat order, which the block grouping in PrintPage depends on.
      PodPlayers.SortbyPodSeat();
    }

    private void btnPodByPlayer_Click(object sender, System.EventArgs e)
    {
      PrintDialog PrintDialog1 = new PrintDialog();
      PrintDialog1.PrinterSettings = new PrinterSettings();

      if (printFont10 != null) printFont10.Dispose();
      if (printFont12Bold != null) printFont12Bold.Dispose();
      printFont10 = new Font("Arial", 10);
      printFont12Bold = new Font("Arial", 12, FontStyle.Bold);

      // Nothing is printed unless the user confirms the print dialog.
      DialogResult result = PrintDialog1.ShowDialog();

      if (result == DialogResult.OK)
      {
        printPodSeatByName.PrinterSettings = PrintDialog1.PrinterSettings;
        pageno = 1;

        // Print runs BeginPrint, every PrintPage and EndPrint before it returns, so the warning
        // appears after printing.
        printPodSeatByName.Print();

        // The warning is shown only when pods were created after the form opened or after the last
        // warning.
        if (printwarning)
        {
          ShowPrintWarning();
        }
      }
    }

    private void btnPodsByGroup_Click(object sender, System.EventArgs e)
    {
      PrintDialog PrintDialog1 = new PrintDialog();
      PrintDialog1.PrinterSettings = new PrinterSettings();

      if (printFont10 != null) printFont10.Dispose();
      if (printFont12Bold != null) printFont12Bold.Dispose();
      printFont10 = new Font("Arial", 10);
      printFont12Bold = new Font("Arial", 12, FontStyle.Bold);

      DialogResult result = PrintDialog1.ShowDialog();

      if (result == DialogResult.OK)
      {
        printPodSeatByPod.PrinterSettings = PrintDialog1.PrinterSettings;
        pageno = 1;

        printPodSeatByPod.Print();

        if (printwarning)
        {
          ShowPrintWarning();
        }
      }
    }

    private void ShowPrintWarning()
    {
      string strMsg = objGlobal.GetString("pods_alert_print_not_saved");
      string strCap = objGlobal.GetString("pods_alert_new_pods");

      MessageBox.Show(strMsg, strCap);

      // Clearing the flag means the warning appears once for each round of pod creation.
      printwarning = false;
    }

    private void listPodViewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Every mouse button selects the row under the pointer; clicking empty space gives -1, which
      // clears the selection.
      listPodViewer.SelectedIndex = listPodViewer.IndexFromPoint(e.X, e.Y);

      // Cleared on every click, so a heading row, empty space or a dropped player leaves nothing
      // to move for the menu or the combo box.
      PlayerToMove = null;

      if (listPodViewer.SelectedIndex != -1)
      {
        Object item = (Object)listPodViewer.Items[listPodViewer.SelectedIndex];

        // Only PodItem rows are players; heading and blank rows are strings.
        if (item.GetType() == typeof(PodItem))
        {
          PlayerClass player = ((PodItem)item).player;
          // dropped players cannot be moved
          if (!player.DropFlag)
            PlayerToMove = player;
        }


        // The popup needs a right-click on a player who can be moved, and at least one pod to
        // exist.
        bool bPopMenu = (PlayerToMove != null) && (e.Button == MouseButtons.Right) && (podcount > 0);

        // restrict movement between pods
        bool cancrossmove = Globals.CurTournament.ActiveRound < 2; // round 1 is free draw...

        // In round 2 and later, moves depend on the pod groups already paired, which is the same
        // rule EnableControls uses for the combo box.
        if (!cancrossmove)
        {
          // can only move players if no other pods have been paired.
          string strSQL = string.Format("select max(podgroup) as max_pod_group from tournamentmatch where matchno < {0} and tournament = '{1}'",
            Globals.CurTournament.ActiveRound, SqlEscape(Globals.CurTournament.TournamentID));

          // When the query returns no rows, cancrossmove stays false and no menu is shown.
          if (Globals.DBT.load_records(strSQL) > 0)
          {
            object o = null;
            Globals.DBT.read_field("max_pod_group", ref o, 0);

            int max_pairing_group = Utility.ConvertToInt(o);

            // Moves are allowed when this form has started a new pod group, or when the highest
            // group paired before this round differs from the tournament's pod group count.
            cancrossmove = (podgroup != startpodgroup) || (max_pairing_group != Globals.CurTournament.PodGroupCount);
          }
          // The record set is closed whether or not rows were returned.
          Globals.DBT.CloseRecordSet();
        }

        // The menu is shown at the click point inside the list box only when every condition
        // holds.
        bPopMenu = bPopMenu && cancrossmove;

        if (bPopMenu)
        {
          PodMoveMenu.Show(listPodViewer, new Point(e.X, e.Y));
        }
      }
    }

    private void CreatePodMenu()
    {
      // Rebuilt on every LoadPods, so both the combo box and the menu always match the current pod
      // count.
      cbMovePlayerDestination.Items.Clear();
      // A placeholder with value -1 sits first; choosing it does nothing.
      cbMovePlayerDestination.Items.Add(new ddItem("-1", objGlobal.GetString("pods_move_player_to")));

      PodMoveMenu = new ContextMenu();

      // Offers pods 1 to podcount+1, so a player can be moved into a new pod; for example,
      // podcount 3 gives pods 1 to 4.
      for (int i = 0; i < (podcount + 1); i++)
      {
        MenuItem item = new MenuItem();

        item.Index = i;
        item.Text = string.Format("{0} {1}", objGlobal.GetString("pods_move_text"), i + 1);
        item.Click += new EventHandler(PodMenuResult);

        PodMoveMenu.MenuItems.Add(item);

        string strText = string.Format("{0} {1}", objGlobal.GetString("pods_head_pod_number"), (i + 1));
        cbMovePlayerDestination.Items.Add(new ddItem((i + 1).ToString(), strText));

      }

      MenuItem item2 = new MenuItem();
      // The unassigned entry comes after the pod entries, at menu index podcount+1.
      item2.Index = podcount + 1;
      item2.Text = objGlobal.GetString("pods_move_text_unassigned");
      item2.Click += new EventHandler(PodMenuResult);

      PodMoveMenu.MenuItems.Add(item2);
      cbMovePlayerDestination.Items.Add(new ddItem(Globals.UNASSIGNED_DRAFT_POD.ToString(), objGlobal.GetString("pod_not_assigned")));
      
      // Choosing the placeholder raises SelectedIndexChanged with -1, which is ignored, so the
      // combo box is reset without moving anyone.
      cbMovePlayerDestination.SelectedIndex = 0;

    }

    private void PodMenuResult(Object sender, EventArgs e)
    {
      MenuItem item = (MenuItem)sender;
      // Menu index i stands for pod i+1.
      int value = item.Index + 1;

      // With podcount 3, the unassigned item at index 4 gives 5, which equals podcount+2 and is
      // mapped to 49999.
      if (value == (podcount + 2)) // unassigned
        value = Globals.UNASSIGNED_DRAFT_POD;

      MovePlayer(value);
    }

    private void MovePlayer(int newpod)
    {

      // Both the popup menu and the combo box reach this method, and both move the player chosen
      // in the last mouse-down.
      if (PlayerToMove == null)
        return;

      if (PlayerToMove.DraftPod == newpod)
        return;

      // Team events stop here quietly, with no message shown.
      if (Globals.CurTournament.IsTeamEvent)
        return; // team events canot use this facilty

      // check for conflicting pairing
      if (podgroup == Globals.CurTournament.PodGroupCount)
      {
        // Applies only while the current pod group is the last one; a pairing conflict with the
        // target pod lets the user cancel.
        if (Globals.CurTournament.pairings.PairedInPod(PlayerToMove.ID, newpod))
        {
          string strMsg = objGlobal.GetString("pods_move_warning");
          string strcap = objGlobal.GetString("pods_move_label");

          if (MessageBox.Show(strMsg, strcap, MessageBoxButtons.OKCancel) != DialogResult.OK)
            return;
        }
      }

      // The seat is worked out before the pod is changed, so the player's old seat is not counted
      // as taken in the target pod.
      PlayerToMove.DraftSeat = NextSeat(newpod);
      PlayerToMove.DraftPod = newpod;

      // resort players
      PodPlayers.ReSort();

      // Redraws the list and rebuilds the menu and combo box, which also returns the combo box to
      // its placeholder.
      LoadPods();

      changes_made = true;

      EnableControls();
    }

    private int NextSeat(int newpod)
    {
      // Returns the first free seat when the target pod's players are in seat order: seats 1, 2
      // and 4 give 3, and seats 1, 2 and 3 give 4.
      int newseat = 1;

      PodPlayers.SortbyPodSeat();
      foreach (PlayerClass player in PodPlayers.playerList)
      {
        // The count rises only on an exact match, so a gap in the seat numbers stops the search.
        if (player.DraftPod == newpod && player.DraftSeat == newseat)
          newseat = player.DraftSeat + 1;
      }

      return newseat;
    }

    private void EnableControls()
    {
      // Save is enabled only while there are unsaved edits.
      btnPodSave.Enabled = changes_made;
      // Pods can be created only when no matches are outstanding, at least one player is active,
      // and the event is not a team event.
      btnCreatePods.Enabled = Globals.CurTournament.outstandingMatches == 0 && Globals.CurTournament.PlayerCountActive > 0 && !Globals.CurTournament.IsTeamEvent;
      // Reset, both print buttons and the combo box all need at least one pod.
      btnResetPods.Enabled = podcount > 0;

      btnPodByPlayer.Enabled = podcount > 0;
      btnPodsByGroup.Enabled = podcount > 0;

      // restrict movement between pods
      bool cancrossmove = Globals.CurTournament.ActiveRound < 2; // round 1 is free draw...

      // Runs the database query on every call from round 2 on, just as a right-click does.
      if (!cancrossmove)
      {
        // can only move players if no other pods have been paired.
        string strSQL = string.Format("select max(podgroup) as max_pod_group from tournamentmatch where matchno < {0} and tournament = '{1}'",
          Globals.CurTournament.ActiveRound, SqlEscape(Globals.CurTournament.TournamentID));

        if (Globals.DBT.load_records(strSQL) > 0)
        {
          object o = null;
          Globals.DBT.read_field("max_pod_group", ref o, 0);

          int max_pairing_group = Utility.ConvertToInt(o);

          cancrossmove = (podgroup != startpodgroup) || (max_pairing_group != Globals.CurTournament.PodGroupCount);
        }
        Globals.DBT.CloseRecordSet();
      }

      // The combo box follows the same movement rule as the popup menu.
      cbMovePlayerDestination.Enabled = cancrossmove && podcount > 0;

    }

    private void PodForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Asks only when there are unsaved edits; Yes saves, and No closes without saving, because
      // closing is never cancelled.
      if (changes_made && MessageBox.Show(objGlobal.GetString("pod_form_verify_save"), this.Text,
        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
      {
        SavePods();
        // Reports OK to the caller after saving, even when the form was closed with Cancel.
        this.DialogResult = DialogResult.OK;
      }

    }

    private void cbMovePlayerDestination_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Every item is a ddItem whose value is a pod number, -1 for the placeholder or 49999 for
      // unassigned.
      ddItem item = (ddItem)cbMovePlayerDestination.SelectedItem;
      int value = Utility.ConvertToInt(item.DDValue);

      // The placeholder, including when CreatePodMenu resets the combo box, never moves a player.
      if (value == -1)
        return;

      // Moves the player last clicked in the list box, if there is one.
      MovePlayer(value);
    }


  }
}
