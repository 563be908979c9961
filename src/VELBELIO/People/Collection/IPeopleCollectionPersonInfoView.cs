/*
 * Contract for the person information view: it shows the selected person, bio and relationship
 * text, connection state and hint counts. It also hands out controls that invoke hints, either for
 * a given provider or for two specific hint kinds.
 */
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;
using VELBELIO.UI.Common;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionPersonInfoView
	{
		void PersonSelected(IPerson person);
		void RefreshPersonBioArea();
		void UpdateRelationship(string relationship);
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void SetConnectionState(bool connected);
		void ShowHints(IPerson person, int records, int trees);
    void ShowFamilySearchHints(IPerson person, int records, int trees);
    System.Windows.Forms.Control GetAncestryHintsInvoker();
    System.Windows.Forms.Control GetFamilySearchHintsInvoker();
    void HideAncestryHints();
    void CheckHint(VELBELIO.Shared.Services.HintProvider provider);
    System.Windows.Forms.Control GetHintsInvoker(VELBELIO.Shared.Services.HintProvider provider);
  }
}
