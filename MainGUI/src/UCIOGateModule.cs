/*
 * Shows one row for a digital I/O device: a button with the target's ID string, a label for its
 * I/O type, and one toggle button per pin. SelectTarget stores the device, asks Assistance to load
 * its settings when they are not loaded yet, and calls InitializeViewData. InitializeViewData
 * rebuilds the pin buttons and then calls OnUpdateViewData, which sets each button from the
 * IOValue bit mask. Clicking an output pin's button sends the inverted state through SetOutput.
 * UpdateIOSettingValue rebuilds the row when settings for the same target change, and clicking the
 * target button raises TargetSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NetworkModule;
using NLog;

namespace MainGUI
{
    /// <summary>
    /// One summary row for a digital I/O gate: a target button, a type label and one button per
    /// pin.
    /// </summary>
    public class UCIOGateModule : UserControl, IIOGateSumary
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared Assistance instance, used here only to request settings loading for a newly
        /// selected device.
        /// </summary>
        private Assistance                  m_Assistance = Assistance.Instance;
        private IOGATE_TYPE                 m_IO_Type = IOGATE_TYPE.IO_INPUT;
        /// <summary>
        /// Null until SelectTarget receives an IOGateDigitalIO. Every method checks it before use,
        /// so a null target makes them do nothing.
        /// </summary>
        private IOGateDigitalIO             m_TargetDevice = null;
        /// <summary>
        /// Pin buttons in pin order. Index i holds Tag i and shows bit i of IOValue.
        /// InitializeViewData empties and refills it on each call.
        /// </summary>
        private readonly List<CCIOButton>   m_lstIOs = new List<CCIOButton>();

        /// <summary>
        /// Raised when the target button is clicked. Device may be null if no digital I/O device is
        /// selected.
        /// </summary>
        public event EventHandler<DeviceEventArgs> TargetSelected;




        public UCIOGateModule()
        {
            InitializeComponent();
        }


        private void buttonTarget_Click(object sender, EventArgs e)
        {
            // The null check skips raising the event when nothing is subscribed. Subscribers
            // receive the target as it is at click time, possibly null.
            if(TargetSelected != null)
            {
                TargetSelected(this, new DeviceEventArgs
                {
                    Device = m_TargetDevice
                });
            }
        }

        private void buttonIO_Click(object sender, EventArgs e)
        {
            // Clicks are ignored before SelectTarget, or after it was given a device that is not
            // digital I/O.
            if(m_TargetDevice == null)
            {
                return;
            }

            // A sender that is not a CCIOButton becomes null and is ignored.
            var btn = sender as CCIOButton;
            if(btn != null)
            {
                // Tag holds a boxed int, so it must be unboxed as int before narrowing. Unboxing
                // straight to ushort throws InvalidCastException.
                var pinno = (ushort)(int)btn.Tag;
                // Only pins whose direction is out are switched. Clicking an input button does
                // nothing.
                if(pinno <= m_TargetDevice.IOPinNumber && m_TargetDevice.IOPinDir[pinno] == IO_DIR.OUT)
                {
                    // Sends the inverse of the shown state. The button itself changes only on the
                    // next OnUpdateViewData.
                    if(!m_TargetDevice.SetOutput(pinno, !btn.Value))
                    {
                        // On failure, the device's last error function and code are shown. No
                        // Value is changed here, so the button keeps its old state.
                        Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode);
                    }
                }
            }
        }


        /// <summary>
        /// Any IOGate is accepted. One that is not IOGateDigitalIO leaves the target null, and then
        /// InitializeViewData leaves the current labels and buttons as they are.
        /// </summary>
        public void SelectTarget(IOGate device)
        {
            m_TargetDevice = device as IOGateDigitalIO;
            if(m_TargetDevice != null)
            {
                // Keeps a copy of the type. InitializeViewData reads the type from the device
                // itself, not from this field.
                m_IO_Type = m_TargetDevice.IO_Type;

                // Requests settings loading only if they are not loaded yet.
                if(!m_TargetDevice.IOSettingsLoaded)
                {
                    m_Assistance.OnIOGateSettingsLoading(m_TargetDevice);
                }
            }

            // Runs whether or not a digital device was selected, so the row is rebuilt right away
            // from whatever settings the device holds now.
            InitializeViewData();
        }

        /// <summary>
        /// Returns true in every case, including when there is no target.
        /// </summary>
        public bool InitializeViewData()
        {
            if(m_TargetDevice != null)
            {
                buttonTarget.Text = m_TargetDevice.TargetIDString;

                switch(m_TargetDevice.IO_Type)
                {
                    case IOGATE_TYPE.IO_INPUT:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_Input;
                        break;

                    case IOGATE_TYPE.IO_OUTPUT:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_Output;
                        break;

                    case IOGATE_TYPE.IO_INOUTPUT:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_InOut;
                        break;

                    case IOGATE_TYPE.IO_BIDIRECT:
                        labelType.Text = Properties.Resources.StringText_IOGateModule_BiDir;
                        break;

                    default:
                        // An unknown type gives an empty label. No colouring branch below matches
                        // it, so its pin buttons are still created but keep their default text and
                        // colour.
                        labelType.Text = "";
                        break;
                }

                // Rebuilds every pin button on each call, so pin count, type and direction changes
                // take effect.
                while (flowLayoutPanel1.Controls.Count > 0)
                    flowLayoutPanel1.Controls[0].Dispose();
                // Disposing a child control removes it from its parent's Controls, which is what
                // ends the loop above. By this point the collection is already empty.
                flowLayoutPanel1.Controls.Clear();
                // Drops references to the disposed buttons, so indices line up with the new pins
                // only.
                m_lstIOs.Clear();
                // With zero pins, no buttons are created and the panel stays empty.
                for(int i=0; i<m_TargetDevice.IOPinNumber; i++)
                {
                    var io = new CCIOButton
                    {
                        Size = new System.Drawing.Size(30, 23),
                        Margin = new Padding(1, 0, 1, 0),
                    };
                    // Each new button gets one handler. The old buttons were disposed, so clicks
                    // are not handled twice.
                    io.Click += new System.EventHandler(this.buttonIO_Click);
                    // Stored as a boxed int, which buttonIO_Click unboxes as int.
                    io.Tag = i;

                    m_lstIOs.Add(io);
                }

                // Inputs are green and not clickable. Outputs are red and clickable.
                if(m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INPUT)
                {
                    for (int i = 0; i < m_TargetDevice.IOPinNumber; i++)
                    {
                        m_lstIOs[i].Text = i.ToString();
                        m_lstIOs[i].IsClickable = false;
                        m_lstIOs[i].SetColor(System.Drawing.Color.Honeydew, System.Drawing.Color.LawnGreen);
                        m_lstIOs[i].RefreshStatus();
                    }
                }
                else if(m_TargetDevice.IO_Type == IOGATE_TYPE.IO_OUTPUT)
                {
                    for (int i = 0; i < m_TargetDevice.IOPinNumber; i++)
                    {
                        m_lstIOs[i].Text = i.ToString();
                        m_lstIOs[i].IsClickable = true;
                        m_lstIOs[i].SetColor(System.Drawing.Color.MistyRose, System.Drawing.Color.Tomato);
                        m_lstIOs[i].RefreshStatus();
                    }
                }
                else if(m_TargetDevice.IO_Type == IOGATE_TYPE.IO_INOUTPUT)
                {
                    // The first half are inputs and the second half outputs, each numbered from 0.
                    // With 16 pins, buttons 0-7 read 0-7 and buttons 8-15 also read 0-7.
                    for (int i = 0; i < m_TargetDevice.IOPinNumber/2; i++)
                    {
                        m_lstIOs[i].Text = i.ToString();
                        m_lstIOs[i].IsClickable = false;
                        m_lstIOs[i].SetColor(System.Drawing.Color.Honeydew, System.Drawing.Color.LawnGreen);
                        m_lstIOs[i].RefreshStatus();
                    }

                    // The split uses integer division. With 7 pins, buttons 0-2 are inputs
                    // labelled 0-2, and buttons 3-6 are outputs labelled 0-3.
                    for (int i = m_TargetDevice.IOPinNumber/2; i < m_TargetDevice.IOPinNumber; i++)
                    {
                        m_lstIOs[i].Text = (i-m_TargetDevice.IOPinNumber/2).ToString();
                        m_lstIOs[i].IsClickable = true;
                        m_lstIOs[i].SetColor(System.Drawing.Color.MistyRose, System.Drawing.Color.Tomato);
                        m_lstIOs[i].RefreshStatus();
                    }
                }
                else if(m_TargetDevice.IO_Type == IOGATE_TYPE.IO_BIDIRECT)
                {
                    // Direction is taken per pin from IOPinDir.
                    for (int i = 0; i < m_TargetDevice.IOPinNumber; i++)
                    {
                        m_lstIOs[i].Text = i.ToString();

                        // IOPinDir is indexed by pin and is read for every pin, so it must have at
                        // least IOPinNumber entries.
                        if(m_TargetDevice.IOPinDir[i] == IO_DIR.IN)
                        {
                            m_lstIOs[i].IsClickable = false;
                            m_lstIOs[i].SetColor(System.Drawing.Color.Honeydew, System.Drawing.Color.LawnGreen);
                        }
                        else
                        {
                            m_lstIOs[i].IsClickable = true;
                            m_lstIOs[i].SetColor(System.Drawing.Color.MistyRose, System.Drawing.Color.Tomato);
                        }

                        m_lstIOs[i].RefreshStatus();
                    }
                }

                // Adds all buttons in one call, in pin order, so their order in the flow panel
                // matches the bit order.
                flowLayoutPanel1.Controls.AddRange(m_lstIOs.ToArray());
            }

            // Runs even with no device, in which case it changes nothing.
            OnUpdateViewData();

            return true;
        }

        /// <summary>
        /// Sets only the Value of each existing button. It does not rebuild the row, so it can be
        /// called repeatedly to refresh pin states.
        /// </summary>
        public void OnUpdateViewData()
        {
            if(m_TargetDevice != null)
            {
                // Bit i of IOValue is pin i. For example, 0x05 lights pins 0 and 2. C# masks a
                // shift count to 5 bits, so this mapping holds only up to 32 pins.
                var val = m_TargetDevice.IOValue;
                // The mask is unsigned and is shifted per pin inside the loop.
                uint bit = 0x01;
                for (int i = 0; i < m_lstIOs.Count(); i++)
                {
                    m_lstIOs[i].Value = (val & (bit << i)) != 0;
                }
            }
        }

        /// <summary>
        /// The pin number is not used. Any setting change for this target rebuilds the whole row.
        /// </summary>
        public void UpdateIOSettingValue(TARGET_ID target, ushort iPinNo)
        {
            // Changes for any other target, or with no target selected, are ignored.
            if(m_TargetDevice != null && m_TargetDevice.TargetID == target)
            {
                InitializeViewData();
            }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Button buttonTarget;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three fixed-width columns: target button, type label and pin panel. The
        /// placeholder texts set here are replaced by InitializeViewData once a device is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelType = new System.Windows.Forms.Label();
            this.buttonTarget = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 520F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonTarget, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(750, 23);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(233, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(512, 23);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(512, 23);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // labelType
            // 
            this.labelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Location = new System.Drawing.Point(183, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(44, 23);
            this.labelType.TabIndex = 2;
            this.labelType.Text = "OUT";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonTarget
            // 
            this.buttonTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonTarget.Location = new System.Drawing.Point(3, 0);
            this.buttonTarget.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.buttonTarget.Name = "buttonTarget";
            this.buttonTarget.Size = new System.Drawing.Size(174, 23);
            this.buttonTarget.TabIndex = 1;
            this.buttonTarget.Text = "IP Address : 255.255.255.255";
            this.buttonTarget.UseVisualStyleBackColor = true;
            this.buttonTarget.Click += new System.EventHandler(this.buttonTarget_Click);
            // 
            // UCIOGateModule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCIOGateModule";
            this.Size = new System.Drawing.Size(753, 26);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
