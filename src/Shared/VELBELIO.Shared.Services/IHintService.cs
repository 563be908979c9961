using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MyFamily.Shared.Interfaces;
using VELBELIO.Services.Research;

namespace VELBELIO.Shared.Services
{
    public enum HintProvider
    {
        None,
        TreeHints,
        Ancestry,
        FamilySearch,
        Findmypast
    }

    public enum HintPriority
    {
        Normal
    }

    public enum HintRequestSource
    {
        PersonView
    }

    /// <summary>The research hints of the tree's people, by provider.</summary>
    public interface IHintService
    {
        IEnumerable<HintProvider> EnabledHintProviders { get; }

        event EventHandler<HintProvider> IsEnabledChanged;

        /// <summary>The hints of the person from the provider, or null when there are none.</summary>
        Task<Hint> GetHintAsync(HintProvider provider, IPerson person, HintPriority priority, HintRequestSource source, bool refresh);
    }
}

namespace VELBELIO.Services.Research
{
    /// <summary>The numbers of records and trees a provider found for a person.</summary>
    public class Hint
    {
        public int RecordCount { get; set; }

        public int TreeCount { get; set; }
    }
}
