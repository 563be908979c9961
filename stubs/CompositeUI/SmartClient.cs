// Stand-in for the Smart Client Software Factory library used with the Composite UI Application Block (not served by any package registry), written from its callers.
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.SmartClient.Library
{
    /// <summary>Base of the presenters: the builder injects WorkItem, then the view sets View.</summary>
    public abstract class Presenter<TView> : IDisposable, IBuilderAware
    {
        private TView view;
        private bool disposed;

        /// <summary>Stores the view, then calls OnViewSet.</summary>
        public TView View
        {
            get { return view; }
            set
            {
                view = value;
                OnViewSet();
            }
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        protected virtual void OnViewSet() { }

        public virtual void OnBuiltUp(string id) { }

        public virtual void OnTearingDown() { }

        /// <summary>Calls Dispose(true) once.</summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            disposed = true;
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    /// <summary>Base of the controllers that ControlledWorkItem builds and runs.</summary>
    public abstract class WorkItemController
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public virtual void Run() { }
    }

    /// <summary>A WorkItem whose controller is built into it when it is added to its parent, and run by Run.</summary>
    public class ControlledWorkItem<TController> : WorkItem where TController : WorkItemController
    {
        public TController Controller { get; private set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            Controller = Items.AddNew<TController>();
        }

        public override void Run()
        {
            Controller.Run();
        }
    }
}

namespace Microsoft.Practices.SmartClient.Library.Commands
{
    public interface ICommand : System.Windows.Input.ICommand { }
}
