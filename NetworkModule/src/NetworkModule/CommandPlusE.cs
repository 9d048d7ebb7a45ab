using System;
using System.Net;
using NLog;
using PELRELIX;

namespace NetworkModule
{
    /// <summary>
    /// ICommand for one drive or I/O board on the Ethernet library, addressed by its IP address.
    /// The library hands out a handle for the connected board; the shared commands send it where
    /// CommandModbus sends the port number, with slave 0.
    /// </summary>
    public class CommandPlusE : CommandPlus
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public new const int NETWORK_TYPE = 2;
        public new const string NETWORK_NAME = "ETHERNET";

        private readonly IPAddress m_ipaddr;
        private readonly bool m_bTCP;

        protected CommandPlusE(byte nHandle, IPAddress ipaddr, bool bTCP)
            : base(nHandle, 0, 0)
        {
            m_ipaddr = ipaddr;
            m_bTCP = bTCP;

            m_targetidval = ToTargetID(ipaddr);
            m_targetid_string = m_targetid_fullstring = string.Format("IP {0}", ipaddr);
            m_targetid_shortstring = ipaddr.ToString();
        }

        public override int NetworkType { get { return NETWORK_TYPE; } }
        public override string NetworkName { get { return NETWORK_NAME; } }

        public IPAddress IPAddress { get { return m_ipaddr; } }
        public bool isTCP { get { return m_bTCP; } }

        /// <summary>
        /// The four address bytes, first byte lowest.
        /// </summary>
        public static TARGET_ID ToTargetID(IPAddress ipaddr)
        {
            return (TARGET_ID)BitConverter.ToUInt32(ipaddr.GetAddressBytes(), 0);
        }

        /// <summary>
        /// Connects the board at an address over TCP or UDP; null when nothing answers there.
        /// </summary>
        public static CommandPlusE Connect(bool bTCP, IPAddress ipaddr)
        {
            byte nHandle = 0;
            int nRtn = EziMOTIONPlusELib.FAS_Connect(ipaddr, bTCP ? 1 : 0, ref nHandle);
            logger.Debug("FAS_Connect({0}, {1}) :return {2}", ipaddr, bTCP ? "TCP" : "UDP", nRtn != 0);
            return (nRtn != 0) ? new CommandPlusE(nHandle, ipaddr, bTCP) : null;
        }

        /// <summary>
        /// Lets the library forget the board's handle.
        /// </summary>
        public void Close()
        {
            FAS_DetachSlave(PortNo, SlaveNo);
            logger.Debug("FAS_Close({0})", m_ipaddr);
        }

        public bool CmdSetEthernetAddr(uint dwGateway, uint dwSubnet, uint dwIP)
        {
            return Result(FAS_SetEthernetAddr(PortNo, SlaveNo, dwGateway, dwSubnet, dwIP), "FAS_SetEthernetAddr({0}, 0x{1:X8}, 0x{2:X8}, 0x{3:X8})", m_ipaddr, dwGateway, dwSubnet, dwIP);
        }

        public bool CmdGetEthernetAddr(ref uint dwGateway, ref uint dwSubnet, ref uint dwIP)
        {
            return Result(FAS_GetEthernetAddr(PortNo, SlaveNo, ref dwGateway, ref dwSubnet, ref dwIP), "FAS_GetEthernetAddr({0})", m_ipaddr);
        }

        /// <summary>
        /// A drive function: nFunc 0 reads the drive value at wData1, others write lData2 there.
        /// The log level decides whether a success is logged.
        /// </summary>
        public bool CmdPosFunction(byte nFunc, ushort wData1, int lData2, out ushort outData0, out int outData1, out int outData2, out byte outStatus, LogLevel loglevel)
        {
            outData0 = 0;
            outData1 = 0;
            outData2 = 0;
            outStatus = 0;
            int nRtn = FAS_Drive2Function(PortNo, SlaveNo, nFunc, wData1, lData2, ref outData0, ref outData1);
            if (nRtn != 0 || loglevel != LogLevel.Off)
                _LogMsg((nRtn == 0) ? loglevel : LogLevel.Error, nRtn, "FAS_PosFunction({0}, {1}, {2}, {3}, [{4}], [{5}])", m_ipaddr, nFunc, wData1, lData2, outData0, outData1);
            return nRtn == 0;
        }

        public override bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger)
        {
            EziMOTIONPlusELib.TRIGGER_INFO info = trigger;
            return Result(FAS_SetTrigger(PortNo, SlaveNo, uOutputNo, info), "FAS_SetTrigger({0}, {1})", m_ipaddr, uOutputNo);
        }

        public override bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer)
        {
            var buffer = new EziMOTIONPlusELib.AD_BUFFER();
            bool ret = Result(FAS_ReadADAllValue(PortNo, SlaveNo, offset, ref buffer), "FAS_ReadADAllValue({0}, {1})", m_ipaddr, offset);
            adbuffer = new IO_AD_BUFFER(buffer);
            return ret;
        }

        public override bool CmdGetAllADResult(out IO_AD_RESULT result)
        {
            var adresult = new EziMOTIONPlusELib.AD_RESULT();
            bool ret = Result(FAS_GetAllADResult(PortNo, SlaveNo, ref adresult), "FAS_GetAllADResult({0})", m_ipaddr);
            result = new IO_AD_RESULT(adresult);
            return ret;
        }
    }
}
