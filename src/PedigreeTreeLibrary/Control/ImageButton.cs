using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace PedigreeTreeLibrary.Control
{
	/// <summary>
	/// ImageButton
	/// </summary>
	public class ImageButton : Button
	{
		/// <summary>
		/// The bitmap stretch property. Defaults to Stretch.None, so each bitmap is drawn at its own
		/// pixel size unless a template or caller sets otherwise.
		/// </summary>
		public static readonly DependencyProperty BitmapStretchProperty =
			DependencyProperty.Register("BitmapStretch", typeof(Stretch), typeof(ImageButton),
				new PropertyMetadata(Stretch.None));

		/// <summary>
		/// The bitmap normal property. The three bitmap properties have no default value and stay
		/// null until assigned.
		/// </summary>
		public static readonly DependencyProperty BitmapNormalProperty =
			DependencyProperty.Register("BitmapNormal", typeof(BitmapSource), typeof(ImageButton));

		/// <summary>
		/// The bitmap over property
		/// </summary>
		public static readonly DependencyProperty BitmapOverProperty =
			DependencyProperty.Register("BitmapOver", typeof(BitmapSource), typeof(ImageButton));

		/// <summary>
		/// The bitmap pressed property
		/// </summary>
		public static readonly DependencyProperty BitmapPressedProperty =
			DependencyProperty.Register("BitmapPressed", typeof(BitmapSource), typeof(ImageButton));

		/// <summary>
		/// Points the default style key at ImageButton, so its own theme style and template apply
		/// instead of the Button style.
		/// </summary>
		static ImageButton()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
		}

		/// <summary>
		/// Gets or sets the bitmap stretch.
		/// </summary>
		/// <value>
		/// The bitmap stretch.
		/// </value>
		public Stretch BitmapStretch {
			get => (Stretch)GetValue(BitmapStretchProperty);
			set => SetValue(BitmapStretchProperty, value);
		}

		/// <summary>
		/// Gets or sets the bitmap normal.
		/// </summary>
		/// <value>
		/// The bitmap normal.
		/// </value>
		public BitmapSource BitmapNormal {
			get => (BitmapSource)GetValue(BitmapNormalProperty);
			set => SetValue(BitmapNormalProperty, value);
		}

		/// <summary>
		/// Gets or sets the bitmap over.
		/// </summary>
		/// <value>
		/// The bitmap over.
		/// </value>
		public BitmapSource BitmapOver {
			get => (BitmapSource)GetValue(BitmapOverProperty);
			set => SetValue(BitmapOverProperty, value);
		}

		/// <summary>
		/// Gets or sets the bitmap pressed.
		/// </summary>
		/// <value>
		/// The bitmap pressed.
		/// </value>
		public BitmapSource BitmapPressed {
			get => (BitmapSource)GetValue(BitmapPressedProperty);
			set => SetValue(BitmapPressedProperty, value);
		}
	}
}
