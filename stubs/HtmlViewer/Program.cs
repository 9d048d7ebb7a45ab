// Stand-in for Html_Viewer.exe, the outside manual viewer that MainGUI starts with the page of its
// manual (Process.Start("Html_Viewer.exe", "Manual_PE/english/index.html")); the viewer itself
// can't be had here. This one opens the given page and shows its text (the HTML as it stands).
using System;
using System.IO;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string path = args.Length > 0 ? args[0] : "";
        Application.Run(new Form
        {
            Text = path,
            Width = 800,
            Height = 600,
            Controls = { new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = File.ReadAllText(path) } }
        });
    }
}
