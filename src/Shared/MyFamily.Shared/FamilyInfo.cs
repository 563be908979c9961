using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared
{
    /// <summary>A person picked inside a family: the person, and the fact or couple the pick was on.</summary>
    public class FamilyInfo
    {
        public IPerson FocusPerson { get; set; }

        public IFact Fact { get; set; }

        public IRelationship Union { get; set; }
    }
}
