/*
 * Holds the shared WPF brushes that color the pedigree tree's nodes, lines, buttons and tooltips,
 * published as a lazily created singleton view model that raises property-change notifications.
 * The constructor sets starting colors once per process, then calls UpdateColorTheme, which
 * overwrites most of them from Settings.Default. UpdateLine then derives the line color and the
 * arrow hover color from the current BackgroundTree color. Most theme changes set Color on the
 * existing brush objects instead of replacing them, so those brushes must stay unfrozen. Only
 * BackgroundTree is frozen, and its color is never changed in place.
 */
using System;
using System.Windows.Media;
using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using VELBELIO.Shared;
using VELBELIO.Shared.Controls;
using VELBELIO.Shared.ViewModels;

namespace PedigreeTreeLibrary.Control
{
    public class PedigrreeBrushes : ViewModelBase
    {
        /// <summary>
        /// Static guard shared by all instances. Only the first constructed object gets the colored
        /// brushes and a theme pass; any later `new PedigrreeBrushes()` keeps the empty default
        /// brushes from the field initializers.
        /// </summary>
        private static bool _initialized;
        private bool _isLargeFont;

        /// <summary>
        /// Lazy&lt;T&gt; with the default thread-safety mode runs the constructor once, on the
        /// first read of Instance.
        /// </summary>
        private static readonly Lazy<PedigrreeBrushes> _instance =
            new(() => new PedigrreeBrushes());

        public static PedigrreeBrushes Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Typed as Brush rather than SolidColorBrush. UpdateLine only derives line colors when
        /// this holds a SolidColorBrush.
        /// </summary>
        private Brush _backgroundTree = new SolidColorBrush();
        private SolidColorBrush _arrowButtonMouseOver = new();
        private SolidColorBrush _lineBrush = new();
        private SolidColorBrush _foregroundAddButton = new();
        private SolidColorBrush _nodeBackground = new();
        private SolidColorBrush _nodeBorderBrush = new();
        private SolidColorBrush _nodeKeyboardFocusBackground = new();
        private SolidColorBrush _nodeMouseOverBackground = new();
        private SolidColorBrush _nodeSelectedBackground = new();
        private SolidColorBrush _nodeSecondarySelectedBackground = new();
        private SolidColorBrush _toolTipBackgroundLight = new();
        private SolidColorBrush _grayTextColor = new();
        private SolidColorBrush _toolTipBackgroundDark = new();


        /// <summary>
        /// The colors set here are mostly starting values. UpdateColorTheme, called at the end,
        /// overwrites the colors of every brush except NodeSecondarySelectedBackground.
        /// </summary>
        public PedigrreeBrushes()
        {
            if (_initialized)
            {
                return;
            }

            _initialized = true;

            LineBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));
            NodeBackground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
            // The NodeBorderBrush setter also stores this same instance as ForegroundAddButton, so
            // both properties share one brush object.
            NodeBorderBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));

            LineBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));
            NodeSelectedBackground =
                new SolidColorBrush(Color.FromRgb(136, 142, 80));
            NodeSecondarySelectedBackground =
                new SolidColorBrush(Color.FromRgb(224, 221, 196));
            ToolTipBackgroundLight =
                new SolidColorBrush(Color.FromRgb(244, 244, 244));

            // Sets Color on the field-initialized brush instead of assigning a new one, so no
            // PropertyChanged is raised for ToolTipBackgroundDark.
            ToolTipBackgroundDark.Color =
                ColorCodingUtil.ToMediaColor(System.Drawing.SystemColors.Window);
            GrayTextColor =
                new SolidColorBrush(ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.GrayTextColor));

            UpdateColorTheme();
        }

        /// <summary>
        /// Re-applies the color settings. It can be called again after settings change; most
        /// brushes are updated in place, so elements already holding them repaint. It ends with
        /// UpdateLine so the derived line colors follow the new theme.
        /// </summary>
        public void UpdateColorTheme()
        {
            // Scheme 0 replaces NodeBackground with a new fixed-color brush, which raises a
            // notification. Any other scheme changes the color of the existing brush in place.
            if (Settings.Default.ColorScheme == 0)
            {
                NodeBackground = new SolidColorBrush(Color.FromRgb(231, 230, 206));
            }
            else
            {
                NodeBackground.Color = ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlLightColor);
            }

            NodeSelectedBackground.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor);
            NodeBorderBrush.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor);
            // ForegroundAddButton is the same object as NodeBorderBrush after the constructor, so
            // this writes the color just set above again.
            ForegroundAddButton.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor);
            // This is only the base color. UpdateLine below feeds it, together with the background
            // color, to ColorHelper and may replace it, so this line must run before UpdateLine.
            LineBrush.Color = ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkDarkColor);
            NodeMouseOverBackground.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkColor);
            NodeKeyboardFocusBackground.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkColor);
            // Opacity is set on the brush itself, so the focus highlight shows as a 15% tint of
            // ControlDarkColor.
            NodeKeyboardFocusBackground.Opacity = 0.15;
            ToolTipBackgroundLight.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlLightLightColor);
            ToolTipBackgroundDark.Color =
                ColorCodingUtil.ToMediaColor(System.Drawing.SystemColors.Window);

            // UpdateLine overwrites this whenever BackgroundTree is a SolidColorBrush.
            ArrowButtonMouseOver.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.ControlDarkColor);

            GrayTextColor.Color =
                ColorCodingUtil.ToMediaColor(VELBELIO.Shared.Settings.Default.GrayTextColor);
            UpdateLine();
        }

        public bool IsLargeFont
        {
            get => _isLargeFont;
            set
            {
                // Notifies only on an actual change; setting the same value twice raises nothing.
                if (_isLargeFont != value)
                {
                    _isLargeFont = value;
                    RaisePropertyChanged(nameof(IsLargeFont));
                }
            }
        }

        /// <summary>
        /// Setting a new background recomputes the line and arrow hover colors through UpdateLine.
        /// </summary>
        public Brush BackgroundTree
        {
            get => _backgroundTree;
            set
            {
                // Two different SolidColorBrush instances with the same Color count as equal. In
                // that case the old instance is kept and nothing is raised or frozen.
                if (_backgroundTree is SolidColorBrush b1 &&
                    value is SolidColorBrush b2 &&
                    b1.Color == b2.Color)
                {
                    return;
                }

                _backgroundTree = value;
                // Freezes the caller's brush object, so the caller can no longer modify it
                // afterwards. The value must be non-null and freezable, because Freeze throws
                // otherwise.
                _backgroundTree.Freeze();
                UpdateLine();

                RaisePropertyChanged(nameof(BackgroundTree));
            }
        }

        /// <summary>
        /// Does nothing for a non-solid background. Otherwise it asks ColorHelper for a line color
        /// based on the current line color and the background, with false as the third argument. It
        /// then derives the arrow hover color from the resulting line color, passed twice with
        /// true.
        /// </summary>
        private void UpdateLine()
        {
            if (_backgroundTree is SolidColorBrush brush)
            {
                Color lineColor = ColorHelper.UpdateLineColor(
                    LineBrush.Color,
                    brush.Color,
                    false);
                // Writes only when the color actually differs from the current one.
                if (LineBrush.Color != lineColor)
                {
                    LineBrush.Color = lineColor;
                }

                Color highlightColor = ColorHelper.UpdateLineColor(
                    LineBrush.Color,
                    LineBrush.Color,
                    true);
                if (ArrowButtonMouseOver.Color != highlightColor)
                {
                    ArrowButtonMouseOver.Color = highlightColor;
                }
            }
        }

        public SolidColorBrush ArrowButtonMouseOver
        {
            get => _arrowButtonMouseOver;
            set
            {
                // Brush does not overload ==, so this is a reference comparison. Assigning a
                // different brush with the same color still raises a notification.
                if (_arrowButtonMouseOver == value)
                {
                    return;
                }

                _arrowButtonMouseOver = value;
                RaisePropertyChanged(nameof(ArrowButtonMouseOver));
            }
        }

        public SolidColorBrush LineBrush
        {
            get => _lineBrush;
            set
            {
                if (_lineBrush == value)
                {
                    return;
                }

                _lineBrush = value;
                RaisePropertyChanged(nameof(LineBrush));
            }
        }

        /// <summary>
        /// Unlike LineBrush, there is no equality check here, so every assignment raises
        /// PropertyChanged.
        /// </summary>
        public SolidColorBrush ForegroundAddButton
        {
            get => _foregroundAddButton;
            set
            {
                _foregroundAddButton = value;
                RaisePropertyChanged(nameof(ForegroundAddButton));
            }
        }

        public SolidColorBrush NodeBackground
        {
            get => _nodeBackground;
            set
            {
                _nodeBackground = value;
                RaisePropertyChanged(nameof(NodeBackground));
            }
        }

        public SolidColorBrush NodeBorderBrush
        {
            get => _nodeBorderBrush;
            set
            {
                _nodeBorderBrush = value;
                // Keeps the add button's foreground as the very same brush object as the border.
                // Both notifications fire on each assignment.
                ForegroundAddButton = value;
                RaisePropertyChanged(nameof(NodeBorderBrush));
            }
        }

        public SolidColorBrush NodeKeyboardFocusBackground
        {
            get => _nodeKeyboardFocusBackground;
            set
            {
                _nodeKeyboardFocusBackground = value;
                RaisePropertyChanged(nameof(NodeKeyboardFocusBackground));
            }
        }

        public SolidColorBrush NodeMouseOverBackground
        {
            get => _nodeMouseOverBackground;
            set
            {
                _nodeMouseOverBackground = value;
                RaisePropertyChanged(nameof(NodeMouseOverBackground));
            }
        }

        public SolidColorBrush NodeSelectedBackground
        {
            get => _nodeSelectedBackground;
            set
            {
                _nodeSelectedBackground = value;
                RaisePropertyChanged(nameof(NodeSelectedBackground));
            }
        }

        public SolidColorBrush NodeSecondarySelectedBackground
        {
            get => _nodeSecondarySelectedBackground;
            set
            {
                _nodeSecondarySelectedBackground = value;
                RaisePropertyChanged(nameof(NodeSecondarySelectedBackground));
            }
        }

        public SolidColorBrush ToolTipBackgroundLight
        {
            get => _toolTipBackgroundLight;
            set
            {
                _toolTipBackgroundLight = value;
                RaisePropertyChanged(nameof(ToolTipBackgroundLight));
            }
        }

        public SolidColorBrush GrayTextColor
        {
            get => _grayTextColor;
            set
            {
                _grayTextColor = value;
                RaisePropertyChanged(nameof(GrayTextColor));
            }
        }

        public SolidColorBrush ToolTipBackgroundDark
        {
            get => _toolTipBackgroundDark;
            set
            {
                _toolTipBackgroundDark = value;
                RaisePropertyChanged(nameof(ToolTipBackgroundDark));
            }
        }
    }
}
