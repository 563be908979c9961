using System;
using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared
{
    /// <summary>A world event on a person's timeline: category, title, date, place and description.</summary>
    public class HistoricalFact : IFormattable
    {
        public HistoricalFact(string type, string title, IDate date, string place, string description)
        {
            Type = type;
            Title = title;
            Date = date;
            Place = place;
            Description = description;
        }

        /// <summary>The category ("War", "Science", ...).</summary>
        public string Type { get; }

        public string Title { get; }

        public IDate Date { get; }

        public string Place { get; }

        public string Description { get; }

        public string ToString(string format)
        {
            return ToString(format, null);
        }

        /// <summary>"d" the date, "p" the place, "t" the description; anything else the title.</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "d": return Date?.ToString() ?? string.Empty;
                case "p": return Place ?? string.Empty;
                case "t": return Description ?? string.Empty;
                default: return Title ?? string.Empty;
            }
        }

        public override string ToString()
        {
            return ToString(null, null);
        }
    }
}
