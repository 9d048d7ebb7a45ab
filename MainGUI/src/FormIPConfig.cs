/*
 * Reads the Ethernet address, subnet mask and gateway from the first target device, and writes one
 * entered set to every target device. The caller must fill TargetDevices before showing the
 * dialog. Each text change re-runs VerifyAddress to enable or disable Write. Write validates
 * again, sends the values to each CommandPlusE device, then re-reads the first device.
 */
using System;
using System.Net;
using System.Windows.Forms;
using NLog;
using System.Collections.Generic;
using NetworkModule;
using MainGUI.Properties;

namespace MainGUI
{
	public partial class FormIPConfig : Form
	{
		/// <summary>
		/// Devices to configure. Only the first is read for display, but every entry is written.
		/// </summary>
		private List<IDevice> m_lstTargetDevices;
		public List<IDevice> TargetDevices
		{
			get { return m_lstTargetDevices; }
			set { m_lstTargetDevices = value; }
		}

		private static Logger logger = LogManager.GetCurrentClassLogger();
		private NetworkManager m_Network = NetworkManager.Instance;
		private Assistance m_Assistance = Assistance.Instance;
		private AppOptions m_option = AppOptions.Instance;


		public FormIPConfig()
		{
			InitializeComponent();

			ipaddrIP.TextChanged += ipaddr_TextChanged;
			ipaddrSubnet.TextChanged += ipaddr_TextChanged;
			ipaddrGateway.TextChanged += ipaddr_TextChanged;
		}

		/// <summary>
		/// With no target devices there is nothing at index 0 to read, so the dialog ends with
		/// Abort; for a modal dialog, setting DialogResult closes it.
		/// </summary>
		private void FormIPConfig_Load(object sender, EventArgs e)
		{
			if (m_lstTargetDevices.Count > 0)
			{
				OnUpdateViewData();
			}
			else
			{
				DialogResult = DialogResult.Abort;
			}
		}

		private void ipaddr_TextChanged(object sender, EventArgs e)
		{
			buttonWrite.Enabled = VerifyAddress();
		}

		private void buttonWrite_Click(object sender, EventArgs e)
		{
			if (VerifyAddress())
			{
				// Devices whose command object is not a CommandPlusE are skipped. The first failed
				// write stops the loop, and devices written before it keep their new values.
				foreach(IDevice device in m_lstTargetDevices)	
				{
					CommandPlusE commandplus = device.Command as CommandPlusE;
					if(commandplus != null)
					{
						// On a little-endian machine the first octet lands in the lowest byte,
						// which is how the IPAddress(long) constructor in OnUpdateViewData reads
						// it back.
						uint gateway = BitConverter.ToUInt32(ipaddrGateway.IPAddress.GetAddressBytes(), 0);
						uint subnet = BitConverter.ToUInt32(ipaddrSubnet.IPAddress.GetAddressBytes(), 0);
						uint ip = BitConverter.ToUInt32(ipaddrIP.IPAddress.GetAddressBytes(), 0);

						if(commandplus.CmdSetEthernetAddr(gateway, subnet, ip) == false)
						{
							MessageBox.Show(Resources.StringMessage_GeneralConfig_Failed, Resources.StringMessageTitle_IPConfig, MessageBoxButtons.OK, MessageBoxIcon.Error); 
							OnUpdateViewData();
							return;
						}
					}
				}

				MessageBox.Show(Resources.StringMessage_GeneralConfig_Success, Resources.StringMessageTitle_IPConfig); 
				OnUpdateViewData();
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The boxes are blanked first, so a failed or unsupported read leaves them empty instead
		/// of showing old values.
		/// </summary>
		private void OnUpdateViewData()
		{
			ipaddrIP.Text = "";
			ipaddrSubnet.Text = "";
			ipaddrGateway.Text = "";

			CommandPlusE commandplus = m_lstTargetDevices[0].Command as CommandPlusE;
			if (commandplus != null)
			{
				uint nGateway=0;
				uint nSubnet=0;
				uint nIP=0;
				if(commandplus.CmdGetEthernetAddr(ref nGateway, ref nSubnet, ref nIP))
				{
					var ip = new IPAddress(nIP);
					ipaddrIP.Text = ip.ToString();

					var subnet = new IPAddress(nSubnet);
					ipaddrSubnet.Text = subnet.ToString();

					var gateway = new IPAddress(nGateway);
					ipaddrGateway.Text = gateway.ToString();
				}
			}
		}

		private Boolean VerifyAddress()
		{
			Boolean bResult = false;

			if (ipaddrIP.IsBlank == false && ipaddrSubnet.IsBlank == false && ipaddrGateway.IsBlank == false)
			{
				byte[] byAddressIP = ipaddrIP.IPAddress.GetAddressBytes();
				byte[] byAddressSubmask = ipaddrSubnet.IPAddress.GetAddressBytes();
				byte[] byAddressGateway = ipaddrGateway.IPAddress.GetAddressBytes();

				byte[] byAddressSubID = new byte[4];
				byte[] byAddressNodeID = new byte[4];
				for (int i = 0; i < 4; i++)
				{
					// SubID keeps the network bits of the IP and NodeID keeps the host bits, octet
					// by octet.
					byAddressSubID[i] = (byte)(byAddressIP[i] & byAddressSubmask[i]);
					byAddressNodeID[i] = (byte)(byAddressIP[i] & (~byAddressSubmask[i]));
				}

				//Subnet Mask is not 0.0.0.0
				if (byAddressSubmask[0] != 0 ||
					byAddressSubmask[1] != 0 ||
					byAddressSubmask[2] != 0 ||
					byAddressSubmask[3] != 0)
				{
					//Subnet Mask is not 255.255.255.255
					if (byAddressSubmask[0] != 255 ||
						byAddressSubmask[1] != 255 ||
						byAddressSubmask[2] != 255 ||
						byAddressSubmask[3] != 255)
					{
						//Network part of the IP Address is not all zero
						if ((byAddressSubID[0] != 0) ||
							(byAddressSubID[1] != 0) ||
							(byAddressSubID[2] != 0) ||
							(byAddressSubID[3] != 0))
						{
							//Network part of the IP Address is not all ones
							if (byAddressSubID[0] != byAddressSubmask[0] ||
								byAddressSubID[1] != byAddressSubmask[1] ||
								byAddressSubID[2] != byAddressSubmask[2] ||
								byAddressSubID[3] != byAddressSubmask[3])
							{
								// Host part of the IP Address is not all zero
								if (byAddressNodeID[0] != 0 ||
									byAddressNodeID[1] != 0 ||
									byAddressNodeID[2] != 0 ||
									byAddressNodeID[3] != 0)
								{
									//Host part of the IP Address is not all ones
									if (byAddressNodeID[0] != (byte)~byAddressSubmask[0] ||
										byAddressNodeID[1] != (byte)~byAddressSubmask[1] ||
										byAddressNodeID[2] != (byte)~byAddressSubmask[2] ||
										byAddressNodeID[3] != (byte)~byAddressSubmask[3])
									{
										//Loopback address 127.xxx.xxx.xxx and multicast are not allowed
										if (byAddressSubID[0] != 127 && byAddressSubID[0] < 224)
										{
											bResult = true;
										}
									}
								}
							}
						}
					}
				}
			}

			return bResult;
		}

	}
}
