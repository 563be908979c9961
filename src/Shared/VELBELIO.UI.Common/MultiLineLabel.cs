using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
    /// <summary>A label whose text wraps; with no text it is a thin divider line.</summary>
    public class MultiLineLabel : Label
    {
    }
}
