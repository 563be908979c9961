using System.Configuration;
using System.Drawing;

namespace VELBELIO.Shared
{
  /// <summary>The program's user settings.</summary>
  public sealed class Settings : ApplicationSettingsBase
  {
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

    /// <summary>The checked or pressed button's gradient, bottom.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("240, 150, 50")]
    public Color ButtonOrangeDarkDark
    {
      get { return (Color)this["ButtonOrangeDarkDark"]; }
      set { this["ButtonOrangeDarkDark"] = value; }
    }

    /// <summary>The checked or pressed button's gradient, top.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("255, 205, 130")]
    public Color ButtonOrangeDarkLight
    {
      get { return (Color)this["ButtonOrangeDarkLight"]; }
      set { this["ButtonOrangeDarkLight"] = value; }
    }

    /// <summary>The gradient of the button under the pointer, bottom.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("255, 215, 160")]
    public Color ButtonOrangeLightDark
    {
      get { return (Color)this["ButtonOrangeLightDark"]; }
      set { this["ButtonOrangeLightDark"] = value; }
    }

    /// <summary>The gradient of the button under the pointer, top.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("255, 240, 215")]
    public Color ButtonOrangeLightLight
    {
      get { return (Color)this["ButtonOrangeLightLight"]; }
      set { this["ButtonOrangeLightLight"] = value; }
    }

    /// <summary>The face of a control; the lower end of a button's gradient.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("225, 225, 225")]
    public Color ControlColor
    {
      get { return (Color)this["ControlColor"]; }
      set { this["ControlColor"] = value; }
    }

    /// <summary>The darkest of the theme's control shades: a button strip's background.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("150, 150, 150")]
    public Color ControlDarkDarkColor
    {
      get { return (Color)this["ControlDarkDarkColor"]; }
      set { this["ControlDarkDarkColor"] = value; }
    }

    /// <summary>The upper end of a button's gradient.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("250, 250, 250")]
    public Color ControlLightColor
    {
      get { return (Color)this["ControlLightColor"]; }
      set { this["ControlLightColor"] = value; }
    }

    /// <summary>The text of a control.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("Black")]
    public Color ControlTextColor
    {
      get { return (Color)this["ControlTextColor"]; }
      set { this["ControlTextColor"] = value; }
    }

    /// <summary>Description boxes suggest the descriptions the tree already holds.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool DisplayFastFieldsForDescriptions
    {
      get { return (bool)this["DisplayFastFieldsForDescriptions"]; }
      set { this["DisplayFastFieldsForDescriptions"] = value; }
    }
  }
}
