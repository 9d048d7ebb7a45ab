/*
 * Models an I/O gateway as a device whose identity, version and error details come from an
 * ICommand and whose description comes from a DescFileNode set after construction. Link health is
 * a timeout counter. ReadStatus polls the board, lowers the counter on success and raises it by 10
 * on failure. IsConnected reports false once the counter exceeds 20, and at that point
 * DeviceDisconnected is raised. Pin layout, settings and the status read itself are left to
 * subclasses through virtual members whose base versions only log and report success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NetworkModule
{
    public class IOGate : IDevice
    {
        /// <summary>
        /// One logger shared by all instances and subclasses.
        /// </summary>
        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Most members dereference the command without a null check, so it must be set; only
        /// NetworkType handles null, reporting TYPE_NONE.
        /// </summary>
        protected readonly ICommand m_command;

        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_IOGATE;

        protected DescFileNode m_descfile;
        protected string m_sProductName = "";
        protected string m_sProductID;
        /// <summary>
        /// Starts at 0, which counts as connected; values above 20 mean disconnected, and
        /// Disconnect sets it to 30.
        /// </summary>
        protected uint m_nTimeoutCount;

        /// <summary>
        /// Both view flags start false, and here they are only ever cleared, so a subclass must set
        /// them for IsViewAllowed to grant the views.
        /// </summary>
        protected bool m_bShowIOGateView;
        protected bool m_bShowIOGateSettingView;

        protected bool m_bSupportedSettingIDValue;

        protected bool m_bIOSettingsLoaded;

        protected string[] m_PinNames;
        protected ushort m_iPinNumber;
        protected IOGATE_TYPE m_IO_Type = IOGATE_TYPE.IO_INPUT;
        protected List<PARAMETER> m_lstIOSettingItems = new List<PARAMETER>();
        protected ushort m_iRowCount = 8;

        public IOGate(ICommand commandtarget)
        {
            m_command = commandtarget;
            // InitStatus is virtual, so a subclass override runs here before the subclass
            // constructor body.
            InitStatus();
        }

        /// <summary>
        /// ProductType reads the stored node, so this must be called before ProductType is used.
        /// </summary>
        public bool SetDeviceDescription(DescFileNode desc)
        {
            m_descfile = desc;
            m_sProductName = desc.Name;
            m_sProductID = desc.ID;

            return true;
        }

        public virtual int NetworkType
        {
            get
            {
                if (m_command == null)
                {
                    return (int)INTERFACE_TYPE.TYPE_NONE;
                }
                return m_command.NetworkType;
            }
        }

        public DEVICETYPE DeviceType
        {
            get
            {
                return DEVICETYPE.DEVTYPE_IOGATE;
            }
        }

        public DescFileNode DeviceDesc { get {return m_descfile;} }

        public UInt16 ProductType
        {
            get 
            {
                // Narrows the description's Type to 16 bits.
                return (ushort)m_descfile.Type;
            }
        }
        public String ProductName
        {
            get
            {
                return m_sProductName;
            }
        }

        public String ProductID
        {
            get
            {
                return m_sProductID;
            }
        }

        public virtual int DeviceID
        {
            get
            {
                return m_command.DeviceID;
            }
        }

        public virtual TARGET_ID TargetID
        {
            get
            {
                return m_command.TargetID;
            }
        }

        public virtual string TargetIDString
        {
            get
            {
                return m_command.TargetIDString;
            }
        }

        public virtual string TargetIDFullString
        {
            get
            {
                return m_command.TargetIDFullString;
            }
        }

        public virtual string TargetIDShortString
        {
            get
            {
                return m_command.TargetIDShortString;
            }
        }

        public string VersionNumber
        {
            get
            {
                // Joins the first four version entries with dots; entries 1, 2, 0 and 5 give
                // 1.2.0.5.
                return string.Format("{0}.{1}.{2}.{3}", m_command.VersionNo[0], m_command.VersionNo[1], m_command.VersionNo[2], m_command.VersionNo[3]);
            }
        }
        public string VersionString
        {
            get
            {
                return m_command.Version;
            }
        }

        /// <summary>
        /// In bootloader mode both views are hidden; otherwise the flags are left unchanged. It
        /// always returns true.
        /// </summary>
        public bool ReadAdditionalInformation()
        {
            if (m_command.IsBootloader)
            {
                m_bShowIOGateView = false;
                m_bShowIOGateSettingView = false;
            }

            return true;
        }

        public ICommand Command { get { return m_command; } }
        public string LastErrorFunction { get { return m_command.LastErrorFunction; } }
        public int LastErrorCode { get { return m_command.LastErrorCode; } }

        /// <summary>
        /// Threshold example: from 0, two failed reads give 20 and still count as connected, while
        /// a third gives 30 and does not. Once this is false, ReadStatus returns early without
        /// touching the counter.
        /// </summary>
        public bool IsConnected { get {
            //once timeout counter reaches limit, socket connection is considered as disconnected and report signal DeviceDisconnected signal
            //if data handling is resumed, timeout count get recovered after ACK
            return m_nTimeoutCount <= 20u; 
            }
        }
        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public bool IsVirtual
        {
            get
            {
                return m_command.IsVirtual;
            }
        }

        public bool IsBootloader
        {
            get
            {
                return m_command.IsBootloader;
            }
        }

        /// <summary>
        /// Views other than the two gateway views are never allowed.
        /// </summary>
        public bool IsViewAllowed(VIEWTYPE view)
        {
            switch (view)
            {
                case VIEWTYPE.VIEW_IOGATE:
                    return m_bShowIOGateView;
                case VIEWTYPE.VIEW_IOGATESETTING:
                    return m_bShowIOGateSettingView;
                default:
                    return false;
            }
        }

        public bool IsSupport_SetIDValue
        {
            get
            {
                return m_bSupportedSettingIDValue;
            }
        }

        public bool IsSupport_AutoTuning
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Logs only when the device was still connected and is not virtual. Setting the counter to
        /// 30 forces IsConnected to false. The command itself is disconnected only for non-virtual
        /// devices.
        /// </summary>
        public void Disconnect()
        {
            if(IsConnected)
            {
                if (!m_command.IsVirtual)
                    logger.Info("Disconnected {0} ({1})", m_sProductName, m_command.TargetIDString);
            }

            m_nTimeoutCount = 30u;

            if(!m_command.IsVirtual)
            {
                m_command.Disconnect();
            }
        }
        public virtual void InitStatus()
        {
        }

        /// <summary>
        /// Returns false without polling for virtual or disconnected devices; a bootloader is
        /// polled with a plain acknowledgement instead of the I/O read.
        /// </summary>
        public virtual bool ReadStatus(int option)
        {
            if(!IsConnected || IsVirtual)
            {
                return false;
            }

            bool res = false;

            if(m_command.IsBootloader)
            {
                res = m_command.CmdAck();
            }
            else
            {
                res = ReadIOStatus(option);
            }

            //communication success or fail

            if (res)
            {
                // The guard keeps the unsigned counter from wrapping below 0.
                if (m_nTimeoutCount > 0)
                    m_nTimeoutCount--;
            }
            else
            {
                // One failure costs what ten successes recover. At 15, a failure gives 25, which
                // logs, raises DeviceDisconnected once and returns false; later calls return early
                // because IsConnected stays false.
                m_nTimeoutCount += 10u;

                if (!IsConnected)
                {
                    logger.Info("Disconnected {0} ({1})", m_sProductName, m_command.TargetIDString);

                    if (DeviceDisconnected != null)
                        DeviceDisconnected(this, new DeviceEventArgs() { Device = this });

                    return false;
                }
            }

            // A failure that leaves the counter within the threshold still returns true.
            return true;
        }

        /// <summary>
        /// The base version only logs and reports success; subclasses override it to perform the
        /// actual read.
        /// </summary>
        public virtual bool ReadIOStatus(int option)
        {
            logger.Debug("IOGate.ReadIOStatus called");
            return true;
        }

        public bool IsBusy
        {
            get
            {
                return false;
            }
        }

        public bool IOSettingsLoaded { get { return m_bIOSettingsLoaded; } set { m_bIOSettingsLoaded = value; } }

        /// <summary>
        /// The Work methods match the BackgroundWorker DoWork signature; their base versions only
        /// log.
        /// </summary>
        public virtual void LoadIOSettingsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.LoadIOSettings called");
        }

        public virtual void LoadIOSettingsFromROMWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.LoadIOSettingsFromROMWork called");
        }

        public virtual bool SaveIOSettingsToROM()
        {
            logger.Debug("IOGate.SaveIOSettingsToROM called");
            return true;
        }

        public virtual void SetIOSettingsToDefaultWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.SetIOSettingsToDefaultWork called");
        }

        public virtual void LoadIOGateSettingFromFileWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.LoadIOGateSettingFromFileWork called");
        }

        public virtual bool SaveIOGateSettingMapToFile(string sFileName)
        {
            logger.Debug("IOGate.SaveIOGateSettingMapToFile called");
            return true;
        }

        public virtual bool LoadDeviceDescription()
        {
            logger.Debug("IOGate.LoadDeviceDescription called");
            return true;
        }

        #region IOGate event & args

        public event EventHandler<IOGatePinEventArgs> IOSettingsChanged;
        /// <summary>
        /// Raises IOSettingsChanged only when a handler is attached; subclasses call it with the
        /// event data to send.
        /// </summary>
        protected virtual void OnIOSettingsChanged(IOGatePinEventArgs e)
        {
            if (IOSettingsChanged != null)
                IOSettingsChanged(this, e);
        }
        #endregion

        #region io-gate info property
        public IOGATE_TYPE IO_Type { 
            get { return m_IO_Type; } 
        }
        public string[] PinNames { 
            get { return m_PinNames; } 
        }
        public ushort IOPinNumber { 
            get { return m_iPinNumber; } 
        }
        public ushort IORowCount {
            get { return m_iRowCount; }
        }
        public IList<PARAMETER> IOSettingItems {
            // Read-only wrapper over the live list, so later changes made by a subclass show
            // through.
            get {return m_lstIOSettingItems.AsReadOnly();}
        }
        #endregion
    }

    /// <summary>
    /// Event data for a gateway update: EventType is fixed to TYPE_IOGATE, and PinNo carries a pin
    /// number alongside the target.
    /// </summary>
    public class IOGatePinEventArgs : EventArgs, ITargetUpdateEvent
    {
        public TARGET_ID Target { get; set; }

        public EventType EventType
        {
            get
            {
                return EventType.TYPE_IOGATE;
            }
        }

        public ushort PinNo { get; set; }
    }
}
