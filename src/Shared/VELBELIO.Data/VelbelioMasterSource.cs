/*
 * Holds a master source's details in memory. The title is fixed at construction, the other fields
 * are plain settable properties whose changes record no undo entry, and the source shows as its
 * title.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
    /// <summary>A master source kept in memory.</summary>
    public class VelbelioMasterSource : IMasterSource
    {
        public VelbelioMasterSource(string title)
        {
            ID = new SourceID();
            Title = title;
        }

        public SourceID ID { get; }

        public string Title { get; }

        public string Author { get; set; }

        public string CallNumber { get; set; }

        public string Comment { get; set; }

        public string PublishDate { get; set; }

        public string PublisherLocation { get; set; }

        public string PublisherName { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
