// Stand-in for the Composite UI Application Block's smart parts and workspaces (not served by any package registry), written from its callers.
using System;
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
    }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>Shows one child control at a time, filling the panel, in front (Controls[0]).</summary>
    public class DeckWorkspace : Panel, IWorkspace
    {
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
            {
                if (other != control)
                {
                    other.Visible = false;
                }
            }
        }
    }

    /// <summary>Shows each smart part as a modal dialog of the owner: Show returns when it is closed.</summary>
    public class WindowWorkspace : IWorkspace
    {
        private readonly IWin32Window owner;

        public WindowWorkspace(IWin32Window owner) { this.owner = owner; }

        /// <summary>The smart part is a Form (the edit-person dialog); Show returns when it is closed.</summary>
        public void Show(object smartPart)
        {
            ((Form)smartPart).ShowDialog(owner);
        }
    }
}
