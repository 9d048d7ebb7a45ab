/*
 * Wraps one drive on a Modbus serial port behind the ICommand interface, so callers can drive it
 * like any other command target. Each Cmd method passes the stored port and slave number to a
 * static library call, turns the return code into a bool and usually logs the call through
 * _LogMsg, which also keeps LastErrorCode and LastErrorFunction. Instances come from Attach, which
 * opens the port and attaches the slave before constructing, or from the public constructor, which
 * builds a virtual target with no connection. RequestSlaveInfo and RequestMotorInfo fill the
 * cached drive properties such as type, version, pin counts and motor name, and what
 * RequestMotorInfo reads depends on whether RequestSlaveInfo has run first. ChangeTargetID is the
 * only place that changes the slave number after construction, CmdSetIDValue reaches it, and it
 * rebuilds the target id and display strings at the same time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NLog;
using NetworkModule;
using PELRELIX;
namespace NetworkModule
{

    /// <summary>
    /// Adapter that implements ICommand on top of the Ezi-MOTION Modbus library for one drive,
    /// addressed by serial port and slave number. Library calls mostly return 0 on success.
    /// FAS_OpenPort, FAS_AttachSlave, FAS_IsSlaveExist and FAS_SetLogPath are the exceptions and
    /// return nonzero on success, so check each call's sense before changing a condition. Many
    /// ICommand members have no Modbus counterpart here: they return a fixed value and leave out
    /// parameters at defaults.
    /// </summary>
    public class CommandModbus : PELRELIX.EziMOTIONModbusLib, ICommand
    {
        /// <summary>
        /// One static NLog logger shared by every instance and by the static Attach and Close. Both
        /// _LogMsg and the direct Debug, Info and Error calls write through it.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Readonly, so the port is fixed for the object's life. ChangeTargetID keeps this port and
        /// only swaps the slave on it.
        /// </summary>
        private readonly byte m_nPortNo;
        /// <summary>
        /// Slave number passed to every library call. After construction, only ChangeTargetID
        /// assigns it, and only once the new slave has been attached.
        /// </summary>
        private byte m_iSlaveNo;
        /// <summary>
        /// Holds the rate given to Attach, or the rate picked from the index in CmdSetIDValue. In
        /// this class it is only reported through Baudrate and is never sent to the library again.
        /// </summary>
        protected uint m_Baudrate;
        /// <summary>
        /// Nonzero only after an Error-level _LogMsg call. The next _LogMsg at any other level
        /// resets it to 0, and methods that bypass _LogMsg leave it as it is.
        /// </summary>
        private int m_nLastErrorCode = 0;

        /// <summary>
        /// Returned unchanged by NetworkType. NETWORK_NAME is the matching text returned by
        /// NetworkName.
        /// </summary>
        public const int NETWORK_TYPE = 3;
        public const string NETWORK_NAME = "MODBUS";

        /// <summary>
        /// Only Attach creates real instances, and it does so after the port is open and the slave
        /// is attached.
        /// </summary>
        protected CommandModbus(byte nPortNo, uint uBaudate, byte iSlaveNo)
        {
            m_nPortNo = nPortNo;
            m_iSlaveNo = iSlaveNo;
            m_Baudrate = uBaudate;
            // m_bVirtual is readonly, so whether an instance is virtual is settled here and
            // IsVirtual never changes afterwards.
            m_bVirtual = false;

            // The id is packed the same way as in ChangeTargetID, so for a real drive TargetID
            // always equals ToTargetID(PortNo, SlaveNo).
            m_targetidval = ToTargetID(m_nPortNo, m_iSlaveNo);
            // The normal and full strings share one text. For example, port 3 and slave 5 give
            // "Port 3 Slave No 5", and the line below gives the short form "P3 S5".
            m_targetid_string = m_targetid_fullstring = string.Format("Port {0} Slave No {1}", m_nPortNo, m_iSlaveNo);
            m_targetid_shortstring = string.Format("P{0} S{1}", m_nPortNo, m_iSlaveNo);
        }

        /// <summary>
        /// A virtual instance uses port 0 and slave 0. Methods that reach the library are still
        /// sent to that address.
        /// </summary>
        public CommandModbus(string virtualname)
        {
            // A virtual instance reports 0 for PortNo, SlaveNo and DeviceID, and 0 for Baudrate as
            // well.
            m_nPortNo = 0;
            m_iSlaveNo = 0;
            m_Baudrate = 0;
            m_bVirtual = true;

            // A virtual target has no port or slave, so its id comes from the name's hash instead
            // of ToTargetID. ParseSlaveNo on this id does not recover a slave number.
            m_targetidval = new TARGET_ID((uint)virtualname.GetHashCode());
            // The normal and short strings keep only the file-name part of virtualname. For
            // example, a name given as a folder path ending in axis1.cfg shows as "axis1.cfg".
            m_targetid_string = m_targetid_shortstring = System.IO.Path.GetFileName(virtualname);
            // The full string keeps virtualname exactly as passed, path included. Two names whose
            // string hashes are equal get the same TargetID even though these strings differ.
            m_targetid_fullstring = virtualname;
        }

        // properties
        public byte PortNo { get { return m_nPortNo; } }
        /// <summary>
        /// This value changes after ChangeTargetID or a successful CmdSetIDValue, so a value read
        /// earlier may be out of date after either call.
        /// </summary>
        public byte SlaveNo { get { return m_iSlaveNo; } }
        /// <summary>
        /// Only as current as the last Attach, or the last CmdSetIDValue whose index matched one of
        /// its five known rates.
        /// </summary>
        public uint Baudrate { get { return m_Baudrate; } }
        /// <summary>
        /// DeviceID is the slave number itself, so it follows ChangeTargetID exactly like SlaveNo.
        /// </summary>
        public int DeviceID { get { return m_iSlaveNo; } }

        // ID
        public static TARGET_ID ToTargetID(byte nPortNo, byte iSlaveNo)
        {
            // Packs the port into the high byte and the slave into the low byte. For example, port
            // 3 and slave 5 give 0x0305 (773). ParseSlaveNo relies on the slave being the low
            // byte.
            return (TARGET_ID)(((uint)nPortNo << 8) + iSlaveNo);
        }
        /// <summary>
        /// Although it is an instance method, it reads no instance state, so it works on any
        /// TARGET_ID and not only on this object's own id.
        /// </summary>
        public byte ParseSlaveNo(TARGET_ID target)
        {
            // Keeps only the low byte, which is the slave number in ids built by ToTargetID. For a
            // virtual target's hash id, the result is just whatever the hash's low byte happens to
            // be.
            return (byte)(uint)target;
        }
        /// <summary>
        /// Returns false and changes nothing when the new slave number cannot be attached. A true
        /// result only reports that the attach worked, because the detach result below is not read.
        /// </summary>
        public bool ChangeTargetID(byte iNewSlaveNo)
        {
            // Asking for the current slave number succeeds at once, with no bus traffic and no
            // detach.
            if (iNewSlaveNo == m_iSlaveNo)
                return true;

            // The new slave is attached before the old one is detached. If the attach fails, the
            // current slave stays attached and every id field keeps its old value.
            if (0 != FAS_AttachSlave(m_nPortNo, iNewSlaveNo))
            {
                // Written with the logger directly rather than through _LogMsg, so a successful
                // swap neither sets nor clears LastErrorCode.
                logger.Info("FAS_AttachSlave({0}, {1})", m_nPortNo, iNewSlaveNo);

                // Because the detach runs after the new attach, some slave is attached on the port
                // at every step of the swap.
                FAS_DetachSlave(m_nPortNo, m_iSlaveNo);
                logger.Info("FAS_DetachSlave({0}, {1})", m_nPortNo, m_iSlaveNo);

                // The slave number and all three id strings are rebuilt together, so TargetID and
                // the display strings always describe the same slave.
                m_iSlaveNo = iNewSlaveNo;
                m_targetidval = ToTargetID(m_nPortNo, m_iSlaveNo);
                m_targetid_string = m_targetid_fullstring = string.Format("Port {0} Slave No {1}", m_nPortNo, m_iSlaveNo);
                m_targetid_shortstring = string.Format("P{0} S{1}", m_nPortNo, m_iSlaveNo);

                return true;
            }

            // A failed attach is also logged directly, so LastErrorCode and LastErrorFunction do
            // not record it. Callers learn of the failure only from the false result.
            logger.Error("FAS_AttachSlave({0}, {1}) was failed", m_nPortNo, iNewSlaveNo);

            return false;
        }

        // error
        private string m_sLastErrorFunction = "";
        /// <summary>
        /// Text of the last call logged at Error level, with its arguments filled in but without
        /// the return-code suffix. It starts empty and is never cleared, only overwritten by the
        /// next Error.
        /// </summary>
        public string LastErrorFunction
        {
            get { return m_sLastErrorFunction; }
        }
        /// <summary>
        /// Return code of the last Error-level _LogMsg call, or 0 if the most recent _LogMsg call
        /// used another level. For example, a successful CmdServoEnable after a failed one resets
        /// it to 0.
        /// </summary>
        public int LastErrorCode
        {
            get { return m_nLastErrorCode; }
        }
        /// <summary>
        /// Central logger for library results. Every caller's choice of level decides whether
        /// LastErrorCode is set or cleared.
        /// </summary>
        protected void _LogMsg(LogLevel loglevel, int nRtn, string funcmsg, params object[] args)
        {
            // The placeholders in funcmsg are filled from args first. This formatted text, not the
            // final log line with the code suffix, is what LastErrorFunction keeps.
            string outputmsg = string.Format(funcmsg, args);
            // The return code is appended in hex with at least two digits. For example,
            // "FAS_ServoEnable(1, 2, 1)" with nRtn 5 is logged as "FAS_ServoEnable(1, 2, 1)
            // :return 0x05".
            string logmsg = string.Concat(outputmsg, string.Format(" :return 0x{0:X2}", nRtn));

            // NLog decides by its own configuration whether the line is actually written. The
            // error fields below are updated either way, even when the line is filtered out.
            logger.Log(loglevel, logmsg);

            // Only Error-level messages record the function text and code. Any other level clears
            // LastErrorCode but leaves LastErrorFunction as it was, so read the two together only
            // right after a failure.
            if (LogLevel.Error == loglevel)
            {
                m_sLastErrorFunction = outputmsg;
                m_nLastErrorCode = nRtn;
            }
            else
            {
                m_nLastErrorCode = 0;
            }
        }

        // create / close
        public static CommandModbus Attach(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            // Stays null if either the port open or the slave attach fails, so null is the only
            // failure signal a caller gets from Attach.
            CommandModbus modbus = null;
            // For this call, nonzero means the port opened.
            if (0 != FAS_OpenPort(nPortNo, uBaudrate))
            {
                // The result is logged at Debug with a true or false flag instead of through
                // _LogMsg, because _LogMsg is an instance method and no instance exists yet.
                logger.Debug("FAS_OpenPort({0}, {1}) :return {2}", nPortNo, uBaudrate, true);

                // If this attach fails, Attach returns null but leaves the port opened above still
                // open. Close(nPortNo) is the method in this class that closes a port.
                int nRtn = FAS_AttachSlave(nPortNo, iSlaveNo);
                logger.Debug("FAS_AttachSlave({0}, {1}) :return {2}", nPortNo, iSlaveNo, nRtn != 0);

                // Like FAS_OpenPort, the attach call reports success with a nonzero value.
                if (nRtn != 0)
                    modbus = new CommandModbus(nPortNo, uBaudrate, iSlaveNo);
            }
            else
                logger.Debug("FAS_OpenPort({0}, {1}) :return {2}", nPortNo, uBaudrate, false);
            return modbus;
        }

        /// <summary>
        /// Closes the whole port, which affects every slave attached on it, not just one instance.
        /// </summary>
        public static void Close(byte nPortNo)
        {
            // The library call's result is not read, so the Debug line is written whether or not
            // the port was open.
            FAS_Close(nPortNo);
            logger.Debug("FAS_Close({0})", nPortNo);
        }


        // ========== NEW INTERFACE ========== //

        public int NetworkType
        {
            get { return NETWORK_TYPE; }
        }

        public string NetworkName
        {
            get { return NETWORK_NAME; }
        }

        // Target ID
        protected TARGET_ID m_targetidval = (TARGET_ID)0;
        /// <summary>
        /// For a real drive, TargetIDString and TargetIDFullString always hold the same text. For a
        /// virtual target, TargetIDString holds only the file name and the full string keeps the
        /// whole name.
        /// </summary>
        protected string m_targetid_string = "";
        protected string m_targetid_fullstring = "";
        protected string m_targetid_shortstring = "";

        public TARGET_ID TargetID
        {
            get { return m_targetidval; }
        }
        public string TargetIDString
        {
            get { return m_targetid_string; }
        }
        public string TargetIDFullString
        {
            get { return m_targetid_fullstring; }
        }
        public string TargetIDShortString
        {
            get { return m_targetid_shortstring; }
        }

        // 연결 과정에서 확인 가능한 Drive 정보
        // include at CmdGetSlaveInfo
        private ushort m_nType = 0;
        /// <summary>
        /// Drive type from the last successful RequestSlaveInfo, or 0 until then. CmdGetSlaveInfo
        /// reads a type too but hands it out only through its out parameter and leaves this field
        /// alone.
        /// </summary>
        public ushort Type
        {
            get { return m_nType; }
        }
        /// <summary>
        /// Fixed at 1. Nothing is read from the drive.
        /// </summary>
        public int ProtocolVer
        {
            get { return 1; } // version 1
        }

        // include at CmdGetMotorInfo
        private ushort m_nMotorType = 0;
        private string m_sMotorName = "";
        /// <summary>
        /// Set only by RequestMotorInfo. CmdGetMotorInfo reads the same register but returns its
        /// value through an out parameter and does not touch this field.
        /// </summary>
        public ushort MotorType
        {
            get { return m_nMotorType; }
        }
        public string MotorName
        {
            get { return m_sMotorName; }
        }
        /// <summary>
        /// Adds a fixed "Motor: " prefix to MotorName. For example, type 17 with no ini entry reads
        /// "Motor: 17", and before RequestMotorInfo runs it reads "Motor: " alone.
        /// </summary>
        public string MotorNameFull
        {
            get { return string.Format("Motor: {0}", m_sMotorName); }
        }

        private string m_version = "";
        /// <summary>
        /// Stays all zeros until RequestSlaveInfo succeeds.
        /// </summary>
        private int[] m_versionno = new int[4];
        public string Version
        {
            get { return m_version; }
        }
        /// <summary>
        /// Hands out the live array itself, so a caller that writes into it changes what later
        /// readers see, until the next successful RequestSlaveInfo puts a new array in its place.
        /// </summary>
        public int[] VersionNo
        {
            get { return m_versionno; }
        }

        private int m_NetbaseVersion = 0;
        public int NetbaseVersion
        {
            get { return m_NetbaseVersion; }
        }
        public uint NetbaseVersion1 { get { return 0; } }
        public uint NetbaseVersion2 { get { return 0; } }

        /// <summary>
        /// Input, output and position-table counts are copied from the drive info by
        /// RequestSlaveInfo. All three stay 0 until that read succeeds, and a failed read leaves
        /// them unchanged.
        /// </summary>
        private ushort m_input_pin_cnt = 0;
        private ushort m_output_pin_cnt = 0;
        private ushort m_pt_item_cnt = 0;

        public ushort InputPinCount
        {
            get { return m_input_pin_cnt; }
        }
        public ushort OutputPinCount
        {
            get { return m_output_pin_cnt; }
        }
        public ushort PTItemCount
        {
            get { return m_pt_item_cnt; }
        }

        private readonly bool m_bVirtual;
        public bool IsVirtual { get { return m_bVirtual; } }

        /// <summary>
        /// False until RequestSlaveInfo gets a successful run-ROM query that reports 0. A failed
        /// query keeps whatever value was there before.
        /// </summary>
        private bool m_bBootloader;
        public bool IsBootloader { get { return m_bBootloader; } }

        /// <summary>
        /// Unset until the first RequestSlaveInfo, which replaces it on every call.
        /// RequestMotorInfo compares it with null to decide whether to take the motor type from
        /// here or read the register.
        /// </summary>
        private DRIVE_INFO m_drvinfo;

        // Methods
        public void Disconnect()
        {
            // Detaches only this slave, and the library's result is not read. The port stays open
            // for other slaves, and the object keeps its port and slave numbers, so a later
            // command still addresses the same slave.
            FAS_DetachSlave(m_nPortNo, m_iSlaveNo);
            logger.Debug("FAS_DetachSlave({0}, {1})", m_nPortNo, m_iSlaveNo);
        }
        /// <summary>
        /// Reads the drive info block and, on success, copies type, version numbers, pin counts and
        /// the version string into the cached fields. A failed read returns false before the
        /// bootloader check and leaves every cached field as it was. Only Debug logging is used, so
        /// LastErrorCode is untouched.
        /// </summary>
        public bool RequestSlaveInfo()
        {
            // m_drvinfo is replaced before the read, even if the read then fails. After any call
            // to this method, RequestMotorInfo takes its motor type from this object instead of
            // reading the register.
            this.m_drvinfo = new DRIVE_INFO();
            int nRtn = FAS_GetSlaveInfoEx(m_nPortNo, m_iSlaveNo, ref m_drvinfo);
            logger.Debug("FAS_GetSlaveInfoEx({0}, {1}, [...]) :return {2}", m_nPortNo, m_iSlaveNo, nRtn);

            if (nRtn == 0)
            {
                // Builds a multi-line Debug dump of the raw info fields. The placeholder numbers 0
                // to 11 must stay in step with the order of the values in the array passed below.
                string template = string.Concat(
                    "\n\tVersionNo : {0}.{1}.{2}.{3}",
                    "\n\tVersion : {4}",
                    "\n\tDriveType : {5}",
                    "\n\tMotorNo : {6}",
                    "\n\tMotorName : {7}",
                    "\n\tInputCount : {8}",
                    "\n\tOutputCount : {9}",
                    "\n\tPTCount : {10}",
                    "\n\tFirmwareType : {11}");

                logger.Debug(template, new object[] {
                    m_drvinfo.nVersionNo0, m_drvinfo.nVersionNo1, m_drvinfo.nVersionNo2, m_drvinfo.nVersionNo3,
                    m_drvinfo.sVersion,
                    m_drvinfo.nDriveType,
                    m_drvinfo.nMotorType, m_drvinfo.sMotorInfo,
                    m_drvinfo.nInPinNo, m_drvinfo.nOutPinNo, m_drvinfo.nPTNum, m_drvinfo.nFirmwareType
                });

                // Only the drive type is cached from this block. Its motor type is left for
                // RequestMotorInfo, which reads it from m_drvinfo.
                m_nType = m_drvinfo.nDriveType;
                // A new array replaces the old one, so arrays already handed out by VersionNo keep
                // the old numbers.
                m_versionno = new int[] { m_drvinfo.nVersionNo0, m_drvinfo.nVersionNo1, m_drvinfo.nVersionNo2, m_drvinfo.nVersionNo3 };

                m_input_pin_cnt = m_drvinfo.nInPinNo;
                m_output_pin_cnt = m_drvinfo.nOutPinNo;
                m_pt_item_cnt = m_drvinfo.nPTNum;
                m_version = string.Format("{0} V{1}.{2}.{3}.{4}", m_drvinfo.sVersion, m_drvinfo.nVersionNo0, m_drvinfo.nVersionNo1, m_drvinfo.nVersionNo2, m_drvinfo.nVersionNo3);
            }
            else
                return false;

            // bootloader 확인
            int bRunROM = 1;
            // The result of this query only decides whether m_bBootloader is updated. Once the
            // info read has worked, RequestSlaveInfo returns true whatever this query reports.
            if ( FAS_IsRunROMExist(m_nPortNo, m_iSlaveNo, ref bRunROM) == 0 )
                m_bBootloader = (bRunROM == 0);

            return true;
        }
        public bool RequestMotorInfo()
        {
            // A new IniFile is created on every call and MotorDefines.ini is read again, so edits
            // to that file show up at the next call.
            IniFile inifile = new IniFile("", "MotorDefines.ini");
            ushort nMotorType = 0;
            string sMotorName = "";
            bool bFound = false;

            // The register is read only if RequestSlaveInfo has never run. The read's result is
            // not checked, so a failed read leaves the type at 0.
            if (m_drvinfo != null)
                nMotorType = m_drvinfo.nMotorType;
            else
                FAS_ReadWordRegister(m_nPortNo, m_iSlaveNo, 0x08AC, ref nMotorType);

            // Type 0 skips the ini lookup, and the name becomes "0".
            if (nMotorType > 0)
            {
                // The key is the type in decimal, so type 17 looks up key "17" in section
                // MOTOR_NUMBER. An empty result counts as not found.
                sMotorName = inifile.GetString("MOTOR_NUMBER", nMotorType.ToString());
                if (sMotorName.Length > 0)
                    bFound = true;
            }

            // If the type is not listed in MotorDefines.ini, the name falls back to the type
            // number as text. For example, type 17 with no entry gives the name "17". This method
            // always returns true.
            if (!bFound)
                sMotorName = nMotorType.ToString();

            // Both cached fields are written together at the end, so MotorType and MotorName
            // always come from the same lookup.
            m_nMotorType = nMotorType;
            m_sMotorName = sMotorName;

            return true;
        }
        /// <summary>
        /// The netbase has no counterpart on this adapter, so this always returns false and reads
        /// nothing. NetbaseVersion keeps its value.
        /// </summary>
        public bool RequestNetbaseInfo()
        {
            return false;
        }

        /* Old interface */
        public bool CmdGetSlaveInfo(out byte type, out string ver)
        {
            // ver is always returned empty, and type is filled only when the read succeeds. Cached
            // properties such as Type and Version are not updated by this method.
            ushort pType = 0;

            type = 0;
            ver = string.Empty;

            // The model value is read as a word but handed out as a byte, so any high byte is
            // dropped.
            var nRtn = FAS_ReadWordRegister(m_nPortNo, m_iSlaveNo, 0x834, ref pType);
            // This call is logged under the name FAS_GetModelID rather than the register-read call
            // made above, so search the log by that name.
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetModelID({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, pType);
            if (nRtn == 0)
                type = (byte)pType;

            return nRtn == 0;
        }
        /// <summary>
        /// Fills the caller's DRIVE_INFO directly. Unlike RequestSlaveInfo, neither m_drvinfo nor
        /// any cached property changes here.
        /// </summary>
        public bool CmdGetSlaveInfoEx(ref DRIVE_INFO oDriveInfo)
        {
            var nRtn = FAS_GetSlaveInfoEx(m_nPortNo, m_iSlaveNo, ref oDriveInfo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetSlaveInfoEx({0}, {1}, [..])", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdGetMotorInfo(out byte motortype, out string motorname)
        {
            ushort nMotorType = 0;

            motortype = 0;
            motorname = "";

            // The type is cut to a byte and motorname is always empty. Use RequestMotorInfo for
            // the ini-based name.
            var nRtn = FAS_ReadWordRegister(m_nPortNo, m_iSlaveNo, 0x08AC, ref nMotorType);
            if (nRtn == 0)
                motortype = (byte)nMotorType;

            // Nothing is logged, so this method neither sets nor clears LastErrorCode. On failure
            // motortype stays 0.
            return nRtn == 0;
        }

        /// <summary>
        /// Switches the library's own logging, which is separate from the NLog output of this
        /// class. A nonzero bEnable is logged as True, and nothing is returned to the caller.
        /// </summary>
        public void CmdEnableLog(int bEnable)
        {
            FAS_EnableLog(bEnable);
            logger.Debug("FAS_EnableLog({0})", bEnable != 0);
        }
        public bool CmdSetLogPath(string lpPath)
        {
            var nRtn = FAS_SetLogPath(lpPath);
            logger.Debug("FAS_SetLogPath({0}) :return {1}", lpPath, nRtn != 0);
            // Nonzero means success here, unlike most calls.
            return nRtn != 0;
        }
        public bool CmdIsSlaveExist()
        {
            // Nonzero means the slave answered.
            var nRtn = FAS_IsSlaveExist(m_nPortNo, m_iSlaveNo);
            logger.Debug("FAS_IsSlaveExist({0}, {1}) :return {2}", m_nPortNo, m_iSlaveNo, nRtn != 0);
            return nRtn != 0;
        }

        public static int[] AnalizeVersionString(string version)
        {
            int[] arrResult = new int[4];

            if (!string.IsNullOrEmpty(version))
            {
                // IndexOf finds the first "(V" and LastIndexOf finds the last ")". For example, "A
                // (V1.2) (B)" takes "1.2) (B" as the version part, which splits into "1" and "2)
                // (B", and the digit fallback turns the second into 2, giving {1, 2, 0, 0}.
                int tp1 = version.IndexOf("(V");
                int tp2 = version.LastIndexOf(")");
                if (tp1 >= 0 && tp2 >= 0 && tp1 < tp2)
                {
                    tp1 += 2;
                    string sVerString = version.Substring(tp1, tp2 - tp1);

                    if (!string.IsNullOrEmpty(sVerString))
                    {
                        // Fewer than four parts leave the remaining slots at 0, and parts after
                        // the fourth are ignored. For example, "1.2" gives {1, 2, 0, 0}.
                        string[] arrVerTemp = sVerString.Split('.');
                        // nVersion is shared across parts, but each pass sets it again, because
                        // TryParse sets its out value to 0 when it fails, including when the digit
                        // search finds nothing and passes null.
                        byte nVersion = 0;

                        for (int i = 0; i < Math.Min(arrVerTemp.Length, arrResult.Length); i++)
                        {
                            // A part that is not a plain byte uses its first run of digits
                            // instead. For example, "3a" gives 3. No digits, or a value above 255, gives 0.
                            if (!byte.TryParse(arrVerTemp[i], out nVersion))
                            {
                                byte.TryParse(
                                    Regex.Split(arrVerTemp[i], @"\D+").Where(s => !string.IsNullOrWhiteSpace(s)).FirstOrDefault(), out nVersion);
                            }

                            arrResult[i] = nVersion;
                        }
                    }
                }
            }

            return arrResult;
        }

        // Parameter
        public bool CmdGetParameter(uint iParamNo, out int lValue)
        {
            // lValue is zeroed first, so a failed read returns 0 and the log line shows that 0.
            lValue = 0;

            // The parameter number is cast to byte, so numbers above 255 wrap (256 becomes
            // parameter 0). The log still shows the number as passed in.
            var nRtn = FAS_GetParameter(m_nPortNo, m_iSlaveNo, (byte)iParamNo, ref lValue);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetParameter({0}, {1}, {2}, [{3}])", m_nPortNo, m_iSlaveNo, iParamNo, lValue);
            return nRtn == 0;
        }
        public bool CmdGetROMParameter(uint iParamNo, out int lROMValue)
        {
            lROMValue = 0;

            // Uses the same byte cast and logging as CmdGetParameter, through the ROM variant of
            // the library call. lROMValue stays 0 on failure.
            var nRtn = FAS_GetROMParameter(m_nPortNo, m_iSlaveNo, (byte)iParamNo, ref lROMValue);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetROMParameter({0}, {1}, {2}, [{3}])", m_nPortNo, m_iSlaveNo, iParamNo, lROMValue);
            return nRtn == 0;
        }
        public bool CmdSetParameter(uint iParamNo, int lValue)
        {
            // The same byte cast applies here. For example, setting parameter 256 writes parameter
            // 0, while the log line still shows 256.
            var nRtn = FAS_SetParameter(m_nPortNo, m_iSlaveNo, (byte)iParamNo, lValue);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SetParameter({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, iParamNo, lValue);
            return nRtn == 0;
        }
        public bool CmdSaveAllParameters()
        {
            var nRtn = FAS_SaveAllParameters(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SaveAllParameters({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }

        // Motion
        public bool CmdGetAllStatus(out uint dwInStatus, out uint dwOutStatus, out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
        {
            // Every out value is zeroed first, so a failed read hands back zeros and not stale
            // data.
            dwInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;

            int nRtn = FAS_GetAllStatus(m_nPortNo, m_iSlaveNo, ref dwInStatus, ref dwOutStatus, ref dwAxisStatus, ref lCmdPos, ref lActPos, ref lPosErr, ref lActVel, ref wPosItemNo);
            // Failures are logged at Warn, not Error, so a failed status read resets LastErrorCode
            // to 0 and leaves LastErrorFunction unchanged. A successful read is not logged at all
            // and leaves both fields as they were.
            if (nRtn != 0)
                _LogMsg(LogLevel.Warn, nRtn, "FAS_GetAllStatus({0}, {1})", m_nPortNo, m_iSlaveNo);

            return nRtn == 0;
        }

        /// <summary>
        /// The V8 status forms have no counterpart on this adapter. Every output is zero and the
        /// result is false, with nothing logged.
        /// </summary>
        public bool CmdGetAllStatusV8(out ulong uInStatus, out uint dwOutStatus, out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
        {
            uInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;
            return false;
        }

        public bool CmdGetAllABSStatusV8(out ulong uInStatus, out uint dwOutStatus, out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
        {
            uInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;
            return false;
        }

        /// <summary>
        /// Neither array is read or written, and the result is always false.
        /// </summary>
        public bool CmdGetAllStatusEx(byte[] types, int[] datas)
        {
            return false;
        }

        public bool CmdGetAxisStatus(out uint axisstatus)
        {
            axisstatus = 0;
            // Uses the same Warn-only-on-failure logging as CmdGetAllStatus, so a failure here
            // also clears LastErrorCode instead of setting it.
            int nRtn = FAS_GetAxisStatus(m_nPortNo, m_iSlaveNo, ref axisstatus);
            if (nRtn != 0)
                _LogMsg(LogLevel.Warn, nRtn, "FAS_GetAxisStatus({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdClearPosition()
        {
            // Logged through _LogMsg like most commands here. Success logs at Info and clears
            // LastErrorCode, while failure logs at Error and records the code and call text.
            int nRtn = FAS_ClearPosition(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_ClearPosition({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdServoEnable(bool bEnable)
        {
            // The flag is sent to the library as 1 or 0.
            int nRtn = FAS_ServoEnable(m_nPortNo, m_iSlaveNo, bEnable ? 1 : 0);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_ServoEnable({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, bEnable ? 1 : 0);
            return nRtn == 0;
        }
        public bool CmdServoAlarmReset()
        {
            int nRtn = FAS_ServoAlarmReset(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_ServoAlarmReset({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        /// <summary>
        /// bEnable is ignored. Only a Debug line is written, nothing reaches the drive, and the
        /// result is always false.
        /// </summary>
        public bool CmdStepAlarmReset(bool bEnable)
        {
            logger.Debug("CmdStepAlarmReset called. Do nothing.");
            return false;
        }
        public bool CmdMoveStop()
        {
            int nRtn = FAS_MoveStop(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MoveStop({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdEmergencyStop()
        {
            // Calls a different library function from CmdMoveStop, but the logging and the true or
            // false result work the same way.
            int nRtn = FAS_EmergencyStop(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_EmergencyStop({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        /// <summary>
        /// bPrintLog defaults to true, so callers that leave it out get a log line for every move.
        /// </summary>
        public bool CmdMoveSingleAxisAbsPos(int lAbsPos, uint lVelocity, bool bPrintLog=true)
        {
            // Success and failure are logged separately so that bPrintLog can silence only the
            // success case.
            int nRtn = FAS_MoveSingleAxisAbsPos(m_nPortNo, m_iSlaveNo, lAbsPos, lVelocity);
            if (nRtn == 0)
            {
                // bPrintLog only silences the success message, and failures are always logged.
                // With logging off, a success also leaves LastErrorCode as it was instead of
                // clearing it.
                if (bPrintLog) _LogMsg(LogLevel.Info, nRtn, "FAS_MoveSingleAxisAbsPos({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, lAbsPos, lVelocity);
            }
            else
            {
                _LogMsg(LogLevel.Error, nRtn, "FAS_MoveSingleAxisAbsPos({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, lAbsPos, lVelocity);
            }
            return nRtn == 0;
        }
        public bool CmdMoveSingleAxisIncPos(int lIncPos, uint lVelocity)
        {
            // Unlike the absolute move, this method has no switch for the success log, so every
            // call logs and updates LastErrorCode.
            int nRtn = FAS_MoveSingleAxisIncPos(m_nPortNo, m_iSlaveNo, lIncPos, lVelocity);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MoveSingleAxisIncPos({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, lIncPos, lVelocity);
            return nRtn == 0;
        }
        public bool CmdMoveVelocity(uint lVelocity, int iDir)
        {
            // iDir is passed through unchanged, with no range check in this method.
            int nRtn = FAS_MoveVelocity(m_nPortNo, m_iSlaveNo, lVelocity, iDir);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MoveVelocity({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, lVelocity, iDir);
            return nRtn == 0;
        }
        public bool CmdMoveToLimit(uint lSpeed, int iLimitDir)
        {
            int nRtn = FAS_MoveToLimit(m_nPortNo, m_iSlaveNo, lSpeed, iLimitDir);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MoveToLimit({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, lSpeed, iLimitDir);
            return nRtn == 0;
        }
        public bool CmdMoveOriginSingleAxis()
        {
            int nRtn = FAS_MoveOriginSingleAxis(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MoveOriginSingleAxis({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }

        /// <summary>
        /// Returns false with zeroed outputs. On this adapter, CmdGetAllStatus is the method that
        /// returns the input, output and axis words.
        /// </summary>
        public bool CmdGetIOAxisStatus(out uint dwInStatus, out uint dwOutStatus, out uint dwAxisStatus)
        {
            logger.Debug("CmdGetIOAxisStatus called. Do nothing.");
            dwInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            return false;
        }
        public bool CmdGetMotionStatus(out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
        {
            logger.Debug("CmdGetMotionStatus called. Do nothing.");
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;
            return false;
        }
        public bool CmdSetCommandPos(int lCmdPos)
        {
            logger.Debug("CmdSetCommandPos called. Do nothing.");
            return false;
        }
        public bool CmdSetActualPos(int lActPos)
        {
            logger.Debug("CmdSetActualPos called. Do nothing.");
            return false;
        }

        public bool CmdGetCommandPos(out int lCmdPos)
        {
            // The getters from here to CmdGetPosError share one pattern: zero the out value, call
            // the library, log with the value read, and return true only when the library returns
            // 0.
            lCmdPos = 0;
            int nRtn = FAS_GetCommandPos(m_nPortNo, m_iSlaveNo, ref lCmdPos);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetCommandPos({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, lCmdPos);
            return nRtn == 0;
        }
        public bool CmdGetActualPos(out int lActPos)
        {
            lActPos = 0;
            int nRtn = FAS_GetActualPos(m_nPortNo, m_iSlaveNo, ref lActPos);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetActualPos({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, lActPos);
            return nRtn == 0;
        }
        public bool CmdGetActualVel(out int lActVel)
        {
            lActVel = 0;
            int nRtn = FAS_GetActualVel(m_nPortNo, m_iSlaveNo, ref lActVel);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetActualVel({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, lActVel);
            return nRtn == 0;
        }
        public bool CmdGetPosError(out int lPosErr)
        {
            lPosErr = 0;
            int nRtn = FAS_GetPosError(m_nPortNo, m_iSlaveNo, ref lPosErr);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetPosError({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, lPosErr);
            return nRtn == 0;
        }

        public bool CmdGetAlarmType(out byte nAlarmType)
        {
            nAlarmType = 0;

            int nRtn = FAS_GetAlarmType(m_nPortNo, m_iSlaveNo, ref nAlarmType);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetAlarmType({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, nAlarmType);
            return nRtn == 0;
        }
        /// <summary>
        /// Overload that can silence the success log. Failures are always logged at Error, so with
        /// bPrintLog false a success only skips the line and leaves LastErrorCode as it was.
        /// </summary>
        public bool CmdGetAlarmType(out byte nAlarmType, bool bPrintLog)
        {
            nAlarmType = 0;

            int nRtn = FAS_GetAlarmType(m_nPortNo, m_iSlaveNo, ref nAlarmType);
            if (bPrintLog || nRtn != 0)
                _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetAlarmType({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, nAlarmType);
            return nRtn == 0;
        }
        public bool CmdMovePause(int bPause)
        {
            logger.Debug("CmdMovePause called. Do nothing.");
            return false;
        }
        public bool CmdPositionAbsOverride(int lOverridePos)
        {
            logger.Debug("CmdPositionAbsOverride called. Do nothing.");
            return false;
        }
        public bool CmdPositionIncOverride(int lOverridePos)
        {
            logger.Debug("CmdPositionIncOverride called. Do nothing.");
            return false;
        }
        public bool CmdVelocityOverride(uint lVelocity)
        {
            logger.Debug("CmdVelocityOverride called. Do nothing.");
            return false;
        }
        /// <summary>
        /// Multi-axis linear moves are not sent on this adapter. The board and position arrays are
        /// not read, and the result is always false.
        /// </summary>
        public bool CmdMoveLinearAbsPos(byte nNoOfBds, int[] iBdID, int[] lplAbsPos, uint lFeedrate, ushort wAccelTime)
        {
            logger.Debug("CmdMoveLinearAbsPos called. Do nothing.");
            return false;
        }
        public bool CmdMoveLinearIncPos(byte nNoOfBds, int[] iBdID, int[] lplIncPos, uint lFeedrate, ushort wAccelTime)
        {
            logger.Debug("CmdMoveLinearIncPos called. Do nothing.");
            return false;
        }
        public bool CmdMovePush(uint dwStartSpd, uint dwMoveSpd, int lPosition, ushort wAccel, ushort wDecel, ushort wPushRate, uint dwPushSpd, int lEndPosition, ushort wPushMode)
        {
            // Calls FAS_MovePush through the qualified base-class name and passes the nine motion
            // arguments in the order the method receives them.
            int nRtn = PELRELIX.EziMOTIONModbusLib.FAS_MovePush(m_nPortNo, m_iSlaveNo, dwStartSpd, dwMoveSpd, lPosition, wAccel, wDecel, wPushRate, dwPushSpd, lEndPosition, wPushMode);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_MovePush({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10})", m_nPortNo, m_iSlaveNo, dwStartSpd, dwMoveSpd, lPosition, wAccel, wDecel, wPushRate, dwPushSpd, lEndPosition, wPushMode);
            return nRtn == 0;
        }
        public bool CmdGetPushStatus(out byte nPushStatus)
        {
            // nPushStatus is zeroed first, so it stays 0 if the read fails.
            nPushStatus = 0;

            int nRtn = FAS_GetPushStatus(m_nPortNo, m_iSlaveNo, ref nPushStatus);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetPushStatus({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, nPushStatus);
            return nRtn == 0;
        }

        /// <summary>
        /// The Ex move forms ignore ExOption and bPrintLog and do not move. CmdMoveSingleAxisAbsPos
        /// and CmdMoveSingleAxisIncPos are the move calls that reach the drive.
        /// </summary>
        public bool CmdMoveSingleAxisAbsPosEx(int lAbsPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true)
        {
            logger.Debug("CmdMoveSingleAxisAbsPosEx called. Do nothing.");
            return false;
        }
        public bool CmdMoveSingleAxisIncPosEx(int lIncPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true)
        {
            logger.Debug("CmdMoveSingleAxisIncPosEx called. Do nothing.");
            return false;
        }
        public bool CmdMoveVelocityEx(uint lVelocity, int iDir, VELOCITY_OPTION_EX ExOption)
        {
            logger.Debug("CmdMoveVelocityEx called. Do nothing.");
            return false;
        }

        /// <summary>
        /// bStartTrigger is passed as an int exactly as given, with no conversion from bool as in
        /// CmdServoEnable.
        /// </summary>
        public bool CmdTriggerOutput_RunA(int bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime)
        {
            var nRtn = FAS_TriggerOutput_RunA(m_nPortNo, m_iSlaveNo, bStartTrigger, lStartPos, dwPeriod, dwPulseTime);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_TriggerOutput_RunA({0}, {1}, {2}, {3}, {4}, {5})", m_nPortNo, m_iSlaveNo, bStartTrigger, lStartPos, dwPeriod, dwPulseTime);
            return nRtn == 0;
        }
        public bool CmdTriggerOutput_Status(out byte bTriggerStatus)
        {
            bTriggerStatus = 0;

            var nRtn = FAS_TriggerOutput_Status(m_nPortNo, m_iSlaveNo, ref bTriggerStatus);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_TriggerOutput_Status({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, bTriggerStatus);
            return nRtn == 0;
        }

        // Alarm / Warning
        public bool CmdGetAlarmLogs(out List<byte> buff)
        {
            // buff is set to null, not to an empty list, so a caller must check the false result
            // before using it. The warning-log form behaves the same way.
            buff = null;
            logger.Debug("CmdGetAlarmLogs called. Do nothing.");
            return false;
        }
        public bool CmdResetAlarmLogs()
        {
            logger.Debug("CmdResetAlarmLogs called. Do nothing.");
            return false;
        }

        public bool CmdGetWarningLogs(out List<byte> buff)
        {
            buff = null;
            logger.Debug("CmdGetWarningLogs called. Do nothing.");
            return false;
        }
        public bool CmdResetWarningLogs()
        {
            logger.Debug("CmdResetWarningLogs called. Do nothing.");
            return false;
        }

        // pseudo I/O command
        public bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            // Inputs cannot be forced on this adapter. Both overloads write only a Debug line and
            // return false.
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }
        public bool CmdSetIOInput(byte inputno, bool bSet)
        {
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }

        // Real and Native I/O command
        public bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            // The mask form of setting outputs is not sent. Only the single-output overload below
            // reaches the drive.
            logger.Debug("CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask) called. Do nothing.");
            return false;
        }

        public bool CmdSetIOOutput(byte outputno, bool bSet)
        {
            int nRtn = 0;
            // Output numbers 15..23 are this interface's numbering. They are shifted to the
            // library's pins 0..8, so 15 sets pin 0 and 23 sets pin 8. Numbers outside that range
            // send nothing.
            if (outputno >= 15 && outputno <= 23)
            {
                nRtn = FAS_SetIOOutput(m_nPortNo, m_iSlaveNo, (byte)(outputno - 15), bSet ? 1 : 0);
                // The log shows outputno as given, from 15 to 23, not the shifted pin number, and
                // shows bSet as True or False rather than 1 or 0.
                _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SetIOOutput({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, outputno, bSet);
            }
            else
            {
                // Written with the logger directly, so an out-of-range number is logged at Error
                // without changing LastErrorCode or LastErrorFunction.
                logger.Error("CmdSetIOOutput({0}, {1}) called. Do nothing.", outputno, bSet);
                return false;
            }
            return (nRtn == 0);
        }

        public bool CmdGetIOInput(out uint dwIOInput)
        {
            dwIOInput = 0;
            // dwIOInput stays 0 on failure and is shown in hex. This log line uses the name
            // CmdGetIOInput rather than the library call's name.
            int nRtn = FAS_GetIOInput(m_nPortNo, m_iSlaveNo, ref dwIOInput);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "CmdGetIOInput({0}, {1}, [0x{2:X}])", m_nPortNo, m_iSlaveNo, dwIOInput);
            return (nRtn == 0);
        }

        public bool CmdGetIOOutput(out uint dwIOOutput)
        {
            dwIOOutput = 0;
            // Logged in hex like the input read. dwIOOutput stays 0 if the read fails.
            int nRtn = FAS_GetIOOutput(m_nPortNo, m_iSlaveNo, ref dwIOOutput);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetIOOutput({0}, {1}, [0x{2:X}])", m_nPortNo, m_iSlaveNo, dwIOOutput);
            return (nRtn == 0);
        }

        // IO Assign Map
        public bool CmdGetInputAssignMap(byte iInPinNo, out bool bNone, out byte nLogic, out byte bLevel)
        {
            // Decodes one input pin's assignment. bNone stays true when the read fails or the mask
            // is 0. Otherwise nLogic is the bit index of a one-hot mask, so 0x00000010 gives 4.
            int nRtn = 0;
            uint dwIOLogicMask = 0;
            bNone = true;
            nLogic = 0;
            bLevel = 0;

            //Input Map과 Level을 읽어옵니다.
            nRtn = FAS_GetInputAssignMap(m_nPortNo, m_iSlaveNo, iInPinNo, ref dwIOLogicMask, ref bLevel);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetInputAssignMap({0}, {1}, {2}, [0x{3:X}], [{4}])", m_nPortNo, m_iSlaveNo, iInPinNo, dwIOLogicMask, bLevel);
            // bLevel is handed back as read even when the mask is 0 or not one-hot, so a caller
            // can get a level with bNone true.
            if ((nRtn == 0) && (0 != dwIOLogicMask))
            {
                bNone = false;
                // The loop covers all 32 bits, but the mask is nonzero here, so the loop always
                // stops at the lowest set bit.
                for (byte i = 0; i < 32; i++)
                {
                    if ((dwIOLogicMask & (1 << i)) != 0)
                    {
                        // Stops at the lowest set bit. If any other bit is also set, the mask is
                        // not one-hot and nLogic becomes 255, for example for 0x12. The int cast
                        // lets bit 31 compare correctly with the signed 1 << 31.
                        if ((int)dwIOLogicMask == (1 << i))
                        {
                            nLogic = i;
                            break;
                        }
                        else
                        {
                            nLogic = 255;
                            logger.Error("Wrong Value recieved! (dwIOLogicMask = 0x{0:X8})", dwIOLogicMask);
                            break;
                        }
                    }
                }
            }
            return (nRtn == 0);
        }

        // Output Map Get
        public bool CmdGetOutputAssignMap(byte iOutPinNo, byte offset, out bool bNone, out byte nLogic, out byte bLevel)
        {
            // Uses the same decoding as CmdGetInputAssignMap, applied to an output pin, so a mask
            // of 0x12 again gives nLogic 255.
            int nRtn = 0;
            uint dwIOLogicMask = 0;
            bNone = true;
            nLogic = 0;
            bLevel = 0;
            nRtn = FAS_GetOutputAssignMap(m_nPortNo, m_iSlaveNo, iOutPinNo, ref dwIOLogicMask, ref bLevel);
            // offset only changes the pin number shown in the log. The drive is always queried
            // with iOutPinNo itself.
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_GetOutputAssignMap({0}, {1}, {2}, [0x{3:X}], [{4}])", m_nPortNo, m_iSlaveNo, iOutPinNo + offset, dwIOLogicMask, bLevel);
            if ((nRtn == 0) && (0 != dwIOLogicMask))
            {
                bNone = false;
                for (byte i = 0; i < 32; i++)
                {
                    if ((dwIOLogicMask & (1 << i)) != 0)
                    {
                        if ((int)dwIOLogicMask == (1 << i))
                        {
                            nLogic = i;
                            break;
                        }
                        else
                        {
                            nLogic = 255;
                            logger.Error("Wrong Value recieved! (dwIOLogicMask = 0x{0:X8})", dwIOLogicMask);
                            break;
                        }
                    }
                }
            }
            return (nRtn == 0);
        }

        // Input Map Set
        public bool CmdSetInputAssignMap(byte iInPinNo, bool bNone, byte nLogic, byte bLevel)
        {
            int nRtn = 0;
            // Builds the one-hot mask that the getters decode, and bNone sends 0. C# uses only the
            // low 5 bits of a shift count, so nLogic 32 gives the same mask as 0, for example.
            uint mask = (uint)(bNone ? 0 : (1 << nLogic));

            // iInPinNo and bLevel are sent as given, with no range check in this method.
            nRtn = FAS_SetInputAssignMap(m_nPortNo, m_iSlaveNo, iInPinNo, mask, bLevel);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SetInputAssignMap({0}, {1}, {2}, 0x{3:X}, {4})", m_nPortNo, m_iSlaveNo, iInPinNo, mask, bLevel);
            return (nRtn == 0);
        }

        public bool CmdSetOutputAssignMap(byte iOutPinNo, byte offset, bool bNone, byte nLogic, byte bLevel)
        {
            int nRtn = 0;
            // Uses the same mask rule as the input setter. nLogic 4 gives 0x10, and bNone sends 0
            // whatever nLogic holds.
            uint mask = (uint)(bNone ? 0 : (1 << nLogic));
            nRtn = FAS_SetOutputAssignMap(m_nPortNo, m_iSlaveNo, iOutPinNo, mask, bLevel);
            // As with the getter, offset only affects the logged pin number.
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SetOutputAssignMap({0}, {1}, {2}, 0x{3:X}, {4})", m_nPortNo, m_iSlaveNo, iOutPinNo + offset, mask, bLevel);
            return (nRtn == 0);
        }

        public bool CmdIOAssignMapReadROM()
        {
            int nRtn = FAS_IOAssignMapReadROM(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_IOAssignMapReadROM({0}, {1})", m_nPortNo, m_iSlaveNo);
            return (nRtn == 0);
        }

        /// <summary>
        /// The combined I/O map form has no counterpart here. The separate input and output map
        /// methods above are the ones that reach the drive.
        /// </summary>
        public bool CmdGetIOAssignMap(byte iInPinNo, out uint dwlogics, out byte bLevel)
        {
            dwlogics = 0;
            bLevel = 0;
            return false;
        }

        public bool CmdSetIOAssignMap(byte iIOPinNo, uint dwIOLogicMask, byte bLevel)
        {
            return false;
        }


        /// <summary>
        /// Reads into a fresh ITEM_NODE and then converts it with PTITEM.copyfrom, passing wItemNo
        /// along with it.
        /// </summary>
        public bool CmdPosTableReadItem(ushort wItemNo, ref PTITEM ptitem)
        {
            ITEM_NODE lpItem = new ITEM_NODE();
            int nRtn = FAS_PosTableReadItem(m_nPortNo, m_iSlaveNo, wItemNo, ref lpItem);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableReadItem({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, wItemNo);
            // ptitem is only filled when the read succeeds. On failure it keeps whatever the
            // caller passed in.
            if (nRtn == 0)
                ptitem.copyfrom(wItemNo, lpItem);
            return (nRtn == 0);
        }
        public bool CmdPosTableWriteItem(ushort wItemNo, PTITEM lpItem)
        {
            ITEM_NODE item = new ITEM_NODE();
            // The caller's PTITEM is copied into a fresh node, so the write sends only what copyto
            // sets.
            lpItem.copyto(ref item);
            int nRtn = FAS_PosTableWriteItem(m_nPortNo, m_iSlaveNo, wItemNo, item);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableWriteItem({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, wItemNo);
            return (nRtn == 0);
        }
        public bool CmdPosTableRunItem(ushort wItemNo)
        {
            int nRtn = FAS_PosTableRunItem(m_nPortNo, m_iSlaveNo, wItemNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableRunItem({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, wItemNo);
            return (nRtn == 0);
        }
        public bool CmdPosTableSingleRunItem(bool bNextMove, ushort wItemNo)
        {
            // The flag is sent as 1 or 0 to the library.
            int nRtn = FAS_PosTableSingleRunItem(m_nPortNo, m_iSlaveNo, bNextMove ? 1 : 0, wItemNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableSingleRunItem({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, bNextMove ? 1 : 0, wItemNo);
            return (nRtn == 0);
        }
        public bool CmdPosTableReadROM()
        {
            int nRtn = FAS_PosTableReadROM(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableReadROM({0}, {1})", m_nPortNo, m_iSlaveNo);
            return (nRtn == 0);
        }
        public bool CmdPosTableWriteROM()
        {
            int nRtn = FAS_PosTableWriteROM(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableWriteROM({0}, {1})", m_nPortNo, m_iSlaveNo);
            return (nRtn == 0);
        }
        /// <summary>
        /// This overload reads straight into the caller's ITEM_NODE by ref, with no fresh node and
        /// no PTITEM conversion step.
        /// </summary>
        public bool CmdPosTableReadItem(ushort wItemNo, ref ITEM_NODE item)
        {
            int nRtn = FAS_PosTableReadItem(m_nPortNo, m_iSlaveNo, wItemNo, ref item);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableReadItem({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, wItemNo);
            return (nRtn == 0);
        }
        /// <summary>
        /// Sends the caller's node as it is, without the copyto step used by the PTITEM overload.
        /// </summary>
        public bool CmdPosTableWriteItem(ushort wItemNo, ITEM_NODE item)
        {
            int nRtn = FAS_PosTableWriteItem(m_nPortNo, m_iSlaveNo, wItemNo, item);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableWriteItem({0}, {1}, {2})", m_nPortNo, m_iSlaveNo, wItemNo);
            return (nRtn == 0);
        }
        public bool CmdPosTableReadOneItem(ushort wItemNo, ushort wOffset, out int lPosItemVal)
        {
            lPosItemVal = 0;
            // wItemNo and wOffset are passed through without checks. lPosItemVal stays 0 if the
            // read fails, and the log shows that 0.
            int nRtn = FAS_PosTableReadOneItem(m_nPortNo, m_iSlaveNo, wItemNo, wOffset, ref lPosItemVal);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableReadOneItem({0}, {1}, {2}, {3}, [{4}])", m_nPortNo, m_iSlaveNo, wItemNo, wOffset, lPosItemVal);
            return (nRtn == 0);
        }
        public bool CmdPosTableWriteOneItem(ushort wItemNo, ushort wOffset, int lPosItemVal)
        {
            int nRtn = FAS_PosTableWriteOneItem(m_nPortNo, m_iSlaveNo, wItemNo, wOffset, lPosItemVal);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_PosTableWriteOneItem({0}, {1}, {2}, {3}, {4})", m_nPortNo, m_iSlaveNo, wItemNo, wOffset, lPosItemVal);
            return (nRtn == 0);
        }
        /// <summary>
        /// The IO gate methods have no counterpart on this adapter. Some write a Debug line and
        /// some return false silently, and ref arguments are left as passed.
        /// </summary>
        public bool CmdIOGateGetInput(ref uint uInput, ref uint uLatch)
        {
            return false;
        }
        public bool CmdIOGateClearLatch(uint uLatchMask)
        {
            logger.Debug("CmdIOGateClearLatch called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetLatchCount(uint iInputNo, ref uint uCount)
        {
            return false;
        }
        /// <summary>
        /// The array is not touched, whatever its length, and the result is false.
        /// </summary>
        public bool CmdIOGateGetLatchCountAll(uint[] puAllCount // at least 5 element
            )
        {
            return false;
        }
        public bool CmdIOGateGetLatchCountAll32(uint[] puAllCount // at least 5 element
            )
        {
            return false;
        }
        public bool CmdIOGateClearLatchCount(uint uInputMask)
        {
            logger.Debug("CmdIOGateClearLatchCount called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetOutput(ref uint uOutput, ref uint uStatus)
        {
            return false;
        }
        public bool CmdIOGateSetOutput(uint uSetMask, uint uClearMask)
        {
            logger.Debug("CmdIOGateSetOutput called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger)
        {
            logger.Debug("CmdIOGateSetTrigger called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetRunStop(uint uRunMask, uint uStopMask)
        {
            logger.Debug("CmdIOGateSetRunStop called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetTriggerCount(uint uOutputNo, ref uint uCount)
        {
            return false;
        }
        public bool CmdIOGateGetIOLevel(ref uint uIOLevel)
        {
            logger.Debug("CmdIOGateGetIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetIOLevel(uint uIOLevel)
        {
            logger.Debug("CmdIOGateSetIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateLoadIOLevel()
        {
            logger.Debug("CmdIOGateLoadIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSaveIOLevel()
        {
            logger.Debug("CmdIOGateSaveIOLevel called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetInputFilter(ref ushort filter)
        {
            logger.Debug("CmdIOGateGetInputFilter called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetInputFilter(ushort filter)
        {
            logger.Debug("CmdIOGateSetInputFilter called. Do nothing.");
            return false;
        }
        public bool CmdIOGateGetIODirection(ref uint direction)
        {
            logger.Debug("CmdIOGateGetIODirection called. Do nothing.");
            return false;
        }
        public bool CmdIOGateSetIODirection(uint direction)
        {
            logger.Debug("CmdIOGateSetIODirection called. Do nothing.");
            return false;
        }
        public bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv)
        {
            logger.Debug("CmdSetADConfig called. Do nothing.");
            return false;
        }
        /// <summary>
        /// Unlike most methods with no counterpart, this one returns true even though value is not
        /// written, so a caller sees success with its own value unchanged. CmdLoadADConfig,
        /// CmdReadADValue and CmdGetADResult return true the same way.
        /// </summary>
        public bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value)
        {
            logger.Debug("CmdGetADConfig called. Do nothing.");
            return true;
        }
        public bool CmdLoadADConfig()
        {
            logger.Debug("CmdLoadADConfig called. Do nothing.");
            return true;
        }
        public bool CmdSaveADConfig()
        {
            logger.Debug("CmdSaveADConfig called. Do nothing.");
            return false;
        }
        public bool CmdReadADValue(byte channel, ref short advalue)
        {
            logger.Debug("CmdReadADValue called. Do nothing.");
            return true;
        }
        /// <summary>
        /// Returns true with a default IO_AD_BUFFER and no log line. offset is ignored.
        /// </summary>
        public bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer)
        {
            adbuffer = new IO_AD_BUFFER();
            return true;
        }
        /// <summary>
        /// Also returns true with a default IO_AD_RESULT and nothing read from the drive.
        /// </summary>
        public bool CmdGetAllADResult(out IO_AD_RESULT result)
        {
            result = new IO_AD_RESULT();
            return true;
        }
        public bool CmdGetADResult(byte channel, ref float adresult)
        {
            logger.Debug("CmdGetADResult called. Do nothing.");
            return true;
        }
        public bool CmdSetADRange(byte channel, IO_AD_RANGE range)
        {
            logger.Debug("CmdSetADRange called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Each DAC method writes only a Debug line with its own name and returns false, leaving
        /// ref values as passed.
        /// </summary>
        public bool CmdSetDACConfig(byte channel, IO_DAC_CONFIG type, int data, ref int recv)
        {
            logger.Debug("CmdSetDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdGetDACConfig(byte channel, IO_DAC_CONFIG type, ref int data)
        {
            logger.Debug("CmdGetDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdLoadDACConfig()
        {
            logger.Debug("CmdLoadDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdSaveDACConfig()
        {
            logger.Debug("CmdSaveDACConfig called. Do nothing.");
            return false;
        }
        public bool CmdSetDACValue(byte channel, bool bEnable, int value)
        {
            logger.Debug("CmdSetDACValue called. Do nothing.");
            return false;
        }
        public bool CmdGetDACValue(byte channel, ref bool bEnable, ref int value)
        {
            logger.Debug("CmdGetDACValue called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Each counter method likewise writes a Debug line and returns false, with nothing sent to
        /// the drive.
        /// </summary>
        public bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data)
        {
            logger.Debug("CmdCounterCommand called. Do nothing.");
            return false;
        }
        public bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value)
        {
            logger.Debug("CmdGetCounterValue called. Do nothing.");
            return false;
        }
        public bool CmdGetCounterStatus(ref uint dwStatus)
        {
            logger.Debug("CmdGetCounterStatus called. Do nothing.");
            return false;
        }
        public bool CmdSetCounterTrigger(byte channel, bool bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt)
        {
            logger.Debug("CmdSetCounterTrigger called. Do nothing.");
            return false;
        }
        public bool CmdSetCounterConfig(byte channel, IO_COUNTER_CONFIG type, int data, ref int recv)
        {
            logger.Debug("CmdSetCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdGetCounterConfig(byte channel, IO_COUNTER_CONFIG type, ref int data)
        {
            logger.Debug("CmdGetCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdLoadCounterConfig()
        {
            logger.Debug("CmdLoadCounterConfig called. Do nothing.");
            return false;
        }
        public bool CmdSaveCounterConfig()
        {
            logger.Debug("CmdSaveCounterConfig called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The SPEED methods have no counterpart here either. Each logs its name at Debug and
        /// returns false, and ref arguments keep the values the caller passed.
        /// </summary>
        public bool CmdSPEEDGetInputStatus(ref uint dwDirectInput)
        {
            logger.Debug("CmdSPEEDGetInputStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetOutputStatus(ref uint dwDirectOutput)
        {
            logger.Debug("CmdSPEEDGetOutputStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetNETStatus(ref uint dwNETStatus)
        {
            logger.Debug("CmdSPEEDGetNETStatus called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDSetOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            logger.Debug("CmdSPEEDSetOutput called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetCommandSpeed(ref int nSpeed)
        {
            logger.Debug("CmdSPEEDGetCommandSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetFeedbackSpeed(ref int nSpeed)
        {
            logger.Debug("CmdSPEEDGetFeedbackSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetGearSpeed(ref float fSpeed)
        {
            logger.Debug("CmdSPEEDGetGearSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetConveyorSpeed(ref float fSpeed)
        {
            logger.Debug("CmdSPEEDGetConveyorSpeed called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetOperationNo(ref byte nOpNo)
        {
            logger.Debug("CmdSPEEDGetOperationNo called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDMoveVelocity(ushort uSpeed, int bForward, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            logger.Debug("CmdSPEEDMoveVelocity called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDSetOperationData(byte nOpNo, ushort uSpeed, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit)
        {
            logger.Debug("CmdSPEEDSetOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDGetOperationData(byte nOpNo, ref ushort uSpeed, ref ushort uAccTime, ref ushort uDecTime, ref ushort uTorqueLimit)
        {
            logger.Debug("CmdSPEEDGetOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDRunOperationData(byte nOpNo, int bForward)
        {
            logger.Debug("CmdSPEEDRunOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDLoadOperationData()
        {
            logger.Debug("CmdSPEEDLoadOperationData called. Do nothing.");
            return false;
        }
        public bool CmdSPEEDSaveOperationData()
        {
            logger.Debug("CmdSPEEDSaveOperationData called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Same check as CmdIsSlaveExist, but nothing is logged.
        /// </summary>
        public bool CmdAck()
        {
            // FAS_IsSlaveExist 로 대체가능
            return FAS_IsSlaveExist(m_nPortNo, m_iSlaveNo) != 0;
        }
        // v8에서 지원하지 않는 기능
        public bool CmdGetFirmwareInfo(out byte pType)
        {
            // pType is 0 and the result is false on this adapter, with nothing logged.
            pType = 0;
            return false;
        }

        public bool CmdSetIDValue(byte iNewSlaveNo, int iBaudrateIndex)
        {
            // The drive is told its new ID and baud index while it is still addressed by the old
            // slave number. Only after the drive accepts it does this object re-attach under the
            // new number.
            int nRtn = FAS_SetIDValue(m_nPortNo, m_iSlaveNo, iNewSlaveNo, iBaudrateIndex);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_SetIDValue({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, iNewSlaveNo, iBaudrateIndex);
            if (nRtn == 0)
            {
                // ChangeTargetID does nothing more when iNewSlaveNo equals the current number.
                // Otherwise it attaches the new number, detaches the old one and rebuilds the id
                // strings.
                ChangeTargetID(iNewSlaveNo);
                // Maps index 0..4 to 9600, 19200, 38400, 57600 and 115200. Any other index leaves
                // Baudrate unchanged even though the drive accepted the call.
                switch (iBaudrateIndex)
                {
                    case 0: m_Baudrate = 9600; break;
                    case 1: m_Baudrate = 19200; break;
                    case 2: m_Baudrate = 38400; break;
                    case 3: m_Baudrate = 57600; break;
                    case 4: m_Baudrate = 115200; break;
                }
            }
            return nRtn == 0;
        }
        // For version 2
        public bool CmdPosTableIsDataExist(out bool[] bitarray)
        {
            // bitarray is null, not an empty array, and the result is false. The section form
            // below behaves the same way.
            bitarray = null;
            return false;
        }
        public bool CmdPosTableIsDataExistEx(uint section, out bool[] bitarray)
        {
            bitarray = null;
            return false;
        }
        public bool CmdSERVOGetEncoder(out ushort wEncoderVal)
        {
            wEncoderVal = 0;
            return false;
        }


        // Drive1 functions
        public bool CmdSTEPGetCurrent(byte iMotorIndex, out ushort wCurrent)
        {
            // The stepper current, version, motor data and calibration methods are not sent on
            // this adapter. Out values are zero or empty and every call returns false.
            wCurrent = 0;
            return false;
        }
        public bool CmdSTEPSetCurrent(ushort wCurrent)
        {
            return false;
        }
        public bool CmdSTEPVersion(out string version, int nBuffSize)
        {
            version = "";
            return false;
        }

        public bool CmdSTEPSetMotorDB(byte iMotorIndex)
        {
            return false;
        }
        public bool CmdStartCalibration()
        {
            return false;
        }
        public bool CmdGetCalibrationResult(out uint dwResult)
        {
            dwResult = 0;
            return false;
        }

        public bool CmdSetCalibrationData(byte fMotorType, uint lMotorPitch, uint lEncoderResolution)
        {
            return false;
        }


        public bool CmdIsROMErased(out int bErased)
        {
            bErased = 0;

            // bErased stays 0 if the query fails.
            int nRtn = FAS_IsROMErased(m_nPortNo, m_iSlaveNo, ref bErased);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_IsROMErased({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, bErased);
            return nRtn == 0;
        }
        public bool CmdIsRunROMExist(out int bRunROM)
        {
            bRunROM = 0;

            // bRunROM stays 0 if the query fails. Unlike in RequestSlaveInfo, IsBootloader is not
            // updated.
            int nRtn = FAS_IsRunROMExist(m_nPortNo, m_iSlaveNo, ref bRunROM);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_IsRunROMExist({0}, {1}, [{2}])", m_nPortNo, m_iSlaveNo, bRunROM);
            return nRtn == 0;
        }
        public bool CmdEraseFLASH()
        {
            int nRtn = FAS_EraseFLASH(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_EraseFLASH({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdWriteFLASH(uint dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            // lpDATA is passed with nDataSize, whose byte type caps one chunk at 255 bytes.
            int nRtn = FAS_WriteFLASH(m_nPortNo, m_iSlaveNo, dwStartAddr, lpDATA, nDataSize);
            // Only failures are logged, which keeps chunk-by-chunk flash writes from flooding the
            // log. A successful chunk does not clear LastErrorCode.
            if (nRtn != 0)
                _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_WriteFLASH({0}, {1}, 0x{2:X8}, [..], {3})", m_nPortNo, m_iSlaveNo, dwStartAddr, nDataSize);
            return nRtn == 0;
        }

        public bool CmdRebootBootROM()
        {
            // Logged like other commands. This object stays attached to the same port and slave
            // after the reboot request.
            int nRtn = FAS_RebootBootROM(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_RebootBootROM({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }
        public bool CmdRebootRunROM()
        {
            int nRtn = FAS_RebootRunROM(m_nPortNo, m_iSlaveNo);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_RebootRunROM({0}, {1})", m_nPortNo, m_iSlaveNo);
            return nRtn == 0;
        }

        /// <summary>
        /// The boot ROM and netbase ROM methods have no counterpart here. They return false without
        /// logging, and bErased is 0.
        /// </summary>
        public bool CmdIsBootROMErased(out int bErased)
        {
            bErased = 0;
            return false;
        }
        public bool CmdEraseBootROM()
        {
            return false;
        }
        public bool CmdWriteBootROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            return false;
        }
        public bool CmdEraseNetbaseROM()
        {
            return false;
        }
        public bool CmdWriteNetbaseROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            return false;
        }
        public bool CmdWriteDoneNetbaseROM()
        {
            return false;
        }
        public bool CmdUpdateProgressNetbaseROM(ref byte nProgress)
        {
            return false;
        }

        // ========== OLD INTERFACE ========== //
        public bool CmdSetHiddenParam(SERVO_MOTOR_DB motordb)
        {
            // The old-interface hidden parameter and driver methods are not sent. Out values are
            // fresh defaults or 0, and every result is false.
            return false;
        }
        public bool CmdGetHiddenParam(out SERVO_MOTOR_DB motordb)
        {
            motordb = new SERVO_MOTOR_DB();
            return false;
        }

        public bool CmdDriverGetVersion(out STEP_VERSION lpVersion)
        {
            lpVersion = new STEP_VERSION();
            return false;
        }
        public bool CmdDriverGetParam(uint dwAddr, out int lParamValue)
        {
            lParamValue = 0;
            return false;
        }
        public bool CmdDriverSetParam(uint dwAddr, int lParamValue)
        {
            return false;
        }
        public bool CmdDriverFunction(ushort wFunctionCmd)
        {
            return false;
        }

        // ========== NEW INTERFACE - GENERAL2 ========== //

        // 드라이버 명령 제어용
        public bool CmdDrive2GetVersion( out ushort uVer1, out uint uVer2)
        {
            // The Drive2 version is not read on this adapter, though the Drive2 parameter and
            // function calls below do reach the drive.
            uVer1 = 0;
            uVer2 = 0;
            return false;
        }

        public bool CmdDrive2GetParam(ushort addr, out int lParamValue)
        {
            lParamValue = 0;

            // lParamValue stays 0 if the read fails, and the log shows that 0.
            var nRtn = FAS_Drive2GetParam(m_nPortNo, m_iSlaveNo, addr, ref lParamValue);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_Drive2GetParam({0}, {1}, {2}, [{3}])", m_nPortNo, m_iSlaveNo, addr, lParamValue);
            return nRtn == 0;
        }
        /// <summary>
        /// addr and lParamValue are sent without checks. A failure records LastErrorCode through
        /// the Error log, and a success clears it.
        /// </summary>
        public bool CmdDrive2SetParam(ushort addr, int lParamValue)
        {
            var nRtn = FAS_Drive2SetParam(m_nPortNo, m_iSlaveNo, addr, lParamValue);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_Drive2SetParam({0}, {1}, {2}, {3})", m_nPortNo, m_iSlaveNo, addr, lParamValue);
            return nRtn == 0;
        }

        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, out ushort nRecv1, out int lRecv2)
        {
            nRecv1 = 0;
            lRecv2 = 0;

            // Both out values stay 0 if the call fails.
            var nRtn = FAS_Drive2Function(m_nPortNo, m_iSlaveNo, nFunc, addr, lData, ref nRecv1, ref lRecv2);
            _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_Drive2Function({0}, {1}, {2}, {3}, {4}, [{5}], [{6}])", m_nPortNo, m_iSlaveNo, nFunc, addr, lData, nRecv1, lRecv2);
            return nRtn == 0;
        }
        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, out ushort nRecv1, out int lRecv2, bool bLog)
        {
            nRecv1 = 0;
            lRecv2 = 0;

            var nRtn = FAS_Drive2Function(m_nPortNo, m_iSlaveNo, nFunc, addr, lData, ref nRecv1, ref lRecv2);
            // With bLog false nothing is logged, and LastErrorCode and LastErrorFunction are not
            // touched either way.
            if (bLog) _LogMsg((nRtn == 0) ? LogLevel.Info : LogLevel.Error, nRtn, "FAS_Drive2Function({0}, {1}, {2}, {3}, {4}, [{5}], [{6}])", m_nPortNo, m_iSlaveNo, nFunc, addr, lData, nRecv1, lRecv2);
            return nRtn == 0;
        }

        // v7 only
        public bool CmdSPEEDGetAlarmLog(byte nAlarmIndex, ref uint dwAlarmCode, ref uint dwTime, ref uint dwCmdSpd, ref uint dwActSpd, ref uint dwLoad, ref uint dwTemp, ref uint dwVDC)
        {
            // The remaining methods have no counterpart on this adapter. They return false without
            // logging, and ref arguments are left as passed.
            return false;
        }

        public bool CmdControlReboot()
        {
            return false;
        }

        public bool CmdGetTempVolt(ref ushort nInputVoltage, ref ushort nTemperature)
        {
            return false;
        }

        public bool CmdVoltageCalibration(ref byte nResult, ref ushort nVoltage)
        {
            return false;
        }

        public bool CmdCustomizeFunction(byte[] pSendBuff, out byte[] pRecvBuff)
        {
            // pRecvBuff is an empty array, not null, unlike the alarm and warning log methods,
            // which hand back null.
            pRecvBuff = new byte[0];
            return false;
        }

        public bool CmdObjectRead(ushort id, ref int value)
        {
            return false;
        }

        public bool CmdObjectWrite(ushort id, int value)
        {
            return false;
        }
    }
}
