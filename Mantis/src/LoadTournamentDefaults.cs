/*
 * Dialog for choosing the game whose tournament defaults to load. On Load it labels the controls
 * from the language resources and fills ddlGames from Data.GetGameList, with a select-a-game entry
 * at index 0. The Load button stays disabled until a real game is chosen, then returns
 * DialogResult.OK; the cancel button returns Cancel. ddlGames is public, so the caller can read
 * the chosen game's ID from SelectedValue after OK.
 */
namespace Mantis
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;
	using DBTools;

	/// <summary>
	/// Summary description for LoadTournamentDefaults.
	/// </summary>
	public class LoadTournamentDefaults : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblGames;
		protected Globalize objGlobal;
		public System.Windows.Forms.ComboBox ddlGames;
		private Mantis.MantisButton btnLoad;
		private Mantis.MantisButton btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LoadTournamentDefaults()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoadTournamentDefaults));
			this.lblGames = new System.Windows.Forms.Label();
			this.ddlGames = new System.Windows.Forms.ComboBox();
			this.btnLoad = new Mantis.MantisButton();
			this.btnCancel = new Mantis.MantisButton();
			this.SuspendLayout();
			// 
			// lblGames
			// 
			this.lblGames.BackColor = System.Drawing.Color.Transparent;
			this.lblGames.Location = new System.Drawing.Point(40, 32);
			this.lblGames.Name = "lblGames";
			this.lblGames.TabIndex = 0;
			this.lblGames.Text = "Games";
			this.lblGames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ddlGames
			// 
			this.ddlGames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlGames.Location = new System.Drawing.Point(160, 32);
			this.ddlGames.Name = "ddlGames";
			this.ddlGames.Size = new System.Drawing.Size(168, 21);
			this.ddlGames.TabIndex = 1;
			this.ddlGames.SelectedIndexChanged += new System.EventHandler(this.ddlGames_SelectedIndexChanged);
			// 
			// btnLoad
			// 
			this.btnLoad.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLoad.BackgroundImage")));
			this.btnLoad.Enabled = false;
			this.btnLoad.Location = new System.Drawing.Point(80, 80);
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Size = new System.Drawing.Size(96, 40);
			this.btnLoad.TabIndex = 3;
			this.btnLoad.Text = "Load";
			this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 40);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// LoadTournamentDefaults
			// 
			this.AcceptButton = this.btnLoad;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 165);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnLoad);
			this.Controls.Add(this.ddlGames);
			this.Controls.Add(this.lblGames);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LoadTournamentDefaults";
			this.ShowInTaskbar = false;
			this.Text = "LoadTournamentDefaults";
			this.Load += new System.EventHandler(this.LoadTournamentDefaults_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LoadTournamentDefaults_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void LoadTournamentDefaults_Load(object sender, System.EventArgs e)
		{			
			// select language resources
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(TournamentSetupForm).Assembly);
			objGlobal = new Globalize(manLang);

			lblGames.Text = objGlobal.GetString("tourn_setup_txt_game");
			btnLoad.Text = objGlobal.GetString("slips_options_button_ok");
			btnCancel.Text = objGlobal.GetString("slips_options_button_cancel");

			Data objData = new Data();
			ArrayList objList = objData.GetGameList();
			// The placeholder is inserted after loading so it always sits at index 0 with an empty
			// value; ddlGames_SelectedIndexChanged relies on that position.
			objList.Insert(0, new ddItem("", objGlobal.GetString("tourn_setup_selectgame")));
			ddlGames.DataSource = objList;
			// These name the ddItem properties: DDText is shown and DDValue is returned as
			// SelectedValue.
			ddlGames.DisplayMember = "DDText";
			ddlGames.ValueMember = "DDValue";
		}

		private void LoadTournamentDefaults_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rc = this.DisplayRectangle;
			LinearGradientBrush brush = new LinearGradientBrush(rc, Mantis.Globals.GRADIANT_COLOR_LIGHT, Mantis.Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(brush, 0, 0, rc.Width, rc.Height);
			brush.Dispose();
		}

		private void ddlGames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// enable Ok button if not "Select a game..."
			if (ddlGames.SelectedIndex <= 0)
			{
				btnLoad.Enabled = false;
			}
			else
			{
				btnLoad.Enabled = true;
			}
		}

		private void btnLoad_Click(object sender, System.EventArgs e)
		{
			// On a modal form, setting DialogResult already ends the dialog with OK; Close follows
			// it.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
