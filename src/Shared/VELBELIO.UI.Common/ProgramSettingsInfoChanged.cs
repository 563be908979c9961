using System;

namespace VELBELIO.UI.Common
{
  /// <summary>What a change of the program's settings touched (payload of ProgramSettingsChanged).</summary>
  public class ProgramSettingsInfoChanged
  {
    [Flags]
    public enum SettingsChanged
    {
      None = 0
    }
  }
}
