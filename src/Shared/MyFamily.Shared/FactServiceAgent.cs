using System.Collections.Generic;
using System.IO;
using System.Linq;
using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared
{
    /// <summary>Hands out the historic events for a person's timeline.</summary>
    public interface IFactServiceAgent
    {
        /// <summary>The historic events dated in the years from <paramref name="fromYear"/> through <paramref name="toYear"/>, in date order.</summary>
        IList<HistoricalFact> GetHistoricalFacts(int fromYear, int toYear);
    }

    /// <summary>
    /// Reads the historic events from HistoricEvents.txt, which ships inside this assembly: one event
    /// a line, "date TAB category TAB title TAB place TAB description".
    /// </summary>
    public class FactServiceAgent : IFactServiceAgent
    {
        private static List<HistoricalFact> _events;

        public IList<HistoricalFact> GetHistoricalFacts(int fromYear, int toYear)
        {
            return Events.Where(e => ((Date)e.Date).Year >= fromYear && ((Date)e.Date).Year <= toYear).ToList();
        }

        private static List<HistoricalFact> Events
        {
            get
            {
                if (_events != null)
                {
                    return _events;
                }

                var events = new List<HistoricalFact>();
                using (Stream stream = typeof(FactServiceAgent).Assembly.GetManifestResourceStream("MyFamily.Shared.HistoricEvents.txt"))
                using (var reader = new StreamReader(stream))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split('\t');
                        IDate date;
                        if (parts.Length == 5 && Date.TryParse(parts[0], out date) == DateParseError.None && date != null)
                        {
                            events.Add(new HistoricalFact(parts[1], parts[2], date, parts[3], parts[4]));
                        }
                    }
                }
                return _events = events.OrderBy(e => e.Date).ToList();
            }
        }
    }
}
