/*
 * Runs the dialog that syncs local tournament data with the UDE web service. LoadTasks fills a
 * checklist from local database queries. Do_Uplink_Tasks checks the input, authenticates to get
 * AuthString, refreshes the game list and reported statuses, then runs the checked tasks by type
 * in a fixed order: location registration, sanctioning, completed reports, in-progress reports,
 * then the optional downloads. The player download runs in chunks. Async callbacks and processing
 * threads share a named-mutex-guarded counter, two static dates and a completion event, while the
 * UI thread pumps messages. Each database query is loaded, read and closed before the next one
 * opens.
 */
namespace Mantis
{
	using System;
	using System.Configuration;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.Net;
	using System.Threading;
	using System.Web.Services.Protocols;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;
	using System.Data;

	public class UplinkForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound on player_download_count. A slot is taken in CanStartNewDownload when a
		/// chunk request starts and released in PlayerDownloadProcessingComplete after that chunk
		/// is stored, so it limits chunks that are requested but not yet processed.
		/// </summary>
		private const int MAX_SIMULTANEOUS_PLAYER_DOWNLOADS = 3;
		// PUBLIC ENUMERATION DECLARATIONS
		public enum MessageType
		{
			notSet = -1,
			noMessage,
			newVersionRequired,
			newVersionAvailable,
			proxySettings
		};

		// PUBLIC DELEGATE DECLARATIONS
		public delegate void Multithread_AddMessage(string toAdd);

		// PRIVATE ENUMERATION DECLARATIONS
		enum TaskType
		{
			Sanction = 0,
			ReportTournament,
			RegisterLocation,
			PremiereLevelTournament,
			DownloadAllLocations,
			GlobalPlayer,
			DownloadPresanctions,
			DownloadDocuments,
			GetProPlayerList,
			GetHonorRankings
		};

		// PRIVATE CLASS DEFINITIONS
		private class UploadTask
		{
			public TaskType Type;
			public string Name;
			public string ID;	
			public string DisplayString;

			public UploadTask(TaskType type, string name, string id, string display)
			{
				Type = type;
				Name = name;
				ID = id;
				DisplayString = display;
			}
			public UploadTask()
			{
			}
			public override string ToString()
			{
				return DisplayString;
			}
		}

		/// <summary>
		/// The constructor installs this process-wide on ServicePointManager, so it decides
		/// certificate acceptance for every HTTPS request the process makes, not just the ones from
		/// this form.
		/// </summary>
		public class TrustAllCertificatePolicy : System.Net.ICertificatePolicy 
		{
			public TrustAllCertificatePolicy() 
			{
			}
			/// <summary>
			/// Accepts the server certificate only when the reported problem code is zero and
			/// rejects it for any other code.
			/// </summary>
			public bool CheckValidationResult(ServicePoint sp,
				System.Security.Cryptography.X509Certificates.X509Certificate cert, 
				WebRequest req, int problem) 
			{
				return problem == 0;
			}
		}

		// PRIVATE DATA
		private System.Windows.Forms.TextBox txtResults;
		private MantisButton btnUplink;
		private MantisButton btnDone; 
		private System.Windows.Forms.CheckedListBox checkedTaskList;
		private System.Windows.Forms.Label lblUsername;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.ComponentModel.Container components = null;
		// PROTECTED MEMBERS
		protected Globalize objGlobal;
		protected string mstrLanguage = "en-US";
		// PRIVATE MEMBERS
		private Mantis.WebReference1.UDETournamentDataInterchange link = new Mantis.WebReference1.UDETournamentDataInterchange();
		private System.Windows.Forms.TextBox txtUsername;
		/// <summary>
		/// Token from WS_AuthenticateUser. It is set only when authentication returns status 0 or
		/// 5, and it is passed to every later service call.
		/// </summary>
		private string AuthString;
		/// <summary>
		/// Processing threads started by PlayerDownloadCallback. Both that callback and the cancel
		/// handler lock this list, so a thread cannot be started after cancel has aborted and
		/// cleared the list.
		/// </summary>
		private ArrayList PlayerDownloadThreads = new ArrayList();
		/// <summary>
		/// Signalled when the player download finishes or is cancelled. The wait loop in
		/// Do_Uplink_Tasks polls it, and it is reset before each download starts.
		/// </summary>
		private AutoResetEvent event_player_download_complete = new AutoResetEvent(false);
		/// <summary>
		/// A named mutex is system-wide, so any process opening a mutex with this name shares it.
		/// It guards player_download_count in CanStartNewDownload and
		/// PlayerDownloadProcessingComplete.
		/// </summary>
		private Mutex mutex_max_downloads = new Mutex(false, "mantis_max_player_downloads");
		private int player_download_count = 0;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// Set by the caller before the form loads. When true, LoadTasks offers only the
		/// all-locations download and pre-checks it.
		/// </summary>
		public bool LocationsOnly = false;
		private System.Windows.Forms.CheckBox cbxAllTasks;
		/// <summary>
		/// Becomes true only when Do_Uplink_Tasks reaches its end; btnDone_Click then returns
		/// DialogResult.OK instead of Cancel.
		/// </summary>
		private bool UplinkComplete = false;
		/// <summary>
		/// Becomes true in three cases: the server's download_complete flag is 1, a chunk arrives
		/// with no tables, or the user cancels. Once true, CanStartNewDownload refuses new chunks.
		/// </summary>
		private bool player_download_complete = false;
		/// <summary>
		/// The start point of the next chunk, read from the last response. It is static, so every
		/// instance of the form shares it.
		/// </summary>
		private static DateTime most_recent_player_received;
		/// <summary>
		/// The start date of the latest request. CanStartNewDownload refuses a new chunk while this
		/// equals the received date, which stops the same start date from being requested twice.
		/// </summary>
		private static DateTime most_recent_player_requested;
		/// <summary>
		/// Maximum number of players asked for in each BeginWS_GetPlayerDataEx request.
		/// </summary>
		private int players_per_download_chunk = 3000;
		private MantisButton btnUploadSkipList;
		private MantisButton btnCancelDownload;

		public UplinkForm()
		{
			Visible = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Loads localized UI strings from the mantislang resources embedded in this assembly.
			System.Resources.ResourceManager res_man = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(Mantis.UplinkForm).Assembly);
			objGlobal = new Globalize(res_man);
			btnUplink.Text = objGlobal.GetString("uplink_perform");
			btnDone.Text = objGlobal.GetString("uplink_done");
			btnCancelDownload.Text = objGlobal.GetString("uplink_in_progress_cancel");
			this.Text = objGlobal.GetString("main_menu_4b");
			lblUsername.Text = objGlobal.GetString("uplink_username");
			lblPassword.Text = objGlobal.GetString("uplink_password");
			cbxAllTasks.Text = objGlobal.GetString("uplink_show_all_tasks");
			btnUploadSkipList.Text = objGlobal.GetString("uplink_btn_remove_tournaments");
			// Installs the certificate policy for the whole process before any service call is
			// made.
			ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();

			//get the language code
			Globalize objGlobalize = new Globalize();
			// Reads the language code from the registry and looks up its culture name in the
			// Languages table. mstrLanguage is sent with nearly every service call.
			string sHex = objGlobalize.GetRegistryKey("Mantis", "Config", "Language");
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT Culture FROM Languages ");
			sb.Append(" where HexValue = '" + SqlText(sHex.ToString()) + "'"); 
			Globals.DBT.load_records(sb.ToString());
			object strTemp = null;
			Globals.DBT.read_field("Culture", ref strTemp, "");
			mstrLanguage = strTemp.ToString();

			// Double buffering together with UplinkForm_Paint's full-window gradient keeps resizes
			// from flickering.
			this.SetStyle( ControlStyles.DoubleBuffer, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true ); // no flicker!
			this.SetStyle( ControlStyles.ResizeRedraw, true ); // no flicker!
			Globals.DBT.CloseRecordSet();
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
		/// Designer layout. btnDone is both CancelButton and DialogResult.Cancel, so Escape closes
		/// the form. The cancel-download button and progress bar start hidden and are shown only
		/// during long operations. The username box is limited to 9 characters, to match
		/// txtUsername_TextChanged.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UplinkForm));
			this.checkedTaskList = new System.Windows.Forms.CheckedListBox();
			this.txtResults = new System.Windows.Forms.TextBox();
			this.btnUplink = new MantisButton();
			this.btnDone = new MantisButton();
			this.lblUsername = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cbxAllTasks = new System.Windows.Forms.CheckBox();
			this.btnUploadSkipList = new MantisButton();
			this.btnCancelDownload = new MantisButton();
			this.SuspendLayout();
			// 
			// checkedTaskList
			// 
			this.checkedTaskList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.checkedTaskList.CheckOnClick = true;
			this.checkedTaskList.Location = new System.Drawing.Point(16, 16);
			this.checkedTaskList.Name = "checkedTaskList";
			this.checkedTaskList.Size = new System.Drawing.Size(472, 154);
			this.checkedTaskList.TabIndex = 0;
			// 
			// txtResults
			// 
			this.txtResults.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtResults.ForeColor = System.Drawing.Color.Blue;
			this.txtResults.Location = new System.Drawing.Point(20, 320);
			this.txtResults.Multiline = true;
			this.txtResults.Name = "txtResults";
			this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtResults.Size = new System.Drawing.Size(464, 88);
			this.txtResults.TabIndex = 6;
			this.txtResults.TabStop = false;
			this.txtResults.Text = "";
			// 
			// btnUplink
			// 
			this.btnUplink.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnUplink.BackColor = System.Drawing.SystemColors.Control;
			this.btnUplink.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUplink.BackgroundImage")));
			this.btnUplink.Location = new System.Drawing.Point(98, 287);
			this.btnUplink.Name = "btnUplink";
			this.btnUplink.Size = new System.Drawing.Size(136, 24);
			this.btnUplink.TabIndex = 4;
			this.btnUplink.Text = "Perform Tasks";
			this.btnUplink.Click += new System.EventHandler(this.btnUplink_Click);
			// 
			// btnDone
			// 
			this.btnDone.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnDone.BackColor = System.Drawing.SystemColors.Control;
			this.btnDone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDone.BackgroundImage")));
			this.btnDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDone.Location = new System.Drawing.Point(278, 287);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(136, 24);
			this.btnDone.TabIndex = 5;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// lblUsername
			// 
			this.lblUsername.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblUsername.BackColor = System.Drawing.Color.Transparent;
			this.lblUsername.Location = new System.Drawing.Point(90, 207);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.TabIndex = 4;
			this.lblUsername.Text = "Username";
			this.lblUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblPassword
			// 
			this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblPassword.BackColor = System.Drawing.Color.Transparent;
			this.lblPassword.Location = new System.Drawing.Point(90, 239);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.TabIndex = 6;
			this.lblPassword.Text = "Password";
			this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtPassword
			// 
			this.txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtPassword.Location = new System.Drawing.Point(202, 239);
			this.txtPassword.MaxLength = 15;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "";
			// 
			// txtUsername
			// 
			this.txtUsername.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.txtUsername.Location = new System.Drawing.Point(202, 207);
			this.txtUsername.MaxLength = 9;
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.TabIndex = 2;
			this.txtUsername.Text = "";
			this.txtUsername.TextChanged += new System.EventHandler(this.txtUsername_TextChanged);
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(12, 416);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(480, 16);
			this.progressBar.TabIndex = 8;
			this.progressBar.Visible = false;
			// 
			// cbxAllTasks
			// 
			this.cbxAllTasks.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.cbxAllTasks.BackColor = System.Drawing.Color.Transparent;
			this.cbxAllTasks.Checked = true;
			this.cbxAllTasks.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxAllTasks.Location = new System.Drawing.Point(184, 176);
			this.cbxAllTasks.Name = "cbxAllTasks";
			this.cbxAllTasks.Size = new System.Drawing.Size(152, 16);
			this.cbxAllTasks.TabIndex = 1;
			this.cbxAllTasks.Text = "Show All Tasks";
			this.cbxAllTasks.CheckedChanged += new System.EventHandler(this.cbxAllTasks_CheckedChanged);
			// 
			// btnUploadSkipList
			// 
			this.btnUploadSkipList.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnUploadSkipList.BackColor = System.Drawing.SystemColors.Control;
			this.btnUploadSkipList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUploadSkipList.BackgroundImage")));
			this.btnUploadSkipList.Location = new System.Drawing.Point(352, 184);
			this.btnUploadSkipList.Name = "btnUploadSkipList";
			this.btnUploadSkipList.Size = new System.Drawing.Size(136, 24);
			this.btnUploadSkipList.TabIndex = 9;
			this.btnUploadSkipList.Text = "Remove Tournaments";
			this.btnUploadSkipList.Click += new System.EventHandler(this.btnUploadSkipList_Click);
			// 
			// btnCancelDownload
			// 
			this.btnCancelDownload.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btnCancelDownload.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancelDownload.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancelDownload.BackgroundImage")));
			this.btnCancelDownload.Enabled = false;
			this.btnCancelDownload.Location = new System.Drawing.Point(184, 448);
			this.btnCancelDownload.Name = "btnCancelDownload";
			this.btnCancelDownload.Size = new System.Drawing.Size(136, 24);
			this.btnCancelDownload.TabIndex = 10;
			this.btnCancelDownload.Text = "Cancel";
			this.btnCancelDownload.Visible = false;
			this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
			// 
			// UplinkForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnDone;
			this.ClientSize = new System.Drawing.Size(514, 495);
			this.Controls.Add(this.btnCancelDownload);
			this.Controls.Add(this.btnUploadSkipList);
			this.Controls.Add(this.cbxAllTasks);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUsername);
			this.Controls.Add(this.txtResults);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUsername);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnUplink);
			this.Controls.Add(this.checkedTaskList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(800, 600);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(520, 520);
			this.Name = "UplinkForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UplinkForm";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UplinkForm_Paint);
			this.Load += new System.EventHandler(this.UplinkForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Rebuilds the checklist from scratch and clears any earlier checks. It is called on load,
		/// when cbxAllTasks is toggled, and after the delete-tournaments dialog. Database-driven
		/// tasks start unchecked. When LocationsOnly is set, no database queries run, and the list
		/// holds only the locations download, and only if cbxAllTasks is checked.
		/// </summary>
		private void LoadTasks()
		{
			bool canread;
			object value = null;
			checkedTaskList.BeginUpdate();
			checkedTaskList.Items.Clear();

			if (!LocationsOnly)
			{
				// Get the locations that need an UDE ID
				string sqlgetlocation = "SELECT Location_Name, MantisLocationID FROM Locations WHERE LocationID is null or LocationID = ''";
				// Locations with no server LocationID need registering before any tournament held
				// there can be sanctioned.
				if(Globals.DBT.load_records(sqlgetlocation) > 0)
				{
					canread = true;
					// next_record returns false after the last row, which ends the loop.
					while (canread)
					{
						UploadTask task = new UploadTask();
						Globals.DBT.read_field("MantisLocationID", ref value, "");
						task.ID = value.ToString();
						Globals.DBT.read_field("Location_Name", ref value, "");
						task.Name = value.ToString();
						task.DisplayString = String.Format("{0} {1}", objGlobal.GetString("uplink_task_get_loc"), task.Name);
						task.Type = TaskType.RegisterLocation;
						checkedTaskList.Items.Add(task, false);

						canread = Globals.DBT.next_record();
					}
				}
				Globals.DBT.CloseRecordSet();

				// Get tournaments that need sanctions
				string sqlgetsanctionid = "SELECT TournamentID,TournamentName FROM Tournament WHERE SanctionFlag AND (SanctionID is null or SanctionID = '') AND ParticipationOnly = false";
				if (Globals.DBT.load_records(sqlgetsanctionid) > 0)
				{
					canread = true;
					while (canread)
					{
						UploadTask task = new UploadTask();
						Globals.DBT.read_field("TournamentID", ref value, "");
						task.ID = value.ToString();
						Globals.DBT.read_field("TournamentName", ref value, "");
						task.Name = value.ToString();
						task.DisplayString = String.Format("{0} {1}", objGlobal.GetString("uplink_task_get_sanc_id"), task.Name);
						task.Type = TaskType.Sanction;
						checkedTaskList.Items.Add(task, false);

						canread = Globals.DBT.next_record();
					}
				}
				Globals.DBT.CloseRecordSet();

				// Get tournaments that need reported
				string sqlgettstoupload = String.Format("SELECT TournamentID, TournamentName FROM Tournament WHERE (SanctionFlag or ParticipationOnly) AND NOT OpenFlag AND Progress = '{0}' and TournamentID not in (select tournamentid from tournamentplayer where left(playerid, 4) = '{1}')", 
					"Complete", 
					"ATMP");
				if (Globals.DBT.load_records(sqlgettstoupload) > 0)
				{
					canread = true;
					while (canread)
					{
						UploadTask task = new UploadTask();
						Globals.DBT.read_field("TournamentID", ref value, "");
						task.ID = value.ToString();
						Globals.DBT.read_field("TournamentName", ref value, "");
						task.Name = value.ToString();
						task.DisplayString = String.Format("{0} {1}", objGlobal.GetString("uplink_report"), task.Name);
						task.Type = TaskType.ReportTournament;
						checkedTaskList.Items.Add(task, false);

						canread = Globals.DBT.next_record();
					}
				}
				Globals.DBT.CloseRecordSet();

				// Get PremiereLevel tournaments that need reported
				StringBuilder sb = new StringBuilder();
				sb.Append("SELECT TournamentID,TournamentName FROM Tournament");
				sb.AppendFormat(" WHERE SanctionFlag AND Progress = '{0}' AND PremiereLevelID > 1 and ActiveRound > 0 ", 
					"Active");
				if (Globals.DBT.load_records(sb.ToString()) > 0)
				{
					canread = true;
					while (canread)
					{
						UploadTask task = new UploadTask();
						Globals.DBT.read_field("TournamentID", ref value, "");
						task.ID = value.ToString();
						Globals.DBT.read_field("TournamentName", ref value, "");
						task.Name = value.ToString();
						task.DisplayString = String.Format("{0} {1}", objGlobal.GetString("uplink_addtask_1"), task.Name);
						task.Type = TaskType.PremiereLevelTournament;
						checkedTaskList.Items.Add(task, false);

						canread = Globals.DBT.next_record();

					}
				}
				Globals.DBT.CloseRecordSet();
			}

			// The download tasks exist only while cbxAllTasks is checked. The locations download
			// is pre-checked only when LocationsOnly is set.
			if (cbxAllTasks.Checked)
			{
				UploadTask task = new UploadTask(TaskType.DownloadAllLocations, "", "", objGlobal.GetString("uplink_task_dl_all_loc"));
				checkedTaskList.Items.Add(task, LocationsOnly);

				if (!LocationsOnly)
				{
					task = new UploadTask(TaskType.GlobalPlayer, "", "", objGlobal.GetString("uplink_update"));
					checkedTaskList.Items.Add(task, false);

					task = new UploadTask(TaskType.DownloadPresanctions, "", "", objGlobal.GetString("uplink_task_dl_tourns"));
					checkedTaskList.Items.Add(task, false);

					task = new UploadTask(TaskType.DownloadDocuments, "", "", objGlobal.GetString("uplink_task_dl_docs"));
					checkedTaskList.Items.Add(task, false);

					task = new UploadTask(TaskType.GetProPlayerList, "", "", objGlobal.GetString("uplink_get_pro_player_list"));
					checkedTaskList.Items.Add(task, false);

					task = new UploadTask(TaskType.GetHonorRankings, "", "", objGlobal.GetString("uplink_get_honor_ratings"));
					checkedTaskList.Items.Add(task, false);
				}
			}

			checkedTaskList.EndUpdate();
		}

		/// <summary>
		/// OK tells the caller that a full uplink ran to the end. Closing at any other point
		/// returns Cancel.
		/// </summary>
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			if (UplinkComplete)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				DialogResult = DialogResult.Cancel;
			}
			this.Close();
		}

		/// <summary>
		/// When called from a callback or worker thread, it re-runs itself on the UI thread with a
		/// blocking Invoke. That call can only finish while the UI thread pumps messages, which is
		/// why the player download wait loop calls DoEvents. On the UI thread it adds a line break
		/// before any non-empty text, scrolls to the end, and calls DoEvents so the box repaints
		/// during long synchronous work.
		/// </summary>
		private void _AddMessage(string toAdd)
		{
			if(txtResults.InvokeRequired)
			{
				txtResults.Invoke(new Multithread_AddMessage(_AddMessage), new object[] {toAdd});
			}
			else
			{
				if(txtResults.Text != "")
					txtResults.Text += "\r\n";
					
				txtResults.Text += toAdd;
				txtResults.SelectionStart = txtResults.Text.Length - 1;
				txtResults.ScrollToCaret();
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Splits on backslashes so that server messages can carry several lines. For example,
		/// "A\B" is shown as two lines, A and B. An empty string splits into one empty piece, which
		/// adds a blank separator line when the box already has text.
		/// </summary>
		private void AddMessage(string toAdd)
		{
			string[] str_breaks;
			int index;

			str_breaks = toAdd.Split('\\');
			for (index = 0; index <= str_breaks.GetUpperBound(0); index++)
			{
				_AddMessage(str_breaks[index].ToString());
			}
		}

		/// <summary>
		/// Acts on the version state returned by the uplink. An optional update is offered with
		/// Yes/No. For a required update, declining shows a further notice. proxySettings shows the
		/// connection-failure text.
		/// </summary>
		private void btnUplink_Click(object sender, System.EventArgs e)
		{
			MessageType retVal;

			retVal = this.Do_Uplink_Tasks();
			switch (retVal)
			{
				case MessageType.newVersionAvailable:
					if(MessageBox.Show(objGlobal.GetString("uplink_results_msg_1"), objGlobal.GetString("uplink_win_title"), MessageBoxButtons.YesNo) == DialogResult.Yes)
						DownloadMantis();
					break;
				case MessageType.newVersionRequired:
					if (MessageBox.Show(objGlobal.GetString("uplink_results_msg_2"), objGlobal.GetString("uplink_win_title"), MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						DownloadMantis();
					}
					else
					{
						MessageBox.Show(objGlobal.GetString("uplink_results_msg_3"), objGlobal.GetString("uplink_win_title"), MessageBoxButtons.OK);						
					}
					break;
				case MessageType.proxySettings:
					MessageBox.Show(objGlobal.GetString("uplink_fatal_error_msg1") + " " + objGlobal.GetString("uplink_authorize_msg2"), objGlobal.GetString("uplink_fatal_error_msg1"), MessageBoxButtons.OK);
					break;
			}
							
		}

		/// <summary>
		/// Asks the service for the installer URL, then streams the installer into a Temp folder
		/// under the common application directory. If the user agrees, it starts the configured
		/// StartUpApp from the installation folder, shuts the application down, and sets
		/// DialogResult to Abort. A failure of the URL call is reported and ends the method. Errors
		/// from the HTTP request itself propagate to the caller.
		/// </summary>
		public void DownloadMantis()
		{
			String URI = "";
			string msgPath = "";
			string clientPath;
			string app;

			clientPath = Globals.GetPath(Globals.CONST.PathObject.CommonAppDirectory);

			// The config must define StartUpApp. If the key is missing, the indexer returns null
			// and ToString throws before anything is downloaded.
			app = System.Configuration.ConfigurationSettings.AppSettings["StartUpApp"].ToString();

			try
			{
				URI = link.WS_UpdateMantisEx("update", mstrLanguage.ToString(), Globals.CurrentVersion.ToString());
			}
			catch(Exception ex)
			{
				this.AddMessage(String.Format("{0}: {1}", objGlobal.GetString("uplink_exception_dl_mantis"), ex.Message));
				return;
			}

			// Path.GetFileName treats '/' as a separator, so an installer URL ending in /setup.exe
			// gives the file name setup.exe.
			string filename = Path.GetFileName(URI);

			// write to internal temp directory
			string tempPath = Path.Combine(clientPath, "Temp");

			msgPath = Path.Combine(tempPath, filename);

			// create this directory if it doesn't exist already
			if (!Directory.Exists(tempPath))
			{
				Directory.CreateDirectory(tempPath);
			}

			// Create a new request to perform the download
			HttpWebRequest request;
			
			request = (HttpWebRequest) WebRequest.Create(URI);
			request.Credentials = CredentialCache.DefaultCredentials;
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();

			Stream streamResponse = null;
			streamResponse = response.GetResponseStream();

			// The response and stream are closed on both the failure path and the success path;
			// the catch closes them and then rethrows the copy error.
			try
			{
				this.ParseAndCopyStream(streamResponse, msgPath);
			}
			catch
			{
				if (response != null) response.Close();
				if (streamResponse != null) streamResponse.Close();
				throw;
			}
		
			if (response != null) response.Close();
			if (streamResponse != null) streamResponse.Close();		

			// about to spawn a seperate process. Let user know we're finished
			if (MessageBox.Show(this.objGlobal.GetString("uplink_results_msg_4"), 
				objGlobal.GetString("uplink_win_title"), 
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// The new process is started before AppShutDown, so the installer is already
				// running when this application exits.
				Process p = new Process();
				p.EnableRaisingEvents = false;
				p.StartInfo.FileName = Path.Combine(Globals.GetPath(Globals.CONST.PathObject.InstallationFolder), app);
				try
				{
					p.Start();
				}
				catch (Exception ex)
				{
					this.AddMessage(String.Format("{0}: {1}", objGlobal.GetString("uplink_exception_dl_mantis"), ex.Message));
					return;
				}

				Utility.AppShutDown();
				this.DialogResult = DialogResult.Abort;	
			}
		}

		
		/// <summary>
		/// Copies the response in 4096-byte blocks into filePath, and FileMode.Create overwrites
		/// any existing file. The bar takes one step per block with Maximum 50, and PerformStep
		/// stops at Maximum: a 300 KB file is about 74 blocks and fills the bar after 50. The
		/// finally block calls UplinkActive(false), so the buttons are re-enabled after the copy
		/// even when this is called partway through Do_Uplink_Tasks.
		/// </summary>
		private void ParseAndCopyStream(Stream respStream, string filePath)
		{
			UplinkActive(true);

			Byte[] buffer = new Byte[4096];
			int bytesRead;

			FileStream fs = null;
			try
			{
				fs = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite);
				progressBar.Visible = true;
				progressBar.Maximum = 50;
				progressBar.Step = 1;

				bytesRead = respStream.Read(buffer, 0, 4096);
				while (bytesRead > 0)
				{
					progressBar.PerformStep();
					fs.Write(buffer, 0, bytesRead);
					bytesRead = respStream.Read(buffer, 0, 4096);
				}
			}
			finally
			{
				if (fs != null) fs.Close();

				UplinkActive(false);
				progressBar.Visible = false;
			}
		}		

		/// <summary>
		/// Gets the "instructions" archive URL and saves the archive into the common application
		/// directory. It then runs mantis_util.exe on it with the current language's documents
		/// folder as the target, waits for it to exit, and applies doc_updates.xml. Any exception
		/// along the way is reported in the results box and not thrown.
		/// </summary>
		private void DocumentDownload()
		{
			String URI = "";
			try
			{
				URI = link.WS_UpdateMantisEx("instructions", mstrLanguage.ToString(), Globals.CurrentVersion.ToString());

				string clientPath = Globals.GetPath(Globals.CONST.PathObject.CommonAppDirectory);
				string filename = Path.GetFileName(URI);
				string msgPath = Path.Combine(clientPath, filename);

				// Create a new request to perform the download
				HttpWebRequest request;
				request = (HttpWebRequest) WebRequest.Create(URI);
				request.Credentials = CredentialCache.DefaultCredentials;
				HttpWebResponse response = (HttpWebResponse) request.GetResponse();

				Stream streamResponse = null;
				streamResponse = response.GetResponseStream();

				this.ParseAndCopyStream(streamResponse, msgPath);
		
				if (response != null) response.Close();
				if (streamResponse != null) streamResponse.Close();		

				// run the utility on the downloaded file
				string language_dir = Data.GetCurrentLanguage();
				string destination_dir = Globals.GetPath(Globals.CONST.PathObject.DocumentsFolder);
				destination_dir = Path.Combine(destination_dir, language_dir);
				string program_path = Path.Combine(Globals.GetPath(Globals.CONST.PathObject.InstallationFolder), "mantis_util.exe");
				// Each path is wrapped in double quotes so that paths with spaces still reach the
				// utility as two separate arguments.
				string program_args = string.Format("\"{0}\"    \"{1}\"", msgPath, destination_dir);

				if (!Directory.Exists(destination_dir))
				{
					Directory.CreateDirectory(destination_dir);
				}

				Process p = new Process();
				p.StartInfo.FileName = program_path;
				p.StartInfo.Arguments = program_args;
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.RedirectStandardOutput = false;
				p.StartInfo.CreateNoWindow = true;
				p.Start();
				// The utility must finish before ProcessDocumentChanges runs, because it reads the
				// doc_updates.xml that the extraction produced.
				p.WaitForExit();
				p.Close();

				ProcessDocumentChanges();
			}
			catch (Exception ex)
			{
				this.AddMessage(String.Format("{0}: {1}", objGlobal.GetString("uplink_exception_doc_download"), ex.Message));
			}
		}

		/// <summary>
		/// Applies the document changes listed in doc_updates.xml to the Document table, then
		/// deletes the file so the same changes are not applied twice. Under each top-level
		/// element, each child is one record, and that record's children are its fields, keyed by
		/// their lowercased names.
		/// </summary>
		private void ProcessDocumentChanges()
		{
			try
			{
				string fileName = Globals.GetPath(Globals.CONST.PathObject.DocumentsFolder);
				fileName = Path.Combine(fileName, Data.GetCurrentLanguage());
				fileName = Path.Combine(fileName, "doc_updates.xml");
				if (File.Exists(fileName))
				{
					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, loading fetches no external DTDs or entities.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(fileName);
					foreach (XmlNode xmlTop in xmlDoc.ChildNodes)
					{
						if (xmlTop.NodeType == XmlNodeType.Element)
						{
							// The table is created once per top-level element, not once per
							// record. A record that lacks a field therefore reuses the value left
							// by the previous record.
							Hashtable h = new Hashtable();
							foreach (XmlNode xmlInner in xmlTop.ChildNodes)
							{
								foreach (XmlNode attribNode in xmlInner.ChildNodes)
								{
									h[attribNode.Name.ToLower()] = Globals.DBOut(attribNode.InnerText);
								}
								// A missing id gives Convert.ToInt64(null), which is 0. The text
								// values pass through SqlText so that quotes inside them cannot
								// end the SQL string literals.
								object[] strngs = new object[]{ 
																  Convert.ToInt64(h["id"]),
																  SqlText(Convert.ToString(h["documentname"])),
																  SqlText(Convert.ToString(h["doclanguage"])),
																  SqlText(Convert.ToString(h["documentdesc"])),
																  SqlText(Convert.ToString(h["filename"])),
																  SqlText(Convert.ToString(h["categoryid"]))
															  };
								// load all values into a string
								string action = Convert.ToString(h["action"]);

								// actions include update, insert, and delete
								if (action == "Insert")
								{
									// The action match is exact and case-sensitive, so any other
									// value such as "insert" is ignored. Example: a record with id
									// 12 and action Delete produces "Delete from Document where ID
									// = 12"; Delete uses only the first value.
									string msgInsertString = String.Format("Insert into Document (ID, DocumentName, DocLanguage, DocumentDesc, Filename, CategoryID) values ({0}, '{1}','{2}','{3}','{4}','{5}')", strngs);
									Globals.DBT.process_SQL(msgInsertString);
								}
								else if (action == "Delete")
								{
									string msgDeleteString = String.Format("Delete from Document where ID = {0}", strngs);
									Globals.DBT.process_SQL(msgDeleteString);
								}
								else if (action == "Update")
								{
									string msgUpdateString = String.Format("Update Document set DocumentName = '{1}', DocLanguage = '{2}', DocumentDesc = '{3}', Filename = '{4}', CategoryID = '{5}' where ID = {0}", strngs);
									Globals.DBT.process_SQL(msgUpdateString);
								}
							}
						}
					}
					File.Delete(fileName);
				}
			}
			catch (Exception)
			{
				throw;
			}
		}
		

		private void Check_SetProxy()
		{
			AppOptions options = new AppOptions();
			if (options.UseProxy)
			{
				link.UseProxy = true;
				string uri = options.ProxyURI;
				string port = options.ProxyPort;
				if (port.Trim() != "")
				{
					uri = uri + ":" + port;
				}
				Uri pURI = new Uri("http://" + uri.ToString());
				string ppw = options.ProxyPassword;
				string pun = options.ProxyUsername;
				link.SetProxy(pURI,pun,ppw);
			}
		}

		/// <summary>
		/// Checks the input, authenticates, and then runs every checked task. Authentication status
		/// 0 continues. Status 5 continues and later returns newVersionAvailable. Status 3 stops
		/// and returns newVersionRequired. Any other status stops with noMessage. Once it reaches
		/// the end, it disables further runs and marks the uplink complete.
		/// </summary>
		private MessageType Do_Uplink_Tasks()
		{
			MessageType ret_val = MessageType.notSet;

			// Checks run in this order: at least one checked task, then a non-empty username, then
			// a valid PID. Each failure returns before any network call.
			if (checkedTaskList.CheckedItems.Count < 1)
			{
				AddMessage(objGlobal.GetString("uplink_error_05"));
				return MessageType.noMessage;
			}

			if (txtUsername.Text.Trim() == "")
			{
				txtUsername.Focus();
				AddMessage(objGlobal.GetString("uplink_error_04"));
				return MessageType.noMessage;
			}
			if (!Globals.PID.IsValidPid(txtUsername.Text))
			{
				txtUsername.Focus();
				AddMessage(objGlobal.GetString("uplink_error_03"));
				return MessageType.noMessage;
			}

			UplinkActive(true);
			AddMessage(objGlobal.GetString("uplink_connect_msg"));

			// The proxy must be set before the first service call, which is the authentication
			// just below.
			Check_SetProxy();

			int index;
			
			//************************************************************
			// Authenticate
			//************************************************************
			Mantis.WebReference1.loginInfo login = new Mantis.WebReference1.loginInfo();
			Mantis.WebReference1.stringResponse sr = new Mantis.WebReference1.stringResponse();

			login.username = txtUsername.Text;
			login.password = txtPassword.Text;

			login.mantisversion = Globals.CurrentVersion.ToString();


			try
			{
				sr = link.WS_AuthenticateUser(login, mstrLanguage);
			}
			catch(Exception ex)
			{
				// A message box appears only when no proxy is configured. The failure is always
				// written to the error log and ends the run.
				if (!link.UseProxy)
				{
					MessageBox.Show(objGlobal.GetString("uplink_fatal_error_msg1") + " " + objGlobal.GetString("uplink_authorize_msg2"), 
						objGlobal.GetString("uplink_fatal_error_msg1"),
						MessageBoxButtons.OK);
				}
				AddMessage(objGlobal.GetString("uplink_fatal_error_msg1"));

				UplinkActive(false);
				Error err = new Error();
				string err_toadd1 = string.Format(@"{0} {1}: Unable to connect to web service: {2}", 
					DateTime.Now.ToShortDateString(), 
					DateTime.Now.ToShortTimeString(),
					ex.Message);
				err.WriteErrorLog(err_toadd1);
				return MessageType.noMessage;
			}

			// The server's status text is shown for every result code, including success.
			AddMessage(sr.strStatusMessage.ToString());

			if (sr.intStatusCode == 0)
			{
				AuthString = sr.strReturnValue.ToString();
			}
			else if (sr.intStatusCode == 5)
			{
				ret_val = MessageType.newVersionAvailable;
				AuthString = sr.strReturnValue.ToString();
			}
			else
			{
				// client needs updating!!!
				if (sr.intStatusCode == 3)
				{
					UplinkActive(false);
					return MessageType.newVersionRequired;
				}
				else
				{
					//Something else is wrong
					AddMessage(objGlobal.GetString("uplink_uplinkcomp_msg"));
					UplinkActive(false);
					return MessageType.noMessage;
				}
			}

			AddMessage("");
			
			// The game list refresh must come before sanctioning, because PerformSanction maps
			// each local game to its upload_id in the Games table.
			GetDatabaseUpdates();

			GetGameUpdates();

			GetUploadedStatus();

			string strRegisteringLocations = objGlobal.GetString("uplink_task_get_loc");
			// Process registration of Locations
			for (index = 0; index < checkedTaskList.Items.Count; index++)
			{
				if (checkedTaskList.GetItemChecked(index))
				{
					UploadTask task = (UploadTask) checkedTaskList.Items[index];
					if (task.Type == TaskType.RegisterLocation)
					{
						AddMessage(objGlobal.GetString("uplink_register_msg") + " : " + task.Name);

						GetLocation(task.ID);

						AddMessage("");
					}
				}
			}
			// Process sanctioning
			for (index = 0; index < checkedTaskList.Items.Count; index++)
			{
				if (checkedTaskList.GetItemChecked(index))
				{
					UploadTask task = (UploadTask) checkedTaskList.Items[index];
					if (task.Type == TaskType.Sanction)
					{
						AddMessage(objGlobal.GetString("uplink_sanction_msg") + " : " + task.Name);

						PerformSanction(task.ID);

						AddMessage("");
					}
				}
			}
			// Process reporting tournaments
			for (index = 0; index < checkedTaskList.Items.Count; index++)
			{
				if (checkedTaskList.GetItemChecked(index))
				{
					UploadTask task = (UploadTask) checkedTaskList.Items[index];
					if (task.Type == TaskType.ReportTournament)
					{
						AddMessage(objGlobal.GetString("uplink_reporting_msg") + " : " + task.Name);
						ReportTournament(task.ID, true);
						AddMessage("");
					}
				}
			}

			for (index = 0; index < checkedTaskList.Items.Count; index++)
			{
				if (checkedTaskList.GetItemChecked(index))
				{
					UploadTask task = (UploadTask) checkedTaskList.Items[index];
					if (task.Type == TaskType.PremiereLevelTournament)
					{
						AddMessage(objGlobal.GetString("uplink_reporting_msg") + " : " + task.Name);
						// Premiere-level tournaments are sent as not completed, so
						// ReportTournament leaves their Progress unchanged.
						ReportTournament(task.ID, false);
						AddMessage("");
					}
				}
			}


			// The download tasks run only while all tasks are shown, in the order they appear in
			// the checked list.
			if (cbxAllTasks.Checked)
			{
				foreach(UploadTask task in checkedTaskList.CheckedItems)
				{
					if (task.Type == TaskType.DownloadAllLocations)
					{
						AddMessage(objGlobal.GetString("uplink_downloadloc_msg"));
						LocationDownload(false);
						AddMessage("");
					}
					else if (task.Type == TaskType.GlobalPlayer)
					{
                        // True means the download runs. It starts true, and only an empty
                        // GlobalPlayer table prompts the user, in which case Yes keeps it true.
                        bool skip_player_add = true;
                        object playercount = null;
                        string sqlselecttext = "Select count(*) as playercount from GlobalPlayer";
                        Globals.DBT.load_records(sqlselecttext);
                        Globals.DBT.read_field("playercount", ref playercount, 0);
                        Globals.DBT.CloseRecordSet();
                        if (Utility.ConvertToInt(playercount) == 0)
                            skip_player_add = (MessageBox.Show(objGlobal.GetString("uplink_long_player_download"), objGlobal.GetString("uplink_win_title"), MessageBoxButtons.YesNo) == DialogResult.Yes);

                        if(skip_player_add)
                        {
						    AddMessage(objGlobal.GetString("uplink_downloadply_msg"));

						    // Get the date of the last download from control table
						    int uplinkdate = Globals.GetControl("UplinkDate");
						    // UplinkDate is packed as year*10000 + month*100 + day. A stored 0
						    // gives year 0, month 0 and day 0, and the DateTime constructor then
						    // throws ArgumentOutOfRangeException.
						    int theyear = uplinkdate / 10000;
						    int themonth = (uplinkdate % 10000) / 100;
						    int theday = uplinkdate % 100;
						    DateTime start_date = new DateTime(theyear, themonth, theday);

						    AddMessage("");

						    this.btnCancelDownload.Enabled = true;
						    this.btnCancelDownload.Visible = true;

						    Thread.Sleep(1);

						    // The completion event and cancel flag are reset for this run. Setting
						    // the received date to MinValue makes it differ from the requested
						    // date, so CanStartNewDownload allows the first request.
						    event_player_download_complete.Reset();
						    Globals.player_download_canceled = false;
						    // nothing is received yet, so the first request differs and can start
						    most_recent_player_received = DateTime.MinValue;
						    most_recent_player_requested = start_date;

						    // start off to the races.
						    if (CanStartNewDownload())
							    this.PlayerDownload(start_date);

						    // The wait uses 100 ms slices with DoEvents so that worker threads'
						    // Invoke calls into txtResults and the Cancel button can run. Without
						    // pumping, those Invokes could never complete.
						    while (!event_player_download_complete.WaitOne(100, true))
						    {
							    Application.DoEvents();
						    }

						    AddMessage(objGlobal.GetString("ws_result_playerlist_0"));
						}
						else
						{
						    AddMessage(objGlobal.GetString("uplink_downloadply_skipped"));
						}
					}
					else if (task.Type == TaskType.DownloadPresanctions)
					{
						AddMessage(objGlobal.GetString("uplink_downloadtourns_msg"));
						SanctionedTournamentDownload();
						AddMessage("");
					}
					else if (task.Type == TaskType.DownloadDocuments)
					{
						AddMessage(objGlobal.GetString("uplink_downloaddocs_msg"));
						DocumentDownload();
						AddMessage("");	
					}
					else if (task.Type == TaskType.GetProPlayerList)
					{
						AddMessage(objGlobal.GetString("uplink_get_pro_player_list_msg"));
						AmateurProDownload();
						AddMessage("");	
					}
					else if (task.Type == TaskType.GetHonorRankings)
					{
						AddMessage(objGlobal.GetString("uplink_get_honor_ratings_msg"));
						HonorRatingsDownload();
						AddMessage("");	
					}
				}
			}

			// The Uplink button and task list are disabled so the same tasks cannot be sent twice.
			// A version warning from authentication is returned now, after the tasks have run.
			AddMessage(objGlobal.GetString("uplink_uplinkcomp_msg"));
			UplinkActive(false);
			btnUplink.Enabled = false;
			checkedTaskList.Enabled = false;
			UplinkComplete = true;
			return (ret_val != MessageType.notSet) ? ret_val : MessageType.noMessage;
		}

		private bool GetDatabaseUpdates()
		{
			return true;
		}

        /// <summary>
        /// Sends a local location to the server and stores the location id the server returns.
        /// </summary>
        /// <param name="LID">The location's local MantisLocationID.</param>
        /// <returns>Boolean indicating success or failure</returns>
		private bool GetLocation(string LID)
		{
            Mantis.WebReference1.locationInfo loc = new Mantis.WebReference1.locationInfo();
            LocationInfo location = new LocationInfo();
            // Loads the local record by MantisLocationID. The address fields pass through
            // XmlAttribOut before sending, and the returned server ID is saved back on the same
            // record. Either failure reports and returns false, which makes PerformSanction stop.
            location.LoadFromMantisID(LID);

            loc.location_name = Globals.XmlAttribOut(location.name);
            loc.address1 = Globals.XmlAttribOut(location.address);
            loc.address2 = Globals.XmlAttribOut(location.address2);
            loc.city = Globals.XmlAttribOut(location.city);
            loc.state = Globals.XmlAttribOut(location.state);
            loc.zip = Globals.XmlAttribOut(location.zip);
            loc.country = Globals.XmlAttribOut(location.country);
            try
			{
                location.server_id = link.GetLocationID(AuthString, loc).ToString();
			}
			catch(Exception)
			{
				AddMessage(objGlobal.GetString("uplink_exception_get_location_id"));
				return false;
			}
			try
			{
                location.SaveLocation();
			}
			catch(Exception)
			{
                AddMessage(String.Format("{0}: {1}", objGlobal.GetString("uplink_exception_save_location_id"), loc.location_name));
                return false;
			}
			AddMessage(objGlobal.GetString("uplink_location_msg"));	
			return true;
		}

		/// <summary>
		/// Builds a tournamentInfo from the local tournament row and sends it to
		/// WS_SanctionTournament. It first registers the tournament's location if that location has
		/// no server ID. A non-zero status reports the server message and leaves SanctionID empty;
		/// success saves the returned ID into SanctionID.
		/// </summary>
		private void PerformSanction(string TID)
		{
			object value = null;
			string strSID;
			Mantis.WebReference1.tournamentInfo ti = new Mantis.WebReference1.tournamentInfo();
			Mantis.WebReference1.stringResponse retAuth = new Mantis.WebReference1.stringResponse();

			// check the locationid to see if it has one. We need it for sanctioning
			string sqlSelectLocation = String.Format("Select Location from Tournament where TournamentID = '{0}'", SqlText(TID));
			Globals.DBT.load_records(sqlSelectLocation);
			Globals.DBT.read_field("Location", ref value, "");
			Globals.DBT.CloseRecordSet();
			String strMantisLocationID = value.ToString();

			string strLocationID = this.GetRealLocationId(strMantisLocationID);
			// GetRealLocationId returns "0" on error, so null, "0" and empty all mean the location
			// is not yet registered.
			if ((strLocationID == null) || (strLocationID == "0") || (strLocationID == ""))
			{
                if (!GetLocation(strMantisLocationID))
                {
                    AddMessage(objGlobal.GetString("uplink_error_location_before_presanction"));
                    return;
                }
			}


			StringBuilder sb = new StringBuilder();

			// Subqueries fetch the location's server LocationID and the judge with Status 1, who
			// is the head judge, in one row.
			sb.Append("SELECT TOP 1 TournamentName, OrganizerID, Game, Format, TournamentDate, StartTime_ID, HigherLevelRequested, ParticipationOnly, TeamSize, MaxTeamSize, ");
			sb.Append(" (SELECT TOP 1 LocationID from Locations l");
			sb.Append(" WHERE l.MantisLocationID = t.Location) as Location,");
			sb.Append(" (SELECT TOP 1 Judge from TournamentJudge tj");
			sb.Append(" WHERE tj.Tournament = t.TournamentID");
			sb.Append(" AND tj.Status = 1) as HeadJudge");
			sb.Append(" FROM Tournament t WHERE TournamentID = '" + SqlText(TID) + "'");

			Globals.DBT.load_records(sb.ToString());
			Globals.DBT.read_field("StartTime_ID", ref value, "");
			string strStartTime = value.ToString();
			// A blank start time is sent as 0.
			if (strStartTime.ToString() == "")
			{
				strStartTime = "0";
			}
			ti.start_time = Utility.ConvertToInt(strStartTime.ToString());
			Globals.DBT.read_field("HigherLevelRequested", ref value, "");
			// The flag is read as text, so only the exact string "True" turns the request on.
			if (value.ToString() == "True")
			{
				ti.request_higher_challenge = true;
			}
			else
			{
				ti.request_higher_challenge = false;
			}
			Globals.DBT.read_field("ParticipationOnly", ref value, "false");
			ti.attendance = Convert.ToBoolean(value).ToString();
			Globals.DBT.read_field("Location", ref value, "1");
			// If the location subquery gives nothing convertible, location_id falls back to 1.
			ti.location_id = Utility.ConvertToInt(value, 1);
			Globals.DBT.read_field("TournamentName", ref value, "");
			ti.tournament_name = Globals.XmlAttribOut(value);
			Globals.DBT.read_field("OrganizerID", ref value, "0");
			ti.to_ude_num = Utility.ConvertToInt(value.ToString());
			Globals.DBT.read_field("HeadJudge", ref value, "");
			// head_judge_ude_num is set only when a judge with Status 1 exists.
			if (value.ToString() != "")
				ti.head_judge_ude_num = Utility.ConvertToInt(value.ToString());

			ti.created_by = Utility.ConvertToInt(txtUsername.Text);
			Globals.DBT.read_field("Format", ref value, 0);
			// This is a direct cast, so Format must come back as an int; any other type throws
			// InvalidCastException.
			ti.format_id = (int)value;
			
			ti.age_level = 2;
			ti.date_created = Utility.ConvertToShortDateTimeString(DateTime.Today);
			Globals.DBT.read_field("TournamentDate", ref value, "");
			ti.date_held = value.ToString();
			Globals.DBT.read_field("Game", ref value, "");
			string strGameID = value.ToString();

			Globals.DBT.read_field("TeamSize", ref value, (int)0);
			ti.team_size_min = Utility.ConvertToInt(value);
			Globals.DBT.read_field("MaxTeamSize", ref value, (int)0);
			ti.team_size_max = Utility.ConvertToInt(value);
			
			Globals.DBT.CloseRecordSet();
			sb = new StringBuilder();
			sb.AppendFormat("select top 1 upload_id from games where id = '{0}'", SqlText(strGameID));
			// A game with no Games row is sent as game_id 0.
			if(Globals.DBT.load_records(sb.ToString()) >0 )
			{
				Globals.DBT.read_field("upload_id", ref value, 0);
				ti.game_id = Utility.ConvertToInt(value);
			}
			else
			{
				ti.game_id = 0;
			}
			Globals.DBT.CloseRecordSet();
			try
			{
				retAuth = link.WS_SanctionTournament(AuthString, ti, mstrLanguage);
			}
			catch(Exception ex)
			{
				AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_perform_sanction"), ex.Message));
				return;
			}
			if (retAuth.intStatusCode != 0)
			{
				AddMessage(retAuth.strStatusMessage.ToString());
				return;
			}
			else
			{
				strSID = retAuth.strReturnValue.ToString();
				AddMessage(retAuth.strStatusMessage.ToString());
			}

			// Save Sanction ID to the Database
			StringBuilder sbSIDUpdate = new StringBuilder();
			sbSIDUpdate.Append("UPDATE Tournament Set SanctionID = '" + SqlText(strSID) + "'");
			sbSIDUpdate.Append(" WHERE TournamentID = '" + SqlText(TID) + "'");
			try
			{
				Globals.DBT.process_SQL(sbSIDUpdate.ToString());
			}
			catch(Exception ex)
			{
				AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_save_sanction_id"), ex.Message));
				return;
			}
		}

		/// <summary>
		/// Assembles a TournamentString from the tournament, its judges, teams, matches, players
		/// and penalties, then posts it with WS_PostTournamentResults. boolIsTournamentCompleted is
		/// true for finished tournaments, which are then marked Reported. It is false for
		/// in-progress premiere tournaments, which are left unchanged locally.
		/// </summary>
		private void ReportTournament(string TID, bool boolIsTournamentCompleted)
		{
			int activeRound=0;
			int status=0;
			object value = null;
			string strSID;
			bool isParticipationOnly = false;


			// check to see if the Sanction id is set, if not perform the sanction
			string strParticipationOnly = String.Format("select ParticipationOnly, SanctionID from tournament where TournamentID = '{0}'", SqlText(TID));
			Globals.DBT.load_records(strParticipationOnly);
			Globals.DBT.read_field("SanctionID", ref value, "");
			strSID = value.ToString();
			Globals.DBT.read_field("ParticipationOnly", ref value, false);
			isParticipationOnly = Convert.ToBoolean(value);
			
			// A tournament without a SanctionID is sanctioned first. The second query below
			// re-reads SanctionID, so an ID obtained here is picked up.
			if (strSID.Length == 0)
			{
				PerformSanction(TID);
			}

			Globals.DBT.CloseRecordSet();


			int round_counter = 0;
			string tName = "";
			bool cmte = false;
			TournamentString tdata;

			string strSelectTourneyReportInfo = new StringBuilder().
				Append("SELECT TournamentName, SanctionID, ActiveRound, Status, HigherLevelRequested, ").
				Append("TournamentTypeID, AgeRestriction, HobbyLeague, EnemyFactionsOnly, ParticipationOnly ").
				Append("FROM Tournament WHERE TournamentID = '" + SqlText(TID) + "'").
				ToString();
			Globals.DBT.load_records(strSelectTourneyReportInfo);
			Globals.DBT.read_field("TournamentName", ref value, "");
			tName = value.ToString();
			Globals.DBT.read_field("SanctionID", ref value, "");
			strSID = value.ToString();


			// The HobbyLeague value is kept as an int. A value of 1 marks a hobby league, and a
			// value of 0 is also used in the check just below.
			Globals.DBT.read_field("HobbyLeague", ref value, "");
			round_counter = Utility.ConvertToInt(value);

			Globals.DBT.read_field("EnemyFactionsOnly", ref value, false);
			cmte = Convert.ToBoolean(value);
			Globals.DBT.read_field("ParticipationOnly", ref value, false);
			isParticipationOnly = Convert.ToBoolean(value);

			Globals.DBT.read_field("TournamentTypeID", ref value, 1);	// 1 => Single Elimination (Default)
			int tournament_type_id = Utility.ConvertToInt(value, 1);
			
			Globals.DBT.read_field("HigherLevelRequested", ref value, "");
			string requestHigherLevel = value.ToString();

			// The report is abandoned when all three hold: there is no SanctionID, the HobbyLeague
			// value is 0, and the tournament is not participation-only.
			if ((strSID == "") && (round_counter == 0) && (!isParticipationOnly))
			{
				AddMessage(objGlobal.GetString("uplink_error_01"));
				return;
			}

			tdata = new TournamentString(strSID, tName);
			tdata.TournamentType = tournament_type_id;

			Globals.DBT.read_field("ActiveRound", ref value, 0);
			activeRound = (int)value;
			Globals.DBT.read_field("Status", ref value, 0);
			status = (int)value;
			// Status is the playoff size. With 0 there are no playoffs: all ActiveRound rounds
			// count as Swiss, and activeRound is cleared so no match round can start playoff
			// counting. Example: ActiveRound 5 with Status 8 gives 4 Swiss rounds, a playoff size
			// of 8, and playoffs starting at round 5.
			if (status == 0)
			{
				tdata.swissroundcount = activeRound;
				activeRound = 0;
			}
			else
				tdata.swissroundcount = (activeRound - 1);

			tdata.playoffsize = status;

			Globals.DBT.read_field("AgeRestriction", ref value, 0);
			tdata.AgeRestriction = Utility.ConvertToInt(value, 0);

			tdata.HobbyLeague = (round_counter == 1);

			Globals.DBT.CloseRecordSet();

			Tournament T = new Tournament(TID);
			T.Load();
			T.LoadJudges();
			T.players.Load(T.TournamentID);
			// Reporting is refused when the organizer, or any judge, is also enrolled as a player.
			if (T.IsEnrolled(T.OrganizerID))
			{
				AddMessage(objGlobal.GetString("reconcile_ude_to"));
				return;
			}
			foreach(Judge j in T.JudgeList)
			{
				if (T.IsEnrolled(j.UDE))
				{
					AddMessage(objGlobal.GetString("reconcile_ude_judge"));
					return;
				}
			}

			// Get tournament's judges
			string select_judges = String.Format("SELECT Judge, Status FROM TournamentJudge WHERE Tournament = '{0}'", SqlText(TID));
			bool tRows = (Globals.DBT.load_records(select_judges) > 0);
			while (tRows)
			{
				string judgetype;
				Globals.DBT.read_field("Status", ref value, 0);
				judgetype = "j";
				// Status 1 is sent as head judge "hj", and every other status as plain judge "j".
				if ((int)value == 1)
				{
					judgetype = "hj";
				}
				Globals.DBT.read_field("Judge", ref value, "");
				tdata.AddJudge(value.ToString(), judgetype);
				tRows = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();

			// Get tournament's team list (if any)
			string strSelectTeamList = String.Format("select Team.TeamID, Team.TeamName, TournamentTeams.Faction from TournamentTeams, Team where TournamentID = '{0}' and TournamentTeams.TeamID = Team.TeamID", SqlText(TID));
			if (Globals.DBT.load_records(strSelectTeamList) > 0)
			{
				// Teams are gathered first because each team's member query reuses the shared
				// recordset. Team ID 0 is skipped, and Hashtable.Add throws ArgumentException if
				// the same TeamID appears twice.
				Hashtable teams = new Hashtable();
				tRows = true;
				while (tRows)
				{
					int team_id;
					string team_name; 
					string team_faction;
					Globals.DBT.read_field("TeamID", ref value, 0);
					team_id = Utility.ConvertToInt(value, 0);
					Globals.DBT.read_field("TeamName", ref value, "");
					team_name = value.ToString();
					Globals.DBT.read_field("Faction", ref value, "");
					team_faction = value.ToString();
					if (team_id != 0)
						teams.Add(team_id, new string[] {team_name, team_faction});
					tRows = Globals.DBT.next_record();
				}
				Globals.DBT.CloseRecordSet();
				foreach(int team_id in teams.Keys)
				{
					string[] tup = (string[])teams[team_id];
					string team_name = tup[0];
					string team_faction = tup[1];
					tdata.AddTeam(team_id, team_name, team_faction);
					string strSelectPlayerList = String.Format("select PlayerID from TeamPlayers where TeamID = {0}", team_id);
					if (Globals.DBT.load_records(strSelectPlayerList) > 0)
					{
						tRows = true;
						while (tRows)
						{
							string playerid;
							Globals.DBT.read_field("PlayerID", ref value, "");
							playerid = value.ToString();
							tdata.AddTeamMember(team_id, playerid);
							tRows = Globals.DBT.next_record();
						}
						Globals.DBT.CloseRecordSet();
					}
				}
			}
			// Get tournament's match information (ie. rounds and matches)
			StringBuilder matches = new StringBuilder();
			matches.Append("SELECT MatchNo, PlayerID, OpponentID,GamesWon,GamesLost");
			matches.Append(" FROM TournamentMatch WHERE Tournament = '" + SqlText(TID) + "'");
			// Sorting by MatchNo and then TableNo keeps each round's matches together, so a change
			// in MatchNo closes the previous round.
			matches.Append(" ORDER BY MatchNo, TableNo");
			int mround = 0;
			int advance_team_size = 0;
			if (Globals.DBT.load_records(matches.ToString()) > 0)
			{
				tRows = true;
				while (tRows)
				{
					Globals.DBT.read_field("MatchNo", ref value, 0);
					if ((int)value != mround)
					{
						if (mround > 0)
							tdata.EndRound();
						mround = (int)value;
						if (mround == activeRound)
						{
							advance_team_size = status;
						}
					}
					Globals.DBT.read_field("PlayerID", ref value, "");
					string player = value.ToString();
					Globals.DBT.read_field("OpponentID", ref value, "");
					string opponent = value.ToString();
					// Upload 0 instead of an invalid PID
					if (!Globals.PID.IsValidPid(player)) player = "0";
					if (!Globals.PID.IsValidPid(opponent)) opponent = "0";

					Globals.DBT.read_field("GamesWon", ref value, -1);
					int iGamesWon = (int)value;
					Globals.DBT.read_field("GamesLost", ref value, -1);
					int iGamesLost = (int)value;
					// The result is a win only when GamesWon is greater than GamesLost, so a tie
					// counts as a loss for the player.
					tdata.AddMatch(player, opponent, (iGamesWon > iGamesLost));
					
					// In playoff rounds, rows are counted against the current size. With Status 8,
					// round 5's first 8 rows close a round, the size halves to 4, the next 4 rows
					// close the next round, then 2, then 1. For tournament type 2, each such round
					// also adds to swissroundcount.
					if (advance_team_size > 0)
					{
						advance_team_size--;
						if (advance_team_size == 0)
						{
							tdata.EndRound();
							status /= 2;
							advance_team_size = status;
							// Count SE rounds played for upload
							if (tournament_type_id == 2)
								tdata.swissroundcount += 1;
						}
					}
					tRows = Globals.DBT.next_record();
				}
				if (advance_team_size == 0)
					tdata.EndRound();
			}
			Globals.DBT.CloseRecordSet();
			// Get Attendee Player Information
			StringBuilder sbSelectPlayerList = new StringBuilder();
			// Grand melee and participation-only tournaments send every attendee. Otherwise only
			// players missing from GlobalPlayer are sent.
			if ((T.IsGrandMeleeStyle) || (T.ParticipationOnly))
			{
				sbSelectPlayerList.Append("SELECT p.PlayerID,p.NameFirst,p.NameLast, tp.Faction, tp.GrandMeleePoints");
				sbSelectPlayerList.AppendFormat(" FROM Player p,TournamentPlayer tp WHERE tp.TournamentID = '{0}' and tp.playerid = p.playerid", SqlText(TID));
			}
			else
			{
				sbSelectPlayerList.Append("SELECT p.PlayerID,p.NameFirst,p.NameLast, tp.Faction, tp.GrandMeleePoints");
				sbSelectPlayerList.Append(" FROM Player p,TournamentPlayer tp");
				sbSelectPlayerList.Append(" WHERE tp.TournamentID = '" + SqlText(TID) + "'");
				sbSelectPlayerList.Append(" AND p.PlayerID = tp.PlayerID");
				sbSelectPlayerList.Append(" AND (SELECT gp.PlayerID FROM GlobalPlayer gp WHERE gp.PlayerID = p.PlayerID) is null");
			}

			tRows = (Globals.DBT.load_records(sbSelectPlayerList.ToString()) > 0);

			while (tRows == true)
			{
				string fname;
				string lname;
				string uids;
				string pfaction;
				string gmpoints;

				Globals.DBT.read_field("PlayerID", ref value, "");
				uids = value.ToString();
				Globals.DBT.read_field("NameFirst", ref value, "");
				fname = value.ToString();
				Globals.DBT.read_field("NameLast", ref value, "");
				lname = value.ToString();
				Globals.DBT.read_field("Faction", ref value, "");
				pfaction = value.ToString();
				Globals.DBT.read_field("GrandMeleePoints", ref value, 0);
				gmpoints = value.ToString();
				tdata.AddPlayer( uids, fname, lname, pfaction, gmpoints) ;
				tRows = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();

			// Penalties go in penalty_id order. penalty_date is cast directly, so a row whose date
			// is not a DateTime throws InvalidCastException.
			StringBuilder penaltySelect = new StringBuilder();
			penaltySelect.Append("SELECT penalty.active_round,  penalty.player_id, penalty.judge_id, penalty.infraction_id, penalty.penalty_type_id, penalty.penalty_note, penalty.penalty_date, Tournament.SanctionID as sanctioning_id");
			penaltySelect.Append(" FROM penalty INNER JOIN Tournament ON penalty.tournament_id = cint(Tournament.TournamentID)");
			penaltySelect.Append(" WHERE penalty.tournament_id = " + TID);
			penaltySelect.Append(" ORDER BY penalty.penalty_id");
			if (Globals.DBT.load_records(penaltySelect.ToString()) > 0)
			{
				tRows = true;
				while (tRows == true)
				{
					// just load the stuff we want
					int activeround;
					long sanctioningid;
					string playerid;
					string judgeid;
					int infractionid;
					int penaltytypeid;
					string note;
					DateTime date;

					Globals.DBT.read_field("active_round", ref value, 0);
					activeround = Utility.ConvertToInt(value);
					Globals.DBT.read_field("sanctioning_id", ref value, 0);
					sanctioningid = Convert.ToInt64(value);
					Globals.DBT.read_field("player_id", ref value, "");
					playerid = value.ToString();
					Globals.DBT.read_field("judge_id", ref value, "");
					judgeid = value.ToString();
					Globals.DBT.read_field("infraction_id", ref value, 0);
					infractionid = Utility.ConvertToInt(value);
					Globals.DBT.read_field("penalty_type_id", ref value, 0);
					penaltytypeid = Utility.ConvertToInt(value);
					Globals.DBT.read_field("penalty_note", ref value, "");
					note = value.ToString();
					Globals.DBT.read_field("penalty_date", ref value, 0);
					date = (DateTime)value;
					tdata.AddPenalty(activeround, sanctioningid, playerid, judgeid, infractionid, penaltytypeid, note, date);
					tRows = Globals.DBT.next_record();
				}
			}
			Globals.DBT.CloseRecordSet();
			
			tdata.ParticipationOnly = isParticipationOnly;
			tdata.EndTournament(boolIsTournamentCompleted, requestHigherLevel, txtUsername.Text);
			Mantis.WebReference1.stringResponse resp = new Mantis.WebReference1.stringResponse();
			
			try
			{
				resp = link.WS_PostTournamentResults(AuthString, tdata.GetValue(), mstrLanguage);
			}
			catch(Exception ex)
			{
				AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_report_tournament"), ex.Message));
				return;
			}

			// Only a successful report of a completed tournament is stamped Reported with an
			// upload date, which drops it from LoadTasks' report list. A successful in-progress
			// report only shows the server text. A failure shows the status message.
			if ((resp.intStatusCode == 0) && (boolIsTournamentCompleted))
			{
				AddMessage(resp.strReturnValue.ToString());
				string strupdateupload;
				strupdateupload = String.Format("UPDATE Tournament Set UploadDate = '{0}', Progress = '{1}' WHERE TournamentID = '{2}'", 
					Utility.ConvertToShortDateTimeString(DateTime.Now), 
					"Reported", 
					SqlText(TID));
				try
				{
					Globals.DBT.process_SQL(strupdateupload);
				}
				catch(Exception ex)
				{
					AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_save_upload_status"), ex.Message));
				}
			}
			else if (resp.intStatusCode == 0 && boolIsTournamentCompleted==false)
			{
				AddMessage(resp.strReturnValue.ToString());
				return;
			}
			else
			{
				AddMessage(resp.strStatusMessage.ToString());
			}
		}

		/// <summary>
		/// With boolSuppressMessage true, it fetches only the organizer's own locations, marks them
		/// my_location, and shows no final message; SanctionedTournamentDownload calls it this way.
		/// With false, it fetches every location. Each row updates or creates the matching local
		/// record. A failed save is reported and the loop continues, and DoEvents runs every 100
		/// rows.
		/// </summary>
		private void LocationDownload(bool boolSuppressMessage)
		{
			string el_id;
			bool my_loc = false;
			int loc_counter = 0;

			Mantis.WebReference1.datasetResponse dr = new Mantis.WebReference1.datasetResponse();
			try
			{
				if (boolSuppressMessage)
				{
					dr = link.WS_GetTOsLocations(AuthString, mstrLanguage);
					my_loc = true;
				}
				else
				{
					dr = link.WS_GetAllLocations(AuthString, mstrLanguage);
					my_loc = false;
				}
			}
			catch (Exception ex)
			{
				AddMessage(string.Format("{0}: {1}",objGlobal.GetString("uplink_exception_dl_location"), ex.Message));
				return;
			}
			// Any positive status code ends the method after showing the server message, and
			// nothing is saved.
			if(dr.intStatusCode > 0)
			{
				AddMessage(dr.strStatusMessage.ToString());
				return;
			}

			progressBar.Visible = true;
			progressBar.Maximum = dr.ds.Tables[0].Rows.Count;
			progressBar.Step = 1;
			LocationInfo information;
			foreach (DataRow dri in dr.ds.Tables["ds"].Rows)
			{
				progressBar.PerformStep();
				el_id = dri["location_id"].ToString();
				information = new LocationInfo();

				information.LoadFromLocationID(el_id);
				information.name = dri["location_name"].ToString();
				information.address = dri["address1"].ToString();
				information.address2 = dri["address2"].ToString();
				information.city = dri["city"].ToString();
				information.state = dri["state"].ToString();
				information.zip = dri["zip"].ToString();
				information.country = dri["country"].ToString();
				information.my_location = my_loc;
				try
				{
					information.SaveLocation();
				}
				catch(Exception ex)
				{
					AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_saving_location"), ex.Message));
				}
				loc_counter++;

				if (loc_counter == 100)
				{
					loc_counter = 0;
					Application.DoEvents();
				}
			}
			if (!boolSuppressMessage)
			{
				AddMessage(dr.strStatusMessage.ToString());
			}
			this.progressBar.Visible = false;
		}

        /// <summary>
        /// Completion callback of an asynchronous player download.
        /// Hands the downloaded data to a ProcessPlayerDataThread and starts the next download when possible.
        /// </summary>
        /// <param name="ar">The result of the asynchronous web service call.</param>
        public void PlayerDownloadCallback(IAsyncResult ar)
        {
            Error err = new Error();
            // PlayerDownload passed link as the async state, so the same proxy instance finishes
            // the call.
            Mantis.WebReference1.UDETournamentDataInterchange web = ar.AsyncState as Mantis.WebReference1.UDETournamentDataInterchange;
            Mantis.WebReference1.datasetResponse data = web.EndWS_GetPlayerDataEx(ar);

            // A response with no tables means the server has nothing more. The download is marked
            // complete and the event releases the wait loop in Do_Uplink_Tasks.
            if (data.ds.Tables.Count > 0)
            {
                try
                {
                    // The "extra" table carries the start point for the next chunk and the
                    // server's completion flag. A failure here is only logged, and the chunk is
                    // still processed.
                    most_recent_player_received = (DateTime)data.ds.Tables["extra"].Rows[0]["most_recent_player"];
                    player_download_complete = Utility.ConvertToInt(data.ds.Tables["extra"].Rows[0]["download_complete"]) == 1;
                    this.AddMessage(data.strStatusMessage);
                }
                catch (Exception ex)
                {
                    err.WriteErrorLog(String.Format("    UplinkForm.PlayerDownloadCallback() Error: {0}", ex.Message));
                }
                try
                {
                    ProcessPlayerDataThread ppd_thread = new ProcessPlayerDataThread(data, new DownloadedPlayersAddedCallback(this.DownloadedPlayersAdded));
                    Thread t = new Thread(new ThreadStart(ppd_thread.ThreadProc));
                    lock (this.PlayerDownloadThreads)
                    {
                        // A cancel that arrived before this point stops the new processing thread
                        // from starting at all.
                        if (Globals.player_download_canceled)
                            return;
                        t.Start();
                        this.PlayerDownloadThreads.Add(t);
                    }
                }
                catch (Exception ex)
                {
                    err.WriteErrorLog(String.Format("    UplinkForm.PlayerDownloadCallback() Thread Error: {0}", ex.Message));
                    return;
                }
                // The next chunk is requested while this one is still being processed, so network
                // transfer and database writes overlap.
                if (CanStartNewDownload())
                    this.PlayerDownload(most_recent_player_received);
            }
            else
            {
                player_download_complete = true;
                this.AddMessage(data.strStatusMessage);
                this.event_player_download_complete.Set();
                HideCancelDownload();
            }
        }

        /// <summary>
        /// Download players from the server, starting from the start_date and throug the current date
        /// </summary>
        /// <param name="start_date">The start date of the downloaded data</param>
        private void PlayerDownload(DateTime start_date)
        {
            Error err = new Error();
            try
            {
                // MinValue means there is no start point yet, so no request is sent.
                if (start_date == DateTime.MinValue) return;
                // The requested date is recorded before the request starts, so CanStartNewDownload
                // refuses the same start date until a response moves the received date forward.
                most_recent_player_requested = start_date;

                string date_str = Utility.ConvertToShortDateTimeString(start_date);
                AsyncCallback callback = new AsyncCallback(PlayerDownloadCallback);
                // The call returns at once, and PlayerDownloadCallback runs on another thread when
                // the response arrives.
                link.BeginWS_GetPlayerDataEx(AuthString, date_str, players_per_download_chunk, mstrLanguage, callback, link);

                start_date = DateTime.MinValue;
            }
            catch (Exception ex)
            {
                err.WriteErrorLog(String.Format("    UplinkForm.PlayerDownload() Error: {0}", ex.Message));
                this.AddMessage(String.Format("{0}: {1}", objGlobal.GetString("uplink_exception_dl_player"), ex.Message));
            }
        }

        /// <summary>
        /// Thread Worker method called by ProcessPlayerDataThread once the downloaded processing of player data is complete.
        /// </summary>
        /// <param name="output"></param>
        private void DownloadedPlayersAdded(String output)
        {
            Error err = new Error();
            this.AddMessage(output);
            // The processing slot is freed first so that a new chunk can be requested. The wait is
            // released only after a chunk is stored while the completion flag is set.
            PlayerDownloadProcessingComplete();
            if (CanStartNewDownload())
                this.PlayerDownload(most_recent_player_received);

            if (player_download_complete)
			{
                this.event_player_download_complete.Set();
                HideCancelDownload();
			}
        }

		/// <summary>
		/// First marks every player with Amateur 0 as amateur, then marks each player on the
		/// server's pro list as not amateur, creating missing ones as non-local players. Players
		/// absent from the list therefore end up amateur. An exception from the service call is not
		/// caught here. DoEvents runs after every 101 rows.
		/// </summary>
		private void AmateurProDownload()
		{
			string sqlAmaProSwitchInit = String.Format("Update player set Amateur = {0} where Amateur = {1}", 1, 0);
			Globals.DBT.process_SQL(sqlAmaProSwitchInit);

			DataSet ds = link.GetProPlayerList(AuthString);
			if (ds.Tables.Count > 0)
			{
				progressBar.Visible = true;
				progressBar.Value = 1;
				progressBar.Maximum = ds.Tables[0].Rows.Count;
				progressBar.Step = 1;
				int counter = 0;
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					progressBar.PerformStep();
					int udenumber = Utility.ConvertToInt(dr["ude_number"]);
					string firstname = dr["firstname"].ToString();
					string lastname = dr["lastname"].ToString();
                    simplePlayerInfo spi = simplePlayerInfo.Load(udenumber.ToString());
				    if (spi == null)
                    {
                        spi = new simplePlayerInfo(udenumber.ToString(), firstname, lastname, false);
                        spi.local_player = false;
                    }
                    else
                    {
                        spi.firstname = firstname;
                        spi.lastname = lastname;
                        spi.amateur = false;
                    }
                    spi.SaveToDatabase();
					counter++;
					if (counter > 100)
					{
						counter = 0;
						Application.DoEvents();
					}
				}
				progressBar.Visible = false;
			}
			AddMessage(objGlobal.GetString("uplink_amateur_list_updated"));
		}

		/// <summary>
		/// Stores the server's honor rating for each listed player and creates any missing player
		/// as non-local. Existing players are also marked not amateur. An exception from the
		/// service call is not caught here.
		/// </summary>
		private void HonorRatingsDownload()
		{
			DataSet ds = link.WS_GetPlayerInformation(AuthString, "honor");
			if (ds.Tables.Count > 0)
			{
				progressBar.Visible = true;
				progressBar.Value = 1;
				progressBar.Maximum = ds.Tables[0].Rows.Count;
				progressBar.Step = 1;

				int counter = 0;
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					int udenumber = Utility.ConvertToInt(dr["ude_number"]);
					string firstname = dr["firstname"].ToString();
					string lastname = dr["lastname"].ToString();
					int honorRating = Utility.ConvertToInt(dr["honor"]);
					simplePlayerInfo spi = simplePlayerInfo.Load(udenumber.ToString());
					if (spi == null)
					{
						spi = new simplePlayerInfo(udenumber.ToString(), firstname, lastname, false);
						spi.local_player = false;
                        spi.honor = honorRating;
					}
					else
					{
						spi.firstname = firstname;
						spi.lastname = lastname;
						spi.amateur = false;
                        spi.honor = honorRating;
					}
					spi.SaveToDatabase();
					counter++;
					if (counter > 100)
					{
						counter = 0;
						Application.DoEvents();
					}
				}
				progressBar.Visible = false;
			}
			AddMessage(objGlobal.GetString("uplink_honor_ratings_updated"));
		}

		private void SanctionedTournamentDownload()
		{
			// Get the date of the last downloaded using the control table
			int uplinkdate = Globals.GetControl("SanctionTournUplinkDate");
			string scStr = uplinkdate.ToString();
			// The control value must have at least 8 digits, or Substring throws. It is read as
			// digits 0–3, 4–5 and 6–7, so 12345678 becomes "56/78/1234".
			string uStr = String.Format("{0}/{1}/{2}", 
				scStr.Substring(4, 2), 
				scStr.Substring(6, 2), 
				scStr.Substring(0, 4));

			DataSet ds;
			string sanctioning_id="";
			string judge_sanctioning_id="";
			Mantis.WebReference1.datasetResponse dr = new Mantis.WebReference1.datasetResponse();
			try
			{
				dr = link.WS_GetTOSanctionedTourns(AuthString, mstrLanguage, uStr);
			}
			catch (Exception ex)
			{
				AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_dl_presanc"), ex.Message));
				return;
			}
			if (dr.intStatusCode > 0)
			{
				AddMessage(dr.strStatusMessage.ToString());
				return;
			}
			ds = dr.ds;
			object value = null;

			// Tournament table insert
			progressBar.Visible = true;
			progressBar.Maximum = ds.Tables[0].Rows.Count;
			progressBar.Step = 1;

			// Refresh Locations
			this.LocationDownload(true);

			foreach (DataRow dri in ds.Tables[0].Rows)
			{
				progressBar.PerformStep();

				// Before inserting into the Tournament Table, the player table must be updated
				string strTourmantUDENumber = dri["to_id"].ToString();

				// The organizer must exist in the player table, so an unknown organizer is saved
				// with placeholder names.
				PlayerClass player = new PlayerClass(strTourmantUDENumber);
				if (!player.Load())
				{
					player.FirstName = "Unknown";
					player.LastName = "Unknown";
					player.SaveToDB();
				}
				
				// Process the Tournaments
				sanctioning_id = dri["sanctioning_id"].ToString();
				Tournament tournament = new Tournament();
				// Loading by sanctioning ID makes the save update an existing tournament, or
				// create one when none matches.
				tournament.LoadFromSanctioningID(sanctioning_id);
				tournament.TournamentName = dri["tournament_name"].ToString();
				tournament.LocationID = dri["location_id"].ToString();
				tournament.Game = dri["game"].ToString();
				tournament.Format = Utility.ConvertToInt(dri["format_id"]);
				tournament.OrganizerID = strTourmantUDENumber;
				tournament.DateHeld = dri["date_held"].ToString();
				tournament.StartTime_ID = Utility.ConvertToInt(dri["start_time"]);
				tournament.PremiereLevel = Utility.ConvertToInt(dri["premiere_level"]);
				tournament.ChallengeLevelID = Utility.ConvertToInt(dri["tournament_weight_id"]);
				tournament.SanctionID = sanctioning_id;
				tournament.IsSanctioned = true;
				tournament.SaveTournament();
			}


			{
				if (ds.Tables.Count > 1)
				{
					// clear everything first
					string sqlClearJudges = String.Format("delete from TournamentJudge where Tournament = '{0}'", SqlText(judge_sanctioning_id)); 
					Globals.DBT.process_SQL(sqlClearJudges);

					foreach (DataRow dri2 in ds.Tables[1].Rows)
					{
						try
						{
							sanctioning_id = dri2["sanctioning_id"].ToString();
							string select_tid = String.Format("select TournamentID FROM Tournament WHERE SanctionID = '{0}'", SqlText(sanctioning_id));
							
							string judge_udeid = dri2["judge_ude_number"].ToString();
							int isheadjudge = Utility.ConvertToInt(dri2["hj"].ToString());

							// so that we don't get an exception if there is no associated record
							Globals.DBT.load_records(select_tid);
							// "0" means no local tournament has this SanctionID, and the judge row
							// is skipped.
							Globals.DBT.read_field("TournamentID", ref value, 0);
							Globals.DBT.CloseRecordSet();
							if(value.ToString() != "0")
							{
								judge_sanctioning_id = value.ToString();
								select_tid = String.Format("select count(*) as JudgeLogged FROM TournamentJudge WHERE Tournament = '{0}' and Judge = '{1}' and Status = {2}", SqlText(judge_sanctioning_id), SqlText(judge_udeid), isheadjudge);
								Globals.DBT.load_records(select_tid);
								Globals.DBT.read_field("JudgeLogged", ref value, 0);
								Globals.DBT.CloseRecordSet();
				
								// A judge is inserted only if no row already holds the same
								// tournament, judge and status.
								if (value.ToString() == "0")
								{
									// Sanction the assigned tournament judge
									StringBuilder judgeassign = new StringBuilder();
									judgeassign.Append("Insert into TournamentJudge (Tournament, Judge, Status ) ");
									judgeassign.Append(" VALUES ('" + SqlText(judge_sanctioning_id) + "'");
									judgeassign.Append(",'" + SqlText(judge_udeid) +"'");
									judgeassign.Append(", " + isheadjudge + " )");
									Globals.DBT.process_SQL(judgeassign.ToString());
								}
							}
						}
						catch(Exception ex)
						{
							progressBar.Visible = false;
							AddMessage(string.Format("{0}: {1}", objGlobal.GetString("uplink_exception_saving_presanc_judges"), ex.Message));
						}
					}
				}

				progressBar.Visible = false;
				AddMessage(dr.strStatusMessage.ToString());
				// Today is packed as year*10000 + month*100 + day, so the next run asks only for
				// tournaments from today on.
				int scday = DateTime.Today.Year * 10000 + DateTime.Today.Month * 100 + DateTime.Today.Day;
				Globals.UpdateControl("SanctionTournUplinkDate", scday);
			}
		}


		/// <summary>
		/// Maps a MantisLocationID to the server LocationID. An exception during the lookup gives
		/// "0".
		/// </summary>
		public string GetRealLocationId(string strMantisLocationID)
		{
			object value=null;			
			try
			{
				Globals.DBT.load_records("SELECT LocationID FROM Locations WHERE MantisLocationID = '" + SqlText(strMantisLocationID.ToString()) + "'");
				Globals.DBT.read_field("LocationID", ref value, "0");
				Globals.DBT.CloseRecordSet();
			} 
			catch
			{
				value = "0";
			}
			return (string)value;
		}
		

		/// <summary>
		/// Cuts input beyond 9 characters while keeping the caret position. At exactly 9 characters
		/// the text turns green for a valid PID and red otherwise; any other length stays black.
		/// </summary>
		private void txtUsername_TextChanged(object sender, System.EventArgs e)
		{
			// invalidate all values on change
			txtUsername.ForeColor = Color.Black;

			if (txtUsername.Text.Length > 9)
			{  // no more than 9
			int selpnt = txtUsername.SelectionStart;
				txtUsername.Text = txtUsername.Text.Substring(0,9);
			txtUsername.SelectionStart = selpnt;
			}
			
			if (txtUsername.Text.Length == 9)
			{
				if(Globals.PID.IsValidPid(txtUsername.Text))
				{
					txtUsername.ForeColor = Color.Green;
				}
				else
				{
					txtUsername.ForeColor = Color.Red;
				}
			}
		}

		/// <summary>
		/// Disables the Done, Uplink and Remove Tournaments buttons and shows a wait cursor while
		/// work is in progress; false restores them.
		/// </summary>
		private void UplinkActive(bool boolActive)
		{
			if (boolActive)
			{
				btnDone.Enabled = false;
				btnUplink.Enabled = false;
                btnUploadSkipList.Enabled = false;
				this.Cursor = Cursors.WaitCursor;
			}
			else
			{
				btnDone.Enabled = true;
				btnUplink.Enabled = true;
                btnUploadSkipList.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}
		
		private string GetTournamentName(string strTournamentID)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("select TournamentName FROM Tournament ");
			sb.Append("where TournamentID = '" + SqlText(strTournamentID.ToString()) + "'");
			Globals.DBT.load_records(sb.ToString());

			object strTemp = null;
			Globals.DBT.read_field("TournamentName", ref strTemp, "");
			Globals.DBT.CloseRecordSet();
			return strTemp.ToString();
		}
		private string GetLocationName(string strLocationID)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("select Location_Name FROM Locations ");
			// The lookup is by MantisLocationID, despite the parameter name.
			sb.Append("where MantisLocationID = '" + SqlText(strLocationID.ToString()) + "'");
			Globals.DBT.load_records(sb.ToString());

			object strTemp = null;
			Globals.DBT.read_field("Location_Name", ref strTemp, "");
			Globals.DBT.CloseRecordSet();
			return strTemp.ToString();
		}

		private void cbxAllTasks_CheckedChanged(object sender, System.EventArgs e)
		{
			// Rebuilding the list clears any existing checks.
			LoadTasks();
		}

		private void UplinkForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle r = this.DisplayRectangle;
			// A new gradient brush is made on every paint and disposed at the end of the handler.
			LinearGradientBrush brBackground = new LinearGradientBrush(r, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			Graphics g = e.Graphics;

			g.FillRectangle(brBackground, 0, 0, r.Width, r.Height);
			brBackground.Dispose();
		}

		private void UplinkForm_Load(object sender, System.EventArgs e)
		{
			this.LoadTasks();
			txtUsername.MaxLength = 9;
		}

		/// <summary>
		/// Opens the delete-tournaments dialog and rebuilds the task list only when it closes with
		/// OK.
		/// </summary>
		private void btnUploadSkipList_Click(object sender, System.EventArgs e)
		{
			// delete tournaments that should not be uploaded
			DeleteTournaments dt = new DeleteTournaments();
			dt.ShowDialog();
			if(dt.DialogResult == DialogResult.OK) 
			{
				this.checkedTaskList.Items.Clear();
				this.LoadTasks();
			}
		}

		/// <summary>
		/// Replaces each game row the server returns, keyed by ID and language, with a delete
		/// followed by an insert. A row present only locally is kept. Errors from the service call
		/// are not caught here.
		/// </summary>
		private void GetGameUpdates()
		{
			Mantis.WebReference1.datasetResponse dr = link.WS_GetCurrentGameList(AuthString, mstrLanguage);
			AddMessage(dr.strStatusMessage);
			if (dr.intStatusCode == 0)
			{
				foreach(DataRow row in dr.ds.Tables[0].Rows)
				{
					string id = row["mantis_code"].ToString();
					string lang = row["language"].ToString();
					string name = row["translated_name"].ToString();
					int upload_id = Utility.ConvertToInt(row["upload_id"]);
					string delStr = string.Format("Delete from Games where ID = '{0}' and Lang = '{1}'", 
						SqlText(id),
						SqlText(lang));
					Globals.DBT.process_SQL(delStr);
					object[] vals = new object[]{SqlText(id), SqlText(lang), SqlText(name), upload_id};
					string insStr = string.Format("Insert into Games (ID, Lang, Description, Upload_ID) values ('{0}','{1}','{2}',{3})", vals);
					Globals.DBT.process_SQL(insStr);
				}
			}
		}

		/// <summary>
		/// Sends the SanctionIDs of every Reported tournament to WS_ValidateTournamentStatus and
		/// shows each description returned. Status 2 sets Progress to "Final". IDs are formatted to
		/// 10 digits, so 1234 is matched as "0000001234" and the local SanctionID must be stored
		/// that way.
		/// </summary>
		private void GetUploadedStatus()
		{
			DataSet ds = new DataSet();
			DataTable newTable = ds.Tables.Add("reported_tournaments");
			newTable.Columns.Add("sanctioning_id", typeof(Int64));
			newTable.Columns.Add("status", typeof(int));
			newTable.Columns.Add("name", typeof(string));
			newTable.Columns.Add("description", typeof(string));

			string qrValidate = String.Format("select sanctionid from tournament where progress = '{0}' and len(SanctionID) > 0",
				"Reported");
			bool tRows = (Globals.DBT.load_records(qrValidate) > 0);
			// With no Reported tournaments, no request is sent.
			if (!tRows)
				return;
			object value = null;

			while (tRows)
			{
				Globals.DBT.read_field( "sanctionid", ref value, 0);
				DataRow nr = newTable.NewRow();
				nr["sanctioning_id"] = Convert.ToInt64(value);
				newTable.Rows.Add(nr);
				tRows = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();
			if (ds.Tables["reported_tournaments"].Rows.Count == 0)
				return;

			Mantis.WebReference1.datasetResponse dr = link.WS_ValidateTournamentStatus(AuthString, ds);
			AddMessage(dr.strStatusMessage);

			foreach(DataRow rw in dr.ds.Tables["reported_tournaments"].Rows)
			{
				int status = Utility.ConvertToInt(rw["status"]);
				Int64 sanctioning_id = Convert.ToInt64(rw["sanctioning_id"]);
				AddMessage(Convert.ToString(rw["description"]));

				if (status == 2)
				{
					String status_update = String.Format("Update Tournament set Progress = '{0}' where SanctionID = '{1}'", 
						"Final", 
						sanctioning_id.ToString("0000000000"));
					Globals.DBT.process_SQL(status_update);
				}
			}
		}

        /// <summary>
        /// Marks the download complete and cancelled so no new chunks start, and aborts any live
        /// processing threads under the list lock. It then sets the event so the wait loop in
        /// Do_Uplink_Tasks ends.
        /// </summary>
        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            this.player_download_complete = true;
            Globals.player_download_canceled = true;

            this.btnCancelDownload.Enabled = false;
            this.btnCancelDownload.Visible = false;

            lock (this.PlayerDownloadThreads)
            {
                foreach (Thread t in PlayerDownloadThreads)
                {
                    if (t.IsAlive)
                        t.Abort();
                }
                this.PlayerDownloadThreads.Clear();
            }

            System.Threading.Thread.Sleep(100);

            AddMessage(objGlobal.GetString("uplink_in_progress_players_canceled"));

            event_player_download_complete.Set();
        }

        /// <summary>
        /// Under the mutex, reserves a download slot only if four things hold: the download is not
        /// complete, it is not cancelled, fewer than MAX_SIMULTANEOUS_PLAYER_DOWNLOADS are running,
        /// and the received date differs from the requested one. A true result means the caller
        /// must start a request, since the counter has already been raised.
        /// </summary>
        private bool CanStartNewDownload()
        {
            Error err = new Error();
            bool start_new_download = false;

            // make sure no two threads can enter this code simultaneously
            mutex_max_downloads.WaitOne();
            if (!player_download_complete &&                                // if we're not done downloading players
                !Globals.player_download_canceled &&                        // if the user has not canceled the downloading of players
                player_download_count < MAX_SIMULTANEOUS_PLAYER_DOWNLOADS &&// if there is room for another download
                most_recent_player_requested != most_recent_player_received // and there's actually new data
                )
            {
                player_download_count++;
                start_new_download = true;
            }
            mutex_max_downloads.ReleaseMutex();

            return start_new_download;
        }

        private void PlayerDownloadProcessingComplete()
        {
            Error err = new Error();
            mutex_max_downloads.WaitOne();
            // The counter is clamped at 0, so an extra release cannot drive it negative.
            player_download_count = Math.Max(0, player_download_count - 1);
            mutex_max_downloads.ReleaseMutex();
        }

        private void HideCancelDownload()
        {
            if (this.btnCancelDownload.InvokeRequired)
            {
                // BeginInvoke queues the update without blocking, so the callback or worker thread
                // does not wait for the UI thread.
                this.btnCancelDownload.BeginInvoke(new MethodInvoker(HideCancelDownload));
                return;
            }
            this.btnCancelDownload.Enabled = false;
            this.btnCancelDownload.Visible = false;
        }

		/// <summary>
		/// Doubles single quotes for use inside SQL string literals, so it's becomes it''s; null
		/// gives an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return (value == null) ? "" : value.Replace("'", "''");
		}
    }		  
}
