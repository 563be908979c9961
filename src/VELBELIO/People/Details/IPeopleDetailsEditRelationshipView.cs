using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsEditRelationshipView
	{
		void DisplayNoteView();
		/// <summary>
		/// Takes a person rather than an IRelationship, unlike the relationship note and media
		/// views.
		/// </summary>
		void RefreshRelationshipEdit(IPerson person);
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();

		// Used by Task view to display warnings when the bulk of the fact is being privatized
		void PrivatizeControl(bool privatized);
	}
}
