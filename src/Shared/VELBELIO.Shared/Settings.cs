using System.Configuration;

namespace VELBELIO.Shared
{
  /// <summary>The program's user settings.</summary>
  public sealed class Settings : ApplicationSettingsBase
  {
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

    /// <summary>People get an automatic record number.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool AutoRINPersonEnabled
    {
      get { return (bool)this["AutoRINPersonEnabled"]; }
      set { this["AutoRINPersonEnabled"] = value; }
    }

    /// <summary>Couples get an automatic record number.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool AutoRINUnionEnabled
    {
      get { return (bool)this["AutoRINUnionEnabled"]; }
      set { this["AutoRINUnionEnabled"] = value; }
    }

    /// <summary>The border colour of the program's controls.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("128, 128, 128")]
    public System.Drawing.Color ControlDarkColor
    {
      get { return (System.Drawing.Color)this["ControlDarkColor"]; }
      set { this["ControlDarkColor"] = value; }
    }

    /// <summary>The background colour of the program's panels.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("242, 245, 249")]
    public System.Drawing.Color ControlLightColor
    {
      get { return (System.Drawing.Color)this["ControlLightColor"]; }
      set { this["ControlLightColor"] = value; }
    }

    /// <summary>The edit-fact pane shows the media tab.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool DisplayFactMedia
    {
      get { return (bool)this["DisplayFactMedia"]; }
      set { this["DisplayFactMedia"] = value; }
    }

    /// <summary>The edit-fact pane shows the notes tab.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool DisplayFactNotes
    {
      get { return (bool)this["DisplayFactNotes"]; }
      set { this["DisplayFactNotes"] = value; }
    }

    /// <summary>Description boxes suggest the descriptions the tree already holds.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool DisplayFastFieldsForDescriptions
    {
      get { return (bool)this["DisplayFastFieldsForDescriptions"]; }
      set { this["DisplayFastFieldsForDescriptions"] = value; }
    }

    /// <summary>Name boxes suggest the surnames the tree already holds.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("True")]
    public bool DisplayFastFieldsForNames
    {
      get { return (bool)this["DisplayFastFieldsForNames"]; }
      set { this["DisplayFastFieldsForNames"] = value; }
    }

    /// <summary>The colour of dimmed text and divider lines.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("169, 169, 169")]
    public System.Drawing.Color GrayTextColor
    {
      get { return (System.Drawing.Color)this["GrayTextColor"]; }
      set { this["GrayTextColor"] = value; }
    }
  }
}
