/*
 * Builds and parses the board's UDP frames and uses them to check whether a single board answers.
 * sendto lays out a five-byte header followed by a payload and stamps it with the next value of
 * the static m_SyncNo. recvfrom polls the socket until a reply with the same sync number, frame
 * type and expected length arrives or m_nUDPTimeOut expires. SendProtocol pairs the two as a
 * unicast probe and records the outcome in the inherited m_connectionstate. The static timeout and
 * sync counter are shared by every instance and by UDPBroadCastClient.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using PELRELIX;

namespace NetworkModule
{
    public class UDPAsyncClient : CustomEthernetDevice
    {
        public class StateObject
        {
            // Client socket.
            public UdpClient workSocket = null;
            public const int BUFFER_SIZE = 256;
            public byte ReqFrameType = 0;
            public byte ReqSyncNo = 0;
            public uint ReqRecvCount = 0;
            // Receive buffer.
            public byte[] buffer = new byte[BUFFER_SIZE];
        }

        /// <summary>
        /// Byte positions within a frame; the payload starts at OFFSET_DATA, five bytes in.
        /// </summary>
        private enum RECV_OFFSET
        {
            OFFSET_HEADER = 0,
            OFFSET_LENGTH = 1,
            OFFSET_SYNC = 2,
            OFFSET_AXIS = 3,
            OFFSET_FRAME = 4,
            OFFSET_DATA = 5,
        }

        public readonly int m_port;
        /// <summary>
        /// In milliseconds; used both as the socket send and receive timeout and as the polling
        /// window in recvfrom.
        /// </summary>
        static public int m_nUDPTimeOut = 100;

        public UDPAsyncClient(IPAddress ipAddress, int port)
            : base(ipAddress)
        {
            m_port = port;
        }

        /// <summary>
        /// Runs one probe before returning, so the connection state is already set when the caller
        /// gets the instance.
        /// </summary>
        public static UDPAsyncClient CreateSocket(IPAddress ipAddress, int port)
        {
            UDPAsyncClient ui = new UDPAsyncClient(ipAddress, port);
            ui.SendProtocol();
            return ui;
        }

        protected override void OnPingReceived()
        {
            SendProtocol();
        }

        public static bool sendto(UdpClient udpsocket, IPEndPoint target, byte frametype, byte[] data)
        {
            byte[] dataallay = new byte[data.Length + (int)RECV_OFFSET.OFFSET_DATA];
            int offset = 0;

            dataallay[offset++] = 170;
            dataallay[offset++] = 0;   //frame length
            // Pre-increment of the byte counter wraps 255 to 0; the first frame after start
            // carries 225.
            dataallay[offset++] = ++m_SyncNo;
            dataallay[offset++] = 0;   //axis
            dataallay[offset++] = frametype;
            foreach (byte dt in data)
            {
                dataallay[offset++] = dt;
            }
            // The length byte counts everything after the marker and itself: with an empty
            // payload, offset is 5 and the byte is 3.
            dataallay[(int)RECV_OFFSET.OFFSET_LENGTH] = (byte)(offset - 2);

            // Stays false unless Send returns without throwing, whatever the exception type.
            bool bSuccess = false;

            try
            {
                udpsocket.Send(dataallay, offset, target);
                bSuccess = true;
            }
            catch (SocketException)
            {
                //just ignore socket error
            }
            catch (Exception)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        public static bool recvfrom(UdpClient udpsocket, ref IPEndPoint target, byte frametype, uint nRecvCnt, byte[] data)
        {
            // The deadline is fixed on entry; datagrams that do not match are read and dropped
            // without extending it.
            DateTime endtime = System.DateTime.Now.AddMilliseconds(m_nUDPTimeOut);
            try
            {

                do
                {
                    // Checking Available first keeps Receive from blocking on an empty queue, so
                    // the loop spins until the deadline.
                    Int32 Len = udpsocket.Available;

                    if (Len > 0)
                    {
                        byte[] recv = udpsocket.Receive(ref target);

                        if (recv.Length > 0)
                        {
                            int rellen = recv.Length;

                            // A reply counts only if it carries the 170 marker, a length byte
                            // consistent with its size, the latest sync number, axis 0 and the
                            // requested frame type.
                            if (recv[(int)RECV_OFFSET.OFFSET_HEADER] == 170
                            && recv[(int)RECV_OFFSET.OFFSET_LENGTH] + 2 >= rellen
                            && recv[(int)RECV_OFFSET.OFFSET_SYNC] == m_SyncNo
                            && recv[(int)RECV_OFFSET.OFFSET_AXIS] == 0
                            && recv[(int)RECV_OFFSET.OFFSET_FRAME] == frametype)
                                if (rellen == nRecvCnt + (int)RECV_OFFSET.OFFSET_DATA || (nRecvCnt == 256 && rellen <= 256 && rellen > 5))
                                {
                                    // nRecvCnt is the payload size, so nRecvCnt 2 accepts only
                                    // 7-byte frames, while 256 accepts any size from 6 to 256
                                    // bytes.
                                    return true;
                                }
                        }
                    }
                }
                while (DateTime.Now < endtime);
            }
            catch (SocketException)
            {
                //just ignore socket error
            }
            catch (Exception)
            {
            }

            // On timeout or error target becomes IPAddress.Any port 0, which callers treat as no
            // sender.
            target = new IPEndPoint(IPAddress.Any, 0);

            return false;
        }

        /// <summary>
        /// Unicast probe with broadcast disabled; the state becomes STATE_CONNECTED only if a valid
        /// reply comes from m_IPAddress itself, otherwise STATE_NO_CONNECT.
        /// </summary>
        public bool SendProtocol()
        {
            CONNECTIONSTATE newstate = CONNECTIONSTATE.STATE_NO_CONNECT;
            bool res = false;
            
            m_connectionstate = CONNECTIONSTATE.STATE_TRY_CONNECT;

            UdpClient udpsocket = new UdpClient();
            IPEndPoint ipUdpEP = new IPEndPoint(m_IPAddress, (int)PELRELIX.EziMOTIONPlusELib.UDP_PORT_NO_GUI);
            udpsocket.ExclusiveAddressUse = true;
            udpsocket.EnableBroadcast = false;
            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_nUDPTimeOut);
            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_nUDPTimeOut);

            UDPAsyncClient.sendto(udpsocket, ipUdpEP, 1, new byte[0]);

            IPEndPoint ipUdpRemoteEP = new IPEndPoint(IPAddress.Any, 0);

            
            if (UDPAsyncClient.recvfrom(udpsocket, ref ipUdpRemoteEP, 1, 256, new byte[0]))
            {
                if (m_IPAddress.Equals(ipUdpRemoteEP.Address))
                {
                    newstate = CONNECTIONSTATE.STATE_CONNECTED;
                    res = true;
                }
            }

            udpsocket.Close();
            
            m_connectionstate = newstate;

            return res;
        }

        /// <summary>
        /// Shared sequence counter; a reply is accepted only if it echoes the value most recently
        /// sent by any sender.
        /// </summary>
        static public byte m_SyncNo = 224;
    }
}
