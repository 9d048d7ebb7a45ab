/*
 * Backs up and restores the settings of a list of motion devices: parameters, IO assign maps and
 * position tables, one group of files per device. The two public handlers, AllDataSave_Param_IO_PT
 * and AllDataLoad_Param_IO_PT, take a List<Motion> in e.Argument and are meant to run as
 * BackgroundWorker DoWork handlers. Saving first reads all three groups from every device through
 * AllDataRead, then writes an .fpt, .fit and .txt file for each device. Loading uses
 * listLoadAllDataSelectFileName, which must hold one entry per motion index, checks each entry
 * with AllDataLoad_ListCheck and then writes parameters, IO maps and position items back to the
 * device. Each helper signals failure by setting e.Result to false, and all of them add their
 * share of progress to one running percentage passed by ref.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace NetworkModule
{
    /// <summary>
    /// One instance is shared through Instance, so the selection list and root folder set by one
    /// caller are the ones the next save or load uses.
    /// </summary>
    public class Motion_LoadSaveAllFile
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private static Motion_LoadSaveAllFile instance = null;

        /// <summary>
        /// The instance is created on the first get and the same one is returned on every later
        /// get.
        /// </summary>
        public static Motion_LoadSaveAllFile Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Motion_LoadSaveAllFile();
                }
                return instance;
            }
        }
        #region 1.AllDataLoad
        /// <summary>
        /// Writes at Debug level only. The load path reports its failures through here, while fatal
        /// read failures in AllDataRead go to logger.Fatal directly.
        /// </summary>
        public void LoggerErrorShow(string strMsg)
        {
            logger.Debug(strMsg);
        }

        /// <summary>
        /// Entries are indexed the same way as the motion list given to the load handler, so entry
        /// i describes the file for motion i. The getter returns this live list, and callers fill
        /// it in place.
        /// </summary>
        private List<SELECT_FILE> m_listLoadAllDataSelectFileName = new List<SELECT_FILE>();
        public List<SELECT_FILE> listLoadAllDataSelectFileName { get { return m_listLoadAllDataSelectFileName; } }
        /// <summary>
        /// This is a struct, so reading an element from the list yields a copy. To change the check
        /// flag or the name of an entry, the whole element must be replaced in the list.
        /// </summary>
        public struct SELECT_FILE
        {
            public bool m_bCheck;
            public string m_strFileName;
        };
        /// <summary>
        /// This is the folder that saved files go into. When it is null or empty,
        /// AllDataSave_Param_IO_PT returns at once and leaves e.Result unset.
        /// </summary>
        private string m_strAllDataRoot = "";

        public string strAllDataRoot { get { return m_strAllDataRoot; } set { m_strAllDataRoot = value; } }

        /// <summary>
        /// Refreshes every motion from its device in three stages: parameter values, IO assign maps
        /// and position table items. Null entries are logged and skipped. The first failed device
        /// command stops the whole call with false, so later motions are not read at all, and the
        /// loaded flag of the failing stage stays false. If every stage succeeds for every motion,
        /// the method returns true.
        /// </summary>
        public bool AllDataRead(List<Motion> lstMotions)
        {
            #region 1.1) ALL ReadDataitem
            int val;
            for (int iMotion = 0; iMotion < lstMotions.Count; iMotion++)
            {
                if (lstMotions[iMotion] == null)
                {
                    LoggerErrorShow("[" + (iMotion + 1) + "] Motion Data is empty");
                    continue;
                }

                val = 0;
                bool bParameterLoaded = true;
                int cnt = lstMotions[iMotion].Parameters.Count;
                foreach (PARAMETER p in lstMotions[iMotion].Parameters)
                {
                    // When one parameter read fails, the method logs, marks ParameterLoaded false
                    // and returns false for the whole list, not just for this motion.
                    if (!lstMotions[iMotion].Command.CmdGetParameter(p.No, out val))
                    {
                        logger.Fatal("LoadParameters failed");
                        bParameterLoaded = false;
                        lstMotions[iMotion].ParameterLoaded = bParameterLoaded;
                        return lstMotions[iMotion].ParameterLoaded;
                    }

                    // The value just read from the device becomes the parameter's value, which
                    // AllDataSave_Param later writes to file.
                    p.InitializeValue(val);
                }



                // FindParameter can return null, and then the comment override is skipped. It also
                // only runs when the parameter carries comments.
                PARAMETER pp = lstMotions[iMotion].FindParameter("PULSEPERREVOLUTION");
                if (pp != null && pp.IsCommented)
                {
                    // Each alternative comment of this parameter is replaced with the encoder
                    // value read from the device, written as text. If CmdSERVOGetEncoder fails,
                    // newStr keeps the current comment, so that comment is written back unchanged.
                    // The encoder is queried once for each alternative.
                    foreach (int count in pp.GetAlternativeComments())
                    {
                        string newStr = pp.GetComment(count);
                        // Encoder Setting of Position Feedback
                        ushort wVal = 0;
                        if (lstMotions[iMotion].Command.CmdSERVOGetEncoder(out wVal))
                        {
                            newStr = wVal.ToString();
                        }
                        pp.OverrideComments(count, newStr);
                    }
                }
                lstMotions[iMotion].ParameterLoaded = bParameterLoaded;
                logger.Debug("LoadParameters complete");

                logger.Debug("LoadIOAssignMap started.");
                // The flag is cleared before the pins are read, so any early return below leaves
                // IOAssignMapLoaded false.
                lstMotions[iMotion].IOAssignMapLoaded = false;
                bool bIOAssignMapLoaded = true;
                int nIN = lstMotions[iMotion].InputPins.Count;
                int nOUT = lstMotions[iMotion].OutputPins.Count;
                foreach (IOPINS p in lstMotions[iMotion].InputPins)
                {
                    // Failing to read a single input pin ends the whole read with false.
                    if (!lstMotions[iMotion].GetInputAssignMap(p, false))
                    {
                        logger.Fatal("LoadIOAssignMap failed");
                        bIOAssignMapLoaded = false;
                        lstMotions[iMotion].IOAssignMapLoaded = bIOAssignMapLoaded;
                        return lstMotions[iMotion].IOAssignMapLoaded;
                    }
                }
                foreach (IOPINS p in lstMotions[iMotion].OutputPins)
                {
                    // A failed output pin also returns false. Unlike the input loop, it writes no
                    // Fatal log.
                    if (!lstMotions[iMotion].GetOutputAssignMap(p, false))
                    {
                        bIOAssignMapLoaded = false;
                        lstMotions[iMotion].IOAssignMapLoaded = bIOAssignMapLoaded;
                        return lstMotions[iMotion].IOAssignMapLoaded;
                    }
                }

                lstMotions[iMotion].IOAssignMapLoaded = bIOAssignMapLoaded;
                logger.Debug("LoadIOAssignMap complete.");




                logger.Debug("LoadPTItems started.");
                // wItemNo goes up for every slot, empty ones included, so the item number read
                // from the device always equals the list index. For example, i = 3 reads item 3.
                ushort wItemNo = 0;
                lstMotions[iMotion].PTItemLoaded = false;
                bool bPTItemLoaded = true;
                for (int i = 0; i < lstMotions[iMotion].PTItems.Count; i++)
                {
                    PTITEM CurrentData = lstMotions[iMotion].PTItems[i];
                    // Empty items are not requested from the device. They are cleared locally
                    // instead.
                    if (!CurrentData.IsEmpty)
                    {
                        // Non-empty items are filled from the device item with the same number. A
                        // failed read ends the whole call with false.
                        if (!lstMotions[iMotion].Command.CmdPosTableReadItem(wItemNo, ref CurrentData))
                        {
                            logger.Fatal("LoadPTItems failed");
                            bPTItemLoaded = false;
                            lstMotions[iMotion].PTItemLoaded = bPTItemLoaded;
                            return lstMotions[iMotion].PTItemLoaded;
                        }
                    }
                    else
                    {
                        CurrentData.clear();
                    }
                    wItemNo++;
                    // The flag is only set inside the loop. With an empty PTItems list,
                    // PTItemLoaded stays false, yet the method still goes on and returns true.
                    lstMotions[iMotion].PTItemLoaded = bPTItemLoaded;
                }
                logger.Debug("ReadPTItems complete.");
            }
            #endregion
            return true;
        }

        /// <summary>
        /// Writes one device's parameters to a new text file: the header, then the parameter
        /// section with its count, then every value keyed by parameter number, then Save. Progress
        /// gives each device 100/nDevicesCnt percent and parameters one third of that. For 2
        /// devices and 50 parameters, the 25th parameter gives 2500/300 ≈ 8.33, reported as 8 plus
        /// the int part of fLastPercent. worker is checked for null when testing cancellation but
        /// not before ReportProgress, so it must be non-null.
        /// </summary>
        public void AllDataSave_Param(Motion motiondevice, int index, int nDevicesCnt, string sParamFileName, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            NetworkDataFile networkParamDataFile = NetworkTextFile.CreateFile(sParamFileName, motiondevice.ProductID, motiondevice.VersionString, motiondevice.MotorName);

            networkParamDataFile.WriteInfo();

            // The count is assigned before WriteParameterInfo so it is in place when the parameter
            // section is written.
            networkParamDataFile.nParamCount = motiondevice.Parameters.Count;
            networkParamDataFile.WriteParameterInfo();

            double fPercent = 0.0F;
            int cnt = 0;
            int totalcnt = motiondevice.Parameters.Count;
            foreach (PARAMETER p in motiondevice.Parameters)
            {
                // Save Parameter
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("SaveParameter cancelled.");
                    if (e != null) e.Result = false;
                    return;
                }
                networkParamDataFile.SetParameterValue(p.No, p.Value);

                // The product cnt*100 is an int and is then turned into double. The denominator
                // spreads the work over all devices and three file groups, so one full parameter
                // pass adds 100/(3·nDevicesCnt).
                fPercent = ((double)(++cnt * 100 /* Process Percent Number */) / (double)(totalcnt * nDevicesCnt * 3 /* 3 Groups of Files */));
                worker.ReportProgress((int)fPercent + (int)fLastPercent, "SAVE PARAMETER [" + (index + 1) + "/" + nDevicesCnt + "]");
            }
            // The running total is only raised when it stays at or below 100. A share that would
            // push it past 100 is dropped completely, not clipped.
            if (fLastPercent + fPercent <= 100)
                fLastPercent += fPercent;
            // e.Result is only touched on failure. On success it stays as it was, and the caller
            // sets true only after every device is done.
            if (!networkParamDataFile.Save())
            {
                logger.Debug("Failed to save Parameter file.");
                if (e != null) e.Result = false;
                return;
            }
        }

        /// <summary>
        /// Writes one device's IO assign map to a text file: the header, then the IO section, then
        /// each input pin and each output pin, then Save. Inputs and outputs each take half of the
        /// device's one-third share, hence the factor 2·3 in the denominators. With 8 inputs and
        /// one device, each input adds 100/48 ≈ 2.08, and all eight add 16.67. There is no
        /// cancellation check here, and progress is only computed when the worker reports progress.
        /// </summary>
        public void AllDataSave_InOutput(Motion motiondevice, int index, int nDevicesCnt, string sIOFileName, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            NetworkDataFile networkIODataFile = NetworkTextFile.CreateFile(sIOFileName, motiondevice.ProductID, motiondevice.VersionString, motiondevice.MotorName);

            double fPercent_IN = 0.0F, fPercent_OUT = 0.0F;
            fPercent_IN = 0.0D; fPercent_OUT = 0.0D;
            int cnt = 0;

            networkIODataFile.WriteInfo();
            networkIODataFile.WriteIOAssignMapInfo();
            // With no input pins the loop does not run and the division is never evaluated, so
            // fPercent_IN stays 0.
            foreach (IOPINS p in motiondevice.InputPins)
            {
                // Save IO Assiged Map
                networkIODataFile.SetInputAssignMapValue(p);
                if (worker != null && worker.WorkerReportsProgress)
                {
                    fPercent_IN = (double)(++cnt * 100 /* Process Percent Number */) / (double)(motiondevice.InputPins.Count * 2 * 3 * nDevicesCnt);
                    worker.ReportProgress((int)fPercent_IN + (int)fLastPercent, "SAVE INPUT [" + (index + 1) + "/" + nDevicesCnt + "]");
                }
            }
            if (fLastPercent + fPercent_IN <= 100)
                fLastPercent += fPercent_IN;

            // The counter restarts so the output share is measured from zero, separately from the
            // inputs.
            cnt = 0;
            foreach (IOPINS p in motiondevice.OutputPins)
            {
                // Save IO Assiged Map
                networkIODataFile.SetOutputAssignMapValue(p);
                if (worker != null && worker.WorkerReportsProgress)
                {
                    fPercent_OUT = (double)(++cnt * 100 /* Process Percent Number */) / (double)(motiondevice.OutputPins.Count * 2 * 3 * nDevicesCnt);
                    worker.ReportProgress((int)fPercent_OUT + (int)fLastPercent, "SAVE OUTPUT [" + (index + 1) + "/" + nDevicesCnt + "]");
                }
            }
            if (fLastPercent + fPercent_OUT <= 100)
                fLastPercent += fPercent_OUT;
            if (!networkIODataFile.Save())
            {
                logger.Debug("Failed to save IO AssignMap file.");
                if (e != null) e.Result = false;
                return;
            }
        }

        /// <summary>
        /// Writes one device's position table to a text file and saves it. Every item counts toward
        /// progress, but only items with CmdExisted set are written, keyed by their own No.
        /// Cancelling returns before Save with Result set to false. As in the parameter save,
        /// ReportProgress is called on worker with no null check.
        /// </summary>
        public void AllDataSave_PosTable(Motion motiondevice, int index, int nDevicesCnt, string sPTFileName, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            NetworkDataFile networkPTDataFile = NetworkTextFile.CreateFile(sPTFileName, motiondevice.ProductID, motiondevice.VersionString, motiondevice.MotorName);
            networkPTDataFile.WritePositionTableInfo();

            int cnt = 0;
            double fPercent = 0.0F;
            foreach (PTITEM ptitem in motiondevice.PTItems)
            {
                // Save PT
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("SavePosTableData cancelled.");
                    if (e != null) e.Result = false;
                    return;
                }
                if (ptitem.CmdExisted)
                    networkPTDataFile.SetPTValue(ptitem.No, ptitem);
                // Example: 64 items and 1 device give 100/192 ≈ 0.52 per item, so a full pass adds
                // 33.33.
                fPercent = (double)(100 * ++cnt) / (double)(motiondevice.PTItems.Count * 3 * nDevicesCnt);
                worker.ReportProgress((int)fPercent + (int)fLastPercent, "SAVE POSTABLE [" + (index + 1) + "/" + nDevicesCnt + "]");
            }
            if (fLastPercent + fPercent <= 100)
                fLastPercent += fPercent;
            if (!networkPTDataFile.Save())
            {
                logger.Debug("Failed to save PT (text) file.");
                if (e != null) e.Result = false;
                return;
            }
        }

        /// <summary>
        /// DoWork handler for saving. e.Argument must be a List&lt;Motion&gt;, and sender must be a
        /// BackgroundWorker that reports progress. If the root is empty, or if AllDataRead fails,
        /// it returns with e.Result left unset. Otherwise each device in turn gets three files
        /// named after its TargetIDShortString. For example, ALL_01.fpt comes first, and Replace
        /// turns it into ALL_01.fit and then ALL_01.txt.
        /// </summary>
        public void AllDataSave_Param_IO_PT(object sender, DoWorkEventArgs e)
        {
            if (m_strAllDataRoot == null || m_strAllDataRoot == "")
            {
                return;
            }
            BackgroundWorker bw = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            bw.ReportProgress(0, "Reading Data... Wait Please");
            #region 1) ALL ReadDataitem
            // All devices are read before any file is written, so the files reflect the device
            // state at save time and not stale values in memory.
            if (!AllDataRead(lstMotions))
            {
                return;
            }
            #endregion

            #region 2) CreateSaveFile
            logger.Debug("LoadParameters started");

            // A single accumulator is passed by ref through all three helpers and all devices, so
            // each call starts its progress where the previous call ended.
            double fPercent = 0;
            for (int SubDevicenIndex = 0; SubDevicenIndex < lstMotions.Count; SubDevicenIndex++)
            {
                string paramfilename = System.IO.Path.Combine(m_strAllDataRoot, "ALL_" + lstMotions[SubDevicenIndex].TargetIDShortString + ".fpt");
                AllDataSave_Param(lstMotions[SubDevicenIndex], SubDevicenIndex, lstMotions.Count, paramfilename, ref bw, ref e, ref fPercent);
                // Equals(e.Result, false) only holds when a helper stored a boxed false. A null
                // Result still passes, so the next group runs. The first failure stops all
                // remaining groups and devices.
                if (Equals(e.Result, false)) return;
                string iofilename = paramfilename.Replace(".fpt", ".fit");
                AllDataSave_InOutput(lstMotions[SubDevicenIndex], SubDevicenIndex, lstMotions.Count, iofilename, ref bw, ref e, ref fPercent);
                if (Equals(e.Result, false)) return;
                string ptfilename = iofilename.Replace(".fit", ".txt");
                AllDataSave_PosTable(lstMotions[SubDevicenIndex], SubDevicenIndex, lstMotions.Count, ptfilename, ref bw, ref e, ref fPercent);
                if (Equals(e.Result, false)) return;
            }
            #endregion

            // Success is only reported after every device has written all three files.
            e.Result = true;
        }

        /// <summary>
        /// Returns true only when the device is non-null, its list entry is checked, the name isn't
        /// "NULL.fpt", the file loads as a device and the ProductID matches. The device created here
        /// serves only this check.
        /// </summary>
        public bool AllDataLoad_ListCheck(List<Motion> lstMotions, int iIndex)
        {
            if (lstMotions[iIndex] == null)
            {
                LoggerErrorShow("[" + (iIndex + 1) + "] Motion Data is empty");
                return false;
            }

            // The selection list must have an entry at iIndex. Unchecked entries and the NULL.fpt
            // placeholder are skipped without any log.
            if (listLoadAllDataSelectFileName[iIndex].m_bCheck == false || listLoadAllDataSelectFileName[iIndex].m_strFileName == "NULL.fpt")
            {
                return false;
            }

            string strFileName_Param = listLoadAllDataSelectFileName[iIndex].m_strFileName;
            // This device is built from the file only to check that it loads and to compare its
            // model. The caller builds another one from the same file for the actual load.
            IDevice networkdevice = NetworkManager.Instance.CreateDeviceFromFile(strFileName_Param);

            if (networkdevice == null)
            {
                LoggerErrorShow("(PARAMETER)" + lstMotions[iIndex].TargetIDShortString + ".fpt file load failed");
                return false;
            }

            if (networkdevice.ProductID != lstMotions[iIndex].ProductID)
            {
                LoggerErrorShow("(PARAMETER)" + lstMotions[iIndex].TargetIDShortString + ".fpt file model is different.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies parameter values from a device loaded from file into the live device. Parameters
        /// are paired by list position, not by number: the value at position i in the file device
        /// is written under the live device's parameter number at i. A failed SetParameter logs the
        /// error, sets Result to false and moves on to the next parameter. On cancel the loop
        /// continues without writing, so every later iteration just sets Cancel again.
        /// </summary>
        public void AllDataLoad_Param(Motion motiondevice, int index, int nDevicesCnt, Motion fileparamdevice, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            // Only the overlapping length is copied. A file device with 120 parameters and a live
            // device with 100 gives 100 writes.
            int fc = Math.Min(fileparamdevice.Parameters.Count, motiondevice.Parameters.Count);
            double fPercent = 0.0F;
            for (int iParam = 0; iParam < fc; iParam++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;

                    continue;
                }

                PARAMETER paramDesc = motiondevice.Parameters[iParam];
                int paramValue = fileparamdevice.Parameters[iParam].Value;

                if (!motiondevice.SetParameter(paramDesc.No, paramValue))
                {
                    LoggerErrorShow("(PARAMETER)" + motiondevice.TargetIDShortString + ".fpt file SetParameter [" + paramDesc.No + "] Failed");

                    e.Result = false;
                    continue;
                }

                // Save and Apply Done
                if (worker != null && worker.WorkerReportsProgress)
                {
                    // The fraction uses iParam before it is incremented, so the last value is
                    // (fc−1)/fc of the share. With fc = 10 and one device, the last value is
                    // 900/30 = 30, not 33.3. Failed or cancelled iterations leave fPercent
                    // unchanged.
                    fPercent = (double)(iParam * 100 /* Process Percent Number */) / (double)(fc * nDevicesCnt * 3 /* 3 Groups of Files */);
                    worker.ReportProgress((int)fPercent + (int)fLastPercent, motiondevice.TargetIDShortString + " PARAMETER");
                }
            }

            if (fLastPercent + fPercent <= 100)
                fLastPercent += fPercent;
        }

        /// <summary>
        /// Applies a .fit file to the live device's input and output pins. The method stops early,
        /// with Cancel set and Result false, if the file does not load, has no IO section or names
        /// a different model. In that case no progress is added. Pins missing from the file are
        /// skipped but still counted for progress. A failed pin write sets Result to false and
        /// moves on to the next pin.
        /// </summary>
        public void AllDataLoad_InOutput(Motion motiondevice, int index, int nDevicesCnt, string sIOFileName, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            double fPercent = 0.0F;
            double fPercent_In = 0.0F;
            double fPercent_Out = 0.0F;
            NetworkDataFile networkIODataFile = NetworkTextFile.LoadFile(sIOFileName);
            int totalInput = motiondevice.InputPins.Count;
            int totalOutput = motiondevice.OutputPins.Count;
            if (networkIODataFile == null || networkIODataFile.bIOAssignMapExist == false)
            {
                LoggerErrorShow("(IO).fit file load failed");
                e.Cancel = true;
                e.Result = false;
                return;
            }

            if (networkIODataFile.sModel != motiondevice.ProductID)
            {
                LoggerErrorShow("(IO)" + motiondevice.TargetIDShortString + " . fit file model is different.");
                e.Cancel = true;
                e.Result = false;
                return;
            }

            // IO Assiged Map
            fPercent = 0.0F;
            string strLogicInput;
            string strLevelInput;
            int val;
            bool bLevel;
            bool fixedWarning;
            byte byNumber;
            int cnt = 0;

            fPercent_In = 0.0F;
            foreach (IOPINS p in motiondevice.InputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;

                    continue;
                }
                strLogicInput = "";
                strLevelInput = "";
                if (networkIODataFile.GetInputAssignMapValue(p.No, ref strLogicInput, ref strLevelInput))
                {
                    // The file's logic number is 1-based and the device's is 0-based. An empty,
                    // non-numeric or non-positive value sets the fixed-warning flag with logic 0.
                    // For example, "5" gives byNumber 4 and fixedWarning false. The byte cast
                    // keeps the low 8 bits in the default unchecked context, so "300" gives 43.
                    if (strLogicInput.Length <= 0)
                    {
                        fixedWarning = true;
                        byNumber = 0;
                    }
                    else if (int.TryParse(strLogicInput, out val))
                    {
                        if (val <= 0)
                        {
                            fixedWarning = true;
                            byNumber = 0;
                        }
                        else
                        {
                            fixedWarning = false;
                            byNumber = (byte)(val - 1);
                        }
                    }
                    else
                    {
                        fixedWarning = true;
                        byNumber = 0;
                    }

                    // Any non-zero integer means level true. Zero, or text that does not parse,
                    // means false.
                    if (int.TryParse(strLevelInput, out val))
                    {
                        bLevel = val != 0;
                    }
                    else
                    {
                        bLevel = false;
                    }

                    // For fixed pins only the level is written, and the logic number read from the
                    // file is ignored.
                    if (p.IsFixed)
                    {
                        if (!motiondevice.SetInputAssignMap(p.No, bLevel))
                        {
                            e.Result = false;

                            LoggerErrorShow("(IN)" + motiondevice.TargetIDShortString + ".fit file (Update Level only) SetInputAssignMap [" + p.No + "] Failed");

                            continue;
                        }
                    }
                    else
                    {
                        if (!motiondevice.SetInputAssignMap(p.No, fixedWarning, byNumber, bLevel))
                        {
                            e.Result = false;

                            LoggerErrorShow("(IN)" + motiondevice.TargetIDShortString + ".fit file (Update LogicNo and Level) SetInputAssignMap [" + p.No + "] Failed");

                            continue;
                        }
                    }
                }
                // cnt only advances on iterations that are not cancelled, and it advances whether
                // or not the pin was in the file or the write succeeded.
                if (worker != null && worker.WorkerReportsProgress)
                {
                    fPercent_In = (double)(++cnt * 100 /* Process Percent Number */) / (double)(totalInput * 2 * 3 * nDevicesCnt);
                    worker.ReportProgress((int)fPercent_In + (int)fLastPercent, motiondevice.TargetIDShortString + " INPUT");
                }
            }
            if (fLastPercent + fPercent_In <= 100)
                fLastPercent += fPercent_In;

            // IO Assiged Map
            cnt = 0;
            // Outputs take the second half of the IO share. They reuse the input variables and are
            // parsed by the same rules as the inputs.
            fPercent_Out = 0.0F;
            foreach (IOPINS p in motiondevice.OutputPins)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;

                    continue;
                }
                strLogicInput = "";
                strLevelInput = "";
                // The output logic and level go through the same 1-based to 0-based conversion and
                // level test as the inputs.
                if (networkIODataFile.GetOutputAssignMapValue(p.No, ref strLogicInput, ref strLevelInput))
                {
                    if (strLogicInput.Length <= 0)
                    {
                        fixedWarning = true;
                        byNumber = 0;
                    }
                    else if (int.TryParse(strLogicInput, out val))
                    {
                        if (val <= 0)
                        {
                            fixedWarning = true;
                            byNumber = 0;
                        }
                        else
                        {
                            fixedWarning = false;
                            byNumber = (byte)(val - 1);
                        }
                    }
                    else
                    {
                        fixedWarning = true;
                        byNumber = 0;
                    }

                    if (int.TryParse(strLevelInput, out val))
                    {
                        bLevel = val != 0;
                    }
                    else
                    {
                        bLevel = false;
                    }

                    if (p.IsFixed)
                    {
                        if (!motiondevice.SetOutputAssignMap(p.No, bLevel))
                        {
                            e.Result = false;

                            LoggerErrorShow("(OUT)" + motiondevice.TargetIDShortString + ".fit file (Update Level only) SetOutputAssignMap [" + p.No + "] Failed");

                            continue;
                        }
                    }
                    else
                    {
                        if (!motiondevice.SetOutputAssignMap(p.No, fixedWarning, byNumber, bLevel))
                        {
                            e.Result = false;

                            LoggerErrorShow("(OUT)" + motiondevice.TargetIDShortString + ".fit file (Update LogicNo and Level) SetOutputAssignMap [" + p.No + "] Failed");

                            continue;
                        }
                    }
                }
                if (worker != null && worker.WorkerReportsProgress)
                {
                    fPercent_Out = (double)(++cnt * 100 /* Process Percent Number */) / (double)(totalOutput * 2 * 3 * nDevicesCnt);
                    worker.ReportProgress((int)fPercent_Out + (int)fLastPercent, motiondevice.TargetIDShortString + " Output");
                }
            }
            if (fLastPercent + fPercent_Out <= 100)
                fLastPercent += fPercent_Out;
            cnt = 0;
        }

        /// <summary>
        /// Applies a position-table .txt file to the live device. It checks the file and its model
        /// the same way the IO load does. Each item is cleared, filled from the file by its number
        /// and written to the device. Any failure sets Cancel and Result false, but the loop goes
        /// on with the remaining items.
        /// </summary>
        public void AllDataLoad_PosTable(Motion motiondevice, int index, int nDevicesCnt, string sPTFileName, ref BackgroundWorker worker, ref DoWorkEventArgs e, ref double fLastPercent)
        {
            double fPercent = 0.0F;
            NetworkDataFile networkPTDataFile = NetworkTextFile.LoadFile(sPTFileName);
            if (networkPTDataFile == null || networkPTDataFile.bPTExist == false)
            {
                LoggerErrorShow("Failed to load PT (text) file");

                e.Cancel = true;
                e.Result = false;

                return;
            }

            if (networkPTDataFile.sModel != motiondevice.ProductID)
            {
                LoggerErrorShow("(PT)" + motiondevice.TargetIDShortString + " .txt file model is different.");
                e.Cancel = true;
                e.Result = false;

                return;
            }
            foreach (PTITEM ptitem in motiondevice.PTItems)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;

                    continue;
                }
                // The item is cleared before the file lookup, so an item missing from the file
                // stays cleared in memory.
                ptitem.clear();

                if (!networkPTDataFile.GetPTValue(ptitem.No, ptitem))
                {
                    LoggerErrorShow("(PT)" + motiondevice.TargetIDShortString + ".txt file GetPTValue [" + ptitem.No + "] Failed");
                    logger.Debug("Failed to load PT (excel) file.");

                    e.Cancel = true;
                    e.Result = false;
                }
                else if (!motiondevice.WritePosTableItem(ptitem.No, ptitem))
                {
                    LoggerErrorShow("(PT)" + motiondevice.TargetIDShortString + ".txt file WritePosTableItem [" + ptitem.No + "] Failed");

                    e.Cancel = true;
                    e.Result = false;
                }
                else
                {
                    // Position Table
                    if (worker != null && worker.WorkerReportsProgress)
                    {
                        // Progress is based on the item's own number, not on a count of items.
                        // With items numbered 0 to N−1, the last share added is (N−1)/N of one
                        // third. Failed items do not update fPercent.
                        fPercent = (double)(100 * ptitem.No /* Process Percent Number */) / (double)(motiondevice.PTItems.Count * 3 * nDevicesCnt);
                        worker.ReportProgress((int)fPercent + (int)fLastPercent, motiondevice.TargetIDShortString + " POSTABLE");
                    }
                }
            }
            if (fLastPercent + fPercent <= 100)
                fLastPercent += fPercent;
        }

        /// <summary>
        /// DoWork handler for loading. e.Argument must be a List&lt;Motion&gt;, and
        /// listLoadAllDataSelectFileName must have an entry for each index. Entries that fail
        /// AllDataLoad_ListCheck are skipped, add no progress and leave Result alone. Unlike
        /// saving, a failed group does not stop the later groups or devices: each step only marks
        /// Result false.
        /// </summary>
        public void AllDataLoad_Param_IO_PT(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;
            double fPercent = 0;

            for (int SubDeviceIndex = 0; SubDeviceIndex < lstMotions.Count; SubDeviceIndex++)
            {

                if (AllDataLoad_ListCheck(lstMotions, SubDeviceIndex))
                {

                    string strFileName_Param = listLoadAllDataSelectFileName[SubDeviceIndex].m_strFileName;
                    // A fresh device is built from the selected .fpt file. It serves as the source
                    // of parameter values.
                    IDevice networkdevice = NetworkManager.Instance.CreateDeviceFromFile(strFileName_Param);


                    // m and networkdevice refer to the same object. A device that is not a Motion
                    // marks the load failed, and the loop moves on to the next index.
                    Motion m = networkdevice as Motion;
                    if (m == null)
                    {
                        e.Cancel = true;
                        e.Result = false;
                    }
                    else if (m.DeviceDesc.ID.Equals(networkdevice.DeviceDesc.ID) && m.DeviceDesc.Equals(networkdevice.DeviceDesc))
                    {
                        // This runs on the file device before AllDataLoad_Param reads its
                        // parameter values.
                        m.LoadParametersWork(null, null);
                        AllDataLoad_Param(lstMotions[SubDeviceIndex], SubDeviceIndex, lstMotions.Count, m, ref bw, ref e, ref fPercent);
                        // The .fit and .txt files must sit beside the selected .fpt with the same
                        // base name. For example, ALL_01.fpt leads to ALL_01.fit and ALL_01.txt.
                        string iofilename = strFileName_Param.Replace(".fpt", ".fit");
                        AllDataLoad_InOutput(lstMotions[SubDeviceIndex], SubDeviceIndex, lstMotions.Count, iofilename, ref bw, ref e, ref fPercent);
                        string ptfilename = iofilename.Replace(".fit", ".txt");
                        AllDataLoad_PosTable(lstMotions[SubDeviceIndex], SubDeviceIndex, lstMotions.Count, ptfilename, ref bw, ref e, ref fPercent);

                    }

                }
            }

            // Result becomes true unless some step stored false. This includes the case where no
            // entry was selected at all.
            if (!Equals(e.Result, false)) e.Result = true;
        }
        #endregion
    }

}
