/*
 * A modal dialog for picking venues. On load it fills the country box with two fixed entries,
 * followed by the distinct countries stored in Locations. Search builds a filtered query over
 * venues not yet marked as the user's own and lists them as LocationInfo items in a checked list.
 * Add marks each checked venue as the user's own, collects it in location_list and closes with OK.
 * Every query goes through Globals.DBT and is followed by CloseRecordSet, and the Add button is
 * enabled only while at least one item is checked.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mantis{
	public class AddLocation : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cboCountrySearch;
		private System.Windows.Forms.TextBox txtLocationNameSearch;
		private System.Windows.Forms.TextBox txtZipSearch;
		private MantisButton btnAddLocationSearch;
		private MantisButton btnSearch;
		private System.Windows.Forms.CheckedListBox listSearchResult;
		private MantisButton btnNewLocation;
		private System.Windows.Forms.Label lblLocationNameSearch;
		private System.Windows.Forms.Label lblZipSearch;
		private MantisButton btnCancelSearch;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.GroupBox groupBoxSearch;
		private System.Windows.Forms.GroupBox groupBoxNew;
		private System.Windows.Forms.GroupBox groupBoxLocationList;
		protected Globalize objGlobal;
		/// <summary>
		/// Filled by the Add button with the checked LocationInfo items; callers read it after the
		/// dialog returns OK.
		/// </summary>
		public System.Collections.ArrayList location_list = null;
		private System.Windows.Forms.GroupBox groupBoxDownloadLocations;
		private MantisButton mantisButtonDownloadLocations;
		private System.Windows.Forms.Label lblCity;
		private System.Windows.Forms.TextBox txtCity;
		private System.ComponentModel.Container components = null;

		public AddLocation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The localized strings loaded here replace the designer's default captions.
			ResourceManager resManager = new ResourceManager("Mantis.resources.mantislang",
				typeof(AddLocation).Assembly);
			objGlobal = new Globalize(resManager);

			lblCountry.Text = objGlobal.GetString("location_country");
			lblLocationNameSearch.Text = objGlobal.GetString("location_lbl_location_name");
			lblZipSearch.Text = objGlobal.GetString("location_lbl_zip");
			lblCity.Text = objGlobal.GetString("location_city");
			// The Add button's caption comes from the "language_select" key, not a location key.
			btnAddLocationSearch.Text = objGlobal.GetString("language_select");
			btnSearch.Text = objGlobal.GetString("location_btnsearch");
			btnCancelSearch.Text = objGlobal.GetString("location_btncancel");
			btnNewLocation.Text = objGlobal.GetString("location_btn_create_new");
			Text = objGlobal.GetString("select_location_dialog_title");
			groupBoxLocationList.Text = objGlobal.GetString("select_location_location_list");
			groupBoxSearch.Text = objGlobal.GetString("location_btnsearch");
			groupBoxNew.Text = objGlobal.GetString("tourn_setup_btn_newlocation");
			mantisButtonDownloadLocations.Text = objGlobal.GetString("location_btn_download");
			groupBoxDownloadLocations.Text = objGlobal.GetString("location_group_download");

			// Double buffering with user painting stops the full-form gradient in
			// AddLocation_Paint from flickering on redraw.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			location_list = new ArrayList ();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddLocation));
			this.btnCancelSearch = new MantisButton();
			this.lblZipSearch = new System.Windows.Forms.Label();
			this.lblLocationNameSearch = new System.Windows.Forms.Label();
			this.btnNewLocation = new MantisButton();
			this.listSearchResult = new System.Windows.Forms.CheckedListBox();
			this.btnAddLocationSearch = new MantisButton();
			this.btnSearch = new MantisButton();
			this.txtZipSearch = new System.Windows.Forms.TextBox();
			this.txtLocationNameSearch = new System.Windows.Forms.TextBox();
			this.cboCountrySearch = new System.Windows.Forms.ComboBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.groupBoxSearch = new System.Windows.Forms.GroupBox();
			this.txtCity = new System.Windows.Forms.TextBox();
			this.lblCity = new System.Windows.Forms.Label();
			this.groupBoxNew = new System.Windows.Forms.GroupBox();
			this.groupBoxLocationList = new System.Windows.Forms.GroupBox();
			this.groupBoxDownloadLocations = new System.Windows.Forms.GroupBox();
			this.mantisButtonDownloadLocations = new MantisButton();
			this.groupBoxSearch.SuspendLayout();
			this.groupBoxNew.SuspendLayout();
			this.groupBoxLocationList.SuspendLayout();
			this.groupBoxDownloadLocations.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancelSearch
			// 
			this.btnCancelSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancelSearch.BackgroundImage")));
			this.btnCancelSearch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancelSearch.Location = new System.Drawing.Point(328, 504);
			this.btnCancelSearch.Name = "btnCancelSearch";
			this.btnCancelSearch.Size = new System.Drawing.Size(128, 32);
			this.btnCancelSearch.TabIndex = 5;
			this.btnCancelSearch.Text = "Cancel";
			// 
			// lblZipSearch
			// 
			this.lblZipSearch.BackColor = System.Drawing.Color.Transparent;
			this.lblZipSearch.Location = new System.Drawing.Point(16, 128);
			this.lblZipSearch.Name = "lblZipSearch";
			this.lblZipSearch.Size = new System.Drawing.Size(120, 15);
			this.lblZipSearch.TabIndex = 6;
			this.lblZipSearch.Text = "Zip";
			this.lblZipSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLocationNameSearch
			// 
			this.lblLocationNameSearch.BackColor = System.Drawing.Color.Transparent;
			this.lblLocationNameSearch.Location = new System.Drawing.Point(16, 32);
			this.lblLocationNameSearch.Name = "lblLocationNameSearch";
			this.lblLocationNameSearch.Size = new System.Drawing.Size(120, 15);
			this.lblLocationNameSearch.TabIndex = 0;
			this.lblLocationNameSearch.Text = "Location Name";
			this.lblLocationNameSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnNewLocation
			// 
			this.btnNewLocation.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNewLocation.BackgroundImage")));
			this.btnNewLocation.Location = new System.Drawing.Point(24, 40);
			this.btnNewLocation.Name = "btnNewLocation";
			this.btnNewLocation.Size = new System.Drawing.Size(144, 32);
			this.btnNewLocation.TabIndex = 0;
			this.btnNewLocation.Text = "Create New Location...";
			this.btnNewLocation.Click += new System.EventHandler(this.btnNewLocation_Click);
			// 
			// listSearchResult
			// 
			this.listSearchResult.CheckOnClick = true;
			this.listSearchResult.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listSearchResult.Location = new System.Drawing.Point(16, 24);
			this.listSearchResult.Name = "listSearchResult";
			this.listSearchResult.Size = new System.Drawing.Size(536, 184);
			this.listSearchResult.TabIndex = 0;
			this.listSearchResult.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listSearchResult_MouseUp);
			this.listSearchResult.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listSearchResult_ItemCheck);
			// 
			// btnAddLocationSearch
			// 
			this.btnAddLocationSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddLocationSearch.BackgroundImage")));
			this.btnAddLocationSearch.Enabled = false;
			this.btnAddLocationSearch.Location = new System.Drawing.Point(144, 504);
			this.btnAddLocationSearch.Name = "btnAddLocationSearch";
			this.btnAddLocationSearch.Size = new System.Drawing.Size(128, 32);
			this.btnAddLocationSearch.TabIndex = 4;
			this.btnAddLocationSearch.Text = "Add ";
			this.btnAddLocationSearch.Click += new System.EventHandler(this.btnAddLocationSearch_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSearch.BackgroundImage")));
			this.btnSearch.Location = new System.Drawing.Point(120, 168);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(88, 32);
			this.btnSearch.TabIndex = 8;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// txtZipSearch
			// 
			this.txtZipSearch.Location = new System.Drawing.Point(152, 128);
			this.txtZipSearch.MaxLength = 8;
			this.txtZipSearch.Name = "txtZipSearch";
			this.txtZipSearch.Size = new System.Drawing.Size(72, 20);
			this.txtZipSearch.TabIndex = 7;
			this.txtZipSearch.Text = "";
			// 
			// txtLocationNameSearch
			// 
			this.txtLocationNameSearch.Location = new System.Drawing.Point(152, 32);
			this.txtLocationNameSearch.MaxLength = 50;
			this.txtLocationNameSearch.Name = "txtLocationNameSearch";
			this.txtLocationNameSearch.Size = new System.Drawing.Size(184, 20);
			this.txtLocationNameSearch.TabIndex = 1;
			this.txtLocationNameSearch.Text = "";
			// 
			// cboCountrySearch
			// 
			this.cboCountrySearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountrySearch.Location = new System.Drawing.Point(152, 96);
			this.cboCountrySearch.Name = "cboCountrySearch";
			this.cboCountrySearch.Size = new System.Drawing.Size(184, 21);
			this.cboCountrySearch.TabIndex = 5;
			// 
			// lblCountry
			// 
			this.lblCountry.BackColor = System.Drawing.Color.Transparent;
			this.lblCountry.Location = new System.Drawing.Point(16, 96);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(120, 15);
			this.lblCountry.TabIndex = 4;
			this.lblCountry.Text = "Country";
			this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBoxSearch
			// 
			this.groupBoxSearch.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxSearch.Controls.Add(this.txtCity);
			this.groupBoxSearch.Controls.Add(this.lblCity);
			this.groupBoxSearch.Controls.Add(this.txtLocationNameSearch);
			this.groupBoxSearch.Controls.Add(this.lblLocationNameSearch);
			this.groupBoxSearch.Controls.Add(this.cboCountrySearch);
			this.groupBoxSearch.Controls.Add(this.lblCountry);
			this.groupBoxSearch.Controls.Add(this.txtZipSearch);
			this.groupBoxSearch.Controls.Add(this.lblZipSearch);
			this.groupBoxSearch.Controls.Add(this.btnSearch);
			this.groupBoxSearch.Location = new System.Drawing.Point(232, 16);
			this.groupBoxSearch.Name = "groupBoxSearch";
			this.groupBoxSearch.Size = new System.Drawing.Size(360, 224);
			this.groupBoxSearch.TabIndex = 2;
			this.groupBoxSearch.TabStop = false;
			this.groupBoxSearch.Text = "Search";
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(152, 64);
			this.txtCity.MaxLength = 50;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(184, 20);
			this.txtCity.TabIndex = 3;
			this.txtCity.Text = "";
			// 
			// lblCity
			// 
			this.lblCity.Location = new System.Drawing.Point(16, 64);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(120, 15);
			this.lblCity.TabIndex = 2;
			this.lblCity.Text = "City";
			// 
			// groupBoxNew
			// 
			this.groupBoxNew.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxNew.Controls.Add(this.btnNewLocation);
			this.groupBoxNew.Location = new System.Drawing.Point(16, 16);
			this.groupBoxNew.Name = "groupBoxNew";
			this.groupBoxNew.Size = new System.Drawing.Size(200, 104);
			this.groupBoxNew.TabIndex = 0;
			this.groupBoxNew.TabStop = false;
			this.groupBoxNew.Text = "New Location";
			// 
			// groupBoxLocationList
			// 
			this.groupBoxLocationList.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxLocationList.Controls.Add(this.listSearchResult);
			this.groupBoxLocationList.Location = new System.Drawing.Point(16, 256);
			this.groupBoxLocationList.Name = "groupBoxLocationList";
			this.groupBoxLocationList.Size = new System.Drawing.Size(576, 232);
			this.groupBoxLocationList.TabIndex = 3;
			this.groupBoxLocationList.TabStop = false;
			this.groupBoxLocationList.Text = "Location List";
			// 
			// groupBoxDownloadLocations
			// 
			this.groupBoxDownloadLocations.BackColor = System.Drawing.Color.Transparent;
			this.groupBoxDownloadLocations.Controls.Add(this.mantisButtonDownloadLocations);
			this.groupBoxDownloadLocations.Location = new System.Drawing.Point(16, 136);
			this.groupBoxDownloadLocations.Name = "groupBoxDownloadLocations";
			this.groupBoxDownloadLocations.Size = new System.Drawing.Size(200, 104);
			this.groupBoxDownloadLocations.TabIndex = 1;
			this.groupBoxDownloadLocations.TabStop = false;
			this.groupBoxDownloadLocations.Text = "Download Locations";
			// 
			// mantisButtonDownloadLocations
			// 
			this.mantisButtonDownloadLocations.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mantisButtonDownloadLocations.BackgroundImage")));
			this.mantisButtonDownloadLocations.Location = new System.Drawing.Point(24, 40);
			this.mantisButtonDownloadLocations.Name = "mantisButtonDownloadLocations";
			this.mantisButtonDownloadLocations.Size = new System.Drawing.Size(144, 32);
			this.mantisButtonDownloadLocations.TabIndex = 0;
			this.mantisButtonDownloadLocations.Text = "Download Locations...";
			this.mantisButtonDownloadLocations.Click += new System.EventHandler(this.mantisButtonDownloadLocations_Click);
			// 
			// AddLocation
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btnCancelSearch;
			this.ClientSize = new System.Drawing.Size(618, 552);
			this.Controls.Add(this.groupBoxDownloadLocations);
			this.Controls.Add(this.groupBoxLocationList);
			this.Controls.Add(this.groupBoxNew);
			this.Controls.Add(this.groupBoxSearch);
			this.Controls.Add(this.btnCancelSearch);
			this.Controls.Add(this.btnAddLocationSearch);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddLocation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Location";
			this.Load += new System.EventHandler(this.AddLocation_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AddLocation_Paint);
			this.groupBoxSearch.ResumeLayout(false);
			this.groupBoxNew.ResumeLayout(false);
			this.groupBoxLocationList.ResumeLayout(false);
			this.groupBoxDownloadLocations.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void AddLocation_Load(object sender, System.EventArgs e)
		{
			PopulateDropDown(cboCountrySearch);
		}

		private void btnAddLocationSearch_Click(object sender, System.EventArgs e)
		{
			// Setting MyLocation to true takes the venue out of later searches, since the search
			// only returns rows where MyLocation is false.
			string strSQL1 = "Update Locations set MyLocation=true where MantisLocationID = '{0}'";

			// Each item is cast, added to location_list and then updated; any failure, such as the
			// cast on the no-results text, is swallowed and the loop moves on to the next item.
			for ( int i = 0; i < listSearchResult.CheckedItems.Count; i++)
			{
				try
				{
					LocationInfo loc = (LocationInfo)listSearchResult.CheckedItems[i];
					// The item is added before the update runs, so it stays in location_list even
					// if the update throws.
					location_list.Add(loc);
					
					String strSQL = String.Format(strSQL1, Globals.DBOut(loc.key_id));
					Globals.DBT.process_SQL(strSQL);
					Globals.DBT.CloseRecordSet();					
				}
				catch
				{
				
				}
			}

			// OK is returned even when every update failed.
			DialogResult = DialogResult.OK;
			Close();

		}

		private void PopulateDropDown(ComboBox ddlCountry)
		{
			string sql;
			bool found;
			object obj = null;

			//Need to remove duplicates
			sql = "SELECT Distinct Country From Locations ORDER BY Country";

            // The two fixed entries come first, and the stored countries are appended after them,
            // so either one can appear twice if it is also stored.
            ddlCountry.Items.Clear();
            ddlCountry.Items.Add("United States");
            ddlCountry.Items.Add("Canada");
			
			found = (Globals.DBT.load_records(sql) > 0);

			while (found)
			{
				Globals.DBT.read_field ("Country", ref obj, "");
				ddlCountry.Items.Add (obj.ToString ());

				found = Globals.DBT.next_record ();
			}

			// Index 0 makes "United States" the default and ensures SelectedItem is non-null for
			// the search.
			ddlCountry.SelectedIndex = 0;

			Globals.DBT.CloseRecordSet();
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			Cursor = Cursors.WaitCursor;

			System.Text.StringBuilder sql= new System.Text.StringBuilder();
			sql.Append("SELECT MantisLocationID, Location_Name, Address1, City, State, Zip ");
			sql.Append(" FROM Locations ");
			// Country is always a filter. The zip must match exactly, while name and city are
			// prefix matches through the trailing %. For example, name "Riv" adds "AND
			// Location_Name like 'Riv%'".
			sql.Append(" WHERE country = '" + Globals.DBOut(cboCountrySearch.SelectedItem.ToString()) + "'");
			sql.Append(" AND MyLocation = false ");

			if (txtZipSearch.Text.Trim().Length > 0)
			{
				sql.Append(" AND ZIP = '" + Globals.DBOut(txtZipSearch.Text.Trim()) + "'");
			}
			if (txtLocationNameSearch.Text.Trim().Length > 0)
			{
				sql.Append(" AND Location_Name like '" + 
					Globals.DBOut(txtLocationNameSearch.Text.Trim()) + "%'");
			}
			if(txtCity.Text.Trim().Length > 0)
			{
				sql.Append(" AND City like '" + 
					Globals.DBOut(txtCity.Text.Trim()) + "%'");
			}

			sql.Append(" ORDER BY Location_Name");

			// Clearing first drops earlier results, including previously checked items.
			listSearchResult.Items.Clear();
			EnableControls();

			if ( Globals.DBT.load_records(sql.ToString()) > 0 )
			{
				object objTemp = null;
				bool blnFound = true;
				
				listSearchResult.Items.Clear();

				while (blnFound)
				{
					LocationInfo loc = new LocationInfo();
					Globals.DBT.read_field ("Location_Name", ref objTemp, "");
					loc.name = objTemp.ToString().Trim();
					Globals.DBT.read_field ("Address1", ref objTemp, "");
					loc.address = objTemp.ToString().Trim();
					Globals.DBT.read_field ("City", ref objTemp, "");
					loc.city = objTemp.ToString().Trim();
					Globals.DBT.read_field ("State", ref objTemp, "");
					loc.state = objTemp.ToString().Trim();
					Globals.DBT.read_field ("Zip", ref objTemp, "");
					loc.zip = objTemp.ToString().Trim();
					Globals.DBT.read_field ("MantisLocationID", ref objTemp, "");
					loc.key_id =  objTemp.ToString().Trim();

					listSearchResult.Items.Add(loc);
					blnFound = Globals.DBT.next_record ();
				}
			}			
			else
			{
				// The no-results text is added as a plain string item, so it can be checked like a
				// venue.
				listSearchResult.Items.Add(objGlobal.GetString("main_msg_search_none"));
				MessageBox.Show(this, objGlobal.GetString("main_msg_search_none"), 
					this.Text, MessageBoxButtons.OK);
			}

			// The record set is closed on both the hit and the miss path.
			Globals.DBT.CloseRecordSet();

			Cursor = Cursors.Default;
		}


		/// <summary>
		/// Called after mouse clicks on the list and after a new venue is added, so the Add button
		/// reflects the current checked count.
		/// </summary>
		private void EnableControls()
		{
			btnAddLocationSearch.Enabled = ( listSearchResult.CheckedItems.Count>0);
		}

		private void btnNewLocation_Click(object sender, System.EventArgs e)
		{
			NewLocation newLocForm = new NewLocation();

			if ( newLocForm.ShowDialog() == DialogResult.OK )
			{
				// The new venue is added already checked, so Add includes it and runs the same
				// MyLocation update on its key_id.
				listSearchResult.Items.Add(newLocForm.loc, CheckState.Checked);
				EnableControls();
			}
			newLocForm.Dispose();
		}

		private void AddLocation_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The gradient spans the display rectangle, and the brush is disposed right after the
			// fill.
			Rectangle r = DisplayRectangle;
			LinearGradientBrush gradientBrush = new LinearGradientBrush(r,
				Globals.GRADIANT_COLOR_LIGHT,	// Starting color
				Globals.GRADIANT_COLOR_DARK,	// Ending color
				LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			g.FillRectangle(gradientBrush, 0, 0, r.Width, r.Height);
			gradientBrush.Dispose ();
		}

		private void listSearchResult_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			EnableControls();
		}

		private void listSearchResult_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the new state is applied, so the count is read afterwards.
			BeginInvoke(new MethodInvoker(EnableControls));
		}

		private void mantisButtonDownloadLocations_Click(object sender, System.EventArgs e)
		{
			UplinkForm displayUplink = new UplinkForm();
			// LocationsOnly limits the uplink dialog to venue data. The result list is not
			// refreshed afterwards, so the user has to search again to see downloaded venues.
			displayUplink.LocationsOnly = true;
			if ( displayUplink.ShowDialog() == DialogResult.OK )
			{
				MessageBox.Show(this, objGlobal.GetString ("location_global_locations_download"), 
					this.Text, MessageBoxButtons.OK);
			}
			displayUplink.Dispose();
		}
	}
}
