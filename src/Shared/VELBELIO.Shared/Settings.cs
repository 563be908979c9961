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

        /// <summary>The checked or pressed button's gradient, bottom.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("240, 150, 50")]
        public System.Drawing.Color ButtonOrangeDarkDark
        {
            get { return (System.Drawing.Color)this["ButtonOrangeDarkDark"]; }
            set { this["ButtonOrangeDarkDark"] = value; }
        }

        /// <summary>The checked or pressed button's gradient, top.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("255, 205, 130")]
        public System.Drawing.Color ButtonOrangeDarkLight
        {
            get { return (System.Drawing.Color)this["ButtonOrangeDarkLight"]; }
            set { this["ButtonOrangeDarkLight"] = value; }
        }

        /// <summary>The gradient of the button under the pointer, bottom.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("255, 215, 160")]
        public System.Drawing.Color ButtonOrangeLightDark
        {
            get { return (System.Drawing.Color)this["ButtonOrangeLightDark"]; }
            set { this["ButtonOrangeLightDark"] = value; }
        }

        /// <summary>The gradient of the button under the pointer, top.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("255, 240, 215")]
        public System.Drawing.Color ButtonOrangeLightLight
        {
            get { return (System.Drawing.Color)this["ButtonOrangeLightLight"]; }
            set { this["ButtonOrangeLightLight"] = value; }
        }

        /// <summary>The colour scheme: 0 is the program's own, other values follow the colours below.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ColorScheme
        {
            get { return (int)this["ColorScheme"]; }
            set { this["ColorScheme"] = value; }
        }

        /// <summary>The face of a control; the lower end of a button's gradient.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("225, 225, 225")]
        public System.Drawing.Color ControlColor
        {
            get { return (System.Drawing.Color)this["ControlColor"]; }
            set { this["ControlColor"] = value; }
        }

        /// <summary>Colour of hovered controls.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("224, 221, 196")]
        public System.Drawing.Color ControlDarkColor
        {
            get { return (System.Drawing.Color)this["ControlDarkColor"]; }
            set { this["ControlDarkColor"] = value; }
        }

        /// <summary>Colour of selected controls, borders and lines.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("136, 142, 80")]
        public System.Drawing.Color ControlDarkDarkColor
        {
            get { return (System.Drawing.Color)this["ControlDarkDarkColor"]; }
            set { this["ControlDarkDarkColor"] = value; }
        }

        /// <summary>Background of controls.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("231, 230, 206")]
        public System.Drawing.Color ControlLightColor
        {
            get { return (System.Drawing.Color)this["ControlLightColor"]; }
            set { this["ControlLightColor"] = value; }
        }

        /// <summary>Background of tooltips.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("244, 244, 244")]
        public System.Drawing.Color ControlLightLightColor
        {
            get { return (System.Drawing.Color)this["ControlLightLightColor"]; }
            set { this["ControlLightLightColor"] = value; }
        }

        /// <summary>The text of a control.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("Black")]
        public System.Drawing.Color ControlTextColor
        {
            get { return (System.Drawing.Color)this["ControlTextColor"]; }
            set { this["ControlTextColor"] = value; }
        }

        /// <summary>Soft grey text of placeholders.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("128, 128, 128")]
        public System.Drawing.Color ControlTextSoft
        {
            get { return (System.Drawing.Color)this["ControlTextSoft"]; }
            set { this["ControlTextSoft"] = value; }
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

        /// <summary>Colour of secondary text.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("128, 128, 128")]
        public System.Drawing.Color GrayTextColor
        {
            get { return (System.Drawing.Color)this["GrayTextColor"]; }
            set { this["GrayTextColor"] = value; }
        }

        /// <summary>Dark grey text: the caption of a framed panel.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("32, 64, 96")]
        public System.Drawing.Color GrayTextColorDark
        {
            get { return (System.Drawing.Color)this["GrayTextColorDark"]; }
            set { this["GrayTextColorDark"] = value; }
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
