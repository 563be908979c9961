namespace MyFamily.Shared.Interfaces
{
  /// <summary>A master source record.</summary>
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
