/*
 * Bundles a person with a name format string and home and bookmark flags.
 */
using TaldaTor.Shared.Data;

namespace VELBELIO.People.Collection
{
    public class PersonInfo
    {
        public MyFamily.Shared.Interfaces.IPerson Person;
        public string NameFormat;
        public bool IsHomePerson;
        public bool IsBookmarked;
    }
}
