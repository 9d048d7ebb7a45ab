/*
 * Discovers boards on the local IPv4 networks by UDP broadcast. FindBroadcastAddress derives one
 * directed broadcast address for each IPv4 address of each active, non-loopback adapter, and falls
 * back to the limited broadcast address when none qualify. FindBoards then sends a request to each
 * of those addresses and gathers the distinct addresses that answer. Sending, receiving and the
 * timeout value all come from UDPAsyncClient's static members. Found addresses are kept in
 * m_listBoardFound, which every FindBoards call clears and refills and which BoardFound exposes
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Linq;
using PELRELIX;
using System.Threading;

namespace NetworkModule
{    
    public class UDPBroadCastClient 
    {
        /// <summary>
        /// Read-only view of the list filled by the last FindBoards call.
        /// </summary>
        public IList<IPAddress> BoardFound { get { return m_listBoardFound.AsReadOnly(); } }

        private List<IPAddress> m_listBoardFound = new List<IPAddress>();

        public UDPBroadCastClient()
        {

        }

        public List<IPAddress> FindBroadcastAddress()
        {
            List<IPAddress> listBroadcastAddress = new List<IPAddress>();
            
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Skips adapters that are down, receive-only, without multicast support, of
                // unknown type or loopback.
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    if (!adapter.IsReceiveOnly && adapter.SupportsMulticast 
                        && adapter.NetworkInterfaceType != NetworkInterfaceType.Unknown
                        && adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback )
                    {
                        foreach (var unicastInfo in adapter.GetIPProperties().UnicastAddresses)
                        {
                            // Only IPv4 addresses pass, so both byte arrays hold 4 bytes and the
                            // fixed loop bound of 4 below fits.
                            if (unicastInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                byte[] ipAdressBytes = unicastInfo.Address.GetAddressBytes();
                                byte[] subnetMaskBytes = unicastInfo.IPv4Mask.GetAddressBytes();
                                byte[] broadcastAddress = new byte[ipAdressBytes.Length];

                                for (int i = 0; i < 4; i++)
                                {
                                    broadcastAddress[i] = (byte)(ipAdressBytes[i] | ~subnetMaskBytes[i]);
                                }

                                listBroadcastAddress.Add(new IPAddress(broadcastAddress));
                            }
                        }
                    }
                }
            }
            if (listBroadcastAddress.Count <= 0)
            {
                listBroadcastAddress.Add(IPAddress.Broadcast);
            }

            return listBroadcastAddress;
        }

        /** 
         * UDP Broadcast 
         * @brief FindBroadcastAddress에서 확인 한 NIC Subnet IP들을 사용하여 Broadcast 패킷을 수신 받은 Board들의 IP를 확인 한다.       
         */
        public IList<IPAddress> FindBoards(List<IPAddress> lstnic)
        {
            // Discards results from any earlier call before the new sweep.
            m_listBoardFound.Clear();

            // A null or empty list skips sending, and the result is an empty read-only list.
            if (lstnic != null)
            {
                if (lstnic.Count > 0)
                {
                    // The whole sweep runs twice with a 1 ms pause between rounds; the duplicate
                    // check below keeps a board that answers in both rounds from being listed
                    // twice.
                    for (int i = 0; i < 2; i++)
                    {
                        foreach (IPAddress nic in lstnic)
                        {
                            // A fresh socket is used for each address in each round and is closed
                            // once its replies have been read.
                            UdpClient udpsocket = new UdpClient();
                            IPEndPoint ipaddr = new IPEndPoint(nic, (int)EziMOTIONPlusELib.UDP_PORT_NO_GUI);
                            udpsocket.ExclusiveAddressUse = true;
                            udpsocket.EnableBroadcast = true;
                            // Both send and receive timeouts use UDPAsyncClient.m_nUDPTimeOut on
                            // this socket.
                            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, UDPAsyncClient.m_nUDPTimeOut);
                            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, UDPAsyncClient.m_nUDPTimeOut);

                            UDPAsyncClient.sendto(udpsocket, ipaddr, 1, new byte[0]);

                            IPEndPoint ipaddrRecv = new IPEndPoint(IPAddress.Any, 0);
                            // Replies are read until recvfrom returns false, and each reply leaves
                            // its sender in ipaddrRecv.
                            while (UDPAsyncClient.recvfrom(udpsocket, ref ipaddrRecv, 1, 256u, new byte[0]))
                            {
                                // An endpoint still at IPAddress.Any is not counted as a board.
                                if (!ipaddrRecv.Address.Equals(IPAddress.Any))
                                {
                                    if (m_listBoardFound.Find(other => other.Equals(ipaddrRecv.Address)) == null)
                                    {
                                        m_listBoardFound.Add(ipaddrRecv.Address);
                                    }
                                }
                            }
                            udpsocket.Close();
                        }

                        Thread.Sleep(1);
                    }
                }
            }
            // This wraps the same live list that BoardFound exposes, so a later FindBoards call
            // also changes what a kept view shows.
            return m_listBoardFound.AsReadOnly();
        }
    }
}
