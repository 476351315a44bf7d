/*
 * Reads and writes string values in an INI file through the Windows profile functions in kernel32,
 * addressed by section, key and file path; both methods are static and share no state.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Galvodor.AppCode
{
    class INIFile
    {
#region Attribute: DllImport('')
        [DllImport("kernel32.dll")]
        private static extern int WritePrivateProfileString (string ApplicationName, string KeyName, string StrValue, string FileName);
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString (string ApplicationName, string KeyName, string DefaultValue, System.Text.StringBuilder ReturnString, int nSize, string FileName);
#endregion
#region Function
        /// <summary>
        /// 寫入INI的檔(字串型態)
        /// </summary>
        /// <param name="SectionName">區段</param>
        /// <param name="KeyName">Key名稱</param>
        /// <param name="KeyValue">字串型態的值</param>
        /// <param name="FileName">檔案路徑</param>
        public static void WriteValue(string SectionName,string KeyName,string KeyValue, string FileName)
        {
            WritePrivateProfileString(SectionName, KeyName, KeyValue, FileName);
        }

        /// <summary>
        /// 讀取INI的檔
        /// </summary>
        /// <param name="SectionName">區段</param>
        /// <param name="KeyName">Key名稱</param>
        /// <param name="FileName">檔案路徑</param>
        public static string ReadValue(string SectionName, string KeyName, string FileName)
        {
            System.Text.StringBuilder temp=new System.Text.StringBuilder(255);
            // A missing section or key yields the empty default, so callers get an empty string
            // rather than null; the 255 size caps the value, and longer values come back
            // truncated.
            GetPrivateProfileString(SectionName,KeyName,"",temp,255, FileName);
            // Trim drops leading and trailing whitespace from the value.
            return temp.ToString().Trim();
        }
#endregion
    }
}
