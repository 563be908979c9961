// Stand-in for the tree-sharing module (not part of this module): its part of the two root
// commands the pedigree chart's sticky-note icon runs.
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using MyFamily.Shared.Interfaces;

namespace VELBELIO.Shell
{
    /// <summary>
    /// TreeSharing_View opens the tree-sharing workspace, which has no screen here, so it needs no
    /// handler; TreeSharing_StickyNotes shows the sticky notes of the person in the root state
    /// StickyNotesViewSelectedPersonID (the in-memory tree holds none).
    /// </summary>
    public static class TreeSharingCommands
    {
        public static void Add(WorkItem root, Form owner)
        {
            root.Commands["TreeSharing_StickyNotes"].ExecuteAction += (sender, e) =>
            {
                object id = root.State["StickyNotesViewSelectedPersonID"];
                IPerson person = id is PersonID personId ? root.Services.Get<IDataService>().People.Get(personId) : null;
                MessageBox.Show(owner, (person?.ToString() ?? "(no person)") + ": no sticky notes", "Sticky notes");
            };
        }
    }
}
