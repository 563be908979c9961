using System.Drawing;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared.Controls.ImageProcessing
{
    public static class ImageUtils
    {
        /// <summary>The picture of a media item, or null when there is none.</summary>
        public static Image GetMediaImage(IMedia media)
        {
            return media?.Thumbnail;
        }
    }
}
