using System;
using System.Text.RegularExpressions;

namespace RENBERIO.LannoZo.Core.Extensions
{
    public static class StringExt
    {
        /// <summary>
        /// Метод определяет закодирована ли строка в base64
        /// Если закодирована, то возвращает строку в которой удалены
        /// заголовок, конечный признак, а также перевод строки, табуляция, пробелы и пустоты.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string IsBase64String(this string s)
        {
            s = s.Trim();
            // Strips a dash-delimited header and footer, such as BEGIN/END lines, before the
            // check.
            s = Regex.Replace(s, @"^-{1,10}[a-zA-Z0-9\s\n]*-{1,10}", "");
            s = Regex.Replace(s, @"-{1,10}[a-zA-Z0-9\s\n]*-{1,10}$", "");
            s = Regex.Replace(s, @"\n|\s|\r|\t", "");
            // Returns the cleaned text, not a flag; empty means not Base64. Length must be a
            // multiple of 4: "QUJD" passes, "QUJ" gives empty.
            return (s.Length % 4 == 0) && Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None) ? s : "";
        }
    }
}
