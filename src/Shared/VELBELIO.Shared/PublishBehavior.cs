using System;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace VELBELIO.Shared
{
    /// <summary>
    /// While it is open, the publisher's [EventPublication] events reach only the given scope of the
    /// WorkItem and its descendants; Dispose puts back the scopes the attributes declare.
    /// </summary>
    public class PublishBehavior : IDisposable
    {
        private readonly object _publisher;
        private readonly WorkItem _workItem;

        public PublishBehavior(object publisher, WorkItem workItem, PublicationScope scope)
        {
            _publisher = publisher;
            _workItem = workItem;
            Republish(e => scope);
        }

        /// <summary>A WorkItem terminated meanwhile has torn its publishers down; they stay so.</summary>
        public void Dispose()
        {
            if (_workItem.Status != WorkItemStatus.Terminated)
            {
                Republish(e => e.GetCustomAttribute<EventPublicationAttribute>().Scope);
            }
        }

        private void Republish(Func<EventInfo, PublicationScope> scope)
        {
            foreach (EventInfo e in _publisher.GetType().GetEvents().Where(ev => ev.IsDefined(typeof(EventPublicationAttribute))))
            {
                EventTopic topic = _workItem.EventTopics[e.GetCustomAttribute<EventPublicationAttribute>().Topic];
                topic.RemovePublication(_publisher, e.Name);
                topic.AddPublication(_publisher, e.Name, _workItem, scope(e));
            }
        }
    }
}
