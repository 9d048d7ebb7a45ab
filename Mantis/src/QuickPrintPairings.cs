/*
 * Asks whether to print newly made pairings and how many copies, and returns the answer through
 * the dialog result and a public count. Both copy buttons go through SaveCopies, which records the
 * count, sets DialogResult.Yes and closes the form. The No button is the cancel button, so it and
 * the Escape key close the form with DialogResult.Cancel. On load the captions are replaced with
 * localized strings, and the background is painted as a vertical gradient.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mantis
{
	/// <summary>
	/// Summary description for QuickPrintPairings.
	/// </summary>
	public class QuickPrintPairings : System.Windows.Forms.Form
	{
		protected Globalize objGlobal;
        /// <summary>
        /// Stays 0 unless a copy button was pressed, so a caller should read it only after
        /// ShowDialog returns Yes.
        /// </summary>
        public Int32 Copies = 0;
        private System.Windows.Forms.Label lblMessage;
        private MantisButton btnOneCopy;
        private MantisButton btnTwoCopies;
        private MantisButton btnNo;

		private System.ComponentModel.Container components = null;

        public QuickPrintPairings()
		{
			InitializeComponent();

			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang",typeof(VersionForm).Assembly);
			objGlobal = new Globalize(rm);
		}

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

		private void InitializeComponent()
		{
   			ResourceManager resources = new ResourceManager(typeof(QuickPrintPairings));
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOneCopy = new MantisButton();
            this.btnTwoCopies = new MantisButton();
            this.btnNo = new MantisButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(72, 32);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(272, 56);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOneCopy
            // 
            this.btnOneCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOneCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnOneCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOneCopy.BackgroundImage")));
            this.btnOneCopy.Location = new System.Drawing.Point(32, 128);
            this.btnOneCopy.Name = "btnOneCopy";
            this.btnOneCopy.Size = new System.Drawing.Size(112, 40);
            this.btnOneCopy.TabIndex = 8;
            this.btnOneCopy.Text = "One Copy";
            this.btnOneCopy.Click += new System.EventHandler(this.btnOneCopy_Click);
            // 
            // btnTwoCopies
            // 
            this.btnTwoCopies.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTwoCopies.BackColor = System.Drawing.SystemColors.Control;
            this.btnTwoCopies.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTwoCopies.BackgroundImage")));
            this.btnTwoCopies.Location = new System.Drawing.Point(152, 128);
            this.btnTwoCopies.Name = "btnTwoCopies";
            this.btnTwoCopies.Size = new System.Drawing.Size(112, 40);
            this.btnTwoCopies.TabIndex = 9;
            this.btnTwoCopies.Text = "Two Copies";
            this.btnTwoCopies.Click += new System.EventHandler(this.btnTwoCopies_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNo.BackColor = System.Drawing.SystemColors.Control;
            this.btnNo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnNo.BackgroundImage")));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(272, 128);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(112, 40);
            this.btnNo.TabIndex = 10;
            this.btnNo.Text = "No";
            // 
            // QuickPrintPairings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(416, 190);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnTwoCopies);
            this.Controls.Add(this.btnOneCopy);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickPrintPairings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "QuickPrintPairings";
            this.Load += new System.EventHandler(this.QuickPrintPairings_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QuickPrintPairings_Paint);
            this.ResumeLayout(false);

        }

    #region events
        private void btnTwoCopies_Click(object sender, System.EventArgs e)
        {
            SaveCopies(2);
        }

        private void btnOneCopy_Click(object sender, System.EventArgs e)
        {
            SaveCopies(1);
        }
    #endregion

    #region methods
        private void SaveCopies(Int32 copies)
        {
            this.Copies = copies;
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    #endregion

        /// <summary>
        /// The brush spans DisplayRectangle so the gradient covers the whole client area, and it is
        /// disposed after the fill because a new one is made on every paint.
        /// </summary>
        private void QuickPrintPairings_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle rectangle = this.DisplayRectangle;
            System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(rectangle, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
            System.Drawing.Graphics g = e.Graphics;
            g.FillRectangle(lgb, 0, 0, rectangle.Width, rectangle.Height);
            lgb.Dispose();
        }

        private void QuickPrintPairings_Load(object sender, System.EventArgs e)
        {
            // Replaces the designer's English captions with strings looked up through objGlobal in
            // the mantislang resources.
            this.lblMessage.Text = objGlobal.GetString("new_pairings_print_msg");
            this.btnOneCopy.Text = objGlobal.GetString("new_pairings_print_msg_one_copy");
            this.btnTwoCopies.Text = objGlobal.GetString("new_pairings_print_msg_two_copies");
            this.btnNo.Text = objGlobal.GetString("new_pairings_print_msg_no");
            this.Text = objGlobal.GetString("new_pairings_print_msg_title");
        }
    }
}
