/*
 * Small text helpers for hex strings, long messages, single-quote doubling and GUID checks.
 */
using System;
using System.Text.RegularExpressions;

namespace RENBERIO.LannoZo.Core.Utils
{
    public class StringUtils
    {
        public static string ClearHexString(string sslCertificateSerialNumber)
        {
            // Every non-hex character is removed and the rest is upper-cased, e.g. "0a:1b 2c"
            // gives "0A1B2C".
            Regex rx = new Regex(@"[^a-fA-F0-9]");
            return rx.Replace(sslCertificateSerialNumber, string.Empty).ToUpper();
        }

        public static string TrimTo1000(string msg)
        {
            if (!string.IsNullOrWhiteSpace(msg) && msg.Length > 1000)
                msg = msg.Substring(0, 1000);
            return msg;
        }

        public static string DoubleQuote(string line)
        {
            if (string.IsNullOrWhiteSpace(line))
                return line;
            // Each single quote is doubled, e.g. "it's" becomes "it''s"; blank input is returned
            // unchanged.
            return line.Replace("'", "''");
        }

        public static bool IsValidGuid(string strGuid)
        {
            if (string.IsNullOrWhiteSpace(strGuid))
                return false;

            Guid objGuid;
            // Any format that Guid.TryParse accepts counts, with or without braces or hyphens.
            return Guid.TryParse(strGuid, out objGuid);
        }
    }
}
