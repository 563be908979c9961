using System.Configuration;
using Microsoft.Practices.CompositeUI;

namespace VELBELIO
{
    /// <summary>
    /// Base of the program's modules: the host builds the module into the root WorkItem and calls Load.
    /// </summary>
    public abstract class MyModule : ModuleInit
    {
        protected WorkItem _rootWorkItem;

        protected MyModule(WorkItem rootWorkItem)
        {
            _rootWorkItem = rootWorkItem;
        }

        /// <summary>The module's settings, which the host saves when it closes.</summary>
        public abstract ApplicationSettingsBase[] Settings { get; }
    }
}
