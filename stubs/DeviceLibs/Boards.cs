/*
 * STAND-IN for the boards that the vendor's device libraries (EziMOTIONModbusLib, EziMOTIONPlusRLib,
 * EziMOTIONPlusELib) talk to. No real drive or I/O board is reached: each board is simulated here
 * with its parameters (RAM and ROM), position table, I/O and assign maps, status and position,
 * alarm history, operation data, analog and counter channels and Ethernet address.
 * Which boards exist comes from DeviceBoards.ini (beside this assembly, or the file named by the
 * DEVICELIBS_BOARDS environment variable). Written from the calls the repository makes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace PELRELIX
{
    /// <summary>The kinds of board the settings file can name.</summary>
    public enum SimBoardKind { Motion, Speed, IODigital, IOAnalogIn, IOAnalogOut, IOCounter }

    /// <summary>One simulated board.</summary>
    public class SimBoard
    {
        // Axis status bits of the simulated motion drive.
        public const uint AX_ERRORALL = 0x00000001, AX_EMGSTOP = 0x00000040, AX_ORIGINRETOK = 0x00020000,
                          AX_SERVOON = 0x00100000, AX_MOTIONING = 0x08000000, AX_INPOSITION = 0x00080000, AX_PTSTOPPED = 0x00400000;

        public string Name = "";
        public SimBoardKind Kind;
        public byte Port, Slave;          // serial address (RS485 / Modbus), port 0 = none
        public IPAddress IP;               // Ethernet address on this machine, null = none
        public ushort DriveType;
        public int Protocol = 1;
        public string Version = "";
        public int[] VersionNo = new int[4];
        public ushort MotorType;
        public string MotorName = "";
        public ushort InPins = 16, OutPins = 16, PTNum = 256;
        public byte FirmwareType;

        public readonly int[] Param = new int[256];
        public readonly int[] RomParam = new int[256];
        public readonly Dictionary<int, int> Drive2Param = new Dictionary<int, int>();
        public ItemNode[] PT, PTRom;

        public uint Input, Output, AxisStatus;
        public int CmdPos, ActPos;
        public int Velocity;               // signed jog speed, 0 when stopped
        public ushort PTNo;
        public byte AlarmType;
        public readonly List<byte> AlarmLog = new List<byte>();
        public readonly List<byte> WarningLog = new List<byte>();
        public readonly uint[] InMap = new uint[32], OutMap = new uint[32], InMapRom = new uint[32], OutMapRom = new uint[32];
        public readonly byte[] InLevel = new byte[32], OutLevel = new byte[32], InLevelRom = new byte[32], OutLevelRom = new byte[32];
        public byte PushStatus, TriggerStatus;
        private DateTime m_lastTick = DateTime.Now;

        // I/O gate
        public uint Latch, IOLevel, IOLevelRom, IODirection, RunMask;
        public ushort InputFilter;
        public readonly uint[] LatchCount = new uint[32];
        public readonly uint[] TriggerCount = new uint[32];
        public readonly TriggerInfo[] Trigger = new TriggerInfo[32];   // each output's trigger as last set
        // analog in / out
        public readonly short[] ADValue = new short[16];
        public readonly byte[] ADRange = new byte[16];
        public readonly Dictionary<int, int> ADConfig = new Dictionary<int, int>(), ADConfigRom = new Dictionary<int, int>();
        public readonly int[] DACValue = new int[16];
        public readonly bool[] DACEnable = new bool[16];
        public readonly Dictionary<int, int> DACConfig = new Dictionary<int, int>(), DACConfigRom = new Dictionary<int, int>();
        // counter
        public readonly int[,] Counter = new int[4, 4];
        public uint CounterStatus;
        public readonly Dictionary<int, int> CounterConfig = new Dictionary<int, int>(), CounterConfigRom = new Dictionary<int, int>();
        // speed drive
        public readonly ushort[,] OpData = new ushort[16, 4], OpDataRom = new ushort[16, 4];
        public byte OpNo;
        public uint SpeedOutput;
        public ushort Temperature = 35, InputVoltage = 240;
        // Ethernet settings
        public uint EthIP, EthSubnet, EthGateway;

        public SimBoard(SimBoardKind kind)
        {
            Kind = kind;
            PT = NewTable(); PTRom = NewTable();
        }

        private ItemNode[] NewTable()
        {
            var t = new ItemNode[PTNum];
            for (int i = 0; i < t.Length; i++) t[i] = new ItemNode();
            return t;
        }

        public void ResizeTable() { PT = NewTable(); PTRom = NewTable(); }

        /// <summary>Advances a jogging axis by the time gone since the last look.</summary>
        public void Tick()
        {
            DateTime now = DateTime.Now;
            double dt = (now - m_lastTick).TotalSeconds;
            m_lastTick = now;
            if (Velocity != 0)
            {
                CmdPos += (int)(Velocity * dt);
                ActPos = CmdPos;
            }
            // moves end at once, so no table runs; a stopped axis with the servo on is in position
            AxisStatus = (AxisStatus & ~(AX_MOTIONING | AX_INPOSITION)) | AX_PTSTOPPED
                | (Velocity != 0 ? AX_MOTIONING : ServoOn ? AX_INPOSITION : 0);
            if (AlarmType != 0) AxisStatus |= AX_ERRORALL; else AxisStatus &= ~AX_ERRORALL;
        }

        public bool ServoOn { get { return (AxisStatus & AX_SERVOON) != 0; } }
    }

    /// <summary>All fields of one position-table row; each library's ITEM_NODE derives from it.</summary>
    public class ItemNode
    {
        public ushort wCommand, wAccelTime, wDecelTime, wWaitTime, wContinuous, bCheckInpos;
        public ushort wBranch, wCond_branch0, wCond_branch1, wCond_branch2, wLoopCount, wBranchAfterLoop;
        public ushort wLoopCountCLR, wPTSet, wTriggerOnTime, wPushRatio, wPushMode;
        public int lPosition, lTriggerPos, lPushPosition;
        public uint dwStartSpd, dwMoveSpd, dwPushSpeed;

        /// <summary>An empty row: no command (65535) and no branches.</summary>
        public ItemNode()
        {
            wCommand = wBranch = wCond_branch0 = wCond_branch1 = wCond_branch2 = wBranchAfterLoop = wLoopCountCLR = 0xFFFF;
        }

        public void CopyFrom(ItemNode o)
        {
            foreach (var f in typeof(ItemNode).GetFields())
                f.SetValue(this, f.GetValue(o));
        }

        /// <summary>Word offsets as FAS_PosTableReadOneItem numbers them (declaration order).</summary>
        internal static System.Reflection.FieldInfo Field(ushort offset)
        {
            string[] order = { "lPosition", "dwStartSpd", "dwMoveSpd", "wAccelTime", "wDecelTime", "wCommand", "wWaitTime",
                "wContinuous", "wBranch", "wCond_branch0", "wCond_branch1", "wCond_branch2", "wLoopCount", "wBranchAfterLoop",
                "wPTSet", "wLoopCountCLR", "bCheckInpos", "lTriggerPos", "wTriggerOnTime", "wPushRatio", "dwPushSpeed",
                "lPushPosition", "wPushMode" };
            return offset < order.Length ? typeof(ItemNode).GetField(order[offset]) : null;
        }
    }

    /// <summary>Drive information returned by FAS_GetSlaveInfoEx; each library's DRIVE_INFO derives from it.</summary>
    public class DriveInfo
    {
        public int nVersionNo0, nVersionNo1, nVersionNo2, nVersionNo3;
        public string sVersion = "";
        public ushort nDriveType, nMotorType, nInPinNo, nOutPinNo, nPTNum;
        public string sMotorInfo = "";
        public byte nFirmwareType;
        public int nProtocol;
    }

    /// <summary>
    /// The set of boards, read once from the settings file. The file holds one [section] per board:
    /// Kind=motion|speed|io-digital|io-analogin|io-analogout|io-counter, Serial=port,slave,
    /// IP=127.0.0.x, Type=drive type number, Protocol=RS485 protocol version (1), Version=version text "Name(V1.2.3.4)", Motor=number,name,
    /// InPins, OutPins, PTNum, AlarmLog=codes of the alarm history (e.g. 1,5), Drive2=addr:value,... drive2 parameters.
    /// </summary>
    public static class SimBoards
    {
        private static List<SimBoard> s_boards;
        private static readonly object s_lock = new object();

        public static string SettingsFile
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("DEVICELIBS_BOARDS");
                if (!string.IsNullOrEmpty(env)) return env;
                // beside this assembly where it was built to, even when a test runner runs a shadow copy
                string dir = Path.GetDirectoryName(new Uri(typeof(SimBoards).Assembly.CodeBase).LocalPath);
                string file = Path.Combine(dir, "DeviceBoards.ini");
                return File.Exists(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceBoards.ini");
            }
        }

        public static List<SimBoard> All
        {
            get
            {
                lock (s_lock)
                {
                    if (s_boards == null) s_boards = Load(SettingsFile);
                    return s_boards;
                }
            }
        }

        /// <summary>Forgets the boards so the next call reads the settings file again.</summary>
        public static void Reload() { lock (s_lock) s_boards = null; }

        public static SimBoard Find(byte port, byte slave)
        {
            return All.FirstOrDefault(b => b.Port != 0 && b.Port == port && b.Slave == slave);
        }

        public static SimBoard Find(IPAddress ip)
        {
            return All.FirstOrDefault(b => b.IP != null && b.IP.Equals(ip));
        }

        public static List<SimBoard> Load(string file)
        {
            var list = new List<SimBoard>();
            if (!File.Exists(file)) return list;
            Dictionary<string, string> keys = null;
            foreach (string raw in File.ReadAllLines(file).Concat(new[] { "[]" }))
            {
                string line = raw.Split(';')[0].Trim();
                if (line.StartsWith("["))
                {
                    if (keys != null) list.Add(Create(keys));
                    keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { "Name", line.Trim('[', ']') } };
                }
                else if (keys != null && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    keys[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
            return list;
        }

        private static SimBoard Create(Dictionary<string, string> k)
        {
            string v;
            SimBoardKind kind;
            switch (k.TryGetValue("Kind", out v) ? v.ToLowerInvariant() : "motion")
            {
                case "speed": kind = SimBoardKind.Speed; break;
                case "io-digital": kind = SimBoardKind.IODigital; break;
                case "io-analogin": kind = SimBoardKind.IOAnalogIn; break;
                case "io-analogout": kind = SimBoardKind.IOAnalogOut; break;
                case "io-counter": kind = SimBoardKind.IOCounter; break;
                default: kind = SimBoardKind.Motion; break;
            }
            var b = new SimBoard(kind) { Name = k["Name"] };
            if (k.TryGetValue("Serial", out v))
            {
                string[] p = v.Split(',');
                b.Port = byte.Parse(p[0].Trim());
                b.Slave = byte.Parse(p[1].Trim());
            }
            if (k.TryGetValue("IP", out v)) b.IP = IPAddress.Parse(v);
            if (k.TryGetValue("Type", out v)) b.DriveType = ushort.Parse(v);
            if (k.TryGetValue("Protocol", out v)) b.Protocol = int.Parse(v);
            if (k.TryGetValue("Version", out v))
            {
                b.Version = v;
                int s = v.IndexOf("(V"), e = v.LastIndexOf(')');
                if (s >= 0 && e > s)
                {
                    string[] parts = v.Substring(s + 2, e - s - 2).Split('.');
                    for (int i = 0; i < 4 && i < parts.Length; i++) int.TryParse(parts[i], out b.VersionNo[i]);
                }
            }
            if (k.TryGetValue("Motor", out v))
            {
                string[] p = v.Split(',');
                b.MotorType = ushort.Parse(p[0].Trim());
                b.MotorName = p.Length > 1 ? p[1].Trim() : "";
            }
            if (k.TryGetValue("InPins", out v)) b.InPins = ushort.Parse(v);
            if (k.TryGetValue("OutPins", out v)) b.OutPins = ushort.Parse(v);
            if (k.TryGetValue("PTNum", out v)) { b.PTNum = ushort.Parse(v); b.ResizeTable(); }
            if (k.TryGetValue("AlarmLog", out v))
                foreach (string code in v.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) b.AlarmLog.Add(byte.Parse(code.Trim()));
            if (k.TryGetValue("Drive2", out v))
                foreach (string[] p in v.Split(',').Select(s => s.Split(':'))) b.Drive2Param[int.Parse(p[0])] = int.Parse(p[1]);
            if (b.IP != null)
            {
                b.EthIP = BitConverter.ToUInt32(b.IP.GetAddressBytes(), 0);
                b.EthSubnet = BitConverter.ToUInt32(new byte[] { 255, 0, 0, 0 }, 0);
                b.EthGateway = BitConverter.ToUInt32(new byte[] { 127, 0, 0, 1 }, 0);
            }
            return b;
        }
    }
}

namespace PELRELIX
{
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// Lets each board with an IP address answer at it as a board on the network does: a TCP
    /// listener that accepts (and closes) connections, and a UDP socket that answers a frame
    /// [170, length, sync, axis, frame type, data...] with the same header and the board's drive
    /// type as data. A port already taken (another process serves it) is left alone.
    /// </summary>
    public static class SimNetwork
    {
        private static bool s_started;

        public static void Start(int tcpPort, int udpPort)
        {
            lock (typeof(SimNetwork))
            {
                if (s_started) return;
                s_started = true;
            }
            foreach (SimBoard b in SimBoards.All)
            {
                if (b.IP == null) continue;
                SimBoard board = b;
                try
                {
                    var tcp = new TcpListener(board.IP, tcpPort);
                    tcp.Start();
                    Run(() => { while (true) tcp.AcceptTcpClient().Close(); });
                }
                catch (SocketException) { }
                try
                {
                    var udp = new UdpClient(new IPEndPoint(board.IP, udpPort));
                    Run(() =>
                    {
                        while (true)
                        {
                            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                            byte[] req = udp.Receive(ref from);
                            if (req.Length < 5 || req[0] != 170) continue;
                            byte[] reply = { 170, 5, req[2], req[3], req[4], (byte)board.DriveType, (byte)(board.DriveType >> 8) };
                            udp.Send(reply, reply.Length, from);
                        }
                    });
                }
                catch (SocketException) { }
            }
        }

        private static void Run(ThreadStart loop)
        {
            new Thread(() => { try { loop(); } catch (Exception) { } }) { IsBackground = true, Name = "SimNetwork" }.Start();
        }
    }
}
