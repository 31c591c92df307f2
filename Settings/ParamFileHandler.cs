/*
 * Parses text made of "key = value" lines into a sorted list keyed by the trimmed, lower-cased
 * key, and turns value text into decimal or int, with zero as the fallback.
 */
using System;
using System.Collections.Generic;

namespace Settings
{
    /// <summary>
    /// reads key/value pairs ("key = value") from the content of a parameter file
    /// </summary>
    public class ParamFileHandler
    {
        /// <summary>
        /// strContent must not be null. Lines are split on CRLF or LF and empty lines are dropped;
        /// each line is split at its first '=' only, so ` Path = "a=b" ` gives key "path" and value
        /// a=b after trimming and removing every double quote.
        /// </summary>
        public SortedList<string, string> getKeyValuePairs(string strContent)
        {
            string[] strTokens;

            SortedList<string, string> retVal = new SortedList<string, string>();

            //splits incoming data into lines
            string[] strLines = strContent.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            if (strLines != null && strLines.Length > 0)
            {
                for (int i = 0; i < strLines.Length; i++)
                {
                    string s = strLines[i];
                    strTokens = s.Split(new char[] { '=' }, 2);
                    // Lines without '=' are skipped.
                    if (strTokens != null && strTokens.Length == 2)
                    {
                        // Of two keys that differ only in case or surrounding spaces, the first
                        // one is kept.
                        if (!retVal.ContainsKey(strTokens[0].Trim().ToLower()))
                        {
                            retVal.Add(strTokens[0].Trim().ToLower(), strTokens[1].Trim().Replace("\"", ""));
                        }
                    }
                }
            }


            return retVal;
        }

        public decimal getDecimalValue(string strValue)
        {
            decimal value = 0;
            // Text that does not parse under the current culture returns 0, the same result as a
            // stored 0.
            if (decimal.TryParse(strValue, out value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        public int getIntValue(string strValue)
        {
            int value = 0;
            // "12.5" or a value outside the int range also yields 0.
            if (int.TryParse(strValue, out value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }
    }
}
