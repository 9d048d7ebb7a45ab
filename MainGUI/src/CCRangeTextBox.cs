using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// ID is the number of the parameter the box is bound to (0 when unbound); Value is the number
    /// that was entered.
    /// </summary>
    public class RangeTextBoxEventArgs : EventArgs
    {
        public RangeTextBoxEventArgs(uint id, int value)
        {
            ID = id;
            Value = value;
        }

        public uint ID { get; }

        public int Value { get; }
    }

    /// <summary>
    /// Number box with a valid range. A value outside the range, or text that is no number, turns
    /// the box red. ValueChanged is raised only when the user confirms an edited value (Enter or
    /// leaving the box) that lies inside the range; setting Value from code raises nothing.
    /// </summary>
    public class CCRangeTextBox : TextBox
    {
        private int m_nMin = int.MinValue;
        private int m_nMax = int.MaxValue;
        private PARAMETER m_Param;
        private bool m_bSetting;
        private bool m_bEdited;

        public event EventHandler<RangeTextBoxEventArgs> ValueChanged;

        public uint ID
        {
            get { return m_Param != null ? m_Param.No : 0; }
        }

        public int Value
        {
            get
            {
                int value;
                return int.TryParse(Text, out value) ? value : 0;
            }
            set
            {
                m_bSetting = true;
                Text = value.ToString();
                m_bSetting = false;
                m_bEdited = false;
            }
        }

        public bool InRange
        {
            get
            {
                int value;
                return int.TryParse(Text, out value) && value >= m_nMin && value <= m_nMax;
            }
        }

        public void SetValueRange(int min, int max)
        {
            m_nMin = min;
            m_nMax = max;
            UpdateColor();
        }

        /// <summary>
        /// Takes only the limits of the named parameter; the box stays unbound.
        /// </summary>
        public void SetValueRange(Motion device, string paramID)
        {
            PARAMETER param = device.FindParameter(paramID);
            if (param != null)
                SetValueRange(param.Min, param.Max);
        }

        /// <summary>
        /// Binds the box to the named parameter: its limits, its number (ID) and its value.
        /// </summary>
        public void SetReferneceParameter(Motion device, string paramID)
        {
            SetReferneceParameter(device.FindParameter(paramID));
        }

        public void SetReferneceParameter(PARAMETER param)
        {
            m_Param = param;
            if (param != null)
                SetValueRange(param.Min, param.Max);
        }

        public void ShowParameterValue()
        {
            if (m_Param != null)
                Value = m_Param.Value;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!m_bSetting)
                m_bEdited = true;
            UpdateColor();
            base.OnTextChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Confirm();
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Confirm();
            base.OnLeave(e);
        }

        private void Confirm()
        {
            if (m_bEdited && InRange)
            {
                m_bEdited = false;
                ValueChanged?.Invoke(this, new RangeTextBoxEventArgs(ID, Value));
            }
        }

        private void UpdateColor()
        {
            BackColor = InRange ? SystemColors.Window : Color.Red;
        }
    }
}
