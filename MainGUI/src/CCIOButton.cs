using System;
using System.Drawing;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Lamp button for one I/O pin: its back colour shows Value (off colour / on colour). While
    /// IsClickable is false a click does nothing.
    /// </summary>
    public class CCIOButton : Button, IIOControl
    {
        private Color m_clrOff = SystemColors.Control;
        private Color m_clrOn = Color.LawnGreen;
        private bool m_bValue;

        public bool IsClickable { get; set; }

        public bool Value
        {
            get { return m_bValue; }
            set
            {
                if (m_bValue != value)
                {
                    m_bValue = value;
                    RefreshStatus();
                }
            }
        }

        public int NumValue { get; set; }

        public void SetColor(Color clrOff, Color clrOn)
        {
            m_clrOff = clrOff;
            m_clrOn = clrOn;
        }

        public void RefreshStatus()
        {
            BackColor = m_bValue ? m_clrOn : m_clrOff;
        }

        protected override void OnClick(EventArgs e)
        {
            if (IsClickable)
                base.OnClick(e);
        }
    }
}
