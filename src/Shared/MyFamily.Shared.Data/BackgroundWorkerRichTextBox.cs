using System.Windows.Forms;

namespace MyFamily.Shared.Data
{
    /// <summary>A rich text box that is never shown: it reads and converts note text (RTF).</summary>
    public class BackgroundWorkerRichTextBox : RichTextBox
    {
    }
}
