/*
 * Describes a person placed on a canvas: position and size, root, spouse and visibility flags, and
 * a generation index.
 */
namespace PedigreeTreeLibrary.ViewModel
{
    public interface ICanvasPerson
    {
        double Left { get; set; }
        double Top { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        bool IsRoot { get; set; }
        bool IsSpouse { get; set; }
        bool IsVisible { get; set; }
        int GenerationIndex { get; set; }
    }
}
