/*
 * Defines a Button subclass that adds four dependency properties: an arrow orientation and three
 * brushes for the mouse-over, pressed and stroke backgrounds. The class has no logic of its own.
 * Each CLR property only reads or writes its registered dependency property, so the values can be
 * bound, styled or animated. Any drawing or change of look must come from a style or template that
 * reads these properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PedigreeTreeLibrary.Control
{
    public class ArrowButton : Button
    {
        /// <summary>
        /// When Orientation is never set, it reads as ArrowOrientation.Right, the default in this
        /// metadata.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(ArrowOrientation), typeof(ArrowButton), new PropertyMetadata(ArrowOrientation.Right));

        /// <summary>
        /// The three brush properties are registered without metadata, so each reads null until a
        /// style, binding or caller sets it.
        /// </summary>
        public static readonly DependencyProperty BackgroundMouseOverProperty =
            DependencyProperty.Register(nameof(BackgroundMouseOver), typeof(SolidColorBrush), typeof(ArrowButton));

        public static readonly DependencyProperty BackgroundMousePressedProperty =
            DependencyProperty.Register(nameof(BackgroundMousePressed), typeof(SolidColorBrush), typeof(ArrowButton));

        public static readonly DependencyProperty BackgroundStrokeProperty =
            DependencyProperty.Register(nameof(BackgroundStroke), typeof(SolidColorBrush), typeof(ArrowButton));

        public ArrowOrientation Orientation
        {
            get => (ArrowOrientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public SolidColorBrush BackgroundMouseOver
        {
            get => (SolidColorBrush)GetValue(BackgroundMouseOverProperty);
            set => SetValue(BackgroundMouseOverProperty, value);
        }

        public SolidColorBrush BackgroundMousePressed
        {
            get => (SolidColorBrush)GetValue(BackgroundMousePressedProperty);
            set => SetValue(BackgroundMousePressedProperty, value);
        }

        public SolidColorBrush BackgroundStroke
        {
            get => (SolidColorBrush)GetValue(BackgroundStrokeProperty);
            set => SetValue(BackgroundStrokeProperty, value);
        }
    }
}
