/*
 * Wraps one motion drive reached through an ICommand transport and keeps a local copy of its
 * status, parameters, IO pin-to-logic assignments, alarm logs and position table.
 * LoadDeviceDescription reads the XML model file into those lists and view flags.
 * ReadAdditionalInformation then trims them to the counts the connected device reports. The
 * BackgroundWorker-style *Work methods load values from the device, write defaults, or copy values
 * from data files. ReadStatus is polled to refresh the status fields and to count failed reads,
 * which decides IsConnected and raises DeviceDisconnected. Parameter, IO map and position table
 * changes go through the transport, are re-read or mirrored locally, and are announced through
 * change events, while the nested RepeatMotion drives back-and-forth moves by polling ReadStatus
 * itself.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;

namespace NetworkModule
{
    /// <summary>
    /// Implements IDevice for DEVTYPE_MOTION drives. Device traffic goes through m_command, and the
    /// fields in each region hold the last values read, so views can query them without a device
    /// round trip.
    /// </summary>
    public class Motion : IDevice
    {
        /// <summary>
        /// One NLog logger shared by every Motion instance and by the nested RepeatMotion, which
        /// reaches it as a static member of the enclosing class.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Common

        /// <summary>
        /// Transport given to the constructor and never replaced. Nearly every device query and
        /// command in this class is forwarded to it.
        /// </summary>
        protected readonly ICommand m_command;

        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_MOTION;
        /// <summary>
        /// Name and ID are copied from the description node by SetDeviceDescription. Until then the
        /// name is empty and the ID is null.
        /// </summary>
        private string m_sProductName = string.Empty;
        /// <summary>
        /// Description node set by SetDeviceDescription. ProductType and LoadDeviceDescription
        /// dereference it, so SetDeviceDescription must be called first.
        /// </summary>
        private DescFileNode m_descfile = null;
        private string m_sProductID;

        /// <summary>
        /// Failure budget for ReadStatus: each failed read adds 10 and each good read removes 1,
        /// down to 0. IsConnected holds while the count is at most 20, and Disconnect sets it to 30
        /// to force the disconnected state.
        /// </summary>
        private UInt32 m_nTimeoutCount = 0;

        /// <summary>
        /// View flags returned by IsViewAllowed. LoadDeviceDescription sets them from the presence
        /// of the matching /Model/View nodes, and ReadAdditionalInformation may override them
        /// afterwards for network type 4 or a bootloader.
        /// </summary>
        private bool m_bShowParamListView = false;
        private bool m_bShowIOMonitorView = false;
        private bool m_bShowIOSettingView = false;
        private bool m_bShowMotionTestView = false;
        private bool m_bShowRepeatTestView = false;
        private bool m_bShowPosTableView = false;
        private bool m_bShowAlarmLogsView = false;

        /// <summary>
        /// Set by LoadDeviceDescription when the AdvanceConfig section holds a SetIDValue or an
        /// AutoTuning node.
        /// </summary>
        private bool m_bSupportedSettingIDValue = false;
        private bool m_bSupportedAutoTuning = false;

        /// <summary>
        /// Chooses which status request ReadStatus sends and how it unpacks the reply.
        /// LoadDeviceDescription picks it from the StatusUpdateFunction node and may fall back when
        /// the extended request is not answered.
        /// </summary>
        private STATUS_UPDATE_FUNC m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
        /// <summary>
        /// Set by a ReadStatus(1) call and consumed by the next call with any other option. That
        /// next call returns true without talking to the device, so a background poll followed by a
        /// foreground poll produces one request, not two.
        /// </summary>
        private bool m_flagReadStatusAlreadyCalled;

        /// <summary>Motion class constructor</summary>
        /// <param name="commandtarget">Transport layer class for communication</param>
        public Motion(ICommand commandtarget)
        {
            m_command = commandtarget;
            // RepeatMotion keeps this instance as its parent and reads its status and stop flag
            // through it.
            m_repeat = new RepeatMotion(this);
            // Field initialisers run before this body, so m_StatusValues already exists when
            // InitStatus clears it.
            InitStatus();
        }

        /// <summary>Set Device XML Description.</summary>
        /// <remarks>
        /// It is necessary for reading XML Description with files.
        /// </remarks>
        /// <param name="desc">Description file information</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool SetDeviceDescription(DescFileNode desc)
        {
            // Only stores references and nothing is parsed here. LoadDeviceDescription later loads
            // the file named by desc.sFullPathName.
            m_descfile = desc;
            m_sProductName = desc.Name;
            m_sProductID = desc.ID;
            return true;
        }

        /// <summary>Get network type for communication</summary>
        public virtual int NetworkType
        {
            get
            {
                // Reports 0 when there is no transport instead of throwing. The other members that
                // forward to m_command do not make this check.
                if (m_command == null) return 0;
                return m_command.NetworkType;
            }
        }

        /// <summary>Get device type</summary>
        public DEVICETYPE DeviceType
        {
            get
            {
                return DEVICE_TYPE;
            }
        }

        /// <summary>Get device description</summary>
        public DescFileNode DeviceDesc
        {
            get
            {
                return m_descfile;
            }
        }

        /// <summary>Get product type</summary>
        public ushort ProductType { get { return (ushort)m_descfile.Type; } }

        /// <summary>Get product name</summary>
        public string ProductName { get { return m_sProductName; } }
        /// <summary>Get product ID</summary>
        public string ProductID { get { return m_sProductID; } }

        /// <summary>Get device ID</summary>
        public virtual int DeviceID { get { return m_command.DeviceID; } }
        /// <summary>Get target ID</summary>
        public virtual TARGET_ID TargetID { get { return m_command.TargetID; } }
        /// <summary>Get target ID as String</summary>
        public virtual string TargetIDString { get { return m_command.TargetIDString; } }
        /// <summary>Get full format target ID as String</summary>
        public virtual string TargetIDFullString { get { return m_command.TargetIDFullString; } }
        /// <summary>Get short format target ID as String</summary>
        public virtual string TargetIDShortString { get { return m_command.TargetIDShortString; } }

        /// <summary>Get version number</summary>
        public string VersionNumber
        {
            get
            {
                // Joins the first four VersionNo entries with dots. For example, entries 1, 2, 0
                // and 5 give 1.2.0.5.
                return string.Format("{0}.{1}.{2}.{3}",
                    m_command.VersionNo[0], m_command.VersionNo[1], m_command.VersionNo[2], m_command.VersionNo[3]);
            }
        }
        /// <summary>Get version</summary>
        public string VersionString { get { return m_command.Version; } }

        /// <summary>Read additional information after establishment of connection</summary>
        public bool ReadAdditionalInformation()
        {
            // The view flags and the pin and position table lists adjusted here are the ones
            // LoadDeviceDescription fills, so these changes only hold if this runs after that
            // method.
            if (m_command != null)
            {
                // For network type 4 the command object is cast to CommandFile. The parameter
                // list, IO setting and position table views follow what that object reports as
                // included, and the other views are turned off.
                if (m_command.NetworkType == 4)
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
                else if (m_command.IsBootloader == true)
                {
                    // A bootloader connection gets every view disabled, and ReadStatus reduces its
                    // polling to CmdAck.
                    m_bShowParamListView = false;
                    m_bShowIOMonitorView = false;
                    m_bShowIOSettingView = false;
                    m_bShowMotionTestView = false;
                    m_bShowRepeatTestView = false;
                    m_bShowPosTableView = false;
                    m_bShowAlarmLogsView = false;
                }

                #region Range of the max. input/output/position-table count
                // For protocol version 8 the device reports its own input, output and position
                // table counts, and the lists built from the description are cut down to match. A
                // count of 0 leaves the list alone. Example: 16 described input pins and a device
                // count of 12 removes entries 12 to 15. A device count larger than the list is
                // logged and makes the method return false.
                if (m_command.ProtocolVer == 8)
                {
                    if (m_command.InputPinCount > 0)
                    {
                        if (m_command.InputPinCount < m_lstInputPins.Count)
                            m_lstInputPins.RemoveRange((int)m_command.InputPinCount, (int)(m_lstInputPins.Count - m_command.InputPinCount));
                        else if (m_command.InputPinCount > m_lstInputPins.Count)
                        {
                            logger.Warn("Incorrect Input pin information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }
                    if (m_command.OutputPinCount > 0)
                    {
                        if (m_command.OutputPinCount < m_lstOutputPins.Count)
                            m_lstOutputPins.RemoveRange((int)m_command.OutputPinCount, (int)(m_lstOutputPins.Count - m_command.OutputPinCount));
                        else if (m_command.OutputPinCount > m_lstOutputPins.Count)
                        {
                            logger.Warn("Incorrect Output pin information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }

                    if (m_command.PTItemCount > 0)
                    {
                        if (m_command.PTItemCount < m_lstPTItems.Count)
                            m_lstPTItems.RemoveRange((int)m_command.PTItemCount, (int)(m_lstPTItems.Count - m_command.PTItemCount));
                        else if (m_command.PTItemCount > m_lstPTItems.Count)
                        {
                            logger.Warn("Incorrect Position table item count information. : {0} => Type {1}", m_command.TargetIDString, m_command.Type);
                            return false;
                        }
                    }
                }
                #endregion
            }

            // Motor information is requested for every device, and a failure ends the method with
            // false. The NetBase request that follows has its result ignored.
            if (m_command.RequestMotorInfo() == false) return false;
            if (IsNetBaseDrive == true) m_command.RequestNetbaseInfo();

            return true;
        }

        /// <summary>Get communication interface</summary>
        public ICommand Command { get { return m_command; } }
        /// <summary>Get last error function</summary>
        public string LastErrorFunction { get { return m_command.LastErrorFunction; } }
        /// <summary>Get last error code</summary>
        public int LastErrorCode { get { return m_command.LastErrorCode; } }

        /// <summary>Get connection status</summary>
        public bool IsConnected { get { return (m_nTimeoutCount <= 20) ? true : false; } }

        /// <summary>
        /// Raised from ReadStatus on the read that pushes the failure count past the IsConnected
        /// limit, with this device in the event args.
        /// </summary>
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        /// <summary>Check whether this is virtual device or not</summary>
        public bool IsVirtual { get { return m_command.IsVirtual; } }

        /// <summary>Check whether Device is Bootloader or not</summary>
        public bool IsBootloader { get { return m_command.IsBootloader; } }

        /// <summary>Check whether specified view is allowed or not</summary>
        /// <param name="view">View type</param>
        /// <returns>
        /// TRUE, if this view is allowed otherwise FALSE;
        /// </returns>
        public bool IsViewAllowed(VIEWTYPE view)
        {
            // View types not listed here fall through to false.
            switch (view)
            {
                case VIEWTYPE.VIEW_PARAMLIST:
                    return m_bShowParamListView;

                case VIEWTYPE.VIEW_IOMONITOR:
                    return m_bShowIOMonitorView;

                case VIEWTYPE.VIEW_IOSETTING:
                    return m_bShowIOSettingView;

                case VIEWTYPE.VIEW_MOTIONTEST:
                    return m_bShowMotionTestView;

                case VIEWTYPE.VIEW_REPEATTEST:
                    return m_bShowRepeatTestView;

                case VIEWTYPE.VIEW_POSTABLE:
                    return m_bShowPosTableView;

                case VIEWTYPE.VIEW_ALARMLOG:
                    return m_bShowAlarmLogsView;
            }
            return false;
        }

        /// <summary>Check whether function of setting ID value is supported or not</summary>
        public bool IsSupport_SetIDValue { get { return m_bSupportedSettingIDValue; } }

        /// <summary>
        /// True when the description has a /Model/AdvanceConfig/AutoTuning node.
        /// </summary>
        public bool IsSupport_AutoTuning { get { return m_bSupportedAutoTuning; } }

        /// <summary>Disconnect from device</summary>
        public void Disconnect()
        {
            // The log line is written only for a real device that still counted as connected, so
            // repeated calls log once.
            if (IsConnected == true && m_command.IsVirtual == false)
                logger.Info("Disconnected {0} ({1})", m_sProductName, m_command.TargetIDString);
            // 30 exceeds the limit of 20 in IsConnected, so IsConnected is false from here on.
            // ReadStatus then returns before calling the transport, so no successful read can
            // lower the count again.
            m_nTimeoutCount = 30; // for Disposible Device
            if (m_command.IsVirtual == false)
                m_command.Disconnect();
        }

        /// <summary>Initialization of Motion Status informations</summary>
        public virtual void InitStatus()
        {
            // Only the first 10 of the 49 status slots are zeroed. m_uINPUT, m_uOUTPUT and
            // m_nPOSERR are not reset here.
            for (int i = 0; i < 10; i++) m_StatusValues[i] = 0;

            m_nCMDPOS = 0;
            m_nACTPOS = 0;
            m_nACTVEL = 0;
            m_fACTVEL_RPM = 0f;
            m_nAlarmType = 0;
            m_uAxisStatus = 0;
            m_bJogging = false;
            m_bStopping = false;
        }

        /// <summary>Read all motion status informations</summary>
        /// <remarks>
        /// The read data are valid until next call of ReadStatus().
        /// </remarks>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public virtual bool ReadStatus(int option)
        {
            // If the device is not connected (including after Disconnect) or is virtual, nothing
            // is read and false is returned. This is what ends pollers such as WaitUntilMoveDone.
            if (IsConnected == false || IsVirtual == true) return false;

            // Option 1 always reads and arms the skip flag. Any other option either consumes the
            // flag and returns true at once, or reads when the flag is clear. Example:
            // ReadStatus(1) then ReadStatus(0) sends one request; a further ReadStatus(0) sends
            // another.
            if (option == 1)
            {
                m_flagReadStatusAlreadyCalled = true;                               // And option==1 is BG Status
            }
            else if (m_flagReadStatusAlreadyCalled == true)
            {
                m_flagReadStatusAlreadyCalled = false;
                return true;
            }

            bool result = false;
            // For a bootloader the only request is CmdAck, and no status fields are updated.
            if (m_command.IsBootloader == true)
            {
                result = m_command.CmdAck();
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS)
            {
                // Classic reply with a 32-bit input word. RX_INPUT_HIGH is not written in this
                // branch, so it keeps its previous value.
                uint uiINPUT, uiOUTPUT, uiAXISSTATUS;
                int iCmdPos, iActPos, iActVel, iPosErr;
                ushort ui_ptnoindex;
                result = m_command.CmdGetAllStatus(out uiINPUT, out uiOUTPUT, out uiAXISSTATUS,
                    out iCmdPos, out iActPos, out iPosErr, out iActVel, out ui_ptnoindex);
                if (result == true)
                {
                    m_uINPUT = uiINPUT;
                    m_uOUTPUT = uiOUTPUT;
                    m_uAxisStatus = uiAXISSTATUS;
                    m_nCMDPOS = iCmdPos;
                    m_nACTPOS = iActPos;
                    m_nACTVEL = iActVel;
                    // Converts pulses per second to revolutions per minute: 5000 pulses/s with a
                    // resolution of 10000 gives 5000*60/10000 = 30 rpm. The multiply is done in
                    // float, and m_uMotorResolution is only ever assigned positive values, so the
                    // divisor is non-zero.
                    m_fACTVEL_RPM = (float)(iActVel * 60F) / (float)m_uMotorResolution;
                    m_nPOSERR = iPosErr;
                    m_uCurrentPTITEMNO = ui_ptnoindex;

                    // The same values are copied into m_StatusValues at their POSTATUSTYPE slots,
                    // which PositionValues exposes to callers.
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_RX_INPUT] = (int)uiINPUT;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_TX_OUTPUT] = (int)uiOUTPUT;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_MOTION_STATUS] = (int)uiAXISSTATUS;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CMD_POS] = iCmdPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_POS] = iActPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_VEL] = iActVel;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_POS_ERR] = iPosErr;

                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CURR_PTITEM_NO] = ui_ptnoindex;
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8)
            {
                // Version 8 replies carry a 64-bit input word. Its low half goes to RX_INPUT, its
                // high half to RX_INPUT_HIGH, and the item number uses the _V8 slot.
                ulong uiINPUT; uint uiOUTPUT, uiAXISSTATUS;
                int iCmdPos, iActPos, iActVel, iPosErr;
                ushort ui_ptnoindex;
                result = m_command.CmdGetAllStatusV8(out uiINPUT, out uiOUTPUT, out uiAXISSTATUS, out iCmdPos, out iActPos, out iPosErr, out iActVel, out ui_ptnoindex);
                if (result == true)
                {
                    m_uINPUT = uiINPUT;
                    m_uOUTPUT = uiOUTPUT;
                    m_uAxisStatus = uiAXISSTATUS;
                    m_nCMDPOS = iCmdPos;
                    m_nACTPOS = iActPos;
                    m_nACTVEL = iActVel;
                    m_fACTVEL_RPM = (float)(iActVel * 60F) / (float)m_uMotorResolution;
                    m_nPOSERR = iPosErr;
                    m_uCurrentPTITEMNO = ui_ptnoindex;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_RX_INPUT] = (int)uiINPUT;
                    // Example: an input word of 0x0000000100000002 stores 2 in RX_INPUT and 1 in
                    // RX_INPUT_HIGH.
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_RX_INPUT_HIGH] = (int)(uiINPUT >> 32);
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_TX_OUTPUT] = (int)uiOUTPUT;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_MOTION_STATUS] = (int)uiAXISSTATUS;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CMD_POS] = iCmdPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_POS] = iActPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_VEL] = iActVel;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_POS_ERR] = iPosErr;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CURR_PTITEM_NO_V8] = ui_ptnoindex;
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8)
            {
                // Same unpacking as the version 8 branch; only the transport request differs.
                ulong uiINPUT; uint uiOUTPUT, uiAXISSTATUS;
                int iCmdPos, iActPos, iActVel, iPosErr;
                ushort ui_ptnoindex;
                result = m_command.CmdGetAllABSStatusV8(out uiINPUT, out uiOUTPUT, out uiAXISSTATUS, out iCmdPos, out iActPos, out iPosErr, out iActVel, out ui_ptnoindex);
                if (result == true)
                {
                    m_uINPUT = uiINPUT;
                    m_uOUTPUT = uiOUTPUT;
                    m_uAxisStatus = uiAXISSTATUS;
                    m_nCMDPOS = iCmdPos;
                    m_nACTPOS = iActPos;
                    m_nACTVEL = iActVel;
                    m_fACTVEL_RPM = (float)(iActVel * 60F) / (float)m_uMotorResolution;
                    m_nPOSERR = iPosErr;
                    m_uCurrentPTITEMNO = ui_ptnoindex;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_RX_INPUT] = (int)uiINPUT;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_RX_INPUT_HIGH] = (int)(uiINPUT >> 32);
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_TX_OUTPUT] = (int)uiOUTPUT;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_MOTION_STATUS] = (int)uiAXISSTATUS;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CMD_POS] = iCmdPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_POS] = iActPos;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_ACT_VEL] = iActVel;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_POS_ERR] = iPosErr;
                    m_StatusValues[(int)POSTATUSTYPE.POSTATUSTYPE_CURR_PTITEM_NO_V8] = ui_ptnoindex;
                }
            }
            else if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX)
            {
                // Extended reply of 12 ints. The first nine are read at fixed positions: input,
                // output, axis status, command position, actual position, velocity, position
                // error, item number and alarm type. For each of the 12 values, abStatusExType
                // (filled from the description) gives the m_StatusValues slot it goes to.
                int[] iStatus = new int[12];
                result = m_command.CmdGetAllStatusEx(abStatusExType, iStatus);
                if (result == true)
                {
                    m_uINPUT = (uint)iStatus[0];
                    // On protocol 8 the tenth value supplies the upper 32 bits of the input word.
                    if (m_command.ProtocolVer == 8)
                        m_uINPUT |= (ulong)(iStatus[9]) << 32;
                    m_uOUTPUT = (uint)iStatus[1];
                    m_uAxisStatus = (uint)iStatus[2];
                    m_nCMDPOS = (int)iStatus[3];
                    m_nACTPOS = (int)iStatus[4];
                    m_nACTVEL = (int)iStatus[5];
                    m_fACTVEL_RPM = (float)(m_nACTVEL * 60F) / (float)m_uMotorResolution;
                    m_nPOSERR = (int)iStatus[6];
                    m_uCurrentPTITEMNO = (ushort)iStatus[7];
                    // This branch is the only place in ReadStatus that updates m_nAlarmType.
                    m_nAlarmType = (int)iStatus[8];
                    for (int i = 0; i < 12; i++) m_StatusValues[abStatusExType[i]] = iStatus[i];
                }
            }
            // Success lowers the failure count by one, so after a burst of errors the device must
            // answer several times before the count returns to zero.
            if (result == true)
            {
                if (m_nTimeoutCount > 0) m_nTimeoutCount--;
            }
            else
            {
                // Each failure costs 10 against a limit of 20. Starting from 0, the first and
                // second consecutive failures leave the device connected (10, 20), and the third
                // (30) disconnects it. While the device is still connected, a failed read returns
                // true with the status fields left unchanged.
                m_nTimeoutCount += 10;
                // Logs and raises DeviceDisconnected. Because ReadStatus returns early once
                // disconnected, this happens only on the read that crosses the limit.
                if (IsConnected == false)
                {
                    logger.Info("Disconnected {0} ({1})", m_sProductName, m_command.TargetIDString);
                    if (DeviceDisconnected != null)
                    {
                        DeviceDisconnected(this, new DeviceEventArgs() { Device = this });
                    }
                    return false;
                }
            }
            return true;
        }

        

        /// <summary>Check for if this device is busy</summary>
        public bool IsBusy
        {
            get
            {
                // Virtual devices are never busy. Otherwise, any moving or homing status bit, the
                // jogging flag, IsPTRunning or an active repeat makes the device busy.
                return ((!IsVirtual && (IsMotioning || IsHoming || IsJogging || IsPTRunning || m_repeat.IsRepeating)));
            }
        }


        /// <summary>Load this device description file for XML</summary>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool LoadDeviceDescription()
        {
            // Loads the XML named by the description node. With XmlResolver set to null, external
            // resources referenced by the file are not fetched, and a missing or malformed file
            // throws from Load.
            XmlDocument desc = new XmlDocument();
            desc.XmlResolver = null;
            desc.Load(m_descfile.sFullPathName);

            // DriveType decides the servo and step flags, whether the drive is NetBase and whether
            // a motor is included. An unknown value or a missing node returns false before any
            // list is filled.
            XmlNode driveinfonode = desc.SelectSingleNode("/Model/Info/DriveType");
            if (driveinfonode == null) return false;
            string strDriveInfo = driveinfonode.InnerText;
            if (strDriveInfo.Equals("SERVO"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (strDriveInfo.Equals("STEP"))
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = true;
            }
            else if (strDriveInfo.Equals("SERVO2"))
            {
                m_bSERVODrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (strDriveInfo.Equals("STEP2"))
            {
                m_bSTEPDrive = true;
                m_bNetBaseDrive = true;
                m_bMotorIncluded = true;
            }
            else if (strDriveInfo.Equals("MOTIONLINK"))
            {
                // MOTIONLINK counts as a servo drive without a motor.
                m_bSERVODrive = true;
                m_bNetBaseDrive = false;
                m_bMotorIncluded = false;
            }
            else return false;

            // At least one default parameter is required. Each param node becomes a PARAMETER
            // appended to m_lstParameters in document order.
            XmlNodeList paramnodes = desc.SelectNodes("/Model/Parameter/DefaultParam/param");
            if (paramnodes.Count <= 0) return false;
            foreach (XmlNode paramnode in paramnodes)
            {
                PARAMETER param = new PARAMETER(paramnode);
                m_lstParameters.Add(param);
            }
            // For network type 4 the list is cut from the end to the parameter count the
            // CommandFile reports, when that count is positive and smaller. For example, 120
            // described parameters and 100 in the file leaves the first 100.
            if (m_command.NetworkType == 4)
            {
                CommandFile cmdfile = m_command as CommandFile;
                if (cmdfile.IsParameterInclude == true &&
                    cmdfile.ParameterCount > 0 && cmdfile.ParameterCount < m_lstParameters.Count)
                {
                    while (cmdfile.ParameterCount < m_lstParameters.Count)
                        m_lstParameters.RemoveAt(m_lstParameters.Count - 1);
                }
            }

            // Each view flag is true exactly when its /Model/View node exists, and the matching
            // sub-initialiser runs only for a present node.
            XmlNode viewnode;
            viewnode = desc.SelectSingleNode("/Model/View/ParameterList");
            m_bShowParamListView = (viewnode != null) ? true : false;
            viewnode = desc.SelectSingleNode("/Model/View/Motions");
            m_bShowMotionTestView = (viewnode != null) ? true : false;
            // For the Motions view, the axis status names, the status request used by ReadStatus
            // and the position status items are set up in that order. InitPositionStatusDesc
            // filters its items by the request chosen here, so it must come last.
            if (viewnode != null)
            {
                InitAxisStatusDesc(viewnode);
                // Default request when no StatusUpdateFunction node exists or its text matches
                // none of the names below.
                m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;

                XmlNode funcname = viewnode.SelectSingleNode("StatusUpdateFunction");
                if (funcname != null)
                {
                    if (funcname.InnerText.Equals("PELDERIA_GetAllStatus")) m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                    else if (funcname.InnerText.Equals("PELDERIA_GetAllStatus_V8")) m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                    else if (funcname.InnerText.Equals("PELDERIA_GetAllABSStatus_V8")) m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLABSSTATUS_V8;
                    else if (funcname.InnerText.Equals("PELDERIA_GetAllStatusEx"))
                    {
                        // The extended request needs the list of status slot numbers under
                        // GetAllStatusEx/Status. Without it the code falls back to the classic
                        // request, or to the V8 one for protocol 8.
                        XmlNodeList statusnodes = viewnode.SelectNodes("GetAllStatusEx/Status");
                        if (statusnodes == null)
                        {
                            if (Command.ProtocolVer == 8)
                                m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                            else
                                m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                        }
                        else
                        {
                            bool bStatusExSupported = true;
                            #region Check if PELDERIA_GetAllStatusEx() function is supported or not
                            // On network type 1 the extended request is sent once as a probe. If
                            // the device refuses it, the protocol-dependent fallback is used and
                            // the slot list is not read.
                            if (NetworkType == 1)
                            {
                                byte[] abStatusType1 = new byte[12];
                                int[] iStatus1 = new int[12];
                                for (int i = 0; i < 12; i++) abStatusType1[i] = 0;
                                if (Command.CmdGetAllStatusEx(abStatusType1, iStatus1) == false)
                                {
                                    if (Command.ProtocolVer == 8)
                                        m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_V8;
                                    else
                                        m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS;
                                    bStatusExSupported = false;
                                }
                            }
                            #endregion
                            if (bStatusExSupported == true)
                            {
                                // Each Status node gives the m_StatusValues slot for the reply
                                // value at the same position, and text that does not parse as a
                                // byte becomes slot 0. abStatusExType has 12 entries, one per
                                // reply value.
                                for (int i = 0; i < statusnodes.Count; i++)
                                    if (byte.TryParse(statusnodes[i].InnerText, out abStatusExType[i]) == false)
                                        abStatusExType[i] = 0;
                                m_StatusUpdateFunc = STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX;
                            }
                        }
                    }
                }

                // Runs after the status request has been chosen, because its filter depends on it.
                InitPositionStatusDesc(viewnode);
            }
            viewnode = desc.SelectSingleNode("/Model/View/Repeat");
            m_bShowRepeatTestView = (viewnode != null) ? true : false;
            // IOMonitor (logics) is read before IOSetting (pins) and PT, because pin setup looks
            // up logics by name and PT setup counts output logics.
            viewnode = desc.SelectSingleNode("/Model/View/IOMonitor");
            m_bShowIOMonitorView = (viewnode != null) ? true : false;
            if (viewnode != null) InitIOLogicDesc(viewnode);
            viewnode = desc.SelectSingleNode("/Model/View/IOSetting");
            m_bShowIOSettingView = (viewnode != null) ? true : false;
            if (viewnode != null) InitIOPinDesc(viewnode);
            viewnode = desc.SelectSingleNode("/Model/View/PT");
            m_bShowPosTableView = (viewnode != null) ? true : false;
            if (viewnode != null) InitPTDesc(viewnode);
            viewnode = desc.SelectSingleNode("/Model/View/AlarmLogs");
            m_bShowAlarmLogsView = (viewnode != null) ? true : false;
            if (viewnode != null) InitAlarmLogsDesc(viewnode);

            // Advanced feature support is only a node-presence check; the node content is not
            // read.
            XmlNode xmlnode;
            xmlnode = desc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");
            m_bSupportedSettingIDValue = (xmlnode != null) ? true : false;

            xmlnode = desc.SelectSingleNode("/Model/AdvanceConfig/AutoTuning");
            m_bSupportedAutoTuning = (xmlnode != null) ? true : false;


            return true;
        }

        #endregion

        #region Motion Controller

        /// <summary>Check whether this is Servo Drive or not</summary>
        public virtual bool IsSERVODrive { get { return m_bSERVODrive; } }
        /// <summary>Check whether this is Step Drive or not</summary>
        public virtual bool IsSTEPDrive { get { return m_bSTEPDrive; } }
        /// <summary>Check whether this is NetBase device or not</summary>
        public virtual bool IsNetBaseDrive { get { return m_bNetBaseDrive; } }
        /// <summary>Check whether this device has a motor or not</summary>
        public virtual bool HasMotor { get { return m_bMotorIncluded; } }

        /// <summary>Get Motor Name</summary>
        public string MotorName { get { return m_command.MotorName; } }
        /// <summary>Get Full Motor Name</summary>
        public string MotorNameFull { get { return m_command.MotorNameFull; } }
        /// <summary>Get Motor Resolution</summary>
        public uint MotorResolution { get { return m_uMotorResolution; } }

        #endregion

        #region Motion Parameters

        /// <summary>
        /// Drive kind flags set by LoadDeviceDescription from DriveType. DriveEnable and
        /// DriveAlarmReset choose servo or step commands from them.
        /// </summary>
        private bool m_bSERVODrive = false;
        private bool m_bSTEPDrive = false;
        private bool m_bNetBaseDrive = false;
        /// <summary>
        /// False for MOTIONLINK and before a description is loaded; returned by HasMotor.
        /// </summary>
        private bool m_bMotorIncluded;

        /// <summary>
        /// Pulses per revolution used for the RPM figure in ReadStatus. It is replaced from the
        /// PULSEPERREVOLUTION parameter in LoadParametersWork and GetParameter, always with a
        /// positive value.
        /// </summary>
        private uint m_uMotorResolution = 10000; // 10000 pulses => 1 revolution

        /// <summary>
        /// Parameter list in description order. LoadParametersFromFileWork relies on this order to
        /// match parameters by index.
        /// </summary>
        private List<PARAMETER> m_lstParameters = new List<PARAMETER>();
        /// <summary>Get Parameter List</summary>
        public IList<PARAMETER> Parameters { get { return m_lstParameters.AsReadOnly(); } }

        /// <summary>Parameter Changed Event. It can be occurred when you call the SetParameter or GetParameter function.</summary>
        public event EventHandler<ParameterEventArgs> ParameterChanged;

        /// <summary>
        /// Set false at the start of LoadParametersWork and to its outcome at the end, so a failed
        /// or cancelled load leaves it false.
        /// </summary>
        private bool m_bParamLoaded = false;
        /// <summary>Check whether Param.Value Successfully loaded from this device</summary>
        /// <remarks>
        /// Only if ParameterLoaded field is true, the Parameter value loaded successfully.
        /// </remarks>
        public bool ParameterLoaded { get { return m_bParamLoaded; } set { m_bParamLoaded = value; } }

        /// <summary>Find Parameter by ID</summary>
        /// <param name="id">Parameter ID</param>
        /// <returns>
        /// Reference of Parameter
        /// </returns>
        public PARAMETER FindParameter(string id)
        {
            // Linear search that returns the first match by ID; a null id throws on Equals.
            foreach (PARAMETER param in m_lstParameters)
            {
                if (id.Equals(param.ID)) return param;
            }
            return null;
        }

        /// <summary>Find Parameter by No</summary>
        /// <param name="paramno">Parameter No</param>
        /// <returns>
        /// Reference of Parameter
        /// </returns>
        public PARAMETER FindParameter(uint paramno)
        {
            // Search by device parameter number, used by SetParameter. Returns null when the
            // number is not in the description.
            foreach (PARAMETER param in m_lstParameters)
            {
                if (param.No == paramno) return param;
            }
            return null;
        }

        /// <summary>Load All Parameters in device (for BackgroundWork)</summary>
        /// <remarks>
        /// It works only with other ready-status device.
        /// </remarks>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void LoadParametersWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadParameters started");

            // Both sender and e may be null, so every use of worker and e is guarded.
            // LoadParametersFromFileWork calls this with (null, null) on another Motion.
            BackgroundWorker worker = null;
            m_bParamLoaded = false;
            if (sender != null) worker = sender as BackgroundWorker;
            int iValue = 0;
            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstParameters.Count;

            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    logger.Fatal("LoadParameters cancelled.");
                    if (e != null) e.Cancel = true;
                    bResult = false;
                    break;
                }
                // Each value is read from the device in list order. The first failed read stops
                // the loop with false, and later parameters keep their previous values.
                if (m_command.CmdGetParameter(param.No, out iValue) == false)
                {
                    logger.Fatal("LoadParameters failed");
                    bResult = false;
                    break;
                }
                // Values loaded here go through InitializeValue, whereas GetParameter records
                // later reads through ModifyValue.
                param.InitializeValue(iValue);

                // Progress is rows done over total; for example, the 3rd of 60 parameters reports
                // 100*3/60 = 5. An empty list never enters the loop, so no division by zero
                // occurs.
                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            // The resolution update below runs even when the load above failed or was cancelled.
            PARAMETER param2 = FindParameter("PULSEPERREVOLUTION");
            // For a commented PULSEPERREVOLUTION, each alternative comment is replaced with the
            // encoder type read from the device when that read succeeds; otherwise the existing
            // comment is written back. The device is queried once per alternative.
            if (param2 != null && param2.IsCommented == true)
            {
                string sComment;
                foreach (int i in param2.GetAlternativeComments())
                {
                    sComment = param2.GetComment(i);
                    ushort wEncoderType = 0;
                    if (m_command.CmdSERVOGetEncoder(out wEncoderType) == true)
                        sComment = wEncoderType.ToString();

                    param2.OverrideComments(i, sComment);
                }
            }
            // The current comment wins if it parses as a positive uint (for example "20000" sets
            // 20000). Otherwise a positive parameter value is used, and otherwise the resolution
            // is left as it was. When the parameter is absent the resolution is reset to 10000.
            if (param2 != null)
            {
                uint res; string s = param2.GetComment();
                if (s != null && s.Length > 0 && uint.TryParse(s, out res) && res > 0) m_uMotorResolution = res;
                else if (param2.Value > 0) m_uMotorResolution = (uint)param2.Value;
            }
            else
                m_uMotorResolution = 10000;
            // The loaded flag and the worker result both carry the outcome; e.Result is written
            // only when event args were given.
            m_bParamLoaded = bResult;
            if (e != null) e.Result = bResult;

            logger.Debug("LoadParameters complete");
        }

        /// <summary>Set All Parameter to Default value. (for BackgroundWork)</summary>
        /// <remarks>
        /// The default value of Parameter read from Model Description file. (opened and loaded at the File-Open time)
        /// </remarks>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void SetParametersToDefaultWork(object sender, DoWorkEventArgs e)
        {
            // Unlike LoadParametersWork, this expects a BackgroundWorker sender and non-null event
            // args, because both are used without checks.
            BackgroundWorker worker = sender as BackgroundWorker;

            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstParameters.Count;

            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }
                // Only parameters whose current value differs from the description default are
                // written. SetParameter repeats this check and then re-reads the value.
                if (param.Value != param.Default)
                {
                    if (SetParameter(param.No, param.Default) == false)
                    {
                        bResult = false;
                        break;
                    }
                }

                if (worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            e.Result = bResult;
        }

        /// <summary>Load All Parameters in device from ROM (for BackgroundWork)</summary>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void LoadParameterFromROMWork(object sender, DoWorkEventArgs e)
        {
            // Like SetParametersToDefaultWork, this needs a BackgroundWorker sender and non-null
            // event args.
            BackgroundWorker worker = sender as BackgroundWorker;
            int iValue = 0;
            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstParameters.Count;

            foreach (PARAMETER param in m_lstParameters)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }
                // Each ROM value is read by the parameter number cast to byte and compared with
                // the local value. It is written through SetParameter only when different, and the
                // first failure stops the loop.
                if (m_command.CmdGetROMParameter((byte)param.No, out iValue) == false)
                {
                    bResult = false;
                    break;
                }

                if (iValue != param.Value)
                {
                    if (SetParameter(param.No, iValue) == false)
                    {
                        bResult = false;
                        break;
                    }
                    // After SetParameter has re-read the parameter, its refreshed Value is passed
                    // to InitializeValue, the same call LoadParametersWork uses for values read
                    // from the device.
                    param.InitializeValue(param.Value);
                }

                if (worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            e.Result = bResult;
        }

        /// <summary>Set Parameter</summary>
        /// <param name="iParamNo">Parameter No</param>
        /// <param name="lValue">Setting value</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool SetParameter(uint iParamNo, int lValue)
        {
            // Returns false for a number not in the description. A value equal to the local copy
            // counts as success and sends nothing.
            PARAMETER param = FindParameter(iParamNo);
            bool bResult = false;
            if (param != null)
            {
                if (param.Value != lValue)
                {
                    // The read-back through GetParameter runs even if the write failed, so the
                    // local value, events and resolution follow what the device now holds. The
                    // return value is still the write result.
                    bResult = m_command.CmdSetParameter(iParamNo, lValue);
                    GetParameter(param, true);
                }
                else bResult = true;
            }
            return bResult;
        }

        /// <summary>Get Parameter</summary>
        /// <param name="param">Parameter reference</param>
        /// <param name="bRaiseEvent">It used for enable or disable event handler.</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool GetParameter(PARAMETER param, bool bRaiseEvent)
        {
            // Reads the device value and stores it with ModifyValue. A failed read returns false
            // and leaves the parameter untouched.
            if (param == null) return false;

            int iPrevValue = param.Value;
            int iNewValue = 0;
            if (m_command.CmdGetParameter(param.No, out iNewValue) == false) return false;

            param.ModifyValue(iNewValue);

            // Events and side effects happen only when the value really changed.
            if (iPrevValue != iNewValue)
            {
                if (bRaiseEvent == true)
                {
                    if (ParameterChanged != null)
                    {
                        ParameterChanged(this, new ParameterEventArgs() { Target = TargetID, ParamNo = param.No });
                    }

                    // Once IO maps are loaded, a change to a parameter tied to IO signals
                    // re-reads, with events, the assign map of every input and output pin named in
                    // RelatedIO. Those reads may call GetParameter again for a pin's related
                    // parameter, which stops once the value no longer changes.
                    if (m_bIOAssignMapLoaded == true && param.RelatedIO.Count > 0)
                    {
                        foreach (string sigvalue in param.RelatedIO)
                        {
                            foreach (IOPINS pin in m_lstInputPins)
                            {
                                if (pin.Name.Equals(sigvalue))
                                {
                                    GetInputAssignMap(pin, true);
                                }
                            }
                            foreach (IOPINS pin in m_lstOutputPins)
                            {
                                if (pin.Name.Equals(sigvalue))
                                {
                                    GetOutputAssignMap(pin, true);
                                }
                            }
                        }
                    }
                }

                // A change to PULSEPERREVOLUTION updates the resolution by the same rule as
                // LoadParametersWork, whether or not events were requested.
                if (param.ID.Equals("PULSEPERREVOLUTION"))
                {
                    uint res; string s = param.GetComment();
                    if (s != null && s.Length > 0 && uint.TryParse(s, out res) && res > 0) m_uMotorResolution = res;
                    else if (param.Value > 0) m_uMotorResolution = (uint)param.Value;
                }
            }
            return true;
        }

        /// <summary>Save All Parameters to ROM</summary>
        /// <returns>TRUE, if it succeeds otherwise FALSE;</returns>
        public bool SaveAllParameters()
        {
            // Virtual devices report false without sending anything.
            if (!m_command.IsVirtual)
                return m_command.CmdSaveAllParameters();
            else return false;
        }

        #endregion

        #region Motion Status
        /// <summary>
        /// Maps each of the 12 values of the extended status reply to its m_StatusValues slot;
        /// filled by LoadDeviceDescription.
        /// </summary>
        private byte[] abStatusExType = new byte[12];

        /// <summary>
        /// Axis status names indexed by position, built by InitAxisStatusDesc; null until a Motions
        /// view is loaded.
        /// </summary>
        private string[] m_lstAxisStatusName = null;
        /// <summary>
        /// Position status items built by InitPositionStatusDesc. It is null before that runs, and
        /// PositionStatuses dereferences it.
        /// </summary>
        private List<POSITIONSTATUS> m_lstPositionStatus;

        /// <summary>
        /// Status values indexed by POSTATUSTYPE and, in the extended branch, by the slot numbers
        /// in abStatusExType; 49 entries.
        /// </summary>
        private int[] m_StatusValues = new int[49];
        private int m_nCMDPOS = 0;
        private int m_nACTPOS = 0;
        private int m_nPOSERR = 0;
        private int m_nACTVEL = 0; // pulses/sec
        private float m_fACTVEL_RPM = 0.0f; // rotates per minutes
        /// <summary>
        /// Starts at 0xFFFF, the largest ushort, until the first status read stores an item number.
        /// </summary>
        private UInt16 m_uCurrentPTITEMNO = 0xFFFF;
        private int m_nAlarmType = 0;
        private uint m_uAxisStatus = 0x00000000;
        /// <summary>
        /// InputVoltage divides this by 10, so a stored 245 reads as 24.5 V.
        /// </summary>
        private UInt16 m_nInputVoltage = 0;

        /// <summary>
        /// Jogging is set by a successful MoveVelocity and cleared by MoveStop or EmergencyStop.
        /// Stopping is set by those stops, cleared by DoRepeatMotion at its start, and checked by
        /// the repeat loop and its delay.
        /// </summary>
        private bool m_bJogging = false;
        private bool m_bStopping = false;

        public bool InitAxisStatusDesc(XmlNode viewnode)
        {
            // Builds exactly 32 names, where position i takes the Name child of the i-th
            // AxisStatusName node. Missing nodes or missing Name children leave empty strings, and
            // nodes beyond the 32nd are ignored.
            XmlNodeList statusNameNodes = viewnode.SelectNodes("AxisStatus/AxisStatusNames/AxisStatusName");
            m_lstAxisStatusName = null;
            m_lstAxisStatusName = new string[32];
            for (int i = 0; i < 32; i++)
            {
                m_lstAxisStatusName[i] = string.Empty;
                if (i < statusNameNodes.Count)
                {
                    XmlNode nameNode = statusNameNodes[i].SelectSingleNode("Name");
                    if (nameNode != null) m_lstAxisStatusName[i] = nameNode.InnerText;
                }
            }

            return true;
        }

        public bool InitPositionStatusDesc(XmlNode viewnode)
        {
            XmlNodeList statusitemnodes = viewnode.SelectNodes("PositionStatus/PositionStatusItem");
            m_lstPositionStatus = new List<POSITIONSTATUS>();
            foreach (XmlNode itemnode in statusitemnodes)
            {
                POSITIONSTATUS item = POSITIONSTATUS.GetItem(itemnode);
                if (item == null) continue;
                // Items with type below 9 or from 100 up are kept for every request, while types 9
                // to 99 are kept only when the extended request is in use. For example, type 12 is
                // dropped under the classic request.
                if (m_StatusUpdateFunc == STATUS_UPDATE_FUNC.STATUSUPDATE_GETALLSTATUS_EX || item.type < 9 || item.type >= 100)
                    m_lstPositionStatus.Add(item);
            }
            return true;
        }

        #region Common Status

        /// <summary>Get Axis Status Names</summary>
        public string[] AxisStatusNames { get { return m_lstAxisStatusName; } }

        /// <summary>Get All Status values with index of POSTATUSTYPE</summary>
        public IList<POSITIONSTATUS> PositionStatuses { get { return m_lstPositionStatus.AsReadOnly(); } }

        /// <summary>Get All Status values with index of POSTATUSTYPE</summary>
        public int[] PositionValues { get { return m_StatusValues; } }

        /// <summary>Get Command Position</summary>
        public int CommandPos { get { return m_nCMDPOS; } }
        /// <summary>Get Actual Position</summary>
        public int ActualPos { get { return m_nACTPOS; } }
        /// <summary>Get Actual Velocity</summary>
        public int ActualVel { get { return m_nACTVEL; } }
        /// <summary>Get Actual Velocity(RPM)</summary>
        public float ActualVelRPM { get { return m_fACTVEL_RPM; } }
        /// <summary>Get Position Error</summary>
        public int PosError { get { return m_nPOSERR; } }

        /// <summary>Get Alarm Type</summary>
        public int AlarmType { get { return m_nAlarmType; } }

        /// <summary>Get Axis Status</summary>
        public uint AxisStatus { get { return m_uAxisStatus; } }

        /// <summary>Get Input Voltage in Volt</summary>
        public float InputVoltage { get { return ((float)m_nInputVoltage) / 10.0f; } }
        #endregion

        #region Motion Controller Status

        /// <summary>Check whether Motion is reached or not</summary>
        public bool IsMotioning { get { return (m_uAxisStatus & PELDERIA_MASTATUS.MASTATUS_MOVING) == 0 ? false : true; } }

        /// <summary>Check whether Homing is progressing or not</summary>
        public bool IsHoming { get { return (m_uAxisStatus & PELDERIA_MASTATUS.MASTATUS_HOMING) == 0 ? false : true; } }

        /// <summary>Check whether Jog is progressing or not</summary>
        public bool IsJogging { get { return m_bJogging; } }

        /// <summary>Check whether Stopping procedure is progressing or not</summary>
        public bool IsStopping { get { return m_bStopping; } set { m_bStopping = value; } }

        #endregion

        #region Status Utilities

        public bool IsDriveEnabled
        {
            get
            {
                // A servo drive is enabled when the SERVOON bit is set. A step drive is enabled
                // when both bits of the fixed mask are clear, and a NetBase step drive also needs
                // the SERVOON bit set.
                if (IsSERVODrive)
                    return (AxisStatus & PELDERIA_MASTATUS.MASTATUS_SERVOON) == 0 ? false : true;
                else
                {
                    if (m_bNetBaseDrive)
                        return ((AxisStatus & 0x00200001u) == 0 && (AxisStatus & PELDERIA_MASTATUS.MASTATUS_SERVOON) != 0) ? true : false;
                    else
                        return (AxisStatus & 0x00200001u) == 0 ? true : false;
                }
            }
        }

        #endregion

        /// <summary>Get Axis Status</summary>
        /// <param name="axisstatus">(out) axis status</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool GetAxisStatus(out uint axisstatus)
        {
            // The out value is stored as the axis status whether or not the request succeeded.
            bool bResult = m_command.CmdGetAxisStatus(out axisstatus);
            m_uAxisStatus = axisstatus;
            return bResult;
        }

        /// <summary>Clear Position</summary>
        public bool ClearPosition()
        {
            return m_command.CmdClearPosition();
        }

        /// <summary>Set Drive Enable and Disable</summary>
        /// <param name="bEnable">TRUE means enable, FALSE means disable</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool DriveEnable(bool bEnable)
        {
            bool bResult;
            // Servo and NetBase drives use the servo enable command. Plain step drives send the
            // step alarm-reset command with the inverted flag: enable true sends false, and
            // disable sends true.
            if (IsSERVODrive || IsNetBaseDrive)
            {
                bResult = m_command.CmdServoEnable(bEnable);
            }
            else
            {
                bResult = m_command.CmdStepAlarmReset(!bEnable);
            }
            return bResult;
        }

        /// <summary>Drive Alarm Reset</summary>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool DriveAlarmReset()
        {
            bool bResult;
            if (IsSERVODrive || IsNetBaseDrive)
            {
                bResult = m_command.CmdServoAlarmReset();
            }
            else
            {
                // Step drives get a true-then-false pair of alarm-reset commands, and the returned
                // result is that of the second.
                bResult = m_command.CmdStepAlarmReset(true);
                bResult = m_command.CmdStepAlarmReset(false);
            }
            return bResult;
        }

        /// <summary>Request Move stop</summary>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool MoveStop()
        {
            bool bResult = m_command.CmdMoveStop();
            if (bResult == true) // occur some delay, application do not send next command for realtime-response.
            {
                // The flags change only after the device accepted the stop. IsStopping lets
                // DoRepeatMotion and its Delay loop end early.
                m_bJogging = false;
                m_bStopping = true;
            }
            return bResult;
        }

        /// <summary>Request Emergency Stop</summary>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool EmergencyStop()
        {
            bool bResult = m_command.CmdEmergencyStop();
            if (bResult == true) // occur some delay, application do not send next command for realtime-response.
            {
                m_bJogging = false;
                m_bStopping = true;
            }
            return bResult;
        }

        /// <summary>Motion Single-Axis Absolute Position moving</summary>
        /// <param name="lAbsPos">Position value</param>
        /// <param name="lVelocity">Velocity value</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool MoveSingleAxisAbsPos(int lAbsPos, uint lVelocity)
        {
            // Passes true as the third argument, while DoRepeatMotion calls the same transport
            // method with false.
            bool bResult = m_command.CmdMoveSingleAxisAbsPos(lAbsPos, lVelocity, true);
            return bResult;
        }

        /// <summary>Motion Single-Axis Incremet Position moving</summary>
        /// <param name="lIncPos">Position value</param>
        /// <param name="lVelocity">Velocity value</param>
        /// <returns>
        /// TRUE, if it succeeds otherwise FALSE;
        /// </returns>
        public bool MoveSingleAxisIncPos(int lIncPos, uint lVelocity)
        {
            bool bResult = m_command.CmdMoveSingleAxisIncPos(lIncPos, lVelocity);
            return bResult;
        }

        /// <summary>Motion Single-Axis Velocity Move</summary>
        public bool MoveVelocity(uint lVelocity, int iDir)
        {
            bool bResult = m_command.CmdMoveVelocity(lVelocity, iDir);
            // Only a velocity move sets the jogging flag, and IsBusy reports it until a stop
            // clears it.
            if (bResult == true) m_bJogging = true;
            return bResult;
        }

        /// <summary>Motion ToLimit Move, continuous moving until receiving a limit signal</summary>
        public bool MoveToLimit(uint lSpeed, int iLimitDir)
        {
            return m_command.CmdMoveToLimit(lSpeed, iLimitDir);
        }

        /// <summary>Motion Move to Original Position with single axis</summary>
        public bool MoveOriginSingleAxis()
        {
            return m_command.CmdMoveOriginSingleAxis();
        }

        #endregion

        #region Motion Alarm Logs
        /// <summary>
        /// Alarm code to text, taken from the AlarmLogs view of the description and rebuilt on each
        /// InitAlarmLogsDesc.
        /// </summary>
        private Dictionary<byte, string> dictAlarmCode = new Dictionary<byte, string>();
        /// <summary>
        /// Codes read by LoadAlarmLogs. The list object is replaced by the transport's out
        /// argument.
        /// </summary>
        private List<byte> m_AlarmLogs = new List<byte>();

        /// <summary>Initialization Alarm Logs</summary>
        private bool InitAlarmLogsDesc(XmlNode viewnode)
        {
            dictAlarmCode.Clear();

            byte alarmcode;
            foreach (XmlNode item in viewnode.SelectNodes("AlarmCode"))
            {
                // Each AlarmCode node needs a code attribute, which is read without a null check.
                // Values that are not a byte (0 to 255) are skipped, and a code that appears twice
                // makes Dictionary.Add throw.
                if (!byte.TryParse(item.Attributes["code"].Value, out alarmcode)) continue;
                dictAlarmCode.Add(alarmcode, item.InnerText);
            }

            return true;
        }

        /// <summary>Get Alarm Description</summary>
        /// <param name="alarmcode">Alarm Code</param>
        /// <returns>
        /// String value of description.
        /// </returns>
        public string GetAlarmDescription(byte alarmcode)
        {
            string sDesc;
            // Unknown codes give null rather than an empty string.
            if (dictAlarmCode.TryGetValue(alarmcode, out sDesc)) return sDesc;
            return null;
        }

        /// <summary>Get All Alarm Logs</summary>
        public IList<byte> AlarmLogs { get { return m_AlarmLogs.AsReadOnly(); } }

        /// <summary>Read Alarm Logs on Device</summary>
        public bool LoadAlarmLogs()
        {
            // The list reference is swapped for whatever the transport writes to the out argument,
            // so AlarmLogs wrappers taken earlier still show the old list.
            return m_command.CmdGetAlarmLogs(out m_AlarmLogs);
        }

        /// <summary>Reset Alarm Logs on Device</summary>
        public bool ResetAlarmLogs()
        {
            // The local list is cleared before the device command, so it is empty even if the
            // reset fails.
            m_AlarmLogs.Clear();
            return m_command.CmdResetAlarmLogs();
        }

        /// <summary>Get Alarm Log count</summary>
        public uint AlarmLogCount { get { return (uint)m_AlarmLogs.Count; } }
        #endregion

        #region Motion Input/Output
        /// <summary>
        /// The input word is 64 bits to hold version 8 replies; the output word stays 32 bits.
        /// </summary>
        private ulong m_uINPUT;
        private uint m_uOUTPUT;
        /// <summary>
        /// Logic lists come from IOMonitor and pin lists from IOSetting. Pins refer to logics
        /// through AssignedLogic, and the assign-map code reads each logic's pinSelected to find
        /// the pin holding it.
        /// </summary>
        private List<IOLOGICS> m_lstInputLogics = new List<IOLOGICS>();
        private List<IOLOGICS> m_lstOutputLogics = new List<IOLOGICS>();
        private List<IOPINS> m_lstInputPins = new List<IOPINS>();
        private List<IOPINS> m_lstOutputPins = new List<IOPINS>();

        /// <summary>Initialization Input/Output Logic information</summary>
        public bool InitIOLogicDesc(XmlNode viewnode)
        {
            XmlNodeList nodes_il = viewnode.SelectNodes("InputLogic/logicname");
            // A section with no nodes leaves the earlier list untouched; otherwise the list is
            // rebuilt in document order.
            if (nodes_il.Count > 0)
            {
                m_lstInputLogics.Clear();
                foreach (XmlNode node in nodes_il)
                {
                    IOLOGICS logic = new IOLOGICS(node);
                    m_lstInputLogics.Add(logic);
                }
            }

            XmlNodeList nodes_ol = viewnode.SelectNodes("OutputLogic/logicname");
            if (nodes_ol.Count > 0)
            {
                m_lstOutputLogics.Clear();
                foreach (XmlNode node in nodes_ol)
                {
                    IOLOGICS logic = new IOLOGICS(node);
                    m_lstOutputLogics.Add(logic);
                }
            }
            return true;
        }

        /// <summary>Initialization Input/Output Pin information</summary>
        public bool InitIOPinDesc(XmlNode viewnode)
        {
            // Pins are rebuilt only when the section has nodes. For each pin, a non-empty fixed
            // logic name is resolved against the logic list and a related parameter name against
            // the parameter list, so both lists must be filled first.
            XmlNodeList nodes_ip = viewnode.SelectNodes("InputPin/pinname");
            bool bIsFixed = false;
            IOLOGICS pinLogic = null;
            // -1 means no related parameter. It is cast to uint for Init, but the flag passed
            // alongside is then false.
            int relatedparam = -1;
            if (nodes_ip.Count > 0)
            {
                m_lstInputPins.Clear();
                foreach (XmlNode node in nodes_ip)
                {
                    IOPINS pin = new IOPINS(node);
                    m_lstInputPins.Add(pin);

                    bIsFixed = false;
                    pinLogic = null;
                    relatedparam = -1;

                    if (pin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in m_lstInputLogics)
                        {
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                bIsFixed = true;
                                pinLogic = logic;
                                break;
                            }
                        }
                    }
                    if (pin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null) relatedparam = (int)param.No;
                    }
                    pin.Init(bIsFixed, pinLogic, (relatedparam >= 0) ? true : false, (uint)relatedparam);
                }
            }

            XmlNodeList nodes_op = viewnode.SelectNodes("OutputPin/pinname");
            if (nodes_op.Count > 0)
            {
                m_lstOutputPins.Clear();
                foreach (XmlNode node in nodes_op)
                {
                    IOPINS pin = new IOPINS(node);
                    m_lstOutputPins.Add(pin);

                    bIsFixed = false;
                    pinLogic = null;
                    relatedparam = -1;

                    if (pin.FixedLogicName.Length > 0)
                    {
                        foreach (IOLOGICS logic in m_lstOutputLogics)
                        {
                            if (logic.name.Equals(pin.FixedLogicName))
                            {
                                bIsFixed = true;
                                pinLogic = logic;
                                break;
                            }
                        }
                    }
                    if (pin.RelatedParam.Length > 0)
                    {
                        PARAMETER param = FindParameter(pin.RelatedParam);
                        if (param != null) relatedparam = (int)param.No;
                    }
                    pin.Init(bIsFixed, pinLogic, (relatedparam >= 0) ? true : false, (uint)relatedparam);
                }
            }

            return true;
        }

        /// <summary>Get Bit status of Input Signal</summary>
        public bool GetIOInputBitStatus(uint inputno)
        {
            // Bit n of the input word, but only for n below the number of input logics. For
            // example, inputno 5 with an input word of 0x20 is true, and any n at or past the
            // logic count is false.
            return (inputno < InputLogics.Count && ((m_uINPUT >> (int)inputno) & 1) != 0);
        }

        /// <summary>Get Bit status of Output Signal</summary>
        public bool GetIOOutputBitStatus(uint outputno)
        {
            // Same as the input check, bounded by the output logic count and reading the 32-bit
            // output word.
            return (outputno < OutputLogics.Count && ((m_uOUTPUT >> (int)outputno) & 1) != 0);
        }

        /// <summary>Get Input Logic List</summary>
        public IList<IOLOGICS> InputLogics { get { return m_lstInputLogics.AsReadOnly(); } }
        /// <summary>Get Output Logic List</summary>
        public IList<IOLOGICS> OutputLogics { get { return m_lstOutputLogics.AsReadOnly(); } }

        /// <summary>Send CmdSetIOInput packet</summary>
        public bool SetInput(uint inputno, bool bSet)
        {
            // The number is checked against the logic count, not the pin count, and is sent as a
            // byte.
            if (inputno >= m_lstInputLogics.Count)
            {
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", inputno, m_lstInputLogics.Count);
                return false;
            }
            if (m_command.CmdSetIOInput((byte)inputno, bSet) == false) return false;
            return true;
        }

        /// <summary>Send CmdSetIOOutput packet</summary>
        public bool SetOutput(uint outputno, bool bSet)
        {
            if (outputno >= m_lstOutputLogics.Count)
            {
                // Output counterpart of SetInput, bounded by the output logic count.
                logger.Fatal("SetInput : Wrong Logic Number. Logic No={0}, Current Logic Count={1}", outputno, m_lstOutputLogics.Count);
                return false;
            }
            if (m_command.CmdSetIOOutput((byte)outputno, bSet) == false) return false;
            return true;
        }
        #endregion

        #region Motion IO Setting
        /// <summary>Get Input Pins</summary>
        public IList<IOPINS> InputPins { get { return m_lstInputPins.AsReadOnly(); } }
        /// <summary>Get Output Pins</summary>
        public IList<IOPINS> OutputPins { get { return m_lstOutputPins.AsReadOnly(); } }

        /// <summary>IO Assign Map Changed Event. It can be occurred when you call the SetInputAssignMap GetInputAssignMap SetOutputAssignMap GetOutputAssignMap function.</summary>
        public event EventHandler<IOAssignMapEventArgs> IOAssignChanged;

        /// <summary>
        /// Set by the assign-map load work methods. GetParameter refreshes related pins only while
        /// it is true.
        /// </summary>
        private bool m_bIOAssignMapLoaded = false;
        /// <summary>Check wheter IO Assign MapValue Successfully loaded from this device</summary>
        public bool IOAssignMapLoaded { get { return m_bIOAssignMapLoaded; } set { m_bIOAssignMapLoaded = value; } }

        /// <summary>Load All IO Assign Values in device (for BackgroundWork)</summary>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        /// <remarks>
        /// It works to load all IO Assigned map from the device. and if the related Logic was changed, it will be occurred the IOAssignChanged event.
        /// </remarks>
        public void LoadIOAssignMapsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadIOAssignMap started.");
            BackgroundWorker worker = sender as BackgroundWorker;
            m_bIOAssignMapLoaded = false;
            bool bResult = true;
            int nCurrentGridRow = 0;
            // Inputs and then outputs share one progress scale; for example, 12 inputs and 8
            // outputs report in steps of 5 percent.
            int nTotalCount = m_lstInputPins.Count + m_lstOutputPins.Count;

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    logger.Fatal("LoadIOAssignMap cancelled.");
                    e.Cancel = true;
                    bResult = false;
                    break;
                }
                // Pins are read without raising events, so only the local pin state changes during
                // a full load.
                if (GetInputAssignMap(pin, false) == false)
                {
                    logger.Fatal("LoadIOAssignMap failed");
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }
                if (GetOutputAssignMap(pin, false) == false)
                {
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            // A break in the input loop does not skip the output loop. bResult stays false once
            // set, so the flag still reports failure.
            m_bIOAssignMapLoaded = bResult;
            if (e != null) e.Result = bResult;

            logger.Debug("LoadIOAssignMap complete.");
        }

        /// <summary>Set All IO Assign Values to Default value. (for BackgroundWork)</summary>
        /// <remarks>
        /// The default value of IO Assigned Map read from Model Description file. (opened and loaded at the File-Open time)
        /// </remarks>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void SetIOAssignMapToDefaultWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstInputPins.Count + m_lstOutputPins.Count;

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                // Fixed pins keep their logic and only get level false; other pins are cleared to
                // no logic. Each pin is then read back so the local state matches the device.
                if (pin.IsFixed == true)
                {
                    if (SetInputAssignMap(pin.No, false) == false)
                    {
                        bResult = false;
                        break;
                    }
                }
                else if (SetInputAssignMap(pin.No, true, 0, false) == false)
                {
                    bResult = false;
                    break;
                }
                if (GetInputAssignMap(pin, false) == false)
                {
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (pin.IsFixed == true)
                {
                    if (SetOutputAssignMap(pin.No, false) == false)
                    {
                        bResult = false;
                        break;
                    }
                }
                else if (SetOutputAssignMap(pin.No, true, 0, false) == false)
                {
                    bResult = false;
                    break;
                }
                if (GetOutputAssignMap(pin, false) == false)
                {
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            // This method does not change IOAssignMapLoaded.
            if (e != null) e.Result = bResult;
        }

        /// <summary>Load All IO Assign Values in device from ROM (for BackgroundWork)</summary>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void LoadIOAssignMapsFromROMWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            m_bIOAssignMapLoaded = false;

            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstInputPins.Count + m_lstOutputPins.Count;

            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                // Same walk as LoadIOAssignMapsWork but with events raised, so views and related
                // parameters follow every pin whose assignment differs from the local copy.
                if (GetInputAssignMap(pin, true) == false)
                {
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    bResult = false;
                    break;
                }

                if (GetOutputAssignMap(pin, true) == false)
                {
                    bResult = false;
                    break;
                }

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            m_bIOAssignMapLoaded = bResult;
            if (e != null) e.Result = bResult;
        }

        /// <summary>Find Input Pin Informations and Get Input Assign-Map Values from device</summary>
        public bool GetInputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null) return false;

            bool bSelectNone = false;
            byte iLogicNo = 0;
            byte iLevel = 0;
            // Reads the device's assignment for this pin: whether it has no logic, the logic
            // number and the level.
            if (m_command.CmdGetInputAssignMap(pin.No, out bSelectNone, out iLogicNo, out iLevel) == false) return false;

            // Nothing changes when the device agrees with the local state. An assigned pin must
            // carry the same logic number, that logic must name this pin as its selected pin, and
            // the levels must match. An unassigned pin must also be unassigned on the device.
            if (pin.Assigned == true)
            {
                if (bSelectNone == false && pin.AssignedLogic != null && pin.AssignedLogic.iNo == iLogicNo &&
                    pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No &&
                    pin.AssignedLogic.pinSelected.Level == (iLevel != 0 ? true : false)) return true;
            }
            else
            {
                if (bSelectNone == true) return true;
            }

            // Otherwise the pin is cleared first. When events are on, the change is announced with
            // the previous logic number, or 0 if there was none.
            byte iPrevLogicNo = (pin.Assigned == true) ? pin.AssignedLogic.iNo : (byte)0;

            pin.Assign(null);
            pin.Level = false;
            if (bRaiseEvent == true && IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iPrevLogicNo });

            if (bSelectNone == false)
            {
                IOLOGICS logic = null;
                // A fixed pin is matched to its logic by name, ignoring the number the device
                // reported; other pins are matched by logic number.
                if (pin.IsFixed == true)
                {
                    foreach (IOLOGICS l in m_lstInputLogics)
                    {
                        if (l.name.Equals(pin.FixedLogicName)) { logic = l; break; }
                    }
                }
                else
                {
                    foreach (IOLOGICS l in m_lstInputLogics)
                    {
                        if (l.iNo == iLogicNo) { logic = l; break; }
                    }
                }
                // An unknown logic leaves the pin unassigned and marks its logic mask invalid,
                // which makes the next set call skip its no-change shortcut. The method still
                // returns true.
                if (logic == null)
                {
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", iLogicNo);
                }
                else
                {
                    pin.Assign(logic);
                    pin.Level = (iLevel != 0) ? true : false;
                    // With events on, the new logic is announced and a related parameter is
                    // re-read with events.
                    if (bRaiseEvent == true)
                    {
                        if (IOAssignChanged != null)
                            IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = logic.iNo });
                        if (pin.IsParamRelated == true)
                        {
                            PARAMETER param = FindParameter(pin.RelatedParam);
                            if (param != null) GetParameter(param, true);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>Send SetInputAssignMap packet to device for using with logic</summary>
        public bool SetInputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel) // use logic
        {
            // iPinNo is used as an index into the input pin list, while pin.No is what goes to the
            // device.
            if (iPinNo >= m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstInputPins.Count);
                return false;
            }

            IOPINS pin = m_lstInputPins[iPinNo];

            // No-change shortcut, used only while the pin's logic mask is valid. Clearing an
            // unassigned pin, or assigning the same logic and level, returns true with no traffic.
            if (pin.IsLogicMaskValid == true)
            {
                if (bSelectNone == true && pin.Assigned == false) return true;
                if (bSelectNone == false && pin.Assigned == true && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel) return true;
            }
            // Fixed pins cannot change logic through this overload; the level-only overload
            // handles them.
            if (pin.IsFixed == true)
            {
                logger.Fatal("SetInputAssignMap : Impossible to change the Logic of fixed Pin. Pin No={0}, {1}", pin.No, pin.Name);
                return false;
            }

            if (bSelectNone == false)
            {
                IOLOGICS logic = null;
                foreach (IOLOGICS l in m_lstInputLogics)
                {
                    if (l.iNo == iLogicNo) { logic = l; break; }
                }
                if (logic == null)
                {
                    logger.Fatal("SetInputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }
                if (logic.pinSelected != null) // Already other pin has this logic.
                {
                    // A logic belongs to one pin at a time. The other pin is first cleared through
                    // a recursive clear call, which does not recurse further, and a failure there
                    // aborts the assignment.
                    byte oriPinNo = logic.pinSelected.No;
                    logger.Debug("SetInputAssignMap : Clearing the setting of Pin {0}.", oriPinNo);
                    if (SetInputAssignMap(oriPinNo, true, 0, false) == false) return false;
                }

                // Local state changes only after the device accepted the write.
                if (m_command.CmdSetInputAssignMap(pin.No, false, logic.iNo, (byte)(bLevel == true ? 1 : 0)) == false) return false;
                pin.Assign(logic);
                pin.Level = bLevel;
            }
            else // Clear this input Assign Map
            {
                // On a clear, the event reports the logic the pin held before, or 0 if none.
                iLogicNo = (pin.Assigned == true) ? pin.AssignedLogic.iNo : (byte)0;
                if (m_command.CmdSetInputAssignMap(pin.No, true, 0, 0) == false) return false;
                pin.Assign(null);
                pin.Level = bLevel;
            }
            // The event fires for both assignment and clearing, but a related parameter is re-read
            // only after an assignment.
            if (IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iLogicNo });
            if (bSelectNone == false && pin.IsParamRelated == true)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null) GetParameter(param, true);
            }
            return true;
        }

        /// <summary>Send SetInputLevel packet to device for using without logic</summary>
        public bool SetInputAssignMap(byte iPinNo, bool bLevel) // not use logic
        {
            if (iPinNo >= m_lstInputPins.Count)
            {
                logger.Fatal("SetInputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstInputPins.Count);
                return false;
            }

            IOPINS pin = m_lstInputPins[iPinNo];
            // Level-only change that keeps whatever logic the pin has: it sends the current logic
            // number, or select-none, with the new level. Fixed pins are changed this way.
            IOLOGICS logic = pin.AssignedLogic;
            if (pin.IsLogicMaskValid == true)
            {
                // Shortcut while the mask is valid: an unassigned pin asked for level false, or an
                // assigned pin already at the requested level. An unassigned pin asked for level
                // true is still written.
                if (logic == null && bLevel == false) return true;
                if (logic != null && pin.Level == bLevel) return true;
            }
            bool bSelectNone = (logic == null) ? true : false;
            byte iLogicNo = ((logic == null) ? 0 : (byte)logic.iNo);

            if (m_command.CmdSetInputAssignMap(pin.No, bSelectNone, iLogicNo, (byte)(bLevel == true ? 1 : 0)) == false) return false;
            pin.Level = bLevel;
            if (IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = false, PinNo = pin.No, LogicNo = iLogicNo });
            // Unlike the logic overload, the related parameter is re-read here even for an
            // unassigned pin.
            if (pin.IsParamRelated == true)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null) GetParameter(param, true);
            }
            return true;
        }

        /// <summary>Find Output Pin Informations and Get Output Assign-Map Values from device</summary>
        public bool GetOutputAssignMap(IOPINS pin, bool bRaiseEvent)
        {
            if (pin == null) return false;

            bool bSelectNone = false;
            byte iLogicNo = 0;
            byte iLevel = 0;
            // Output variant of GetInputAssignMap; the transport also receives the input pin count
            // with each output request.
            if (m_command.CmdGetOutputAssignMap(pin.No, (byte)m_lstInputPins.Count, out bSelectNone, out iLogicNo, out iLevel) == false) return false;

            if (pin.Assigned == true)
            {
                if (bSelectNone == false && pin.AssignedLogic != null && pin.AssignedLogic.iNo == iLogicNo &&
                    pin.AssignedLogic.pinSelected != null && pin.AssignedLogic.pinSelected.No == pin.No &&
                    pin.AssignedLogic.pinSelected.Level == (iLevel != 0 ? true : false)) return true;
            }
            else
            {
                if (bSelectNone == true) return true;
            }

            byte iPrevLogicNo = (pin.Assigned == true) ? pin.AssignedLogic.iNo : (byte)0;

            pin.Assign(null);
            pin.Level = false;
            if (bRaiseEvent == true && IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iPrevLogicNo });

            if (bSelectNone == false)
            {
                IOLOGICS logic = null;
                // Fixed output pins match their logic by name and other pins by the reported
                // number, as for inputs.
                if (pin.IsFixed == true)
                {
                    foreach (IOLOGICS l in m_lstOutputLogics)
                    {
                        if (l.name.Equals(pin.FixedLogicName)) { logic = l; break; }
                    }
                }
                else
                {
                    foreach (IOLOGICS l in m_lstOutputLogics)
                    {
                        if (l.iNo == iLogicNo) { logic = l; break; }
                    }
                }
                if (logic == null)
                {
                    // As for inputs, an unknown logic invalidates the pin's mask and the method
                    // still returns true.
                    pin.LogicMaskInvalid();
                    logger.Fatal("Wrong logic no. ({0})", iLogicNo);
                }
                else
                {
                    pin.Assign(logic);
                    pin.Level = (iLevel != 0) ? true : false;
                    if (bRaiseEvent == true)
                    {
                        if (IOAssignChanged != null)
                            IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = logic.iNo });
                        if (pin.IsParamRelated == true)
                        {
                            PARAMETER param = FindParameter(pin.RelatedParam);
                            if (param != null) GetParameter(param, true);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>Send SetOutputAssignMap packet to device for using with logic</summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bSelectNone, byte iLogicNo, bool bLevel) // use logic
        {
            // Output counterpart of the logic overload of SetInputAssignMap, with the same bounds
            // check, shortcut, fixed-pin refusal and one-pin-per-logic clearing.
            if (iPinNo >= m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = m_lstOutputPins[iPinNo];

            if (pin.IsLogicMaskValid == true)
            {
                if (bSelectNone == true && pin.Assigned == false) return true;
                if (bSelectNone == false && pin.Assigned == true && pin.AssignedLogic.iNo == iLogicNo && pin.Level == bLevel) return true;
            }
            if (pin.IsFixed == true)
            {
                logger.Fatal("SetOutputAssignMap : Impossible to change the Logic of fixed Pin. Pin No={0}, {1}", pin.No, pin.Name);
                return false;
            }

            if (bSelectNone == false)
            {
                IOLOGICS logic = null;
                foreach (IOLOGICS l in m_lstOutputLogics)
                {
                    if (l.iNo == iLogicNo) { logic = l; break; }
                }
                if (logic == null)
                {
                    logger.Fatal("SetOutputAssignMap : Failed to find the Logic with same Logic Number. Pin No={0}, Logic No={1}", pin.No, iLogicNo);
                    return false;
                }
                if (logic.pinSelected != null) // Already other pin has this logic.
                {
                    byte oriPinNo = logic.pinSelected.No;
                    logger.Debug("SetOutputAssignMap : Clearing the setting of Pin {0}.", oriPinNo);
                    if (SetOutputAssignMap(oriPinNo, true, 0, false) == false) return false;
                }

                // Output requests carry the input pin count in addition to the pin number.
                if (m_command.CmdSetOutputAssignMap(pin.No, (byte)m_lstInputPins.Count, false, logic.iNo, (byte)(bLevel == true ? 1 : 0)) == false) return false;
                pin.Assign(logic);
                pin.Level = bLevel;
            }
            else // Clear this output Assign Map
            {
                iLogicNo = (pin.Assigned == true) ? pin.AssignedLogic.iNo : (byte)0;
                if (m_command.CmdSetOutputAssignMap(pin.No, (byte)m_lstInputPins.Count, true, 0, 0) == false) return false;
                pin.Assign(null);
                pin.Level = bLevel;
            }
            if (IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iLogicNo });
            if (bSelectNone == false && pin.IsParamRelated == true)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null) GetParameter(param, true);
            }
            return true;
        }

        /// <summary>Send SetOutputLevel packet to device for using without logic</summary>
        public bool SetOutputAssignMap(byte iPinNo, bool bLevel) // not use logic
        {
            if (iPinNo >= m_lstOutputPins.Count)
            {
                logger.Fatal("SetOutputAssignMap : Wrong Pin Number. Pin No={0}, Current Pin Count={1}", iPinNo, m_lstOutputPins.Count);
                return false;
            }

            IOPINS pin = m_lstOutputPins[iPinNo];
            // Level-only output change, mirroring the input overload, including the related
            // parameter re-read.
            IOLOGICS logic = pin.AssignedLogic;
            if (pin.IsLogicMaskValid == true)
            {
                if (logic == null && bLevel == false) return true;
                if (logic != null && pin.Level == bLevel) return true;
            }
            bool bSelectNone = (logic == null) ? true : false;
            byte iLogicNo = ((logic == null) ? 0 : (byte)logic.iNo);

            if (m_command.CmdSetOutputAssignMap(pin.No, (byte)m_lstInputPins.Count, bSelectNone, iLogicNo, (byte)(bLevel == true ? 1 : 0)) == false) return false;
            pin.Level = bLevel;
            if (IOAssignChanged != null)
                IOAssignChanged(this, new IOAssignMapEventArgs() { Target = TargetID, IsOutputPin = true, PinNo = pin.No, LogicNo = iLogicNo });
            if (pin.IsParamRelated == true)
            {
                PARAMETER param = FindParameter(pin.RelatedParam);
                if (param != null) GetParameter(param, true);
            }
            return true;
        }

        /// <summary>Read All IO Assign values from ROM on device</summary>
        public bool ReadIOAssignMapFromROM()
        {
            // Local pin state is not updated here; LoadIOAssignMapsFromROMWork re-reads every pin
            // with events.
            return m_command.CmdIOAssignMapReadROM();
        }

        /// <summary>Save All IO Assign values to ROM</summary>
        public bool SaveIOAssignMapToROM()
        {
            // Issues the same transport command as SaveAllParameters.
            return m_command.CmdSaveAllParameters();
        }
        #endregion

        #region Motion File Transfer - Parameter
        /// <summary>Load parameters from file on background-work-procedure</summary>
        public void LoadParametersFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // e.Argument must be a Motion. Its parameters are first read through
            // LoadParametersWork with no worker or args, then copied into this device by list
            // position, not by parameter number.
            Motion dlgsource = (Motion)e.Argument;

            dlgsource.LoadParametersWork(null, null);

            // Copies only as many entries as the shorter list holds; for example, 100 source and
            // 90 target parameters copy the first 90.
            int nCount = Math.Min(dlgsource.Parameters.Count, m_lstParameters.Count);
            PARAMETER toparam;
            int iValue;
            for (int i = 0; i < nCount; i++)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                toparam = m_lstParameters[i];
                iValue = dlgsource.Parameters[i].Value;
                if (SetParameter(toparam.No, iValue) == false)
                {
                    e.Result = false;
                    return;
                }
                // Progress is computed before counting the current item, so for 4 items it reports
                // 0, 25, 50 and 75.
                if (worker != null && worker.WorkerReportsProgress == true) worker.ReportProgress(100 * i / nCount);
            }
            if (e != null) e.Result = true;
        }

        /// <summary>PARAMETER Save to file</summary>
        public bool SaveParameterstoFile(string sFileName)
        {
            // Writes header info, the parameter count and then one value per parameter keyed by
            // its number. Returns false with a debug log if saving fails.
            NetworkDataFile ndfile = NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, MotorName);
            ndfile.WriteInfo();
            ndfile.nParamCount = m_lstParameters.Count;
            ndfile.WriteParameterInfo();

            foreach (PARAMETER param in m_lstParameters)
            {
                ndfile.SetParameterValue(param.No, param.Value);
            }

            if (ndfile.Save() == false)
            {
                logger.Debug("Failed to save Parameter file.");
                return false;
            }
            return true;
        }
        #endregion

        #region Motion File Transfer - IO
        /// <summary>Load IO assign map from file</summary>
        public void LoadIOAssignMapFromFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            NetworkDataFile ndfile = NetworkTextFile.LoadFile((string)e.Argument);
            bool bSelectNone;
            string sLogicNo, sLevel;
            int iValue;
            byte iLogicNo;
            bool bLevel;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstInputPins.Count + m_lstOutputPins.Count;

            // Nothing is applied when the file cannot be loaded or has no IO map section.
            if (ndfile == null || ndfile.bIOAssignMapExist == false) return;
            foreach (IOPINS pin in m_lstInputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                sLogicNo = "";
                sLevel = "";
                // Pins with no entry in the file are left unchanged but still count toward
                // progress.
                if (ndfile.GetInputAssignMapValue(pin.No, ref sLogicNo, ref sLevel) == true)
                {
                    // Logic numbers in the file start at 1. Empty, unparsable, zero or negative
                    // text means no logic, and N selects logic N-1, so "3" selects logic 2. The
                    // level is true for any non-zero integer.
                    if (sLogicNo.Length <= 0) { bSelectNone = true; iLogicNo = 0; }
                    else if (int.TryParse(sLogicNo, out iValue) == true)
                    {
                        if (iValue <= 0) { bSelectNone = true; iLogicNo = 0; }
                        else { bSelectNone = false; iLogicNo = (byte)(iValue - 1); }
                    }
                    else { bSelectNone = true; iLogicNo = 0; }
                    if (int.TryParse(sLevel, out iValue) == true) bLevel = (iValue != 0) ? true : false;
                    else bLevel = false;

                    // Fixed pins take only the level from the file; their logic stays.
                    if (pin.IsFixed == true)
                    {
                        if (SetInputAssignMap(pin.No, bLevel) == false)
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        if (SetInputAssignMap(pin.No, bSelectNone, iLogicNo, bLevel) == false)
                        {
                            e.Result = false;
                            return;
                        }
                    }
                }
                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            // Output pins follow with the same parsing and the same fixed-pin rule.
            foreach (IOPINS pin in m_lstOutputPins)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                sLogicNo = "";
                sLevel = "";
                if (ndfile.GetOutputAssignMapValue(pin.No, ref sLogicNo, ref sLevel) == true)
                {
                    if (sLogicNo.Length <= 0) { bSelectNone = true; iLogicNo = 0; }
                    else if (int.TryParse(sLogicNo, out iValue) == true)
                    {
                        if (iValue <= 0) { bSelectNone = true; iLogicNo = 0; }
                        else { bSelectNone = false; iLogicNo = (byte)(iValue - 1); }
                    }
                    else { bSelectNone = true; iLogicNo = 0; }
                    if (int.TryParse(sLevel, out iValue) == true) bLevel = (iValue != 0) ? true : false;
                    else bLevel = false;

                    if (pin.IsFixed == true)
                    {
                        if (SetOutputAssignMap(pin.No, bLevel) == false)
                        {
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        if (SetOutputAssignMap(pin.No, bSelectNone, iLogicNo, bLevel) == false)
                        {
                            e.Result = false;
                            return;
                        }
                    }
                }
                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }
            if (e != null) e.Result = true;
        }

        /// <summary>IO AssignMap Save To File</summary>
        public bool SaveIOAssignMapToFile(string sFileName)
        {
            // Writes header info and the IO map info, then every input pin followed by every
            // output pin.
            NetworkDataFile ndfile = NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, MotorName);
            ndfile.WriteInfo();
            ndfile.WriteIOAssignMapInfo();

            foreach (IOPINS pin in m_lstInputPins)
            {
                ndfile.SetInputAssignMapValue(pin);
            }
            foreach (IOPINS pin in m_lstOutputPins)
            {
                ndfile.SetOutputAssignMapValue(pin);
            }

            if (ndfile.Save() == false)
            {
                logger.Debug("Failed to save IO AssignMap file.");
                return false;
            }
            return true;
        }
        #endregion

        #region Motion File Transfer - PT
        /// <summary>Load PT from Txt file</summary>
        public void LoadPosTableFromTxtFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            NetworkDataFile ndfile = NetworkTextFile.LoadFile((string)e.Argument);
            // A missing file, or one without a position table section, sets false before touching
            // any item.
            if (ndfile == null || ndfile.bPTExist == false)
            {
                logger.Debug("Failed to load PT (text) file.");
                e.Result = false;
                return;
            }
            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                // Each item is cleared, filled from the file by its number, then written to the
                // device and read back through WritePosTableItem. The first failure stops the
                // load, with the items before it already written.
                ptitem.clear();
                if (ndfile.GetPTValue(ptitem.No, ptitem) == false)
                {
                    logger.Debug("Failed to load PT (text) file.");
                    e.Result = false;
                    return;
                }
                if (WritePosTableItem(ptitem.No, ptitem) == false)
                {
                    e.Result = false;
                    return;
                }
                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * ptitem.No / m_lstPTItems.Count);
            }
            if (e != null) e.Result = true;
        }

        /// <summary>Position Table Save To Txt File</summary>
        public bool SavePosTableToTxtFile(string sFileName)
        {
            NetworkDataFile ndfile = NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, MotorName);
            ndfile.WritePositionTableInfo();

            foreach (PTITEM ptitem in m_lstPTItems)
            {
                // Only items whose CmdExisted flag is set go to the file.
                if (ptitem.CmdExisted == true)
                    ndfile.SetPTValue(ptitem.No, ptitem);
            }

            if (ndfile.Save() == false)
            {
                logger.Debug("Failed to save PT (text) file.");
                return false;
            }
            return true;
        }

        /// <summary>Load PT from Excel file</summary>
        public void LoadPosTableFromExcelFileWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Same sequence as the text loader, reading through NetworkExcelFile.
            NetworkDataFile ndfile = NetworkExcelFile.LoadFile((string)e.Argument);
            if (ndfile == null || ndfile.bPTExist == false)
            {
                logger.Debug("Failed to load PT (excel) file.");
                e.Result = false;
                return;
            }

            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                ptitem.clear();
                if (ndfile.GetPTValue(ptitem.No, ptitem) == false)
                {
                    logger.Debug("Failed to load PT (excel) file.");
                    e.Result = false;
                    return;
                }
                if (WritePosTableItem(ptitem.No, ptitem) == false)
                {
                    e.Result = false;
                    return;
                }
                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * ptitem.No / m_lstPTItems.Count);
            }
            if (e != null) e.Result = true;
        }

        /// <summary>Position Table Save To Excel File</summary>
        public bool SavePosTableToExcelFile(string sFileName)
        {
            NetworkDataFile ndfile = NetworkExcelFile.CreateFile(sFileName, ProductID, VersionString, MotorName);
            ndfile.WritePositionTableInfo();

            foreach (PTITEM ptitem in m_lstPTItems)
            {
                if (ptitem.CmdExisted == true)
                    ndfile.SetPTValue(ptitem.No, ptitem);
            }

            if (ndfile.Save() == false)
            {
                logger.Debug("Failed to save PT (excel) file.");
                return false;
            }
            return true;
        }
        #endregion

        #region Motion Position Table
        public bool InitPTDesc(XmlNode viewnode)
        {
            XmlNode node = viewnode.SelectSingleNode("PTCount");
            int ptcount = 0;
            // Without a PTCount node the table has no items, and a non-numeric count makes
            // int.Parse throw.
            if (node != null) ptcount = int.Parse(node.InnerText);
            uint ouput_count = 0;
            if (m_lstOutputLogics.Count > 0)
            {
                // Counts the output logics whose name starts with PT OUT, ignoring case under the
                // current culture, and gives each item this as its maximum output-set count. The
                // output logics must already be loaded, which LoadDeviceDescription ensures by
                // reading IOMonitor first.
                foreach (IOLOGICS logic in m_lstOutputLogics)
                {
                    if (logic.name.StartsWith("PT OUT", StringComparison.CurrentCultureIgnoreCase) == true) ouput_count++;
                }
            }
            m_nPTOutput_Count = ouput_count;

            // Items are numbered 0 to count-1, and each carries the table size.
            m_lstPTItems.Clear();

            for (int i = 0; i < ptcount; i++)
            {
                PTITEM ptitem = new PTITEM();
                ptitem.No = (ushort)i;
                ptitem.MAX_PTITEM_COUNT = (uint)ptcount;
                ptitem.MAX_PTOUTSET_COUNT = ouput_count;
                m_lstPTItems.Add(ptitem);
            }

            XmlNodeList cmdnodes = viewnode.SelectNodes("PTCommands/PTCommand");
            // Each PTCommand node becomes a PTCMD appended to the command list exposed by
            // PTCommands.
            foreach (XmlNode node1 in cmdnodes)
                m_lstPTCmds.Add(new PTCMD(node1));

            XmlNodeList columnnodes = viewnode.SelectNodes("PTColumns/PTColumn");
            // Every VIEWINDEX column starts hidden. It becomes visible when a PTColumn node's text
            // equals its PTItemNames entry and that node has no hide attribute equal to "true";
            // when several nodes match, the last one decides.
            foreach (PTITEM.VIEWINDEX index in Enum.GetValues(typeof(PTITEM.VIEWINDEX)))
            {
                m_lstPTColumns[(int)index] = false;
                foreach (XmlNode node1 in columnnodes)
                {
                    if (node1.InnerText.Equals(PTITEM.PTItemNames[(int)index]))
                    {
                        XmlAttribute attr = node1.Attributes["hide"];
                        m_lstPTColumns[(int)index] = (attr == null || attr.Value.Equals("true") == false);
                    }
                }
            }

            return true;
        }

        /// <summary>Get Position Table Command</summary>
        public List<PTCMD> PTCommands { get { return m_lstPTCmds; } }

        /// <summary>Set a column visible with index</summary>
        public bool IsPTColumnVisible(PTITEM.VIEWINDEX index)
        {
            // Indexes outside the column array are reported as hidden.
            if ((int)index >= m_lstPTColumns.Length) return false;
            return m_lstPTColumns[(int)index];
        }

        /// <summary>Get column visible count</summary>
        public int GetPTVisibleColumnCount()
        {
            int count = 0;
            foreach (bool b in m_lstPTColumns)
            {
                if (b == true) count++;
            }
            return count;
        }
        #endregion

        #region Position Table Data
        /// <summary>
        /// Set by LoadPosTableItemsWork to its outcome.
        /// </summary>
        private bool m_bPTItemLoaded = false;
        private List<PTITEM> m_lstPTItems = new List<PTITEM>();
        private UInt32 m_nPTOutput_Count = 0;
        private List<PTCMD> m_lstPTCmds = new List<PTCMD>();
        /// <summary>
        /// One visibility flag per VIEWINDEX name, indexed by the enum's integer value.
        /// </summary>
        private bool[] m_lstPTColumns = new bool[Enum.GetNames(typeof(PTITEM.VIEWINDEX)).Length];

        /// <summary>Post Table Changed Event. It can be occurred when you call the SetPTItem GetPTItem WritePosTableItem or DeletePosTableItem function.</summary>
        public event EventHandler<PTItemEventArgs> PTItemChanged;

        /// <summary>Get Position table items list</summary>
        public IList<PTITEM> PTItems { get { return m_lstPTItems.AsReadOnly(); } }

        /// <summary>Get Count of Output in Post Table</summary>
        public uint PTOUTPUT_COUNT { get { return m_nPTOutput_Count; } }

        /// <summary>Check whether Post Table is running or not</summary>
        public bool IsPTRunning { get { return (!IsVirtual && (m_uAxisStatus & PELDERIA_MASTATUS.MASTATUS_TABLERUN) == 0) ? true : false; } }

        /// <summary>Get Current PT Item Number which is running.</summary>
        public UInt16 CurrentItemNo { get { return m_uCurrentPTITEMNO; } }

        /// <summary>
        /// PosTableRunSingleItem sets the next-move flag on success, and PTSingleNextMove reports
        /// it only while single mode is on.
        /// </summary>
        private bool m_bPTSingleMode = false;
        /// <summary>Enable or Disable Single Mode of Position Table Motion</summary>
        public bool PTSingleMode { get { return m_bPTSingleMode; } set { m_bPTSingleMode = value; } }

        private bool m_bPTSingle_NextMove = false;
        /// <summary>Check to Move with Single Mode sequentially.</summary>
        public bool PTSingleNextMove { get { return m_bPTSingle_NextMove && m_bPTSingleMode; } set { m_bPTSingle_NextMove = value; } }

        /// <summary>Check whether Successfully loaded from this device</summary>
        public bool PTItemLoaded { get { return m_bPTItemLoaded; } set { m_bPTItemLoaded = value; } }

        /// <summary>Load All Positions in device (for BackgroundWork)</summary>
        /// <param name="e">Other out-side parameters between caller procedure and this.</param>
        public void LoadPosTableItemsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("LoadPTItems started.");
            BackgroundWorker worker = sender as BackgroundWorker;
            UInt16 ptitemno = 0;
            m_bPTItemLoaded = false;
            bool bResult = true;
            int nCurrentGridRow = 0;
            int nTotalCount = m_lstPTItems.Count;
            // Refreshes each item's empty flag first and ignores the result. When neither
            // existence query works, every item stays marked non-empty and is read.
            PosTableIsDataExist();

            PTITEM ptitem;
            for (int i = 0; i < m_lstPTItems.Count; i++)
            {
                if (worker != null && worker.CancellationPending == true)
                {
                    logger.Fatal("LoadPTItems cancelled.");
                    e.Cancel = true;
                    bResult = false;
                    break;
                }
                ptitem = m_lstPTItems[i];
                // Only non-empty items are requested from the device, and empty ones are just
                // cleared locally. ptitemno follows the loop index.
                if (ptitem.IsEmpty == false)
                {
                    if (m_command.CmdPosTableReadItem(ptitemno, ref ptitem) == false)
                    {
                        logger.Fatal("LoadPTItems failed");
                        bResult = false;
                        break;
                    }
                }
                else ptitem.clear();
                ptitemno++;

                if (worker != null && worker.WorkerReportsProgress == true)
                    worker.ReportProgress(100 * (++nCurrentGridRow) / nTotalCount);
            }

            m_bPTItemLoaded = bResult;
            if (e != null) e.Result = bResult;

            logger.Debug("LoadPTItems complete.");
        }

        /// <summary>Write position table item in device</summary>
        public bool WritePosTableItem(UInt16 wItemNo, PTITEM ptitem)
        {
            // an item past the table is skipped, as in a paste; a failed write returns false
            bool bResult = wItemNo >= m_lstPTItems.Count;
            // For an item in range, the write is followed by a read-back into the stored list
            // item. PTItemChanged fires only when that read-back succeeds, and its result becomes
            // the return value.
            if (wItemNo < m_lstPTItems.Count && m_command.CmdPosTableWriteItem(wItemNo, ptitem) == true)
            {
                PTITEM item = m_lstPTItems[wItemNo];
                bResult = m_command.CmdPosTableReadItem(wItemNo, ref item);
                if (bResult == true && PTItemChanged != null)
                    PTItemChanged(this, new PTItemEventArgs() { Target = TargetID, PTNo = wItemNo });
            }
            return bResult;
        }

        /// <summary>Read Positon Table from ROM on device</summary>
        public bool ReadPosTableFromROM()
        {
            return m_command.CmdPosTableReadROM();
        }

        /// <summary>Save Position Table to ROM</summary>
        public bool SavePosTableToROM()
        {
            return m_command.CmdPosTableWriteROM();
        }

        /// <summary>Run Position Table Items</summary>
        public bool PosTableRunItems(UInt16 wItemNo)
        {
            return m_command.CmdPosTableRunItem(wItemNo);
        }

        /// <summary>Run Single Item Position Table</summary>
        public bool PosTableRunSingleItem(bool bNextMove, UInt16 wItemNo)
        {
            // When continuing to the next item the item number sent is 0; otherwise wItemNo is
            // sent. A successful request sets the next-move flag.
            bool bResult = m_command.CmdPosTableSingleRunItem(bNextMove, (bNextMove == true ? (ushort)0 : wItemNo));
            if (bResult == true) m_bPTSingle_NextMove = true;
            return bResult;
        }

        /// <summary>Check Data Exist Map of Position Table</summary>
        public bool PosTableIsDataExist()
        {
            bool[] pbExistItemMap;
            int index;
            // Every item is first marked non-empty, so items the maps do not cover are treated as
            // having data.
            foreach (PTITEM ptitem in m_lstPTItems)
                ptitem.IsEmpty = false;

            // The extended query works in blocks of 64 items, where block i covers items i*64 to
            // i*64+63. Block 0 is asked first, then further blocks while i*64 is below the item
            // count; for example, 256 items ask blocks 1, 2 and 3 after block 0. A failed later
            // block returns false with earlier blocks already applied.
            if (m_command.CmdPosTableIsDataExistEx(0, out pbExistItemMap))
            {
                for (int i = 0; i < pbExistItemMap.Length; i++)
                {
                    index = i;
                    if (index < m_lstPTItems.Count) m_lstPTItems[index].IsEmpty = !pbExistItemMap[i];
                }
                for (uint i = 1; i * 64 < m_lstPTItems.Count; i++)
                {
                    if (m_command.CmdPosTableIsDataExistEx(i, out pbExistItemMap) == false) return false;
                    for (int j = 0; j < pbExistItemMap.Length; j++)
                    {
                        index = (int)i * 64 + j;
                        if (index < m_lstPTItems.Count) m_lstPTItems[index].IsEmpty = !pbExistItemMap[j];
                    }
                }
            }
            else if (m_command.CmdPosTableIsDataExist(out pbExistItemMap))
            {
                // Fallback when the extended query fails on block 0: a single map, applied up to
                // the shorter of map and list.
                for (int i = 0; i < Math.Min(pbExistItemMap.Length, m_lstPTItems.Count); i++)
                {
                    m_lstPTItems[i].IsEmpty = !pbExistItemMap[i];
                }
            }
            else
            {
                // Neither query worked: returns false with all items left marked non-empty.
                logger.Debug("CmdPosTableIsDataExist, CmdPosTableIsDataExistEx functions are NOT exist.");
                return false;
            }

            return true;
        }
        #endregion

        #region Motion Repeat
        /// <summary>
        /// Created in the constructor with this Motion as parent; IsBusy reports its IsRepeating.
        /// </summary>
        RepeatMotion m_repeat;

        /// <summary>Get Reat Motion instance</summary>
        public RepeatMotion Repeat { get { return m_repeat; } }

        /// <summary>RepeatMotion class</summary>
        public class RepeatMotion
        {
            Motion m_parent;
            /// <summary>RepeatMotion class constructor</summary>
            /// <param name="parent">Parent Motion reference</param>
            public RepeatMotion(Motion parent) { m_parent = parent; }

            /// <summary>Maximum count of position to moving</summary>
            public const int MAX_POSITION_COUNT = 3;

            /// <summary>
            /// PositionCount is clamped to 3 when set. The default of 2 moves between positions 0
            /// and 1.
            /// </summary>
            private uint m_PosCount = 2;
            /// <summary>Position count to repeat moving</summary>
            public uint PositionCount { get { return m_PosCount; } set { m_PosCount = Math.Min(MAX_POSITION_COUNT, value); } }
            /// <summary>
            /// Default targets are 0, 10000 and 20000; the Positions setter replaces the whole
            /// array.
            /// </summary>
            private int[] m_Pos = new int[MAX_POSITION_COUNT] { 0, 10000, 20000 };
            /// <summary>Position 1 to repeat moving</summary>
            public int Position1 { get { return m_Pos[0]; } set { m_Pos[0] = value; } }
            /// <summary>Position 2 to repeat moving</summary>
            public int Position2 { get { return m_Pos[1]; } set { m_Pos[1] = value; } }
            /// <summary>Position 3 to repeat moving</summary>
            public int Position3 { get { return m_Pos[2]; } set { m_Pos[2] = value; } }
            /// <summary>All Positions to repeat moving</summary>
            public int[] Positions { get { return m_Pos; } set { m_Pos = value; } }
            private uint m_Speed = 10000;
            /// <summary>Motion Speed in Pulse/sec</summary>
            public uint MoveSpeed { get { return m_Speed; } set { m_Speed = value; } }
            private uint m_Delay = 100;
            /// <summary>Delaying time after stop moving and before next start in msec</summary>
            public uint Delaytime { get { return m_Delay; } set { m_Delay = value; } }
            /// <summary>
            /// 0 means repeat until stopped, as the loop condition in DoRepeatMotion shows.
            /// </summary>
            private uint m_Count = 0;
            /// <summary>Count of Repeat (0 means infinite repeating.)</summary>
            public uint RepeatNo { get { return m_Count; } set { m_Count = value; } }
            private bool m_CheckINP = false;
            /// <summary>Check the INP status bit.  (ServoDrive only)</summary>
            public bool CheckingINPStatus
            {
                get
                {
                    // Always false for non-servo drives, whatever was set.
                    if (m_parent.IsSERVODrive == false) return false;
                    return m_CheckINP;
                }
                set { m_CheckINP = value; }
            }

            bool m_bIsRepeating = false;
            /// <summary>Check whether Repeat motion is progressing or not</summary>
            public bool IsRepeating { get { return m_bIsRepeating; } }
            uint m_CurrRepeatNo = 0;
            /// <summary>Get current repeat Number</summary>
            public uint CurrentRepeatNo { get { return m_CurrRepeatNo; } }

            /// <summary>
            /// MaxValue means not started, which CurrentRepeatTime reports as zero.
            /// </summary>
            private DateTime m_StartTime = DateTime.MaxValue;
            /// <summary>Current repeat time</summary>
            public TimeSpan CurrentRepeatTime
            {
                get
                {
                    // Zero while the start time is unset or in the future; otherwise the time
                    // since DoRepeatMotion began.
                    if (m_StartTime >= DateTime.Now) return TimeSpan.Zero;
                    else return DateTime.Now - m_StartTime;
                }
            }

            /// <summary>Work Procedure of Repeat motion</summary>
            public void DoRepeatMotion()
            {
                // Runs the whole repeat on the caller's thread and returns when the count is
                // reached, IsStopping is set, or a move or wait fails.
                logger.Debug("DoRepeatMotion() is started");

                int[] Pos = new int[MAX_POSITION_COUNT];

                // Clears a stop left over from an earlier MoveStop or EmergencyStop so the run can
                // start.
                m_parent.IsStopping = false;
                m_CurrRepeatNo = 0;
                m_StartTime = DateTime.MaxValue;
                m_StartTime = DateTime.Now;
                m_bIsRepeating = true;
                uint nRepeatCount;
                do
                {
                    // Settings are copied at the top of every cycle, so changes made while running
                    // apply from the next cycle.
                    Pos[0] = Position1;
                    Pos[1] = Position2;
                    Pos[2] = Position3;
                    uint nPosCount = PositionCount;
                    uint nSpeed = MoveSpeed;
                    int nDelay = (int)Delaytime;
                    nRepeatCount = RepeatNo;
                    bool bCheckINP = CheckingINPStatus;
                    if (m_parent.IsStopping == true) break;
                    m_CurrRepeatNo++;
                    // The delay before a cycle is skipped on the first one; later cycles get it
                    // after the return to position 0.
                    if (m_CurrRepeatNo > 1 && nDelay > 0) Delay(nDelay);
                    // Visits positions 1 to count-1 in order, waiting for each move and delaying
                    // after it, then returns to position 0. With count 3 the order is Pos[1],
                    // delay, Pos[2], delay, Pos[0]; with count 0 or 1 only Pos[0] is used.
                    for (int i = 1; i < nPosCount; i++)
                    {
                        if (m_parent.IsStopping == true) break;

                        // A refused move, or a wait that fails because the device is virtual or no
                        // longer counted as connected, ends the run at once with IsRepeating
                        // cleared.
                        if (m_parent.Command.CmdMoveSingleAxisAbsPos(Pos[i], nSpeed, false) == false)
                        {
                            m_bIsRepeating = false;
                            logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }
                        if (WaitUntilMoveDone(bCheckINP) == false)
                        {
                            m_bIsRepeating = false;
                            logger.Debug("DoRepeatMotion() was cancelled");
                            return;
                        }

                        if (m_parent.IsStopping == true) break;
                        if (nDelay > 0) Delay(nDelay);
                    }
                    if (m_parent.IsStopping == true) break;

                    if (m_parent.Command.CmdMoveSingleAxisAbsPos(Pos[0], nSpeed, false) == false)
                    {
                        m_bIsRepeating = false;
                        logger.Debug("DoRepeatMotion() was cancelled");
                        return;
                    }
                    if (WaitUntilMoveDone(bCheckINP) == false)
                    {
                        m_bIsRepeating = false;
                        logger.Debug("DoRepeatMotion() was cancelled");
                        return;
                    }
                }
                while (m_CurrRepeatNo < nRepeatCount || nRepeatCount == 0);
                // The loop ends after nRepeatCount cycles, or only by a stop when the count is 0.
                // IsRepeating is cleared on every exit path.
                m_bIsRepeating = false;

                if (m_parent.IsStopping == true)
                {
                    logger.Debug("DoRepeatMotion() was stopped");
                    return;
                }

                logger.Debug("DoRepeatMotion() was ended");
            }

            /// <summary>
            /// Polls until the axis status bits under ui_current equal ui_check. With INP checking
            /// that means moving clear and in-position set; without it, just moving clear. There is
            /// no timeout, and the wait returns false only when ReadStatus does.
            /// </summary>
            private bool WaitUntilMoveDone(bool bCheckINP)
            {
                UInt32 ui_current, ui_check;
                if (bCheckINP == true)
                {
                    ui_current = PELDERIA_MASTATUS.MASTATUS_MOVING | PELDERIA_MASTATUS.MASTATUS_POSINPOS;
                    ui_check = PELDERIA_MASTATUS.MASTATUS_POSINPOS;
                }
                else
                {
                    ui_current = PELDERIA_MASTATUS.MASTATUS_MOVING;
                    ui_check = 0;
                }

                do
                {
                    // Option 1 arms the skip flag in ReadStatus, so the next foreground status
                    // poll returns without a new read.
                    if (m_parent.ReadStatus(1) == false) return false;
                }
                while ((m_parent.AxisStatus & ui_current) != ui_check);
                return true;
            }

            private void Delay(int ms)
            {
                // Spins without sleeping until ms milliseconds have passed or IsStopping is set,
                // rereading the clock on each pass.
                DateTime startTime = DateTime.Now;
                TimeSpan span = new TimeSpan(0, 0, 0, 0, ms);
                DateTime endTime = startTime.Add(span);
                DateTime now = startTime;
                while (endTime >= now)
                {
                    if (m_parent.IsStopping == true) break;
                    now = DateTime.Now;
                }
            }
        }
        #endregion
    }
}
