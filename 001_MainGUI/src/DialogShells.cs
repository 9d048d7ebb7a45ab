using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Dialogs that menus open and that are still shells: a titled dialog with a Close button.
    /// The connect dialogs get their content in the connect issue, the others in the issue of
    /// the screen that opens them.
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

    public class FormConnectAll : DialogShell
    {
        public FormConnectAll() : base("Connect") { }
    }

    public class FormConnectPR : DialogShell
    {
        public FormConnectPR() : base("Connect (RS-485)") { }
    }

    public class FormConnectPE : DialogShell
    {
        public FormConnectPE() : base("Connect (Ethernet)") { }
    }

    public class FormConnectModbus : DialogShell
    {
        public FormConnectModbus() : base("Connect (Modbus)") { }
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
