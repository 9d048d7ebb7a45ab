using System.Net;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Box for a dotted IPv4 address ("192.168.0.2"). IsBlank is true while the text is empty;
    /// IPAddress reads the text, and text that is no IPv4 address reads as 0.0.0.0.
    /// </summary>
    public class CCIPAddressControl : TextBox
    {
        public bool IsBlank
        {
            get { return Text.Trim().Length == 0; }
        }

        public IPAddress IPAddress
        {
            get
            {
                IPAddress address;
                if (IPAddress.TryParse(Text.Trim(), out address) && address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    return address;
                return IPAddress.Any;
            }
        }
    }
}
