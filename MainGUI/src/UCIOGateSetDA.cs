/*
 * Edits one analog output channel at a pin index fixed when the panel is created. SelectDevice
 * binds the device, fills the range list from the first setting item's commented values, and hands
 * the calibration parameters to the two range text boxes. UpdateViewData loads this pin's range
 * and calibration values with the change handlers muted, then disables Apply. Any user edit
 * enables Apply, and Apply sends range and calibration through ConfigChannel and then reloads the
 * view. SelectDevice must run before UpdateViewData and Apply have anything to work on.
 */
using NetworkModule;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace MainGUI
{
    /// <summary>
    /// Panel for one analog output channel. It shows the range and the low and high calibration
    /// limits, and sends changes to the device only when Apply is pressed.
    /// </summary>
    public class UCIOGateSetDA : UserControl, IIOSettingForm
    {
        private IOGateAnalogOut m_TargetDevice = null;
        /// <summary>
        /// Fixed per panel and used as the index into every per-pin array of the device.
        /// </summary>
        private readonly ushort m_PinNo;
        /// <summary>
        /// The three parameters come from the device's setting items, not from this pin, and are
        /// null when the device has fewer than three items.
        /// </summary>
        private PARAMETER m_ParamRange;
        private PARAMETER m_ParamCalibLow;
        private PARAMETER m_ParamCalibHigh;

        /// <summary>
        /// True only while UpdateViewData writes values into the controls.
        /// </summary>
        private bool m_bUpdatingViewData;


        public UCIOGateSetDA(ushort pinno)
        {
            InitializeComponent();
            m_PinNo = pinno;
        }


        // IIOSettingForm members ####################################################################
        public void SelectDevice(IOGate device)
        {
            // The target stays null for devices that are not analog outputs, but the pin name is
            // still shown.
            m_TargetDevice = device as IOGateAnalogOut;
            // A pin beyond the device's count blanks the panel. For example, pin 4 on a device
            // with 4 pins (0-3) is out of range.
            if (device == null || m_PinNo >= device.IOPinNumber)
            {
                m_TargetDevice = null;
                labelName.Text = "";
                return;
            }

            labelName.Text = device.PinNames[m_PinNo];

            // Setting items 0, 1 and 2 are read as range, calibration low and calibration high, so
            // all three must be present.
            if (device.IOSettingItems.Count < 3)
            {
                m_ParamRange = null;
                m_ParamCalibLow = null;
                m_ParamCalibHigh = null;
                comboBoxRange.Items.Clear();
                return;
            }

            m_ParamRange = device.IOSettingItems[0];
            List<string> strComments = new List<string>();
            // Only values with a non-empty comment are listed. Apply maps the list position back
            // to the range value it stands for.
            for(int param=m_ParamRange.Min; param<=m_ParamRange.Max; param++)
            {
                // With Min 0 and Max 3 and comments only on 0 and 2, the list gets two items, so
                // list positions 0 and 1 stand for values 0 and 2.
                string comment = m_ParamRange.GetComment(param);

                if(!string.IsNullOrEmpty(comment))
                {
                    strComments.Add(comment);
                }
            }
            comboBoxRange.Items.Clear();
            comboBoxRange.Items.AddRange(strComments.ToArray());

            m_ParamCalibLow = device.IOSettingItems[1];
            ccRangeTextBoxCalibLow.SetReferneceParameter(m_ParamCalibLow);

            m_ParamCalibHigh = device.IOSettingItems[2];
            ccRangeTextBoxCalibHigh.SetReferneceParameter(m_ParamCalibHigh);
        }

        public void UpdateViewData()
        {
            // Without an analog output target, the controls and Apply are left as they are.
            if (m_TargetDevice == null)
            {
                return;
            }

            // Suppresses the change handlers while values are loaded from the device, so loading
            // does not enable Apply.
            m_bUpdatingViewData = true;
            
            int index = -1;
            if(m_ParamRange != null)
            {
                // FindString matches the first item starting with the comment. No match gives -1,
                // which clears the selection.
                index = comboBoxRange.FindString(m_ParamRange.GetComment(m_TargetDevice.ValueRange[m_PinNo]));
            }
            comboBoxRange.SelectedIndex = index;

            // Calibration values are read per pin from the device's arrays.
            ccRangeTextBoxCalibLow.Value = m_TargetDevice.Calib_Low[m_PinNo];
            ccRangeTextBoxCalibHigh.Value = m_TargetDevice.Calib_High[m_PinNo];

            m_bUpdatingViewData = false;

            // Apply stays off until the user edits something after a load.
            buttonApply.Enabled = false;
        }
        // ##########################################################################################

        private void comboBoxRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The same guard appears in all three change handlers, so only user edits enable
            // Apply.
            if (m_bUpdatingViewData)
            {
                return;
            }

            buttonApply.Enabled = true;
        }

        private void ccRangeTextBoxCalibLow_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (m_bUpdatingViewData)
            {
                return;
            }

            buttonApply.Enabled = true;
        }

        private void ccRangeTextBoxCalibHigh_ValueChanged(object sender, RangeTextBoxEventArgs e)
        {
            if (m_bUpdatingViewData)
            {
                return;
            }

            buttonApply.Enabled = true;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // With nothing selected, the device's current range is sent.
                int range = m_TargetDevice.ValueRange[m_PinNo];
                // The list position is passed to CommentedValueAt, together with the current
                // range, to obtain the range value.
                if (m_ParamRange != null && comboBoxRange.SelectedIndex >= 0)
                {
                    range = m_ParamRange.CommentedValueAt(comboBoxRange.SelectedIndex, range);
                }
                // The range is narrowed to ushort for the call.
                if(!m_TargetDevice.ConfigChannel(
                    m_PinNo,
                    (ushort)range,
                    ccRangeTextBoxCalibLow.Value,
                    ccRangeTextBoxCalibHigh.Value))
                {
                    // Whether or not the call succeeds, the reload below reads the device's stored
                    // values back into the controls and disables Apply.
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode);
                }
            }

            ((IIOSettingForm)this).UpdateViewData();
        }

        private System.ComponentModel.IContainer components = null;
        private CCRangeTextBox ccRangeTextBoxCalibHigh;
        private CCRangeTextBox ccRangeTextBoxCalibLow;
        private System.Windows.Forms.ComboBox comboBoxRange;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Button buttonApply;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control positions and texts are applied from the form's resources, not set in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateSetDA));
            this.comboBoxRange = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.buttonApply = new System.Windows.Forms.Button();
            this.ccRangeTextBoxCalibHigh = new CCRangeTextBox();
            this.ccRangeTextBoxCalibLow = new CCRangeTextBox();
            this.SuspendLayout();
            // 
            // comboBoxRange
            // 
            resources.ApplyResources(this.comboBoxRange, "comboBoxRange");
            this.comboBoxRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRange.FormattingEnabled = true;
            this.comboBoxRange.Name = "comboBoxRange";
            this.comboBoxRange.SelectedIndexChanged += new System.EventHandler(this.comboBoxRange_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // buttonApply
            // 
            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // ccRangeTextBoxCalibHigh
            // 
            resources.ApplyResources(this.ccRangeTextBoxCalibHigh, "ccRangeTextBoxCalibHigh");
            this.ccRangeTextBoxCalibHigh.BackColor = System.Drawing.Color.Red;
            this.ccRangeTextBoxCalibHigh.Name = "ccRangeTextBoxCalibHigh";
            this.ccRangeTextBoxCalibHigh.ValueChanged += new System.EventHandler<RangeTextBoxEventArgs>(this.ccRangeTextBoxCalibHigh_ValueChanged);
            // 
            // ccRangeTextBoxCalibLow
            // 
            resources.ApplyResources(this.ccRangeTextBoxCalibLow, "ccRangeTextBoxCalibLow");
            this.ccRangeTextBoxCalibLow.BackColor = System.Drawing.Color.Red;
            this.ccRangeTextBoxCalibLow.Name = "ccRangeTextBoxCalibLow";
            this.ccRangeTextBoxCalibLow.ValueChanged += new System.EventHandler<RangeTextBoxEventArgs>(this.ccRangeTextBoxCalibLow_ValueChanged);
            // 
            // UCIOGateSetDA
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.ccRangeTextBoxCalibHigh);
            this.Controls.Add(this.ccRangeTextBoxCalibLow);
            this.Controls.Add(this.comboBoxRange);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelName);
            this.Name = "UCIOGateSetDA";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
