/*
 * Shows an alert whose height grows to fit a wrapped message and one or more rows of centred
 * buttons built from caller-supplied captions, then reports the pressed button to an Error object.
 * Callers set Message, BtnText and optionally the button size properties, then call DisplayAlert,
 * which sizes the label, lays out the buttons and shows the form. Layout works through shared
 * fields: SizeMessageLabelToFit sets the first button row's y position and a base height, and
 * DrawButtons advances that position row by row and adds each row's height. A click passes the
 * button's generated name to Error.DialogResult and disposes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;


namespace Mantis
{
    /// <summary>
    /// Summary description for AlertBox.
    /// </summary>
    public class AlertBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by DisplayAlert; its DialogResult method receives either the pressed button's name
        /// or the string "null".
        /// </summary>
        private Error MainError;
        private System.Windows.Forms.Button btnAdd;
        private string m_Message;
        private System.Windows.Forms.Label lblAlertMessage;
        private System.Windows.Forms.PictureBox imgAlertIcon;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private int AlertMsgMinHeight = 48;
        /// <summary>
        /// Running position for the next button; SizeMessageLabelToFit replaces BtnStarty's initial
        /// value, and DrawButtons moves both fields as it places buttons.
        /// </summary>
        private int BtnStartx = 24;
        private int BtnStarty = 200;
        /// <summary>
        /// Captions in display order; their count sets how many buttons DrawButtons creates.
        /// </summary>
        private string[] m_BtnText;
        /// <summary>
        /// Gap in pixels between buttons, between rows, and below the message label.
        /// </summary>
        private int m_BtnOffset = 10;
        private int m_BtnWidth = 75;
        private int m_BtnHeight = 25;
        private int BtnMaxHeight = 150;
        /// <summary>
        /// Stays null until a button is clicked, then holds that button's Name, such as "Button2".
        /// </summary>
        private string m_BtnPushed = null;

        public AlertBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Double buffering, with all painting done in WM_PAINT, avoids flicker while buttons
            // are added and the form resizes.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlertBox));
            this.lblAlertMessage = new System.Windows.Forms.Label();
            this.imgAlertIcon = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lblAlertMessage
            // 
            this.lblAlertMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblAlertMessage.Location = new System.Drawing.Point(64, 20);
            this.lblAlertMessage.Name = "lblAlertMessage";
            this.lblAlertMessage.Size = new System.Drawing.Size(296, 20);
            this.lblAlertMessage.TabIndex = 0;
            // 
            // imgAlertIcon
            // 
            this.imgAlertIcon.Image = ((System.Drawing.Image)(resources.GetObject("imgAlertIcon.Image")));
            this.imgAlertIcon.Location = new System.Drawing.Point(20, 20);
            this.imgAlertIcon.Name = "imgAlertIcon";
            this.imgAlertIcon.Size = new System.Drawing.Size(32, 32);
            this.imgAlertIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgAlertIcon.TabIndex = 1;
            this.imgAlertIcon.TabStop = false;
            // 
            // AlertBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ClientSize = new System.Drawing.Size(394, 268);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.imgAlertIcon,
																		  this.lblAlertMessage});
            this.DockPadding.All = 20;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 600);
            this.MinimizeBox = false;
            this.Name = "AlertBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Alert";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AlertBox_Paint);
            this.ResumeLayout(false);

        }
        #endregion

        public void DisplayAlert(Error error)
        {
            MainError = error;
            // Message and at least one caption must be set first; otherwise the caller is told
            // "null" and no window is shown.
            if (m_Message != null && m_BtnText != null && m_BtnText.Length > 0)
            {
                lblAlertMessage.Text = m_Message;
                IntPtr ptr = new IntPtr();
                // Reading Handle forces the window to be created, so a Graphics can be taken from
                // it to measure text.
                ptr = this.Handle;
                Graphics g = Graphics.FromHwnd(ptr);
                // Must run before DrawButtons: it resets Height and sets BtnStarty, which
                // DrawButtons then extends.
                SizeMessageLabelToFit(g);
                g.Dispose();
                DrawButtons();
                
                
                // Adds bottom padding below the last button row, which DrawButtons' height
                // increase does not include.
                this.Height += this.DockPadding.Bottom;
                this.Visible = true;
                this.Activate();
            }
            else
            {
                MainError.DialogResult("null");
                this.Close();
            }
        }

        private void DrawButtons()
        {
            int BtnCount = m_BtnText.Length;
            // Each button claims its width plus an offset on both sides, 75 + 2 * 10 = 95 by
            // default.
            int SizeOfBtn = m_BtnWidth + (2 * m_BtnOffset);
            // Integer division already floors: a 400-pixel form with 20-pixel padding gives (400 -
            // 40) / 95 = 3 per line, and five captions then need Ceiling(5 / 3) = 2 lines.
            double BtnPerLine = System.Math.Max(1, System.Math.Floor((double)((this.Width - this.DockPadding.Left - this.DockPadding.Right)/ SizeOfBtn)));
            double NoOfLines = System.Math.Ceiling((double)BtnCount / BtnPerLine);
            int NoOfBtns = BtnCount;
            int BtnStartX = this.BtnStartx;

            EventHandler e = new EventHandler(btnClick);
            if (BtnCount > 0)
            {
                int BtnNo = 1;
                double BtnOnLine = 0;
                try
                {
                    for (int ctr = 0; ctr < NoOfLines; ctr++)
                    {
                        // Takes a full line while at least BtnPerLine buttons remain; with five
                        // buttons the first line takes 3, leaving 2 for the second line.
                        if (NoOfBtns < BtnPerLine)
                        {
                            BtnOnLine = NoOfBtns;
                        }
                        else
                        {
                            BtnOnLine = BtnPerLine;
                            NoOfBtns = Utility.ConvertToInt(NoOfBtns - BtnOnLine);
                        }

                        // Centres the line: with equal left and right padding the parenthesised
                        // term is 0, so a 400-pixel form and 3 buttons give 200 - (225 + 30) / 2 =
                        // 72.5 before conversion to int.
                        BtnStartx = Utility.ConvertToInt((this.Width - (this.DockPadding.Left - this.DockPadding.Right)) / 2 - ((BtnOnLine * m_BtnWidth) + (BtnOnLine * m_BtnOffset)) / 2);
                        while (BtnOnLine > 0)
                        {
                            btnAdd = new MantisButton();
                            this.btnAdd.Text = m_BtnText[BtnNo - 1];
                            // The name carries the 1-based caption index, and btnClick reports
                            // that name, not the caption text.
                            this.btnAdd.Name = "Button" + BtnNo.ToString();
                            this.btnAdd.Location = new System.Drawing.Point(BtnStartx, BtnStarty);
                            this.btnAdd.Size = new System.Drawing.Size(m_BtnWidth, m_BtnHeight);
                            this.btnAdd.Click += e;

                            BtnStartx = BtnStartx  + m_BtnWidth + m_BtnOffset;
                            Controls.Add(this.btnAdd);

                            BtnOnLine--;
                            BtnNo++;
                        }
                        BtnStarty = BtnStarty + m_BtnHeight + m_BtnOffset;
                        BtnStartx = BtnStartX;
                    }
                }
                catch (Exception exp)
                {
                    string msg = exp.Message + "\n" + (exp.InnerException != null ? exp.InnerException.ToString() : "") + "\nStack Trace:\n" + exp.StackTrace;
                    MessageBox.Show(this, msg, "Alert", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Each line adds button height plus offset, 35 pixels by default, so two lines add
                // 70.
                this.Height += Utility.ConvertToInt(NoOfLines * (m_BtnHeight + m_BtnOffset));
            }
        }

        private void btnClick(object sender, EventArgs e)
        {
            Button btn = (Button) sender;
            m_BtnPushed = btn.Name;
            MainError.DialogResult(m_BtnPushed);
            this.Cursor = Cursors.Arrow;
            // Disposes rather than hides the form, so the alert cannot be shown again after a
            // choice.
            this.Dispose();
        }

        private void SizeMessageLabelToFit(Graphics g)
        {
            string text = lblAlertMessage.Text;
            Font font = new Font("Microsoft Sans Serif", 8.25F);
            // Width is fixed to the label's width while height allows up to 1600 pixels, so
            // MeasureString reports how many wrapped lines the text needs.
            SizeF size = new SizeF((float)lblAlertMessage.Width, 1600F);
            StringFormat stringFormat = new StringFormat();
            int shownCharacters, shownLines;
            g.MeasureString(text, font, size, stringFormat, out shownCharacters, out shownLines);
            stringFormat.Dispose();
            // Line count times font height; if font.Height is 13, three lines give 39 pixels,
            // which the next check raises to the 48-pixel minimum.
            int LabelHeight = shownLines * font.Height;
            font.Dispose();
            this.lblAlertMessage.Height = LabelHeight;
            if (this.lblAlertMessage.Height < this.AlertMsgMinHeight)
            {
                this.lblAlertMessage.Height = this.AlertMsgMinHeight;
            }
            // With the label at top 20 and height 48, buttons start at y 78 and the base form
            // height is 68 + 20 + 20 = 108 before DrawButtons adds its rows.
            BtnStarty = lblAlertMessage.Bottom + m_BtnOffset;
            this.Height = lblAlertMessage.Bottom + (m_BtnOffset * 2) + this.DockPadding.Bottom;
        }

        private void AlertBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        public string[] BtnText
        {
            get { return m_BtnText;}
            set { m_BtnText = value;}
        }

        public int BtnWidth
        {
            get { return m_BtnWidth;}
            // A width larger than the form becomes form width minus 100, so 450 on a 400-pixel
            // form becomes 300.
            set { if (value > this.Width)
                  {
                    m_BtnWidth = (this.Width - 100);
                  }
                  else { m_BtnWidth =  value;} 
            }
        }

        public int BtnHeight
        {
            get { return m_BtnHeight;}
            // Heights above BtnMaxHeight are capped at 150 pixels.
            set { if (value > BtnMaxHeight)
                  {
                      m_BtnHeight = BtnMaxHeight;
                  }
                  else { m_BtnHeight =  value;} 
            }
        }

        public int BtnOffset
        {
            get { return m_BtnOffset;}
            set { m_BtnOffset =  value;}
        }

        public string BtnPushed
        {
            get {return m_BtnPushed;}
        }

        public string Message
        {
            get { return m_Message;}
            set { m_Message =  value;}
        }

    }
}
