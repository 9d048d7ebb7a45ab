/*
 * Sets up the main window and, before any control exists, prepares the local database file. It
 * checks for a database file at the configured location and reads a 'DB_Location' flag from its
 * Controls table. If the file is missing or not yet flagged, it backs up any existing file, copies
 * in the bundled database and writes the flag. It then moves a relative Documents folder into
 * place, builds the controls and opens the shared connection in Globals.DBT, trying several
 * passwords in turn. A final connection failure sets shutdown_because_no_database and closes the
 * form. FindLocalPlayer re-sorts LocalPlayerList before every binary search by number.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using PriraTor.Networking;
using AxSHDocVw;

namespace Mantis
{
	public partial class MantisMainForm : System.Windows.Forms.Form
	{
		private PriraTor.Networking.Communication network_module = null;
		private string network_server_ip = "n/a";
		/// <summary>
		/// Created in the constructor alongside LocalPlayerList and dsPairings, so it is never null
		/// once construction finishes.
		/// </summary>
		private ArrayList network_packets = null;
		private PriraTor.Networking.Communication.NetworkMode network_mode;
		private System.Windows.Forms.MenuItem menuItemNetworkingStartStop;
		private System.Windows.Forms.PrintDialog printer = null;

		private System.Drawing.Font printFont = new System.Drawing.Font("Arial", 10);
		private System.Drawing.Font printFont72Bold = new System.Drawing.Font("Arial", 96, FontStyle.Bold);

		private int OFFSET_ADD_BUTTON_TEAMS      = 80;
		private int OFFSET_ADD_BUTTON_INDIV      = 112;
		private int OFFSET_ADD_BUTTON_FACTION    = 152;

		private bool shutdown_because_no_database = false;
		private bool active_only = false;

		private int pageno;
		private int seatno;
		private PrintSlipsOptions printQueue;
		private PrintPlayerListOptions printPlayerLists = new PrintPlayerListOptions();
		private VerControl vercont;

		/// <summary>
		/// Indexed by finishing place counted from zero: 0 is the winner, 1 the finalist, 2–3
		/// semifinalists and 4–7 quarterfinalists. Only eight places are covered, so an index of 8
		/// or more falls outside the array.
		/// </summary>
		private string[] PlayoffPositions = new string[] {
			"**    Winner     **",
			"**   Finalist    **",
			"*  Semifinalist   *",
			"*  Semifinalist   *",
			"* Quarterfinalist *",
			"* Quarterfinalist *",
			"* Quarterfinalist *",
			"* Quarterfinalist *" };
		/// <summary>
		/// Holds simplePlayerInfo items. FindLocalPlayer sorts this list in place by IComparerUde,
		/// so any order set elsewhere is lost after a lookup.
		/// </summary>
		private ArrayList LocalPlayerList = new ArrayList();
		private ArrayList selected_player_label = new ArrayList();
		/// <summary>
		/// The previous and current selected indices start at -1, the value a list box uses for no
		/// selection.
		/// </summary>
		private int enrolledplayerlist_prev_selected = -1;
		private int enrolledplayerlist_cur_selected = -1;
		private CheckState enrolledplayerlist_prev_check_state = CheckState.Unchecked;
		private CheckState enrolledteamlist_prev_check_state = CheckState.Unchecked;
		private int enrolledteamlist_prev_selected = -1;
		private int enrolledteamlist_cur_selected = -1;

		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem MenuFile;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.MenuItem menuItemTournamentUpdate;
		private System.Windows.Forms.MenuItem menuItemTournamentNew;
		private System.Windows.Forms.MenuItem menuItemTournamentClose;
		private System.Windows.Forms.MenuItem menuVersion;
		private System.Windows.Forms.MenuItem menuItemReconcile;
		private System.Windows.Forms.MenuItem menuItemUplink;
		private System.Windows.Forms.MenuItem menuItemStartTable;
		private System.Windows.Forms.MenuItem menuItemLanguage;
		private MantisTabControl MainTabControl;
		private MantisTabControl.MantisTabPage PlayerPage;
		private MantisTabControl.MantisTabPage TimerPage;
		private MantisTabControl.MantisTabPage TournamentPage;
		internal System.Windows.Forms.ComboBox cboTournamentList;
		private MantisButton btnAddPlayer;
		private System.Windows.Forms.Label lblFirstName;
		private System.Windows.Forms.TextBox txtFirstName;
		private System.Windows.Forms.Label lblLastName;
		private System.Windows.Forms.TextBox txtLastName;
		private System.Windows.Forms.CheckBox checkEnrolledOnly;
		private System.Windows.Forms.CheckedListBox CheckedEnrolledPlayers;
		internal MantisButton btnPair;
		internal System.Windows.Forms.CheckBox checkOutstanding;
		private System.Windows.Forms.ContextMenu ResultMenu;
		private System.Windows.Forms.MenuItem MenuResult10;
		private System.Windows.Forms.MenuItem MenuResult01;
		private System.Windows.Forms.MenuItem MenuResultPending;
		private System.Windows.Forms.MenuItem MenuResultDoubleLoss;
		private MantisButton btnStandings;
		private MantisButton btnManPair;
		private MantisButton btnRepair;
		private DataSet dsPairings;
		private int headerWidth;
		private int Xcoord;
		protected Globalize objGlobal;
		private MantisButton btnPrintPlayers;
		private System.Drawing.Printing.PrintDocument printPlayerList;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox cboDocList;
		private MantisTabControl.MantisTabPage DocumentPage;
		private System.Windows.Forms.RadioButton rdoCurrent;
		private System.Windows.Forms.RadioButton rdoPrevious;
		private System.Windows.Forms.ComboBox cboPrevRound;
		private MantisTabControl.MantisTabPage Add;
		internal System.Windows.Forms.Label lblAddPlayerID;
		private MantisButton btnAddNewPlayer;
		private System.Windows.Forms.GroupBox bgGender;
		private System.Windows.Forms.RadioButton rbMale;
		private System.Windows.Forms.RadioButton rbFemale;
		private System.Windows.Forms.TextBox txtAddPlayerID;
		private System.Windows.Forms.TextBox txtAddFirstName;
		private System.Windows.Forms.TextBox txtAddAddress;
		private System.Windows.Forms.TextBox txtAddZip;
		private System.Windows.Forms.TextBox txtAddPrimaryPhone;
		private System.Windows.Forms.TextBox txtAddCity;
		private System.Windows.Forms.TextBox txtAddPrimaryEmail;
		private System.Windows.Forms.TextBox txtAddSecondaryEmail;
		private System.Windows.Forms.TextBox txtAddLastName;
		private System.Windows.Forms.TextBox txtAddState;
		private System.Windows.Forms.TextBox txtAddSecondaryPhone;
		private System.Windows.Forms.TextBox txtAddCountry;
		private System.Windows.Forms.Label lblEmail1;
		private System.Windows.Forms.Label lblPhone1;
		private System.Windows.Forms.Label lblDOB;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label lblZip;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.Label lblAddress;
		internal System.Windows.Forms.Label lblLname;
		internal System.Windows.Forms.Label lblFname;
		private System.Windows.Forms.Label lblPhone2;
		private System.Windows.Forms.Label lblEmail2;
		private System.Windows.Forms.ComboBox ddly;
		private System.Windows.Forms.ComboBox ddld;
		private System.Windows.Forms.ComboBox ddlm;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.MenuItem menuItemTournamentRestore;
		private System.Windows.Forms.OpenFileDialog openFileBackup;
		private System.Windows.Forms.SaveFileDialog saveFileBackup;
		private System.Windows.Forms.MenuItem menuItemTournamentBackup;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox chkDrop1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rdoDoubleLoss;
		private System.Windows.Forms.RadioButton rdoWin2;
		private System.Windows.Forms.RadioButton rdoWin1;
		private System.Windows.Forms.RadioButton rdoPending;
		private System.Windows.Forms.TextBox txtTableNo;
		private MantisButton btnPlayoff;
		private System.Windows.Forms.Label lblMatchP2;
		private System.Windows.Forms.Label lblMatchP1;
		private System.Windows.Forms.CheckBox chkDrop2;
		private System.Windows.Forms.RadioButton rdoByName;
		private System.Windows.Forms.RadioButton rdoByTable;
		private System.Windows.Forms.CheckBox chkIsLocal;
		private System.Windows.Forms.ListBox listSearchResult;
		private System.Windows.Forms.TextBox txtSearchZip;
		private System.Windows.Forms.TextBox txtSearchLastName;
		private System.Windows.Forms.TextBox txtSearchFirstName;
		private MantisButton btnSearch;
		private MantisTabControl.MantisTabPage tabHistoric;
		private System.Windows.Forms.ListBox listClosedTournaments;
		private MantisButton btnClosedView;
		private MantisButton btnClosedOpen;
		private AxSHDocVw.AxWebBrowser axHtmDocument;
		private MantisButton btnDocPrint;
		private System.Windows.Forms.MenuItem menuSeparator2;
		private System.Windows.Forms.MenuItem menuSeparator3;
		private System.Windows.Forms.MenuItem menuSeparator4;
		private System.Windows.Forms.MenuItem menuPenalty;
		private System.Windows.Forms.TextBox txtPlayerId;
		private System.Windows.Forms.CheckBox cbxTemporaryID;
		private System.Windows.Forms.GroupBox gbxPlayerID;
		private MantisButton btnPrintQueue;
		private System.Windows.Forms.MenuItem menuExportStandings;
		private System.Windows.Forms.MenuItem menuSeparator;
		private System.Windows.Forms.ComboBox cboCatList;
		private System.Windows.Forms.CheckBox checkSeated;
		private MantisButton btnCloseTournament;
		private System.Windows.Forms.MenuItem menuPodMaint;
		private System.Windows.Forms.StatusBar status_bar;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.Label lblDataMessage;
		private System.Windows.Forms.Label lblSearchFN;
		private System.Windows.Forms.Label lblSearchLN;
		private System.Windows.Forms.Label lblSearchZip;
		private MantisButton btnSeatPlayers;
		private ScrollableDataGrid dgListPairings;
		private DataGridTableStyle dgtsListPainings;
		private DataGridNoActiveCellColumn dgtbPlayerName;
		private DataGridNoActiveCellColumn dgtbOppName;
		private DataGridTableStyle dgtsStandings;
		private DataGridNoActiveCellColumn dgtbTableNo;
		private DataGridNoActiveCellColumn dgtbResult;
		private DataGridNoActiveCellColumn dgcsStandRank;
		private DataGridNoActiveCellColumn dgcsStandPlayerName;
		private DataGridNoActiveCellColumn dgcsStandMatchPts;
		private DataGridNoActiveCellColumn dgcsStandTie1;
		private DataGridNoActiveCellColumn dgcsStandTie2;
		private DataGridNoActiveCellColumn dgcsStandTie3;
		private System.Windows.Forms.MenuItem menuItemCutToTopX;
		private System.Windows.Forms.MenuItem menuItemCutToPlayoffs;
		private System.Windows.Forms.ContextMenu PlayerSubMenu;
		private System.Windows.Forms.MenuItem subMenuPlayerInfo;
		private System.Windows.Forms.MenuItem subMenuPlayerPenalty;
		private System.Windows.Forms.MenuItem subMenuPlayerHistory;
		private System.Windows.Forms.MenuItem menuItemCutToWinRecord;
		private MantisButton btnRemoveFromList;
		private System.Windows.Forms.CheckBox chkArchiveShowAllClosedTournaments;
		private System.Windows.Forms.MenuItem menuQuickPrintPairings;
		private System.Windows.Forms.MenuItem menuItemVersionAbout;
		private System.Windows.Forms.Label lblTimerAdd;
		private System.Windows.Forms.ComboBox cbxTimerTournaments;
		private MantisButton mantisButtonTimerAdd;
		private System.Windows.Forms.Panel panelTimerTournList;
		private System.Windows.Forms.Timer timerTournamentTimers;
		private int intTournamentTimerIds = 0;
		private System.Collections.ArrayList aTimers = new ArrayList();
		private System.Windows.Forms.MenuItem menuItemPlayerMatchHistory;
		private System.Windows.Forms.ContextMenu subMenuPairingsStandings;
		private System.Windows.Forms.MenuItem subMenuSP_Standings;
		private System.Windows.Forms.MenuItem subMenuSP_Standings14;
		private System.Windows.Forms.MenuItem subMenuSP_Standings18;
		private System.Windows.Forms.MenuItem subMenuSP_PairingsByTable;
		private System.Windows.Forms.MenuItem subMenuSP_PairingsByPlayer;
		private MantisButton btnStandingsSubMenu;
		private System.Windows.Forms.MenuItem menuTournStandingsAll;
		private System.Windows.Forms.MenuItem menuTournStandings14;
		private System.Windows.Forms.MenuItem menuTournStandings18;
		private System.Windows.Forms.MenuItem menuTournStandings;
		private System.Windows.Forms.MenuItem subMenuSP_Standings12;
		private System.Windows.Forms.MenuItem menuTournStandings12;
		private System.Windows.Forms.GroupBox groupPlayerSearch;
		private System.Windows.Forms.MenuItem menuHeaderUtility;
		private MantisButton btnTeamsDelete;
		private MantisButton btnTeamsUpdate;
		private System.Windows.Forms.TextBox txtTeamName;
		private System.Windows.Forms.Label lblTeamsPlayer3;
		private System.Windows.Forms.Label lblTeamsPlayer2;
		private System.Windows.Forms.Label lblTeamsPlayer1;
		private System.Windows.Forms.Label lblTeamsName;
		private System.Windows.Forms.GroupBox groupTournamentResults;
		private System.Windows.Forms.GroupBox groupTournamentRoundSelector;
		private System.Windows.Forms.MenuItem menuHeaderTournament;
		private System.Windows.Forms.MenuItem menuSeparator6;
		private System.Windows.Forms.MenuItem subMenuItemStandingsSeparator;
		private System.Windows.Forms.CheckedListBox chkTeamList;
		private MantisButton btnTeamsClear;
		private System.Windows.Forms.GroupBox groupBoxTeamPlayers;
		private System.Windows.Forms.TextBox txtTeamPlayerC_LastName;
		private System.Windows.Forms.TextBox txtTeamPlayerC_FirstName;
		private System.Windows.Forms.TextBox txtTeamPlayerB_LastName;
		private System.Windows.Forms.TextBox txtTeamPlayerB_FirstName;
		private System.Windows.Forms.TextBox txtTeamPlayerA_LastName;
		private System.Windows.Forms.TextBox txtTeamPlayerA_FirstName;
		private System.Windows.Forms.TextBox txtTeamPlayerA_UDE;
		private System.Windows.Forms.Label lblTeamPlayerFirstName;
		private System.Windows.Forms.Label lblTeamPlayerLastName;
		private System.Windows.Forms.Panel panelTeamPlayer1UDE;
		private System.Windows.Forms.RadioButton radioTeamPlayerA_UDE;
		private System.Windows.Forms.RadioButton radioTeamPlayerA_TempUDE;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioTeamPlayerB_TempUDE;
		private System.Windows.Forms.RadioButton radioTeamPlayerB_UDE;
		private System.Windows.Forms.TextBox txtTeamPlayerB_UDE;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radioTeamPlayerC_TempUDE;
		private System.Windows.Forms.RadioButton radioTeamPlayerC_UDE;
		private System.Windows.Forms.TextBox txtTeamPlayerC_UDE;
		private MantisButton btnTeamsDeletePlayer2;
		private MantisButton btnTeamsDeletePlayer3;
		private MantisButton btnTeamsDeletePlayer1;
		private System.Windows.Forms.MenuItem menuItemTournamentPrintPlayerList;
		private System.Windows.Forms.MenuItem menuItemTournamentSeatPlayers;
		private System.Windows.Forms.MenuItem menuItem1;
		private MantisButton btnTimerOptions;
		private System.Windows.Forms.MenuItem menuItemTournamentPlayoffs;
		private System.Windows.Forms.MenuItem menuItemTournamentPrintDocs;
		private System.Windows.Forms.Label lblAddPlayerFaction;
		private System.Windows.Forms.ComboBox ddlAddPlayerFaction;
		private System.Windows.Forms.MenuItem menuTournamentAssignedSeating;
		private System.Windows.Forms.DataGridTableStyle dgtsGoalsCompleted;
		private System.Windows.Forms.DataGridBoolColumn dgcsGoalsBoolTemplate;
		private System.Windows.Forms.MenuItem menuItemTournamentRandomTable;
		private System.Windows.Forms.Label lblTeamFaction;
		private System.Windows.Forms.ComboBox ddlTeamFaction;
		private System.Windows.Forms.MenuItem menuItemTournamentXmlExport;
		private System.Collections.ArrayList custom_page_breaks = new System.Collections.ArrayList();
		private System.Drawing.Printing.PrintDocument printTeamList;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem subMenuSP_Goals;
		private System.Windows.Forms.MenuItem subMenuPlayerGoals;
		private System.Windows.Forms.TextBox txtGrandMeleeUDE;
		private MantisButton btnGrandMeleeAddPoint;
		private MantisButton btnGrandMeleeMinusPoint;
		private System.Windows.Forms.Label lblGrandMeleeUDE;
		private System.Windows.Forms.DataGridTableStyle dgtsGrandMelee;
		private DataGridNoActiveCellColumn dgcsGoalsNames;
		private DataGridNoActiveCellColumn dgcsGrandMeleeUDE;
		private DataGridNoActiveCellColumn dgcsGrandMelee;
		private DataGridNoActiveCellColumn dgcsPoints;
		private System.Windows.Forms.Label lblGrandMeleeTransaction;
		private System.Windows.Forms.MenuItem menuItemTournamentImportPlayers;
		private System.Windows.Forms.MenuItem menuItemTournamentExportPlayers;
		private System.Windows.Forms.OpenFileDialog openFileImportPlayers;
		private System.Windows.Forms.SaveFileDialog saveFileExportPlayers;
		private System.Windows.Forms.MenuItem menuItem3;
		private GrandMeleeHistoryList grand_melee_history = new GrandMeleeHistoryList();
		private Restore restore = new Restore();
		private bool team_modified = false;

		/// <summary>
		/// All file relocation runs before InitializeComponent, so the database and Documents
		/// folder are in place before any control or connection uses them. objGlobal is created
		/// before the shared connection opens because the failure message for that connection comes
		/// from its resource strings.
		/// </summary>
		public MantisMainForm()
		{
			// Each file step (directory creation, backup, copy, flagging, Documents move) is
			// written to the error log through this one instance.
			Error daError = new Error();
			string cad = Globals.GetPath(Globals.CONST.PathObject.CommonAppDirectory);
			daError.WriteErrorLog(String.Format("Creating Directory {0}", cad));
			bool copyDB = false;
   		// CreateDirectory does nothing when the folder already exists, so this runs on every
   		// start. The backup path built below is combined with cad and needs the folder to exist.
   		System.IO.Directory.CreateDirectory(cad);
			string defaultDBLocation = Globals.GetPath(Globals.CONST.PathObject.VistaVirtualMantisDatabase);
			copyDB = File.Exists(defaultDBLocation);
			if (!copyDB)
			{
				// A bare file name, resolved against the process's current working directory
				// rather than the application folder.
				defaultDBLocation = "mantis.mdb";
				copyDB = File.Exists(defaultDBLocation);
			}

			string newDBLocation = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			bool hasNawDBLocation = File.Exists(newDBLocation);
			object val = null;
			// With no file at the new location a move is needed outright. With a file there, the
			// decision waits for the flag read below. If that read fails or never happens,
			// dbNeedsMove stays false and the existing file is kept.
			bool dbNeedsMove = !hasNawDBLocation;
			if (hasNawDBLocation)
			{
				daError.WriteErrorLog("Mantis DB in new location");
				OleDbConnection newDB = null;
				// Tries Security.DB_PASSWORD first, then the older password, then an empty one.
				// Each failure falls through to the next, and only the last one reports an error
				// to the user.
				try
				{
					newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, Security.DB_PASSWORD));
					newDB.Open( );
				}
				catch (System.Exception)
				{
					try
					{
						newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, "<LEGACY_DB_PASSWORD>"));
						newDB.Open( );
					}
					catch (System.Exception)
					{
						try
						{
							newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, ""));
							newDB.Open( );
						}
						catch (System.Exception eNewDB)
						{
							System.Windows.Forms.MessageBox.Show(eNewDB.Message, "Error Updating Mantis Database (ID 198)");
						}
					}
				}

				// The flag is read only when one of the three attempts opened the connection.
				if (newDB.State == ConnectionState.Open)
				{
					try
					{
						// ExecuteScalar returns null when no row has ID 'DB_Location', and that
						// counts as not yet moved. For example, Val 0 gives 0 < 1, so the file is
						// replaced. Val 1 leaves it in place. val keeps what was read here for the
						// insert-or-update choice further down.
						OleDbCommand readCmd = new OleDbCommand("Select Val from Controls where ID = 'DB_Location'", newDB);
						val = readCmd.ExecuteScalar();
						if (val == null)
						{
							dbNeedsMove = true;
						}
						else
						{
							dbNeedsMove =Convert.ToInt32(val) < 1;
						}
					}
					catch (System.Exception eRead)
					{
						// On a read error dbNeedsMove keeps its false value from above, so an
						// unreadable flag leaves the current file untouched.
						System.Windows.Forms.MessageBox.Show(eRead.Message, "Error Updating Mantis Database (ID 199)");
					}
					finally
					{
						// Closing in finally releases the file whether or not the read succeeded,
						// so it is not held open when File.Move may rename it below.
						newDB.Close();
					}
				}
			}

			if (dbNeedsMove)
			{
				// When no source database was found in either place, nothing is changed even
				// though a move is needed.
				if (copyDB)
				{
					if (hasNawDBLocation)
					{
						// The backup name gets a counter until the name is free. If
						// mantis_3_backup.mdb and mantis_3_backup_ver_1.mdb both exist, the loop
						// stops at mantis_3_backup_ver_2.mdb, because count++ yields 1 and then 2.
						int count = 1;
						string backupName = Path.Combine(cad,"mantis_3_backup.mdb");
						while(File.Exists(backupName))
						{
							backupName = Path.Combine(cad, string.Format("mantis_3_backup_ver_{0}.mdb", count++));
						}

						daError.WriteErrorLog(String.Format("Backing up Mantis DB to {0}", backupName));
						// The old file has to leave newDBLocation first. File.Copy without the
						// overwrite argument throws an IOException when the destination exists.
						File.Move(newDBLocation, backupName);
					}
					daError.WriteErrorLog(String.Format("Copying Mantis DB to {0}", newDBLocation));
					File.Copy(defaultDBLocation, newDBLocation);
					// The fresh copy is opened with the same three-password sequence as the check
					// above. Failures are reported under their own error ID.
					OleDbConnection newDB = null;
					try
					{
						newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, Security.DB_PASSWORD));
						newDB.Open( );
					}
					catch (System.Exception)
					{
						try
						{
							newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, "<LEGACY_DB_PASSWORD>"));
							newDB.Open( );
						}
						catch (System.Exception)
						{
							try
							{
								newDB = new OleDbConnection( Globals.GetDBConnectionString(newDBLocation, ""));
								newDB.Open( );
							}
							catch (System.Exception eNewDB)
							{
								System.Windows.Forms.MessageBox.Show(eNewDB.Message, "Error Updating Mantis Database (ID 201)");
							}
						}
					}
					if (newDB.State == ConnectionState.Open)
					{
						try
						{
							daError.WriteErrorLog("Flagging DB as moved");
							OleDbCommand writeCmd = null;
							// Chooses update when the earlier read returned a DB_Location row, and
							// insert when it returned none or never ran because no file existed.
							// Either way the row ends with value 1, so the next start reads 1,
							// sees 1 < 1 as false and skips the move.
							if (val != null)
							{
								writeCmd = new OleDbCommand("update Controls set val = 1 where ID = 'DB_Location'", newDB);
							}
							else
							{
								writeCmd = new OleDbCommand("insert into Controls (ID, val) values ('DB_Location', 1)", newDB);
							}
							writeCmd.ExecuteNonQuery();
						}
						catch (System.Exception eUpdateFlag)
						{
							System.Windows.Forms.MessageBox.Show(eUpdateFlag.Message, "Error Updating Mantis Database (ID 200)");
						}
						finally
						{
							// The connection is closed before the shared connection to the same
							// file is opened further down.
							newDB.Close();
						}
					}
				}
			}

			string path = Globals.GetPath(Globals.CONST.PathObject.DocumentsFolder);
			// The relative Documents folder is moved only when the target folder does not exist
			// yet and a Documents folder sits in the working directory. Directory.Move also
			// renames it away from the working directory, so this happens at most once.
			if (!Directory.Exists(path))
			{
				if (Directory.Exists("Documents"))
				{
					daError.WriteErrorLog(String.Format("Moving Documents to {0}", path));
					Directory.Move("Documents", path);
				}
			}

			InitializeComponent();
			// Under Mono the tab control resizes its pages before the form's scaling reaches their
			// controls, so a page's layout would move or widen its right-anchored controls once
			// more; the pages lay out again only from Load, after the scaling.
			foreach (TabPage page in MainTabControl.TabPages)
				page.SuspendLayout();
			// ResizeRedraw repaints the whole form on resize. AllPaintingInWmPaint with
			// DoubleBuffer draws off-screen and skips the separate background erase, which reduces
			// flicker.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			LocalPlayerList = new ArrayList();
			network_packets = new ArrayList();
			dsPairings = new DataSet();

			// The resource base name has to match the embedded mantislang resources. If it does
			// not, every objGlobal.GetString lookup fails, including the startup error message
			// below.
			System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(
				"Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(resourceManager);

			// The wait cursor stays set for the rest of construction.
			Cursor = Cursors.WaitCursor;

			// Stored on the static Globals class, so every later database call goes through this
			// one DBAccess and its connection opened below.
			Globals.DBT = new DBTools.DBAccess();
			Globals.PID = new PIDclass();

			// The password order here is the reverse of the relocation checks: empty first, then
			// the older password, then Security.DB_PASSWORD. Each failure is caught and the next
			// one is tried.
			try
			{
				Globals.DBT.open_connection( Globals.GetDBConnectionString("") );
			}
			catch
			{
				try
				{
					Globals.DBT.open_connection( Globals.GetDBConnectionString("<LEGACY_DB_PASSWORD>") );
				}
				catch
				{
					try
					{
						Globals.DBT.open_connection( Globals.GetDBConnectionString(Security.DB_PASSWORD) );
					}
					catch(Exception ex)
					{
						// The dialog shows the localized startup text plus only the exception's
						// type name. The full exception message goes to the error log below.
						string msg = String.Format("{0}:{1}",
							objGlobal.GetString("startup_error_loading_database"),
							ex.GetType().ToString());

						DialogResult result = MessageBox.Show(
							msg,
							objGlobal.GetString("main_win_title"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Error
							);
						// Records that startup stopped for lack of a database before Close is
						// requested from inside the constructor.
						shutdown_because_no_database = true;

						Error errH = new Error();
						errH.WriteErrorLog(ex.Message);
						Close();
					}
				}
			}

			// The slip print queue is created only after the connection step, whichever way it
			// ended. Team controls are then set to their initial mode 0.
			printQueue = new PrintSlipsOptions();
			ShowTeamControls(0);
		}

		#region private functions
		/// <summary>
		/// Finds a player in LocalPlayerList by number and returns null when none matches. The list
		/// is re-sorted on every call, so the cost is a full sort plus a log-time search each time.
		/// </summary>
		private simplePlayerInfo
			FindLocalPlayer(string ude_number)
		{
			//A binary search requires a sorted array
			LocalPlayerList.Sort(new simplePlayerInfo.IComparerUde());

			// The search key is a new simplePlayerInfo built from the number alone, compared with
			// the same IComparerUde used for sorting. If the comparers differ, the search result
			// is undefined. With duplicate numbers, ArrayList.BinarySearch returns one matching
			// index, not necessarily the first.
			int idx = LocalPlayerList.BinarySearch(new simplePlayerInfo(ude_number), new simplePlayerInfo.IComparerUde());
			// A negative result is the bitwise complement of the insertion point, meaning no entry
			// has this number. An empty list also gives a negative result.
			if(idx < 0)
				return null;

			return (simplePlayerInfo)LocalPlayerList[idx];
		}
		#endregion
	}
}
