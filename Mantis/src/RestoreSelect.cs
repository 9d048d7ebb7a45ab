/*
 * Lets the organizer pick among stored tournaments whose name and date exactly match the ones set
 * by the caller. The caller sets TournamentName and TournamentDate, calls setupForm, then shows
 * the dialog. loadData queries the tournament database into a DataView, and PopulateListView turns
 * each row into a list item. The button handlers record the choice in fields that the caller reads
 * after the dialog closes, through ButtonResult, TournamentID and TournamentGuid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Resources;
using System.Reflection;
using System.Text;

namespace Mantis
{
	public class RestoreSelect : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.ListView lsvTounaments;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private MantisButton btnOverwrite;
		private MantisButton btnNew;
		private MantisButton btnCancel;
		private System.Windows.Forms.Label lblInstructions;
		#endregion
		
		#region Data Elements 

		protected Globalize objGlobal;
        private DataView dv;
        private DataSet ds = new DataSet();
        /// <summary>
        /// Set by Overwrite from the selected item or by the caller through the setter; New leaves
        /// it as it was.
        /// </summary>
        private int m_TournamentID;
         private string m_TournamentName;
        private string m_TournamentDate;
        /// <summary>
        /// Holds "Overwrite" or "New", and stays null when the dialog closes any other way.
        /// </summary>
        private string m_BtnClicked = null;
        private string m_TournamentGuid = null;

	

		#endregion

		#region Designer Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public RestoreSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Strings come from the main form assembly's language resources, so objGlobal must
			// exist before GlobalizeForm runs.
			ResourceManager objResourceManager =new ResourceManager("Mantis.resources.mantislang",
				typeof(MantisMainForm).Assembly );		
			objGlobal = new Globalize( objResourceManager );
			GlobalizeForm();

            // ResizeRedraw repaints the whole form on resize so the painted gradient stretches,
            // and double buffering avoids flicker while it does.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

		}

        #endregion

		#region Resource Constructor



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Event Handlers
		private void loadData()
		{
			String dbFile = Globals.GetPath(Globals.CONST.PathObject.MantisDatabase);
			String strConn = Globals.GetDBConnectionString(dbFile,Security.DB_PASSWORD);

			//load main tournament
            StringBuilder sb = new StringBuilder();

            sb.Append("SELECT TournamentID, TournamentName, TournamentGuid, ActiveRound, Status, Game,");
							sb.Append(" Format, OrganizerID, TournamentDate, SanctionFlag, SanctionID");
						sb.Append(" FROM Tournament");
						// Doubling single quotes keeps a quote in the name from ending the SQL
						// literal; a null name throws here, so TournamentName must be set before
						// setupForm.
						sb.Append(" WHERE TournamentName = '"+m_TournamentName.Replace("'", "''")+"' AND ");
						sb.Append("TournamentDate = '"+(m_TournamentDate == null ? null : m_TournamentDate.Replace("'", "''"))+"'");

			string strSQL = sb.ToString();

			OleDbConnection objConn = new OleDbConnection(strConn);
		
			OleDbDataAdapter objCmd	= new OleDbDataAdapter();

			objCmd.SelectCommand = new OleDbCommand(strSQL,objConn);

			DataSet ds = new DataSet();
			try
			{
				objConn.Open();
				objCmd.Fill(ds);
			}
			finally
			{
				if(objConn.State.ToString() == "Open")
				{
					objConn.Close();
				}
				objCmd.SelectCommand.Dispose();
				objConn.Dispose();
			}

			// dv holds every row whose name and date match exactly, and PopulateListView reads it,
			// so loadData must run first.
			dv  = new DataView(ds.Tables[0]);
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// Populate the list view
		/// </summary>
		private void PopulateListView()
		{
			int ctr = dv.Count;
			DataRow dr;
			String formatDate = "{0:MM/dd/yyyy}";

			for(int i=0; i < ctr; i++)
			{
				dr = dv[i].Row;
				lsvTounaments.Items.Add(dr["TournamentName"].ToString());
				// Only the first two subitems have columns; ID and guid sit in hidden subitems 2
				// and 3 so btnOverwrite_Click can read them back.
				lsvTounaments.Items[i].SubItems.Add(String.Format(formatDate,dr["TournamentDate"]));
				lsvTounaments.Items[i].SubItems.Add(dr["TournamentID"].ToString());
				lsvTounaments.Items[i].SubItems.Add(dr["TournamentGuid"].ToString());

			}
			// A width of -2 sizes the date column to its header, and since it is the last column
			// it also fills the remaining list width.
			lsvTounaments.Columns[1].Width = -2;
		}

		/// <summary>
		/// Method to setup form variables
		/// </summary>
		public void setupForm()
		{
			// Rows must be loaded into dv before the list can be filled from it.
			loadData();
			PopulateListView();
		}

		
		
		#endregion

		#region Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RestoreSelect));
			this.lsvTounaments = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnOverwrite = new Mantis.MantisButton();
			this.btnNew = new Mantis.MantisButton();
			this.btnCancel = new Mantis.MantisButton();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lsvTounaments
			// 
			this.lsvTounaments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lsvTounaments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeader1,
																							 this.columnHeader2});
			this.lsvTounaments.FullRowSelect = true;
			this.lsvTounaments.GridLines = true;
			this.lsvTounaments.Location = new System.Drawing.Point(16, 48);
			this.lsvTounaments.MultiSelect = false;
			this.lsvTounaments.Name = "lsvTounaments";
			this.lsvTounaments.Size = new System.Drawing.Size(304, 232);
			this.lsvTounaments.TabIndex = 0;
			this.lsvTounaments.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "columnHeader1";
			this.columnHeader1.Width = 225;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "columnHeader2";
			this.columnHeader2.Width = 75;
			// 
			// btnOverwrite
			// 
			this.btnOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOverwrite.BackColor = System.Drawing.SystemColors.Control;
			this.btnOverwrite.Location = new System.Drawing.Point(336, 72);
			this.btnOverwrite.Name = "btnOverwrite";
			this.btnOverwrite.TabIndex = 1;
			this.btnOverwrite.Text = "btnOverwrite";
			this.btnOverwrite.Click += new System.EventHandler(this.btnOverwrite_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNew.BackColor = System.Drawing.SystemColors.Control;
			this.btnNew.Location = new System.Drawing.Point(336, 120);
			this.btnNew.Name = "btnNew";
			this.btnNew.TabIndex = 2;
			this.btnNew.Text = "btnNew";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(336, 168);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblInstructions
			// 
			this.lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.lblInstructions.BackColor = System.Drawing.Color.Transparent;
			this.lblInstructions.Location = new System.Drawing.Point(16, 16);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(304, 32);
			this.lblInstructions.TabIndex = 4;
			this.lblInstructions.Text = "lblInstructions";
			// 
			// RestoreSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(426, 311);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnOverwrite);
			this.Controls.Add(this.lsvTounaments);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(432, 336);
			this.Name = "RestoreSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "RestoreSelect";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RestoreSelect_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Globalize the form
		/// </summary>
		private void GlobalizeForm()
		{
			columnHeader1.Text = objGlobal.GetString("restore_colhd_matchingname");
			columnHeader2.Text = objGlobal.GetString("restore_colhd_date");
			this.btnOverwrite.Text = objGlobal.GetString("restore_btn_overwrite");
			this.btnNew.Text = objGlobal.GetString("restore_btn_new");
			this.btnCancel.Text = objGlobal.GetString("restore_btn_cancel");
			this.lblInstructions.Text = objGlobal.GetString("restore_lbl_overwrite_instructions");
			this.Text = objGlobal.GetString("restore_lbl_select_tournament");
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel carries DialogResult.Cancel, so ShowDialog returns Cancel and ButtonResult
			// stays null.
			this.Close();
		}

		private void btnOverwrite_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so the count is one or zero; with zero a message asks for a
			// choice and the dialog stays open.
			if(lsvTounaments.SelectedItems.Count == 1)
			{
                DialogResult = DialogResult.OK;
				m_BtnClicked = "Overwrite";
				m_TournamentID = Utility.ConvertToInt(lsvTounaments.SelectedItems[0].SubItems[2].Text);
				// The stored text is wrapped in braces, so "abc" is reported as "{abc}".
				m_TournamentGuid = "{" + lsvTounaments.SelectedItems[0].SubItems[3].Text + "}";
				this.Close();
			}
			else
			{
				string msg = objGlobal.GetString("restore_msg_select_tournament");
				string title = objGlobal.GetString("restore_lbl_select_tournament");
				MessageBox.Show(msg,title,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
            // New reports OK without needing a selection, so TournamentID keeps its prior value
            // and TournamentGuid stays null.
            DialogResult = DialogResult.OK;
			m_BtnClicked = "New";
			this.Close();
		}

		public int TournamentID
		{
			get {return m_TournamentID;}
			set {m_TournamentID = value;}
		}
		public string TournamentGuid
		{
			get {return m_TournamentGuid;}
		}
		public string ButtonResult
		{
			get {return m_BtnClicked;}
		}
		public string TournamentName
		{
			set {m_TournamentName = value;}
		}
		public string TournamentDate
		{
			set {m_TournamentDate = value;}
		}

		private void RestoreSelect_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            Rectangle rect = DisplayRectangle;
            // A fresh vertical light-to-dark brush is built for each paint to match the current
            // size, and it is disposed at the end of that paint.
            System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            Graphics g = e.Graphics;
            g.FillRectangle(brush, 0, 0, rect.Width,rect.Height);
            brush.Dispose();
		}
	}
}
