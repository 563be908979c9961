/*
 * Converts a family-tree person from the shared IPerson interface into the person-model Person
 * used by the UI, filling genders, names, events, a FamilySearch identifier and family relations.
 * Facts become names or events, preferred facts get priority 1, and the preferred facts of each
 * relationship are added as events targeting the other person in it. The Family list is built only
 * when the person has a father, mother, spouse or child, and then receives parents, spouses and
 * children in that order. Every nested conversion goes through the supplied translator service, so
 * the output depends on what that service has registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ancestry.PersonModel;
using VELBELIO.Data;
using VELBELIO.UI.Models;
using Gender = Ancestry.PersonModel.Gender;
using IPerson = MyFamily.Shared.Interfaces.IPerson;
using Person = Ancestry.PersonModel.Person;
using PersonID = MyFamily.Shared.Interfaces.PersonID;
using RelationshipNature = MyFamily.Shared.Interfaces.RelationshipNature;
using Sex = MyFamily.Shared.Interfaces.Sex;
using TaldaTor.Shared.Data;
using TaldaTor.Shared.Extensions;
using TaldaTor.Shared.Interfaces;
using TaldaTor.Shared.Translators;

namespace VELBELIO.People.Translators
{
    class PMPersonTranslator : EntityMapperTranslator<IPerson, Person>
    {
        /// <summary>
        /// Builds the result in a fixed order: identity, facts, identifier, relationship events,
        /// then family. Relationship events are appended through result.Events, so the fact loop
        /// that assigns Events must run first.
        /// </summary>
        protected override Person BusinessToOther(IEntityTranslatorService service, IPerson value)
        {
            // The GID is the ID's string form, so the same person always yields the same GID.
            // Family relations below build target GIDs the same way from the other person's ID,
            // which keeps the links consistent.
            Person result = new VELBELIO.UI.Models.Person {Gid = new GID(value.ID.ToString())};
            // Holds at most one gender; if the service translates the sex to null, the list is
            // empty rather than containing null.
            result.Genders = new[] { service.Translate<Gender>(value.Sex) }.Where(g => g != null).ToList();

            // Each fact below is checked with Contains against this preferred set; a fact found
            // there gets Priority 1, and the others keep their default.
            var prefName = value.Facts.GetPreferred();
            List<Event> events = new List<Event>();
            List<Name> names = new List<Name>();
            // Alternate-name facts are dropped entirely; Name facts go to Names, and every other
            // fact type is translated as an Event.
            foreach (IFact fact in value.Facts.GetAll().Where(f => f.Type.ID != FactTypeID.AlternateName))
            {
                switch (fact.Type.ID)
                {
                    case FactTypeID.Name:
                        Name name = service.Translate<Name>(fact as IPersonName);
                        if (prefName.Contains(fact))
                        {
                            name.Priority = 1;
                        }
                        names.Add(name);
                        break;
                    default:
                        Event evt = service.Translate<Event>(fact);
                        if (prefName.Contains(fact))
                        {
                            evt.Priority = 1;
                        }
                        events.Add(evt);
                        break;
                }
            }
            result.Events = events;
            result.Names = names;

            // The identifier list is set only for FamilySearch persons with a non-empty Id;
            // otherwise Identifiers is left untouched.
            if (value is VELBELIO.Data.IFamilySearchPerson)
            {
                var fsPerson = (value as VELBELIO.Data.IFamilySearchPerson);
                if (!String.IsNullOrEmpty(fsPerson.Id))
                {
                    result.Identifiers = new List<Identifier>() {new Identifier() {Type = IdentifierType.FamilySearch, Value = fsPerson.Id} };
                }
            }

            // Finds the party in each relationship that is not this person, trying Primary first.
            // If both sides are missing or equal this person, events_target_gid stays null and the
            // events are added without a target.
            foreach (var relationshipValue in value.GetRelationships(false))
            {
                GID events_target_gid = null;
                var id = ID.Get<PersonID>(relationshipValue.Primary);
                if (!id.Equals(value.ID) && relationshipValue.Primary != null)
                {
                    id = relationshipValue.Primary.ID;
                    events_target_gid = new GID(id.ToString());
                }
                else
                {
                    id = ID.Get<PersonID>(relationshipValue.Secondary);
                    if (!id.Equals(value.ID) && relationshipValue.Secondary != null)
                    {
                        id = relationshipValue.Secondary.ID;
                        events_target_gid = new GID(id.ToString());
                    }
                }
 
                // Only the relationship's preferred facts become events, each pointing at the
                // other party found above.
                foreach (IFact preferredFact in relationshipValue.Facts.GetPreferred())
                {
                    Event relTo = service.Translate<Event>(preferredFact);
                    relTo.TargetGid = events_target_gid;
                    result.Events.Add(relTo);
                }
            }

            // Without a father, mother, spouse or child, Family is never assigned here and keeps
            // its default.
            if (HasRelations(value))
            {
                result.Family = new List<FamilyRelation>();
                // Collects the IDs already handled across all parent relationships, so a parent
                // appearing in several of them is added once. An ID is recorded even when no
                // relation was added for it.
                List<PersonID> personIDs = new List<PersonID>();
                foreach (var relationshipValue in value.GetParents())
                {
                    // Primary is treated as the father side and Secondary as the mother side of
                    // each parent relationship.
                    if (relationshipValue.Primary != null && !personIDs.Contains(relationshipValue.Primary.ID))
                    {
                        // Fathers are listed only when the person has a Father set. The nature
                        // comes from this person's child entry under that parent, or Unknown if no
                        // entry matches.
                        if (value.Father != null)
                        {
                            RelationshipNature childRelNature = RelationshipNature.Unknown;
                            IChild childRel = relationshipValue.Primary.GetChildren(relationshipValue)
                                .FirstOrDefault(child => child.Person.ID == value.ID);
                            if (childRel != null)
                            {
                                childRelNature = childRel.RelationshipWithFather.Nature;
                            }

                            // Priority 1 marks only the parent whose ID equals value.Father.ID;
                            // any other father gets a null priority.
                            result.Family.Add(new FamilyRelation()
                            {
                                Type = service.Translate<FamilyRelationType>("F"),
                                TargetGid = new GID(relationshipValue.Primary.ID.ToString()),
                                Priority = (relationshipValue.Primary.ID == value.Father.ID) ? (int?)1 : null,
                                Modifier = service.Translate<FamilyRelationModifierType>(childRelNature)
                            });
                        }

                        personIDs.Add(relationshipValue.Primary.ID);
                    }

                    if (relationshipValue.Secondary != null && !personIDs.Contains(relationshipValue.Secondary.ID))
                    {
                        if (value.Mother != null)
                        {
                            RelationshipNature childRelNature = RelationshipNature.Unknown;
                            IChild childRel = relationshipValue.Secondary.GetChildren(relationshipValue)
                                .FirstOrDefault(child => child.Person.ID == value.ID);
                            if (childRel != null)
                            {
                                childRelNature = childRel.RelationshipWithMother.Nature;
                            }

                            result.Family.Add(new FamilyRelation()
                            {
                                Type = service.Translate<FamilyRelationType>("M"),
                                TargetGid = new GID(relationshipValue.Secondary.ID.ToString()),
                                Priority = (relationshipValue.Secondary.ID == value.Mother.ID) ? (int?)1 : null,
                                Modifier = service.Translate<FamilyRelationModifierType>(childRelNature)
                            });
                        }

                        personIDs.Add(relationshipValue.Secondary.ID);
                    }
                }

                // A second pass over the same relationships picks the other party as spouse,
                // Primary first, and skips relationships where no side differs from this person.
                foreach (var relationshipValue in value.GetRelationships(false))
                {
                    IPerson spouse = null;
                    if (relationshipValue.Primary != null)
                    {
                        var primaryId = relationshipValue.Primary.ID;
                        if (!primaryId.Equals(value.ID))
                        {
                            spouse = relationshipValue.Primary;
                        }
                    }

                    if (spouse == null && relationshipValue.Secondary != null)
                    {
                        var secondaryId = relationshipValue.Secondary.ID;
                        if (!secondaryId.Equals(value.ID))
                        {
                            spouse = relationshipValue.Secondary;
                        }
                    }

                    if (spouse != null)
                    {
                        // The role code comes from the spouse's sex, else the opposite of this
                        // person's sex, else "E". For example, a spouse of unknown sex and a
                        // Female person give "H". "E" has no entry in PMRoleTranslator's table,
                        // which maps unmatched codes to Unknown.
                        result.Family.Add(new FamilyRelation()
                        {
                            Type =
                                service.Translate<FamilyRelationType>((spouse.Sex == Sex.Male) ? "H" :
                                    ((spouse.Sex == Sex.Female) ? "W" : ((value.Sex == Sex.Male) ? "W" :
                                        ((value.Sex == Sex.Female) ? "H" : "E")))),
                            TargetGid = new GID(spouse.ID.ToString()),
                            Modifier = service.Translate<FamilyRelationModifierType>(relationshipValue.Nature),
                        });
                    }
                }

                // Children reachable through several relationships are grouped by ID, and only the
                // first entry of each group is kept.
                foreach (var child in value.GetChildren().GroupBy(s => s.Person.ID).Select(s => s.First()))
                {
                    FamilyRelation tmp = new FamilyRelation()
                    {
                        Type = service.Translate<FamilyRelationType>("C"),
                        TargetGid = new GID(child.Person.ID.ToString())
                    };

                    // The person is compared with == against the child's Father and then Mother;
                    // if it matches neither, Modifier stays unset.
                    if (value == child.Person.Father)
                    {
                        tmp.Modifier = service.Translate<FamilyRelationModifierType>(child.RelationshipWithFather.Nature);
                    }
                    else if (value == child.Person.Mother)
                    {
                        tmp.Modifier = service.Translate<FamilyRelationModifierType>(child.RelationshipWithMother.Nature);
                    }

                    result.Family.Add(tmp);
                }
            }

            return result;
        }

        /// <summary>
        /// True when a father, mother or spouse exists or the child list is non-empty; this gates
        /// building the Family list.
        /// </summary>
        private bool HasRelations(IPerson person)
        {
            return ((person.Father != null) || (person.Mother != null) || (person.Spouse != null) || (person.GetChildren().Count > 0));
        }
    }
}
