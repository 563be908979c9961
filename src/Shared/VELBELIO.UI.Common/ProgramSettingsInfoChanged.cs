using System;

namespace VELBELIO.UI.Common
{
    /// <summary>What the user changed in the program's settings (payload of ProgramSettingsChanged).</summary>
    public class ProgramSettingsInfoChanged
    {
        [Flags]
        public enum SettingsChanged
        {
            None = 0,
            DisplaySettings = 1,
            FactSettings = 2,
            Appearance = 4,
            DisplayColors = 8,
            ReadOnly = 16,
            ApplicationColors = 32
        }
    }
}
