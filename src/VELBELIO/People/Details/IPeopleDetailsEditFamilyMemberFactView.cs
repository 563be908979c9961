/*
 * Contract for a view that shows a family member's fact against the selected person, together with
 * a relation label.
 */
using MyFamily.Shared.Interfaces;

namespace VELBELIO.People.Details
{
	public interface IPeopleDetailsEditFamilyMemberFactView
	{
		void RefreshFamilyMember(IPerson personSel, IPerson personFam, IFact fact, string relation);
		void PreferencesChanged(VELBELIO.UI.Common.ProgramSettingsInfoChanged.SettingsChanged info);
	}
}
