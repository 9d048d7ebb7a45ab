/*
 * Declares the command set for one device on the network. Identity and version properties come
 * first, then info requests, then groups of commands: parameters, motion, I/O mapping, position
 * tables, I/O gate, analog in and out, counters, speed control, calibration, firmware writing and
 * raw access. Every Cmd method except CmdEnableLog returns bool and hands back data through out or
 * ref parameters or arrays the caller supplies. Several groups pair device-side Set/Get calls with
 * Load/Save or ReadROM/WriteROM calls that take no arguments.
 */
using System;
using System.Collections.Generic;
using PELRELIX;

namespace NetworkModule
{
    public interface ICommand
    {
        /// <summary>
        /// Plain int here; IDevice's counterpart notes 0 for CAN and 1 for EtherCAT.
        /// </summary>
        int NetworkType { get; }
        String NetworkName { get; }
        int DeviceID { get; }
        TARGET_ID TargetID { get; }

        /// <summary>
        /// Three text forms of TargetID, at different lengths, for display.
        /// </summary>
        string TargetIDString { get; }
        string TargetIDFullString { get; }
        string TargetIDShortString { get; }

        /// <summary>
        /// Device Type
        /// </summary>
        ushort Type { get; }
        /// <summary>
        /// Protocol Ver, Object acceses are only allowed when This value is equal or higher than 6
        /// </summary>
        int ProtocolVer { get; }
        string MotorName { get; }
        /// <summary>
        /// Model Name
        /// </summary>
        string MotorNameFull { get; }
        /// <summary>
        /// Version of Firmware ie) 1.1.0
        /// </summary>
        string Version { get; }
        /// <summary>
        /// Version Number of Protocol
        /// </summary>
        int[] VersionNo { get; }

        /// <summary>
        /// Kept apart from Version and VersionNo; it goes with RequestNetbaseInfo and the Netbase
        /// ROM commands further down.
        /// </summary>
        int NetbaseVersion { get; }

        ushort InputPinCount { get; }
        ushort OutputPinCount { get; }
        ushort PTItemCount { get; }

        bool IsVirtual { get; }
        bool IsBootloader { get; }

        /// <summary>
        /// Both properties are read-only, so a caller reads them after a call returns false.
        /// </summary>
        string LastErrorFunction { get; }
        int LastErrorCode { get; }

        void Disconnect();

        /// <summary>
        /// The three Request calls take no out parameters, so what they fetch can only be seen
        /// through the properties above.
        /// </summary>
        bool RequestSlaveInfo();
        bool RequestMotorInfo();
        bool RequestNetbaseInfo();


		// 컨트롤 0
		/// <summary>
		/// For debuging
		/// </summary>
		void CmdEnableLog(int bEnable);
        /// <summary>
        /// For debuging
        /// </summary>
        bool CmdSetLogPath(string lpPath);

		/// <summary>
		/// Takes nothing, so the answer is the bool return itself.
		/// </summary>
		bool CmdIsSlaveExist();

		/// <summary>
		/// A parameter is addressed by an unsigned number and holds a signed 32-bit value.
		/// GetParameter and GetROMParameter read the same number from two sources.
		/// CmdSaveAllParameters takes no number and acts on all of them.
		/// </summary>
		bool CmdGetParameter(uint iParamNo, out int lValue);
		bool CmdGetROMParameter(uint iParamNo, out int lROMValue);
		bool CmdSetParameter(uint iParamNo, int lValue);
		bool CmdSaveAllParameters();

		/// <summary>
		/// dwInStatus should be changed into ulong uInStatus if the device version is 8 or higher
		/// else will return false
		/// </summary>
		bool CmdGetAllStatus(out uint dwInStatus, out uint dwOutStatus,
			out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr,
			out int lActVel, out ushort wPosItemNo);
		/// <summary>
		/// Protocol ver 8
		/// </summary>
		bool CmdGetAllStatusV8(out ulong uInStatus, out uint dwOutStatus,
			out uint dwAxisStatus, out int lCmdPos, out int lActPos, out int lPosErr,
			out int lActVel, out ushort wPosItemNo);
		/// <summary>
		/// Protocol ver 8
		/// </summary>
		bool CmdGetAllABSStatusV8(out ulong dwInStatus, out uint dwOutStatus, out uint dwAxisStatus,
			out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wCurrPosItemNo);
		/// <summary>
		/// Unlike the fixed-shape GetAllStatus calls, this one fills arrays the caller allocates.
		/// types picks the values and datas receives them, so the caller sizes both.
		/// </summary>
		bool CmdGetAllStatusEx(byte[] types, int[] datas);
		
		bool CmdGetAxisStatus(out uint axisstatus);

		bool CmdClearPosition();
		bool CmdServoEnable(bool bEnable);
		bool CmdServoAlarmReset();
		bool CmdStepAlarmReset(bool bEnable);
		bool CmdMoveStop();
		bool CmdEmergencyStop();
		/// <summary>
		/// bPrintLog defaults to true, so calls that leave it out keep logging; the Ex variants
		/// below share this default.
		/// </summary>
		bool CmdMoveSingleAxisAbsPos(int lAbsPos, uint lVelocity, bool bPrintLog = true);
		bool CmdMoveSingleAxisIncPos(int lIncPos, uint lVelocity);
		/// <summary>
		/// Velocity is unsigned, so direction travels separately as the int iDir. CmdMoveToLimit
		/// does the same with iLimitDir.
		/// </summary>
		bool CmdMoveVelocity(uint lVelocity, int iDir);
		bool CmdMoveToLimit(uint lSpeed, int iLimitDir);
		bool CmdMoveOriginSingleAxis();
		/// <summary>
		/// The overrides take only the new target: a signed position or an unsigned velocity.
		/// </summary>
		bool CmdPositionAbsOverride(int lOverridePos);
		bool CmdPositionIncOverride(int lOverridePos);
		bool CmdVelocityOverride(uint lVelocity);
		/// <summary>
		/// nNoOfBds is a byte count of participating boards, so at most 255. iBdID and lplAbsPos
		/// should hold at least that many entries.
		/// </summary>
		bool CmdMoveLinearAbsPos(
			byte nNoOfBds,
			int[] iBdID,
			int[] lplAbsPos,
			uint lFeedrate, ushort wAccelTime);
		/// <summary>
		/// Same shape as the absolute form, with incremental positions.
		/// </summary>
		bool CmdMoveLinearIncPos(
			byte nNoOfBds,
			int[] iBdID,
			int[] lplIncPos,
			uint lFeedrate, ushort wAccelTime);
		bool CmdMovePush(uint dwStartSpd, uint dwMoveSpd, int lPosition,
			ushort wAccel, ushort wDecel, ushort wPushRate, uint dwPushSpd,
			int lEndPosition, ushort wPushMode);
		/// <summary>
		/// Push and trigger status each come back as a single byte.
		/// </summary>
		bool CmdGetPushStatus(out byte nPushStatus);
		bool CmdMoveSingleAxisAbsPosEx(int lAbsPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true);
		bool CmdMoveSingleAxisIncPosEx(int lIncPos, uint lVelocity, MOTION_OPTION_EX ExOption, bool bPrintLog = true);
		bool CmdMoveVelocityEx(uint lVelocity, int iDir, VELOCITY_OPTION_EX ExOption);
		bool CmdTriggerOutput_RunA(int bStartTrigger, int lStartPos, uint dwPeriod, uint dwPulseTime);
		bool CmdTriggerOutput_Status(out byte bTriggerStatus);
		/// <summary>
		/// Logs come back as a raw byte list for the caller to decode. The matching Reset call
		/// clears them.
		/// </summary>
		bool CmdGetAlarmLogs(out List<byte> buff);
		bool CmdResetAlarmLogs();
        bool CmdGetWarningLogs(out List<byte> buff);
        bool CmdResetWarningLogs();

		/// <summary>
		/// Two overloads. The mask form sets the bits in dwIOSETMask and clears the bits in
		/// dwIOCLRMask in one call. The byte form changes one pin.
		/// </summary>
		bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask);
		bool CmdSetIOInput(byte inputno, bool bSet);
		bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask);
		bool CmdSetIOOutput(byte outputno, bool bSet);

		bool CmdGetInputAssignMap(byte iInPinNo, out bool bNone, out byte nLogic, out byte bLevel);
		/// <summary>
		/// The output map takes an extra offset byte that the input map does not.
		/// </summary>
		bool CmdGetOutputAssignMap(byte iOutPinNo, byte offset, out bool bNone, out byte nLogic, out byte bLevel);
		bool CmdSetInputAssignMap(byte iInPinNo, bool bNone, byte nLogic, byte bLevel);
		bool CmdSetOutputAssignMap(byte iOutPinNo, byte offset, bool bNone, byte nLogic, byte bLevel);
		bool CmdIOAssignMapReadROM();

		/// <summary>
		/// ReadItem fills a caller-owned PTITEM passed by ref. WriteItem takes its item by value.
		/// </summary>
		bool CmdPosTableReadItem(ushort wItemNo, ref PTITEM ptitem);
		bool CmdPosTableWriteItem(ushort wItemNo, PTITEM lpItem);
		bool CmdPosTableRunItem(ushort wItemNo);
		bool CmdPosTableSingleRunItem(bool bNextMove, ushort wItemNo);
		/// <summary>
		/// Items read or written singly are separate from the ROM copy. These two calls move the
		/// whole table between them.
		/// </summary>
		bool CmdPosTableReadROM();
		bool CmdPosTableWriteROM();

		/*=================================================================================
		  IOGate Controller
		=================================================================================*/
		bool CmdIOGateGetInput(ref uint uInput, ref uint uLatch);
		bool CmdIOGateClearLatch(uint uLatchMask);
		
		bool CmdIOGateGetLatchCount(uint iInputNo, ref uint uCount);
		
		/// <summary>
		/// Both variants fill a uint array the caller allocates and sizes.
		/// </summary>
		bool CmdIOGateGetLatchCountAll(uint[] puAllCount);
		bool CmdIOGateGetLatchCountAll32(uint[] puAllCount);
		bool CmdIOGateClearLatchCount(uint uInputMask);

		bool CmdIOGateGetOutput(ref uint uOutput, ref uint uStatus);
		bool CmdIOGateSetOutput(uint uSetMask, uint uClearMask);
		/// <summary>
		/// The trigger configuration goes to one output, chosen by the byte uOutputNo, and is
		/// passed by ref.
		/// </summary>
		bool CmdIOGateSetTrigger(byte uOutputNo, ref TRIGGER_CONFIG trigger);
		bool CmdIOGateSetRunStop(uint uRunMask, uint uStopMask);
		bool CmdIOGateGetTriggerCount(uint uOutputNo, ref uint uCount);
		
		/// <summary>
		/// Level, filter and direction settings are each a single word that is read or written
		/// whole. Load and Save act on the stored copy.
		/// </summary>
		bool CmdIOGateGetIOLevel(ref uint uIOLevel);
		bool CmdIOGateSetIOLevel(uint uIOLevel);
		bool CmdIOGateLoadIOLevel();
		bool CmdIOGateSaveIOLevel();
		
		bool CmdIOGateGetInputFilter(ref ushort filter);
		bool CmdIOGateSetInputFilter(ushort filter);
		bool CmdIOGateGetIODirection(ref uint direction);
		bool CmdIOGateSetIODirection(uint direction);
		
		/*=================================================================================
		  IO ANALOG IN : AD Controller
		=================================================================================*/
		bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv);
		/// <summary>
		/// The AD, DAC and counter config groups share one pattern. Set sends a value and gets recv
		/// back. Get reads by channel and type. Load and Save act on all channels at once.
		/// </summary>
		bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value);
		bool CmdLoadADConfig();
		bool CmdSaveADConfig();
		
		/// <summary>
		/// A raw reading comes as a signed 16-bit short. The converted result comes as a float,
		/// singly or through IO_AD_RESULT.
		/// </summary>
		bool CmdReadADValue(byte channel, ref short advalue);
		bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer);
		bool CmdGetAllADResult(out IO_AD_RESULT result);
		bool CmdGetADResult(byte channel, ref float adresult);
		bool CmdSetADRange(byte channel, IO_AD_RANGE range);
		
		/*=================================================================================
		  IO ANALOG OUT : DAC Controller
		=================================================================================*/
		bool CmdSetDACConfig(byte channel, IO_DAC_CONFIG type, int data, ref int recv);
		bool CmdGetDACConfig(byte channel, IO_DAC_CONFIG type, ref int data);
		bool CmdLoadDACConfig();
		bool CmdSaveDACConfig();
		
		/// <summary>
		/// A DAC channel carries an enable flag alongside its value, and both are read back
		/// together.
		/// </summary>
		bool CmdSetDACValue(byte channel, bool bEnable, int value);
		bool CmdGetDACValue(byte channel, ref bool bEnable, ref int value);		

		/*=================================================================================
		  IO COUNTER : COUNTER Controller
		=================================================================================*/

		bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data);
		bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value);

		bool CmdGetCounterStatus(ref uint dwStatus);
		
		/// <summary>
		/// bStartTrigger, lStartPos, dwPeriod and dwPulseTime follow CmdTriggerOutput_RunA, with
		/// dwTriggerCnt added.
		/// </summary>
		bool CmdSetCounterTrigger(byte channel, bool bStartTrigger,
			int lStartPos, uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt);
		
		bool CmdSetCounterConfig(byte channel, IO_COUNTER_CONFIG type, int data, ref int recv);
		bool CmdGetCounterConfig(byte channel, IO_COUNTER_CONFIG type, ref int data);
		bool CmdLoadCounterConfig();
		bool CmdSaveCounterConfig();

		/*=================================================================================
		  Speed Controller
		=================================================================================*/
		bool CmdSPEEDGetInputStatus(ref uint dwDirectInput);
		bool CmdSPEEDGetOutputStatus(ref uint dwDirectOutput);
		bool CmdSPEEDGetNETStatus(ref uint dwNETStatus);
		
		bool CmdSPEEDSetOutput(uint dwIOSETMask, uint dwIOCLRMask);
		
		/// <summary>
		/// Command and feedback speeds are ints, while gear and conveyor speeds are floats.
		/// </summary>
		bool CmdSPEEDGetCommandSpeed(ref int nSpeed);
		bool CmdSPEEDGetFeedbackSpeed(ref int nSpeed);
		bool CmdSPEEDGetGearSpeed(ref float fSpeed);
		bool CmdSPEEDGetConveyorSpeed(ref float fSpeed);
		
		// Operation Data
		bool CmdSPEEDGetOperationNo(ref byte nOpNo);
		bool CmdSPEEDMoveVelocity(ushort uSpeed, int bForward, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit);
		/// <summary>
		/// Operation data lives in byte-numbered slots. Set and Get address one slot.
		/// RunOperationData starts a slot with a direction.
		/// </summary>
		bool CmdSPEEDSetOperationData(byte nOpNo, ushort uSpeed, ushort uAccTime, ushort uDecTime, ushort uTorqueLimit);
		bool CmdSPEEDGetOperationData(byte nOpNo,
				ref ushort uSpeed, ref ushort uAccTime, ref ushort uDecTime, ref ushort uTorqueLimit);

		bool CmdSPEEDRunOperationData(byte nOpNo, int bForward);
		bool CmdSPEEDLoadOperationData();
		bool CmdSPEEDSaveOperationData();

		/*=================================================================================
		  CANopen Extension Controller
		=================================================================================*/
		bool CmdAck();
		bool CmdGetFirmwareInfo(out byte pType);
		/// <summary>
		/// 256 * 1000 array
		/// </summary>
		bool CmdPosTableIsDataExist(out bool[] bitarray);
		/// <summary>
		/// The Ex form picks a section instead of returning the whole map at once.
		/// </summary>
		bool CmdPosTableIsDataExistEx(uint section, out bool[] bitarray);
		
		// Servo
		bool CmdSERVOGetEncoder(out ushort wEncoderVal);
		
		// Step Controller		
		bool CmdSTEPGetCurrent(byte iMotorIndex, out ushort wCurrent);	
		bool CmdSTEPSetCurrent(ushort wCurrent);
		/// <summary>
		/// The caller passes nBuffSize for the version text.
		/// </summary>
		bool CmdSTEPVersion(out string version, int nBuffSize);
		bool CmdSTEPSetMotorDB(byte iMotorIndex);
		bool CmdStartCalibration();
		/// <summary>
		/// The result is a separate call from CmdStartCalibration, so it is read afterward.
		/// </summary>
		bool CmdGetCalibrationResult(out uint dwResult);
		bool CmdSetCalibrationData(byte fMotorType, uint lMotorPitch, uint lEncoderResolution);
		
		/*=================================================================================
		  BootLoader Command
		  Should Check if Device is Bootloader before entering any commands;
		=================================================================================*/
		bool CmdIsROMErased(out int bErased);
		bool CmdIsRunROMExist(out int bRunROM);
		
		bool CmdEraseFLASH();
		/// <summary>
		/// nDataSize is a byte, so each write carries at most 255 bytes from lpDATA at dwStartAddr.
		/// Larger images take repeated calls with advancing addresses.
		/// </summary>
		bool CmdWriteFLASH(uint dwStartAddr, byte[] lpDATA, byte nDataSize);			
		bool CmdRebootBootROM();
		bool CmdRebootRunROM();
		/*=================================================================================
		  BootLoader Command for Extension Device
		=================================================================================*/
		bool CmdIsBootROMErased(out int bErased);			
		
		bool CmdEraseBootROM(); 
		bool CmdWriteBootROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize);
		
		// For Netbase ROM
		bool CmdEraseNetbaseROM(); 
		/// <summary>
		/// The Netbase ROM adds a done call and a progress byte passed by ref on top of erase and
		/// write.
		/// </summary>
		bool CmdWriteNetbaseROM(uint dwStartAddr, byte[] lpDATA, byte nDataSize);
        bool CmdWriteDoneNetbaseROM();
        bool CmdUpdateProgressNetbaseROM(ref byte nProgress);
		
		// For Servo Database
		bool CmdSetHiddenParam(SERVO_MOTOR_DB motordb);
		/// <summary>
		/// The hidden motor parameters travel as one SERVO_MOTOR_DB record in each direction.
		/// </summary>
		bool CmdGetHiddenParam(out SERVO_MOTOR_DB motordb);
		
		
		// For STEP Driver
		bool CmdDriverGetVersion(out STEP_VERSION lpVersion);
		/// <summary>
		/// Driver parameters are addressed by a uint dwAddr. Drive2 uses a ushort addr instead.
		/// </summary>
		bool CmdDriverGetParam(uint dwAddr, out int lParamValue);
		bool CmdDriverSetParam(uint dwAddr, int lParamValue);
		bool CmdDriverFunction(ushort wFunctionCmd);
		
		// Drive2
		bool CmdDrive2GetVersion(out ushort uVer1, out uint uVer2);
		bool CmdDrive2GetParam(ushort addr,			out int lParamValue);
		bool CmdDrive2SetParam(ushort addr,			int lParamValue);
		bool CmdDrive2Function(byte nFunc,	ushort addr, int lData, out ushort nRecv1, out int lRecv2);
		/// <summary>
		/// Differs from the overload above only by bLog.
		/// </summary>
		bool CmdDrive2Function(byte nFunc,	ushort addr, int lData, out ushort nRecv1, out int lRecv2, bool bLog);

		
		// For Custom Command ( Sends prefused command to controller via Network Router )
		bool CmdSPEEDGetAlarmLog(byte nAlarmIndex,
				ref uint dwAlarmCode, ref uint dwTime, ref uint dwCmdSpd,
				ref uint dwActSpd, ref uint dwLoad, ref uint dwTemp, ref uint dwVDC);
		
		// Control Board
		bool CmdControlReboot();
		/// <summary>
		/// Voltage and temperature come back as raw ushort values by ref.
		/// </summary>
		bool CmdGetTempVolt(ref ushort nInputVoltage, ref ushort nTemperature);

		// For Voltage Calibration
		bool CmdVoltageCalibration(ref byte nResult, ref ushort nVoltage);

		/// <summary>
		/// Raw access: the caller builds the whole send buffer and receives a new array through
		/// out.
		/// </summary>
		bool CmdCustomizeFunction(byte[] pSendBuff, out byte[] pRecvBuff);

		/// <summary>
		/// These are the object accesses that ProtocolVer gates. Each is a ushort id with an int
		/// value.
		/// </summary>
		bool CmdObjectRead(ushort id, ref int value);
		bool CmdObjectWrite(ushort id, int value);
    }
}
