/*
 * Status, error details and news items from one check.
 */
using System.Collections.Generic;

namespace RENBERIO.LannoZo.Core.NewsChecker
{
    public class NewsCheckerResult
    {
        public bool Success { get; set; }
        public bool NotFound { get; set; }
        public string Error { get; set; }
        public string StackTrace { get; set; }

        public List<NewsCheckerItem> News { get; set; }

        public NewsCheckerResult()
        {
            // News starts as an empty list, so items can be added without a null check.
            News = new List<NewsCheckerItem>();
        }
    }
}
