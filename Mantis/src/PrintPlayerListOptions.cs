/*
 * Shows a modal dialog of options for printing the player list and hands the choices back through
 * public fields. On load it translates the captions and restores the custom paging checkbox and
 * range text from the registry. Print saves both back, copies the checkbox states into
 * IncludeDrops and UseCustomPageBreaks, parses the range text into CustomPageBreaks and closes
 * with OK. Cancel closes with DialogResult.Cancel and leaves the fields at their earlier values,
 * so the caller should read them only after an OK result.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Mantis
{
    public class PrintPlayerListOptions : Form
    {
        private Mantis.MantisButton btnPrint;
        private Mantis.MantisButton btnCancel;
        private CheckBox chkIncludeDrops;
        private CheckBox chkUseCustomPaging;
        private TextBox txtCustomPageSplits;

        public bool IncludeDrops = false;
        public bool UseCustomPageBreaks = false;
        /// <summary>
        /// Print replaces this with the parser's result when custom paging is checked and parsing
        /// returns a list; otherwise Print leaves it cleared and empty.
        /// </summary>
        public ArrayList CustomPageBreaks = new ArrayList();
        private Globalize objGlobal = null;

        /// <summary>
        /// These are the application, section and key names passed to the registry helpers, plus
        /// the two state values stored under the enabled key.
        /// </summary>
        string app_name = "Mantis";
        string session = "Settings";
        string custom_breaks_enabled_reg_key = "CustomPageBreaksEnabled";
        string custom_breaks_reg_key = "CustomPageBreaks";
        string enabled = "Enabled";
        string disabled = "Disabled";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public PrintPlayerListOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintPlayerListOptions));
            this.btnPrint = new Mantis.MantisButton();
            this.btnCancel = new Mantis.MantisButton();
            this.chkIncludeDrops = new System.Windows.Forms.CheckBox();
            this.chkUseCustomPaging = new System.Windows.Forms.CheckBox();
            this.txtCustomPageSplits = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnPrint.BackgroundImage")));
            this.btnPrint.Location = new System.Drawing.Point(24, 152);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(88, 48);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(136, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 48);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // chkIncludeDrops
            // 
            this.chkIncludeDrops.BackColor = System.Drawing.Color.Transparent;
            this.chkIncludeDrops.Location = new System.Drawing.Point(24, 32);
            this.chkIncludeDrops.Name = "chkIncludeDrops";
            this.chkIncludeDrops.Size = new System.Drawing.Size(176, 24);
            this.chkIncludeDrops.TabIndex = 2;
            this.chkIncludeDrops.Text = "Include Drops";
            // 
            // chkUseCustomPaging
            // 
            this.chkUseCustomPaging.BackColor = System.Drawing.Color.Transparent;
            this.chkUseCustomPaging.Location = new System.Drawing.Point(24, 72);
            this.chkUseCustomPaging.Name = "chkUseCustomPaging";
            this.chkUseCustomPaging.Size = new System.Drawing.Size(176, 24);
            this.chkUseCustomPaging.TabIndex = 3;
            this.chkUseCustomPaging.Text = "Use Custom Paging";
            // 
            // txtCustomPageSplits
            // 
            this.txtCustomPageSplits.Location = new System.Drawing.Point(48, 112);
            this.txtCustomPageSplits.Name = "txtCustomPageSplits";
            this.txtCustomPageSplits.Size = new System.Drawing.Size(144, 20);
            this.txtCustomPageSplits.TabIndex = 4;
            this.txtCustomPageSplits.Text = "A-F,G-M,N-R,S-Z";
            // 
            // PrintPlayerListOptions
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(248, 230);
            this.Controls.Add(this.txtCustomPageSplits);
            this.Controls.Add(this.chkUseCustomPaging);
            this.Controls.Add(this.chkIncludeDrops);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PrintPlayerListOptions";
            this.ShowInTaskbar = false;
            this.Text = "PrintPlayerListOptions";
            this.Load += new System.EventHandler(this.PrintPlayerListOptions_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PrintPlayerListOptions_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        private void PrintPlayerListOptions_Load(object sender, EventArgs e)
        {
            //translate
            System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("Mantis.resources.mantislang", typeof(MantisMainForm).Assembly);
            objGlobal = new Globalize(resManager);

            //print
            btnPrint.Text = objGlobal.GetString("random_table_btn_print");

            //cancel
            btnCancel.Text = objGlobal.GetString("print_option_buttonCancel");

            //custom page breaks
            chkUseCustomPaging.Text = objGlobal.GetString("slips_options_custom_page_breaks");

            //Include drops
            chkIncludeDrops.Text = objGlobal.GetString("slips_options_include_drops_checkbox");

            //load state
            // read custom breaks state
            string state = objGlobal.GetRegistryKey(app_name, session, custom_breaks_enabled_reg_key);
            // Any stored value other than exactly "Enabled", including a missing one, leaves
            // custom paging unchecked.
            bool use_custom_breaks = (state == enabled);
            // read string
            string custom_breaks = objGlobal.GetRegistryKey(app_name, session, custom_breaks_reg_key, "A-G,H-M,N-R,S-Z");
            // set values
            this.txtCustomPageSplits.Text = custom_breaks;
            // When nothing is stored, the registry default "A-G,H-M,N-R,S-Z" replaces the designer
            // text. Include Drops is not restored, so it always starts unchecked.
            this.chkUseCustomPaging.Checked = use_custom_breaks;
        }

        private void PrintPlayerListOptions_Paint(object sender, PaintEventArgs e)
        {
            // create brush
            Rectangle bounds_rect = this.DisplayRectangle;
            LinearGradientBrush brush = new LinearGradientBrush(bounds_rect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, LinearGradientMode.Vertical);
            // get graphics object
            Graphics g = e.Graphics;
            // paint background
            g.FillRectangle(brush, 0, 0, bounds_rect.Width, bounds_rect.Height);
            // The brush is disposed after each paint because every paint builds a new one from the
            // current display rectangle.
            brush.Dispose();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            UseCustomPageBreaks = chkUseCustomPaging.Checked;
            IncludeDrops = chkIncludeDrops.Checked;
            // The range text is saved before it is parsed, so text the parser rejects is still
            // shown the next time the dialog opens.
            string custom_breaks_enabled = (UseCustomPageBreaks) ? enabled : disabled;

            // save custom breaks in registry
            objGlobal.SaveRegistryKey(app_name, session, custom_breaks_reg_key, this.txtCustomPageSplits.Text);
            // save state 
            objGlobal.SaveRegistryKey(app_name, session, custom_breaks_enabled_reg_key, custom_breaks_enabled);

            // Parse custom page split text and populate ArrayList with first char of name
            // NOTE:  This string is in the format of letter ranges like "A-F,G-M,N-R,S-Z".

            // clear out settings
            CustomPageBreaks.Clear();
            // If the box is unchecked or the parser returns null, CustomPageBreaks stays as the
            // empty list cleared above.
            if (chkUseCustomPaging.Checked && Utility.ParseCustomPageBreakString(txtCustomPageSplits.Text) != null)
            {
                // set
                CustomPageBreaks = Utility.ParseCustomPageBreakString(txtCustomPageSplits.Text);
            }
            // Setting OK before Close makes ShowDialog return OK, which tells the caller that
            // Print was chosen rather than Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
