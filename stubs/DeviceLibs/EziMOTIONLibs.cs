/*
 * STAND-IN for the vendor's device libraries PELRELIX.EziMOTIONModbusLib (Modbus RTU),
 * EziMOTIONPlusRLib (RS485) and EziMOTIONPlusELib (Ethernet). Only the members that the repository
 * calls are here, written from those calls. The three share one set of FAS_* functions (in
 * EziMOTIONLibBase) that act on the simulated boards of Boards.cs; a board is reached by serial
 * port and slave number, or, over Ethernet, by the handle FAS_Connect hands out for its address.
 * Functions return 0 (FMM_OK) on success, except FAS_OpenPort, FAS_AttachSlave, FAS_Connect,
 * FAS_IsSlaveExist and FAS_SetLogPath, which return nonzero on success.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace NetworkModule
{
    /// <summary>Return codes of the device libraries' FAS_* functions.</summary>
    public enum RETURN_CODE
    {
        FMM_OK = 0,
        FMM_NOT_OPEN,
        FMM_INVALID_PORT_NUM,
        FMM_INVALID_SLAVE_NUM,
        FMC_DISCONNECTED = 5,
        FMC_TIMEOUT_ERROR,
        FMC_CRCFAILED_ERROR,
        FMC_RECVPACKET_ERROR,
        FMM_POSTABLE_ERROR,
        FMP_FRAMETYPEERROR = 0x80,
        FMP_DATAERROR,
        FMP_PACKETERROR,
        FMP_RUNFAIL = 0x85,
        FMP_RESETFAIL,
        FMP_SERVOONFAIL1,
        FMP_SERVOONFAIL2,
        FMP_SERVOONFAIL3,
        FMP_SERVOOFF_FAIL,
        FMP_ROMACCESS,
        FMP_PACKETCRCERROR = 0xAA,
    }
}

namespace PELRELIX
{
    using NetworkModule;

    /// <summary>Baud rate codes of the RS485 library (FAS_SetIDValue).</summary>
    public enum BAUDRATE { SER_9600 = 0, SER_19200, SER_38400, SER_57600, SER_115200, SER_230400, SER_460800, SER_921600 }

    public class TriggerInfo
    {
        public ushort wPeriod, wOnTime, wReserved1, wReserved2;
        public uint wCount;
    }

    public class AdResult
    {
        public char[] Range = new char[16];
        public short[] RawData = new short[16];
        public float[] Converted = new float[16];
    }

    public class AdBuffer
    {
        public short[] Channel = new short[16];
    }

    /// <summary>The FAS_* functions shared by the three libraries.</summary>
    public class EziMOTIONLibBase
    {
        private static readonly HashSet<byte> s_openPorts = new HashSet<byte>();
        private static readonly HashSet<SimBoard> s_attached = new HashSet<SimBoard>();
        private static readonly Dictionary<byte, SimBoard> s_ethernet = new Dictionary<byte, SimBoard>();
        protected static readonly object s_lock = new object();
        private static bool s_log;
        private static string s_logPath = "", s_logFile = "";

        public const byte ETHERNET_HANDLE_BASE = 100;

        // ---- port, slave and log ----
        public static int FAS_OpenPort(byte nPortNo, uint dwBaud)
        {
            lock (s_lock)
            {
                // The baud rate is ignored in this stub, and port 0 or a port no simulated board
                // claims gives 0; the device library opens the serial port at the rate given.
                if (!SimBoards.All.Exists(b => b.Port == nPortNo && nPortNo != 0)) return 0;
                s_openPorts.Add(nPortNo);
                return 1;
            }
        }

        public static int FAS_AttachSlave(byte nPortNo, byte iSlaveNo)
        {
            lock (s_lock)
            {
                SimBoard b = SimBoards.Find(nPortNo, iSlaveNo);
                if (b == null || !s_openPorts.Contains(nPortNo)) return 0;
                s_attached.Add(b);
                return 1;
            }
        }

        public static void FAS_DetachSlave(byte nPortNo, byte iSlaveNo)
        {
            lock (s_lock)
            {
                SimBoard b;
                if (nPortNo >= ETHERNET_HANDLE_BASE && s_ethernet.TryGetValue(nPortNo, out b)) { s_ethernet.Remove(nPortNo); return; }
                b = SimBoards.Find(nPortNo, iSlaveNo);
                if (b != null) s_attached.Remove(b);
            }
        }

        public static void FAS_Close(byte nPortNo)
        {
            lock (s_lock)
            {
                s_openPorts.Remove(nPortNo);
                s_attached.RemoveWhere(b => b.Port == nPortNo);
            }
        }

        /// <summary>Connects a board by its Ethernet address; nonzero on success, with its handle.</summary>
        public static int FAS_Connect(IPAddress ip, int bTCP, ref byte nHandle)
        {
            lock (s_lock)
            {
                // bTCP is ignored here, so a board is reached the same way whichever protocol is
                // asked for; the device library picks TCP or UDP by this flag.
                SimBoard b = SimBoards.Find(ip);
                if (b == null) return 0;
                foreach (var kv in s_ethernet)
                    if (kv.Value == b) { nHandle = kv.Key; return 1; }
                byte h = ETHERNET_HANDLE_BASE;
                while (s_ethernet.ContainsKey(h)) h++;
                s_ethernet[h] = b;
                nHandle = h;
                return 1;
            }
        }

        /// <summary>
        /// Logging in this stub only stores the flag, path and file name and never writes a log;
        /// the device library writes a log of its traffic when logging is on.
        /// </summary>
        public static void FAS_EnableLog(int bEnable) { s_log = bEnable != 0; }
        public static int FAS_SetLogPath(string lpPath) { s_logPath = lpPath ?? ""; return 1; }
        public static void FAS_SetLogFileName(string name) { s_logFile = name ?? ""; }

        public static int FAS_IsSlaveExist(byte nPortNo, byte iSlaveNo)
        {
            SimBoard b;
            return Board(nPortNo, iSlaveNo, out b) == 0 ? 1 : 0;
        }

        /// <summary>Finds the attached board at an address, or says why there is none.</summary>
        protected static int Board(byte nPortNo, byte iSlaveNo, out SimBoard board)
        {
            lock (s_lock)
            {
                board = null;
                if (nPortNo >= ETHERNET_HANDLE_BASE)
                {
                    if (!s_ethernet.TryGetValue(nPortNo, out board)) return (int)RETURN_CODE.FMC_DISCONNECTED;
                }
                else
                {
                    if (!s_openPorts.Contains(nPortNo)) return (int)RETURN_CODE.FMM_NOT_OPEN;
                    board = SimBoards.Find(nPortNo, iSlaveNo);
                    if (board == null || !s_attached.Contains(board)) { board = null; return (int)RETURN_CODE.FMM_INVALID_SLAVE_NUM; }
                }
                lock (board) board.Tick();
                return 0;
            }
        }

        /// <summary>Runs an action on the board at an address under the lock.</summary>
        protected static int Do(byte nPortNo, byte iSlaveNo, Func<SimBoard, int> action)
        {
            SimBoard b;
            int nRtn = Board(nPortNo, iSlaveNo, out b);
            if (nRtn != 0) return nRtn;
            lock (b) return action(b);
        }

        protected static int Do(byte nPortNo, byte iSlaveNo, Action<SimBoard> action)
        {
            return Do(nPortNo, iSlaveNo, b => { action(b); return 0; });
        }

        /// <summary>As Do, for a command that only a board of the given kind knows.</summary>
        protected static int Do(byte nPortNo, byte iSlaveNo, SimBoardKind kind, Func<SimBoard, int> action)
        {
            return Do(nPortNo, iSlaveNo, b => b.Kind == kind ? action(b) : (int)RETURN_CODE.FMP_FRAMETYPEERROR);
        }

        protected static int Do(byte nPortNo, byte iSlaveNo, SimBoardKind kind, Action<SimBoard> action)
        {
            return Do(nPortNo, iSlaveNo, kind, b => { action(b); return 0; });
        }

        // ---- information ----
        public static int FAS_GetSlaveInfoEx<T>(byte nPortNo, byte iSlaveNo, ref T info) where T : DriveInfo
        {
            T i = info;
            int nRtn = Do(nPortNo, iSlaveNo, b =>
            {
                i.nDriveType = b.DriveType; i.sVersion = b.Version;
                i.nVersionNo0 = b.VersionNo[0]; i.nVersionNo1 = b.VersionNo[1]; i.nVersionNo2 = b.VersionNo[2]; i.nVersionNo3 = b.VersionNo[3];
                i.nMotorType = b.MotorType; i.sMotorInfo = b.MotorName;
                i.nInPinNo = b.InPins; i.nOutPinNo = b.OutPins; i.nPTNum = b.PTNum; i.nFirmwareType = b.FirmwareType; i.nProtocol = nPortNo >= ETHERNET_HANDLE_BASE ? 1 : b.Protocol;
            });
            return nRtn;
        }

        /// <summary>Reads a word register: 0x834 model (drive type), 0x8AC motor type.</summary>
        public static int FAS_ReadWordRegister(byte nPortNo, byte iSlaveNo, ushort wAddr, ref ushort wValue)
        {
            ushort v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b =>
            {
                if (wAddr == 0x834) v = b.DriveType;
                else if (wAddr == 0x8AC) v = b.MotorType;
                else return (int)RETURN_CODE.FMP_DATAERROR;
                return 0;
            });
            if (nRtn == 0) wValue = v;
            return nRtn;
        }

        public static int FAS_IsRunROMExist(byte nPortNo, byte iSlaveNo, ref int bRunROM)
        {
            int nRtn = Do(nPortNo, iSlaveNo, b => { });
            // This stub reports 1 for any reachable board instead of asking the board, as the
            // device library does.
            if (nRtn == 0) bRunROM = 1;
            return nRtn;
        }

        public static int FAS_IsROMErased(byte nPortNo, byte iSlaveNo, ref int bErased)
        {
            int nRtn = Do(nPortNo, iSlaveNo, b => { });
            // This stub reports 0 for any reachable board instead of reading the board's real
            // state.
            if (nRtn == 0) bErased = 0;
            return nRtn;
        }

        public static int FAS_SetIDValue(byte nPortNo, byte iSlaveNo, byte iNewSlaveNo, int iBaudrate)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (iNewSlaveNo != iSlaveNo && SimBoards.Find(nPortNo, iNewSlaveNo) != null) return (int)RETURN_CODE.FMP_DATAERROR;
                b.Slave = iNewSlaveNo;
                return 0;
            });
        }

        public static int FAS_SetEthernetAddr(byte nPortNo, byte iSlaveNo, uint dwGateway, uint dwSubnet, uint dwIP)
        {
            return Do(nPortNo, iSlaveNo, b => { b.EthGateway = dwGateway; b.EthSubnet = dwSubnet; b.EthIP = dwIP; });
        }

        public static int FAS_GetEthernetAddr(byte nPortNo, byte iSlaveNo, ref uint dwGateway, ref uint dwSubnet, ref uint dwIP)
        {
            uint g = 0, s = 0, i = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { g = b.EthGateway; s = b.EthSubnet; i = b.EthIP; });
            if (nRtn == 0) { dwGateway = g; dwSubnet = s; dwIP = i; }
            return nRtn;
        }

        // ---- parameters ----
        public static int FAS_GetParameter(byte nPortNo, byte iSlaveNo, byte iParamNo, ref int lValue)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.Param[iParamNo]; });
            if (nRtn == 0) lValue = v;
            return nRtn;
        }

        public static int FAS_GetROMParameter(byte nPortNo, byte iSlaveNo, byte iParamNo, ref int lValue)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.RomParam[iParamNo]; });
            if (nRtn == 0) lValue = v;
            return nRtn;
        }

        public static int FAS_SetParameter(byte nPortNo, byte iSlaveNo, byte iParamNo, int lValue)
        {
            return Do(nPortNo, iSlaveNo, b => { b.Param[iParamNo] = lValue; });
        }

        /// <summary>Saves the parameters and the I/O assign maps with their levels to ROM.</summary>
        public static int FAS_SaveAllParameters(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                Array.Copy(b.Param, b.RomParam, b.Param.Length);
                Array.Copy(b.InMap, b.InMapRom, 32); Array.Copy(b.OutMap, b.OutMapRom, 32);
                Array.Copy(b.InLevel, b.InLevelRom, 32); Array.Copy(b.OutLevel, b.OutLevelRom, 32);
            });
        }

        public static int FAS_Drive2GetParam(byte nPortNo, byte iSlaveNo, ushort addr, ref int lValue)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { b.Drive2Param.TryGetValue(addr, out v); });
            if (nRtn == 0) lValue = v;
            return nRtn;
        }

        public static int FAS_Drive2SetParam(byte nPortNo, byte iSlaveNo, ushort addr, int lValue)
        {
            return Do(nPortNo, iSlaveNo, b => { b.Drive2Param[addr] = lValue; });
        }

        /// <summary>Function 0 reads the drive parameter at addr, any other writes lData there.</summary>
        public static int FAS_Drive2Function(byte nPortNo, byte iSlaveNo, byte nFunc, ushort addr, int lData, ref ushort nRecv1, ref int lRecv2)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b =>
            {
                if (nFunc != 0) b.Drive2Param[addr] = lData;
                b.Drive2Param.TryGetValue(addr, out v);
            });
            if (nRtn == 0) { nRecv1 = addr; lRecv2 = v; }
            return nRtn;
        }

        // ---- status and motion ----
        public static int FAS_GetAllStatus(byte nPortNo, byte iSlaveNo, ref uint dwInStatus, ref uint dwOutStatus, ref uint dwAxisStatus,
            ref int lCmdPos, ref int lActPos, ref int lPosErr, ref int lActVel, ref ushort wPosItemNo)
        {
            SimBoard s = null;
            int nRtn = Do(nPortNo, iSlaveNo, b => { s = b; });
            if (nRtn != 0) return nRtn;
            lock (s)
            {
                dwInStatus = s.Input; dwOutStatus = s.Output; dwAxisStatus = s.AxisStatus;
                lCmdPos = s.CmdPos; lActPos = s.ActPos; lPosErr = s.CmdPos - s.ActPos; lActVel = s.Velocity; wPosItemNo = s.PTNo;
            }
            return 0;
        }

        /// <summary>Fills one value for each requested status type (the STATUSEX_TYPE numbers).</summary>
        public static int FAS_GetAllStatusEx(byte nPortNo, byte iSlaveNo, byte[] types, int[] datas)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                for (int i = 0; i < types.Length && i < datas.Length; i++)
                {
                    int t = types[i];
                    int v = 0;
                    if (t == 1) v = (int)b.Input;
                    else if (t == 2) v = (int)b.Output;
                    else if (t == 3) v = (int)b.AxisStatus;
                    else if (t == 4) v = b.CmdPos;
                    else if (t == 5) v = b.ActPos;
                    else if (t == 6) v = b.Velocity;
                    else if (t == 7) v = b.CmdPos - b.ActPos;
                    else if (t == 8 || t == 16) v = b.PTNo;
                    else if (t == 9) v = b.AlarmType;
                    else if (t == 10) v = b.Temperature;
                    else if (t >= 30 && t <= 37) { int ch = (t - 30) * 2; v = (ushort)b.ADValue[ch] | (b.ADValue[ch + 1] << 16); }
                    else if (t == 40) v = (int)b.CounterStatus;
                    else if (t >= 41 && t <= 48) v = b.Counter[(t - 41) / 4, (t - 41) % 4];
                    else if (t == 101) v = b.Velocity;
                    else if (t == 102) v = b.InputVoltage;
                    datas[i] = v;
                }
            });
        }

        public static int FAS_GetAxisStatus(byte nPortNo, byte iSlaveNo, ref uint dwAxisStatus)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.AxisStatus; });
            if (nRtn == 0) dwAxisStatus = v;
            return nRtn;
        }

        public static int FAS_GetCommandPos(byte nPortNo, byte iSlaveNo, ref int lValue) { return Read(nPortNo, iSlaveNo, b => b.CmdPos, ref lValue); }
        public static int FAS_GetActualPos(byte nPortNo, byte iSlaveNo, ref int lValue) { return Read(nPortNo, iSlaveNo, b => b.ActPos, ref lValue); }
        public static int FAS_GetActualVel(byte nPortNo, byte iSlaveNo, ref int lValue) { return Read(nPortNo, iSlaveNo, b => b.Velocity, ref lValue); }
        public static int FAS_GetPosError(byte nPortNo, byte iSlaveNo, ref int lValue) { return Read(nPortNo, iSlaveNo, b => b.CmdPos - b.ActPos, ref lValue); }

        private static int Read(byte nPortNo, byte iSlaveNo, Func<SimBoard, int> get, ref int lValue)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = get(b); });
            if (nRtn == 0) lValue = v;
            return nRtn;
        }

        public static int FAS_GetAlarmType(byte nPortNo, byte iSlaveNo, ref byte nAlarmType)
        {
            byte v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.AlarmType; });
            if (nRtn == 0) nAlarmType = v;
            return nRtn;
        }

        public static int FAS_ClearPosition(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b => { b.CmdPos = b.ActPos = 0; });
        }

        public static int FAS_ServoEnable(byte nPortNo, byte iSlaveNo, int bOnOff)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (bOnOff != 0 && b.AlarmType != 0) return (int)RETURN_CODE.FMP_SERVOONFAIL1;
                if (bOnOff != 0) b.AxisStatus |= SimBoard.AX_SERVOON;
                else { b.AxisStatus &= ~SimBoard.AX_SERVOON; b.Velocity = 0; }
                return 0;
            });
        }

        public static int FAS_ServoAlarmReset(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b => { b.AlarmType = 0; b.AxisStatus &= ~(SimBoard.AX_ERRORALL | SimBoard.AX_EMGSTOP); });
        }

        public static int FAS_MoveStop(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { b.Velocity = 0; }); }

        public static int FAS_EmergencyStop(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b => { b.Velocity = 0; b.AxisStatus |= SimBoard.AX_EMGSTOP; });
        }

        /// <summary>A move needs the servo on; it ends at once at its target.</summary>
        private static int Move(byte nPortNo, byte iSlaveNo, Func<SimBoard, int> target)
        {
            // In this stub a move ends inside the call: velocity goes to 0 and both positions jump
            // to the target. The speed arguments of the callers are ignored. With the device
            // library the call only starts the motion, and the board travels for some time after
            // it returns.
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (!b.ServoOn) return (int)RETURN_CODE.FMP_RUNFAIL;
                b.Velocity = 0;
                b.CmdPos = b.ActPos = target(b);
                return 0;
            });
        }

        public static int FAS_MoveSingleAxisAbsPos(byte nPortNo, byte iSlaveNo, int lAbsPos, uint lVelocity) { return Move(nPortNo, iSlaveNo, b => lAbsPos); }
        public static int FAS_MoveSingleAxisIncPos(byte nPortNo, byte iSlaveNo, int lIncPos, uint lVelocity) { return Move(nPortNo, iSlaveNo, b => b.CmdPos + lIncPos); }
        public static int FAS_MoveOriginSingleAxis(byte nPortNo, byte iSlaveNo)
        {
            int nRtn = Move(nPortNo, iSlaveNo, b => 0);
            if (nRtn == 0) Do(nPortNo, iSlaveNo, b => { b.AxisStatus |= SimBoard.AX_ORIGINRETOK; });
            return nRtn;
        }

        public static int FAS_MovePush(byte nPortNo, byte iSlaveNo, uint dwStartSpd, uint dwMoveSpd, int lPosition, ushort wAccel, ushort wDecel,
            ushort wPushRate, uint dwPushSpd, int lEndPosition, ushort wPushMode)
        {
            // The start, move and push speeds, the accelerations, the push rate and the push mode
            // are all ignored here. The axis lands at lEndPosition at once, and push status reads
            // 1. On the device library the push runs on the board over time.
            int nRtn = Move(nPortNo, iSlaveNo, b => lEndPosition);
            if (nRtn == 0) Do(nPortNo, iSlaveNo, b => { b.PushStatus = 1; });
            return nRtn;
        }

        public static int FAS_GetPushStatus(byte nPortNo, byte iSlaveNo, ref byte nPushStatus)
        {
            byte v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.PushStatus; });
            if (nRtn == 0) nPushStatus = v;
            return nRtn;
        }

        /// <summary>Jogs at the speed given, direction 0 negative and 1 positive, until stopped.</summary>
        public static int FAS_MoveVelocity(byte nPortNo, byte iSlaveNo, uint lVelocity, int iVelDir)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (!b.ServoOn) return (int)RETURN_CODE.FMP_RUNFAIL;
                b.Velocity = (iVelDir != 0 ? 1 : -1) * (int)lVelocity;
                return 0;
            });
        }

        public static int FAS_MoveToLimit(byte nPortNo, byte iSlaveNo, uint lVelocity, int iLimitDir) { return FAS_MoveVelocity(nPortNo, iSlaveNo, lVelocity, iLimitDir); }

        public static int FAS_TriggerOutput_RunA(byte nPortNo, byte iSlaveNo, int bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime)
        {
            return Do(nPortNo, iSlaveNo, b => { b.TriggerStatus = (byte)(bStartTrigger != 0 ? 1 : 0); });
        }

        public static int FAS_TriggerOutput_Status(byte nPortNo, byte iSlaveNo, ref byte bTriggerStatus)
        {
            byte v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.TriggerStatus; });
            if (nRtn == 0) bTriggerStatus = v;
            return nRtn;
        }

        public static int FAS_GetAlarmLogs(byte nPortNo, byte iSlaveNo, List<byte> buff, bool bWarning)
        {
            return Do(nPortNo, iSlaveNo, b => { buff.AddRange(bWarning ? b.WarningLog : b.AlarmLog); });
        }

        public static int FAS_ResetAlarmLogs(byte nPortNo, byte iSlaveNo, bool bWarning)
        {
            return Do(nPortNo, iSlaveNo, b => { (bWarning ? b.WarningLog : b.AlarmLog).Clear(); });
        }

        // ---- I/O and assign maps ----
        public static int FAS_GetIOInput(byte nPortNo, byte iSlaveNo, ref uint dwIOInput)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.Input; });
            if (nRtn == 0) dwIOInput = v;
            return nRtn;
        }

        public static int FAS_GetIOOutput(byte nPortNo, byte iSlaveNo, ref uint dwIOOutput)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.Output; });
            if (nRtn == 0) dwIOOutput = v;
            return nRtn;
        }

        public static int FAS_SetIOInput(byte nPortNo, byte iSlaveNo, uint dwIOSETMask, uint dwIOCLRMask)
        {
            return Do(nPortNo, iSlaveNo, b => { b.Input = (b.Input | dwIOSETMask) & ~dwIOCLRMask; });
        }

        public static int FAS_SetIOOutput(byte nPortNo, byte iSlaveNo, uint dwIOSETMask, uint dwIOCLRMask)
        {
            return Do(nPortNo, iSlaveNo, b => { b.Output = (b.Output | dwIOSETMask) & ~dwIOCLRMask; });
        }

        /// <summary>Sets or clears one user output (0-based).</summary>
        public static int FAS_SetIOOutput(byte nPortNo, byte iSlaveNo, byte nOutputNo, int bSet)
        {
            uint bit = 1u << (nOutputNo & 31);
            return bSet != 0 ? FAS_SetIOOutput(nPortNo, iSlaveNo, bit, 0u) : FAS_SetIOOutput(nPortNo, iSlaveNo, 0u, bit);
        }

        public static int FAS_GetInputAssignMap(byte nPortNo, byte iSlaveNo, byte iIOPinNo, ref uint dwIOLogicMask, ref byte bLevel)
        {
            uint m = 0; byte l = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { m = b.InMap[iIOPinNo & 31]; l = b.InLevel[iIOPinNo & 31]; });
            if (nRtn == 0) { dwIOLogicMask = m; bLevel = l; }
            return nRtn;
        }

        public static int FAS_GetOutputAssignMap(byte nPortNo, byte iSlaveNo, byte iIOPinNo, ref uint dwIOLogicMask, ref byte bLevel)
        {
            uint m = 0; byte l = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { m = b.OutMap[iIOPinNo & 31]; l = b.OutLevel[iIOPinNo & 31]; });
            if (nRtn == 0) { dwIOLogicMask = m; bLevel = l; }
            return nRtn;
        }

        public static int FAS_SetInputAssignMap(byte nPortNo, byte iSlaveNo, byte iIOPinNo, uint dwIOLogicMask, byte bLevel)
        {
            return Do(nPortNo, iSlaveNo, b => { b.InMap[iIOPinNo & 31] = dwIOLogicMask; b.InLevel[iIOPinNo & 31] = bLevel; });
        }

        public static int FAS_SetOutputAssignMap(byte nPortNo, byte iSlaveNo, byte iIOPinNo, uint dwIOLogicMask, byte bLevel)
        {
            return Do(nPortNo, iSlaveNo, b => { b.OutMap[iIOPinNo & 31] = dwIOLogicMask; b.OutLevel[iIOPinNo & 31] = bLevel; });
        }

        public static int FAS_IOAssignMapReadROM(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                Array.Copy(b.InMapRom, b.InMap, 32); Array.Copy(b.OutMapRom, b.OutMap, 32);
                Array.Copy(b.InLevelRom, b.InLevel, 32); Array.Copy(b.OutLevelRom, b.OutLevel, 32);
            });
        }

        // ---- position table ----
        private static int Item(SimBoard b, ushort wItemNo) { return wItemNo < b.PT.Length ? 0 : (int)RETURN_CODE.FMM_POSTABLE_ERROR; }

        public static int FAS_PosTableReadItem<T>(byte nPortNo, byte iSlaveNo, ushort wItemNo, ref T lpItem) where T : ItemNode
        {
            T item = lpItem;
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (Item(b, wItemNo) != 0) return Item(b, wItemNo);
                item.CopyFrom(b.PT[wItemNo]);
                return 0;
            });
        }

        public static int FAS_PosTableWriteItem<T>(byte nPortNo, byte iSlaveNo, ushort wItemNo, T lpItem) where T : ItemNode
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (Item(b, wItemNo) != 0) return Item(b, wItemNo);
                b.PT[wItemNo].CopyFrom(lpItem);
                return 0;
            });
        }

        public static int FAS_PosTableReadOneItem(byte nPortNo, byte iSlaveNo, ushort wItemNo, ushort wOffset, ref int lPosItemVal)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b =>
            {
                var f = ItemNode.Field(wOffset);
                if (Item(b, wItemNo) != 0 || f == null) return (int)RETURN_CODE.FMM_POSTABLE_ERROR;
                v = Convert.ToInt32(f.GetValue(b.PT[wItemNo]));
                return 0;
            });
            if (nRtn == 0) lPosItemVal = v;
            return nRtn;
        }

        public static int FAS_PosTableWriteOneItem(byte nPortNo, byte iSlaveNo, ushort wItemNo, ushort wOffset, int lPosItemVal)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                var f = ItemNode.Field(wOffset);
                if (Item(b, wItemNo) != 0 || f == null) return (int)RETURN_CODE.FMM_POSTABLE_ERROR;
                f.SetValue(b.PT[wItemNo], Convert.ChangeType(f.FieldType == typeof(uint) ? (object)(uint)lPosItemVal : lPosItemVal, f.FieldType));
                return 0;
            });
        }

        /// <summary>One flag per row of section nSection (rows 64*nSection on): the row holds a command.</summary>
        public static int FAS_PosTableIsDataExistEx(byte nPortNo, byte iSlaveNo, uint nSection, bool[] bExist)
        {
            return Do(nPortNo, iSlaveNo, b => { for (long i = 0, row = 64 * nSection; i < bExist.Length; i++, row++) bExist[i] = row < b.PT.Length && b.PT[row].wCommand != 0xFFFF; });
        }

        public static int FAS_PosTableReadROM(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b => { for (int i = 0; i < b.PT.Length; i++) b.PT[i].CopyFrom(b.PTRom[i]); });
        }

        public static int FAS_PosTableWriteROM(byte nPortNo, byte iSlaveNo)
        {
            return Do(nPortNo, iSlaveNo, b => { for (int i = 0; i < b.PT.Length; i++) b.PTRom[i].CopyFrom(b.PT[i]); });
        }

        /// <summary>
        /// Runs the table from a row: each row moves to its position (absolute), then the run goes on
        /// to the row its jump number names, until a row without a jump or command (or as many steps
        /// as the table has rows). The number of the last row run shows.
        /// </summary>
        public static int FAS_PosTableRunItem(byte nPortNo, byte iSlaveNo, ushort wItemNo) { return RunTable(nPortNo, iSlaveNo, wItemNo, true); }

        /// <summary>Runs one row only.</summary>
        public static int FAS_PosTableSingleRunItem(byte nPortNo, byte iSlaveNo, int bNextMove, ushort wItemNo) { return RunTable(nPortNo, iSlaveNo, wItemNo, false); }

        private static int RunTable(byte nPortNo, byte iSlaveNo, ushort wItemNo, bool follow)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                if (Item(b, wItemNo) != 0) return Item(b, wItemNo);
                if (!b.ServoOn) return (int)RETURN_CODE.FMP_RUNFAIL;
                ushort no = wItemNo;
                for (int step = 0; step < b.PT.Length && no < b.PT.Length && b.PT[no].wCommand != 0xFFFF; step++)
                {
                    b.Velocity = 0;
                    b.CmdPos = b.ActPos = b.PT[no].lPosition;
                    b.PTNo = no;
                    if (!follow) break;
                    no = b.PT[no].wBranch;
                }
                return 0;
            });
        }

        // ---- firmware ----
        public static int FAS_EraseFLASH(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { }); }
        /// <summary>
        /// The firmware calls in this stub only check that the board is reachable. Nothing is
        /// erased, written or rebooted, and the data passed in is ignored.
        /// </summary>
        public static int FAS_WriteFLASH(byte nPortNo, byte iSlaveNo, uint dwStartAddr, byte[] lpDATA, byte nDataSize) { return Do(nPortNo, iSlaveNo, b => { }); }
        public static int FAS_RebootBootROM(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { }); }
        public static int FAS_RebootRunROM(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { }); }

        // ---- I/O gate ----
        public static int FAS_GetInput(byte nPortNo, byte iSlaveNo, ref uint uInput, ref uint uLatch)
        {
            uint i = 0, l = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { i = b.Input; l = b.Latch; });
            if (nRtn == 0) { uInput = i; uLatch = l; }
            return nRtn;
        }

        public static int FAS_ClearLatch(byte nPortNo, byte iSlaveNo, uint uLatchMask) { return Do(nPortNo, iSlaveNo, b => { b.Latch &= ~uLatchMask; }); }

        public static int FAS_GetLatchCount(byte nPortNo, byte iSlaveNo, byte iInputNo, ref uint uCount)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.LatchCount[iInputNo & 31]; });
            if (nRtn == 0) uCount = v;
            return nRtn;
        }

        public static int FAS_GetLatchCountAll(byte nPortNo, byte iSlaveNo, uint[] puAllCount)
        {
            return Do(nPortNo, iSlaveNo, b => { Array.Copy(b.LatchCount, puAllCount, Math.Min(puAllCount.Length, 32)); });
        }

        public static int FAS_ClearLatchCount(byte nPortNo, byte iSlaveNo, uint uInputMask)
        {
            return Do(nPortNo, iSlaveNo, b => { for (int i = 0; i < 32; i++) if ((uInputMask & (1u << i)) != 0) b.LatchCount[i] = 0; });
        }

        public static int FAS_GetOutput(byte nPortNo, byte iSlaveNo, ref uint uOutput, ref uint uStatus)
        {
            uint o = 0, s = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { o = b.Output; s = b.RunMask; });
            if (nRtn == 0) { uOutput = o; uStatus = s; }
            return nRtn;
        }

        public static int FAS_SetOutput(byte nPortNo, byte iSlaveNo, uint uSetMask, uint uClearMask) { return FAS_SetIOOutput(nPortNo, iSlaveNo, uSetMask, uClearMask); }

        public static int FAS_SetTrigger<T>(byte nPortNo, byte iSlaveNo, byte uOutputNo, T trigger) where T : TriggerInfo
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                b.Trigger[uOutputNo & 31] = new TriggerInfo { wPeriod = trigger.wPeriod, wOnTime = trigger.wOnTime, wCount = trigger.wCount };
                b.TriggerCount[uOutputNo & 31] = trigger.wCount;
            });
        }

        public static int FAS_SetRunStop(byte nPortNo, byte iSlaveNo, uint uRunMask, uint uStopMask)
        {
            return Do(nPortNo, iSlaveNo, b => { b.RunMask = (b.RunMask | uRunMask) & ~uStopMask; });
        }

        public static int FAS_GetTriggerCount(byte nPortNo, byte iSlaveNo, byte uOutputNo, ref uint uCount)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.TriggerCount[uOutputNo & 31]; });
            if (nRtn == 0) uCount = v;
            return nRtn;
        }

        public static int FAS_GetIOLevel(byte nPortNo, byte iSlaveNo, ref uint uIOLevel)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.IOLevel; });
            if (nRtn == 0) uIOLevel = v;
            return nRtn;
        }

        public static int FAS_SetIOLevel(byte nPortNo, byte iSlaveNo, uint uIOLevel) { return Do(nPortNo, iSlaveNo, b => { b.IOLevel = uIOLevel; }); }
        public static int FAS_LoadIOLevel(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { b.IOLevel = b.IOLevelRom; }); }
        public static int FAS_SaveIOLevel(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, b => { b.IOLevelRom = b.IOLevel; }); }

        public static int FAS_GetInputFilter(byte nPortNo, byte iSlaveNo, ref ushort filter)
        {
            ushort v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.InputFilter; });
            if (nRtn == 0) filter = v;
            return nRtn;
        }

        public static int FAS_SetInputFilter(byte nPortNo, byte iSlaveNo, ushort filter) { return Do(nPortNo, iSlaveNo, b => { b.InputFilter = filter; }); }

        public static int FAS_GetIODirection(byte nPortNo, byte iSlaveNo, ref uint direction)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.IODirection; });
            if (nRtn == 0) direction = v;
            return nRtn;
        }

        public static int FAS_SetIODirection(byte nPortNo, byte iSlaveNo, uint direction) { return Do(nPortNo, iSlaveNo, b => { b.IODirection = direction; }); }

        // ---- configuration tables of the analog and counter boards (key: channel * 256 + item) ----
        private static int SetConfig(byte nPortNo, byte iSlaveNo, Func<SimBoard, Dictionary<int, int>> table, byte channel, int type, int value, ref int recv)
        {
            int r = value;
            int nRtn = Do(nPortNo, iSlaveNo, b => { table(b)[channel * 256 + type] = value; });
            if (nRtn == 0) recv = r;
            return nRtn;
        }

        private static int GetConfig(byte nPortNo, byte iSlaveNo, Func<SimBoard, Dictionary<int, int>> table, byte channel, int type, ref int value)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { table(b).TryGetValue(channel * 256 + type, out v); });
            if (nRtn == 0) value = v;
            return nRtn;
        }

        private static int CopyConfig(byte nPortNo, byte iSlaveNo, Func<SimBoard, Dictionary<int, int>> from, Func<SimBoard, Dictionary<int, int>> to)
        {
            return Do(nPortNo, iSlaveNo, b =>
            {
                var d = to(b);
                d.Clear();
                foreach (var kv in from(b)) d[kv.Key] = kv.Value;
            });
        }

        public static int FAS_SetADConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, int value, ref int recv) { return SetConfig(nPortNo, iSlaveNo, b => b.ADConfig, channel, type, value, ref recv); }
        public static int FAS_GetADConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, ref int value) { return GetConfig(nPortNo, iSlaveNo, b => b.ADConfig, channel, type, ref value); }
        public static int FAS_LoadADConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.ADConfigRom, b => b.ADConfig); }
        public static int FAS_SaveADConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.ADConfig, b => b.ADConfigRom); }

        public static int FAS_ReadADValue(byte nPortNo, byte iSlaveNo, byte channel, ref short value)
        {
            short v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogIn, b => { v = b.ADValue[channel & 15]; });
            if (nRtn == 0) value = v;
            return nRtn;
        }

        public static int FAS_ReadADAllValue<T>(byte nPortNo, byte iSlaveNo, byte offset, ref T buffer) where T : AdBuffer
        {
            T buf = buffer;
            return Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogIn, b => { for (int i = 0; i < 8 && offset + i < 16; i++) buf.Channel[i] = b.ADValue[offset + i]; });
        }

        /// <summary>Converted values are the raw counts scaled to +-10 V.</summary>
        public static int FAS_GetAllADResult<T>(byte nPortNo, byte iSlaveNo, ref T result) where T : AdResult
        {
            T r = result;
            return Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogIn, b =>
            {
                for (int i = 0; i < 16; i++) { r.Range[i] = (char)b.ADRange[i]; r.RawData[i] = b.ADValue[i]; r.Converted[i] = b.ADValue[i] * 10f / 32767f; }
            });
        }

        public static int FAS_GetADResult(byte nPortNo, byte iSlaveNo, byte channel, ref float result)
        {
            float v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogIn, b => { v = b.ADValue[channel & 15] * 10f / 32767f; });
            if (nRtn == 0) result = v;
            return nRtn;
        }

        public static int FAS_SetADRange(byte nPortNo, byte iSlaveNo, byte channel, byte range) { return Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogIn, b => { b.ADRange[channel & 15] = range; }); }

        public static int FAS_SetDACConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, int value, ref int recv) { return SetConfig(nPortNo, iSlaveNo, b => b.DACConfig, channel, type, value, ref recv); }
        public static int FAS_GetDACConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, ref int value) { return GetConfig(nPortNo, iSlaveNo, b => b.DACConfig, channel, type, ref value); }
        public static int FAS_LoadDACConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.DACConfigRom, b => b.DACConfig); }
        public static int FAS_SaveDACConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.DACConfig, b => b.DACConfigRom); }

        public static int FAS_SetDACValue(byte nPortNo, byte iSlaveNo, byte channel, int bEnable, int value)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogOut, b => { b.DACEnable[channel & 15] = bEnable != 0; b.DACValue[channel & 15] = value; });
        }

        public static int FAS_GetDACValue(byte nPortNo, byte iSlaveNo, byte channel, ref int bEnable, ref int value)
        {
            int e = 0, v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.IOAnalogOut, b => { e = b.DACEnable[channel & 15] ? 1 : 0; v = b.DACValue[channel & 15]; });
            if (nRtn == 0) { bEnable = e; value = v; }
            return nRtn;
        }

        /// <summary>
        /// Counter commands: 0-3 enable the channel or its latches (data nonzero) in the status
        /// word (channel 2's bits 16 above channel 1's), 4 clears all of the channel's values, 5 its
        /// count, 6 the latch that data names (1 A, 2 B, 3 Z).
        /// </summary>
        public static int FAS_CounterCommand(byte nPortNo, byte iSlaveNo, byte channel, int cmd, int data)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.IOCounter, b =>
            {
                if (channel > 3 || cmd > 6) return (int)RETURN_CODE.FMP_DATAERROR;
                if (cmd < 4)
                {
                    uint bit = 1u << (channel * 16 + cmd);
                    b.CounterStatus = data != 0 ? b.CounterStatus | bit : b.CounterStatus & ~bit;
                }
                for (int i = 0; i < 4; i++)
                    if (cmd == 4 || (cmd == 5 && i == 0) || (cmd == 6 && i == data)) b.Counter[channel, i] = 0;
                return 0;
            });
        }

        public static int FAS_GetCounterValue(byte nPortNo, byte iSlaveNo, byte channel, int type, ref int value)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.IOCounter, b => { if (channel > 3 || type > 3) return (int)RETURN_CODE.FMP_DATAERROR; v = b.Counter[channel, type]; return 0; });
            if (nRtn == 0) value = v;
            return nRtn;
        }

        public static int FAS_GetCounterStatus(byte nPortNo, byte iSlaveNo, ref uint dwStatus)
        {
            uint v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.IOCounter, b => { v = b.CounterStatus; });
            if (nRtn == 0) dwStatus = v;
            return nRtn;
        }

        public static int FAS_SetCounterTrigger(byte nPortNo, byte iSlaveNo, byte channel, int bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt)
        {
            uint bit = 0x100u << (channel * 16);
            return Do(nPortNo, iSlaveNo, SimBoardKind.IOCounter, b => { if (bStartTrigger != 0) b.CounterStatus |= bit; else b.CounterStatus &= ~bit; });
        }

        public static int FAS_SetCounterConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, int value, ref int recv) { return SetConfig(nPortNo, iSlaveNo, b => b.CounterConfig, channel, type, value, ref recv); }
        public static int FAS_GetCounterConfig(byte nPortNo, byte iSlaveNo, byte channel, int type, ref int value) { return GetConfig(nPortNo, iSlaveNo, b => b.CounterConfig, channel, type, ref value); }
        public static int FAS_LoadCounterConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.CounterConfigRom, b => b.CounterConfig); }
        public static int FAS_SaveCounterConfig(byte nPortNo, byte iSlaveNo) { return CopyConfig(nPortNo, iSlaveNo, b => b.CounterConfig, b => b.CounterConfigRom); }

        // ---- speed drive ----
        public static int FAS_SPEEDGetStatus(byte nPortNo, byte iSlaveNo, ref uint dwInput, ref uint dwOutput, ref uint dwNET)
        {
            uint i = 0, o = 0, n = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { i = b.Input; o = b.SpeedOutput; n = b.AxisStatus; });
            if (nRtn == 0) { dwInput = i; dwOutput = o; dwNET = n; }
            return nRtn;
        }

        public static int FAS_SPEEDSetOutput(byte nPortNo, byte iSlaveNo, uint dwIOSETMask, uint dwIOCLRMask)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { b.SpeedOutput = (b.SpeedOutput | dwIOSETMask) & ~dwIOCLRMask; });
        }

        public static int FAS_SPEEDGetSpeed(byte nPortNo, byte iSlaveNo, ref int nSpeed)
        {
            int v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { v = b.Velocity; });
            if (nRtn == 0) nSpeed = v;
            return nRtn;
        }

        public static int FAS_SPEEDGetOperationNo(byte nPortNo, byte iSlaveNo, ref byte nOpNo)
        {
            byte v = 0;
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { v = b.OpNo; });
            if (nRtn == 0) nOpNo = v;
            return nRtn;
        }

        /// <summary>Runs the drive at a speed (0 stops it); bForward 0 turns backward.</summary>
        public static int FAS_SPEEDMoveVelocity(byte nPortNo, byte iSlaveNo, ushort uSpeed, int bForward, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b =>
            {
                b.Velocity = (bForward != 0 ? 1 : -1) * uSpeed;
                b.AxisStatus = (b.AxisStatus & ~SimBoard.AX_EMGSTOP) | SimBoard.AX_SERVOON;
            });
        }

        public static int FAS_SPEEDSetOperationData(byte nPortNo, byte iSlaveNo, byte nOpNo, ushort uSpeed, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b =>
            {
                if (nOpNo >= 16) return (int)RETURN_CODE.FMP_DATAERROR;
                b.OpData[nOpNo, 0] = uSpeed; b.OpData[nOpNo, 1] = uAccTime; b.OpData[nOpNo, 2] = uDecTime; b.OpData[nOpNo, 3] = uTorqueLimit;
                return 0;
            });
        }

        public static int FAS_SPEEDGetOperationData(byte nPortNo, byte iSlaveNo, byte nOpNo, ref ushort uSpeed, ref ushort uAccTime, ref ushort uDecTime, ref ushort uTorqueLimit)
        {
            ushort[] v = new ushort[4];
            int nRtn = Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b =>
            {
                if (nOpNo >= 16) return (int)RETURN_CODE.FMP_DATAERROR;
                for (int i = 0; i < 4; i++) v[i] = b.OpData[nOpNo, i];
                return 0;
            });
            if (nRtn == 0) { uSpeed = v[0]; uAccTime = v[1]; uDecTime = v[2]; uTorqueLimit = v[3]; }
            return nRtn;
        }

        public static int FAS_SPEEDRunOperationData(byte nPortNo, byte iSlaveNo, byte nOpNo, int bForward)
        {
            return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b =>
            {
                if (nOpNo >= 16) return (int)RETURN_CODE.FMP_DATAERROR;
                b.OpNo = nOpNo;
                b.Velocity = (bForward != 0 ? 1 : -1) * b.OpData[nOpNo, 0];
                return 0;
            });
        }

        public static int FAS_SPEEDLoadOperationData(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { Array.Copy(b.OpDataRom, b.OpData, b.OpData.Length); }); }
        public static int FAS_SPEEDSaveOperationData(byte nPortNo, byte iSlaveNo) { return Do(nPortNo, iSlaveNo, SimBoardKind.Speed, b => { Array.Copy(b.OpData, b.OpDataRom, b.OpData.Length); }); }

        /// <summary>Alarm history entry: code, with the speed at the time; index past the end fails.</summary>
        public static int FAS_SPEEDGetAlarmLog(byte nPortNo, byte iSlaveNo, byte nIndex, ref uint dwAlarmCode, ref uint dwTime, ref uint dwCmdSpd, ref uint dwActSpd, ref uint dwLoad, ref uint dwTemp, ref uint dwVDC)
        {
            uint code = 0, temp = 0, vdc = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b =>
            {
                if (nIndex >= b.AlarmLog.Count) return (int)RETURN_CODE.FMP_DATAERROR;
                code = b.AlarmLog[nIndex]; temp = b.Temperature; vdc = b.InputVoltage;
                return 0;
            });
            // Time, commanded and actual speed, and load always come back as 0 in this stub,
            // rather than values recorded with the alarm.
            if (nRtn == 0) { dwAlarmCode = code; dwTime = 0; dwCmdSpd = 0; dwActSpd = 0; dwLoad = 0; dwTemp = temp; dwVDC = vdc; }
            return nRtn;
        }

        public static int FAS_GetTempVolt(byte nPortNo, byte iSlaveNo, ref ushort nInputVoltage, ref ushort nTemperature)
        {
            ushort v = 0, t = 0;
            int nRtn = Do(nPortNo, iSlaveNo, b => { v = b.InputVoltage; t = b.Temperature; });
            if (nRtn == 0) { nInputVoltage = v; nTemperature = t; }
            return nRtn;
        }
    }

    /// <summary>Stand-in for the Modbus RTU library.</summary>
    public class EziMOTIONModbusLib : EziMOTIONLibBase
    {
        public enum BAUDRATE { SER_9600 = 0, SER_19200, SER_38400, SER_57600, SER_115200 }
        public class ITEM_NODE : ItemNode { }
        public class DRIVE_INFO : DriveInfo { }
    }

    /// <summary>Stand-in for the RS485 library.</summary>
    public class EziMOTIONPlusRLib : EziMOTIONLibBase
    {
        public class ITEM_NODE : ItemNode { }
        public class DRIVE_INFO : DriveInfo { }
        public class TRIGGER_INFO : TriggerInfo { }
        public class AD_RESULT : AdResult { }
        public class AD_BUFFER : AdBuffer { }
    }

    /// <summary>Stand-in for the Ethernet library.</summary>
    public class EziMOTIONPlusELib : EziMOTIONLibBase
    {
        // The GUI's ports; reading either starts the boards' answering sockets (SimNetwork).
        public static readonly int TCP_PORT_NO_GUI = 2001;
        public static readonly int UDP_PORT_NO_GUI = 3001;

        static EziMOTIONPlusELib()
        {
            SimNetwork.Start(TCP_PORT_NO_GUI, UDP_PORT_NO_GUI);
        }

        public class ITEM_NODE : ItemNode { }
        public class DRIVE_INFO : DriveInfo { }
        public class TRIGGER_INFO : TriggerInfo { }
        public class AD_RESULT : AdResult { }
        public class AD_BUFFER : AdBuffer { }
    }
}
