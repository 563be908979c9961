/*
 * Contract for the pedigree view: it builds a tree of a given generation count from a start
 * person, follows person selection and changes to names, sex, preferred spouse, parents and facts,
 * and shows hint counts for records and trees. It also manages its presenter, root person, maximum
 * generation, context menu, and show and hide events.
 */
using System.Windows.Forms;
using MyFamily.Shared.Interfaces;
using VELBELIO.UI.Common;
using MyFamily.Shared;

namespace VELBELIO.People.Collection
{
	public interface IPeopleCollectionPedigreeView
	{
		void BuildPedigree(int gen, IPerson startPerson);
		void PersonSelected(IPerson person);
		void UpdateTree(int personId);
		void SelectNewPerson(IPerson person);
		void UpdatePersonName(IPerson person);
		void AllSyncMediaCompleted();
		void PersonSubSelected(FamilyInfo person);
		void PedigreeFocus();
		void PreferredSpouseChanged();
		void PreferredParentsChanged();
		void SelectedPersonSexChanged(IPerson person);
		void PreferencesChanged(ProgramSettingsInfoChanged.SettingsChanged info);
		void PreferredPersonFactChanged(IFact fact);
		void SetConnectionState(bool connected);
		void ShowHints(IPerson person, int records, int trees);
    void ShowFamilySearchHints(IPerson person, int records, int trees);
    void PersonHintDirty(PersonID personId);
    void Invalidate();
    /// <summary>
    /// The flag on this overload chooses whether child controls are invalidated as well.
    /// </summary>
    void Invalidate(bool invalidateChildren);
    PeopleCollectionPedigreeViewPresenter Presenter { get; set; }
		void ShowContextMenu(IPerson person);
    IPerson RootPerson { get; set; }
    void SetMaxGen(int maxGen);
    void SetPedGenValue(int value);
    void OnShowView();
		void OnHideView();
		void HideAncestryHints();
	}
}
