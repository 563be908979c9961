/*
 * Tests the translators that the module registers in the harness's IEntityTranslatorService. The
 * first test builds a person with facts, both parents, a spouse and a child, and marks the link to
 * the mother as adopted. It then checks the names, events, identifier and family relations in the
 * translated exchange-model Person. The second test converts role codes and relationship natures
 * both ways, including values that have no table entry.
 */
using System.Linq;
using Ancestry.PersonModel;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using MyFamily.Shared.Translators;
using Xunit;

namespace PeM.Tests
{
    /// <summary>A tree person translated into the exchange model through the translators the module registers.</summary>
    public class PersonTranslationTests
    {
        private readonly ModuleHarness _module = new ModuleHarness();

        private IEntityTranslatorService Translators
        {
            get
            {
                return _module.Root.Services.Get<IEntityTranslatorService>();
            }
        }

        private IPerson AddTo(IPerson selected, string kind, string name)
        {
            // Add works from the person in the root's SelectedPerson state. Setting that state
            // first attaches each relative to anna rather than to the one added last.
            _module.Root.State["SelectedPerson"] = selected;
            return _module.Add(kind, name);
        }

        [Fact]
        public void APersonTranslatesWithNamesEventsIdentifierAndFamily()
        {
            IPerson anna = _module.Add("Unrelated", "Anna Berg");
            anna.Facts.Create(FactTypeID.Sex, new Text("Female"), null, null);
            anna.Facts.Create(FactTypeID.Birth, null, ModuleHarness.Date("3 Mar 1901"), new Place("Oslo"));
            anna.Facts.Create(FactTypeID.FamilySearchRecordId, new Text("KWCB-123"), null, null);
            IPerson per = AddTo(anna, "Father", "Per Berg");
            IPerson eva = AddTo(anna, "Mother", "Eva Berg");
            // anna has one parent relationship, and its only child entry is anna herself. Marking
            // her link to the mother as adopted gives the Adopted modifier expected for eva below.
            anna.GetParents().Single().GetChildren(false).Single().RelationshipWithMother = new RelationshipInfo(RelationshipStatus.Unknown, RelationshipNature.Adopted);
            IPerson olav = AddTo(anna, "Spouse", "Olav Berg");
            IPerson kari = AddTo(anna, "Child", "Kari Berg");

            Person person = Translators.Translate<Person>(anna);

            Assert.Equal(anna.ID.ToString(), person.Gid.Value);
            Assert.Equal("Female", person.Genders.Single().Type);
            Name name = person.Names.Single();
            // The single name string is split into given name and surname, with priority 1.
            Assert.Equal(("Anna", "Berg", (int?)1), (name.Given, name.Surname, name.Priority));
            Event birth = person.Events.Single(e => e.Type == "Birth");
            Assert.Equal(("3 Mar 1901", "Oslo"), (birth.Date, birth.Place));
            Assert.Equal("KWCB-123", person.Identifiers.Single(i => i.Type == IdentifierType.FamilySearch).Value);
            // The order is part of the check: father, mother, spouse, then child. Links that were
            // not changed come out as Biological, and the spouse link comes out as Unknown.
            Assert.Equal(new[]
            {
                (FamilyRelationType.Father, per.ID.ToString(), FamilyRelationModifierType.Biological),
                (FamilyRelationType.Mother, eva.ID.ToString(), FamilyRelationModifierType.Adopted),
                (FamilyRelationType.Husband, olav.ID.ToString(), FamilyRelationModifierType.Unknown),
                (FamilyRelationType.Child, kari.ID.ToString(), FamilyRelationModifierType.Biological),
            }, person.Family.Select(r => (r.Type, r.TargetGid.Value, r.Modifier)));
        }

        [Fact]
        public void RoleCodesAndNaturesTranslateBothWaysByTheirTablesAndWhatHasNoEntryGivesUnknown()
        {
            // A code that is present maps both ways. E has no entry and gives Unknown.
            Assert.Equal(FamilyRelationType.Wife, Translators.Translate<FamilyRelationType>("W"));
            Assert.Equal("W", Translators.Translate<string>(FamilyRelationType.Wife));
            Assert.Equal(FamilyRelationType.Unknown, Translators.Translate<FamilyRelationType>("E"));

            Assert.Equal(FamilyRelationModifierType.Marriage_Civil, Translators.Translate<FamilyRelationModifierType>(RelationshipNature.Marriage));
            Assert.Equal(RelationshipNature.Marriage, Translators.Translate<RelationshipNature>(FamilyRelationModifierType.Marriage_Civil));
            // Spouse has no table entry, and neither does Marriage_Unknown going back, so each
            // falls back to Unknown.
            Assert.Equal(FamilyRelationModifierType.Unknown, Translators.Translate<FamilyRelationModifierType>(RelationshipNature.Spouse));
            Assert.Equal(RelationshipNature.Unknown, Translators.Translate<RelationshipNature>(FamilyRelationModifierType.Marriage_Unknown));
        }
    }
}
