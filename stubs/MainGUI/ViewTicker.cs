// Stand-in for Pelrelix.Shared.Controls.ViewTicker / TickerMessageType (a shared control library of
// the product's maker that is not in this repo). Written from its callers in FormMotion and
// FormMultiMotion: attached to a form, it shows one message line across the top of that form
// until Hide is called.
using System.Drawing;
using System.Windows.Forms;

namespace Pelrelix.Shared.Controls
{
    public enum TickerMessageType
    {
        Warning,
    }

    public class ViewTicker
    {
        private readonly Label _line = new Label
        {
            Dock = DockStyle.Top,
            Height = 22,
            TextAlign = ContentAlignment.MiddleLeft,
            Visible = false,
        };

        public void Attach(Control owner)
        {
            owner.Controls.Add(_line);
            _line.BringToFront();
        }

        public void Show(string message, TickerMessageType type)
        {
            _line.Text = message;
            _line.BackColor = type == TickerMessageType.Warning ? Color.Gold : SystemColors.Info;
            _line.Visible = true;
        }

        public void Hide()
        {
            _line.Visible = false;
        }
    }
}
