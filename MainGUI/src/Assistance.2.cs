/*
 * Loads, resets to defaults and saves parameters, I/O assignment maps and position-table items on
 * motion drives, and I/O settings on I/O gates, against device memory, ROM and files. A single
 * lazily created instance holds the network manager and the shared all-data file helper. The bulk
 * entry points build a motion list from the network's devices and pass it, with one of the
 * DoWorkEventHandler worker overloads, to FormProgress.StartDialog. Each worker walks every motion
 * through the same phase order (parameters, input pins, output pins, position table) and reports a
 * cumulative percentage through the BackgroundWorker it receives as sender. The per-device
 * handlers share one shape: a null check, an optional Yes/No prompt, a device-type check, then a
 * direct call or a progress-dialog worker, followed by a result message box. Drive error codes are
 * turned into message text by the static ShowNetworkMessage.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;

using System.Windows.Forms;

using NLog;

using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// Class Assistance
    /// </summary>
    class Assistance
    {
        /// <summary>
        /// Instance
        /// </summary>
        private static Assistance instance;
        /// <summary>
        /// Creates the object on the first read and returns that same object on every later read.
        /// The constructor is protected, so code outside this class and its subclasses must go
        /// through this property. The null check and the assignment run without a lock.
        /// </summary>
        public static Assistance Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Assistance();
                }
                return instance;
            }
        }


        #region Member Variables

        /// <summary>
        /// The shared all-data file helper, taken from its own singleton when this instance is
        /// built. Both file entry points hand its workers to the progress dialog, and
        /// OnAllDataSaveFile sets its strAllDataRoot before every save.
        /// </summary>
        private Motion_LoadSaveAllFile m_AllDataSaveLoad = Motion_LoadSaveAllFile.Instance;

        /// <summary>
        /// Supplies the device list that the all-data ROM, default and file-load entry points read
        /// by index through Devices.
        /// </summary>
        private NetworkManager m_Network = NetworkManager.Instance;

        /// <summary>
        /// Class-wide NLog logger. The two position-table loops write a Fatal entry here, on top of
        /// the message box, when a run is cancelled or when an item read fails.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #endregion


        #region Constructor and Destructor

        /// <summary>
        /// 생성자
        /// </summary>
        protected Assistance()
        {
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Message Box - For Application Error
        /// </summary>
        /// <param name="strMsg">표시할 메시지</param>
        public void MessageBoxErrorShow(string strMsg)
        {
            // A temporary maximized, TopMost form is the owner of the box, and the using block
            // disposes that form once the user closes the box. The workers below also call this
            // method from inside their DoWork handlers to report null motion entries and failed
            // ROM reads.
            using (Form owner = new Form { WindowState = FormWindowState.Maximized, TopMost = true })
            {
                MessageBox.Show(owner, strMsg, "ERROR");
            }
        }

        /// <summary>
        /// Show Motion Root Setting Dialog
        /// </summary>
        /// <returns>Motion Root</returns>
        public string Dialog_RootSetting()
        {
            // Returns the chosen folder. When the user cancels or closes the dialog it returns the
            // literal text "NULL" instead. OnAllDataSaveFile compares against that exact string,
            // so a change to the returned text has to be made in both places.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                return dialog.SelectedPath;
            }
            return "NULL";
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 에치
        /// </summary>
        public void OnAllDataRefresh(IList<IDevice> lstDevices)
        {
            // Skips every device that is not connected. For a motion, each of the three loaders
            // runs only if its matching Loaded flag is already true. Each loader opens its own
            // modal progress dialog, so a motion with all three flags set shows three dialogs in
            // turn, starting with parameters. Devices whose type is neither MOTION nor IOGATE are
            // ignored.
            foreach (IDevice device in lstDevices)
            {
                if (device.IsConnected)
                {
                    if (device.DeviceType == DEVICETYPE.MOTION)
                    {
                        // If a device reports the MOTION type but is not a Motion object, the cast
                        // gives null and the device is skipped without a message.
                        Motion targetMotion = device as Motion;

                        if (targetMotion != null)
                        {
                            if (targetMotion.ParameterLoaded == true)
                            {
                                OnParametersLoading(device);
                            }

                            if (targetMotion.IOAssignMapLoaded == true)
                            {
                                OnIOAssignMapLoading(device);
                            }

                            if (targetMotion.PTItemLoaded == true)
                            {
                                OnPTitemsLoading(device);
                            }
                        }
                    }
                    else if (device.DeviceType == DEVICETYPE.IOGATE)
                    {
                        // An I/O gate's settings are reloaded only when IOSettingsLoaded shows
                        // they were loaded before.
                        if ((device as IOGate).IOSettingsLoaded == true)
                        {
                            OnIOGateSettingsLoading(device);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 디폴트로 설정
        /// </summary>
        public void OnAllDataSetDefault()
        {
            // Every non-null device is added, but the as-cast gives null for any device that is
            // not a Motion, so those slots reach the worker as null entries. The worker reports
            // each one with a 1-based index and skips it. For example, devices [Motion, IOGate]
            // become [motion, null], and the second entry shows "[2] Motion Data is empty".
            List<Motion> lstMotions = new List<Motion>();

            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    Motion motion = m_Network.Devices[i] as Motion;

                    lstMotions.Add(motion);
                }
            }

            // With no devices at all, no dialog opens. Otherwise the worker overload below runs
            // under the progress dialog and receives this list as e.Argument.
            if (lstMotions.Count > 0)
            {
                FormProgress form = new FormProgress();
                form.ShowString(true);
                form.StartDialog(new DoWorkEventHandler(OnAllDataSetDefault), lstMotions);
            }
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 디폴트로 설정 (Swing Out)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAllDataSetDefault(Object sender, DoWorkEventArgs e)
        {
            // Resets each motion in four phases: parameters return to their Default values, input
            // pins and then output pins are reassigned, and every position-table item is cleared
            // and written. nTotal sums the finished phases, and each report adds the current
            // phase's fraction. Parameters and the table may each add up to 100 / (3 × motions)
            // percent, and each pin list up to half of that, so one motion adds about 100 /
            // motions in all.
            BackgroundWorker bw = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            double nTotal = 0;

            // Each block variable holds the latest fraction computed in its phase. That value is
            // added to nTotal when the phase ends, so later reports build on it.
            double nParamBlock = 0;
            double nInputBlock = 0;
            double nOutputBlock = 0;
            double nPTinfo = 0;

            for (int n = 0; n < lstMotions.Count; n++)
            {
                // The worker is read from sender again for each motion. bw stays null when sender
                // is not a BackgroundWorker, and the progress and cancel checks in the pin and
                // table phases test for that.
                if (sender != null)
                {
                    bw = sender as BackgroundWorker;
                }

                // Null entries come from devices that are not Motion objects. Each one gets an
                // error box, and the loop moves on to the next index.
                if (lstMotions[n] == null)
                {
                    MessageBoxErrorShow("[" + (n + 1).ToString() + "] Motion Data is empty");
                    continue;
                }

                // 파라미터
                int nPos = 0;
                int nLength = lstMotions[n].Parameters.Count;
                // Parameters whose Value already equals Default are not written, which saves one
                // device write per unchanged item. A failed SetParameter ends only this parameter
                // loop, and the motion still goes through the I/O and table phases. A cancel
                // request sets e.Cancel and also leaves just this loop; the later phases see the
                // same pending flag and stop as well.
                foreach (PARAMETER param in lstMotions[n].Parameters)
                {
                    if (bw.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    // 기존값과 Default값이 같을 경우 Write를 수행하지 않음.
                    if (param.Value != param.Default)
                    {
                        if (lstMotions[n].SetParameter(param.No, param.Default) == false)
                        {
                            break;
                        }
                    }

                    // 진행상태 표시
                    if (bw != null && bw.WorkerReportsProgress)
                    {
                        // The fraction is position × 100 divided by parameter count × motions × 3.
                        // With 2 motions of 50 parameters each, the 50th parameter gives 5000 /
                        // 300 = 16.67. The report shows that value truncated to 16, plus the
                        // truncated nTotal.
                        int total = (++nPos) * 100;
                        int subtotal = nLength * lstMotions.Count * 3;
                        nParamBlock = (double)total / subtotal;

                        // The status text holds the motion's 1-based index over the list size, for
                        // example "Default Setting [1/2]".
                        bw.ReportProgress((int)nParamBlock + (int)nTotal, "Default Setting [" + (n + 1).ToString() + "/" + lstMotions.Count.ToString() + "]");
                    }
                }
                // Adds the parameter phase's final fraction, so the input-pin reports start from
                // where the parameter phase ended.
                nTotal += nParamBlock;

                // IO 배정
                bool result = true;

                // INPUT
                int nPos2 = 0;

                // For each input pin, a fixed pin gets the two-argument SetInputAssignMap with
                // false. Any other pin gets the four-argument form with true, 0x00 and false.
                // GetInputAssignMap(pin, false) then reads the assignment back into the pin. Any
                // false return, or a cancel request, sets result to false and ends the input loop
                // without touching later pins.
                foreach (IOPINS pin in lstMotions[n].InputPins)
                {
                    // Cancel
                    if (bw != null && bw.CancellationPending)
                    {
                        e.Cancel = true;
                        result = false;
                        break;
                    }
                    if (pin.IsFixed == true)
                    {
                        if (!lstMotions[n].SetInputAssignMap(pin.No, false))
                        {
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        if (!(lstMotions[n].SetInputAssignMap(pin.No, true, 0x00, false)))
                        {
                            result = false;
                            break;
                        }
                    }

                    if (!lstMotions[n].GetInputAssignMap(pin, false))
                    {
                        result = false;
                        break;
                    }

                    // 진행상태 표시
                    if (bw != null && bw.WorkerReportsProgress)
                    {
                        int total = (++nPos2) * 100;
                        // Input and output pins each get half of a parameter-sized share. With 10
                        // pins and 2 motions the subtotal is 10 × 2 × 3 × 2 = 120, so the last pin
                        // reports 1000 / 120 = 8.33 on top of nTotal. The two pin lists together
                        // then match the parameter phase's 16.67.
                        int subtotal = lstMotions[n].InputPins.Count * 2 * 3 * lstMotions.Count;
                        nInputBlock = (double)total / subtotal;

                        bw.ReportProgress((int)nInputBlock + (int)nTotal, lstMotions[n].TargetIDShortString + " INPUT");
                    }
                }
                // Adds the input fraction before the output loop starts counting from zero with
                // its own counter.
                nTotal += nInputBlock;

                // OUTPUT
                bool inputResult = result;
                result = true;

                int nPos3 = 0;
                // Works like the input loop but uses the output-side set and get calls. It has the
                // same fixed versus unfixed split, the same read-back after each write and the
                // same stop on the first false return.
                foreach (IOPINS pin in lstMotions[n].OutputPins)
                {
                    // Cancel
                    if (bw != null && bw.CancellationPending)
                    {
                        e.Cancel = true;
                        result = false;
                        break;
                    }

                    if (pin.IsFixed == true)
                    {
                        if (!lstMotions[n].SetOutputAssignMap(pin.No, false))
                        {
                            result = false;
                            break;
                        }
                    }
                    else
                    {
                        if (!(lstMotions[n].SetOutputAssignMap(pin.No, true, 0x00, false)))
                        {
                            result = false;
                            break;
                        }
                    }

                    if (!lstMotions[n].GetOutputAssignMap(pin, false))
                    {
                        result = false;
                        break;
                    }

                    // 진행상태 표시
                    if (bw != null && bw.WorkerReportsProgress)
                    {
                        int total = (++nPos3) * 100;
                        int subtotal = lstMotions[n].OutputPins.Count * 2 * 3 * lstMotions.Count;
                        nOutputBlock = (double)total / subtotal;

                        bw.ReportProgress((int)nOutputBlock + (int)nTotal, lstMotions[n].TargetIDShortString + " OUTPUT");
                    }
                }
                // Adds the output fraction, so the position-table reports continue after both pin
                // phases.
                nTotal += nOutputBlock;


                // 포지션테이블
                UInt16 nPos4 = 0;
                // Each table item taken from PTItems is cleared and written back to the device
                // under its own No. Unlike the earlier phases, a cancel here logs a Fatal entry,
                // shows an error box, sets e.Result to false and returns at once, so no later
                // motion is processed. A failed write shows the drive's last error and ends this
                // motion's table loop.
                for (int i = 0; i < lstMotions[n].PTItems.Count; i++)
                {
                    // Cancel
                    if (bw != null && bw.CancellationPending)
                    {
                        logger.Fatal("LoadPTItems cancelled.");
                        MessageBoxErrorShow(lstMotions[n].TargetIDShortString + " LoadPTItems cancelled.");

                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    if (lstMotions[n] != null)
                    {
                        PTITEM pitItem = lstMotions[n].PTItems[i];
                        pitItem.clear();

                        if (lstMotions[n].WritePosTableItem(pitItem.No, pitItem) == false)
                        {
                            // LastErrorFunction, LastErrorCode and IsSTEPDrive describe the failed
                            // write. ShowNetworkMessage shows nothing when the code is 0.
                            ShowNetworkMessage(lstMotions[n].LastErrorFunction, lstMotions[n].LastErrorCode, lstMotions[n].IsSTEPDrive);

                            break;
                        }
                    }

                    nPos4++;

                    // 진행상태 표시
                    if (bw != null && bw.WorkerReportsProgress)
                    {
                        // The zero-based i is used here, so the last of n items reports (n − 1) ×
                        // 100 / (n × 3 × motions). With 256 items and 2 motions that is 25500 /
                        // 1536 = 16.6, just under a full share.
                        int total = 100 * i;
                        int subtotal = lstMotions[n].PTItems.Count * 3 * lstMotions.Count;
                        nPTinfo = (double)total / subtotal;

                        bw.ReportProgress((int)nPTinfo + (int)nTotal, lstMotions[n].TargetIDShortString + " POSTABLE");
                    }
                }
                // After this addition nTotal is roughly 100 × (motions done) / motions, and it is
                // the base for the next motion's parameter reports.
                nTotal += nPTinfo;

                if (e != null)
                {
                    // Combines only the two I/O outcomes. The value is assigned after each motion,
                    // so the final e.Result comes from the last motion that reached this point.
                    e.Result = result && inputResult;      // 리턴
                }
            }
        }



        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 롬 불러오기
        /// </summary>
        public void OnAllDataLoadRom()
        {
            // Builds the list the same way as the set-default entry point, including null slots
            // for devices that are not Motion objects, and hands it to the ROM-loading worker
            // below.
            List<Motion> lstMotions = new List<Motion>();

            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    Motion motion = m_Network.Devices[i] as Motion;

                    lstMotions.Add(motion);
                }
            }

            if (lstMotions.Count > 0)
            {
                FormProgress form = new FormProgress();
                form.ShowString(true);
                form.StartDialog(new DoWorkEventHandler(OnAllDataLoadRom), lstMotions);
            }
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 롬 불러오기 (Hidden Method)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAllDataLoadRom(Object sender, DoWorkEventArgs e)
        {
            // For each motion, reads every parameter from ROM and applies the values that differ.
            // It then reloads the I/O assignment map from ROM into the pins and finally reads the
            // position table from the device item by item. Unlike the set-default worker, any
            // failure or cancel here sets e.Cancel and e.Result to false and returns immediately.
            // e.Result becomes true only after all motions are done.
            BackgroundWorker bw = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            double nTotal = 0;

            double nLoadROMParamBlock = 0;
            double nInputBlock = 0;
            double nOutputBlock = 0;
            double nPTinfo = 0;

            // 리턴값 초기화
            nTotal = 0;


            // A null entry gets an error box and is skipped. It does not stop the run or change
            // the final result.
            for (int i = 0; i < lstMotions.Count; i++)
            {
                if (lstMotions[i] == null)
                {
                    MessageBoxErrorShow("[" + (i + 1).ToString() + "] Motion Data is empty");
                    continue;
                }

                // Receives each ROM parameter value by ref. One variable is reused for every
                // parameter of this motion.
                int nReturnValue = 0;

                // 파라미터
                {
                    // Rom Load         
                    int nPrg = 0;
                    int nLength = lstMotions[i].Parameters.Count;
                    foreach (PARAMETER param in lstMotions[i].Parameters)
                    {
                        // Cancel
                        if (bw.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        // param.No is cast to byte before uint, so only its low eight bits reach
                        // the command; a No of 300, for example, would be sent as 44. A failed ROM
                        // read shows an error box and ends the whole run.
                        if (lstMotions[i].Command.CmdGetROMParameter((uint)(byte)param.No, ref nReturnValue) == false)
                        {
                            MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " ROM parameter Load Failed");

                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        // 파라미터는 기존것과 다를 경우만 Write하고 CLASS에도 반영한다.
                        // 속도 문제로..
                        if (nReturnValue != param.Value)
                        {
                            // A failed write ends the run without a box of its own. After a
                            // successful write, InitializeValue is called with the parameter's
                            // current Value.
                            if (!lstMotions[i].SetParameter(param.No, nReturnValue))
                            {
                                e.Cancel = true;
                                e.Result = false;
                                return;
                            }

                            param.InitializeValue(param.Value);
                        }

                        // 진행상태 표시
                        if (bw != null && bw.WorkerReportsProgress)
                        {
                            int total = (++nPrg) * 100;
                            // Uses the same parameter share as the set-default worker, so a
                            // motion's parameter phase tops out at 100 / (3 × motions).
                            int subtotal = nLength * lstMotions.Count * 3;
                            nLoadROMParamBlock = (double)total / subtotal;

                            bw.ReportProgress((int)nLoadROMParamBlock + (int)nTotal, lstMotions[i].TargetIDShortString + " PARAMETER");
                        }
                    }
                }
                // The ROM parameter fraction becomes the base for the input-pin reports.
                nTotal += nLoadROMParamBlock;


                // IO 배정
                {
                    // Load ROM
                    if (!lstMotions[i].ReadIOAssignMapFromROM())
                    {
                        MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " I/O Read Rom Failed!!");

                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    // INPUT
                    int nPos = 0;
                    // The assignment map is read from ROM once per motion, before either pin loop.
                    // Each input pin is then filled with GetInputAssignMap(pin, true), not the
                    // false flag the set-default worker passes. A false return or a cancel request
                    // ends the whole run.
                    foreach (IOPINS pin in lstMotions[i].InputPins)
                    {
                        // Cancel
                        if (bw != null && bw.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        if (!(lstMotions[i].GetInputAssignMap(pin, true)))
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        // 진행상태 표시
                        if (bw != null && bw.WorkerReportsProgress)
                        {
                            int total = (++nPos) * 100;
                            // The same half-share formula as the set-default worker: with 10 pins
                            // and 2 motions, the last pin reports 1000 / 120 = 8.33 above nTotal.
                            int subtotal = lstMotions[i].InputPins.Count * 2 * 3 * lstMotions.Count;
                            nInputBlock = (double)total / subtotal;

                            bw.ReportProgress((int)nInputBlock + (int)nTotal, lstMotions[i].TargetIDShortString + " INPUT");
                        }
                    }
                }
                // Adds the input fraction before the output loop reuses the name nPos in its own
                // block.
                nTotal += nInputBlock;

                {
                    // OUTPUT
                    int nPos = 0;
                    // Output pins use the same ROM-backed read with true, and any failure or
                    // cancel ends the run just as it does for inputs.
                    foreach (IOPINS pin in lstMotions[i].OutputPins)
                    {
                        // Cancel
                        if (bw != null && bw.CancellationPending)
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        if (!(lstMotions[i].GetOutputAssignMap(pin, true)))
                        {
                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }

                        // 진행상태 표시
                        if (bw != null && bw.WorkerReportsProgress)
                        {
                            int total = (++nPos) * 100;
                            int subtotal = lstMotions[i].OutputPins.Count * 2 * 3 * lstMotions.Count;
                            nOutputBlock = (double)total / subtotal;

                            bw.ReportProgress((int)nOutputBlock + (int)nTotal, lstMotions[i].TargetIDShortString + " OUTPUT");
                        }
                    }
                }
                // After this addition, nTotal covers parameters and both pin lists for the current
                // motion.
                nTotal += nOutputBlock;

                // PositionTable Read from ROM
                if (!lstMotions[i].ReadPosTableFromROM())
                {
                    MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " POSTABLE Read Rom Failed!!");

                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                // After a successful ROM read, a table reported as having no data is treated as a
                // failure and ends the whole run. The item loop below therefore runs only on a
                // table that has content.
                if (!lstMotions[i].PosTableIsDataExist())
                {
                    MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " POSTABLE Data is not exist!!");

                    e.Cancel = true;
                    e.Result = false;
                    return;
                }


                // 포지션테이블
                UInt16 nPos3 = 0;
                // Items flagged IsEmpty are cleared locally. All other items are filled from the
                // device through CmdPosTableReadItem. nPos3 counts up in step with j, so the index
                // sent to the device equals the item's list position as a UInt16.
                for (int j = 0; j < lstMotions[i].PTItems.Count; j++)
                {
                    // Cancel
                    if (bw != null && bw.CancellationPending)
                    {
                        logger.Fatal("LoadPTItems cancelled.");
                        MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " LoadPTItems cancelled.");

                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    // The item is taken from PTItems and then passed by ref to the read command or
                    // cleared.
                    PTITEM pitItem = lstMotions[i].PTItems[j];

                    if (!pitItem.IsEmpty)
                    {
                        if (!lstMotions[i].Command.CmdPosTableReadItem(nPos3, ref pitItem))
                        {
                            logger.Fatal("LoadPTItems failed");
                            MessageBoxErrorShow(lstMotions[i].TargetIDShortString + " LoadPTItems failed");

                            e.Cancel = true;
                            e.Result = false;
                            return;
                        }
                    }
                    else
                    {
                        pitItem.clear();
                    }

                    nPos3++;

                    // 진행상태 표시
                    if (bw != null && bw.WorkerReportsProgress)
                    {
                        // Reports from the zero-based j, so this phase stops just short of its
                        // full share, as in the set-default worker.
                        int total = 100 * j;
                        int subtotal = lstMotions[i].PTItems.Count * 3 * lstMotions.Count;
                        nPTinfo = (double)total / subtotal;

                        bw.ReportProgress((int)nPTinfo + (int)nTotal, lstMotions[i].TargetIDShortString + " POSTABLE");
                    }
                }
                // The table fraction completes this motion's share of the bar before the next
                // motion's parameters start.
                nTotal += nPTinfo;
            }


            if (e != null)
            {
                // Reached only if no motion aborted the run. Skipped null entries still allow a
                // true result.
                e.Result = true;    // 리턴
            }
        }


        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 롬 저장
        /// </summary>
        public void OnAllDataSaveRom()
        {
            // Builds the list in the same way as the other ROM entry points, with null slots for
            // non-Motion devices, and passes it to the save worker.
            List<Motion> lstMotions = new List<Motion>();

            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    Motion motion = m_Network.Devices[i] as Motion;

                    lstMotions.Add(motion);
                }
            }

            if (lstMotions.Count > 0)
            {
                FormProgress form = new FormProgress();
                form.ShowString(true);
                form.StartDialog(new DoWorkEventHandler(OnAllDataSaveRom), lstMotions);
            }
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 롬 저장 (Hidden Method)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnAllDataSaveRom(object sender, DoWorkEventArgs e)
        {
            // Saves parameters, the I/O assignment map and the position table to ROM for each
            // motion, using one call per phase instead of one per item. A failed parameter save
            // shows its resource-text box and ends the run with e.Result false. A failed I/O or
            // table save only shows its box, the loop continues, and e.Result is still set to true
            // at the end.
            BackgroundWorker bw = sender as BackgroundWorker;
            List<Motion> lstMotions = (List<Motion>)e.Argument;

            double nTotal = 0;

            double nParam = 0;
            double nInputBlock = 0;
            double nPTinfo = 0;

            // 리턴값 초기화
            nTotal = 0;

            for (int i = 0; i < lstMotions.Count; i++)
            {
                if (lstMotions[i] == null)
                {
                    MessageBoxErrorShow("[" + (i + 1).ToString() + "] Motion Data is empty");
                    continue;
                }

                // 파라미터
                {
                    if (lstMotions[i].SaveAllParameters() == false)
                    {
                        System.Windows.Forms.MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }

                    // 진행상태 표시
                    {
                        // Each successful phase adds 3329 / (100 × motions) percent to the bar.
                        // With one motion that is 33.29, so the three reports read 33, 66 and 99,
                        // and nTotal ends at 99.87. This ReportProgress overload passes only a
                        // percentage and no status text.
                        int total = 3329;
                        int subtotal = 100 * lstMotions.Count;
                        nParam = (double)total / subtotal;

                        bw.ReportProgress((int)nParam + (int)nTotal);
                    }
                }
                // The parameter fraction is added before the I/O save, so the I/O report shows it
                // as its base.
                nTotal += nParam;

                // IO 배정
                {
                    if (lstMotions[i].SaveIOAssignMapToROM() == false)
                    {
                        System.Windows.Forms.MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // 진행상태 표시
                        int total = 3329;
                        int subtotal = 100 * lstMotions.Count;
                        nInputBlock = (double)total / subtotal;

                        bw.ReportProgress((int)nInputBlock + (int)nTotal);
                    }
                }
                // After the I/O phase nTotal holds two of the three phase shares for this motion.
                nTotal += nInputBlock;

                // PositionTable
                {
                    if (!lstMotions[i].SavePosTableToROM())
                    {
                        System.Windows.Forms.MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // 진행상태 표시
                        int total = 3329;
                        int subtotal = 100 * lstMotions.Count;
                        nPTinfo = (double)total / subtotal;

                        bw.ReportProgress((int)nPTinfo + (int)nTotal);
                    }
                }
                // After this addition each motion has added about 3 × 33.29 / motions percent to
                // nTotal.
                nTotal += nPTinfo;
            }


            if (e != null)
            {
                e.Result = true;    // 리턴
            }
        }


        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 파일 불러오기
        /// </summary>
        public void OnAllDataLoadFile()
        {
            // Builds the motion list in the same way as the ROM entry points and passes it to the
            // file helper's AllDataLoad_Param_IO_PT worker. Unlike OnAllDataSaveFile, no folder
            // dialog is shown here.
            List<Motion> lstMotions = new List<Motion>();
            if (lstMotions == null) { return; }

            for (int i = 0; i < m_Network.Devices.Count; i++)
            {
                if (m_Network.Devices[i] != null)
                {
                    Motion motion = m_Network.Devices[i] as Motion;

                    lstMotions.Add(motion);
                }
            }

            if (lstMotions.Count > 0)
            {
                FormProgress form = new FormProgress();
                form.ShowString(true);
                form.StartDialog(new DoWorkEventHandler(m_AllDataSaveLoad.AllDataLoad_Param_IO_PT), lstMotions);
            }
        }

        /// <summary>
        /// 파라미터, IO AssignMap, PT 아이템 (모두 다) 파일 저장 (Hidden Method)
        /// </summary>
        public void OnAllDataSaveFile(List<Motion> lstMotions)
        {
            // Takes the motion list from the caller instead of reading the network. A null or
            // empty list, or a folder dialog that returns "NULL", ends the method without opening
            // a progress dialog.
            if (lstMotions == null) { return; }

            if (lstMotions.Count > 0)
            {
                string rootDirectory = Dialog_RootSetting();

                if (rootDirectory != "NULL")
                {
                    FormProgress form = new FormProgress();
                    // The chosen folder is stored on the shared helper's strAllDataRoot before the
                    // dialog starts; the dialog itself is given only the worker and the list.
                    m_AllDataSaveLoad.strAllDataRoot = rootDirectory;
                    form.ShowString(true);
                    form.StartDialog(new DoWorkEventHandler(m_AllDataSaveLoad.AllDataSave_Param_IO_PT), lstMotions);
                }
            }
        }

        /// <summary>
        /// 파라미터 No Default 설정
        /// </summary>
        public void OnParametersLoading(IDevice device)
        {
            // Runs the motion's LoadParametersWork in a progress dialog, with no prompt and no
            // check of the dialog result. OnAllDataRefresh calls this for motions whose parameters
            // were loaded before. Devices of other types are ignored.
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();

                form.StartDialog(new DoWorkEventHandler(motion.LoadParametersWork));
            }
        }

        /// <summary>
        /// 파라미터를 모두 default로 설정합니다.
        /// </summary>
        public void OnParametersSetToDefault(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            // The Yes/No prompt comes before the type check, so a device that is not a motion is
            // still asked about and then nothing happens. Only an Abort result from the progress
            // dialog counts as failure and shows the resource error text.
            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SetToDefault_Question, MainGUI.Properties.Resources.StringMessageTitle_Param_SetToDefault, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();

                if (form.StartDialog(new DoWorkEventHandler(motion.SetParametersToDefaultWork)) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SetToDefault_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_SetToDefault, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// 파라미터 ROM 불러오기
        /// </summary>
        public void OnParametersLoadingFromROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            // Follows the same prompt, type check and worker order as setting defaults, but runs
            // LoadParameterFromROMWork. An Abort result shows the ROM-load failure text.
            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_LoadROM_Question, MainGUI.Properties.Resources.StringMessageTitle_Param_LoadROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();

                if (form.StartDialog(new DoWorkEventHandler(motion.LoadParameterFromROMWork)) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_LoadROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_LoadROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// 파라미터 ROM 저장
        /// </summary>
        public void OnParametersSavingToROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveROM_Question, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // Saves directly on the calling thread with no progress dialog. The boolean from
                // SaveAllParameters picks the success or failure box.
                if (motion.SaveAllParameters() == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveROM_Success, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// 파라미터 파일 다이얼로그 표시용
        /// </summary>
        /// <param name="bSave">저장용 다이얼로그 여부</param>
        /// <returns>파일 경로</returns>
        public string ShowParameterFileDialog(bool bSave)
        {
            // Returns the chosen path, or an empty string when the user cancels. Every caller
            // treats a zero-length path as a cancel. AddExtension and RestoreDirectory are set
            // only on the save dialog, and the filters come from the parameter file resources.
            if (bSave)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = MainGUI.Properties.Resources.StringText_FileSave_Parameter;
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    return sfd.FileName;
                }
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = MainGUI.Properties.Resources.StringText_FileOpen_Parameter;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 파라미터 파일 불러오기
        /// </summary>
        public void OnParametersLoadingFromFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType != DEVICETYPE.MOTION)
            {
                return;
            }



            Motion motion = device as Motion;

            // 불러올 파일 경로명 가져오기
            string filePath = this.ShowParameterFileDialog(false);


            // An empty path means the open dialog was cancelled, and the load ends here without
            // reading anything.
            if (filePath.Length <= 0)
            {
                return;
            }

            Motion fileMotion;

            // The file is parsed into a separate device object that must be a Motion. A null
            // result, or a device of another type, ends the load without any message.
            IDevice file = NetworkManager.Instance.CreateDeviceFromFile(filePath);
            if (file == null)
            {
                return;
            }

            fileMotion = file as Motion;
            if (fileMotion == null)
            {
                return;
            }

            // The device IDs must match exactly; otherwise the wrong-type error is shown and
            // nothing is written. When the IDs match but the full descriptors differ, the load
            // goes on only after a Yes on the version warning.
            if (!motion.DeviceDesc.ID.Equals(fileMotion.DeviceDesc.ID))
            {
                MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_LoadFile_WrongType, MainGUI.Properties.Resources.StringMessageTitle_Param_LoadFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!motion.DeviceDesc.Equals(fileMotion.DeviceDesc))
            {
                if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_LoadFile_DiffVersion, MainGUI.Properties.Resources.StringMessageTitle_Param_LoadFile, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                {
                    return;
                }
            }

            FormProgress form = new FormProgress();

            // fileMotion is passed to the progress dialog together with the target motion's
            // LoadParametersFromFileWork. An Abort result shows the file-load failure text.
            if (form.StartDialog(new DoWorkEventHandler(motion.LoadParametersFromFileWork), fileMotion) == DialogResult.Abort)
            {
                MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_LoadFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_LoadFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// 파라미터 파일 저장하기
        /// </summary>
        public void OnParametersSavingToFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // 저장할 파일 경로명 가져오기
                string filePath = this.ShowParameterFileDialog(true);


                if (filePath.Length <= 0)
                {
                    return;
                }

                // Writes directly with no progress dialog. Both result boxes use the parameter
                // ROM-save title resource.
                if (motion.SaveParameterstoFile(filePath) == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveFile_Success, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_Param_SaveFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_Param_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// IO 배정 맵 No Default로 설정하기
        /// </summary>
        public void OnIOAssignMapLoading(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();
                // A reload through LoadIOAssignMapsWork with no prompt, used by OnAllDataRefresh.
                // The dialog result is not checked.
                form.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapsWork));
            }
        }

        /// <summary>
        /// IO 배정 맵을 모두 No default로 설정하기
        /// </summary>
        public void OnIOAssignMapSetToDefault(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();

                // Runs after the Yes answer and the type check. Only an Abort result from the
                // progress dialog shows the set-to-default failure box.
                if (form.StartDialog(new DoWorkEventHandler(motion.SetIOAssignMapToDefaultWork)) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO 배정 맵 불러오기 (ROM)
        /// </summary>
        public void OnIOAssignMapLoadingFromROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_LoadROM_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // res starts as Abort, so a failed ROM read, which never opens the progress
                // dialog, ends in the same failure message as an aborted worker.
                DialogResult res = DialogResult.Abort;

                if (motion.ReadIOAssignMapFromROM() == true)
                {
                    FormProgress form = new FormProgress();
                    res = form.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapsFromROMWork));
                }

                if (res == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_LoadROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO 배정 맵 롬에 저장하기
        /// </summary>
        public void OnIOAssignMapSavingToROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // Saves straight to ROM with no progress dialog. The boolean return picks the
                // success or failure message.
                if (motion.SaveIOAssignMapToROM() == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Success, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO AssignMap 파일 종류 다이얼로그 생성
        /// </summary>
        /// <param name="bSave">저장용 다이얼로그 여부</param>
        /// <returns>파일 경로</returns>
        public string ShowIOAssignMapFileDialog(bool bSave)
        {
            // Follows the same rules as the parameter dialog: a path on OK and an empty string
            // otherwise, with filters taken from the I/O assignment-map resources.
            if (bSave)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = MainGUI.Properties.Resources.StringText_FileSave_IOAssignMap;
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    return sfd.FileName;
                }
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = MainGUI.Properties.Resources.StringText_FileOpen_IOAssignMap;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// IO 배정 맵 파일 불러오기
        /// </summary>
        public void OnIOAssignMapLoadingFromFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // 불러올 파일 경로명 가져오기
                string filePath = this.ShowIOAssignMapFileDialog(false);


                if (filePath.Length <= 0)
                {
                    return;
                }

                FormProgress form = new FormProgress();

                // The chosen path goes to the progress dialog together with
                // LoadIOAssignMapFromFileWork. An Abort result shows the I/O map file-load failure
                // text.
                if (form.StartDialog(new DoWorkEventHandler(motion.LoadIOAssignMapFromFileWork), filePath) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_LoadFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_LoadFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO 배정 맵 파일 저장하기
        /// </summary>
        public void OnIOAssignMapSavingToFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // 저장할 파일 경로명 가져오기
                string filePath = this.ShowIOAssignMapFileDialog(true);


                if (filePath.Length <= 0)
                {
                    return;
                }

                // Writes directly with no progress dialog. The result boxes reuse the I/O map
                // ROM-save title.
                if (motion.SaveIOAssignMapToFile(filePath) == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveFile_Success, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// 위치 테이블 불러오기
        /// </summary>
        public void OnPTitemsLoading(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                FormProgress form = new FormProgress();
                // Reloads the table through LoadPosTableItemsWork with no prompt. OnAllDataRefresh
                // calls this when PTItemLoaded is set.
                form.StartDialog(new DoWorkEventHandler(motion.LoadPosTableItemsWork));
            }
        }

        /// <summary>
        /// 위치 테이블 ROM에서 불러오기
        /// </summary>
        public void OnPTitemsLoadingFromROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_LoadROM_Question, MainGUI.Properties.Resources.StringMessageTitle_PT_LoadROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // The ROM read has to succeed before LoadPosTableItemsWork runs; the plain reload
                // uses that same worker. When ReadPosTableFromROM returns false the method ends
                // with no box, and only an Abort from the worker shows the failure text.
                if (motion.ReadPosTableFromROM() == true)
                {
                    FormProgress form = new FormProgress();
                    if (form.StartDialog(new DoWorkEventHandler(motion.LoadPosTableItemsWork)) == DialogResult.Abort)
                    {
                        MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_LoadROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_PT_LoadROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        /// <summary>
        /// 위치 테이블 ROM에 저장하기
        /// </summary>
        public void OnPTitemsSavingToROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveROM_Question, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // Saves the table straight to ROM with no progress dialog. The boolean return
                // picks the message.
                if (motion.SavePosTableToROM() == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveROM_Success, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// PTItem 배정 맵 파일 종류 다이얼로그 생성
        /// </summary>
        /// <param name="bSave">저장용 다이얼로그 여부</param>
        /// <returns>파일 경로</returns>
        public string ShowPTItemFileDialog(bool bSave)
        {
            // Follows the same rules as the other file dialogs, with filters taken from the
            // position-table resources.
            if (bSave)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = MainGUI.Properties.Resources.StringText_FileSave_PositionTable;
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    return sfd.FileName;
                }
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = MainGUI.Properties.Resources.StringText_FileOpen_PositionTable;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 위치 테이블 파일 불러오기
        /// </summary>
        public void OnPTitemsLoadingFromFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // 불러올 파일 경로명 가져오기
                string filePath = this.ShowPTItemFileDialog(false);


                if (filePath.Length <= 0)
                {
                    return;
                }

                FormProgress form = new FormProgress();

                DialogResult result;

                // The reader is chosen by an exact, case-sensitive match of the extension against
                // ".xlsx". Any other extension, ".XLSX" included, goes to the text-file worker.
                if (Path.GetExtension(filePath).Equals(".xlsx"))
                {
                    result = form.StartDialog(new DoWorkEventHandler(motion.LoadPosTableFromExcelFileWork), filePath);
                }
                else
                {
                    result = form.StartDialog(new DoWorkEventHandler(motion.LoadPosTableFromTxtFileWork), filePath);
                }

                if (result == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_LoadFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_PT_LoadFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// 위치 테이블 파일 저장하기
        /// </summary>
        public void OnPTitemsSavingToFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.MOTION)
            {
                Motion motion = device as Motion;

                // 저장할 파일 경로명 가져오기
                string filePath = this.ShowPTItemFileDialog(true);


                if (filePath.Length <= 0)
                {
                    return;
                }

                bool result;

                // Uses the same extension rule as loading: an exact ".xlsx" selects the Excel
                // writer, and anything else selects the text writer. The save runs directly with
                // no progress dialog.
                if (Path.GetExtension(filePath).Equals(".xlsx"))
                {
                    result = motion.SavePosTableToExcelFile(filePath);
                }
                else
                {
                    result = motion.SavePosTableToTxtFile(filePath);
                }


                if (result == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveFile_Success, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_PT_SaveFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_PT_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO Gate 설정 맵 No Default로 설정하기
        /// </summary>
        public void OnIOGateSettingsLoading(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                FormProgress form = new FormProgress();
                // The I/O gate version of the unprompted reloads, running LoadIOSettingsWork. Its
                // type check requires IOGATE instead of MOTION.
                form.StartDialog(new DoWorkEventHandler(iogate.LoadIOSettingsWork));
            }
        }

        /// <summary>
        /// IO Gate 설정 맵을 모두 No default로 설정하기
        /// </summary>
        public void OnIOGateSettingsSetToDefault(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            // The I/O gate's set-to-default, ROM-load and ROM-save handlers reuse the I/O
            // assignment-map prompt, title and failure strings.
            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                FormProgress form = new FormProgress();

                if (form.StartDialog(new DoWorkEventHandler(iogate.SetIOSettingsToDefaultWork)) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SetToDefault_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SetToDefault, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }


        /// <summary>
        /// IO Gate 설정 맵 불러오기 (ROM)
        /// </summary>
        public void OnIOGateSettingsLoadingFromROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_LoadROM_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }


            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                FormProgress form = new FormProgress();

                // Unlike the motion I/O map ROM load, no separate ROM read comes before this
                // worker. Only an Abort result shows the failure box.
                if (form.StartDialog(new DoWorkEventHandler(iogate.LoadIOSettingsFromROMWork)) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_LoadROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_LoadROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO Gate 설정 맵 롬에 저장하기
        /// </summary>
        public void OnIOGateSettingsSavingToROM(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Question, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                // Saves directly with no progress dialog. The boolean from SaveIOSettingsToROM
                // picks the reused I/O map message.
                if (iogate.SaveIOSettingsToROM() == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Success, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOAssignMap_SaveROM_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOAssignMap_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO Gate 설정 맵 파일 종류 다이얼로그 생성
        /// </summary>
        /// <param name="bSave">저장용 다이얼로그 여부</param>
        /// <returns>파일 경로</returns>
        public string ShowIOGateSettingsFileDialog(bool bSave)
        {
            // Follows the same rules as the other file dialogs, with filters taken from the I/O
            // gate resources.
            if (bSave)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = MainGUI.Properties.Resources.StringText_FileSave_IOGate;
                sfd.AddExtension = true;
                sfd.RestoreDirectory = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    return sfd.FileName;
                }
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = MainGUI.Properties.Resources.StringText_FileOpen_IOGate;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    return ofd.FileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// IO Gate 설정 맵 파일 불러오기
        /// </summary>
        public void OnIOGateSettingsLoadingFromFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                // 불러올 파일 경로명 가져오기
                string filePath = this.ShowIOGateSettingsFileDialog(false);


                if (filePath.Length <= 0)
                {
                    return;
                }

                FormProgress form = new FormProgress();

                // The chosen path goes to the progress dialog together with
                // LoadIOGateSettingFromFileWork. Failures use the I/O gate file-load texts.
                if (form.StartDialog(new DoWorkEventHandler(iogate.LoadIOGateSettingFromFileWork), filePath) == DialogResult.Abort)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOGate_LoadFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOGate_LoadFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// IO Gate 설정 맵 파일 저장하기
        /// </summary>
        public void OnIOGateSettingsSavingToFile(IDevice device)
        {
            if (device == null)
            {
                return;
            }

            if (device.DeviceType == DEVICETYPE.IOGATE)
            {
                IOGate iogate = device as IOGate;

                // 저장할 파일 경로명 가져오기
                string filePath = this.ShowIOGateSettingsFileDialog(true);


                if (filePath.Length <= 0)
                {
                    return;
                }

                // Writes directly with no progress dialog. The boolean from
                // SaveIOGateSettingMapToFile picks between the I/O gate file texts.
                if (iogate.SaveIOGateSettingMapToFile(filePath) == true)
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOGate_SaveFile_Success, MainGUI.Properties.Resources.StringMessageTitle_IOGate_SaveROM);
                }
                else
                {
                    MessageBox.Show(MainGUI.Properties.Resources.StringMessage_IOGate_SaveFile_Failed, MainGUI.Properties.Resources.StringMessageTitle_IOGate_SaveROM, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }



        /// <summary>
        /// Open Any File
        /// </summary>
        /// <returns>파일 경로</returns>
        public string ShowOpenAnyFileDialog()
        {
            // An open-only dialog with the generic filter resource. Like the other file dialogs,
            // it returns an empty string on cancel.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = MainGUI.Properties.Resources.StringText_FileOpen_Any;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                return ofd.FileName;
            }

            return string.Empty;
        }


        #endregion


        #region Static Methods

        /// <summary>
        /// Static, so it can be called without the instance. Code 0 returns without a box. Each
        /// listed code picks a title, a main message and a detail text from resources, plus a label
        /// of the form NAME [0xNN]; for example, 0x06 gives "FMC_TIMEOUT_ERROR [0x06]". Unlisted
        /// codes go to the default case, whose label is the plain decimal number, so 0x04 shows
        /// "4".
        /// </summary>
        public static void ShowNetworkMessage(string sfunc, int nReturnCode, bool bSTEP)
        {
            if (nReturnCode == 0x00)
            {
                return;
            }

            string msgTitle;
            string msgMain;
            string msgErrorString;
            string msgErrorCode;

            switch (nReturnCode)
            {
                // Codes 0x01 to 0x08, apart from 0x04, which has no case of its own, share the
                // communication-error title and main text. They differ only in the detail text and
                // the label.
                case 0x01:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMM_NOT_OPEN;
                    msgErrorCode = string.Format("FMM_NOT_OPEN [0x{0:X2}]", nReturnCode);
                    break;

                case 0x02:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMM_INVALID_PORT_NUM;
                    msgErrorCode = string.Format("FMM_INVALID_PORT_NUM [0x{0:X2}]", nReturnCode);
                    break;

                case 0x03:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMM_INVALID_SLAVE_NUM;
                    msgErrorCode = string.Format("FMM_INVALID_SLAVE_NUM [0x{0:X2}]", nReturnCode);
                    break;

                case 0x05:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMC_DISCONNECTED;
                    msgErrorCode = string.Format("FMC_DISCONNECTED [0x{0:X2}]", nReturnCode);
                    break;

                case 0x06:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMC_TIMEOUT_ERROR;
                    msgErrorCode = string.Format("FMC_TIMEOUT_ERROR [0x{0:X2}]", nReturnCode);
                    break;

                case 0x07:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMC_CRCFAILED_ERROR;
                    msgErrorCode = string.Format("FMC_CRCFAILED_ERROR [0x{0:X2}]", nReturnCode);
                    break;

                case 0x08:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMC_RECVPACKET_ERROR;
                    msgErrorCode = string.Format("FMC_RECVPACKET_ERROR [0x{0:X2}]", nReturnCode);
                    break;

                // 0x09 is the only code that uses the command-fail title and main text.
                case 0x09:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommandFail;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommandFail;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMM_POSTABLE_ERROR;
                    msgErrorCode = string.Format("FMM_POSTABLE_ERROR [0x{0:X2}]", nReturnCode);
                    break;

                // 0x80 to 0x82 and 0xAA also use the communication-error title and main text.
                case 0x80:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_FRAMETYPEERROR;
                    msgErrorCode = string.Format("FMP_FRAMETYPEERROR [0x{0:X2}]", nReturnCode);
                    break;

                case 0x81:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_DATAERROR;
                    msgErrorCode = string.Format("FMP_DATAERROR [0x{0:X2}]", nReturnCode);
                    break;

                case 0x82:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_PACKETERROR;
                    msgErrorCode = string.Format("FMP_PACKETERROR [0x{0:X2}]", nReturnCode);
                    break;

                // Codes 0x85 through 0x8B use the wrong-command title and main text.
                case 0x85:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_RUNFAIL;
                    msgErrorCode = string.Format("FMP_RUNFAIL [0x{0:X2}]", nReturnCode);
                    break;

                case 0x86:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    // This is the only case whose detail text depends on bSTEP: true picks the
                    // STEP text and false picks the SERVO text.
                    msgErrorString = bSTEP ? MainGUI.Properties.Resources.StringFuncMsg_FMP_RESETFAIL_STEP : MainGUI.Properties.Resources.StringFuncMsg_FMP_RESETFAIL_SERVO;
                    msgErrorCode = string.Format("FMP_RESETFAIL [0x{0:X2}]", nReturnCode);
                    break;

                case 0x87:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL1;
                    msgErrorCode = string.Format("FMP_SERVOONFAIL1 [0x{0:X2}]", nReturnCode);
                    break;

                case 0x88:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL2;
                    msgErrorCode = string.Format("FMP_SERVOONFAIL2 [0x{0:X2}]", nReturnCode);
                    break;

                case 0x89:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_SERVOONFAIL3;
                    msgErrorCode = string.Format("FMP_SERVOONFAIL3 [0x{0:X2}]", nReturnCode);
                    break;

                case 0x8A:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_SERVOOFF_FAIL;
                    msgErrorCode = string.Format("FMP_SERVOOFF_FAIL [0x{0:X2}]", nReturnCode);
                    break;

                case 0x8B:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_WrongCommand;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_WrongCommand;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_ROMACCESS;
                    msgErrorCode = string.Format("FMP_ROMACCESS [0x{0:X2}]", nReturnCode);
                    break;

                case 0xAA:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_CommunicationError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_CommunicationError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_FMP_PACKETCRCERROR;
                    msgErrorCode = string.Format("FMP_PACKETCRCERROR [0x{0:X2}]", nReturnCode);
                    break;

                default:
                    msgTitle = MainGUI.Properties.Resources.StringFuncMsg_Title_EtcError;
                    msgMain = MainGUI.Properties.Resources.StringFuncMsg_MainMsg_EtcError;
                    msgErrorString = MainGUI.Properties.Resources.StringFuncMsg_Etc_Error;
                    msgErrorCode = nReturnCode.ToString();
                    break;
            }

            // The body is built from the StringFuncMsg_FORMAT resource, with the main text as {0},
            // the failing function name as {1}, the code label as {2} and the detail text as {3}.
            // The box uses OK and a warning icon.
            MessageBox.Show(string.Format(MainGUI.Properties.Resources.StringFuncMsg_FORMAT, msgMain, sfunc, msgErrorCode, msgErrorString), msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #endregion
    }
}
