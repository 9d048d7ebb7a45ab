/*
 * Lists the backup files (.mbk and .mb2) in a folder and lets the user restore one, either over a
 * matching tournament or as a new one, or move selected files to an archive folder. CreateDataSet
 * reads every backup into one shared DataSet, and PopulateListView turns it into list rows through
 * a sorted DataView. The restore handlers read the selected row's sub-items back into
 * slBackupRecord and call CheckForDBMatch before choosing between Backup.Restore(false) and
 * Backup.Restore(true). CheckForDBMatch also stores the matched tournament's ID in m_TournamentID,
 * which the overwrite paths then use, so it must run first. On success the loaded Tournament is
 * left in the public tournament field and DialogResult is set to OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Text;
using System.Drawing.Drawing2D;
using System.Resources;

namespace Mantis
{
	/// <summary>
	/// This Window is called when the Restore menu item is clicked.
	/// This allows the user to select a file for which to restore.
	/// </summary>
	public class Restore : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCurrDirectory;
		private System.Windows.Forms.TextBox tbxCurrDirectory;
		private MantisButton btnCancel;
		private MantisButton btnRestore;
		private System.Windows.Forms.CheckBox cbxShowAll;
		/// <summary>
		/// Looks up the user-facing strings in the mantislang resources; GlobalizeForm and every
		/// message box read their text through it.
		/// </summary>
		protected Globalize objGlobal;
		/// <summary>
		/// Folder currently listed; every file path is built by combining it with a bare file name
		/// taken from sub-item 4.
		/// </summary>
		private string strDirectoryPath;
		/// <summary>
		/// Previous folder, kept so that cancelling an IO error in CreateDataSet can fall back to
		/// it.
		/// </summary>
		private string strLastDirectoryPath;
		/// <summary>
		/// Holds one Tournament row per backup file read, plus the extra Filename and Auto columns;
		/// replaced on each CreateDataSet run.
		/// </summary>
		private System.Data.DataSet ds = new System.Data.DataSet();
		/// <summary>
		/// Sorted view over the Tournament table; its Sort string survives rebuilds, because
		/// PopulateListView reuses it.
		/// </summary>
		private System.Data.DataView dv;
		/// <summary>
		/// Direction of the last column sort; it starts at DESC, so the first header click sorts
		/// ascending.
		/// </summary>
		private string strLastSort = "DESC";
		/// <summary>
		/// Snapshot of the selected row's displayed texts (name, round, date, guid, file name),
		/// filled in btnRestore_Click and read by CheckForDBMatch and restoreOldBackup.
		/// </summary>
		private SortedList slBackupRecord;
		/// <summary>
		/// Set to the loaded tournament after a successful restore or create, for the caller to
		/// pick up.
		/// </summary>
		public Tournament tournament = null;
		private MantisButton btnChangeDirectory;
		private System.Windows.Forms.ListView lsvFileList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.FolderBrowserDialog fb = new System.Windows.Forms.FolderBrowserDialog();
		private System.Windows.Forms.Label lblSelectBackup;

		/// <summary>
		/// Target tournament ID; set by CheckForDBMatch on a match, or by the RestoreSelect choice,
		/// and read by the overwrite paths.
		/// </summary>
		private int m_TournamentID;
		private string m_TournamentName;
		private string m_TournamentGuid;

		private MantisButton btnDelete;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Restore()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The language resources sit in the assembly that contains MantisMainForm.
			ResourceManager RM = new ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
			objGlobal = new Globalize(RM);
			GlobalizeForm();

			// The listing starts in the configured backup folder; Restore_Load creates it if it is
			// missing.
			strDirectoryPath = Globals.GetPath(Globals.CONST.PathObject.BackupFolder);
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
			ResourceManager resources = new ResourceManager(typeof(Restore));
			this.lblCurrDirectory = new System.Windows.Forms.Label();
			this.tbxCurrDirectory = new System.Windows.Forms.TextBox();
			this.btnChangeDirectory = new MantisButton();
			this.btnCancel = new MantisButton();
			this.btnRestore = new MantisButton();
			this.cbxShowAll = new System.Windows.Forms.CheckBox();
			this.lsvFileList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.lblSelectBackup = new System.Windows.Forms.Label();
			this.btnDelete = new MantisButton();
			this.SuspendLayout();
			// 
			// lblCurrDirectory
			// 
			this.lblCurrDirectory.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrDirectory.Location = new System.Drawing.Point(21, 14);
			this.lblCurrDirectory.Name = "lblCurrDirectory";
			this.lblCurrDirectory.Size = new System.Drawing.Size(110, 25);
			this.lblCurrDirectory.TabIndex = 0;
			this.lblCurrDirectory.Text = "lblCurrDirectory";
			this.lblCurrDirectory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbxCurrDirectory
			// 
			this.tbxCurrDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tbxCurrDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbxCurrDirectory.Location = new System.Drawing.Point(136, 16);
			this.tbxCurrDirectory.Name = "tbxCurrDirectory";
			this.tbxCurrDirectory.ReadOnly = true;
			this.tbxCurrDirectory.Size = new System.Drawing.Size(456, 20);
			this.tbxCurrDirectory.TabIndex = 0;
			this.tbxCurrDirectory.Text = "";
			// 
			// btnChangeDirectory
			// 
			this.btnChangeDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnChangeDirectory.BackColor = System.Drawing.SystemColors.Control;
			this.btnChangeDirectory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnChangeDirectory.BackgroundImage")));
			this.btnChangeDirectory.Location = new System.Drawing.Point(600, 15);
			this.btnChangeDirectory.Name = "btnChangeDirectory";
			this.btnChangeDirectory.Size = new System.Drawing.Size(80, 23);
			this.btnChangeDirectory.TabIndex = 1;
			this.btnChangeDirectory.Text = "btnChangeDirectory";
			this.btnChangeDirectory.Click += new System.EventHandler(this.btnChangeDirectory_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(576, 344);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnRestore
			// 
			this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRestore.BackColor = System.Drawing.SystemColors.Control;
			this.btnRestore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRestore.BackgroundImage")));
			this.btnRestore.Enabled = false;
			this.btnRestore.Location = new System.Drawing.Point(320, 344);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(104, 23);
			this.btnRestore.TabIndex = 5;
			this.btnRestore.Text = "btnRestore";
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// cbxShowAll
			// 
			this.cbxShowAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbxShowAll.BackColor = System.Drawing.Color.Transparent;
			this.cbxShowAll.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbxShowAll.Checked = true;
			this.cbxShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbxShowAll.Location = new System.Drawing.Point(24, 341);
			this.cbxShowAll.Name = "cbxShowAll";
			this.cbxShowAll.Size = new System.Drawing.Size(280, 44);
			this.cbxShowAll.TabIndex = 3;
			this.cbxShowAll.Text = "cbxShowAll";
			this.cbxShowAll.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.cbxShowAll.CheckedChanged += new System.EventHandler(this.cbxShowAll_CheckedChanged);
			// 
			// lsvFileList
			// 
			this.lsvFileList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lsvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3});
			this.lsvFileList.FullRowSelect = true;
			this.lsvFileList.GridLines = true;
			this.lsvFileList.HideSelection = false;
			this.lsvFileList.LabelWrap = false;
			this.lsvFileList.Location = new System.Drawing.Point(24, 64);
			this.lsvFileList.Name = "lsvFileList";
			this.lsvFileList.Size = new System.Drawing.Size(656, 265);
			this.lsvFileList.TabIndex = 2;
			this.lsvFileList.View = System.Windows.Forms.View.Details;
			this.lsvFileList.Click += new System.EventHandler(this.lsvFileList_Click);
			this.lsvFileList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lsvFileList_ColumnClick);
			this.lsvFileList.SelectedIndexChanged += new System.EventHandler(this.lsvFileList_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "columnHeader1";
			this.columnHeader1.Width = 250;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "columnHeader2";
			this.columnHeader2.Width = 75;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "columnHeader3";
			this.columnHeader3.Width = 130;
			// 
			// lblSelectBackup
			// 
			this.lblSelectBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblSelectBackup.BackColor = System.Drawing.Color.Transparent;
			this.lblSelectBackup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectBackup.Location = new System.Drawing.Point(24, 48);
			this.lblSelectBackup.Name = "lblSelectBackup";
			this.lblSelectBackup.Size = new System.Drawing.Size(664, 16);
			this.lblSelectBackup.TabIndex = 8;
			this.lblSelectBackup.Text = "lblSelectBackup";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BackColor = System.Drawing.SystemColors.Control;
			this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(448, 344);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(104, 23);
			this.btnDelete.TabIndex = 9;
			this.btnDelete.Text = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// Restore
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(706, 399);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.lblSelectBackup);
			this.Controls.Add(this.lsvFileList);
			this.Controls.Add(this.cbxShowAll);
			this.Controls.Add(this.tbxCurrDirectory);
			this.Controls.Add(this.btnRestore);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnChangeDirectory);
			this.Controls.Add(this.lblCurrDirectory);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(512, 300);
			this.Name = "Restore";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Restore";
			this.Load += new System.EventHandler(this.Restore_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Restore_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the designer placeholder texts with localized strings; the three column headers
		/// are name, active round and date.
		/// </summary>
		private void GlobalizeForm()
		{
			lblCurrDirectory.Text = objGlobal.GetString("restore_lbl_current_directory");
			btnChangeDirectory.Text = objGlobal.GetString("restore_btn_change_directory");
			btnCancel.Text = objGlobal.GetString("restore_btn_cancel");
			btnRestore.Text = objGlobal.GetString("restore_btn_restore");
			btnDelete.Text  = objGlobal.GetString("restore_btn_delete");

			cbxShowAll.Text = objGlobal.GetString("restore_lbl_showall");
			columnHeader1.Text = objGlobal.GetString("restore_colhd_tornamentname");;
			columnHeader2.Text = objGlobal.GetString("restore_colhd_activeround");;
			columnHeader3.Text = objGlobal.GetString("restore_colhd_tournamentdate");;
			lblSelectBackup.Text = objGlobal.GetString("restore_lbl_selectbackup");
			Text = objGlobal.GetString("main_menu_2e");
		}

		/// <summary>
		/// Rebuilds ds from every backup in strDirectoryPath, then refreshes the list. The wait
		/// cursor is restored on every exit path.
		/// </summary>
		private void CreateDataSet()
		{
			Cursor currentCursor = this.Cursor;
			
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The pattern matches any extension starting with "mb"; the EndsWith check below
				// keeps only .mbk and .mb2.
				string[] strList = Directory.GetFiles(strDirectoryPath, "*.mb?");
				// ds is replaced only after GetFiles succeeds. If the folder cannot be read, the
				// previous data stays in place for the fallback in the IOException handler.
				ds = new System.Data.DataSet("Restore");

				if(strList.Length > 0)
				{
					// Counts accepted files. Each ReadXml merges one more Tournament row and
					// Mantis row into ds, so x is also the index of the row this file just added.
					int x = 0;

					foreach(string strFile in strList)
					{
						if(strFile.EndsWith(".mbk") || strFile.EndsWith(".mb2" ))
						{
							// Only the first line is read, to tell the formats apart: newer
							// backups start with a <Mantis root element.
							StreamReader read = new StreamReader(File.OpenRead(strFile));
							try
							{
								string strReadLine = read.ReadLine();
								// An empty file has no first line and is left out of the list.
								if(strReadLine == null)
									continue;

								if(strReadLine.StartsWith("<Mantis"))		// Version 1.2.1 and greater Matis backups
								{
									ds.ReadXml(strFile, XmlReadMode.InferSchema);

									// The extra columns are added once, after the first file has
									// created the Tournament table; later files merge into the same
									// table.
									if(x == 0)
									{
										System.Data.DataColumn myDataColumnFN = new DataColumn("Filename");
										ds.Tables["Tournament"].Columns.Add(myDataColumnFN);
										System.Data.DataColumn myDataColumnAuto = new DataColumn("Auto");
										ds.Tables["Tournament"].Columns.Add(myDataColumnAuto);
									}

									ds.Tables["Tournament"].Rows[x]["Filename"] = Path.GetFileName(strFile);
									// Backups without an auto column in their Mantis table are treated
									// as manual (0).
									if(ds.Tables["Mantis"].Columns["auto"] != null)
									{
										// Maps the stored text to 1 or 0; PopulateListView checks for
										// "1" to add the " (auto)" suffix.
										switch(ds.Tables["Mantis"].Rows[x]["auto"].ToString())
										{
											case "True": 
												ds.Tables["Tournament"].Rows[x]["auto"] = 1;
												break;
											default:
												ds.Tables["Tournament"].Rows[x]["auto"] = 0;
												break;
										}
									}
									else // Version 1.2.1 didn't have auto backup
									{
										ds.Tables["Tournament"].Rows[x]["auto"] = 0;
									}

									read.Close();
								}
								else		// Version 1.1 and earlier Mantis backups
								{
									// Older backups have no single root element. The file is wrapped
									// in <Mantis version="1.0">…</Mantis> and rewritten in place, so
									// from then on it reads as the newer format.
									read.Close();
									StringBuilder sb = new StringBuilder();
									read = new StreamReader(File.OpenRead(strFile));
									sb.Append("<Mantis version=\"1.0\">\r\n");
									sb.Append(read.ReadToEnd());
									sb.Append("\n</Mantis>");
									read.Close();
									StreamWriter outFile = File.CreateText(strFile);
									outFile.Write(sb.ToString());
									outFile.Close();
									ds.ReadXml(strFile);

									if(x == 0)
									{
										System.Data.DataColumn myDataColumnFN = new DataColumn("Filename");
										ds.Tables["Tournament"].Columns.Add(myDataColumnFN);
										System.Data.DataColumn myDataColumnAuto = new DataColumn("Auto");
										ds.Tables["Tournament"].Columns.Add(myDataColumnAuto);
									}

									ds.Tables["Tournament"].Rows[x]["Filename"] = Path.GetFileName(strFile);
									ds.Tables["Tournament"].Rows[x]["auto"] = 0;
								}
							}
							finally
							{
								read.Close();
							}

							x++;
						}
					}
					// This add is for version 2 and eariler backup files
					if(ds.Tables["Tournament"] != null && ds.Tables["Tournament"].Columns["TournamentGuid"] == null)
					{
						System.Data.DataColumn myDataColumnTG = new DataColumn("TournamentGuid");
						ds.Tables["Tournament"].Columns.Add(myDataColumnTG);
					}
					PopulateListView();
				}
			}
			catch (System.IO.IOException ex)
			{
				this.Cursor = currentCursor;
				// Retry runs the whole load again, recursively. Cancel goes back to the previous
				// folder and redraws the list from whatever ds holds.
				if(DialogResult.Retry == MessageBox.Show(ex.Message.ToString(), objGlobal.GetString("restore_alert"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning))
				{
					CreateDataSet();
				}
				else
				{
					strDirectoryPath = strLastDirectoryPath;
					tbxCurrDirectory.Text = strDirectoryPath;
					PopulateListView();
				}
			}
			catch (Exception)
			{
				this.Cursor = currentCursor;
				MessageBox.Show("Error loading the restore dialog box", this.Text);
			}
			this.Cursor = currentCursor;

		}

		/// <summary>
		/// Fills the list from ds through a new DataView. Sub-item order is name, round, date,
		/// guid, file name. The guid and file name sit beyond the three visible columns, and
		/// btnRestore_Click and btnDelete_Click read them by index 3 and 4.
		/// </summary>
		private void PopulateListView()
		{
			lsvFileList.Items.Clear();
			
			if(ds.Tables["Tournament"] != null)
			{
				// Keeps the sort set by the last header click; the first time, rows are ordered by
				// TournamentDate.
				string strSort = (dv != null && dv.Sort != "") ? dv.Sort : "TournamentDate";
				dv = new DataView(ds.Tables["Tournament"]);
				dv.Sort = strSort;
				if(cbxShowAll.Checked)
				{
					dv.RowFilter = null;
				}
				else
				{
					if(Globals.CurTournament != null && Globals.CurTournament.TournamentID != null)
					{
						dv.RowFilter = "TournamentGuid = '{" + Globals.CurTournament.TournamentGuid + "}'";
					}
					else
					{
						dv.RowFilter = "TournamentName IS NULL";
					}
				}

				DataRow dr;
				int iRowCount = dv.Count;
				string tName = null;
				CultureInfo enUS = new CultureInfo("en-US");

				for(int i=0; i<iRowCount; i++)
				{
					dr = dv[i].Row;
					// Manual and automatic backups of the same tournament are told apart in the
					// list by the " (auto)" suffix.
					switch(dr["auto"].ToString())
					{
						case "1":
							tName = dr["TournamentName"].ToString() + " (auto)";
							break;
						default:
							tName = dr["TournamentName"].ToString();
							break;
					}

					ListViewItem item = lsvFileList.Items.Add(tName);
					item.SubItems.Add(dr["ActiveRound"].ToString());
					// Backup files store dates in en-US form. For example, "3/4/2010" is read as
					// March 4, then shown in the current culture's short date format.
					DateTime tournDate = DateTime.Parse(dr["TournamentDate"].ToString(), (IFormatProvider)enUS);
					item.SubItems.Add(tournDate.ToShortDateString());
					if(dv.Table.Columns["TournamentGuid"] != null)
					{
						item.SubItems.Add(dr["TournamentGuid"].ToString());
					}
					else
					{
						item.SubItems.Add("");
					}

					item.SubItems.Add(dr["Filename"].ToString());
				}
				// A width of -2 sizes the last visible column to fill the rest of the list.
				lsvFileList.Columns[2].Width = -2;
			}
		}

		/// <summary>
		/// Returns true when the Tournament table has a row matching the backup: by guid when there
		/// is one, otherwise by name and date. On a match it stores that row's TournamentID in
		/// m_TournamentID as a side effect. The record set is closed whether or not a row was
		/// found.
		/// </summary>
		private bool CheckForDBMatch(SortedList slBackup)
		{
			bool ret = false;
			StringBuilder sb = new StringBuilder();
			sb.Append("SELECT TournamentID, TournamentName, TournamentGuid, ActiveRound, Status, Game,");
			sb.Append(" Format, OrganizerID, TournamentDate, SanctionFlag");
			sb.Append(" FROM Tournament");
			if(slBackup["TournamentGuid"].ToString() != "" )
			{
				Guid parsedGuid;
				// The guid goes into the SQL text unquoted, so anything that does not parse as a
				// Guid is rejected here.
				if(!Guid.TryParse(slBackup["TournamentGuid"].ToString(), out parsedGuid))
					return false;
				sb.Append(" WHERE TournamentGuid = " + slBackup["TournamentGuid"].ToString());
			}
			else
			{
				sb.Append(" WHERE TournamentName = '" + Globals.DBOut(slBackup["TournamentName"].ToString()) + "' AND ");
				sb.Append("TournamentDate = '" + Globals.DBOut(slBackup["TournamentDate"].ToString()) + "'");
			}
			// We have a valid tournament selected to restore to
			if(Globals.DBT.load_records(sb.ToString()) > 0)
			{
			   object objValue = null;
			   Globals.DBT.read_field("TournamentID", ref objValue, "0");
			   TournamentID = Utility.ConvertToInt(objValue.ToString());
			   ret = true;
			}
			Globals.DBT.CloseRecordSet();

			return ret;
		}

		/// <summary>
		/// Handles the RestoreSelect choice for a backup without a guid. "Overwrite" uses the guid
		/// and ID picked in that dialog; "New" gives the backup a fresh guid.
		/// </summary>
		private void restoreOldBackup(string strButtonClick)
		{
			TournamentID = m_TournamentID;
			if(strButtonClick == "Overwrite")
			{
				string msgBoxTitle;
				string msgBoxMsg;
				msgBoxTitle = objGlobal.GetString("restore_lbl_confirm");
				msgBoxMsg = string.Format("{0} \"{1}\"?", objGlobal.GetString("restore_msg_confirm"), m_TournamentName);

                if (MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The restore runs against the selected file. Restore(false) writes over
                    // tournament m_TournamentID instead of creating one.
                    string strFile = Path.Combine(strDirectoryPath, slBackupRecord["Filename"].ToString());
                    Backup backup = new Backup(strFile);
                    backup.TournamentGuid = m_TournamentGuid;
                    backup.TournamentID = m_TournamentID;

                    msgBoxMsg = null;
                    msgBoxTitle = objGlobal.GetString("restore_restore_title");

                    Cursor currentCursor = Cursor;
                    Cursor = Cursors.WaitCursor;
                    bool status = backup.Restore(false);
                    Cursor = currentCursor;

                    if (status == true)
                    {
                        // The restored tournament is reloaded by ID so that the caller gets fresh
                        // data.
                        tournament = new Tournament(m_TournamentID.ToString());
                        tournament.Load();
                        msgBoxMsg = objGlobal.GetString("restore_msg_restore_success");
                        msgBoxTitle = objGlobal.GetString("restore_lbl_restore_success");
                        MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        msgBoxMsg = objGlobal.GetString("restore_msg_restore_fail");
                        msgBoxTitle = objGlobal.GetString("restore_lbl_restore_fail");
                        MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DialogResult = DialogResult.Abort;
                    }
                }
            }
			else if(strButtonClick == "New")
			{
				string strFile = Path.Combine(strDirectoryPath, slBackupRecord["Filename"].ToString());
				Backup backup = new Backup(strFile);
				backup.TournamentGuid = System.Guid.NewGuid().ToString();

				string msgBoxMsg = null;
				string msgBoxTitle = objGlobal.GetString("restore_create");

				Cursor currentCursor = Cursor;
				Cursor = Cursors.WaitCursor;
				// Restore(true) creates a new tournament, and the new ID is read back from
				// backup.TournamentID afterwards.
				bool status = backup.Restore(true);
				Cursor = currentCursor;

				if(status == true)
				{
					tournament = new Tournament(backup.TournamentID.ToString());
					tournament.Load();
					msgBoxMsg = objGlobal.GetString("restore_msg_create_success");
					msgBoxTitle = objGlobal.GetString("restore_lbl_create_success");
					MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					DialogResult = DialogResult.OK;
				}
				else
				{
					msgBoxMsg = objGlobal.GetString("restore_msg_create_fail");
					msgBoxTitle = objGlobal.GetString("restore_lbl_create_fail");
					MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					DialogResult = DialogResult.Abort;
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnChangeDirectory_Click(object sender, System.EventArgs e)
		{
			// The folder is reloaded only when the user picks a folder different from the current
			// one.
			if(fb.ShowDialog()==DialogResult.OK)
			{
				// Remembers the folder being left, so that CreateDataSet can return to it if the
				// new one fails to load.
				if(strLastDirectoryPath != strDirectoryPath)
					strLastDirectoryPath = strDirectoryPath;
				if(strLastDirectoryPath != fb.SelectedPath)
				{
					lsvFileList.Items.Clear();
					strDirectoryPath = fb.SelectedPath;
					tbxCurrDirectory.Text = strDirectoryPath;
					CreateDataSet();
				}
			}
			EnableControls();

		}

		/// <summary>
		/// Chooses one of four paths for the single selected backup, based on whether it has a guid
		/// and whether CheckForDBMatch finds a tournament. Guid and match: confirm, then overwrite.
		/// Guid and no match: create, keeping the backup's guid. No guid and match: ask through
		/// RestoreSelect. No guid and no match: create under a new guid.
		/// </summary>
		private void btnRestore_Click(object sender, System.EventArgs e)
		{
			if (lsvFileList.SelectedItems.Count == 1)
			{
				slBackupRecord = new SortedList();
				// slBackupRecord holds the displayed texts, so the name may carry the " (auto)"
				// suffix and the date is in short-date form.
				slBackupRecord.Add("TournamentName",lsvFileList.SelectedItems[0].SubItems[0].Text);
				slBackupRecord.Add("ActiveRound",lsvFileList.SelectedItems[0].SubItems[1].Text);
				slBackupRecord.Add("TournamentDate",lsvFileList.SelectedItems[0].SubItems[2].Text);
				slBackupRecord.Add("TournamentGuid",lsvFileList.SelectedItems[0].SubItems[3].Text);
				slBackupRecord.Add("Filename",lsvFileList.SelectedItems[0].SubItems[4].Text);

				// Clearing the selection means the EnableControls call at the end disables Restore
				// and Delete until a new row is picked.
				lsvFileList.SelectedItems.Clear();

				if(slBackupRecord["TournamentGuid"].ToString() != "")
				{
					if(CheckForDBMatch(slBackupRecord))		// This will work only if the tournament guid's match
					{
						string msgBoxTitle;
						string msgBoxMsg;
						msgBoxTitle = objGlobal.GetString("restore_lbl_confirm");
						msgBoxMsg = string.Format(objGlobal.GetString("restore_confirm_overwrite"),slBackupRecord["TournamentName"]);
						msgBoxTitle = objGlobal.GetString("restore_confirm_overwrite_header");

                        if (MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            string strFile = Path.Combine(strDirectoryPath, slBackupRecord["Filename"].ToString());
                            Backup backup = new Backup(strFile);
                            backup.TournamentGuid = slBackupRecord["TournamentGuid"].ToString();
                            // m_TournamentID was just filled by CheckForDBMatch above, so this
                            // overwrites the matched tournament.
                            backup.TournamentID = m_TournamentID;

                            msgBoxMsg = null;
                            msgBoxTitle = objGlobal.GetString("restore_restore_title");

                            Cursor currentCursor = Cursor;
                            Cursor = Cursors.WaitCursor;
                            bool status = backup.Restore(false);
                            Cursor = currentCursor;

                            if (status == true)
                            {
                                tournament = new Tournament(m_TournamentID.ToString());
                                tournament.Load();
                                msgBoxMsg = objGlobal.GetString("restore_msg_restore_success");
                                msgBoxTitle = objGlobal.GetString("restore_lbl_restore_success");
                                MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                DialogResult = DialogResult.OK;
                                Close();
                            }
                            else
                            {
                                msgBoxMsg = objGlobal.GetString("restore_msg_restore_fail");
                                msgBoxTitle = objGlobal.GetString("restore_lbl_restore_fail");
                                MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                DialogResult = DialogResult.Abort;
                            }
                        }
					}
					else
					{
						string strFile = Path.Combine(strDirectoryPath, slBackupRecord["Filename"].ToString());
						Backup backup = new Backup(strFile);
						// Keeps the backup's own guid on the new tournament, since no tournament
						// in the database has it.
						backup.TournamentGuid = slBackupRecord["TournamentGuid"].ToString();

						string msgBoxMsg = null;
						string msgBoxTitle = objGlobal.GetString("restore_create");

						Cursor currentCursor = Cursor;
						Cursor = Cursors.WaitCursor;
						bool status = backup.Restore(true);
						Cursor = currentCursor;

						if(status == true)
						{
							tournament = new Tournament(backup.TournamentID.ToString());
							tournament.Load();
							msgBoxMsg = objGlobal.GetString("restore_msg_create_success");
							msgBoxTitle = objGlobal.GetString("restore_lbl_create_success");
							MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							DialogResult = DialogResult.OK;
							Close();
						}
						else
						{
							msgBoxMsg = objGlobal.GetString("restore_msg_create_fail");
							msgBoxTitle = objGlobal.GetString("restore_lbl_create_fail");
							MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							DialogResult = DialogResult.Abort;
						}
					}
				}
				else	// This is an old backup
				{
					// There is a matching tournament, ask if you would like to restore old backup
					if (CheckForDBMatch(slBackupRecord))
					{
						RestoreSelect rsform = new RestoreSelect();
						m_TournamentName = slBackupRecord["TournamentName"].ToString();
						rsform.TournamentName = slBackupRecord["TournamentName"].ToString();
						rsform.TournamentDate = slBackupRecord["TournamentDate"].ToString();
						rsform.setupForm();
						// RestoreSelect reports the user's choice through ButtonResult, along with
						// the guid and ID of the tournament to overwrite.
						DialogResult dr = rsform.ShowDialog(this);
						if(DialogResult.Cancel != dr)
						{
							switch(rsform.ButtonResult)
							{
								case "Overwrite":
									m_TournamentGuid = rsform.TournamentGuid;
									m_TournamentID = rsform.TournamentID;
									restoreOldBackup("Overwrite");
									break;
								case "New":
									restoreOldBackup("New");
									break;
								default:
									string msgBoxMsg = objGlobal.GetString("restore_msg_create_fail");
									string msgBoxTitle = objGlobal.GetString("restore_lbl_create_fail");
									MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
									break;
							}
						}
					}
					else	// just load the tournament to a new guid
					{
						string strFile = Path.Combine(strDirectoryPath, slBackupRecord["Filename"].ToString());
						Backup backup = new Backup(strFile);
						// No guid exists and nothing matches, so the restored tournament gets a
						// freshly generated one.
						backup.TournamentGuid = System.Guid.NewGuid().ToString();

						string msgBoxMsg = null;
						string msgBoxTitle = objGlobal.GetString("restore_create");

						Cursor currentCursor = Cursor;
						Cursor = Cursors.WaitCursor;
						bool status = backup.Restore(true);
						Cursor = currentCursor;

						if(status == true)
						{
							tournament = new Tournament(backup.TournamentID.ToString());
							tournament.Load();
							msgBoxMsg = objGlobal.GetString("restore_msg_create_success");
							msgBoxTitle = objGlobal.GetString("restore_lbl_create_success");
							MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
							DialogResult = DialogResult.OK;
							Close();
						}
						else
						{
							msgBoxMsg = objGlobal.GetString("restore_msg_create_fail");
							msgBoxTitle = objGlobal.GetString("restore_lbl_create_fail");
							MessageBox.Show(msgBoxMsg, msgBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							DialogResult = DialogResult.Abort;
						}
					}
				}
			}
			else
			{
				string restoreMsg = objGlobal.GetString("restore_msg_select_backup");
				string restoreTitle = objGlobal.GetString("restore_lbl_select_backup");
				MessageBox.Show(restoreMsg, restoreTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			EnableControls();
		}

		/// <summary>
		/// Rebuilds the list under the new filter; the selection is lost, so the buttons are
		/// re-evaluated.
		/// </summary>
		private void cbxShowAll_CheckedChanged(object sender, System.EventArgs e)
		{
			lsvFileList.Items.Clear();
			PopulateListView();
			EnableControls();
		}

		/// <summary>
		/// Each header click flips one shared direction, whatever the column. For example, clicking
		/// Name and then Date sorts by name ascending and then by date descending.
		/// </summary>
		private void lsvFileList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(dv == null)
				return;
			string strSortDirection = "DESC";
			if(strLastSort == "DESC")
			{
				strSortDirection = "ASC";
				strLastSort = "ASC";
			}
			else
			{
				strSortDirection = "DESC";
				strLastSort = "DESC";
			}
			// The new Sort string is set on dv before PopulateListView runs, which carries it into
			// the rebuilt view.
			switch(e.Column)
			{
				case 0:
					dv.Sort = "TournamentName " + strSortDirection;
					break;
				case 1:
					dv.Sort = "ActiveRound " + strSortDirection;
					break;
				case 2:
					dv.Sort = "TournamentDate " + strSortDirection;
					break;
				default:
					dv.Sort = "TournamentDate " + strSortDirection;
					break;
			}
			lsvFileList.Items.Clear();
			PopulateListView();
			EnableControls();
		}

		private void Restore_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rect = this.DisplayRectangle;
			// Fills the client area with the application's vertical gradient; the brush is
			// disposed after each paint.
			LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(lgb, 0, 0, rect.Width, rect.Height);
			lgb.Dispose();
		}

		private void Restore_Load(object sender, System.EventArgs e)
		{
			// Creates the backup folder on first use, so that GetFiles in CreateDataSet does not
			// fail on a missing directory.
			if(System.IO.Directory.Exists(strDirectoryPath) == false)
			{
				System.IO.Directory.CreateDirectory(strDirectoryPath);
			}

			if(tbxCurrDirectory.Text == "")
				tbxCurrDirectory.Text = strDirectoryPath;

			CreateDataSet();

			// set styles used to reduce flicker
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			// The folder browser is rooted at My Computer and opens on the current backup folder.
			fb.RootFolder = System.Environment.SpecialFolder.MyComputer;
			fb.SelectedPath = strDirectoryPath;
			fb.ShowNewFolderButton = false;
		}

		private void lsvFileList_Click(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		/// <summary>
		/// Despite the label, files are moved to the archive folder, not deleted. File names are
		/// collected first, then each is moved on its own. A failure, for example when the archive
		/// already has that name, is reported and skipped.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show(objGlobal.GetString("restore_delete_msg_confirm"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(result == DialogResult.Yes)
			{
				ArrayList aList = new ArrayList();
				foreach(int i in lsvFileList.SelectedIndices)
				{
					aList.Add(lsvFileList.Items[i].SubItems[4].Text);
				}

				int x = 0;
				string sPath = Globals.GetPath(Globals.CONST.PathObject.ArchiveFolder);
				if(Directory.Exists(sPath) == false)
				{
					Directory.CreateDirectory(sPath);
				}

				foreach(string s in aList)
				{
					try
					{
						string source = Path.Combine(strDirectoryPath,s);
						string dest = Path.Combine(sPath, s);
						File.Move(source, dest);
						x++;
					}
					catch(Exception)
					{
						string msg = string.Format(objGlobal.GetString("restore_delete_msg_file_error"), s);
						MessageBox.Show(msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				// Reports moved versus selected; for example, 2 of 3 if one move failed. The list
				// is then reloaded from disk.
				string msg1 = string.Format(objGlobal.GetString("restore_delete_msg_success"), x, aList.Count);
				MessageBox.Show(msg1, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				lsvFileList.Items.Clear();
				CreateDataSet();
			}						
			EnableControls();
		}

		private void lsvFileList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		/// <summary>
		/// Delete works on any number of selected rows; Restore needs exactly one.
		/// </summary>
		private void EnableControls()
		{
			btnDelete.Enabled = (lsvFileList.SelectedItems.Count > 0);
			btnRestore.Enabled = (lsvFileList.SelectedItems.Count == 1);
		}

		/// <summary>
		/// Written by CheckForDBMatch on a match; the overwrite paths read the backing field
		/// directly.
		/// </summary>
		public int TournamentID
		{
			set { m_TournamentID = value; }
			get { return m_TournamentID; }
		}

		/// <summary>
		/// Write-only; sets the guid that restoreOldBackup uses when overwriting.
		/// </summary>
		public string TournamentGuid
		{
			set { m_TournamentGuid = value; }
		}

		public string TournamentName
		{
			set { m_TournamentName = value; }
		}

	}
}
