using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

public class IniReader : MonoBehaviour
{
    /// <summary>
    /// Settings file beside Application.dataPath. The path is built once, when the class is first
    /// used.
    /// </summary>
    static string path = Application.dataPath + "/PlayData.ini";

    /// <summary>
    /// These calls import the Windows kernel32 profile API, so reading and writing only work on
    /// Windows.
    /// </summary>
    [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
    private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

    [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

    /// <summary>
    /// Value 적기
    /// ex) IniWrite("Apple", "Tasty", "100") 
    /// Ini 섹션 : Apple
    /// Ini 값 : Tasty
    /// Ini 적는 값 : 100
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    /// <param name="Value"></param>
    public static void IniWriteValue(string Section, string Key, string Value)
    {
        WritePrivateProfileString(Section, Key, Value, path);
    }

    /// <summary>
    /// Value 읽기
    /// ex) IniRead("Apple", "Tasty") 
    /// Ini 섹션 : Apple
    /// Ini 값 : Tasty
    /// </summary>
    /// <param name="Section"></param>
    /// <param name="Key"></param>
    public static string IniReadValue(string Section, string Key)
    {
        // Buffer of 255 characters including the terminating null, so longer values come back cut
        // to 254. A missing key or file returns the empty default.
        StringBuilder temp = new StringBuilder(255);
        GetPrivateProfileString(Section, Key, "", temp, 255, path);
        return temp.ToString();
    }

}
