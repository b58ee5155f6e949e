/*
 * Provides two formats for numbers and dates. The client culture is derived from the current
 * thread's culture with dot and space separators forced in, and the server uses the invariant
 * culture. It also keeps the machine's original separators, captured once.
 */
using System.Globalization;
using System.Threading;

namespace RENBERIO.LannoZo.Core
{
    public static class B2Culture
    {
        /// <summary>
        /// Runs once, on the first use of the class, so the separators come from whichever thread
        /// touches B2Culture first.
        /// </summary>
        static B2Culture()
        {
            var machineCultureInfo = Thread.CurrentThread.CurrentCulture;
            
            MachineNumberSeparator = machineCultureInfo.NumberFormat.NumberDecimalSeparator;
            MachineNumberGroupSeparator = machineCultureInfo.NumberFormat.NumberGroupSeparator;
        }

        private static CultureInfo _clientCulture;
        public static CultureInfo ClientCulture
        {
            get { return _clientCulture ?? (_clientCulture = GetAppClientCulture()); }
        }

        public static string MachineNumberSeparator { get; set; }
        
        public static string MachineNumberGroupSeparator { get; set; }

        public static CultureInfo GetAppClientCulture()
        {
            // Works on a clone, so the thread's own culture is left unchanged and even a read-only
            // culture can be edited; with format N1, 1234567.5 then prints as 1 234 567.5.
            var cultureInfo = (CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
            cultureInfo.DateTimeFormat.DateSeparator = ".";
            cultureInfo.DateTimeFormat.ShortDatePattern = "dd.MM.yyyy";
            cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
            cultureInfo.NumberFormat.CurrencyDecimalSeparator = ".";
            cultureInfo.NumberFormat.CurrencyGroupSeparator = " ";
            cultureInfo.NumberFormat.NumberGroupSeparator = " ";
            cultureInfo.NumberFormat.NumberGroupSizes = new int[1] {3};
            return cultureInfo;
        }

        public static CultureInfo ServerCulture
        {
            get { return CultureInfo.InvariantCulture; }
        }
    }
}
