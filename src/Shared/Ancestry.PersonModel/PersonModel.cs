using System.Collections.Generic;

namespace Ancestry.PersonModel
{
    /// <summary>A person as the online matching and hint services exchange it.</summary>
    public class Person
    {
        public GID Gid { get; set; }

        public List<Gender> Genders { get; set; }

        public List<Name> Names { get; set; }

        public List<Event> Events { get; set; }

        public List<Identifier> Identifiers { get; set; }

        public List<FamilyRelation> Family { get; set; }
    }

    /// <summary>A global id: the id of the person or source in its own tree.</summary>
    public class GID
    {
        public GID()
        {
        }

        public GID(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public override string ToString()
        {
            return Value;
        }
    }

    public class Gender
    {
        /// <summary>"Male" or "Female".</summary>
        public string Type { get; set; }
    }

    public class Name
    {
        public string Given { get; set; }

        public string Surname { get; set; }

        /// <summary>1 for the preferred name.</summary>
        public int? Priority { get; set; }
    }

    public class Event
    {
        /// <summary>The fact type: "Birth", "Death", ...</summary>
        public string Type { get; set; }

        public string Date { get; set; }

        public string Place { get; set; }

        public string Description { get; set; }

        public int? Priority { get; set; }

        /// <summary>The other person of a couple's event.</summary>
        public GID TargetGid { get; set; }
    }

    public class Identifier
    {
        public IdentifierType Type { get; set; }

        public string Value { get; set; }
    }

    public enum IdentifierType
    {
        FamilySearch
    }

    /// <summary>A link to a parent, spouse or child.</summary>
    public class FamilyRelation
    {
        public FamilyRelationType Type { get; set; }

        public GID TargetGid { get; set; }

        /// <summary>1 for the preferred father or mother.</summary>
        public int? Priority { get; set; }

        public FamilyRelationModifierType Modifier { get; set; }
    }

    public enum FamilyRelationType
    {
        Unknown,
        Father,
        Mother,
        Child,
        Husband,
        Wife
    }

    public enum FamilyRelationModifierType
    {
        Unknown,
        Biological,
        Adopted,
        Step,
        Foster,
        Marriage,
        Marriage_Civil,
        Marriage_NotMarried,
        Marriage_NotMarried_Divorced,
        Marriage_Rel,
        Marriage_Rel_Civil,
        Marriage_Rel_Living,
        Marriage_Rel_Unknown,
        Marriage_Unknown,
        Unmarried
    }

    public class CitationSource
    {
        public GID Gid { get; set; }

        public string Title { get; set; }

        public string Author { get; set; }

        public string CallNumber { get; set; }

        public string Note { get; set; }

        public string PublishDate { get; set; }

        public string PublishLocation { get; set; }

        public string Publisher { get; set; }

        public GID RepositoryGid { get; set; }
    }
}
