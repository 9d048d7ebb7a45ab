/*
 * Stand-in for explorer.exe, the Windows file manager: a host program that Mantis's HTML and XML
 * standings exports start on their export folder when the user chooses to view the files now
 * (Process.Start("explorer.exe", folder)); it does not exist here. This one lists the names of the
 * folder's files in a window.
 */
namespace Explorer
{
	using System.IO;
	using System.Windows.Forms;

	static class Program
	{
		[System.STAThread]
		static void Main(string[] args)
		{
			ListBox files = new ListBox { Dock = DockStyle.Fill };
			foreach (string file in Directory.GetFiles(args[0]))
				files.Items.Add(Path.GetFileName(file));
			Form window = new Form { Text = args[0], Width = 600, Height = 400 };
			window.Controls.Add(files);
			Application.Run(window);
		}
	}
}
