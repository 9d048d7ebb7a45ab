namespace MainGUI
{
    partial class FormSpeedMotion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSpeedMotion));
            this.controlTarget = new MainGUI.UCTarget();
            this.speedJogControl = new MainGUI.Speed.SpeedJogControl();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // controlTarget
            // 
            resources.ApplyResources(this.controlTarget, "controlTarget");
            this.controlTarget.Name = "controlTarget";
            this.controlTarget.TargetChanged += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetChanged);
            this.controlTarget.TargetLost += new System.EventHandler<NetworkModule.DeviceEventArgs>(this.controlTarget_TargetLost);
            // 
            // speedJogControl
            // 
            resources.ApplyResources(this.speedJogControl, "speedJogControl");
            this.speedJogControl.Name = "speedJogControl";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // FormSpeedMotion
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.speedJogControl);
            this.Controls.Add(this.controlTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormSpeedMotion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSpeedMotion_FormClosing);
            this.Load += new System.EventHandler(this.FormSpeedMotion_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private UCTarget controlTarget;
        private MainGUI.Speed.SpeedJogControl speedJogControl;
        private System.Windows.Forms.Button buttonClose;
    }
}
