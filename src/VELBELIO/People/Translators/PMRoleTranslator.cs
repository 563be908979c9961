/*
 * Converts one-letter family role codes to FamilyRelationType and back through two static tables.
 * Unmatched values map to Unknown or the empty string.
 */
using System.Collections.Generic;
using Ancestry.PersonModel;
using VELBELIO.Data;
using TaldaTor.Shared.Translators;

namespace VELBELIO.People.Translators
{
    class PMRoleTranslator : EntityMapperTranslator<string, FamilyRelationType>
    {
        /// <summary>
        /// Codes are case-sensitive, so a code such as "E" or "f" is not listed and becomes
        /// Unknown. A null code makes ContainsKey throw ArgumentNullException.
        /// </summary>
        private static Dictionary<string, FamilyRelationType> s_mapTo = new Dictionary<string, FamilyRelationType>()
        {
            {"F", FamilyRelationType.Father},
            {"M", FamilyRelationType.Mother},
            {"C", FamilyRelationType.Child},
            {"H", FamilyRelationType.Husband},
            {"W", FamilyRelationType.Wife},
            {"",  FamilyRelationType.Unknown}
        };

        private static Dictionary<FamilyRelationType, string> s_mapFrom = new Dictionary<FamilyRelationType, string>()
        {
            {FamilyRelationType.Father, "F"},
            {FamilyRelationType.Mother, "M"},
            {FamilyRelationType.Child, "C"},
            {FamilyRelationType.Husband, "H"},
            {FamilyRelationType.Wife, "W"},
            {FamilyRelationType.Unknown, "" }
        };

        protected override FamilyRelationType BusinessToOther(IEntityTranslatorService service, string value)
        {
            if (s_mapTo.ContainsKey(value))
            {
                return s_mapTo[value];
            }

            return FamilyRelationType.Unknown;
        }

        /// <summary>
        /// Unknown and any unlisted type both give the empty string, so the two cannot be told
        /// apart on the way back.
        /// </summary>
        protected override string OtherToBusiness(IEntityTranslatorService service, FamilyRelationType value)
        {
            if (s_mapFrom.ContainsKey(value))
            {
                return s_mapFrom[value];
            }

            return "";
        }
    }
}
