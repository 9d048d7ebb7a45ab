namespace MainGUI
{
    partial class UCAxisStatus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAxisStatus));
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.labelAlarmTitle = new System.Windows.Forms.Label();
            this.labelAlarm = new System.Windows.Forms.Label();
            this.labelValueTitle = new System.Windows.Forms.Label();
            this.labelValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelStatus0 = new System.Windows.Forms.Label();
            this.labelStatus1 = new System.Windows.Forms.Label();
            this.labelStatus2 = new System.Windows.Forms.Label();
            this.labelStatus3 = new System.Windows.Forms.Label();
            this.labelStatus4 = new System.Windows.Forms.Label();
            this.labelStatus5 = new System.Windows.Forms.Label();
            this.labelStatus6 = new System.Windows.Forms.Label();
            this.labelStatus7 = new System.Windows.Forms.Label();
            this.labelStatus8 = new System.Windows.Forms.Label();
            this.labelStatus9 = new System.Windows.Forms.Label();
            this.labelStatus10 = new System.Windows.Forms.Label();
            this.labelStatus11 = new System.Windows.Forms.Label();
            this.labelStatus12 = new System.Windows.Forms.Label();
            this.labelStatus13 = new System.Windows.Forms.Label();
            this.labelStatus14 = new System.Windows.Forms.Label();
            this.labelStatus15 = new System.Windows.Forms.Label();
            this.labelStatus16 = new System.Windows.Forms.Label();
            this.labelStatus17 = new System.Windows.Forms.Label();
            this.labelStatus18 = new System.Windows.Forms.Label();
            this.labelStatus19 = new System.Windows.Forms.Label();
            this.labelStatus20 = new System.Windows.Forms.Label();
            this.labelStatus21 = new System.Windows.Forms.Label();
            this.labelStatus22 = new System.Windows.Forms.Label();
            this.labelStatus23 = new System.Windows.Forms.Label();
            this.labelStatus24 = new System.Windows.Forms.Label();
            this.labelStatus25 = new System.Windows.Forms.Label();
            this.labelStatus26 = new System.Windows.Forms.Label();
            this.labelStatus27 = new System.Windows.Forms.Label();
            this.labelStatus28 = new System.Windows.Forms.Label();
            this.labelStatus29 = new System.Windows.Forms.Label();
            this.labelStatus30 = new System.Windows.Forms.Label();
            this.labelStatus31 = new System.Windows.Forms.Label();
            this.picStatus0 = new System.Windows.Forms.PictureBox();
            this.picStatus1 = new System.Windows.Forms.PictureBox();
            this.picStatus2 = new System.Windows.Forms.PictureBox();
            this.picStatus3 = new System.Windows.Forms.PictureBox();
            this.picStatus4 = new System.Windows.Forms.PictureBox();
            this.picStatus5 = new System.Windows.Forms.PictureBox();
            this.picStatus6 = new System.Windows.Forms.PictureBox();
            this.picStatus7 = new System.Windows.Forms.PictureBox();
            this.picStatus8 = new System.Windows.Forms.PictureBox();
            this.picStatus9 = new System.Windows.Forms.PictureBox();
            this.picStatus10 = new System.Windows.Forms.PictureBox();
            this.picStatus11 = new System.Windows.Forms.PictureBox();
            this.picStatus12 = new System.Windows.Forms.PictureBox();
            this.picStatus13 = new System.Windows.Forms.PictureBox();
            this.picStatus14 = new System.Windows.Forms.PictureBox();
            this.picStatus15 = new System.Windows.Forms.PictureBox();
            this.picStatus16 = new System.Windows.Forms.PictureBox();
            this.picStatus17 = new System.Windows.Forms.PictureBox();
            this.picStatus18 = new System.Windows.Forms.PictureBox();
            this.picStatus19 = new System.Windows.Forms.PictureBox();
            this.picStatus20 = new System.Windows.Forms.PictureBox();
            this.picStatus21 = new System.Windows.Forms.PictureBox();
            this.picStatus22 = new System.Windows.Forms.PictureBox();
            this.picStatus23 = new System.Windows.Forms.PictureBox();
            this.picStatus24 = new System.Windows.Forms.PictureBox();
            this.picStatus25 = new System.Windows.Forms.PictureBox();
            this.picStatus26 = new System.Windows.Forms.PictureBox();
            this.picStatus27 = new System.Windows.Forms.PictureBox();
            this.picStatus28 = new System.Windows.Forms.PictureBox();
            this.picStatus29 = new System.Windows.Forms.PictureBox();
            this.picStatus30 = new System.Windows.Forms.PictureBox();
            this.picStatus31 = new System.Windows.Forms.PictureBox();
            this.groupBoxStatus.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus25)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus26)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus27)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus28)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus29)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus30)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus31)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxStatus
            // 
            resources.ApplyResources(this.groupBoxStatus, "groupBoxStatus");
            this.groupBoxStatus.Controls.Add(this.labelAlarmTitle);
            this.groupBoxStatus.Controls.Add(this.labelAlarm);
            this.groupBoxStatus.Controls.Add(this.labelValueTitle);
            this.groupBoxStatus.Controls.Add(this.labelValue);
            this.groupBoxStatus.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.TabStop = false;
            // 
            // labelAlarmTitle
            // 
            resources.ApplyResources(this.labelAlarmTitle, "labelAlarmTitle");
            this.labelAlarmTitle.Name = "labelAlarmTitle";
            // 
            // labelAlarm
            // 
            resources.ApplyResources(this.labelAlarm, "labelAlarm");
            this.labelAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelAlarm.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelAlarm.Name = "labelAlarm";
            // 
            // labelValueTitle
            // 
            resources.ApplyResources(this.labelValueTitle, "labelValueTitle");
            this.labelValueTitle.Name = "labelValueTitle";
            // 
            // labelValue
            // 
            resources.ApplyResources(this.labelValue, "labelValue");
            this.labelValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelValue.Name = "labelValue";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelStatus0, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus5, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus6, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus7, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus8, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus9, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus10, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus11, 1, 12);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus12, 1, 13);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus13, 1, 14);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus14, 1, 15);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus15, 1, 16);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus16, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus17, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus18, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus19, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus20, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus21, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus22, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus23, 3, 7);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus24, 3, 9);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus25, 3, 10);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus26, 3, 11);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus27, 3, 12);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus28, 3, 13);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus29, 3, 14);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus30, 3, 15);
            this.tableLayoutPanel1.Controls.Add(this.labelStatus31, 3, 16);
            this.tableLayoutPanel1.Controls.Add(this.picStatus0, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.picStatus1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.picStatus2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.picStatus3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.picStatus4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.picStatus5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.picStatus6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.picStatus7, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.picStatus8, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.picStatus9, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.picStatus10, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.picStatus11, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.picStatus12, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.picStatus13, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.picStatus14, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.picStatus15, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.picStatus16, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.picStatus17, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.picStatus18, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.picStatus19, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.picStatus20, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.picStatus21, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.picStatus22, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.picStatus23, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.picStatus24, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.picStatus25, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.picStatus26, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.picStatus27, 2, 12);
            this.tableLayoutPanel1.Controls.Add(this.picStatus28, 2, 13);
            this.tableLayoutPanel1.Controls.Add(this.picStatus29, 2, 14);
            this.tableLayoutPanel1.Controls.Add(this.picStatus30, 2, 15);
            this.tableLayoutPanel1.Controls.Add(this.picStatus31, 2, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelStatus0
            // 
            resources.ApplyResources(this.labelStatus0, "labelStatus0");
            this.labelStatus0.Name = "labelStatus0";
            // 
            // labelStatus1
            // 
            resources.ApplyResources(this.labelStatus1, "labelStatus1");
            this.labelStatus1.Name = "labelStatus1";
            // 
            // labelStatus2
            // 
            resources.ApplyResources(this.labelStatus2, "labelStatus2");
            this.labelStatus2.Name = "labelStatus2";
            // 
            // labelStatus3
            // 
            resources.ApplyResources(this.labelStatus3, "labelStatus3");
            this.labelStatus3.Name = "labelStatus3";
            // 
            // labelStatus4
            // 
            resources.ApplyResources(this.labelStatus4, "labelStatus4");
            this.labelStatus4.Name = "labelStatus4";
            // 
            // labelStatus5
            // 
            resources.ApplyResources(this.labelStatus5, "labelStatus5");
            this.labelStatus5.Name = "labelStatus5";
            // 
            // labelStatus6
            // 
            resources.ApplyResources(this.labelStatus6, "labelStatus6");
            this.labelStatus6.Name = "labelStatus6";
            // 
            // labelStatus7
            // 
            resources.ApplyResources(this.labelStatus7, "labelStatus7");
            this.labelStatus7.Name = "labelStatus7";
            // 
            // labelStatus8
            // 
            resources.ApplyResources(this.labelStatus8, "labelStatus8");
            this.labelStatus8.Name = "labelStatus8";
            // 
            // labelStatus9
            // 
            resources.ApplyResources(this.labelStatus9, "labelStatus9");
            this.labelStatus9.Name = "labelStatus9";
            // 
            // labelStatus10
            // 
            resources.ApplyResources(this.labelStatus10, "labelStatus10");
            this.labelStatus10.Name = "labelStatus10";
            // 
            // labelStatus11
            // 
            resources.ApplyResources(this.labelStatus11, "labelStatus11");
            this.labelStatus11.Name = "labelStatus11";
            // 
            // labelStatus12
            // 
            resources.ApplyResources(this.labelStatus12, "labelStatus12");
            this.labelStatus12.Name = "labelStatus12";
            // 
            // labelStatus13
            // 
            resources.ApplyResources(this.labelStatus13, "labelStatus13");
            this.labelStatus13.Name = "labelStatus13";
            // 
            // labelStatus14
            // 
            resources.ApplyResources(this.labelStatus14, "labelStatus14");
            this.labelStatus14.Name = "labelStatus14";
            // 
            // labelStatus15
            // 
            resources.ApplyResources(this.labelStatus15, "labelStatus15");
            this.labelStatus15.Name = "labelStatus15";
            // 
            // labelStatus16
            // 
            resources.ApplyResources(this.labelStatus16, "labelStatus16");
            this.labelStatus16.Name = "labelStatus16";
            // 
            // labelStatus17
            // 
            resources.ApplyResources(this.labelStatus17, "labelStatus17");
            this.labelStatus17.Name = "labelStatus17";
            // 
            // labelStatus18
            // 
            resources.ApplyResources(this.labelStatus18, "labelStatus18");
            this.labelStatus18.Name = "labelStatus18";
            // 
            // labelStatus19
            // 
            resources.ApplyResources(this.labelStatus19, "labelStatus19");
            this.labelStatus19.Name = "labelStatus19";
            // 
            // labelStatus20
            // 
            resources.ApplyResources(this.labelStatus20, "labelStatus20");
            this.labelStatus20.Name = "labelStatus20";
            // 
            // labelStatus21
            // 
            resources.ApplyResources(this.labelStatus21, "labelStatus21");
            this.labelStatus21.Name = "labelStatus21";
            // 
            // labelStatus22
            // 
            resources.ApplyResources(this.labelStatus22, "labelStatus22");
            this.labelStatus22.Name = "labelStatus22";
            // 
            // labelStatus23
            // 
            resources.ApplyResources(this.labelStatus23, "labelStatus23");
            this.labelStatus23.Name = "labelStatus23";
            // 
            // labelStatus24
            // 
            resources.ApplyResources(this.labelStatus24, "labelStatus24");
            this.labelStatus24.Name = "labelStatus24";
            // 
            // labelStatus25
            // 
            resources.ApplyResources(this.labelStatus25, "labelStatus25");
            this.labelStatus25.Name = "labelStatus25";
            // 
            // labelStatus26
            // 
            resources.ApplyResources(this.labelStatus26, "labelStatus26");
            this.labelStatus26.Name = "labelStatus26";
            // 
            // labelStatus27
            // 
            resources.ApplyResources(this.labelStatus27, "labelStatus27");
            this.labelStatus27.Name = "labelStatus27";
            // 
            // labelStatus28
            // 
            resources.ApplyResources(this.labelStatus28, "labelStatus28");
            this.labelStatus28.Name = "labelStatus28";
            // 
            // labelStatus29
            // 
            resources.ApplyResources(this.labelStatus29, "labelStatus29");
            this.labelStatus29.Name = "labelStatus29";
            // 
            // labelStatus30
            // 
            resources.ApplyResources(this.labelStatus30, "labelStatus30");
            this.labelStatus30.Name = "labelStatus30";
            // 
            // labelStatus31
            // 
            resources.ApplyResources(this.labelStatus31, "labelStatus31");
            this.labelStatus31.Name = "labelStatus31";
            // 
            // picStatus0
            // 
            resources.ApplyResources(this.picStatus0, "picStatus0");
            this.picStatus0.Image = global::MainGUI.Properties.Resources.bullet_white;
            this.picStatus0.Name = "picStatus0";
            this.picStatus0.TabStop = false;
            // 
            // picStatus1
            // 
            resources.ApplyResources(this.picStatus1, "picStatus1");
            this.picStatus1.Name = "picStatus1";
            this.picStatus1.TabStop = false;
            // 
            // picStatus2
            // 
            resources.ApplyResources(this.picStatus2, "picStatus2");
            this.picStatus2.Name = "picStatus2";
            this.picStatus2.TabStop = false;
            // 
            // picStatus3
            // 
            resources.ApplyResources(this.picStatus3, "picStatus3");
            this.picStatus3.Name = "picStatus3";
            this.picStatus3.TabStop = false;
            // 
            // picStatus4
            // 
            resources.ApplyResources(this.picStatus4, "picStatus4");
            this.picStatus4.Name = "picStatus4";
            this.picStatus4.TabStop = false;
            // 
            // picStatus5
            // 
            resources.ApplyResources(this.picStatus5, "picStatus5");
            this.picStatus5.Name = "picStatus5";
            this.picStatus5.TabStop = false;
            // 
            // picStatus6
            // 
            resources.ApplyResources(this.picStatus6, "picStatus6");
            this.picStatus6.Name = "picStatus6";
            this.picStatus6.TabStop = false;
            // 
            // picStatus7
            // 
            resources.ApplyResources(this.picStatus7, "picStatus7");
            this.picStatus7.Name = "picStatus7";
            this.picStatus7.TabStop = false;
            // 
            // picStatus8
            // 
            resources.ApplyResources(this.picStatus8, "picStatus8");
            this.picStatus8.Name = "picStatus8";
            this.picStatus8.TabStop = false;
            // 
            // picStatus9
            // 
            resources.ApplyResources(this.picStatus9, "picStatus9");
            this.picStatus9.Name = "picStatus9";
            this.picStatus9.TabStop = false;
            // 
            // picStatus10
            // 
            resources.ApplyResources(this.picStatus10, "picStatus10");
            this.picStatus10.Name = "picStatus10";
            this.picStatus10.TabStop = false;
            // 
            // picStatus11
            // 
            resources.ApplyResources(this.picStatus11, "picStatus11");
            this.picStatus11.Name = "picStatus11";
            this.picStatus11.TabStop = false;
            // 
            // picStatus12
            // 
            resources.ApplyResources(this.picStatus12, "picStatus12");
            this.picStatus12.Name = "picStatus12";
            this.picStatus12.TabStop = false;
            // 
            // picStatus13
            // 
            resources.ApplyResources(this.picStatus13, "picStatus13");
            this.picStatus13.Name = "picStatus13";
            this.picStatus13.TabStop = false;
            // 
            // picStatus14
            // 
            resources.ApplyResources(this.picStatus14, "picStatus14");
            this.picStatus14.Name = "picStatus14";
            this.picStatus14.TabStop = false;
            // 
            // picStatus15
            // 
            resources.ApplyResources(this.picStatus15, "picStatus15");
            this.picStatus15.Name = "picStatus15";
            this.picStatus15.TabStop = false;
            // 
            // picStatus16
            // 
            resources.ApplyResources(this.picStatus16, "picStatus16");
            this.picStatus16.Name = "picStatus16";
            this.picStatus16.TabStop = false;
            // 
            // picStatus17
            // 
            resources.ApplyResources(this.picStatus17, "picStatus17");
            this.picStatus17.Name = "picStatus17";
            this.picStatus17.TabStop = false;
            // 
            // picStatus18
            // 
            resources.ApplyResources(this.picStatus18, "picStatus18");
            this.picStatus18.Name = "picStatus18";
            this.picStatus18.TabStop = false;
            // 
            // picStatus19
            // 
            resources.ApplyResources(this.picStatus19, "picStatus19");
            this.picStatus19.Name = "picStatus19";
            this.picStatus19.TabStop = false;
            // 
            // picStatus20
            // 
            resources.ApplyResources(this.picStatus20, "picStatus20");
            this.picStatus20.Name = "picStatus20";
            this.picStatus20.TabStop = false;
            // 
            // picStatus21
            // 
            resources.ApplyResources(this.picStatus21, "picStatus21");
            this.picStatus21.Name = "picStatus21";
            this.picStatus21.TabStop = false;
            // 
            // picStatus22
            // 
            resources.ApplyResources(this.picStatus22, "picStatus22");
            this.picStatus22.Name = "picStatus22";
            this.picStatus22.TabStop = false;
            // 
            // picStatus23
            // 
            resources.ApplyResources(this.picStatus23, "picStatus23");
            this.picStatus23.Name = "picStatus23";
            this.picStatus23.TabStop = false;
            // 
            // picStatus24
            // 
            resources.ApplyResources(this.picStatus24, "picStatus24");
            this.picStatus24.Name = "picStatus24";
            this.picStatus24.TabStop = false;
            // 
            // picStatus25
            // 
            resources.ApplyResources(this.picStatus25, "picStatus25");
            this.picStatus25.Name = "picStatus25";
            this.picStatus25.TabStop = false;
            // 
            // picStatus26
            // 
            resources.ApplyResources(this.picStatus26, "picStatus26");
            this.picStatus26.Name = "picStatus26";
            this.picStatus26.TabStop = false;
            // 
            // picStatus27
            // 
            resources.ApplyResources(this.picStatus27, "picStatus27");
            this.picStatus27.Name = "picStatus27";
            this.picStatus27.TabStop = false;
            // 
            // picStatus28
            // 
            resources.ApplyResources(this.picStatus28, "picStatus28");
            this.picStatus28.Name = "picStatus28";
            this.picStatus28.TabStop = false;
            // 
            // picStatus29
            // 
            resources.ApplyResources(this.picStatus29, "picStatus29");
            this.picStatus29.Name = "picStatus29";
            this.picStatus29.TabStop = false;
            // 
            // picStatus30
            // 
            resources.ApplyResources(this.picStatus30, "picStatus30");
            this.picStatus30.Name = "picStatus30";
            this.picStatus30.TabStop = false;
            // 
            // picStatus31
            // 
            resources.ApplyResources(this.picStatus31, "picStatus31");
            this.picStatus31.Name = "picStatus31";
            this.picStatus31.TabStop = false;
            // 
            // UCAxisStatus
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxStatus);
            this.Name = "UCAxisStatus";
            this.groupBoxStatus.ResumeLayout(false);
            this.groupBoxStatus.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus26)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus31)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxStatus;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox picStatus0;
        private System.Windows.Forms.Label labelStatus0;
        private System.Windows.Forms.PictureBox picStatus1;
        private System.Windows.Forms.Label labelStatus1;
        private System.Windows.Forms.PictureBox picStatus2;
        private System.Windows.Forms.Label labelStatus2;
        private System.Windows.Forms.PictureBox picStatus3;
        private System.Windows.Forms.Label labelStatus3;
        private System.Windows.Forms.PictureBox picStatus4;
        private System.Windows.Forms.Label labelStatus4;
        private System.Windows.Forms.PictureBox picStatus5;
        private System.Windows.Forms.Label labelStatus5;
        private System.Windows.Forms.PictureBox picStatus6;
        private System.Windows.Forms.Label labelStatus6;
        private System.Windows.Forms.PictureBox picStatus7;
        private System.Windows.Forms.Label labelStatus7;
        private System.Windows.Forms.PictureBox picStatus8;
        private System.Windows.Forms.Label labelStatus8;
        private System.Windows.Forms.PictureBox picStatus9;
        private System.Windows.Forms.Label labelStatus9;
        private System.Windows.Forms.PictureBox picStatus10;
        private System.Windows.Forms.Label labelStatus10;
        private System.Windows.Forms.PictureBox picStatus11;
        private System.Windows.Forms.Label labelStatus11;
        private System.Windows.Forms.PictureBox picStatus12;
        private System.Windows.Forms.Label labelStatus12;
        private System.Windows.Forms.PictureBox picStatus13;
        private System.Windows.Forms.Label labelStatus13;
        private System.Windows.Forms.PictureBox picStatus14;
        private System.Windows.Forms.Label labelStatus14;
        private System.Windows.Forms.PictureBox picStatus15;
        private System.Windows.Forms.Label labelStatus15;
        private System.Windows.Forms.PictureBox picStatus16;
        private System.Windows.Forms.Label labelStatus16;
        private System.Windows.Forms.PictureBox picStatus17;
        private System.Windows.Forms.Label labelStatus17;
        private System.Windows.Forms.PictureBox picStatus18;
        private System.Windows.Forms.Label labelStatus18;
        private System.Windows.Forms.PictureBox picStatus19;
        private System.Windows.Forms.Label labelStatus19;
        private System.Windows.Forms.PictureBox picStatus20;
        private System.Windows.Forms.Label labelStatus20;
        private System.Windows.Forms.PictureBox picStatus21;
        private System.Windows.Forms.Label labelStatus21;
        private System.Windows.Forms.PictureBox picStatus22;
        private System.Windows.Forms.Label labelStatus22;
        private System.Windows.Forms.PictureBox picStatus23;
        private System.Windows.Forms.Label labelStatus23;
        private System.Windows.Forms.PictureBox picStatus24;
        private System.Windows.Forms.Label labelStatus24;
        private System.Windows.Forms.PictureBox picStatus25;
        private System.Windows.Forms.Label labelStatus25;
        private System.Windows.Forms.PictureBox picStatus26;
        private System.Windows.Forms.Label labelStatus26;
        private System.Windows.Forms.PictureBox picStatus27;
        private System.Windows.Forms.Label labelStatus27;
        private System.Windows.Forms.PictureBox picStatus28;
        private System.Windows.Forms.Label labelStatus28;
        private System.Windows.Forms.PictureBox picStatus29;
        private System.Windows.Forms.Label labelStatus29;
        private System.Windows.Forms.PictureBox picStatus30;
        private System.Windows.Forms.Label labelStatus30;
        private System.Windows.Forms.PictureBox picStatus31;
        private System.Windows.Forms.Label labelStatus31;
        private System.Windows.Forms.Label labelValueTitle;
        private System.Windows.Forms.Label labelValue;
        private System.Windows.Forms.Label labelAlarmTitle;
        private System.Windows.Forms.Label labelAlarm;
    }
}
