// Stand-in for the Composite UI Application Block (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.Collections
{
    /// <summary>Objects built into a WorkItem, each under an id (a new Guid string when none is given).</summary>
    public class ManagedObjectCollection<TItem>
    {
        private readonly WorkItem workItem;
        private readonly List<KeyValuePair<string, TItem>> entries = new List<KeyValuePair<string, TItem>>();

        internal ManagedObjectCollection(WorkItem workItem) { this.workItem = workItem; }

        public TItem this[string id]
        {
            get
            {
                return entries.FirstOrDefault(e => e.Key == id).Value;
            }
        }

        public T AddNew<T>() where T : TItem
        {
            return AddNew<T>(Guid.NewGuid().ToString());
        }

        public T AddNew<T>(string id) where T : TItem
        {
            return (T)AddNew(typeof(T), id);
        }

        public void Add(TItem item)
        {
            Add(item, Guid.NewGuid().ToString());
        }

        /// <summary>Builds up an object made elsewhere: injection, broker, commands, workspaces, OnBuiltUp.</summary>
        public void Add(TItem item, string id)
        {
            CheckId(id);
            Builder.BuildUp(item, workItem);
            Store(item, id);
        }

        /// <summary>A missing id (or an item of another type) gives default(T).</summary>
        public T Get<T>(string id)
        {
            return this[id] is T item ? item : default(T);
        }

        public bool ContainsObject(object item)
        {
            return entries.Any(e => ReferenceEquals(e.Value, item));
        }

        /// <summary>Removes the object and tears it down (it is not disposed).</summary>
        public void Remove(object item)
        {
            int index = entries.FindIndex(e => ReferenceEquals(e.Value, item));
            if (index < 0)
            {
                return;
            }

            entries.RemoveAt(index);
            Builder.TearDown(item, workItem);
        }

        internal TItem AddNew(Type type, string id)
        {
            CheckId(id);
            TItem item = (TItem)Builder.Create(type, workItem);
            Store(item, id);
            return item;
        }

        internal void TerminateAll()
        {
            List<TItem> items = entries.Select(e => e.Value).ToList();
            entries.Clear();
            foreach (TItem item in items)
            {
                Builder.TearDown(item, workItem);
            }

            foreach (TItem item in items)
            {
                (item as IDisposable)?.Dispose();
            }
        }

        private void CheckId(string id)
        {
            if (entries.Any(e => e.Key == id))
            {
                throw new ArgumentException("An object with the id '" + id + "' is already in the WorkItem.", nameof(id));
            }
        }

        private void Store(TItem item, string id)
        {
            entries.Add(new KeyValuePair<string, TItem>(id, item));
            Builder.BuiltUp(item, id);
        }
    }

    /// <summary>Child WorkItems.</summary>
    public class WorkItemCollection
    {
        private readonly WorkItem parent;
        private readonly List<WorkItem> children = new List<WorkItem>();

        internal WorkItemCollection(WorkItem parent) { this.parent = parent; }

        /// <summary>New T with Parent = this WorkItem, added, then initialized (a ControlledWorkItem builds its controller).</summary>
        public T AddNew<T>() where T : WorkItem, new()
        {
            // The child is made with new and never passed through Builder, so its
            // [ServiceDependency] properties stay unset and no OnBuiltUp reaches it. In the
            // Composite UI Application Block, by contrast, WorkItems is a managed collection that
            // builds each new child WorkItem up.
            T child = new T();
            child.Initialize(parent);
            return child;
        }

        internal List<WorkItem> Snapshot()
        {
            return children.ToList();
        }

        internal void Append(WorkItem child)
        {
            children.Add(child);
        }

        internal void Remove(WorkItem child)
        {
            children.Remove(child);
        }
    }

    /// <summary>Services by the type they are registered as; lookups search this WorkItem, then its parents.</summary>
    public class ServiceCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        private readonly List<object> built = new List<object>();

        internal ServiceCollection(WorkItem workItem) { this.workItem = workItem; }

        public T Get<T>()
        {
            return Get<T>(false);
        }

        public T Get<T>(bool ensureExists)
        {
            object service = Get(typeof(T));
            if (service == null && ensureExists)
            {
                throw new ServiceMissingException(typeof(T));
            }

            return service == null ? default(T) : (T)service;
        }

        public object Get(Type serviceType)
        {
            for (WorkItem w = workItem; w != null; w = w.Parent)
            {
                if (w.Services.services.TryGetValue(serviceType, out object service))
                {
                    return service;
                }
            }

            return null;
        }

        /// <summary>Builds TService into this WorkItem and registers it here under TRegisterAs.</summary>
        public TRegisterAs AddNew<TService, TRegisterAs>() where TService : TRegisterAs
        {
            object service = Builder.Create(typeof(TService), workItem);
            Add(typeof(TRegisterAs), service);
            built.Add(service);
            Builder.BuiltUp(service, Guid.NewGuid().ToString());
            return (TRegisterAs)service;
        }

        public void Add<T>(T service)
        {
            Add(typeof(T), service);
        }

        public void Add(Type registerAs, object service)
        {
            services.Add(registerAs, service);
        }

        internal void TerminateAll()
        {
            foreach (object service in built)
            {
                Builder.TearDown(service, workItem);
            }

            foreach (object service in built)
            {
                (service as IDisposable)?.Dispose();
            }

            built.Clear();
        }
    }

    /// <summary>Workspaces by name; the indexer searches up the parent chain.</summary>
    public class WorkspaceCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, IWorkspace> workspaces = new Dictionary<string, IWorkspace>();

        internal WorkspaceCollection(WorkItem workItem) { this.workItem = workItem; }

        /// <summary>Throws KeyNotFoundException when no WorkItem up the chain has the name.</summary>
        public IWorkspace this[string name]
        {
            get
            {
                for (WorkItem w = workItem; w != null; w = w.Parent)
                {
                    if (w.Workspaces.workspaces.TryGetValue(name, out IWorkspace workspace))
                    {
                        return workspace;
                    }
                }

                throw new KeyNotFoundException("No workspace named '" + name + "'.");
            }
        }

        public void Add(IWorkspace workspace, string name)
        {
            workspaces.Add(name, workspace);
        }

        /// <summary>This WorkItem only.</summary>
        public bool Contains(string name)
        {
            return workspaces.ContainsKey(name);
        }
    }

    /// <summary>Commands by name, all kept in the root WorkItem; a missing one is created.</summary>
    public class CommandCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();

        internal CommandCollection(WorkItem workItem) { this.workItem = workItem; }

        public Command this[string name]
        {
            get
            {
                Dictionary<string, Command> all = workItem.RootWorkItem.Commands.commands;
                if (!all.TryGetValue(name, out Command command))
                {
                    all.Add(name, command = new Command(name));
                }

                return command;
            }
        }
    }

    /// <summary>Event topics by name, one per name for the whole tree (kept in the root); a missing one is created.</summary>
    public class EventTopicCollection
    {
        private readonly WorkItem workItem;
        private readonly Dictionary<string, EventTopic> topics = new Dictionary<string, EventTopic>();

        internal EventTopicCollection(WorkItem workItem) { this.workItem = workItem; }

        public EventTopic this[string name]
        {
            get
            {
                Dictionary<string, EventTopic> all = workItem.RootWorkItem.EventTopics.topics;
                if (!all.TryGetValue(name, out EventTopic topic))
                {
                    all.Add(name, topic = new EventTopic(name));
                }

                return topic;
            }
        }

        internal IEnumerable<EventTopic> All
        {
            get
            {
                return workItem.RootWorkItem.EventTopics.topics.Values.ToList();
            }
        }
    }
}
