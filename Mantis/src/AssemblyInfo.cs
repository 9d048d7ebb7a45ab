using System.Reflection;

// The program's version: its first three parts are those of the newest data version
// (Globals.VERSION_3_0_30), which the program reads and writes.
[assembly: AssemblyVersion("3.0.30.0")]
