using System.Linq;
using System.Net;
using NetworkModule;
using Xunit;

namespace Tests.NetworkModule
{
    /// <summary>
    /// The rules the connections rest on, over the stand-in boards of stubs/DeviceLibs/DeviceBoards.ini.
    /// </summary>
    public class ConnectTests
    {
        [Fact]
        public void AddressWithNoBoardIsRefusedOnEveryNetwork()
        {
            NetworkManager network = NetworkManager.Instance;
            int count = network.Devices.Count;

            Assert.False(network.ConnectEthernetDevice(true, IPAddress.Parse("127.0.0.99")));
            Assert.False(network.ConnectEthernetDevice(false, IPAddress.Parse("127.0.0.99")));
            Assert.False(network.ConnectRs485Device(2, 115200, 9));
            Assert.False(network.ConnectModbusDevice(2, 115200, 9));
            Assert.Equal(count, network.Devices.Count);
        }

        [Fact]
        public void TargetIdHoldsPortAndSlaveOrTheAddressBytes()
        {
            Assert.Equal(0x0305u, (uint)CommandModbus.ToTargetID(3, 5));
            Assert.Equal(0x0B00007Fu, (uint)CommandPlusE.ToTargetID(IPAddress.Parse("127.0.0.11")));
        }
    }
}
