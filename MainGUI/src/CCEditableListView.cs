using System;
using System.Drawing;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Column is the index of the edited row, ParamNo the number of its parameter and Value the
    /// number entered.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(int column, uint paramNo, int value)
        {
            Column = column;
            ParamNo = paramNo;
            Value = value;
        }

        public int Column { get; }

        public uint ParamNo { get; }

        public int Value { get; }
    }

    /// <summary>
    /// Parameter table: one row per PARAMETER (held in the row's Tag) with the columns No, Name,
    /// Unit, Field, Default, Value and Comment. A double click on a row opens an editor over its
    /// Value cell; Enter raises ValueChanged when the number lies within the parameter's Min..Max,
    /// Escape or leaving the editor drops the edit. The row only shows the new value once the
    /// owner calls UpdateParameter.
    /// </summary>
    public class CCEditableListView : ListView
    {
        private const int COL_VALUE = 5;
        private const int COL_COMMENT = 6;

        private readonly TextBox m_editor = new TextBox { Visible = false, BorderStyle = BorderStyle.FixedSingle };
        private ListViewItem m_editItem;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>
        /// Marks values that differ from their default.
        /// </summary>
        public bool HighlightDefaultValue { get; set; }

        /// <summary>
        /// Marks values that the last write changed.
        /// </summary>
        public bool HighlightChangedValue { get; set; }

        public CCEditableListView()
        {
            Controls.Add(m_editor);
            m_editor.KeyDown += Editor_KeyDown;
            m_editor.Leave += (s, e) => EndEdit();
        }

        public void AddParameter(PARAMETER param)
        {
            ListViewItem item = Items.Add(param.No.ToString());
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(param.Name);
            item.SubItems.Add(param.Unit);
            item.SubItems.Add(param.Field);
            item.SubItems.Add(param.IsCommented ? param.GetComment(param.Default) : param.Default.ToString());
            item.SubItems.Add("");
            item.SubItems.Add("");
            item.Tag = param;
            ShowItem(item);
        }

        public void UpdateParameter(uint paramNo)
        {
            foreach (ListViewItem item in Items)
            {
                PARAMETER param = item.Tag as PARAMETER;
                if (param != null && param.No == paramNo)
                    ShowItem(item);
            }
        }

        public void UpdateAllParameters()
        {
            foreach (ListViewItem item in Items)
                ShowItem(item);
        }

        private void ShowItem(ListViewItem item)
        {
            PARAMETER param = item.Tag as PARAMETER;
            if (param == null)
                return;
            item.SubItems[COL_VALUE].Text = param.Value.ToString();
            item.SubItems[COL_COMMENT].Text = param.IsCommented ? param.GetComment() : "";

            ListViewItem.ListViewSubItem cell = item.SubItems[COL_VALUE];
            cell.BackColor = (HighlightDefaultValue && param.Value != param.Default) ? Color.LightYellow : BackColor;
            cell.ForeColor = (HighlightChangedValue && param.Changed) ? Color.Blue : ForeColor;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item == null || !(item.Tag is PARAMETER) || item.SubItems.Count <= COL_VALUE)
                return;
            m_editItem = item;
            m_editor.Bounds = item.SubItems[COL_VALUE].Bounds;
            m_editor.Text = item.SubItems[COL_VALUE].Text;
            m_editor.Visible = true;
            m_editor.Focus();
            m_editor.SelectAll();
        }

        private void Editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                PARAMETER param = m_editItem?.Tag as PARAMETER;
                int value;
                if (param != null && int.TryParse(m_editor.Text, out value) && value >= param.Min && value <= param.Max)
                {
                    int row = m_editItem.Index;
                    EndEdit();
                    ValueChanged?.Invoke(this, new ValueChangedEventArgs(row, param.No, value));
                }
                else
                {
                    System.Media.SystemSounds.Beep.Play();
                }
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                EndEdit();
                e.SuppressKeyPress = true;
            }
        }

        private void EndEdit()
        {
            m_editItem = null;
            m_editor.Visible = false;
        }
    }
}
