namespace MainGUI
{
    partial class FormAllDataLoading
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAllDataLoading));
            MainGUI.ListComboEventArgs listComboEventArgs1 = new MainGUI.ListComboEventArgs();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxFolderPath = new System.Windows.Forms.TextBox();
            this.RootChangebutton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ComboboxListView1 = new MainGUI.CCComboboxListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.ButtonLoadAll = new System.Windows.Forms.Button();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBoxFolderPath);
            this.groupBox1.Controls.Add(this.RootChangebutton);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // textBoxFolderPath
            // 
            resources.ApplyResources(this.textBoxFolderPath, "textBoxFolderPath");
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.ReadOnly = true;
            // 
            // RootChangebutton
            // 
            resources.ApplyResources(this.RootChangebutton, "RootChangebutton");
            this.RootChangebutton.Name = "RootChangebutton";
            this.RootChangebutton.UseVisualStyleBackColor = true;
            this.RootChangebutton.Click += new System.EventHandler(this.RootChangebutton_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.ComboboxListView1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ComboboxListView1
            // 
            this.ComboboxListView1.bStatusUpdate = false;
            this.ComboboxListView1.CheckBoxes = true;
            this.ComboboxListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.ComboboxListView1.ComboToList = false;
            resources.ApplyResources(this.ComboboxListView1, "ComboboxListView1");
            this.ComboboxListView1.FullRowSelect = true;
            this.ComboboxListView1.iSelectedIndex = -1;
            this.ComboboxListView1.listFolder_In_LoadFile = ((System.Collections.Generic.List<string>)(resources.GetObject("ComboboxListView1.listFolder_In_LoadFile")));
            listComboEventArgs1.Canceled = true;
            listComboEventArgs1.Combobox = null;
            listComboEventArgs1.LastX = 0;
            listComboEventArgs1.LastY = 0;
            listComboEventArgs1.SelectedItem = null;
            listComboEventArgs1.SelectSubItem = 0;
            this.ComboboxListView1.lvwComboArgs = listComboEventArgs1;
            this.ComboboxListView1.Name = "ComboboxListView1";
            this.ComboboxListView1.UseCompatibleStateImageBehavior = false;
            this.ComboboxListView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // ButtonLoadAll
            // 
            resources.ApplyResources(this.ButtonLoadAll, "ButtonLoadAll");
            this.ButtonLoadAll.Name = "ButtonLoadAll";
            this.ButtonLoadAll.UseVisualStyleBackColor = true;
            this.ButtonLoadAll.Click += new System.EventHandler(this.ButtonLoadAll_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // FormAllDataLoading
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ButtonLoadAll);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAllDataLoading";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAllDataLoading_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CCComboboxListView ComboboxListView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button RootChangebutton;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TextBox textBoxFolderPath;
        private System.Windows.Forms.Button ButtonLoadAll;
        private System.Windows.Forms.Timer timerUpdate;
    }
}
