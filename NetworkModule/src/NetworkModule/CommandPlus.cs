/*
 * An abstract layer of board commands over CommandModbus, for the RS485 and Ethernet boards.
 * Nearly every method passes PortNo, SlaveNo and its own arguments to one FAS_* call, then sends
 * the return code through Result. Result logs at Info on zero and at Error otherwise, and returns
 * true only for zero. The polling reads (extended status, gate input and gate output) log only
 * failures, at Warn. Subclasses supply NetworkType, NetworkName, trigger setup and the bulk analog
 * reads, and ProtocolVer is refreshed through RequestSlaveInfo.
 */
using System;
using System.Collections.Generic;
using NLog;
using PELRELIX;

namespace NetworkModule
{
    /// <summary>
    /// What the RS485 (CommandPlusR) and Ethernet (CommandPlusE) commands share. They reach the same
    /// FAS_* library functions as CommandModbus, so they take its whole structure: the target id,
    /// the logging and last-error handling, the parameter, motion, I/O-assign and position-table
    /// commands. Here are the commands that those boards have and a Modbus drive does not: I/O gate,
    /// analog in and out, counter, speed drive, extended status and alarm logs. ICommand is named
    /// again so that these members, not CommandModbus's, answer through the interface.
    /// </summary>
    public abstract class CommandPlus : CommandModbus, ICommand
    {
        /// <summary>
        /// Only forwards port, baud rate and slave number to CommandModbus; this class sets no
        /// state of its own here.
        /// </summary>
        protected CommandPlus(byte nPortNo, uint uBaudrate, byte iSlaveNo)
            : base(nPortNo, uBaudrate, iSlaveNo)
        {
        }

        /// <summary>
        /// Both are abstract and declared with new, so each concrete board must supply them. A
        /// caller holding a CommandPlus or ICommand reference sees the derived value, while a
        /// CommandModbus reference still reaches the hidden base member.
        /// </summary>
        public abstract new int NetworkType { get; }
        public abstract new string NetworkName { get; }

        /// <summary>
        /// Starts at 1 and changes only when RequestSlaveInfo reads extended info successfully, so
        /// a board that was never queried, or whose query failed, reports 1.
        /// </summary>
        private int m_nProtocolVer = 1;
        /// <summary>
        /// The board's protocol version, known once RequestSlaveInfo has succeeded.
        /// </summary>
        public new int ProtocolVer { get { return m_nProtocolVer; } }

        /// <summary>
        /// The base query must succeed first; if it fails, this returns false and the stored
        /// version stays as it was.
        /// </summary>
        public new bool RequestSlaveInfo()
        {
            if (!base.RequestSlaveInfo())
                return false;
            DRIVE_INFO info = new DRIVE_INFO();
            // A failure here is not reported: the method still returns true, and m_nProtocolVer
            // keeps its previous value, which is 1 on the first call.
            if (FAS_GetSlaveInfoEx(PortNo, SlaveNo, ref info) == 0)
                m_nProtocolVer = info.nProtocol;
            return true;
        }

        /// <summary>Logs a library result the way CommandModbus does and tells success.</summary>
        protected bool Result(int nRtn, string funcmsg, params object[] args)
        {
            // The severity follows the code, and args fill the format placeholders. For example, a
            // return of 0 logs Info and yields true, and any nonzero code logs Error and yields
            // false.
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, funcmsg, args);
            return nRtn == 0;
        }

        /// <summary>
        /// Unlike Result, a success writes no log line and a failure is logged as a warning. The
        /// caller sizes and owns both arrays, and the library call receives them as they are.
        /// </summary>
        public new bool CmdGetAllStatusEx(byte[] types, int[] datas)
        {
            int nRtn = FAS_GetAllStatusEx(PortNo, SlaveNo, types, datas);
            if (nRtn != 0)
                _LogMsg(LogLevel.Warn, nRtn, "FAS_GetAllStatusEx({0}, {1})", PortNo, SlaveNo);
            return nRtn == 0;
        }

        public new bool CmdGetAlarmLogs(out List<byte> buff)
        {
            // The list is created before the call, so the out parameter always holds a list
            // object, even when the method returns false.
            buff = new List<byte>();
            return Result(FAS_GetAlarmLogs(PortNo, SlaveNo, buff, false), "FAS_GetAlarmLogs({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdResetAlarmLogs()
        {
            return Result(FAS_ResetAlarmLogs(PortNo, SlaveNo, false), "FAS_ResetAlarmLogs({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdGetWarningLogs(out List<byte> buff)
        {
            buff = new List<byte>();
            // Warning logs use the same library function as alarm logs with its last flag set to
            // true, but the log text names FAS_GetWarningLogs so the two can be told apart.
            return Result(FAS_GetAlarmLogs(PortNo, SlaveNo, buff, true), "FAS_GetWarningLogs({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdResetWarningLogs()
        {
            // Same pairing as the reads: the alarm-log reset with the flag true clears warnings,
            // logged under the warning name.
            return Result(FAS_ResetAlarmLogs(PortNo, SlaveNo, true), "FAS_ResetWarningLogs({0}, {1})", PortNo, SlaveNo);
        }
        /// <summary>
        /// Which rows of a section of 64 position-table rows hold data.
        /// </summary>
        public new bool CmdPosTableIsDataExistEx(uint section, out bool[] bitarray)
        {
            // One flag per row of the 64-row section is allocated here, before the call, so the
            // out array exists whatever the result.
            bitarray = new bool[64];
            return Result(FAS_PosTableIsDataExistEx(PortNo, SlaveNo, section, bitarray), "FAS_PosTableIsDataExistEx({0}, {1}, {2})", PortNo, SlaveNo, section);
        }

        public new bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            return Result(FAS_SetIOInput(PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask), "FAS_SetIOInput({0}, {1}, 0x{2:X}, 0x{3:X})", PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask);
        }
        public new bool CmdSetIOInput(byte inputno, bool bSet)
        {
            // Builds a single-bit mask so only that input changes. For example, inputno 3 gives
            // mask 0x8: with bSet true the set mask is 0x8 and the clear mask is 0, and with bSet
            // false the set mask is 0 and the clear mask is 0x8. C# takes a uint shift count
            // modulo 32, so 33 would select bit 1.
            uint mask = 1u << inputno;
            return CmdSetIOInput(bSet ? mask : 0, bSet ? 0 : mask);
        }
        public new bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            return Result(FAS_SetIOOutput(PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask), "FAS_SetIOOutput({0}, {1}, 0x{2:X}, 0x{3:X})", PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask);
        }
        public new bool CmdSetIOOutput(byte outputno, bool bSet)
        {
            // Same single-bit scheme as the input overload. For example, outputno 0 with bSet
            // false sends set 0 and clear 0x1.
            uint mask = 1u << outputno;
            return CmdSetIOOutput(bSet ? mask : 0, bSet ? 0 : mask);
        }

        // I/O gate
        public new bool CmdIOGateGetInput(ref uint uInput, ref uint uLatch)
        {
            // Polled like the extended status: no log on success and a warning on failure, with
            // the input and latch words returned through the caller's refs.
            int nRtn = FAS_GetInput(PortNo, SlaveNo, ref uInput, ref uLatch);
            if (nRtn != 0) _LogMsg(LogLevel.Warn, nRtn, "FAS_GetInput({0}, {1})", PortNo, SlaveNo);
            return nRtn == 0;
        }
        public new bool CmdIOGateClearLatch(uint uLatchMask) { return Result(FAS_ClearLatch(PortNo, SlaveNo, uLatchMask), "FAS_ClearLatch({0}, {1}, 0x{2:X})", PortNo, SlaveNo, uLatchMask); }
        /// <summary>
        /// The input number is narrowed to byte for the library, so only its low 8 bits survive;
        /// 256 would become 0.
        /// </summary>
        public new bool CmdIOGateGetLatchCount(uint iInputNo, ref uint uCount) { return Result(FAS_GetLatchCount(PortNo, SlaveNo, (byte)iInputNo, ref uCount), "FAS_GetLatchCount({0}, {1}, {2})", PortNo, SlaveNo, iInputNo); }
        public new bool CmdIOGateGetLatchCountAll(uint[] puAllCount) { return Result(FAS_GetLatchCountAll(PortNo, SlaveNo, puAllCount), "FAS_GetLatchCountAll({0}, {1})", PortNo, SlaveNo); }
        /// <summary>
        /// The 32 variant issues exactly the same library call, with the same array and the same
        /// log text, as CmdIOGateGetLatchCountAll.
        /// </summary>
        public new bool CmdIOGateGetLatchCountAll32(uint[] puAllCount) { return CmdIOGateGetLatchCountAll(puAllCount); }
        public new bool CmdIOGateClearLatchCount(uint uInputMask) { return Result(FAS_ClearLatchCount(PortNo, SlaveNo, uInputMask), "FAS_ClearLatchCount({0}, {1}, 0x{2:X})", PortNo, SlaveNo, uInputMask); }
        public new bool CmdIOGateGetOutput(ref uint uOutput, ref uint uStatus)
        {
            // Like the gate input read, this logs only a failure, at Warn.
            int nRtn = FAS_GetOutput(PortNo, SlaveNo, ref uOutput, ref uStatus);
            if (nRtn != 0) _LogMsg(LogLevel.Warn, nRtn, "FAS_GetOutput({0}, {1})", PortNo, SlaveNo);
            return nRtn == 0;
        }
        public new bool CmdIOGateSetOutput(uint uSetMask, uint uClearMask) { return Result(FAS_SetOutput(PortNo, SlaveNo, uSetMask, uClearMask), "FAS_SetOutput({0}, {1}, 0x{2:X}, 0x{3:X})", PortNo, SlaveNo, uSetMask, uClearMask); }
        /// <summary>
        /// Each subclass supplies its own trigger call, because the trigger structure is passed by
        /// ref and handled per board.
        /// </summary>
        public abstract new bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger);
        public new bool CmdIOGateSetRunStop(uint uRunMask, uint uStopMask) { return Result(FAS_SetRunStop(PortNo, SlaveNo, uRunMask, uStopMask), "FAS_SetRunStop({0}, {1}, 0x{2:X}, 0x{3:X})", PortNo, SlaveNo, uRunMask, uStopMask); }
        /// <summary>
        /// The output number is cast to byte, so values above 255 wrap to their low 8 bits.
        /// </summary>
        public new bool CmdIOGateGetTriggerCount(uint uOutputNo, ref uint uCount) { return Result(FAS_GetTriggerCount(PortNo, SlaveNo, (byte)uOutputNo, ref uCount), "FAS_GetTriggerCount({0}, {1}, {2})", PortNo, SlaveNo, uOutputNo); }
        public new bool CmdIOGateGetIOLevel(ref uint uIOLevel) { return Result(FAS_GetIOLevel(PortNo, SlaveNo, ref uIOLevel), "FAS_GetIOLevel({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdIOGateSetIOLevel(uint uIOLevel) { return Result(FAS_SetIOLevel(PortNo, SlaveNo, uIOLevel), "FAS_SetIOLevel({0}, {1}, 0x{2:X})", PortNo, SlaveNo, uIOLevel); }
        public new bool CmdIOGateLoadIOLevel() { return Result(FAS_LoadIOLevel(PortNo, SlaveNo), "FAS_LoadIOLevel({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdIOGateSaveIOLevel() { return Result(FAS_SaveIOLevel(PortNo, SlaveNo), "FAS_SaveIOLevel({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdIOGateGetInputFilter(ref ushort filter) { return Result(FAS_GetInputFilter(PortNo, SlaveNo, ref filter), "FAS_GetInputFilter({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdIOGateSetInputFilter(ushort filter) { return Result(FAS_SetInputFilter(PortNo, SlaveNo, filter), "FAS_SetInputFilter({0}, {1}, {2})", PortNo, SlaveNo, filter); }
        public new bool CmdIOGateGetIODirection(ref uint direction) { return Result(FAS_GetIODirection(PortNo, SlaveNo, ref direction), "FAS_GetIODirection({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdIOGateSetIODirection(uint direction) { return Result(FAS_SetIODirection(PortNo, SlaveNo, direction), "FAS_SetIODirection({0}, {1}, 0x{2:X})", PortNo, SlaveNo, direction); }

        // analog in
        public new bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv) { return Result(FAS_SetADConfig(PortNo, SlaveNo, channel, (int)type, value, ref recv), "FAS_SetADConfig({0}, {1}, {2}, {3}, {4})", PortNo, SlaveNo, channel, type, value); }
        /// <summary>
        /// The enum reaches the library as its int value but appears in the log as its member name,
        /// since string formatting of an enum prints the name.
        /// </summary>
        public new bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value) { return Result(FAS_GetADConfig(PortNo, SlaveNo, channel, (int)type, ref value), "FAS_GetADConfig({0}, {1}, {2}, {3})", PortNo, SlaveNo, channel, type); }
        public new bool CmdLoadADConfig() { return Result(FAS_LoadADConfig(PortNo, SlaveNo), "FAS_LoadADConfig({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSaveADConfig() { return Result(FAS_SaveADConfig(PortNo, SlaveNo), "FAS_SaveADConfig({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdReadADValue(byte channel, ref short advalue) { return Result(FAS_ReadADValue(PortNo, SlaveNo, channel, ref advalue), "FAS_ReadADValue({0}, {1}, {2})", PortNo, SlaveNo, channel); }
        /// <summary>
        /// Abstract, together with CmdGetAllADResult, so each board fills its own bulk analog
        /// buffer or result structure.
        /// </summary>
        public abstract new bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer);
        public abstract new bool CmdGetAllADResult(out IO_AD_RESULT result);
        public new bool CmdGetADResult(byte channel, ref float adresult) { return Result(FAS_GetADResult(PortNo, SlaveNo, channel, ref adresult), "FAS_GetADResult({0}, {1}, {2})", PortNo, SlaveNo, channel); }
        /// <summary>
        /// The range enum is narrowed to byte for the library and logged by name.
        /// </summary>
        public new bool CmdSetADRange(byte channel, IO_AD_RANGE range) { return Result(FAS_SetADRange(PortNo, SlaveNo, channel, (byte)range), "FAS_SetADRange({0}, {1}, {2}, {3})", PortNo, SlaveNo, channel, range); }

        // analog out
        public new bool CmdSetDACConfig(byte channel, IO_DAC_CONFIG type, int data, ref int recv) { return Result(FAS_SetDACConfig(PortNo, SlaveNo, channel, (int)type, data, ref recv), "FAS_SetDACConfig({0}, {1}, {2}, {3}, {4})", PortNo, SlaveNo, channel, type, data); }
        public new bool CmdGetDACConfig(byte channel, IO_DAC_CONFIG type, ref int data) { return Result(FAS_GetDACConfig(PortNo, SlaveNo, channel, (int)type, ref data), "FAS_GetDACConfig({0}, {1}, {2}, {3})", PortNo, SlaveNo, channel, type); }
        public new bool CmdLoadDACConfig() { return Result(FAS_LoadDACConfig(PortNo, SlaveNo), "FAS_LoadDACConfig({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSaveDACConfig() { return Result(FAS_SaveDACConfig(PortNo, SlaveNo), "FAS_SaveDACConfig({0}, {1})", PortNo, SlaveNo); }
        /// <summary>
        /// The enable flag travels as 1 or 0.
        /// </summary>
        public new bool CmdSetDACValue(byte channel, bool bEnable, int value) { return Result(FAS_SetDACValue(PortNo, SlaveNo, channel, bEnable ? 1 : 0, value), "FAS_SetDACValue({0}, {1}, {2}, {3}, {4})", PortNo, SlaveNo, channel, bEnable, value); }
        public new bool CmdGetDACValue(byte channel, ref bool bEnable, ref int value)
        {
            // value goes straight to the library, while the enable flag comes back through this
            // int and is turned into a bool.
            int nEnable = 0;
            bool ret = Result(FAS_GetDACValue(PortNo, SlaveNo, channel, ref nEnable, ref value), "FAS_GetDACValue({0}, {1}, {2})", PortNo, SlaveNo, channel);
            // bEnable is written only on success, and any nonzero code counts as enabled. After a
            // failure the caller's bEnable keeps whatever it held before.
            if (ret) bEnable = nEnable != 0;
            return ret;
        }

        // counter
        public new bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data) { return Result(FAS_CounterCommand(PortNo, SlaveNo, channel, (int)cmd, data), "FAS_CounterCommand({0}, {1}, {2}, {3}, {4})", PortNo, SlaveNo, channel, cmd, data); }
        public new bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value) { return Result(FAS_GetCounterValue(PortNo, SlaveNo, channel, (int)type, ref value), "FAS_GetCounterValue({0}, {1}, {2}, {3})", PortNo, SlaveNo, channel, type); }
        public new bool CmdGetCounterStatus(ref uint dwStatus) { return Result(FAS_GetCounterStatus(PortNo, SlaveNo, ref dwStatus), "FAS_GetCounterStatus({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSetCounterTrigger(byte channel, bool bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt)
        {
            // The start-trigger flag is sent as 1 or 0, and the remaining position, period,
            // pulse-time and count values pass unchanged.
            return Result(FAS_SetCounterTrigger(PortNo, SlaveNo, channel, bStartTrigger ? 1 : 0, lStartPos, dwPeriod, dwPulseTime, dwTriggerCnt),
                "FAS_SetCounterTrigger({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})", PortNo, SlaveNo, channel, bStartTrigger, lStartPos, dwPeriod, dwPulseTime, dwTriggerCnt);
        }
        public new bool CmdSetCounterConfig(byte channel, IO_COUNTER_CONFIG type, int data, ref int recv) { return Result(FAS_SetCounterConfig(PortNo, SlaveNo, channel, (int)type, data, ref recv), "FAS_SetCounterConfig({0}, {1}, {2}, {3}, {4})", PortNo, SlaveNo, channel, type, data); }
        public new bool CmdGetCounterConfig(byte channel, IO_COUNTER_CONFIG type, ref int data) { return Result(FAS_GetCounterConfig(PortNo, SlaveNo, channel, (int)type, ref data), "FAS_GetCounterConfig({0}, {1}, {2}, {3})", PortNo, SlaveNo, channel, type); }
        public new bool CmdLoadCounterConfig() { return Result(FAS_LoadCounterConfig(PortNo, SlaveNo), "FAS_LoadCounterConfig({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSaveCounterConfig() { return Result(FAS_SaveCounterConfig(PortNo, SlaveNo), "FAS_SaveCounterConfig({0}, {1})", PortNo, SlaveNo); }

        // speed drive
        public new bool CmdSPEEDGetInputStatus(ref uint dwDirectInput)
        {
            // FAS_SPEEDGetStatus returns input, output and network words in one call, and each of
            // these three wrappers keeps one word and discards the other two. Reading all three
            // therefore costs three separate calls, and the log names a wrapper rather than the
            // library function.
            uint dwOutput = 0, dwNET = 0;
            return Result(FAS_SPEEDGetStatus(PortNo, SlaveNo, ref dwDirectInput, ref dwOutput, ref dwNET), "FAS_SPEEDGetInputStatus({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdSPEEDGetOutputStatus(ref uint dwDirectOutput)
        {
            uint dwInput = 0, dwNET = 0;
            // Here only the output word goes to the caller; the input and network words are local
            // scratch.
            return Result(FAS_SPEEDGetStatus(PortNo, SlaveNo, ref dwInput, ref dwDirectOutput, ref dwNET), "FAS_SPEEDGetOutputStatus({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdSPEEDGetNETStatus(ref uint dwNETStatus)
        {
            uint dwInput = 0, dwOutput = 0;
            // Only the network word reaches the caller.
            return Result(FAS_SPEEDGetStatus(PortNo, SlaveNo, ref dwInput, ref dwOutput, ref dwNETStatus), "FAS_SPEEDGetNETStatus({0}, {1})", PortNo, SlaveNo);
        }
        public new bool CmdSPEEDSetOutput(uint dwIOSETMask, uint dwIOCLRMask) { return Result(FAS_SPEEDSetOutput(PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask), "FAS_SPEEDSetOutput({0}, {1}, 0x{2:X}, 0x{3:X})", PortNo, SlaveNo, dwIOSETMask, dwIOCLRMask); }
        /// <summary>
        /// The command and feedback reads both call FAS_SPEEDGetSpeed and differ only in their log
        /// text, so they return the same value.
        /// </summary>
        public new bool CmdSPEEDGetCommandSpeed(ref int nSpeed) { return Result(FAS_SPEEDGetSpeed(PortNo, SlaveNo, ref nSpeed), "FAS_SPEEDGetCommandSpeed({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSPEEDGetFeedbackSpeed(ref int nSpeed) { return Result(FAS_SPEEDGetSpeed(PortNo, SlaveNo, ref nSpeed), "FAS_SPEEDGetFeedbackSpeed({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSPEEDGetGearSpeed(ref float fSpeed)
        {
            int nSpeed = 0;
            // Built on the feedback read.
            bool ret = CmdSPEEDGetFeedbackSpeed(ref nSpeed);
            // The int is stored unchanged as a float, for example 1500 becomes 1500.0, with no
            // ratio applied. On failure fSpeed is left as the caller passed it.
            if (ret) fSpeed = nSpeed;
            return ret;
        }
        /// <summary>
        /// Conveyor speed is the gear speed, which in turn is the raw feedback speed.
        /// </summary>
        public new bool CmdSPEEDGetConveyorSpeed(ref float fSpeed) { return CmdSPEEDGetGearSpeed(ref fSpeed); }
        public new bool CmdSPEEDGetOperationNo(ref byte nOpNo) { return Result(FAS_SPEEDGetOperationNo(PortNo, SlaveNo, ref nOpNo), "FAS_SPEEDGetOperationNo({0}, {1})", PortNo, SlaveNo); }
        /// <summary>
        /// The direction is an int passed through as is, not converted from a bool as in the analog
        /// and counter calls.
        /// </summary>
        public new bool CmdSPEEDMoveVelocity(ushort uSpeed, int bForward, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            return Result(FAS_SPEEDMoveVelocity(PortNo, SlaveNo, uSpeed, bForward, uAccTime, uDecTime, uTorqueLimit),
                "FAS_SPEEDMoveVelocity({0}, {1}, {2}, {3}, {4}, {5}, {6})", PortNo, SlaveNo, uSpeed, bForward, uAccTime, uDecTime, uTorqueLimit);
        }
        public new bool CmdSPEEDSetOperationData(byte nOpNo, ushort uSpeed, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            return Result(FAS_SPEEDSetOperationData(PortNo, SlaveNo, nOpNo, uSpeed, uAccTime, uDecTime, uTorqueLimit),
                "FAS_SPEEDSetOperationData({0}, {1}, {2}, {3}, {4}, {5}, {6})", PortNo, SlaveNo, nOpNo, uSpeed, uAccTime, uDecTime, uTorqueLimit);
        }
        /// <summary>
        /// All four values of the chosen operation number come back through the caller's refs, and
        /// the log records only port, slave and operation number.
        /// </summary>
        public new bool CmdSPEEDGetOperationData(byte nOpNo, ref ushort uSpeed, ref ushort uAccTime, ref ushort uDecTime, ref ushort uTorqueLimit)
        {
            return Result(FAS_SPEEDGetOperationData(PortNo, SlaveNo, nOpNo, ref uSpeed, ref uAccTime, ref uDecTime, ref uTorqueLimit), "FAS_SPEEDGetOperationData({0}, {1}, {2})", PortNo, SlaveNo, nOpNo);
        }
        public new bool CmdSPEEDRunOperationData(byte nOpNo, int bForward) { return Result(FAS_SPEEDRunOperationData(PortNo, SlaveNo, nOpNo, bForward), "FAS_SPEEDRunOperationData({0}, {1}, {2}, {3})", PortNo, SlaveNo, nOpNo, bForward); }
        public new bool CmdSPEEDLoadOperationData() { return Result(FAS_SPEEDLoadOperationData(PortNo, SlaveNo), "FAS_SPEEDLoadOperationData({0}, {1})", PortNo, SlaveNo); }
        public new bool CmdSPEEDSaveOperationData() { return Result(FAS_SPEEDSaveOperationData(PortNo, SlaveNo), "FAS_SPEEDSaveOperationData({0}, {1})", PortNo, SlaveNo); }
        /// <summary>
        /// nAlarmIndex selects the log entry, and its seven fields are returned through the refs.
        /// Only the index is logged, not the values read.
        /// </summary>
        public new bool CmdSPEEDGetAlarmLog(byte nAlarmIndex, ref uint dwAlarmCode, ref uint dwTime, ref uint dwCmdSpd, ref uint dwActSpd, ref uint dwLoad, ref uint dwTemp, ref uint dwVDC)
        {
            return Result(FAS_SPEEDGetAlarmLog(PortNo, SlaveNo, nAlarmIndex, ref dwAlarmCode, ref dwTime, ref dwCmdSpd, ref dwActSpd, ref dwLoad, ref dwTemp, ref dwVDC),
                "FAS_SPEEDGetAlarmLog({0}, {1}, {2})", PortNo, SlaveNo, nAlarmIndex);
        }
        /// <summary>
        /// The library fills input voltage first and temperature second, in that order of ref
        /// arguments.
        /// </summary>
        public new bool CmdGetTempVolt(ref ushort nInputVoltage, ref ushort nTemperature) { return Result(FAS_GetTempVolt(PortNo, SlaveNo, ref nInputVoltage, ref nTemperature), "FAS_GetTempVolt({0}, {1})", PortNo, SlaveNo); }
    }
}
