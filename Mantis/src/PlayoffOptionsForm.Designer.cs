namespace Mantis
{
    partial class PlayoffOptionsForm
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlayoffOptionsForm));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new MantisButton();
            this.btnCancel = new MantisButton();
            this.checkBoxKeepTies = new System.Windows.Forms.CheckBox();
            this.ddlPlayoffCount = new System.Windows.Forms.ComboBox();
            this.lblMaintxt = new System.Windows.Forms.Label();
            this.rdoDefaultCutoffs = new System.Windows.Forms.RadioButton();
            this.rdoCustomCutoffs = new System.Windows.Forms.RadioButton();
            this.txtCustomCutoff = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(72, 312);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            // 
            // checkBoxKeepTies
            // 
            this.checkBoxKeepTies.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxKeepTies.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxKeepTies.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxKeepTies.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxKeepTies.Location = new System.Drawing.Point(40, 224);
            this.checkBoxKeepTies.Name = "checkBoxKeepTies";
            this.checkBoxKeepTies.Size = new System.Drawing.Size(280, 65);
            this.checkBoxKeepTies.TabIndex = 5;
            this.checkBoxKeepTies.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ddlPlayoffCount
            // 
            this.ddlPlayoffCount.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ddlPlayoffCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlPlayoffCount.Location = new System.Drawing.Point(152, 144);
            this.ddlPlayoffCount.Name = "ddlPlayoffCount";
            this.ddlPlayoffCount.Size = new System.Drawing.Size(176, 21);
            this.ddlPlayoffCount.TabIndex = 2;
            this.ddlPlayoffCount.SelectedIndexChanged += new System.EventHandler(this.ddlPlayoffCount_SelectedIndexChanged);
            // 
            // lblMaintxt
            // 
            this.lblMaintxt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMaintxt.BackColor = System.Drawing.Color.Transparent;
            this.lblMaintxt.Location = new System.Drawing.Point(32, 24);
            this.lblMaintxt.Name = "lblMaintxt";
            this.lblMaintxt.Size = new System.Drawing.Size(296, 104);
            this.lblMaintxt.TabIndex = 0;
            this.lblMaintxt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rdoDefaultCutoffs
            // 
            this.rdoDefaultCutoffs.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rdoDefaultCutoffs.BackColor = System.Drawing.Color.Transparent;
            this.rdoDefaultCutoffs.Checked = true;
            this.rdoDefaultCutoffs.Location = new System.Drawing.Point(32, 144);
            this.rdoDefaultCutoffs.Name = "rdoDefaultCutoffs";
            this.rdoDefaultCutoffs.TabIndex = 1;
            this.rdoDefaultCutoffs.TabStop = true;
            this.rdoDefaultCutoffs.Text = "Default Cut-offs";
            this.rdoDefaultCutoffs.Click += new System.EventHandler(this.rdoDefaultCutoffs_Click);
            // 
            // rdoCustomCutoffs
            // 
            this.rdoCustomCutoffs.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.rdoCustomCutoffs.BackColor = System.Drawing.Color.Transparent;
            this.rdoCustomCutoffs.Location = new System.Drawing.Point(32, 184);
            this.rdoCustomCutoffs.Name = "rdoCustomCutoffs";
            this.rdoCustomCutoffs.TabIndex = 3;
            this.rdoCustomCutoffs.Text = "Custom Cut-off";
            this.rdoCustomCutoffs.Click += new System.EventHandler(this.rdoCustomCutoffs_Click);
            // 
            // txtCustomCutoff
            // 
            this.txtCustomCutoff.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtCustomCutoff.Enabled = false;
            this.txtCustomCutoff.Location = new System.Drawing.Point(152, 184);
            this.txtCustomCutoff.MaxLength = 4;
            this.txtCustomCutoff.Name = "txtCustomCutoff";
            this.txtCustomCutoff.Size = new System.Drawing.Size(64, 20);
            this.txtCustomCutoff.TabIndex = 4;
            this.txtCustomCutoff.Text = "";
            this.txtCustomCutoff.TextChanged += new System.EventHandler(this.txtCustomCutoff_TextChanged);
            // 
            // PlayoffOptionsForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(370, 364);
            this.Controls.Add(this.txtCustomCutoff);
            this.Controls.Add(this.rdoCustomCutoffs);
            this.Controls.Add(this.rdoDefaultCutoffs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.checkBoxKeepTies);
            this.Controls.Add(this.ddlPlayoffCount);
            this.Controls.Add(this.lblMaintxt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayoffOptionsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.PlayoffOptionsForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PlayoffOptionsForm_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imageList1;
        private MantisButton btnOK;
        private MantisButton btnCancel;
        private System.Windows.Forms.Label lblMaintxt;
        private System.Windows.Forms.ComboBox ddlPlayoffCount;
        protected Globalize objGlobal;
        private System.Windows.Forms.CheckBox checkBoxKeepTies;
        private System.Windows.Forms.RadioButton rdoDefaultCutoffs;
        private System.Windows.Forms.RadioButton rdoCustomCutoffs;
        private System.Windows.Forms.TextBox txtCustomCutoff;
    }
}
