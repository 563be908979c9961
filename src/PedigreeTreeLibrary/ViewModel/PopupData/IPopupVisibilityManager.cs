/*
 * Exposes one read-write IsOpen flag for querying and setting popup visibility.
 */
namespace PedigreeTreeLibrary.ViewModel.PopupData
{
    public interface IPopupVisibilityManager
    {
        bool IsOpen { get; set; }
    }
}
