using System.Drawing;
using System.IO;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
    /// <summary>A picture of the tree, kept as the path of its file.</summary>
    public class VelbelioMedia : IMedia
    {
        private Image _thumbnail;

        public VelbelioMedia(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        /// <summary>The picture read from its file, or null when the file cannot be read.</summary>
        public Image Thumbnail
        {
            get
            {
                if (_thumbnail == null && File.Exists(FileName))
                {
                    using (Image image = Image.FromFile(FileName))
                    {
                        _thumbnail = new Bitmap(image);
                    }
                }
                return _thumbnail;
            }
        }

        public override string ToString()
        {
            return Path.GetFileName(FileName);
        }
    }
}
