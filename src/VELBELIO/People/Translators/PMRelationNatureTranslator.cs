/*
 * Maps relationship natures from the shared interface to person-model relation modifiers and back,
 * using one lookup table for each direction. The tables are not exact inverses: Marriage_Unknown
 * and Unmarried have no forward source, and both map back to Unknown. Any value missing from a
 * table becomes Unknown instead of throwing.
 */
using System.Collections.Generic;
using Ancestry.PersonModel;
using RelationshipNature = MyFamily.Shared.Interfaces.RelationshipNature;
using TaldaTor.Shared.Interfaces;
using TaldaTor.Shared.Translators;

namespace VELBELIO.People.Translators
{
    class PMRelationNatureTranslator : EntityMapperTranslator<RelationshipNature, FamilyRelationModifierType>
    {
        /// <summary>
        /// This is the forward table. For every key listed here, a round trip returns the starting
        /// value; for example, Marriage goes to Marriage_Civil and back to Marriage.
        /// </summary>
        private readonly Dictionary<RelationshipNature, FamilyRelationModifierType> _mapTo =
            new Dictionary<RelationshipNature, FamilyRelationModifierType>()
            {
                { RelationshipNature.Biological, FamilyRelationModifierType.Biological},
                { RelationshipNature.Adopted, FamilyRelationModifierType.Adopted},
                { RelationshipNature.Step, FamilyRelationModifierType.Step},
                { RelationshipNature.Foster, FamilyRelationModifierType.Foster},
                { RelationshipNature.HintUnmarried, FamilyRelationModifierType.Marriage_NotMarried},
                { RelationshipNature.Partners, FamilyRelationModifierType.Marriage},
                { RelationshipNature.Marriage, FamilyRelationModifierType.Marriage_Civil},
                { RelationshipNature.Godparents, FamilyRelationModifierType.Marriage_Rel_Civil},
                { RelationshipNature.CommonLaw, FamilyRelationModifierType.Marriage_Rel},
                { RelationshipNature.Living, FamilyRelationModifierType.Marriage_Rel_Living},
                { RelationshipNature.Friend, FamilyRelationModifierType.Marriage_Rel_Unknown},
                { RelationshipNature.Divorced, FamilyRelationModifierType.Marriage_NotMarried_Divorced},
                { RelationshipNature.Unknown, FamilyRelationModifierType.Unknown},
            };

        /// <summary>
        /// The reverse table has 15 entries against 13 forward ones. The two extra modifiers
        /// collapse to Unknown, so Unmarried goes to Unknown, then Unknown, and never comes back as
        /// Unmarried.
        /// </summary>
        private readonly Dictionary<FamilyRelationModifierType, RelationshipNature> _mapFrom =
            new Dictionary<FamilyRelationModifierType, RelationshipNature>()
            {
                { FamilyRelationModifierType.Biological, RelationshipNature.Biological },
                { FamilyRelationModifierType.Adopted, RelationshipNature.Adopted },
                { FamilyRelationModifierType.Step, RelationshipNature.Step },
                { FamilyRelationModifierType.Foster, RelationshipNature.Foster },
                { FamilyRelationModifierType.Marriage, RelationshipNature.Partners },
                { FamilyRelationModifierType.Marriage_Civil, RelationshipNature.Marriage },
                { FamilyRelationModifierType.Marriage_Unknown, RelationshipNature.Unknown },
                { FamilyRelationModifierType.Marriage_Rel_Living, RelationshipNature.Living },
                { FamilyRelationModifierType.Marriage_Rel, RelationshipNature.CommonLaw },
                { FamilyRelationModifierType.Marriage_Rel_Civil, RelationshipNature.Godparents },
                { FamilyRelationModifierType.Marriage_NotMarried, RelationshipNature.HintUnmarried },
                { FamilyRelationModifierType.Marriage_Rel_Unknown, RelationshipNature.Friend },
                { FamilyRelationModifierType.Marriage_NotMarried_Divorced, RelationshipNature.Divorced },
                { FamilyRelationModifierType.Unmarried, RelationshipNature.Unknown },
                { FamilyRelationModifierType.Unknown, RelationshipNature.Unknown },
            };

        protected override FamilyRelationModifierType BusinessToOther(IEntityTranslatorService service, RelationshipNature value)
        {
            // The check guards the indexer, which would throw KeyNotFoundException for an unlisted
            // nature; such values fall back to Unknown.
            if (!_mapTo.ContainsKey(value))
            {
                return FamilyRelationModifierType.Unknown;
            }

            return _mapTo[value];
        }

        protected override RelationshipNature OtherToBusiness(IEntityTranslatorService service, FamilyRelationModifierType value)
        {
            // Modifiers not in the reverse table get the same fallback to Unknown.
            if (!_mapFrom.ContainsKey(value))
            {
                return RelationshipNature.Unknown;
            }

            return _mapFrom[value];
        }
    }
}
