/*
 * Discovers boards by broadcasting on every usable IPv4 adapter. FindBroadcastAddress turns each
 * adapter's address and mask into a directed broadcast address. FindBoards sends a discovery frame
 * to each of those addresses through UDPAsyncClient and collects the distinct addresses that
 * answer. Results are kept in m_listBoardFound, which every FindBoards call clears and refills,
 * and BoardFound exposes a read-only view of it.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using PELRELIX;

namespace NetworkModule
{
    public class UDPBroadCastClient
    {
        public List<IPAddress> FindBroadcastAddress()
        {
            List<IPAddress> Ani_List = new List<IPAddress>();

            NetworkInterface[] nic_all = NetworkInterface.GetAllNetworkInterfaces();

            // Loopback, down, receive-only, non-multicast and unknown-type adapters are skipped;
            // only the rest contribute addresses.
            foreach (NetworkInterface nic in nic_all)
            {
                //nic is LoopBack, continue
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                if (nic.OperationalStatus != OperationalStatus.Up)
                    continue;

                if (nic.IsReceiveOnly)
                    continue;

                if (nic.SupportsMulticast == false)
                    continue;

                if (nic.NetworkInterfaceType == NetworkInterfaceType.Unknown)
                    continue;

                IPInterfaceProperties ip_properties = nic.GetIPProperties();

                foreach (UnicastIPAddressInformation address in ip_properties.UnicastAddresses)
                {
                    // Only IPv4 addresses are used, since the broadcast computation works on
                    // exactly four bytes.
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        byte[] ip_bytes = address.Address.GetAddressBytes();
                        byte[] mask_bytes = address.IPv4Mask.GetAddressBytes();

                        byte[] broad = new byte[4];
                        for (int i = 0; i < 4; i++)
                            broad[i] = (byte)(ip_bytes[i] | (~mask_bytes[i]));

                        Ani_List.Add(new IPAddress(broad));
                    }
                }
            }

            if(Ani_List.Count <= 0)
            {
                Ani_List.Add(IPAddress.Broadcast);
            }

            return Ani_List;
        }

        public IList<IPAddress> BoardFound { get { return m_listBoardFound.AsReadOnly(); } }

        List<IPAddress> m_listBoardFound = new List<IPAddress>();
        /// <summary>
        /// A null or empty list yields an empty result; otherwise every address is probed in two
        /// passes and each answering address is recorded once.
        /// </summary>
        public IList<IPAddress> FindBoards(List<IPAddress> lstnic)
        {
            m_listBoardFound.Clear();

            if(lstnic!=null)
            {
                if(lstnic.Count>0)
                {
                    // Two full passes give boards a second chance to answer; repeats from the
                    // second pass are filtered out below.
                    for (int portcnt = 0; portcnt < 2; portcnt++)
                    {

                        for (int nic = 0; nic < lstnic.Count; nic++)
                        {
                        
                            // Each address gets its own socket, closed after its replies have been
                            // drained.
                            UdpClient udpsocket = new UdpClient();
                            IPEndPoint ipUdpEP = new IPEndPoint(lstnic[nic], (int)PELRELIX.EziMOTIONPlusELib.UDP_PORT_NO_GUI);
                            udpsocket.ExclusiveAddressUse = true;
                            udpsocket.EnableBroadcast = true;
                            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, NetworkModule.UDPAsyncClient.m_nUDPTimeOut);
                            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, NetworkModule.UDPAsyncClient.m_nUDPTimeOut);

                            // sendto advances the shared sync number, so recvfrom below accepts
                            // only replies that echo this probe's value.
                            UDPAsyncClient.sendto(udpsocket, ipUdpEP, 1, new byte[0]);

                            IPEndPoint ipUdpRemoteEP = new IPEndPoint(IPAddress.Any, 0);
                            // Each recvfrom call waits up to m_nUDPTimeOut milliseconds for one
                            // matching frame. The loop keeps draining until a whole window passes
                            // with none, so every address costs at least one full timeout.
                            while(UDPAsyncClient.recvfrom(udpsocket, ref ipUdpRemoteEP, 1, 256, new byte[0]))
                            {
                                // recvfrom resets the endpoint to IPAddress.Any on failure, so
                                // this check skips that placeholder.
                                if (ipUdpRemoteEP.Address.Equals(IPAddress.Any) == false)
                                {
                                    // Linear search keeps each board address in the list only once
                                    // across both passes.
                                    if (m_listBoardFound.Find((IPAddress other) => { return other.Equals(ipUdpRemoteEP.Address); }) == null)
                                        m_listBoardFound.Add(ipUdpRemoteEP.Address);
                                }
                            }

                            udpsocket.Close();
                        }

                        Thread.Sleep(1);
                    }
                }
            }

            // The read-only view wraps the same list, so its contents change on the next call.
            return m_listBoardFound.AsReadOnly();
        }

        public UDPBroadCastClient()
        {
        }
    }
}
