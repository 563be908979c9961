using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PedigreeTreeLibrary.Control;

public class ImageButton : Button
{
    /// <summary>
    /// Defaults to Stretch.None, so each bitmap is drawn at its own pixel size unless a template or
    /// caller sets otherwise.
    /// </summary>
    public static readonly DependencyProperty BitmapStretchProperty = DependencyProperty.Register("BitmapStretch", typeof(Stretch), typeof(ImageButton), new PropertyMetadata(Stretch.None));

    public Stretch BitmapStretch
    {
        get => (Stretch)GetValue(BitmapStretchProperty);
        set => SetValue(BitmapStretchProperty, value);
    }

    /// <summary>
    /// The three bitmap properties have no default value and stay null until assigned.
    /// </summary>
    public static readonly DependencyProperty BitmapNormalProperty = DependencyProperty.Register("BitmapNormal", typeof(BitmapSource), typeof(ImageButton));
    public BitmapSource BitmapNormal
    {
        get => (BitmapSource)GetValue(BitmapNormalProperty);
        set => SetValue(BitmapNormalProperty, value);
    }

    public static readonly DependencyProperty BitmapOverProperty = DependencyProperty.Register("BitmapOver", typeof(BitmapSource), typeof(ImageButton));
    public BitmapSource BitmapOver
    {
        get => (BitmapSource)GetValue(BitmapOverProperty);
        set => SetValue(BitmapOverProperty, value);
    }

    public static readonly DependencyProperty BitmapPressedProperty = DependencyProperty.Register("BitmapPressed", typeof(BitmapSource), typeof(ImageButton));
    public BitmapSource BitmapPressed
    {
        get => (BitmapSource)GetValue(BitmapPressedProperty);
        set => SetValue(BitmapPressedProperty, value);
    }

    static ImageButton()
    {
        // Makes WPF look up the default style keyed by ImageButton rather than reuse Button's;
        // without it these properties have no template to use them.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
    }
}
