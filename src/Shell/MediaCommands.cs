// Stand-in for the host program's Media module (not part of this module): the plainest real part of
// the three media commands the People module runs, on the in-memory tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.Data;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Shell
{
    /// <summary>
    /// MediaNewMedia: pick an image file and add it to the tree, linked to the state's
    /// SelectedMediaContainer (a person without a picture takes it as profile picture).
    /// MediaFindMedia: pick one of the tree's images into the state's SelectedMedia.
    /// MediaViewDetails: show the state's SelectedMedia in a window.
    /// The state is that of the active WorkItem, where the caller put it.
    /// </summary>
    public static class MediaCommands
    {
        public static void Add(WorkItem root, IWin32Window owner)
        {
            root.Commands["MediaNewMedia"].ExecuteAction += (sender, e) => NewMedia(root, owner);
            root.Commands["MediaFindMedia"].ExecuteAction += (sender, e) => FindMedia(root, owner);
            root.Commands["MediaViewDetails"].ExecuteAction += (sender, e) => ViewDetails(root, owner);
        }

        private static State CallerState(WorkItem root)
        {
            return ((WorkItemActivationService)root.Services.Get<IWorkItemActivationService>()).ActiveWorkItem?.State ?? root.State;
        }

        private static void NewMedia(WorkItem root, IWin32Window owner)
        {
            IMediaContainer container = CallerState(root)["SelectedMediaContainer"] as IMediaContainer;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.gif;*.bmp|All files|*.*" })
            {
                if (container == null || dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }

                IMedia media = new VelbelioMedia(dialog.FileName);
                IPerson person = container as IPerson;
                using (new CommandBoundary("Add media"))
                {
                    container.Media.Add(media);
                    if (person != null && person.Photo == null)
                    {
                        person.Photo = media;
                    }
                }
                root.EventTopics["MediaChanged"].Fire(null, new EventArgs<Tuple<MediaEventArgs, bool>>(Tuple.Create(new MediaEventArgs(), true)), root, PublicationScope.Global);
                if (person?.Photo == media)
                {
                    root.EventTopics["PersonProfilePictureChanged"].Fire(null, new EventArgs<IList<int>>(new List<int> { person.ID }), root, PublicationScope.Global);
                }
            }
        }

        private static void FindMedia(WorkItem root, IWin32Window owner)
        {
            State state = CallerState(root);
            List<IMedia> media = root.Services.Get<IDataService>().People.OfType<IMediaContainer>().SelectMany(c => c.Media).Distinct().ToList();
            using (Form dialog = new Form { Text = "Find Media", Size = new System.Drawing.Size(320, 360), StartPosition = FormStartPosition.CenterParent })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, DataSource = media };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dialog.Controls.Add(list);
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                list.DoubleClick += (sender, e) => dialog.DialogResult = DialogResult.OK;
                if (dialog.ShowDialog(owner) == DialogResult.OK && list.SelectedItem is IMedia chosen)
                {
                    state["SelectedMedia"] = new List<IMedia> { chosen };
                }
            }
        }

        private static void ViewDetails(WorkItem root, IWin32Window owner)
        {
            IMedia media = CallerState(root)["SelectedMedia"] as IMedia;
            if (media == null)
            {
                return;
            }

            using (Form window = new Form { Text = media.ToString(), Size = new System.Drawing.Size(420, 420), StartPosition = FormStartPosition.CenterParent })
            {
                Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
                window.Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = media.Thumbnail, SizeMode = PictureBoxSizeMode.Zoom });
                window.Controls.Add(close);
                window.CancelButton = close;
                window.ShowDialog(owner);
            }
        }
    }
}
