using System.Collections.Generic;
using System.Drawing;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>A media item of the tree: a picture with its file.</summary>
    public interface IMedia
    {
        Image Thumbnail { get; }
    }

    /// <summary>Anything that has media linked to it: a person or a relationship.</summary>
    public interface IMediaContainer
    {
        ICollection<IMedia> Media { get; }
    }
}
