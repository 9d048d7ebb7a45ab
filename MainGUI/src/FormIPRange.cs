/*
 * Scans an inclusive IPv4 range for devices that answer on the GUI port, by TCP or UDP as chosen
 * at construction, and adds each responder to a caller-supplied ListView. Scan fills
 * m_lstIPAddress with numeric addresses and starts a BackgroundWorker. The worker drains that
 * queue with up to 20 attempts in flight, while the UI thread derives progress from what is left.
 * Closing, or pressing Scan again, requests cancellation, and the completion handler turns the
 * outcome into DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using PELRELIX;
using NetworkModule;
using MainGUI.Properties;


namespace MainGUI
{
	public partial class FormIPRange : Form
	{
		/// <summary>
		/// Matches AddItem so a worker thread can marshal the call onto the list view's thread.
		/// </summary>
		private delegate void CallbackAddItem(string ipaddress);

		private BackgroundWorker bgworker;
		/// <summary>
		/// Receives found addresses; when it is null, results are discarded.
		/// </summary>
		public ListView m_listview;
		/// <summary>
		/// Pending addresses as host-order integers, filled by Scan and taken from the front by the
		/// worker.
		/// </summary>
		public List<uint> m_lstIPAddress = new List<uint>();
		private Object m_Sync = new object();
		/// <summary>
		/// Queue length when the scan started, used as the progress denominator.
		/// </summary>
		private int m_IPAddress_Count;

		public FormIPRange(Boolean bTCP = true)
		{
			InitializeComponent();

			bgworker = new BackgroundWorker();
			bgworker.WorkerSupportsCancellation = true;
			bgworker.WorkerReportsProgress = true;
			bgworker.ProgressChanged += bgworker_ProgressChanged;
			bgworker.RunWorkerCompleted += bgworker_RunWorkerCompleted;

			if (bTCP)
			{
				bgworker.DoWork += WorkTCPIPScan;
			}
			else
			{
				bgworker.DoWork += WorkUDPIPScan;
			}
		}
		private void FormIPRange_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// While a scan runs, closing is refused and cancellation is requested. When the worker
		/// ends, the completion handler sets DialogResult, which closes a modal form.
		/// </summary>
		private void FormIPRange_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (bgworker.IsBusy)
			{
				bgworker.CancelAsync();
				e.Cancel = true;
			}
		}

		private void ccipAddressControl1_TextChanged(object sender, EventArgs e)
		{
			if (ccipAddressControl1.IsBlank == false)
			{
				byte[] byAddress1 = ccipAddressControl1.IPAddress.GetAddressBytes();
				byte[] byAddress2 = ccipAddressControl2.IPAddress.GetAddressBytes();
				
				ccipAddressControl2.Text = string.Format("{0}.{1}.{2}.{3}", byAddress1[0], byAddress1[1], byAddress1[2], byAddress2[3]);
			}
		}

		private void ccipAddressControl2_TextChanged(object sender, EventArgs e)
		{
			buttonScan.Enabled = !ccipAddressControl1.IsBlank && !ccipAddressControl2.IsBlank;
		}

		private void buttonScan_Click(object sender, EventArgs e)
		{
			if (bgworker.IsBusy == false)
			{
				uint nValue1;
				uint nValue2;
				byte[] byAddress1 = ccipAddressControl1.IPAddress.GetAddressBytes();
				byte[] byAddress2 = ccipAddressControl2.IPAddress.GetAddressBytes();

				Array.Reverse(byAddress1);
				Array.Reverse(byAddress2);
				nValue1 = BitConverter.ToUInt32(byAddress1, 0);
				nValue2 = BitConverter.ToUInt32(byAddress2, 0);

				// The range may be entered in either direction; both ends are included.
				if (nValue1 > nValue2)
				{
					uint nTemp = nValue1;
					nValue1 = nValue2;
					nValue2 = nTemp;
				}

				for (uint i = nValue1; i <= nValue2; i++)
				{
					m_lstIPAddress.Add(i);
				}
				m_IPAddress_Count = m_lstIPAddress.Count;

				bgworker.RunWorkerAsync();
				buttonScan.Text = MainGUI.Properties.Resources.StringText_IPRange_ScanStop;
				progressBar1.Visible = true;
			}
			else
			{
				bgworker.CancelAsync();
			}
		}

		/// <summary>
		/// The worker reports 0 each time; progress here is the consumed share of the queue, e.g.
		/// 127 left of 254 gives (127 * 100) / 254 = 50.
		/// </summary>
		private void bgworker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int nValue = 100;
			if (m_lstIPAddress.Count < m_IPAddress_Count)
			{
				nValue = ((m_IPAddress_Count - m_lstIPAddress.Count) * 100) / m_IPAddress_Count;
			}
			progressBar1.Value = nValue;
		}

		/// <summary>
		/// Cancelled is tested before Result, because reading Result after a cancelled run throws.
		/// </summary>
		private void bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message);
				this.DialogResult = DialogResult.Abort;
				return;
			}
			if (e.Cancelled == true)
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
			if ((bool)e.Result == false)
			{
				this.DialogResult = DialogResult.Abort;
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
		
		/// <summary>
		/// Each pass takes at most one new address while fewer than 20 clients are pending. It then
		/// removes at most one client that has connected or failed. The loop ends when the queue
		/// and the pending list are both empty.
		/// </summary>
		public void WorkTCPIPScan(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			uint ipaddress = 0;
			var device_list = new List<TCPAsyncClient>();

			while (m_lstIPAddress.Count > 0 || device_list.Count > 0)
			{
				if (worker.CancellationPending == true)
				{
					// On cancel, every pending connection is closed before leaving the loop.
					foreach (var pending in device_list)
					{
						pending.Close();
					}
					device_list.Clear();
					break;
				}

				worker.ReportProgress(0);

				//Networking
				if (device_list.Count < 20)
				{
					lock (m_Sync)
					{
						ipaddress = 0;
						if (m_lstIPAddress.Count > 0)
						{
							ipaddress = m_lstIPAddress[0];
							m_lstIPAddress.RemoveAt(0);
						}
					}

					if (ipaddress != 0)
					{
						// Reverses the little-endian bytes back into network order for IPAddress.
						byte[] address = BitConverter.GetBytes(ipaddress);
						device_list.Add(TCPAsyncClient.CreateSocket(new IPAddress(address.Reverse().ToArray()), (int)EziMOTIONPlusELib.TCP_PORT_NO_GUI));
					}
				}

				if (device_list.Count > 0)
				{
					for (int i = 0; i < device_list.Count; i++)
					{
						var client = device_list[i];
						if (client.ConnectionState == TCPAsyncClient.CONNECTIONSTATE.STATE_CONNECTED)
						{
							AddItem(string.Format("{0}", client.m_IPAddress));
							client.Close();
							device_list.RemoveAt(i);
							break;
						}
						else if (client.ConnectionState == TCPAsyncClient.CONNECTIONSTATE.STATE_NO_CONNECT)
						{
							client.Close();
							device_list.RemoveAt(i);
							break;
						}
					}
				}
			}

			if (worker.CancellationPending)
			{
				e.Cancel = true;
			}
			// Set even on cancel; the completion handler checks Cancelled first.
			e.Result = true;
		}

		/// <summary>
		/// Same scheduling as the TCP scan, using UDP clients on the UDP GUI port.
		/// </summary>
		public void WorkUDPIPScan(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			uint ipaddress = 0;
			var device_list = new List<UDPAsyncClient>();

			while (m_lstIPAddress.Count > 0 || device_list.Count > 0)
			{
				if (worker.CancellationPending == true)
				{
					break;
				}

				worker.ReportProgress(0);

				//Networking
				if (device_list.Count < 20)
				{
					lock (m_Sync)
					{
						ipaddress = 0;
						if (m_lstIPAddress.Count > 0)
						{
							ipaddress = m_lstIPAddress[0];
							m_lstIPAddress.RemoveAt(0);
						}
					}

					if (ipaddress != 0)
					{
						var address = BitConverter.GetBytes(ipaddress);
						device_list.Add(UDPAsyncClient.CreateSocket(new IPAddress(address.Reverse().ToArray()), (int)EziMOTIONPlusELib.UDP_PORT_NO_GUI));
					}
				}

				if (device_list.Count > 0)
				{
					for (int i = 0; i < device_list.Count; i++)
					{
						var client = device_list[i];
						if (client.ConnectionState == UDPAsyncClient.CONNECTIONSTATE.STATE_CONNECTED)
						{
							AddItem(string.Format("{0}", client.m_IPAddress));
							device_list.RemoveAt(i);
							break;
						}
						else if (client.ConnectionState == UDPAsyncClient.CONNECTIONSTATE.STATE_NO_CONNECT)
						{
							device_list.RemoveAt(i);
							break;
						}
					}
				}
			}

			if (worker.CancellationPending)
			{
				e.Cancel = true;
			}

			e.Result = true;
		}

		/// <summary>
		/// Called from the worker thread. Invoke re-runs it synchronously on the list view's
		/// thread, which skips an address already listed and adds a new unchecked row with one
		/// empty subitem per column.
		/// </summary>
		private void AddItem(string ipaddress)
		{
			if (m_listview != null)
			{
				// InvokeRequired required compares the thread ID of the
				// calling thread to the thread ID of the creating thread.
				// If these threads are different, it returns true.
				if (m_listview.InvokeRequired)
				{
					CallbackAddItem d = new CallbackAddItem(AddItem);
					m_listview.Invoke(d, new object[] {ipaddress});
				}
				else
				{
					// Check whether the item is already listed
					var bFlag = false;
					foreach (ListViewItem item in m_listview.Items)
					{
						if (item.Text.Equals(ipaddress))
						{
							bFlag = true;
							break;
						}
					}
						
					if (bFlag == false)
					{
						var listitem = new ListViewItem(ipaddress);
						for (int i = 0; i < m_listview.Columns.Count; i++)
						{
							listitem.SubItems.Add("");
						}
						listitem.Checked = false;
						m_listview.Items.Add(listitem);
					}

				}
			}
		}


	}
}
