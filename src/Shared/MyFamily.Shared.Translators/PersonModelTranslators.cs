using Ancestry.PersonModel;
using MyFamily.Shared.Interfaces;

namespace MyFamily.Shared.Translators
{
    /// <summary>A known sex becomes a Gender; Unknown gives none.</summary>
    public class SexTranslator : EntityMapperTranslator<Sex, Gender>
    {
        protected override Gender BusinessToOther(IEntityTranslatorService service, Sex value)
        {
            return value == Sex.Unknown ? null : new Gender { Type = value.ToString() };
        }
    }

    public class PersonNameTranslator : EntityMapperTranslator<IPersonName, Name>
    {
        protected override Name BusinessToOther(IEntityTranslatorService service, IPersonName value)
        {
            return new Name { Given = value.GivenNames, Surname = value.Surname };
        }
    }

    /// <summary>A fact becomes an Event named after its type, with its date, place and text.</summary>
    public class FactTranslator : EntityMapperTranslator<IFact, Event>
    {
        protected override Event BusinessToOther(IEntityTranslatorService service, IFact value)
        {
            return new Event { Type = value.Type.ID.ToString(), Date = value.Date?.ToString(), Place = value.Place?.Name, Description = value.Text };
        }
    }
}
