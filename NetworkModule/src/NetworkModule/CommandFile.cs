/*
 * Presents a data file saved on disk as a virtual device behind the ICommand interface. No device
 * is contacted at any point. RequestSlaveInfo must run first: it picks a loader by file extension
 * and keeps the loaded NetworkDataFile in m_datafile. The parameter, IO assign map and position
 * table reads, and several properties, then answer from m_datafile. Nearly all other commands only
 * log at debug level and return a fixed true or false with zeroed outputs, so callers see a device
 * that can be read but not driven.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows;

using NLog;


namespace NetworkModule
{
    /// <summary>
    /// Each instance stands for one file, named by its path, and gets its own device ID from a
    /// static counter shared by all instances.
    /// </summary>
    public class CommandFile : ICommand
    {
        /// <summary>
        /// Device IDs start here, so the first instance created in the process gets 256, the second
        /// 257, and so on.
        /// </summary>
        private const int DEVICEID_OFFSET = 256;

        /// <summary>
        /// Path passed to the constructor. Its extension decides which loader RequestSlaveInfo
        /// uses, and its hash and name fill the target ID fields.
        /// </summary>
        private readonly string m_sFileName;

        /// <summary>
        /// Stays null until RequestSlaveInfo succeeds, and is cleared again at the start of each
        /// later call. Every member that reads it has no null check, so it throws
        /// NullReferenceException before a successful load or after a failed reload.
        /// </summary>
        private NetworkDataFile m_datafile;
        /// <summary>
        /// These flags come straight from the loaded file, so callers can test them before asking
        /// for parameters, assign maps or position table items.
        /// </summary>
        public bool IsParameterInclude { get { return m_datafile.bParamExist; } }
        public bool IsIOAssignMapInclude { get { return m_datafile.bIOAssignMapExist; } }
        public bool IsPositionTableInclude { get { return m_datafile.bPTExist; } }

        public int ParameterCount { get { return m_datafile.nParamCount; } }

        /// <summary>
        /// No error state is ever recorded, so these always report an empty function name and code
        /// 0.
        /// </summary>
        public string LastErrorFunction { get { return ""; } }
        public int LastErrorCode { get { return 0; } }

        public string TypeString { get { return m_datafile.sModel; } }

        /// <summary>
        /// Fixed type number and name for this class. Both are constants and never change per
        /// instance.
        /// </summary>
        public const int NETWORK_TYPE = 4;
        public int NetworkType { get { return NETWORK_TYPE; } }

        public const string NETWORK_NAME = "File";
        public string NetworkName { get { return NETWORK_NAME; } }

        /// <summary>
        /// Set once in the constructor from DEVICEID_OFFSET plus the static counter, and never
        /// changed afterwards.
        /// </summary>
        private int m_nDeviceID;
        public int DeviceID { get { return m_nDeviceID; } }
        /// <summary>
        /// Always true, because the only constructor sets it to true.
        /// </summary>
        private readonly bool m_bVirtual;

        /// <summary>
        /// These four stay at their defaults until the constructor fills them from the file path.
        /// </summary>
        private TARGET_ID m_targetidval = (TARGET_ID)0;
        private string m_targetid_string = "";
        private string m_targetid_fullstring = "";
        private string m_targetid_shortstring = "";

        public TARGET_ID TargetID { get { return m_targetidval; } }
        public string TargetIDString { get { return m_targetid_string; } }
        public string TargetIDFullString { get { return m_targetid_fullstring; } }
        public string TargetIDShortString { get { return m_targetid_shortstring; } }

        public ushort Type { get { return 0; } }
        public int ProtocolVer { get { return 0; } }

        public string MotorName { get { return m_datafile.sMotor; } }
        /// <summary>
        /// Adds a fixed prefix to the motor name from the file; a motor name "M1" gives "Motor:
        /// M1".
        /// </summary>
        public string MotorNameFull { get { return string.Format("Motor: {0}", m_datafile.sMotor); } }

        /// <summary>
        /// Holds four zeros until RequestSlaveInfo replaces it with the result of
        /// AnalizeVersionString.
        /// </summary>
        private int[] m_versionno = new int[4]
        {
            0,0,0,0
        };

        public string Version { get { return m_datafile.sVersion; } }
        public ushort InputPinCount { get { return 0; } }
        public ushort OutputPinCount { get { return 0; } }
        public ushort PTItemCount { get { return 0; } }
        /// <summary>
        /// Returns the array itself rather than a copy, so a caller that writes into it changes
        /// what later callers read, until the next successful RequestSlaveInfo swaps in a new
        /// array.
        /// </summary>
        public int[] VersionNo { get { return m_versionno; } }
        public int NetbaseVersion { get { return 0; } }
        public uint NetbaseVersion1 { get { return 0; } }
        public uint NetbaseVersion2 { get { return 0; } }

        public bool IsVirtual { get { return m_bVirtual; } }
        public bool IsBootloader { get { return false; } }

        /// <summary>
        /// Only records the path and sets up the identity fields. The file is not opened here, so a
        /// missing or bad file first shows up as a false result from RequestSlaveInfo.
        /// </summary>
        public CommandFile(string filename)
        {
            m_sFileName = filename;
            m_bVirtual = true;
            // Post-increment: the ID uses the counter's current value, and then the counter goes
            // up by one. The counter is never decremented, so IDs are not reused within a process.
            m_nDeviceID = DEVICEID_OFFSET + nDeviceIDIndex++;

            // The ID comes from the path string's hash cast to uint. Two instances with the same
            // path string therefore get the same TargetID within one process, while their
            // DeviceIDs still differ.
            m_targetidval = new TARGET_ID((uint)filename.GetHashCode());
            // The plain and short strings hold only the file name without its directory; the full
            // string keeps the path exactly as given.
            m_targetid_string = m_targetid_shortstring = Path.GetFileName(filename);
            m_targetid_fullstring = filename;
        }

        public void Disconnect()
        {
            // Nothing is held open between calls, so there is nothing to release here.
            logger.Debug("Disconnect called. Do nothing.");
            // do nothing
        }
        /// <summary>
        /// Loads or reloads the file and is the only method that sets m_datafile and m_versionno;
        /// it returns whether a data file was obtained.
        /// </summary>
        public bool RequestSlaveInfo()
        {
            // Cleared first so that a failed reload cannot leave data from an earlier load in
            // place.
            m_datafile = null;
            // String.Equals is ordinal and case-sensitive, so only the exact extension ".xlsx"
            // goes to the Excel loader. "Data.XLSX" and every other extension go to the text
            // loader.
            if (Path.GetExtension(m_sFileName).Equals(".xlsx"))
                m_datafile = NetworkExcelFile.LoadFile(m_sFileName);
            else
                m_datafile = NetworkTextFile.LoadFile(m_sFileName);
            // A null result from either loader counts as failure. In that case m_versionno keeps
            // whatever it held before.
            if(m_datafile != null)
            {
                // Turns the file's version text into the four numbers exposed through VersionNo.
                m_versionno = AnalizeVersionString(m_datafile.sVersion);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Motor and netbase info have no separate source here, so both requests report success
        /// without doing anything.
        /// </summary>
        public bool RequestMotorInfo()
        {
            return true;
        }
        public bool RequestNetbaseInfo()
        {
            return true;
        }

        public void CmdEnableLog(int bEnable)
        {
            logger.Debug("CmdEnableLog called. Do nothing.");
        }
        public bool CmdSetLogPath(string lpPath)
        {
            logger.Debug("CmdSetLogPath called. Do nothing.");
            return true;
        }
        /// <summary>
        /// Always reports the device as present, whether or not the file has been loaded yet.
        /// </summary>
        public bool CmdIsSlaveExist()
        {
            logger.Debug("CmdIsSlaveExist called. Do nothing.");
            return true;
        }

        /// <summary>
        /// Reads up to four dot-separated numbers between the first "(V" and the last ")". Each
        /// part is parsed as a byte, and parts that are missing or unusable become 0. For example,
        /// "Model (V1.2.3b)" gives "1.2.3b". The parts "1" and "2" parse directly, and "3b" falls
        /// back to its first run of digits, 3, so the result is [1,2,3,0].
        /// </summary>
        public static int[] AnalizeVersionString(string version)
        {
            // The result always has four elements and starts as zeros, so a null, empty or
            // unmatched version string returns [0,0,0,0].
            int[] VersionNo = new int[4];

            if(!string.IsNullOrEmpty(version))
            {
                // The match is case-sensitive, so "(v1.0)" is not found and the result stays all
                // zeros.
                int startIdx = version.IndexOf("(V");
                int endIdx = version.LastIndexOf(")");

                // If the ")" comes before the "(V", nothing is parsed. When the ")" comes after
                // it, it can never sit right after the "(", because that character is 'V'. So the
                // Substring length below is never negative, and "(V)" simply yields an empty
                // strVer.
                if (startIdx >= 0 && endIdx >= 0 && startIdx < endIdx)
                {
                    startIdx += 2;
                    string strVer = version.Substring(startIdx, endIdx - startIdx);
                    if (!string.IsNullOrEmpty(strVer))
                    {
                        string[] versionsplit = strVer.Split('.');
                        byte ver = 0;
                        // Parts beyond the fourth are ignored, so "1.2.3.4.5" gives [1,2,3,4], and
                        // "1.2" leaves the last two slots at 0.
                        for(int ii=0; ii< Math.Min(versionsplit.Length, VersionNo.Length); ii++)
                        {
                            // Fallback step: the part is split on runs of non-digits, empty pieces
                            // are dropped, and the first digit group is parsed. "rc7" gives 7,
                            // while "300" fails both parses because it exceeds the byte range, and
                            // becomes 0.
                            if (!byte.TryParse(versionsplit[ii], out ver))
                            {
                                var chars = Regex.Split(versionsplit[ii], @"\D+").Where(s => !string.IsNullOrWhiteSpace(s)).ToArray();
                                if (chars.Length == 0 || !byte.TryParse(chars[0], out ver))
                                    ver = 0;
                            }
                            VersionNo[ii] = ver;
                        }
                    }
                }
            }
            return VersionNo;
        }

        /// <summary>
        /// Looks the parameter up in the loaded file and parses its text as an int. It returns
        /// false, with lValue left at 0, when the number is absent or the text is not an integer;
        /// "1.5", for instance, fails int.TryParse.
        /// </summary>
        public bool CmdGetParameter(uint iParamNo, out int lValue)
        {
            lValue = 0;
            bool result = false;
            string sValue = "";
            // Throws if RequestSlaveInfo has not succeeded, because m_datafile is null then.
            if (m_datafile.GetParameterValue(iParamNo, ref sValue))
            {
                result = int.TryParse(sValue, out lValue);
            }
            else
                result = false;
            
            // Logs the raw text from the file, so a parse failure shows the offending value at
            // Error level.
            logger.Log(result ? LogLevel.Info : LogLevel.Error, "GetParameter({0}, [{1}])", iParamNo, sValue);
            return result;
        }
        /// <summary>
        /// The file holds no separate ROM values, so this read always fails and outputs 0.
        /// </summary>
        public bool CmdGetROMParameter(uint iParamNo, out int lROMValue)
        {
            lROMValue = 0;
            logger.Debug("CmdGetROMParameter called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Reports success but stores nothing, so a later CmdGetParameter still returns the value
        /// from the file.
        /// </summary>
        public bool CmdSetParameter(uint iParamNo, int lValue)
        {
            logger.Debug("CmdSetParameter({0}, {1}) called. Do nothing.", iParamNo, lValue);
            return true;
        }

        /// <summary>
        /// Unlike the set call above, saving reports failure.
        /// </summary>
        public bool CmdSaveAllParameters()
        {
            logger.Debug("CmdSaveAllParameters called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The status reads in this group and the next return false with every output set to 0,
        /// because the file carries no live status.
        /// </summary>
        public bool CmdGetAllStatus(out uint dwInStatus, out uint dwOutStatus, out uint dwAxisStatus,
            out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
        {
            dwInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wPosItemNo = 0;

            return false;
        }

        public bool CmdGetAllStatusV8(out ulong uInStatus, out uint dwOutStatus, out uint dwAxisStatus,
            out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wPosItemNo)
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

        public bool CmdGetAllABSStatusV8(out ulong uInStatus, out uint dwOutStatus, out uint dwAxisStatus,
            out int lCmdPos, out int lActPos, out int lPosErr, out int lActVel, out ushort wCurrPosItemNo)
        {
            uInStatus = 0;
            dwOutStatus = 0;
            dwAxisStatus = 0;
            lCmdPos = 0;
            lActPos = 0;
            lPosErr = 0;
            lActVel = 0;
            wCurrPosItemNo = 0;

            return false;
        }

        /// <summary>
        /// The arrays passed in are left untouched, and the call fails.
        /// </summary>
        public bool CmdGetAllStatusEx(byte[] types, int[] datas)
        {
            return false;
        }

        public bool CmdGetAxisStatus(out uint axisstatus)
        {
            axisstatus = 0;
            return false;
        }

        /// <summary>
        /// Both overloads give alarm type 0 and report failure; the bPrintLog flag has no effect.
        /// </summary>
        public bool CmdGetAlarmType(out byte nAlarmType)
        {
            nAlarmType = 0;
            return false;
        }
        public bool CmdGetAlarmType(out byte nAlarmType, bool bPrintLog)
        {
            nAlarmType = 0;
            return false;
        }

        /// <summary>
        /// From here on the motion, stop and override commands only log at debug level and return
        /// false, so any caller that checks the result sees each one refused.
        /// </summary>
        public bool CmdClearPosition()
        {
            logger.Debug("CmdClearPosition called. Do nothing.");
            return false;
        }
        public bool CmdServoEnable(bool bEnable)
        {
            logger.Debug("CmdServoEnable called. Do nothing.");
            return false;
        }

        public bool CmdServoAlarmReset()
        {
            logger.Debug("CmdServoAlarmReset called. Do nothing.");
            return false;
        }

        public bool CmdStepAlarmReset(bool bEnable)
        {
            logger.Debug("CmdStepAlarmReset called. Do nothing.");
            return false;
        }

        public bool CmdMoveStop()
        {
            logger.Debug("CmdMoveStop called. Do nothing.");
            return false;
        }

        public bool CmdEmergencyStop()
        {
            logger.Debug("CmdEmergencyStop called. Do nothing.");
            return false;
        }

        public bool CmdMoveSingleAxisAbsPos(int lAbsPos, uint lVelocity, bool bPrintLog = true)
        {
            logger.Debug("CmdMoveSingleAxisAbsPos called. Do nothing.");
            return false;
        }

        public bool CmdMoveSingleAxisIncPos(int lIncPos, uint lVelocity)
        {
            logger.Debug("CmdMoveSingleAxisIncPos called. Do nothing.");
            return false;
        }

        public bool CmdMoveVelocity(uint lVelocity, int iDir)
        {
            logger.Debug("CmdMoveVelocity called. Do nothing.");
            return false;
        }

        public bool CmdMoveToLimit(uint lSpeed, int iLimitDir)
        {
            logger.Debug("CmdMoveToLimit called. Do nothing.");
            return false;
        }

        public bool CmdMoveOriginSingleAxis()
        {
            logger.Debug("CmdMoveOriginSingleAxis called. Do nothing.");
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

        /// <summary>
        /// The debug message text differs from the method name; it is what appears in the log for
        /// this call.
        /// </summary>
        public bool CmdMovePush(uint dwStartSpd, uint dwMoveSpd, int lPosition, ushort wAccel,
            ushort wDecel, ushort wPushRate, uint dwPushSpd, int lEndPosition, ushort wPushMode)
        {
            logger.Debug("FAS_MovePush called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The push status output is 0, and the call fails.
        /// </summary>
        public bool CmdGetPushStatus(out byte nPushStatus)
        {
            nPushStatus = 0;
            logger.Debug("CmdGetPushStatus called. Do nothing.");
            return false;
        }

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
        /// The trigger output calls do nothing and fail; the status output is 0.
        /// </summary>
        public bool CmdTriggerOutput_RunA(int bStartTrigger, int lStartPos,
            uint dwPeriod, uint dwPulseTime)
        {
            logger.Debug("CmdTriggerOutput_RunA called. Do nothing.");
            return false;
        }
        public bool CmdTriggerOutput_Status(out byte bTriggerStatus)
        {
            bTriggerStatus = 0;
            logger.Debug("CmdTriggerOutput_Status called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The log reads set buff to null rather than an empty list, so callers must check the
        /// result before touching the buffer.
        /// </summary>
        public bool CmdGetAlarmLogs(out List<byte> buff)
        {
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

        /// <summary>
        /// Both overloads of each IO set call fail without effect.
        /// </summary>
        public bool CmdSetIOInput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }

        public bool CmdSetIOInput(byte inputno, bool bSet)
        {
            logger.Debug("CmdSetIOInput called. Do nothing.");
            return false;
        }

        public bool CmdSetIOOutput(uint dwIOSETMask, uint dwIOCLRMask)
        {
            logger.Debug("CmdSetIOOutput called. Do nothing.");
            return false;
        }

        public bool CmdSetIOOutput(byte outputno, bool bSet)
        {
            logger.Debug("CmdSetIOOutput called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Reads an input pin's logic and level text from the file. A logic number of 0 or less
        /// means no function (bNone true), and a positive number N gives nLogic N-1; the file
        /// numbers from 1, the output from 0. For example, "5" and "1" give bNone false, nLogic 4,
        /// bLevel 1, while "0" and "1" give bNone true, nLogic 0, bLevel 1.
        /// </summary>
        public bool CmdGetInputAssignMap(byte iInPinNo, out bool bNone, out byte nLogic, out byte bLevel)
        {
            bNone = false;
            nLogic = 0;
            bLevel = 0;
            bool result = true;
            string sLogical = "", sLevel = "";
            int ival;

            if (m_datafile.GetInputAssignMapValue(iInPinNo, ref sLogical, ref sLevel))
            {
                // Empty logic text is not an error: bNone stays false, nLogic is 0, and the result
                // then depends only on whether the level parses.
                if(sLogical.Length <= 0)
                    nLogic = 0;
                else if (int.TryParse(sLogical, out ival))
                {
                    if (ival <= 0)
                    {
                        bNone = true;
                        nLogic = 0;
                    }
                    else
                    {
                        bNone = false;
                        nLogic = (byte)(ival - 1);
                    }
                }
                else
                    result = false;
                // An empty or non-numeric level also makes the call fail and leaves bLevel at 0.
                if(int.TryParse(sLevel, out ival))
                    bLevel = (byte)ival;
                else
                    result = false;
            } else
                result = false;

            // Both raw strings are logged, so a failed lookup or parse shows up at Error level
            // with the text found.
            logger.Log(result ? LogLevel.Info : LogLevel.Error, 
                "GetInputAssignMap({0}, [{1}], [{2}])", iInPinNo, sLogical, sLevel);

            return result;
        }
        /// <summary>
        /// Follows the same rules as CmdGetInputAssignMap, looked up in the file's output map by
        /// pin number.
        /// </summary>
        public bool CmdGetOutputAssignMap(byte iOutPinNo, byte offset, out bool bNone, out byte nLogic, out byte bLevel)
        {
            bNone = false;
            nLogic = 0;
            bLevel = 0;
            bool result = true;
            string sLogical = "", sLevel = "";
            int ival;

            // Throws if no file is loaded, like the other reads of m_datafile.
            if (m_datafile.GetOutputAssignMapValue(iOutPinNo, 
                ref sLogical, ref sLevel))
            {
                if (sLogical.Length <= 0)
                    nLogic = 0;
                else if (int.TryParse(sLogical, out ival))
                {
                    if (ival <= 0)
                    {
                        bNone = true;
                        nLogic = 0;
                    }
                    else
                    {
                        bNone = false;
                        nLogic = (byte)(ival - 1);
                    }
                }
                else
                    result = false;
                if (int.TryParse(sLevel, out ival))
                    bLevel = (byte)ival;
                else
                    result = false;
            }
            else
                result = false;

            logger.Log(result ? LogLevel.Info : LogLevel.Error,
                "GetOutputAssignMap({0}, [{1}], [{2}])", iOutPinNo, sLogical, sLevel);

            return result;
        }

        /// <summary>
        /// Both assign map writes report success but store nothing, so later reads still return the
        /// file's values.
        /// </summary>
        public bool CmdSetInputAssignMap(byte iInPinNo, bool bNone, byte nLogic, byte bLevel)
        {
            logger.Debug("CmdSetInputAssignMap called. Do nothing.");
            return true;
        }
        public bool CmdSetOutputAssignMap(byte iOutPinNo, byte offset, bool bNone, byte nLogic, byte bLevel)
        {
            logger.Debug("CmdSetOutputAssignMap called. Do nothing.");
            return true;
        }

        /// <summary>
        /// Reloading the map from ROM has no counterpart here and fails.
        /// </summary>
        public bool CmdIOAssignMapReadROM()
        {
            logger.Debug("CmdIOAssignMapReadROM called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The item is filled by the data file's GetPTValue, and the log level follows that call's
        /// result. It throws before a successful load, because m_datafile is null then.
        /// </summary>
        public bool CmdPosTableReadItem(ushort wItemNo, ref PTITEM ptitem)
        {
            bool result = false;

            result = m_datafile.GetPTValue(wItemNo, ptitem);

            logger.Log(result ? LogLevel.Info : LogLevel.Error,
                    "PosTableReadItem({0}, [..])", wItemNo);

            return result;
        }
        /// <summary>
        /// Writing, running and ROM access for the position table all log and fail, so only reads
        /// work.
        /// </summary>
        public bool CmdPosTableWriteItem(ushort wItemNo, PTITEM lpItem)
        {
            logger.Debug("CmdPosTableWriteItem called. Do nothing.");
            return false;
        }
        public bool CmdPosTableRunItem(ushort wItemNo)
        {
            logger.Debug("CmdPosTableRunItem called. Do nothing.");
            return false;
        }
        public bool CmdPosTableSingleRunItem(bool bNextMove, ushort wItemNo)
        {
            logger.Debug("CmdPosTableSingleRunItem called. Do nothing.");
            return false;
        }
        public bool CmdPosTableReadROM()
        {
            logger.Debug("CmdPosTableReadROM called. Do nothing.");
            return false;
        }
        public bool CmdPosTableWriteROM()
        {
            logger.Debug("CmdPosTableWriteROM called. Do nothing.");
            return false;
        }

        /// <summary>
        /// The IO gate calls below leave their ref arguments unchanged and return false; some also
        /// log at debug level.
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

        public bool CmdIOGateGetLatchCountAll(uint[] puAllCount)
        {
            return false;
        }

        public bool CmdIOGateGetLatchCountAll32(uint[] puAllCount)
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

        /// <summary>
        /// The AD, DAC and counter configuration calls below log and fail, leaving ref arguments as
        /// the caller passed them.
        /// </summary>
        public bool CmdSetADConfig(byte channel, IO_AD_DATA_TYPE type, int value, ref int recv)
        {
            logger.Debug("CmdSetADConfig called. Do nothing.");
            return false;
        }

        public bool CmdGetADConfig(byte channel, IO_AD_DATA_TYPE type, ref int value)
        {
            logger.Debug("CmdGetADConfig called. Do nothing.");
            return false;
        }

        public bool CmdLoadADConfig()
        {
            logger.Debug("CmdLoadADConfig called. Do nothing.");
            return false;
        }

        public bool CmdSaveADConfig()
        {
            logger.Debug("CmdSaveADConfig called. Do nothing.");
            return false;
        }

        public bool CmdReadADValue(byte channel, ref short advalue)
        {
            logger.Debug("CmdReadADValue called. Do nothing.");
            return false;
        }

        /// <summary>
        /// Unlike the other AD reads, this one reports success and returns a default-initialised
        /// buffer.
        /// </summary>
        public bool CmdReadADAllValue(byte offset, out IO_AD_BUFFER adbuffer)
        {
            adbuffer = new IO_AD_BUFFER();
            return true;
        }

        /// <summary>
        /// Returns a default-initialised result but reports failure.
        /// </summary>
        public bool CmdGetAllADResult(out IO_AD_RESULT result)
        {
            result = new IO_AD_RESULT();
            return false;
        }

        public bool CmdGetADResult(byte channel, ref float adresult)
        {
            logger.Debug("CmdGetADResult called. Do nothing.");
            return false;
        }

        public bool CmdSetADRange(byte channel, IO_AD_RANGE range)
        {
            logger.Debug("CmdSetADRange called. Do nothing.");
            return false;
        }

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

        public bool CmdCounterCommand(byte channel, IO_COUNTER_CMD cmd, int data)
        {
            logger.Debug("CmdCounterCommand called. Do nothing.");
            return false;
        }

        /// <summary>
        /// These two counter reads report success without writing value or dwStatus, so the caller
        /// keeps whatever it passed in.
        /// </summary>
        public bool CmdGetCounterValue(byte channel, IO_COUNTER_VALUE type, ref int value)
        {
            logger.Debug("CmdGetCounterValue called. Do nothing.");
            return true;
        }

        public bool CmdGetCounterStatus(ref uint dwStatus)
        {
            logger.Debug("CmdGetCounterStatus called. Do nothing.");
            return true;
        }

        public bool CmdSetCounterTrigger(byte channel, bool bStartTrigger, int lStartPos,
                uint dwPeriod, uint dwPulseTime, uint dwTriggerCnt)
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
        /// The SPEED series calls below all log and fail, leaving their ref arguments unchanged.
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
        /// The ack and firmware query fail; the firmware type output is 0.
        /// </summary>
        public bool CmdAck()
        {
            return false;
        }
        public bool CmdGetFirmwareInfo(out byte pType)
        {
            pType = 0;
            return false;
        }

        /// <summary>
        /// Both position table existence queries set bitarray to null, so callers must check the
        /// result first.
        /// </summary>
        public bool CmdPosTableIsDataExist(out bool[] bitarray)
        {
            bitarray = null;
            return false;
        }

        public bool CmdPosTableIsDataExistEx(uint section, out bool[] bitarray)
        {
            bitarray = null;
            return false;
        }

        /// <summary>
        /// The encoder, current, calibration and ROM queries below fail, with any out values set to
        /// 0 or empty.
        /// </summary>
        public bool CmdSERVOGetEncoder(out ushort wEncoderVal)
        {
            wEncoderVal = 0;
            return false;
        }
        public bool CmdSTEPGetCurrent(byte iMotorIndex, out ushort wCurrent)
        {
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
            return false;
        }
        public bool CmdIsRunROMExist(out int bRunROM)
        {
            bRunROM = 0;
            return false;
        }
        /// <summary>
        /// The flash, boot ROM and netbase ROM erase and write calls fail without touching the data
        /// passed in.
        /// </summary>
        public bool CmdEraseFLASH()
        {
            return false;
        }

        public bool CmdWriteFLASH(uint dwStartAddr, byte[] lpDATA, byte nDataSize)
        {
            return false;
        }
        public bool CmdRebootBootROM()
        {
            return false;
        }
        public bool CmdRebootRunROM()
        {
            return false;
        }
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

        /// <summary>
        /// The hidden parameter read returns a default-initialised structure and reports failure;
        /// the write fails too.
        /// </summary>
        public bool CmdSetHiddenParam(PELRELIX.SERVO_MOTOR_DB motordb)
        {
            return false;
        }
        public bool CmdGetHiddenParam(out PELRELIX.SERVO_MOTOR_DB motordb)
        {
            motordb = new PELRELIX.SERVO_MOTOR_DB();
            return false;
        }

        /// <summary>
        /// The driver version read returns a default-initialised structure, and the driver
        /// parameter and function calls fail with zeroed outputs.
        /// </summary>
        public bool CmdDriverGetVersion(out PELRELIX.STEP_VERSION lpVersion)
        {
            lpVersion = new PELRELIX.STEP_VERSION();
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
        public bool CmdDrive2GetVersion(out ushort uVer1, out uint uVer2)
        {
            uVer1 = 0;
            uVer2 = 0;
            return false;
        }
        public bool CmdDrive2GetParam(ushort addr, out int lParamValue)
        {
            lParamValue = 0;
            return false;
        }
        public bool CmdDrive2SetParam(ushort addr, int lParamValue)
        {
            return false;
        }
        /// <summary>
        /// Both overloads zero their outputs and fail; the bLog flag in the second has no effect.
        /// </summary>
        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, out ushort nRecv1, out int lRecv2)
        {
            nRecv1 = 0;
            lRecv2 = 0;
            return false;
        }

        public bool CmdDrive2Function(byte nFunc, ushort addr, int lData, 
            out ushort nRecv1, out int lRecv2, bool bLog)
        {
            nRecv1 = 0;
            lRecv2 = 0;
            return false;
        }
        /// <summary>
        /// The alarm log entry is not written; every ref value stays as the caller passed it.
        /// </summary>
        public bool CmdSPEEDGetAlarmLog(byte nAlarmIndex,
            ref uint dwAlarmCode, ref uint dwTime, ref uint dwCmdSpd,
            ref uint dwActSpd, ref uint dwLoad, ref uint dwTemp, ref uint dwVDC)
        {
            return false;
        }

        /// <summary>
        /// Reboot, temperature and voltage calls fail with no effect.
        /// </summary>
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



        /// <summary>
        /// The receive buffer is an empty array rather than null, unlike the alarm and warning log
        /// reads.
        /// </summary>
        public bool CmdCustomizeFunction(byte[] pSendBuff, out byte[] pRecvBuff)
        {
            pRecvBuff = new byte[0];
            return false;
        }
        /// <summary>
        /// Object reads and writes fail; the ref value is left unchanged.
        /// </summary>
        public bool CmdObjectRead(ushort id, ref int value)
        {
            return false;
        }
        public bool CmdObjectWrite(ushort id, int value)
        {
            return false;
        }

        /// <summary>
        /// One logger shared by all instances; the debug entries above name the command that was
        /// ignored.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by all instances for the life of the process. Only the constructor increments it,
        /// and the increment has no locking.
        /// </summary>
        private static int nDeviceIDIndex = 0;
    }

}
