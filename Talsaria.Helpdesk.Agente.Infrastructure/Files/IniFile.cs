/*
 * Reads and writes INI values through the kernel32 private-profile functions. ReadValue passes an
 * empty default, so a missing key and an empty value both return an empty string. Longer values
 * are cut to fit the 255-character buffer. The results of the native calls are not checked.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Files
{
    [ExcludeFromCodeCoverage]
    [SupportedOSPlatform("Windows")]
    public class IniFile : IIniFile
    {
        #region Windows API imports
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        #endregion

        public string ReadValue(string filename, string section, string key)
        {
            StringBuilder sb = new(255);
            GetPrivateProfileString(section, key, "", sb, 255, filename);
            return sb.ToString();
        }

        public void WriteValue(string fileName, string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, fileName);
        }
    }
}
