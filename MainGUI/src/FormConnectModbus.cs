using NetworkModule;

namespace MainGUI
{
    /// <summary>
    /// The serial page of FormConnectPR over Modbus: the same port, baud rate and slave range,
    /// connected through NetworkManager.ConnectModbusDevice.
    /// </summary>
    public class FormConnectModbus : FormConnectPR
    {
        public FormConnectModbus()
        {
            this.Name = "FormConnectModbus";
            this.Text = "Connect (Modbus)";
        }

        /// <summary>Modbus offers slave numbers 0 to 31, as FormIDSelect does.</summary>
        protected override byte SlaveMax { get { return 31; } }

        protected override bool ConnectDevice(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            return m_Network.ConnectModbusDevice(nPortNo, uBaudrate, iSlaveNo);
        }
    }
}
