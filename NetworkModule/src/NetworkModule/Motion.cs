/*
 * Models one motion drive reached through an ICommand link and keeps a cached picture of it for
 * the views. LoadDeviceDescription reads the drive's XML description into lists of parameters, I/O
 * logics and pins, position-table items, alarm texts and motor-parameter items, and decides which
 * views exist. ReadAdditionalInformation then trims those lists to the counts the drive reports.
 * ReadStatus is polled to refresh shared position, velocity, I/O and axis-status caches, and its
 * failures feed the timeout counter behind IsConnected. The *Work methods are BackgroundWorker
 * handlers that walk the cached lists and send each item through m_command, while the Set/Get
 * pairs keep cached objects, events and the drive in step.
 */
#pragma warning disable 0162    // unreachable code detected
using Pelrelix.NetworkService.Models;
using Pelrelix.Shared.Helpers;
using Pelrelix.Shared.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace NetworkModule
{
    /// <summary>
    /// State is filled in a fixed order. The constructor comes first, then SetDeviceDescription,
    /// then LoadDeviceDescription, then ReadAdditionalInformation once the link is open, and after
    /// that the parameter, I/O map and position-table loads. LoadDeviceDescription opens the file
    /// that SetDeviceDescription stored. ReadAdditionalInformation trims lists that
    /// LoadDeviceDescription fills. Calling these out of order leaves lists empty or m_descfile
    /// null.
    /// </summary>
    public class Motion : IDevice
    {
        /// <summary>
        /// Set only by SetDeviceDescription. ProductType and LoadDeviceDescription dereference it,
        /// so both depend on that call having run first.
        /// </summary>
        private DescFileNode m_descfile;
        private string m_sProductName = "";
        private string m_sProductID;

        /// <summary>
        /// Every Cmd* request in this class, including those from RepeatMotion, is sent through
        /// this object. It is assigned once in the constructor and never replaced.
        /// </summary>
        protected readonly ICommand m_command;

        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_MOTION;

        /// <summary>
        /// Link health counter. Each failed ReadStatus adds 10, each successful one takes 1 away
        /// down to zero, and IsConnected holds while the count is 20 or less. Disconnect sets it to
        /// 30 so the device reads as disconnected at once.
        /// </summary>
        private uint m_nTimeoutCount;
        /// <summary>
        /// The view flags are first set by whether each View node exists in the description.
        /// ReadAdditionalInformation may then override them for file-backed or bootloader targets.
        /// IsViewAllowed is the only reader.
        /// </summary>
        private bool m_bShowParamListView;          // View : Parameter List
        private bool m_bShowIOMonitorView;          // View : I/O Monitor
        private bool m_bShowIOSettingView;          // View : I/O Setting
        private bool m_bShowMotionTestView;         // View : Motion Test
        private bool m_bShowRepeatTestView;         // View : Repeat Test
        private bool m_bShowPosTableView;           // View : Pos. Table
        private bool m_bShowAlarmLogsView;          // View : Alarm Logs
        /// <summary>
        /// True when the description contains an AdvanceConfig/SetIDValue node; exposed as
        /// IsSupport_SetIDValue.
        /// </summary>
        private bool m_bSupportedSettingIDValue;
        private bool m_bSupportedAutoTuning;
        /// <summary>
        /// Selects which status request ReadStatus sends and how the reply is unpacked.
        /// LoadDeviceDescription sets it from the StatusUpdateFunction node of the Motions view.
        /// </summary>
        private STATUS_UPDATE_FUNC m_StatusUpdateFunc;
        /// <summary>
        /// Lets one communication-check poll stand in for the next ordinary one. A
        /// READSTATUS_CHECK_COMM call sets it. The next call with any other option clears it and
        /// returns true without contacting the drive.
        /// </summary>
        private bool m_flagReadStatusAlreadyCalled;

        /// <summary>
        /// Drive-kind flags are set from the DriveType text. For example, "POS" sets servo, POS and
        /// netbase together, "SERVO2" sets servo and netbase, and "MOTIONLINK" sets servo with
        /// HasMotor false.
        /// </summary>
        private bool m_bSERVODrive;
        private bool m_bSTEPDrive;
        private bool m_bPOSDrive;
        private bool m_bNetBaseDrive;
        private bool m_bMotorIncluded;

        /// <summary>
        /// True only after LoadParametersWork has read every parameter without a failure or a
        /// cancel. The ParameterLoaded setter lets callers reset it.
        /// </summary>
        private bool m_bParamLoaded;

        /// <summary>
        /// Holds 32 names, one per axis-status bit index, filled by InitAxisStatusDesc. A missing
        /// name is an empty string.
        /// </summary>
        private string[] m_lstAxisStatusName;
        /// <summary>
        /// Items the position-status display shows. It is built only when the description has a
        /// Motions view, and its filter depends on the chosen status function.
        /// </summary>
        private List<POSITIONSTATUS> m_lstPositionStatus;

        /// <summary>
        /// Holds twelve status-type codes, one per slot of the GetAllStatusEx reply in reply order.
        /// Each code is used as an index into m_StatusValues, so ReadStatus skips any code of 49 or
        /// more.
        /// </summary>
        private byte[] abStatusExType = new byte[12];

        /// <summary>
        /// These hold the last values ReadStatus stored. They also act as change detectors: the
        /// fixed-layout paths rebuild a text slot only when the new reading differs from these.
        /// </summary>
        private int m_nCMDPOS;
        private int m_nACTPOS;
        private int m_nPOSERR;
        private int m_nACTVEL;
        private int m_nAlarmType;                   // 서보팩 전용 (Alarm Code)
        private uint m_uAxisStatus;
        /// <summary>
        /// Filled only by the GetAllStatusEx path. Its display text is the value divided by ten
        /// with one decimal, so 123 shows as 12.3.
        /// </summary>
        private int m_nLoadF1;
        /// <summary>
        /// Computed as actual velocity times 60 divided by m_uMotorResolution. For example, 5000
        /// with a resolution of 10000 gives 30, shown as "30.00".
        /// </summary>
        private float m_fACTVEL_RPM;
        private int m_nInputVoltage;                // 서보팩 전용
        /// <summary>
        /// Set by a successful MoveVelocity and cleared by a successful MoveStop or EmergencyStop.
        /// It is a local flag, never read back from the drive.
        /// </summary>
        private bool m_bJogging;
        /// <summary>
        /// Stop request flag shared with RepeatMotion. MoveStop and EmergencyStop set it,
        /// DoRepeatMotion clears it when a run starts, and the repeat loop and its Delay check it
        /// to end early.
        /// </summary>
        private bool m_bStopping;

        /// <summary>
        /// Input bit image, 64 bits wide so the V8 and Ex forms can carry more than 32 inputs.
        /// GetIOInputBitStatus tests single bits of it.
        /// </summary>
        private ulong m_uINPUT;
        private uint m_uOUTPUT;
        /// <summary>
        /// Gates GetParameter's refresh of related I/O pins. It is true only after a full
        /// assign-map load finished without error or cancel.
        /// </summary>
        private bool m_bIOAssignMapLoaded;

        /// <summary>
        /// Status values indexed by POSITIONSTATUS.POSVALUETYPE, 49 slots. InitStatus resets each
        /// slot to Int32.MaxValue. PositionValues hands out this same array, so holders of it see
        /// later polls.
        /// </summary>
        private int[] m_StatusValues = new int[49];
        /// <summary>
        /// Display text for each slot, kept in step with m_StatusValues. I/O and axis status are
        /// shown in hex, most other values in decimal. PositionValueText returns this same array.
        /// </summary>
        private string[] m_StatusValueText = new string[49];
        private string m_sACTVEL_RPM = "";
        private string m_sInputVoltage = "";

        /// <summary>
        /// Creates the RepeatMotion helper bound to this device and resets the status cache.
        /// Nothing is sent to the drive here.
        /// </summary>
        public Motion(ICommand commandtarget)
        {
            m_command = commandtarget;
            m_repeat = new RepeatMotion(this);
            this.InitStatus();
        }
        /// <summary>
        /// Stores the description node and copies its name and ID. LoadDeviceDescription later
        /// opens the file named in this node. Always returns true.
        /// </summary>
        public bool SetDeviceDescription(DescFileNode desc)
        {
            m_descfile = desc;
            m_sProductName = desc.Name;
            m_sProductID = desc.ID;
            return true;
        }
        /// <summary>
        /// Gives 0 when the device was built without a command object.
        /// </summary>
        public virtual int NetworkType
        {
            get { return m_command == null ? 0 : (int)m_command.NetworkType; }
        }
        public DEVICETYPE DeviceType { get { return DEVICETYPE.DEVTYPE_MOTION; } }
        public DescFileNode DeviceDesc { get { return m_descfile; } }
        /// <summary>
        /// Casts the description's Type to ushort, so it needs SetDeviceDescription first.
        /// </summary>
        public ushort ProductType { get { return (ushort)m_descfile.Type; } }
        public string ProductName { get { return m_sProductName; } }
        public string ProductID { get { return m_sProductID; } }
        public virtual int DeviceID { get { return m_command.DeviceID; } }
        public virtual TARGET_ID TargetID { get { return m_command.TargetID; } }
        public virtual string TargetIDString { get { return m_command.TargetIDString; } }
        public virtual string TargetIDFullString { get { return m_command.TargetIDFullString; } }
        public virtual string TargetIDShortString { get { return m_command.TargetIDShortString; } }

        public string VersionNumber
        {
            get
            {
                return String.Format("{0}.{1}.{2}.{3}",
                    this.m_command.VersionNo[0], this.m_command.VersionNo[1], this.m_command.VersionNo[2], this.m_command.VersionNo[3]);
            }
        }
        public string VersionString
        {
            get { return m_command.Version; }
        }

        /// <summary>
        /// Runs after the description is loaded and the link is open. File targets get views that
        /// follow the file's contents, and bootloaders get every view hidden. On protocol 2 it
        /// trims the input-pin, output-pin and position-table lists to the counts the drive
        /// reports. Finally it requests motor info, then netbase info and the motor database for
        /// the matching drive kinds. It returns false on the first count mismatch or motor-info
        /// failure.
        /// </summary>
        public bool ReadAdditionalInformation()
        {
            if (m_command != null)
            {
                // A file target has no live drive, so the monitor, motion, repeat and alarm views
                // are turned off. The parameter, I/O setting and position-table views follow what
                // the file contains.
                if (m_command.NetworkType == (int)INTERFACE_TYPE.TYPE_FILE)
                {
                    CommandFile cmdfile = m_command as CommandFile;
                    m_bShowParamListView = cmdfile.IsParameterInclude;
                    m_bShowIOMonitorView = false;
                    m_bShowIOSettingView = cmdfile.IsIOAssignMapInclude;
                    m_bShowMotionTestView = false;
                    m_bShowRepeatTestView = false;
                    m_bShowPosTableView = cmdfile.IsPositionTableInclude;
                    m_bShowAlarmLogsView = false;
                }
                else if (m_command.IsBootloader)
                {
                    m_bShowParamListView = false;
                    m_bShowIOMonitorView = false;
                    m_bShowIOSettingView = false;
                    m_bShowMotionTestView = false;
                    m_bShowRepeatTestView = false;
                    m_bShowPosTableView = false;
                    m_bShowAlarmLogsView = false;
                }

                // A reported count of zero leaves the list alone, and a smaller count drops the
                // tail. For example, 16 described pins with a reported count of 12 removes pins 12
                // to 15, so later indexing by pin number stays within the drive's range.
                if (m_command.ProtocolVer == (int)PROTOCOL_VER.PROTOCOL2)
                {
                    if (m_command.InputPinCount > 0)
                    {
                        if (m_command.InputPinCount < this.m_lstInputPins.Count)
                        {
                            m_lstInputPins.RemoveRange((int)m_command.InputPinCount, m_lstInputPins.Count - (int)m_command.InputPinCount);
                        }
                        else if (m_command.InputPinCount > m_lstInputPins.Count)
                        {
                            logger.Warn("Incorrect Input pin information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }
                    if (m_command.OutputPinCount > 0)
                    {
                        if (m_command.OutputPinCount < this.m_lstOutputPins.Count)
                        {
                            m_lstOutputPins.RemoveRange((int)m_command.OutputPinCount, m_lstOutputPins.Count - (int)m_command.OutputPinCount);
                        }
                        else if (m_command.OutputPinCount > m_lstOutputPins.Count)
                        {
                            logger.Warn("Incorrect Output pin information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }
                    if (m_command.PTItemCount > 0)
                    {
                        if (m_command.PTItemCount < this.m_lstPTItems.Count)
                        {
                            m_lstPTItems.RemoveRange((int)m_command.PTItemCount, m_lstPTItems.Count - (int)m_command.PTItemCount);
                        }
                        else if (m_command.PTItemCount > m_lstPTItems.Count)
                        {
                            logger.Warn("Incorrect Position table item count information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }
                }
            }
            // A failed motor-info request fails the whole method, and the netbase and
            // motor-database reads are then skipped.
            if (!m_command.RequestMotorInfo())
            {
                return false;
            }

            // The netbase-info result is not checked, so a failure there does not change the
            // return value.
            if (this.IsNetBaseDrive)
            {
                m_command.RequestNetbaseInfo();
            }

            // Only POS drives read the motor database, which fills the MotorDb* properties.
            if (m_command != null && this.IsPOSDrive)
            {
                this.ReadMotorDB();
            }

            return true;
        }
        public ICommand Command { get { return m_command; } }
        public string LastErrorFunction { get { return m_command.LastErrorFunction; } }
        public int LastErrorCode { get { return m_command.LastErrorCode; } }

        /// <summary>
        /// With the counter rule, a clean link that fails once goes to 10 and a second failure
        /// gives 20, so it is still connected. A third failure gives 30 and disconnects it. Once
        /// disconnected, ReadStatus returns early and no longer polls, so the counter cannot
        /// recover through it.
        /// </summary>
        public bool IsConnected { get { return m_nTimeoutCount <= 20u; } }
        /// <summary>
        /// Raised from ReadStatus on the poll that pushes the counter past 20, on whichever thread
        /// called ReadStatus.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public bool IsVirtual { get { return m_command.IsVirtual; } }
        public bool IsBootloader { get { return m_command.IsBootloader; } }
        public string NetbaseVersion
        {
            get
            {
                if (IsNetBaseDrive)
                {
                    if (IsPOSDrive)
                    {
                        uint uVersion = m_command.NetbaseVersion2;
                        return String.Format("{0}.{1}.{2}.{3}",
                            (uVersion >> 12) & 0x0F, (uVersion >> 8) & 0x0F, (uVersion >> 4) & 0x0F, (uVersion >> 0) & 0x0F);
                    }
                    else
                    {
                        return String.Format("{0}", (m_command.NetbaseVersion2 >> 5) & 0xFF);
                    }
                }
                return "";
            }
        }
        /// <summary>
        /// Set by LoadDeviceDescription to whether a MotorParameter view node exists. IsViewAllowed
        /// reports it for VIEW_MOTORPARAMETER.
        /// </summary>
        public bool IsMotorParameterEnabled { get; private set; }

        /// <summary>
        /// Any view type not listed here is reported as not allowed.
        /// </summary>
        public bool IsViewAllowed(VIEWTYPE view)
        {
            switch (view)
            {
                case VIEWTYPE.VIEW_PARAMLIST: return m_bShowParamListView;
                case VIEWTYPE.VIEW_IOMONITOR: return m_bShowIOMonitorView;
                case VIEWTYPE.VIEW_IOSETTING: return m_bShowIOSettingView;
                case VIEWTYPE.VIEW_MOTIONTEST: return m_bShowMotionTestView;
                case VIEWTYPE.VIEW_REPEATTEST: return m_bShowRepeatTestView;
                case VIEWTYPE.VIEW_POSTABLE: return m_bShowPosTableView;
                case VIEWTYPE.VIEW_ALARMLOG: return m_bShowAlarmLogsView;
                case VIEWTYPE.VIEW_MOTORPARAMETER: return IsMotorParameterEnabled;
                default: return false;
            }
        }

        public bool IsSupport_SetIDValue { get { return m_bSupportedSettingIDValue; } }
        public bool IsSupport_AutoTuning { get { return m_bSupportedAutoTuning; } }
        /// <summary>
        /// Logs only when the device still counted as connected and is a real target. It then
        /// forces the counter to 30 so IsConnected turns false at once. The link itself is closed
        /// only for non-virtual targets.
        /// </summary>
        public void Disconnect()
        {
            if (IsConnected && !m_command.IsVirtual)
            {
                logger.Info("Disconnected {0} ({1})", this.m_sProductName, this.m_command.TargetIDString);
            }

            m_nTimeoutCount = 30u;
            if (!m_command.IsVirtual)
            {
                m_command.Disconnect();
            }
        }

        public string MotorName { get { return m_command.MotorName; } }
        public string MotorNameFull { get { return m_command.MotorNameFull; } }
        /// <summary>
        /// Starts at 10000 and is later taken from the PULSEPERREVOLUTION parameter. ReadStatus
        /// divides by it to get RPM.
        /// </summary>
        public uint MotorResolution { get { return m_uMotorResolution; } }

        /// <summary>
        /// Resets the status cache. Every value slot becomes Int32.MaxValue and every text slot
        /// becomes empty. The position, velocity, alarm and axis-status fields go to zero, the RPM
        /// and voltage texts go to their zero forms, and the jog and stop flags are cleared.
        /// </summary>
        public virtual void InitStatus()
        {
            for (int i = 0; i < 49; i++)
            {
                m_StatusValues[i] = Int32.MaxValue;
                m_StatusValueText[i] = "";
            }
            // The cached readings start as the shown values, so that the first reading shows.
            m_nCMDPOS = Int32.MaxValue;
            m_nACTPOS = Int32.MaxValue;
            m_nACTVEL = Int32.MaxValue;
            m_nPOSERR = Int32.MaxValue;
            m_fACTVEL_RPM = 0;
            m_nAlarmType = 0;
            m_uAxisStatus = 0;
            m_nInputVoltage = 0;

            m_sACTVEL_RPM = "0.00";
            m_sInputVoltage = "0.0";

            m_bJogging = false;
            m_bStopping = false;
        }
        /// <summary>
        /// Polls the drive once with the status request chosen at load time. Each cached value and
        /// its text are updated only when the reading changed, and then the timeout counter is
        /// adjusted. It returns false when the device is disconnected or virtual, or when this very
        /// poll disconnected it. A failed poll that leaves the device connected still returns true.
        /// </summary>
        public virtual bool ReadStatus(int option)
        {
            if (!IsConnected || IsVirtual)
            {
                return false;
            }
            // A comm-check call always polls and arms the skip flag. Any other option then
            // consumes that flag once, so a timer poll right after a check-comm poll costs no
            // traffic.
            if (option == (int)READSTATUS_OPTION.READSTATUS_CHECK_COMM)
            {
                m_flagReadStatusAlreadyCalled = true;
            }
            else if (m_flagReadStatusAlreadyCalled)
            {
                m_flagReadStatusAlreadyCalled = false;
                return true;
            }
            bool ret = false;
            // A bootloader has no status to read, so a plain acknowledge is enough to keep the
            // link counter alive.
            if (m_command.IsBootloader)
            {
                ret = m_command.CmdAck();
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS)
            {
                uint uINPUT;
                uint uOUTPUT;
                uint uAxisStatus;
                int nCmdPos;
                int nActPos;
                int nPosErr;
                int nActVel;
                ushort wItemNo;
                // In the 32-bit form, input status fills only the low slot and is shown as eight
                // hex digits, for example 0x0000001F.
                ret = m_command.CmdGetAllStatus(out uINPUT, out uOUTPUT, out uAxisStatus, out nCmdPos, out nActPos, out nPosErr, out nActVel, out wItemNo);
                if (ret)
                {
                    // Comparing with the cached copy first means unchanged fields do not rebuild
                    // their strings on every poll.
                    if (m_uINPUT != uINPUT)
                    {
                        m_uINPUT = uINPUT;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = (int)uINPUT;
						m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = String.Format("0x{0:X8}", uINPUT);
                    }
                    if (m_uOUTPUT != uOUTPUT)
                    {
                        m_uOUTPUT = uOUTPUT;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = (int)uOUTPUT;
						m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = String.Format("0x{0:X8}", uOUTPUT);
                    }
					if (m_uAxisStatus != uAxisStatus)
					{
						m_uAxisStatus = uAxisStatus;
						m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = (int)uAxisStatus;
						m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
					}
                    if (m_nCMDPOS != nCmdPos)
                    {
                        m_nCMDPOS = nCmdPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = nCmdPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = nCmdPos.ToString();
                    }
                    if (m_nACTPOS != nActPos)
                    {
                        m_nACTPOS = nActPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = nActPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = nActPos.ToString();
                    }
                    if (m_nACTVEL != nActVel)
                    {
                        m_nACTVEL = nActVel;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = nActVel;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = nActVel.ToString();
                        // The int product is divided as a float, so fractions survive. For
                        // example, a velocity of 2500 with a resolution of 10000 gives 15, shown
                        // as "15.00".
                        m_fACTVEL_RPM = nActVel * 60 / (float)m_uMotorResolution;
                        m_sACTVEL_RPM = m_fACTVEL_RPM.ToString("F2");
                    }
                    if (m_nPOSERR != nPosErr)
                    {
                        m_nPOSERR = nPosErr;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = nPosErr;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = nPosErr.ToString();
                    }
                    if (m_uCurrentPTITEMNO != wItemNo)
                    {
                        m_uCurrentPTITEMNO = wItemNo;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO] = (int)wItemNo;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO] = wItemNo.ToString();
                    }

                    // The alarm type is fetched with a second request, and its result replaces
                    // ret. A failed alarm read therefore counts against the link even though the
                    // status fields were already updated.
                    byte alarmtype;
                    ret = m_command.CmdGetAlarmType(out alarmtype, true);
                    if (ret && m_nAlarmType != alarmtype)
                    {
                        m_nAlarmType = alarmtype;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = (int)alarmtype;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = alarmtype.ToString();
                    }
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8)
            {
                // In the V8 form, input is 64 bits. The low half goes to POS_INPUTSTATUS and the
                // high half to POS_INPUTSTATUS_HIGH, and the text uses ten hex digits. For
                // example, 0x123456789A stores 0x3456789A and 0x12.
                ulong uINPUT;
                uint uOUTPUT;
                uint uAxisStatus;
                int nCmdPos;
                int nActPos;
                int nPosErr;
                int nActVel;
                ushort wItemNo;
                ret = m_command.CmdGetAllStatusV8(out uINPUT, out uOUTPUT, out uAxisStatus, out nCmdPos, out nActPos, out nPosErr, out nActVel, out wItemNo);
                if (ret)
                {
                    if (m_uINPUT != uINPUT)
                    {
                        m_uINPUT = uINPUT;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = (int)uINPUT;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS_HIGH] = (int)(uINPUT >> 32);
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = String.Format("0x{0:X10}", uINPUT);
                    }
                    if (m_uOUTPUT != uOUTPUT)
                    {
                        m_uOUTPUT = uOUTPUT;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = (int)uOUTPUT;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = String.Format("0x{0:X8}", uOUTPUT);
                    }
                    if (m_uAxisStatus != uAxisStatus)
                    {
                        m_uAxisStatus = uAxisStatus;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = (int)uAxisStatus;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
                    }
                    if (m_nCMDPOS != nCmdPos)
                    {
                        m_nCMDPOS = nCmdPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = nCmdPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = nCmdPos.ToString();
                    }
                    if (m_nACTPOS != nActPos)
                    {
                        m_nACTPOS = nActPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = nActPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = nActPos.ToString();
                    }
                    if (m_nACTVEL != nActVel)
                    {
                        m_nACTVEL = nActVel;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = nActVel;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = nActVel.ToString();
                        m_fACTVEL_RPM = nActVel * 60 / (float)m_uMotorResolution;
                        m_sACTVEL_RPM = m_fACTVEL_RPM.ToString("F2");
                    }
                    if (m_nPOSERR != nPosErr)
                    {
                        m_nPOSERR = nPosErr;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = nPosErr;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = nPosErr.ToString();
                    }
                    if (m_uCurrentPTITEMNO != wItemNo)
                    {
                        m_uCurrentPTITEMNO = wItemNo;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO] = (int)wItemNo;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO] = wItemNo.ToString();
                    }

                    byte alarmtype;
                    ret = m_command.CmdGetAlarmType(out alarmtype, true);
                    if (ret && m_nAlarmType != alarmtype)
                    {
                        m_nAlarmType = alarmtype;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = (int)alarmtype;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = alarmtype.ToString();
                    }
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8)
            {
                // The ABS V8 form updates the same fields as V8, except that the current item
                // number is written to the POS_ADVPOS6 slot rather than POS_CURRENTITEMNO.
                ulong ulInput;
                uint uOutput;
                uint uAxisStatus;
                int iCmdPos, iActPos, iPosErr, iActVel;
                ushort curItemNo;
                ret = m_command.CmdGetAllABSStatusV8(out ulInput, out uOutput, out uAxisStatus
                    , out iCmdPos, out iActPos, out iPosErr, out iActVel
                    , out curItemNo);
                if (ret)
                {
                    if (m_uINPUT != ulInput)
                    {
                        m_uINPUT = ulInput;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = (int)ulInput;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS_HIGH] = (int)(ulInput >> 32);
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = String.Format("0x{0:X10}", ulInput);
                    }
                    if (m_uOUTPUT != uOutput)
                    {
                        m_uOUTPUT = uOutput;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = (int)uOutput;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = String.Format("0x{0:X8}", uOutput);
                    }
                    if (m_uAxisStatus != uAxisStatus)
                    {
                        m_uAxisStatus = uAxisStatus;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = (int)uAxisStatus;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = String.Format("0x{0:X8}", uAxisStatus);
                    }
                    if (m_nCMDPOS != iCmdPos)
                    {
                        m_nCMDPOS = iCmdPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = iCmdPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = iCmdPos.ToString();
                    }
                    if (m_nACTPOS != iActPos)
                    {
                        m_nACTPOS = iActPos;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = iActPos;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = iActPos.ToString();
                    }
                    if (m_nACTVEL != iActVel)
                    {
                        m_nACTVEL = iActVel;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = iActVel;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = iActVel.ToString();
                        m_fACTVEL_RPM = iActVel * 60 / (float)m_uMotorResolution;
                        m_sACTVEL_RPM = m_fACTVEL_RPM.ToString("F2");
                    }
                    if (m_nPOSERR != iPosErr)
                    {
                        m_nPOSERR = iPosErr;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = iPosErr;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = iPosErr.ToString();
                    }
                    if (m_uCurrentPTITEMNO != curItemNo)
                    {
                        m_uCurrentPTITEMNO = curItemNo;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ADVPOS6] = curItemNo;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ADVPOS6] = curItemNo.ToString();
                    }

                    byte alarmtype;
                    ret = m_command.CmdGetAlarmType(out alarmtype, true);
                    if (ret && m_nAlarmType != alarmtype)
                    {
                        m_nAlarmType = alarmtype;
                        m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = (int)alarmtype;
                        m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = alarmtype.ToString();
                    }
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX)
            {
                // The drive fills twelve values in the order given by abStatusExType. All raw
                // values are stored first and the scalar fields and texts are derived in a second
                // pass. Input status needs both its low and high slots, and the high slot may come
                // later in the reply.
                int[] statusvalues = new int[12];
                ret = m_command.CmdGetAllStatusEx(abStatusExType, statusvalues);
                if (ret)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        // A code of 49 or more has no slot in the 49-entry arrays, so its value is
                        // dropped.
                        if (abStatusExType[i] < 49)
                        {
                            m_StatusValues[(int)abStatusExType[i]] = statusvalues[i];
                        }
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        if (abStatusExType[i] >= 49)
                        {
                            continue;
                        }

                        switch (abStatusExType[i])
                        {
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS:
                                {
                                    ulong uINPUT;
                                    // On protocol 2 the two 32-bit slots are joined. For example,
                                    // a high slot of 0x12 and a low slot of 0x3456789A give
                                    // 0x123456789A. The low slot is cast to uint before the OR so
                                    // that a negative int does not sign-extend over the high half.
                                    if (m_command.ProtocolVer == (int)PROTOCOL_VER.PROTOCOL2)
                                    {
                                        uINPUT = (ulong)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS_HIGH];
                                        uINPUT <<= 32;
                                        uINPUT |= (uint)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS];
                                        if (m_uINPUT != uINPUT)
                                        {
                                            m_uINPUT = uINPUT;
                                            m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = String.Format("0x{0:X10}", uINPUT);
                                        }
                                    }
                                    else
                                    {
                                        uINPUT = (uint)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS];
                                        if (m_uINPUT != uINPUT)
                                        {
                                            m_uINPUT = uINPUT;
                                            m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_INPUTSTATUS] = String.Format("0x{0:X8}", uINPUT);
                                        }
                                    }
                                    break;
                                }
                            // Unlike the fixed-layout paths, these cases rewrite the field and its
                            // text on every poll without a change check.
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS:
                                m_uOUTPUT = (uint)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_OUTPUTSTATUS] = String.Format("0x{0:X8}", m_uOUTPUT);
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS:
                                m_uAxisStatus = (uint)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_AXISSTATUS] = String.Format("0x{0:X8}", m_uAxisStatus);
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION:
                                m_nCMDPOS = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_COMMANDPOSITION] = m_nCMDPOS.ToString();
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION:
                                m_nACTPOS = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALPOSITION] = m_nACTPOS.ToString();
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY:
                                m_nACTVEL = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ACTUALVELOCITY] = m_nACTVEL.ToString();
                                m_fACTVEL_RPM = m_nACTVEL * 60 / (float)m_uMotorResolution;
                                m_sACTVEL_RPM = m_fACTVEL_RPM.ToString("F2");
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR:
                                m_nPOSERR = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_POSITIONERROR] = m_nPOSERR.ToString();
                                break;
                            // The item number is kept in POS_CURRENTITEMNO, but its text is
                            // written to POS_ADVPOS6, as the ABS V8 path does.
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO:
                                m_uCurrentPTITEMNO = (ushort)m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_CURRENTITEMNO];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ADVPOS6] = m_uCurrentPTITEMNO.ToString();
                                break;
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE:
                                m_nAlarmType = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_ALARMTYPE] = m_nAlarmType.ToString();
                                break;
                            // Force is shown in tenths, so a raw 123 is displayed as "12.3".
                            case (byte)POSITIONSTATUS.POSVALUETYPE.POS_SERVOFORCE_F1:
                                m_nLoadF1 = m_StatusValues[(int)POSITIONSTATUS.POSVALUETYPE.POS_SERVOFORCE_F1];
                                m_StatusValueText[(int)POSITIONSTATUS.POSVALUETYPE.POS_SERVOFORCE_F1] = (m_nLoadF1 / 10f).ToString("F1");
                                break;
                            // Any other listed code is shown as its raw decimal number.
                            default:
                                m_StatusValueText[abStatusExType[i]] = m_StatusValues[abStatusExType[i]].ToString();
                                break;
                        }
                    }
                }
            }

            // A success wears the counter down by one, never below zero, and a failure adds ten.
            // For example, a count of 20 plus one failure gives 30, which is past the limit, so
            // the event fires and false is returned.
            if (ret)
            {
                if (m_nTimeoutCount > 0)
                {
                    m_nTimeoutCount--;
                }
            }
            else
            {
                m_nTimeoutCount += 10;
                if (!IsConnected)
                {
                    logger.Info("Disconnected {0} ({1})", this.m_sProductName, this.m_command.TargetIDString);
                    if (DeviceDisconnected != null)
                    {
                        DeviceDisconnected(this, new DeviceEventArgs() { Device = this });
                    }
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A virtual device is never busy. Otherwise motion, homing, jogging, a position-table run,
        /// a repeat test or autotuning makes it busy. Each is taken from cached flags or the last
        /// axis status, not from a fresh query.
        /// </summary>
        public bool IsBusy { get { return !IsVirtual && (IsMotioning || IsHoming || IsJogging || IsPTRunning || Repeat.IsRepeating || IsAutotuning); } }

        /// <summary>
        /// Reads the XML file named by m_descfile. It returns false early when DriveType is missing
        /// or unknown, or when there are no default parameters. Views are read in a fixed order:
        /// parameters before I/O pins, which resolve related parameter IDs, and I/O logics before
        /// pins and the position table, which look logics up by name or count the PT OUT logics.
        /// </summary>
        public bool LoadDeviceDescription()
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(m_descfile.sFullPathName);

            XmlNode drivetypenode = xmldoc.SelectSingleNode("/Model/Info/DriveType");
            if (drivetypenode == null)
            {
                return false;
            }
            string sDriveType = drivetypenode.InnerText;
            if (sDriveType.Equals("SERVO"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (sDriveType.Equals("STEP"))
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (sDriveType.Equals("SERVO2"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (sDriveType.Equals("STEP2"))
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (sDriveType.Equals("MOTIONLINK"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = false;
            }
            else if (sDriveType.Equals("POS"))
            {
                m_bSERVODrive = true;
                m_bPOSDrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (sDriveType.Equals("SPEED"))
            {
                // a speed drive (Axis.Speed.DeviceSPD) keeps its parameters, I/O and alarms here
                m_bMotorIncluded = true;
            }
            else
            {
                return false;
            }

            // Every default param entry becomes one PARAMETER in document order. That list
            // position is what LoadParametersFromFileWork later uses to pair parameters between
            // devices.
            XmlNodeList paramnodes = xmldoc.SelectNodes("/Model/Parameter/DefaultParam/param");
            if (paramnodes.Count <= 0)
            {
                return false;
            }
            foreach (XmlNode paramnode in paramnodes)
            {
                PARAMETER param = new PARAMETER(paramnode);
                m_lstParameters.Add(param);
            }
            // For a file target holding fewer parameters than the description, trailing entries
            // are dropped to match. For example, 120 described and 100 in the file removes the
            // last 20. A count of zero, or a file without parameters, keeps them all.
            if (m_command.NetworkType == (int)INTERFACE_TYPE.TYPE_FILE)
            {
                CommandFile cmdfile = m_command as CommandFile;
                if (cmdfile.IsParameterInclude && cmdfile.ParameterCount > 0 && cmdfile.ParameterCount < m_lstParameters.Count)
                {
                    while (cmdfile.ParameterCount < m_lstParameters.Count)
                    {
                        m_lstParameters.RemoveAt(m_lstParameters.Count - 1);
                    }
                }
            }

            XmlNode viewnode_paramlist = xmldoc.SelectSingleNode("/Model/View/ParameterList");
            m_bShowParamListView = (viewnode_paramlist != null);

            XmlNode viewnode_motion = xmldoc.SelectSingleNode("/Model/View/Motions");
            m_bShowMotionTestView = (viewnode_motion != null);
            if (viewnode_motion != null)
            {
                this.InitAxisStatusDesc(viewnode_motion);

                // The plain 32-bit GetAllStatus form is the default whenever the
                // StatusUpdateFunction node is missing or names an unknown function.
                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                XmlNode statusUpdateFunc = viewnode_motion.SelectSingleNode("StatusUpdateFunction");
                if (statusUpdateFunc != null)
                {
                    if (statusUpdateFunc.InnerText.Equals("FAS_GetAllStatus"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                    }
                    else if (statusUpdateFunc.InnerText.Equals("FAS_GetAllStatus_V8"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                    }
                    else if (statusUpdateFunc.InnerText.Equals("FAS_GetAllABSStatus_V8"))
                    {
                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8;
                    }
                    else if (statusUpdateFunc.InnerText.Equals("FAS_GetAllStatusEx"))
                    {
                        XmlNodeList statusFieldNode = viewnode_motion.SelectNodes("GetAllStatusEx/Status");
                        if (statusFieldNode == null)
                        {
                            if (this.Command.ProtocolVer == (int)PROTOCOL_VER.PROTOCOL2)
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
                            bool bStatusExAvailable = true;
                            // Over a serial link, the Ex request is tried once with a zeroed type
                            // list. If the drive rejects it, polling falls back to V8 on protocol
                            // 2 or to plain GetAllStatus otherwise, and the Status list is not
                            // read.
                            if (NetworkType == (int)INTERFACE_TYPE.TYPE_SERIAL)
                            {
                                byte[] bStatusExType = new byte[12];
                                int[] nStatusValues = new int[12];
                                for (int i = 0; i < 12; i++)
                                {
                                    bStatusExType[i] = 0;
                                }
                                if (this.Command.CmdGetAllStatusEx(bStatusExType, nStatusValues) == false)
                                {
                                    if (this.Command.ProtocolVer == (int)PROTOCOL_VER.PROTOCOL2)
                                    {
                                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                                    }
                                    else
                                    {
                                        this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                                    }
                                    bStatusExAvailable = false;
                                }
                            }
                            if (bStatusExAvailable)
                            {
                                // Each Status node fills one of the twelve slots in document
                                // order, so the description must list no more than twelve. Text
                                // that does not parse as a byte becomes POS_NONE.
                                for (int i = 0; i < statusFieldNode.Count; i++)
                                {
                                    if (Byte.TryParse(statusFieldNode[i].InnerText, out this.abStatusExType[i]) == false)
                                    {
                                        this.abStatusExType[i] = (byte)POSITIONSTATUS.POSVALUETYPE.POS_NONE;
                                    }
                                }
                                this.m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX;
                            }
                        }
                    }
                }

                // This runs after the update function is settled because InitPositionStatusDesc
                // filters items by it.
                this.InitPositionStatusDesc(viewnode_motion);
            }

            XmlNode viewnode_repeat = xmldoc.SelectSingleNode("/Model/View/Repeat");
            m_bShowRepeatTestView = (viewnode_repeat != null);

            XmlNode viewnode_iomonitor = xmldoc.SelectSingleNode("/Model/View/IOMonitor");
            m_bShowIOMonitorView = (viewnode_iomonitor != null);
            if (viewnode_iomonitor != null)
            {
                this.InitIOLogicDesc(viewnode_iomonitor);
            }


            // Pin descriptors resolve fixed logics against the logics read from the IOMonitor view
            // just above. Without that view, fixed-logic lookups find nothing.
            XmlNode viewnode_iosetting = xmldoc.SelectSingleNode("/Model/View/IOSetting");
            m_bShowIOSettingView = (viewnode_iosetting != null);
            if (viewnode_iosetting != null)
            {
                this.InitIOPinDesc(viewnode_iosetting);
            }

            // The position table is read after the I/O views so the count of output logics named
            // PT OUT is already known.
            XmlNode viewnode_pt = xmldoc.SelectSingleNode("/Model/View/PT");
            m_bShowPosTableView = (viewnode_pt != null);
            if (viewnode_pt != null)
            {
                this.InitPTDesc(viewnode_pt);
            }

            XmlNode viewnode_alarmlog = xmldoc.SelectSingleNode("/Model/View/AlarmLogs");
            m_bShowAlarmLogsView = (viewnode_alarmlog != null);
            if (viewnode_alarmlog != null)
            {
                this.InitAlarmLogsDesc(viewnode_alarmlog);
            }

            XmlNode motorParamNode = xmldoc.SelectSingleNode("/Model/View/MotorParameter");
            IsMotorParameterEnabled = motorParamNode != null;
            if (motorParamNode != null)
            {
                this.InitMotorParameterDesc(motorParamNode);
            }

            XmlNode advanceitemnode_setidvalue = xmldoc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");
            m_bSupportedSettingIDValue = (advanceitemnode_setidvalue != null);
            return true;
        }
        public virtual bool IsSERVODrive { get { return m_bSERVODrive; } }
        public virtual bool IsSTEPDrive { get { return m_bSTEPDrive; } }
        public virtual bool IsPOSDrive { get { return m_bPOSDrive; } }
        public virtual bool IsNetBaseDrive { get { return m_bNetBaseDrive; } }
        public virtual bool HasMotor { get { return m_bMotorIncluded; } }

        /// <summary>
        /// A read-only wrapper over the live list: entries cannot be added or removed through it,
        /// but each PARAMETER object is the shared one.
        /// </summary>
        public IList<PARAMETER> Parameters { get { return m_lstParameters.AsReadOnly(); } }
        public event EventHandler<ParameterEventArgs> ParameterChanged;
        public bool ParameterLoaded { set { m_bParamLoaded = value; } get { return m_bParamLoaded; } }
        /// <summary>
        /// A linear, case-sensitive search on ID that returns the first match, or null when none
        /// matches.
        /// </summary>
        public PARAMETER FindParameter(string id)
        {
            foreach (PARAMETER param in m_lstParameters)
            {
                if (id.Equals(param.ID))
                {
                    return param;
                }
            }
            return null;
        }
        /// <summary>
        /// A linear search on parameter number that returns the first match, or null when none
        /// matches.
        /// </summary>
        public PARAMETER FindParameter(uint paramno)
        {
            foreach (PARAMETER param in m_lstParameters)
            {
                if (param.No == paramno)
                {
                    return param;
                }
            }
            return null;
        }
        /// <summary>
        /// A BackgroundWorker handler that can also run with sender and e both null, as
        /// LoadParametersFromFileWork calls it. It reads each parameter in list order, stops at the
        /// first failure or cancel, and then recomputes the motor resolution. Progress is the share
        /// of parameters done, so 50 of 200 reports 25.
        /// </summary>
        public void LoadParametersWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadParameters started");

            BackgroundWorker worker = null;
            int lValue;
            bool bSuccess = true;
            int i = 0, cnt;

            bool isCommandFile = (m_command as CommandFile) != null;
            m_bParamLoaded = false;

            if (sender != null) worker = sender as BackgroundWorker;
            lValue = 0;
            cnt = m_lstParameters.Count;
            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("LoadParameters cancelled.");

                    if (e != null) e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                // For file targets, read-only parameters are not requested and start at 0.
                // SaveParameterstoFile writes values only for writable parameters.
                if (!param.Readonly || isCommandFile == false)
                {
                    if (m_command.CmdGetParameter(param.No, out lValue) == false)
                    {
                        logger.Fatal("LoadParameters failed");
                        bSuccess = false;
                        break;
                    }
                }
                else
                {
                    lValue = 0;
                }

                param.InitializeValue(lValue);

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }

            // When PULSEPERREVOLUTION has alternative comments, each is replaced with the encoder
            // value read from the drive. If the encoder read fails, the existing comment text is
            // written back unchanged.
            PARAMETER paramResol = this.FindParameter("PULSEPERREVOLUTION");
            if (paramResol != null && paramResol.IsCommented)
            {
                string sComment;
                int[] indexList = paramResol.GetAlternativeComments();
                foreach (int index in indexList)
                {
                    sComment = paramResol.GetComment(index);
                    ushort wEncoder = 0;
                    if (m_command.CmdSERVOGetEncoder(out wEncoder))
                    {
                        sComment = wEncoder.ToString();
                    }
                    paramResol.OverrideComments(index, sComment);
                }
            }

            // The resolution is taken from the comment text if it parses as a positive number,
            // else from the raw value if positive. For example, a comment of "8192" gives 8192.
            // Without the parameter it becomes 10000. With the parameter but neither source
            // usable, the previous resolution stays.
            if (paramResol != null)
            {
                uint res;
                string comment = paramResol.GetComment();
                if (comment != null && comment.Length > 0 && UInt32.TryParse(comment, out res) && res > 0)
                    m_uMotorResolution = res;
                else if (paramResol.Value > 0)
                    m_uMotorResolution = (uint)paramResol.Value;
            }
            else
            {
                m_uMotorResolution = 10000;
            }

            m_bParamLoaded = bSuccess;

            if (e != null) e.Result = bSuccess;

            logger.Debug("LoadParameters complete");
        }
        /// <summary>
        /// Writes each writable parameter's default, but only where the cached value differs, and
        /// stops at the first failed write. It needs a real worker and event args, since both are
        /// dereferenced without checks.
        /// </summary>
        public void SetParametersToDefaultWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bSuccess = true;

            int i = 0;
            int cnt = m_lstParameters.Count;
            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!param.Readonly)
                {
                    if (param.Value != param.Default)
                    {
                        if (!SetParameter(param.No, param.Default))
                        {
                            bSuccess = false;
                            break;
                        }
                    }
                    if (worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
                }
            }

            e.Result = bSuccess;
        }
        /// <summary>
        /// Reads each writable parameter's ROM copy and writes it to the drive where it differs
        /// from the cached value. The parameter number is cast to byte for the ROM read, so
        /// parameter numbers must stay below 256.
        /// </summary>
        public void LoadParameterFromROMWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int lValue = 0;
            bool bSuccess = true;
            int i = 0;
            int cnt = m_lstParameters.Count;

            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!param.Readonly)
                {
                    if (!m_command.CmdGetROMParameter((byte)param.No, out lValue))
                    {
                        bSuccess = false;
                        break;
                    }
                    if (lValue != param.Value)
                    {
                        if (!SetParameter(param.No, lValue))
                        {
                            bSuccess = false;
                            break;
                        }
                        param.InitializeValue(param.Value);
                    }
                    if (worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
                }
            }

            e.Result = bSuccess;
        }
        /// <summary>
        /// Sends a write only when the cached value differs. An unknown number returns false, and
        /// an equal value returns true with no traffic. After a write it reads the value back with
        /// events on, so the cache and listeners show what the drive kept, while the return value
        /// is the write's own result.
        /// </summary>
        public bool SetParameter(uint iParamNo, int lValue)
        {
            PARAMETER param = this.FindParameter(iParamNo);
            bool bRet = false;
            if (param != null)
            {
                if (param.Value != lValue)
                {
                    bRet = this.m_command.CmdSetParameter(iParamNo, lValue);
                    GetParameter(param, true);					
                }
                else
                {
                    bRet = true;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Reads one parameter and stores it. When the value changed and events are requested, it
        /// raises ParameterChanged and, once the assign map is loaded, re-reads every input and
        /// output pin named in the parameter's RelatedIO. A change to PULSEPERREVOLUTION refreshes
        /// the motor resolution even with events off.
        /// </summary>
        public bool GetParameter(PARAMETER param, bool bRaiseEvent)
        {
            if (null == param) return false;

            int oldvalue = param.Value;
            int nValue;
            if (!this.m_command.CmdGetParameter(param.No, out nValue))
            {
                return false;
            }
            param.ModifyValue(nValue);
            if (oldvalue != nValue)
            {
                if (bRaiseEvent)
                {
                    if (ParameterChanged != null)
                    {
                        ParameterChanged(this, new ParameterEventArgs() { Target = TargetID, ParamNo = param.No });
                    }

                    // A pin re-read can call back into GetParameter for that pin's related
                    // parameter. This does not loop, because the second read finds the value
                    // already cached and raises nothing.
                    if (m_bIOAssignMapLoaded && param.RelatedIO.Count > 0)
                    {
                        foreach (string ioname in param.RelatedIO)
                        {
                            foreach(IOPINS pin in m_lstInputPins)
                            {
                                if (pin.Name.Equals(ioname))
                                {
                                    this.GetInputAssignMap(pin, true);
                                }
                            }
                            foreach(IOPINS pin in m_lstOutputPins)
                            {
                                if (pin.Name.Equals(ioname))
                                {
                                    this.GetOutputAssignMap(pin, true);
                                }
                            }
                        }
                    }
                }
                if (param.ID.Equals("PULSEPERREVOLUTION"))
                {
                    uint res;
                    string comment = param.GetComment();
                    if (comment != null && comment.Length > 0 && UInt32.TryParse(comment, out res) && res > 0)
                        m_uMotorResolution = res;
                    else if (param.Value > 0)
                        m_uMotorResolution = (uint)param.Value;
                }
            }
            return true;
        }
        /// <summary>
        /// A virtual target returns false without sending anything.
        /// </summary>
        public bool SaveAllParameters()
        {
            return !this.m_command.IsVirtual && this.m_command.CmdSaveAllParameters();
        }
        /// <summary>
        /// Always builds 32 entries. AxisStatusName nodes beyond the 32nd are ignored, and a node
        /// without a Name child leaves its entry empty.
        /// </summary>
        public bool InitAxisStatusDesc(XmlNode viewnode)
        {
            XmlNodeList axisStatusNodeList = viewnode.SelectNodes("AxisStatus/AxisStatusNames/AxisStatusName");
            m_lstAxisStatusName = null;
            m_lstAxisStatusName = new string[32];
            XmlNode nameNode;
            for (int i = 0; i < 32; i++)
            {
                this.m_lstAxisStatusName[i] = "";
                if (i < axisStatusNodeList.Count)
                {
                    nameNode = axisStatusNodeList[i].SelectSingleNode("Name");
                    if (nameNode != null)
                    {
                        this.m_lstAxisStatusName[i] = nameNode.InnerText;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Keeps every item when status comes from GetAllStatusEx. Otherwise only items with a type
        /// below 9 or of 100 and above are kept. For example, types 5 and 120 stay while 20 is
        /// dropped.
        /// </summary>
        public bool InitPositionStatusDesc(XmlNode viewnode)
        {
            XmlNodeList nodelist = viewnode.SelectNodes("PositionStatus/PositionStatusItem");
            this.m_lstPositionStatus = new List<POSITIONSTATUS>();
            foreach (XmlNode node in nodelist)
            {
                POSITIONSTATUS pos = POSITIONSTATUS.GetItem(node);
                if (pos != null)
                {
                    if (this.m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX || pos.type < 9 || pos.type >= 100)
                    {
                        this.m_lstPositionStatus.Add(pos);
                    }
                }
            }
            return true;
        }
        public string[] AxisStatusNames { get { return m_lstAxisStatusName; } }
        public IList<POSITIONSTATUS> PositionStatuses { get { return this.m_lstPositionStatus.AsReadOnly(); } }
        /// <summary>
        /// Returns the live cache array, not a snapshot, so values change under the caller after
        /// each poll.
        /// </summary>
        public int[] PositionValues { get { return m_StatusValues; } }
        public string[] PositionValueText { get { return m_StatusValueText; } }
        public int CommandPos { get { return m_nCMDPOS; } }
        public int ActualPos { get { return m_nACTPOS; } }
        public int ActualVel { get { return m_nACTVEL; } }
        public int PosError { get { return m_nPOSERR; } }
        public int AlarmType { get { return m_nAlarmType; } }
        public uint AxisStatus { get { return m_uAxisStatus; } }
        public float ActualVelRPM { get { return m_fACTVEL_RPM; } }
        public string ActualVelRPMText { get { return m_sACTVEL_RPM; } }
        public int InputVoltage { get { return m_nInputVoltage; } }
        public string InputVoltageText { get { return m_sInputVoltage; } }

        /// <summary>
        /// Both flags are read from the cached axis status, so they are only as fresh as the last
        /// ReadStatus or GetAxisStatus.
        /// </summary>
        public bool IsMotioning { get { return ((m_uAxisStatus & 0x08000000u) != 0); } }
        public bool IsHoming { get { return ((m_uAxisStatus & 0x00040000u) != 0); } }
        public bool IsJogging { get { return m_bJogging; } }
        public bool IsStopping { set { m_bStopping = value; } get { return m_bStopping; } }
        public bool IsAutotuning { get; set; }

        /// <summary>
        /// Servo drives, including POS, need bit 0x00100000 set. Netbase step drives also need both
        /// bits of 0x00200001 clear, and plain step drives need only that mask clear. For example,
        /// status 0x00100000 counts as enabled for servo and netbase, while 0x00000001 counts as
        /// disabled for step.
        /// </summary>
        public bool IsDriveEnabled
        {
            get
            {
                if (IsSERVODrive)
                    return ((AxisStatus & 0x00100000u) != 0);
                else if(m_bNetBaseDrive)
                    return ((AxisStatus & 0x00200001u) == 0 && (AxisStatus & 0x00100000u) != 0);
                else
                    return ((AxisStatus & 0x00200001u) == 0);
            }
        }

        /// <summary>
        /// Refreshes the cached axis status directly, without going through ReadStatus or touching
        /// the timeout counter.
        /// </summary>
        public bool GetAxisStatus(out uint axisstatus)
        {
            bool bRet = m_command.CmdGetAxisStatus(out axisstatus);
            m_uAxisStatus = axisstatus;
            return bRet;
        }
        public bool ClearPosition()
        {
            return this.m_command.CmdClearPosition();
        }
        /// <summary>
        /// Servo and netbase drives use servo enable. Plain step drives are sent the inverse on
        /// their alarm-reset request, so DriveEnable(true) sends CmdStepAlarmReset(false).
        /// </summary>
        public bool DriveEnable(bool bEnable)
        {
            bool bIsServo = this.IsSERVODrive || this.IsNetBaseDrive;
            return bIsServo ? this.m_command.CmdServoEnable(bEnable) : this.m_command.CmdStepAlarmReset(!bEnable);
        }
        /// <summary>
        /// Step drives get a set-then-clear pair on alarm reset, and the value returned is that of
        /// the clear step.
        /// </summary>
        public bool DriveAlarmReset()
        {
            bool bIsServo = this.IsSERVODrive || this.IsNetBaseDrive;
            bool bRet;
            if (bIsServo)
            {
                bRet = this.m_command.CmdServoAlarmReset();
            }
            else
            {
                bRet = this.m_command.CmdStepAlarmReset(true);
                bRet = this.m_command.CmdStepAlarmReset(false);
            }
            return bRet;
        }
        /// <summary>
        /// The flags change only when the drive accepts the stop. IsStopping then stays set until
        /// DoRepeatMotion starts or a caller clears it.
        /// </summary>
        public bool MoveStop()
        {
            bool bRet = m_command.CmdMoveStop();
            if (bRet)
            {
                m_bJogging = false;
                m_bStopping = true;
            }
            return bRet;
        }
        public bool EmergencyStop()
        {
            bool bRet = m_command.CmdEmergencyStop();
            if (bRet)
            {
                m_bJogging = false;
                m_bStopping = true;
            }
            return bRet;
        }
        /// <summary>
        /// Passes true as the last argument of the absolute move, while DoRepeatMotion passes false
        /// to the same command.
        /// </summary>
        public bool MoveSingleAxisAbsPos(int lAbsPos, uint lVelocity)
        {
            return this.m_command.CmdMoveSingleAxisAbsPos(lAbsPos, lVelocity, true);
        }
        public bool MoveSingleAxisIncPos(int lIncPos, uint lVelocity)
        {
            return this.m_command.CmdMoveSingleAxisIncPos(lIncPos, lVelocity);
        }
        /// <summary>
        /// Only a successful velocity move marks the axis as jogging.
        /// </summary>
        public bool MoveVelocity(uint lVelocity, int iDir)
        {
            bool bRet = m_command.CmdMoveVelocity(lVelocity, iDir);
            if (bRet)
            {
                m_bJogging = true;
            }
            return bRet;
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
        /// Builds the code-to-text map from AlarmCode nodes, skipping codes that do not parse as a
        /// byte. A duplicate code makes Dictionary.Add throw, and a node without a code attribute
        /// fails on the attribute lookup.
        /// </summary>
        private bool InitAlarmLogsDesc(XmlNode viewnode)
        {
            dictAlarmCode.Clear();
            XmlNodeList alarmCodeNodes = viewnode.SelectNodes("AlarmCode");
            byte alarmcode;
            foreach (XmlNode alarmcodenode in alarmCodeNodes)
            {
                if (Byte.TryParse(alarmcodenode.Attributes["code"].Value, out alarmcode))
                {
                    dictAlarmCode.Add(alarmcode, alarmcodenode.InnerText);
                }
            }
            return true;
        }
        /// <summary>
        /// Get the alarm descript from the motor descriptor file.
        /// </summary>
        /// <param name="alarmcode">The alarm code</param>
        /// <returns>The alarm descript, if there isn't the alarm code, return null.</returns>
        public string GetAlarmDescription(byte alarmcode)
        {
            string result;
            if (dictAlarmCode.TryGetValue(alarmcode, out result))
            {
                return result;
            }
            return null;
        }
        /// <summary>
        /// A read-only wrapper over the list last returned by LoadAlarmLogs.
        /// </summary>
        public IList<byte> AlarmLogs { get { return m_AlarmLogs.AsReadOnly(); } }
        public bool LoadAlarmLogs()
        {
            // Replaces the cached list with the one the command returns.
            return this.m_command.CmdGetAlarmLogs(out m_AlarmLogs);
        }
        /// <summary>
        /// The local list is cleared before the request is sent, so it is empty even if the drive
        /// rejects the reset.
        /// </summary>
        public bool ResetAlarmLogs()
        {
            m_AlarmLogs.Clear();
            return this.m_command.CmdResetAlarmLogs();
        }
        public uint AlarmLogCount { get { return (uint)this.m_AlarmLogs.Count; } }

        /// <summary>
        /// Reads two drive2 parameters. Bit 1 of parameter 2 gives autotuning availability.
        /// Parameter 8 packs the speed limits: the maximum is the low 16 bits, and the minimum is
        /// the high 16 bits. For example, 0x00121234 gives a maximum of 4660 and a minimum of 18.
        /// </summary>
        private void ReadMotorDB()
        {
            int nRet;
            if (m_command != null)
            {
                if (m_command.CmdDrive2GetParam(2, out nRet))
                {
                    MotorDbIsAutotuningAvailable = (nRet & (1 << 1)) != 0;
                }

                if (m_command.CmdDrive2GetParam(8, out nRet))
                {
                    MotorDbDriveSpeedMax = (ushort)(nRet & 0xFFFF);
                    MotorDbDriveSpeedMin = (ushort)((nRet >> 16) & 0xFFFF);
                }
            }
        }
        public bool MotorDbIsAutotuningAvailable { get; private set; }
        public ushort MotorDbDriveSpeedMax { get; private set; }
        public ushort MotorDbDriveSpeedMin { get; private set; }

        public bool IsMotorParameterLoaded { get; private set; }
        public List<IMotorParameterItem> MotorParameterItems { get; private set; }
        public List<MotorParameterCategory> MotorParameterCategories { get; private set; }

        /// <summary>
        /// Items are parsed before categories because categories look items up by ID. Any exception
        /// makes the result false and leaves whatever was assigned before it in place.
        /// </summary>
        public bool InitMotorParameterDesc(XmlNode motorParameterNode)
        {
            bool result = true;
            try
            {
                MotorParameterItems = GetMotorParameterItems(motorParameterNode);
                MotorParameterCategories = GetMotorParameterCategory(motorParameterNode);
            }
            catch(Exception)
            {
                result = false;
            }
            return result;
        }

        private List<IMotorParameterItem> GetMotorParameterItems(XmlNode motorParameterNode)
        {
            var itemNodeList = motorParameterNode
                ?.SelectSingleNode("Items")
                ?.SelectNodes("Item");

            return GetMotorParameterItems(itemNodeList);
        }

        /// <summary>
        /// An item is kept only when address, offset and size parse as integers, the value metadata
        /// succeeds, and the factory returns an object. The id never counts as an error, since
        /// GetAttribute always succeeds and defaults to empty. Name, unit and description are
        /// optional and default to empty text.
        /// </summary>
        private List<IMotorParameterItem> GetMotorParameterItems(XmlNodeList nodeList)
        {
            var resultMotorParameterItem = new List<IMotorParameterItem>();
            resultMotorParameterItem.Clear();
            if(nodeList != null)
            {
                foreach(XmlNode itemNode in nodeList)
                {
                    bool errorOccurrence = false;

                    //ID
                    if(!GetAttribute(itemNode, "id", String.Empty, out string itemId))
                    {
                        errorOccurrence = true;
                    }

                    //Address
                    if (!GetAttributeInt(itemNode, "address", out int itemAddress))
                    {
                        errorOccurrence = true;
                    }

                    //Offset
                    if(!GetAttributeInt(itemNode, "offset", out int itemOffset))
                    {
                        errorOccurrence = true;
                    }

                    //Size
                    if (!GetAttributeInt(itemNode, "size", out int itemSize))
                    {
                        errorOccurrence = true;
                    }

                    //Name
                    GetTextAttribute(itemNode.SelectSingleNode("Name"), out TextAttribute itemName);

                    //Unit
                    GetTextAttribute(itemNode.SelectSingleNode("Unit"), out TextAttribute itemUnit);

                    //Description
                    GetTextAttribute(itemNode.SelectSingleNode("Description"), out TextAttribute itemDescription);

                    // Value
                    if (!GetValueMetadata(itemNode.SelectSingleNode("Value"), out ValueMetadata itemValueMetaData))
                    {
                        errorOccurrence = true;
                    }

                    if(!errorOccurrence)
                    {
                        //MotorParameter Item 생성
                        IMotorParameterItem motorParameterItem = MotorParameterItem.Create(itemValueMetaData.DataType, itemId, itemAddress, itemOffset, itemSize);
                        if(motorParameterItem != null)
                        {
                            //Child Class 속성 값 매핑
                            motorParameterItem.Name = itemName;
                            motorParameterItem.Unit = itemUnit;
                            motorParameterItem.Description = itemDescription;
                            motorParameterItem.ValueMetadata = itemValueMetaData;
                            resultMotorParameterItem.Add(motorParameterItem);
                        }
                    }
                }
            }
            return resultMotorParameterItem;
        }

        public List<MotorParameterCategory> GetMotorParameterCategory(XmlNode motorParameterNode)
        {
            var categoryNodeList = motorParameterNode
                ?.SelectSingleNode("Category")
                ?.SelectNodes("Item");

            return GetMotorParameterCategory(categoryNodeList);
        }

        /// <summary>
        /// A category needs a non-blank id not used by an earlier category, and a List whose IDs
        /// all match loaded items. One unknown ID drops the whole category. For example, a List of
        /// "A, B" with only A loaded is skipped. An empty List yields a category with no items.
        /// </summary>
        public List<MotorParameterCategory> GetMotorParameterCategory(XmlNodeList nodeList)
        {
            var resultCategoryList = new List<MotorParameterCategory>();
            resultCategoryList.Clear();

            if(nodeList != null)
            {
                foreach(XmlNode categoryNode in nodeList)
                {
                    MotorParameterCategory itemCategory = null;
                    List<IMotorParameterItem> itemList = null;
                    bool errorOccurrence = false;

                    //Category의 ID 속성 값 유효성 검사.
                    if(GetAttribute(categoryNode, "id", String.Empty, out string categoryIdValue))
                    {
                        if(String.IsNullOrWhiteSpace(categoryIdValue))
                        {
                            errorOccurrence = true;
                        }
                        else
                        {
                            //중복체크
                            if (resultCategoryList.Any(x => x.ID.Equals(categoryIdValue)))
                            {
                                errorOccurrence = true;
                            }
                        }
                    }
                    else
                    {
                        errorOccurrence = true;
                    }

                    if (!errorOccurrence)
                    {
                        //이름
                        GetTextAttribute(categoryNode.SelectSingleNode("Name"), out TextAttribute nameValue);
                        //설명
                        GetTextAttribute(categoryNode.SelectSingleNode("Description"), out TextAttribute descriptionValue);

                        //List 노드의 InnerText를 ,(Comma) or String.Empty (빈칸) 으로 자른 다음 List<string> 으로 반환
                        if (GetInnerText(categoryNode.SelectSingleNode("List"), out List<string> itemIdList))
                        {
                            itemList = new List<IMotorParameterItem>();
                            itemList.Clear();

                            foreach (var paramItemId in itemIdList)
                            {
                                //MotorDesc.txt 로 부터 읽어들인 Item 중에 현재 id값을 가진 Item을 찾아서 Category에 추가해 줌.
                                var motorItem = MotorParameterItems?.FirstOrDefault(x => x.ID.Equals(paramItemId));

                                if (motorItem != null)
                                {
                                    itemList.Add(motorItem);
                                }
                                else
                                {
                                    //MotorDesc.txt 에 파라미터 ID가 잘못되어있으면, Item 리스트를 초기화하고 결과 플래그를 false 로 세워줌.
                                    itemList = null;
                                    errorOccurrence = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            errorOccurrence = true;
                        }

                        if (!errorOccurrence)
                        {
                            itemCategory = new MotorParameterCategory(categoryIdValue, nameValue, descriptionValue, itemList);
                        }

                        if (itemCategory != null)
                        {
                            resultCategoryList.Add(itemCategory);
                        }
                    }
                }
            }
            return resultCategoryList;
        }

        /// <summary>
        /// Whitespace-only text counts as missing and yields defValue. The value returned is not
        /// trimmed. The method always returns true.
        /// </summary>
        private static bool GetAttribute(XmlNode attrNode, string attrName, string defValue, out string attrValue)
        {
            var attribute = attrNode?.Attributes?[attrName];
            if(attribute != null && !string.IsNullOrWhiteSpace(attribute.Value))
            {
                attrValue = attribute.Value;
            }
            else
            {
                attrValue = defValue;
            }
            return true;
        }

        /// <summary>
        /// A required attribute: a missing one gives 0 and false, and text that does not parse as
        /// an int also gives false.
        /// </summary>
        private static bool GetAttributeInt(XmlNode attrNode, string attrName, out int attrValue)
        {
            bool result = false;
            var attribute = attrNode.Attributes[attrName];
            if(attribute != null)
            {
                result = Int32.TryParse(attribute.Value, out attrValue);
            }
            else
            {
                attrValue = 0;
            }
            return result;
        }

        /// <summary>
        /// An optional attribute: missing or blank text uses defValue and counts as success. Only
        /// present text that does not parse fails.
        /// </summary>
        private static bool GetAttributeInt(XmlNode attrNode, string attrName, int defValue, out int attrValue)
        {
            bool result = true;
            var attribute = attrNode?.Attributes?[attrName];
            if (attribute != null && !string.IsNullOrWhiteSpace(attribute.Value))
            {
                result = Int32.TryParse(attribute.Value, out attrValue);
            }
            else
            {
                attrValue = defValue;
            }
            return result;
        }

        /// <summary>
        /// Reads the text and key attributes, each empty when missing. Always returns true.
        /// </summary>
        private static bool GetTextAttribute(XmlNode textNode, out TextAttribute textAttribute)
        {
            GetAttribute(textNode, "text", string.Empty, out string textAttrName);
            GetAttribute(textNode, "key", string.Empty, out string KeyAttrName);

            textAttribute = new TextAttribute()
            {
                Text = textAttrName,
                Key = KeyAttrName
            };
            return true;
        }

        /// <summary>
        /// Splits on commas and spaces and drops empty pieces, so "A, B,,C" gives A, B and C. A
        /// null node gives an empty list and still returns true.
        /// </summary>
        private static bool GetInnerText(XmlNode node, out List<string> textList)
        {
            var text = node?.InnerText;

            if(text != null)
            {
                textList =
                    text
                    .Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToList();
            }
            else
            {
                textList = new List<string>();
            }
            return true;
        }

        /// <summary>
        /// An unknown datatype is recorded as _unknown and written to the console rather than
        /// failing. Min and Max default to the full int range when absent. Only a bad Options list
        /// makes the result false.
        /// </summary>
        private static bool GetValueMetadata(XmlNode valueNode, out ValueMetadata valueMetadata)
        {
            bool result = true;

            valueMetadata = new ValueMetadata();

            //Datatype
            var dataTypeString = valueNode.Attributes["datatype"]?.Value;
            if (DataTypeMapper.TryMatch(dataTypeString, out DataTypeMapper.DataTypes dataType))
            {
                valueMetadata.DataType = dataType;
            }
            else
            {
                valueMetadata.DataType = DataTypeMapper.DataTypes._unknown;
                Console.WriteLine("'" + dataTypeString + "' → 매칭 실패");
            }

            //Min
            GetAttributeInt(valueNode.SelectSingleNode("Min"), "value", Int32.MinValue, out int minimum);
            valueMetadata.Minimum = minimum;

            //Max
            GetAttributeInt(valueNode.SelectSingleNode("Max"), "value", Int32.MaxValue, out int maximum);
            valueMetadata.Maximum = maximum;

            //Options
            if (GetValueMetadataOptions(valueNode.SelectNodes("Options/Option"), out Dictionary<int, TextAttribute> optionDict))
            {
                valueMetadata.OptionDictionary = optionDict;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Every option needs an integer value and must not repeat one already seen. A failing
        /// option marks the result false, but the loop continues and the first entry for a value is
        /// kept. For example, values 0, 1, 1 keep 0 and 1 and return false.
        /// </summary>
        private static bool GetValueMetadataOptions(XmlNodeList optionList, out Dictionary<int, TextAttribute> resultDictonary)
        {
            bool result = true;
            resultDictonary = new Dictionary<int, TextAttribute>();
            if(optionList != null)
            {
                foreach(XmlNode optionNode in optionList)
                {
                    if(GetAttributeInt(optionNode, "value", out int optionValue))
                    {
                        if(resultDictonary.ContainsKey(optionValue))
                        {
                            result = false;
                        }
                        else
                        {
                            GetTextAttribute(optionNode, out TextAttribute optionTextAttribute);
                            resultDictonary.Add(optionValue, optionTextAttribute);
                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            return result;
        }



        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used as the RPM divisor until a parameter load or change supplies the drive's own value.
        /// </summary>
        private uint m_uMotorResolution = 10000;
        private Dictionary<byte, string> dictAlarmCode = new Dictionary<byte, string>();

        /// <summary>
        /// Order follows the description's DefaultParam list. The PARAMETER objects are shared with
        /// callers through Parameters.
        /// </summary>
        private List<PARAMETER> m_lstParameters = new List<PARAMETER>();
        private List<byte> m_AlarmLogs = new List<byte>();

        /// <summary>
        /// A section with no logicname nodes leaves its list as it was. Otherwise the list is
        /// cleared and rebuilt in document order, which InitIOPinDesc and InitPTDesc then rely on.
        /// </summary>
        public bool InitIOLogicDesc(XmlNode viewnode)
        {
            XmlNodeList inputLogicList = viewnode.SelectNodes("InputLogic/logicname");
            if (inputLogicList.Count > 0)
            {
                if (m_lstInputLogics.Count > 0)
                {
                    m_lstInputLogics.Clear();
                }
                foreach (XmlNode logicNode in inputLogicList)
                {
                    IOLOGICS ioLogic = new IOLOGICS(logicNode);
                    m_lstInputLogics.Add(ioLogic);
                }
            }

            XmlNodeList outputLogicList = viewnode.SelectNodes("OutputLogic/logicname");
            if (outputLogicList.Count > 0)
            {
                if (m_lstOutputLogics.Count > 0)
                {
                    m_lstOutputLogics.Clear();
                }
                foreach (XmlNode logicNode in outputLogicList)
                {
                    IOLOGICS outputLogic = new IOLOGICS(logicNode);
                    m_lstOutputLogics.Add(outputLogic);
                }
            }
            return true;
        }

        /// <summary>
        /// For each pin, this links its fixed logic by name among the logics already loaded and its
        /// related parameter by ID. When the related parameter is not found, -1 is passed, which
        /// casts to uint 4294967295 with the related flag set to false.
        /// </summary>
        public bool InitIOPinDesc(XmlNode viewnode)
        {
            XmlNodeList inputPinList = viewnode.SelectNodes("InputPin/pinname");
            bool bFixedLogic;
            IOLOGICS fixedLogicName;
            int nRelatedParamNo;
            if (inputPinList.Count > 0)
            {
                if (m_lstInputPins.Count > 0)
                {
                    m_lstInputPins.Clear();
                }
                foreach (XmlNode pinNode in inputPinList)
                {
                    IOPINS inputPin = new IOPINS(pinNode);
                    m_lstInputPins.Add(inputPin);

                    bFixedLogic = false;
                    fixedLogicName = null;
                    nRelatedParamNo = -1;

                    if (inputPin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in m_lstInputLogics)
                        {
                            if (logic.name.Equals(inputPin.FixedLogicName))
                            {
                                bFixedLogic = true;
                                fixedLogicName = logic;
                                break;
                            }
                        }
                    }

                    if (inputPin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = this.FindParameter(inputPin.RelatedParam);
                        if (param != null)
                        {
                            nRelatedParamNo = (int)param.No;
                        }
                    }

                    inputPin.Init(bFixedLogic, fixedLogicName, nRelatedParamNo >= 0, (uint)nRelatedParamNo);
                }
            }

            XmlNodeList outputPinList = viewnode.SelectNodes("OutputPin/pinname");
            if (outputPinList.Count > 0)
            {
                if (m_lstOutputPins.Count > 0)
                {
                    m_lstOutputPins.Clear();
                }
                foreach (XmlNode pinNode in outputPinList)
                {
                    IOPINS outputPin = new IOPINS(pinNode);
                    m_lstOutputPins.Add(outputPin);

                    bFixedLogic = false;
                    fixedLogicName = null;
                    nRelatedParamNo = -1;

                    if (outputPin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in m_lstOutputLogics)
                        {
                            if (logic.name.Equals(outputPin.FixedLogicName))
                            {
                                bFixedLogic = true;
                                fixedLogicName = logic;
                                break;
                            }
                        }
                    }

                    if (outputPin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = this.FindParameter(outputPin.RelatedParam);
                        if (param != null)
                        {
                            nRelatedParamNo = (int)param.No;
                        }
                    }

                    outputPin.Init(bFixedLogic, fixedLogicName, nRelatedParamNo >= 0, (uint)nRelatedParamNo);
                }
            }
            return true;
        }

        /// <summary>
        /// Tests bit n of the cached input image. The input number must be below the count of input
        /// logics. For example, input 3 with an image of 0x8 gives true. The 1UL shift reaches bits
        /// up to 63.
        /// </summary>
        public bool GetIOInputBitStatus(uint inputno)
        {
            if (inputno >= (uint)this.InputLogics.Count)
            {
                return false;
            }
            return (this.m_uINPUT & (1UL << (int)inputno)) != 0;
        }
        /// <summary>
        /// Output status is 32 bits wide, so only output numbers below 32 map to real bits.
        /// </summary>
        public bool GetIOOutputBitStatus(uint outputno)
        {
            if (outputno >= (uint)this.OutputLogics.Count)
            {
                return false;
            }
            return (this.m_uOUTPUT & (1U << (int)outputno)) != 0;
        }
        private List<IOLOGICS> m_lstInputLogics = new List<IOLOGICS>();
        private List<IOLOGICS> m_lstOutputLogics = new List<IOLOGICS>();
        private List<IOPINS> m_lstInputPins = new List<IOPINS>();
        private List<IOPINS> m_lstOutputPins = new List<IOPINS>();
        public IList<IOLOGICS> InputLogics { get { return m_lstInputLogics.AsReadOnly(); } }
        public IList<IOLOGICS> OutputLogics { get { return m_lstOutputLogics.AsReadOnly(); } }
        /// <summary>
        /// The logic number is range-checked against the logic list and then cast to byte for the
        /// command.
        /// </summary>
        public bool SetInput(uint inputno, bool bSet)
        {
            if (inputno >= this.m_lstInputLogics.Count)
            {
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", inputno, this.m_lstInputLogics.Count);
                return false;
            }
            return this.m_command.CmdSetIOInput((byte)inputno, bSet);
        }
        public bool SetOutput(uint outputno, bool bSet)
        {
            if (outputno >= this.m_lstOutputLogics.Count)
            {
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", outputno, this.m_lstOutputLogics.Count);
                return false;
            }
            return this.m_command.CmdSetIOOutput((byte)outputno, bSet);
        }
        public IList<IOPINS> InputPins { get { return m_lstInputPins.AsReadOnly(); } }
        public IList<IOPINS> OutputPins { get { return m_lstOutputPins.AsReadOnly(); } }

        public event EventHandler<IOAssignMapEventArgs> IOAssignChanged;
        public bool IOAssignMapLoaded { set { m_bIOAssignMapLoaded = value; } get { return m_bIOAssignMapLoaded; } }
        /// <summary>
        /// Reads every input pin and then every output pin without raising events. Progress runs
        /// over both lists together, so 12 inputs and 8 outputs report 5 percent per pin. A cancel
        /// during the input pass also stops the output pass, which sees the same pending cancel on
        /// its first check.
        /// </summary>
        public void LoadIOAssignMapsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadIOAssignMap started.");
            BackgroundWorker worker = sender as BackgroundWorker;
            this.m_bIOAssignMapLoaded = false;
            bool bSuccess = true;
            int i = 0;
            int cnt = m_lstInputPins.Count + m_lstOutputPins.Count;

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("LoadIOAssignMap cancelled.");

                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!GetInputAssignMap(pin, false))
                {
                    logger.Fatal("LoadIOAssignMap failed");
                    bSuccess = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }

            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!GetOutputAssignMap(pin, false))
                {
                    bSuccess = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            this.m_bIOAssignMapLoaded = bSuccess;
            if (e != null) e.Result = bSuccess;
            logger.Debug("LoadIOAssignMap complete.");
        }
        /// <summary>
        /// Fixed pins keep their logic and only have their level set low. Every other pin is set to
        /// no logic with a low level. Each pin is then read back without events so the cache
        /// matches what the drive holds.
        /// </summary>
        public void SetIOAssignMapToDefaultWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool bSuccess = true;
            int i = 0;
            int cnt = m_lstInputPins.Count + m_lstOutputPins.Count;
            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }
                if (pin.IsFixed)        // 고정된 입력은 Disable시키지 않음. 그렇기 때문에 초기화할 필요도 없음.
                {
                    if (!SetInputAssignMap(pin.No, false))
                    {
                        bSuccess = false;
                        break;
                    }
                }
                else
                {
                    if (!SetInputAssignMap(pin.No, true, 0, false))
                    {
                        bSuccess = false;
                        break;
                    }
                }
                if (!GetInputAssignMap(pin, false))
                {
                    bSuccess = false;
                    break;
                }
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }
                if (pin.IsFixed)        // 고정된 출력은 Disable시키지 않음. 그렇기 때문에 초기화할 필요도 없음.
                {
                    if (!SetOutputAssignMap(pin.No, false))
                    {
                        bSuccess = false;
                        break;
                    }
                }
                else
                {
                    if (!SetOutputAssignMap(pin.No, true, 0, false))
                    {
                        bSuccess = false;
                        break;
                    }
                }
                if (!GetOutputAssignMap(pin, false))
                {
                    bSuccess = false;
                    break;
                }
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            if (e != null) e.Result = bSuccess;
        }
        /// <summary>
        /// Re-reads the present assignment of every pin with events on, so views and related
        /// parameters follow. The map-loaded flag stays false while it runs and ends true only on
        /// full success.
        /// </summary>
        public void LoadIOAssignMapsFromROMWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            this.m_bIOAssignMapLoaded = false;
            bool bSuccess = true;
            int i = 0;
            int cnt = m_lstInputPins.Count + m_lstOutputPins.Count;

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!GetInputAssignMap(pin, true))
                {
                    bSuccess = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }

            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }

                if (!GetOutputAssignMap(pin, true))
                {
                    bSuccess = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            this.m_bIOAssignMapLoaded = bSuccess;
            if (e != null) e.Result = bSuccess;
        }
        /// <summary>
        /// Compares the drive's answer with the cached pin and returns true at once if nothing
        /// changed. Otherwise it clears the pin and raises an event with the old logic number. It
        /// then assigns the logic found, by name for fixed pins and by number for others, and
        /// raises a second event. A logic that cannot be found marks the pin's mask invalid but
        /// still returns true.
        /// </summary>
        public bool GetInputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null) return false;

            bool bNoLogicForThisInput;
            byte iLogicNo;
            byte iLevel;

            if (!this.m_command.CmdGetInputAssignMap(pin.No, out bNoLogicForThisInput, out iLogicNo, out iLevel))
            {
                return false;
            }

            // A match needs the logic's own selected pin to be this pin, at the same level, and
            // not only the same logic number.
            if (pin.Assigned)
            {
                if (!bNoLogicForThisInput
                    && pin.AssignedLogic != null && pin.AssignedLogic.iNo == iLogicNo
                    && pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No
                    && pin.AssignedLogic.pinSelected.Level == (iLevel != 0))
                {
                    /* No change */
                    return true;
                }
            }
            else
            {
                if (bNoLogicForThisInput)
                {
                    /* No change */
                    return true;
                }
            }

            // An unassigned pin reports 0 as its previous logic in the change event.
            byte iPreLogicNo = (byte)(pin.Assigned ? pin.AssignedLogic.iNo : 0);
            pin.Assign(null);
            pin.Level = false;

            if (bRaiseEvent && IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iPreLogicNo });
            }

            if (!bNoLogicForThisInput)
            {
                IOLOGICS logic = null;
                if (pin.IsFixed)
                {
                    foreach (IOLOGICS lc in this.m_lstInputLogics)
                    {
                        if (lc.name.Equals(pin.FixedLogicName))
                        {
                            logic = lc;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (IOLOGICS lc in m_lstInputLogics)
                    {
                        if (lc.iNo == iLogicNo)
                        {
                            logic = lc;
                            break;
                        }
                    }
                }
                if (logic == null)
                {
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", iLogicNo);
                }
                else
                {
                    pin.Assign(logic);
                    pin.Level = (iLevel != 0);

                    if (bRaiseEvent)
                    {
                        if (IOAssignChanged != null)
                        {
                            IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = logic.iNo });
                        }

                        if (pin.IsParamRelated)
                        {
                            PARAMETER param = this.FindParameter(pin.RelatedParam);
                            if (param != null)
                            {
                                GetParameter(param, true);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Assigns or clears one non-fixed input pin, where each logic may sit on one pin only. If
        /// another pin holds the target logic, that pin is cleared first by recursion. For example,
        /// moving logic 5 from pin 2 to pin 7 sends a clear for pin 2 and then the set for pin 7.
        /// </summary>
        public bool SetInputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, this.m_lstInputPins.Count);
                return false;
            }

            IOPINS pin = m_lstInputPins[iPinNo];
            if (pin.IsLogicMaskValid)
            {
                // && binds tighter than ||, so this is either a clear on an already-clear pin, or
                // a set with the same logic and level. In both cases nothing is sent.
                if (bSelectNone && !pin.Assigned || !bSelectNone && pin.Assigned && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel)
                {
                    return true;
                }
            }

            // The no-change check runs before this, so a request on a fixed pin that matches its
            // cached state still succeeds.
            if (pin.IsFixed)
            {
                logger.Fatal("SetInputAssignMap : Impossible to change the Logic of fixed Pin. Pin No={0}, {1}", pin.No, pin.Name);
                return false;
            }

            if (!bSelectNone)
            {
                IOLOGICS logic = null;
                foreach (IOLOGICS lc in m_lstInputLogics)
                {
                    if (lc.iNo == iLogicNo)
                    {
                        logic = lc;
                        break;
                    }
                }
                if (logic == null)
                {
                    logger.Fatal("SetInputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }
                if (logic.pinSelected != null)
                {
                    byte iPreviousSelection = logic.pinSelected.No;
                    logger.Debug("SetInputAssignMap : Clearing the setting of Pin {0}.", iPreviousSelection);
                    if (SetInputAssignMap(iPreviousSelection, true, 0, false) == false)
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
                // The event for a clear reports the logic that was removed, or 0 when none was
                // assigned.
                iLogicNo = (byte)(pin.Assigned ? pin.AssignedLogic.iNo : 0);
                if (!this.m_command.CmdSetInputAssignMap(pin.No, true, 0, 0))
                {
                    return false;
                }

                pin.Assign(null);
                pin.Level = bLevel;
            }

            if (IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iLogicNo });
            }

            // The related parameter is refreshed only after a real assignment, not after a clear.
            if (!bSelectNone && pin.IsParamRelated)
            {
                PARAMETER param = this.FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    GetParameter(param, true);					
                }
            }
            return true;
        }
        /// <summary>
        /// Changes only the active level and keeps the present logic. This is how fixed pins are
        /// updated, since their logic cannot change. A pin with no logic and a low level is already
        /// in the requested state.
        /// </summary>
        public bool SetInputAssignMap(byte iPinNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, this.m_lstInputPins.Count);
                return false;
            }
            
            IOPINS pin = m_lstInputPins[iPinNo];
            IOLOGICS logic = pin.AssignedLogic;
            if (pin.IsLogicMaskValid)
            {
                if (logic == null && !bLevel || logic != null && pin.Level == bLevel)
                {
                    return true;
                }
            }

            bool bSelectNone = logic == null;
            byte iLogicNo = (byte)(logic == null ? 0 : logic.iNo);
            if (!this.m_command.CmdSetInputAssignMap(pin.No, bSelectNone, iLogicNo, (byte)(bLevel ? 1 : 0)))
            {
                return false;
            }

            pin.Level = bLevel;
            
            if (IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iLogicNo });
            }

            if (pin.IsParamRelated)
            {
                PARAMETER param = this.FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    GetParameter(param, true);
                }
            }
            return true;
        }
        /// <summary>
        /// Same flow as GetInputAssignMap for output pins. The input-pin count is passed to the
        /// command together with the output pin number.
        /// </summary>
        public bool GetOutputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null) return false;

            bool bNoLogicForThisOutput;
            byte iLogicNo;
            byte iLevel;

            if (!this.m_command.CmdGetOutputAssignMap(pin.No, (byte)m_lstInputPins.Count, out bNoLogicForThisOutput, out iLogicNo, out iLevel))
            {
                return false;
            }

            if (pin.Assigned)
            {
                if (!bNoLogicForThisOutput
                    && pin.AssignedLogic != null && pin.AssignedLogic.iNo == iLogicNo
                    && pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No
                    && pin.AssignedLogic.pinSelected.Level == (iLevel != 0))
                {
                    /* No change */
                    return true;
                }
            }
            else
            {
                if (bNoLogicForThisOutput)
                {
                    /* No change */
                    return true;
                }
            }

            byte iPreLogicNo = (byte)(pin.Assigned ? pin.AssignedLogic.iNo : 0);
            pin.Assign(null);
            pin.Level = false;

            if (bRaiseEvent && IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iPreLogicNo });
            }

            if (!bNoLogicForThisOutput)
            {
                IOLOGICS logic = null;
                if (pin.IsFixed)
                {
                    foreach (IOLOGICS lc in m_lstOutputLogics)
                    {
                        if (lc.name.Equals(pin.FixedLogicName))
                        {
                            logic = lc;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (IOLOGICS lc in m_lstOutputLogics)
                    {
                        if (lc.iNo == iLogicNo)
                        {
                            logic = lc;
                            break;
                        }
                    }
                }
                if (logic == null)
                {
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", iLogicNo);
                }
                else
                {
                    pin.Assign(logic);
                    pin.Level = (iLevel != 0);

                    if (bRaiseEvent)
                    {
                        if (IOAssignChanged != null)
                        {
                            IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = logic.iNo });
                        }

                        if (pin.IsParamRelated)
                        {
                            PARAMETER param = this.FindParameter(pin.RelatedParam);
                            if (param != null)
                            {
                                GetParameter(param, true);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rules as the input form: no-change requests return early, fixed pins are refused,
        /// and a logic held elsewhere is cleared first. Every command also carries the input-pin
        /// count.
        /// </summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, this.m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = m_lstOutputPins[iPinNo];
            if (pin.IsLogicMaskValid)
            {
                if (bSelectNone && !pin.Assigned || !bSelectNone && pin.Assigned && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel)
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
                foreach (IOLOGICS lc in m_lstOutputLogics)
                {
                    if (lc.iNo == iLogicNo)
                    {
                        logic = lc;
                        break;
                    }
                }
                if (logic == null)
                {
                    logger.Fatal("SetOutputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }
                if (logic.pinSelected != null)
                {
                    byte iPreviousSelection = logic.pinSelected.No;
                    logger.Debug("SetOutputAssignMap : Clearing the setting of Pin {0}.", iPreviousSelection);
                    if (SetOutputAssignMap(iPreviousSelection, true, 0, false) == false)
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
                iLogicNo = (byte)(pin.Assigned ? pin.AssignedLogic.iNo : 0);
                if (!this.m_command.CmdSetOutputAssignMap(pin.No, (byte)this.m_lstInputPins.Count, true, 0, 0))
                {
                    return false;
                }

                pin.Assign(null);
                pin.Level = bLevel;
            }

            if (IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iLogicNo });
            }

            if (!bSelectNone && pin.IsParamRelated)
            {
                PARAMETER param = this.FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    GetParameter(param, true);					
                }
            }
            return true;
        }
        /// <summary>
        /// Level-only change for an output pin, keeping its present logic. It mirrors the input
        /// form, including the related-parameter refresh.
        /// </summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bLevel)
        {
            if (iPinNo >= this.m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, this.m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = m_lstOutputPins[iPinNo];
            IOLOGICS logic = pin.AssignedLogic;
            if (pin.IsLogicMaskValid)
            {
                if (logic == null && !bLevel || logic != null && pin.Level == bLevel)
                {
                    return true;
                }
            }

            bool bSelectNone = logic == null;
            byte iLogicNo = (byte)(logic == null ? 0 : logic.iNo);
            if (!this.m_command.CmdSetOutputAssignMap(pin.No, (byte)this.m_lstInputPins.Count, bSelectNone, iLogicNo, (byte)(bLevel ? 1 : 0)))
            {
                return false;
            }

            pin.Level = bLevel;
            if (IOAssignChanged != null)
            {
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iLogicNo });
            }

            if (pin.IsParamRelated)
            {
                PARAMETER param = this.FindParameter(pin.RelatedParam);
                if (param != null)
                {
                    GetParameter(param, true);
                }
            }
            return true;
        }

        public bool ReadIOAssignMapFromROM()
        {
            return this.m_command.CmdIOAssignMapReadROM();
        }
        /// <summary>
        /// The map is saved with the same save-all request that SaveAllParameters uses.
        /// </summary>
        public bool SaveIOAssignMapToROM()
        {
            return this.m_command.CmdSaveAllParameters();
        }

        /// <summary>
        /// e.Argument must be a Motion, and its parameters are loaded first without a worker.
        /// Values are then copied by list position, not by number, for the shorter of the two
        /// lists. Read-only entries are skipped, and any write failure ends with false.
        /// </summary>
        public void LoadParametersFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Motion srcMotor = (Motion)e.Argument;

            srcMotor.LoadParametersWork(null, null);

            int i = 0;
            int cnt = Math.Min(srcMotor.Parameters.Count, m_lstParameters.Count);
            PARAMETER param1;
            int value2;
            for (i = 0; i < cnt; i++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                param1 = m_lstParameters[i];
                value2 = srcMotor.Parameters[i].Value;
                if (!param1.Readonly)
                {
                    if (!this.SetParameter(param1.No, value2))
                    {
                        e.Result = false;
                        return;
                    }
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * i) / cnt);
            }

            if (e != null) e.Result = true;
        }
        /// <summary>
        /// The header records the count of all parameters, including read-only ones, but values are
        /// written only for writable parameters.
        /// </summary>
        public bool SaveParameterstoFile(string sFileName)
        {
            NetworkDataFile pfile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, MotorName);
            pfile.WriteInfo();

            pfile.nParamCount = this.m_lstParameters.Count;
            pfile.WriteParameterInfo();

            foreach (PARAMETER param in m_lstParameters)
            {
                if (!param.Readonly)
                {
                    pfile.SetParameterValue(param.No, param.Value);
                }
            }

            if (!pfile.Save())
            {
                logger.Debug("Failed to save Parameter file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies assignments from a text file pin by pin. File logic numbers are one-based with 0
        /// meaning none: an empty, zero, negative or non-numeric entry means no logic, and "6"
        /// means logic 5. Any non-zero level is high. Fixed pins take only the level. A missing
        /// file or one without a map returns with e.Result unset.
        /// </summary>
        public void LoadIOAssignMapFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            NetworkDataFile pfile = NetworkTextFile.LoadFile((string)e.Argument);

            int i = 0;
            int cnt = m_lstInputPins.Count + m_lstOutputPins.Count;
            string sLogicNo, sLevel;
            bool bNoLogicForThisInput, bLevel;
            int nValue;
            byte iLogicNo;

            if (pfile == null || pfile.bIOAssignMapExist == false)
            {
                return;
            }

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                sLogicNo = "";
                sLevel = "";
                // Pins the file does not mention are left unchanged but still count toward
                // progress.
                if (pfile.GetInputAssignMapValue(pin.No, ref sLogicNo, ref sLevel))
                {
                    if (sLogicNo.Length <= 0)
                    {
                        bNoLogicForThisInput = true;
                        iLogicNo = 0;
                    }
                    else
                    {
                        if (Int32.TryParse(sLogicNo, out nValue))
                        {
                            if (nValue <= 0)    // No Logic (0)
                            {
                                bNoLogicForThisInput = true;
                                iLogicNo = 0;
                            }
                            else
                            {
                                bNoLogicForThisInput = false;
                                iLogicNo = (byte)(nValue - 1);  // (0:no logic)
                            }
                        }
                        else
                        {
                            bNoLogicForThisInput = true;
                            iLogicNo = 0;
                        }
                    }
                    if (Int32.TryParse(sLevel, out nValue))
                    {
                        bLevel = nValue != 0;
                    }
                    else
                    {
                        bLevel = false;
                    }
                    if (pin.IsFixed)
                    {
                        if (!SetInputAssignMap(pin.No, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else if (!SetInputAssignMap(pin.No, bNoLogicForThisInput, iLogicNo, bLevel))
                    {
                        e.Result = false;
                        return;
                    }
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }

            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                sLogicNo = "";
                sLevel = "";
                if (pfile.GetOutputAssignMapValue(pin.No, ref sLogicNo, ref sLevel))
                {
                    if (sLogicNo.Length <= 0)
                    {
                        bNoLogicForThisInput = true;
                        iLogicNo = 0;
                    }
                    else
                    {
                        if (Int32.TryParse(sLogicNo, out nValue))
                        {
                            if (nValue <= 0)    // No Logic (0)
                            {
                                bNoLogicForThisInput = true;
                                iLogicNo = 0;
                            }
                            else
                            {
                                bNoLogicForThisInput = false;
                                iLogicNo = (byte)(nValue - 1);  // (0:no logic)
                            }
                        }
                        else
                        {
                            bNoLogicForThisInput = true;
                            iLogicNo = 0;
                        }
                    }
                    if (Int32.TryParse(sLevel, out nValue))
                    {
                        bLevel = nValue != 0;
                    }
                    else
                    {
                        bLevel = false;
                    }
                    if (pin.IsFixed)
                    {
                        if (!SetOutputAssignMap(pin.No, bLevel))
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else if (!SetOutputAssignMap(pin.No, bNoLogicForThisInput, iLogicNo, bLevel))
                    {
                        e.Result = false;
                        return;
                    }
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            if (e != null) e.Result = true;
        }

        /// <summary>
        /// Writes the header, then one entry for every input pin followed by every output pin,
        /// taken from the cached assignments.
        /// </summary>
        public bool SaveIOAssignMapToFile(string sFileName)
        {
            NetworkDataFile pfile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, MotorName);
            pfile.WriteInfo();

            pfile.WriteIOAssignMapInfo();
            foreach (IOPINS pin in this.m_lstInputPins)
            {
                pfile.SetInputAssignMapValue(pin);
            }
            foreach (IOPINS pin in this.m_lstOutputPins)
            {
                pfile.SetOutputAssignMapValue(pin);
            }
            if (!pfile.Save())
            {
                logger.Debug("Failed to save IO AssignMap file.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs a back-and-forth test on the parent axis. The run is synchronous on the calling
        /// thread and polls the drive through the parent's ReadStatus. Settings are re-read at the
        /// top of every cycle, so changes made during a run apply from the next cycle.
        /// </summary>
        public class RepeatMotion
        {
            public const int MAX_POSITION_COUNT = 3;

            private Motion m_parent;
            private uint m_Count;
            private bool m_CheckINP;
            private bool m_bIsRepeating;
            private uint m_CurrRepeatNo;
            private DateTime m_StartTime = DateTime.MaxValue;

            /// <summary>
            /// The default of two positions alternates between Position1 and Position2.
            /// </summary>
            private uint m_PosCount = 2;
            /// <summary>
            /// Positions are absolute targets. Position1 is the home that each cycle returns to.
            /// </summary>
            private int[] m_Pos = { 0, 10000, 20000 };          // Unit : pulse
            private uint m_Speed = 10000;
            private uint m_Delay = 100;                         // Unit : ms

            /// <summary>
            /// Values above 3 are clamped to 3. A value of 0 or 1 leaves no outward moves, so each
            /// cycle only returns to Position1.
            /// </summary>
            public uint PositionCount
            {
                get
                {
                    return m_PosCount;
                }
                set
                {
                    m_PosCount = Math.Min(MAX_POSITION_COUNT, value);
                }
            }
            public int Position1
            {
                get { return m_Pos[0]; }
                set { m_Pos[0] = value; }
            }
            public int Position2
            {
                get { return m_Pos[1]; }
                set { m_Pos[1] = value; }
            }
            public int Position3
            {
                get { return m_Pos[2]; }
                set { m_Pos[2] = value; }
            }
            /// <summary>
            /// The setter replaces the array that Position1 to Position3 index, so a replacement
            /// must hold at least three entries.
            /// </summary>
            public int[] Positions
            {
                get { return m_Pos; }
                set { m_Pos = value; }
            }
            public uint MoveSpeed
            {
                get { return m_Speed; }
                set { m_Speed = value; }
            }
            public uint Delaytime
            {
                get { return m_Delay; }
                set { m_Delay = value; }
            }
            /// <summary>
            /// Zero means repeat until stopped.
            /// </summary>
            public uint RepeatNo
            {
                get { return m_Count; }
                set { m_Count = value; }
            }
            /// <summary>
            /// Always reads false on non-servo drives, whatever was set.
            /// </summary>
            public bool CheckingINPStatus
            {
                set
                {
                    m_CheckINP = value;
                }
                get
                {
                    if (!m_parent.IsSERVODrive)
                    {
                        return false;
                    }
                    return m_CheckINP;
                }
            }
            public bool IsRepeating { get { return m_bIsRepeating; } }
            public uint CurrentRepeatNo { get { return m_CurrRepeatNo; } }
            /// <summary>
            /// Zero before the first run, because the start time is DateTime.MaxValue. After that
            /// it is the time since the last run began, and it keeps counting after the run ends.
            /// </summary>
            public TimeSpan CurrentRepeatTime
            {
                get
                {
                    return m_StartTime < DateTime.Now ? DateTime.Now - m_StartTime : TimeSpan.Zero;
                }
            }

            public RepeatMotion(Motion parent)
            {
                m_parent = parent;
            }

            /// <summary>
            /// Each cycle moves to Position2 up to the position count in order, waiting for each
            /// move and pausing Delaytime after it, then returns to Position1. With a count of 2
            /// that is Position2, delay, Position1. A stop breaks out between steps. A rejected
            /// command or a lost link ends the run with a cancelled log.
            /// </summary>
            public void DoRepeatMotion()
            {
                Motion.logger.Debug("DoRepeatMotion() is started");

                int[] nPosList = new int[MAX_POSITION_COUNT];

                // Clears any earlier stop so that a stop issued before this run does not end it at
                // once.
                m_parent.IsStopping = false;

                m_CurrRepeatNo = 0;
                m_StartTime = DateTime.MaxValue;
                m_StartTime = DateTime.Now;
                m_bIsRepeating = true;
                uint nTargetRepeatNo;
                do
                {
                    nPosList[0] = this.Position1;
                    nPosList[1] = this.Position2;
                    nPosList[2] = this.Position3;
                    uint nPosNo = this.PositionCount;
                    uint nSpeed = this.MoveSpeed;
                    int nDelay = (int)this.Delaytime;
                    nTargetRepeatNo = this.RepeatNo;
                    bool bCheckINP = this.CheckingINPStatus;
                    if (m_parent.IsStopping)
                    {
                        break;
                    }

                    m_CurrRepeatNo++;
                    // From the second cycle on, this adds the pause after the return to Position1
                    // before the next outward move.
                    if (m_CurrRepeatNo > 1 && nDelay > 0)
                    {
                        this.Delay(nDelay);		// for the first movement
                    }
                    for (int pos = 1; pos < nPosNo; pos++)
                    {
                        if (m_parent.IsStopping)
                        {
                            break;
                        }

                        if (!m_parent.Command.CmdMoveSingleAxisAbsPos(nPosList[pos], nSpeed, false))
                        {
                            m_bIsRepeating = false;
                            Motion.logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }
                        if (!this.WaitUntilMoveDone(bCheckINP))
                        {
                            m_bIsRepeating = false;
                            Motion.logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }

                        if (m_parent.IsStopping)
                        {
                            break;
                        }

                        if (nDelay > 0)
                        {
                            this.Delay(nDelay);
                        }
                    }
                    if (m_parent.IsStopping)
                    {
                        break;
                    }
                    if (!m_parent.Command.CmdMoveSingleAxisAbsPos(nPosList[0], nSpeed, false))
                    {
                        m_bIsRepeating = false;
                        Motion.logger.Debug("DoRepeatMotion() was cancelled");
                        return;
                    }
                    if (!this.WaitUntilMoveDone(bCheckINP))
                    {
                        m_bIsRepeating = false;
                        Motion.logger.Debug("DoRepeatMotion() was cancelled");
                        return;
                    }
                } while (m_CurrRepeatNo < nTargetRepeatNo || nTargetRepeatNo == 0);
                m_bIsRepeating = false;

                if (m_parent.IsStopping)
                {
                    Motion.logger.Debug("DoRepeatMotion() was stopped");
                }
                else
                {
                    Motion.logger.Debug("DoRepeatMotion() was ended");
                }
            }
            /// <summary>
            /// Polls with the comm-check option until bit 0x08000000 of the axis status is clear
            /// and, with INP checking on, bit 0x00080000 is also set. There is no sleep between
            /// polls and no timeout other than the link counter. It returns false only when
            /// ReadStatus does.
            /// </summary>
            private bool WaitUntilMoveDone(bool bCheckINP)
            {
                uint mask, target;
                if (bCheckINP)
                {
                    mask = 0x08000000u | 0x00080000u;
                    target = 0x00080000u;
                }
                else
                {
                    mask = 0x08000000u;
                    target = 0;
                }

                do
                {
                    if (!m_parent.ReadStatus((int)READSTATUS_OPTION.READSTATUS_CHECK_COMM))
                    {
                        return false;
                    }
                } while ((m_parent.AxisStatus & mask) != target);
                return true;
            }
            /// <summary>
            /// Busy-waits on the clock instead of sleeping, checking IsStopping on each pass so
            /// that a stop cuts the pause short.
            /// </summary>
            private void Delay(int ms)
            {
                DateTime timenow = DateTime.Now;
                TimeSpan tspan = new TimeSpan(0, 0, 0, 0, ms);
                DateTime timeend = timenow.Add(tspan);
                while (timeend >= timenow)
                {
                    if (m_parent.IsStopping)
                    {
                        break;
                    }
                    timenow = DateTime.Now;
                }
            }
        }


        /// <summary>
        /// Clears each cached item, fills it from the text file, and writes it through
        /// WritePosTableItem, which reads it back from the drive. It stops at the first failure.
        /// Progress uses the item number, so item 50 of 200 reports 25.
        /// </summary>
        public void LoadPosTableFromTxtFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            NetworkDataFile ptfile = NetworkTextFile.LoadFile((string)e.Argument);
            if (ptfile == null || ptfile.bPTExist == false)
            {
                logger.Debug("Failed to load PT (text) file.");
                e.Result = false;
                return;
            }
            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                ptitem.clear();
                if (!ptfile.GetPTValue(ptitem.No, ptitem))
                {
                    logger.Debug("Failed to load PT (text) file.");
                    e.Result = false;
                    return;
                }
                if (!WritePosTableItem(ptitem.No, ptitem))
                {
                    e.Result = false;
                    return;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * ptitem.No) / m_lstPTItems.Count);
            }
            if (e != null) e.Result = true;
        }
        /// <summary>
        /// Only items that hold a command are written, so empty rows are left out of the file.
        /// </summary>
        public bool SavePosTableToTxtFile(string sFileName)
        {
            NetworkDataFile pfile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, MotorName);
            pfile.WritePositionTableInfo();
            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (ptitem.CmdExisted)
                {
                    pfile.SetPTValue(ptitem.No, ptitem);
                }
            }
            if (!pfile.Save())
            {
                logger.Debug("Failed to save PT (text) file.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as the text loader, reading through the Excel file reader.
        /// </summary>
        public void LoadPosTableFromExcelFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            NetworkDataFile ptfile = NetworkExcelFile.LoadFile((string)e.Argument);
            if (ptfile == null || ptfile.bPTExist == false)
            {
                logger.Debug("Failed to load PT (excel) file.");
                e.Result = false;
                return;
            }
            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                ptitem.clear();
                if (!ptfile.GetPTValue(ptitem.No, ptitem))
                {
                    logger.Debug("Failed to load PT (excel) file.");
                    e.Result = false;
                    return;
                }
                if (!WritePosTableItem(ptitem.No, ptitem))
                {
                    e.Result = false;
                    return;
                }

                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * ptitem.No) / m_lstPTItems.Count);
            }
            if (e != null) e.Result = true;
        }
        /// <summary>
        /// Same as the text save, written as an Excel file. Only items that hold a command are
        /// included.
        /// </summary>
        public bool SavePosTableToExcelFile(string sFileName)
        {
            NetworkDataFile pfile = NetworkExcelFile.CreateFile(sFileName, this.ProductID, this.VersionString, MotorName);
            pfile.WritePositionTableInfo();
            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (ptitem.CmdExisted)
                {
                    pfile.SetPTValue(ptitem.No, ptitem);
                }
            }
            if (!pfile.Save())
            {
                logger.Debug("Failed to save PT (excel) file.");
                return false;
            }
            return true;
        }

        private List<PTCMD> m_lstPTCmds = new List<PTCMD>();
        /// <summary>
        /// One visibility flag per PTITEM.VIEWINDEX value, sized from the enum's name count so that
        /// every index fits.
        /// </summary>
        private bool[] m_lstPTColumns = new bool[Enum.GetNames(typeof(PTITEM.VIEWINDEX)).Length];
        private List<PTITEM> m_lstPTItems = new List<PTITEM>();
        /// <summary>
        /// Number of output logics whose name starts with "PT OUT". Each PTITEM is given it as its
        /// output-set limit.
        /// </summary>
        private uint m_nPTOutput_Count;

        /// <summary>
        /// Creates PTCount empty items numbered from 0, each told the table size and the PT OUT
        /// logic count. A missing PTCount gives an empty table, and a non-integer makes Int32.Parse
        /// throw. Command nodes are appended to the existing list rather than replacing it.
        /// </summary>
        public bool InitPTDesc(XmlNode viewnode)
        {
            XmlNode maxptcountnode = viewnode.SelectSingleNode("PTCount");
            int maxptcount = 0;
            if (maxptcountnode != null)
            {
                maxptcount = Int32.Parse(maxptcountnode.InnerText);
            }

            uint logicCntOut = 0;
            if (m_lstOutputLogics.Count > 0)
            {
                foreach (IOLOGICS logic in m_lstOutputLogics)
                {
                    // The match ignores case, so "PT Out 1" and "pt out 2" both count.
                    if (logic.name.StartsWith("PT OUT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        logicCntOut++;
                    }
                }
            }
            this.m_nPTOutput_Count = logicCntOut;
            m_lstPTItems.Clear();
            PTITEM ptitem;
            for (int i = 0; i < maxptcount; i++)
            {
                ptitem = new PTITEM();
                ptitem.No = (ushort)i;
                ptitem.MAX_PTITEM_COUNT = (uint)maxptcount;
                ptitem.MAX_PTOUTSET_COUNT = logicCntOut;
                m_lstPTItems.Add(ptitem);
            }

            XmlNodeList commandsnodelist = viewnode.SelectNodes("PTCommands/PTCommand");
            foreach (XmlNode commandnode in commandsnodelist)
            {
                m_lstPTCmds.Add(new PTCMD(commandnode));
            }

            XmlNodeList columnnodes = viewnode.SelectNodes("PTColumns/PTColumn");
            foreach (PTITEM.VIEWINDEX viewidx in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
            {
                m_lstPTColumns[(int)viewidx] = false;
                foreach (XmlNode columnnode in columnnodes)
                {
                    if (columnnode.InnerText.Equals(PTITEM.PTItemNames[(int)viewidx]))
                    {
                        XmlAttribute hideAttri = columnnode.Attributes["hide"];
                        // A column is visible when some PTColumn node names it and that node has
                        // no hide="true". A later matching node overrides an earlier one.
                        m_lstPTColumns[(int)viewidx] = (hideAttri == null || !hideAttri.Value.Equals("true"));
                    }
                }
            }
            return true;
        }
        public List<PTCMD> PTCommands { get { return m_lstPTCmds; } }
        /// <summary>
        /// Any index beyond the flag array is reported as hidden.
        /// </summary>
        public bool IsPTColumnVisible(PTITEM.VIEWINDEX index)
        {
            if ((int)index >= m_lstPTColumns.Length)
            {
                return false;
            }
            return m_lstPTColumns[(int)index];
        }
        public int GetPTVisibleColumnCount()
        {
            int result = 0;
            foreach(bool b in m_lstPTColumns)
            {
                if(b)
                {
                    ++result;
                }
            }
            return result;
        }
        public IList<PTITEM> PTItems { get { return this.m_lstPTItems.AsReadOnly(); } }
        public uint PTOUTPUT_COUNT { get { return m_nPTOutput_Count; } }

        public event EventHandler<PTItemEventArgs> PTItemChanged;
        /// <summary>
        /// True when bit 0x00400000 of the cached axis status is clear. Virtual devices never
        /// report running.
        /// </summary>
        public bool IsPTRunning { get { return !this.IsVirtual && ((m_uAxisStatus & 0x00400000u) == 0); } }
        /// <summary>
        /// Starts at ushort.MaxValue so that the first item number the drive reports is always seen
        /// as a change.
        /// </summary>
        private ushort m_uCurrentPTITEMNO = ushort.MaxValue;
        public ushort CurrentItemNo { get { return m_uCurrentPTITEMNO; } }

        private bool m_bPTSingleMode;
        public bool PTSingleMode { set { m_bPTSingleMode = value; } get { return m_bPTSingleMode; } }
        private bool m_bPTSingle_NextMove;
        /// <summary>
        /// Reads true only while single mode is also on, so turning single mode off hides a pending
        /// next-move.
        /// </summary>
        public bool PTSingleNextMove { set { m_bPTSingle_NextMove = value; } get { return this.m_bPTSingle_NextMove && this.m_bPTSingleMode; } }

        private bool m_bPTItemLoaded;
        public bool PTItemLoaded { set { m_bPTItemLoaded = value;  } get { return m_bPTItemLoaded; } }
        /// <summary>
        /// Refreshes which items hold data, then reads only the non-empty items from the drive and
        /// clears the others locally. PosTableIsDataExist marks every item non-empty before
        /// querying, so if that query fails every item is read.
        /// </summary>
        public void LoadPosTableItemsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadPTItems started.");
            BackgroundWorker worker = sender as BackgroundWorker;
            ushort ptno = 0;
            this.m_bPTItemLoaded = false;
            bool bSuccess = true;
            int i = 0;
            int cnt = this.m_lstPTItems.Count;

            this.PosTableIsDataExist();

            PTITEM item;
            for (int t = 0; t < m_lstPTItems.Count; t++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("LoadPTItems cancelled.");

                    e.Cancel = true;
                    bSuccess = false;
                    break;
                }
                item = m_lstPTItems[t];
                if (!item.IsEmpty)
                {
                    if (!this.m_command.CmdPosTableReadItem(ptno, ref item))
                    {
                        logger.Fatal("LoadPTItems failed");
                        bSuccess = false;
                        break;
                    }
                }
                else
                {
                    item.clear();
                }

                ptno++;
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress((100 * (++i)) / cnt);
            }
            this.m_bPTItemLoaded = bSuccess;
            if (e != null) e.Result = bSuccess;
            logger.Debug("LoadPTItems complete.");
        }
        /// <summary>
        /// Writes the item, then reads it back into the cached object so that it holds what the
        /// drive stored, and raises PTItemChanged when the read-back succeeds.
        /// </summary>
        public bool WritePosTableItem(ushort wItemNo, PTITEM ptitem)
        {
            bool bRet = true;

            if (wItemNo < m_lstPTItems.Count)
            {
                bRet = this.m_command.CmdPosTableWriteItem(wItemNo, ptitem);
                if (bRet)
                {
                    PTITEM item = m_lstPTItems[wItemNo];
                    bRet = this.m_command.CmdPosTableReadItem(wItemNo, ref item);
                    if (bRet)
                    {
                        if (PTItemChanged != null)
                        {
                            PTItemChanged(this, new PTItemEventArgs() { Target = TargetID, PTNo = wItemNo });
                        }
                    }
                }
            }
            return bRet;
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
        /// <summary>
        /// In next-move mode the item number sent is 0. Success sets the next-move flag, which
        /// PTSingleNextMove reports only while single mode is on.
        /// </summary>
        public bool PosTableRunSingleItem(bool bNextMove, ushort wItemNo)
        {
            bool bRet = this.m_command.CmdPosTableSingleRunItem(bNextMove, (bNextMove) ? (ushort)0 : wItemNo);
            if (bRet)
            {
                m_bPTSingle_NextMove = true;
            }
            return bRet;
        }
        /// <summary>
        /// Marks every item non-empty, then queries existence in pages of 64 with the extended
        /// request. For example, 200 items query pages 0 to 3, starting at items 0, 64, 128 and
        /// 192. Drives without that request fall back to the single query. It returns false if both
        /// requests fail or a later page fails, leaving earlier pages applied.
        /// </summary>
        public bool PosTableIsDataExist()
        {
            bool[] pbExisted;
            int idx;
            foreach (PTITEM item in m_lstPTItems)
            {
                item.IsEmpty = false;
            }

            if (this.m_command.CmdPosTableIsDataExistEx(0, out pbExisted))
            {
                for (int i = 0; i < pbExisted.Length; i++)
                {
                    idx = i;
                    if (idx < m_lstPTItems.Count)
                    {
                        m_lstPTItems[idx].IsEmpty = !pbExisted[i];
                    }
                }
                for (uint page = 1; page * 64 < m_lstPTItems.Count; page++)
                {
                    if (!this.m_command.CmdPosTableIsDataExistEx(page, out pbExisted))
                    {
                        return false;
                    }
                    for (int i = 0; i < pbExisted.Length; i++)
                    {
                        idx = (int)(64 * page) + i;
                        if (idx < m_lstPTItems.Count)
                        {
                            m_lstPTItems[idx].IsEmpty = !pbExisted[i];
                        }
                    }
                }
            }
            else if (this.m_command.CmdPosTableIsDataExist(out pbExisted))
            {
                for (int i = 0; i < Math.Min(pbExisted.Length, m_lstPTItems.Count); i++)
                {
                    m_lstPTItems[i].IsEmpty = !pbExisted[i];
                }
            }
            else
            {
                logger.Debug("CmdPosTableIsDataExist, CmdPosTableIsDataExistEx functions are NOT exist.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Created once in the constructor and bound to this device for its whole life.
        /// </summary>
        private RepeatMotion m_repeat;
        public RepeatMotion Repeat { get { return m_repeat; } }
    }
}
