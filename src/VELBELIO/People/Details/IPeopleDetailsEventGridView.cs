using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsEventGridView
	{
		void PersonSelected();
		void SelectFact(IFact fact);
		/// <summary>
		/// Takes a fact container rather than a fact, the same pair of calls as on
		/// IEditPersonDialogII.
		/// </summary>
		void SelectAutoRIN(IFactContainer factContainer);
		void RefreshEventList();
		void RefreshSourceCount();
		void RefreshMediaCount();
		void RefreshNotesCount();
		void ViewActivated();
		void ResetColumnWidths();
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();
		void PersonAddFact();

		// Used by Task view to display warnings when the bulk of the fact is being privatized
		void PrivatizeControl(bool privatized);
		void DimCutFact();
	}
}
