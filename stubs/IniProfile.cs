/*
 * STAND-IN for the Windows kernel32 profile-string functions (GetPrivateProfileString,
 * GetPrivateProfileSection, WritePrivateProfileString) that IniFile called through DllImport and
 * that do not exist on Linux. Same reading and writing of INI sections and keys, in managed code:
 * names of sections and keys match without regard to case, values are trimmed, a missing key gives
 * the default, writing creates the file, section and key as needed, a null value deletes the key
 * and a null key the whole section. Compiled into NetworkModule (see NetworkModule.csproj).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class IniProfile
{
    private static readonly object s_lock = new object();

    private static List<string> ReadLines(string filePath)
    {
        return File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
    }

    private static string SectionName(string line)
    {
        string t = line.Trim();
        return (t.StartsWith("[") && t.EndsWith("]")) ? t.Substring(1, t.Length - 2).Trim() : null;
    }

    /// <summary>Line range (header excluded) of a section, or -1 when it is missing.</summary>
    private static int FindSection(List<string> lines, string section, out int end)
    {
        end = -1;
        for (int i = 0; i < lines.Count; i++)
        {
            string name = SectionName(lines[i]);
            if (name != null && string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
            {
                end = i + 1;
                while (end < lines.Count && SectionName(lines[end]) == null) end++;
                return i;
            }
        }
        return -1;
    }

    private static bool SplitEntry(string line, out string key, out string value)
    {
        key = value = null;
        string t = line.Trim();
        int eq = t.IndexOf('=');
        if (eq <= 0 || t.StartsWith(";")) return false;
        key = t.Substring(0, eq).Trim();
        value = t.Substring(eq + 1).Trim();
        if (value.Length >= 2 && ((value[0] == '"' && value[value.Length - 1] == '"') || (value[0] == '\'' && value[value.Length - 1] == '\'')))
            value = value.Substring(1, value.Length - 2);
        return true;
    }

    private static int Copy(StringBuilder retVal, string text, int size)
    {
        if (text.Length > size - 1) text = text.Substring(0, Math.Max(0, size - 1));
        retVal.Clear();
        retVal.Append(text);
        return text.Length;
    }

    public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
    {
        lock (s_lock)
        {
            List<string> lines = ReadLines(filePath);
            int end;
            int start = FindSection(lines, section, out end);
            for (int i = start + 1; start >= 0 && i < end; i++)
            {
                string k, v;
                if (SplitEntry(lines[i], out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                    return Copy(retVal, v, size);
            }
            return Copy(retVal, def ?? "", size);
        }
    }

    /// <summary>The section's "key=value" entries, each ended by '\0'; 0 when missing or empty.</summary>
    public static int GetPrivateProfileSection(string section, StringBuilder retVal, int size, string filePath)
    {
        lock (s_lock)
        {
            List<string> lines = ReadLines(filePath);
            int end;
            int start = FindSection(lines, section, out end);
            StringBuilder all = new StringBuilder();
            for (int i = start + 1; start >= 0 && i < end; i++)
            {
                string k, v;
                if (SplitEntry(lines[i], out k, out v))
                    all.Append(k).Append('=').Append(v).Append('\0');
            }
            return Copy(retVal, all.ToString(), size);
        }
    }

    public static long WritePrivateProfileString(string section, string key, string val, string filePath)
    {
        lock (s_lock)
        {
            try
            {
                List<string> lines = ReadLines(filePath);
                int end;
                int start = FindSection(lines, section, out end);
                if (key == null)
                {
                    if (start >= 0) lines.RemoveRange(start, end - start);
                }
                else
                {
                    if (start < 0)
                    {
                        if (val == null) return 1;
                        lines.Add("[" + section + "]");
                        start = lines.Count - 1;
                        end = lines.Count;
                    }
                    int found = -1;
                    for (int i = start + 1; i < end && found < 0; i++)
                    {
                        string k, v;
                        if (SplitEntry(lines[i], out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                            found = i;
                    }
                    if (val == null) { if (found >= 0) lines.RemoveAt(found); }
                    else if (found >= 0) lines[found] = key + "=" + val;
                    else
                    {
                        // after the section's last entry, before any blank lines that end it
                        int at = end;
                        while (at > start + 1 && lines[at - 1].Trim().Length == 0) at--;
                        lines.Insert(at, key + "=" + val);
                    }
                }
                File.WriteAllLines(filePath, lines.ToArray());
                return 1;
            }
            catch (IOException) { return 0; }
            catch (UnauthorizedAccessException) { return 0; }
        }
    }
}
