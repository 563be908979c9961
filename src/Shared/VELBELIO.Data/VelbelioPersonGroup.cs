/*
 * Holds a custom group of people, by their long ids, in memory. The type is always Custom,
 * PersonsCount follows the Persons list, and nothing here records undo entries.
 */
using System.Collections.Generic;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Data
{
    /// <summary>A saved list of the tree's people, kept in memory.</summary>
    public class VelbelioPersonGroup : IPersonGroupInfo
    {
        public long GroupID { get; set; }

        public string Name { get; set; }

        public int? GroupColor { get; set; }

        public GroupType Type
        {
            get
            {
                return GroupType.Custom;
            }
        }

        public List<long> Persons { get; } = new List<long>();

        public long PersonsCount
        {
            get
            {
                return Persons.Count;
            }
        }
    }
}
