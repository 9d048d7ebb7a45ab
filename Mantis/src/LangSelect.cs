/*
 * Dialog that lists the active rows of the Languages table and lets the user pick one.
 * SetLangResources labels the controls. LoadLanguages binds the combo box and preselects the
 * language whose hex code is stored in the registry value Mantis/Config/Language. The combo shows
 * the Lang column and carries HexValue as its value. Select builds a Globalize from the chosen hex
 * code and closes; Close only closes. The form paints its own gradient background.
 */
namespace Mantis
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Data;
	using System.Data.OleDb;
	using System.Text;

	/// <summary>
	/// Summary description for LangSelect.
	/// </summary>
	public class LangSelect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMaintxt;
		private MantisButton btnClose;
		private MantisButton btnSelect;
		private System.Windows.Forms.ComboBox ddlLanguages;

		/// <summary>
		/// Holds whichever Globalize was built last by SetLangResources, LoadLanguages or
		/// btnSelect_Click.
		/// </summary>
		protected Globalize objGlobal;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public LangSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// With UserPaint and AllPaintingInWmPaint, all drawing goes through the Paint handler
			// into a double buffer, which keeps the gradient from flickering on redraw.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		public void SetLangResources(bool blnEnglish)
		{
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(LangSelect).Assembly);
			// When blnEnglish is true, the fixed code "0409" is passed instead of using the
			// one-argument constructor.
			if (blnEnglish)
			{
				objGlobal = new Globalize(manLang, "0409");			
			}
			else
			{
				objGlobal = new Globalize(manLang);
			}

			lblMaintxt.Text = objGlobal.GetString("language_txt_main");
			this.Text = objGlobal.GetString("language_win_title");
			btnClose.Text = objGlobal.GetString("language_close");
			btnSelect.Text = objGlobal.GetString("language_select");
			
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		public void LoadLanguages()
		{
			OleDbConnection objConn = null;
			string strConn = Globals.GetDBConnectionString();
			try
			{
				StringBuilder strSQL = new StringBuilder();
				strSQL.Append(" SELECT lang.[HexValue],lang.[Culture],lang.[Lang]");
				strSQL.Append(" FROM Languages lang");
				strSQL.Append(" WHERE lang.[Active] = 1");
				// Ordering by LanguageID keeps the list in table order rather than alphabetical
				// order.
				strSQL.Append(" ORDER BY lang.LanguageID");

				objConn = new OleDbConnection(strConn);
				OleDbDataAdapter objCmd = new OleDbDataAdapter(strSQL.ToString(), objConn);
				objConn.Open();
				DataSet objDataSet = new DataSet();
				objCmd.Fill(objDataSet, "Languages");
				// SelectedValue then returns HexValue, which btnSelect_Click passes on, while the
				// user sees Lang.
				ddlLanguages.DataSource = objDataSet.Tables[0];
				ddlLanguages.DisplayMember = "Lang";
				ddlLanguages.ValueMember = "HexValue";

				// now select last language
				objGlobal = new Globalize();
				// The registry holds the hex code, but FindString matches display text, so the
				// code is first mapped back to its Lang name.
				string strLang = objGlobal.GetRegistryKey("Mantis","Config","Language");
				StringBuilder strQuery = new StringBuilder();
				try
				{
					strQuery.Append(" SELECT Lang ");
					strQuery.Append(" FROM Languages ");
					strQuery.Append(" WHERE HexValue = '" + strLang.Replace("'", "''") + "'");

					Globals.DBT.load_records(strQuery.ToString());
					object objRecVal = null;
					Globals.DBT.read_field("Lang", ref objRecVal, "");
					strLang = objRecVal.ToString();
					// FindString is a prefix match on display text and returns -1 when nothing
					// matches, in which case the current selection is kept.
					int intPos = ddlLanguages.FindString(strLang.ToString()); 
					if (intPos >= 0)
						ddlLanguages.SelectedIndex = intPos;  
					Globals.DBT.CloseRecordSet();
				}
				catch
				{
					// do nothing
				}

			}
			catch (OleDbException oleDbException)
			{
				// Error opening connection!
				string strError = string.Format("{0} {1}", objGlobal.GetString("language_db_error"), oleDbException.Message.ToString());
				MessageBox.Show(this, strError, this.Text);
			}
			finally
			{
				objConn.Close();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LangSelect));
			this.lblMaintxt = new System.Windows.Forms.Label();
			this.btnClose = new Mantis.MantisButton();
			this.btnSelect = new Mantis.MantisButton();
			this.ddlLanguages = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblMaintxt
			// 
			this.lblMaintxt.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.lblMaintxt.BackColor = System.Drawing.Color.Transparent;
			this.lblMaintxt.Location = new System.Drawing.Point(24, 16);
			this.lblMaintxt.Name = "lblMaintxt";
			this.lblMaintxt.Size = new System.Drawing.Size(240, 40);
			this.lblMaintxt.TabIndex = 0;
			this.lblMaintxt.Text = "label1";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(168, 152);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.btnSelect.BackColor = System.Drawing.SystemColors.Control;
			this.btnSelect.Location = new System.Drawing.Point(56, 152);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "Select";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// ddlLanguages
			// 
			this.ddlLanguages.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right));
			this.ddlLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ddlLanguages.Location = new System.Drawing.Point(56, 80);
			this.ddlLanguages.Name = "ddlLanguages";
			this.ddlLanguages.Size = new System.Drawing.Size(176, 21);
			this.ddlLanguages.TabIndex = 2;
			this.ddlLanguages.SelectedIndexChanged += new System.EventHandler(this.ddlLanguages_SelectedIndexChanged);
			// 
			// LangSelect
			// 
			this.AcceptButton = this.btnSelect;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(288, 222);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.ddlLanguages);
			this.Controls.Add(this.lblMaintxt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LangSelect";
			this.ShowInTaskbar = false;
			this.Text = "LangSelect";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LangSelect_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// get selected language
			string strLang = this.ddlLanguages.SelectedValue.ToString();
			System.Resources.ResourceManager manLang = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(LangSelect).Assembly);
			objGlobal = new Globalize(manLang, strLang);
			this.Close();
		}

		private void ddlLanguages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void LangSelect_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle rc = this.DisplayRectangle;
			// Vertical light-to-dark gradient over the display rectangle; a new brush is made and
			// disposed on every paint.
			LinearGradientBrush brush = new LinearGradientBrush(rc, Mantis.Globals.GRADIANT_COLOR_LIGHT, Mantis.Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(brush, 0, 0, rc.Width, rc.Height);
			brush.Dispose();
		}
	}
}
