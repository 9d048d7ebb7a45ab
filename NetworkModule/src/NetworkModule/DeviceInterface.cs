using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Microsoft.Win32;

namespace NetworkModule
{
    /// <summary>
    /// This indicates the type of a device.
    /// </summary>
    public enum DeviceTypes
    {
        /// <summary>
        /// Plain sequential numbers, not bit flags like DEVICETYPE, so All is 4 and not a mask.
        /// </summary>
        None = 0,
        Posiiton = 1,
        Speed = 2,
        IOGate = 3,
        All = 4,
    };

    #region ICommand
    /// <summary>
    /// This provides access interface for command layer of a protocol.
    /// </summary>
    public interface ICommand
    {
        #region Properties

        /// <summary>
        /// Gets a network type which this status provides.
        /// </summary>
        /// <remarks>
        /// 0 presents a TCP/IP protocol, and 1 presents a RS232 protocol.
        /// </remarks>
        int NetworkType { get; }

        /// <summary>
        /// Gets a network name which this status provides.
        /// </summary>
        /// <remarks>
        /// you can get something like 'TCP/IP' or 'COM - 115200' depending on the 'NetworkType' value.
        /// </remarks>
        string NetworkName { get; }

        /// <summary>
        /// Gets a device ID value of a device.
        /// </summary>
        int DeviceID { get; }

        /// <summary>
        /// Gets an array type target ID value of a device.
        /// </summary>
        TARGET_ID TargetID { get; }

        /// <summary>
        /// Gets a string type target ID value of a device.
        /// </summary>
        string TargetIDString { get; }

        /// <summary>
        /// Gets a string type full target ID value of a device.
        /// </summary>
        /// <remarks>
        /// This string value is made of the string type target ID value and the device ID value.
        /// </remarks>
        string TargetIDFullString { get; }


        /// <summary>
        /// 문자열 형태의 짧은 타켓 아이디를 얻을 수 있다.
        /// 단 반드시 Axis 쪽에서 False 이어 있어야 하고, 서버에서 Short 모드를 enable 해야만 한다.
        /// </summary>
         string TargetIDShortString { get; }
        ushort Type { get; }


        int ProtocolVer { get; }

        /// <summary>
        /// Gets a motor name of the device.
        /// </summary>
        string MotorName { get; }

        /// <summary>
        /// Gets a detail motor name of the device.
        /// </summary>
        string MotorNameFull { get; }

        /// <summary>
        /// Gets a version description of the device.
        /// </summary>
        string Version { get; }

        int[] VersionNo { get; }

        uint NetbaseVersion1 { get; }

        uint NetbaseVersion2 { get; }

        int NetbaseVersion { get; }

        /// <summary>
        /// Gets a count of input pin supported.
        /// </summary>
        ushort InputPinCount { get; }

        /// <summary>
        /// Gets a count of output pin supported.
        /// </summary>
        ushort OutputPinCount { get; }

        /// <summary>
        /// Gets a count of speed position table item supported
        /// </summary>
        ushort PTItemCount { get; }

        /// <summary>
        /// Gets a value whether the device is virtual product.
        /// </summary>
        bool IsVirtual { get; }

        bool IsBootloader { get; }

        /// <summary>
        /// Gets a name of the function which is tried to execute and has been failed to execute lastly.
        /// </summary>
        string LastErrorFunction { get; }

        /// <summary>
        /// Gets an error code value of the function which is tried to execute and has been failed to execute lastly.
        /// </summary>
        int LastErrorCode { get; }

        #endregion Properties

        #region Methods
        void Disconnect();

        bool RequestSlaveInfo();
        bool RequestMotorInfo();

        bool RequestNetbaseInfo();

#region Command Functions
        /// <summary>
        /// Does enable or disable the console log function.
        /// </summary>
        /// <param name="bEnable">enable or disable</param>
        void CmdEnableLog(int bEnable);

        /// <summary>
        /// Sets a path of the log file.
        /// </summary>
        /// <param name="lpPath">the log file path</param>
        /// <returns>true if the operation has been succeeded, otherwise false</returns>
        bool CmdSetLogPath(string lpPath);

        /// <summary>
        /// Checks whether the connected slave could be a PELRELIX product.
        /// </summary>
        /// <returns>true if the slave could be a PELRELIX product, otherwise false</returns>
        bool CmdIsSlaveExist();

        /// <summary>
        /// Like the other Cmd methods, success comes back only as a bool; failure details go to
        /// LastErrorFunction and LastErrorCode.
        /// </summary>
        bool CmdGetParameter(uint iParamNo, out Int32 lValue);
        bool CmdGetROMParameter(uint iParamNo, out Int32 lROMValue);
        bool CmdSetParameter(uint iParamNo, Int32 lValue);
        bool CmdSaveAllParameters();

        /// <summary>
        /// Input status is 32 bits here. The V8 forms below return it as a 64-bit ulong, so inputs
        /// above bit 31 show only through them.
        /// </summary>
        bool CmdGetAllStatus(out uint dwInStatus, out uint dwOutStatus, out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo);

        bool CmdGetAllStatusV8(out ulong uInStatus, out uint dwOutStatus, out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo);
        bool CmdGetAllABSStatusV8(out ulong dwInStatus, out UInt32 dwOutStatus, out UInt32 dwAxisStatus,
            out Int32 lCmdPos, out Int32 lActPos, out Int32 lPosErr, out Int32 lActVel, out ushort wCurrPosItemNo);
        /// <summary>
        /// The caller supplies both arrays; results come back in datas, not in out parameters.
        /// </summary>
        bool CmdGetAllStatusEx(byte[] types, int[] datas);

        bool CmdGetAxisStatus(out uint axisstatus);

        bool CmdGetAlarmType(out byte nAlarmType);
        bool CmdGetAlarmType(out byte nAlarmType, bool bPrintLog);

        bool CmdClearPosition();

        bool CmdServoEnable(bool bEnable);

        bool CmdServoAlarmReset();




        bool CmdStepAlarmReset(bool bEnable);

        bool CmdMoveStop();

        bool CmdEmergencyStop();

        /// <summary>
        /// Optional parameter defaults are compiled into each call site and apply only when called
        /// through this interface type, so changing one here needs callers rebuilt.
        /// </summary>
        bool CmdMoveSingleAxisAbsPos(int lAbsPos, uint lVelocity, bool bPrintLog = true);

        bool CmdMoveSingleAxisIncPos(int lIncPos, uint lVelocity);

        bool CmdMoveVelocity(uint lVelocity, int iDir);

        bool CmdMoveToLimit(uint lSpeed, int iLimitDir);

        bool CmdMoveOriginSingleAxis();

        bool CmdPositionAbsOverride(int lOverridePos);

        bool CmdPositionIncOverride(int lOverridePos);

        bool CmdVelocityOverride(uint lVelocity);

        /// <summary>
        /// The board count is passed apart from the ID and position arrays, so callers keep it and
        /// the array lengths in step.
        /// </summary>
        bool CmdMoveLinearAbsPos(byte nNoOfBds, int[] iBdID, int[] lplAbsPos, uint lFeedrate, ushort wAccelTime);

        bool CmdMoveLinearIncPos(byte nNoOfBds, int[] iBdID, int[] lplIncPos, uint lFeedrate, ushort wAccelTime);

        /// <summary>
        /// Several parameters of the same types follow one another, so a swapped speed or time
        /// still compiles; order must match exactly.
        /// </summary>
        bool CmdMovePush(uint dwStartSpd, uint dwMoveSpd, int lPosition, ushort wAccel, ushort wDecel, ushort wPushRate, uint dwPushSpd, int lEndPosition, ushort wPushMode);
        bool CmdGetPushStatus(out byte nPushStatus);
        bool CmdMoveSingleAxisAbsPosEx(int lAbsPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true);
        bool CmdMoveSingleAxisIncPosEx(int lIncPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true);
        bool CmdMoveVelocityEx(uint lVelocity, int iDir, VELOCITY_OPTION_EX ExOption);

        bool CmdTriggerOutput_RunA(int bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime);

        bool CmdTriggerOutput_Status(out byte bTriggerStatus);


        bool CmdGetAlarmLogs(out List<byte> buff);
        bool CmdResetAlarmLogs();
        bool CmdGetWarningLogs(out List<byte> buff);
        bool CmdResetWarningLogs();

        /// <summary>
        /// sets a logic level of an input pin or reset it
        /// </summary>
        /// <param name="dwIOSETMask">the value which indicates input pins which you want to set</param>
        /// <param name="dwIOCLRMask">the value which indicates input pins which reset</param>
        /// <returns>true if the operation has been succeeded, otherwise false</returns>
        bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask);
        /// <summary>
        /// Single-pin overload of the mask form above, which can set some pins and clear others in
        /// one call.
        /// </summary>
        bool CmdSetIOInput(byte inputno, bool bSet);
        bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask);
        bool CmdSetIOOutput(byte outputno, bool bSet);
        bool CmdGetInputAssignMap(byte iInPinNo, out bool bNone, out byte nLogic, out byte bLevel);
        /// <summary>
        /// Unlike the input form, output mapping also takes an offset.
        /// </summary>
        bool CmdGetOutputAssignMap(byte iOutPinNo, byte offset, out bool bNone, out byte nLogic, out byte bLevel);
        bool CmdSetInputAssignMap(byte iInPinNo, bool bNone, byte nLogic, byte bLevel);
        bool CmdSetOutputAssignMap(byte iOutPinNo, byte offset, bool bNone, byte nLogic, byte bLevel);
        bool CmdIOAssignMapReadROM();



        /// <summary>
        /// ptitem is passed by ref, so the caller provides the item to read into.
        /// </summary>
        bool CmdPosTableReadItem(UInt16 wItemNo, ref PTITEM ptitem);

        bool CmdPosTableWriteItem(UInt16 wItemNo, PTITEM lpItem);

        bool CmdPosTableRunItem(ushort wItemNo);

        bool CmdPosTableSingleRunItem(bool bNextMove, ushort wItemNo);

        bool CmdPosTableReadROM();

        bool CmdPosTableWriteROM();

        bool CmdIOGateGetInput(ref uint uInput, ref uint uLatch);
        bool CmdIOGateClearLatch(uint uLatchMask);
        bool CmdIOGateGetLatchCount(uint iInputNo, ref uint uCount);
        /// <summary>
        /// Two forms for reading all latch counts; in both the caller allocates puAllCount.
        /// </summary>
        bool CmdIOGateGetLatchCountAll(uint[] puAllCount);
        bool CmdIOGateGetLatchCountAll32(uint[] puAllCount);
        bool CmdIOGateClearLatchCount(uint uInputMask);
        bool CmdIOGateGetOutput(ref uint uOutput, ref uint uStatus);
        bool CmdIOGateSetOutput(uint uSetMask, uint uClearMask);
        bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger);
        bool CmdIOGateSetRunStop(uint uRunMask, uint uStopMask);
        bool CmdIOGateGetTriggerCount(uint uOutputNo, ref uint uCount);
        bool CmdIOGateGetIOLevel(ref uint uIOLevel);
        bool CmdIOGateSetIOLevel(uint uIOLevel);
        bool CmdIOGateLoadIOLevel();
        bool CmdIOGateSaveIOLevel();
        bool CmdIOGateGetInputFilter(ref UInt16 filter);
        bool CmdIOGateSetInputFilter(UInt16 filter);
        bool CmdIOGateGetIODirection(ref UInt32 direction);
        bool CmdIOGateSetIODirection(UInt32 direction);



        /// <summary>
        /// Settings are addressed by channel plus an IO_AD_DATA_TYPE index; recv receives a value
        /// back from the call.
        /// </summary>
        bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv);
        bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value);
        bool CmdLoadADConfig();
        bool CmdSaveADConfig();
        bool CmdReadADValue(byte channel, ref short advalue);
        bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer);
        bool CmdGetAllADResult(out IO_AD_RESULT result);
        bool CmdGetADResult(byte channel, ref float adresult);
        bool CmdSetADRange(byte channel, IO_AD_RANGE range);

        /// <summary>
        /// DAC configuration uses the same pattern as AD: channel, IO_DAC_CONFIG index, value, and
        /// a value back in recv.
        /// </summary>
        bool CmdSetDACConfig(byte channel, IO_DAC_CONFIG type, int data, ref int recv);
        bool CmdGetDACConfig(byte channel, IO_DAC_CONFIG type, ref int data);
        bool CmdLoadDACConfig();
        bool CmdSaveDACConfig();
        bool CmdSetDACValue(byte channel, bool bEnable, int value);
        bool CmdGetDACValue(byte channel, ref bool bEnable, ref int value);

        bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data);

        bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value);
        bool CmdGetCounterStatus(ref uint dwStatus);
        bool CmdSetCounterTrigger(byte channel, bool bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt);

        /// <summary>
        /// Counter configuration follows the same channel, index, value and recv pattern, indexed
        /// by IO_COUNTER_CONFIG.
        /// </summary>
        bool CmdSetCounterConfig(byte channel, IO_COUNTER_CONFIG type, int data, ref int recv);
        bool CmdGetCounterConfig(byte channel, IO_COUNTER_CONFIG type, ref int data);
        bool CmdLoadCounterConfig();
        bool CmdSaveCounterConfig();

        bool CmdSPEEDGetInputStatus(ref uint dwDirectInput);
        bool CmdSPEEDGetOutputStatus(ref uint dwDirectOutput);
        bool CmdSPEEDGetNETStatus(ref uint dwNETStatus);
        bool CmdSPEEDSetOutput(uint dwIOSETMask, uint dwIOCLRMask);
        bool CmdSPEEDGetCommandSpeed(ref int nSpeed);
        bool CmdSPEEDGetFeedbackSpeed(ref int nSpeed);
        bool CmdSPEEDGetGearSpeed(ref float fSpeed);
        bool CmdSPEEDGetConveyorSpeed(ref float fSpeed);

        /// <summary>
        /// Operation numbers are bytes, 0 to 255, the same range as OperationDataItem.No.
        /// </summary>
        bool CmdSPEEDGetOperationNo(ref byte nOpNo);
        bool CmdSPEEDMoveVelocity(ushort uSpeed, int bForward, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit);
        bool CmdSPEEDSetOperationData(byte nOpNo, ushort uSpeed, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit);
        bool CmdSPEEDGetOperationData(byte nOpNo, ref ushort uSpeed, ref ushort uAccTime, ref ushort uDecTime, ref ushort uTorqueLimit);
        bool CmdSPEEDRunOperationData(byte nOpNo, int bForward);
        bool CmdSPEEDLoadOperationData();
        bool CmdSPEEDSaveOperationData();

        bool CmdAck();
        bool CmdGetFirmwareInfo(out byte pType);

        bool CmdPosTableIsDataExist(out bool[] bitarray);
        bool CmdPosTableIsDataExistEx(uint section, out bool[] bitarray);

        bool CmdSERVOGetEncoder(out ushort wEncoderVal);

        bool CmdSTEPGetCurrent(byte iMotorIndex, out ushort wCurrent);
        bool CmdSTEPSetCurrent(ushort wCurrent);
        bool CmdSTEPVersion(out string version, int nBuffSize);
        bool CmdSTEPSetMotorDB(byte iMotorIndex);
        bool CmdStartCalibration();
        bool CmdGetCalibrationResult(out uint dwResult);
        bool CmdSetCalibrationData(byte fMotorType, uint lMotorPitch, uint lEncoderResolution);

        bool CmdIsROMErased(out int bErased);

        bool CmdIsRunROMExist(out int bRunROM);

        bool CmdEraseFLASH();

        /// <summary>
        /// nDataSize is a byte, so one call carries at most 255 bytes; a 1000-byte image needs at
        /// least four calls.
        /// </summary>
        bool CmdWriteFLASH(uint dwStartAddr, byte[] lpDATA, byte nDataSize);

        bool CmdRebootBootROM();
        bool CmdRebootRunROM();

        bool CmdIsBootROMErased(out int bErased);

        bool CmdEraseBootROM();

        /// <summary>
        /// Same 255-byte limit per call as CmdWriteFLASH.
        /// </summary>
        bool CmdWriteBootROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize);

        bool CmdEraseNetbaseROM();

        /// <summary>
        /// Same 255-byte limit per call.
        /// </summary>
        bool CmdWriteNetbaseROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize);

        bool CmdWriteDoneNetbaseROM();

        bool CmdUpdateProgressNetbaseROM(ref byte nProgress);

        bool CmdSetHiddenParam(PELRELIX.SERVO_MOTOR_DB motordb);
        bool CmdGetHiddenParam(out PELRELIX.SERVO_MOTOR_DB motordb);

        bool CmdDriverGetVersion(out PELRELIX.STEP_VERSION lpVersion);
        bool CmdDriverGetParam(uint dwAddr, out int lParamValue);
        bool CmdDriverSetParam(uint dwAddr, int lParamValue);
        bool CmdDriverFunction(ushort wFunctionCmd);

        bool CmdDrive2GetVersion(out ushort uVer1, out uint uVer2);
        bool CmdDrive2GetParam(ushort addr, out int lParamValue);
        bool CmdDrive2SetParam(ushort addr, int lParamValue);
        /// <summary>
        /// Same as the next overload without the bLog flag.
        /// </summary>
        bool CmdDrive2Function(byte nFunc, 
                               ushort addr, int lData, 
                               out ushort nRecv1, out int lRecv2);
        bool CmdDrive2Function(byte nFunc,
                               ushort addr, int lData,
                               out ushort nRecv1, out int lRecv2, bool bLog);

        #region from ModelDescGui Function
        bool CmdSPEEDGetAlarmLog(byte nAlarmIndex, ref UInt32 dwAlarmCode, ref UInt32 dwTime, ref UInt32 dwCmdSpd, ref UInt32 dwActSpd, ref UInt32 dwLoad, ref UInt32 dwTemp, ref UInt32 dwVDC);
        #endregion //from ModelDescGui Function

        #region from FormTorqeCtrl & FormInformation
        bool CmdControlReboot();
        bool CmdGetTempVolt(ref UInt16 nInputVoltage, ref UInt16 nTemperature);
        bool CmdVoltageCalibration(ref byte nResult, ref UInt16 nVoltage);
#endregion //from FormTorqeCtrl & FormInformation

        /// <summary>
        /// Raw request and reply buffers; being an out parameter, pRecvBuff is always assigned by
        /// the implementation.
        /// </summary>
        bool CmdCustomizeFunction(byte[] pSendBuff, out byte[] pRecvBuff);

        bool CmdObjectRead(UInt16 id, ref Int32 value);
        bool CmdObjectWrite(UInt16 id, Int32 value);
#endregion Command Functions
#endregion Methods
    }
#endregion ICommand

#region Enum EventType
    /// <summary>
    /// Implicit values counting from 0, so TYPE_ODITEM is 4. Inserting a member shifts every later
    /// value.
    /// </summary>
    public enum EventType
    {
        TYPE_PARAM = 0,
        TYPE_IOASSIGNMAP,
        TYPE_PTITEM,
        TYPE_IOGATE,
        TYPE_ODITEM,
    }
#endregion Enum EventType
#region Interface ITargetUpdateEvent
    /// <summary>
    /// Event data for a change on one device: Target says which device, EventType which kind of
    /// item.
    /// </summary>
    public interface ITargetUpdateEvent
    {
        TARGET_ID Target { get; }
        EventType EventType { get; }
    }
#endregion Interface ITargetUpdateEvent

#region IDevice
    /// <summary>
    /// This provides access interface for device management layer of a protocol.
    /// </summary>
    public interface IDevice
    {
        bool SetDeviceDescription(DescFileNode desc);



        bool LoadDeviceDescription();

        #region Properties
        /// <summary>
        /// Gets a network type which this device is connected to.
        /// </summary>
        /// <remarks>
        /// 0 presents a driver is connected to TCP/IP network, and 1 presents a driver is 
        /// connected to RS232 network.
        /// </remarks>
        int NetworkType { get; }

        /// <summary>
        /// Uses the DEVICETYPE flags, not the DeviceTypes sequence.
        /// </summary>
        DEVICETYPE DeviceType { get; }

        DescFileNode DeviceDesc { get; }

        /// <summary>
        /// Gets a product type of the device
        /// </summary>
        ushort ProductType { get; }

        /// <summary>
        /// Gets a product name of the device
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Geta a product id of the device
        /// </summary>
        string ProductID { get; }

        /// <summary>
        /// Gets a device ID value of the device.
        /// </summary>
        int DeviceID { get; }

        /// <summary>
        /// Gets an array type target ID value of the device. 
        /// </summary>
        TARGET_ID TargetID { get; }

        /// <summary>
        /// Gets a string type target ID value of the device.
        /// </summary>
        string TargetIDString { get; }

        /// <summary>
        /// Gets a string type full target ID value of the device.
        /// </summary>
        /// <remarks>
        /// This string value is made of the string type target ID value and the device ID value.
        /// </remarks>
        string TargetIDFullString { get; }

        /// <summary>
        /// 문자열 형태의 짧은 타켓 아이디를 얻을 수 있다.
        /// 단 반드시 Axis 쪽에서 False 이어 있어야 하고, 서버에서 Short 모드를 enable 해야만 한다.
        /// </summary>
        string TargetIDShortString { get; }

        string VersionNumber { get; }

        string VersionString { get; }

        /// <summary>
        /// Gets a command instance of the device.
        /// </summary>
        ICommand Command { get; }

        /// <summary>
        /// Gets a name of the function which is tried to execute and has been failed to execute lastly.
        /// </summary>
        string LastErrorFunction { get; }

        /// <summary>
        /// Gets an error code value of the function which is tried to execute and has been failed to execute lastly.
        /// </summary>
        int LastErrorCode { get; }

        /// <summary>
        /// Gets a value whether a driver is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Gets a value whether the device is virtual product.
        /// </summary>
        bool IsVirtual { get; }

        bool IsBootloader { get; }

        /// <summary>
        /// Gets a value whether a view is allowed.
        /// </summary>
        /// <param name="view">VIEWTYPE</param>
        bool IsViewAllowed(VIEWTYPE view);

        /// <summary>
        /// Gets a value whether SetIDValue is enabled.
        /// </summary>
        bool IsSupport_SetIDValue { get; }

        /// <summary>
        /// Gets a value whether AutoTuning is enabled.
        /// </summary>
        bool IsSupport_AutoTuning { get; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Does disconnect the device from the network.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// This called when the device is disconnected
        /// </summary>
        event EventHandler<DeviceEventArgs> DeviceDisconnected;
        void InitStatus();
        bool ReadStatus(int option);

        bool IsBusy { get;}
        #endregion Methods

	    bool ReadAdditionalInformation();

	}
#endregion IDevice
#region IO Gate Defines
    #region IO Gate Enum Base
    public enum IO_DIR
    {
        IN = 0,
        OUT = 0x01,
    }

    /// <summary>
    /// Starts at 1, so 0 names no member. The values are not bit flags. IO_INOUTPUT is 3, which
    /// equals INPUT|OUTPUT, but IO_ANALOG_IN is 5 and also has the INPUT bit set. Compare whole
    /// values instead of testing bits.
    /// </summary>
    public enum IOGATE_TYPE
    {
        IO_INPUT = 0x01,
        IO_OUTPUT = 0x02,
        IO_INOUTPUT = 0x03,
        IO_BIDIRECT = 0x04,
        IO_ANALOG_IN = 0x05,
        IO_ANALOG_OUT = 0x06,
        IO_COUNTER = 0x07,
    };

    /// <summary>
    /// Index of the setting read or written by CmdSetADConfig and CmdGetADConfig: 0 range, 1 filter
    /// length, 2 filter offset.
    /// </summary>
    public enum IO_AD_DATA_TYPE
    {
        TYPE_AD_RANGE = 0,
        TYPE_AD_FILTER_LENGTH,
        TYPE_AD_FILTER_OFFSET,
    }; // Index for AD Control


    /// <summary>
    /// Base ranges run from 0 to 4. The EX group restarts at 0x10 and counts on, so
    /// ADRANGE_EX_0_to_10 is 0x13.
    /// </summary>
    public enum IO_AD_RANGE
    {
        ADRANGE_10_to_10 = 0,
        ADRANGE_5_to_5,
        ADRANGE_2_5_to_2_5,
        ADRANGE_0_to_10,

        ADRANGE_0_to_20_C, 

        ADRANGE_EX_10_to_10 = 0x10,
        ADRANGE_EX_5_to_5,
        ADRANGE_EX_2_5_to_2_5,
        ADRANGE_EX_0_to_10,
    };


    /// <summary>
    /// Numbering differs from IO_AD_RANGE: value 0 is DARANGE_0_to_5 here but ADRANGE_10_to_10
    /// there, so the two enums cannot be converted by value.
    /// </summary>
    public enum IO_DA_RANGE
    {
        DARANGE_0_to_5 = 0,
        DARANGE_10_to_10,
        DARANGE_0_to_10,
        DARANGE_1_to_5,

        DARANGE_0_to_20_C,
        DARANGE_4_to_20_C, 

        DARANGE_EX_0_to_5 = 0x10,
        DARANGE_EX_10_to_10,
        /// <summary>
        /// Set explicitly to 0x12, the same value counting would give. A member inserted above it
        /// would collide with it instead of shifting it.
        /// </summary>
        DARANGE_EX_0_to_20_C = 0x12,
        DARANGE_EX_4_to_20_C,
    };
    #endregion IO Gate Enum Base
    #region IO Gate Enum COUNTER
    public enum IO_COUNTER_CONFIG
    {
        CFG_INPUT_MODE = 0,
        CFG_COUNT_DIRECTION,
        CFG_LATCHA_MODE,
        CFG_LATCHB_MODE,
        CFG_ZLATCH_MODE,

        CFG_LATCHA_LOGIC,
        CFG_LATCHB_LOGIC,
        CFG_ZLATCH_LOGIC,
        CFG_RESET_LOGIC,
        CFG_CP_LOGIC,

        /// <summary>
        /// Keep last: its value, 10, is the number of real config entries.
        /// </summary>
        MAX_IO_COUNTER_CONFIG,
    }

    public enum IO_COUNTER_VALUE
    {
        CNT_COUNT_VALUE = 0,
        CNT_LATCHA_VALUE,
        CNT_LATCHB_VALUE,
        CNT_ZLATCH_VALUE,
    }

    public enum IO_COUNTER_CMD
    {
        CNTCMD_CH_ENABLE = 0,
        CNTCMD_LATCHA_ENABLE,
        CNTCMD_LATCHB_ENABLE,
        CNTCMD_ZLATCH_ENABLE,
        CNTCMD_RESET_ALL,
        CNTCMD_RESET_COUNT,
        CNTCMD_RESET_LATCH,
    }
    #endregion IO Gate Enum COUNTER

    // IO Gate Analog Data
    public enum IO_DAC_CONFIG
    {
        DAC_RANGE = 0,				// Constant
        DAC_CALIBRATION_HIGH,
        DAC_CALIBRATION_LOW,
    }

#endregion IO Gate Defines
}
