namespace MainGUI
{
    partial class UCIOGateCNT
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateCNT));
            this.label10 = new System.Windows.Forms.Label();
            this.buttonChEnable = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonLTCAEnable = new System.Windows.Forms.Button();
            this.buttonLTCAClear = new System.Windows.Forms.Button();
            this.pictureBoxChEnable = new System.Windows.Forms.PictureBox();
            this.pictureBoxLTCALatched = new System.Windows.Forms.PictureBox();
            this.pictureBoxLTCAEnable = new System.Windows.Forms.PictureBox();
            this.textBoxLTCBValue = new System.Windows.Forms.TextBox();
            this.buttonLTCBEnable = new System.Windows.Forms.Button();
            this.buttonLTCBClear = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBoxLTCBLatched = new System.Windows.Forms.PictureBox();
            this.pictureBoxLTCBEnable = new System.Windows.Forms.PictureBox();
            this.textBoxZLTCValue = new System.Windows.Forms.TextBox();
            this.buttonZLTCEnable = new System.Windows.Forms.Button();
            this.buttonZLTCClear = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.pictureBoxZLTCLatched = new System.Windows.Forms.PictureBox();
            this.pictureBoxZLTCEnable = new System.Windows.Forms.PictureBox();
            this.textBoxLTCAValue = new System.Windows.Forms.TextBox();
            this.textBoxCounterValue = new System.Windows.Forms.TextBox();
            this.buttonCounterClear = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.pictureBoxCP = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBoxTrigger = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.pictureBoxReset = new System.Windows.Forms.PictureBox();
            this.groupBoxCh = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCALatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCAEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCBLatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCBEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZLTCLatched)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZLTCEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReset)).BeginInit();
            this.groupBoxCh.SuspendLayout();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(4, 32);
            this.label10.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 18);
            this.label10.TabIndex = 0;
            this.label10.Text = "Enable";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonChEnable
            // 
            this.buttonChEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonChEnable.Location = new System.Drawing.Point(127, 30);
            this.buttonChEnable.Name = "buttonChEnable";
            this.buttonChEnable.Size = new System.Drawing.Size(50, 23);
            this.buttonChEnable.TabIndex = 1;
            this.buttonChEnable.Text = "EN";
            this.buttonChEnable.UseVisualStyleBackColor = true;
            this.buttonChEnable.Click += new System.EventHandler(this.buttonChEnable_Click);
            // 
            // label11
            // 
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(4, 57);
            this.label11.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(75, 23);
            this.label11.TabIndex = 4;
            this.label11.Text = "Latch A";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonLTCAEnable
            // 
            this.buttonLTCAEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonLTCAEnable.Location = new System.Drawing.Point(127, 57);
            this.buttonLTCAEnable.Name = "buttonLTCAEnable";
            this.buttonLTCAEnable.Size = new System.Drawing.Size(50, 23);
            this.buttonLTCAEnable.TabIndex = 5;
            this.buttonLTCAEnable.Text = "EN";
            this.buttonLTCAEnable.UseVisualStyleBackColor = true;
            this.buttonLTCAEnable.Click += new System.EventHandler(this.buttonLTCAEnable_Click);
            // 
            // buttonLTCAClear
            // 
            this.buttonLTCAClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonLTCAClear.Location = new System.Drawing.Point(183, 57);
            this.buttonLTCAClear.Name = "buttonLTCAClear";
            this.buttonLTCAClear.Size = new System.Drawing.Size(50, 23);
            this.buttonLTCAClear.TabIndex = 6;
            this.buttonLTCAClear.Text = "CLR";
            this.buttonLTCAClear.UseVisualStyleBackColor = true;
            this.buttonLTCAClear.Click += new System.EventHandler(this.buttonLTCAClear_Click);
            // 
            // pictureBoxChEnable
            // 
            this.pictureBoxChEnable.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxChEnable.Image")));
            this.pictureBoxChEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxChEnable.Location = new System.Drawing.Point(81, 32);
            this.pictureBoxChEnable.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxChEnable.Name = "pictureBoxChEnable";
            this.pictureBoxChEnable.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxChEnable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxChEnable.TabIndex = 3;
            this.pictureBoxChEnable.TabStop = false;
            // 
            // pictureBoxLTCALatched
            // 
            this.pictureBoxLTCALatched.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLTCALatched.Image")));
            this.pictureBoxLTCALatched.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxLTCALatched.Location = new System.Drawing.Point(103, 59);
            this.pictureBoxLTCALatched.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxLTCALatched.Name = "pictureBoxLTCALatched";
            this.pictureBoxLTCALatched.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxLTCALatched.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLTCALatched.TabIndex = 3;
            this.pictureBoxLTCALatched.TabStop = false;
            // 
            // pictureBoxLTCAEnable
            // 
            this.pictureBoxLTCAEnable.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLTCAEnable.Image")));
            this.pictureBoxLTCAEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxLTCAEnable.Location = new System.Drawing.Point(81, 59);
            this.pictureBoxLTCAEnable.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxLTCAEnable.Name = "pictureBoxLTCAEnable";
            this.pictureBoxLTCAEnable.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxLTCAEnable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLTCAEnable.TabIndex = 3;
            this.pictureBoxLTCAEnable.TabStop = false;
            // 
            // textBoxLTCBValue
            // 
            this.textBoxLTCBValue.Location = new System.Drawing.Point(240, 87);
            this.textBoxLTCBValue.Name = "textBoxLTCBValue";
            this.textBoxLTCBValue.ReadOnly = true;
            this.textBoxLTCBValue.Size = new System.Drawing.Size(90, 21);
            this.textBoxLTCBValue.TabIndex = 11;
            this.textBoxLTCBValue.Text = "8192";
            this.textBoxLTCBValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonLTCBEnable
            // 
            this.buttonLTCBEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonLTCBEnable.Location = new System.Drawing.Point(127, 86);
            this.buttonLTCBEnable.Name = "buttonLTCBEnable";
            this.buttonLTCBEnable.Size = new System.Drawing.Size(50, 23);
            this.buttonLTCBEnable.TabIndex = 9;
            this.buttonLTCBEnable.Text = "EN";
            this.buttonLTCBEnable.UseVisualStyleBackColor = true;
            this.buttonLTCBEnable.Click += new System.EventHandler(this.buttonLTCBEnable_Click);
            // 
            // buttonLTCBClear
            // 
            this.buttonLTCBClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonLTCBClear.Location = new System.Drawing.Point(183, 86);
            this.buttonLTCBClear.Name = "buttonLTCBClear";
            this.buttonLTCBClear.Size = new System.Drawing.Size(50, 23);
            this.buttonLTCBClear.TabIndex = 10;
            this.buttonLTCBClear.Text = "CLR";
            this.buttonLTCBClear.UseVisualStyleBackColor = true;
            this.buttonLTCBClear.Click += new System.EventHandler(this.buttonLTCBClear_Click);
            // 
            // label12
            // 
            this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label12.Location = new System.Drawing.Point(4, 86);
            this.label12.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 23);
            this.label12.TabIndex = 8;
            this.label12.Text = "Latch B";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxLTCBLatched
            // 
            this.pictureBoxLTCBLatched.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLTCBLatched.Image")));
            this.pictureBoxLTCBLatched.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxLTCBLatched.Location = new System.Drawing.Point(103, 88);
            this.pictureBoxLTCBLatched.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxLTCBLatched.Name = "pictureBoxLTCBLatched";
            this.pictureBoxLTCBLatched.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxLTCBLatched.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLTCBLatched.TabIndex = 3;
            this.pictureBoxLTCBLatched.TabStop = false;
            // 
            // pictureBoxLTCBEnable
            // 
            this.pictureBoxLTCBEnable.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLTCBEnable.Image")));
            this.pictureBoxLTCBEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxLTCBEnable.Location = new System.Drawing.Point(81, 88);
            this.pictureBoxLTCBEnable.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxLTCBEnable.Name = "pictureBoxLTCBEnable";
            this.pictureBoxLTCBEnable.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxLTCBEnable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxLTCBEnable.TabIndex = 3;
            this.pictureBoxLTCBEnable.TabStop = false;
            // 
            // textBoxZLTCValue
            // 
            this.textBoxZLTCValue.Location = new System.Drawing.Point(240, 116);
            this.textBoxZLTCValue.Name = "textBoxZLTCValue";
            this.textBoxZLTCValue.ReadOnly = true;
            this.textBoxZLTCValue.Size = new System.Drawing.Size(90, 21);
            this.textBoxZLTCValue.TabIndex = 15;
            this.textBoxZLTCValue.Text = "8192";
            this.textBoxZLTCValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonZLTCEnable
            // 
            this.buttonZLTCEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonZLTCEnable.Location = new System.Drawing.Point(127, 115);
            this.buttonZLTCEnable.Name = "buttonZLTCEnable";
            this.buttonZLTCEnable.Size = new System.Drawing.Size(50, 23);
            this.buttonZLTCEnable.TabIndex = 13;
            this.buttonZLTCEnable.Text = "EN";
            this.buttonZLTCEnable.UseVisualStyleBackColor = true;
            this.buttonZLTCEnable.Click += new System.EventHandler(this.buttonZLTCEnable_Click);
            // 
            // buttonZLTCClear
            // 
            this.buttonZLTCClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonZLTCClear.Location = new System.Drawing.Point(183, 115);
            this.buttonZLTCClear.Name = "buttonZLTCClear";
            this.buttonZLTCClear.Size = new System.Drawing.Size(50, 23);
            this.buttonZLTCClear.TabIndex = 14;
            this.buttonZLTCClear.Text = "CLR";
            this.buttonZLTCClear.UseVisualStyleBackColor = true;
            this.buttonZLTCClear.Click += new System.EventHandler(this.buttonZLTCClear_Click);
            // 
            // label13
            // 
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(4, 115);
            this.label13.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 23);
            this.label13.TabIndex = 12;
            this.label13.Text = "Z Latch";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxZLTCLatched
            // 
            this.pictureBoxZLTCLatched.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxZLTCLatched.Image")));
            this.pictureBoxZLTCLatched.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxZLTCLatched.Location = new System.Drawing.Point(103, 117);
            this.pictureBoxZLTCLatched.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxZLTCLatched.Name = "pictureBoxZLTCLatched";
            this.pictureBoxZLTCLatched.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxZLTCLatched.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxZLTCLatched.TabIndex = 3;
            this.pictureBoxZLTCLatched.TabStop = false;
            // 
            // pictureBoxZLTCEnable
            // 
            this.pictureBoxZLTCEnable.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxZLTCEnable.Image")));
            this.pictureBoxZLTCEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxZLTCEnable.Location = new System.Drawing.Point(81, 117);
            this.pictureBoxZLTCEnable.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxZLTCEnable.Name = "pictureBoxZLTCEnable";
            this.pictureBoxZLTCEnable.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxZLTCEnable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxZLTCEnable.TabIndex = 3;
            this.pictureBoxZLTCEnable.TabStop = false;
            // 
            // textBoxLTCAValue
            // 
            this.textBoxLTCAValue.Location = new System.Drawing.Point(240, 58);
            this.textBoxLTCAValue.Name = "textBoxLTCAValue";
            this.textBoxLTCAValue.ReadOnly = true;
            this.textBoxLTCAValue.Size = new System.Drawing.Size(90, 21);
            this.textBoxLTCAValue.TabIndex = 7;
            this.textBoxLTCAValue.Text = "8192";
            this.textBoxLTCAValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxCounterValue
            // 
            this.textBoxCounterValue.Location = new System.Drawing.Point(240, 31);
            this.textBoxCounterValue.Name = "textBoxCounterValue";
            this.textBoxCounterValue.ReadOnly = true;
            this.textBoxCounterValue.Size = new System.Drawing.Size(90, 21);
            this.textBoxCounterValue.TabIndex = 3;
            this.textBoxCounterValue.Text = "4294967296";
            this.textBoxCounterValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonCounterClear
            // 
            this.buttonCounterClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCounterClear.Location = new System.Drawing.Point(183, 30);
            this.buttonCounterClear.Name = "buttonCounterClear";
            this.buttonCounterClear.Size = new System.Drawing.Size(50, 23);
            this.buttonCounterClear.TabIndex = 2;
            this.buttonCounterClear.Text = "CLR";
            this.buttonCounterClear.UseVisualStyleBackColor = true;
            this.buttonCounterClear.Click += new System.EventHandler(this.buttonCounterClear_Click);
            // 
            // label14
            // 
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(4, 204);
            this.label14.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(93, 18);
            this.label14.TabIndex = 18;
            this.label14.Text = "Comparison";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxCP
            // 
            this.pictureBoxCP.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCP.Image")));
            this.pictureBoxCP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxCP.Location = new System.Drawing.Point(103, 204);
            this.pictureBoxCP.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxCP.Name = "pictureBoxCP";
            this.pictureBoxCP.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxCP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxCP.TabIndex = 46;
            this.pictureBoxCP.TabStop = false;
            // 
            // label15
            // 
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(4, 175);
            this.label15.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(93, 18);
            this.label15.TabIndex = 17;
            this.label15.Text = "Trigger Status";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxTrigger
            // 
            this.pictureBoxTrigger.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTrigger.Image")));
            this.pictureBoxTrigger.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxTrigger.Location = new System.Drawing.Point(103, 175);
            this.pictureBoxTrigger.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxTrigger.Name = "pictureBoxTrigger";
            this.pictureBoxTrigger.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxTrigger.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxTrigger.TabIndex = 44;
            this.pictureBoxTrigger.TabStop = false;
            // 
            // label16
            // 
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(4, 146);
            this.label16.Margin = new System.Windows.Forms.Padding(1, 3, 1, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(93, 18);
            this.label16.TabIndex = 16;
            this.label16.Text = "Reset";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxReset
            // 
            this.pictureBoxReset.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxReset.Image")));
            this.pictureBoxReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxReset.Location = new System.Drawing.Point(103, 146);
            this.pictureBoxReset.Margin = new System.Windows.Forms.Padding(1);
            this.pictureBoxReset.Name = "pictureBoxReset";
            this.pictureBoxReset.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxReset.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxReset.TabIndex = 42;
            this.pictureBoxReset.TabStop = false;
            // 
            // groupBoxCh
            // 
            this.groupBoxCh.Controls.Add(this.buttonChEnable);
            this.groupBoxCh.Controls.Add(this.label14);
            this.groupBoxCh.Controls.Add(this.textBoxLTCAValue);
            this.groupBoxCh.Controls.Add(this.pictureBoxCP);
            this.groupBoxCh.Controls.Add(this.textBoxCounterValue);
            this.groupBoxCh.Controls.Add(this.label15);
            this.groupBoxCh.Controls.Add(this.textBoxLTCBValue);
            this.groupBoxCh.Controls.Add(this.pictureBoxTrigger);
            this.groupBoxCh.Controls.Add(this.textBoxZLTCValue);
            this.groupBoxCh.Controls.Add(this.label16);
            this.groupBoxCh.Controls.Add(this.buttonLTCAEnable);
            this.groupBoxCh.Controls.Add(this.pictureBoxReset);
            this.groupBoxCh.Controls.Add(this.buttonLTCBEnable);
            this.groupBoxCh.Controls.Add(this.pictureBoxZLTCEnable);
            this.groupBoxCh.Controls.Add(this.buttonZLTCEnable);
            this.groupBoxCh.Controls.Add(this.pictureBoxLTCBEnable);
            this.groupBoxCh.Controls.Add(this.buttonLTCAClear);
            this.groupBoxCh.Controls.Add(this.pictureBoxLTCAEnable);
            this.groupBoxCh.Controls.Add(this.buttonCounterClear);
            this.groupBoxCh.Controls.Add(this.pictureBoxZLTCLatched);
            this.groupBoxCh.Controls.Add(this.buttonLTCBClear);
            this.groupBoxCh.Controls.Add(this.pictureBoxLTCBLatched);
            this.groupBoxCh.Controls.Add(this.buttonZLTCClear);
            this.groupBoxCh.Controls.Add(this.pictureBoxLTCALatched);
            this.groupBoxCh.Controls.Add(this.label11);
            this.groupBoxCh.Controls.Add(this.pictureBoxChEnable);
            this.groupBoxCh.Controls.Add(this.label12);
            this.groupBoxCh.Controls.Add(this.label10);
            this.groupBoxCh.Controls.Add(this.label13);
            this.groupBoxCh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCh.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCh.Name = "groupBoxCh";
            this.groupBoxCh.Size = new System.Drawing.Size(337, 230);
            this.groupBoxCh.TabIndex = 0;
            this.groupBoxCh.TabStop = false;
            this.groupBoxCh.Text = "Channel Name";
            // 
            // UCIOGateCNT
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxCh);
            this.Name = "UCIOGateCNT";
            this.Size = new System.Drawing.Size(337, 230);
            this.Load += new System.EventHandler(this.UCIOGateCNT_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCALatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCAEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCBLatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLTCBEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZLTCLatched)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxZLTCEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReset)).EndInit();
            this.groupBoxCh.ResumeLayout(false);
            this.groupBoxCh.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonChEnable;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonLTCAEnable;
        private System.Windows.Forms.Button buttonLTCAClear;
        private System.Windows.Forms.PictureBox pictureBoxChEnable;
        private System.Windows.Forms.PictureBox pictureBoxLTCALatched;
        private System.Windows.Forms.PictureBox pictureBoxLTCAEnable;
        private System.Windows.Forms.TextBox textBoxLTCBValue;
        private System.Windows.Forms.Button buttonLTCBEnable;
        private System.Windows.Forms.Button buttonLTCBClear;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox pictureBoxLTCBLatched;
        private System.Windows.Forms.PictureBox pictureBoxLTCBEnable;
        private System.Windows.Forms.TextBox textBoxZLTCValue;
        private System.Windows.Forms.Button buttonZLTCEnable;
        private System.Windows.Forms.Button buttonZLTCClear;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox pictureBoxZLTCLatched;
        private System.Windows.Forms.PictureBox pictureBoxZLTCEnable;
        private System.Windows.Forms.TextBox textBoxLTCAValue;
        private System.Windows.Forms.TextBox textBoxCounterValue;
        private System.Windows.Forms.Button buttonCounterClear;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox pictureBoxCP;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.PictureBox pictureBoxTrigger;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.PictureBox pictureBoxReset;
        private System.Windows.Forms.GroupBox groupBoxCh;
    }
}
