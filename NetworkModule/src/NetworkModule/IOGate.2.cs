/*
 * Wraps an ICommand link to an I/O gate device, forwarding identity, version, error and mode
 * queries to it while holding the device description, view flags and pin layout in protected
 * fields that derived types fill. Connection health is a timeout counter: each successful
 * ReadStatus poll lowers it by one and each failed poll raises it by ten, and the device counts as
 * connected while it stays at or below 20. The failed poll that pushes it past 20 logs the loss
 * and raises DeviceDisconnected. Disconnect forces the counter to 30. Most I/O-setting members
 * here only log and return, and they are virtual so a concrete gate can replace them.
 */
namespace NetworkModule
{
    using NLog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class IOGate : IDevice
    {
        protected readonly ICommand m_command;
        public const DEVICETYPE DEVICE_TYPE = DEVICETYPE.DEVTYPE_IOGATE;
        protected DescFileNode m_descfile;
        protected string m_sProductID;
        protected string m_sProductName = "";
        /// <summary>
        /// Health counter read by IsConnected and changed by ReadStatus and Disconnect; starting
        /// from 0, three failed polls in a row give 10, 20 and then 30, and only the third counts
        /// as a disconnect.
        /// </summary>
        protected uint m_nTimeoutCount;
        protected bool m_bShowIOGateView;
        protected bool m_bShowIOGateSettingView;
        protected bool m_bSupportedSettingIDValue;
        protected bool m_bIOSettingsLoaded;
        protected IOGATE_TYPE m_IO_Type = IOGATE_TYPE.IO_INPUT;
        protected string[] m_PinNames;
        protected ushort m_iPinNumber;
        /// <summary>
        /// Default of 8 rows, returned by IORowCount unless a derived type changes it.
        /// </summary>
        protected ushort m_iRowCount = 8;
        protected static Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Exposed to callers only through the read-only wrapper in IOSettingItems, so only this
        /// type and its subclasses add or remove entries.
        /// </summary>
        protected List<PARAMETER> m_lstIOSettingItems = new List<PARAMETER>();

        public IOGate(ICommand commandtarget)
        {
            this.m_command = commandtarget;
            // InitStatus is virtual, so a derived override runs here before the derived
            // constructor's own body and cannot rely on fields that body assigns.
            this.InitStatus();
        }

        /// <summary>
        /// Must run before ProductType is read, because that property dereferences m_descfile; desc
        /// itself is dereferenced here, so it must not be null.
        /// </summary>
        public bool SetDeviceDescription(DescFileNode desc)
        {
            this.m_descfile = desc;
            this.m_sProductName = desc.Name;
            this.m_sProductID = desc.ID;
            return true;
        }

        public virtual int NetworkType
        {
            get
            {
                // Only this property guards against a null command; the other forwarding members
                // dereference m_command directly.
                return ((this.m_command != null) ? this.m_command.NetworkType : 0);
            }
        }

        public DEVICETYPE DeviceType
        {
            get
            {
                return DEVICETYPE.DEVTYPE_IOGATE;
            }
        }

        public DescFileNode DeviceDesc
        {
            get
            {
                return this.m_descfile;
            }
        }

        public ushort ProductType
        {
            get
            {
                return (ushort) this.m_descfile.Type;
            }
        }

        public string ProductName
        {
            get
            {
                return this.m_sProductName;
            }
        }

        public string ProductID
        {
            get
            {
                return this.m_sProductID;
            }
        }

        public virtual int DeviceID
        {
            get
            {
                return this.m_command.DeviceID;
            }
        }

        public virtual TARGET_ID TargetID
        {
            get
            {
                return this.m_command.TargetID;
            }
        }

        public virtual string TargetIDString
        {
            get
            {
                return this.m_command.TargetIDString;
            }
        }

        public virtual string TargetIDFullString
        {
            get
            {
                return this.m_command.TargetIDFullString;
            }
        }

        public virtual string TargetIDShortString
        {
            get
            {
                return this.m_command.TargetIDShortString;
            }
        }

        public string VersionNumber
        {
            get
            {
                return $"{this.m_command.VersionNo[0]}.{this.m_command.VersionNo[1]}.{this.m_command.VersionNo[2]}.{this.m_command.VersionNo[3]}";
            }
        }

        public string VersionString
        {
            get
            {
                return this.m_command.Version;
            }
        }

        public bool ReadAdditionalInformation()
        {
            // A device in bootloader mode hides both the I/O and the settings view; otherwise the
            // flags are left as they were.
            if (this.m_command.IsBootloader)
            {
                this.m_bShowIOGateView = false;
                this.m_bShowIOGateSettingView = false;
            }
            return true;
        }

        public ICommand Command
        {
            get
            {
                return this.m_command;
            }
        }

        public string LastErrorFunction
        {
            get
            {
                return this.m_command.LastErrorFunction;
            }
        }

        public int LastErrorCode
        {
            get
            {
                return this.m_command.LastErrorCode;
            }
        }

        public bool IsConnected
        {
            get
            {
                // Threshold of 20 lets two consecutive failures (10 each) pass before the device
                // is treated as disconnected.
                return (this.m_nTimeoutCount <= 20);
            }
        }

        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public bool IsVirtual
        {
            get
            {
                return this.m_command.IsVirtual;
            }
        }

        public bool IsBootloader
        {
            get
            {
                return this.m_command.IsBootloader;
            }
        }

        /// <summary>
        /// Any view type other than the two I/O gate views is refused.
        /// </summary>
        public bool IsViewAllowed(VIEWTYPE view)
        {
            switch (view)
            {
                case VIEWTYPE.VIEW_IOGATE:
                    return this.m_bShowIOGateView;

                case VIEWTYPE.VIEW_IOGATESETTING:
                    return this.m_bShowIOGateSettingView;
            }
            return false;
        }

        public bool IsSupport_SetIDValue
        {
            get
            {
                return this.m_bSupportedSettingIDValue;
            }
        }

        public bool IsSupport_AutoTuning
        {
            get
            {
                return false;
            }
        }

        public void Disconnect()
        {
            // Logs only when the device was still connected, so a repeated Disconnect does not log
            // again.
            if (this.IsConnected && !this.m_command.IsVirtual)
            {
                logger.Info("Disconnected {0} ({1})", this.ProductName, this.m_command.TargetIDString);
            }
            // Setting 30 puts the counter over the threshold at once, and ReadStatus then returns
            // early, so polling alone never lowers the counter again.
            this.m_nTimeoutCount = 30;
            if (!this.m_command.IsVirtual)
            {
                this.m_command.Disconnect();
            }
        }

        public virtual void InitStatus()
        {
        }

        public virtual bool ReadStatus(int option)
        {
            // Virtual devices and disconnected devices are never polled and report false.
            if (!this.IsConnected || this.IsVirtual)
            {
                return false;
            }
            // In bootloader mode a plain acknowledge stands in for the I/O read.
            bool flag = this.m_command.IsBootloader ? this.m_command.CmdAck() : this.ReadIOStatus(option);
            if (flag)
            {
                // Floor at zero keeps the unsigned counter from wrapping to a huge value.
                if (this.m_nTimeoutCount > 0)
                {
                    this.m_nTimeoutCount--;
                }
            }
            else
            {
                // Each failure adds ten; a counter at 15 after a failure becomes 25, which is past
                // 20, so the disconnect branch runs.
                this.m_nTimeoutCount += 10;
                if (!this.IsConnected)
                {
                    logger.Info("Disconnected {0} ({1})", this.ProductName, this.m_command.TargetIDString);
                    if (this.DeviceDisconnected != null)
                    {
                        this.DeviceDisconnected(this, new DeviceEventArgs() { Device = this });
                    }
                    // A failed poll that leaves the device still connected falls through and
                    // returns true; only the poll that crosses the threshold returns false.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Base read succeeds without touching the device; a concrete gate overrides this to do the
        /// real I/O read.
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

        public bool IOSettingsLoaded
        {
            get
            {
                return this.m_bIOSettingsLoaded;
            }
            set
            {
                this.m_bIOSettingsLoaded = value;
            }
        }

        /// <summary>
        /// Base versions of the settings workers only log; their sender and DoWorkEventArgs
        /// signature matches a BackgroundWorker DoWork handler.
        /// </summary>
        public virtual void LoadIOSettingsWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.LoadIOSettings called");
        }

        public virtual void LoadIOSettingsFromROMWork(object sender, DoWorkEventArgs e)
        {
            logger.Debug("IOGate.LoadIOSettingsFromROMWork called");
        }

        /// <summary>
        /// Base save reports success without writing anything.
        /// </summary>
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

        public IOGATE_TYPE IO_Type
        {
            get
            {
                return this.m_IO_Type;
            }
        }

        public string[] PinNames
        {
            get
            {
                return this.m_PinNames;
            }
        }

        public ushort IOPinNumber
        {
            get
            {
                return this.m_iPinNumber;
            }
        }

        public ushort IORowCount
        {
            get
            {
                return this.m_iRowCount;
            }
        }

        public IList<PARAMETER> IOSettingItems
        {
            get
            {
                // AsReadOnly returns a wrapper over the live list, so callers see later changes
                // but cannot make them.
                return this.m_lstIOSettingItems.AsReadOnly();
            }
        }

        public event EventHandler<IOGatePinEventArgs> IOSettingsChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        protected virtual void OnIOSettingsChanged(IOGatePinEventArgs e)
        {
            if (this.IOSettingsChanged != null)
            {
                this.IOSettingsChanged(this, e);
            }
        }
    }
}
