// Stand-in for the Composite UI Application Block's ObjectBuilder (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.ObjectBuilder
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class CreateNewAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute { }

    public interface IBuilderAware
    {
        void OnBuiltUp(string id);
        void OnTearingDown();
    }

    /// <summary>The build-up pipeline behind the WorkItem collections.</summary>
    internal static class Builder
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Constructs the type (the [InjectionConstructor] one, else the only public one, else the parameterless one), then builds it up.</summary>
        internal static object Create(Type type, WorkItem workItem)
        {
            ConstructorInfo[] publicCtors = type.GetConstructors();
            ConstructorInfo ctor = type.GetConstructors(AnyInstance).FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? (publicCtors.Length == 1 ? publicCtors[0] : type.GetConstructor(AnyInstance, null, Type.EmptyTypes, null))
                ?? throw new MissingMethodException(type.FullName, ".ctor");
            object[] args = ctor.GetParameters().Select(p => Resolve(p.ParameterType,
                (ServiceDependencyAttribute)Attribute.GetCustomAttribute(p, typeof(ServiceDependencyAttribute)),
                Attribute.IsDefined(p, typeof(CreateNewAttribute)), workItem)).ToArray();
            object obj = Unwrap(() => ctor.Invoke(args));
            BuildUp(obj, workItem);
            return obj;
        }

        /// <summary>Injects properties, then wires the event broker, the command handlers and the workspaces of a control.</summary>
        internal static void BuildUp(object obj, WorkItem workItem)
        {
            Type type = obj.GetType();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var dependency = (ServiceDependencyAttribute)Attribute.GetCustomAttribute(property, typeof(ServiceDependencyAttribute));
                bool createNew = Attribute.IsDefined(property, typeof(CreateNewAttribute));
                if ((dependency == null && !createNew) || property.GetSetMethod() == null)
                {
                    continue;
                }

                object value = Resolve(property.PropertyType, dependency, createNew, workItem);
                Unwrap(() => { property.SetValue(obj, value, null); return null; });
            }
            foreach (EventInfo ev in type.GetEvents(AnyInstance))
            {
                foreach (EventPublicationAttribute a in Attribute.GetCustomAttributes(ev, typeof(EventPublicationAttribute)))
                {
                    workItem.EventTopics[a.Topic].AddPublication(obj, ev.Name, workItem, a.Scope);
                }
            }

            foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                foreach (EventSubscriptionAttribute a in Attribute.GetCustomAttributes(method, typeof(EventSubscriptionAttribute)))
                {
                    workItem.EventTopics[a.Topic].AddSubscription(obj, method.Name, workItem, a.Thread);
                }
            }

            foreach (KeyValuePair<string, EventHandler> handler in CommandHandlers(obj))
            {
                workItem.Commands[handler.Key].ExecuteAction += handler.Value;
            }

            if (obj is Control control)
            {
                RegisterWorkspaces(control, workItem);
            }
        }

        /// <summary>Calls OnBuiltUp(id) once the object is stored.</summary>
        internal static void BuiltUp(object obj, string id)
        {
            if (obj is IBuilderAware aware)
            {
                aware.OnBuiltUp(id);
            }
            else
            {
                // This stub also calls a public OnBuiltUp(string) on objects that do not implement
                // IBuilderAware, and likewise OnTearingDown below. ObjectBuilder calls these only
                // through the interface.
                CallIfPresent(obj, "OnBuiltUp", new object[] { id }, typeof(string));
            }
        }

        /// <summary>OnTearingDown, then removes the object's publications, subscriptions and command handlers.</summary>
        internal static void TearDown(object obj, WorkItem workItem)
        {
            if (obj is IBuilderAware aware)
            {
                aware.OnTearingDown();
            }
            else
            {
                CallIfPresent(obj, "OnTearingDown", new object[0]);
            }

            foreach (EventTopic topic in workItem.EventTopics.All)
            {
                topic.RemoveAll(obj);
            }

            foreach (KeyValuePair<string, EventHandler> handler in CommandHandlers(obj))
            {
                workItem.Commands[handler.Key].ExecuteAction -= handler.Value;
            }
        }

        /// <summary>Runs a reflection call and rethrows the exception of the called code itself.</summary>
        internal static object Unwrap(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        private static object Resolve(Type type, ServiceDependencyAttribute dependency, bool createNew, WorkItem workItem)
        {
            if (createNew)
            {
                return workItem.Items.AddNew(type, Guid.NewGuid().ToString());
            }

            object value = typeof(WorkItem).IsAssignableFrom(type) && type.IsInstanceOfType(workItem) ? workItem : workItem.Services.Get(type);
            if (value == null && (dependency == null || dependency.Required))
            {
                throw new ServiceMissingException(type);
            }

            return value;
        }

        private static IEnumerable<KeyValuePair<string, EventHandler>> CommandHandlers(object obj)
        {
            return from method in obj.GetType().GetMethods(AnyInstance)
                   from CommandHandlerAttribute a in Attribute.GetCustomAttributes(method, typeof(CommandHandlerAttribute))
                   select new KeyValuePair<string, EventHandler>(a.CommandName, (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), obj, method));
        }

        private static void RegisterWorkspaces(Control control, WorkItem workItem)
        {
            if (control is IWorkspace workspace && !string.IsNullOrEmpty(control.Name) && !workItem.Workspaces.Contains(control.Name))
            {
                workItem.Workspaces.Add(workspace, control.Name);
            }

            foreach (Control child in control.Controls)
            {
                RegisterWorkspaces(child, workItem);
            }
        }

        private static void CallIfPresent(object obj, string name, object[] args, params Type[] parameterTypes)
        {
            MethodInfo method = obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, null, parameterTypes, null);
            if (method != null)
            {
                Unwrap(() => method.Invoke(obj, args));
            }
        }
    }
}
