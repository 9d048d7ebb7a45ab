using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// FormMotion designer 
    /// </summary>
    public partial class FormMotion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// UCAxisStatus
        /// </summary>
        private UCAxisStatus controlAxisStatus;
        /// <summary>
        /// groupBoxControl
        /// </summary>
        private GroupBox groupBoxControl;
        /// <summary>
        /// buttonOFF
        /// </summary>
        private Button buttonOFF;
        /// <summary>
        /// pictureBoxONOFF
        /// </summary>
        private PictureBox pictureBoxONOFF;
        /// <summary>
        /// buttonAlarmReset
        /// </summary>
        private Button buttonAlarmReset;
        /// <summary>
        /// buttonON
        /// </summary>
        private Button buttonON;
        /// <summary>
        /// groupBoxStop
        /// </summary>
        private GroupBox groupBoxStop;
        /// <summary>
        /// buttonESTOP
        /// </summary>
        private Button buttonESTOP;
        /// <summary>
        /// buttonClose
        /// </summary>
        private Button buttonClose;
        /// <summary>
        /// UCTarget
        /// </summary>
        private UCTarget controlTarget;
        /// <summary>
        /// UCMovePosition
        /// </summary>
        private UCMovePosition controlMovePosition;
        /// <summary>
        /// UCMoveJog
        /// </summary>
        private UCMoveJog controlMoveJog;
        /// <summary>
        /// UCPositionStatus
        /// </summary>
        private UCPositionStatus controlPositionStatus;
        /// <summary>
        /// UCMoveOrigin
        /// </summary>
        private UCMoveOrigin controlMoveOrigin;
        /// <summary>
        /// buttonSTOP
        /// </summary>
        private Button buttonSTOP;

        #region [Component Designer generated code]
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMotion));
            this.groupBoxControl = new System.Windows.Forms.GroupBox();
            this.buttonAlarmReset = new System.Windows.Forms.Button();
            this.buttonON = new System.Windows.Forms.Button();
            this.buttonOFF = new System.Windows.Forms.Button();
            this.pictureBoxONOFF = new System.Windows.Forms.PictureBox();
            this.groupBoxStop = new System.Windows.Forms.GroupBox();
            this.buttonSTOP = new System.Windows.Forms.Button();
            this.buttonESTOP = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.controlMoveOrigin = new MainGUI.UCMoveOrigin();
            this.controlPositionStatus = new MainGUI.UCPositionStatus();
            this.controlMoveJog = new MainGUI.UCMoveJog();
            this.controlMovePosition = new MainGUI.UCMovePosition();
            this.controlTarget = new MainGUI.UCTarget();
            this.controlAxisStatus = new MainGUI.UCAxisStatus();
            this.groupBoxControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).BeginInit();
            this.groupBoxStop.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxControl
            // 
            resources.ApplyResources(this.groupBoxControl, "groupBoxControl");
            this.groupBoxControl.Controls.Add(this.buttonAlarmReset);
            this.groupBoxControl.Controls.Add(this.buttonON);
            this.groupBoxControl.Controls.Add(this.buttonOFF);
            this.groupBoxControl.Controls.Add(this.pictureBoxONOFF);
            this.groupBoxControl.Name = "groupBoxControl";
            this.groupBoxControl.TabStop = false;
            // 
            // buttonAlarmReset
            // 
            resources.ApplyResources(this.buttonAlarmReset, "buttonAlarmReset");
            this.buttonAlarmReset.Name = "buttonAlarmReset";
            this.buttonAlarmReset.UseVisualStyleBackColor = true;
            this.buttonAlarmReset.Click += new System.EventHandler(this.buttonAlarmReset_Click);
            // 
            // buttonON
            // 
            resources.ApplyResources(this.buttonON, "buttonON");
            this.buttonON.Name = "buttonON";
            this.buttonON.UseVisualStyleBackColor = true;
            this.buttonON.Click += new System.EventHandler(this.buttonON_Click);
            // 
            // buttonOFF
            // 
            resources.ApplyResources(this.buttonOFF, "buttonOFF");
            this.buttonOFF.Name = "buttonOFF";
            this.buttonOFF.UseVisualStyleBackColor = true;
            this.buttonOFF.Click += new System.EventHandler(this.buttonOFF_Click);
            // 
            // pictureBoxONOFF
            // 
            resources.ApplyResources(this.pictureBoxONOFF, "pictureBoxONOFF");
            this.pictureBoxONOFF.Name = "pictureBoxONOFF";
            this.pictureBoxONOFF.TabStop = false;
            // 
            // groupBoxStop
            // 
            resources.ApplyResources(this.groupBoxStop, "groupBoxStop");
            this.groupBoxStop.Controls.Add(this.buttonSTOP);
            this.groupBoxStop.Controls.Add(this.buttonESTOP);
            this.groupBoxStop.Name = "groupBoxStop";
            this.groupBoxStop.TabStop = false;
            // 
            // buttonSTOP
            // 
            resources.ApplyResources(this.buttonSTOP, "buttonSTOP");
            this.buttonSTOP.Name = "buttonSTOP";
            this.buttonSTOP.UseVisualStyleBackColor = true;
            this.buttonSTOP.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonESTOP
            // 
            resources.ApplyResources(this.buttonESTOP, "buttonESTOP");
            this.buttonESTOP.Name = "buttonESTOP";
            this.buttonESTOP.UseVisualStyleBackColor = true;
            this.buttonESTOP.Click += new System.EventHandler(this.buttonEStop_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // controlMoveOrigin
            // 
            resources.ApplyResources(this.controlMoveOrigin, "controlMoveOrigin");
            this.controlMoveOrigin.Name = "controlMoveOrigin";
            // 
            // controlPositionStatus
            // 
            resources.ApplyResources(this.controlPositionStatus, "controlPositionStatus");
            this.controlPositionStatus.Name = "controlPositionStatus";
            // 
            // controlMoveJog
            // 
            resources.ApplyResources(this.controlMoveJog, "controlMoveJog");
            this.controlMoveJog.Name = "controlMoveJog";
            // 
            // controlMovePosition
            // 
            resources.ApplyResources(this.controlMovePosition, "controlMovePosition");
            this.controlMovePosition.Name = "controlMovePosition";
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.DeviceType = NetworkModule.DEVICETYPE.DEVTYPE_NONE;
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // controlAxisStatus
            // 
            resources.ApplyResources(this.controlAxisStatus, "controlAxisStatus");
            this.controlAxisStatus.Name = "controlAxisStatus";
            // 
            // FormMotion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.controlMoveOrigin);
            this.Controls.Add(this.controlPositionStatus);
            this.Controls.Add(this.controlMoveJog);
            this.Controls.Add(this.controlMovePosition);
            this.Controls.Add(this.controlTarget);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxStop);
            this.Controls.Add(this.groupBoxControl);
            this.Controls.Add(this.controlAxisStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMotion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMotion_FormClosing);
            this.Load += new System.EventHandler(this.FormMotion_Load);
            this.groupBoxControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxONOFF)).EndInit();
            this.groupBoxStop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
