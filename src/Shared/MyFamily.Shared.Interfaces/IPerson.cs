using System;
using System.Collections.Generic;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>A person of the tree.</summary>
    public interface IPerson : IFormattable, IFactContainer
    {
        PersonID ID { get; }

        /// <summary>The preferred name, or null.</summary>
        IPersonName Name { get; }

        Sex Sex { get; }

        /// <summary>The partners of the preferred parents.</summary>
        IPerson Father { get; }

        IPerson Mother { get; }

        /// <summary>The other partner of the preferred relationship.</summary>
        IPerson Spouse { get; }

        IFact Birth { get; }

        IFact Death { get; }

        /// <summary>The marriage fact of the preferred relationship.</summary>
        IFact Marriage { get; }

        /// <summary>The profile picture, or null.</summary>
        IMedia Photo { get; set; }

        /// <summary>The relationships in which this person is a child.</summary>
        IList<IRelationship> GetParents();

        IRelationship GetPreferredParents();

        /// <summary>Makes the parent couple the preferred one.</summary>
        void SetPreferredParents(IRelationship relationship);

        /// <summary>The relationships in which this person is a partner.</summary>
        IList<IRelationship> GetRelationships(bool includeTemporary);

        IRelationship GetPreferredRelationship();

        /// <summary>Makes the couple the preferred one: it comes first among the person's couples.</summary>
        void SetPreferredRelationship(IRelationship relationship);

        /// <summary>The child links of all the person's relationships.</summary>
        IList<IChild> GetChildren();

        /// <summary>The child links of one of the person's relationships.</summary>
        IList<IChild> GetChildren(IRelationship relationship);

        /// <summary>The person's automatically made record number.</summary>
        string GetAutoReferenceNumber();

        string ToString(string format);
    }

    /// <summary>A couple, or a single parent, with their children.</summary>
    public interface IRelationship : IFactContainer
    {
        /// <summary>The father or husband side; may be null.</summary>
        IPerson Primary { get; }

        /// <summary>The mother or wife side; may be null.</summary>
        IPerson Secondary { get; }

        RelationshipNature Nature { get; set; }

        RelationshipStatus Status { get; set; }

        IList<IChild> GetChildren(bool includeTemporary);

        /// <summary>Puts the person on the empty side of the couple.</summary>
        void AddPartner(IPerson person);

        IChild AddChild(IPerson person);

        /// <summary>The couple's automatically made record number.</summary>
        string GetAutoReferenceNumber();
        /// <summary>Moves the child link to the given place in the order of the children.</summary>
        void MoveChild(IChild child, int index);
    }

    /// <summary>A child's link to the relationship of its parents.</summary>
    public interface IChild
    {
        IPerson Person { get; }

        RelationshipInfo RelationshipWithFather { get; set; }

        RelationshipInfo RelationshipWithMother { get; set; }
    }

    /// <summary>Anything that holds facts: a person or a relationship.</summary>
    public interface IFactContainer
    {
        IFactCollection Facts { get; }
    }

    /// <summary>The facts of one container.</summary>
    public interface IFactCollection : IEnumerable<IFact>
    {
        IList<IFact> GetAll();

        /// <summary>The first fact of each type.</summary>
        IList<IFact> GetPreferred();

        /// <summary>The first fact of this type, or null.</summary>
        IFact GetPreferred(FactTypeID id);

        /// <summary>Adds and returns a new fact.</summary>
        IFact Create(FactTypeID type, Text text, IDate date, IPlace place);
    }

    /// <summary>One fact or event.</summary>
    public interface IFact : IFormattable
    {
        FactID ID { get; }

        IFactType Type { get; }

        string Text { get; }

        IDate Date { get; }

        IPlace Place { get; }

        bool IsPrivate { get; }

        /// <summary>"d" the date, "p" the place, "t" the text.</summary>
        string ToString(string format);
    }

    /// <summary>A name fact: given names and surname.</summary>
    public interface IPersonName : IFact
    {
        string GivenNames { get; }

        string Surname { get; }
    }

    /// <summary>The owner of a fact.</summary>
    public interface IOwned
    {
        object Owner { get; }
    }

    public interface IFactType
    {
        FactTypeID ID { get; }

        FactTypeBehaviors Info { get; }
    }

    /// <summary>A date as the user wrote it; dates compare in time order.</summary>
    public interface IDate : IComparable<IDate>
    {
    }

    public interface IPlace
    {
        string Name { get; }
    }

    public enum FactTypeID
    {
        Name,
        AlternateName,
        Sex,
        Birth,
        Death,
        Marriage,
        AutomatedRecordIdentifier,
        AutomatedRecordIdentifierUnion,
        FirstName,
        FirstNameUnion,
        FamilySearchRecordId,
        Residence,
        Occupation
    }

    [Flags]
    public enum FactTypeBehaviors
    {
        None = 0,
        Date = 1,
        Place = 2,
        Value = 4,
        Union = 8
    }

    public enum Sex
    {
        Unknown,
        Male,
        Female
    }

    public enum RelationshipNature
    {
        Unknown,
        Biological,
        Adopted,
        Step,
        Foster,
        Spouse,
        Partners,
        Friend,
        Marriage,
        CommonLaw,
        Divorced,
        HintUnmarried,
        Living,
        Godparents,
        Undefined,
        Guardian,
        SociologicalFather,
        SociologicalMother,
        Surrogate,
        WardOfCourt,
        Adulterous,
        Cohabiting,
        Commonlaw,
        PartnerNotMarried
    }

    public enum RelationshipStatus
    {
        Unknown,
        Married,
        Biological,
        Annulled,
        Divorced,
        MarriageContract,
        Separated,
        Unmarried,
        Private,
        Unrelated
    }

    /// <summary>Which part of a fact a change sets.</summary>
    public enum FactMember
    {
        ALL,
        Date,
        Place,
        Text
    }

    /// <summary>The new values of a changed fact.</summary>
    public class FactData
    {
        public IFactType Type;
        public IDate Date;
        public IPlace Place;
        public Text Text;
    }

    /// <summary>How a child is related to one parent.</summary>
    public class RelationshipInfo
    {
        public RelationshipInfo(RelationshipStatus status, RelationshipNature nature)
        {
            Status = status;
            Nature = nature;
        }

        public RelationshipStatus Status { get; }

        public RelationshipNature Nature { get; }
    }

    public class FactID
    {
        public FactID(int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

    public class SourceID
    {
    }

    /// <summary>The fact type a copied fact carries (FactClipBoardObject).</summary>
    public class FactTypeData
    {
    }
}
