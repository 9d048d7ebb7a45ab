/*
 * Stand-in for AxSHDocVw.AxWebBrowser and the SHDocVw command enums: the ActiveX wrapper of the
 * Windows web browser control, a COM control that can't be had here. It shows the text of the
 * document it is sent to (markup left out of HTML files) and prints that text.
 */
namespace SHDocVw
{
	public enum OLECMDID { OLECMDID_PRINT = 6 }
	public enum OLECMDEXECOPT { OLECMDEXECOPT_DODEFAULT = 0 }
}

namespace AxSHDocVw
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Net;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using SHDocVw;

	public class AxWebBrowser : TextBox, ISupportInitialize
	{
		private int printed;

		public AxWebBrowser()
		{
			Multiline = true;
			ReadOnly = true;
			ScrollBars = ScrollBars.Both;
		}

		public ContainerControl ContainingControl { get; set; }

		public AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string text = File.ReadAllText(URL);
			if (Regex.IsMatch(URL, @"\.html?$", RegexOptions.IgnoreCase))
			{
				text = Regex.Replace(text, @"<(script|style)\b.*?</\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
				text = Regex.Replace(text, @"<(br|/p|/tr|/div|/h\d|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
				text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
			}
			Text = text;
		}

		public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
			if (cmdID != OLECMDID.OLECMDID_PRINT)
				return;
			PrintDocument doc = new PrintDocument();
			printed = 0;
			doc.PrintPage += new PrintPageEventHandler(PrintPage);
			doc.Print();
		}

		private void PrintPage(object sender, PrintPageEventArgs e)
		{
			string[] lines = Lines;
			float y = e.MarginBounds.Top;
			while (printed < lines.Length && y + Font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(lines[printed++], Font, Brushes.Black, e.MarginBounds.Left, y);
				y += Font.GetHeight(e.Graphics);
			}
			e.HasMorePages = printed < lines.Length;
		}
	}
}
