/*
 * Builds the about dialog entirely in code, with no designer file. A label shows the localized
 * main window title above Globals.ThreeDigitVersion, and a single localized button closes the
 * fixed-size dialog, which opens centred on its parent.
 */
namespace Mantis
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	/// <summary>
	/// The about box: the program's title and version, and a button that closes it.
	/// </summary>
	public class VersionForm : System.Windows.Forms.Form
	{
		public VersionForm()
		{
			ResourceManager rm = new ResourceManager("Mantis.resources.mantislang", typeof(VersionForm).Assembly);
			Globalize objGlobal = new Globalize(rm);

			Label lblVersion = new Label();
			lblVersion.Location = new Point(16, 16);
			lblVersion.Size = new Size(288, 40);
			lblVersion.Text = String.Format("{0}\n{1}", objGlobal.GetString("main_win_title"), Globals.ThreeDigitVersion);

			Button btnClose = new Button();
			btnClose.Location = new Point(224, 64);
			btnClose.Text = objGlobal.GetString("version_btn_close");
			// Setting DialogResult makes a click close the form when it is shown with ShowDialog,
			// and AcceptButton makes Enter do the same.
			btnClose.DialogResult = DialogResult.OK;

			// The menu caption marks its keyboard accelerator with an ampersand, so the ampersand
			// is removed before the caption is used as the window title.
			Text = objGlobal.GetString("menu_version_about").Replace("&", "");
			ClientSize = new Size(320, 100);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = btnClose;
			Controls.Add(lblVersion);
			Controls.Add(btnClose);
		}
	}
}
