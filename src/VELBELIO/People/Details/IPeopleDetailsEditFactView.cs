using System;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsEditFactView
	{
		bool IsTimelineInView { get; set; }

		// Used by Facts View to display warning prior to deleting the preferred assertion from a fact, and for clearing the list
		void WarnDeletePreferredAssertion();
		void RefreshAssertionsList();
		void DisplaySelectedFact(IFact fact, bool focus);
		void DisplayAutoRIN(IFactContainer factContainer);
		void DisplayNoteView();
		void DisplaySourcesView();
		void ShowHideFactDisplays();
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
		void ReceiveFocus();
		/// <summary>
		/// Receives only the plain EventArgs, so the view gets no detail of what changed.
		/// </summary>
		void GlobalRefresh(EventArgs e);
		/// <summary>
		/// Write-only, so a caller can set this but cannot read it back through the contract.
		/// </summary>
		bool AllowFactDataOptions { set; }

		// Used by Task view to display warnings when the bulk of the fact is being privatized
		void PrivatizeControl(bool privatized);
		void SpouseComboEnabled(bool enabled);
	}
}
