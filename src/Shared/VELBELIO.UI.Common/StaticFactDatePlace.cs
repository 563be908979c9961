using System.Windows.Forms;

namespace VELBELIO.UI.Common
{
    /// <summary>A read-only fact row (type, date, place) for a shared event of a couple.</summary>
    public class StaticFactDatePlace : UserControl
    {
    }
}
