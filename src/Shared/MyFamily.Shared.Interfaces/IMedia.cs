using System.Collections.Generic;
using System.Drawing;

namespace MyFamily.Shared.Interfaces
{
  /// <summary>A media item of the tree: a picture, a document, a recording.</summary>
  public interface IMedia
  {
    Image Thumbnail { get; }
  }

  /// <summary>Anything with media: a person, relationship or fact.</summary>
  public interface IMediaContainer
  {
    ICollection<IMedia> Media { get; }
  }
}
