namespace RENBERIO.B2NetModules.XmlDSign.Helper
{
    public class StringUtils
    {
        public static string TrimTo1000(string msg)
        {
            var parsMsg = msg;
            if (!string.IsNullOrWhiteSpace(parsMsg) && parsMsg.Length > 1000)
                parsMsg = parsMsg.Substring(0, 1000);
            return parsMsg;
        }
    }
}
