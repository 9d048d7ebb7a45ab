/*
 * Bridges the WinForms screens and the NetworkModule devices through one lazily created instance.
 * Per-device handlers ask the user to confirm or to choose a file, branch on DeviceType to a
 * Motion, DeviceSPD or IOGate, and then either call a save method directly or run one of the
 * device's DoWork methods inside a modal FormProgress, treating DialogResult.Abort as failure. The
 * bulk "all data" entry points build a Motion list from every non-null device in
 * NetworkManager.Instance.Devices. They hand it to FormProgress.StartDialog with a DoWork handler,
 * defined either here or on Motion_LoadSaveAllFile. ShowNetworkMessage turns device return codes
 * into message boxes.
 */
using NetworkModule;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Besides the static instance and logger, its only fields are the two NetworkModule
    /// singletons, so each public method works only from its arguments and those shared objects.
    /// The methods taking (object sender, DoWorkEventArgs e) are passed to
    /// FormProgress.StartDialog. They read their input from e.Argument, treat sender as a
    /// BackgroundWorker and report their outcome through e.Cancel and e.Result.
    /// </summary>
    class Assistance
    {
        #region singleton
        /// <summary>
        /// Stays null until Instance is first read; nothing here resets it, so one object serves
        /// every later caller.
        /// </summary>
        static private Assistance instance = null;
        static public Assistance Instance
        {
            get
            {
                // The object is created on the first read only, and every later read returns that
                // same object.
                if (instance == null)
                    instance = new Assistance();
                return instance;
            }
        }
        #endregion

        /// <summary>
        /// Shared load/save helper for the whole device set. OnAllDataLoadFile and
        /// OnAllDataSaveFile pass its AllDataLoad_Param_IO_PT and AllDataSave_Param_IO_PT methods
        /// to FormProgress. OnAllDataSaveFile also writes the chosen folder into its strAllDataRoot
        /// first.
        /// </summary>
        private NetworkModule.Motion_LoadSaveAllFile m_AllDataSaveLoad = NetworkModule.Motion_LoadSaveAllFile.Instance;
        /// <summary>
        /// Source of the device list for the bulk methods. Only Devices is read here, and each bulk
        /// entry point walks it by index at the moment it is called.
        /// </summary>
        private NetworkModule.NetworkManager m_Network = NetworkModule.NetworkManager.Instance;

        /// <summary>
        /// Protected, so outside a derived class the object can only come from Instance. The field
        /// initializers above run before this body and capture the NetworkModule singletons at that
        /// moment.
        /// </summary>
        protected Assistance()
        {
        }

        #region Public Methods

        // Network 처리
        #region Messagebox (네트워크 관련 함수 작업 결과 보기)
        #region 에러 메시지 박스 호출
        public void MessageBoxErrorShow(string strMsg)
        {
            // A new maximized, topmost Form is created only to own the box, so the message is
            // parented to a window that sits above the others. The using block disposes that form
            // once the modal box is closed. The helper is called from both UI code and the DoWork
            // handlers below, and its title is always "ERROR".
            using (Form owner = new Form
                {
                    WindowState = FormWindowState.Maximized,
                    TopMost = true
                })
                MessageBox.Show(owner, strMsg, "ERROR");
        }
        #endregion

        #region 폴더 경로 다이얼로그 호출
        public string Dialog_RootSetting()
        {
            FolderBrowserDialog Dlg = new FolderBrowserDialog();

            // Only DialogResult.OK yields a path; closing the dialog any other way falls through
            // to the sentinel below.
            if (Dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                return Dlg.SelectedPath;

            // Returns the literal text "NULL" on cancel, not a null reference or an empty string.
            // OnAllDataSaveFile compares against exactly this text, so the two must change
            // together.
            return "NULL";
        }
        #endregion

        /// <summary>
        /// 모든 Motion에 대해 일괄 파라미터 리프레쉬
        /// </summary>
        public void OnAllDataRefresh(IList<NetworkModule.IDevice> lstDevices)
        {
            // Walks the caller's list, not m_Network.Devices, and reruns the load workers only for
            // sections that were already loaded once. Each reload opens its own modal progress
            // dialog in turn. A Motion with parameters, I/O map and position table all loaded
            // therefore shows three dialogs one after another before the next device is visited.
            foreach (IDevice Devicetemp in lstDevices)
            {
                // Disconnected devices are skipped without any message, whatever their loaded
                // flags say.
                if (Devicetemp.IsConnected == false)
                    continue;


                // Devices of any type other than MOTION and IOGATE, such as SPEED, fall through
                // both branches and are not refreshed.
                if (Devicetemp.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
                {
                    Motion motion = Devicetemp as Motion;
                    // A device that reports DEVTYPE_MOTION but is not a Motion gives null here and
                    // is passed over silently.
                    if (motion != null)
                    {
                        if (motion.ParameterLoaded)
                        {
                            // OnParametersLoading branches on DeviceType again; here it is always
                            // MOTION, so it runs motion.LoadParametersWork. Its dialog result is
                            // ignored, as are those of the I/O map and position table reloads
                            // below.
                            OnParametersLoading(Devicetemp);
                        }
                        if (motion.IOAssignMapLoaded)
                            OnIOAssignMapLoading(Devicetemp);
                        if (motion.PTItemLoaded)
                            OnPTitemsLoading(Devicetemp);
                    }
                }
                else if (Devicetemp.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
                {
                    IOGate iogate = Devicetemp as IOGate;
                    // iogate is used without a null check, so a device that reports DEVICETYPE.DEVTYPE_IOGATE
                    // must be an IOGate.
                    if (iogate.IOSettingsLoaded)
                        OnIOGateSettingsLoading(Devicetemp);
                }
            }
        }


        /// <summary>
        /// 모든 Motion에 대해 일괄 파라미터 default setting 설정
        /// </summary>
        public void OnAllDataSetDefault()
        {
            // Builds the list from m_Network.Devices at call time and hands it to the worker
            // overload below through a modal progress dialog. Nothing happens if the list ends up
            // empty.
            List<Motion> lstMotions = new List<Motion>();
            // List 에 현재 연결되어있는 모터들의 정보를 넣는다. 
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                // Null slots are dropped here, so the worker's indices count only non-null
                // devices.
                if (m_Network.Devices[i] == null)
                    continue;

                // A device that is not a Motion still gets a list slot, holding null. The worker
                // reports such a slot as "[n] Motion Data is empty", where n is its 1-based list
                // position, and skips it.
                Motion motion = m_Network.Devices[i] as Motion;
                lstMotions.Add(motion);
            }
            // List와 모터의 갯수를 대입하여 서버에게 보낸다. 
            if (lstMotions.Count > 0)
            {
                // FormProgress is created and disposed around one StartDialog call. StartDialog's
                // return value is not checked, so the worker's outcome reaches the user only
                // through the message boxes it shows itself.
                FormProgress Progress = new FormProgress();
                Progress.ShowString(true);
                // The method group OnAllDataSetDefault resolves to the (object, DoWorkEventArgs)
                // overload because only that one matches DoWorkEventHandler. The list becomes
                // e.Argument.
                Progress.StartDialog(OnAllDataSetDefault, lstMotions);
                Progress.Dispose();
            }
        }

        /// <summary>
        /// 모든 Motion에 대해 일괄 파라미터 default setting 설정
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAllDataSetDefault(object sender, DoWorkEventArgs e)
        {
            // For every Motion in e.Argument, works through three stages in order. It resets
            // parameters to their defaults, then rewrites each input and output pin assignment and
            // reads it back, then clears and writes every position table item. Progress is a
            // running percentage split over count × 3 stages.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            // e.Argument must be a List<Motion>; any other type makes this cast throw inside the
            // worker.
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            // i counts the parameters handled for the current Motion and nLen is its parameter
            // count. dValue2, dValue4, dValue5 and dValue6 keep the last fraction reported by the
            // parameter, input, output and position table stages. dValue3 is the running base that
            // each stage's fraction is added to when the stage ends.
            int i, nLen;
            double dValue2 = 0.0f;
            double dValue3 = 0.0f;
            double dValue4 = 0.0f;
            double dValue5 = 0.0f;
            double dValue6 = 0.0f;

            // k + 1 is the number shown both in empty-slot messages and in the "Default Setting
            // [k/n]" progress text.
            for (int k = 0; k < lstMotions.Count; k++)
            {
                if (sender != null)
                    backgroundWorker = sender as BackgroundWorker;

                // Null slots come from devices that were not Motion objects. A box is shown from
                // the worker and the loop moves on, leaving the progress base unchanged for that
                // slot.
                if (lstMotions[k] == null)
                {
                    MessageBoxErrorShow("[" + (k + 1).ToString() + "] Motion Data is empty");
                    continue;
                }
                #region Parameter
                // i and nLen restart for every Motion, so each Motion's parameter stage reports
                // from zero against its own count.
                i = 0;
                nLen = lstMotions[k].Parameters.Count;

                foreach (NetworkModule.PARAMETER item in lstMotions[k].Parameters)
                {
                    // A cancel request only leaves the parameter loop. The input and output loops
                    // then see the same flag and stop at their first pin. The position table loop
                    // then returns with e.Result false, so a cancel ends the run at this Motion
                    // unless it has no position table items.
                    if (backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        break;
                    }
                    //해당 파라미터 값이 디폴드값과 다를때만 SetPara를 한다.
                    if (item.Value != item.Default)
                    {
                        // A refused SetParameter ends the parameter loop for this Motion without
                        // affecting e.Result; the method still goes on to the I/O and position
                        // table stages. Parameters already at their default are not sent at all.
                        if (lstMotions[k].SetParameter(item.No, item.Default) == false)
                            break;
                    }
                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        // Worked example: with 2 motions of 10 parameters each, dMax = 10 × 2 × 3
                        // = 60. After the 10th parameter, dValue2 = 1000 / 60 = 16.67, so each
                        // stage of each Motion covers about 100 / (3 × count) percent. The
                        // fraction and the base are truncated to int separately before being
                        // added.
                        double dValue = 100 * ++i;
                        double dMax = nLen * lstMotions.Count * 3;
                        dValue2 = dValue / dMax;
                        // The parameter stage labels its reports "Default Setting [k/n]" with a
                        // 1-based index, while the later stages label theirs with the Motion's
                        // TargetIDShortString.
                        backgroundWorker.ReportProgress((int)dValue2 + (int)(dValue3), "Default Setting [" + (k + 1).ToString() + "/" + lstMotions.Count.ToString() + "]");
                    }
                }
                // Adds the final parameter fraction to the base. When progress reporting is off,
                // dValue2 is never set and stays 0, so the base does not move.
                dValue3 = dValue3 + dValue2;
                #endregion
                #region IOAssign
                // bSaveResult starts true for each Motion. A cancel, or any failed write or
                // read-back of an input pin, clears it. After the input loop it is copied aside
                // and reused for the output loop.
                bool bSaveResult = true;
                int j = 0;//progress value를 위한 넘버링
                int nInputCount = lstMotions[k].InputPins.Count;
                int nOutputCount = lstMotions[k].OutputPins.Count;
                foreach (IOPINS iopin in lstMotions[k].InputPins)
                {
                    // Unlike the parameter loop, this check also allows for a null sender.
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        bSaveResult = false;
                        break;
                    }
                    // Fixed pins are written with the two-argument SetInputAssignMap and all other
                    // pins with the four-argument form. Either way the pin is then read back with
                    // GetInputAssignMap(iopin, false). A failure at either step stops the input
                    // loop with bSaveResult false.
                    if (iopin.IsFixed)
                    {
                        if (lstMotions[k].SetInputAssignMap(iopin.No, false) == false)
                        {
                            bSaveResult = false;
                            break;
                        }
                    }
                    else
                    {
                        if (lstMotions[k].SetInputAssignMap(iopin.No, true, 0, false) == false)
                        {
                            bSaveResult = false;
                            break;
                        }
                    }

                    //Default
                    if (lstMotions[k].GetInputAssignMap(iopin, false) == false)
                    {
                        bSaveResult = false;
                        break;
                    }

                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        double dValue = 100 * ++j;
                        // The input loop covers half a stage. With 2 motions of 8 inputs, dMax = 8
                        // × 2 × 3 × 2 = 96, and the last input gives 800 / 96 = 8.33, half of the
                        // 16.67 a full stage gets. The output loop takes the other half.
                        double dMax = lstMotions[k].InputPins.Count * 2 * 3 * lstMotions.Count;
                        dValue4 = (dValue / dMax);
                        backgroundWorker.ReportProgress((int)(dValue4) + (int)(dValue3), lstMotions[k].TargetIDShortString + " INPUT");
                    }
                }
                // Advances the base by the input half-stage before the output loop counts again
                // from j = 0.
                dValue3 = dValue3 + dValue4;
                // The input result is kept aside and joined with the output result into e.Result.
                bool bInputResult = bSaveResult;
                // Resets so that the output loop's failure or cancel is tracked separately from
                // bInputResult.
                bSaveResult = true;
                j = 0;
                // Mirrors the input loop with SetOutputAssignMap and GetOutputAssignMap, including
                // the fixed/non-fixed split and the read-back after each write.
                foreach (IOPINS iopin in lstMotions[k].OutputPins)
                {
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        bSaveResult = false;
                        break;
                    }

                    if (iopin.IsFixed)
                    {
                        if (lstMotions[k].SetOutputAssignMap(iopin.No, false) == false)
                        {
                            bSaveResult = false;
                            break;
                        }
                    }
                    else
                    {
                        if (lstMotions[k].SetOutputAssignMap(iopin.No, true, 0, false) == false)
                        {
                            bSaveResult = false;
                            break;
                        }
                    }
                    //Default
                    if (lstMotions[k].GetOutputAssignMap(iopin, false) == false)
                    {
                        bSaveResult = false;
                        break;
                    }
                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        double dValue = 100 * ++j;
                        // Same half-stage formula as the inputs, using the output pin count.
                        double dMax = lstMotions[k].OutputPins.Count * 2 * 3 * lstMotions.Count;
                        dValue5 = (dValue / dMax);
                        backgroundWorker.ReportProgress((int)(dValue5) + (int)(dValue3), lstMotions[k].TargetIDShortString + " OUTPUT");
                    }
                }
                // After this line the base has advanced by two full stage shares for the current
                // Motion, assuming progress was reported.
                dValue3 = dValue3 + dValue5;
                #endregion
                #region POSTABLE
                ushort nIndex = 0;
                for (int i2 = 0; i2 < lstMotions[k].PTItems.Count; i2++)
                {
                    // Cancel is handled differently here than in the earlier stages. It logs at
                    // Fatal level, shows a box naming the Motion and returns from the whole worker
                    // with e.Result false, instead of breaking out of one loop.
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        logger.Fatal("LoadPTItems cancelled.");
                        MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " LoadPTItems cancelled.");
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    if (lstMotions[k] != null)
                    {
                        PTITEM pos = lstMotions[k].PTItems[i2];
                        // Each item is cleared and then written to the device under its own No, so
                        // the device's table entries are overwritten with cleared items rather
                        // than skipped.
                        pos.clear();

                        if (lstMotions[k].WritePosTableItem(pos.No, pos) == false)
                        {
                            // A failed write shows the device's last error through
                            // ShowNetworkMessage, passing IsSTEPDrive so the reset-failure text
                            // matches the drive kind. It then stops this Motion's position table
                            // loop, leaving bSaveResult and e.Result unchanged.
                            ShowNetworkMessage(lstMotions[k].LastErrorFunction, lstMotions[k].LastErrorCode, lstMotions[k].IsSTEPDrive);
                            break;
                        }
                    }

                    nIndex++;

                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        // Uses i2 before it is advanced, so the first report adds 0 and the last
                        // adds (n − 1) / n of the stage. With 1 Motion of 4 items, dMax = 4 × 3 ×
                        // 1 = 12, and the last report adds 300 / 12 = 25 rather than 33.33.
                        double dValue = 100 * i2;
                        double dMax = lstMotions[k].PTItems.Count * 3 * lstMotions.Count;
                        dValue6 = (dValue / dMax);
                        backgroundWorker.ReportProgress((int)(dValue6) + (int)(dValue3), lstMotions[k].TargetIDShortString + " POSTABLE");
                    }
                }
                // Adds the position table fraction so that the next Motion's reports start from
                // this Motion's end.
                dValue3 = dValue3 + dValue6;
                #endregion
                // e.Result is overwritten for every Motion. After the loop it reflects only the
                // input and output results of the last non-null Motion, apart from a cancel in the
                // position table stage, which returns false at once.
                if (e != null)
                    e.Result = bSaveResult && bInputResult;
            }
        }

        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Load
        /// </summary>
        public void OnAllDataLoadRom()
        {
            // Collects devices the same way as OnAllDataSetDefault: null slots are dropped and
            // non-Motion devices are kept as null. It then runs the ROM-load worker below in a
            // modal progress dialog.
            List<Motion> lstMotions = new List<Motion>();
            // List 에 현재 연결되어있는 모터들의 정보를 넣는다. 
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] == null)
                    continue;

                Motion motion = m_Network.Devices[i] as Motion;
                lstMotions.Add(motion);
            }

            // List와 모터의 갯수를 대입하여 서버에게 보낸다. 
            if (lstMotions.Count > 0)
            {
                FormProgress Progress = new FormProgress();
                Progress.ShowString(true);
                // Overload resolution again picks the OnAllDataLoadRom overload shaped like
                // DoWorkEventHandler.
                Progress.StartDialog(OnAllDataLoadRom, lstMotions);
                Progress.Dispose();
            }
        }

        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>      
        public void OnAllDataLoadRom(object sender, DoWorkEventArgs e)
        {
            // For each Motion, reads every parameter from ROM and writes back those that differ.
            // It then reads the I/O assignment map from ROM and fetches every input and output
            // pin, then reads the position table from ROM and loads each non-empty item. Any
            // failure or cancel sets e.Cancel and e.Result false and ends the whole run, so later
            // Motions are not touched.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            // Here dValue2 and dValue3 are the numerator and denominator of each report.
            // bar_value, dValue, dValue5 and dValue6 are the parameter, input, output and position
            // table fractions, and dValue4 is the running base.
            double dValue = 0.0f;
            double bar_value = 0.0f;
            double dValue2 = 0.0f;
            double dValue3 = 0.0f;
            double dValue4 = 0.0f;
            double dValue5 = 0.0f;
            double dValue6 = 0.0f;

            // 현재 연결되어 있는 모터에 대한 파라미터 array를 불러옴
            bar_value = 0.0f;
            for (int k = 0; k < lstMotions.Count; k++)
            {
                if (lstMotions[k] == null)
                {
                    MessageBoxErrorShow("[" + (k + 1).ToString() + "] Motion Data is empty");
                    continue;
                }

                //Parameter
                int nRomValue = 0;
                int i = 0;
                int nLen = 0;
                nLen = lstMotions[k].Parameters.Count;

                foreach (NetworkModule.PARAMETER item in lstMotions[k].Parameters)
                {
                    // Unlike OnAllDataSetDefault, a cancel at any stage of this worker returns at
                    // once with e.Result false.
                    if (backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    // The parameter number is cast to byte before widening to uint, so only its
                    // low eight bits are sent; a No of 260 would be requested as 4.
                    if (lstMotions[k].Command.CmdGetROMParameter((uint)(byte)item.No, out nRomValue) == false)
                    {
                        MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " ROM parameter Load Failed");
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    if (nRomValue != item.Value)
                    {
                        // Only values that differ from the ROM are written, and a refused write
                        // aborts the run without a message box.
                        if (lstMotions[k].SetParameter(item.No, nRomValue) == false)
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }
                        item.InitializeValue(item.Value);
                    }

                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        // Worked example: 3 motions of 20 parameters give a denominator of 20 × 3
                        // × 3 = 180. After the last parameter, bar_value = 2000 / 180 = 11.11, one
                        // of nine equal stage shares.
                        dValue2 = 100 * ++i;
                        dValue3 = nLen * lstMotions.Count * 3;
                        bar_value = (dValue2 / dValue3);
                        backgroundWorker.ReportProgress((int)bar_value + (int)(dValue4), lstMotions[k].TargetIDShortString + " PARAMETER");
                    }
                }

                dValue4 = dValue4 + bar_value;

                // The I/O map is read from ROM once per Motion, before the per-pin loops call
                // GetInputAssignMap and GetOutputAssignMap with true. A failed ROM read stops the
                // run before any pin is fetched.
                if (lstMotions[k].ReadIOAssignMapFromROM() == false)
                {
                    MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " I/O Read Rom Failed!!");
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }


                i = 0;
                nLen = lstMotions[k].InputPins.Count + lstMotions[k].OutputPins.Count;
                // Each pin fetch that fails ends the run without its own message box; only the ROM
                // read above and the position table steps below show one.
                foreach (IOPINS iopin in lstMotions[k].InputPins)
                {
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        e.Result = (false);
                        return;
                    }
                    if (lstMotions[k].GetInputAssignMap(iopin, true) == false)
                    {
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }
                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        dValue2 = 100 * ++i;
                        // Same half-stage split as the default worker: the input and output loops
                        // each cover 100 / (6 × count) percent.
                        dValue3 = lstMotions[k].InputPins.Count * 2 * 3 * lstMotions.Count;
                        dValue = (dValue2 / dValue3);
                        backgroundWorker.ReportProgress((int)dValue + (int)(dValue4), lstMotions[k].TargetIDShortString + " INPUT");
                    }
                }

                dValue4 = dValue4 + dValue;

                i = 0;
                // Output pins follow the same cancel, fetch and progress steps as the input pins.
                foreach (IOPINS iopin in lstMotions[k].OutputPins)
                {
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        e.Cancel = true;
                        e.Result = (false);
                        return;
                    }

                    if (lstMotions[k].GetOutputAssignMap(iopin, true) == false)
                    {
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }
                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        dValue2 = 100 * ++i;
                        dValue3 = lstMotions[k].OutputPins.Count * 2 * 3 * lstMotions.Count;
                        dValue5 = (dValue2 / dValue3);
                        backgroundWorker.ReportProgress((int)dValue5 + (int)(dValue4), lstMotions[k].TargetIDShortString + " OUTPUT");
                    }
                }

                dValue4 = dValue4 + dValue5;

                // The position table must both read from ROM and report existing data. A Motion
                // with no table data stops the whole run with a message, so Motions later in the
                // list are not loaded.
                if (lstMotions[k].ReadPosTableFromROM() == false)
                {
                    MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " POSTABLE Read Rom Failed!!");
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                if (lstMotions[k].PosTableIsDataExist() == false)
                {
                    MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " POSTABLE Data is not exist!!");
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                // nIndex advances for every item, empty or not, so it always equals j and each
                // item is read by its list position.
                ushort nIndex = 0;
                for (int j = 0; j < lstMotions[k].PTItems.Count; j++)
                {
                    if (backgroundWorker != null && backgroundWorker.CancellationPending == true)
                    {
                        logger.Fatal("LoadPTItems cancelled.");
                        MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " LoadPTItems cancelled.");
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    PTITEM pos = lstMotions[k].PTItems[j];
                    // Empty items are cleared locally instead of being read from the device.
                    if (pos.IsEmpty == false)
                    {
                        // Reads the item at nIndex into pos by reference. A failure logs at Fatal
                        // level, shows the Motion's name and aborts the run.
                        if (lstMotions[k].Command.CmdPosTableReadItem(nIndex, ref pos) == false)
                        {
                            logger.Fatal("LoadPTItems failed");
                            MessageBoxErrorShow(lstMotions[k].TargetIDShortString + " LoadPTItems failed");
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        pos.clear();
                    }
                    nIndex++;

                    if (backgroundWorker != null && backgroundWorker.WorkerReportsProgress)
                    {
                        // As in the default worker, j is used before it advances, so the last
                        // report of this stage adds (n − 1) / n of its share.
                        dValue2 = 100 * j;
                        dValue3 = lstMotions[k].PTItems.Count * 3 * lstMotions.Count;
                        dValue6 = (dValue2 / dValue3);
                        backgroundWorker.ReportProgress((int)dValue6 + (int)(dValue4), lstMotions[k].TargetIDShortString + " POSTABLE");
                    }
                }


                dValue4 = dValue4 + dValue6;
            }
            // Reached only if no stage returned early, so true here means every non-null Motion
            // finished all stages.
            if (e != null)
                e.Result = true;
        }

        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Save
        /// </summary>
        public void OnAllDataSaveRom()
        {
            // Collects devices as the other bulk methods do. The worker below then saves
            // parameters, I/O map and position table to ROM for each Motion.
            List<Motion> lstMotions = new List<Motion>();
            // List 에 현재 연결되어있는 모터들의 정보를 넣는다. 
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] == null)
                    continue;

                Motion motion = m_Network.Devices[i] as Motion;
                lstMotions.Add(motion);
            }

            // List와 모터의 갯수를 대입하여 서버에게 보낸다. 
            if (lstMotions.Count > 0)
            {
                FormProgress Progress = new FormProgress();
                Progress.ShowString(true);
                Progress.StartDialog(OnAllDataSaveRom, lstMotions);
                Progress.Dispose();
            }
        }


        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAllDataSaveRom(object sender, DoWorkEventArgs e)
        {
            // For each Motion, saves all parameters, then the I/O assignment map, then the
            // position table to ROM, with one progress step after each successful save. Only a
            // failed parameter save ends the run; the other two failures show a box and the loop
            // continues.
            BackgroundWorker backgroundWorker = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            // bar_value, dValue4 and dValue3 hold the step sizes of the parameter, I/O map and
            // position table saves; dValue2 is the running base.
            double dValue2, bar_value, dValue3, dValue4;
            bar_value = 0.0f;
            dValue4 = 0.0f;
            dValue2 = 0.0f;
            dValue3 = 0.0f;

            for (int i = 0; i < lstMotions.Count; i++)
            {
                if (lstMotions[i] == null)
                {
                    MessageBoxErrorShow("[" + (i + 1).ToString() + "] Motion Data is empty");
                    continue;
                }

                if (lstMotions[i].SaveAllParameters() == true)
                {
                    // Worked example of the fixed step: with 1 Motion the step is 3329 / 100 =
                    // 33.29. The three reports are then 33, 33 + 33 = 66 and 33 + 66 = 99, and the
                    // base ends at 99.87. With 2 Motions the step is 16.645.
                    int iValue = 3329;
                    int iMax = 100 * lstMotions.Count;
                    bar_value = (double)((double)iValue / (double)iMax);
                    backgroundWorker.ReportProgress((int)bar_value + (int)dValue2);
                }
                else
                {
                    // A failed parameter save shows the parameter ROM failure box and ends the
                    // whole run with e.Result false, so Motions later in the list are not saved.
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_Param_SaveROM,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }
                dValue2 = dValue2 + bar_value;

                if (lstMotions[i].SaveIOAssignMapToROM() == true)
                {
                    int iValue = 3329;
                    int iMax = 100 * lstMotions.Count;
                    dValue4 = (double)((double)iValue / (double)iMax);
                    backgroundWorker.ReportProgress((int)dValue4 + (int)dValue2);
                }
                else
                {
                    // An I/O map save failure is only shown; the position table save for the same
                    // Motion still runs.
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                dValue2 = dValue2 + dValue4;



                if (lstMotions[i].SavePosTableToROM() == true)
                {
                    int iValue = 3329;
                    int iMax = 100 * lstMotions.Count;
                    dValue3 = (double)((double)iValue / (double)iMax);
                    backgroundWorker.ReportProgress((int)dValue3 + (int)dValue2);
                }
                else
                {
                    // A position table save failure is likewise only shown before the next Motion
                    // is processed.
                    MessageBox.Show(Properties.Resources.StringMessage_PT_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_PT_SaveROM,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                dValue2 = dValue2 + dValue3;
            }
            // Set to true after the loop whenever every parameter save succeeded, whatever the I/O
            // map and position table saves returned.
            if (e != null)
                e.Result = true;
        }


        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Load File
        /// </summary>
        public void OnAllDataLoadFile()
        {
            // Builds the device list like the other bulk methods and runs
            // Motion_LoadSaveAllFile.AllDataLoad_Param_IO_PT on it. Unlike OnAllDataSaveFile, no
            // folder is chosen here and this method does not set strAllDataRoot.
            List<NetworkModule.Motion> lstMotions = new List<NetworkModule.Motion>();
            if (lstMotions == null)
                return;

            // List 에 현재 연결되어있는 모터들의 정보를 넣는다. 
            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] == null)
                    continue;

                // Non-Motion devices become null entries in the list handed to
                // AllDataLoad_Param_IO_PT.
                NetworkModule.Motion motion = m_Network.Devices[i] as NetworkModule.Motion;
                lstMotions.Add(motion);
            }
            // List와 모터의 갯수를 대입하여 서버에게 보낸다. 
            if (lstMotions.Count > 0)
            {
                FormProgress Progress = new FormProgress();
                Progress.ShowString(true);
                Progress.StartDialog(m_AllDataSaveLoad.AllDataLoad_Param_IO_PT, lstMotions); // allDataLoad_Param_IO_PT
                Progress.Dispose();
            }
        }


        /// <summary>
        /// 모든 Motion에 대해 일괄 Parameter, I/O Map, Pos Table Save File
        /// </summary>
        /// <param name="lstMotions"></param>
        public void OnAllDataSaveFile(List<Motion> lstMotions)
        {
            // Works on the caller's list rather than m_Network.Devices. A null or empty list
            // returns before any dialog is shown.
            if (lstMotions == null)
                return;

            if (lstMotions.Count > 0)
            {
                string str = Dialog_RootSetting();
                // Compares against the "NULL" sentinel from Dialog_RootSetting, so a cancelled
                // folder dialog saves nothing.
                if (str != "NULL")
                {
                    FormProgress Progress = new FormProgress();
                    // The chosen folder is stored on the shared Motion_LoadSaveAllFile before
                    // StartDialog, so AllDataSave_Param_IO_PT runs with it already set. The value
                    // stays there after this call.
                    m_AllDataSaveLoad.strAllDataRoot = str;

                    Progress.ShowString(true);
                    Progress.StartDialog(m_AllDataSaveLoad.AllDataSave_Param_IO_PT, lstMotions);
                    Progress.Dispose();
                }
            }
        }

        #endregion

        #region Parameter

        /// <summary>
        /// 모터 잠금 상태에서 모터에서 파라미터를 일괄 다운로드 할 수 있는 메세지 박스를 출력한다
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersLoading(IDevice device)
        {
            // A null device is ignored, as in every per-device handler below.
            if (device == null)
                return;

            // Plain load with no prompt and no result check. Only MOTION and SPEED are
            // handled; other types return silently.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                // The worker gets no argument and works only from the Motion it belongs to.
                progress.StartDialog(new DoWorkEventHandler(motion.LoadParametersWork));
                progress.Dispose();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                FormProgress progress = new FormProgress();
                progress.StartDialog(new DoWorkEventHandler(motion.LoadParametersWork));
                progress.Dispose();
            }
        }

        /// <summary>
        /// Parameter Setting -> setting to default 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersSetToDefault(IDevice device)
        {
            // The Yes/No question comes before the type check. A device that is neither MOTION nor
            // SPEED is still asked about and then left unchanged.
            if (device == null)
                return;

            // 모터 data를 default로 설정하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_Param_SetToDefault_Question,
                Properties.Resources.StringMessageTitle_Param_SetToDefault,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                // Only DialogResult.Abort counts as failure and shows the error box; any other
                // result is silent.
                if (progress.StartDialog(new DoWorkEventHandler(motion.SetParametersToDefaultWork)) == DialogResult.Abort) // SetParametersToDefaultWork
                {
                    // 모터 data를 default 값으로 설정하는중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SetToDefault_Failed,
                        Properties.Resources.StringMessageTitle_Param_SetToDefault,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                // The SPEED branch repeats the MOTION one against DeviceSPD, whose
                // SetParametersToDefaultWork is a separate method with the same signature.
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(motion.SetParametersToDefaultWork)) == DialogResult.Abort) // SetParametersToDefaultWork
                {
                    // 모터 data를 default 값으로 설정하는중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SetToDefault_Failed,
                        Properties.Resources.StringMessageTitle_Param_SetToDefault,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// Parameter Setting -> Load From ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersLoadingFromROM(IDevice device)
        {
            // Same confirm-then-branch shape as OnParametersSetToDefault, with
            // LoadParameterFromROMWork as the worker and the LoadROM messages.
            if (device == null)
                return;

            // 모터에서 저장된 data를 다운로드 하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_Param_LoadROM_Question,
                Properties.Resources.StringMessageTitle_Param_LoadROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadParameterFromROMWork)) == DialogResult.Abort)
                {
                    // 모터에서 저장된 data를 다운로드 하는 중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadROM_Failed,
                        Properties.Resources.StringMessageTitle_Param_LoadROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadParameterFromROMWork)) == DialogResult.Abort)
                {
                    // 모터에서 저장된 data를 다운로드 하는 중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadROM_Failed,
                        Properties.Resources.StringMessageTitle_Param_LoadROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// Parameter Setting -> Save To ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersSavingToROM(IDevice device)
        {
            // The ROM save runs directly on the calling thread with no progress dialog, and the
            // Boolean from SaveAllParameters selects the success or error box.
            if (device == null)
                return;

            // 모터측의 ROM에 data를 저장하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Question,
                Properties.Resources.StringMessageTitle_Param_SaveROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                if ((device as Motion).SaveAllParameters())
                {
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Success,
                        Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_Param_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            // A plain if rather than else-if; because DeviceType holds one value, at most one of
            // the two blocks runs.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                if ((device as NetworkModule.Axis.Speed.DeviceSPD).SaveAllParameters())
                {
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Success,
                        Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_Param_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 파라미터 설정에 대한 파일 다이얼로그를 출력한다 true -> save 창, false -> load 창
        /// </summary>
        /// <returns></returns>
        public string ShowParameterFileDialog(bool bSave)
        {
            // Shared shape of all the Show*FileDialog helpers. True opens a save dialog that adds
            // the filter's extension and restores the starting folder; false opens an open dialog.
            // A cancel returns string.Empty, which callers test with Length <= 0.
            if (bSave)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileSave_Parameter;
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileOpen_Parameter;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 파라미터 설정 파일에 저장된 정보를 컨트롤러로 다운로드한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersLoadingFromFile(IDevice device)
        {
            if (device == null)
                return;

            // The file is first turned into a device object with CreateDeviceFromFile and checked
            // against the connected device. A different DeviceDesc.ID stops with an error, and any
            // other DeviceDesc difference asks whether to continue. Only then does
            // LoadParametersFromFileWork run.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowParameterFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                Motion motionFile;
                // A null result here, or a device below that is not a Motion, ends the method
                // without a message.
                IDevice device_File = NetworkManager.Instance.CreateDeviceFromFile(strPath);
                if (device_File == null)
                    return;
                motionFile = device_File as Motion;
                if (motionFile == null)
                    return;

                // The ID check runs before the full DeviceDesc comparison, so a file for another
                // device kind gets the wrong-type error and never the version question.
                if (motion.DeviceDesc.ID.Equals(motionFile.DeviceDesc.ID) == false)
                {
                    // 종류가 다른 모터의 파라미터입니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_WrongType,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                if (motion.DeviceDesc.Equals(motionFile.DeviceDesc) == false)
                {
                    // 펌웨어 버전이 다른 파일입니다. 다운로드를 계속하시겠습니까? - query
                    if (MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_DiffVersion,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        return;
                }

                FormProgress progress = new FormProgress();
                // The parsed file device, not the path, is handed to the worker as e.Argument.
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadParametersFromFileWork), motionFile) == DialogResult.Abort)
                {
                    // file에 저장된 parameter를 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                string strPath = ShowParameterFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                // The SPEED branch also requires the file to yield a Motion, whose DeviceDesc is
                // then compared with the DeviceSPD's. A file that yields any other type ends the
                // method silently.
                Motion motionFile;
                IDevice device_File = NetworkManager.Instance.CreateDeviceFromFile(strPath);
                if (device_File == null)
                    return;
                motionFile = device_File as Motion;
                if (motionFile == null)
                    return;

                if (motion.DeviceDesc.ID.Equals(motionFile.DeviceDesc.ID) == false)
                {
                    // 종류가 다른 모터의 파라미터입니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_WrongType,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                if (motion.DeviceDesc.Equals(motionFile.DeviceDesc) == false)
                {
                    // 펌웨어 버전이 다른 파일입니다. 다운로드를 계속하시겠습니까? - query
                    if (MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_DiffVersion,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        return;
                }

                FormProgress progress = new FormProgress();
                // Same Abort-only failure check as the MOTION branch, with the DeviceSPD's own
                // LoadParametersFromFileWork.
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadParametersFromFileWork), motionFile) == DialogResult.Abort)
                {
                    // file에 저장된 parameter를 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_Param_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// 컨트롤러의 파라미터 리스트를 사용자가 지정한 디렉토리의 파일에 저장한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnParametersSavingToFile(IDevice device)
        {
            if (device == null)
                return;

            // The save runs synchronously, and both outcomes use the SaveROM title resource while
            // taking their message text from the SaveFile resources.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowParameterFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                if (motion.SaveParameterstoFile(strPath))
                {
                    // file에 parameter를 저장하였습니다. - information
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveFile_Success,
                        Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    // file에 parameter를 저장하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveFile_Failed,
                        Properties.Resources.StringMessageTitle_Param_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                string strPath = ShowParameterFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                if (motion.SaveParameterstoFile(strPath))
                {
                    // file에 parameter를 저장하였습니다. - information
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveFile_Success,
                        Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    // file에 parameter를 저장하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_Param_SaveFile_Failed,
                        Properties.Resources.StringMessageTitle_Param_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region I/O Assignment

        /// <summary>
        /// 모터 잠금 상태에서 모터에서 Input pin, Output pin을 일괄 다운로드 할 수 있는 메세지 박스를 출력한다
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapLoading(IDevice device)
        {
            // Only MOTION devices have an I/O assignment map here. Every other type is ignored,
            // and the dialog result is not checked.
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                progress.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapsWork));
                progress.Dispose();
            }
        }

        /// <summary>
        /// I/O Assignment -> setting to default 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapSetToDefault(IDevice device)
        {
            // Asks before checking the type, then runs SetIOAssignMapToDefaultWork for MOTION
            // devices only. Abort shows the set-to-default failure box.
            if (device == null)
                return;

            // I/O 설정을 default로 설정하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(motion.SetIOAssignMapToDefaultWork)) == DialogResult.Abort) // SetIOAssignMapToDefaultWork
                {
                    // I/O 설정을 default 값으로 설정하는중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// I/O Assignment -> Load From ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapLoadingFromROM(IDevice device)
        {
            if (device == null)
                return;

            // 모터에서 저장된 data를 다운로드 하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_LoadROM_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                // result starts as Abort, so a failed ReadIOAssignMapFromROM shows the same
                // failure box as a failed worker without ever opening a progress dialog.
                DialogResult result = DialogResult.Abort;
                if (motion.ReadIOAssignMapFromROM())
                {
                    FormProgress progress = new FormProgress();
                    result = progress.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapsFromROMWork)); // loadIOAssignMapsFromROMWork
                    progress.Dispose();
                }
                if (result == DialogResult.Abort)
                {
                    // 모터에서 저장된 data를 다운로드 하는 중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_LoadROM_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// I/O Assignment -> Save To ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapSavingToROM(IDevice device)
        {
            if (device == null)
                return;

            // 모터측의 ROM에 data를 저장하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Synchronous save without a progress dialog, limited to MOTION devices.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                if ((device as Motion).SaveIOAssignMapToROM())
                {
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Success,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// I/O Assignment에 대한 파일 다이얼로그를 출력한다 true -> save 창, false -> load 창
        /// </summary>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public string ShowIOAssignMapFileDialog(bool bSave)
        {
            // Same pattern as ShowParameterFileDialog, using the I/O assignment filter resources.
            if (bSave)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileSave_IOAssignMap;
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileOpen_IOAssignMap;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// I/O Assignment 설정 파일에 저장된 정보를 컨트롤러로 다운로드한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapLoadingFromFile(IDevice device)
        {
            if (device == null)
                return;

            // No device or version check is made here. The chosen path itself is passed as
            // e.Argument to LoadIOAssignMapFromFileWork.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowIOAssignMapFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapFromFileWork), strPath) == DialogResult.Abort)
                {
                    // file에 저장된 I/O 설정 값을 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// 컨트롤러의 I/O Assignment 리스트를 사용자가 지정한 디렉토리의 파일에 저장한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnIOAssignMapSavingToFile(IDevice device)
        {
            if (device == null)
                return;

            // Writes the current I/O assignment map straight to the chosen path; the Boolean
            // result picks the success or error box.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowIOAssignMapFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                if (motion.SaveIOAssignMapToFile(strPath))
                {
                    // file에 I/O 설정 값을 저장하였습니다. - information
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveFile_Success,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    // file에 I/O 설정 값을 저장하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveFile_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Position Table

        /// <summary>
        /// 모터의 연결 상태에서 모터의 Position Table 정보를 일괄 읽기를 하도록 Message를 출력
        /// </summary>
        /// <param name="device"></param>
        public void OnPTitemsLoading(IDevice device)
        {
            if (device == null)
                return;

            // Runs LoadPosTableItemsWork for MOTION devices without asking and without checking
            // the result.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                FormProgress progress = new FormProgress();
                progress.StartDialog(new DoWorkEventHandler(motion.LoadPosTableItemsWork));
                progress.Dispose();
            }
        }

        /// <summary>
        /// PositionTable Setting -> Load PTitems From ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnPTitemsLoadingFromROM(IDevice device)
        {
            if (device == null)
                return;

            // 모터에서 저장된 data를 다운로드 하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_PT_LoadROM_Question,
                Properties.Resources.StringMessageTitle_PT_LoadROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                // Unlike the I/O map ROM load, a failed ReadPosTableFromROM returns silently,
                // without the failure box.
                if (motion.ReadPosTableFromROM() == false)
                    return;

                FormProgress progress = new FormProgress();
                // Same worker as OnPTitemsLoading; this path differs only in the preceding
                // ReadPosTableFromROM and in reporting Abort.
                if (progress.StartDialog(new DoWorkEventHandler(motion.LoadPosTableItemsWork)) == DialogResult.Abort)
                {
                    // 모터에서 저장된 data를 다운로드 하는 중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_PT_LoadROM_Failed,
                        Properties.Resources.StringMessageTitle_PT_LoadROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// PositionTable Setting -> Save PTitems To ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnPTitemsSavingToROM(IDevice device)
        {
            if (device == null)
                return;

            // 모터측의 ROM에 data를 저장하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_PT_SaveROM_Question,
                Properties.Resources.StringMessageTitle_PT_SaveROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                // Synchronous ROM save of the position table, MOTION devices only.
                if ((device as Motion).SavePosTableToROM())
                {
                    MessageBox.Show(Properties.Resources.StringMessage_PT_SaveROM_Success,
                        Properties.Resources.StringMessageTitle_PT_SaveROM);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StringMessage_PT_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_PT_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// PositionTable 설정에 대한 파일 다이얼로그를 출력한다 true -> save 창, false -> load 창
        /// </summary>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public string ShowPTItemFileDialog(bool bSave)
        {
            // Position table filters. The extension of the returned name decides between Excel and
            // text handling in the load and save methods below.
            if (bSave)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileSave_PositionTable;
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileOpen_PositionTable;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// 컨트롤러로 Position Table 설정 파일에 저장된 정보를 컨트롤러로 다운로드한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnPTitemsLoadingFromFile(IDevice device)
        {
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowPTItemFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                FormProgress progress = new FormProgress();
                DialogResult result;
                // string.Equals is ordinal and case-sensitive, so only a lower-case ".xlsx" goes
                // to the Excel loader. "Table.XLSX", or any other extension, uses the text loader.
                if (Path.GetExtension(strPath).Equals(".xlsx"))
                    result = progress.StartDialog(new DoWorkEventHandler(motion.LoadPosTableFromExcelFileWork), strPath);
                else
                    result = progress.StartDialog(new DoWorkEventHandler(motion.LoadPosTableFromTxtFileWork), strPath);
                progress.Dispose();
                if (result == DialogResult.Abort)
                {
                    // file에 저장된 Position Table 값을 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_PT_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_PT_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 컨트롤러의 Position Table 리스트를 사용자가 지정한 디렉토리의 파일에 저장한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnPTitemsSavingToFile(IDevice device)
        {
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                Motion motion = device as Motion;
                string strPath = ShowPTItemFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                // Same extension test as the load path: a lower-case ".xlsx" saves as Excel, and
                // anything else saves as text.
                if (Path.GetExtension(strPath).Equals(".xlsx"))
                {
                    if (motion.SavePosTableToExcelFile(strPath))
                    {
                        // file에 Position Table 값을 저장하였습니다. - information
                        MessageBox.Show(Properties.Resources.StringMessage_PT_SaveFile_Success,
                            Properties.Resources.StringMessageTitle_PT_SaveROM);
                    }
                    else
                    {
                        // file에 Position Table 값을 저장하는 도중 문제가 발생하였습니다. - warning
                        MessageBox.Show(Properties.Resources.StringMessage_PT_SaveFile_Failed,
                            Properties.Resources.StringMessageTitle_PT_SaveROM,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                else
                {
                    if (motion.SavePosTableToTxtFile(strPath))
                    {
                        // file에 Position Table 값을 저장하였습니다. - information
                        MessageBox.Show(Properties.Resources.StringMessage_PT_SaveFile_Success,
                            Properties.Resources.StringMessageTitle_PT_SaveROM);
                    }
                    else
                    {
                        // file에 Position Table 값을 저장하는 도중 문제가 발생하였습니다. - warning
                        MessageBox.Show(Properties.Resources.StringMessage_PT_SaveFile_Failed,
                            Properties.Resources.StringMessageTitle_PT_SaveROM,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        #endregion

        #region Operation Data
        /// <summary>
        /// 동작 데이터 설정에 대한 파일 다이얼로그를 출력한다 true -> save 창, false -> load 창
        /// </summary>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public string ShowODItemFileDialog(bool bSave)
        {
            // Operation data filters, used by the DeviceSPD load and save methods below.
            if (bSave)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileSave_OperationData;
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileOpen_OperationData;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return string.Empty;
        }
        /// <summary>
        /// 모터의 연결 상태에서 모터의 동작데이터 정보를 일괄 읽기를 하도록 Message를 출력
        /// </summary>
        /// <param name="device"></param>
        public void OnODitemsLoading(NetworkModule.Axis.Speed.DeviceSPD device)
        {
            // Takes a DeviceSPD directly, so no DeviceType branch is needed. A null device does
            // nothing, and the dialog result is not checked.
            if (device != null)
            {
                FormProgress progress = new FormProgress();

                progress.StartDialog(new DoWorkEventHandler(device.LoadOperationDataItemsWork));
                progress.Dispose();
            }
        }

        /// <summary>
        /// OperationData Setting -> Load Operation Data From ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnODItemsLoadingFromRom(NetworkModule.Axis.Speed.DeviceSPD device)
        {
            if (device == null)
                return;

            // 모터에서 저장된 동작데이터를 다운로드 하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_OD_LoadROM_Question,
                Properties.Resources.StringMessageTitle_OD_LoadROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // If LoadOperationData returns false, the method ends without any message, even though
            // the user has already answered Yes.
            if (device.LoadOperationData() == false)
                return;

            FormProgress progress = new FormProgress();
            DialogResult result;
            // Same worker as OnODitemsLoading, run only after LoadOperationData succeeded. Abort
            // shows the operation data failure box.
            result = progress.StartDialog(new DoWorkEventHandler(device.LoadOperationDataItemsWork));
            progress.Dispose();

            if (result == DialogResult.Abort)
            {
                // 모터에서 저장된 동작데이터를 다운로드 하는 중 문제가 발생하였습니다. - warning
                MessageBox.Show(Properties.Resources.StringMessage_OD_LoadROM_Failed,
                    Properties.Resources.StringMessageTitle_OD_LoadROM,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 컨트롤러로 동작데이터 설정 파일에 저장된 정보를 컨트롤러로 다운로드한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnODItemsLoadingFromFile(IDevice device)
        {
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                // MOTION devices throw NotSupportedException. Types other than MOTION and
                // SPEED do nothing.
                throw new NotSupportedException();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                string strPath = ShowODItemFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                FormProgress progress = new FormProgress();
                DialogResult result;
                // The same case-sensitive ".xlsx" test picks the Excel or text loader, and the
                // path goes to the worker as e.Argument.
                if (Path.GetExtension(strPath).Equals(".xlsx"))
                    result = progress.StartDialog(new DoWorkEventHandler(motion.LoadOperationDataFromExcelFileWork), strPath);
                else
                    result = progress.StartDialog(new DoWorkEventHandler(motion.LoadOperationDataFromTxtFileWork), strPath);
                progress.Dispose();
                if (result == DialogResult.Abort)
                {
                    // file에 저장된 동작데이터를 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_OD_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_OD_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// 컨트롤러의 동작데이터 리스트를 사용자가 지정한 디렉토리의 파일에 저장한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnODItemsSavingToFile(IDevice device)
        {
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_MOTION)
            {
                // MOTION devices throw here as in the load method above; types other than MOTION
                // and SPEED are ignored.
                throw new NotSupportedException();
            }
            else if (device.DeviceType == DEVICETYPE.DEVTYPE_SPEED)
            {
                // A SPEED device must be a DeviceSPD, because the cast result is used
                // without a null check.
                NetworkModule.Axis.Speed.DeviceSPD motion = device as NetworkModule.Axis.Speed.DeviceSPD;
                string strPath = ShowODItemFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                bool bSuccess;
                // The case-sensitive extension test picks an Excel or text save, and the single
                // Boolean result then drives one success or failure box.
                if (Path.GetExtension(strPath).Equals(".xlsx"))
                    bSuccess = motion.SaveOperationDataToExcelFile(strPath);
                else
                    bSuccess = motion.SaveOperationDataToTxtFile(strPath);

                if (bSuccess)
                {
                    // file에 동작데이터를 저장하였습니다. - information
                    MessageBox.Show(Properties.Resources.StringMessage_OD_SaveFile_Success,
                        Properties.Resources.StringMessageTitle_OD_SaveFile);
                }
                else
                {
                    // file에 동작데이터를 저장하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_OD_SaveFile_Failed,
                        Properties.Resources.StringMessageTitle_OD_SaveFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }
        #endregion

        #region IO Gate Settings
        /// <summary>
        /// 모터의 연결 상태에서 모터의 IO Gate 설정 정보를 일괄 읽기를 하도록 Message를 출력
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsLoading(IDevice device)
        {
            if (device == null)
                return;

            // Only IOGATE devices are handled. OnAllDataRefresh also takes this path for gates
            // whose settings were loaded.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                IOGate iogate = device as IOGate;
                FormProgress progress = new FormProgress();
                progress.StartDialog(new DoWorkEventHandler(iogate.LoadIOSettingsWork));
                progress.Dispose();
            }
        }

        /// <summary>
        /// IOGateSettings Setting -> setting to default 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsSetToDefault(IDevice device)
        {
            // The question and failure texts are the I/O assignment resources; only the worker,
            // SetIOSettingsToDefaultWork, is specific to the gate.
            if (device == null)
                return;

            // I/O 설정을 default로 설정하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                IOGate iogate = device as IOGate;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(iogate.SetIOSettingsToDefaultWork)) == DialogResult.Abort) // SetIOSettingsToDefaultWork
                {
                    // I/O 설정을 default 값으로 설정하는중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// IOGateSettings Setting -> Load From ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsLoadingFromROM(IDevice device)
        {
            // Confirms and then runs LoadIOSettingsFromROMWork. Unlike the Motion I/O map path, no
            // separate ROM read comes before the worker.
            if (device == null)
                return;

            // 모터에서 저장된 data를 다운로드 하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_LoadROM_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                IOGate iogate = device as IOGate;
                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(iogate.LoadIOSettingsFromROMWork)) == DialogResult.Abort)
                {
                    // 모터에서 저장된 data를 다운로드 하는 중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_LoadROM_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// IOGateSettings Setting -> Save To ROM 버튼을 누를 때 출력되는 메세지
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsSavingToROM(IDevice device)
        {
            if (device == null)
                return;

            // 모터측의 ROM에 data를 저장하시겠습니까? - query
            if (MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Question,
                Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            // Synchronous save through SaveIOSettingsToROM, reported with the I/O assignment ROM
            // messages.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                if ((device as IOGate).SaveIOSettingsToROM())
                {
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Success,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed,
                        Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// IOGateSettings에 대한 파일 다이얼로그를 출력한다 true -> save 창, false -> load 창
        /// </summary>
        /// <param name="bSave"></param>
        /// <returns></returns>
        public string ShowIOGateSettingsFileDialog(bool bSave)
        {
            // Same pattern as the other file dialogs, using the IO Gate filters.
            if (bSave)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileSave_IOGate;
                dlg.AddExtension = true;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            else
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = Properties.Resources.StringText_FileOpen_IOGate;

                if (dlg.ShowDialog() == DialogResult.OK)
                    return dlg.FileName;
            }
            return string.Empty;
        }

        /// <summary>
        /// IOGateSettings 설정 파일에 저장된 정보를 컨트롤러로 다운로드한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsLoadingFromFile(IDevice device)
        {
            if (device == null)
                return;

            // The path is passed as e.Argument to LoadIOGateSettingFromFileWork. Failure here uses
            // the IOGate-specific resources, unlike the ROM handlers above.
            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                IOGate iogate = device as IOGate;
                string strPath = ShowIOGateSettingsFileDialog(false);

                if (strPath.Length <= 0)
                    return;

                FormProgress progress = new FormProgress();
                if (progress.StartDialog(new DoWorkEventHandler(iogate.LoadIOGateSettingFromFileWork), strPath) == DialogResult.Abort)
                {
                    // file에 저장된 I/O 설정 값을 다운로드하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOGate_LoadFile_Failed,
                        Properties.Resources.StringMessageTitle_IOGate_LoadFile,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                progress.Dispose();
            }
        }

        /// <summary>
        /// 컨트롤러의 IOGate Settings 리스트를 사용자가 지정한 디렉토리의 파일에 저장한다.
        /// </summary>
        /// <param name="device"></param>
        public void OnIOGateSettingsSavingToFile(IDevice device)
        {
            if (device == null)
                return;

            if (device.DeviceType == DEVICETYPE.DEVTYPE_IOGATE)
            {
                IOGate iogate = device as IOGate;
                string strPath = ShowIOGateSettingsFileDialog(true);

                if (strPath.Length <= 0)
                    return;

                // Writes the gate settings directly to the chosen path; the Boolean result picks
                // the box.
                if (iogate.SaveIOGateSettingMapToFile(strPath))
                {
                    // file에 I/O 설정 값을 저장하였습니다. - information
                    MessageBox.Show(Properties.Resources.StringMessage_IOGate_SaveFile_Success,
                        Properties.Resources.StringMessageTitle_IOGate_SaveROM);
                }
                else
                {
                    // file에 I/O 설정 값을 저장하는 도중 문제가 발생하였습니다. - warning
                    MessageBox.Show(Properties.Resources.StringMessage_IOGate_SaveFile_Failed,
                        Properties.Resources.StringMessageTitle_IOGate_SaveROM,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        public string ShowOpenAnyFileDialog()
        {
            // Uses the generic open filter and, like the other dialogs, returns string.Empty on
            // cancel.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.StringText_FileOpen_Any;

            if (dlg.ShowDialog() == DialogResult.OK)
                return dlg.FileName;

            return string.Empty;
        }
        #endregion

        #region Static Method
        /// <summary>
        /// One NLog logger named after this class and shared by all calls. The workers here use it
        /// only at Fatal level, when a position table step is cancelled or fails.
        /// </summary>
        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Function Result에 대한 관련 처리를 수행
        /// </summary>
        /// <param name="sfunc"></param>
        /// <param name="nReturnCode"></param>
        /// <param name="bSTEP"></param>
        public static void ShowNetworkMessage(string sfunc, int nReturnCode, bool bSTEP = false)
        {
            // success일 경우 메세지를 출력하지 않는다.
            if (nReturnCode == (int)RETURN_CODE.FMM_OK)
                return;

            // Each case fills four strings: the title, the main message, the detail text and a
            // label with the code's name and its hex value. The format {nReturnCode:X2} pads to at
            // least two digits, so 5 prints as 0x05 and 300 as 0x12C.
            string szTitle;
            string szFmmMsg;
            string szMsg;
            string szReturnCode;
            switch (nReturnCode)
            {
                // Port, slave and connection errors, timeouts, and CRC and packet errors all share
                // the CommunicationError title and main message. Only the detail text and the
                // label differ between them.
                case (int)RETURN_CODE.FMM_NOT_OPEN:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMM_NOT_OPEN;
                    szReturnCode = $"FMM_NOT_OPEN [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMM_INVALID_PORT_NUM:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMM_INVALID_PORT_NUM;
                    szReturnCode = $"FMM_INVALID_PORT_NUM [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMM_INVALID_SLAVE_NUM:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMM_INVALID_SLAVE_NUM;
                    szReturnCode = $"FMM_INVALID_SLAVE_NUM [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMC_DISCONNECTED:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMC_DISCONNECTED;
                    szReturnCode = $"FMC_DISCONNECTED [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMC_TIMEOUT_ERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMC_TIMEOUT_ERROR;
                    szReturnCode = $"FMC_TIMEOUT_ERROR [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMC_CRCFAILED_ERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMC_CRCFAILED_ERROR;
                    szReturnCode = $"FMC_CRCFAILED_ERROR [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMC_RECVPACKET_ERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMC_RECVPACKET_ERROR;
                    szReturnCode = $"FMC_RECVPACKET_ERROR [0x{nReturnCode:X2}]";
                    break;
                // The position table error is the only case that uses the CommandFail title and
                // main message.
                case (int)RETURN_CODE.FMM_POSTABLE_ERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommandFail;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommandFail;
                    szMsg = Properties.Resources.StringFuncMsg_FMM_POSTABLE_ERROR;
                    szReturnCode = $"FMM_POSTABLE_ERROR [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_FRAMETYPEERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_FRAMETYPEERROR;
                    szReturnCode = $"FMP_FRAMETYPEERROR [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_DATAERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_DATAERROR;
                    szReturnCode = $"FMP_DATAERROR [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_PACKETERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_PACKETERROR;
                    szReturnCode = $"FMP_PACKETERROR [0x{nReturnCode:X2}]";
                    break;
                // Run, reset, servo on/off and ROM access failures share the WrongCommand title
                // and main message.
                case (int)RETURN_CODE.FMP_RUNFAIL:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_RUNFAIL;
                    szReturnCode = $"FMP_RUNFAIL [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_RESETFAIL:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    // The only case that reads bSTEP. Callers pass IsSTEPDrive, as the bulk
                    // default worker does, to choose between the STEP and SERVO reset-failure
                    // texts.
                    szMsg = bSTEP ? Properties.Resources.StringFuncMsg_FMP_RESETFAIL_STEP : Properties.Resources.StringFuncMsg_FMP_RESETFAIL_SERVO;
                    szReturnCode = $"FMP_RESETFAIL [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_SERVOONFAIL1:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL1;
                    szReturnCode = $"FMP_SERVOONFAIL1 [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_SERVOONFAIL2:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL2;
                    szReturnCode = $"FMP_SERVOONFAIL2 [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_SERVOONFAIL3:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL3;
                    szReturnCode = $"FMP_SERVOONFAIL3 [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_SERVOOFF_FAIL:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_SERVOOFF_FAIL;
                    szReturnCode = $"FMP_SERVOOFF_FAIL [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_ROMACCESS:
                    szTitle = Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_ROMACCESS;
                    szReturnCode = $"FMP_ROMACCESS [0x{nReturnCode:X2}]";
                    break;
                case (int)RETURN_CODE.FMP_PACKETCRCERROR:
                    szTitle = Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    szMsg = Properties.Resources.StringFuncMsg_FMP_PACKETCRCERROR;
                    szReturnCode = $"FMP_PACKETCRCERROR [0x{nReturnCode:X2}]";
                    break;
                // Unknown codes fall back to the EtcError texts, and the label is the plain
                // decimal code with no name; for example, -1 prints as "-1".
                default:
                    szTitle = Properties.Resources.StringFuncMsg_Title_EtcError;
                    szFmmMsg = Properties.Resources.StringFuncMsg_MainMsg_EtcError;
                    szMsg = Properties.Resources.StringFuncMsg_Etc_Error;
                    szReturnCode = nReturnCode.ToString();
                    break;
            }

            // StringFuncMsg_FORMAT receives, in order, the main message, the calling function's
            // name, the code label and the detail text. The box always has a single OK button and
            // the exclamation icon.
            MessageBox.Show(string.Format(Properties.Resources.StringFuncMsg_FORMAT, szFmmMsg, sfunc, szReturnCode, szMsg),
                szTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }
        #endregion
    }
}
