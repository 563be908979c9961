/*
 * Declares popup callbacks: a person action paired with the popup type it came from, opening a
 * person's historical records, and a CanOpenFSHints flag.
 */
using MyFamily.Shared.Interfaces;
using PedigreeTreeLibrary.ViewModel.PopupData;

namespace PedigreeTreeLibrary.ViewModel
{
    public interface IPopupActionHandler
    {
        void PersonAction((PopupData.PopupType Source, PersonID Target) paraments);
        void ViewHistoricalRecords(PersonID personId);
        bool CanOpenFSHints { get; }
    }

}
