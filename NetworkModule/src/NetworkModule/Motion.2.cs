using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.ComponentModel;


namespace NetworkModule
{
    /// <summary>
    /// All traffic to the device goes through m_command. Everything the class shows comes from two
    /// sources: lists built from the last loaded description, and cached status copied by
    /// ReadStatus.
    /// </summary>
    public class Motion : IDevice
    {
        /// <summary>
        /// Assigned once in the constructor. NetworkType and ReadMotorDB check it for null, but
        /// most other members dereference it directly, so callers should pass a live command
        /// object.
        /// </summary>
        protected readonly ICommand m_command;

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();


        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_MOTION;


        /// <summary>
        /// Set only by SetDeviceDescription. LoadDeviceDescription reads its sFullPathName and
        /// ProductType reads its Type, so both depend on that call having run.
        /// </summary>
        private DescFileNode m_descfile;

        private string m_sProductName = "";

        private string m_sProductID; // ProductID must not change!!
        /// <summary>
        /// Connection health counter. Each failed ReadStatus adds 10 and each good one subtracts 1,
        /// down to 0. IsConnected holds while the count is 20 or less. Starting from 0, a third
        /// failure in a row gives 30 and flips the device to disconnected; Disconnect sets 30
        /// directly.
        /// </summary>
        private uint m_nTimeoutCount;


        /// <summary>
        /// The seven view flags are returned by IsViewAllowed. LoadDeviceDescription sets them from
        /// which /Model/View nodes exist. ReadAdditionalInformation may overwrite them for
        /// file-backed or bootloader targets.
        /// </summary>
        private bool m_bShowParamListView;

        private bool m_bShowIOMonitorView;

        private bool m_bShowIOSettingView;

        private bool m_bShowMotionTestView;

        private bool m_bShowRepeatTestView;

        private bool m_bShowPosTableView;

        private bool m_bShowAlarmLogsView;

        /// <summary>
        /// True when the description has /Model/AdvanceConfig/SetIDValue; it is read back through
        /// IsSupport_SetIDValue.
        /// </summary>
        private bool m_bSupportedSettingIDValue;

        private bool m_bSupportedAutoTuning;


        /// <summary>
        /// Stores the descriptor and copies its name and ID into the cached fields. It always
        /// returns true and performs no validation.
        /// </summary>
        public bool SetDeviceDescription(DescFileNode desc)
        {
            this.m_descfile = desc;

            this.m_sProductName = desc.Name;
            this.m_sProductID = desc.ID;

            return true;
        }

        /// <summary>
        /// RepeatMotion keeps a back-reference to this instance. InitStatus fills the 49 status
        /// slots with Int32.MaxValue and empty text, so views show nothing until the first
        /// ReadStatus changes them.
        /// </summary>
        public Motion(ICommand commandtarget)
        {
            this.m_command = commandtarget;
            this.m_repeat = new RepeatMotion(this);

            this.InitStatus();
        }

        //General Interface
        public virtual int NetworkType
        {
            get
            {
                // Reports 0 when there is no command object; it is the only property here that
                // guards against a null command.
                if (m_command == null)
                {
                    return 0;
                }
                return this.m_command.NetworkType;
            }
        }

        public DEVICETYPE DeviceType
        {
            get { return DEVICE_TYPE; }
        }

        public DescFileNode DeviceDesc
        {
            get { return this.m_descfile; }
        }

        public ushort ProductType
        {
            get
            {
                // Cast of the descriptor's Type. It needs SetDeviceDescription to have run first,
                // otherwise m_descfile is null.
                return (ushort)this.m_descfile.Type;
            }
        }

        public string ProductName
        {
            get
            {
                return this.m_sProductName;
            }
        }

        public string ProductID
        {
            get { return this.m_sProductID; }
        }

        public virtual int DeviceID
        {
            get
            {
                return m_command.DeviceID;
            }
        }

        public virtual TARGET_ID TargetID
        {
            get
            {
                return m_command.TargetID;
            }
        }

        public virtual string TargetIDString
        {
            get
            {
                return m_command.TargetIDString;
            }
        }

        public virtual string TargetIDFullString
        {
            get
            {
                return m_command.TargetIDFullString;
            }
        }

        public virtual string TargetIDShortString
        {
            get
            {
                return m_command.TargetIDShortString;
            }
        }


        public string VersionNumber
        {
            get
            {
                return String.Format("{0}.{1}.{2}.{3}", m_command.VersionNo[0], m_command.VersionNo[1], m_command.VersionNo[2], m_command.VersionNo[3]);
            }
        }

        public string VersionString
        {
            get
            {
                return m_command.Version;
            }
        }


        /// <summary>
        /// Runs after LoadDeviceDescription. It adjusts the view flags to the kind of target, trims
        /// the pin and position-table lists to the counts the device reports, then requests motor
        /// information. For netbase and POS drives it also asks for extra data. It returns false on
        /// a count mismatch or when the motor information request fails.
        /// </summary>
        public bool ReadAdditionalInformation()
        {
            if (this.m_command != null)
            {
                // A file-backed target (NETWORK_FILE) can only show what the file contains. The
                // parameter, I/O-setting and position-table views follow the CommandFile flags,
                // and the live views are switched off.
                if (this.m_command.NetworkType == (int) NWType.NETWORK_FILE)
                {
                    CommandFile cmd = this.m_command as CommandFile;

                    this.m_bShowParamListView = cmd.IsParameterInclude;
                    this.m_bShowIOMonitorView = false;
                    this.m_bShowIOSettingView = cmd.IsIOAssignMapInclude;
                    this.m_bShowMotionTestView = false;
                    this.m_bShowRepeatTestView = false;
                    this.m_bShowPosTableView = cmd.IsPositionTableInclude;
                    this.m_bShowAlarmLogsView = false;
                }
                else
                {
                    // A device in bootloader mode gets every view switched off. Other network
                    // targets keep the flags LoadDeviceDescription set.
                    if (this.m_command.IsBootloader == true)
                    {
                        this.m_bShowParamListView = false;
                        this.m_bShowIOMonitorView = false;
                        this.m_bShowIOSettingView = false;
                        this.m_bShowMotionTestView = false;
                        this.m_bShowRepeatTestView = false;
                        this.m_bShowPosTableView = false;
                        this.m_bShowAlarmLogsView = false;
                    }
                }

                // Protocol version 8 devices report their own pin and item counts. A smaller count
                // trims the description list from its end: a description with 16 input pins and a
                // device reporting 12 removes indexes 12 to 15. A larger count is treated as a
                // mismatch and returns false. A count of 0 leaves the list as it was.
                if (this.m_command.ProtocolVer == 8)
                {
                    if (this.m_command.InputPinCount > 0)
                    {
                        if (this.m_command.InputPinCount < this.m_lstInputPins.Count)
                        {
                            this.m_lstInputPins.RemoveRange((int)this.m_command.InputPinCount, this.m_lstInputPins.Count - (int)this.m_command.InputPinCount);
                        }
                        else if (this.m_command.InputPinCount > this.m_lstInputPins.Count)
                        {
                            logger.Warn("Incorrect Input pin information. : {0} => Type {1}", this.m_command.TargetIDString, this.m_command.Type);
                            return false;
                        }
                    }

                    if (this.m_command.OutputPinCount > 0)
                    {
                        if (this.m_command.OutputPinCount < this.m_lstOutputPins.Count)
                        {
                            this.m_lstOutputPins.RemoveRange((int)this.m_command.OutputPinCount, this.m_lstOutputPins.Count - (int)this.m_command.OutputPinCount);
                        }
                        else if (this.m_command.OutputPinCount > this.m_lstOutputPins.Count)
                        {
                            logger.Warn("Incorrect Output pin information. : {0} => Type {1}", this.m_command.TargetIDString, this.m_command.Type);
                            return false;
                        }
                    }

                    if (this.m_command.PTItemCount > 0)
                    {
                        if (this.m_command.PTItemCount < this.m_lstPTItems.Count)
                        {
                            this.m_lstPTItems.RemoveRange((int)this.m_command.PTItemCount, this.m_lstPTItems.Count - (int)this.m_command.PTItemCount);
                        }
                        else if (this.m_command.PTItemCount > this.m_lstPTItems.Count)
                        {
                            logger.Warn("Incorrect Position table item count information. : {0} => Type {1}", this.m_command.TargetIDString, this.m_command.Type);
                            return false;
                        }
                    }
                }
            }

            // Any failure here returns false before the netbase and motor-database reads run.
            if (this.m_command.RequestMotorInfo() == false)
            {
                return false;
            }

            if (this.IsNetBaseDrive == true)
            {
                // The result of the netbase request is not checked, so a failure here does not
                // fail the method.
                this.m_command.RequestNetbaseInfo();
            }

            if ((this.m_command != null) && (this.IsPOSDrive == true))
            {
                // Only POS drives read the drive-card values that fill the MotorDb* properties.
                this.ReadMotorDB();
            }

            return true;
        }

        public ICommand Command
        {
            get
            {
                return this.m_command;
            }
        }

        public string LastErrorFunction
        {
            get
            {
                return this.m_command.LastErrorFunction;
            }
        }

        public int LastErrorCode
        {
            get
            {
                return this.m_command.LastErrorCode;
            }
        }

        public bool IsConnected
        {
            // 20 is the highest timeout count still treated as connected. Two consecutive failures
            // (count 20) keep the device online; a third does not.
            get { return (this.m_nTimeoutCount <= 20u); }
        }

        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public bool IsVirtual
        {
            get { return m_command.IsVirtual; }
        }

        public bool IsBootloader
        {
            get { return m_command.IsBootloader; }
        }

        public string NetbaseVersion
        {
            get 
            {
                if (IsNetBaseDrive)
                {
                    if (IsPOSDrive) 
                    {
                        uint version = m_command.NetbaseVersion2;
                        return String.Format("{0}.{1}.{2}.{3}", (version>>12)&0x0f, (version>>8)&0x0f, (version>>4)&0x0f, version&0x0f);
                    }
                    return String.Format("{0}", (m_command.NetbaseVersion2 >> 5) & 0xff);
                }
                return "";
            }
        }

        public bool IsViewAllowed(VIEWTYPE view)
        {
            // Any view type not listed here returns false, so a new VIEWTYPE member stays hidden
            // until it gets a case and a flag.
            switch (view)
            {
                case VIEWTYPE.VIEW_PARAMLIST:
                    return this.m_bShowParamListView;

                case VIEWTYPE.VIEW_IOMONITOR:
                    return this.m_bShowIOMonitorView;

                case VIEWTYPE.VIEW_IOSETTING:
                    return this.m_bShowIOSettingView;

                case VIEWTYPE.VIEW_MOTIONTEST:
                    return this.m_bShowMotionTestView;

                case VIEWTYPE.VIEW_REPEATTEST:
                    return this.m_bShowRepeatTestView;

                case VIEWTYPE.VIEW_POSTABLE:
                    return this.m_bShowPosTableView;

                case VIEWTYPE.VIEW_ALARMLOG:
                    return this.m_bShowAlarmLogsView;

                default:
                    return false;
            }
        }

        public bool IsSupport_SetIDValue
        {
            get { return this.m_bSupportedSettingIDValue; }
        }

        public bool IsSupport_AutoTuning
        {
            get { return this.m_bSupportedAutoTuning; }
        }

        /// <summary>
        /// Logs only when the device was still counted as connected and is not virtual. Setting the
        /// count to 30 makes IsConnected false at once, so later ReadStatus calls return false
        /// without talking to the device.
        /// </summary>
        public void Disconnect()
        {
            if (this.IsConnected && !this.m_command.IsVirtual)
            {
                logger.Info("Disconnected {0} ({1})", this.m_sProductName, this.m_command.TargetIDString);
            }
            this.m_nTimeoutCount = 30;
            if (!this.m_command.IsVirtual)
            {
                this.m_command.Disconnect();
            }
        }


        /// <summary>
        /// Stays null until InitAxisStatusDesc runs, which only happens when the description has a
        /// Motions view, so AxisStatusNames can return null.
        /// </summary>
        private string[] m_lstAxisStatusName;

        /// <summary>
        /// Replaced, not appended to, by InitPositionStatusDesc. The filter it applies depends on
        /// m_StatusUpdateFunc at that moment.
        /// </summary>
        private List<POSITIONSTATUS> m_lstPositionStatus = new List<POSITIONSTATUS>();

        /// <summary>
        /// The 49 status slots are indexed by POSITION_INDEX values, with display text in the
        /// parallel array. PositionValues and PositionValueText hand out these same arrays, so
        /// readers see ReadStatus updates in place.
        /// </summary>
        private int[] m_StatusValues = new int[49];
        private string[] m_StatusValueText = new string[49];
        private int m_nCMDPOS;
        private int m_nACTPOS;
        private int m_nPOSERR;
        private int m_nACTVEL;
        private int m_nAlarmType;
        private uint m_uAxisStatus;
        private int m_nLoadF1;

        private float m_fACTVEL_RPM;
        private string m_sACTVEL_RPM = "";

        private int m_nInputVoltage;
        private string m_sInputVoltage = "";

        private bool m_bJogging = false;
        private bool m_bStopping = false;

        /// <summary>
        /// Set by ReadStatus(1) and cleared by the next ReadStatus(0), which then skips its own
        /// device read.
        /// </summary>
        private bool m_flagReadStatusAlreadyCalled = false;

        /// <summary>
        /// Held as 64 bits so the V8 status commands can keep the extended input bits; the 32-bit
        /// paths store only the low word here.
        /// </summary>
        private ulong m_uINPUT;
        private uint m_uOUTPUT;

        /// <summary>
        /// Twelve slot indexes chosen by the description's GetAllStatusEx/Status entries.
        /// CmdGetAllStatusEx returns one value per entry, and ReadStatus stores each value at the
        /// slot that entry names.
        /// </summary>
        private byte[] abStatusExType = new byte[12];


        /// <summary>
        /// Resets the status slots and most cached readings. It does not reset m_nPOSERR, m_uINPUT,
        /// m_uOUTPUT or the current position-table item. ReadStatus only rewrites a slot when the
        /// reading differs from its cached field, so a first reading equal to a cached value leaves
        /// that slot at Int32.MaxValue and empty text.
        /// </summary>
        public virtual void InitStatus()
        {
            for (int i =  0; i < 49; i++)
            {
                this.m_StatusValues[i] = Int32.MaxValue;
                this.m_StatusValueText[i] = "";
            }

            this.m_nCMDPOS = 0;
            this.m_nACTPOS = 0;
            this.m_nACTVEL = 0;
            this.m_fACTVEL_RPM = 0;

            this.m_nAlarmType = 0;

            this.m_uAxisStatus = 0;

            this.m_nInputVoltage = 0;

            this.m_sACTVEL_RPM = "0.00";
            this.m_sInputVoltage = "0.0";

            this.m_bJogging = false;
            this.m_bStopping = false;
        }

        /// <summary>
        /// Chosen by LoadDeviceDescription only when the description has a Motions view; otherwise
        /// it keeps the enum's default value. ReadStatus branches on it.
        /// </summary>
        private STATUS_UPDATE_FUNC m_StatusUpdateFunc;

        /// <summary>
        /// The drive-kind flags below are set only by LoadDeviceDescription from the DriveType
        /// text. They drive IsDriveEnabled, DriveEnable, DriveAlarmReset, NetbaseVersion and
        /// ReadAdditionalInformation.
        /// </summary>
        private bool m_bSERVODrive;

        private bool m_bSTEPDrive;

        private bool m_bPOSDrive;

        private bool m_bNetBaseDrive;

        private bool m_bMotorIncluded;

        // ReadStatus
        // option should be 0 or 1
        // when option = 0, function will immediatly read
        // when option = 1, function will check if it was already called or not,
        //    if already called, will idle until next option 0 done
        public virtual bool ReadStatus(int option)
        {
            // A disconnected device (timeout count above 20) and a virtual device both return
            // false here without touching the timeout count, so DeviceDisconnected cannot fire
            // twice for one disconnection.
            if (!this.IsConnected || this.IsVirtual)
            {
                return false;
            }

            // Example: a UI timer calls ReadStatus(0) while RepeatMotion polls ReadStatus(1). The
            // (1) call reads and sets the flag, and the next (0) call clears it and returns true
            // without a device round trip, so the two pollers do not double the traffic.
            if (option == 1)
            {
                this.m_flagReadStatusAlreadyCalled = true;
            }
            else
            {
                if (this.m_flagReadStatusAlreadyCalled == true)
                {
                    this.m_flagReadStatusAlreadyCalled = false;
                    return true;
                }
            }

            bool bResult = false;
            // In bootloader mode no status exists, so a bare acknowledge serves as the liveness
            // check for the timeout count.
            if (m_command.IsBootloader == true)
            {
                bResult = m_command.CmdAck();
            }
            else
            {
                // The four branches below differ only in which command fills the values. Each
                // reading is compared with its cached field, and only changed readings rewrite the
                // slot value and its display text, which limits string building on every poll.
                if (this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS)
                {
                    uint uInput, uOutput, uAxisStatus;
                    int nCMDPOS, nACTPOS, nPosErr, nActVel;
                    ushort wCurrPTItem;

                    bResult = m_command.CmdGetAllStatus(out uInput, out uOutput, out uAxisStatus, out nCMDPOS, out nACTPOS, out nPosErr, out nActVel, out wCurrPTItem);
                    if (bResult != false)
                    {
                        if (this.m_uINPUT != uInput)
                        {
                            this.m_uINPUT = uInput;

                            // The (int) cast keeps the bit pattern. The text always shows eight
                            // hex digits, so an input word of 10 becomes "0x0000000A".
                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT] = (int) uInput;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_INPUT] = String.Format("0x{0:X8}", uInput);

                        }

                        if (this.m_uOUTPUT != uOutput)
                        {
                            this.m_uOUTPUT = uOutput;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_OUTPUT] = (int) uOutput;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_OUTPUT] = String.Format("0x{0:X8}", uOutput);
                        }

                        if (this.m_uAxisStatus != uAxisStatus)
                        {
                            this.m_uAxisStatus = uAxisStatus;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_AXISSTATUS] = (int) uAxisStatus;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
                        }

                        if (this.m_nCMDPOS != nCMDPOS)
                        {
                            this.m_nCMDPOS = nCMDPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS.ToString();
                        }

                        if (this.m_nACTPOS != nACTPOS)
                        {
                            this.m_nACTPOS = nACTPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS.ToString();
                        }

                        if (this.m_nACTVEL != nActVel)
                        {
                            this.m_nACTVEL = nActVel;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel.ToString();

                            // VELOCITY UNIT CHANGE TO RPM
                            this.m_fACTVEL_RPM = (float)nActVel * 60 / (float)this.m_uMotorResolution;
                            // The RPM figure set just above is velocity × 60 / resolution. A
                            // reading of 5000 with the default resolution of 10000 gives 30, shown
                            // as "30.00". The resolution is only ever assigned positive values in
                            // this class, so the divisor is never zero.
                            this.m_sACTVEL_RPM = this.m_fACTVEL_RPM.ToString("F2");
                        }

                        if (this.m_nPOSERR != nPosErr)
                        {
                            this.m_nPOSERR = nPosErr;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr.ToString();
                        }

                        // The cached item number starts at ushort.MaxValue, so the first reported
                        // item always counts as a change unless the device also reports 65535.
                        if (this.m_uCurrentPTITEMNO != wCurrPTItem)
                        {
                            this.m_uCurrentPTITEMNO = wCurrPTItem;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_CURPTITEM] = wCurrPTItem;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CURPTITEM] = wCurrPTItem.ToString();
                        }

                        byte nAlarmType = 0;
                        // The alarm type needs a second command. Its result replaces bResult, so a
                        // failed alarm read counts as a failed poll for the timeout count even
                        // when the main status read succeeded.
                        bResult = m_command.CmdGetAlarmType(out nAlarmType);
                        if (bResult != false)
                        {
                            if (this.m_nAlarmType != nAlarmType)
                            {
                                this.m_nAlarmType = nAlarmType;

                                this.m_StatusValues[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType;
                                this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType.ToString();
                            }
                        }
                    }
                }
                else if (this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8)
                {
                    ulong uInput;
                    uint uOutput, uAxisStatus;
                    int nCMDPOS, nACTPOS, nPosErr, nActVel;
                    ushort wCurrPTItem;

                    // The V8 command returns 64 input bits. The low 32 bits go to the INPUT slot
                    // and the high 32 bits to the INPUT_EXTENSION slot.
                    bResult = m_command.CmdGetAllStatusV8(out uInput, out uOutput, out uAxisStatus, out nCMDPOS, out nACTPOS, out nPosErr, out nActVel, out wCurrPTItem);
                    if (bResult != false)
                    {
                        if (this.m_uINPUT != uInput)
                        {
                            this.m_uINPUT = uInput;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT] = (int)uInput;
                            // Example: an input of 0x0300000010 stores 0x10 in the INPUT slot and
                            // 0x3 in INPUT_EXTENSION. The X10 text shows at least ten hex digits,
                            // here "0x0300000010".
                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT_EXTENSION] = (int)(uInput >> 32);
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_INPUT] = String.Format("0x{0:X10}", uInput);
                        }

                        if (this.m_uOUTPUT != uOutput)
                        {
                            this.m_uOUTPUT = uOutput;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_OUTPUT] = (int)uOutput;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_OUTPUT] = String.Format("0x{0:X8}", uOutput);
                        }

                        if (this.m_uAxisStatus != uAxisStatus)
                        {
                            this.m_uAxisStatus = uAxisStatus;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_AXISSTATUS] = (int)uAxisStatus;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
                        }

                        if (this.m_nCMDPOS != nCMDPOS)
                        {
                            this.m_nCMDPOS = nCMDPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS.ToString();
                        }

                        if (this.m_nACTPOS != nACTPOS)
                        {
                            this.m_nACTPOS = nACTPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS.ToString();
                        }

                        if (this.m_nACTVEL != nActVel)
                        {
                            this.m_nACTVEL = nActVel;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel.ToString();

                            // VELOCITY UNIT CHANGE TO RPM
                            this.m_fACTVEL_RPM = (float)nActVel * 60 / (float)this.m_uMotorResolution;
                            this.m_sACTVEL_RPM = this.m_fACTVEL_RPM.ToString("F2");
                        }

                        if (this.m_nPOSERR != nPosErr)
                        {
                            this.m_nPOSERR = nPosErr;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr.ToString();
                        }

                        if (this.m_uCurrentPTITEMNO != wCurrPTItem)
                        {
                            this.m_uCurrentPTITEMNO = wCurrPTItem;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_CURPTITEM] = wCurrPTItem;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CURPTITEM] = wCurrPTItem.ToString();
                        }

                        byte nAlarmType = 0;
                        bResult = m_command.CmdGetAlarmType(out nAlarmType);
                        if (bResult != false)
                        {
                            if (this.m_nAlarmType != nAlarmType)
                            {
                                this.m_nAlarmType = nAlarmType;

                                this.m_StatusValues[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType;
                                this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType.ToString();
                            }
                        }
                    }
                }
                else if (this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8)
                {
                    ulong uInput;
                    uint uOutput, uAxisStatus;
                    int nCMDPOS, nACTPOS, nPosErr, nActVel;
                    ushort wCurrPTItem;

                    // Same handling as the V8 branch, except that the current position-table item
                    // is stored in the POSITION_ABSCURPTIEM slot instead of POSITION_CURPTITEM.
                    bResult = m_command.CmdGetAllABSStatusV8(out uInput, out uOutput, out uAxisStatus, out nCMDPOS, out nACTPOS, out nPosErr, out nActVel, out wCurrPTItem);
                    if (bResult != false)
                    {
                        if (this.m_uINPUT != uInput)
                        {
                            this.m_uINPUT = uInput;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT] = (int)uInput;
                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT_EXTENSION] = (int)(uInput >> 32);
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_INPUT] = String.Format("0x{0:X10}", uInput);
                        }

                        if (this.m_uOUTPUT != uOutput)
                        {
                            this.m_uOUTPUT = uOutput;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_OUTPUT] = (int)uOutput;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_OUTPUT] = String.Format("0x{0:X8}", uOutput);
                        }

                        if (this.m_uAxisStatus != uAxisStatus)
                        {
                            this.m_uAxisStatus = uAxisStatus;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_AXISSTATUS] = (int)uAxisStatus;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
                        }

                        if (this.m_nCMDPOS != nCMDPOS)
                        {
                            this.m_nCMDPOS = nCMDPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CMDPOS] = nCMDPOS.ToString();
                        }

                        if (this.m_nACTPOS != nACTPOS)
                        {
                            this.m_nACTPOS = nACTPOS;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTPOS] = nACTPOS.ToString();
                        }

                        if (this.m_nACTVEL != nActVel)
                        {
                            this.m_nACTVEL = nActVel;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTVEL] = nActVel.ToString();

                            // VELOCITY UNIT CHANGE TO RPM
                            this.m_fACTVEL_RPM = (float)nActVel * 60 / (float)this.m_uMotorResolution;
                            this.m_sACTVEL_RPM = this.m_fACTVEL_RPM.ToString("F2");
                        }

                        if (this.m_nPOSERR != nPosErr)
                        {
                            this.m_nPOSERR = nPosErr;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_POSERR] = nPosErr.ToString();
                        }

                        if (this.m_uCurrentPTITEMNO != wCurrPTItem)
                        {
                            this.m_uCurrentPTITEMNO = wCurrPTItem;

                            this.m_StatusValues[(int)POSITION_INDEX.POSITION_ABSCURPTIEM] = wCurrPTItem;
                            this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ABSCURPTIEM] = wCurrPTItem.ToString();
                        }

                        byte nAlarmType = 0;
                        bResult = m_command.CmdGetAlarmType(out nAlarmType);
                        if (bResult != false)
                        {
                            if (this.m_nAlarmType != nAlarmType)
                            {
                                this.m_nAlarmType = nAlarmType;

                                this.m_StatusValues[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType;
                                this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ALARMTYPE] = nAlarmType.ToString();
                            }
                        }
                    }
                }
                else if (this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX)
                {
                    // Extended mode: one command returns twelve values whose meaning is set by
                    // abStatusExType. The first loop stores the raw values. The second loop
                    // rebuilds the cached fields and the text for each listed slot.
                    int[] nStatusValues = new int[12];

                    bResult = m_command.CmdGetAllStatusEx(this.abStatusExType, nStatusValues);

                    if (bResult != false)
                    {
                        for (int i = 0; i < 12; i++)
                        {
                            // Indexes of 49 or more fall outside the slot arrays and are dropped
                            // in both passes.
                            if (this.abStatusExType[i] < 49)
                            {
                                m_StatusValues[abStatusExType[i]] = nStatusValues[i];
                            }
                        }

                        for (int i = 0; i < 12; i++)
                        {
                            if (this.abStatusExType[i] >= 49)
                                continue;

                            switch (this.abStatusExType[i])
                            {
                                case (int)POSITION_INDEX.POSITION_INPUT:
                                    {
                                        // Input text is rebuilt only on change. Protocol 8 joins
                                        // INPUT_EXTENSION as the high word with INPUT as the low
                                        // word: extension 0x3 and input 0x10 give 0x0300000010.
                                        // The (uint) cast stops a negative INPUT value from
                                        // filling the high word with sign bits.
                                        if (this.m_command.ProtocolVer != 8)
                                        {
                                            uint uInput = (uint) this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT];
                                            if (this.m_uINPUT != uInput)
                                            {
                                                this.m_uINPUT = uInput;
                                                this.m_StatusValueText[(int)POSITION_INDEX.POSITION_INPUT] = String.Format("0x{0:X8}", uInput);
                                            }
                                        }
                                        else
                                        {
                                            ulong uInput = (ulong)this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT_EXTENSION];
                                            uInput = (uInput << 32) | (uint)this.m_StatusValues[(int)POSITION_INDEX.POSITION_INPUT];
                                            if (this.m_uINPUT != uInput)
                                            {
                                                this.m_uINPUT = uInput;
                                                this.m_StatusValueText[(int)POSITION_INDEX.POSITION_INPUT] = String.Format("0x{0:X10}", uInput);
                                            }
                                        }
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_OUTPUT:
                                    {
                                        // Unlike the input case, output and the other slots below
                                        // are refreshed on every poll, whether or not they
                                        // changed.
                                        this.m_uOUTPUT = (uint)this.m_StatusValues[(int)POSITION_INDEX.POSITION_OUTPUT];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_OUTPUT] = String.Format("0x{0:X8}", this.m_uOUTPUT);
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_AXISSTATUS:
                                    {
                                        this.m_uAxisStatus = (uint)this.m_StatusValues[(int)POSITION_INDEX.POSITION_AXISSTATUS];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_AXISSTATUS] = String.Format("0x{0:X8}", this.m_uAxisStatus);
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_CMDPOS:
                                    {
                                        this.m_nCMDPOS = this.m_StatusValues[(int)POSITION_INDEX.POSITION_CMDPOS];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CMDPOS] = this.m_nCMDPOS.ToString();
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_ACTPOS:
                                    {
                                        this.m_nACTPOS = this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTPOS];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTPOS] = this.m_nACTPOS.ToString();
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_ACTVEL:
                                    {
                                        this.m_nACTVEL = this.m_StatusValues[(int)POSITION_INDEX.POSITION_ACTVEL];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ACTVEL] = this.m_nACTVEL.ToString();

                                        // VELOCITY UNIT CHANGE TO RPM
                                        this.m_fACTVEL_RPM = (float)this.m_nACTVEL * 60 / (float)this.m_uMotorResolution;
                                        this.m_sACTVEL_RPM = this.m_fACTVEL_RPM.ToString("F2");
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_POSERR:
                                    {
                                        this.m_nPOSERR = this.m_StatusValues[(int)POSITION_INDEX.POSITION_POSERR];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_POSERR] = this.m_nPOSERR.ToString();
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_CURPTITEM:
                                    {
                                        this.m_uCurrentPTITEMNO = (ushort)this.m_StatusValues[(int)POSITION_INDEX.POSITION_CURPTITEM];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_CURPTITEM] = this.m_uCurrentPTITEMNO.ToString();
                                        break;
                                    }
                                case (int)POSITION_INDEX.POSITION_ALARMTYPE:
                                    {
                                        this.m_nAlarmType = this.m_StatusValues[(int)POSITION_INDEX.POSITION_ALARMTYPE];
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_ALARMTYPE] = this.m_nAlarmType.ToString();
                                        break;
                                    }

                                case (int)POSITION_INDEX.POSITION_LOAD_F1:
                                    {
                                        this.m_nLoadF1 = this.m_StatusValues[(int)POSITION_INDEX.POSITION_LOAD_F1];
                                        // Stored in tenths: a value of 123 is shown as "12.3".
                                        this.m_StatusValueText[(int)POSITION_INDEX.POSITION_LOAD_F1] = (m_nLoadF1 / 10.0f).ToString("F1");
                                        break;
                                    }

                                default:
                                    // Any other listed slot is shown as its plain decimal value.
                                    this.m_StatusValueText[abStatusExType[i]] = this.m_StatusValues[abStatusExType[i]].ToString();
                                    break;
                            }
                        }
                    }
                }
            }
            // A success lowers the count by one, to no less than zero. After a run of failures,
            // the count falls back one step per good poll, not all at once.
            if (bResult != false)
            {
                if (this.m_nTimeoutCount > 0)
                {
                    this.m_nTimeoutCount--;
                }
            }
            else
            {
                // Each failure adds 10. The poll that pushes the count past 20 logs, raises
                // DeviceDisconnected once and returns false. Earlier failures still return true,
                // so callers see a failure only once the device is treated as gone.
                this.m_nTimeoutCount += 10;
                if (this.IsConnected == false)
                {
                    logger.Info("Disconnected {0} ({1})", this.m_sProductName, this.m_command.TargetIDString);
                    if (this.DeviceDisconnected != null)
                    {
                        this.DeviceDisconnected(this, new DeviceEventArgs { Device=this });
                    }
                    return false;
                }
            }

            return true;
        }

        public bool IsBusy
        {
            get
            {
                // A virtual device is never busy. Otherwise any motion, homing or jog, a running
                // position table, or an active repeat loop counts as busy.
                return (!this.IsVirtual && (this.IsMotioning || this.IsHoming || this.IsJogging || this.IsPTRunning || this.m_repeat.IsRepeating));
            }
        }



        /// <summary>
        /// Builds the device model from the XML file named by the descriptor. In order, it sets the
        /// drive-kind flags, loads the parameters, sets the view flags and per-view descriptions,
        /// and chooses the status command. It returns false when DriveType is missing or unknown or
        /// the description has no parameters. Later steps look up data from earlier ones, so their
        /// order matters.
        /// </summary>
        public bool LoadDeviceDescription()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, XmlDocument will not fetch external entities or DTDs that the
            // model file refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(this.m_descfile.sFullPathName);

            XmlNode driveNode = xmlDoc.SelectSingleNode(@"/Model/Info/DriveType");
            if (driveNode == null)
            {
                return false;
            }

            // Each recognised DriveType sets three or four flags. A flag not named in a branch
            // keeps its previous value. An unrecognised type returns false before any parameter is
            // read.
            string driveType = driveNode.InnerText;

            //      driveType == "SERVO" or "STEP" or "POS" or "MOTIONLINK" or "SERVO2" or "STEP2"
            if (driveType.Equals("SERVO"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (driveType == "STEP")
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (driveType == "SERVO2")
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (driveType == "STEP2")
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (driveType == "MOTIONLINK")
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = false;
            }
            else if (driveType == "POS")
            {
                // POS also sets the servo flag, so POS drives take the servo branches in
                // IsDriveEnabled, DriveEnable and DriveAlarmReset.
                m_bSERVODrive = true;
                m_bPOSDrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else
            {
                return false;
            }

            //Must be presented on all Motors
            XmlNodeList paramNodeList = xmlDoc.SelectNodes(@"/Model/Parameter/DefaultParam/param");
            // A description with no DefaultParam/param entries is rejected. Each entry becomes a
            // PARAMETER appended to m_lstParameters in file order, and that order is the index
            // order that LoadParametersFromFileWork relies on.
            if (paramNodeList.Count <= 0)
            {
                return false;
            }
            foreach (XmlNode paramNode in paramNodeList)
            {
                PARAMETER newParam = new PARAMETER(paramNode);
                this.m_lstParameters.Add(newParam);
            }

            // A parameter file may hold fewer parameters than the model describes. With 45
            // described and 40 in the file, the last 5 are removed from the end of the list.
            if (this.m_command.NetworkType == (int) NWType.NETWORK_FILE)
            {
                CommandFile cmd = this.m_command as CommandFile;

                if (cmd.IsParameterInclude && (cmd.ParameterCount > 0) && (cmd.ParameterCount < m_lstParameters.Count))
                {
                    while (cmd.ParameterCount < m_lstParameters.Count)
                    {
                        this.m_lstParameters.RemoveAt(this.m_lstParameters.Count - 1);
                    }
                }
            }

            XmlNode viewnode = xmlDoc.SelectSingleNode(@"/Model/View/ParameterList");
            m_bShowParamListView = (viewnode != null);

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/Motions");
            m_bShowMotionTestView = (viewnode != null);
            if (viewnode != null)
            {
                // Axis status names are read here. GETALLSTATUS is the fallback when
                // StatusUpdateFunction is missing or has an unknown value.
                InitAxisStatusDesc(viewnode);

                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;

                XmlNode updateNode = viewnode.SelectSingleNode(@"StatusUpdateFunction");
                if (updateNode != null)
                {
                    if (updateNode.InnerText.Equals("FAS_GetAllStatus"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                    }
                    else if (updateNode.InnerText.Equals("FAS_GetAllStatus_V8"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                    }
                    else if (updateNode.InnerText.Equals("FAS_GetAllABSStatus_V8"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8;
                    }
                    else if (updateNode.InnerText.Equals("FAS_GetAllStatusEx"))
                    {
                        // FAS_GetAllStatusEx needs a list of status slots. Without that list, the
                        // code falls back to the V8 or plain command depending on the protocol
                        // version.
                        XmlNodeList statusList = viewnode.SelectNodes(@"GetAllStatusEx/Status");
                        if (statusList == null)
                        {
                            if (this.Command.ProtocolVer == 8)
                            {
                                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                            }
                            else
                            {
                                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                            }
                        }
                        else
                        {
                            bool bStatusExSupported = true;

                            // On a serial link, a trial call with a zeroed type array checks
                            // whether the device answers the extended command. If it does not, the
                            // same protocol-version fallback applies.
                            if (this.NetworkType == (int) NWType.NETWORK_SERIAL)
                            {
                                byte[] btType = new byte[12];
                                int[] nvalue = new int[12];

                                for (int i = 0; i < 12; i++)
                                {
                                    btType[i] = 0;
                                }

                                if (this.Command.CmdGetAllStatusEx(btType, nvalue) == false)
                                {
                                    bStatusExSupported = false;

                                    if (this.Command.ProtocolVer == 8)
                                    {
                                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                                    }
                                    else
                                    {
                                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                                    }
                                }
                            }

                            if (bStatusExSupported)
                            {
                                // A status list with more than 12 entries is a mistake in the
                                // description file and is not handled here.

                                for (int i=0; i<statusList.Count; i++)
                                {
                                    // A Status entry that is not a byte value becomes slot index
                                    // 0.
                                    if (Byte.TryParse(statusList[i].InnerText, out this.abStatusExType[i]) == false)
                                    {
                                        this.abStatusExType[i] = 0;
                                    }
                                }
                                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX;
                            }
                        }
                    }
                }

                // This runs after the status command is chosen because InitPositionStatusDesc
                // filters items by the chosen mode.
                InitPositionStatusDesc(viewnode);
            }

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/Repeat");
            this.m_bShowRepeatTestView = (viewnode != null);

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/IOMonitor");
            this.m_bShowIOMonitorView = (viewnode != null);
            if (viewnode != null)
            {
                // The IOMonitor logic lists must exist before IOSetting and PT are processed:
                // InitIOPinDesc looks up fixed logics by name in them, and InitPTDesc counts "PT
                // OUT" logics in them.
                InitIOLogicDesc(viewnode);
            }

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/IOSetting");
            this.m_bShowIOSettingView = (viewnode != null);
            if (viewnode != null)
            {
                InitIOPinDesc(viewnode);
            }

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/PT");
            this.m_bShowPosTableView = (viewnode != null);
            if (viewnode != null)
            {
                InitPTDesc(viewnode);
            }

            viewnode = xmlDoc.SelectSingleNode(@"/Model/View/AlarmLogs");
            this.m_bShowAlarmLogsView = (viewnode != null);
            if (viewnode != null)
            {
                InitAlarmLogsDesc(viewnode);
            }

            XmlNode advnode = xmlDoc.SelectSingleNode(@"/Model/AdvanceConfig/SetIDValue");
            this.m_bSupportedSettingIDValue = (advnode != null);

            return true;
        }


        public virtual bool IsSERVODrive
        {
            get { return this.m_bSERVODrive; }
        }
        public virtual bool IsSTEPDrive
        {
            get { return this.m_bSTEPDrive; }
        }
        public virtual bool IsPOSDrive
        {
            get { return this.m_bPOSDrive; }
        }

        public virtual bool IsNetBaseDrive
        {
            get { return this.m_bNetBaseDrive; }
        }

        public virtual bool HasMotor
        {
            get { return this.m_bMotorIncluded; }
        }

        public string MotorName
        {
            get { return this.m_command.MotorName; }
        }

        public string MotorNameFull
        {
            get { return this.m_command.MotorNameFull; }
        }

        private List<PARAMETER> m_lstParameters = new List<PARAMETER>();

        /// <summary>
        /// Only positive values are ever stored here: the default of 10000, or a positive value
        /// from the PULSEPERREVOLUTION parameter. The RPM division in ReadStatus relies on this.
        /// </summary>
        private uint m_uMotorResolution = 10000; // pulse c/ per rev.
        //      Step => Microsteps per 1 rev.
        //      Servo => Encoder pulse/rev.

        public uint MotorResolution
        {
            get { return this.m_uMotorResolution; }
        }

        public IList<PARAMETER> Parameters
        {
            // AsReadOnly wraps the live list, so entries added or removed later show through. The
            // PARAMETER objects themselves are the same instances the class updates.
            get { return this.m_lstParameters.AsReadOnly(); }
        }

        public event EventHandler<ParameterEventArgs> ParameterChanged;

        private bool m_bParamLoaded;

        public bool ParameterLoaded
        {
            get { return this.m_bParamLoaded; }
            set { this.m_bParamLoaded = value; }
        }

        public PARAMETER FindParameter(string id)
        {
            // Linear search that returns the first parameter whose ID matches exactly, or null
            // when none does.
            foreach (PARAMETER param in this.m_lstParameters)
            {
                if (id.Equals(param.ID))
                {
                    return param;
                }
            }

            return null;
        }


        public PARAMETER FindParameter(uint paramno)
        {
            foreach (PARAMETER param in this.m_lstParameters)
            {
                if (param.No == paramno)
                {
                    return param;
                }
            }

            return null;
        }

        /// <summary>
        /// Reads every parameter from the device in list order. sender and e may both be null, as
        /// LoadParametersFromFileWork passes them. Progress is reported as a share of the list
        /// count. After the loop, whether it finished or not, the motor resolution is refreshed and
        /// ParameterLoaded is set to the outcome.
        /// </summary>
        public void LoadParametersWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadParameters started");

            BackgroundWorker theBackgroundWorker = null;
            this.m_bParamLoaded = false;
            if (sender != null)
            {
                theBackgroundWorker = sender as BackgroundWorker;
            }

            int nValue = 0;
            bool bResult = true;
            int nLoopCount = 0;
            // With an empty list the loop never runs, so the progress division by nMaxLoopCount
            // cannot divide by zero.
            int nMaxLoopCount = this.m_lstParameters.Count;
            foreach (PARAMETER param in this.m_lstParameters)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    logger.Fatal("LoadParameters cancelled.");
                    if (e != null) e.Cancel = true;
                    bResult = false;
                    break;
                }
                // A failed read stops the loop. Parameters already read keep their new values and
                // the rest keep their old ones.
                if (!this.m_command.CmdGetParameter(param.No, out nValue))
                {
                    logger.Fatal("LoadParameters failed");
                    bResult = false;
                    break;
                }

                param.InitializeValue(nValue);

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * (++nLoopCount) / nMaxLoopCount);
                }
            }

            {
                PARAMETER param = this.FindParameter("PULSEPERREVOLUTION");
                if (param != null && param.IsCommented)
                {
                    string strMotorResolution;
                    // Each alternative comment text of the resolution parameter is replaced with
                    // the encoder count when CmdSERVOGetEncoder succeeds; otherwise it is
                    // rewritten with its own text.
                    foreach (int i in param.GetAlternativeComments())
                    {
                        strMotorResolution = param.GetComment(i);
                        ushort wRev = 0;
                        if (this.m_command.CmdSERVOGetEncoder(out wRev))
                        {
                            strMotorResolution = wRev.ToString();
                        }
                        param.OverrideComments(i, strMotorResolution);
                    }
                }

                // The resolution comes from the parameter's current comment when that is a
                // positive integer, otherwise from its value when positive. A comment of "10000"
                // gives 10000. An empty comment with a value of 4000 gives 4000. Without the
                // parameter, the default of 10000 is restored.
                if (param != null)
                {
                    uint uMotorResolution;
                    string value = param.GetComment();
                    if ((value != null) &&
                        (value.Length > 0) &&
                        uint.TryParse(value, out uMotorResolution) &&
                        (uMotorResolution > 0))
                    {
                        this.m_uMotorResolution = uMotorResolution;
                    }
                    else if (param.Value > 0)
                    {
                        this.m_uMotorResolution = (uint)param.Value;
                    }
                }
                else
                {
                    this.m_uMotorResolution = 10000;
                }

                this.m_bParamLoaded = bResult;
                if (e != null)
                {
                    e.Result = bResult;
                }

                logger.Debug("LoadParameters complete");
            }
        }

        /// <summary>
        /// Writes each parameter's default wherever the current value differs. Unlike
        /// LoadParametersWork, it dereferences sender and e directly, so it needs a
        /// BackgroundWorker and DoWorkEventArgs. The first failed write stops the run.
        /// </summary>
        public void SetParametersToDefaultWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            bool bResult = true;

            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstParameters.Count;

            foreach (PARAMETER param in this.m_lstParameters)
            {
                if (theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (param.Value != param.Default)
                {
                    // SetParameter also reads the value back and raises ParameterChanged, so each
                    // changed parameter updates its view as it is written.
                    if (!this.SetParameter(param.No, param.Default))
                    {
                        bResult = false;
                        break;
                    }
                }

                if (theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            e.Result = bResult;
        }

        /// <summary>
        /// Copies the device's stored ROM values into the working parameters. Each parameter whose
        /// ROM value differs from its current value is written through SetParameter. Like the
        /// defaults worker, it needs a real BackgroundWorker and event args.
        /// </summary>
        public void LoadParameterFromROMWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            int nValue = 0;
            bool bResult = true;

            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstParameters.Count;

            foreach (PARAMETER param in this.m_lstParameters)
            {
                if (theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                // The parameter number is cast to byte for the ROM read, so only the low 8 bits of
                // param.No reach the command.
                if (!this.m_command.CmdGetROMParameter((byte)param.No, out nValue))
                {
                    bResult = false;
                    break;
                }
                if (nValue != param.Value)
                {
                    if (!this.SetParameter(param.No, nValue))
                    {
                        bResult = false;
                        break;
                    }
                    // SetParameter has already refreshed param.Value from the device, so this
                    // marks the read-back value as the new initial value.
                    param.InitializeValue(param.Value);
                }

                if (theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            e.Result = bResult;
        }

        /// <summary>
        /// Returns false for an unknown parameter number. When the value is already equal, it
        /// returns true without any device traffic. Otherwise it returns the write command's result
        /// and reads the value back with events raised, even if the write failed.
        /// </summary>
        public bool SetParameter(uint iParamNo, int lValue)
        {
            PARAMETER param = this.FindParameter(iParamNo);

            bool bResult = false;
            if (param != null)
            {
                if (param.Value != lValue)
                {
                    bResult = this.m_command.CmdSetParameter(iParamNo, lValue);
                    this.GetParameter(param, true);
                }
                else
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        //      Get Parameter from motor & update parameter value
        public bool GetParameter(PARAMETER param, bool bRaiseEvent)
        {
            if (param == null)
            {
                return false;
            }

            // The old value is captured before ModifyValue so that the change test below compares
            // the device's value with what the list held before.
            int nOldValue = param.Value;

            int value;
            if (!this.m_command.CmdGetParameter(param.No, out value))
            {
                return false;
            }
            param.ModifyValue(value);


            if (nOldValue != value)
            {
                if (bRaiseEvent)
                {
                    if (this.ParameterChanged != null)
                    {
                        this.ParameterChanged(this, new ParameterEventArgs { Target=this.TargetID, ParamNo=param.No });
                    }

                    // Once the assign maps are loaded, a changed parameter re-reads every pin
                    // named in its RelatedIO list. A pin name that appears among both input and
                    // output pins refreshes both.
                    if (this.m_bIOAssignMapLoaded && (param.RelatedIO.Count > 0))
                    {
                        foreach (string pinname in param.RelatedIO)
                        {
                            foreach (IOPINS inputpin in this.m_lstInputPins)
                            {
                                if (inputpin.Name.Equals(pinname))
                                {
                                    this.GetInputAssignMap(inputpin, true);
                                }
                            }

                            foreach (IOPINS outputpin in this.m_lstOutputPins)
                            {
                                if (outputpin.Name.Equals(pinname))
                                {
                                    this.GetOutputAssignMap(outputpin, true);
                                }
                            }
                        }
                    }
                }

                // Applies whenever the resolution parameter changes, even when bRaiseEvent is
                // false, with the same comment-then-value rule as LoadParametersWork.
                if (param.ID.Equals("PULSEPERREVOLUTION"))
                {
                    uint uMotorResolution;
                    string strvalue = param.GetComment();
                    if ((strvalue != null) &&
                        (strvalue.Length > 0) &&
                        uint.TryParse(strvalue, out uMotorResolution) &&
                        (uMotorResolution > 0))
                    {
                        this.m_uMotorResolution = uMotorResolution;
                    }
                    else if (param.Value > 0)
                    {
                        this.m_uMotorResolution = (uint)param.Value;
                    }
                }
            }

            return true;
        }

        public bool SaveAllParameters()
        {
            // A virtual device has no storage to write to and reports failure.
            if (m_command.IsVirtual)
            {
                return false;
            }

            return this.m_command.CmdSaveAllParameters();
        }

        public bool InitAxisStatusDesc(XmlNode viewnode)
        {
            // Always builds 32 names, filling unused ones with empty strings. Entries past the
            // 32nd are ignored.
            XmlNodeList axisStatusList = viewnode.SelectNodes(@"AxisStatus/AxisStatusNames/AxisStatusName");
            this.m_lstAxisStatusName = null;
            this.m_lstAxisStatusName = new string[32];

            XmlNode axisstatusnode;
            for (int i = 0; i < 32; i++)
            {
                this.m_lstAxisStatusName[i] = "";
                if (i < axisStatusList.Count)
                {
                    axisstatusnode = axisStatusList[i].SelectSingleNode(@"Name");
                    if (axisstatusnode != null)
                    {
                        this.m_lstAxisStatusName[i] = axisstatusnode.InnerText;
                    }
                }
            }

            return true;
        }

        public bool InitPositionStatusDesc(XmlNode viewnode)
        {
            XmlNodeList positionstatusList = viewnode.SelectNodes(@"PositionStatus/PositionStatusItem");
            this.m_lstPositionStatus = new List<POSITIONSTATUS>();
            foreach (XmlNode positionstatusnode in positionstatusList)
            {
                POSITIONSTATUS posstatus = POSITIONSTATUS.GetItem(positionstatusnode);
                if (posstatus != null)
                {
                    // In extended mode every item is kept. Otherwise only items with a type below
                    // 9 or at least 100 are added.
                    if ((this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX) || (posstatus.type < 9) || (posstatus.type >= 100))
                    {
                        this.m_lstPositionStatus.Add(posstatus);
                    }
                }
            }

            return true;
        }

        public string[] AxisStatusNames
        {
            get { return this.m_lstAxisStatusName; }
        }

        public IList<POSITIONSTATUS> PositionStatuses
        {
            get { return this.m_lstPositionStatus.AsReadOnly(); }
        }

        public int[] PositionValues
        {
            get { return this.m_StatusValues; }
        }

        public string[] PositionValueText
        {
            get { return this.m_StatusValueText; }
        }

        public int CommandPos
        {
            get { return this.m_nCMDPOS; }
        }

        public int ActualPos
        {
            get { return this.m_nACTPOS; }
        }
        public int ActualVel
        {
            get { return this.m_nACTVEL; }
        }

        public int PosError
        {
            get { return this.m_nPOSERR; }
        }

        public int AlarmType
        {
            get { return this.m_nAlarmType; }
        }

        public uint AxisStatus
        {
            get { return this.m_uAxisStatus; }
        }

        public float ActualVelRPM
        {
            get { return this.m_fACTVEL_RPM; }
        }

        public string ActualVelRPMText
        {
            get { return this.m_sACTVEL_RPM; }
        }

        public int InputVoltage
        {
            get { return this.m_nInputVoltage; }
        }

        public string InputVoltageText
        {
            get { return this.m_sInputVoltage; }
        }

        public bool IsMotioning
        {
            // Both flags test single bits of the cached axis status, so they are only as fresh as
            // the last ReadStatus or GetAxisStatus.
            get { return (((AXISSTATUS)this.m_uAxisStatus & AXISSTATUS.AXISSTATUS_MOTIONING) != AXISSTATUS.AXISSTATUS_NONE); }
        }

        public bool IsHoming
        {
            get { return (((AXISSTATUS)this.m_uAxisStatus & AXISSTATUS.AXISSTATUS_HOMING) != AXISSTATUS.AXISSTATUS_NONE); }
        }

        public bool IsJogging
        {
            get { return this.m_bJogging; }
        }

        public bool IsStopping
        {
            get { return this.m_bStopping; }
            set { this.m_bStopping = value; }
        }

        /// <summary>
        /// Servo and POS drives count as enabled when the SERVO_ON bit is set. Other netbase drives
        /// also need the SHORTCIRCUIT and ALARM_RESET bits clear. Plain step drives count as
        /// enabled whenever those two bits are clear.
        /// </summary>
        public bool IsDriveEnabled
        {
            get 
            {
                if (this.IsSERVODrive)
                {
                    return (((AXISSTATUS)this.AxisStatus & AXISSTATUS.AXISSTATUS_SERVO_ON) != AXISSTATUS.AXISSTATUS_NONE);
                }
                else if (this.m_bNetBaseDrive)
                {
                    return (
                        (((AXISSTATUS)this.AxisStatus & (AXISSTATUS.AXISSTATUS_SHORTCIRCUIT | AXISSTATUS.AXISSTATUS_ALARM_RESET)) == AXISSTATUS.AXISSTATUS_NONE) &&
                        (((AXISSTATUS)this.AxisStatus & AXISSTATUS.AXISSTATUS_SERVO_ON) != AXISSTATUS.AXISSTATUS_NONE)
                        );
                }
                else
                {
                    return (((AXISSTATUS)this.AxisStatus & (AXISSTATUS.AXISSTATUS_SHORTCIRCUIT | AXISSTATUS.AXISSTATUS_ALARM_RESET)) == AXISSTATUS.AXISSTATUS_NONE);
                }
            }
        }

        public bool GetAxisStatus(out uint axisstatus)
        {
            bool bResult = this.m_command.CmdGetAxisStatus(out axisstatus);

            // The cached status is overwritten with whatever the out value holds, even when the
            // command reports failure.
            this.m_uAxisStatus = axisstatus;

            return bResult;
        }

        public bool ClearPosition()
        {
            return this.m_command.CmdClearPosition();
        }

        public bool DriveEnable(bool bEnable)
        {
            bool bResult;

            // Servo and netbase drives use the servo enable command. Step drives reuse the
            // alarm-reset line with the inverted flag, so enabling sends false.
            if (this.IsSERVODrive || this.IsNetBaseDrive)
            {
                bResult = this.m_command.CmdServoEnable(bEnable);
            }
            else
            {
                bResult = this.m_command.CmdStepAlarmReset(!bEnable);
            }

            return bResult;
        }

        public bool DriveAlarmReset()
        {
            bool bResult;

            // Step drives pulse the alarm-reset line on and then off. Only the second command's
            // result is returned.
            if (this.IsSERVODrive || this.IsNetBaseDrive)
            {
                bResult = this.m_command.CmdServoAlarmReset();
            }
            else
            {
                bResult = this.m_command.CmdStepAlarmReset(true);
                bResult = this.m_command.CmdStepAlarmReset(false);
            }

            return bResult;
        }

        public bool MoveStop()
        {
            // On success the jog flag is cleared and IsStopping is set. RepeatMotion checks that
            // flag to end its loop.
            bool bResult = this.m_command.CmdMoveStop();
            if (bResult == true)
            {
                this.m_bJogging = false;
                this.m_bStopping = true;
            }
            return bResult;
        }

        public bool EmergencyStop()
        {
            bool bResult = this.m_command.CmdEmergencyStop();
            if (bResult == true)
            {
                this.m_bJogging = false;
                this.m_bStopping = true;
            }
            return bResult;
        }

        public bool MoveSingleAxisAbsPos(int lAbsPos, uint lVelocity)
        {
            // Passes true as the third argument, while RepeatMotion's moves pass false for the
            // same argument.
            return this.m_command.CmdMoveSingleAxisAbsPos(lAbsPos, lVelocity, true);
        }

        public bool MoveSingleAxisIncPos(int lIncPos, uint lVelocity)
        {
            return this.m_command.CmdMoveSingleAxisIncPos(lIncPos, lVelocity);
        }

        public bool MoveVelocity(uint lVelocity, int iDir)
        {
            // The jog flag set here is cleared only by MoveStop, EmergencyStop or InitStatus, not
            // by the drive finishing the move.
            bool bResult = this.m_command.CmdMoveVelocity(lVelocity, iDir);
            if (bResult == true)
            {
                this.m_bJogging = true;
            }
            return bResult;
        }

        public bool MoveToLimit(uint lSpeed, int iLimitDir)
        {
            return this.m_command.CmdMoveToLimit(lSpeed, iLimitDir);
        }

        public bool MoveOriginSingleAxis()
        {
            return this.m_command.CmdMoveOriginSingleAxis();
        }


        /// <summary>
        /// Maps alarm codes to description text from the AlarmLogs view. GetAlarmDescription
        /// returns null for any code not listed.
        /// </summary>
        private Dictionary<byte, string> dictAlarmCode = new Dictionary<byte, string>();
        List<byte> m_AlarmLogs = new List<byte>();

        private bool InitAlarmLogsDesc(XmlNode viewnode)
        {
            // Dictionary.Add throws when two AlarmCode entries share a code. Entries whose code
            // attribute is not a byte value are skipped.
            this.dictAlarmCode.Clear();

            byte nAlarmCode;
            foreach (XmlNode node in viewnode.SelectNodes("AlarmCode"))
            {
                if (Byte.TryParse(node.Attributes["code"].Value, out nAlarmCode) != false)
                {
                    this.dictAlarmCode.Add(nAlarmCode, node.InnerText);
                }
            }

            return true;
        }

        public string GetAlarmDescription(byte alarmcode)
        {
            string desc;
            if (this.dictAlarmCode.TryGetValue(alarmcode, out desc))
            {
                return desc;
            }
            return null;
        }

        public IList<byte> AlarmLogs
        {
            get
            {
                return m_AlarmLogs.AsReadOnly();
            }
        }

        public bool LoadAlarmLogs()
        {
            // The command supplies a new list through out, so read-only wrappers obtained earlier
            // from AlarmLogs keep showing the previous list.
            return m_command.CmdGetAlarmLogs(out m_AlarmLogs);
        }

        public bool ResetAlarmLogs()
        {
            // The local log is cleared before the device command runs, so it reads empty even when
            // the reset fails.
            m_AlarmLogs.Clear();
            return m_command.CmdResetAlarmLogs();
        }

        public uint AlarmLogCount 
        {
            get
            {
                return (uint)m_AlarmLogs.Count;
            }
        }


        #region Drive Card Parameter

        public bool MotorDbIsAutotuningAvailable { get; private set; }

        public ushort MotorDbDriveSpeedMax { get; private set; }

        public ushort MotorDbDriveSpeedMin { get; private set; }

        
        /// <summary>
        /// Reads two drive-card values. Bit 1 of parameter 2 gives MotorDbIsAutotuningAvailable.
        /// Parameter 8 holds the maximum speed in its low 16 bits and the minimum in its high 16,
        /// so 0x00640BB8 gives a maximum of 3000 and a minimum of 100. A failed read leaves the
        /// property unchanged.
        /// </summary>
        private void ReadMotorDB()
        {
            if (m_command != null)
            {
                int param;
                if (m_command.CmdDrive2GetParam(2, out param))
                {
                    this.MotorDbIsAutotuningAvailable = ((param & 0x02) != 0);
                }
                if (m_command.CmdDrive2GetParam(8, out param))
                {
                    this.MotorDbDriveSpeedMax = (ushort)(param & 0xFFFF);
                    this.MotorDbDriveSpeedMin = (ushort)((param >> 16) & 0xFFFF);
                }

            }
        }

        #endregion

        #region IO Assign Map

        /// <summary>
        /// Logic lists from the IOMonitor view; the pin lists below come from IOSetting. Each
        /// logic's pinSelected records the pin that currently holds it, which the assign-map
        /// setters use to keep one pin per logic.
        /// </summary>
        private List<IOLOGICS> m_lstInputLogics = new List<IOLOGICS>();

        private List<IOLOGICS> m_lstOutputLogics = new List<IOLOGICS>();

        /// <summary>
        /// The setters index these lists by pin number, so a pin's No must equal its position in
        /// the list.
        /// </summary>
        private List<IOPINS> m_lstInputPins = new List<IOPINS>();
        private List<IOPINS> m_lstOutputPins = new List<IOPINS>();


        public bool InitIOLogicDesc(XmlNode viewnode)
        {
            // Each list is replaced only when the description has entries for it, so an empty
            // section keeps any logics loaded earlier.
            XmlNodeList inputlogicList = viewnode.SelectNodes(@"InputLogic/logicname");
            if (inputlogicList.Count > 0)
            {
                this.m_lstInputLogics.Clear();
                foreach (XmlNode inputlogicnode in inputlogicList)
                {
                    IOLOGICS logic = new IOLOGICS(inputlogicnode);
                    this.m_lstInputLogics.Add(logic);
                }
            }

            XmlNodeList outputlogicList = viewnode.SelectNodes(@"OutputLogic/logicname");
            if (outputlogicList.Count > 0)
            {
                this.m_lstOutputLogics.Clear();
                foreach (XmlNode outputlogicnode in outputlogicList)
                {
                    IOLOGICS logic = new IOLOGICS(outputlogicnode);
                    this.m_lstOutputLogics.Add(logic);
                }
            }

            return true;
        }

        public bool InitIOPinDesc(XmlNode viewnode)
        {
            XmlNodeList inputpinList = viewnode.SelectNodes(@"InputPin/pinname");

            bool bFixed = false;
            IOLOGICS fixedLogic = null;
            int nRelatedParamNo = -1;

            if (inputpinList.Count > 0)
            {
                this.m_lstInputPins.Clear();
                foreach (XmlNode inputpinnode in inputpinList)
                {
                    IOPINS pin = new IOPINS(inputpinnode);
                    this.m_lstInputPins.Add(pin);
                    bFixed = false;
                    fixedLogic = null;
                    nRelatedParamNo = -1;

                    // A fixed pin names its logic. That logic is looked up in the logic list,
                    // which is why InitIOLogicDesc must run first.
                    if (pin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in this.m_lstInputLogics)
                        {
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                bFixed = true;
                                fixedLogic = logic;
                                break;
                            }
                        }
                    }

                    // The related parameter is found by ID in the parameters loaded earlier in
                    // LoadDeviceDescription. When none matches, -1 marks the pin as not related,
                    // and its cast to uint is passed but ignored.
                    if (pin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null)
                        {
                            nRelatedParamNo = (int)param.No;
                        }
                    }

                    pin.Init(bFixed, fixedLogic, nRelatedParamNo>=0, (uint)nRelatedParamNo);
                }
            }

            XmlNodeList outputpinList = viewnode.SelectNodes(@"OutputPin/pinname");
            if (outputpinList.Count > 0)
            {
                this.m_lstOutputPins.Clear();
                foreach (XmlNode outputpinnode in outputpinList)
                {
                    IOPINS pin = new IOPINS(outputpinnode);
                    this.m_lstOutputPins.Add(pin);
                    bFixed = false;
                    fixedLogic = null;
                    nRelatedParamNo = -1;

                    if (pin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in this.m_lstOutputLogics)
                        {
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                bFixed = true;
                                fixedLogic = logic;
                                break;
                            }
                        }
                    }

                    if (pin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null)
                        {
                            nRelatedParamNo = (int)param.No;
                        }
                    }

                    pin.Init(bFixed, fixedLogic, nRelatedParamNo>=0, (uint)nRelatedParamNo);
                }
            }

            return true;
        }

        public bool GetIOInputBitStatus(uint inputno)
        {
            // Bits beyond the number of described logics read as false. With m_uINPUT = 5 and
            // input 2, (5 >> 2) & 1 = 1, so the result is true.
            return ((inputno < this.InputLogics.Count) && ((m_uINPUT >> (int)inputno) & 0x01) != 0);
        }

        public bool GetIOOutputBitStatus(uint outputno)
        {
            return ((outputno < this.OutputLogics.Count) && ((m_uOUTPUT >> (int)outputno) & 0x01u) != 0);
        }

        public IList<IOLOGICS> InputLogics
        {
            get { return this.m_lstInputLogics.AsReadOnly(); }
        }

        public IList<IOLOGICS> OutputLogics
        {
            get { return this.m_lstOutputLogics.AsReadOnly(); }
        }

        public bool SetInput(uint inputno, bool bSet)
        {
            // Logic numbers at or past the described count are rejected before the cast to byte
            // for the device command.
            if (inputno >= this.m_lstInputLogics.Count)
            {
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", inputno, m_lstInputLogics.Count);
                return false;
            }

            if (this.m_command.CmdSetIOInput((byte)inputno, bSet) != true)
            {
                return false;
            }

            return true;
        }

        public bool SetOutput(uint outputno, bool bSet)
        {
            if (outputno >= this.m_lstOutputLogics.Count)
            {
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", outputno, m_lstOutputLogics.Count);
                return false;
            }

            if (this.m_command.CmdSetIOOutput((byte)outputno, bSet) != true)
            {
                return false;
            }

            return true;
        }

        public IList<IOPINS> InputPins
        {
            get { return this.m_lstInputPins.AsReadOnly(); }
        }

        public IList<IOPINS> OutputPins
        {
            get { return this.m_lstOutputPins.AsReadOnly(); }
        }

        public event EventHandler<IOAssignMapEventArgs> IOAssignChanged;

        /// <summary>
        /// Until the maps have loaded, GetParameter does not refresh related pins, so parameter
        /// reads during startup do not trigger pin reads.
        /// </summary>
        private bool m_bIOAssignMapLoaded;

        public bool IOAssignMapLoaded
        {
            get { return this.m_bIOAssignMapLoaded; }
            set { this.m_bIOAssignMapLoaded = value; }
        }

        /// <summary>
        /// Reads every input pin's map and then every output pin's, without raising events.
        /// Progress is reported over both lists together. IOAssignMapLoaded is set to the outcome.
        /// The first failed read stops the run.
        /// </summary>
        public void LoadIOAssignMapsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadIOAssignMap started.");
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            this.m_bIOAssignMapLoaded = false;

            bool bResult = true;
            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstInputPins.Count + this.m_lstOutputPins.Count;

            foreach (IOPINS inputpin in this.m_lstInputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    logger.Fatal("LoadIOAssignMap cancelled.");
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (!this.GetInputAssignMap(inputpin, false))
                {
                    logger.Fatal("LoadIOAssignMap failed");
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            foreach (IOPINS outputpin in this.m_lstOutputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (!this.GetOutputAssignMap(outputpin, false))
                {
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            this.m_bIOAssignMapLoaded = bResult;
            if (e != null)
            {
                e.Result = bResult;
            }
            logger.Debug("LoadIOAssignMap complete.");
        }

        /// <summary>
        /// Puts every pin back to its default: fixed pins keep their logic with the level set low,
        /// and other pins lose their logic. Each pin is then read back. Only the setters raise
        /// IOAssignChanged here; the read-backs do not.
        /// </summary>
        public void SetIOAssignMapToDefaultWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            bool bResult = true;

            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstInputPins.Count + this.m_lstOutputPins.Count;

            foreach (IOPINS inputpin in this.m_lstInputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (inputpin.IsFixed)
                {
                    if (!this.SetInputAssignMap(inputpin.No, false))
                    {
                        bResult = false;
                        break;
                    }
                }
                else
                {
                    if (!this.SetInputAssignMap(inputpin.No, true, 0, false))
                    {
                        bResult = false;
                        break;
                    }
                }

                if (!this.GetInputAssignMap(inputpin, false))
                {
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            foreach (IOPINS outputpin in this.m_lstOutputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (outputpin.IsFixed)
                {
                    if (!this.SetOutputAssignMap(outputpin.No, false))
                    {
                        bResult = false;
                        break;
                    }
                }
                else
                {
                    if (!this.SetOutputAssignMap(outputpin.No, true, 0, false))
                    {
                        bResult = false;
                        break;
                    }
                }

                if (!this.GetOutputAssignMap(outputpin, false))
                {
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            if (e != null)
            {
                e.Result = bResult;
            }
        }

        /// <summary>
        /// Re-reads every pin with events raised so that views pick up a map restored on the
        /// device. It sends no ROM command itself; ReadIOAssignMapFromROM does that.
        /// </summary>
        public void LoadIOAssignMapsFromROMWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            this.m_bIOAssignMapLoaded = false;

            bool bResult = true;
            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstInputPins.Count + this.m_lstOutputPins.Count;

            foreach (IOPINS inputpin in this.m_lstInputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (!this.GetInputAssignMap(inputpin, true))
                {
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            foreach (IOPINS outputpin in this.m_lstOutputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (!this.GetOutputAssignMap(outputpin, true))
                {
                    bResult = false;
                    break;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            this.m_bIOAssignMapLoaded = bResult;
            if (e != null)
            {
                e.Result = bResult;
            }
        }

        //      Get Input Pin Assign map from the drive and update control and related parameter
        public bool GetInputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null)
            {
                return false;
            }

            bool bNoAssignPin = false;
            byte uLogicNo = 0;
            byte uLevel = 0;

            if (!this.m_command.CmdGetInputAssignMap(pin.No, out bNoAssignPin, out uLogicNo, out uLevel))
            {
                return false;
            }

            // When the device's logic, pin and level already match the local state, nothing
            // changes and no event fires. An unassigned pin that is still unassigned also returns
            // at once.
            if (pin.Assigned)
            {
                if (!bNoAssignPin && pin.AssignedLogic != null && pin.AssignedLogic.iNo == uLogicNo && pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No
                    && pin.AssignedLogic.pinSelected.Level == (uLevel != 0))
                {
                    return true; //      Logic Not is Changed
                }
            }
            else
            {
                if (bNoAssignPin)
                {
                    return true; //      Logic Not is Changed (ALSO NOT ASSIGNED)
                }
            }

            // The pin is cleared first and an event carries the old logic number, so views can
            // free that logic before the new assignment is reported.
            byte oldlogicno = pin.Assigned ? pin.AssignedLogic.iNo : (byte)0;

            pin.Assign(null);	//      Remove Old Assigned Logic
            pin.Level = false;

            if (bRaiseEvent && this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = oldlogicno });
            }


            //      Assigned to Pin
            if (!bNoAssignPin)
            {
                IOLOGICS logic = null;

                // A fixed pin takes its logic by name and ignores the number the device sent;
                // other pins match on the logic number.
                if (pin.IsFixed)
                {
                    foreach (IOLOGICS l in this.m_lstInputLogics)
                    {
                        if (l.name.Equals(pin.FixedLogicName))
                        {
                            logic = l;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (IOLOGICS l in this.m_lstInputLogics)
                    {
                        if (l.iNo == uLogicNo)
                        {
                            logic = l;
                            break;
                        }
                    }
                }

                // When the device reports a logic the description does not know, the pin is marked
                // invalid and left unassigned. It still returns true, so bulk loads carry on. The
                // invalid mark turns off the setters' early-return shortcut for this pin.
                if (logic == null)
                {
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", uLogicNo);
                    return true;
                }

                pin.Assign(logic);
                pin.Level = (uLevel != 0);

                if (bRaiseEvent)
                {
                    //      Raise ParameterChanged Events in case of Related Parameter Exists
                    if (this.IOAssignChanged != null)
                    {
                        this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = logic.iNo });
                    }

                    if (pin.IsParamRelated)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null)
                        {
                            this.GetParameter(param, true);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Assigns a logic to an input pin, or clears it when bSelectNone is true. It returns true
        /// without device traffic when the pin's mask is valid and it is already in that state.
        /// Fixed pins and unknown logic numbers are refused.
        /// </summary>
        public bool SetInputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstInputPins.Count);
                return false;
            }

            IOPINS pin = this.m_lstInputPins[iPinNo];

            if (pin.IsLogicMaskValid)
            {
                if (
                    (bSelectNone && !pin.Assigned)
                    ||
                    (!bSelectNone && pin.Assigned && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel)
                    )
                {
                    return true;
                }
            }

            if (pin.IsFixed)
            {
                logger.Fatal("SetInputAssignMap : Impossible to change the Logic of fixed Pin. Pin No={0}, {1}", pin.No, pin.Name);
                return false;
            }


            if (!bSelectNone)
            {
                IOLOGICS logic = null;
                foreach (IOLOGICS l in this.m_lstInputLogics)
                {
                    if (l.iNo == iLogicNo)
                    {
                        logic = l;
                        break;
                    }
                }
                if (logic == null)
                {
                    logger.Fatal("SetInputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }

                //      check existing assign of the logic to other pin.
                if (logic.pinSelected != null)
                {
                    // A logic can sit on only one pin. If logic 3 is on pin 1 and is now wanted on
                    // pin 4, pin 1 is cleared first with a recursive call. The clearing path never
                    // recurses, so there is at most one extra level.
                    byte otherpinno = logic.pinSelected.No;
                    logger.Debug("SetInputAssignMap : Clearing the setting of Pin {0}.", otherpinno);
                    if (this.SetInputAssignMap(otherpinno, true, 0, false) != true)
                    {
                        return false;
                    }
                }

                if (!this.m_command.CmdSetInputAssignMap(pin.No, false, logic.iNo, (byte)(bLevel ? 1 : 0)))
                {
                    return false;
                }

            
                pin.Assign(logic);
                pin.Level = bLevel;
            }
            else
            {
                // When clearing, the event carries the logic the pin held before, or 0 if it held
                // none.
                iLogicNo = pin.Assigned ? pin.AssignedLogic.iNo : (byte)0;

                if (!this.m_command.CmdSetInputAssignMap(pin.No, true, 0, 0))
                {
                    return false;
                }
                

                pin.Assign(null);
                pin.Level = bLevel;
            }

            if (this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iLogicNo });
            }

            if (!bSelectNone)
            {
                if (pin.IsParamRelated)
                {
                    PARAMETER param = FindParameter(pin.RelatedParam);
                    if (param != null)
                    {
                        this.GetParameter(param, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Changes only the level and keeps the current logic, or none. Fixed pins use this form
        /// because the four-argument form refuses them.
        /// </summary>
        public bool SetInputAssignMap(byte iPinNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstInputPins.Count);
                return false;
            }

            IOPINS pin = this.m_lstInputPins[iPinNo];
            IOLOGICS logic = pin.AssignedLogic;

            if (pin.IsLogicMaskValid)
            {
                if (
                    (logic == null && !bLevel)
                    ||
                    (logic != null && pin.Level == bLevel)
                    )
                {
                    return true;
                }
            }
            

            // The device command takes the full assignment, so the unchanged logic number (or the
            // none flag) is sent again with the new level.
            bool isNoneAssigned = (logic == null);
            byte logicno = (byte)(logic == null ? 0 : logic.iNo);
            if (!this.m_command.CmdSetInputAssignMap(pin.No, isNoneAssigned, logicno, (byte)(bLevel ? 1 : 0)))
            {
                return false;
            }

            pin.Level = bLevel;

            if (this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = logicno });
            }

            if (pin.IsParamRelated)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    this.GetParameter(param, true);
                }
            }

            return true;
        }

        //      Get Output Pin Assign map from the drive and update control and related parameter
        public bool GetOutputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null)
            {
                return false;
            }

            bool bNoAssignPin = false;
            byte uLogicNo = 0;
            byte uLevel = 0;

            // The output map commands also receive the input pin count, which comes from the
            // current input list.
            if (!this.m_command.CmdGetOutputAssignMap(pin.No, (byte) this.m_lstInputPins.Count, out bNoAssignPin, out uLogicNo, out uLevel))
            {
                return false;
            }

            if (pin.Assigned)
            {
                if (!bNoAssignPin && pin.AssignedLogic != null && pin.AssignedLogic.iNo == uLogicNo && pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No
                    && pin.AssignedLogic.pinSelected.Level == (uLevel != 0))
                {
                    return true; //      Logic Not is Changed
                }
            }
            else
            {
                if (bNoAssignPin)
                {
                    return true; //      Logic Not is Changed (ALSO NOT ASSIGNED)
                }
            }

            byte oldlogicno = pin.Assigned ? pin.AssignedLogic.iNo : (byte)0;

            pin.Assign(null);	//      Remove Old Assigned Logic
            pin.Level = false;

            if (bRaiseEvent && this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = oldlogicno });
            }


            //      Assigned to Pin
            if (!bNoAssignPin)
            {
                IOLOGICS logic = null;

                if (pin.IsFixed)
                {
                    foreach (IOLOGICS l in this.m_lstOutputLogics)
                    {
                        if (l.name.Equals(pin.FixedLogicName))
                        {
                            logic = l;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (IOLOGICS l in this.m_lstOutputLogics)
                    {
                        if (l.iNo == uLogicNo)
                        {
                            logic = l;
                            break;
                        }
                    }
                }

                if (logic == null)
                {
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", uLogicNo);
                    return true;
                }

                pin.Assign(logic);
                pin.Level = (uLevel != 0);

                if (bRaiseEvent)
                {
                    //      Raise ParameterChanged Events in case of Related Parameter Exists
                    if (this.IOAssignChanged != null)
                    {
                        this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = logic.iNo });
                    }

                    if (pin.IsParamRelated)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null)
                        {
                            this.GetParameter(param, true);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Output counterpart of the four-argument input setter, with the same shortcut, fixed-pin
        /// refusal, one-pin-per-logic clearing and event rules. The device commands also receive
        /// the input pin count.
        /// </summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = this.m_lstOutputPins[iPinNo];

            if (pin.IsLogicMaskValid)
            {
                if (
                    (bSelectNone && !pin.Assigned)
                    ||
                    (!bSelectNone && pin.Assigned && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel)
                    )
                {
                    return true;
                }
            }

            if (pin.IsFixed)
            {
                logger.Fatal("SetOutputAssignMap : Impossible to change the Logic of fixed Pin. Pin No={0}, {1}", pin.No, pin.Name);
                return false;
            }


            if (!bSelectNone)
            {
                IOLOGICS logic = null;
                foreach (IOLOGICS l in this.m_lstOutputLogics)
                {
                    if (l.iNo == iLogicNo)
                    {
                        logic = l;
                        break;
                    }
                }
                if (logic == null)
                {
                    logger.Fatal("SetOutputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }

                //      check existing assign of the logic to other pin.
                if (logic.pinSelected != null)
                {
                    byte otherpinno = logic.pinSelected.No;
                    logger.Debug("SetOutputAssignMap : Clearing the setting of Pin {0}.", otherpinno);
                    if (this.SetOutputAssignMap(otherpinno, true, 0, false) != true)
                    {
                        return false;
                    }
                }

                if (!this.m_command.CmdSetOutputAssignMap(pin.No, (byte)this.m_lstInputPins.Count, false, logic.iNo, (byte)(bLevel ? 1 : 0)))
                {
                    return false;
                }

            
                pin.Assign(logic);
                pin.Level = bLevel;
            }
            else
            {
                iLogicNo = pin.Assigned ? pin.AssignedLogic.iNo : (byte)0;

                if (!this.m_command.CmdSetOutputAssignMap(pin.No, (byte) this.m_lstInputPins.Count, true, 0, 0))
                {
                    return false;
                }
                

                pin.Assign(null);
                pin.Level = bLevel;
            }

            if (this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iLogicNo });
            }

            if (!bSelectNone)
            {
                if (pin.IsParamRelated)
                {
                    PARAMETER param = FindParameter(pin.RelatedParam);
                    if (param != null)
                    {
                        this.GetParameter(param, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Output counterpart of the level-only input setter. Like the other output commands, it
        /// also passes the input pin count.
        /// </summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = this.m_lstOutputPins[iPinNo];
            IOLOGICS logic = pin.AssignedLogic;

            if (pin.IsLogicMaskValid)
            {
                if (
                    (logic == null && !bLevel)
                    ||
                    (logic != null && pin.Level == bLevel)
                    )
                {
                    return true;
                }
            }


            bool isNoneAssigned = (logic == null);
            byte logicno = (byte)(logic == null ? 0 : logic.iNo);
            if (!this.m_command.CmdSetOutputAssignMap(pin.No, (byte)this.m_lstInputPins.Count, isNoneAssigned, logicno, (byte)(bLevel ? 1 : 0)))
            {
                return false;
            }

            pin.Level = bLevel;

            if (this.IOAssignChanged != null)
            {
                this.IOAssignChanged(this, new IOAssignMapEventArgs { Target = this.TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = logicno });
            }

            if (pin.IsParamRelated)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    this.GetParameter(param, true);
                }
            }

            return true;
        }

        //      CmdIOAssignMapReadROM
        public bool ReadIOAssignMapFromROM()
        {
            return this.m_command.CmdIOAssignMapReadROM();
        }

        //      CmdSaveAllParameters
        public bool SaveIOAssignMapToROM()
        {
            // Sends the same save command as SaveAllParameters, so saving the map also stores the
            // parameters.
            return this.m_command.CmdSaveAllParameters();
        }

        #endregion

        /// <summary>
        /// e.Argument must be another Motion, whose parameters are loaded first. Its values are
        /// then copied into this device by list position, up to the shorter list. Both lists must
        /// therefore follow the same order. Progress is 100 * i / count, so the last report stays
        /// below 100.
        /// </summary>
        public void LoadParametersFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            Motion theDevice = (Motion)e.Argument;

            theDevice.LoadParametersWork(null, null);

            int nParamCount = Math.Min(theDevice.Parameters.Count, this.m_lstParameters.Count);
            PARAMETER param;
            int nValue;

            for (int i = 0; i < nParamCount; i++)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                param = this.m_lstParameters[i];
                nValue = theDevice.Parameters[i].Value;

                if (!this.SetParameter(param.No, nValue))
                {
                    e.Result = false;
                    return;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * i / nParamCount);
                }
            }

            if (e != null)
            {
                e.Result = true;
            }
            return;
        }

        /// <summary>
        /// Writes a header with product ID, version and motor name, then the parameter count, then
        /// each parameter's current cached value. Nothing is read from the device first.
        /// </summary>
        public bool SaveParameterstoFile(string sFileName)
        {
            NetworkDataFile theFile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, this.MotorName);
            theFile.WriteInfo();

            theFile.nParamCount = this.m_lstParameters.Count;
            theFile.WriteParameterInfo();

            foreach (PARAMETER param in this.m_lstParameters)
            {
                theFile.SetParameterValue(param.No, param.Value);
            }

            if (!theFile.Save())
            {
                logger.Debug("Failed to save Parameter file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies an I/O map from a text file to the device, pin by pin. A missing file or a file
        /// with no map section returns without setting e.Result. Pins the file does not mention are
        /// left alone.
        /// </summary>
        public void LoadIOAssignMapFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;
            string sFileName = (string)e.Argument;

            NetworkDataFile theFile = NetworkTextFile.LoadFile(sFileName);
            if ((theFile == null) || !theFile.bIOAssignMapExist)
            {
                return;
            }

            bool bSelectNone;
            string strLogicNo;
            string strLevel;
            int nvalue;

            byte uLogicNo;
            bool bLevel;

            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstInputPins.Count + this.m_lstOutputPins.Count;

            foreach (IOPINS inputpin in this.m_lstInputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                strLogicNo = "";
                strLevel = "";
                if (theFile.GetInputAssignMapValue(inputpin.No, ref strLogicNo, ref strLevel))
                {
                    // Logic numbers in the file count from 1. "5" selects logic 4. An empty value,
                    // a non-number or any value of 0 or less clears the pin.
                    if (strLogicNo.Length <= 0)
                    {
                        bSelectNone = true;
                        uLogicNo = 0;
                    }
                    else if (Int32.TryParse(strLogicNo, out nvalue))
                    {
                        if (nvalue <= 0)
                        {
                            bSelectNone = true;
                            uLogicNo = 0;
                        }
                        else
                        {
                            bSelectNone = false;
                            uLogicNo = (byte)(nvalue - 1);
                        }
                    }
                    else
                    {
                        bSelectNone = true;
                        uLogicNo = 0;
                    }

                    // Any non-zero level becomes true; a missing or unparsable level becomes
                    // false.
                    if (Int32.TryParse(strLevel, out nvalue))
                    {
                        bLevel = (nvalue != 0);
                    }
                    else
                    {
                        bLevel = false;
                    }

                    // Fixed pins only take the level, since their logic cannot change.
                    if (inputpin.IsFixed)
                    {
                        if (!this.SetInputAssignMap(inputpin.No, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        if (!this.SetInputAssignMap(inputpin.No, bSelectNone, uLogicNo, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            foreach (IOPINS outputpin in this.m_lstOutputPins)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                strLogicNo = "";
                strLevel = "";
                if (theFile.GetOutputAssignMapValue(outputpin.No, ref strLogicNo, ref strLevel))
                {
                    if (strLogicNo.Length <= 0)
                    {
                        bSelectNone = true;
                        uLogicNo = 0;
                    }
                    else if (Int32.TryParse(strLogicNo, out nvalue))
                    {
                        if (nvalue <= 0)
                        {
                            bSelectNone = true;
                            uLogicNo = 0;
                        }
                        else
                        {
                            bSelectNone = false;
                            uLogicNo = (byte)(nvalue - 1);
                        }
                    }
                    else
                    {
                        bSelectNone = true;
                        uLogicNo = 0;
                    }

                    if (Int32.TryParse(strLevel, out nvalue))
                    {
                        bLevel = (nvalue != 0);
                    }
                    else
                    {
                        bLevel = false;
                    }

                    if (outputpin.IsFixed)
                    {
                        if (!this.SetOutputAssignMap(outputpin.No, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        if (!this.SetOutputAssignMap(outputpin.No, bSelectNone, uLogicNo, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            if (e != null)
            {
                e.Result = true;
            }
            return;
        }

        /// <summary>
        /// Writes the header, the map section and then every input and output pin from the cached
        /// state. Nothing is read from the device first.
        /// </summary>
        public bool SaveIOAssignMapToFile(string sFileName)
        {
            NetworkDataFile theFile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, this.MotorName);
            theFile.WriteInfo();
            theFile.WriteIOAssignMapInfo();

            foreach (IOPINS inputpin in this.m_lstInputPins)
            {
                theFile.SetInputAssignMapValue(inputpin);
            }

            foreach (IOPINS outputpin in this.m_lstOutputPins)
            {
                theFile.SetOutputAssignMapValue(outputpin);
            }

            if (!theFile.Save())
            {
                logger.Debug("Failed to save IO AssignMap file.");
                return false;
            }

            return true;
        }


        #region Pos Table

        /// <summary>
        /// Filled from PTCommands/PTCommand entries by InitPTDesc, which appends to the list rather
        /// than replacing it.
        /// </summary>
        private List<PTCMD> m_lstPTCmds = new List<PTCMD>();

        /// <summary>
        /// One visibility flag per PTITEM.VIEWINDEX name. InitPTDesc sets them from the
        /// description's column list.
        /// </summary>
        private bool[] m_lstPTColumns = new bool[Enum.GetNames(typeof(PTITEM.VIEWINDEX)).Length];


        private List<PTITEM> m_lstPTItems = new List<PTITEM>();

        private uint m_nPTOutput_Count = 0;


        private ushort m_uCurrentPTITEMNO = ushort.MaxValue;


        private bool m_bPTSingleMode = false;

        /// <summary>
        /// Set by PosTableRunSingleItem after a successful start. PTSingleNextMove reports it only
        /// while single mode is on.
        /// </summary>
        private bool m_bPTSingle_NextMove = false;


        private bool m_bPTItemLoaded;


        /// <summary>
        /// Loads each position-table item from a text file and writes it to the device. Each item
        /// is cleared before reading, so fields the file leaves out become empty. The first item
        /// that fails to read or write stops the run with a false result.
        /// </summary>
        public void LoadPosTableFromTxtFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;
            string sFileName = (string)e.Argument;

            NetworkDataFile theFile = NetworkTextFile.LoadFile(sFileName);
            if ((theFile == null) || !theFile.bPTExist)
            {
                logger.Debug("Failed to load PT (text) file.");
                e.Result = false;
                return;
            }

            foreach (PTITEM ptitem in this.m_lstPTItems)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                ptitem.clear();

                if (!theFile.GetPTValue(ptitem.No, ptitem))
                {
                    logger.Debug("Failed to load PT (text) file.");
                    e.Result = false;
                    return;
                }

                if (!this.WritePosTableItem(ptitem.No, ptitem))
                {
                    e.Result = false;
                    return;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    // Progress uses the item number, so the first item reports 0 and the last
                    // reports just under 100.
                    theBackgroundWorker.ReportProgress(100 * ptitem.No / this.m_lstPTItems.Count);
                }

            }

            if (e != null)
            {
                e.Result = true;
            }
            return;
        }

        public bool SavePosTableToTxtFile(string sFileName)
        {
            NetworkDataFile theFile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, this.MotorName);
            theFile.WritePositionTableInfo();

            foreach (PTITEM ptitem in this.m_lstPTItems)
            {
                // Only items with a command are saved, so empty rows are left out of the file.
                if (ptitem.CmdExisted)
                {
                    theFile.SetPTValue(ptitem.No, ptitem);
                }
            }

            if (!theFile.Save())
            {
                logger.Debug("Failed to save PT (text) file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same flow as the text-file loader, except the data comes from an Excel file through
        /// NetworkExcelFile.
        /// </summary>
        public void LoadPosTableFromExcelFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;
            string sFileName = (string)e.Argument;

            NetworkDataFile theFile = NetworkExcelFile.LoadFile(sFileName);
            if ((theFile == null) || !theFile.bPTExist)
            {
                logger.Debug("Failed to load PT (excel) file.");
                e.Result = false;
                return;
            }

            foreach (PTITEM ptitem in this.m_lstPTItems)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                ptitem.clear();

                if (!theFile.GetPTValue(ptitem.No, ptitem))
                {
                    logger.Debug("Failed to load PT (excel) file.");
                    e.Result = false;
                    return;
                }

                if (!this.WritePosTableItem(ptitem.No, ptitem))
                {
                    e.Result = false;
                    return;
                }

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ptitem.No / this.m_lstPTItems.Count);
                }

            }

            if (e != null)
            {
                e.Result = true;
            }
            return;
        }

        public bool SavePosTableToExcelFile(string sFileName)
        {
            NetworkDataFile theFile = NetworkExcelFile.CreateFile(sFileName, this.ProductID, this.VersionString, this.MotorName);
            theFile.WritePositionTableInfo();

            foreach (PTITEM ptitem in this.m_lstPTItems)
            {
                if (ptitem.CmdExisted)
                {
                    theFile.SetPTValue(ptitem.No, ptitem);
                }
            }

            if (!theFile.Save())
            {
                logger.Debug("Failed to save PT (excel) file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one empty item per PTCount; a missing PTCount gives an empty table. The number of
        /// output sets is the count of output logics whose name starts with "PT OUT" in any case,
        /// so the IOMonitor logics must already be loaded.
        /// </summary>
        public bool InitPTDesc(XmlNode viewnode)
        {
            XmlNode node = viewnode.SelectSingleNode(@"PTCount");
            int nPTItemCount = 0;
            if (node != null)
            {
                nPTItemCount = int.Parse(node.InnerText);
            }

            uint nPTOutputSetCount = 0;
            if (m_lstOutputLogics.Count > 0)
            {
                foreach (IOLOGICS logic in m_lstOutputLogics)
                {
                    if (logic.name.StartsWith("PT OUT", StringComparison.CurrentCultureIgnoreCase) != false)
                    {
                        nPTOutputSetCount++;
                    }
                }
            }
            m_nPTOutput_Count = nPTOutputSetCount;

            this.m_lstPTItems.Clear();
            for (int i = 0; i < nPTItemCount; i++)
            {
                PTITEM newitem = new PTITEM();
                newitem.No = (ushort)i;
                newitem.MAX_PTITEM_COUNT = (uint)nPTItemCount;
                newitem.MAX_PTOUTSET_COUNT = nPTOutputSetCount;
                m_lstPTItems.Add(newitem);
            }

            foreach (XmlNode cmdnode in viewnode.SelectNodes(@"PTCommands/PTCommand"))
            {
                this.m_lstPTCmds.Add(new PTCMD(cmdnode));
            }

            XmlNode attribute;

            XmlNodeList columnList = viewnode.SelectNodes(@"PTColumns/PTColumn");

            // A column is visible when the description lists it by its PTItemNames text, unless it
            // is marked hide="true". Columns that are not listed stay hidden.
            foreach (PTITEM.VIEWINDEX index in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
            {
                this.m_lstPTColumns[(int)index] = false;

                foreach (XmlNode column in columnList)
                {
                    if (column.InnerText.Equals(PTITEM.PTItemNames[(int)index]))
                    {
                        attribute = column.Attributes["hide"];
                        this.m_lstPTColumns[(int)index] = (attribute == null || !attribute.Value.Equals("true"));
                    }
                }
            }
            return true;
        }

        public List<PTCMD> PTCommands
        {
            get { return this.m_lstPTCmds; }
        }

        public bool IsPTColumnVisible(PTITEM.VIEWINDEX index)
        {
            // Any index past the flag array reads as hidden, not as an out-of-range error.
            if ((int)index >= this.m_lstPTColumns.Length) return false;

            return this.m_lstPTColumns[(int)index];
        }

        public int GetPTVisibleColumnCount()
        {
            int nCount = 0;

            foreach (bool b in this.m_lstPTColumns)
            {
                if (b) nCount++;
            }

            return nCount;
        }


        public IList<PTITEM> PTItems
        {
            get { return this.m_lstPTItems.AsReadOnly(); }
        }

        public uint PTOUTPUT_COUNT
        {
            get { return this.m_nPTOutput_Count; }
        }


        public event EventHandler<PTItemEventArgs> PTItemChanged;


        public bool IsPTRunning
        {
            // The table counts as running whenever the POS_READY bit is clear in the cached axis
            // status. A virtual device never runs.
            get { return (!this.IsVirtual) && (((AXISSTATUS)this.m_uAxisStatus & AXISSTATUS.AXISSTATUS_POS_READY) == AXISSTATUS.AXISSTATUS_NONE); }
        }

        public ushort CurrentItemNo
        {
            get { return this.m_uCurrentPTITEMNO; }
        }


        public bool PTSingleMode
        {
            get { return this.m_bPTSingleMode; }
            set { this.m_bPTSingleMode = value; }
        }

        public bool PTSingleNextMove
        {
            // Reads false outside single mode even if the flag is still set from an earlier run.
            get { return this.m_bPTSingle_NextMove && this.m_bPTSingleMode; }
            set { this.m_bPTSingle_NextMove = value; }
        }


        public bool PTItemLoaded
        {
            get { return this.m_bPTItemLoaded; }
            set { this.m_bPTItemLoaded = value; }
        }

        /// <summary>
        /// Refreshes which items hold data, then reads only the non-empty ones from the device.
        /// Empty items are cleared locally, which saves a round trip for each unused row.
        /// </summary>
        public void LoadPosTableItemsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadPTItems started.");
            BackgroundWorker theBackgroundWorker = sender as BackgroundWorker;

            ushort wItemNo = 0;
            this.m_bPTItemLoaded = false;
            bool bResult = true;
            int nLoopCount = 0;
            int nMaxLoopCount = this.m_lstPTItems.Count;

            // The result is ignored. If neither existence command works, every item stays marked
            // non-empty and all of them are read.
            this.PosTableIsDataExist();

            PTITEM ptitem;
            for (int i = 0; i < this.m_lstPTItems.Count; i++)
            {
                if (theBackgroundWorker != null && theBackgroundWorker.CancellationPending)
                {
                    logger.Fatal("LoadPTItems cancelled.");
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                ptitem = this.m_lstPTItems[i];
                if (ptitem.IsEmpty)
                {
                    ptitem.clear();
                }
                else if (!this.m_command.CmdPosTableReadItem(wItemNo, ref ptitem))
                {
                    logger.Fatal("LoadPTItems failed");
                    bResult = false;
                    break;
                }
                wItemNo++;

                if (theBackgroundWorker != null && theBackgroundWorker.WorkerReportsProgress)
                {
                    theBackgroundWorker.ReportProgress(100 * ++nLoopCount / nMaxLoopCount);
                }
            }

            this.m_bPTItemLoaded = bResult;
            if (e != null)
            {
                e.Result = bResult;
            }
            logger.Debug("LoadPTItems complete.");
        }

        public bool WritePosTableItem(ushort wItemNo, PTITEM ptitem)
        {
            // an item past the table is skipped, as in a paste; a failed write returns false
            bool bResult = wItemNo >= this.m_lstPTItems.Count;

            // A successful write is followed by a read into the stored list item, so the list
            // holds what the device accepted, not the caller's object. PTItemChanged fires only
            // when that read-back succeeds.
            if (wItemNo < this.m_lstPTItems.Count && this.m_command.CmdPosTableWriteItem(wItemNo, ptitem))
            {
                PTITEM newitem = this.m_lstPTItems[wItemNo];

                bResult = this.m_command.CmdPosTableReadItem(wItemNo, ref newitem);

                if (bResult && this.PTItemChanged != null)
                {
                    this.PTItemChanged(this, new PTItemEventArgs { Target=this.TargetID, PTNo=wItemNo });
                }
            }

            return bResult;
        }

        public bool ReadPosTableFromROM()
        {
            return this.m_command.CmdPosTableReadROM();
        }

        public bool SavePosTableToROM()
        {
            return this.m_command.CmdPosTableWriteROM();
        }

        public bool PosTableRunItems(ushort wItemNo)
        {
            return this.m_command.CmdPosTableRunItem(wItemNo);
        }

        public bool PosTableRunSingleItem(bool bNextMove, ushort wItemNo)
        {
            // A next-move request always sends item 0; otherwise the given item number is sent.
            bool bResult = this.m_command.CmdPosTableSingleRunItem(bNextMove, bNextMove ? (ushort)0 : wItemNo);
            if (bResult)
            {
                this.m_bPTSingle_NextMove = true;
            }
            return bResult;
        }

        /// <summary>
        /// Marks every item non-empty first, then applies the device's flags. The extended command
        /// answers in pages of 64. Devices without it fall back to one older call. When both fail,
        /// the method returns false and the items stay non-empty.
        /// </summary>
        public bool PosTableIsDataExist()
        {
            foreach (PTITEM item in this.m_lstPTItems)
            {
                item.IsEmpty = false;
            }

            bool[] bDataExistArray;
            if (this.m_command.CmdPosTableIsDataExistEx(0, out bDataExistArray))
            {
                int n;
                for (int i = 0; i < bDataExistArray.Length; i++)
                {
                    n = i;
                    if (n < this.m_lstPTItems.Count)
                    {
                        this.m_lstPTItems[n].IsEmpty = !bDataExistArray[i];
                    }
                }

                // Further pages are asked for while the page start is below the item count. With
                // 256 items, pages 1, 2 and 3 follow page 0, since 4 × 64 is not below 256.
                for (uint c = 1; c * 64 < this.m_lstPTItems.Count; c++)
                {
                    if (!this.m_command.CmdPosTableIsDataExistEx(c, out bDataExistArray))
                    {
                        return false;
                    }

                    for (int i = 0; i < bDataExistArray.Length; i++)
                    {
                        n = 64 * (int)c + i;
                        if (n < this.m_lstPTItems.Count)
                        {
                            this.m_lstPTItems[n].IsEmpty = !bDataExistArray[i];
                        }
                    }
                }
            }
            else if (this.m_command.CmdPosTableIsDataExist(out bDataExistArray))
            {
                for (int i = 0; i < Math.Min(bDataExistArray.Length, this.m_lstPTItems.Count); i++)
                {
                    this.m_lstPTItems[i].IsEmpty = !bDataExistArray[i];
                }
            }
            else
            {
                logger.Debug("CmdPosTableIsDataExist, CmdPosTableIsDataExistEx functions are NOT exist.");
                return false;
            }

            return true;
        }

        #endregion

        #region Rep Move

        /// <summary>
        /// Runs a repeated move through up to three positions on the caller's thread, blocking
        /// until the loop ends. It polls the parent's status and reads the parent's IsStopping flag
        /// to end early.
        /// </summary>
        public class RepeatMotion
        {
            private readonly Motion m_parent;

            public const int MAX_POSITION_COUNT = 3;

            private uint m_Count;
            private bool m_CheckINP;


            private bool m_bIsRepeating;

            private uint m_CurrRepeatNo;

            private uint m_PosCount = 2;
            /// <summary>
            /// Defaults: two positions used (0 and 10000), speed 10000, delay 100 ms. RepeatNo
            /// starts at 0, which means repeat until stopped.
            /// </summary>
            private int[] m_Pos = new int[3] { 0, 10000, 20000 };
            private uint m_Speed = 10000;
            private uint m_Delay = 100;

            private DateTime m_StartTime = DateTime.MaxValue;


            public RepeatMotion(Motion parent)
            {
                this.m_parent = parent;
            }


            public uint PositionCount
            {
                get { return this.m_PosCount; }
                // Capped at MAX_POSITION_COUNT, so setting 5 stores 3.
                set { this.m_PosCount = Math.Min((uint)(MAX_POSITION_COUNT), value); }
            }

            public int Position1
            {
                get { return this.m_Pos[0]; }
                set { this.m_Pos[0] = value; }
            }

            public int Position2
            {
                get { return this.m_Pos[1]; }
                set { this.m_Pos[1] = value; }
            }

            public int Position3
            {
                get { return this.m_Pos[2]; }
                set { this.m_Pos[2] = value; }
            }

            public int[] Positions
            {
                get { return this.m_Pos; }
                // The setter replaces the array. Position1 to Position3 index into it, so any
                // array assigned here needs at least three entries.
                set { this.m_Pos = value; }
            }


            public uint MoveSpeed
            {
                get { return this.m_Speed; }
                set { this.m_Speed = value; }
            }

            public uint Delaytime
            {
                get { return this.m_Delay; }
                set { this.m_Delay = value; }
            }


            public uint RepeatNo
            {
                get { return this.m_Count; }
                set { this.m_Count = value; }
            }

            public bool CheckingINPStatus
            {
                get
                {
                    // INP checking applies only to servo drives; other drives always report false,
                    // whatever was set.
                    if (!this.m_parent.IsSERVODrive)
                    {
                        return false;
                    }

                    return this.m_CheckINP;
                }
                set { m_CheckINP = value; }
            }


            public bool IsRepeating
            {
                get { return this.m_bIsRepeating; }
            }

            public uint CurrentRepeatNo
            {
                get { return this.m_CurrRepeatNo; }
            }

            public TimeSpan CurrentRepeatTime
            {
                // Reads zero until the first run starts, because the start time holds
                // DateTime.MaxValue until then.
                get { if (this.m_StartTime < DateTime.Now) { return (DateTime.Now - this.m_StartTime); } else { return TimeSpan.Zero; } }
            }


            public void DoRepeatMotion()
            {
                logger.Debug("DoRepeatMotion() is started");
                int[] positions = new int[3];
                // Clears any stop left over from an earlier MoveStop. Without this, a run would
                // end at once.
                this.m_parent.IsStopping = false;
                this.m_CurrRepeatNo = 0;
                this.m_StartTime = DateTime.MaxValue;
                this.m_StartTime = DateTime.Now;
                this.m_bIsRepeating = true;
                uint posCount, moveSpeed, repeatNo;
                int delay;
                bool checkingINP;
                do
                {
                    // Settings are copied at the start of each cycle, so changes made while
                    // running take effect on the next cycle.
                    positions[0] = this.Position1;
                    positions[1] = this.Position2;
                    positions[2] = this.Position3;
                    posCount = this.PositionCount;
                    moveSpeed = this.MoveSpeed;
                    delay = (int)this.Delaytime;
                    repeatNo = this.RepeatNo;
                    checkingINP = this.CheckingINPStatus;
                    if (this.m_parent.IsStopping == true) break;
                    this.m_CurrRepeatNo++;
                    // Except before the first cycle, each cycle starts with the delay, which also
                    // follows every outbound move.
                    if ((this.m_CurrRepeatNo > 1) && (delay > 0))
                    {
                        this.Delay(delay);
                    }
                    // Moves go out to positions 1 up to PositionCount − 1 and then back to
                    // position 0. With two positions, a cycle is 0 → 10000 → back to 0. With one
                    // position, only the move to position 0 runs.
                    for (int i = 1; i < posCount; ++i)
                    {
                        if (this.m_parent.IsStopping == true) break;
                        if (!this.m_parent.Command.CmdMoveSingleAxisAbsPos(positions[i], moveSpeed, false))
                        {
                            this.m_bIsRepeating = false;
                            logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }
                        else
                        {
                            if (!this.WaitUntilMoveDone(checkingINP))
                            {
                                this.m_bIsRepeating = false;
                                logger.Debug("DoRepeatMotion() was cancelled");
                                return;
                            }
                        }
                        if (this.m_parent.IsStopping == true) break;
                        if (delay > 0)
                        {
                            this.Delay(delay);
                        }
                    }

                    if (this.m_parent.IsStopping == true) break;
                    // A failed move command or a failed status poll ends the loop at once, clears
                    // IsRepeating and returns.
                    if (!this.m_parent.Command.CmdMoveSingleAxisAbsPos(positions[0], moveSpeed, false))
                    {
                        this.m_bIsRepeating = false;
                        logger.Debug("DoRepeatMotion() was cancelled");
                        return;
                    }
                    else
                    {
                        if (!this.WaitUntilMoveDone(checkingINP))
                        {
                            this.m_bIsRepeating = false;
                            logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }
                    }
                } while ((this.m_CurrRepeatNo < repeatNo) || (repeatNo == 0));
                // With RepeatNo at 0 the loop runs until IsStopping is set. Otherwise it stops
                // after RepeatNo cycles, counted in m_CurrRepeatNo.
                this.m_bIsRepeating = false;
                if (this.m_parent.IsStopping == true)
                {
                    logger.Debug("DoRepeatMotion() was stopped");
                    return;
                }
                logger.Debug("DoRepeatMotion() was ended");
            }

            /// <summary>
            /// Busy-polls ReadStatus(1) until the axis status matches. With INP checking, the
            /// in-position bit must be set and the motioning bit clear; otherwise only the
            /// motioning bit must be clear. A failed poll returns false and ends the repeat loop.
            /// </summary>
            private bool WaitUntilMoveDone(bool bCheckINP)
            {
                AXISSTATUS conditionMask;
                AXISSTATUS conditionValue;
                if (bCheckINP)
                {
                    conditionMask = AXISSTATUS.AXISSTATUS_INPOS | AXISSTATUS.AXISSTATUS_MOTIONING;
                    conditionValue = AXISSTATUS.AXISSTATUS_INPOS;
                }
                else
                {
                    conditionMask = AXISSTATUS.AXISSTATUS_MOTIONING;
                    conditionValue = AXISSTATUS.AXISSTATUS_NONE;
                }
                do
                {
                    // Polling with option 1 lets a parallel ReadStatus(0) skip its next device
                    // read.
                    if (!this.m_parent.ReadStatus(1)) return false;
                } while (((AXISSTATUS)this.m_parent.AxisStatus & conditionMask) != conditionValue);
                return true;
            }

            /// <summary>
            /// Busy-waits until the clock passes start + ms, leaving early when the parent's
            /// IsStopping is set. It does not sleep, so it keeps one core busy for the whole delay.
            /// </summary>
            private void Delay(int ms)
            {
                DateTime BeginTime = System.DateTime.Now;
                TimeSpan DelayTime = new System.TimeSpan(0, 0, 0, 0, ms);
                DateTime CurrentTime = BeginTime.Add(DelayTime);
                for (; CurrentTime >= BeginTime; BeginTime = System.DateTime.Now)
                {
                    if (this.m_parent.IsStopping == true)
                        break;
                }
            }


        }

        /// <summary>
        /// Created in the constructor and never replaced, so the Repeat property always returns the
        /// same instance.
        /// </summary>
        private RepeatMotion m_repeat;

        public RepeatMotion Repeat
        {
            get { return this.m_repeat; }
        }

        #endregion

    }
}
