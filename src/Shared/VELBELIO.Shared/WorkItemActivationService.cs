using Microsoft.Practices.CompositeUI;

namespace VELBELIO.Shared
{
    /// <summary>
    /// Keeps one line of WorkItems active: activating one deactivates the one before and its parents,
    /// up to the first that is the new one or one of its parents, which stay active.
    /// </summary>
    public class WorkItemActivationService : IWorkItemActivationService
    {
        public WorkItem ActiveWorkItem { get; private set; }

        public void ChangeStatus(WorkItem workItem)
        {
            if (workItem.Status == WorkItemStatus.Active)
            {
                WorkItem previous = ActiveWorkItem;
                ActiveWorkItem = workItem;
                for (; previous != null && !IsSelfOrParent(previous, workItem); previous = previous.Parent)
                {
                    previous.Deactivate();
                }
            }
            else if (ActiveWorkItem == workItem)
            {
                ActiveWorkItem = null;
            }
        }

        private static bool IsSelfOrParent(WorkItem item, WorkItem workItem)
        {
            for (; workItem != null; workItem = workItem.Parent)
            {
                if (workItem == item)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
