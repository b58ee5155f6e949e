/*
 * Classifies dates in the years 2015 to 2019 as holidays, weekend rest days or working days, using
 * a fixed table for each year keyed by day of year, and lists a year's holidays as dates or
 * formatted strings. Every public method first calls InitDictionary, which points the shared
 * static Hollydays property at the table for the year or sets it to null. It then reads that
 * property, and a null table yields empty lists or the Unknown kind. WhatIsDayKind holds the
 * rules, the three Is... predicates wrap it, and GetNextWorkingDay steps forward one day at a time
 * through IsWorkingDay.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENBERIO.LannoZo.Core.Utils
{
    public class HollyDayUtils
    {
        
        /// <summary>
        /// Each key is a day of year (1 = 1 January) that counts as a holiday. The value is another
        /// day of year. When a value is not also a key and falls on a Saturday or Sunday,
        /// WhatIsDayKind treats that weekend day as a working day. A value equal to its own key or
        /// to another key has no effect.
        /// </summary>
        private static readonly Dictionary<int, int> HollyDaysOf2019 = new Dictionary<int, int>
        {
            { 1, 1 },       // 01.01.2019 Tue
            { 2, 2 },       // 02.01.2019 Wed
            { 3, 3 },       // 03.01.2019 Thu
            { 4, 4 },       // 04.01.2019 Fri
            { 5, 5 },       // 05.01.2019 Sat
            { 6, 6 },       // 06.01.2019 Sun
            { 7, 7 },       // 07.01.2019 Mon
            { 8, 8 },       // 08.01.2019 Tue
            { 54, 54 },     // 23.02.2019 Sat
            { 67, 67 },     // 08.03.2019 Fri
            { 121, 121 },   // 01.05.2019 Wed
            { 122, 5 },     // 02.05.2019 Thu
            { 123, 6 },     // 03.05.2019 Fri
            { 129, 129 },   // 09.05.2019 Thu
            { 130, 54 },    // 10.05.2019 Fri
            { 163, 163 },   // 12.06.2019 Wed
            { 308, 308 }    // 04.11.2019 Mon
        };
        /// <summary>
        /// The values 118 (Saturday 28 April) and 363 (Saturday 29 December) are not keys, so both
        /// days are reported as working days.
        /// </summary>
        private static readonly Dictionary<int, int> HollyDaysOf2018 = new Dictionary<int, int>
        {
            { 1, 1 },       // 01.01.2018 Mon
            { 2, 2 },       // 02.01.2018 Tue
            { 3, 3 },       // 03.01.2018 Wed
            { 4, 4 },       // 04.01.2018 Thu
            { 5, 5 },       // 05.01.2018 Fri
            { 6, 6 },       // 06.01.2018 Sat
            { 7, 7 },       // 07.01.2018 Sun
            { 8, 8 },       // 08.01.2018 Mon
            { 9, 9 },       // 09.01.2018 Tue
            { 54, 54 },     // 23.02.2018 Fri
            { 67, 67 },     // 08.03.2018 Thu
            { 68, 6 },      // 09.03.2018 Fri
            { 120, 118 },   // 30.04.2018 Mon
            { 121, 121 },   // 01.05.2018 Tue
            { 122, 7 },     // 02.05.2018 Wed
            { 129, 129 },   // 09.05.2018 Wed
            { 162, 150 },   // 11.06.2018 Mon
            { 163, 163 },   // 12.06.2018 Tue
            { 308, 308 },   // 04.11.2018 Sun
            { 365, 363 }    // 31.12.2018 Mon
        };
        private static readonly Dictionary<int, int> HollyDaysOf2017 = new Dictionary<int, int>
        {
            { 1, 1 },       // 01.01.2017 Sun
            { 2, 2 },       // 02.01.2017 Mon
            { 3, 3 },       // 03.01.2017 Tue
            { 4, 4 },       // 04.01.2017 Wed
            { 5, 5 },       // 05.01.2017 Thu
            { 6, 6 },       // 06.01.2017 Fri
            { 7, 7 },       // 07.01.2017 Sat
            { 8, 8 },       // 08.01.2017 Sun
            { 53, 1 },      // 22.02.2017 Wed
            { 54, 54 },     // 23.02.2017 Thu
            { 67, 67 },     // 08.03.2017 Wed
            { 121, 121 },   // 01.05.2017 Mon
            { 128, 7 },     // 08.05.2017 Mon
            { 129, 129 },   // 09.05.2017 Tue
            { 163, 163 },   // 12.06.2017 Mon
            { 308, 308 }    // 04.11.2017 Sat
        };
        /// <summary>
        /// 2016 is a leap year, so days from March on are numbered one higher than in the other
        /// tables; for example, 1 May is 122 instead of 121. Value 51 is Saturday 20 February,
        /// which becomes a working day.
        /// </summary>
        private static readonly Dictionary<int, int> HollyDaysOf2016 = new Dictionary<int, int>
        {
            { 1, 1 },       // 01.01.2016 Fri
            { 2, 2 },       // 02.01.2016 Sat
            { 3, 3 },       // 03.01.2016 Sun
            { 4, 4 },       // 04.01.2016 Mon
            { 5, 5 },       // 05.01.2016 Tue
            { 6, 6 },       // 06.01.2016 Wed
            { 7, 7 },       // 07.01.2016 Thu
            { 8, 8 },       // 08.01.2016 Fri
            { 53, 51 },     // 22.02.2016 Mon
            { 54, 54 },     // 23.02.2016 Tue
            { 67, 3 },     // 07.03.2016 Mon
            { 68, 68 },     // 08.03.2016 Tue
            { 122, 122 },   // 01.05.2016 Sun
            { 123, 122 },   // 02.05.2016 Mon
            { 124, 3 },     // 03.05.2016 Tue
            { 130, 130 },   // 09.05.2016 Mon
            { 164, 164 },   // 12.06.2016 Sun
            { 165, 164 },   // 13.06.2016 Mon
            { 309, 309 }    // 04.11.2016 Fri
        };
        private static readonly Dictionary<int, int> HollyDaysOf2015 = new Dictionary<int, int>
        {
            { 1, 1 },       // 01.01.2015 Thu
            { 2, 2 },       // 02.01.2015 Fri
            { 3, 3 },       // 03.01.2015 Sat
            { 4, 4 },       // 04.01.2015 Sun
            { 5, 5 },       // 05.01.2015 Mon
            { 6, 6 },       // 06.01.2015 Tue
            { 7, 7 },       // 07.01.2015 Wed
            { 8, 8 },       // 08.01.2015 Thu
            { 9, 3 },       // 09.01.2015 Fri
            { 54, 54 },     // 23.02.2015 Mon
            { 67, 67 },     // 08.03.2015 Sun
            { 68, 67 },     // 09.03.2015 Mon
            { 121, 121 },   // 01.05.2015 Fri
            { 129, 129 },   // 09.05.2015 Sat
            { 130, 128 },   // 10.05.2015 Sun
            { 163, 163 },   // 12.06.2015 Fri
            { 308, 308 }    // 04.11.2015 Wed
        };

        /// <summary>
        /// Only the first day that GetNextWorkingDay tests is checked against these bounds.
        /// </summary>
        private const int MaxYear = 2019;
        private const int MinYear = 2015;

        /// <summary>
        /// Holds the table chosen by the last InitDictionary call. It is shared by all callers and
        /// replaced on every public call, so it is read right after being set.
        /// </summary>
        private static Dictionary<int, int> Hollydays { get; set; }

        /// <summary>
        /// Matches the year exactly. Any other year leaves the property null, which callers report
        /// as unknown or empty.
        /// </summary>
        private static void InitDictionary(int year)
        {
            if (year == MaxYear)
            {
                Hollydays = HollyDaysOf2019;
                return;
            }
            if (year == 2018)
            {
                Hollydays = HollyDaysOf2018;
                return;
            }
            if (year == 2017)
            {
                Hollydays = HollyDaysOf2017;
                return;
            }
            if (year == 2016)
            {
                Hollydays = HollyDaysOf2016;
                return;
            }
            if (year == MinYear)
            {
                Hollydays = HollyDaysOf2015;
                return;
            }
            Hollydays = null;
        }

        /// <summary>
        /// Adds Key - 1 days to 1 January to turn each key into a date, then formats it as day,
        /// full month name and year in the current culture, so month names follow the thread
        /// culture. Years without a table give an empty list. The DateTime constructor runs first
        /// and throws for years outside 1–9999.
        /// </summary>
        public static List<String> GetStringList(int year)
        {
            var result = new List<String>();
            var firstDate = new DateTime(year, 1, 1);

            InitDictionary(year);
            if (Hollydays != null)
            {
                result = Hollydays.Select(hollyday => firstDate.AddDays(hollyday.Key - 1).ToString("dd MMMM yyyy", System.Globalization.CultureInfo.CurrentCulture)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Uses the same conversion as GetStringList but returns midnight DateTime values; for
        /// example, key 54 in 2019 gives 1 January plus 53 days, which is 23 February 2019.
        /// </summary>
        public static List<DateTime> GetDateList(int year)
        {
            var result = new List<DateTime>();
            var firstDate = new DateTime(year, 1, 1);

            InitDictionary(year);
            if (Hollydays != null)
            {
                result = Hollydays.Select(s => firstDate.AddDays(s.Key - 1)).ToList();
            }
            return result;
        }

        public enum HollyDayResult
        {
            HollyDay,
            RestDay,
            WorkingDay,
            Unknown
        };

        /// <summary>
        /// The order of checks matters. A listed holiday wins even on a weekend. A weekend day is a
        /// rest day unless its day number appears among the values. Everything else, including
        /// every unlisted weekday, is a working day. The time of day is ignored.
        /// </summary>
        private static HollyDayResult WhatIsDayKind(DateTime date)
        {
            var day = date.DayOfYear;
            InitDictionary(date.Year);
            if (Hollydays == null)
            {
                return HollyDayResult.Unknown;
            }
            if (Hollydays.Any(a => a.Key == day))
            {
                return HollyDayResult.HollyDay;
            }
            if (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday)
            {
                if (Hollydays.All(a => a.Value != day))
                {
                    return HollyDayResult.RestDay;
                }
            }
            return HollyDayResult.WorkingDay;
        }

        public static bool IsHollyDay(DateTime day)
        {
            return WhatIsDayKind(day) == HollyDayResult.HollyDay;
        }

        public static bool IsRestDay(DateTime day)
        {
            return WhatIsDayKind(day) == HollyDayResult.RestDay;
        }

        public static bool IsWorkingDay(DateTime day)
        {
            return WhatIsDayKind(day) == HollyDayResult.WorkingDay;
        }

        /// <summary>
        /// Tests days starting with the day after inDate and returns the first working day. It
        /// returns null without looping when that next day's year is outside 2015–2019. Example:
        /// from Friday 3 May 2019 it tests Saturday 4 May (day 124, unlisted, a rest day) and
        /// Sunday 5 May (a rest day), then returns Monday 6 May.
        /// </summary>
        public static DateTime? GetNextWorkingDay(DateTime inDate)
        {
            DateTime? result = null;
            var resDay = inDate.AddDays(1);
            var done = false;
            if (resDay.Year >= MinYear && resDay.Year <= MaxYear)
            {
                while (!done)
                {
                    done = IsWorkingDay(resDay);
                    if (done)
                    {
                        result = resDay;
                    }
                    else
                    {
                        resDay = resDay.AddDays(1);
                    }
                }
            }
            return result;
        }
    }
}
