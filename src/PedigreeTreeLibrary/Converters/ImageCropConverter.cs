/*
 * Chooses how an image stretches from its pixel shape: landscape bitmaps are fitted whole, and all
 * others fill the area and are cropped. Only the forward direction is implemented.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PedigreeTreeLibrary.Converters
{
    public class ImageCropConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is BitmapSource bitmapSource)
            {
                // A 400x300 bitmap gives Uniform, which letterboxes it. A 300x400 or square
                // 300x300 bitmap gives UniformToFill, which crops the overflow.
                if (bitmapSource.PixelWidth > bitmapSource.PixelHeight)
                {
                    return Stretch.Uniform;
                }
                else
                {
                    return Stretch.UniformToFill;
                }
            }
            
            // Null or non-bitmap input falls back to Uniform.
            return Stretch.Uniform;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
