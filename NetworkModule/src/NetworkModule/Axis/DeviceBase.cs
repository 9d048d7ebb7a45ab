/*
 * Implements the IDevice members that forward to an ICommand. Identity, version, error and mode
 * properties all read the command, while the product name and ID come from the description node
 * that SetDeviceDescription stores. Link health is kept in m_nTimeoutCount. CountStatusRead moves
 * it after every status read, IsConnected compares it with 20, and Disconnect pushes it past the
 * limit. Subclasses override ReadStatus and the view and support flags, and they report each of
 * their own reads through CountStatusRead.
 */
using System;

namespace NetworkModule.Axis
{
    /// <summary>
    /// The IDevice part that every axis device shares: identity and errors come from the command,
    /// the description node is kept, and link health is the same timeout counter Motion and IOGate
    /// use (ReadStatus lowers it on success and raises it by 10 on failure; above 20 the device
    /// counts as disconnected and DeviceDisconnected is raised once).
    /// </summary>
    public class DeviceBase : IDevice
    {
        protected static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected readonly ICommand _command;
        protected DescFileNode m_descfile;
        /// <summary>
        /// 0 means healthy. The counter starts there, so a new device counts as connected before
        /// any read.
        /// </summary>
        protected uint m_nTimeoutCount = 0;

        public DeviceBase(ICommand target)
        {
            _command = target;
        }

        public virtual bool SetDeviceDescription(DescFileNode desc)
        {
            m_descfile = desc;
            return true;
        }

        public virtual bool LoadDeviceDescription() { return m_descfile != null; }

        /// <summary>
        /// A null command gives network type 0. The other properties here dereference _command and
        /// need it to be set.
        /// </summary>
        public int NetworkType { get { return _command == null ? 0 : _command.NetworkType; } }
        public virtual DEVICETYPE DeviceType { get { return DEVICETYPE.DEVTYPE_NONE; } }
        public DescFileNode DeviceDesc { get { return m_descfile; } }
        public ushort ProductType { get { return _command.Type; } }
        public string ProductName { get { return m_descfile?.Name ?? ""; } }
        public string ProductID { get { return m_descfile?.ID ?? ""; } }
        public int DeviceID { get { return _command.DeviceID; } }
        public TARGET_ID TargetID { get { return _command.TargetID; } }
        public string TargetIDString { get { return _command.TargetIDString; } }
        public string TargetIDFullString { get { return _command.TargetIDFullString; } }
        public string TargetIDShortString { get { return _command.TargetIDShortString; } }
        /// <summary>
        /// Joins the version parts with dots, so parts 1, 2 and 3 give "1.2.3".
        /// </summary>
        public string VersionNumber { get { return string.Join(".", _command.VersionNo); } }
        public string VersionString { get { return _command.Version; } }
        public ICommand Command { get { return _command; } }
        public string LastErrorFunction { get { return _command.LastErrorFunction; } }
        public int LastErrorCode { get { return _command.LastErrorCode; } }
        /// <summary>
        /// Worked example: two failures from 0 give 20, which still counts as connected. A third
        /// gives 30, which is disconnected. Ten successes then bring it back to 20 and connected.
        /// </summary>
        public bool IsConnected { get { return m_nTimeoutCount <= 20u; } }
        public bool IsVirtual { get { return _command.IsVirtual; } }
        public bool IsBootloader { get { return _command.IsBootloader; } }
        public virtual bool IsViewAllowed(VIEWTYPE view) { return false; }
        public virtual bool IsSupport_SetIDValue { get { return false; } }
        public virtual bool IsSupport_AutoTuning { get { return false; } }
        public virtual bool IsBusy { get { return false; } }

        public event EventHandler<DeviceEventArgs> DeviceDisconnected;

        public virtual void Disconnect()
        {
            if (IsConnected && !_command.IsVirtual)
                logger.Info("Disconnected {0} ({1})", ProductName, _command.TargetIDString);
            // Setting 30 directly makes IsConnected false at once without raising
            // DeviceDisconnected. A virtual device is marked this way too, but its command is left
            // connected.
            m_nTimeoutCount = 30u;
            if (!_command.IsVirtual)
                _command.Disconnect();
        }

        public virtual void InitStatus() { }

        /// <summary>
        /// Counts one status read: ok lowers the timeout counter, a failure raises it by 10.
        /// </summary>
        protected void CountStatusRead(bool ok)
        {
            // The state is taken before the change, so the event fires only on the failure that
            // crosses the limit and not on every later one.
            bool wasConnected = IsConnected;
            if (ok)
            {
                // The zero check keeps the unsigned counter from wrapping below zero.
                if (m_nTimeoutCount > 0) m_nTimeoutCount--;
            }
            else
            {
                m_nTimeoutCount += 10;
                if (wasConnected && !IsConnected)
                    DeviceDisconnected?.Invoke(this, new DeviceEventArgs { Device = this });
            }
        }

        public virtual bool ReadStatus(int option)
        {
            // The base status read only checks that the slave answers.
            bool ok = _command.CmdIsSlaveExist();
            CountStatusRead(ok);
            return ok;
        }

        public virtual bool ReadAdditionalInformation() { return true; }
    }
}
