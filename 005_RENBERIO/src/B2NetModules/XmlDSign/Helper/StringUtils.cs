/*
 * Cuts a message longer than 1000 characters to its first 1000; null, blank or shorter text comes
 * back unchanged.
 */
namespace RENBERIO.B2NetModules.XmlDSign.Helper
{
    public class StringUtils
    {
        public static string TrimTo1000(string msg)
        {
            if (!string.IsNullOrWhiteSpace(msg) && msg.Length > 1000)
                msg = msg.Substring(0, 1000);
            return msg;
        }
    }
}
