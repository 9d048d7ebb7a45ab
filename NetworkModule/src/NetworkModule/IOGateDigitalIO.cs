/*
 * Models a digital I/O gate. It reads a device description XML to fix the gate type, the pin names
 * and the starting pin directions, then keeps a local copy of pin levels, directions, latch bits,
 * latch counts and trigger status that it refreshes through the command target.
 * LoadDeviceDescription must run first, because it allocates the per-pin arrays the rest of the
 * class indexes. The SetIOLevel and SetIODirection overloads write their arrays only after the
 * command reports success. The *Work methods are shaped as BackgroundWorker DoWork handlers and
 * finish by reading the settings back through LoadIOSettingsWork, which sets e.Result.
 */
namespace NetworkModule
{
    public class IOGateDigitalIO : IOGate
    {
        /// <summary>
        /// One bit per pin, with bit i for pin i; for mixed and bidirectional gates ReadIOStatus
        /// merges it from the input and output reads.
        /// </summary>
        private uint m_uIOValue = 0;
        private bool[] m_lstIOLevels = null; // FALSE == Low/Negative , TRUE == High/Positive
        private IO_DIR[] m_lstPinDirections = null;
        /// <summary>
        /// A set bit marks an output pin, and ReadIOStatus uses it to take output bits from the
        /// output read and input bits from the input read.
        /// </summary>
        private ulong m_maskPinDirections = 0;
        /// <summary>
        /// Latch bits from the last successful input read.
        /// </summary>
        private uint m_uLatch = 0;
        /// <summary>
        /// Per-pin latch counts refreshed by ReadIOStatus; never allocated for OUTPUT gates, which
        /// GetLatchCount and ClearLatchCount check for.
        /// </summary>
        private uint[] m_uLatchCount = null;
        /// <summary>
        /// Second word of the last successful output read.
        /// </summary>
        private uint m_uTrigger = 0;
        /// <summary>
        /// Starts at period 1000, on time 100, count 10, and is what StarTrigger sends when a
        /// trigger starts.
        /// </summary>
        private TRIGGER_CONFIG m_TriggerConfig = new TRIGGER_CONFIG();
        public uint IOValue { get { return m_uIOValue; } }
        /// <summary>
        /// Returns the array itself, so writes through this property change the stored levels;
        /// SetIODirection(pinno, pindir) writes through IOPinDir this way.
        /// </summary>
        public bool[] IOLevels { get { return m_lstIOLevels; } }
        public IO_DIR[] IOPinDir { get { return m_lstPinDirections; } }
        public uint LatchStatus { get { return m_uLatch; } }
        public uint TriggerStatus { get { return m_uTrigger; } }
        public TRIGGER_CONFIG TriggerConfig { get { return m_TriggerConfig; } set { m_TriggerConfig = value; } }
        public IOGateDigitalIO(ICommand commandtarget)
               : base(commandtarget)
        {
            
        }
        public override bool LoadDeviceDescription()
        {
            System.Xml.XmlDocument doc;
            doc = new System.Xml.XmlDocument();
            // XmlDocument.Load throws on a missing or malformed file instead of making this method
            // return false.
            doc.Load(m_descfile.sFullPathName);
            System.Xml.XmlNode node_00 = doc.SelectSingleNode("/Model/Info/DriveType");
            if (node_00 == null) return false;
            string str = node_00.InnerText;
            // The DriveType text must match one of these four words exactly, since Equals is
            // case-sensitive; any other text rejects the description.
            if (str.Equals("INPUT")) { m_IO_Type = IOGATE_TYPE.IO_INPUT; }
            else if (str.Equals("OUTPUT")) { m_IO_Type = IOGATE_TYPE.IO_OUTPUT; }
            else if (str.Equals("IO_MIX")) { m_IO_Type = IOGATE_TYPE.IO_INOUTPUT; }
            else if (str.Equals("BIDIR")) { m_IO_Type = IOGATE_TYPE.IO_BIDIRECT; }
            else { return false; }

            System.Xml.XmlNodeList nodeList_00 = doc.SelectNodes("/Model/IO/IOChannel");
            if (nodeList_00.Count < 0 && nodeList_00.Count >= 65535) return false;
            // The pin count is the number of IOChannel elements, and pin i takes the text of the
            // i-th element in document order.
            m_iPinNumber = (ushort)nodeList_00.Count;
            m_PinNames = new string[m_iPinNumber];
            for (int i = 0; i < nodeList_00.Count; i++)
            {
                m_PinNames[i] = nodeList_00[i].InnerText;
            }
            if (m_IO_Type == IOGATE_TYPE.IO_INPUT)
            {
                m_lstIOLevels = new bool[m_iPinNumber];
                m_uLatchCount = new uint[m_iPinNumber];
                m_lstPinDirections = new IO_DIR[m_iPinNumber];
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstPinDirections[i] = IO_DIR.IN;
                }
                // A zero mask means every pin is an input.
                m_maskPinDirections = 0;
            }
            else if (m_IO_Type == IOGATE_TYPE.IO_OUTPUT)
            {
                m_lstIOLevels = new bool[m_iPinNumber];
                m_lstPinDirections = new IO_DIR[m_iPinNumber];
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstPinDirections[i] = IO_DIR.OUT;
                    // Each output pin sets its own bit, so an 8-pin output gate ends with mask
                    // 0xFF.
                    m_maskPinDirections |= (uint)(1 << i);
                }
            }
            else if (m_IO_Type == IOGATE_TYPE.IO_INOUTPUT)
            {
                m_lstIOLevels = new bool[m_iPinNumber];
                m_uLatchCount = new uint[m_iPinNumber];
                m_lstPinDirections = new IO_DIR[m_iPinNumber];
                // The lower half of the pins are inputs and the upper half outputs: 16 pins give
                // inputs 0–7, outputs 8–15 and mask 0xFF00, while 5 pins give 5/2 = 2 inputs (0,
                // 1) and outputs 2–4.
                for (int i = 0; i < m_iPinNumber / 2; i++)
                {
                    m_lstPinDirections[i] = IO_DIR.IN;
                }
                for (int i = m_iPinNumber / 2; i < m_iPinNumber; i++)
                {
                    m_lstPinDirections[i] = IO_DIR.OUT;
                    m_maskPinDirections |= (uint)(1 << i);
                }
            }
            else if (m_IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                // Bidirectional pins start as inputs here; LoadIOSettingsWork later replaces these
                // directions with the ones read from the device.
                m_lstIOLevels = new bool[m_iPinNumber];
                m_uLatchCount = new uint[m_iPinNumber];
                m_lstPinDirections = new IO_DIR[m_iPinNumber];
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstPinDirections[i] = IO_DIR.IN;
                }
                m_maskPinDirections = 0;
            }
            // Show view
            System.Xml.XmlNode ioview_node = doc.SelectSingleNode("/Model/View/IOGate");
            // The view is enabled by the element's presence alone; if RowCount text does not
            // parse, TryParse leaves m_iRowCount at 0.
            m_bShowIOGateView = ioview_node != null;
            if (ioview_node != null)
            {
                System.Xml.XmlNode rowCount_node = ioview_node.SelectSingleNode("RowCount");
                if (rowCount_node != null)
                    ushort.TryParse(rowCount_node.InnerText, out m_iRowCount);
            }
            // Show setting view
            ioview_node = doc.SelectSingleNode("/Model/View/IOGateSetting");
            m_bShowIOGateSettingView = ioview_node != null;
            if (ioview_node != null)
            {
                // Each param element becomes a PARAMETER appended to m_lstIOSettingItems; the list
                // is not cleared first.
                System.Xml.XmlNodeList paramlist_node = ioview_node.SelectNodes("param");
                if (paramlist_node.Count > 0)
                {
                    foreach (System.Xml.XmlNode node in paramlist_node)
                    {
                        PARAMETER param = new PARAMETER(node);
                        m_lstIOSettingItems.Add(param);
                    }
                }
            }
            // Supported Advanced Config - Set ID Value
            System.Xml.XmlNode advancedConfignode = doc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");
            // The Set ID Value option is enabled by the presence of the SetIDValue element alone,
            // whatever its content.
            m_bSupportedSettingIDValue = advancedConfignode != null;
            return true;
        }

        /// <summary>
        /// Returns whether the device reads succeeded; the stored values change only on success, so
        /// after a failure they keep their last values.
        /// </summary>
        public override bool ReadIOStatus(int option)
        {
            bool bRetStatus = false;
            if (m_IO_Type == IOGATE_TYPE.IO_INPUT)
            {
                uint inputstatus = 0;
                uint latchstatus = 0;
                bRetStatus = m_command.CmdIOGateGetInput(ref inputstatus, ref latchstatus);
                if (bRetStatus)
                {
                    m_uIOValue = inputstatus;
                    m_uLatch = latchstatus;
                    // A 16-pin gate reads its latch counts with one command and every other pin
                    // count uses the 32 variant.
                    if (m_iPinNumber == 16)
                        m_command.CmdIOGateGetLatchCountAll(m_uLatchCount);
                    else
                        m_command.CmdIOGateGetLatchCountAll32(m_uLatchCount);
                }
            }
            else if (m_IO_Type == IOGATE_TYPE.IO_OUTPUT)
            {
                // The second word of the output read is the outputs' trigger run status; output
                // modules have no latch, so m_uLatch keeps its previous value.
                uint resStatus = 0;
                uint resLatch = 0;
                bRetStatus = m_command.CmdIOGateGetOutput(ref resStatus, ref resLatch);
                if (bRetStatus)
                {
                    m_uIOValue = resStatus;
                    m_uTrigger = resLatch;
                }
            }
            else if (m_IO_Type == IOGATE_TYPE.IO_INOUTPUT || m_IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                uint inputstatus = 0;
                uint latchstatus = 0;
                bRetStatus = m_command.CmdIOGateGetInput(ref inputstatus, ref latchstatus);
                if (bRetStatus)
                {
                    m_uLatch = latchstatus;
                    // The latch count read's own result does not change the return value.
                    m_command.CmdIOGateGetLatchCountAll(m_uLatchCount);
                }
                uint outputstatus = 0;
                uint doutvalue = 0;
                // A failed input read keeps the result false, and the merge below waits for both.
                bRetStatus &= m_command.CmdIOGateGetOutput(ref outputstatus, ref doutvalue);
                if (bRetStatus)
                {
                    m_uTrigger = doutvalue;
                    // Input bits come from pins whose mask bit is clear and output bits from pins
                    // whose mask bit is set; with mask 0xFF00, input 0x00F3 and output 0x1200 the
                    // value is 0x00F3 | 0x1200 = 0x12F3, since & binds tighter than |.
                    m_uIOValue = inputstatus & (uint)~m_maskPinDirections | outputstatus & (uint)m_maskPinDirections;
                }
            }
            return bRetStatus;
        }
        /// <summary>
        /// Reads the device's levels, and for bidirectional gates its directions too, rewrites the
        /// stored arrays, and raises OnIOSettingsChanged once per pin; sender and e may both be
        /// null when it is called directly rather than from a worker.
        /// </summary>
        public override void LoadIOSettingsWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            logger.Debug("LoadIOSettings started");
            System.ComponentModel.BackgroundWorker worker = null;
            bool bRetStatus = true;
            // Cleared at the start, so while this runs or after a failure m_bIOSettingsLoaded
            // reads false.
            m_bIOSettingsLoaded = false;
            if (sender != null)
                worker = sender as System.ComponentModel.BackgroundWorker;
            if (m_IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                uint resIOLevel = 0;
                uint resDIO = 0;
                // With either array still null nothing is read and the result stays true.
                if (m_lstIOLevels != null && m_lstPinDirections != null)
                {
                    if (!m_command.CmdIOGateGetIOLevel(ref resIOLevel))
                    {
                        logger.Fatal("LoadIOSettings failed");
                        bRetStatus = false;
                    }
                    else if (!m_command.CmdIOGateGetIODirection(ref resDIO))
                    {
                        logger.Fatal("LoadIOSettings failed");
                        bRetStatus = false;
                    }
                    else
                    {
                        // The device's direction word uses the same convention as the mask: a set
                        // bit means output.
                        m_maskPinDirections = resDIO;
                        for (ushort i = 0; i < m_iPinNumber; i++)
                        {
                            // Bit i of the level word gives pin i, so 0x5 sets pins 0 and 2 high
                            // and the rest low.
                            m_lstIOLevels[i] = ((resIOLevel & (1 << i)) != 0);
                            m_lstPinDirections[i] = ((resDIO & (1 << i)) != 0) ? IO_DIR.OUT : IO_DIR.IN;
                            OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = i });
                        }
                        if (worker != null)
                            worker.ReportProgress(100);
                    }
                }
            }
            else
            {
                uint resIOLevel = 0;
                if (!m_command.CmdIOGateGetIOLevel(ref resIOLevel))
                {
                    logger.Fatal("LoadIOSettings failed");
                    bRetStatus = false;
                }
                else if (m_lstIOLevels != null)
                {
                    for (ushort i = 0; i < m_iPinNumber; i++)
                    {
                        m_lstIOLevels[i] = ((resIOLevel & (1 << i)) != 0);
                        OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = i });
                    }
                }
                // In this branch progress is reported even when the level read failed, unlike the
                // bidirectional branch, which reports it only on success.
                if (worker != null)
                    worker.ReportProgress(100);
            }
            m_bIOSettingsLoaded = bRetStatus;
            if (e != null)
                e.Result = bRetStatus;
            logger.Debug("LoadIOSettings complete");
        }
        /// <summary>
        /// Asks the device to load its stored levels first, then reads them back; if the load
        /// fails, no read-back happens.
        /// </summary>
        public override void LoadIOSettingsFromROMWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!m_command.CmdIOGateLoadIOLevel())
            {
                if (e != null)
                    e.Result = false;
                return;
            }
            LoadIOSettingsWork(sender, e);
        }
        public override bool SaveIOSettingsToROM()
        {
            return m_command.CmdIOGateSaveIOLevel();
        }
        public override void SetIOSettingsToDefaultWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The stored arrays and the mask are reset before the commands are sent, so they hold
            // the defaults even if a command then fails.
            if (m_IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstIOLevels[i] = false;
                    m_lstPinDirections[i] = IO_DIR.IN;
                }
                m_maskPinDirections = 0;
                // Levels are cleared before directions, and the first failed command ends the
                // method without a read-back.
                if (!m_command.CmdIOGateSetIOLevel(0))
                {
                    if (e != null)
                        e.Result = false;
                    return;
                }
                else if (!m_command.CmdIOGateSetIODirection(0))
                {
                    if (e != null)
                        e.Result = false;
                    return;
                }
                else
                    LoadIOSettingsWork(sender, e);
            }
            else
            {
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstIOLevels[i] = false;
                }
                if (!m_command.CmdIOGateSetIOLevel(0))
                {
                    if (e != null)
                        e.Result = false;
                    return;
                }
                else
                    LoadIOSettingsWork(sender, e);
            }
        }
        public override void LoadIOGateSettingFromFileWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            // e.Argument must be the file path as a string, and e must be non-null, because this
            // cast and the e.Result writes below use it directly.
            NetworkDataFile dataFile = NetworkTextFile.LoadFile((string)e.Argument);

            int nDIValue = 0;
            int nDOValue = 0;
            uint nTotalDI = 0;
            uint nTotalDO = 0;

            if (dataFile == null || dataFile.bDIOExist == false)
            {
                logger.Debug("Failed to load AD text file.");
                e.Result = false;
                return;
            }
            else if (IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                // For bidirectional gates each pin has a level and a direction in the file; a
                // nonzero level sets that bit in nTotalDI and a nonzero direction marks the pin as
                // output in nTotalDO.
                for (ushort i = 0; i < IOPinNumber; i++)
                {
                    if (worker != null && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }
                    dataFile.GetDigitalIOValue(i, ref nDIValue, ref nDOValue);
                    if (nDIValue != 0)
                        nTotalDI |= (uint)(0x1 << i);
                    if (nDOValue != 0)
                        nTotalDO |= (uint)(0x1 << i);
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * (i + 1) / IOPinNumber);
                }
                // Levels are written before directions, and a failure ends the method with Result
                // false and no read-back.
                if (!SetIOLevel(nTotalDI))
                {
                    e.Result = false;
                    return;
                }
                else if (!SetIODirection(nTotalDO))
                {
                    e.Result = false;
                    return;
                }
                else
                    LoadIOSettingsWork(sender, e);
            }
            else if (IO_Type == IOGATE_TYPE.IO_INPUT || IO_Type == IOGATE_TYPE.IO_OUTPUT || IO_Type == IOGATE_TYPE.IO_INOUTPUT)
            {
                for (ushort i = 0; i < IOPinNumber; i++)
                {
                    if (worker != null && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        e.Result = false;
                        return;
                    }
                    // Other gate types store one value per pin, which becomes that pin's level
                    // bit.
                    dataFile.GetDigitalIOValue(i, ref nDIValue);
                    if (nDIValue != 0)
                        nTotalDI |= (uint)(0x1 << i);
                    if (worker != null && worker.WorkerReportsProgress)
                        worker.ReportProgress(100 * (i + 1) / IOPinNumber);
                }
                if (!SetIOLevel(nTotalDI))
                {
                    e.Result = false;
                    return;
                }
                else
                    LoadIOSettingsWork(sender, e);
            }
            // The branches above end with the read-back's own result.
            else if (e != null)
                e.Result = true;
        }
        public override bool SaveIOGateSettingMapToFile(string sFileName)
        {
            // The file is filled from the stored arrays rather than from the device, so it holds
            // whatever the last load or set left there.
            NetworkDataFile dataFile = NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, "");
            dataFile.WriteInfo();
            if (IO_Type == IOGATE_TYPE.IO_INPUT || IO_Type == IOGATE_TYPE.IO_OUTPUT || IO_Type == IOGATE_TYPE.IO_INOUTPUT)
            {
                for (ushort i = 0; i < IOPinNumber; i++)
                {
                    dataFile.SetDigitalIOValue(i, IOLevels[i] ? 1 : 0);
                }
            }
            else if (IO_Type == IOGATE_TYPE.IO_BIDIRECT)
            {
                for (ushort i = 0; i < IOPinNumber; i++)
                {
                    // The second value is 1 for an output pin and 0 for an input pin, the same
                    // form LoadIOGateSettingFromFileWork reads back.
                    dataFile.SetDigitalIOValue(i, IOLevels[i] ? 1 : 0, IOPinDir[i] == IO_DIR.OUT ? 1 : 0);
                }
            }
            if (dataFile.Save() == false)
            {
                logger.Debug("Failed to save DIO text file.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the whole level word, then copies bit i into pin i's stored level only if the
        /// command succeeded.
        /// </summary>
        public bool SetIOLevel(uint uLevel)
        {
            bool bRetStatus = m_command.CmdIOGateSetIOLevel(uLevel);
            if (bRetStatus)
            {
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstIOLevels[i] = ((uLevel & (1 << i)) != 0);
                }
            }
            return bRetStatus;
        }
        /// <summary>
        /// Rebuilds the full level word from the stored levels and replaces only pinno's bit: with
        /// stored levels [high, low, high], setting pin 1 high sends 0b111; an out-of-range pinno
        /// sends the current levels unchanged.
        /// </summary>
        public bool SetIOLevel(ushort pinno, bool bLevel)
        {
            uint ioLevel = 0;
            for (int i = 0; i < m_iPinNumber; i++)
            {
                if (pinno == i)
                {
                    if (bLevel) ioLevel |= (uint)(0x1 << i);
                }
                else if (m_lstIOLevels[i]) ioLevel |= (uint)(0x1 << i);
            }
            bool bRetStatus = m_command.CmdIOGateSetIOLevel(ioLevel);
            if (bRetStatus && m_lstIOLevels != null && pinno < m_iPinNumber)
            {
                m_lstIOLevels[pinno] = bLevel;
            }
            return bRetStatus;
        }
        /// <summary>
        /// The mask stores the word exactly as given, including any bits above the pin count.
        /// </summary>
        public bool SetIODirection(uint direction)
        {
            bool bRetStatus = m_command.CmdIOGateSetIODirection(direction);
            if (bRetStatus)
            {
                for (int i = 0; i < m_iPinNumber; i++)
                {
                    m_lstPinDirections[i] = ((direction & (1 << i)) == 0) ? IO_DIR.IN : IO_DIR.OUT;
                }
                m_maskPinDirections = direction;
            }
            return bRetStatus;
        }
        /// <summary>
        /// Rebuilds the direction word from the current pin directions and changes only pinno's
        /// bit: with [OUT, IN, IN], setting pin 2 to OUT sends 0b101.
        /// </summary>
        public bool SetIODirection(ushort pinno, IO_DIR pindir)
        {
            uint direction = 0;
            for (int i = 0; i < m_iPinNumber; i++)
            {
                if (IOPinDir[i] == IO_DIR.OUT)
                    direction |= (uint)(0x01 << i);
            }
            if(pinno < m_iPinNumber)
            {
                uint direction_bit = (uint)(0x01 << pinno);
                if ((int)pindir == (int)IO_DIR.IN)
                {
                    direction &= ~direction_bit;
                }
                else
                {
                    direction |= direction_bit;
                }
            }
            // The mask takes the new word before the command is sent, while IOPinDir changes only
            // after the command succeeds.
            m_maskPinDirections = direction;
            bool bRetStatus = m_command.CmdIOGateSetIODirection(direction);
            if (bRetStatus)
            {
                if (pinno < m_iPinNumber)
                {
                    IOPinDir[pinno] = pindir;
                }
                // The event is raised after any successful command, including when pinno was out
                // of range.
                OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = pinno });
            }
            return bRetStatus;
        }
        public bool ClearLatch()
        {
            // All 32 bits are set, so every pin's latch is cleared at once.
            return m_command.CmdIOGateClearLatch(0xFFFFFFFF);
        }
        public bool ClearLatch(ushort pinno)
        {
            bool bRetStatus = false;
            if (pinno < m_iPinNumber)
            {
                // One bit per pin, so pin 5 gives 0x20; an out-of-range pin sends nothing and
                // returns false.
                uint ulBinary = (uint)(0x1 << pinno);
                bRetStatus = m_command.CmdIOGateClearLatch(ulBinary);
            }
            return bRetStatus;
        }
        public uint GetLatchCount(ushort pinno)
        {
            // Returns 0 when there is no count array, as on output gates, or when pinno is out of
            // range.
            if (m_uLatchCount == null || pinno >= m_iPinNumber)
                return 0;
            return m_uLatchCount[pinno];
        }
        public bool ClearLatchCount()
        {
            if (m_uLatchCount == null)
                return false;
            // The command's result is not checked; the local counts are zeroed and true is
            // returned either way.
            m_command.CmdIOGateClearLatchCount(0xFFFFFFFF);
            for (int i = 0; i < m_uLatchCount.Length; i++)
            {
                m_uLatchCount[i] = 0;
            }
            return true;
        }
        public bool ClearLatchCount(ushort pinno)
        {
            if (pinno < m_iPinNumber)
            {
                uint ulBinary = (uint)(0x1 << pinno);
                // The command's result is not checked here either; true only means pinno was in
                // range.
                m_command.CmdIOGateClearLatchCount(ulBinary);
                if (m_uLatchCount != null)
                    m_uLatchCount[pinno] = 0;
                return true;
            }
            return false;
        }
        /// <summary>
        /// The device takes separate set and clear masks, and only pinno's bit goes into one of
        /// them, so the other pins keep their outputs.
        /// </summary>
        public bool SetOutput(ushort pinno, bool bSet)
        {
            bool bRetStatus = false;
            if (pinno < m_iPinNumber)
            {
                uint ultmpset = 0;
                uint ultmpreset = 0;
                if (bSet)
                {
                    ultmpset = (uint)(0x01 << pinno);
                }
                else
                {
                    ultmpreset = (uint)(0x01 << pinno);
                }
                bRetStatus = m_command.CmdIOGateSetOutput(ultmpset, ultmpreset);
            }
            return bRetStatus;
        }
        public bool SetOutput(uint output)
        {
            uint ultmpset = output;
            // Every bit in output is set and every other bit cleared, so output 0x3 sends set 0x3
            // and clear 0xFFFFFFFC.
            uint ultmpreset = ~output;
            return m_command.CmdIOGateSetOutput(ultmpset, ultmpreset);
        }
        /// <summary>
        /// Starting sends the trigger configuration for the pin first and sets its run bit only if
        /// that succeeds; stopping sends only the stop mask.
        /// </summary>
        public bool StarTrigger(ushort pinno, bool bStart)
        {
            if (m_TriggerConfig != null && pinno < m_iPinNumber)
            {
                bool bRetStatus;
                uint ulBinary = (uint)(0x1 << pinno);
                if (bStart)
                {
                    bRetStatus = m_command.CmdIOGateSetTrigger((byte)pinno, ref m_TriggerConfig);
                    if (bRetStatus)
                        bRetStatus = m_command.CmdIOGateSetRunStop(ulBinary, 0);
                }
                else
                {
                    bRetStatus = m_command.CmdIOGateSetRunStop(0, ulBinary);
                }
                return bRetStatus;
            }
            return false;
        }
    }
    /// <summary>
    /// Pulse trigger parameters whose values are passed through unchanged to the library structures
    /// below.
    /// </summary>
    public class TRIGGER_CONFIG
    {
        public ushort period = 1000;
        public ushort on_time = 100;
        public uint count = 10;
        public TRIGGER_CONFIG() { }
        /// <summary>
        /// The implicit conversion lets a TRIGGER_CONFIG go wherever the library's TRIGGER_INFO is
        /// expected; it copies the three values and sets both reserved fields to zero.
        /// </summary>
        public static implicit operator PELRELIX.EziMOTIONPlusRLib.TRIGGER_INFO(TRIGGER_CONFIG data)
        {
            var result = new PELRELIX.EziMOTIONPlusRLib.TRIGGER_INFO();
            result.wPeriod = data.period;
            result.wOnTime = data.on_time;
            result.wCount = data.count;
            result.wReserved1 = 0;
            result.wReserved2 = 0;
            return result;
        }
        /// <summary>
        /// Same field mapping as the conversion above, for the other library's TRIGGER_INFO type.
        /// </summary>
        public static implicit operator PELRELIX.EziMOTIONPlusELib.TRIGGER_INFO(TRIGGER_CONFIG data)
        {
            var result = new PELRELIX.EziMOTIONPlusELib.TRIGGER_INFO();
            result.wPeriod = data.period;
            result.wOnTime = data.on_time;
            result.wCount = data.count;
            result.wReserved1 = 0;
            result.wReserved2 = 0;
            return result;
        }
    }
}
