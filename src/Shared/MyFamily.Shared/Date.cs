/*
 * Parses genealogy date text into Date values that can be compared and printed back, and holds the
 * Place of a fact. TryParse strips a leading qualifier, then reads the last word as the year, the
 * one before it as a month and the first of three as a day. Text that fits none of this falls back
 * to DateTime parsing, but only when there is no qualifier. A missing day or month is stored as 0,
 * which CompareTo and ToString rely on.
 */
using System;
using System.Globalization;
using System.Linq;
using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared
{
    /// <summary>Why a date text could not be read.</summary>
    public enum DateParseError
    {
        None,
        Invalid
    }

    /// <summary>
    /// A date as genealogy writes it: an optional qualifier (abt, bef, aft, cal, est), then a year
    /// alone, a month and year, or a day, month and year ("3 Mar 1901", "Mar 1901", "abt 1901").
    /// </summary>
    public class Date : IDate
    {
        /// <summary>
        /// Matched against the first word ignoring case and trailing dots, so "Abt." counts; the
        /// stored qualifier is the lowercase entry from this list.
        /// </summary>
        private static readonly string[] Qualifiers = { "abt", "bef", "aft", "cal", "est" };
        private static readonly string[] Months = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames;

        private Date(string qualifier, int day, int month, int year)
        {
            Qualifier = qualifier;
            Day = day;
            Month = month;
            Year = year;
        }

        public string Qualifier { get; }

        public int Day { get; }

        public int Month { get; }

        public int Year { get; }

        /// <summary>Reads the text; an empty text is no date (null) and no error.</summary>
        public static DateParseError TryParse(string text, out IDate date)
        {
            date = null;
            string[] words = (text ?? string.Empty).Trim().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return DateParseError.None;
            }

            string qualifier = Qualifiers.FirstOrDefault(q => words[0].TrimEnd('.').Equals(q, StringComparison.OrdinalIgnoreCase));
            if (qualifier != null)
            {
                words = words.Skip(1).ToArray();
            }

            int day = 0, month = 0, year;
            // Four or more words, or a last word that is not a year from 1 to 9999, go to the
            // DateTime fallback; "1901-03-03" is one non-numeric word and comes back as 3 Mar
            // 1901.
            if (words.Length == 0 || words.Length > 3 || !int.TryParse(words[words.Length - 1], out year) || year < 1 || year > 9999)
            {
                DateTime parsed;
                if (qualifier != null || !DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    return DateParseError.Invalid;
                }

                date = new Date(null, parsed.Day, parsed.Month, parsed.Year);
                return DateParseError.None;
            }
            if (words.Length >= 2)
            {
                // The word only has to start with an abbreviation, so "March" gives 3; FindIndex's
                // -1 for no match becomes 0.
                month = Array.FindIndex(Months, m => m.Length > 0 && words[words.Length - 2].StartsWith(m, StringComparison.OrdinalIgnoreCase)) + 1;
                if (month == 0)
                {
                    return DateParseError.Invalid;
                }
            }
            if (words.Length == 3 && (!int.TryParse(words[0], out day) || day < 1 || day > DateTime.DaysInMonth(year, month)))
            {
                return DateParseError.Invalid;
            }

            date = new Date(qualifier, day, month, year);
            return DateParseError.None;
        }

        public int CompareTo(IDate other)
        {
            Date date = other as Date;
            if (date == null)
            {
                return 1;
            }

            // Each date is packed as year*10000+month*100+day, so 3 Mar 1901 becomes 19010303 and
            // a missing month or day sorts first within its year; qualifiers are ignored.
            return (Year * 10000 + Month * 100 + Day).CompareTo(date.Year * 10000 + date.Month * 100 + date.Day);
        }

        public override string ToString()
        {
            string text = (Day > 0 ? Day + " " : string.Empty) + (Month > 0 ? Months[Month - 1] + " " : string.Empty) + Year;
            return Qualifier == null ? text : Qualifier + " " + text;
        }
    }

    /// <summary>The place of a fact.</summary>
    public class Place : IPlace
    {
        public Place(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
