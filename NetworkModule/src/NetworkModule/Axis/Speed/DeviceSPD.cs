/*
 * Implements a speed drive on top of a Motion built over the same command. Loading the description
 * runs the Motion's load first, then parses the same XML file again for the speed views, the
 * status groups and the operation data. Status polling fills StatusValues in batches and feeds the
 * inherited timeout counter. Operation data items are held in an OperationDataManager. Reads and
 * writes to the drive update those items and raise ODItemChanged, and BackgroundWorker handlers
 * load all items from the drive or from text or Excel files. The parameter, I/O map, position
 * table and alarm log members forward to the Motion.
 */
namespace NetworkModule.Axis.Speed
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml;

    /// <summary>
    /// A speed drive. Its parameters, I/O assign map, position table and alarm log are kept and
    /// loaded/saved by a Motion over the same command and description, which this class hands
    /// them to; the speed test (run at a speed, stop, emergency stop), the speed status values and
    /// the operation data (OperationData in the description, with count and Columns) are its own.
    /// The description's View part tells the speed views: SpeedTest (with JogControl items
    /// OperationNo, OperationSpeed, TorqueLimit, Acceleration, Deceleration), SpeedStatus (Group
    /// nodes of Status items) and OperationData.
    /// </summary>
    public class DeviceSPD : DeviceAxis, IDevice
    {
        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_SPEED;

        /// <summary>
        /// The Motion is built in the constructor from the same command, so both objects address
        /// the same drive. SetDeviceDescription must hand it the description before
        /// LoadDeviceDescription runs.
        /// </summary>
        private readonly Motion m_motion;
        /// <summary>
        /// These flags are set by LoadDeviceDescription and stay false until then, so the three
        /// speed views are refused before loading.
        /// </summary>
        private bool m_bShowSpeedTest, m_bShowSpeedStatus, m_bShowOperationData;
        /// <summary>
        /// Values are keyed by status type number and overwritten on each read but never removed. A
        /// type dropped from StatusGroups keeps its last value.
        /// </summary>
        private readonly Dictionary<int, int> m_statusValues = new Dictionary<int, int>();

        public DeviceSPD(ICommand target) : base(target)
        {
            m_motion = new Motion(target);
            JogControlDesc = new JogModelDesc();
            StatusGroups = new List<DeviceStatusGroup>();
            IsSpeedDrive = true;
        }

        #region Description
        public override DEVICETYPE DeviceType { get { return DEVICE_TYPE; } }
        public JogModelDesc JogControlDesc { get; private set; }
        public OperationDataManager OperationData { get; private set; }
        public List<DeviceStatusGroup> StatusGroups { get; private set; }

        public override bool SetDeviceDescription(DescFileNode desc)
        {
            // The base stores m_descfile, which LoadDeviceDescription later reads. The result
            // returned is only the Motion's.
            base.SetDeviceDescription(desc);
            return m_motion.SetDeviceDescription(desc);
        }

        public override bool LoadDeviceDescription()
        {
            // If the Motion's load fails, nothing below runs and the speed fields keep their
            // earlier values. The two copied flags keep the DeviceAxis properties in line with the
            // Motion.
            if (!m_motion.LoadDeviceDescription())
                return false;
            IsNetBaseDrive = m_motion.IsNetBaseDrive;
            HasMotor = m_motion.HasMotor;

            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external entities and DTDs named in the file are not fetched
            // during Load.
            xmldoc.XmlResolver = null;
            // Load throws on a missing file or malformed XML. Nothing here catches it, so the
            // exception reaches the caller.
            xmldoc.Load(m_descfile.sFullPathName);

            XmlNode jog = xmldoc.SelectSingleNode("/Model/View/SpeedTest");
            m_bShowSpeedTest = (jog != null);
            if (jog != null)
            {
                // A missing JogControl child gives null to Read, which leaves that item's earlier
                // values in place.
                JogControlDesc.OperationNo.Read(jog.SelectSingleNode("JogControl/OperationNo"));
                JogControlDesc.OperationSpeed.Read(jog.SelectSingleNode("JogControl/OperationSpeed"));
                JogControlDesc.TorqueLimit.Read(jog.SelectSingleNode("JogControl/TorqueLimit"));
                JogControlDesc.Acceleration.Read(jog.SelectSingleNode("JogControl/Acceleration"));
                JogControlDesc.Deceleration.Read(jog.SelectSingleNode("JogControl/Deceleration"));
            }

            XmlNode status = xmldoc.SelectSingleNode("/Model/View/SpeedStatus");
            m_bShowSpeedStatus = (status != null);
            // The list is cleared before rebuilding, so a reload does not duplicate groups. A
            // group without a name attribute gets "".
            StatusGroups.Clear();
            if (status != null)
            {
                foreach (XmlNode groupnode in status.SelectNodes("Group"))
                {
                    DeviceStatusGroup group = new DeviceStatusGroup(groupnode.Attributes["name"]?.Value ?? "");
                    foreach (XmlNode itemnode in groupnode.SelectNodes("Status"))
                    {
                        // Nodes for which Create returns null are skipped. A group left with no
                        // items is still added.
                        DeviceStatusItem item = DeviceStatusItem.Create(itemnode);
                        if (item != null)
                            group.Items.Add(item);
                    }
                    StatusGroups.Add(group);
                }
            }

            XmlNode od = xmldoc.SelectSingleNode("/Model/OperationData");
            // Without /Model/OperationData, OperationData becomes null, and the operation data
            // methods below then return false or null. The view additionally needs its own View
            // node.
            OperationData = (od != null) ? new OperationDataManager(od) : null;
            m_bShowOperationData = (od != null) && (xmldoc.SelectSingleNode("/Model/View/OperationData") != null);
            return true;
        }

        public override bool IsViewAllowed(VIEWTYPE view)
        {
            switch (view)
            {
                case VIEWTYPE.VIEW_SPEEDTEST: return m_bShowSpeedTest;
                case VIEWTYPE.VIEW_SPEEDSTATUS: return m_bShowSpeedStatus;
                case VIEWTYPE.VIEW_SPEEDOPERDATA: return m_bShowOperationData;
                // Motion and repeat tests are refused for a speed drive even where the Motion's
                // description would allow them. All other views defer to the Motion.
                case VIEWTYPE.VIEW_MOTIONTEST:
                case VIEWTYPE.VIEW_REPEATTEST: return false;
                default: return m_motion.IsViewAllowed(view);
            }
        }

        public override bool IsSupport_SetIDValue { get { return m_motion.IsSupport_SetIDValue; } }
        public override bool IsSupport_AutoTuning { get { return m_motion.IsSupport_AutoTuning; } }
        public override bool IsBusy { get { return m_motion.IsBusy; } }
        public override bool ReadAdditionalInformation() { return m_motion.ReadAdditionalInformation(); }
        public bool MotorDbIsAutotuningAvailable { get { return m_motion.MotorDbIsAutotuningAvailable; } }
        public string NetbaseVersion { get { return m_motion.NetbaseVersion; } }
        #endregion

        #region Status and speed test
        /// <summary>
        /// The last values read for each status type of StatusGroups (by TypeNo).
        /// </summary>
        public IDictionary<int, int> StatusValues { get { return m_statusValues; } }

        /// <summary>
        /// Reads the speed and, when the description names status items, their values; a failed
        /// read counts toward the disconnect timeout. A virtual drive is not read.
        /// </summary>
        public override bool ReadStatus(int option)
        {
            // A virtual drive returns false without touching the timeout counter.
            if (IsVirtual)
                return false;
            int nSpeed = 0;
            bool ok = _command.CmdSPEEDGetFeedbackSpeed(ref nSpeed);
            if (ok)
            {
                // The feedback speed is stored under the TYPE_ACTVEL key, next to the
                // description's status types.
                m_statusValues[(int)STATUSEX_TYPE.TYPE_ACTVEL] = nSpeed;
                List<byte> types = new List<byte>();
                foreach (DeviceStatusGroup group in StatusGroups)
                    foreach (DeviceStatusItem item in group.Items)
                        if (item.TypeNo > 0 && item.TypeNo < 256) types.Add((byte)item.TypeNo);
                // Requests go in batches of 12. For example, 30 types give batches of 12, 12 and 6
                // starting at 0, 12 and 24. A failed batch stores none of its values and stops
                // later batches, while earlier batches stay stored.
                for (int i = 0; ok && i < types.Count; i += 12)
                {
                    byte[] part = types.GetRange(i, Math.Min(12, types.Count - i)).ToArray();
                    int[] values = new int[part.Length];
                    ok = _command.CmdGetAllStatusEx(part, values);
                    for (int j = 0; ok && j < part.Length; j++)
                        m_statusValues[part[j]] = values[j];
                }
            }
            // A failed speed read or a failed batch counts as one failed read and raises the
            // counter by 10.
            CountStatusRead(ok);
            return ok;
        }

        /// <summary>
        /// Runs the drive at a speed; bForward 1 forward, 0 backward.
        /// </summary>
        public bool MoveVelocity(ushort speed, int bForward, ushort accTime, ushort decTime, ushort torqueLimit)
        {
            return _command.CmdSPEEDMoveVelocity(speed, bForward, accTime, decTime, torqueLimit);
        }

        public bool EStop()
        {
            return _command.CmdEmergencyStop();
        }
        #endregion

        #region Operation data
        public event EventHandler<ODItemEventArgs> ODItemChanged;

        private void OnODItemChanged(byte no)
        {
            // Target carries this drive's TargetID, so a listener attached to several drives can
            // tell them apart.
            ODItemChanged?.Invoke(this, new ODItemEventArgs() { Target = TargetID, No = no });
        }

        /// <summary>
        /// Reads an item from the drive into OperationData (or, with bCached, takes the one held);
        /// null when there is no such item or the read fails.
        /// </summary>
        public OperationDataItem GetOperationDataItem(byte no, bool bCached)
        {
            // A null OperationData or an unknown number gives null. With bCached, the held item is
            // returned without a drive read.
            OperationDataItem item = OperationData?.GetItem(no);
            if (item == null || bCached)
                return item;
            ushort speed = 0, acc = 0, dec = 0, torque = 0;
            if (!_command.CmdSPEEDGetOperationData(no, ref speed, ref acc, ref dec, ref torque))
                return null;
            // The event fires only when the drive's values differ from the held ones, so rereading
            // unchanged items raises nothing.
            if (!item.IsEquals(speed, acc, dec, torque))
            {
                item.Speed = speed; item.AccTime = acc; item.DecTime = dec; item.TorqueLimit = torque;
                OnODItemChanged(no);
            }
            return item;
        }

        /// <summary>
        /// Writes an item to the drive and, when it takes it, to OperationData.
        /// </summary>
        public bool SetOperationDataItem(byte no, ushort speed, ushort accTime, ushort decTime, ushort torqueLimit)
        {
            OperationDataItem item = OperationData?.GetItem(no);
            // The drive write is attempted only for a known item. Held values change only after
            // the drive accepts them, and the event fires even when the values are unchanged.
            if (item == null || !_command.CmdSPEEDSetOperationData(no, speed, accTime, decTime, torqueLimit))
                return false;
            item.Speed = speed; item.AccTime = accTime; item.DecTime = decTime; item.TorqueLimit = torqueLimit;
            OnODItemChanged(no);
            return true;
        }

        /// <summary>Saves the drive's operation data to its ROM.</summary>
        public bool SaveOperationData() { return _command.CmdSPEEDSaveOperationData(); }

        /// <summary>Loads the drive's operation data from its ROM (LoadOperationDataItemsWork then reads it).</summary>
        public bool LoadOperationData() { return _command.CmdSPEEDLoadOperationData(); }

        public void LoadOperationDataItemsWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            bool result = OperationData != null;
            // The loop stops at the first failed read. Progress uses integer division, so with
            // Count 8 the first item reports 12 and the last reports 100.
            for (int i = 0; result && i < OperationData.Count; i++)
            {
                // Cancelling counts as failure, so Loaded ends false.
                if (worker != null && worker.CancellationPending) { e.Cancel = true; result = false; break; }
                result = GetOperationDataItem((byte)i, false) != null;
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(100 * (i + 1) / OperationData.Count);
            }
            // Loaded is true only when every item was read from the drive.
            if (OperationData != null) OperationData.Loaded = result;
            if (e != null) e.Result = result;
        }

        private void LoadOperationDataFromFile(NetworkDataFile odfile, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // A null file, a file without operation data, or a null OperationData fails at once
            // with nothing written.
            bool result = odfile != null && odfile.IsOperationDataExist && OperationData != null;
            for (int i = 0; result && i < OperationData.Count; i++)
            {
                if (worker != null && worker.CancellationPending) { e.Cancel = true; result = false; break; }
                // Each item is read fresh from the file and written through SetOperationDataItem,
                // so the drive and the held data both change and ODItemChanged fires per item.
                // Items written before a failure stay on the drive.
                OperationDataItem item = new OperationDataItem((byte)i);
                result = odfile.GetODValue(item)
                    && SetOperationDataItem(item.No, item.Speed, item.AccTime, item.DecTime, item.TorqueLimit);
                if (worker != null && worker.WorkerReportsProgress) worker.ReportProgress(100 * (i + 1) / OperationData.Count);
            }
            // Unlike the drive read, this path never sets OperationData.Loaded.
            if (!result) logger.Debug("Failed to load operation data file.");
            if (e != null) e.Result = result;
        }

        public void LoadOperationDataFromTxtFileWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument must be the file path as a string, or the cast throws.
            LoadOperationDataFromFile(NetworkTextFile.LoadFile((string)e.Argument), sender as BackgroundWorker, e);
        }

        public void LoadOperationDataFromExcelFileWork(object sender, DoWorkEventArgs e)
        {
            LoadOperationDataFromFile(NetworkExcelFile.LoadFile((string)e.Argument), sender as BackgroundWorker, e);
        }

        private bool SaveOperationDataToFile(NetworkDataFile odfile)
        {
            if (OperationData == null)
                return false;
            // The header info is written before the items, and the result is that of Save alone.
            odfile.WriteOperationDataInfo(OperationData);
            foreach (OperationDataItem item in OperationData.Items)
                odfile.SetODValue(item);
            return odfile.Save();
        }

        public bool SaveOperationDataToTxtFile(string sFileName)
        {
            // The file header records the product ID, the firmware version string and the
            // inherited MotorName.
            return SaveOperationDataToFile(NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, MotorName));
        }

        public bool SaveOperationDataToExcelFile(string sFileName)
        {
            return SaveOperationDataToFile(NetworkExcelFile.CreateFile(sFileName, ProductID, VersionString, MotorName));
        }
        #endregion

        #region Parameters, I/O assign map, position table and alarm log (held by the Motion)
        /// <summary>
        /// These members forward to m_motion. The events attach handlers to the Motion itself, so
        /// handlers receive whatever sender the Motion passes.
        /// </summary>
        public IList<PARAMETER> Parameters { get { return m_motion.Parameters; } }
        public bool ParameterLoaded { get { return m_motion.ParameterLoaded; } set { m_motion.ParameterLoaded = value; } }
        public event EventHandler<ParameterEventArgs> ParameterChanged { add { m_motion.ParameterChanged += value; } remove { m_motion.ParameterChanged -= value; } }
        public bool SetParameter(uint iParamNo, int lValue) { return m_motion.SetParameter(iParamNo, lValue); }
        public bool SaveAllParameters() { return m_motion.SaveAllParameters(); }
        public void LoadParametersWork(object sender, DoWorkEventArgs e) { m_motion.LoadParametersWork(sender, e); }
        public void SetParametersToDefaultWork(object sender, DoWorkEventArgs e) { m_motion.SetParametersToDefaultWork(sender, e); }
        public void LoadParameterFromROMWork(object sender, DoWorkEventArgs e) { m_motion.LoadParameterFromROMWork(sender, e); }
        public void LoadParametersFromFileWork(object sender, DoWorkEventArgs e) { m_motion.LoadParametersFromFileWork(sender, e); }
        public bool SaveParameterstoFile(string sFileName) { return m_motion.SaveParameterstoFile(sFileName); }

        public bool IOAssignMapLoaded { get { return m_motion.IOAssignMapLoaded; } set { m_motion.IOAssignMapLoaded = value; } }
        public event EventHandler<IOAssignMapEventArgs> IOAssignChanged { add { m_motion.IOAssignChanged += value; } remove { m_motion.IOAssignChanged -= value; } }
        public void LoadIOAssignMapsWork(object sender, DoWorkEventArgs e) { m_motion.LoadIOAssignMapsWork(sender, e); }
        public void SetIOAssignMapToDefaultWork(object sender, DoWorkEventArgs e) { m_motion.SetIOAssignMapToDefaultWork(sender, e); }
        public void LoadIOAssignMapsFromROMWork(object sender, DoWorkEventArgs e) { m_motion.LoadIOAssignMapsFromROMWork(sender, e); }
        public void LoadIOAssignMapFromFileWork(object sender, DoWorkEventArgs e) { m_motion.LoadIOAssignMapFromFileWork(sender, e); }
        public bool SaveIOAssignMapToFile(string sFileName) { return m_motion.SaveIOAssignMapToFile(sFileName); }
        public bool ReadIOAssignMapFromROM() { return m_motion.ReadIOAssignMapFromROM(); }

        public bool PTItemLoaded { get { return m_motion.PTItemLoaded; } set { m_motion.PTItemLoaded = value; } }
        public void LoadPosTableItemsWork(object sender, DoWorkEventArgs e) { m_motion.LoadPosTableItemsWork(sender, e); }
        public void LoadPosTableFromTxtFileWork(object sender, DoWorkEventArgs e) { m_motion.LoadPosTableFromTxtFileWork(sender, e); }
        public void LoadPosTableFromExcelFileWork(object sender, DoWorkEventArgs e) { m_motion.LoadPosTableFromExcelFileWork(sender, e); }
        public bool SavePosTableToTxtFile(string sFileName) { return m_motion.SavePosTableToTxtFile(sFileName); }
        public bool SavePosTableToExcelFile(string sFileName) { return m_motion.SavePosTableToExcelFile(sFileName); }
        public bool ReadPosTableFromROM() { return m_motion.ReadPosTableFromROM(); }

        /// <summary>
        /// The alarm log list is the Motion's. LoadAlarmLogs and ResetAlarmLogs act through it.
        /// </summary>
        public IList<byte> AlarmLogs { get { return m_motion.AlarmLogs; } }
        public bool LoadAlarmLogs() { return m_motion.LoadAlarmLogs(); }
        public bool ResetAlarmLogs() { return m_motion.ResetAlarmLogs(); }
        public string GetAlarmDescription(byte alarmcode) { return m_motion.GetAlarmDescription(alarmcode); }
        #endregion
    }
}
