/*
 * Lets the user pick whether one IOGate digital pin is high-active or low-active, using a checkbox
 * drawn as a toggle button. SelectDevice binds the device and the pin label. UpdateViewData copies
 * the device's IOLevels entry into the checkbox. When the checkbox changes, the handler relabels
 * it, sends the new level to the device, and rereads the level. m_bUpdatingViewData tells changes
 * made by code apart from user clicks.
 */
using NetworkModule;
using NLog;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    public class UCIOGateSetLevel : UserControl, IIOSettingForm
    {
        private IOGateDigitalIO m_TargetDevice = null;
        private readonly ushort m_PinNo;

        /// <summary>
        /// True only while UpdateViewData sets the checkbox, so the CheckedChanged it raises is not
        /// sent back to the device.
        /// </summary>
        private bool m_bUpdatingViewData;



        public UCIOGateSetLevel(ushort pinno)
        {
            InitializeComponent();

            m_PinNo = pinno;
            // Matches the unchecked start state, since the handler only runs once Checked changes.
            checkBoxLevel.Text = Properties.Resources.StringText_IOLevel_LowActive;
        }


        // IIOSettingForm members ####################################################################
        public void SelectDevice(IOGate device)
        {
            // A device of another type leaves this null while its pin name is still shown.
            m_TargetDevice = device as IOGateDigitalIO;
            if (device == null || m_PinNo >= device.IOPinNumber)
            {
                labelName.Text = "";
                return;
            }

            labelName.Text = device.PinNames[m_PinNo];
        }

        public void UpdateViewData()
        {
            if (m_TargetDevice == null || m_PinNo >= m_TargetDevice.IOPinNumber)
            {
                return;
            }

            m_bUpdatingViewData = true;

            // Assigning only on a difference avoids raising CheckedChanged for no change.
            if(checkBoxLevel.Checked != m_TargetDevice.IOLevels[m_PinNo])
            {
                checkBoxLevel.Checked = m_TargetDevice.IOLevels[m_PinNo];
            }

            m_bUpdatingViewData = false;
        }
        // ##########################################################################################

        private void checkBoxLevel_CheckedChanged(object sender, System.EventArgs e)
        {
            // The label follows every change, whether from the user or from UpdateViewData.
            checkBoxLevel.Text = checkBoxLevel.Checked ? Properties.Resources.StringText_IOLevel_HighActive : Properties.Resources.StringText_IOLevel_LowActive;

            if (m_TargetDevice != null && !m_bUpdatingViewData)
            {
                // Whether or not the call succeeds, UpdateViewData then reloads IOLevels, so the
                // checkbox ends up matching whatever the device holds after the call.
                if(!m_TargetDevice.SetIOLevel(m_PinNo, checkBoxLevel.Checked))
                {
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode);
                }

                ((IIOSettingForm)this).UpdateViewData();
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.CheckBox checkBoxLevel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.checkBoxLevel = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelName.Location = new System.Drawing.Point(0, 0);
            this.labelName.Margin = new System.Windows.Forms.Padding(3);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(100, 23);
            this.labelName.TabIndex = 1;
            this.labelName.Text = "IN 16";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // checkBoxLevel
            // 
            this.checkBoxLevel.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxLevel.Location = new System.Drawing.Point(106, 0);
            this.checkBoxLevel.Name = "checkBoxLevel";
            this.checkBoxLevel.Size = new System.Drawing.Size(80, 23);
            this.checkBoxLevel.TabIndex = 3;
            this.checkBoxLevel.Text = "Low Active";
            this.checkBoxLevel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLevel.UseVisualStyleBackColor = true;
            this.checkBoxLevel.CheckedChanged += new System.EventHandler(this.checkBoxLevel_CheckedChanged);
            // 
            // UCIOGateSetLevel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.checkBoxLevel);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateSetLevel";
            this.Size = new System.Drawing.Size(186, 23);
            this.ResumeLayout(false);
        }
    }
}
