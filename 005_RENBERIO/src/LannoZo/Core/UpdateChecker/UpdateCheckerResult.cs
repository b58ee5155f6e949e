/*
 * Outcome of an update check: the four text fields from the update line, plus the success flag,
 * not-found flag, error text and stack trace.
 */
using System;

namespace RENBERIO.LannoZo.Core.UpdateChecker
{
    public class UpdateCheckerResult
    {
        public string FileName { get; set; }
        public string Version { get; set; }
        public string UpdateSize { get; set; }
        public string Hash { get; set; }
        public bool Success { get; set; }
        public bool NotFound { get; set; }
        public string Error { get; set; }
        public string StackTrace { get; set; }
    }
}
