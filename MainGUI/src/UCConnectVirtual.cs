/*
 * Lets the user pick a simulated device in three dependent drop-downs (network, model, version)
 * and connect to the matching description file. The network choice filters
 * NetworkManager.DescriptionFiles into the model list and the matching list lstSelectedDescFiles;
 * the model choice fills the version list from that node's olderversion chain. After every change,
 * GetTargetDescFile re-resolves all three selections, and the connect button is enabled only when
 * it finds a node. Connect passes that node to NetworkManager.ConnectVirtualDevice and sets the
 * parent form's DialogResult to OK, so formParent must be assigned before a connection succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetworkModule;
using NLog;

namespace MainGUI
{
    public partial class UCConnectVirtual : UserControl
    {
        /// <summary>
        /// Form whose DialogResult is set to OK after a connection; it has to be set by the owner
        /// before Connect finds a target.
        /// </summary>
        public Form formParent;
        private NetworkManager m_Network = NetworkManager.Instance;
        private AppOptions m_option = AppOptions.Instance;

        /// <summary>
        /// Description files matching the current network choice, rebuilt by UpdateModelList; its
        /// order is not the order shown in comboBoxModel, because that combo box is sorted.
        /// </summary>
        private List<DescFileNode> lstSelectedDescFiles = new List<DescFileNode>();
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public UCConnectVirtual()
        {
            InitializeComponent();

            // Item order matters: UpdateModelList and GetTargetDescFile both map SelectedIndex 0
            // to 3 to a network type and protocol number, so inserting or reordering items here
            // means changing both switches.
            this.comboBoxNetwork.Items.Add("Plus-R V6");
            this.comboBoxNetwork.Items.Add("Plus-R V8");
            this.comboBoxNetwork.Items.Add("Plus-E");
            this.comboBoxNetwork.Items.Add("Modbus");
        }

        private void UCConnectVirtual_Load(object sender, EventArgs e)
        {
            // No network is selected at load, so GetTargetDescFile returns null and the button
            // starts disabled.
            buttonConnectVirtual.Enabled = (GetTargetDescFile() != null);
        }

        private void comboBoxNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateModelList(this.comboBoxNetwork.SelectedIndex);
            buttonConnectVirtual.Enabled = (GetTargetDescFile() != null);
        }

        private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateVersionList();
            buttonConnectVirtual.Enabled = (GetTargetDescFile() != null);
        }

        private void comboBoxVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonConnectVirtual.Enabled = (GetTargetDescFile() != null);
        }

        private void buttonConnectVirtual_Click(object sender, EventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Disables the control for the duration of the call; if no description file matches the
        /// selections, nothing is connected and DialogResult is left unchanged.
        /// </summary>
        public void Connect()
        {
            this.Enabled = false;

            DescFileNode target = GetTargetDescFile();
            if (target != null)
            {
                m_Network.ConnectVirtualDevice(target);
                formParent.DialogResult = DialogResult.OK;
            }

            this.Enabled = true;
        }

        /// <summary>
        /// Clears the model list, the version list and lstSelectedDescFiles before refilling, so a
        /// model or version from the previous network never stays selectable. An index outside 0 to
        /// 3 matches no case and leaves all three empty.
        /// </summary>
        public void UpdateModelList(int network)
        {
            this.comboBoxModel.Items.Clear();
            this.comboBoxVersion.Items.Clear();
            lstSelectedDescFiles.Clear();

            this.comboBoxModel.BeginUpdate();
            switch (network)
            {
                // Each case keeps the nodes whose Network string and Protocol number equal the
                // pair that GetTargetDescFile uses for the same index, for example index 1 gives
                // "RS485" with protocol 8.
                case 0:	// Plus-R V6
                    foreach (DescFileNode node in NetworkManager.DescriptionFiles)
                    {
                        if (node.Network.Equals("RS485") && node.Protocol == 6)
                        {
                            this.comboBoxModel.Items.Add(node.Name);
                            lstSelectedDescFiles.Add(node);
                        }
                    }
                    break;

                case 1: // Plus-R V8
                    foreach (DescFileNode node in NetworkManager.DescriptionFiles)
                    {
                        if (node.Network.Equals("RS485") && node.Protocol == 8)
                        {
                            this.comboBoxModel.Items.Add(node.Name);
                            lstSelectedDescFiles.Add(node);
                        }
                    }
                    break;

                case 2:	// Plus-E
                    foreach (DescFileNode node in NetworkManager.DescriptionFiles)
                    {
                        if (node.Network.Equals("ETHERNET") && node.Protocol == 1)
                        {
                            this.comboBoxModel.Items.Add(node.Name);
                            lstSelectedDescFiles.Add(node);
                        }
                    }
                    break;

                case 3: // Modbus
                    foreach (DescFileNode node in NetworkManager.DescriptionFiles)
                    {
                        if (node.Network.Equals("MODBUS") && node.Protocol == 1)
                        {
                            this.comboBoxModel.Items.Add(node.Name);
                            lstSelectedDescFiles.Add(node);
                        }
                    }
                    break;
            }
            this.comboBoxModel.EndUpdate();
        }

        /// <summary>
        /// Finds the node by model name rather than by SelectedIndex, because the sorted model
        /// combo box does not keep the order of lstSelectedDescFiles.
        /// </summary>
        public void UpdateVersionList()
        {
            this.comboBoxVersion.Items.Clear();
            if (0 <= this.comboBoxModel.SelectedIndex)
            {
                string szModel = this.comboBoxModel.Text;
                DescFileNode node = null;
                foreach (DescFileNode desc in lstSelectedDescFiles)
                {
                    if (desc.Name.Equals(szModel))
                    {
                        node = desc;
                        break;
                    }
                }

                comboBoxVersion.BeginUpdate();
                if (node != null)
                {
                    DescFileNode current = node;
                    // Lists the found node first, then each olderversion in turn until the chain
                    // ends, so a node with two older versions yields three entries.
                    do
                    {
                        comboBoxVersion.Items.Add(current.SupportVersion.ToString());
                        current = current.olderversion;
                    } while (current != null);
                }

                if (comboBoxVersion.Items.Count > 0)
                {
                    // Preselecting the first version means a chosen model alone is enough to
                    // enable the connect button.
                    comboBoxVersion.SelectedIndex = 0;
                }
                comboBoxVersion.EndUpdate();
            }
        }

        /// <summary>
        /// Returns null if any of the three selections is empty or the network index is unknown.
        /// Otherwise it takes the first description file matching the model name, network type and
        /// protocol, then walks its olderversion chain for the version whose SupportVersion text
        /// equals the selected text.
        /// </summary>
        private DescFileNode GetTargetDescFile()
        {
            int nNetworkIdx = this.comboBoxNetwork.SelectedIndex;
            string szModel = this.comboBoxModel.Text;
            string szVersion = this.comboBoxVersion.Text;

            string szNetworkType = "";
            int nProtocolNo = 0;

            if (nNetworkIdx < 0 || szModel.Length <= 0 || szVersion.Length <= 0)
            {
                return null;
            }

            switch (nNetworkIdx)
            {
                case 0:	// Plus-R V6
                    szNetworkType = "RS485";
                    nProtocolNo = 6;
                    break;
                case 1:	// Plus-R V8
                    szNetworkType = "RS485";
                    nProtocolNo = 8;
                    break;
                case 2:	// Plus-E
                    szNetworkType = "ETHERNET";
                    nProtocolNo = 1;
                    break;
                case 3:	// Modbus
                    szNetworkType = "MODBUS";
                    nProtocolNo = 1;
                    break;
                default:
                    return null;

            }

            DescFileNode node = null;
            // Searches the full NetworkManager.DescriptionFiles rather than lstSelectedDescFiles,
            // so the result depends only on the three selections and not on when the list was last
            // rebuilt.
            foreach (DescFileNode desc in NetworkManager.DescriptionFiles)
            {
                if (desc.Name.Equals(szModel) && desc.Network.Equals(szNetworkType) && desc.Protocol == nProtocolNo)
                {
                    node = desc;
                    break;
                }
            }
            if (node != null)
            {
                DescFileNode current = node;
                do
                {
                    if (szVersion.Equals(current.SupportVersion.ToString()))
                    {
                        return current;
                    }
                    current = current.olderversion;
                } while (current != null);
            }
            return null;
        }

    }
}
