/*
 * Contract for the person details view: it shows the selected person, bio and relationship text,
 * tracks connection state, and shows hint counts for records and trees, with the connection state
 * also passed on each hint call.
 */
using System.Windows.Forms;
using VELBELIO.UI.Common;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsPersonView
	{
		void PersonSelected(IPerson person);
		void RefreshPersonBioArea();
		void UpdateRelationship(string relationship);
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void SetConnectionState(bool p);
		void ShowHints(IPerson person, int records, int trees, bool connected);
		void ShowFamilySearchHints(IPerson person, int records, int trees, bool connected);
		void HideAncestryHints();
	}
}
