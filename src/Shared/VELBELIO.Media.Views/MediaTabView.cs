/*
 * Shows the media of one owner as clickable thumbnails, or a title and text when there are none,
 * under a tool strip whose tools are mirrored in a context menu. DisplayMedia rebuilds the
 * thumbnails, keeps or resets the selection, and refreshes which tools are enabled and shown.
 * Adding, linking and viewing go through commands on the root WorkItem: the owner or picture is
 * put into the active WorkItem's state for the call, then taken out again. Linking, unlinking and
 * sorting change the owner's media inside a CommandBoundary, then redisplay and fire the global
 * MediaChanged topic.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using MyFamily.Shared.Interfaces;
using VELBELIO.Shared;
using VELBELIO.Shared.Commands;

namespace VELBELIO.Media.Views
{
    /// <summary>The tools of the media tab's tool strip.</summary>
    [Flags]
    public enum ToolstripOptions
    {
        /// <summary>
        /// Each value is its own bit, so options combine with |; Add alone shows both the new and
        /// the link tools, because their tests also match Add.
        /// </summary>
        Add = 1, Camera = 2, Delete = 4, Edit = 8, EditFileDetails = 16, EditMediaFile = 32, ImportMediaMenu = 64, LinkExistingMedia = 128,
        Minus = 256, NoClearFind = 512, PlusPlus = 1024, RotateMediaFile = 2048, Sep = 4096, Sort = 8192, UnlinkMedia = 16384
    }

    /// <summary>The items of the media tab's context menu.</summary>
    [Flags]
    public enum MenuOptions
    {
        /// <summary>
        /// The menu tests below show the link item for LinkExistingMedia or ReUse, and the unlink
        /// item for Unlink or UnlinkMedia.
        /// </summary>
        BringIntoView = 1, CaseSensitiveSearch = 2, EditFileDetails = 4, EditMedia = 8, EditMediaFile = 16, Find = 32, ImportMedia = 64,
        LinkExistingMedia = 128, Print = 256, PubPrivSubAndFamily = 512, ReUse = 1024, Reformat = 2048, Rotate = 4096, RotateMediaFile = 8192,
        Sep = 16384, Texts = 32768, Unlink = 65536, UnlinkMedia = 131072, UsedIn = 262144
    }

    /// <summary>
    /// The thumbnails of the media of a person (or couple), with the tools the options ask for: add
    /// new (MediaNewMedia), link existing (MediaFindMedia), view (MediaViewDetails), unlink and sort.
    /// </summary>
    public class MediaTabView : UserControl
    {
        private readonly ToolStrip _tools = new ToolStrip { Name = "mediaTools", GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
        private readonly FlowLayoutPanel _thumbnails = new FlowLayoutPanel { Name = "thumbnails", Dock = DockStyle.Fill, AutoScroll = true };
        private readonly Label _noMedia = new Label { Name = "noMedia", Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        /// <summary>
        /// Each entry holds a tool strip item, its twin menu item, and the test that decides
        /// whether the tool shows; DisplayMedia walks this list.
        /// </summary>
        private readonly List<Tuple<ToolStripItem, ToolStripItem, Func<bool>>> _commands = new List<Tuple<ToolStripItem, ToolStripItem, Func<bool>>>();
        private IMediaContainer _owner;
        /// <summary>
        /// Starts at the size Reduce sets; Enlarge doubles it to 192, and new thumbnails are built
        /// at whatever size is current.
        /// </summary>
        private int _thumbnailSize = 96;

        public MediaTabView()
        {
            // The call order fixes the order of the tools and menu items. Sort's menu test is
            // always false, so it only ever appears on the tool strip.
            AddTool("newButton", GlobalStrings.MediaAddNew, () => (ToolstripMenuOptions & (ToolstripOptions.Add | ToolstripOptions.ImportMediaMenu)) != 0, () => (ContextMenuOptions & MenuOptions.ImportMedia) != 0, AddNew);
            AddTool("linkButton", GlobalStrings.MediaLinkExisting, () => (ToolstripMenuOptions & (ToolstripOptions.Add | ToolstripOptions.LinkExistingMedia)) != 0, () => (ContextMenuOptions & (MenuOptions.LinkExistingMedia | MenuOptions.ReUse)) != 0, LinkExisting);
            AddTool("viewButton", GlobalStrings.MediaView, () => AllowViewDetails, () => AllowViewDetails, () => ViewDetails(SelectedMedia));
            AddTool("unlinkButton", GlobalStrings.MediaUnlink, () => (ToolstripMenuOptions & (ToolstripOptions.Delete | ToolstripOptions.UnlinkMedia)) != 0, () => (ContextMenuOptions & (MenuOptions.Unlink | MenuOptions.UnlinkMedia)) != 0, Unlink);
            AddTool("sortButton", GlobalStrings.MediaSort, () => (ToolstripMenuOptions & ToolstripOptions.Sort) != 0, () => false, Sort);
            // The tool strip is added last so it docks first and takes the top edge; the Fill
            // controls then get the space below it.
            Controls.Add(_thumbnails);
            Controls.Add(_noMedia);
            Controls.Add(_tools);
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }

        public string NoMediaTitle { get; set; }

        public string NoMediaText { get; set; }

        public ToolstripOptions ToolstripMenuOptions { get; set; }

        public MenuOptions ContextMenuOptions { get; set; }

        public bool AllowViewDetails { get; set; } = true;

        public bool AllowMultipleSelect { get; set; }

        public bool GetAllMedia { get; set; }

        public bool ShowUsageInsteadOfUnlink { get; set; }

        /// <summary>The thumbnail picked last, or null.</summary>
        public IMedia SelectedMedia { get; private set; }

        public void DisplayMedia(IMediaContainer owner, bool clearSelection, bool selectFirst)
        {
            DisplayMedia(owner, clearSelection, selectFirst, false);
        }

        /// <summary>
        /// A selection that is still among the media is kept unless clearSelection is set;
        /// otherwise it becomes the first item or null. Example: media [a, b] with c selected and
        /// selectFirst true gives a. A null owner shows an empty list.
        /// </summary>
        public void DisplayMedia(IMediaContainer owner, bool clearSelection, bool selectFirst, bool scrollToSelection)
        {
            _owner = owner;
            List<IMedia> media = owner?.Media.ToList() ?? new List<IMedia>();
            if (clearSelection || !media.Contains(SelectedMedia))
            {
                SelectedMedia = selectFirst ? media.FirstOrDefault() : null;
            }

            foreach (Tuple<ToolStripItem, ToolStripItem, Func<bool>> command in _commands)
            {
                // Both items are enabled only while there is an owner. Tool visibility is checked
                // again on every call, so option changes take effect on the next display.
                command.Item1.Enabled = command.Item2.Enabled = owner != null;
                command.Item1.Visible = command.Item3();
            }
            _thumbnails.SuspendLayout();
            // Every thumbnail is rebuilt; the single border marks the selected item.
            _thumbnails.Controls.Clear();
            foreach (IMedia item in media)
            {
                PictureBox box = new PictureBox { Image = item.Thumbnail, Size = new Size(_thumbnailSize, _thumbnailSize), SizeMode = PictureBoxSizeMode.Zoom, Tag = item, BorderStyle = item == SelectedMedia ? BorderStyle.FixedSingle : BorderStyle.None, ContextMenuStrip = _menu };
                box.Click += (sender, e) => Select(item);
                box.DoubleClick += (sender, e) => ViewDetails(item);
                _thumbnails.Controls.Add(box);
            }
            _thumbnails.ResumeLayout();
            // The title and the text are separated by a blank line, and the label shows only when
            // the list is empty.
            _noMedia.Text = NoMediaTitle + Environment.NewLine + Environment.NewLine + NoMediaText;
            _noMedia.Visible = media.Count == 0;
            _thumbnails.Visible = media.Count > 0;
        }

        /// <summary>A picture added or linked elsewhere (People > Profile Picture) shows here too.</summary>
        [EventSubscription("MediaChanged", ThreadOption.UserInterface)]
        public void OnMediaChanged(object sender, EventArgs<Tuple<MediaEventArgs, bool>> e)
        {
            // The current owner is redrawn; the selection stays if it is still linked, otherwise
            // it moves to the first item.
            DisplayMedia(_owner, false, true);
        }

        public void Enlarge()
        {
            SetThumbnailSize(192);
        }

        public void Reduce()
        {
            SetThumbnailSize(96);
        }

        /// <summary>MediaNewMedia links a new picture to the owner.</summary>
        public void AddNew()
        {
            if (_owner != null)
            {
                RunMediaCommand("MediaNewMedia");
            }
        }

        /// <summary>MediaFindMedia picks one of the tree's pictures; it is linked to the owner as one undoable change.</summary>
        public void LinkExisting()
        {
            if (_owner == null)
            {
                return;
            }

            // RunMediaCommand has already redrawn the view. The command leaves its choice under
            // SelectedMedia, and items the owner already holds are dropped so none is linked
            // twice.
            State state = RunMediaCommand("MediaFindMedia");
            List<IMedia> chosen = (state["SelectedMedia"] as IList<IMedia>)?.Where(m => !_owner.Media.Contains(m)).ToList();
            // The key is cleared so that a later call never reads a stale choice.
            state.Remove("SelectedMedia");
            if (chosen == null || chosen.Count == 0)
            {
                return;
            }

            // All the additions fall inside one boundary, and the first newly linked item becomes
            // the selection.
            using (new CommandBoundary("Link media"))
            {
                chosen.ForEach(_owner.Media.Add);
            }

            Changed(chosen[0]);
        }

        public void ViewDetails(IMedia media)
        {
            if (media == null)
            {
                return;
            }

            State state = CallerState();
            // The picture is placed in the caller's state under SelectedMedia only for the
            // duration of the command.
            state["SelectedMedia"] = media;
            WorkItem.RootWorkItem.Commands["MediaViewDetails"].Execute();
            state.Remove("SelectedMedia");
        }

        /// <summary>Takes the picked picture off the owner (and off a person's profile), as one undoable change.</summary>
        public void Unlink()
        {
            IMedia media = SelectedMedia;
            if (media == null || _owner == null)
            {
                return;
            }

            using (new CommandBoundary("Unlink media"))
            {
                _owner.Media.Remove(media);
                // If the removed picture was the person's photo, the photo passes to the first
                // remaining item, or to null when none remain.
                if (_owner is IPerson person && person.Photo == media)
                {
                    person.Photo = _owner.Media.FirstOrDefault();
                }
            }
            // Null is never in the list, so the redraw selects the first remaining item.
            Changed(null);
        }

        /// <summary>Sorts the owner's media by name, as one undoable change.</summary>
        public void Sort()
        {
            if (_owner == null)
            {
                return;
            }

            // Items are ordered by their text, ignoring case in the current culture; OrderBy is
            // stable, so items with equal text keep their order. An owner already in order is left
            // alone, and no event fires.
            List<IMedia> sorted = _owner.Media.OrderBy(m => m.ToString(), StringComparer.CurrentCultureIgnoreCase).ToList();
            if (sorted.SequenceEqual(_owner.Media))
            {
                return;
            }

            using (new CommandBoundary("Sort media"))
            {
                // The list is cleared and refilled within the boundary, so the reorder counts as
                // one change.
                _owner.Media.Clear();
                sorted.ForEach(_owner.Media.Add);
            }
            Changed(SelectedMedia);
        }

        private void Select(IMedia media)
        {
            SelectedMedia = media;
            foreach (PictureBox box in _thumbnails.Controls.OfType<PictureBox>())
            {
                // The Tag holds the item, so the comparison is by reference.
                box.BorderStyle = box.Tag == media ? BorderStyle.FixedSingle : BorderStyle.None;
            }
        }

        private void AddTool(string name, string text, Func<bool> onToolStrip, Func<bool> inMenu, Action run)
        {
            // The tool and the menu item run the same action.
            ToolStripItem tool = _tools.Items.Add(text, null, (sender, e) => run());
            tool.Name = name;
            ToolStripItem item = _menu.Items.Add(text, null, (sender, e) => run());
            _commands.Add(Tuple.Create(tool, item, onToolStrip));
            // Menu visibility is tested each time the menu opens, not when DisplayMedia runs.
            _menu.Opening += (sender, e) => item.Visible = inMenu();
        }

        private void SetThumbnailSize(int size)
        {
            _thumbnailSize = size;
            // Thumbnails already shown are resized in place.
            foreach (PictureBox box in _thumbnails.Controls.OfType<PictureBox>())
            {
                box.Size = new Size(size, size);
            }
        }

        /// <summary>The state of the active WorkItem, where the media commands look.</summary>
        private State CallerState()
        {
            // Falls back to the root WorkItem's state when there is no activation service or no
            // active WorkItem.
            return ((WorkItemActivationService)WorkItem.RootWorkItem.Services.Get<IWorkItemActivationService>())?.ActiveWorkItem?.State ?? WorkItem.RootWorkItem.State;
        }

        private State RunMediaCommand(string command)
        {
            State state = CallerState();
            // The owner is visible to the command under SelectedMediaContainer only during
            // Execute. The state is returned so that callers can read what the command left in it.
            state["SelectedMediaContainer"] = _owner;
            WorkItem.RootWorkItem.Commands[command].Execute();
            state.Remove("SelectedMediaContainer");
            DisplayMedia(_owner, false, true);
            return state;
        }

        private void Changed(IMedia selected)
        {
            SelectedMedia = selected;
            DisplayMedia(_owner, false, true);
            // The topic fires at global scope with the flag set to true, so other views showing
            // media can refresh.
            WorkItem.RootWorkItem.EventTopics["MediaChanged"].Fire(this, new EventArgs<Tuple<MediaEventArgs, bool>>(Tuple.Create(new MediaEventArgs(), true)), WorkItem.RootWorkItem, PublicationScope.Global);
        }
    }
}
