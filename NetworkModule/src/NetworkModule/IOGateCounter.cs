/*
 * Drives a counter-type IO device through an ICommand target and keeps a local cache of its state.
 * LoadDeviceDescription reads the XML model file and has to run first, because it sizes the
 * per-pin arrays that the other methods index. ReadIOStatus refreshes the status word and the
 * counter and latch values. The background-worker methods read, reload or reset the ten config
 * values per pin into m_nConfig, and the Counter IO methods send single commands to one pin. The
 * config-writing paths raise OnIOSettingsChanged for each pin they touch.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;

using NLog;
using NLog.Config;
using OfficeOpenXml;
using Jint;



namespace NetworkModule
{
	public class IOGateCounter : IOGate
	{
		//the configuration, setting value of Counter IO
		private int[,] m_nConfig;
		/// <summary>
		/// Raw status word from the last successful ReadIOStatus; test its bits with the CNTSTATUS
		/// masks below.
		/// </summary>
		private UInt32 m_uStatus;

		/// <summary>
		/// Per-pin arrays sized to the pin count by LoadDeviceDescription; ReadIOStatus fills only
		/// indices 0 and 1.
		/// </summary>
		private int[] m_nCounterValue;
		private int[] m_nLatchAValue;
		private int[] m_nLatchBValue;
		private int[] m_nZLatchValue;

		/// <summary>
		/// Set by LoadDeviceDescription when the View node names FAS_GetAllStatusEx; ReadIOStatus
		/// polls the device only while this is true.
		/// </summary>
		bool m_bUseGetAllStatusEx;
		/// <summary>
		/// Request list that ReadIOStatus passes to CmdGetAllStatusEx; LoadDeviceDescription builds
		/// it together with the flag above.
		/// </summary>
		byte[] abStatusExType;

		/// <summary>
		/// Channel 1 flags use the low 16 bits, and each channel 2 flag is the matching channel 1
		/// flag shifted left by 16, e.g. LTCA_EN 0x00000002 becomes 0x00020000.
		/// </summary>
		public const UInt32 CNTSTATUS_CH1_ENABLED = 0x00000001;
		public const UInt32 CNTSTATUS_CH1_LTCA_EN = 0x00000002;
		public const UInt32 CNTSTATUS_CH1_LTCB_EN = 0x00000004;
		public const UInt32 CNTSTATUS_CH1_ZLTC_EN = 0x00000008;
		public const UInt32 CNTSTATUS_CH1_LTCA_LATCHED = 0x00000010;
		public const UInt32 CNTSTATUS_CH1_LTCB_LATCHED = 0x00000020;
		public const UInt32 CNTSTATUS_CH1_ZLTC_LATCHED = 0x00000040;
		public const UInt32 CNTSTATUS_CH1_RESET = 0x00000080;
		public const UInt32 CNTSTATUS_CH1_TRIGGER = 0x00000100;
		public const UInt32 CNTSTATUS_CH1_COMPARISON = 0x00000200;
		public const UInt32 CNTSTATUS_CH2_ENABLED = 0x00010000;
		public const UInt32 CNTSTATUS_CH2_LTCA_EN = 0x00020000;
		public const UInt32 CNTSTATUS_CH2_LTCB_EN = 0x00040000;
		public const UInt32 CNTSTATUS_CH2_ZLTC_EN = 0x00080000;
		public const UInt32 CNTSTATUS_CH2_LTCA_LATCHED = 0x00100000;
		public const UInt32 CNTSTATUS_CH2_LTCB_LATCHED = 0x00200000;
		public const UInt32 CNTSTATUS_CH2_ZLTC_LATCHED = 0x00400000;
		public const UInt32 CNTSTATUS_CH2_RESET = 0x00800000;
		public const UInt32 CNTSTATUS_CH2_TRIGGER = 0x01000000;
		public const UInt32 CNTSTATUS_CH2_COMPARISON = 0x02000000;

		/// <summary>
		/// These properties return the cached arrays themselves rather than copies, so callers see
		/// later updates and can also change the cache.
		/// </summary>
		public int[,] Config { get { return m_nConfig; } }
		public UInt32 CounterStatus { get { return m_uStatus; } }
		public int[] CounterValue { get { return m_nCounterValue; } }
		public int[] LatchAValue { get { return m_nLatchAValue; } }
		public int[] LatchBValue { get { return m_nLatchBValue; } }
		public int[] ZLatchValue { get { return m_nZLatchValue; } }

		public IOGateCounter(ICommand commandtarget) :
			base(commandtarget)
		{
		}

		//method
		public override bool LoadDeviceDescription()
		{
			// Returns false when the DriveType node is missing or its text is not exactly COUNTER;
			// a missing or malformed file makes XmlDocument throw instead of returning false.
			XmlDocument xmlDoc = new XmlDocument();

			xmlDoc.Load(m_descfile.sFullPathName);

			XmlNode nodeXML;
			XmlNodeList nodeListXML;

			#region Drive Type
			nodeXML = xmlDoc.SelectSingleNode("/Model/Info/DriveType");
			if (nodeXML == null)
				return false;

			if (nodeXML.InnerText.Equals("COUNTER"))
			{
				m_IO_Type = IOGATE_TYPE.IO_COUNTER;
			}
			else
			{
				return false;
			}
			#endregion Drive Type

			#region IO Channel
			nodeListXML = xmlDoc.SelectNodes("/Model/IO/IOChannel");

			if (nodeListXML.Count < 0 && nodeListXML.Count >= UInt16.MaxValue)
			{
				return false;
			}

			// The pin count is the number of IOChannel nodes, and each node's text becomes that
			// pin's name in document order.
			m_iPinNumber = (UInt16)nodeListXML.Count;
			m_PinNames = new string[m_iPinNumber];

			for (int i = 0; i < nodeListXML.Count; i++)
			{
				m_PinNames[i] = nodeListXML[i].InnerText;
			}

			if (m_IO_Type == IOGATE_TYPE.IO_COUNTER)
			{
				// Ten columns per pin, one for each config ID 0 to 9 that the load, default and
				// ConfigChannel paths cast to IO_COUNTER_CONFIG.
				m_nConfig = new int[m_iPinNumber, 10];
				m_nCounterValue = new int[m_iPinNumber];
				m_nLatchAValue = new int[m_iPinNumber];
				m_nLatchBValue = new int[m_iPinNumber];
				m_nZLatchValue = new int[m_iPinNumber];
			}
			#endregion IO Channel

			#region IOGate View
			nodeXML = xmlDoc.SelectSingleNode("/Model/View/IOGate");

			// The node only has to be present to enable the view.
			m_bShowIOGateView = (nodeXML != null);
			if (nodeXML != null)
			{
				//at least presented...
				XmlNode rowCountNode = nodeXML.SelectSingleNode("RowCount");
				if (rowCountNode != null)
				{
					// A RowCount that does not parse leaves m_iRowCount at 0, because TryParse
					// zeroes its out value on failure.
					UInt16.TryParse(rowCountNode.InnerText, out m_iRowCount);
				}

				m_bUseGetAllStatusEx = false;
				XmlNode statusfunctionNode = nodeXML.SelectSingleNode("StatusUpdateFunction");
				if (statusfunctionNode != null)
				{
					// Only this exact function name turns on extended polling; any other text
					// leaves the flag false.
					if (statusfunctionNode.InnerText.Equals("FAS_GetAllStatusEx"))
					{
						abStatusExType = new byte[] { 
							40,
							41,
							42,
							43,
							44,
							45,
							46,
							47,
							48,
							0,0,0};

						m_bUseGetAllStatusEx = true;
					}
				}
			}
			#endregion IOGate View

			#region IOGate Setting View
			nodeXML = xmlDoc.SelectSingleNode("/Model/View/IOGateSetting");

			m_bShowIOGateSettingView = (nodeXML != null);

			if (nodeXML != null)
			{
				XmlNodeList paramNodes = nodeXML.SelectNodes("param");

				if (paramNodes.Count > 0)
				{
					foreach (XmlNode node in paramNodes)
					{
						// Each param node becomes one setting item, and SetIOSettingsToDefaultWork
						// later reads their Default values by index as config IDs.
						PARAMETER item = new PARAMETER(node);
						m_lstIOSettingItems.Add(item);
					}
				}
			}
			#endregion IOGate Setting View

			#region IOGate Setting ID value
			//SetID/Value support
			nodeXML = xmlDoc.SelectSingleNode("/Model/AdvanceConfig/SetIDValue");

			m_bSupportedSettingIDValue = (nodeXML != null);

			#endregion IOGate Setting ID value

			return true;
		}

		public override bool ReadIOStatus(int option)
		{
			bool b_ret = true;
			int[] counterinfo = new int[12];

			// When the extended status flag is off, nothing is read and the method returns true
			// with the cached values unchanged.
			if (m_bUseGetAllStatusEx)
			{
				b_ret = m_command.CmdGetAllStatusEx(abStatusExType, counterinfo);
				if (b_ret)
				{
					// Reply layout: slot 0 holds the status word, then four values per channel
					// (counter, latch A, latch B, Z latch), with channel 1 in slots 1 to 4 and
					// channel 2 in slots 5 to 8.
					m_uStatus = (UInt32)counterinfo[0];
					m_nCounterValue[0] = counterinfo[1];
					m_nLatchAValue[0] = counterinfo[2];
					m_nLatchBValue[0] = counterinfo[3];
					m_nZLatchValue[0] = counterinfo[4];
					m_nCounterValue[1] = counterinfo[5];
					m_nLatchAValue[1] = counterinfo[6];
					m_nLatchBValue[1] = counterinfo[7];
					m_nZLatchValue[1] = counterinfo[8];
				}
			}
			return b_ret;
		}

		public override void LoadIOSettingsWork(object sender, DoWorkEventArgs e)
		{
			logger.Debug("LoadIOSettings started");

			BackgroundWorker worker = null;
			Boolean breturn = true;

			//Load IOSettings...
			m_bIOSettingsLoaded = false;

			if (sender != null)
				worker = sender as BackgroundWorker;

			int nValue = 0;

			// Reads all ten config IDs for each pin; a failed read skips the rest of that pin's
			// IDs and marks the result false, while the outer loop still moves on to the next pin.
			for (byte i = 0; i < m_iPinNumber; i++)
			{
				//cancel...
				if (worker != null && worker.CancellationPending)
				{
					logger.Fatal("LoadIOSettings cancelled.");
					if (e != null)
						e.Cancel = true;
					breturn = false;
					break;
				}

				for (int cfg_id = 0; cfg_id < 10; cfg_id++)
				{
					if (!m_command.CmdGetCounterConfig(i, (IO_COUNTER_CONFIG)cfg_id, ref nValue))
					{
						logger.Fatal("LoadIOSettings failed");
						breturn = false;
						break;
					}
					m_nConfig[i, cfg_id] = nValue;
				}

				//Progress
				if (worker != null && worker.WorkerReportsProgress)
				{
					// Progress is the share of pins done, e.g. with 4 pins the first reports
					// 100*1/4 = 25; multiplying before dividing keeps integer division from
					// rounding down to 0.
					worker.ReportProgress(100 * (i + 1) / m_iPinNumber);
				}

				// Raised for every pin the loop reaches, including a pin whose read failed.
				OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = i });
			}

			//load completed? no => something wrong
			m_bIOSettingsLoaded = breturn;

			//result
			if (e != null)
			{
				// The result is true only if every read succeeded and the loop was not cancelled.
				e.Result = breturn;
			}

			logger.Debug("LoadIOSettings complete");
		}

		/// <summary>
		/// Makes the device reload its stored config first, then reads it back through
		/// LoadIOSettingsWork; if the reload fails, the read-back is skipped and the result is
		/// false.
		/// </summary>
		public override void LoadIOSettingsFromROMWork(object sender, DoWorkEventArgs e)
		{
			//load IO Setting values from the ROM
			if (!m_command.CmdLoadCounterConfig())
			{
				if (e != null)
					e.Result = false;
				return;
			}

			//load configuration...			
			LoadIOSettingsWork(sender, e);
		}

		public override bool SaveIOSettingsToROM()
		{
			// Asks the device to store its current counter config; the cached values are left as
			// they are.
			return m_command.CmdSaveCounterConfig();
		}

		public override void SetIOSettingsToDefaultWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = null;
			Boolean breturn = true;

			if (sender != null)
				worker = sender as BackgroundWorker;

			int nDefault = 0;
			int nCurrent = 0;

			// Unlike LoadIOSettingsWork, this loop neither clears nor sets m_bIOSettingsLoaded.
			for (byte i = 0; i < m_iPinNumber; i++)
			{
				if (worker != null && worker.CancellationPending)
				{
					if (e != null)
						e.Cancel = true;
					breturn = false;
					break;
				}

				for (int cfg_id = 0; cfg_id < 10; cfg_id++)
				{
					// Config ID n takes the Default of the nth setting item, and IDs past the end
					// of the item list get 0, e.g. with 6 items IDs 6 to 9 are set to 0.
					nDefault = cfg_id < 	IOSettingItems.Count ? IOSettingItems[cfg_id].Default : 0;
			
					if (!m_command.CmdSetCounterConfig(i, (IO_COUNTER_CONFIG)cfg_id, nDefault, ref nCurrent))
					{
						logger.Fatal("LoadIOSettings failed");
						breturn = false;
						break;
					}
					// Caches the value the device reports back, not the requested default.
					m_nConfig[i, cfg_id] = nCurrent;
				}

				//Progress
				if (worker != null && worker.WorkerReportsProgress)
				{
					worker.ReportProgress(100 * (i + 1) / m_iPinNumber);
				}

				OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = i });
			}

			//result
			if (e != null)
			{
				e.Result = breturn;
			}
		}

		public override void LoadIOGateSettingFromFileWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = sender as BackgroundWorker;
			// The loaded file has to contain analog data, otherwise the result is false.
			NetworkDataFile aiofile = NetworkTextFile.LoadFile((string)e.Argument);
			if (aiofile == null || aiofile.bAnalogExist == false)
			{
				logger.Debug("Failed to load AD text file.");
				e.Result = false;
				return;
			}

			#region Adjust Setting...
			// Checks for cancellation before each pin's progress report; a cancel sets both Cancel
			// and a false result.
			for (UInt16 i = 0; i < IOPinNumber; i++)
			{
				//cancel...
				if (worker != null && worker.CancellationPending)
				{
					e.Cancel = true;
					e.Result = false;
					return;
				}

				//Progress
				if (worker != null && worker.WorkerReportsProgress)
				{
					worker.ReportProgress(100 * (i + 1) / IOPinNumber);
				}
			}
			#endregion Adjust Setting...

			if (e != null)
				e.Result = true;
		}

		public override bool SaveIOGateSettingMapToFile(string sFileName)
		{
			// The written file holds the product ID, the version string and the info block; a
			// failed save returns false.
			NetworkDataFile ciofile = NetworkTextFile.CreateFile(sFileName, ProductID, VersionString, "");

			ciofile.WriteInfo();

			if (ciofile.Save() == false)
			{
				logger.Debug("Failed to save AD text file.");
				return false;
			}

			return true;
		}

		#region Counter IO Methods
		/// <summary>
		/// Each method sends one command for the pin, cast to a byte, and the enable forms pass 1
		/// or 0. None of them touch the cached arrays, so call ReadIOStatus to see the effect.
		/// </summary>
		public bool SetChannelEnable(UInt16 pinno, bool bEnable)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_CH_ENABLE, bEnable ? 1 : 0);
		}

		public bool SetClearCounterValue(UInt16 pinno)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_RESET_COUNT, 0);
		}

		public bool SetLatchAEnable(UInt16 pinno, bool bEnable)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_LATCHA_ENABLE, bEnable ? 1 : 0);
		}

		public bool SetLatchBEnable(UInt16 pinno, bool bEnable)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_LATCHB_ENABLE, bEnable ? 1 : 0);
		}

		public bool SetZLatchEnable(UInt16 pinno, bool bEnable)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_ZLATCH_ENABLE, bEnable ? 1 : 0);
		}

		public bool SetClearLatchALatched(UInt16 pinno)
		{
			// The three latch-clear methods share one command and differ only in the argument 1, 2
			// or 3.
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_RESET_LATCH, 1);
		}

		public bool SetClearLatchBLatched(UInt16 pinno)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_RESET_LATCH, 2);
		}

		public bool SetClearZLatchLatched(UInt16 pinno)
		{
			return m_command.CmdCounterCommand((byte)pinno, IO_COUNTER_CMD.CNTCMD_RESET_LATCH, 3);
		}
		#endregion Counter IO Methods
		#region the Counter IO Config
		public bool ConfigChannel(UInt16 pinno,
			int inputmode,			// the mode of the input pulse of the counter
			int direction,			// counting direction
			int ltcamode,			// A Latch mode
			int ltcbmode,			// B Latch mode
			int zltcmode,			// Z Latch mode
			int ltcalogic,			// A Latch logic
			int ltcblogic,			// B Latch logic
			int zltclogic,			// Z Latch logic
			int resetlogic,			// Reset Logic
			int cplogic)			// Compare Logic

		{
			// Each set call writes the value the device now holds into its slot. The IDs go in a
			// fixed order, and the first failure returns false, leaving earlier IDs already set on
			// the device and the cache unchanged.
			int[] currentvalues = new int[10];
			bool bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_INPUT_MODE, inputmode, ref currentvalues[0]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_COUNT_DIRECTION, direction, ref currentvalues[1]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_LATCHA_MODE, ltcamode, ref currentvalues[2]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_LATCHB_MODE, ltcbmode, ref currentvalues[3]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_ZLATCH_MODE, zltcmode, ref currentvalues[4]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_LATCHA_LOGIC, ltcalogic, ref currentvalues[5]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_LATCHB_LOGIC, ltcblogic, ref currentvalues[6]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_ZLATCH_LOGIC, zltclogic, ref currentvalues[7]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_RESET_LOGIC, resetlogic, ref currentvalues[8]);
			if (!bstatus)
				return false;


			bstatus = m_command.CmdSetCounterConfig((Byte)pinno, IO_COUNTER_CONFIG.CFG_CP_LOGIC, cplogic, ref currentvalues[9]);
			if (!bstatus)
				return false;

			// Updates the cache and raises the event only for a pin within the loaded pin count; a
			// higher pin is still set on the device and returns true.
			if (pinno < m_iPinNumber)
			{
				for (int i = 0; i < 10; i++)
					m_nConfig[pinno, i] = currentvalues[i];
				OnIOSettingsChanged(new IOGatePinEventArgs() { Target = TargetID, PinNo = pinno });
			}
			return bstatus;
		}
		#endregion the Counter IO Config
	}
}
