using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using static IniProfile;   // managed profile functions (stubs/IniProfile.cs) in place of kernel32's

/// <summary>
/// Ini file read and write class.
/// </summary>
public class IniFile
{
    /// <summary>
    /// Stays empty when the parameterless constructor is used.
    /// </summary>
    private string _filepath = "";

    public IniFile()
    {
    }

    /// <summary>
    /// File Name
    /// </summary>
    /// <param name="filepathname"></param>
    public IniFile(string filepathname)
    {
        _filepath = filepathname;
    }

    /// <summary>
    /// Directory & Filename
    /// </summary>
    /// <param name="path"></param>
    /// <param name="filename"></param>
    public IniFile(string path, string filename)
    {
        if (path.Length <= 0)
        {
            // An empty path falls back to the folder of the executing assembly.
            path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        _filepath = Path.Combine(path, filename);
    }

    /// <summary>
    /// 지정한 Section이 존재하는지 확인한다.
    /// </summary>
    public bool FindSection(string section)
    {
        StringBuilder temp = new StringBuilder(255);
        // The call returns the number of characters copied, so a section that exists but has no
        // entries also reports false.
        int i = GetPrivateProfileSection(section, temp, 255, _filepath);
        if (i > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 해당 문자열이 숫자로 변환가능하면 숫자로 읽기
    /// </summary>
    public int GetValue(string section, string key)
    {
        StringBuilder temp = new StringBuilder(255);
        // A missing key gives the "" default and a count of 0, so the result is 0. Text that does
        // not parse also gives 0, because TryParse sets ret to 0 on failure.
        int i = GetPrivateProfileString(section, key, "", temp, 255, _filepath);

        int ret = 0;
        if (i > 0)
        {
            int.TryParse(temp.ToString(), out ret);
        }

        return ret;
    }

    /// <summary>
    /// 문자열 읽기
    /// </summary>
    public string GetString(string section, string key)
    {
        StringBuilder temp = new StringBuilder(255);
        // A missing key returns an empty string; values are cut to fit the 255-character buffer.
        int i = GetPrivateProfileString(section, key, "", temp, 255, _filepath);
        return temp.ToString();
    }

    /// <summary>
    /// 정수형으로 쓰기
    /// </summary>
    public void SetValue(string section, string key, int value)
    {
        // Stored as decimal text, which GetValue parses back.
        WritePrivateProfileString(section, key, value.ToString(), _filepath);
    }

    /// <summary>
    /// 문자열 쓰기
    /// </summary>
    public void SetString(string section, string key, string value)
    {
        WritePrivateProfileString(section, key, value, _filepath);
    }
}
