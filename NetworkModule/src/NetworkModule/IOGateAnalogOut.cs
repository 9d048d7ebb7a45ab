/*
 * Models an analog-output I/O gate whose channels each have an enable flag, an output value, a
 * range and low and high calibration values. LoadDeviceDescription reads the model XML to size
 * these arrays and must run first. ReadIOStatus polls one channel per call, round-robin over the
 * enabled channels, so the enable flags loaded by LoadIOSettingsWork decide which channels get
 * polled. The settings workers read, reset or load from file each channel's range and calibration
 * and raise OnIOSettingsChanged per pin. ConfigChannel and SetChannelValue change a single channel
 * and update the cache only after the device accepts.
 */
using System;
using System.Linq;
using System.Xml;

namespace NetworkModule
{
	public class IOGateAnalogOut : IOGate
	{
        /// <summary>
        /// Enable flag per channel as last reported or set. The flags are all false until settings
        /// are loaded, and in that state ReadIOStatus polls nothing.
        /// </summary>
        bool[] m_ChannelEnable;
		Int32[] m_DAValue;	// DA-channel data
		UInt16[] m_nValueRange;	// Value range of DA-Channel
        Int32[] m_nCalib_Low;	// Calibration Low
        Int32[] m_nCalib_High;	// calibration High
        bool m_bUseGetAllStatusEx;

        /// <summary>
        /// Next channel for ReadIOStatus to poll. It starts at 0 and, for a non-zero pin count,
        /// stays below m_iPinNumber after every call.
        /// </summary>
        int m_DAReadIndex;

        public bool[] ChannelEnable
        {
            get { return this.m_ChannelEnable; }
        }

		public Int32[] DAValue
		{
			get { return this.m_DAValue; }
		}

		public UInt16[] ValueRange
		{
			get { return this.m_nValueRange;}
		}


        public Int32[] Calib_Low
        {
            get { return this.m_nCalib_Low; }
        }

        public Int32[] Calib_High
        {
            get { return this.m_nCalib_High; }
        }


		public IOGateAnalogOut(ICommand commandtarget) : base(commandtarget)
		{

		}

		/// <summary>
		/// Parses the model XML the same way as the input gate but expects ANALOG_OUT.
		/// m_bUseGetAllStatusEx ends false in every case, so ReadIOStatus always takes its
		/// per-channel path.
		/// </summary>
		override public bool LoadDeviceDescription()
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.Load(this.m_descfile.sFullPathName);

            // Drive Type
			XmlNode nodex = xmldoc.SelectSingleNode("/Model/Info/DriveType");
            if (nodex == null)
            {
                return false;
            }
            if (nodex.InnerText.Equals("ANALOG_OUT"))
			{
				this.m_IO_Type = IOGATE_TYPE.IO_ANALOG_OUT;
			}
			else
			{
				return false;
			}
			// Channel names
			XmlNodeList nodelst = xmldoc.SelectNodes("/Model/IO/IOChannel");
			if (nodelst.Count < 0 && nodelst.Count >= UInt16.MaxValue)
			{
				return false;
			}
			this.m_iPinNumber = (ushort)nodelst.Count;
			this.m_PinNames = new string[m_iPinNumber];
			for (int i = 0; i < nodelst.Count; i++)
			{
				m_PinNames[i] = nodelst[i].InnerText;
			}

			// Output Channel Configurations
			if (m_IO_Type == IOGATE_TYPE.IO_ANALOG_OUT)
			{
				// The per-channel arrays are allocated only here, and every other member indexes
				// them directly.
				this.m_nValueRange = new ushort[m_iPinNumber];
                this.m_nCalib_Low = new int[m_iPinNumber];
                this.m_nCalib_High = new int[m_iPinNumber];
                this.m_ChannelEnable = new bool[m_iPinNumber];
				this.m_DAValue = new int[m_iPinNumber];
			}

			//=== View Configurations
			XmlNode nodeview = xmldoc.SelectSingleNode("/Model/View/IOGate");
			this.m_bShowIOGateView = (nodeview != null);
			if (nodeview != null)
			{
				XmlNode noderow = nodeview.SelectSingleNode("RowCount");
				if (noderow != null)
				{
					UInt16.TryParse(noderow.InnerText, out this.m_iRowCount);
				}
                this.m_bUseGetAllStatusEx = false;
                XmlNode nodemethod = nodeview.SelectSingleNode("StatusUpdateFunction");
                if (nodemethod != null && nodemethod.InnerText.Equals("FAS_GetAllStatusEx"))
                {
                }
			}


			//=== IOGateSetting
			nodeview = xmldoc.SelectSingleNode("/Model/View/IOGateSetting");
			m_bShowIOGateSettingView = (nodeview != null);
			if (nodeview != null)
			{
				XmlNodeList nodelist = nodeview.SelectNodes("param");
				if (nodelist.Count > 0)
				{
					foreach (XmlNode node in nodelist)
					{
						PARAMETER t = new PARAMETER(node);
						this.m_lstIOSettingItems.Add(t);
					}
				}
			}

            // Advanced Settings
            XmlNode idvalue = xmldoc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");
            this.m_bSupportedSettingIDValue = (idvalue != null);

			return true;
		}

		/// <summary>
		/// Polls at most one channel per call. The current channel is read only if enabled; then
		/// the index moves to the next channel, skipping disabled ones up to the end and wrapping
		/// to 0. Returns true when no read was made.
		/// </summary>
		override public bool ReadIOStatus(int option)
		{
            bool ret = true;
            bool isenable = false;
            int val = 0;

            if (!m_bUseGetAllStatusEx)
            {
                if (m_ChannelEnable[m_DAReadIndex])
                {
                    ret = m_command.CmdGetDACValue((byte)m_DAReadIndex, ref isenable, ref val);
                    if (ret)
                    {
                        m_ChannelEnable[m_DAReadIndex] = isenable;
                        m_DAValue[m_DAReadIndex] = val;
                    }
                }

                // Example with flags [T, F, F, T] and index 0: channel 0 is read and the index
                // becomes 1, which is disabled, so the scan passes 2 and stops at 3. With all
                // flags false, the index returns to 0 on each call and nothing is read.
                m_DAReadIndex = (m_DAReadIndex + 1) < m_iPinNumber ? (m_DAReadIndex + 1) : 0;

                // Read only enabled DAC Value
                if (!m_ChannelEnable[m_DAReadIndex])
                {
                    m_DAReadIndex++;
                    while (m_DAReadIndex < m_iPinNumber)
                    {
                        if (m_ChannelEnable[m_DAReadIndex])
                            break;
                        m_DAReadIndex++;
                    }
                    // Reaching the end wraps to 0 without checking that channel; the next call
                    // then skips the read if it is disabled.
                    if(m_DAReadIndex >= m_iPinNumber)
                    {
                        m_DAReadIndex = 0;
                    }
                    
                }
            }

			return ret;
		}


        #region IOGate Settings

        /// <summary>
        /// For each pin, reads range, high calibration and low calibration, then the enable flag
        /// with the current value, stopping at the first failure or cancellation.
        /// m_bIOSettingsLoaded is true only if every pin succeeds.
        /// </summary>
        override public void LoadIOSettingsWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            logger.Debug("LoadIOSettings started");


            System.ComponentModel.BackgroundWorker worker = null;
            bool ret = true;
            this.m_bIOSettingsLoaded = false;

            if (sender != null)
                worker = sender as System.ComponentModel.BackgroundWorker;

            int val = 0;

			bool enable = false;

            for (Byte pinno = 0; pinno < m_iPinNumber; pinno++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    logger.Fatal("LoadIOSettings cancelled.");
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                    ret = false;
                    break;
                }
                if (!this.m_command.CmdGetDACConfig(pinno, IO_DAC_CONFIG.DAC_RANGE, ref val))
                {
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
                    break;
                }
				this.m_nValueRange[pinno] = (ushort)val;

                if (!this.m_command.CmdGetDACConfig(pinno, IO_DAC_CONFIG.DAC_CALIBRATION_HIGH, ref val))
                {
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
                    break;
                }
				this.m_nCalib_High[pinno] = (Int16)val;

				if (worker != null && worker.WorkerReportsProgress)
				{
					// Percentage of pins done, by integer division; with 4 pins this reports 25,
					// 50, 75 and 100.
					worker.ReportProgress(100 * (pinno + 1) / m_iPinNumber);
				}

				if (!this.m_command.CmdGetDACConfig(pinno, IO_DAC_CONFIG.DAC_CALIBRATION_LOW, ref val))
				{
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
					break;
				}
				this.m_nCalib_Low[pinno] = (Int16)val;

				if (!this.m_command.CmdGetDACValue(pinno, ref enable, ref val))
				{
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
					break;
				}
				// The enable flags loaded here are what ReadIOStatus uses to choose which channels
				// to poll.
				this.m_ChannelEnable[pinno] = enable;
                this.m_DAValue[pinno] = val;

                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * (pinno + 1) / m_iPinNumber);
                }

                this.OnIOSettingsChanged(new IOGatePinEventArgs { Target = this.TargetID, PinNo = pinno });
            }

            this.m_bIOSettingsLoaded = ret;

            if (e != null)
            {
                e.Result = ret;
            }
            logger.Debug("LoadIOSettings complete");
        }

        /// <summary>
        /// Asks the device to load its stored DAC configuration, then reads it back through
        /// LoadIOSettingsWork. If the load command fails, the cache and m_bIOSettingsLoaded are
        /// left untouched.
        /// </summary>
        override public void LoadIOSettingsFromROMWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
			bool ret = this.m_command.CmdLoadDACConfig();
			if (ret == false)
			{
				if (e != null)
				{
					e.Result = false;
				}
				return;
			}

            this.LoadIOSettingsWork(sender, e);
        }

        /// <summary>
        /// Issues only the device command; the cached arrays are not involved.
        /// </summary>
        override public bool SaveIOSettingsToROM()
        {
            return m_command.CmdSaveDACConfig();
        }

        /// <summary>
        /// Defaults come from setting items 0, 1 and 2 for range, high calibration and low
        /// calibration, or 0 when an item is missing. The cache takes the values the device reports
        /// back, and m_bIOSettingsLoaded is not changed.
        /// </summary>
        override public void SetIOSettingsToDefaultWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            bool bResult = true;

            int val = 0;
            int pres = 0;

            for (Byte pinno = 0; pinno < m_iPinNumber; pinno++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    if (e != null)
                    {
                        e.Cancel = true;
                    }
                    bResult = false;
                    break;
                }
                val = this.IOSettingItems.Count > 0 ? this.IOSettingItems[0].Default : 0;
                if (!this.m_command.CmdSetDACConfig(pinno, IO_DAC_CONFIG.DAC_RANGE, val, ref pres))
                {
                    bResult = false;
                    break;
                }
                this.m_nValueRange[pinno] = (ushort)pres;

                val = this.IOSettingItems.Count > 1 ? this.IOSettingItems[1].Default : 0;
                if (!this.m_command.CmdSetDACConfig(pinno, IO_DAC_CONFIG.DAC_CALIBRATION_HIGH, val, ref pres))
                {
                    bResult = false;
                    break;
                }
                this.m_nCalib_High[pinno] = (Int16)pres;

                val = this.IOSettingItems.Count > 2 ? this.IOSettingItems[2].Default : 0;
                if (!this.m_command.CmdSetDACConfig(pinno, IO_DAC_CONFIG.DAC_CALIBRATION_LOW, val, ref pres))
                {
                    bResult = false;
                    break;
                }
                this.m_nCalib_Low[pinno] = (Int16)pres;

                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * (pinno + 1) / m_iPinNumber);
                }

                this.OnIOSettingsChanged(new IOGatePinEventArgs { Target = this.TargetID, PinNo = pinno });
            }

            if (e != null)
            {
                e.Result = bResult;
            }
        }


        /// <summary>
        /// e.Argument must be the path of the text file. Each pin's range and low and high
        /// calibration go through ConfigChannel, so a failure stops the run with earlier pins
        /// already applied.
        /// </summary>
        override public void LoadIOGateSettingFromFileWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            //===========================
            NetworkDataFile networkDataFile = NetworkTextFile.LoadFile((string)e.Argument);

            UInt16 varValueRange = 0;
            Int32 varValueLow = 0;
            Int32 varValueHigh = 0;

            if (networkDataFile == null || networkDataFile.bAnalogExist == false)
            {
                logger.Debug("Failed to load DA text file.");
                e.Result = false;
                return;
            }

            for (UInt16 varPinNo = 0; varPinNo < this.IOPinNumber; varPinNo++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    e.Result = false;
                    return;
                }

                networkDataFile.GetAnalogOUTValue(varPinNo, ref varValueRange, ref varValueLow, ref varValueHigh);
                if (this.ConfigChannel(varPinNo, varValueRange, varValueLow, varValueHigh) == false)
                {
                    e.Result = false;
                    return;
                }
                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * (varPinNo + 1) / this.IOPinNumber);
                }
            }

            if (e != null)
            {
                e.Result = true;
            }

        }

        /// <summary>
        /// Saves the cached range and calibration values rather than fresh device reads, so the
        /// result reflects the last load, default or ConfigChannel call.
        /// </summary>
        override public bool SaveIOGateSettingMapToFile(string sFileName)
        {
            NetworkDataFile networkDataFile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, "");
            networkDataFile.WriteInfo();

            for (UInt16 varPointOut = 0; varPointOut < IOPinNumber; varPointOut++)
            {
                networkDataFile.SetAnalogOUTValue(varPointOut, this.ValueRange[varPointOut], this.Calib_High[varPointOut], this.Calib_Low[varPointOut]);
            }

            if (networkDataFile.Save() == false)
            {
                logger.Debug("Failed to save DA text file.");
                return false;
            }
            return true;
        }

        #endregion


		#region IOGate Configurations

		/// <summary>
		/// Sends range, low calibration and high calibration in that order and stops at the first
		/// failure. After success, the cache takes the device-reported values, and the enable flag
		/// and output value are read back straight into their arrays. The method then returns the
		/// result of that read-back, and the change event is raised whether it succeeds or not.
		/// </summary>
		public bool ConfigChannel(UInt16 pinno, UInt16 range, Int32 nCalibLow, Int32 nCalibHigh)
		{
			int prange = 0;
			int pCalibLow = 0;
			int pCalibHigh = 0;
			
			bool ret = this.m_command.CmdSetDACConfig((byte)pinno, IO_DAC_CONFIG.DAC_RANGE, range,ref prange);
			if(ret == false)
			{
				return false;
			}

			ret = this.m_command.CmdSetDACConfig((byte)pinno, IO_DAC_CONFIG.DAC_CALIBRATION_LOW, nCalibLow, ref pCalibLow);
			if (!ret)
			{
				return false;
			}

			ret = this.m_command.CmdSetDACConfig((byte)pinno, IO_DAC_CONFIG.DAC_CALIBRATION_HIGH, nCalibHigh, ref pCalibHigh);
			if (!ret)
			{
				return false;
			}

			if(this.m_nValueRange != null && pinno < this.m_iPinNumber)
			{
				this.m_nValueRange[pinno] = (UInt16)prange;
				this.m_nCalib_High[pinno] = pCalibHigh;
				this.m_nCalib_Low[pinno] = pCalibLow;

				ret = this.m_command.CmdGetDACValue((byte)pinno, ref this.m_ChannelEnable[pinno], ref this.m_DAValue[pinno]);
				this.OnIOSettingsChanged(new IOGatePinEventArgs { Target = this.TargetID, PinNo = pinno });
			}
			return ret;
		}

        /// <summary>
        /// A pin outside the pin count returns false without a device call. The cache is updated
        /// only when the command succeeds, so a failed write keeps the last known state.
        /// </summary>
        public bool SetChannelValue(UInt16 pinno, bool bEnable, int value)
        {
            if (pinno < this.m_iPinNumber)
            {
                bool ret = this.m_command.CmdSetDACValue((byte)pinno, bEnable, value);
                if (ret)
                {
                    this.m_ChannelEnable[pinno] = bEnable;
                    this.m_DAValue[pinno] = value;
                }
                return ret;
            }
            return false;
        }

        #endregion
    }

}
