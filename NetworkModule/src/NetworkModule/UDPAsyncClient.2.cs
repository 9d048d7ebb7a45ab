/*
 * Probes an Ethernet device over UDP with a small framed protocol: sendto builds a frame of header
 * byte 170, length, sync number, a zero byte and a frame type followed by the payload, and
 * recvfrom polls the socket until a matching reply arrives or the timeout passes. SendProtocol
 * opens a short-lived socket, sends an empty frame of type 1 to the GUI port and marks the device
 * connected only if a valid reply came from the device's own address. The probe runs when
 * CreateSocket builds a client and again whenever a ping is received. The sync counter is static
 * and shared by every instance.
 */
namespace NetworkModule
{
    using PELRELIX;
    using System;
    using System.Net;
    using System.Net.Sockets;

    public class UDPAsyncClient : CustomEthernetDevice
    {
        /// <summary>
        /// Milliseconds used as the socket send and receive timeouts and as the polling window in
        /// recvfrom.
        /// </summary>
        public static int m_nUDPTimeOut = 100;
        public readonly int m_port;
        /// <summary>
        /// Incremented before each frame is sent and wraps from 0xff to 0; a reply must echo the
        /// current value, so it has to match the most recent frame sent by any instance.
        /// </summary>
        public static byte m_SyncNo = 0xe0;

        public UDPAsyncClient(IPAddress ipAddress, int port) : base(ipAddress)
        {
            this.m_port = port;
        }

        public static UDPAsyncClient CreateSocket(IPAddress ipAddress, int port)
        {
            UDPAsyncClient client = new UDPAsyncClient(ipAddress, port);
            client.SendProtocol();
            return client;
        }

        protected override void OnPingReceived()
        {
            this.SendProtocol();
        }

        public static bool recvfrom(UdpClient udpsocket, ref IPEndPoint target, byte frametype, uint nRecvCnt, byte[] data)
        {
            // Deadline for the polling loop, measured from entry.
            DateTime now = DateTime.Now.AddMilliseconds((double) m_nUDPTimeOut);
            try
            {
                do
                {
                    if (udpsocket.Available > 0)
                    {
                        byte[] sendData = udpsocket.Receive(ref target);
                        if (sendData.Length != 0)
                        {
                            int length = sendData.Length;
                            // Accepts a frame only if its header is 170, its length byte plus two
                            // covers the received size, its sync equals the last sent number, byte
                            // 3 is zero and its frame type matches the request.
                            if ((((sendData[0] == 170) && ((sendData[1] + 2) >= length)) && ((sendData[2] == m_SyncNo) && (sendData[3] == 0))) && (sendData[4] == frametype))
                            {
                                // The length must be exactly nRecvCnt plus the five header bytes,
                                // so a count of 4 needs 9 bytes; a count of 0x100 instead accepts
                                // any size from 6 to 256.
                                if ((length == (nRecvCnt + 5)) || (((nRecvCnt == 0x100) && (length <= 0x100)) && (length > 5)))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
                while (DateTime.Now < now);
                target = new IPEndPoint(0L, 0);
                return false;
            }
            catch (SocketException)
            {
                target = new IPEndPoint(0L, 0);
                return false;
            }
            catch (Exception)
            {
                target = new IPEndPoint(0L, 0);
                return false;
            }
        }

        public bool SendProtocol()
        {
            CustomEthernetDevice.CONNECTIONSTATE state = CustomEthernetDevice.CONNECTIONSTATE.STATE_NO_CONNECT;
            bool flag = false;
            // State stays at TRY_CONNECT for the length of the probe and is overwritten at the
            // end.
            this.m_connectionstate = CustomEthernetDevice.CONNECTIONSTATE.STATE_TRY_CONNECT;
            UdpClient udpsocket = new UdpClient();
            IPEndPoint target = new IPEndPoint(this.m_IPAddress, (int) EziMOTIONPlusELib.UDP_PORT_NO_GUI);
            udpsocket.ExclusiveAddressUse = true;
            udpsocket.EnableBroadcast = false;
            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_nUDPTimeOut);
            udpsocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_nUDPTimeOut);
            sendto(udpsocket, target, 1, new byte[0]);
            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
            // The reply must also come from the device's configured address, not merely be well
            // formed.
            if (recvfrom(udpsocket, ref remoteEP, 1, 0x100, new byte[0]) && this.m_IPAddress.Equals(remoteEP.Address))
            {
                state = CustomEthernetDevice.CONNECTIONSTATE.STATE_CONNECTED;
                flag = true;
            }
            udpsocket.Close();
            this.m_connectionstate = state;
            return flag;
        }

        public static bool sendto(UdpClient udpsocket, IPEndPoint target, byte frametype, byte[] data)
        {
            byte[] buffer = new byte[5 + data.Length];
            int index = 0;
            buffer[index++] = 170;
            buffer[index++] = 0;
            // Pre-increment means the first frame after start-up carries 0xe1.
            buffer[index++] = (byte) ++m_SyncNo;
            buffer[index++] = 0;
            buffer[index++] = frametype;
            foreach (byte num2 in data)
            {
                buffer[index++] = num2;
            }
            // Length byte counts everything after the first two bytes, so an empty payload (5
            // bytes) gives 3.
            buffer[1] = (byte) (index - 2);
            bool flag = false;
            try
            {
                udpsocket.Send(buffer, index, target);
                flag = true;
            }
            catch (SocketException)
            {
                flag = false;
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Pairs a 256-byte receive buffer with the socket and the frame type, sync number and byte
        /// count a reply is expected to match.
        /// </summary>
        public class StateObject
        {
            public const int BUFFER_SIZE = 0x100;
            public byte[] buffer = new byte[0x100];
            public byte ReqFrameType;
            public byte ReqSyncNo;
            public uint ReqRecvCount;
            public UdpClient workSocket;
        }

        /// <summary>
        /// Byte positions within a received frame, matching the layout sendto writes; offset 3 is
        /// the byte sendto always sets to zero.
        /// </summary>
        private enum RECV_OFFSET
        {
            OFFSET_AXIS = 3,
            OFFSET_DATA = 5,
            OFFSET_FRAME = 4,
            OFFSET_HEADER = 0,
            OFFSET_LENGTH = 1,
            OFFSET_SYNC = 2
        }
    }
}
