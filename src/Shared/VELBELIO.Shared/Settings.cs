using System.Configuration;

namespace VELBELIO.Shared
{
  /// <summary>The program's user settings.</summary>
  public sealed class Settings : ApplicationSettingsBase
  {
    public static Settings Default { get; } = (Settings)Synchronized(new Settings());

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
