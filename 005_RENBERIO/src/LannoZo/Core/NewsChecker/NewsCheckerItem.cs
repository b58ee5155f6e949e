/*
 * One news entry: numeric id, date, title text and link, as read from a NewsItem element.
 */
using System;

namespace RENBERIO.LannoZo.Core.NewsChecker
{
    public class NewsCheckerItem
    {
        public int Id { get; set; }
        public DateTime DateNews { get; set; }
        public string TextNews { get; set; }
        public string UrlNews { get; set; }
    }
}
