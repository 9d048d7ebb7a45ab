using System;
using System.ComponentModel;
using System.Windows.Forms;
using NLog;

using NetworkModule;
using MainGUI.Properties;

namespace MainGUI
{
    /// <summary>
    /// Connects the boards of a slave range on one serial port (RS-485). FormConnectModbus reuses
    /// the page for Modbus, and FormConnectAll shows it as one of its pages.
    /// </summary>
    public partial class FormConnectPR : Form
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected NetworkManager m_Network = NetworkManager.Instance;
        private AppOptions m_option = AppOptions.Instance;

        private static readonly uint[] BAUDRATES = { 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };

        public FormConnectPR()
        {
            InitializeComponent();

            comboBoxPort.Items.AddRange(NetworkManager.GetSerialPortList());
            foreach (uint baudrate in BAUDRATES)
            {
                comboBoxBaudrate.Items.Add(baudrate.ToString());
            }
            numericSlaveFrom.Maximum = numericSlaveTo.Maximum = SlaveMax;
            numericSlaveTo.Value = SlaveMax;

            comboBoxPort.Text = m_option.GetOption("LatestSerialPort").String;
            comboBoxBaudrate.Text = m_option.GetOption("LatestSerialBaudrate").Integer.ToString();
        }

        /// <summary>Highest slave number of the network (RS-485 offers 0 to 15, as FormIDSelect does).</summary>
        protected virtual byte SlaveMax { get { return 15; } }

        protected virtual bool ConnectDevice(byte nPortNo, uint uBaudrate, byte iSlaveNo)
        {
            return m_Network.ConnectRs485Device(nPortNo, uBaudrate, iSlaveNo);
        }

        /// <summary>
        /// The port number is the number that ends the port name, so "COM3" and "/dev/ttyS3" both
        /// give 3. A name that ends in no number, or in one above 255, gives 0: no port.
        /// </summary>
        public static byte ParsePortNo(string portname)
        {
            int start = portname.Length;
            while (start > 0 && char.IsDigit(portname[start - 1])) start--;
            byte portno;
            return byte.TryParse(portname.Substring(start), out portno) ? portno : (byte)0;
        }

        /// <summary>
        /// Connects each slave from iSlaveFrom to iSlaveTo (either order) and returns how many
        /// boards were added. A slave already in the board list is left as it is.
        /// </summary>
        public int ConnectRange(byte nPortNo, uint uBaudrate, byte iSlaveFrom, byte iSlaveTo)
        {
            int count = 0;
            for (int slave = Math.Min(iSlaveFrom, iSlaveTo); slave <= Math.Max(iSlaveFrom, iSlaveTo); slave++)
            {
                if (m_Network.FindDevice(CommandModbus.ToTargetID(nPortNo, (byte)slave)) != null)
                {
                    logger.Info("{0} : Port {1} Slave No {2}", Resources.StringText_Connect_Duplicated, nPortNo, slave);
                    continue;
                }
                if (ConnectDevice(nPortNo, uBaudrate, (byte)slave))
                    count++;
            }
            return count;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            byte portno = ParsePortNo(comboBoxPort.Text.Trim());
            uint baudrate;
            if (portno == 0 || !uint.TryParse(comboBoxBaudrate.Text, out baudrate))
            {
                MessageBox.Show(Resources.StringMessage_ConnectFail, Resources.StringMessageTitle_Connect, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            m_option.GetOption("LatestSerialPort").String = comboBoxPort.Text.Trim();
            m_option.GetOption("LatestSerialBaudrate").Integer = (int)baudrate;
            m_option.Save();

            int count = 0;
            byte from = (byte)numericSlaveFrom.Value, to = (byte)numericSlaveTo.Value;
            new FormProgress().StartDialog(delegate (object s, DoWorkEventArgs we) { count = ConnectRange(portno, baudrate, from, to); });
            labelResult.Text = string.Format("{0} board(s) connected", count);
            if (count > 0)
            {
                m_Network.Start_ReadStatus();
                // Embedded in FormConnectAll, the dialog to close is the outer one.
                ((Form)TopLevelControl).DialogResult = DialogResult.OK;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            ((Form)TopLevelControl).DialogResult = DialogResult.Cancel;
        }
    }
}
