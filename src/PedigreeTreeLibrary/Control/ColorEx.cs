/*
 * Extension that converts a System.Drawing color to a WPF Color, copying the alpha, red, green and
 * blue channels.
 */
using System.Windows.Media;

namespace PedigreeTreeLibrary.Control;

internal static class ColorEx
{
    public static Color ToMediaColor(this System.Drawing.Color color)
    {
        return Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
