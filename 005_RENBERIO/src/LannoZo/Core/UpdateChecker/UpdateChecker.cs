/*
 * Fetches a one-line update description over HTTP and parses it into an UpdateCheckerResult. The
 * URL comes from an app setting chosen by database type and process bitness. The first line of the
 * response must hold four '|'-separated fields. Check runs synchronously and catches every
 * exception, recording it in the result with Success false.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace RENBERIO.LannoZo.Core.UpdateChecker
{
    public class UpdateChecker
    {
        private UpdateChecker()
        {
        }

        public static UpdateCheckerResult Check()
        {
            var result = new UpdateCheckerResult()
            {
                Success = true,
                NotFound = false
            };
            try
            {
                
                var file = new AppSettingsReader();
                object url = string.Empty;
                // The PostgreSQL flag takes precedence over bitness. A missing key makes
                // AppSettingsReader throw, and the catch turns that into an error result.
                if (B2LocalContext.IsPgSql)
                    url = file.GetValue("B2NWebUpdateCheckUrl_PG_64", typeof(string)) ?? String.Empty;
                else if (Environment.Is64BitProcess)
                    url = file.GetValue("B2NWebUpdateCheckUrl_64", typeof(string)) ?? string.Empty;
                else
                    url = file.GetValue("B2NWebUpdateCheckUrl", typeof(string)) ?? string.Empty;

                var request = (HttpWebRequest)WebRequest.Create(url.ToString());
                request.Credentials = CredentialCache.DefaultCredentials;
                request.Proxy = WebRequest.GetSystemWebProxy();
                if (request.Proxy != null)
                    request.Proxy.Credentials = CredentialCache.DefaultCredentials;

                using var response = request.GetResponse();
                var dataStream = response.GetResponseStream();
                // A null response stream skips parsing and reports the version of the running
                // entry assembly instead.
                if (dataStream != null)
                {
                    using var reader = new StreamReader(dataStream);
                    var line = reader.ReadLine(); //Первая строчка файла
                    // An empty first line leaves Success true with all the update fields null.
                    if (!string.IsNullOrEmpty(line))
                    {
                        var buf = line.Split('|');
                        if (buf.Count() != 4)
                        {
                            result.Success = false;
                            result.Error = "Неверный формат информации об обновлении";
                        }
                        else
                        {
                            result.Version = buf[0];
                            result.FileName = buf[1];
                            result.UpdateSize = buf[2];
                            result.Hash = buf[3];
                        }
                    }
                    reader.Close();
                }
                else
                    result.Version = Assembly.GetEntryAssembly().GetName().Version.ToString();

                response.Close();
            }
            catch (Exception ex)
            {
                result.Error = ex.Message;
                // A message containing "(404)" is recast as a not-found result, with a fixed
                // Russian text.
                if (ex.Message.Contains("(404)"))
                {
                    result.Error = "Обновление не найдено.";
                    result.NotFound = true;
                }
                result.StackTrace = ex.StackTrace;
                result.Success = false;
            }
            return result;
        }
    }
}
