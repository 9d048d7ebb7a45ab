using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Dialogs that menus open and that are still shells: a titled dialog with a Close button.
    /// Each gets its content in the issue of the screen that opens it.
    /// </summary>
    public class DialogShell : Form
    {
        public DialogShell(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 240);
            Button buttonClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            buttonClose.SetBounds(ClientSize.Width - 87, ClientSize.Height - 35, 75, 25);
            Controls.Add(buttonClose);
            CancelButton = buttonClose;
        }
    }

    public class FormPTItemTabEdit : DialogShell
    {
        public FormPTItemTabEdit() : base("Position Table Item") { }

        public Motion CurrDevice { get; set; }

        public List<PTITEM> PTItems { get; set; }
    }

    public class FormShowPTColumn : DialogShell
    {
        public FormShowPTColumn() : base("Show Columns")
        {
            Controls.Add(ColumnListView);
        }

        public ListView ColumnListView { get; } = new ListView { CheckBoxes = true, View = View.List, Dock = DockStyle.Top, Height = 190 };
    }
}
