using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using NLog;

using NetworkModule;
using MainGUI.Properties;

namespace MainGUI
{
    /// <summary>
    /// Connects Ethernet boards over TCP or UDP: one address typed in, or the boards that an
    /// IP range scan (FormIPRange) or a broadcast scan lists and the user checks.
    /// </summary>
    public partial class FormConnectPE : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private NetworkManager m_Network = NetworkManager.Instance;
        private AppOptions m_option = AppOptions.Instance;

        public FormConnectPE()
        {
            InitializeComponent();

            ccipAddress.Text = m_option.GetOption("LatestEthernetIPAddress").String;
            radioTCP.Checked = m_option.GetOption("EthernetTCPConnection").Boolean;
            radioUDP.Checked = !radioTCP.Checked;
        }

        /// <summary>
        /// Connects each address and returns how many boards were added. An address already in
        /// the board list is left as it is.
        /// </summary>
        public int ConnectAddresses(bool bTCP, IEnumerable<IPAddress> addresses)
        {
            int count = 0;
            foreach (IPAddress ipaddr in addresses)
            {
                if (m_Network.FindDevice(CommandPlusE.ToTargetID(ipaddr)) != null)
                {
                    logger.Info("{0} : {1}", Resources.StringText_Connect_Duplicated, ipaddr);
                    continue;
                }
                if (m_Network.ConnectEthernetDevice(bTCP, ipaddr))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Closes the dialog (the outer one when embedded in FormConnectAll) once a board is added,
        /// and tells the user when none could be.
        /// </summary>
        private void Connect(IEnumerable<IPAddress> addresses)
        {
            m_option.GetOption("EthernetTCPConnection").Boolean = radioTCP.Checked;
            m_option.Save();

            Cursor = Cursors.WaitCursor;
            int count = ConnectAddresses(radioTCP.Checked, addresses);
            Cursor = Cursors.Default;
            if (count > 0)
            {
                m_Network.Start_ReadStatus();
                ((Form)TopLevelControl).DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Resources.StringMessage_ConnectFail, Resources.StringMessageTitle_Connect, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ccipAddress_TextChanged(object sender, EventArgs e)
        {
            buttonConnect.Enabled = !ccipAddress.IsBlank;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            m_option.GetOption("LatestEthernetIPAddress").String = ccipAddress.IPAddress.ToString();
            Connect(new IPAddress[] { ccipAddress.IPAddress });
        }

        private void buttonScanRange_Click(object sender, EventArgs e)
        {
            // FormIPRange adds each board that answers to this list.
            FormIPRange dlg = new FormIPRange(radioTCP.Checked);
            dlg.m_listview = listViewBoards;
            dlg.ShowDialog(this);
            dlg.Dispose();
        }

        private void buttonScanBroadcast_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Resources.StringText_Connect_PE_BroadCastScan, Resources.StringMessageTitle_Connect, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            Cursor = Cursors.WaitCursor;
            UDPBroadCastClient client = new UDPBroadCastClient();
            foreach (IPAddress ipaddr in client.FindBoards(client.FindBroadcastAddress()))
            {
                if (listViewBoards.FindItemWithText(ipaddr.ToString()) == null)
                    listViewBoards.Items.Add(ipaddr.ToString());
            }
            Cursor = Cursors.Default;
        }

        private void listViewBoards_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            buttonConnectChecked.Enabled = listViewBoards.CheckedItems.Count > 0;
        }

        private void buttonConnectChecked_Click(object sender, EventArgs e)
        {
            List<IPAddress> addresses = new List<IPAddress>();
            foreach (ListViewItem item in listViewBoards.CheckedItems)
            {
                addresses.Add(IPAddress.Parse(item.Text));
            }
            Connect(addresses);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            ((Form)TopLevelControl).DialogResult = DialogResult.Cancel;
        }
    }
}
