/*
 * Checks NetworkManager's connection rules through its shared Instance. A connect to an address or
 * slave number with no board is refused on each kind of link, and the device list does not grow. A
 * board disconnected but kept can reconnect, move to another slave number and move back. Target
 * IDs pack a port and slave number, or an IPv4 address's bytes, into one unsigned value.
 */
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
            // Instance is shared, so the count taken first is what proves the refused connects
            // added nothing.
            int count = network.Devices.Count;

            Assert.False(network.ConnectEthernetDevice(true, IPAddress.Parse("127.0.0.99")));
            Assert.False(network.ConnectEthernetDevice(false, IPAddress.Parse("127.0.0.99")));
            // RS-485 and Modbus are both tried on port 2 at 115200 with slave 9.
            Assert.False(network.ConnectRs485Device(2, 115200, 9));
            Assert.False(network.ConnectModbusDevice(2, 115200, 9));
            Assert.Equal(count, network.Devices.Count);
        }

        /// <summary>
        /// A board disconnected but kept in the list reconnects; a new slave number (FormIDSelect's
        /// job) moves it, and then back.
        /// </summary>
        [Fact]
        public void KeptBoardReconnectsAndTakesANewSlaveNo()
        {
            NetworkManager network = NetworkManager.Instance;
            // Both IDs are on port 2: slave 3, and slave 7 after the move.
            TARGET_ID id = CommandModbus.ToTargetID(2, 3), moved = CommandModbus.ToTargetID(2, 7);
            Assert.True(network.ConnectRs485Device(2, 115200, 3));
            try
            {
                // With false the board stays listed, which is what lets FindDevice and Reconnect
                // reach it.
                network.Disconnect(id, false);
                Assert.False(network.FindDevice(id).IsConnected);
                Assert.True(network.Reconnect(id));
                IDevice device = network.FindDevice(id);
                Assert.True(device.IsConnected);

                Assert.True(network.ChangeTargetID(device, moved));
                Assert.Same(device, network.FindDevice(moved));
                // After the move, slave 3 on port 2 no longer connects.
                Assert.False(network.ConnectRs485Device(2, 115200, 3));
                Assert.True(network.ChangeTargetID(device, id));
            }
            finally
            {
                // Both IDs are disconnected with true, since a failure midway can leave the board
                // under either one.
                network.Disconnect(id, true);
                network.Disconnect(moved, true);
            }
        }

        [Fact]
        public void TargetIdHoldsPortAndSlaveOrTheAddressBytes()
        {
            // Port 3 sits in the byte above slave 5, giving 0x0305.
            Assert.Equal(0x0305u, (uint)CommandModbus.ToTargetID(3, 5));
            Assert.Equal(0x0B00007Fu, (uint)CommandPlusE.ToTargetID(IPAddress.Parse("127.0.0.11")));
        }
    }
}
