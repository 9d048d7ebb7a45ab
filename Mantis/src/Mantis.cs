/*
 * Three modal dialogs and two list-item classes. ChangeSanctID receives a prefilled ID through the
 * public sanct_id field, enables OK only for a ten-character numeric entry, and returns the text
 * in the same field. DeleteTournaments lists completed tournaments that have a sanctioning ID and
 * shows those already marked SkipUpload as checked. On a confirmed save it writes SkipUpload or
 * Complete back through Globals.DBT for every listed row. EnterPlayerName shows the caller's
 * udenumber, collects first and last name plus a faction when the current tournament requires one,
 * and returns them in public fields; every form paints the same vertical gradient and takes its
 * captions from the mantislang resource set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;

namespace Mantis
{
	#region Dialogs

	#region ChangeSanctID

	public class ChangeSanctID : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtSanctID;
		private System.Windows.Forms.Label lblSanctID;
		private System.Windows.Forms.Label lblCaution;
		protected Globalize objGlobal;

		/// <summary>
		/// Set by the caller before ShowDialog to prefill the box; after OK it holds the entered
		/// text. On Cancel it keeps whatever the caller put in.
		/// </summary>
		public string sanct_id = "";
		private MantisButton btnOK;
		private MantisButton btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChangeSanctID()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManager MantisRM = new ResourceManager("Mantis.resources.mantislang", typeof(AddLocation).Assembly);
			// Kept in a field because captions are applied in Load, not here.
			objGlobal = new Globalize(MantisRM);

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChangeSanctID));
			this.txtSanctID = new System.Windows.Forms.TextBox();
			this.lblSanctID = new System.Windows.Forms.Label();
			this.btnOK = new MantisButton();
			this.btnCancel = new MantisButton();
			this.lblCaution = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtSanctID
			// 
			this.txtSanctID.Location = new System.Drawing.Point(176, 104);
			this.txtSanctID.MaxLength = 10;
			this.txtSanctID.Name = "txtSanctID";
			this.txtSanctID.Size = new System.Drawing.Size(128, 20);
			this.txtSanctID.TabIndex = 9;
			this.txtSanctID.Text = "";
			this.txtSanctID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSanctID_KeyUp);
			this.txtSanctID.TextChanged += new System.EventHandler(this.txtSanctID_TextChanged);
			// 
			// lblSanctID
			// 
			this.lblSanctID.BackColor = System.Drawing.Color.Transparent;
			this.lblSanctID.Location = new System.Drawing.Point(24, 94);
			this.lblSanctID.Name = "lblSanctID";
			this.lblSanctID.Size = new System.Drawing.Size(144, 40);
			this.lblSanctID.TabIndex = 10;
			this.lblSanctID.Text = "New Sanctioning ID";
			this.lblSanctID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(56, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(111, 32);
			this.btnOK.TabIndex = 14;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(184, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(111, 32);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cancel";
			// 
			// lblCaution
			// 
			this.lblCaution.BackColor = System.Drawing.Color.Transparent;
			this.lblCaution.Location = new System.Drawing.Point(24, 24);
			this.lblCaution.Name = "lblCaution";
			this.lblCaution.Size = new System.Drawing.Size(312, 48);
			this.lblCaution.TabIndex = 16;
			this.lblCaution.Text = "Caution";
			this.lblCaution.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ChangeSanctID
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(354, 208);
			this.Controls.Add(this.lblCaution);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblSanctID);
			this.Controls.Add(this.txtSanctID);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeSanctID";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ChangeSanctID";
			this.Load += new System.EventHandler(this.ChangeSanctID_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChangeSanctID_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void ChangeSanctID_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle gRect = this.DisplayRectangle;
			LinearGradientBrush gCBrush = new LinearGradientBrush(gRect,Globals.GRADIANT_COLOR_LIGHT,Globals.GRADIANT_COLOR_DARK,LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			// The gradient spans the display rectangle, so a resized form is filled from top to
			// bottom. The brush is created and disposed on every paint so none outlives the
			// Graphics call.
			g.FillRectangle(gCBrush, 0, 0, gRect.Width, gRect.Height);
			gCBrush.Dispose();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// ValidateInput has already confined the text to ten parseable characters, so the
			// caller can rely on that shape.
			sanct_id = this.txtSanctID.Text;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();				
		}

		private void txtSanctID_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			this.ValidateInput();		
		}

		private void txtSanctID_TextChanged(object sender, System.EventArgs e)
		{
			this.ValidateInput();
		}

		private void ChangeSanctID_Load(object sender, System.EventArgs e)
		{
			// Validating right after prefilling enables OK at once when the caller passed an ID
			// that is already valid; without it OK would stay disabled until the first key press.
			this.txtSanctID.Text = this.sanct_id;
			this.ValidateInput();

			this.lblSanctID.Text = objGlobal.GetString("set_sanct_id_lbl");
			this.lblCaution.Text = objGlobal.GetString("set_sanct_id_warning");
			this.btnOK.Text = objGlobal.GetString("penalty_btn_save");
			this.btnCancel.Text = objGlobal.GetString("slips_options_button_cancel");
			this.Text = objGlobal.GetString("tourn_setup_change_sanctioning_id_btn");
		}

		/// <summary>
		/// Enables OK only when the text parses as a 64-bit integer and is exactly ten characters
		/// long. For example, "1234567890" parses and has length 10, so OK is enabled; "12345"
		/// parses but is too short; "12a4567890" throws on parse. Empty text also throws, so OK
		/// stays disabled. MaxLength stops the user typing more than ten characters.
		/// </summary>
		private void ValidateInput()
		{		
			try
			{
				Convert.ToInt64(this.txtSanctID.Text);

				this.btnOK.Enabled = this.txtSanctID.Text.Length == 10;
			}
			catch (Exception)
			{
				// Any parse failure, whether format or overflow, lands here and disables OK.
				this.btnOK.Enabled = false;
			}
		}
	}

	#endregion ChangeSanctID

	#region DeleteTournaments

	
	public class DeleteTournaments : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckedListBox chkTournaments;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.CheckBox chkShowAll;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private MantisButton btnSave;
		private MantisButton btnCancel;

		public DeleteTournaments()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManager MantisRM = new ResourceManager("Mantis.resources.mantislang", typeof(AddLocation).Assembly);
			// A local instance is enough here because every caption is set once in the
			// constructor.
			Globalize objGlobal = new Globalize(MantisRM);


			this.lblMessage.Text = objGlobal.GetString("dialog_del_tourn_message");
			this.chkShowAll.Text = objGlobal.GetString("dialog_del_tourn_show_all");
			this.btnSave.Text = objGlobal.GetString("dialog_del_tourn_save");
			this.btnCancel.Text = objGlobal.GetString("dialog_del_tourn_cancel");
			this.Text = objGlobal.GetString("dialog_del_tourn_title");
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeleteTournaments));
			this.chkTournaments = new System.Windows.Forms.CheckedListBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.chkShowAll = new System.Windows.Forms.CheckBox();
			this.btnSave = new MantisButton();
			this.btnCancel = new MantisButton();
			this.SuspendLayout();
			// 
			// chkTournaments
			// 
			this.chkTournaments.Location = new System.Drawing.Point(16, 72);
			this.chkTournaments.Name = "chkTournaments";
			this.chkTournaments.Size = new System.Drawing.Size(272, 214);
			this.chkTournaments.TabIndex = 0;
			this.chkTournaments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkTournaments_ItemCheck);
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(272, 40);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "Checked Tournaments will not appear in the upload list of the Uplink dialog.";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// chkShowAll
			// 
			this.chkShowAll.BackColor = System.Drawing.Color.Transparent;
			this.chkShowAll.Location = new System.Drawing.Point(16, 296);
			this.chkShowAll.Name = "chkShowAll";
			this.chkShowAll.Size = new System.Drawing.Size(272, 40);
			this.chkShowAll.TabIndex = 2;
			this.chkShowAll.Text = "Show previously deleted tournaments";
			this.chkShowAll.Click += new System.EventHandler(this.chkShowAll_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSave.BackgroundImage")));
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(16, 360);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(128, 32);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(160, 360);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(128, 32);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			// 
			// DeleteTournaments
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 410);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.chkShowAll);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.chkTournaments);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DeleteTournaments";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "DeleteTournaments";
			this.Load += new System.EventHandler(this.DeleteTournaments_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DeleteTournaments_Paint);
			this.ResumeLayout(false);

		}
		#endregion


		private void DeleteTournaments_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle gRect = this.DisplayRectangle;
			LinearGradientBrush gCBrush = new LinearGradientBrush(gRect,Globals.GRADIANT_COLOR_LIGHT,Globals.GRADIANT_COLOR_DARK,LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(gCBrush, 0, 0, gRect.Width, gRect.Height);
			gCBrush.Dispose();
		}

		private void DeleteTournaments_Load(object sender, System.EventArgs e)
		{
			// The first load shows only Complete tournaments; the Show All box adds SkipUpload
			// ones.
			LoadTournaments(false);
		}
		
		private void LoadTournaments(bool include_deleted)
		{
			string selectString;
			// Both queries require a non-empty SanctionID and sort by TournamentDate, so the list
			// shows only sanctioned events in date order.
			if (include_deleted)
				//load complete and previously deleted tournaments sorted by date
				selectString = string.Format("select TournamentID, TournamentName, Progress from tournament where (Progress = '{0}' or Progress = '{1}') and SanctionID <> '' order by TournamentDate", "Complete", "SkipUpload");
			else
				//load complete tournaments sorted by date
				selectString = string.Format("select TournamentID, TournamentName, Progress from tournament where Progress = '{0}' and SanctionID <> '' order by TournamentDate", "Complete");
			// Cleared before the query, so a query that returns no rows leaves an empty list
			// rather than stale items.
			this.chkTournaments.Items.Clear();
			if (Globals.DBT.load_records(selectString) > 0)
			{
				object value = null;
				bool more = true;
				while (more)
				{
					// read_field fills value with the given default when the field has no value. A
					// missing ID therefore becomes "-1" and a missing name "(n/a)".
					Globals.DBT.read_field("TournamentID", ref value, "-1");
					string ID = value.ToString();
					Globals.DBT.read_field("TournamentName",ref value, "(n/a)");
					string Name = value.ToString();
					Globals.DBT.read_field("Progress", ref value,"Complete");
					string Progress = value.ToString();					
					// The check box mirrors the stored state: SkipUpload rows start checked and
					// Complete rows start unchecked.
					this.chkTournaments.Items.Add( 
						new ddItem(ID,Name), 
						(Progress == "SkipUpload" ? CheckState.Checked : CheckState.Unchecked));

					// The current record is read before advancing, because load_records returning
					// more than zero means a first record is already available.
					more = Globals.DBT.next_record();
				}
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			ResourceManager MantisRM = new ResourceManager("Mantis.resources.mantislang", typeof(AddLocation).Assembly);
			Globalize objGlobal = new Globalize(MantisRM);

			string strMessage=objGlobal.GetString("save_changes_prompt");
			string progress = "";
			// Choosing Cancel in the prompt leaves the dialog open with its checks unchanged.
			if (MessageBox.Show(strMessage, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
			{
				// Every listed row is written, not just the ones that changed. Unchecking a
				// SkipUpload row therefore restores it to Complete, while tournaments not in the
				// list are left untouched.
				for (int i = 0; i < this.chkTournaments.Items.Count; i++)
				{
					ddItem tournament = (ddItem)this.chkTournaments.Items[i];
					if (chkTournaments.GetItemCheckState(i) == CheckState.Checked)
					{
						progress = "SkipUpload";
					}
					else
					{
						progress = "Complete";
					}
					// Single quotes are doubled so the ID can sit inside the quoted SQL literal.
					string tournamentID = (tournament.DDValue ?? "").Replace("'", "''");
					string updateString = string.Format("Update Tournament set Progress = '{0}' where TournamentID = '{1}'",progress,tournamentID);
					Globals.DBT.process_SQL(updateString);
				}
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void chkTournaments_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Any check change enables Save, and nothing disables it again.
			this.btnSave.Enabled = true;
		}

		private void chkShowAll_Click(object sender, System.EventArgs e)
		{
			// The list is rebuilt from the database, so checks that have not been saved are
			// replaced by the stored states.
			LoadTournaments(this.chkShowAll.Checked);		
		}

	}

	#endregion DeleteTournaments

	#region Documents

	public class DocCategory
	{
		/// <summary>
		/// Shown to the user through ToString, while CategoryID carries the key.
		/// </summary>
		private string CategoryDesc;
		public string CategoryID;
		public DocCategory(string ID, string Desc)
		{
			this.CategoryID=ID;
			this.CategoryDesc=Desc;
		}
		/// <summary>
		/// List controls display items through ToString, so the description appears while the ID
		/// travels with the item.
		/// </summary>
		public override string ToString()
		{
			return this.CategoryDesc;
		}
	}

	public class Document
	{
		private string DocDesc;
		public string DocName;
		
		public Document(string Name,string Desc)
		{
			this.DocName=Name;
			this.DocDesc=Desc;
		}
		
		/// <summary>
		/// Returns the description for display; DocName stays available to whoever reads the
		/// selected item.
		/// </summary>
		public override string ToString()
		{
			return this.DocDesc;
		}
	}
	
	#endregion Documents

	#region EnterPlayerName

	/// <summary>
	/// This is a dialog that requests the First and Last name of a player based on an entered UDE number.
	/// </summary>
	public class EnterPlayerName : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblFirstname;
		private System.Windows.Forms.Label lblLastname;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtFirstname;
		private System.Windows.Forms.TextBox txtLastname;
		private System.Windows.Forms.Label lblFaction;
		private System.Windows.Forms.ComboBox ddlFaction;

		protected Globalize objGlobal;

		private MantisButton btnOK;
		private MantisButton btnCancel;

		/// <summary>
		/// Set by the caller before showing the dialog. It only fills the {0} placeholder of the
		/// message.
		/// </summary>
		public string udenumber="";
		public string firstname="";
		public string lastname="";
		/// <summary>
		/// Filled only when the faction list is visible; otherwise it keeps its initial or
		/// caller-set value.
		/// </summary>
		public string faction="";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
	
		public EnterPlayerName()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManager MantisRM = new ResourceManager("Mantis.resources.mantislang", typeof(AddLocation).Assembly);
			objGlobal = new Globalize(MantisRM);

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnterPlayerName));
			this.lblFirstname = new System.Windows.Forms.Label();
			this.lblLastname = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtFirstname = new System.Windows.Forms.TextBox();
			this.txtLastname = new System.Windows.Forms.TextBox();
			this.lblFaction = new System.Windows.Forms.Label();
			this.ddlFaction = new System.Windows.Forms.ComboBox();
			this.btnOK = new MantisButton();
			this.btnCancel = new MantisButton();
			this.SuspendLayout();
			// 
			// lblFirstname
			// 
			this.lblFirstname.BackColor = System.Drawing.Color.Transparent;
			this.lblFirstname.Location = new System.Drawing.Point(16, 64);
			this.lblFirstname.Name = "lblFirstname";
			this.lblFirstname.Size = new System.Drawing.Size(112, 23);
			this.lblFirstname.TabIndex = 2;
			this.lblFirstname.Text = "First name";
			this.lblFirstname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLastname
			// 
			this.lblLastname.BackColor = System.Drawing.Color.Transparent;
			this.lblLastname.Location = new System.Drawing.Point(16, 112);
			this.lblLastname.Name = "lblLastname";
			this.lblLastname.Size = new System.Drawing.Size(112, 23);
			this.lblLastname.TabIndex = 3;
			this.lblLastname.Text = "Last name";
			this.lblLastname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Location = new System.Drawing.Point(16, 16);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(368, 23);
			this.lblMessage.TabIndex = 4;
			this.lblMessage.Text = "Please enter a name for this UDE Number";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtFirstname
			// 
			this.txtFirstname.Location = new System.Drawing.Point(144, 64);
			this.txtFirstname.Name = "txtFirstname";
			this.txtFirstname.Size = new System.Drawing.Size(160, 20);
			this.txtFirstname.TabIndex = 5;
			this.txtFirstname.Text = "";
			this.txtFirstname.TextChanged += new System.EventHandler(this.txtFirstname_TextChanged);
			// 
			// txtLastname
			// 
			this.txtLastname.Location = new System.Drawing.Point(144, 112);
			this.txtLastname.Name = "txtLastname";
			this.txtLastname.Size = new System.Drawing.Size(160, 20);
			this.txtLastname.TabIndex = 6;
			this.txtLastname.Text = "";
			this.txtLastname.TextChanged += new System.EventHandler(this.txtLastname_TextChanged);
			// 
			// lblFaction
			// 
			this.lblFaction.BackColor = System.Drawing.Color.Transparent;
			this.lblFaction.Location = new System.Drawing.Point(32, 160);
			this.lblFaction.Name = "lblFaction";
			// 
			// ddlFaction
			// 
			this.ddlFaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlFaction.Location = new System.Drawing.Point(144, 160);
			this.ddlFaction.Name = "ddlFaction";
			this.ddlFaction.Size = new System.Drawing.Size(121, 21);
			this.ddlFaction.TabIndex = 8;
			this.ddlFaction.SelectedIndexChanged += new System.EventHandler(this.ddlFaction_SelectedIndexChanged);
			this.lblFaction.TabIndex = 7;
			this.lblFaction.Text = "Faction";
			this.lblFaction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Location = new System.Drawing.Point(104, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 40);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(224, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 40);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// EnterPlayerName
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(408, 295);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblFaction);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblLastname);
			this.Controls.Add(this.lblFirstname);
			this.Controls.Add(this.ddlFaction);
			this.Controls.Add(this.txtLastname);
			this.Controls.Add(this.txtFirstname);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EnterPlayerName";
			this.ShowInTaskbar = false;
			this.Text = "EnterPlayerName";
			this.Load += new System.EventHandler(this.EnterPlayerName_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.EnterPlayerName_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.firstname = this.txtFirstname.Text;
			this.lastname = this.txtLastname.Text;
			if (this.ddlFaction.Visible)
			{
				// The cast needs the faction data source to hold ddItem objects, and
				// EnableControls guarantees a selection at index 1 or higher before OK is enabled.
				ddItem dd = (ddItem)this.ddlFaction.SelectedItem;
				this.faction = dd.DDValue;
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void EnterPlayerName_Load(object sender, System.EventArgs e)
		{
			//load up resources
			this.Text = objGlobal.GetString("dialog_enter_player_name_title");
			this.lblMessage.Text = string.Format(objGlobal.GetString("dialog_enter_player_name_message"),this.udenumber);
			this.btnOK.Text = objGlobal.GetString("tab3_btn_ok");
			this.btnCancel.Text = objGlobal.GetString("tourn_setup_btn_cancel");

			// The faction row is shown only when a tournament is current and it requires factions.
			// Otherwise both the label and the list are hidden, and EnableControls ignores the
			// list.
			if ((Globals.CurTournament != null) && Globals.CurTournament.RequiresFactions)
			{
				this.ddlFaction.Visible = true;
				this.lblFaction.Visible = true;
				Data dal = new Data();
				// The entries come from GetFactionList for the tournament's game. EnableControls
				// treats index 0 as no choice, so the first entry cannot satisfy the check.
				this.ddlFaction.DataSource = dal.GetFactionList(Globals.CurTournament.Game,true);
			}
			else
			{
				this.ddlFaction.Visible = false;
				this.lblFaction.Visible = false;
			}
			// Run once after the faction list is set up, so OK starts in the right state before
			// any typing.
			this.EnableControls();
		}

		private void EnterPlayerName_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle gRect = this.DisplayRectangle;
			LinearGradientBrush gCBrush = new LinearGradientBrush(gRect,Globals.GRADIANT_COLOR_LIGHT,Globals.GRADIANT_COLOR_DARK,LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(gCBrush, 0, 0, gRect.Width, gRect.Height);
			gCBrush.Dispose();
		}

		/// <summary>
		/// OK needs both names to be non-empty and, when factions are shown, a selected index above
		/// 0. For example, with factions visible, names "Ann" and "Lee" and index 0, OK stays
		/// disabled; picking index 2 enables it.
		/// </summary>
		private void EnableControls()
		{
			this.btnOK.Enabled = ((this.txtFirstname.Text.Length > 0) 
				&& (this.txtLastname.Text.Length > 0) 
				&& (!this.ddlFaction.Visible || this.ddlFaction.SelectedIndex > 0));
		}

		private void ddlFaction_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void txtLastname_TextChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void txtFirstname_TextChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

	}

	#endregion EnterPlayerName

	#endregion Dialogs

}
