using System;
using System.Windows.Media;
using VELBELIO.People.Collection.Views.PeopleCollectionPedigreeView.PedigreeControl.Control;
using VELBELIO.Shared;
using VELBELIO.Shared.ViewModels;

namespace PedigreeTreeLibrary.Control;

/// <summary>
/// Shared brush set for the tree, reached through Instance. Bindings hold these brush objects, so
/// most theme changes set Color in place rather than swapping instances.
/// </summary>
public class PedigrreeBrushes : BaseVM
{
    private static readonly Lazy<PedigrreeBrushes> _instance = new(() => new PedigrreeBrushes());
    public static PedigrreeBrushes Instance => _instance.Value;

    private static bool _initialized;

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
    private SolidColorBrush _toolTipBackgroundDark = new();

    /// <summary>
    /// The static flag means only the first instance built gets these colours. Any later instance,
    /// even one made with new, keeps the empty default brushes.
    /// </summary>
    public PedigrreeBrushes()
    {
        if (_initialized)
            return;

        _initialized = true;

        LineBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));

        NodeBackground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        // The NodeBorderBrush setter also assigns ForegroundAddButton, so from here on both
        // properties share one brush object.
        NodeBorderBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));

        LineBrush = new SolidColorBrush(Color.FromRgb(136, 142, 80));

        NodeSelectedBackground = new SolidColorBrush(Color.FromRgb(136, 142, 80));
        NodeSecondarySelectedBackground = new SolidColorBrush(Color.FromRgb(224, 221, 196));

        ToolTipBackgroundLight = new SolidColorBrush(Color.FromRgb(244, 244, 244));
        ToolTipBackgroundDark.Color = System.Drawing.SystemColors.Window.ToMediaColor();

        // Runs last so the settings colours replace the fixed defaults above.
        UpdateColorTheme();
    }

    /// <summary>
    /// Scheme 0 swaps in a new NodeBackground brush and raises a change. Other schemes recolour the
    /// existing brush, which keeps elements bound to it current without any notification.
    /// </summary>
    public void UpdateColorTheme()
    {
        if (Settings.Default.ColorScheme == 0)
            NodeBackground = new SolidColorBrush(Color.FromRgb(231, 230, 206));
        else
            NodeBackground.Color = Settings.Default.ControlLightColor.ToMediaColor();

        NodeSelectedBackground.Color = Settings.Default.ControlDarkDarkColor.ToMediaColor();
        NodeBorderBrush.Color = Settings.Default.ControlDarkDarkColor.ToMediaColor();
        ForegroundAddButton.Color = Settings.Default.ControlDarkDarkColor.ToMediaColor();
        LineBrush.Color = Settings.Default.ControlDarkDarkColor.ToMediaColor();
        NodeMouseOverBackground.Color = Settings.Default.ControlDarkColor.ToMediaColor();
        NodeKeyboardFocusBackground.Color = Settings.Default.ControlDarkColor.ToMediaColor();
        // Only this brush is made translucent, at 15% over the node underneath.
        NodeKeyboardFocusBackground.Opacity = 0.15;
        ToolTipBackgroundLight.Color = Settings.Default.ControlLightLightColor.ToMediaColor();
        ToolTipBackgroundDark.Color = System.Drawing.SystemColors.Window.ToMediaColor();
        ArrowButtonMouseOver.Color = Settings.Default.ControlDarkColor.ToMediaColor();

        // LineBrush was just reset from settings, so it must be readjusted against the tree
        // background again.
        UpdateLine();
    }

    private bool _isLargeFont;
    public bool IsLargeFont
    {
        get => _isLargeFont;
        set
        {
            if (_isLargeFont == value)
                return;

            _isLargeFont = value;
            RaisePropertyChanged(() => IsLargeFont);
        }
    }

    public Brush BackgroundTree
    {
        get => _backgroundTree;
        set
        {
            // A solid brush of the same colour is ignored. Any other brush always replaces the
            // current one and re-runs the line adjustment.
            if (_backgroundTree is SolidColorBrush && value is SolidColorBrush && (_backgroundTree as SolidColorBrush).Color == (value as SolidColorBrush).Color)
                return;

            _backgroundTree = value;

            UpdateLine();

            RaisePropertyChanged("BackgroundTree");
        }
    }

    /// <summary>
    /// Only acts when the tree background is a SolidColorBrush; for other brushes the line colours
    /// stay as they are.
    /// </summary>
    private void UpdateLine()
    {
        if (_backgroundTree is SolidColorBrush)
        {
            var color1 = ColorHelper.UpdateLineColor(LineBrush.Color, (_backgroundTree as SolidColorBrush).Color);
            if (LineBrush.Color != color1)
                LineBrush.Color = color1;

            // Derived from the line colour that was just adjusted, so it must come after the first
            // step.
            var color2 = ColorHelper.UpdateLineColor(LineBrush.Color, LineBrush.Color, true);
            if (ArrowButtonMouseOver.Color != color2)
                ArrowButtonMouseOver.Color = color2;
        }
    }

    public SolidColorBrush ArrowButtonMouseOver
    {
        get => _arrowButtonMouseOver;
        set
        {
            // Compares brush references, not colours: a new brush of the same colour still raises
            // a change.
            if (_arrowButtonMouseOver == value)
                return;

            _arrowButtonMouseOver = value;
            RaisePropertyChanged("ArrowButtonMouseOver");
        }
    }

    public SolidColorBrush LineBrush
    {
        get => _lineBrush;
        set
        {
            if (_lineBrush == value)
                return;

            _lineBrush = value;
            RaisePropertyChanged("LineBrush");
        }
    }

    public SolidColorBrush ForegroundAddButton
    {
        get => _foregroundAddButton;
        set
        {
            _foregroundAddButton = value;
            RaisePropertyChanged(() => ForegroundAddButton);
        }
    }

    public SolidColorBrush NodeBackground
    {
        get => _nodeBackground;
        set
        {
            _nodeBackground = value;
            RaisePropertyChanged(() => NodeBackground);
        }
    }

    public SolidColorBrush NodeBorderBrush
    {
        get => _nodeBorderBrush;
        set
        {
            _nodeBorderBrush = value;
            // Both properties end up holding the same instance, so recolouring either one
            // recolours the other.
            ForegroundAddButton = value;
            RaisePropertyChanged(() => NodeBorderBrush);
        }
    }

    public SolidColorBrush NodeKeyboardFocusBackground
    {
        get => _nodeKeyboardFocusBackground;
        set
        {
            _nodeKeyboardFocusBackground = value;
            RaisePropertyChanged(() => NodeKeyboardFocusBackground);
        }
    }

    public SolidColorBrush NodeMouseOverBackground
    {
        get => _nodeMouseOverBackground;
        set
        {
            _nodeMouseOverBackground = value;
            RaisePropertyChanged(() => NodeMouseOverBackground);
        }
    }

    public SolidColorBrush NodeSelectedBackground
    {
        get => _nodeSelectedBackground;
        set
        {
            _nodeSelectedBackground = value;
            RaisePropertyChanged(() => NodeSelectedBackground);
        }
    }

    public SolidColorBrush NodeSecondarySelectedBackground
    {
        get => _nodeSecondarySelectedBackground;
        set
        {
            _nodeSecondarySelectedBackground = value;
            RaisePropertyChanged(() => NodeSecondarySelectedBackground);
        }
    }

    public SolidColorBrush ToolTipBackgroundLight
    {
        get => _toolTipBackgroundLight;
        set
        {
            _toolTipBackgroundLight = value;
            RaisePropertyChanged(() => ToolTipBackgroundLight);
        }
    }

    public SolidColorBrush ToolTipBackgroundDark
    {
        get => _toolTipBackgroundDark;
        set
        {
            _toolTipBackgroundDark = value;
            RaisePropertyChanged(() => ToolTipBackgroundDark);
        }
    }
}
