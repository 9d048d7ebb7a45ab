using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Columns of the all-data loading list: the device, the chosen file, the check result.
    /// </summary>
    public enum Column_List
    {
        Column_Device = 0,
        Column_FileList,
        Column_Error,
    }

    /// <summary>
    /// State of the cell being chosen: its row (SelectedItem), its column (SelectSubItem), the
    /// combo box shown over it and the click point. Canceled is true when the box closed without
    /// a choice.
    /// </summary>
    public class ListComboEventArgs : EventArgs
    {
        public bool Canceled { get; set; } = true;
        public ComboBox Combobox { get; set; }
        public int LastX { get; set; }
        public int LastY { get; set; }
        public ListViewItem SelectedItem { get; set; }
        public int SelectSubItem { get; set; }
    }

    /// <summary>
    /// List view whose cells are chosen from a combo box. cboData holds one combo box per column
    /// of Column_List; a click on a cell whose combo box has items shows that box over the cell.
    /// A choice is written into the cell, iSelectedIndex takes the row and bStatusUpdate is set
    /// for the owner to poll. ComboToList is true while a box is shown.
    /// </summary>
    public class CCComboboxListView : ListView
    {
        public ComboBox[] cboData = new ComboBox[Enum.GetValues(typeof(Column_List)).Length];

        public bool bStatusUpdate { get; set; }
        public bool ComboToList { get; set; }
        public int iSelectedIndex { get; set; } = -1;
        public List<string> listFolder_In_LoadFile { get; set; } = new List<string>();
        public ListComboEventArgs lvwComboArgs { get; set; } = new ListComboEventArgs();

        public CCComboboxListView()
        {
            for (int i = 0; i < cboData.Length; i++)
            {
                ComboBox cbo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
                cbo.SelectionChangeCommitted += Combo_SelectionChangeCommitted;
                cbo.Leave += (s, e) => CloseCombo(true);
                cboData[i] = cbo;
                Controls.Add(cbo);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ListViewHitTestInfo hit = HitTest(e.X, e.Y);
            if (hit.Item == null || hit.SubItem == null)
                return;
            int col = hit.Item.SubItems.IndexOf(hit.SubItem);
            if (col < 0 || col >= cboData.Length || cboData[col].Items.Count == 0)
                return;

            ComboBox cbo = cboData[col];
            lvwComboArgs.SelectedItem = hit.Item;
            lvwComboArgs.SelectSubItem = col;
            lvwComboArgs.LastX = e.X;
            lvwComboArgs.LastY = e.Y;
            lvwComboArgs.Combobox = cbo;
            lvwComboArgs.Canceled = false;

            cbo.Bounds = hit.SubItem.Bounds;
            cbo.SelectedIndex = cbo.Items.IndexOf(hit.SubItem.Text);
            cbo.Visible = true;
            cbo.BringToFront();
            cbo.Focus();
            ComboToList = true;
        }

        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            ListViewItem item = lvwComboArgs.SelectedItem;
            if (item != null && cbo.SelectedItem != null)
            {
                item.SubItems[lvwComboArgs.SelectSubItem].Text = cbo.SelectedItem.ToString();
                iSelectedIndex = item.Index;
                bStatusUpdate = true;
            }
            CloseCombo(false);
        }

        private void CloseCombo(bool canceled)
        {
            if (!ComboToList)
                return;
            lvwComboArgs.Canceled = canceled;
            lvwComboArgs.Combobox.Visible = false;
            ComboToList = false;
        }
    }
}
