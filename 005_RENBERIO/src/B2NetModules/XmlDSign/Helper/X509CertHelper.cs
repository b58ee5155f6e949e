/*
 * Reads fields out of an X.509 subject string and formats them for display. GetSubjectProp pulls
 * one value by key prefix, and GetSertificateSubjectInn feeds it a fixed list of keys in order.
 * ParseString renders a whole comma-separated name as labelled lines. GetMyActualCertificates
 * lists certificates from the personal store that are valid now. The three string methods swallow
 * every exception and return what they have built so far, often an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;

namespace RENBERIO.B2NetModules.XmlDSign.Helper
{
    public class X509CertHelper
    {
        public static string GetSubjectProp(X509Certificate2 cert, string propName)
        {
            string prop = string.Empty;
            try
            {
                string[] certPropList = cert.Subject.Split(',');
                if (certPropList.Length > 0)
                {
                    // Matching is by prefix of the trimmed part, and the first part that matches
                    // wins: for "CN=Test, C=RU" the key "C" matches "CN=Test" and returns "Test".
                    string strProp = certPropList.FirstOrDefault(p => p.Trim().StartsWith(propName));
                    if (strProp != null)
                    {
                        string[] subProp = strProp.Split('=');
                        if (subProp.Length > 0)
                        {
                            // Only the text between the first and second '=' is returned,
                            // untrimmed. A part without '=' throws here, and the catch leaves the
                            // result empty.
                            prop = subProp[1];
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return prop;
        }

        public static string ParseString(string prop)
        {
            var result = new StringBuilder();
            try
            {
                // Splits on ',' and then '=' without regard to quotes, and skips any part that has
                // no '='.
                string[] subProps = prop.Split(',');
                foreach (var subProp in subProps)
                {
                    string[] subPropValue = subProp.Split('=');
                    if (subPropValue.Length > 1)
                    {
                        string key = subPropValue[0].Trim();
                        // Known attribute keys are replaced by Russian labels, with both CN and G
                        // shown as "Имя"; any other key is kept as written.
                        switch (key.ToUpper())
                        {
                            case "CN":
                                key = "Имя";
                                break;
                            case "O":
                                key = "Организация";
                                break;
                            case "C":
                                key = "Страна";
                                break;
                            case "S":
                                key = "Регион";
                                break;
                            case "L":
                                key = "Место расположения";
                                break;
                            case "T":
                                key = "Должность";
                                break;
                            case "STREET":
                                key = "Адрес";
                                break;
                            case "E":
                                key = "Электронная почта";
                                break;
                            case "SN":
                                key = "Фамилия";
                                break;
                            case "G":
                                key = "Имя";
                                break;
                            case "OU":
                                key = "Подразделение";
                                break;
                        }


                        // Leading quotes are dropped, and runs of three or two quotes collapse to
                        // one.
                        string value = subPropValue[1].TrimStart('"').Replace("\"\"\"", "\"").Replace("\"\"", "\"");
                        // Each pair becomes an indented line, e.g. "CN=Test, C=RU" gives "   Имя:
                        // Test" and "   Страна: RU", each followed by \n.
                        result.AppendFormat("   {0}: {1}\n", key, value);
                    }
                }

            }
            catch (Exception)
            {
            }
            return result.ToString();
        }


        public static X509Certificate2Collection GetMyActualCertificates()
        {
            // StoreName.My without a location opens the current user's personal store, read-only.
            var store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            var list = new X509Certificate2Collection();


            foreach (var certificate in store.Certificates)
            {
                // Certificates whose validity window does not include the current local time are
                // left out.
                if (certificate.NotBefore > DateTime.Now || DateTime.Now > certificate.NotAfter)
                {
                    continue;
                }
                list.Add(certificate);
            }
            store.Close();
            return list;
        }


        public static string GetSertificateSubjectInn(X509Certificate2 cert)
        {
            string inn = string.Empty;
            try
            {
                // Keys are tried in this order and the first non-empty value wins, so a match on
                // an earlier key hides the later ones.
                string[] strInnOids = { "OID.1.2.643.100.4", "1.2.643.100.4", "INNLE", "ИНН ЮЛ", "ИНН ФЛ", "ИНН" };
                string retInn = string.Empty;
                foreach (var strInn in strInnOids)
                {
                    retInn = GetSubjectProp(cert, strInn);
                    if (!string.IsNullOrEmpty(retInn))
                        break;
                }
                inn = retInn.Trim();
                // Only a value that begins with two zeros is stripped, and then of all its leading
                // zeros: "001234" becomes "1234", while "01234" stays as it is.
                if (inn.StartsWith("00")) inn = inn.TrimStart('0');

            }
            catch (Exception)
            {
            }
            return inn;
        }
    }
}
