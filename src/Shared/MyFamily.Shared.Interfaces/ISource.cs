using System.Collections.Generic;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>Anything that cites sources: a fact.</summary>
    public interface ICitationContainer
    {
        ICollection<object> Citations { get; }
    }

    /// <summary>A master source of the tree.</summary>
    public interface IMasterSource
    {
        SourceID ID { get; }

        string Title { get; }

        string Author { get; }

        string CallNumber { get; }

        string Comment { get; }

        string PublishDate { get; }

        string PublisherLocation { get; }

        string PublisherName { get; }
    }
}
