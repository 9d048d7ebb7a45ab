/*
 * Keeps one shared manager that connects to devices, holds the connected ones in a list sorted by
 * TargetID, and polls their status on a background thread. Every connect path runs the same chain:
 * open a command object, ask the device for its identity, pick a description file by network,
 * protocol, type and version, build the device class named by the file's DriveType, then attach it
 * and raise DeviceListUpdated. Description files are loaded from disk on first need into a static
 * list. Each list entry heads a chain of older versions of the same model, ordered from newest to
 * oldest. The status thread works on its own copy of the device list. It takes a fresh copy
 * whenever NoticeDeviceListUpdated sets the refresh flag. It is started and stopped only through
 * Start_ReadStatus and Stop_ReadStatus.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using NLog;
using NLog.Config;
using NLog.Targets;

using PELRELIX;


namespace NetworkModule
{
    public class NetworkManager
    {
        // Singleton instance
        private static NetworkManager instance = null;
        /// <summary>
        /// The manager is created on the first read of this property and reused after that. The
        /// constructor is protected, so outside code reaches the manager only through here, unless
        /// it subclasses.
        /// </summary>
        public static NetworkManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetworkManager();
                }
                return instance;
            }
        }

        protected NetworkManager()
        {
        }

        // Static functions
        /// <summary>
        /// Something to do before closing an application
        /// </summary>
        public static void Close()
        {
            // Only stops the polling thread if an instance was ever created, and blocks until that
            // thread exits. The devices are not disconnected here.
            if (instance != null)
            {
                instance.Stop_ReadStatus();
            }
        }

        #region NLog Facilities
        /// <summary>
        /// A static logger shared by every NetworkManager; its output depends on the process-wide
        /// NLog configuration.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public void ConfigLog(NLog.LogLevel loglevel)
        {
            // Replaces the whole process-wide NLog configuration, not just this class's logging.
            // After this call every logger writes only to the in-memory target named "memory".
            LoggingConfiguration config = new LoggingConfiguration();

            MemoryTarget logTarget = new MemoryTarget("memory");
            config.AddTarget(logTarget);

            // Messages are stored as "[LEVEL] text", for example "[DEBUG] Status Thread :
            // Started.".
            logTarget.Layout = "[${level:uppercase=true}] ${message}";

            // The "*" pattern matches every logger name; entries below loglevel are dropped.
            LoggingRule rule1 = new LoggingRule("*", loglevel, logTarget);
            config.LoggingRules.Add(rule1);

            NLog.LogManager.Configuration = config;
        }
        #endregion
        #region Events
        /// <summary>
        /// Notifying the change of the device list
        /// </summary>
        public event EventHandler DeviceListUpdated = null;
        #endregion


        #region Driving Functions

        /// <summary>
        /// Create an instance of an device handler from the description file node
        /// </summary>
        /// <param name="cmd">command handler</param>
        /// <param name="descfile">Description File Node</param>
        /// <returns></returns>
        protected IDevice CreateDevice(ICommand cmd, DescFileNode descfile)
        {
            // The DriveType text from the description file alone picks the device class. The match
            // is exact and case-sensitive, so "servo" falls to the unknown branch and returns
            // null.
            IDevice device = null;

            if (descfile.DriveType.Equals("SERVO") || descfile.DriveType.Equals("SERVO2")
                || descfile.DriveType.Equals("STEP") || descfile.DriveType.Equals("STEP2")
                || descfile.DriveType.Equals("MOTIONLINK") || descfile.DriveType.Equals("POS"))
            {
                device = new Motion(cmd);
            }
            else if (descfile.DriveType.Equals("INPUT") || descfile.DriveType.Equals("OUTPUT")
                || descfile.DriveType.Equals("IO_MIX") || descfile.DriveType.Equals("BIDIR"))
            {
                device = new IOGateDigitalIO(cmd);
            }
            else if (descfile.DriveType.Equals("ANALOG_IN"))
            {
                device = new IOGateAnalogIn(cmd);
            }
            else if (descfile.DriveType.Equals("ANALOG_OUT"))
            {
                device = new IOGateAnalogOut(cmd);
            }
            else if (descfile.DriveType.Equals("COUNTER"))
            {
                device = new IOGateCounter(cmd);
            }
            else if (descfile.DriveType.Equals("SPEED"))
            {
                device = new Axis.Speed.DeviceSPD(cmd);
            }
            else
            {
                logger.Fatal("Unknown DriveType : Drive Type {0} ({1})", descfile.DriveType, descfile.sFileName);
                return null;
            }

            try
            {
                // The description file is parsed here only to check that it is well-formed XML;
                // the parsed document is not kept or passed on.
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(descfile.sFullPathName);
                device.SetDeviceDescription(descfile);
                // A false result throws away the device, so every caller sees null and does not
                // attach it.
                if (!device.LoadDeviceDescription())
                {
                    logger.Debug("Desc File Error : {0}", descfile.sFileName);
                    device = null;
                }
            }
            catch (XmlException e)
            {
                logger.Debug(e.Message);
            }

            return device;
        }

        /// <summary>
        /// Disconnect the device
        /// </summary>
        /// <param name="id"></param>
        /// <param name="bRemove"></param>
        public void Disconnect(TARGET_ID id, bool bRemove)
        {
            // An unknown id does nothing. With bRemove false the entry stays in the list, so
            // Reconnect can still read its port and address from the old command.
            IDevice dev = FindDevice(id);
            if (dev != null)
            {
                dev.Disconnect();
                if (bRemove)
                {
                    DetachDevice(dev.TargetID);
                    NoticeDeviceListUpdated();
                }
            }
        }

        /// <summary>
        /// Disconnect all devices.
        /// </summary>
        /// <param name="bRemove">remove devices from the list - true / not - false</param>
        public void DisconnectAll(bool bRemove)
        {
            // Devices wraps lstDevices, and these loops run without holding syncDevicelist. With
            // removal, the event is raised once after the whole list is cleared. Without removal,
            // no event is raised and the status thread keeps its copy, but it skips devices that
            // report not connected.
            if (bRemove)
            {
                foreach (IDevice dev in Devices)
                {
                    dev.Disconnect();
                }
                DetachAllDevices();
                NoticeDeviceListUpdated();
            }
            else
            {
                foreach (IDevice dev in Devices)
                {
                    dev.Disconnect();
                }
            }
        }

        /// <summary>
        /// Retry connection
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Reconnect(TARGET_ID id)
        {
            // NetworkType selects the transport by the command class it casts to: 1 is serial
            // (CommandPlusR), 2 is Ethernet (CommandPlusE) and 3 is Modbus (CommandModbus). Any
            // other value leaves result false, but the status thread is still started.
            IDevice dev = FindDevice(id);
            bool result = false;
            if (dev != null)
            {
                if (dev.NetworkType == 1)
                {
                    CommandPlusR cmd = dev.Command as CommandPlusR;

                    // The port, baud rate and slave number are copied out before Disconnect. The
                    // connect call then builds a brand-new command from them, and AttacheDevice
                    // swaps the old list entry for the new device with the same TargetID.
                    byte nPortNo = cmd.PortNo;
                    uint Baudrate = cmd.Baudrate;
                    byte nSlaveNo = cmd.SlaveNo;

                    Disconnect(dev.TargetID, false);
                    result = ConnectRs485Device(nPortNo, Baudrate, nSlaveNo);
                }
                else if (dev.NetworkType == 2)
                {
                    CommandPlusE cmd = dev.Command as CommandPlusE;

                    IPAddress ipaddr = cmd.IPAddress;
                    bool protocol = cmd.isTCP;

                    Disconnect(dev.TargetID, false);
                    result = ConnectEthernetDevice(protocol, ipaddr);
                }
                else if (dev.NetworkType == 3)
                {
                    CommandModbus cmd = dev.Command as CommandModbus;

                    byte nPortNo = cmd.PortNo;
                    uint Baudrate = cmd.Baudrate;
                    byte nSlaveNo = cmd.SlaveNo;

                    Disconnect(dev.TargetID, false);
                    result = ConnectModbusDevice(nPortNo, Baudrate, nSlaveNo);
                }

                // The status thread ends on its own once its device copy is empty. This call
                // restarts it if it is not running and at least one device is attached; it does
                // nothing if it is still alive.
                Start_ReadStatus();
            }
            return result;
        }

        public static string[] GetSerialPortList()
        {
            // Returns the serial port names the OS reports (such as "COM3"). The array can be
            // empty.
            return System.IO.Ports.SerialPort.GetPortNames();
        }
        #region Network Connect
        /// <summary>
        /// Connect to a device through the serial network
        /// </summary>
        /// <param name="nPortNo"></param>
        /// <param name="uBaudrate"></param>
        /// <param name="iSlaveNo"></param>
        /// <returns></returns>
        public bool ConnectRs485Device(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            bool flagsuccess = false;

            // Sets the log file name used by the serial library before any traffic starts.
            PELRELIX.EziMOTIONPlusRLib.FAS_SetLogFileName("Serial_Logfile_PELRELIX");

            // Attach returns null when the port or slave cannot be opened. In that case the method
            // skips to the notice and returns false.
            CommandPlusR cmd = CommandPlusR.Attach(nPortNo, uBaudrate, iSlaveNo);
            if (cmd != null)
            {
                // RequestSlaveInfo fills NetworkName, ProtocolVer, Type, VersionNo and Version,
                // which all feed the description lookup below. VersionNo must hold at least four
                // entries.
                if (cmd.RequestSlaveInfo())
                {
                    DescFileNode descfile = FindProductModelDescFile(cmd.NetworkName, cmd.ProtocolVer, cmd.Type, 
                        cmd.VersionNo[0], cmd.VersionNo[1], cmd.VersionNo[2], cmd.VersionNo[3], cmd.Version);
                    if (descfile != null)
                    {
                        IDevice device = CreateDevice(cmd, descfile);
                        if (device != null)
                        {
                            // A device that fails to read its extra information is dropped just
                            // like one that could not be created.
                            if (!device.ReadAdditionalInformation())
                            {
                                logger.Debug("Failed to gather additional information : {0}", cmd.TargetIDString);
                                device = null;
                            }
                        }
                        else
                        {
                            logger.Debug("Device is null : {0}", cmd.TargetIDString);
                        }

                        if (device != null)
                        {
                            logger.Debug("Product found : {0}, Type {1} = Desc File {2}", cmd.TargetIDString, cmd.Type, descfile.sFileName);
                            // Any device already listed with the same TargetID is replaced by this
                            // one.
                            AttacheDevice(device);
                            flagsuccess = true;
                        }
                    }
                    else
                    {
                        logger.Warn("Failed to find matching description file. : {0} => Type {1}, Version {2}", 
                            cmd.TargetIDString, cmd.Type, cmd.Version);
                    }
                }
            }
            // The event and the status-thread refresh flag are raised even when the connection
            // failed. This method does not start the status thread itself.
            NoticeDeviceListUpdated();
            return flagsuccess;
        }

        /// <summary>
        /// Connect to a device through the serial network
        /// </summary>
        /// <param name="nPortNo"></param>
        /// <param name="uBaudrate"></param>
        /// <param name="iSlaveNo"></param>
        /// <returns></returns>
        public bool ConnectModbusDevice(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            // Follows the same sequence as ConnectRs485Device, but uses the Modbus library's
            // command class and log file.
            bool flagsuccess = false;

            PELRELIX.EziMOTIONModbusLib.FAS_SetLogFileName("Modbus_Logfile_PELRELIX");

            CommandModbus cmd = CommandModbus.Attach(nPortNo, uBaudrate, iSlaveNo);
            if (cmd != null)
            {
                if (cmd.RequestSlaveInfo())
                {
                    DescFileNode descfile = FindProductModelDescFile(cmd.NetworkName, cmd.ProtocolVer, cmd.Type,
                        cmd.VersionNo[0], cmd.VersionNo[1], cmd.VersionNo[2], cmd.VersionNo[3], cmd.Version);
                    if (descfile != null)
                    {
                        IDevice device = CreateDevice(cmd, descfile);
                        if (device != null)
                        {
                            if (!device.ReadAdditionalInformation())
                            {
                                logger.Debug("Failed to gather additional information : {0}", cmd.TargetIDString);
                                device = null;
                            }
                        }
                        else
                        {
                            logger.Debug("Device is null : {0}", cmd.TargetIDString);
                        }

                        if (device != null)
                        {
                            logger.Debug("Product found : {0}, Type {1} = Desc File {2}", cmd.TargetIDString, cmd.Type, descfile.sFileName);
                            AttacheDevice(device);
                            flagsuccess = true;
                        }
                    }
                    else
                    {
                        logger.Warn("Failed to find matching description file. : {0} => Type {1}, Version {2}",
                            cmd.TargetIDString, cmd.Type, cmd.Version);
                    }
                }
            }
            NoticeDeviceListUpdated();
            return flagsuccess;
        }

        /// <summary>
        /// Connect to Ethernet network device
        /// </summary>
        /// <param name="bTCP"></param>
        /// <param name="ipaddr"></param>
        /// <returns></returns>
        public bool ConnectEthernetDevice(bool bTCP, IPAddress ipaddr)
        {
            // Follows the same identify, match, create and attach sequence as the serial path.
            bool flagSuccess = false;
            PELRELIX.EziMOTIONPlusELib.FAS_SetLogFileName("PE_Logfile_PELRELIX");

            CommandPlusE cmd = CommandPlusE.Connect(bTCP, ipaddr);
            if (cmd != null)
            {
                if (cmd.RequestSlaveInfo())
                {
                    DescFileNode descfile = FindProductModelDescFile(cmd.NetworkName, cmd.ProtocolVer, cmd.Type, 
                        cmd.VersionNo[0], cmd.VersionNo[1], cmd.VersionNo[2], cmd.VersionNo[3], cmd.Version);
                    // A missing description file only logs a warning here. flagSuccess stays
                    // false, so the command is closed below.
                    if (descfile == null)
                    {
                        logger.Warn("Failed to find matching description file. : {0} => Type {1}, Version {2}",
                            cmd.TargetIDString, cmd.Type, cmd.Version);
                    }
                    else
                    {
                        IDevice device = CreateDevice(cmd, descfile);
                        if (device != null)
                        {
                            if (!device.ReadAdditionalInformation())
                            {
                                logger.Debug("Failed to gather additional information : {0}", cmd.TargetIDString);
                                device = null;
                            }
                        }
                        else
                        {
                            logger.Debug("Device is null : {0}", cmd.TargetIDString);
                        }

                        if (device != null)
                        {
                            AttacheDevice(device);
                            flagSuccess = true;
                        }
                    }
                }
                // Any failure after Connect returned a command closes that command, so a rejected
                // Ethernet device does not keep its connection open.
                if (!flagSuccess)
                {
                    //// Close failed connection
                    cmd.Close();
                }
            }
            NoticeDeviceListUpdated();
            return flagSuccess;
        }

        /// <summary>
        /// Fetch device from the file 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>null : When the device could not be created, e.g. a required description file is missing. Otherwise the fetched device</returns>
        public IDevice CreateDeviceFromFile(string filename)
        {
            // Builds a device from a file through CommandFile. The result is returned to the
            // caller but is never added to the device list, and no event is raised.
            CommandFile cmdFile = new CommandFile(filename);

            if (!cmdFile.RequestSlaveInfo())
            {
                return null;
            }
            DescFileNode descfile;
            // TypeString is used as the product ID. With a version string, the version-aware
            // lookup is used. With an empty one, the lookup by ID alone is used, which prefers a
            // file marked TitleModel.
            if (cmdFile.Version.Length > 0)
            {
                descfile = FindProductModelDescFile(cmdFile.TypeString, cmdFile.Version);
            }
            else
            {
                descfile = FindProductModelDescFile(cmdFile.TypeString);
            }

            if (descfile == null)
            {
                logger.Warn("Failed to find matching description file. : {0} => Type {1}, Version {2}",
                    cmdFile.TargetIDString, cmdFile.Type, cmdFile.Version);
                return null;
            }
            else
            {
                IDevice device = CreateDevice(cmdFile, descfile);
                if (device != null)
                {
                    // The device is returned only if it reads its extra information; otherwise the
                    // null set just above is returned.
                    if (!device.ReadAdditionalInformation())
                    {
                        logger.Debug("Failed to gather additional information : {0}", cmdFile.TargetIDString);
                        device = null;
                    }
                    return device;
                }
                else
                {
                    logger.Debug("Device is null : {0}", cmdFile.TargetIDString);
                }

            }
            return null;
        }

        /// <summary>
        /// Create fake device from the description file.
        /// </summary>
        /// <param name="descfile"></param>
        /// <returns></returns>
        public bool ConnectVirtualDevice(DescFileNode descfile)
        {
            // No device is contacted and no lookup is done; the given description file both drives
            // CommandVirtual and picks the device class. A null descfile returns false but still
            // raises the list notice.
            bool flagsuccess = false;
            if (descfile != null)
            {
                CommandVirtual cmd = new CommandVirtual(descfile);
                IDevice device = CreateDevice(cmd, descfile);
                if (device != null)
                {
                    if (!device.ReadAdditionalInformation())
                    {
                        logger.Debug("Failed to gather additional information : {0}", cmd.TargetIDString);
                        device = null;
                    }
                }
                else
                {
                    logger.Debug("Device is null : {0}", cmd.TargetIDString);
                }

                if (device != null)
                {
                    logger.Debug("Product found : {0}, Type {1} = Desc File {2}", cmd.TargetIDString, cmd.Type, descfile.sFileName);
                    AttacheDevice(device);
                    flagsuccess = true;
                }
            }
            NoticeDeviceListUpdated();
            return flagsuccess;
        }
        #endregion
        #region Device Management

        /// <summary>
        /// Connected device list
        /// </summary>
        private List<IDevice> lstDevices = new List<IDevice>();

        /// <summary>
        /// Lock object guarding every change and search of lstDevices; the status thread also takes
        /// it while copying the list.
        /// </summary>
        private object syncDevicelist = new object();

        /// <summary>
        /// List of devices
        /// </summary>
        public System.Collections.Generic.IList<IDevice> Devices
        { get { return lstDevices.AsReadOnly(); } }

        /// <summary>
        /// Handlers run on the calling thread, which may be a connect or disconnect call. The flag
        /// tells the status thread to copy the list again after its current round.
        /// </summary>
        private void NoticeDeviceListUpdated()
        {
            if (DeviceListUpdated != null)
                DeviceListUpdated(this, new EventArgs());

            bDevicesStatusThread_Updated = true;
        }

        /// <summary>
        /// Add a device to the list
        /// </summary>
        /// <param name="device"></param>
        private void AttacheDevice(IDevice device)
        {
            logger.Info("Connect {0} ({1})", device.ProductName, device.Command.TargetIDString);
            // Removing any entry with the same TargetID first keeps at most one device per
            // TargetID in the list.
            DetachDevice(device.TargetID);
            lock (syncDevicelist)
            {
                lstDevices.Add(device);
                // Sorts by the numeric TargetID, smallest first, with nulls last. For ids 3 and 1,
                // x=3 and y=1 give 2, so id 1 comes first.
                lstDevices.Sort(delegate (IDevice x, IDevice y)
                {
                    if (x == null && y == null) return 0;
                    else if (x == null) return 1;
                    else if (y == null) return -1;
                    else
                    {
                        return (int)x.TargetID - (int)y.TargetID;
                    }
                });
            }
        }

        /// <summary>
        /// Remove a device from the list
        /// </summary>
        /// <param name="id"></param>
        private void DetachDevice(TARGET_ID id)
        {
            lock (syncDevicelist)
            {
                // Removes every entry with a matching TargetID; nothing happens if none match.
                lstDevices.RemoveAll(delegate (IDevice dev) { return dev.TargetID == id; });
            }
        }

        private void DetachAllDevices()
        {
            lock (syncDevicelist)
            {
                lstDevices.Clear();
            }
        }

        #region Find Device

        /// <summary>
        /// Find a device with TargetID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IDevice FindDevice(TARGET_ID id)
        {
            IDevice device = null;
            lock (syncDevicelist)
            {
                // Returns the first device with an equal TargetID, or null.
                device = lstDevices.Find(delegate (IDevice dev) { return dev.TargetID == id; });
            }
            return device;
        }

        /// <summary>
        /// Find a device with TargetID string (Get it from IDevice.TargetIDString)
        /// </summary>
        /// <param name="idstring"></param>
        /// <returns></returns>
        public IDevice FindDevice(string idstring)
        {
            IDevice device = null;
            lock (syncDevicelist)
            {
                // string.Equals(string) compares ordinally, so the match is case-sensitive and
                // must be exact.
                device = lstDevices.Find(delegate (IDevice dev) { return dev.TargetIDString.Equals(idstring); });
            }
            return device;
        }

        #endregion
        #endregion
        #region Change TargetID
        /// <summary>
        /// Change the TargetID of a device
        /// </summary>
        /// <param name="device"></param>
        /// <param name="newtargetid"></param>
        /// <returns></returns>
        public bool ChangeTargetID(IDevice device, TARGET_ID newtargetid)
        {
            
            // Refuses to change the ID if another listed device already has the new TargetID.
            // Polling is not stopped in that case.
            if (FindDevice(newtargetid) != null)
            {
                return false;
            }

            bool result = false;
            // Polling is paused for the rest of this method and restarted at the end, whatever the
            // result.
            Stop_ReadStatus();
            if (device.NetworkType == 1)
            {
                CommandPlusR cmd = device.Command as CommandPlusR;
                if (cmd != null)
                {
                    int nBaudrate;
                    // Turns the current rate in bits per second into the serial library's BAUDRATE
                    // code, which is sent with the new ID so the device keeps its speed. For
                    // example, 57600 becomes SER_57600. Any rate not listed is sent as the
                    // SER_115200 code.
                    switch (cmd.Baudrate)
                    {
                        case 9600: nBaudrate = ((int)BAUDRATE.SER_9600); break;
                        case 19200: nBaudrate = ((int)BAUDRATE.SER_19200); break;
                        case 38400: nBaudrate = ((int)BAUDRATE.SER_38400); break;
                        case 57600: nBaudrate = ((int)BAUDRATE.SER_57600); break;
                        case 115200: nBaudrate = ((int)BAUDRATE.SER_115200); break;
                        case 230400: nBaudrate = ((int)BAUDRATE.SER_230400); break;
                        case 460800: nBaudrate = ((int)BAUDRATE.SER_460800); break;
                        case 921600: nBaudrate = ((int)BAUDRATE.SER_921600); break;
                        default: nBaudrate = ((int)BAUDRATE.SER_115200); break;
                    }
                    // ParseSlaveNo takes the slave number out of the new TargetID, and it is cut
                    // to a byte for the ID-change command.
                    result = cmd.CmdSetIDValue((byte)cmd.ParseSlaveNo(newtargetid), nBaudrate);
                }
            }
            else if (device.NetworkType == 3)
            {
                CommandModbus cmd = device.Command as CommandModbus;
                if (cmd != null)
                {
                    int nBaudrate;
                    // The Modbus table stops at 115200, so a Modbus device running at 230400 would
                    // be sent the SER_115200 code.
                    switch (cmd.Baudrate)
                    {
                        case 9600: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_9600); break;
                        case 19200: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_19200); break;
                        case 38400: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_38400); break;
                        case 57600: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_57600); break;
                        case 115200: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_115200); break;
                        default: nBaudrate = ((int)EziMOTIONModbusLib.BAUDRATE.SER_115200); break;
                    }
                    result = cmd.CmdSetIDValue((byte)cmd.ParseSlaveNo(newtargetid), nBaudrate);
                }
            }
            // The list entry is not re-attached here. The notice only raises the event and flags
            // the status thread to copy the list again. Ethernet devices (type 2) fall through
            // with result false.
            NoticeDeviceListUpdated();
            Start_ReadStatus();
            return result;
        }
        #endregion
        #endregion

        #region Device Status

        /// <summary>
        /// Set by NoticeDeviceListUpdated and cleared by the status thread when it takes a fresh
        /// copy of the list.
        /// </summary>
        private bool bDevicesStatusThread_Updated = false;
        private Thread threadStatusUpdating = null;
        /// <summary>
        /// Loop condition of the status thread. It is static, so it is shared by every manager
        /// instance.
        /// </summary>
        private static bool bRunningStatusThread = false;

        /// <summary>
        /// Status Update Thread is running
        /// </summary>
        public bool IsStatusThreadRunning
        {
            get { return threadStatusUpdating != null && threadStatusUpdating.IsAlive; }
        }

        /// <summary>
        /// Starting Status Update Thread
        /// </summary>
        public void Start_ReadStatus()
        {
            // Returns at once if a polling thread is still alive, so repeated calls never start a
            // second thread.
            if (threadStatusUpdating != null && threadStatusUpdating.IsAlive) return;
            threadStatusUpdating = null;

            // With no devices attached, no thread is created; only "Not started" is logged.
            if (Devices.Count > 0)
            {
                threadStatusUpdating = new Thread(_thrReadStatus);
                threadStatusUpdating.Priority = ThreadPriority.BelowNormal;
                // The flag is set before Start so the new thread's loop does not see a stale false
                // from an earlier Stop and exit at once.
                bRunningStatusThread = true;
                threadStatusUpdating.Start();
            }
            // Checks the thread right after Start; a thread that has already finished would be
            // logged as not started.
            if (threadStatusUpdating != null && threadStatusUpdating.IsAlive)
            {
                logger.Debug("Status Thread : Started.");
            }
            else
            {
                logger.Debug("Status Thread : Not started.");
            }
        }

        /// <summary>
        /// Stop the Status Update Thread
        /// </summary>
        public void Stop_ReadStatus()
        {
            // Clearing the flag lets the loop end after its current round. The wait then sleeps in
            // 1 ms steps until the thread is gone. Because each round ends with a 100 ms sleep
            // after the reads, stopping can take more than 100 ms and blocks the caller for that
            // time.
            bRunningStatusThread = false;
            if (threadStatusUpdating != null)
            {
                logger.Debug("Stopping Status Thread is requested.");
                while (threadStatusUpdating.IsAlive)
                {
                    Thread.Sleep(1);
                }
                threadStatusUpdating = null;
            }
        }

        /// <summary>
        /// Status Update Thread
        /// </summary>
        private void _thrReadStatus()
        {
            // Polls from its own copy of the list, so device reads happen outside syncDevicelist,
            // and attaching or detaching devices cannot break this foreach.
            List<IDevice> threadsafeDevices = new List<IDevice>();
            lock (syncDevicelist)
            {
                threadsafeDevices.Clear();
                foreach (IDevice dev in Devices)
                { threadsafeDevices.Add(dev); }
            }

            // The loop also ends when the copy is empty. For example, after DisconnectAll(true)
            // the next refresh empties it and the thread ends without Stop_ReadStatus being
            // called.
            while (bRunningStatusThread && threadsafeDevices.Count > 0)
            {
                foreach (IDevice dev in threadsafeDevices)
                {
                    if (dev.IsConnected)
                    {
                        // Only devices that report connected are read; disconnected ones stay in
                        // the copy and are checked again each round.
                        dev.ReadStatus(0);
                    }
                }
                // One polling round is every device read followed by a 100 ms pause.
                Thread.Sleep(100);

                if (bDevicesStatusThread_Updated)
                {
                    // The flag is cleared before copying, so a notice that arrives during the copy
                    // causes one more refresh on the next round.
                    bDevicesStatusThread_Updated = false;
                    lock (syncDevicelist)
                    {
                        threadsafeDevices.Clear();
                        foreach (IDevice dev in Devices)
                        { threadsafeDevices.Add(dev); }
                    }
                    logger.Debug("Device list of Status Thread is updated.");
                }
            }
            logger.Debug("Status Thread Terminated.");
        }
        #endregion

        #region Desc Files

        /// <summary>
        /// Static: the description files are searched for once per process and shared by every
        /// manager instance.
        /// </summary>
        private static bool flagDescFilesLoaded = false;
        /// <summary>
        /// Description file is already loaded
        /// </summary>
        public static bool DescFilesLoaded { get { return flagDescFilesLoaded; } }

        /// <summary>
        /// List of description file nodes
        /// </summary>
        private static List<DescFileNode> lstDescFiles = new List<DescFileNode>();
        /// <summary>
        /// List of description file nodes
        /// </summary>
        public static System.Collections.Generic.IList<DescFileNode> DescriptionFiles
        {
            get
            {
                // Reading this property triggers the one-time load from disk if it has not
                // happened yet.
                if (!flagDescFilesLoaded)
                {
                    SearchProductsModeDescFiles();
                }
                return lstDescFiles.AsReadOnly();
            }
        }

        /// <summary>
        /// Search * .xml files in the directory ".\model_desc" and put them on the list.
        /// </summary>
        protected static void SearchProductsModeDescFiles()
        {
            // Searches the "model_desc" folder next to the executing assembly, including
            // subfolders, for files named Desc_*.xml. Directory.GetFiles throws if the folder does
            // not exist; the loaded flag then stays false, and the next lookup tries again.
            string[] descfiles = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"model_desc"),
                @"Desc_*.xml", SearchOption.AllDirectories);
            foreach (string file in descfiles)
            {
                DescFileNode newdescfile = new DescFileNode();
                // Files that ReadFile rejects are skipped without stopping the search.
                if (newdescfile.ReadFile(file))
                {
                    AddProductModelDescFile(newdescfile);
                }
            }
            // Once set, the flag prevents any later search, so files added afterwards are never
            // picked up.
            flagDescFilesLoaded = true;
            // Sorting runs after all files are added, because AddProductModelDescFile may append a
            // new chain head at the end of the list.
            SortProductModelDescFile();
        }

        /// <summary>
        /// Add a description file node to the list
        /// </summary>
        /// <param name="newdescfile"></param>
        /// <returns></returns>
        protected static bool AddProductModelDescFile(DescFileNode newdescfile)
        {
            // Files are grouped by Network, Protocol, Type, Name and the first version number. The
            // list holds only the newest file of each group, and older ones hang below it through
            // olderversion, newest first.
            if (newdescfile == null) return false;

            DescFileNode descfile = lstDescFiles.Find(delegate (DescFileNode node) { return node.Network.Equals(newdescfile.Network) && node.Protocol.Equals(newdescfile.Protocol) && node.Type == newdescfile.Type && node.Name.Equals(newdescfile.Name) && node.SupportVersion.Version0 == newdescfile.SupportVersion.Version0; });
            if (descfile == null)
            {
                lstDescFiles.Add(newdescfile);
                logger.Debug("Description file read : {0}", newdescfile.sFileName);
            }
            else
            {
                //// 중복되는 제품 발견했을 때

                if (newdescfile.SupportVersion.Equals(descfile.SupportVersion))
                {
                    //// 기술描述파일에 모델명, 버전이 중복되어 있으면 버림.
                    logger.Debug("Duplicated description file found. Skip. : {0} (duplicated with: {1})", newdescfile.sFileName, descfile.sFileName);
                    // A file with exactly the same four version numbers as the group's head is
                    // dropped, and the first file read is kept.
                    return false;
                }
                if (descfile.SupportVersion.IsBiggerThan(newdescfile.SupportVersion))
                {
                    //// 리스트에 이미 상위 버전이 있으면 하위 버전은 포인터만 달고 넘어감
                    for (; descfile.olderversion != null; descfile = descfile.olderversion)
                    {
                        DescFileNode older = descfile.olderversion;
                        if (newdescfile.SupportVersion.Equals(older.SupportVersion))
                        {
                            //// 기술描述파일에 모델명, 버전이 중복되어 있으면 버림.
                            logger.Debug("Duplicated description file found. Skip. : {0} (duplicated with: {1})", newdescfile.sFileName, older.sFileName);
                            return false;
                        }
                        if (newdescfile.SupportVersion.IsBiggerThan(older.SupportVersion))
                        {
                            newdescfile.olderversion = older;
                            descfile.olderversion = newdescfile;
                            return true;
                        }
                    }
                    // The new file is older than every node in the chain, so it becomes the new
                    // tail.
                    descfile.olderversion = newdescfile;
                }
                else
                {
                    //// 리스트의 기술描述파일보다 상위 버전일 경우
                    lstDescFiles.Remove(descfile);
                    lstDescFiles.Add(newdescfile);
                    newdescfile.olderversion = descfile;
                }
            }
            return true;
        }

        /// <summary>
        /// Sort the list of description file nodes
        /// </summary>
        private static void SortProductModelDescFile()
        {
            // Orders the list by Network text, then by numeric Type, then from older to newer
            // version, and finally by file name; nulls come first. Only chain heads are in the
            // list, so only their versions are compared.
            lstDescFiles.Sort(delegate (DescFileNode a, DescFileNode b)
            {
                if (a != null && b != null)
                {
                    int iComp = 0;
                    iComp = a.Network.CompareTo(b.Network);
                    if (iComp != 0) return iComp;
                    if (a.Type != b.Type)
                    {
                        return a.Type > b.Type ? 1 : -1;
                    }
                    else if (!a.SupportVersion.Equals(b.SupportVersion))
                    {
                        // Equality was ruled out above, so IsBiggerThan decides strictly here. For
                        // example, 2.1 sorts after 2.0.
                        return a.SupportVersion.IsBiggerThan(b.SupportVersion) ? 1 : -1;
                    }
                    else
                    {
                        return a.sFileName.CompareTo(b.sFileName);
                    }
                }
                else if (a == null)
                {
                    if (b != null) return -1;
                    else return 0;
                }
                else
                {
                    return 1;
                }
            });
        }

        /// <summary>
        /// Get a description file node that matches the network/product/version
        /// </summary>
        /// <param name="sNetworkName"></param>
        /// <param name="nProtocolVer"></param>
        /// <param name="nProductType"></param>
        /// <param name="ver0"></param>
        /// <param name="ver1"></param>
        /// <param name="ver2"></param>
        /// <param name="ver3"></param>
        /// <param name="versionstring"></param>
        /// <returns></returns>
        public DescFileNode FindProductModelDescFile(string sNetworkName, int nProtocolVer, ushort nProductType,
            int ver0, int ver1, int ver2, int ver3, string versionstring)
        {
            // Returns null when no file fits. If several list entries match, the last one in list
            // order that yields a match wins, because later matches overwrite result.
            DescFileNode result = null;
            DescFileNode olderversion = null;

            if (!flagDescFilesLoaded) SearchProductsModeDescFiles();

            ModelVersion version = new ModelVersion(ver0, ver1, ver2, ver3);
            foreach (DescFileNode desc in lstDescFiles)
            {
                // Network, protocol and product type must all match exactly.
                if (desc.Network.Equals(sNetworkName) && desc.Protocol == nProtocolVer && desc.Type == nProductType)
                {
                    // A head with an include text is used only if the device's version string
                    // contains that text. Older nodes in its chain are not checked for their own
                    // include text here.
                    if (desc.VersionInclude.Length > 0 && !versionstring.Contains(desc.VersionInclude))
                        continue;

                    olderversion = desc;
                    while (olderversion != null)
                    {
                        if (version.IsBiggerThan(olderversion.SupportVersion))
                        {
                            result = olderversion;
                            break;
                        }
                        olderversion = olderversion.olderversion;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Matches only chain heads, by product ID. A head marked TitleModel is preferred over one
        /// that is not. Among several matches of the same kind, the last in list order wins, and
        /// null is returned if none match.
        /// </summary>
        public DescFileNode FindProductModelDescFile(string sProductID)
        {
            DescFileNode result = null;
            DescFileNode backup = null;

            if (!flagDescFilesLoaded) SearchProductsModeDescFiles();

            foreach (DescFileNode desc in lstDescFiles)
            {
                if (desc.ID.Equals(sProductID))
                {
                    if (desc.bTitleModel)
                    {
                        result = desc;
                    }
                    else
                    {
                        backup = desc;
                    }
                }
            }

            if (result == null) return backup;
            else return result;
        }

        /// <summary>
        /// Matches by product ID and then by version, using the same newest-to-oldest chain walk as
        /// the device lookup. The last matching head in list order wins.
        /// </summary>
        public DescFileNode FindProductModelDescFile(string sProductID, string sFullVersion)
        {
            DescFileNode result = null;

            if (!flagDescFilesLoaded) SearchProductsModeDescFiles();

            // AnalizeVersionString turns the full version text into an int array, and only the
            // first four entries are used.
            ModelVersion version = new ModelVersion(CommandPlusR.AnalizeVersionString(sFullVersion));
            foreach (DescFileNode desc in lstDescFiles)
            {
                if (desc.ID.Equals(sProductID))
                {
                    // The first version number must equal the head's first number, unless the head
                    // has none (-1). A version-less head therefore accepts any major version.
                    if (desc.SupportVersion.Version0 == version.Version0 || desc.SupportVersion.Version0 == -1 /*설명파일에 버전이 명시되지 않았을 경우*/)
                    {
                        DescFileNode olderversion = desc;
                        while (olderversion != null)
                        {
                            if (version.IsBiggerThan(olderversion.SupportVersion))
                            {
                                // Here every node in the chain checks its own include text; a node
                                // that fails is skipped, and the walk goes on to older ones.
                                if (olderversion.VersionInclude.Length <= 0 || sFullVersion.Contains(olderversion.VersionInclude))
                                {
                                    result = olderversion;
                                    break;
                                }
                            }
                            olderversion = olderversion.olderversion;
                        }
                        
                    }
                }
            }

            return result;
        }
        #endregion
    }

    
    #region Description file nodes
    #region ModelVersion
    /// <summary>
    /// A four-part version number where -1 means "not given". It compares part by part from the
    /// left.
    /// </summary>
    public class ModelVersion
    {
        private int[] _version = null;
        public ModelVersion(int ver1, int ver2, int ver3, int ver4)
        {
            _version = new int[] { ver1, ver2, ver3, ver4 };
        }
        /// <summary>
        /// Copies at most four entries, and the missing ones stay 0. For example, {3, 1} becomes
        /// 3.1.0.0.
        /// </summary>
        public ModelVersion(int[] ver)
        {
            _version = new int[4];
            for (int i = 0; i < ver.Length; i++)
            {
                if (i >= 4) break;
                _version[i] = ver[i];
            }
        }

        public int Version0 { get { return _version[0]; } }
        public bool IsBiggerThan(ModelVersion target)
        {
            return IsBiggerThan(target._version);
        }
        public bool IsBiggerThan(int[] targetversion)
        {
            bool result = true;
            for (int index = 0; index < targetversion.Length; index++)
            {
                if (index >= 4) break;
                if (_version[index] != targetversion[index])
                {
                    if (_version[index] < targetversion[index])
                    {
                        result = false;
                    }
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// All four parts must be equal. This does not override object.Equals, so it is used only
        /// where it is called directly.
        /// </summary>
        public bool Equals(ModelVersion target)
        {
            return (target._version[0] == _version[0]
                && target._version[1] == _version[1]
                && target._version[2] == _version[2]
                && target._version[3] == _version[3]
                );
        }
        public override string ToString()
        {
            string result = string.Format("V{0:D2}", _version[0]);
            if (_version[1] < 0) return result;
            else result += "." + _version[1].ToString();

            if (_version[2] < 0) return result;
            else result += "." + _version[2].ToString();

            if (_version[3] < 0) return result;
            else result += "." + _version[3].ToString();

            return result;
        }
    }
    #endregion

    #region DescFileNode
    /// <summary>
    /// Holds one description file's identity, read by ReadFile. olderversion links it to the next
    /// older file of the same model.
    /// </summary>
    public class DescFileNode
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public string sFileName;
        public string sFullPathName;

        public string Network;
        public int Protocol;
        public int Type;
        public string Name;
        public string ID;
        public ModelVersion SupportVersion;
        public string VersionInclude;
        public bool bTitleModel;
        public string DriveType;
        public List<string> FirmwareNames;

        /// <summary>
        /// Next older file of the same group, or null at the end of the chain; set only by
        /// AddProductModelDescFile.
        /// </summary>
        public DescFileNode olderversion;

        public DescFileNode()
        {
            sFileName = "";
            sFullPathName = "";
            Network = "";
            Protocol = 0;
            Type = 0;
            Name = "";
            ID = "";
            // All parts start at -1, so a file with no SupportVersion matches any device version
            // in the lookups.
            SupportVersion = new ModelVersion(-1, -1, -1, -1);
            VersionInclude = "";
            bTitleModel = false;
            DriveType = "";
            FirmwareNames = new List<string>();

            olderversion = null;
        }

        public bool ReadFile(string file)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, the loader does not fetch external DTDs or entities referenced by
            // the file.
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.Load(file);
            }
            catch (XmlException e)
            {
                #region NLog Facilities
                // Only XML parse errors are caught here. A missing file or an I/O error is not
                // caught and propagates to the caller.
                logger.Fatal("Failed to Load description file. Error Message is : {0}", e.Message);
                #endregion
                return false;
            }

            sFileName = Path.GetFileName(file);
            sFullPathName = file;

            Network = xmldoc.DocumentElement.GetAttribute("Network");
            string sProtocol = xmldoc.DocumentElement.GetAttribute("Protocol");
            // The first character of the Protocol attribute is skipped and the rest is parsed. For
            // example, "x10" gives 10, and a missing or one-character value gives 0. Non-numeric
            // text makes int.Parse throw.
            Protocol = sProtocol.Length > 1 ? int.Parse(sProtocol.Substring(1)) : 0;

            string sType = xmldoc.DocumentElement.GetAttribute("Type");
            // Type is required: a missing attribute is an empty string, which int.Parse rejects
            // with an exception rather than a false result.
            Type = int.Parse(sType);

            // Name, ProductID and DriveType under /Model/Info are required; if any is missing, the
            // method returns false and the file is skipped.
            XmlNode infoNode = xmldoc.SelectSingleNode("/Model/Info");
            if (infoNode == null)
            {
                #region NLog Facilities
                logger.Fatal("Description file error : Failed to find node: ({0})", "/Model/Info");
                #endregion
                return false;
            }

            XmlNode node = infoNode.SelectSingleNode("Name");
            if (node == null)
            {
                #region NLog Facilities
                logger.Fatal("Description file error : Failed to find node: ({0})", "/Model/Info/Name");
                #endregion
                return false;
            }
            Name = node.InnerText;

            node = infoNode.SelectSingleNode("ProductID");
            if (node == null)
            {
                #region NLog Facilities
                logger.Fatal("Description file error : Failed to find node: ({0})", "/Model/Info/ProductID");
                #endregion
                return false;
            }
            ID = node.InnerText;

            int ver1, ver2, ver3, ver4;
            node = infoNode.SelectSingleNode("SupportVersion/ver1");
            // Each missing ver node becomes -1, meaning "not given". A present node must hold a
            // number, or int.Parse throws.
            ver1 = node != null ? int.Parse(node.InnerText) : -1;

            node = infoNode.SelectSingleNode("SupportVersion/ver2");
            ver2 = node != null ? int.Parse(node.InnerText) : -1;

            node = infoNode.SelectSingleNode("SupportVersion/ver3");
            ver3 = node != null ? int.Parse(node.InnerText) : -1;

            node = infoNode.SelectSingleNode("SupportVersion/ver4");
            ver4 = node != null ? int.Parse(node.InnerText) : -1;
            SupportVersion = new ModelVersion(ver1, ver2, ver3, ver4);

            node = infoNode.SelectSingleNode("SupportVersion/include");
            // Optional text that must appear in a device's version string for this file to be
            // chosen.
            VersionInclude = node != null ? node.InnerText : "";

            node = infoNode.SelectSingleNode("TitleModel");
            // Missing TitleModel means false. bool.Parse accepts "true" or "false" in any letter
            // case and throws on anything else.
            bTitleModel = node != null ? bool.Parse(node.InnerText) : false;

            node = infoNode.SelectSingleNode("DriveType");
            if (node == null)
            {
                #region NLog Facilities
                logger.Fatal("Description file error : Failed to find node: ({0})", "/Model/Info/DriveType");
                #endregion
                return false;
            }
            DriveType = node.InnerText;

            // There may be any number of FirmwareName nodes, and each one's text is added in
            // document order.
            foreach (XmlNode nodefirmware in infoNode.SelectNodes("FirmwareName"))
            {
                FirmwareNames.Add(nodefirmware.InnerText);
            }

            return true;
        }
    }
    #endregion
    #endregion
}
