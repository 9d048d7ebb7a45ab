/*
 * Models an analog-input I/O gate. LoadDeviceDescription reads the model XML to set the pin count,
 * pin names, per-channel arrays and view options, and it must run before the other members, which
 * index those arrays. ReadIOStatus then polls AD values, either unpacked from one extended status
 * call or fetched in groups of eight per drive. The settings workers are meant for a
 * BackgroundWorker: they read, reset or load from file each channel's range, filter length and
 * offset, cache the values the device reports, and raise OnIOSettingsChanged per pin.
 * SaveIOGateSettingMapToFile writes the cached values to a text file.
 */
using System;
using System.Linq;
using System.Xml;


namespace NetworkModule
{
	public class IOGateAnalogIn : IOGate
	{
		short[] m_ADValue;	// AD-channel data
		ushort[] m_nValueRange;	// Value range of AD-Channel
        /// <summary>
        /// Per-channel filter length and AD offset as last reported by the device; both are sized
        /// in LoadDeviceDescription.
        /// </summary>
        ushort[] m_nFilterLength;
        short[] m_nADOffset;

        /// <summary>
        /// Set from the StatusUpdateFunction option in the view section; it selects the packed
        /// status path in ReadIOStatus.
        /// </summary>
        bool m_bUseGetAllStatusEx;
        /// <summary>
        /// Status type codes passed to CmdGetAllStatusEx; the array is allocated only when the
        /// extended path is selected.
        /// </summary>
        byte[] abStatusExType;

		public short[] ADValue
		{
			get { return this.m_ADValue; }
		}

		public ushort[] ValueRange
		{
			get { return this.m_nValueRange;}
		}

        public ushort[] FilterLength
        {
            get { return this.m_nFilterLength; }
        }

        public short[] ADOffset
        {
            get { return this.m_nADOffset; }
        }

		public IOGateAnalogIn(ICommand commandtarget) : base(commandtarget)
		{

		}

		/// <summary>
		/// Returns false when the DriveType node is missing or is not ANALOG_IN, which leaves the
		/// gate unconfigured. Otherwise it returns true even if the optional view, setting or
		/// advanced nodes are absent.
		/// </summary>
		override public bool LoadDeviceDescription()
		{
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.Load(this.m_descfile.sFullPathName);

            // Drive Type
			XmlNode nodex = xmldoc.SelectSingleNode("/Model/Info/DriveType");
            if(nodex == null)
            {
                return false;
            }
            if (nodex.InnerText.Equals("ANALOG_IN"))
			{
				this.m_IO_Type = IOGATE_TYPE.IO_ANALOG_IN;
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
			// The pin count sets every later array size and loop bound in this class.
			this.m_iPinNumber = (ushort)nodelst.Count;
			this.m_PinNames = new string[m_iPinNumber];
			for (int i = 0; i < nodelst.Count; i++)
			{
				m_PinNames[i] = nodelst[i].InnerText;
			}

			// Output Channel Configurations
			if (m_IO_Type == IOGATE_TYPE.IO_ANALOG_IN)
			{
				// The per-channel arrays are allocated only here, and every other member assumes
				// they exist.
				this.m_nValueRange = new ushort[m_iPinNumber];
                this.m_nFilterLength = new ushort[m_iPinNumber];
                this.m_nADOffset = new short[m_iPinNumber];
				this.m_ADValue = new short[m_iPinNumber];
			}

			//=== View Configurations
			XmlNode nodeview = xmldoc.SelectSingleNode("/Model/View/IOGate");
			this.m_bShowIOGateView = (nodeview != null);
			if (nodeview != null)
			{
				XmlNode noderow = nodeview.SelectSingleNode("RowCount");
				if (noderow != null)
				{
					// TryParse sets m_iRowCount to 0 when the text is not a valid UInt16.
					UInt16.TryParse(noderow.InnerText, out this.m_iRowCount);
				}

                // Reset before the option is read, so the packed path is used only when the
                // function name matches exactly.
                m_bUseGetAllStatusEx = false;
                XmlNode nodemethod = nodeview.SelectSingleNode("StatusUpdateFunction");
                if( nodemethod != null && nodemethod.InnerText.Equals("FAS_GetAllStatusEx"))
                {
                    abStatusExType = new byte[12] { 30, 31, 32, 33, 0, 0, 0, 0, 0, 0, 0, 0 };
                    m_bUseGetAllStatusEx = true;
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
					// Each param becomes a PARAMETER, and the order matters:
					// SetIOSettingsToDefaultWork takes the defaults of items 0, 1 and 2 for range,
					// filter length and offset.
					foreach (XmlNode node in nodelist)
					{
						PARAMETER t = new PARAMETER(node);
						this.m_lstIOSettingItems.Add(t);
					}
				}
			}

            // Advanced Settings
            XmlNode idvalue = xmldoc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");
            // Only the presence of SetIDValue is checked; its content is not read.
            this.m_bSupportedSettingIDValue = (idvalue != null);

			return true;
		}

		/// <summary>
		/// Returns the result of the last device call. When a call fails, the AD values keep
		/// whatever was stored before or earlier in the same call.
		/// </summary>
		override public bool ReadIOStatus(int option)
		{
            bool ret;
			int[] buffer = new int[12];
            if (m_bUseGetAllStatusEx)
            {
                int j = 0;
                ret = m_command.CmdGetAllStatusEx(abStatusExType, buffer);
                if (ret)
                {
                    // Each int in the buffer packs two 16-bit channels: the low half for even j
                    // and the high half for odd j. So j = 4 reads the low half of buffer[2] and j
                    // = 5 reads buffer[2] >> 16. The limit of 24 matches the 12-int buffer.
                    for (j = 0; ((j < m_iPinNumber) && (j < 4 * 6)); j++)
                    {
                        if(j%2 == 0)
                        {
                            m_ADValue[j] = (short)buffer[j / 2];
                        }
                        else
                        {
                            m_ADValue[j] = (short)(buffer[j / 2] >> 16);
                        }
                    }
                }
            }
            else
            {
                IO_AD_BUFFER adbuffer;
                ret = m_command.CmdReadADAllValue(0, out adbuffer);
                if (ret)
                {
                    // Drive 0 holds the first eight channels, and each further drive number holds
                    // the next eight.
                    int max = Math.Min(8, (int)this.m_iPinNumber);
                    for (int i = 0; i < max; i++)
                    {
                        m_ADValue[i] = adbuffer.Channel[i];
                    }

                    if (m_iPinNumber > 8)
                    {
                        Byte drive_no = 1;
                        // Example with 20 pins: drive 1 fills channels 8–15, and drive 2 gets
                        // min(8, 4) = 4 and fills 16–19. Then 20 - 24 is not positive and the loop
                        // ends. A failed read stops the loop and makes the method return false.
                        while (m_iPinNumber - 8 * drive_no > 0)
                        {
                            ret = m_command.CmdReadADAllValue(drive_no, out adbuffer);
                            if (!ret) break;
                            max = Math.Min((ushort)8, m_iPinNumber - 8 * drive_no);
                            for (UInt16 i = 0; i < max; i++)
                            {
                                m_ADValue[8 * drive_no + i] = adbuffer.Channel[i];
                            }
                            drive_no++;
                        }
                    }
                }
            }
			return ret;
		}

		#region IOGate Settings
        /// <summary>
        /// Reads range, filter length and offset for each pin, in that order, and stops at the
        /// first failure or cancellation. m_bIOSettingsLoaded stays false unless every pin
        /// succeeds, and e.Result receives the outcome when e is given.
        /// </summary>
        override public void LoadIOSettingsWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
            logger.Debug("LoadIOSettings started");

			System.ComponentModel.BackgroundWorker worker = null;
            bool ret = true;
            this.m_bIOSettingsLoaded = false;

			if( sender != null )
				worker = sender as System.ComponentModel.BackgroundWorker;

            // One scratch value is reused for all reads, and each is stored right after its own
            // call succeeds.
            int val = 0;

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
				if (!this.m_command.CmdGetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_RANGE, ref val))
				{
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
					break;
				}
				this.m_nValueRange[pinno] = (ushort)val;

				if (!this.m_command.CmdGetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_LENGTH, ref val))
				{
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
					break;
				}
                this.m_nFilterLength[pinno] = (ushort)val;

                if (!this.m_command.CmdGetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_OFFSET, ref val))
                {
                    logger.Fatal("LoadIOSettings failed");
                    ret = false;
                    break;
                }
                this.m_nADOffset[pinno] = (short)val;

				if (worker != null && worker.WorkerReportsProgress)
				{
					// Percentage of pins done, by integer division; with 3 pins this reports 33,
					// 66 and 100.
					worker.ReportProgress(100 * (pinno + 1) / m_iPinNumber);
				}

				// Raised only after all three values of the pin are stored.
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
        /// Asks the device to load its stored AD configuration, then reads it back through
        /// LoadIOSettingsWork. If the load command fails, the cache and m_bIOSettingsLoaded are
        /// left as they were.
        /// </summary>
        override public void LoadIOSettingsFromROMWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			bool ret = m_command.CmdLoadADConfig();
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
			return m_command.CmdSaveADConfig();
		}

        /// <summary>
        /// Writes defaults to each pin and caches the values the device reports back in pRes, not
        /// the requested ones. Unlike LoadIOSettingsWork, it does not change m_bIOSettingsLoaded.
        /// </summary>
        override public void SetIOSettingsToDefaultWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
            bool bResult = true;

            int val = 0;
            int pRes = 0;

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
                // A missing setting item falls back to 0 for that field.
                val = this.IOSettingItems.Count > 0 ? this.IOSettingItems[0].Default : 0;
                if (!this.m_command.CmdSetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_RANGE, val, ref pRes))
                {
                    bResult = false;
                    break;
                }
                this.m_nValueRange[pinno] = (ushort)pRes;

                val = this.IOSettingItems.Count > 1 ? this.IOSettingItems[1].Default : 0;
                if (!this.m_command.CmdSetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_LENGTH, val, ref pRes))
                {
                    bResult = false;
                    break;
                }
                this.m_nFilterLength[pinno] = (ushort)pRes;

                val = this.IOSettingItems.Count > 2 ? this.IOSettingItems[2].Default : 0;
                if (!this.m_command.CmdSetADConfig(pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_OFFSET, val, ref pRes))
                {
                    bResult = false;
                    break;
                }
                this.m_nADOffset[pinno] = (short)pRes;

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
        /// e.Argument must be the path of the text file. Each pin's values from the file are
        /// applied through ConfigChannel, which also updates the cache and raises the change event.
        /// The first failure ends the run, with earlier pins already applied.
        /// </summary>
        override public void LoadIOGateSettingFromFileWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

            //===========================
            NetworkDataFile networkDataFile = NetworkTextFile.LoadFile((string)e.Argument);

            UInt16 varValueRange = 0;
            UInt16 varFilterLength = 0;
            Int16 varADOffset = 0;

            if (networkDataFile == null || networkDataFile.bAnalogExist == false)
            {
                logger.Debug("Failed to load AD text file.");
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

                networkDataFile.GetAnalogINValue(varPinNo, ref varValueRange, ref varFilterLength, ref varADOffset);
                if (ConfigChannel(varPinNo, varValueRange, varFilterLength, varADOffset) == false)
                {
                    e.Result = false;
                    return;
                }
                if (worker != null && worker.WorkerReportsProgress)
                {
                    worker.ReportProgress(100 * (varPinNo + 1) / IOPinNumber);
                }
            }

            if (e != null)
            {
                e.Result = true;
            }

        }

        /// <summary>
        /// Writes the cached arrays rather than fresh device reads, so the saved values are those
        /// of the last load, default or ConfigChannel call.
        /// </summary>
        override public bool SaveIOGateSettingMapToFile(string sFileName)
        {
            NetworkDataFile networkDataFile = NetworkTextFile.CreateFile(sFileName, this.ProductID, this.VersionString, "");
            networkDataFile.WriteInfo();

            for (UInt16 varPointOut = 0; varPointOut < IOPinNumber; varPointOut++)
            {
                networkDataFile.SetAnalogINValue(varPointOut, this.ValueRange[varPointOut], this.FilterLength[varPointOut], this.ADOffset[varPointOut]);
            }

            if (networkDataFile.Save() == false)
            {
                logger.Debug("Failed to save AD text file.");
                return false;
            }
            return true;
        }


		#endregion


		#region IOGate Configurations


		/// <summary>
		/// Sends range, filter length and offset in that order. A failure returns false at once,
		/// leaving the earlier values set on the device but not in the cache.
		/// </summary>
		public bool ConfigChannel(UInt16 pinno, UInt16 range, UInt16 filterlen, Int16 offset)
		{
			int prange = 0;
			int pfilterlen = 0;
			int poffset = 0;
			bool ret;

			ret = this.m_command.CmdSetADConfig((byte)pinno, IO_AD_DATA_TYPE.TYPE_AD_RANGE, range, ref prange);
			if (!ret)
			{
				return false;
			}
			ret = this.m_command.CmdSetADConfig((byte)pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_LENGTH, filterlen, ref pfilterlen);
			if (!ret)
			{
				return false;
			}
            ret = this.m_command.CmdSetADConfig((byte)pinno, IO_AD_DATA_TYPE.TYPE_AD_FILTER_OFFSET, offset, ref poffset);
            if (!ret)
			{
				return false;
			}

			// The cache takes the values the device returned. The update, and the change event,
			// are skipped when the arrays are not allocated yet or pinno is past the pin count.
			if (this.m_nValueRange != null && pinno < this.m_iPinNumber)
			{
				this.m_nValueRange[pinno] = (UInt16)prange;
                this.m_nFilterLength[pinno] = (UInt16)pfilterlen;
                this.m_nADOffset[pinno] = (Int16)poffset;
				this.OnIOSettingsChanged(new IOGatePinEventArgs { Target = this.TargetID, PinNo = pinno });
			}
			return ret;
		}
		#endregion
	}
}
