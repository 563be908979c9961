using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shared
{
    /// <summary>Colour helpers shared by the WinForms and WPF parts.</summary>
    public static class ColorCodingUtil
    {
        public static System.Windows.Media.Color ToMediaColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Windows.Media.Color ColorCast(this System.Drawing.Color color)
        {
            return ToMediaColor(color);
        }

        public static string GetGroupName(IPersonGroupInfo group)
        {
            return group.Name;
        }

        /// <summary>A group's stored colour (a SingleColors value, or null) as a SingleColors.</summary>
        public static SingleColors GetSingleColor(int? color)
        {
            return color.HasValue ? (SingleColors)color.Value : SingleColors.None;
        }

        /// <summary>The colour as it is stored with a group: null for None.</summary>
        public static int? GetSingleColorNullableValue(SingleColors color)
        {
            return color == SingleColors.None ? (int?)null : (int)color;
        }

        public static System.Drawing.Color GetSingleColorValue(SingleColors color)
        {
            return color == SingleColors.None ? System.Drawing.Color.Empty : System.Drawing.Color.FromName(color.ToString());
        }
    }
}
