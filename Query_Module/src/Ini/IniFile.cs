/*
 * Reads and writes string values in an ini-format file through the Windows profile functions in
 * kernel32. The file path is fixed at construction, and every read or write goes straight to that
 * file with nothing cached.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Ini
{
    public class IniFile
    {
        public string path;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /**
         * INIPath is Any Arbitrary Path, not an actual ini File. Could Be Anything: *.txt, *.doc, *.etc
         */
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
            // The buffer holds 255 characters including the terminating null, so any value longer
            // than 254 characters is cut short. A missing section or key returns the empty
            // default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }
}
