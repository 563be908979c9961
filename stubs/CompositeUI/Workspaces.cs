// Stand-in for the Composite UI Application Block's smart parts and workspaces (not served by any package registry), written from its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
  /// <summary>Marks a view class as a smart part.</summary>
  [AttributeUsage(AttributeTargets.Class)]
  public class SmartPartAttribute : Attribute { }

  /// <summary>A place that shows smart parts.</summary>
  public interface IWorkspace
  {
    void Show(object smartPart);
    void Activate(object smartPart);
    void Hide(object smartPart);
    void Close(object smartPart);
    ICollection<object> SmartParts { get; }
    object ActiveSmartPart { get; }
  }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
  /// <summary>Shows one child control at a time, filling the panel, in front (Controls[0]).</summary>
  public class DeckWorkspace : Panel, IWorkspace
  {
    public ICollection<object> SmartParts => Controls.Cast<object>().ToList();

    /// <summary>The smart part shown last.</summary>
    public object ActiveSmartPart { get; private set; }

    public void Show(object smartPart)
    {
      Control control = (Control)smartPart;
      if (!Controls.Contains(control))
      {
        control.Dock = DockStyle.Fill;
        Controls.Add(control);
      }
      control.Visible = true;
      control.BringToFront();
      foreach (Control other in Controls)
        if (other != control) other.Visible = false;
      ActiveSmartPart = control;
    }

    public void Activate(object smartPart) => Show(smartPart);

    public void Hide(object smartPart)
    {
      ((Control)smartPart).Visible = false;
      if (ActiveSmartPart == smartPart) ActiveSmartPart = null;
    }

    public void Close(object smartPart)
    {
      Controls.Remove((Control)smartPart);
      if (ActiveSmartPart == smartPart) ActiveSmartPart = null;
    }
  }

  /// <summary>Shows each smart part as a modal dialog of the owner: Show returns when it is closed.</summary>
  public class WindowWorkspace : IWorkspace
  {
    private readonly IWin32Window owner;
    private readonly List<object> smartParts = new List<object>();

    public WindowWorkspace(IWin32Window owner) { this.owner = owner; }

    public ICollection<object> SmartParts => smartParts.ToList();

    public object ActiveSmartPart => smartParts.LastOrDefault();

    /// <summary>A Form is shown itself; a Control in a new Form sized to it, which is disposed afterwards (the control is not).</summary>
    public void Show(object smartPart)
    {
      Form form = smartPart as Form;
      Control control = form == null ? (Control)smartPart : null;
      if (control != null)
      {
        form = new Form { ClientSize = control.Size, Text = control.Text };
        control.Dock = DockStyle.Fill;
        form.Controls.Add(control);
      }
      smartParts.Add(smartPart);
      try { form.ShowDialog(owner); }
      finally
      {
        smartParts.Remove(smartPart);
        if (control != null)
        {
          form.Controls.Remove(control);
          form.Dispose();
        }
      }
    }

    public void Activate(object smartPart) => FormOf(smartPart)?.Activate();

    public void Hide(object smartPart) => FormOf(smartPart)?.Hide();

    public void Close(object smartPart) => FormOf(smartPart)?.Close();

    private static Form FormOf(object smartPart) => smartPart as Form ?? ((Control)smartPart).FindForm();
  }
}
