/*
 * Hooks the People module into the root work item: loading starts a child work item that runs its
 * controller, and the module exposes its default settings.
 */
using System.Configuration;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;

namespace VELBELIO.People
{
  public class Module : MyModule
  {
    [InjectionConstructor]
    public Module([ServiceDependency] WorkItem rootWorkItem)
      : base(rootWorkItem)
    {
    }

    public override void Load()
    {
      base.Load();

      // Start controller for this module
      _rootWorkItem.WorkItems.AddNew<ControlledWorkItem<PeopleModuleController>>().Run();
    }

    public override ApplicationSettingsBase[] Settings
    {
      // Each get builds a new one-element array.
      get { return new ApplicationSettingsBase[] { Properties.Settings.Default }; }
    }
  }
}
