/*
 * Lists the five kinds of popup that IPopupData.Type can report.
 */
namespace PedigreeTreeLibrary.ViewModel.PopupData
{
	public enum PopupType
	{
		Info,
		Hint,
		Group,
    FamilySearch,
    Findmypast
	}
}
