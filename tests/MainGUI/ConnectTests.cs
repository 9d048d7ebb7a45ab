using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using MainGUI;
using NetworkModule;
using Xunit;

namespace Tests.MainGUI
{
    /// <summary>
    /// The connect dialogs over the stand-in boards of stubs/DeviceLibs/DeviceBoards.ini: Motion1 and
    /// Speed1 at port 1, the I/O boards at port 2 (slaves 1-4), the Ethernet boards at 127.0.0.11-16.
    /// Each test takes out again the boards it connected.
    /// </summary>
    public class ConnectTests : IDisposable
    {
        readonly NetworkManager m_Network = NetworkManager.Instance;
        readonly List<IDevice> m_before;

        public ConnectTests()
        {
            m_before = m_Network.Devices.ToList();
        }

        public void Dispose()
        {
            foreach (IDevice device in Added())
                m_Network.Disconnect(device.TargetID, true);
        }

        List<IDevice> Added() => m_Network.Devices.Except(m_before).ToList();

        string[] AddedTypes() => Added().Select(d => d.GetType().Name).OrderBy(n => n).ToArray();

        [Fact]
        public void SerialPageConnectsEachBoardOfTheSlaveRangeOnce()
        {
            Sta.Run(() =>
            {
                using (var page = new FormConnectPR())
                {
                    Assert.Equal(4, page.ConnectRange(2, 115200, 4, 1));
                    // the boards already listed are left as they are
                    Assert.Equal(0, page.ConnectRange(2, 115200, 1, 4));
                }
            });
            Assert.Equal(new[] { "IOGateAnalogIn", "IOGateAnalogOut", "IOGateCounter", "IOGateDigitalIO" }, AddedTypes());
            Assert.All(Added(), d => Assert.Equal(1, d.NetworkType));
        }

        /// <summary>The range typed into the page is connected: slave 1 of port 2 is left out.</summary>
        [Fact]
        public void SerialPageConnectsTheTypedSlaveRange()
        {
            DialogResult result = DialogResult.None;
            Sta.Run(() =>
            {
                AppOptions.Instance.Load();  // as the main window does before any dialog: Connect saves the port
                using (var page = new FormConnectPR())
                {
                    page.Shown += (s, e) =>
                    {
                        page.Controls.Find("comboBoxPort", false)[0].Text = "COM2";
                        page.Controls.Find("comboBoxBaudrate", false)[0].Text = "115200";
                        // Typed twice: the second value is the one used
                        page.Controls.Find("numericSlaveFrom", false)[0].Text = "4";
                        page.Controls.Find("numericSlaveFrom", false)[0].Text = "2";
                        page.Controls.Find("numericSlaveTo", false)[0].Text = "3";
                        ((Button)page.Controls.Find("buttonConnect", false)[0]).PerformClick();
                    };
                    result = page.ShowDialog();
                }
            });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { CommandModbus.ToTargetID(2, 2), CommandModbus.ToTargetID(2, 3) }, Added().Select(d => d.TargetID).OrderBy(t => (uint)t));
        }

        /// <summary>Modbus reaches motion drives alone: the speed drive at slave 2 has no Modbus description.</summary>
        [Fact]
        public void ModbusPageConnectsTheMotionDriveOfItsRange()
        {
            Sta.Run(() =>
            {
                using (var page = new FormConnectModbus())
                    Assert.Equal(1, page.ConnectRange(1, 115200, 1, 3));
            });
            IDevice device = Assert.Single(Added());
            Assert.IsType<Motion>(device);
            Assert.Equal(3, device.NetworkType);
        }

        /// <summary>Runs FormIPRange's scan over a range typed into it and returns what it lists.</summary>
        static string[] Scan(bool tcp, string from, string to)
        {
            string[] found = null;
            Sta.Run(() =>
            {
                var list = new ListView();
                list.Columns.Add("IP Address");
                using (var dlg = new FormIPRange(tcp) { m_listview = list })
                {
                    dlg.Shown += (s, e) =>
                    {
                        dlg.Controls.Find("ccipAddressControl1", false)[0].Text = from;
                        dlg.Controls.Find("ccipAddressControl2", false)[0].Text = to;
                        ((Button)dlg.Controls.Find("buttonScan", false)[0]).PerformClick();
                    };
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                }
                found = list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray();
            });
            return found;
        }

        [Fact]
        public void EthernetPageConnectsTheBoardsATcpScanFinds()
        {
            string[] found = Scan(true, "127.0.0.17", "127.0.0.10");
            // A board slower to answer than the scan's 100 ms counts as none: on a busy machine
            // a second pass finds it.
            if (found.Length < 6)
                found = found.Union(Scan(true, "127.0.0.17", "127.0.0.10")).OrderBy(t => t).ToArray();
            Assert.Equal(Enumerable.Range(11, 6).Select(i => "127.0.0." + i), found);

            Sta.Run(() =>
            {
                using (var page = new FormConnectPE())
                    Assert.Equal(6, page.ConnectAddresses(true, found.Select(IPAddress.Parse)));
            });
            Assert.Equal(new[] { "DeviceSPD", "IOGateAnalogIn", "IOGateAnalogOut", "IOGateCounter", "IOGateDigitalIO", "Motion" }, AddedTypes());
        }

        [Fact]
        public void UdpScanFindsTheBoardsOfItsRangeAndNoneWhereThereIsNone()
        {
            Assert.Equal(new[] { "127.0.0.13", "127.0.0.14" }, Scan(false, "127.0.0.13", "127.0.0.14"));
            Assert.Empty(Scan(true, "127.0.0.40", "127.0.0.45"));
        }

        [Fact]
        public void MalformedRangeCannotBeScanned()
        {
            Sta.Run(() =>
            {
                using (var dlg = new FormIPRange())
                {
                    Control from = dlg.Controls.Find("ccipAddressControl1", false)[0];
                    Control to = dlg.Controls.Find("ccipAddressControl2", false)[0];
                    Control scan = dlg.Controls.Find("buttonScan", false)[0];
                    from.Text = "127.0.0.1";
                    to.Text = "127.0.0.5";
                    Assert.True(scan.Enabled);
                    foreach (string malformed in new[] { "127.0.0", "127.0.0.300", "127.0.0.x", "1.2.3.4.5" })
                    {
                        to.Text = malformed;
                        Assert.False(scan.Enabled, malformed);
                    }
                }
            });
        }

        [Fact]
        public void VirtualPageConnectsAVirtualBoardAndClosesTheDialog()
        {
            DialogResult result = DialogResult.None;
            Sta.Run(() =>
            {
                using (var dlg = new FormConnectAll())
                {
                    var network = (ComboBox)dlg.Controls.Find("comboBoxNetwork", true)[0];
                    var model = (ComboBox)dlg.Controls.Find("comboBoxModel", true)[0];
                    network.SelectedIndex = 2;  // Plus-E
                    model.SelectedIndex = model.Items.IndexOf("Speed Drive");
                    ((UCConnectVirtual)dlg.Controls.Find("ucConnectVirtual", true)[0]).Connect();
                    result = dlg.DialogResult;
                }
            });
            Assert.Equal(DialogResult.OK, result);
            IDevice device = Assert.Single(Added());
            Assert.True(device.IsVirtual);
            Assert.IsType<global::NetworkModule.Axis.Speed.DeviceSPD>(device);
        }

        /// <summary>The status polling that a real board's connection starts leaves a virtual speed drive connected.</summary>
        [Fact]
        public void VirtualSpeedDriveStaysConnectedWhileRealBoardsArePolled()
        {
            Assert.True(m_Network.ConnectVirtualDevice(NetworkManager.DescriptionFiles.First(d => d.Network == "RS485" && d.Name == "Speed Drive")));
            IDevice speed = Assert.Single(Added());
            Assert.True(m_Network.ConnectRs485Device(1, 115200, 1));
            m_Network.Start_ReadStatus();
            Thread.Sleep(500);
            m_Network.Stop_ReadStatus();
            Assert.True(speed.IsConnected);
        }

        /// <summary>
        /// Closing the main window writes its boards to the connection history (options in a
        /// fresh folder); with RecoverLastSession on, the next start connects them again.
        /// </summary>
        [Fact]
        public void HistoryWrittenOnCloseIsRecoveredAtNextStart()
        {
            OptionsTests.WithOptionsFolder(() =>
            {
                var main = new MDIMainWnd();
                Assert.True(m_Network.ConnectRs485Device(2, 115200, 1));
                Assert.True(m_Network.ConnectEthernetDevice(true, IPAddress.Parse("127.0.0.14")));
                main.Show();
                main.Close();
                string[] history = AppOptions.Instance.GetOption("ConnectionHistory").String.Split('\n');
                Assert.Contains("RS485,2,115200,1", history);
                Assert.Contains("ETHERNET,127,0,0,14", history);

                foreach (IDevice device in Added())
                    m_Network.Disconnect(device.TargetID, true);
                AppOptions.Instance.GetOption("RecoverLastSession").Boolean = true;
                AppOptions.Instance.Save();
                main = new MDIMainWnd();
                main.Show();
                main.Close();
            });
            Assert.Equal(new[] { "IOGateAnalogIn", "IOGateDigitalIO" }, AddedTypes());
        }

        [Theory]
        [InlineData("COM3", 3)]
        [InlineData("/dev/ttyS12", 12)]
        [InlineData("COM", 0)]
        [InlineData("COM300", 0)]
        public void SerialPortNumberIsTheNumberEndingItsName(string name, byte portno)
        {
            Assert.Equal(portno, FormConnectPR.ParsePortNo(name));
        }
    }
}
