using System;
using NLog;
using PELRELIX;

namespace NetworkModule
{
    /// <summary>
    /// ICommand for one drive or I/O board on the RS485 library, addressed by serial port and slave
    /// number like CommandModbus, with the I/O gate, analog, counter and speed commands of
    /// CommandPlus.
    /// </summary>
    public class CommandPlusR : CommandPlus
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public new const int NETWORK_TYPE = 1;
        public new const string NETWORK_NAME = "RS485";

        protected CommandPlusR(byte nPortNo, uint uBaudrate, byte iSlaveNo)
            : base(nPortNo, uBaudrate, iSlaveNo)
        {
        }

        public override int NetworkType { get { return NETWORK_TYPE; } }
        public override string NetworkName { get { return NETWORK_NAME; } }

        /// <summary>
        /// Opens the port and attaches the slave; null when either fails.
        /// </summary>
        public static new CommandPlusR Attach(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            CommandPlusR plusr = null;
            if (0 != EziMOTIONPlusRLib.FAS_OpenPort(nPortNo, uBaudrate))
            {
                int nRtn = EziMOTIONPlusRLib.FAS_AttachSlave(nPortNo, iSlaveNo);
                logger.Debug("FAS_AttachSlave({0}, {1}) :return {2}", nPortNo, iSlaveNo, nRtn != 0);

                if (nRtn != 0)
                    plusr = new CommandPlusR(nPortNo, uBaudrate, iSlaveNo);
            }
            else
                logger.Debug("FAS_OpenPort({0}, {1}) :return {2}", nPortNo, uBaudrate, false);
            return plusr;
        }

        /// <summary>
        /// The baud rate index is a BAUDRATE code, which reaches up to 921600.
        /// </summary>
        public new bool CmdSetIDValue(byte iNewSlaveNo, int iBaudrateIndex)
        {
            uint[] rates = { 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };
            uint uBaudrate = Baudrate;
            if (!base.CmdSetIDValue(iNewSlaveNo, iBaudrateIndex))
                return false;
            m_Baudrate = (iBaudrateIndex >= 0 && iBaudrateIndex < rates.Length) ? rates[iBaudrateIndex] : uBaudrate;
            return true;
        }

        public override bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger)
        {
            EziMOTIONPlusRLib.TRIGGER_INFO info = trigger;
            return Result(FAS_SetTrigger(PortNo, SlaveNo, uOutputNo, info), "FAS_SetTrigger({0}, {1}, {2})", PortNo, SlaveNo, uOutputNo);
        }

        public override bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer)
        {
            var buffer = new EziMOTIONPlusRLib.AD_BUFFER();
            bool ret = Result(FAS_ReadADAllValue(PortNo, SlaveNo, offset, ref buffer), "FAS_ReadADAllValue({0}, {1}, {2})", PortNo, SlaveNo, offset);
            adbuffer = new IO_AD_BUFFER(buffer);
            return ret;
        }

        public override bool CmdGetAllADResult(out IO_AD_RESULT result)
        {
            var adresult = new EziMOTIONPlusRLib.AD_RESULT();
            bool ret = Result(FAS_GetAllADResult(PortNo, SlaveNo, ref adresult), "FAS_GetAllADResult({0}, {1})", PortNo, SlaveNo);
            result = new IO_AD_RESULT(adresult);
            return ret;
        }
    }
}
