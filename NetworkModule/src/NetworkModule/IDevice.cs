using System;
using PELRELIX;

namespace NetworkModule
{
    /// <summary>
    /// The device-level view holds its raw commands in Command, and it repeats the identity and
    /// last-error members of ICommand.
    /// </summary>
    public interface IDevice
    {
        bool SetDeviceDescription(DescFileNode desc);
        bool LoadDeviceDescription();

        int NetworkType { get; }    // 0 -> CAN, 1 -> EtherCAT
        DEVICETYPE DeviceType { get; }
        DescFileNode DeviceDesc { get; }
        /// <summary>
        /// Same as Motor Type
        /// </summary>
        ushort ProductType { get; }

        string ProductName { get; }
        string ProductID { get; }

        int DeviceID { get; }
        TARGET_ID TargetID { get; }
        string TargetIDString { get; }
        string TargetIDFullString { get; }
        string TargetIDShortString { get; }

        /// <summary>
        /// Setvar of SDK is upto 3 ie) "1.0.7"
        /// </summary>
        string VersionNumber { get; }

        /// <summary>
        /// Firmware Version is upto 3 ie) ver "1.0.7"
        /// </summary>
        string VersionString { get; }

        bool ReadAdditionalInformation();

        /// <summary>
        /// This gives direct access to every Cmd call on the same device.
        /// </summary>
        ICommand Command { get; }

        string LastErrorFunction { get; }
        int LastErrorCode { get; }        
        bool IsConnected { get; }
        bool IsVirtual { get; }
        bool IsBootloader { get; }



        /// <summary>
        /// Client are allowed to view(or not) identified by VIEW_FLAG
        /// </summary>
        bool IsViewAllowed(VIEWTYPE view);
        /// <summary>
        /// Reflect Object Allowed - DeviceType is EZ Servo && Protocol Higher than 6
        /// </summary>
        bool IsSupport_SetIDValue { get; }
        bool IsSupport_AutoTuning { get; }
        
        void Disconnect();
        /// <summary>
        /// Handlers stay referenced by the device until they are removed with -=.
        /// </summary>
        event EventHandler<DeviceEventArgs> DeviceDisconnected;


        void InitStatus();
        bool ReadStatus(int option);
        bool IsBusy { get; }
    }
}
