using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Column picker of the position table: FormPosTable fills ColumnListView with its column
    /// names, checked where shown, and after the dialog shows the checked ones and hides the rest.
    /// </summary>
    public class FormShowPTColumn : Form
    {
        public FormShowPTColumn()
        {
            Text = "Show Columns";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(220, 330);
            ColumnListView.SetBounds(8, 8, 204, 280);
            Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttonOK.SetBounds(137, 296, 75, 25);
            Controls.Add(ColumnListView);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
        }

        public ListView ColumnListView { get; } = new ListView { CheckBoxes = true, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, Columns = { { "", 180 } } };
    }
}
