/*
 * Lets the user view and change the ten counter settings of one channel on an IOGateCounter.
 * SelectDevice has to run first. It fixes the target device and sets the group title. When the
 * device offers at least ten setting items, it also keeps one PARAMETER per setting and fills each
 * drop-down list with that setting's commented values. UpdateViewData then selects, in every list,
 * the entry whose text matches the comment for the value stored in Config for this channel. A pick
 * by the user enables Apply, which turns each selection back into a value with ValueAt, sends all
 * ten values in one ConfigChannel call and then re-reads the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Edits the ten counter settings of one channel. SelectDevice fills each list from the
    /// device's setting descriptions. UpdateViewData selects the current values, and Apply writes
    /// the whole channel in one call.
    /// </summary>
    public class UCIOGateSetCNT : UserControl, IIOSettingForm
    {
        /// <summary>
        /// Non-null only after SelectDevice received an IOGateCounter whose IOPinNumber is greater
        /// than m_PinNo. UpdateViewData and Apply check it before reading Config or writing.
        /// </summary>
        private IOGateCounter m_TargetDevice = null;

        /// <summary>
        /// Serves as the row of Config read for this panel, the channel number passed to
        /// ConfigChannel and the index into PinNames for the title.
        /// </summary>
        readonly ushort m_PinNo;

        /// <summary>
        /// One field per setting position from 0 to 9, in the same order as the lists. Each stays
        /// null until SelectDevice sees ten or more setting items. While a field is null,
        /// UpdateViewData clears its list's selection and ValueAt returns the selected position as
        /// the value.
        /// </summary>
        PARAMETER m_ParamInputMode = null;
        PARAMETER m_ParamDirection = null;
        PARAMETER m_ParamLatchAMode = null;
        PARAMETER m_ParamLatchBMode = null;
        PARAMETER m_ParamZLatchMode = null;
        PARAMETER m_ParamLatchALogic = null;
        PARAMETER m_ParamLatchBLogic = null;
        PARAMETER m_ParamZLatchLogic = null;
        PARAMETER m_ParamResetLogic = null;
        PARAMETER m_ParamCPLogic = null;

        /// <summary>
        /// Set and cleared only inside UpdateViewData, around the ten SelectedIndex assignments.
        /// </summary>
        private bool m_bUpdatingViewData = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxInputMode;
        private System.Windows.Forms.ComboBox comboBoxDirection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxLTCAMode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxLTCALogic;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxLTCBMode;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxLTCBLogic;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxZLTCMode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxZLTCLogic;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxResetLogic;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxCPLogic;
        /// <summary>
        /// Holds every list and the Apply button. Its Text is the channel title set by
        /// SelectDevice.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxCh;

        /// <summary>
        /// The channel is fixed here. SelectDevice and then UpdateViewData must still run before
        /// the lists reflect a device.
        /// </summary>
        public UCIOGateSetCNT(ushort pinno)
        {
            InitializeComponent();

            m_PinNo = pinno;
        }

        /// <summary>
        /// No selection is set here, so UpdateViewData has to follow to show the device's current
        /// values.
        /// </summary>
        public void SelectDevice(IOGate device)
        {
            // The title and lists below are filled from any IOGate, but reading and writing need
            // an IOGateCounter. For any other device m_TargetDevice stays null, and UpdateViewData
            // and Apply then do nothing.
            m_TargetDevice = device as IOGateCounter;
            // An out-of-range pin clears the title and the target device. The lists and
            // parameters stay as they were.
            if (device == null || m_PinNo >= device.IOPinNumber)
            {
                groupBoxCh.Text = "";
                m_TargetDevice = null;
            }
            else
            {
                groupBoxCh.Text = device.PinNames[m_PinNo];

                // With fewer than ten setting items, the list entries from the designer and any
                // parameters loaded earlier stay in place.
                if (device.IOSettingItems.Count >= 10)
                {
                    // Setting items are read by position: 0 input mode, 1 direction, 2 to 4 latch
                    // A, B and Z modes, 5 to 7 their logic, 8 reset logic, 9 CP logic.
                    // UpdateViewData uses the same positions as Config columns, and Apply uses
                    // them as argument order.
                    List<string> comments = new List<string>();
                    // InputMode
                    m_ParamInputMode = device.IOSettingItems[0];
                    // One comments list is reused for all ten settings, so it is cleared before
                    // each setting. The first clear acts on an empty list.
                    comments.Clear();
                    // Values run from Min to Max inclusive, and values without a comment are
                    // skipped, so with Min 1, value 1 sits at position 0. Apply maps each list
                    // position back to the value it stands for. The same holds for all ten
                    // lists below.
                    for (int i = m_ParamInputMode.Min; i <= m_ParamInputMode.Max; ++i)
                    {
                        // A value whose comment is null or empty leaves no entry. Example: with
                        // Min 0, Max 3 and no comment for 2, the list holds the comments of 0, 1
                        // and 3 at positions 0, 1 and 2.
                        string comment = m_ParamInputMode.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    // Clearing first replaces the entries loaded from resources, so calling
                    // SelectDevice again does not add duplicates.
                    comboBoxInputMode.Items.Clear();
                    // AddRange keeps the order built above. An entry's position is therefore the
                    // number of commented values between Min and the value it stands for.
                    comboBoxInputMode.Items.AddRange(comments.ToArray());

                    // Direction
                    m_ParamDirection = device.IOSettingItems[1];
                    comments.Clear();
                    // If Min is greater than Max the loop runs zero times, and the list ends up
                    // empty after the Clear below.
                    for (int i = m_ParamDirection.Min; i <= m_ParamDirection.Max; ++i)
                    {
                        string comment = m_ParamDirection.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxDirection.Items.Clear();
                    comboBoxDirection.Items.AddRange(comments.ToArray());

                    // LatchAMode
                    m_ParamLatchAMode = device.IOSettingItems[2];
                    comments.Clear();
                    for (int i = m_ParamLatchAMode.Min; i <= m_ParamLatchAMode.Max; ++i)
                    {
                        string comment = m_ParamLatchAMode.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxLTCAMode.Items.Clear();
                    comboBoxLTCAMode.Items.AddRange(comments.ToArray());

                    // LatchBMode
                    m_ParamLatchBMode = device.IOSettingItems[3];
                    comments.Clear();
                    for (int i = m_ParamLatchBMode.Min; i <= m_ParamLatchBMode.Max; ++i)
                    {
                        string comment = m_ParamLatchBMode.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxLTCBMode.Items.Clear();
                    comboBoxLTCBMode.Items.AddRange(comments.ToArray());

                    // ZLatchMode
                    m_ParamZLatchMode = device.IOSettingItems[4];
                    comments.Clear();
                    for (int i = m_ParamZLatchMode.Min; i <= m_ParamZLatchMode.Max; ++i)
                    {
                        string comment = m_ParamZLatchMode.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxZLTCMode.Items.Clear();
                    comboBoxZLTCMode.Items.AddRange(comments.ToArray());

                    m_ParamLatchALogic = device.IOSettingItems[5];
                    comments.Clear();
                    for (int i = m_ParamLatchALogic.Min; i <= m_ParamLatchALogic.Max; ++i)
                    {
                        string comment = m_ParamLatchALogic.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxLTCALogic.Items.Clear();
                    comboBoxLTCALogic.Items.AddRange(comments.ToArray());

                    m_ParamLatchBLogic = device.IOSettingItems[6];
                    comments.Clear();
                    for (int i = m_ParamLatchBLogic.Min; i <= m_ParamLatchBLogic.Max; ++i)
                    {
                        string comment = m_ParamLatchBLogic.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxLTCBLogic.Items.Clear();
                    comboBoxLTCBLogic.Items.AddRange(comments.ToArray());

                    m_ParamZLatchLogic = device.IOSettingItems[7];
                    comments.Clear();
                    for (int i = m_ParamZLatchLogic.Min; i <= m_ParamZLatchLogic.Max; ++i)
                    {
                        string comment = m_ParamZLatchLogic.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxZLTCLogic.Items.Clear();
                    comboBoxZLTCLogic.Items.AddRange(comments.ToArray());

                    m_ParamResetLogic = device.IOSettingItems[8];
                    comments.Clear();
                    for (int i = m_ParamResetLogic.Min; i <= m_ParamResetLogic.Max; ++i)
                    {
                        string comment = m_ParamResetLogic.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxResetLogic.Items.Clear();
                    comboBoxResetLogic.Items.AddRange(comments.ToArray());

                    // Position 9 is the last item read. Any setting items after it are ignored.
                    m_ParamCPLogic = device.IOSettingItems[9];
                    comments.Clear();
                    for (int i = m_ParamCPLogic.Min; i <= m_ParamCPLogic.Max; ++i)
                    {
                        string comment = m_ParamCPLogic.GetComment(i);
                        if (!string.IsNullOrEmpty(comment))
                            comments.Add(comment);
                    }
                    comboBoxCPLogic.Items.Clear();
                    comboBoxCPLogic.Items.AddRange(comments.ToArray());
                }
            }
        }

        /// <summary>
        /// Matches by text, not by value. ComboBox.FindString returns the first entry whose text
        /// starts with the given string, ignoring case, or -1 when none does.
        /// </summary>
        public void UpdateViewData()
        {
            if (m_TargetDevice != null)
            {
                // While this is set, the SelectedIndexChanged handlers leave Apply alone, so only
                // a user's pick enables it.
                m_bUpdatingViewData = true;

                // -1 clears the selection when the parameter was never loaded or when no entry
                // matches.
                int iIndex = -1;
                // Example: if Config holds 1 in column 0 for this pin and GetComment(1) returns
                // the text of the second entry, FindString yields 1 and that entry is selected.
                if (m_ParamInputMode != null)
                    iIndex = comboBoxInputMode.FindString(m_ParamInputMode.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 0]));
                // Assigning a different SelectedIndex raises SelectedIndexChanged during this
                // call, before the next line runs. That is why the guard flag is already set.
                comboBoxInputMode.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamDirection != null)
                    iIndex = comboBoxDirection.FindString(m_ParamDirection.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 1]));
                comboBoxDirection.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamLatchAMode != null)
                    iIndex = comboBoxLTCAMode.FindString(m_ParamLatchAMode.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 2]));
                comboBoxLTCAMode.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamLatchBMode != null)
                    iIndex = comboBoxLTCBMode.FindString(m_ParamLatchBMode.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 3]));
                comboBoxLTCBMode.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamZLatchMode != null)
                    iIndex = comboBoxZLTCMode.FindString(m_ParamZLatchMode.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 4]));
                comboBoxZLTCMode.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamLatchALogic != null)
                    iIndex = comboBoxLTCALogic.FindString(m_ParamLatchALogic.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 5]));
                comboBoxLTCALogic.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamLatchBLogic != null)
                    iIndex = comboBoxLTCBLogic.FindString(m_ParamLatchBLogic.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 6]));
                comboBoxLTCBLogic.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamZLatchLogic != null)
                    iIndex = comboBoxZLTCLogic.FindString(m_ParamZLatchLogic.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 7]));
                comboBoxZLTCLogic.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamResetLogic != null)
                    iIndex = comboBoxResetLogic.FindString(m_ParamResetLogic.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 8]));
                comboBoxResetLogic.SelectedIndex = iIndex;

                iIndex = -1;
                if (m_ParamCPLogic != null)
                    iIndex = comboBoxCPLogic.FindString(m_ParamCPLogic.GetComment((int)m_TargetDevice.Config[(int)m_PinNo, 9]));
                comboBoxCPLogic.SelectedIndex = iIndex;

                m_bUpdatingViewData = false;
                // Apply starts disabled after every refresh, including the one that follows a
                // write.
                buttonApply.Enabled = false;
            }
        }

        // Event handlers
        private void comboBoxInputMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any pick by the user enables Apply. The ten handlers below all do the same.
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        /// <summary>
        /// Each of the other lists has its own handler with the same check. A new setting list
        /// needs its own handler wired in InitializeComponent to enable Apply.
        /// </summary>
        private void comboBoxDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxLTCAMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxLTCALogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxLTCBMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxLTCBLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxZLTCMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxZLTCLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxResetLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        private void comboBoxCPLogic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingViewData)
                buttonApply.Enabled = true;
        }

        /// <summary>
        /// Without a target device nothing is written. The UpdateViewData call below also returns
        /// at once, so Apply keeps its current state.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            if (m_TargetDevice != null)
            {
                // Arguments follow setting positions 0 to 9, with the three modes before the three
                // logics. A list with nothing selected passes the current value.
                if (!m_TargetDevice.ConfigChannel(m_PinNo,
                ValueAt(m_ParamInputMode, comboBoxInputMode, 0),
                ValueAt(m_ParamDirection, comboBoxDirection, 1),
                ValueAt(m_ParamLatchAMode, comboBoxLTCAMode, 2),
                ValueAt(m_ParamLatchBMode, comboBoxLTCBMode, 3),
                ValueAt(m_ParamZLatchMode, comboBoxZLTCMode, 4),
                ValueAt(m_ParamLatchALogic, comboBoxLTCALogic, 5),
                ValueAt(m_ParamLatchBLogic, comboBoxLTCBLogic, 6),
                ValueAt(m_ParamZLatchLogic, comboBoxZLTCLogic, 7),
                ValueAt(m_ParamResetLogic, comboBoxResetLogic, 8),
                ValueAt(m_ParamCPLogic, comboBoxCPLogic, 9)))
                    Assistance.ShowNetworkMessage(m_TargetDevice.LastErrorFunction, m_TargetDevice.LastErrorCode, false);
            }

            // Re-read after the write, whether it succeeded or failed, so the lists show the
            // values in Config again and Apply is disabled.
            UpdateViewData();
        }

        // The value the list's selected entry stands for; a list without its parameter keeps
        // the designer's entries, which stand for their positions.
        private int ValueAt(PARAMETER param, ComboBox comboBox, int column)
        {
            // SelectedIndex is -1 when the list has no selection, for example after UpdateViewData
            // found no matching comment.
            int index = comboBox.SelectedIndex;
            // With no selection, the stored value is written back unchanged, so ConfigChannel
            // still receives all ten values.
            if (index < 0)
                return m_TargetDevice.Config[(int)m_PinNo, column];
            if (param == null)
                return index;
            // Reads Config through m_TargetDevice without its own null check. buttonApply_Click
            // only calls this method after checking.
            return param.CommentedValueAt(index, m_TargetDevice.Config[(int)m_PinNo, column]);
        }

        /// <summary>
        /// Disposes the designer's component container. The base UserControl disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the input mode, direction, latch A mode and latch A logic lists get entries from
        /// resources: three, two, two and two. The other six start empty until SelectDevice fills
        /// them. Every list uses DropDownList, so a selection is always one of the entries.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIOGateSetCNT));
            this.buttonApply = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxInputMode = new System.Windows.Forms.ComboBox();
            this.comboBoxDirection = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxLTCAMode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxLTCALogic = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxLTCBMode = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxLTCBLogic = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxZLTCMode = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxZLTCLogic = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxResetLogic = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxCPLogic = new System.Windows.Forms.ComboBox();
            this.groupBoxCh = new System.Windows.Forms.GroupBox();
            this.groupBoxCh.SuspendLayout();
            this.SuspendLayout();

            resources.ApplyResources(this.buttonApply, "buttonApply");
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            this.comboBoxInputMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInputMode.FormattingEnabled = true;
            this.comboBoxInputMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxInputMode.Items"),
            resources.GetString("comboBoxInputMode.Items1"),
            resources.GetString("comboBoxInputMode.Items2")});
            resources.ApplyResources(this.comboBoxInputMode, "comboBoxInputMode");
            this.comboBoxInputMode.Name = "comboBoxInputMode";
            this.comboBoxInputMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxInputMode_SelectedIndexChanged);

            this.comboBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDirection.FormattingEnabled = true;
            this.comboBoxDirection.Items.AddRange(new object[] {
            resources.GetString("comboBoxDirection.Items"),
            resources.GetString("comboBoxDirection.Items1")});
            resources.ApplyResources(this.comboBoxDirection, "comboBoxDirection");
            this.comboBoxDirection.Name = "comboBoxDirection";
            this.comboBoxDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxDirection_SelectedIndexChanged);

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            this.comboBoxLTCAMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLTCAMode.FormattingEnabled = true;
            this.comboBoxLTCAMode.Items.AddRange(new object[] {
            resources.GetString("comboBoxLTCAMode.Items"),
            resources.GetString("comboBoxLTCAMode.Items1")});
            resources.ApplyResources(this.comboBoxLTCAMode, "comboBoxLTCAMode");
            this.comboBoxLTCAMode.Name = "comboBoxLTCAMode";
            this.comboBoxLTCAMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxLTCAMode_SelectedIndexChanged);

            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            this.comboBoxLTCALogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLTCALogic.FormattingEnabled = true;
            this.comboBoxLTCALogic.Items.AddRange(new object[] {
            resources.GetString("comboBoxLTCALogic.Items"),
            resources.GetString("comboBoxLTCALogic.Items1")});
            resources.ApplyResources(this.comboBoxLTCALogic, "comboBoxLTCALogic");
            this.comboBoxLTCALogic.Name = "comboBoxLTCALogic";
            this.comboBoxLTCALogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxLTCALogic_SelectedIndexChanged);

            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            this.comboBoxLTCBMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLTCBMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLTCBMode, "comboBoxLTCBMode");
            this.comboBoxLTCBMode.Name = "comboBoxLTCBMode";
            this.comboBoxLTCBMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxLTCBMode_SelectedIndexChanged);

            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";

            this.comboBoxLTCBLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLTCBLogic.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLTCBLogic, "comboBoxLTCBLogic");
            this.comboBoxLTCBLogic.Name = "comboBoxLTCBLogic";
            this.comboBoxLTCBLogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxLTCBLogic_SelectedIndexChanged);

            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";

            this.comboBoxZLTCMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZLTCMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZLTCMode, "comboBoxZLTCMode");
            this.comboBoxZLTCMode.Name = "comboBoxZLTCMode";
            this.comboBoxZLTCMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxZLTCMode_SelectedIndexChanged);

            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";

            this.comboBoxZLTCLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZLTCLogic.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxZLTCLogic, "comboBoxZLTCLogic");
            this.comboBoxZLTCLogic.Name = "comboBoxZLTCLogic";
            this.comboBoxZLTCLogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxZLTCLogic_SelectedIndexChanged);

            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";

            this.comboBoxResetLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResetLogic.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxResetLogic, "comboBoxResetLogic");
            this.comboBoxResetLogic.Name = "comboBoxResetLogic";
            this.comboBoxResetLogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxResetLogic_SelectedIndexChanged);

            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";

            this.comboBoxCPLogic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCPLogic.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCPLogic, "comboBoxCPLogic");
            this.comboBoxCPLogic.Name = "comboBoxCPLogic";
            this.comboBoxCPLogic.SelectedIndexChanged += new System.EventHandler(this.comboBoxCPLogic_SelectedIndexChanged);

            this.groupBoxCh.Controls.Add(this.label2);
            this.groupBoxCh.Controls.Add(this.buttonApply);
            this.groupBoxCh.Controls.Add(this.comboBoxCPLogic);
            this.groupBoxCh.Controls.Add(this.comboBoxInputMode);
            this.groupBoxCh.Controls.Add(this.comboBoxResetLogic);
            this.groupBoxCh.Controls.Add(this.label3);
            this.groupBoxCh.Controls.Add(this.comboBoxZLTCLogic);
            this.groupBoxCh.Controls.Add(this.comboBoxLTCAMode);
            this.groupBoxCh.Controls.Add(this.comboBoxLTCBLogic);
            this.groupBoxCh.Controls.Add(this.label5);
            this.groupBoxCh.Controls.Add(this.comboBoxLTCALogic);
            this.groupBoxCh.Controls.Add(this.comboBoxLTCBMode);
            this.groupBoxCh.Controls.Add(this.label9);
            this.groupBoxCh.Controls.Add(this.label7);
            this.groupBoxCh.Controls.Add(this.comboBoxDirection);
            this.groupBoxCh.Controls.Add(this.comboBoxZLTCMode);
            this.groupBoxCh.Controls.Add(this.label10);
            this.groupBoxCh.Controls.Add(this.label1);
            this.groupBoxCh.Controls.Add(this.label8);
            this.groupBoxCh.Controls.Add(this.label4);
            this.groupBoxCh.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxCh, "groupBoxCh");
            this.groupBoxCh.Name = "groupBoxCh";
            this.groupBoxCh.TabStop = false;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxCh);
            this.Name = "UCIOGateSetCNT";
            resources.ApplyResources(this, "$this");
            this.groupBoxCh.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
