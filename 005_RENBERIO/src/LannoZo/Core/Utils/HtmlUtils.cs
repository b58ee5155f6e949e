namespace RENBERIO.LannoZo.Core.Utils
{
    public static class HtmlUtils
    {
        /// <summary>
        /// Заменяет в строке <paramref name="aString"/> символы, которые
        /// являются зарезервированными для HTML (&lt;, &amp; и &gt;) и
        /// все переносы (\r\n и \n) менят на теги <br/> 
        /// </summary>
        /// <param name="aString"></param>
        /// <returns></returns>
        public static string ShieldString(string aString)
        {
            // The ampersand is replaced first so the entities added later are not escaped again.
            // \r\n is replaced before \n so a Windows line break yields one tag, not two.
            return aString.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\r\n", "<br/>").Replace("\n", "<br/>");
        }
    }
}
