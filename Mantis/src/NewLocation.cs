/*
 * Collects a new venue's name, address, city, state and postal code, and saves it when required
 * fields are filled. Load sets localized captions and fills the country list. Selecting index 0
 * there raises the country change handler, which shows either a free-text state box or a state
 * list loaded for that country. The Create button checks fields in order, copies trimmed values
 * into loc, saves it and closes with OK. Both queries share Globals.DBT: load a record set, read
 * rows one by one, then close it.
 */
using DBTools;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Windows.Forms;

namespace Mantis
{
	public class NewLocation : Form
	{
		private MantisButton btnAddLocation;
		private MantisButton btnCancelAdd;
		private ComboBox cboCountryList;
		private ComboBox cboStateList;
		private Label lblAddress1;
		private Label lblAddress2;
		private Label lblCity;
		private Label lblCountry;
		private Label lblLocationName;
		private Label lblState;
		private Label lblZip;
		private TextBox txtAddress1;
		private TextBox txtAddress2;
		private TextBox txtCity;
		private TextBox txtLocationName;
		private TextBox txtState;
		private TextBox txtZip;
		/// <summary>
		/// Filled and saved by the Create button, so a caller can read it after the dialog returns
		/// OK.
		/// </summary>
		public LocationInfo loc = new LocationInfo();
		private Container components = null;

		/// <summary>
		/// Built in the constructor after InitializeComponent, so Load can use it to look up
		/// captions by key.
		/// </summary>
		protected Globalize objGlobal;

		public NewLocation()
		{
			InitializeComponent();
			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang",
				typeof(AddLocation).Assembly);
			objGlobal = new Globalize(rm);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NewLocation));
			this.btnCancelAdd = new Mantis.MantisButton();
			this.txtAddress2 = new System.Windows.Forms.TextBox();
			this.lblAddress2 = new System.Windows.Forms.Label();
			this.txtAddress1 = new System.Windows.Forms.TextBox();
			this.lblAddress1 = new System.Windows.Forms.Label();
			this.txtLocationName = new System.Windows.Forms.TextBox();
			this.lblLocationName = new System.Windows.Forms.Label();
			this.cboStateList = new System.Windows.Forms.ComboBox();
			this.cboCountryList = new System.Windows.Forms.ComboBox();
			this.btnAddLocation = new Mantis.MantisButton();
			this.txtState = new System.Windows.Forms.TextBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.txtZip = new System.Windows.Forms.TextBox();
			this.lblZip = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnCancelAdd
			// 
			this.btnCancelAdd.BackColor = System.Drawing.Color.Transparent;
			this.btnCancelAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancelAdd.BackgroundImage")));
			this.btnCancelAdd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelAdd.Location = new System.Drawing.Point(264, 312);
			this.btnCancelAdd.Name = "btnCancelAdd";
			this.btnCancelAdd.Size = new System.Drawing.Size(136, 23);
			this.btnCancelAdd.TabIndex = 19;
			this.btnCancelAdd.Text = "Cancel";
			// 
			// txtAddress2
			// 
			this.txtAddress2.Location = new System.Drawing.Point(184, 144);
			this.txtAddress2.MaxLength = 50;
			this.txtAddress2.Name = "txtAddress2";
			this.txtAddress2.Size = new System.Drawing.Size(240, 20);
			this.txtAddress2.TabIndex = 7;
			this.txtAddress2.Text = "";
			// 
			// lblAddress2
			// 
			this.lblAddress2.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress2.Location = new System.Drawing.Point(32, 144);
			this.lblAddress2.Name = "lblAddress2";
			this.lblAddress2.Size = new System.Drawing.Size(136, 16);
			this.lblAddress2.TabIndex = 6;
			this.lblAddress2.Text = "Address2";
			this.lblAddress2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtAddress1
			// 
			this.txtAddress1.Location = new System.Drawing.Point(184, 104);
			this.txtAddress1.MaxLength = 50;
			this.txtAddress1.Name = "txtAddress1";
			this.txtAddress1.Size = new System.Drawing.Size(240, 20);
			this.txtAddress1.TabIndex = 5;
			this.txtAddress1.Text = "";
			// 
			// lblAddress1
			// 
			this.lblAddress1.BackColor = System.Drawing.Color.Transparent;
			this.lblAddress1.Location = new System.Drawing.Point(32, 104);
			this.lblAddress1.Name = "lblAddress1";
			this.lblAddress1.Size = new System.Drawing.Size(136, 16);
			this.lblAddress1.TabIndex = 4;
			this.lblAddress1.Text = "Address1";
			this.lblAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtLocationName
			// 
			this.txtLocationName.Location = new System.Drawing.Point(184, 24);
			this.txtLocationName.MaxLength = 50;
			this.txtLocationName.Name = "txtLocationName";
			this.txtLocationName.Size = new System.Drawing.Size(240, 20);
			this.txtLocationName.TabIndex = 1;
			this.txtLocationName.Text = "";
			// 
			// lblLocationName
			// 
			this.lblLocationName.BackColor = System.Drawing.Color.Transparent;
			this.lblLocationName.Location = new System.Drawing.Point(32, 24);
			this.lblLocationName.Name = "lblLocationName";
			this.lblLocationName.Size = new System.Drawing.Size(136, 16);
			this.lblLocationName.TabIndex = 0;
			this.lblLocationName.Text = "Location Name";
			this.lblLocationName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cboStateList
			// 
			this.cboStateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStateList.Location = new System.Drawing.Point(184, 224);
			this.cboStateList.Name = "cboStateList";
			this.cboStateList.Size = new System.Drawing.Size(192, 21);
			this.cboStateList.TabIndex = 9;
			// 
			// cboCountryList
			// 
			this.cboCountryList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountryList.Location = new System.Drawing.Point(184, 64);
			this.cboCountryList.Name = "cboCountryList";
			this.cboCountryList.Size = new System.Drawing.Size(184, 21);
			this.cboCountryList.TabIndex = 3;
			this.cboCountryList.SelectedIndexChanged += new System.EventHandler(this.cboCountryList_SelectedIndexChanged);
			// 
			// btnAddLocation
			// 
			this.btnAddLocation.BackColor = System.Drawing.Color.Transparent;
			this.btnAddLocation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddLocation.BackgroundImage")));
			this.btnAddLocation.Location = new System.Drawing.Point(104, 312);
			this.btnAddLocation.Name = "btnAddLocation";
			this.btnAddLocation.Size = new System.Drawing.Size(140, 23);
			this.btnAddLocation.TabIndex = 18;
			this.btnAddLocation.Text = "Create Location";
			this.btnAddLocation.Click += new System.EventHandler(this.btnAddLocation_Click);
			// 
			// txtState
			// 
			this.txtState.Location = new System.Drawing.Point(184, 224);
			this.txtState.MaxLength = 50;
			this.txtState.Name = "txtState";
			this.txtState.Size = new System.Drawing.Size(192, 20);
			this.txtState.TabIndex = 11;
			this.txtState.Text = "";
			// 
			// lblCountry
			// 
			this.lblCountry.BackColor = System.Drawing.Color.Transparent;
			this.lblCountry.Location = new System.Drawing.Point(32, 64);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(136, 16);
			this.lblCountry.TabIndex = 2;
			this.lblCountry.Text = "Country";
			this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtZip
			// 
			this.txtZip.Location = new System.Drawing.Point(184, 264);
			this.txtZip.MaxLength = 8;
			this.txtZip.Name = "txtZip";
			this.txtZip.TabIndex = 13;
			this.txtZip.Text = "";
			// 
			// lblZip
			// 
			this.lblZip.BackColor = System.Drawing.Color.Transparent;
			this.lblZip.Location = new System.Drawing.Point(32, 264);
			this.lblZip.Name = "lblZip";
			this.lblZip.Size = new System.Drawing.Size(136, 16);
			this.lblZip.TabIndex = 12;
			this.lblZip.Text = "Zip";
			this.lblZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblState
			// 
			this.lblState.BackColor = System.Drawing.Color.Transparent;
			this.lblState.Location = new System.Drawing.Point(32, 224);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(136, 16);
			this.lblState.TabIndex = 10;
			this.lblState.Text = "State";
			this.lblState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(184, 184);
			this.txtCity.MaxLength = 50;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(192, 20);
			this.txtCity.TabIndex = 9;
			this.txtCity.Text = "";
			// 
			// lblCity
			// 
			this.lblCity.BackColor = System.Drawing.Color.Transparent;
			this.lblCity.Location = new System.Drawing.Point(32, 184);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(136, 16);
			this.lblCity.TabIndex = 8;
			this.lblCity.Text = "City";
			this.lblCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NewLocation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancelAdd;
			this.ClientSize = new System.Drawing.Size(512, 358);
			this.Controls.Add(this.txtAddress1);
			this.Controls.Add(this.txtAddress2);
			this.Controls.Add(this.txtLocationName);
			this.Controls.Add(this.txtZip);
			this.Controls.Add(this.txtCity);
			this.Controls.Add(this.txtState);
			this.Controls.Add(this.cboCountryList);
			this.Controls.Add(this.lblLocationName);
			this.Controls.Add(this.cboStateList);
			this.Controls.Add(this.lblAddress1);
			this.Controls.Add(this.lblCountry);
			this.Controls.Add(this.lblAddress2);
			this.Controls.Add(this.btnCancelAdd);
			this.Controls.Add(this.lblCity);
			this.Controls.Add(this.btnAddLocation);
			this.Controls.Add(this.lblZip);
			this.Controls.Add(this.lblState);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewLocation";
			this.ShowInTaskbar = false;
			this.Text = "NewLocation";
			this.Load += new System.EventHandler(this.NewLocation_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.NewLocation_Paint);
			this.ResumeLayout(false);
		}

		private void NewLocation_Load(object sender, System.EventArgs e)
		{
			btnAddLocation.Text = objGlobal.GetString("restore_create");
			btnCancelAdd.Text = objGlobal.GetString("manual_pair_btn_cancel");
			this.Text= objGlobal.GetString("tourn_setup_btn_newlocation");
			// Selecting the first country inside PopulateDropDown raises
			// cboCountryList_SelectedIndexChanged, so the state controls are set before the form
			// appears.
			PopulateDropDown(cboCountryList);
			lblAddress1.Text = objGlobal.GetString("location_address1");
			lblAddress2.Text = objGlobal.GetString("location_address2");
			lblCity.Text = objGlobal.GetString("location_city");
			lblCountry.Text = objGlobal.GetString("location_country");
			lblLocationName.Text = objGlobal.GetString("location_name");
			lblState.Text = objGlobal.GetString("location_state");
			lblZip.Text = objGlobal.GetString("location_zip");
		}

		private void PopulateDropDown(ComboBox ddlCountry)
		{
			string sql;
			bool recordsAvailable;
			object columnValue = null;

			sql = "SELECT CountryName From Country ORDER BY CountryName";
			ddlCountry.Items.Clear();			
			// United States and Canada always come first, ahead of the table rows sorted by name,
			// which makes United States the default selection.
			ddlCountry.Items.Add("United States");
			ddlCountry.Items.Add("Canada");
			recordsAvailable = (Globals.DBT.load_records(sql) > 0);
			// load_records returns the row count; each pass reads the current row, then
			// next_record advances until it returns false.
			while (recordsAvailable)
			{
				Globals.DBT.read_field("CountryName", ref columnValue, "");
				ddlCountry.Items.Add(columnValue.ToString());
				recordsAvailable = Globals.DBT.next_record();
			}
			// Closed before the selection below, because that selection runs a second query on the
			// same Globals.DBT.
			Globals.DBT.CloseRecordSet();
			ddlCountry.SelectedIndex = 0;
		}

		private void NewLocation_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Fills the client area with a top-to-bottom light-to-dark gradient on each paint; the
			// brush is disposed afterwards.
			Rectangle gradient_rectangle = this.DisplayRectangle;
			LinearGradientBrush gradient_brush =
				new LinearGradientBrush(gradient_rectangle,
				Globals.GRADIANT_COLOR_LIGHT,
				Globals.GRADIANT_COLOR_DARK,
				LinearGradientMode.Vertical);
			Graphics graphics = e.Graphics;
			graphics.FillRectangle(gradient_brush, 0, 0, gradient_rectangle.Width, gradient_rectangle.Height);
			gradient_brush.Dispose();
		}

		private void btnAddLocation_Click(object sender, System.EventArgs e)
		{	
			// Checks run top to bottom; the first empty required field gets focus and nothing is
			// saved.
			if (txtLocationName.Text == "")
			{
				txtLocationName.Focus();
				return;
			}

			if (txtAddress1.Text == "")
			{
				txtAddress1.Focus();
				return;
			}

			if (txtCity.Text == "")
			{
				txtCity.Focus();
				return;
			}

			// State text is required only when the free-text box is shown and the country is not
			// France; the list always has a selection.
			if (txtState.Text == "" && txtState.Visible == true && cboCountryList.SelectedItem.ToString() != "France")
			{
				txtState.Focus();
				return;
			}

			if (txtZip.Text == "")
			{
				txtZip.Focus();
				return;
			}

			loc.name = txtLocationName.Text.Trim();
			loc.address = txtAddress1.Text.Trim();
			loc.address2 = txtAddress2.Text.Trim();
			loc.city = txtCity.Text.Trim();

			// Reads whichever state control the country handler left visible.
			if (txtState.Visible)
			{
				loc.state = txtState.Text.Trim();
			}
			else
			{
				loc.state =  cboStateList.SelectedItem.ToString().Trim();
			}

			loc.zip = txtZip.Text.Trim();
			loc.country = cboCountryList.SelectedItem.ToString().Trim();
			loc.SaveLocation();
			// OK tells the caller that loc has been saved.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cboCountryList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string selectedcountry;
			bool recordsAvailable;
			object columnValue = null;
			StringBuilder sql = new StringBuilder();

			selectedcountry = cboCountryList.SelectedItem.ToString();
			// Doubling single quotes keeps a name such as O'Brien inside the literal as
			// 'O''Brien'.
			sql.Append("SELECT StateName From State WHERE CountryName = '" + selectedcountry.Replace("'", "''") + "'");
			sql.Append(" ORDER BY StateName");
			recordsAvailable = (Globals.DBT.load_records(sql.ToString()) > 0);
			// No states for this country: show an empty free-text box and hide the list.
			if (!recordsAvailable)
			{
				txtState.Visible = true;
				txtState.Text = "";
				cboStateList.Visible = false;
				Globals.DBT.CloseRecordSet();
				return;
			}
			
			txtState.Visible = false;
			cboStateList.Visible = true;
			// Removes the previous country's states before the new ones are added.
			cboStateList.Items.Clear();

			while (recordsAvailable)
			{
				Globals.DBT.read_field("StateName", ref columnValue, "");
				cboStateList.Items.Add(columnValue.ToString());
				recordsAvailable = Globals.DBT.next_record();
			}
			Globals.DBT.CloseRecordSet();

			// Selecting the first state means the save path always has a SelectedItem to read.
			cboStateList.SelectedIndex = 0;
		}
	}
}
