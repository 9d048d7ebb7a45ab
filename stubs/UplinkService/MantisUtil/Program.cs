/*
 * Stand-in for mantis_util.exe, the outside unpacking utility that Mantis's document download starts from
 * its installation folder (UplinkForm.DocumentDownload passes "<downloaded package>" "<destination folder>");
 * it can't be had here. It unpacks the package (a zip, as the uplink service stand-in hands it out) into the
 * destination folder, replacing files of the same name.
 */
namespace MantisUtil
{
	using System.IO;
	using System.IO.Compression;

	static class Program
	{
		static void Main(string[] args)
		{
			using (ZipArchive zip = ZipFile.OpenRead(args[0]))
				foreach (ZipArchiveEntry entry in zip.Entries)
					entry.ExtractToFile(Path.Combine(args[1], entry.Name), true);
		}
	}
}
