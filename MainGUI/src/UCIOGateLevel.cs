/*
 * A user control that pairs a right-aligned label with a checkbox drawn as a toggle button. Title
 * and Checked pass straight through to those two controls, and each checked-state change is
 * re-raised as Level_Change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    public class UCIOGateLevel : UserControl
    {
        private IContainer components;
        private Label labelLevel;
        private CheckBox checkBoxLevel;

        public UCIOGateLevel()
        {
            InitializeComponent();
        }

        public event EventHandler Level_Change;

        public string Title
        {
	        get{ return labelLevel.Text; }
	        set{ labelLevel.Text = value ; }
        }
        public bool Checked
        {
            get { return checkBoxLevel.Checked; }
            // Setting a value that differs from the current one raises CheckedChanged, so code
            // that sets Checked also fires Level_Change.
            set { checkBoxLevel.Checked = value; }
        }


        private void checkBoxLevel_CheckedChanged(object sender, EventArgs e)
        {
            if(Level_Change != null)
            {
                // The sender is the inner checkbox, not this control.
                Level_Change(checkBoxLevel, new EventArgs());
            }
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
            labelLevel = new Label();
            checkBoxLevel = new CheckBox();
            SuspendLayout();
            // labelLevel
            labelLevel.ImeMode = ImeMode.NoControl;
            labelLevel.Location = new Point(0, 0);
            labelLevel.Margin = new Padding(3);
            labelLevel.Name = "labelLevel";
            labelLevel.Size = new Size(100, 23);
            labelLevel.TabIndex = 1;
            labelLevel.Text = "IN 16";
            labelLevel.TextAlign = ContentAlignment.MiddleRight;
            // checkBoxLevel
            checkBoxLevel.Appearance = Appearance.Button;
            checkBoxLevel.ImeMode = ImeMode.NoControl;
            checkBoxLevel.Location = new Point(106, 0);
            checkBoxLevel.Name = "checkBoxLevel";
            checkBoxLevel.Size = new Size(80, 23);
            checkBoxLevel.TabIndex = 3;
            checkBoxLevel.Text = "Low Active";
            checkBoxLevel.TextAlign = ContentAlignment.MiddleCenter;
            checkBoxLevel.UseVisualStyleBackColor = true;
            checkBoxLevel.CheckedChanged += new EventHandler(checkBoxLevel_CheckedChanged);
            // UCIOGateLevel
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(checkBoxLevel);
            Controls.Add(labelLevel);
            Name = "UCIOGateLevel";
            Size = new Size(186, 23);
            ResumeLayout(false);
        }
    }
}
