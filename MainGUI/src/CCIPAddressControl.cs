using System.Net;
using System.Windows.Forms;

namespace MainGUI
{
    /// <summary>
    /// Box for a dotted IPv4 address ("192.168.0.2"). As in an address control, where only four
    /// numbers 0..255 can be entered, text that is not four such numbers counts as no address:
    /// IsBlank is true and IPAddress reads as 0.0.0.0.
    /// </summary>
    public class CCIPAddressControl : TextBox
    {
        public bool IsBlank
        {
            get { return ParseAddress(Text) == null; }
        }

        public IPAddress IPAddress
        {
            get { return ParseAddress(Text) ?? IPAddress.Any; }
        }

        /// <summary>Four numbers 0..255 joined by dots, or null.</summary>
        public static IPAddress ParseAddress(string text)
        {
            string[] fields = text.Trim().Split('.');
            byte[] bytes = new byte[4];
            if (fields.Length != 4)
                return null;
            for (int i = 0; i < 4; i++)
            {
                if (!byte.TryParse(fields[i], System.Globalization.NumberStyles.None, null, out bytes[i]))
                    return null;
            }
            return new IPAddress(bytes);
        }
    }
}
