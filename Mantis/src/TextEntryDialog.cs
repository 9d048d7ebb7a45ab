/*
 * A modal form that asks the user for one line of text. The caller sets Title, Caption, EntryText
 * and MaxLength before showing it, and Load copies them into the window. OK, clicked or triggered
 * by Enter as the accept button, copies the box back into EntryText. Cancel or Escape leaves
 * EntryText as it was.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mantis
{
	public class TextEntryDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.TextBox txtText;
		private MantisButton btnOK;
		private MantisButton btnCancel;
		public string Title, Caption, EntryText;
		/// <summary>
		/// Applied in Load, so it replaces the text box limit of 50 set in InitializeComponent.
		/// </summary>
		public int MaxLength = 80;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TextEntryDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The form repaints fully on resize and draws off-screen, so the gradient background
			// does not flicker or leave stale bands.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextEntryDialog));
			this.lblCaption = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.btnOK = new Mantis.MantisButton();
			this.btnCancel = new Mantis.MantisButton();
			this.SuspendLayout();
			// 
			// lblCaption
			// 
			this.lblCaption.BackColor = System.Drawing.Color.Transparent;
			this.lblCaption.Location = new System.Drawing.Point(48, 24);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(288, 48);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(40, 88);
			this.txtText.MaxLength = 50;
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(296, 20);
			this.txtText.TabIndex = 1;
			this.txtText.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(88, 144);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 25);
			this.btnOK.TabIndex = 34;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(208, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 25);
			this.btnCancel.TabIndex = 35;
			this.btnCancel.Text = "Cancel";
			// 
			// TextEntryDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(402, 214);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.lblCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextEntryDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TextEntryDialog";
			this.Load += new System.EventHandler(this.TextEntryDialog_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TextEntryDialog_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		private void TextEntryDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Rectangle clip_rect = this.DisplayRectangle;
			System.Drawing.Drawing2D.LinearGradientBrush brushBackground;
			// draw base view
			brushBackground = new System.Drawing.Drawing2D.LinearGradientBrush(clip_rect, Globals.GRADIANT_COLOR_LIGHT, Globals.GRADIANT_COLOR_DARK, System.Drawing.Drawing2D.LinearGradientMode.Vertical);
			Graphics g = e.Graphics;
			// The fill starts at the origin and spans the display rectangle, so the vertical
			// gradient covers the whole client area.
			g.FillRectangle(brushBackground, 0, 0, clip_rect.Width, clip_rect.Height);
			brushBackground.Dispose();
		}

		private void TextEntryDialog_Load(object sender, System.EventArgs e)
		{
			this.Text = Title;
			txtText.MaxLength = MaxLength;
			txtText.Text = EntryText;
			// The text box gets focus and all of its text is selected, so typing replaces the
			// initial entry at once.
			txtText.Focus();
			txtText.SelectAll();
			lblCaption.Text = Caption;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			EntryText = txtText.Text;
		}
	}
}
