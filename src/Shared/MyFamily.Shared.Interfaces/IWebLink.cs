using System.Collections.Generic;

namespace MyFamily.Shared.Interfaces
{
    /// <summary>A web link of a person: a title and an address.</summary>
    public interface IWebLink
    {
        string Title { get; set; }

        string Address { get; set; }
    }

    /// <summary>Anything that has web links: a person.</summary>
    public interface IWebLinkContainer
    {
        ICollection<IWebLink> WebLinks { get; }
    }
}
