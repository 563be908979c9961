using Microsoft.Practices.CompositeUI;

namespace VELBELIO.Shared
{
  /// <summary>
  /// Keeps one WorkItem active at a time: activating one deactivates the one before.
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
        if (previous != null && previous != workItem)
          previous.Deactivate();
      }
      else if (ActiveWorkItem == workItem)
      {
        ActiveWorkItem = null;
      }
    }
  }
}
