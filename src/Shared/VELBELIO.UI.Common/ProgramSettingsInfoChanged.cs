using System;

namespace VELBELIO.UI.Common
{
  /// <summary>What the program settings dialog changed (the payload of ProgramSettingsChanged).</summary>
  public class ProgramSettingsInfoChanged
  {
    [Flags]
    public enum SettingsChanged
    {
      None = 0,
      DisplaySettings = 1,
      FactSettings = 2
    }
  }
}
