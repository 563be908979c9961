// Stand-in for the Composite UI Application Block's event broker (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;

namespace Microsoft.Practices.CompositeUI.EventBroker
{
    [AttributeUsage(AttributeTargets.Event, AllowMultiple = true)]
    public class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic) : this(topic, PublicationScope.Global) { }

        public EventPublicationAttribute(string topic, PublicationScope scope)
        {
            Topic = topic;
            Scope = scope;
        }

        public string Topic { get; }
        public PublicationScope Scope { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic) : this(topic, ThreadOption.Publisher) { }

        public EventSubscriptionAttribute(string topic, ThreadOption threadOption)
        {
            Topic = topic;
            Thread = threadOption;
        }

        public string Topic { get; }
        public ThreadOption Thread { get; }
    }

    public enum ThreadOption { Publisher, Background, UserInterface }

    public enum PublicationScope { Global, WorkItem, Descendants }

    /// <summary>A named topic: publishers' events and Fire reach the subscriptions in the order they were added.</summary>
    public class EventTopic
    {
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private readonly List<Publication> publications = new List<Publication>();

        internal EventTopic(string name) { Name = name; }

        public string Name { get; }

        /// <summary>Calls the subscriptions the scope allows, synchronously; the first exception stops the delivery.</summary>
        public void Fire(object sender, EventArgs e, WorkItem workItem, PublicationScope scope)
        {
            // Delivery stops at the first subscriber that throws, and that exception reaches the
            // caller as it is. The Composite UI Application Block instead calls every subscriber
            // and then throws one EventTopicException that gathers their errors.
            foreach (Subscription subscription in subscriptions.ToList())
            {
                if (subscriptions.Contains(subscription) && InScope(subscription.WorkItem, workItem, scope))
                {
                    subscription.Invoke(sender, e);
                }
            }
        }

        /// <summary>The handler is the subscriber's public instance method of that name taking (sender, e).</summary>
        public void AddSubscription(object subscriber, string handlerMethodName, WorkItem workItem, ThreadOption threadOption)
        {
            MethodInfo method = subscriber.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .First(m => m.Name == handlerMethodName && m.GetParameters().Length == 2);
            subscriptions.Add(new Subscription(subscriber, method, workItem, threadOption, SynchronizationContext.Current));
        }

        public void RemoveSubscription(object subscriber, string handlerMethodName)
        {
            subscriptions.RemoveAll(s => s.Subscriber == subscriber && s.Method.Name == handlerMethodName);
        }

        /// <summary>Attaches a forwarder of the event's own type, so the event is never null while published.</summary>
        public void AddPublication(object publisher, string eventName, WorkItem workItem, PublicationScope scope)
        {
            EventInfo ev = publisher.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Publication publication = new Publication(this, publisher, ev, workItem, scope);
            ev.GetAddMethod(true).Invoke(publisher, new object[] { publication.Handler });
            publications.Add(publication);
        }

        public void RemovePublication(object publisher, string eventName)
        {
            foreach (Publication p in publications.Where(p => p.Publisher == publisher && p.Event.Name == eventName).ToList())
            {
                p.Event.GetRemoveMethod(true).Invoke(publisher, new object[] { p.Handler });
                publications.Remove(p);
            }
        }

        internal void RemoveAll(object owner)
        {
            foreach (Publication p in publications.Where(p => p.Publisher == owner).ToList())
            {
                RemovePublication(owner, p.Event.Name);
            }

            subscriptions.RemoveAll(s => s.Subscriber == owner);
        }

        private static bool InScope(WorkItem subscriberWorkItem, WorkItem workItem, PublicationScope scope)
        {
            if (scope == PublicationScope.Global)
            {
                return true;
            }

            if (scope == PublicationScope.WorkItem)
            {
                return subscriberWorkItem == workItem;
            }

            for (WorkItem w = subscriberWorkItem; w != null; w = w.Parent)
            {
                if (w == workItem)
                {
                    return true;
                }
            }

            return false;
        }

        private sealed class Subscription
        {
            internal readonly object Subscriber;
            internal readonly MethodInfo Method;
            internal readonly WorkItem WorkItem;
            private readonly ThreadOption threadOption;
            private readonly SynchronizationContext context;

            internal Subscription(object subscriber, MethodInfo method, WorkItem workItem, ThreadOption threadOption, SynchronizationContext context)
            {
                Subscriber = subscriber;
                Method = method;
                WorkItem = workItem;
                this.threadOption = threadOption;
                this.context = context;
            }

            /// <summary>Inline, or through the captured context when a UserInterface subscription is fired from another one.</summary>
            internal void Invoke(object sender, EventArgs e)
            {
                object[] args = { sender, Method.GetParameters()[1].ParameterType.IsInstanceOfType(e) ? e : null };
                // A Background subscription runs inline on the firing thread, the same as a
                // Publisher one. In the Composite UI Application Block, a Background handler runs
                // on a separate background thread.
                if (threadOption != ThreadOption.UserInterface || context == null || context == SynchronizationContext.Current)
                {
                    Builder.Unwrap(() => Method.Invoke(Subscriber, args));
                    return;
                }
                ExceptionDispatchInfo error = null;
                context.Send(_ =>
                {
                    try { Builder.Unwrap(() => Method.Invoke(Subscriber, args)); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                }, null);
                error?.Throw();
            }
        }

        private sealed class Publication
        {
            internal readonly object Publisher;
            internal readonly EventInfo Event;
            internal readonly Delegate Handler;
            private readonly EventTopic topic;
            private readonly WorkItem workItem;
            private readonly PublicationScope scope;

            internal Publication(EventTopic topic, object publisher, EventInfo ev, WorkItem workItem, PublicationScope scope)
            {
                this.topic = topic;
                Publisher = publisher;
                Event = ev;
                this.workItem = workItem;
                this.scope = scope;
                Type argsType = ev.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
                MethodInfo forward = typeof(Publication).GetMethod(nameof(Forward), BindingFlags.Instance | BindingFlags.NonPublic).MakeGenericMethod(argsType);
                Handler = Delegate.CreateDelegate(ev.EventHandlerType, this, forward);
            }

            private void Forward<TArgs>(object sender, TArgs e)
            {
                topic.Fire(sender, (object)e as EventArgs, workItem, scope);
            }
        }
    }
}
