// Stand-in for the Composite UI Application Block (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.Collections;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>A node of the tree that holds items, smart parts, services, state and child WorkItems.</summary>
    public class WorkItem
    {
        public WorkItem()
        {
            Items = new ManagedObjectCollection<object>(this);
            SmartParts = new ManagedObjectCollection<object>(this);
            WorkItems = new WorkItemCollection(this);
            Services = new ServiceCollection(this);
            State = new State();
            Workspaces = new WorkspaceCollection(this);
            Commands = new CommandCollection(this);
            EventTopics = new EventTopicCollection(this);
        }

        /// <summary>Kept after Terminate, so RootWorkItem still reaches the root.</summary>
        public WorkItem Parent { get; private set; }

        public WorkItem RootWorkItem
        {
            get
            {
                WorkItem workItem = this;
                while (workItem.Parent != null)
                {
                    workItem = workItem.Parent;
                }

                return workItem;
            }
        }

        public string ID { get; } = Guid.NewGuid().ToString();
        public ManagedObjectCollection<object> Items { get; }
        public ManagedObjectCollection<object> SmartParts { get; }
        public WorkItemCollection WorkItems { get; }
        public ServiceCollection Services { get; }
        public State State { get; }
        public WorkspaceCollection Workspaces { get; }
        public CommandCollection Commands { get; }
        public EventTopicCollection EventTopics { get; }
        public WorkItemStatus Status { get; private set; } = WorkItemStatus.Inactive;

        public event EventHandler Activated;

        public event EventHandler Deactivated;

        public void Activate()
        {
            if (Status == WorkItemStatus.Active)
            {
                return;
            }

            Status = WorkItemStatus.Active;
            Services.Get<IWorkItemActivationService>()?.ChangeStatus(this);
            Activated?.Invoke(this, EventArgs.Empty);
        }

        public void Deactivate()
        {
            if (Status != WorkItemStatus.Active)
            {
                return;
            }

            Status = WorkItemStatus.Inactive;
            Services.Get<IWorkItemActivationService>()?.ChangeStatus(this);
            Deactivated?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Run() { }

        /// <summary>Terminates the children, tears down and disposes the items, leaves the parent.</summary>
        public void Terminate()
        {
            if (Status == WorkItemStatus.Terminated)
            {
                return;
            }

            foreach (WorkItem child in WorkItems.Snapshot())
            {
                child.Terminate();
            }

            SmartParts.TerminateAll();
            Items.TerminateAll();
            Services.TerminateAll();
            Parent?.WorkItems.Remove(this);
            Status = WorkItemStatus.Terminated;
        }

        /// <summary>Runs when the WorkItem has been added to its parent (ControlledWorkItem builds its controller here).</summary>
        protected virtual void OnInitialized() { }

        internal void Initialize(WorkItem parent)
        {
            Parent = parent;
            parent.WorkItems.Append(this);
            OnInitialized();
        }
    }

    public enum WorkItemStatus { Active, Inactive, Terminated }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
    public class ServiceDependencyAttribute : Attribute
    {
        public bool Required { get; set; } = true;
    }

    public interface IWorkItemActivationService
    {
        void ChangeStatus(WorkItem workItem);
    }

    /// <summary>Per-WorkItem bag of values; a missing key reads as null.</summary>
    public class State
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string key]
        {
            get { return values.TryGetValue(key, out object value) ? value : null; }
            set { values[key] = value; }
        }

        public bool Contains(string key)
        {
            return values.ContainsKey(key);
        }

        public void Remove(string key)
        {
            values.Remove(key);
        }

        /// <summary>A copy, so callers may remove keys while they walk it.</summary>
        public ICollection<string> Keys
        {
            get
            {
                return values.Keys.ToList();
            }
        }
    }

    public class ModuleInit
    {
        public virtual void Load() { }
    }
}

namespace Microsoft.Practices.CompositeUI.Services
{
    public class ServiceMissingException : Exception
    {
        public ServiceMissingException(string message) : base(message) { }
        public ServiceMissingException(Type serviceType) : base("Service " + serviceType.FullName + " is not available.") { }
    }
}
