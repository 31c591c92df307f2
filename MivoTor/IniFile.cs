using System;
using System.IO;

namespace Ini
{
    /// <summary>
    /// Reads values from an ini file: "[Section]" lines and "Key = Value" lines below them.
    /// </summary>
    public class IniFile
    {
        private readonly string m_strPath;

        public IniFile(string strPath)
        {
            m_strPath = strPath;
        }

        /// <summary>
        /// Section and key are found in any letter case; one pair of quotes around the value is
        /// dropped. A missing file, section or key gives "".
        /// </summary>
        public string IniReadValue(string strSection, string strKey)
        {
            if (!File.Exists(m_strPath))
            {
                return "";
            }
            bool blnInSection = false;
            foreach (string strRawLine in File.ReadAllLines(m_strPath))
            {
                string strLine = strRawLine.Trim();
                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    blnInSection = strLine.Substring(1, strLine.Length - 2).Trim().Equals(strSection, StringComparison.OrdinalIgnoreCase);
                }
                else if (blnInSection && strLine.Contains("="))
                {
                    int iPos = strLine.IndexOf('=');
                    if (strLine.Substring(0, iPos).Trim().Equals(strKey, StringComparison.OrdinalIgnoreCase))
                    {
                        string strValue = strLine.Substring(iPos + 1).Trim();
                        return strValue.Length >= 2 && strValue.StartsWith("\"") && strValue.EndsWith("\"") ? strValue.Substring(1, strValue.Length - 2) : strValue;
                    }
                }
            }
            return "";
        }
    }
}
