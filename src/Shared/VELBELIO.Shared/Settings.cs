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

    /// <summary>The program shows its texts in large fonts.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool LargeFonts
    {
      get { return (bool)this["LargeFonts"]; }
      set { this["LargeFonts"] = value; }
    }

    /// <summary>Sort children by birth sorts every family, not only the family shown.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool SortAllChildren
    {
      get { return (bool)this["SortAllChildren"]; }
      set { this["SortAllChildren"] = value; }
    }

    /// <summary>Sort children by birth backs the tree up first.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool SortChildrenBackup
    {
      get { return (bool)this["SortChildrenBackup"]; }
      set { this["SortChildrenBackup"] = value; }
    }

    /// <summary>Sort children by birth sorts without asking, as chosen last time.</summary>
    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool SortChildrenWithoutPrompt
    {
      get { return (bool)this["SortChildrenWithoutPrompt"]; }
      set { this["SortChildrenWithoutPrompt"] = value; }
    }
  }
}
