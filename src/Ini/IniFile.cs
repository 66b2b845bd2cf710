/*
 * Wraps the kernel32 private-profile functions for one INI file, whose path field is passed to
 * every call. Reads fill a 255-character buffer and fall back to a supplied default when the key
 * is missing. ReadInt and ReadHex also fall back when the stored text does not parse. Writes store
 * decimal text for WriteInt and uppercase hex without a prefix for WriteHex, which the matching
 * readers parse back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Ini
{
    public class IniFile
    {
        /// <summary>
        /// Read on every call, so assigning it sends later reads and writes to another file.
        /// </summary>
        public string path;

	    [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
	    [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

	    public IniFile(string INIPath)
	    {
		    path = INIPath;
	    }

	    public void IniWriteValue(string Section, string Key, string Value)
	    {
		    WritePrivateProfileString(Section, Key, Value, this.path);
	    }

	    public string IniReadValue(string Section, string Key)
	    {
		    System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
		    // With an empty default, a missing key and a key set to empty both return "".
		    GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
		    return temp.ToString();
	    }

	    public string ReadString(string Section, string Key, string Default)
	    {
		    System.Text.StringBuilder Value = new System.Text.StringBuilder(255);
		    // The 255 capacity is also passed as the native size limit, so longer values come back
		    // truncated.
		    GetPrivateProfileString(Section, Key, Default, Value, 255, this.path);
		    return Value.ToString();
	    }

	    public void WriteString(string Section, string Key, string Value)
	    {
		    WritePrivateProfileString(Section, Key, Value, this.path);
	    }

	    public int ReadInt(string Section, string Key, int Default)
	    {
		    System.Text.StringBuilder Value = new System.Text.StringBuilder(255);
		    // The default goes in as text, so a missing key parses back to it; e.g. Default 5 with
		    // no key returns 5.
		    GetPrivateProfileString(Section, Key, Default.ToString(), Value, 255, this.path);
		    try
		    {
			    return int.Parse(Value.ToString());
		    }
		    catch (Exception)
		    {
			    return Default;
		    }
	    }

	    public void WriteInt(string Section,string Key,int Value)
	    {
		    WritePrivateProfileString(Section, Key, Value.ToString(), this.path);
	    }

	    public int ReadHex(string Section, string Key, int Default)
	    {
		    System.Text.StringBuilder Value = new System.Text.StringBuilder(255);
		    // Default goes in as hex, e.g. 255 as "FF", which the HexNumber parse turns back into
		    // 255. A stored "0x" prefix fails to parse and yields Default.
		    GetPrivateProfileString(Section, Key, Default.ToString("X"), Value, 255, this.path);
		    try
		    {
			    return int.Parse(Value.ToString(),System.Globalization.NumberStyles.HexNumber);
		    }
		    catch (Exception)
		    {
			    return Default;
		    }
	    }

	    public void WriteHex(string Section, string Key, int Value)
	    {
		    WritePrivateProfileString(Section, Key, Value.ToString("X"), this.path);
	    }
    }
}
