/*
 * Downloads a news XML document through the system proxy and turns its NewsItem elements into
 * NewsCheckerItem entries. Failures are caught and recorded in the returned NewsCheckerResult with
 * Success false, whether they come from the download, the parsing or a missing attribute. The
 * catch covers all of these, so the returned task does not fault.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace RENBERIO.LannoZo.Core.NewsChecker
{
    public class NewsChecker
    {
        private NewsChecker()
        {
        }

        public static async Task<NewsCheckerResult> Check()
        {
            var result = new NewsCheckerResult()
            {
                Success = true,
                NotFound = false
            };
            try
            {
                var proxy = WebRequest.GetSystemWebProxy();
                if (proxy != null)
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                string url = B2Constants.B2News;
                string strXml = "";
                using (var client = new WebClient())
                {
                    client.Proxy = proxy;
                    byte[] data = await client.DownloadDataTaskAsync(url);
                    // The bytes are decoded as UTF-8 whatever encoding the server declares.
                    strXml = System.Text.Encoding.UTF8.GetString(data);
                }

                // DTDs are ignored and the resolver is null, so external references in the
                // document are not fetched.
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                var xmlNews = XDocument.Load(XmlReader.Create(new StringReader(strXml), readerSettings));
                // Elements are matched by local name at any depth, regardless of namespace.
                foreach (var newsItem in xmlNews.Descendants().Where(w => w.Name.LocalName == "NewsItem"))
                {
                    // A missing id, title, url or date attribute, or a value that fails to
                    // convert, throws into the catch. Any items already added stay in News.
                    result.News.Add(new NewsCheckerItem()
                    {
                        Id = Convert.ToInt32(newsItem.Attribute("id").Value),
                        TextNews = newsItem.Attribute("title").Value,
                        UrlNews = newsItem.Attribute("url").Value,
                        DateNews = Convert.ToDateTime(newsItem.Attribute("date").Value, B2Culture.ClientCulture)
                    });
                }
            }
            catch (Exception ex)
            {
                result.Error = ex.Message;
                // A message containing "(404)" is reported as not found, with a fixed Russian
                // text.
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
