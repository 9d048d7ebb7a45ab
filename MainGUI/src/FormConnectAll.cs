using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// One dialog for every way to connect: a page each for RS-485 (FormConnectPR), Ethernet
    /// (FormConnectPE), Modbus (FormConnectModbus) and virtual boards (UCConnectVirtual). Each
    /// page closes this dialog once it has connected a board.
    /// </summary>
    public partial class FormConnectAll : Form
    {
        public FormConnectAll()
        {
            InitializeComponent();

            AddPage(tabPageRS485, new FormConnectPR());
            AddPage(tabPageEthernet, new FormConnectPE());
            AddPage(tabPageModbus, new FormConnectModbus());
            ucConnectVirtual.formParent = this;
        }

        /// <summary>
        /// Mono disables every other open form while a dialog is modal, the pages' forms included,
        /// so they are enabled again once this dialog shows.
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            foreach (TabPage page in tabControlNetwork.TabPages)
            {
                foreach (Control control in page.Controls)
                    control.Enabled = true;
            }
        }

        private static void AddPage(TabPage page, Form form)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            page.Controls.Add(form);
            form.Visible = true;
        }
    }
}
