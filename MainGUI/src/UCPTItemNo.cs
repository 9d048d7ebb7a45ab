/*
 * A bounded number picker: the Begin, Prev, Next and End buttons move the current value within Min
 * and Max, and each move goes through UpdateViewData. UpdateViewData shows the value, enables or
 * disables the buttons for the position reached and raises TargetChanged. The property setters
 * only store values, so a change reaches the screen at Load or at the next button click.
 */
namespace MainGUI
{
    using NetworkModule;
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UCPTItemNo : UserControl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Current value shown in labelNo. It starts at 0; the step buttons keep it inside the
        /// bounds, but the No setter stores any value unchecked.
        /// </summary>
        private int m_current;
        private List<PTITEM> m_lstItems = new List<PTITEM>();
        /// <summary>
        /// The bounds default to the full int range, so unless Min and Max are set, Begin jumps to
        /// int.MinValue and End to int.MaxValue.
        /// </summary>
        private int m_min = int.MinValue;
        private int m_max = int.MaxValue;
        private IContainer components;
        private GroupBox groupBox1;
        private Button buttonPrev;
        private Button buttonBegin;
        private Label labelNo;
        private Label label1;
        private Button buttonEnd;
        private Button buttonNext;

        public event EventHandler<EventArgs> TargetChanged;

        public UCPTItemNo()
        {
            this.InitializeComponent();
        }

        private void buttonBegin_Click(object sender, EventArgs e)
        {
            this.m_current = this.m_min;
            this.UpdateViewData();
        }

        private void buttonEnd_Click(object sender, EventArgs e)
        {
            this.m_current = this.m_max;
            this.UpdateViewData();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // This guard stops the increment at m_max, so stepping never passes the bound and
            // never overflows at int.MaxValue.
            if (this.m_current < this.m_max)
            {
                this.m_current++;
            }
            this.UpdateViewData();
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // This is the mirror guard, so stepping back stops at m_min and never underflows at
            // int.MinValue.
            if (this.m_current > this.m_min)
            {
                this.m_current--;
            }
            this.UpdateViewData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCPTItemNo));
            this.groupBox1 = new GroupBox();
            this.buttonEnd = new Button();
            this.buttonNext = new Button();
            this.buttonPrev = new Button();
            this.buttonBegin = new Button();
            this.labelNo = new Label();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonEnd);
            this.groupBox1.Controls.Add(this.buttonNext);
            this.groupBox1.Controls.Add(this.buttonPrev);
            this.groupBox1.Controls.Add(this.buttonBegin);
            this.groupBox1.Controls.Add(this.labelNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.buttonEnd.Image = Properties.Resources.Arrow_End;
            resources.ApplyResources(this.buttonEnd, "buttonEnd");
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new EventHandler(this.buttonEnd_Click);
            this.buttonNext.Image = Properties.Resources.Arrow_right_small;
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            this.buttonPrev.Image = Properties.Resources.Arrow_left_small;
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = true;
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
            this.buttonBegin.Image = Properties.Resources.Arrow_Begin;
            resources.ApplyResources(this.buttonBegin, "buttonBegin");
            this.buttonBegin.Name = "buttonBegin";
            this.buttonBegin.UseVisualStyleBackColor = true;
            this.buttonBegin.Click += new EventHandler(this.buttonBegin_Click);
            resources.ApplyResources(this.labelNo, "labelNo");
            this.labelNo.Name = "labelNo";
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.groupBox1);
            base.Name = "UCPTItemNo";
            base.Load += new EventHandler(this.UCPTItemNo_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void UCPTItemNo_Load(object sender, EventArgs e)
        {
            this.UpdateViewData();
        }

        private void UpdateViewData()
        {
            this.labelNo.Text = this.m_current.ToString();
            // At m_min, Begin and Prev are disabled; at m_max, Next and End are disabled; in
            // between, all four are enabled. Example: with Min=1, Max=5 and the current value at
            // 5, Begin and Prev are on and Next and End are off.
            if (this.m_current == this.m_min)
            {
                this.buttonBegin.Enabled = false;
                this.buttonPrev.Enabled = false;
                this.buttonNext.Enabled = true;
                this.buttonEnd.Enabled = true;
            }
            else if (this.m_current == this.m_max)
            {
                this.buttonBegin.Enabled = true;
                this.buttonPrev.Enabled = true;
                this.buttonNext.Enabled = false;
                this.buttonEnd.Enabled = false;
            }
            else
            {
                this.buttonBegin.Enabled = true;
                this.buttonPrev.Enabled = true;
                this.buttonNext.Enabled = true;
                this.buttonEnd.Enabled = true;
            }
            // This is raised on every refresh, including the first one from Load, so handlers
            // should read No rather than expect a particular prior value.
            if (this.TargetChanged != null)
            {
                this.TargetChanged(this, new EventArgs());
            }
        }

        public int No
        {
            get
            {
                return this.m_current;
            }
            // Setting No, Min or Max does not call UpdateViewData; the label and buttons show the
            // change only at the next Load or button click.
            set
            {
                this.m_current = value;
            }
        }

        public int Min
        {
            get
            {
                return this.m_min;
            }
            set
            {
                this.m_min = value;
            }
        }

        public int Max
        {
            get
            {
                return this.m_max;
            }
            set
            {
                this.m_max = value;
            }
        }
    }
}
