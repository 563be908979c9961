/*
 * A Windows Forms control and its presenter that show and edit the notes of the currently selected
 * person. The presenter is injected through the view's Presenter setter. That setter takes the
 * presenter's lazily created NotesEditor, hosts it and forwards the editor's create, update and
 * delete events to the presenter, which publishes them as global events. The presenter follows
 * person selection, refresh and note events from elsewhere. It calls DisplayNote when its work
 * item is active and ClearNotesList when it is not. The presenter owns the current person and
 * note, and the view keeps its own copy of the person it last drew so it can tell when the person
 * has changed.
 */
using VELBELIO.Shared;
using VELBELIO.UI.Common;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.Practices.SmartClient.Library.Commanding;
using MyFamily.PersonModel;
using MyFamily.Shared;
using MyFamily.Shared.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELBELIO.People.Details
{
	[ToolboxItem(false), SmartPart]
    public class PeopleDetailsNotesView : UserControl, IPeopleDetailsNotesView
    {
        /// <summary>
        /// Person last drawn by DisplayNote, compared by ID with the presenter's person to decide
        /// whether the notes list must be cleared.
        /// </summary>
        private IPerson _person;
        private NotesEditor _editor;
        /// <summary>
        /// Note type from the editor's last type-change event, used when DisplayNote gets no note;
        /// it holds the enum default until the first change.
        /// </summary>
        private NoteType _lastNoteType;
        private PeopleDetailsNotesViewPresenter _presenter;
        private IContainer components;
        /// <summary>
        /// Enabled by the first DisplayNote and switched off again on its first tick, so it fires
        /// one delayed refresh.
        /// </summary>
        private Timer _firstLoadTimer;

        public PeopleDetailsNotesView()
        {
            InitializeComponent();
        }

        [CreateNew]
        public PeopleDetailsNotesViewPresenter Presenter
        {
            // The editor is created in the presenter's work item, wired to this view's handlers
            // and docked to fill the control, so it is set up once per injected presenter.
            set
            {
                _presenter = value;
                _presenter.View = this;
                _editor = _presenter.Editor;
                _editor.InitNotesEditor(NoteOwner.Person);
                _editor.Dock = DockStyle.Fill;
                _editor.NoteCreated += new EventHandler<EventArgs<INote>>(_editor_NoteCreated);
                _editor.NoteUpdated += new EventHandler<EventArgs<INote>>(_editor_NoteUpdated);
                _editor.NoteDeleted += new EventHandler<EventArgs<INote>>(_editor_NoteDeleted);
				_editor.NoteTypeChangedEvent += _editor_NoteTypeChangedEvent;
                this.Controls.Add(_editor);
            }
        }

        /// <summary>
        /// Keeps the presenter's note when it already has the new type; otherwise adopts the
        /// editor's active note. The type is always remembered for later DisplayNote calls without
        /// a note.
        /// </summary>
        private void _editor_NoteTypeChangedEvent(NoteType newType)
        {
            if (_presenter.Note == null || _presenter.Note.Type != newType)
                _presenter.Note = _editor.ActiveNote;
            _lastNoteType = newType;
        }

        public void ClearNotesList()
        {
            _editor.ClearNotesList();
        }

        public void TakeFocus()
        {
            _editor.Focus();
        }

        public void RefreshNoteDisplay()
        {
            _editor.RefreshNote();
        }

        /// <summary>
        /// Draws nothing unless the grandparent is a PeopleDetailsBottomView whose active bottom
        /// view is Notes, so hidden instances ignore display requests.
        /// </summary>
        public void DisplayNote(INote activeNote, bool force)
        {
            //Only display a note here if the notes view is being shown
            if (Parent == null || Parent.Parent == null)
                return;
            PeopleDetailsBottomView view = Parent.Parent as PeopleDetailsBottomView;
            if (view == null || view.ActiveBottomView != PeopleDetailsBottomView.BottomViewOption.Notes)
                return;

            // The list is cleared when forced, when no person was drawn, when the presenter has no
            // person, or when the IDs differ. For example, drawn ID 5 and presenter ID 7 clear it,
            // while 5 and 5 without force keep it.
            if (force || _person == null || _presenter.Person == null 
                || (_presenter.Person != null && _person != null && _presenter.Person.ID != _person.ID))
                ClearNotesList();
            _person = _presenter.Person;
            if (_person == null)
                return;

            // The editor shows the requested note's type, or falls back to the last type seen when
            // activeNote is null.
            _editor.DisplayNote(_person, (activeNote != null) ? activeNote.Type : _lastNoteType);
            // The presenter's note follows what the editor actually made active, which may differ
            // from activeNote.
            _presenter.Note = _editor.ActiveNote;

            if (_isFirstLoad)
            {
                // Only before the first tick: the timer runs with a one-second interval, and later
                // calls reach here while _isFirstLoad stays true.
                _firstLoadTimer.Enabled = true;
                _firstLoadTimer.Interval = 1000;
            }
        }

        #region private methods

        /// <summary>
        /// Resizing is skipped while the control has no parent.
        /// </summary>
        private void ResizeMe()
        {
            if (Parent == null)
                return;
            _editor.ResizeMe();
        }

        /// <summary>
        /// Each editor event goes to a presenter raise method, which records the note and publishes
        /// it with the presenter as sender.
        /// </summary>
        private void _editor_NoteUpdated(object sender, EventArgs<INote> e)
        {
            _presenter.OnPersonNoteChanged(e.Data);
        }

        private void _editor_NoteCreated(object sender, EventArgs<INote> e)
        {
            _presenter.OnPersonNoteAdded(e.Data);
        }

        private void _editor_NoteDeleted(object sender, EventArgs<INote> e)
        {
            _presenter.OnPersonNoteDeleted(e.Data);
        }

        #endregion

        private void Parent_Resize(object sender, EventArgs e)
        {
            ResizeMe();
        }

        /// <summary>
        /// True until the first timer tick.
        /// </summary>
        private bool _isFirstLoad = true;
        private void _firstLoadTimer_Tick(object sender, EventArgs e)
        {
            // Runs its body once, then stops the timer, refreshing only when the editor has an
            // active note.
            if (_isFirstLoad)
            {
                _isFirstLoad = false;
                _firstLoadTimer.Enabled = false;

                if (_editor.ActiveNote != null)
                    RefreshNoteDisplay();
            }
        }

        /// <summary>
        /// The presenter is disposed with the view, and components holds the first-load timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_presenter != null)
                    _presenter.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created in the components container so Dispose releases it; layout values
        /// come from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PeopleDetailsNotesView));
            this._firstLoadTimer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // _firstLoadTimer
            // 
            this._firstLoadTimer.Tick += new EventHandler(this._firstLoadTimer_Tick);
            // 
            // PeopleDetailsNotesView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Name = "PeopleDetailsNotesView";
            this.ResumeLayout(false);
        }
    }

    public class PeopleDetailsNotesViewPresenter : Presenter<IPeopleDetailsNotesView>
    {
        #region events

        /// <summary>
        /// These topics are also subscribed below; the handlers drop events whose sender is this
        /// presenter.
        /// </summary>
        [EventPublication("PersonNotesAdded", PublicationScope.Global)]
        public event EventHandler<EventArgs<INote>> PersonNoteAdded;

        [EventPublication("PersonNotesChanged", PublicationScope.Global)]
        public event EventHandler<EventArgs<INote>> PersonNoteChanged;

        /// <summary>
        /// Deletion publishes NoteData built from the note rather than the note itself.
        /// </summary>
        [EventPublication("PersonNotesDeleted", PublicationScope.Global)]
        public event EventHandler<EventArgs<NoteData>> PersonNoteDeleted;

        #endregion

        #region variables

        private NotesEditor _notesEditor;
        private MyFamily.Shared.Interfaces.IDataService _dbManager;

        private IPerson _person;
        private IFact _selectedFact;
        private INote _note;

        #endregion

        public PeopleDetailsNotesViewPresenter([ServiceDependency] IDataService dataManager)
        {
            _dbManager = dataManager;
        }

        /// <summary>
        /// Reads the root work item's "SelectedPerson" and reloads it by ID through the data
        /// service, leaving _person null when no person is stored.
        /// </summary>
        protected override void OnViewSet()
        {
            base.OnViewSet();
            IPerson tmpSessionPerson = (IPerson)WorkItem.RootWorkItem.State["SelectedPerson"];
            _person = tmpSessionPerson == null ? null : _dbManager.People.Get(tmpSessionPerson.ID);
        }

        #region properties

        public WorkItemStatus WorkItemStatus
        {
            get { return base.WorkItem.Status; }
        }

        public NotesEditor Editor
        {
            // Adds a NotesEditor to the work item on first access; later calls return the same
            // instance.
            get
            {
                if (_notesEditor == null)
                    _notesEditor = WorkItem.Items.AddNew<NotesEditor>();
                return _notesEditor;
            }
        }

        public IPerson Person
        {
            get { return _person; }
        }

        public IFact SelectedFact
        {
            get { return _selectedFact; }
        }

        public INote Note
        {
            get { return _note; }
            set { _note = value; }
        }

        #endregion

        /// <summary>
        /// Forces a redraw of the current note each time the work item becomes active; attached in
        /// OnBuiltUp and removed in OnTearingDown.
        /// </summary>
        private void WorkItem_Activated(object sender, EventArgs e)
        {
            if (this.WorkItemStatus == WorkItemStatus.Active)
                View.DisplayNote(_note, true);
        }

        #region events

        [EventSubscription("PersonFactSelected", ThreadOption.UserInterface)]
        public void OnPersonFactSelected(object sender, EventArgs<IFact> e)
        {
            // Null facts are ignored, so a selection survives until a person change resets it.
            if (e.Data != null)
            {
                if (_selectedFact == null || !_selectedFact.Equals(e.Data))
                    _selectedFact = e.Data;
            }
        }

        [EventSubscription("PersonSubSelected", ThreadOption.UserInterface)]
        public void OnPersonSubSelected(object sender, EventArgs<FamilyInfo> e)
        {
			// Only persons found in the data service are passed on, as a selection with the force
			// flag false.
			if (_dbManager.People.Get(e.Data.FocusPerson.ID) != null)
			    OnPersonSelected(sender, new EventArgs<Tuple<IPerson, bool>>(Tuple.Create(e.Data.FocusPerson, false)));
        }

        [EventSubscription("PersonAdded", ThreadOption.UserInterface)]
        public void OnPersonAdded(object sender, EventArgs<IPerson> e)
        {
            // The added person is used as given, without a data service lookup, and any fact or
            // note state is dropped.
            _person = e.Data;
            _selectedFact = null;
            _note = null;
            if (WorkItem.Status == WorkItemStatus.Active)
                View.DisplayNote(null, false);
            else
                View.ClearNotesList();
        }

        [EventSubscription("PersonSelected", ThreadOption.UserInterface)]
        public void OnPersonSelected(object sender, EventArgs<Tuple<IPerson, bool>> e)
        {
            // Acts when the person is found and nothing was selected, the person differs, or Item2
            // is true. Reselecting the same person with Item2 false changes nothing.
            int id = e.Data.Item1.ID;
            IPerson person = _dbManager.People.Get(id);
            if (person != null && (_person == null || !_person.Equals(person) || e.Data.Item2))
            {
                _person = person;
                _selectedFact = null;
                _note = null;
                if (WorkItem.Status == WorkItemStatus.Active)
                    View.DisplayNote(null, false);
                else
                    View.ClearNotesList();
            }
        }

        [EventSubscription("GlobalRefresh", ThreadOption.UserInterface)]
        public void OnGlobalRefresh(object sender, EventArgs e)
        {
            // A refresh forces the list to clear and redraw when active.
            if (WorkItem.Status == WorkItemStatus.Active)
                View.DisplayNote(null, true);
            else
                View.ClearNotesList();
        }

        [EventSubscription("PersonNoteSelected", ThreadOption.UserInterface)]
        public void OnPersonNoteSelected(object sender, EventArgs<INote> e)
        {
            // Displays and focuses the editor whatever the work item status, with DisplayNote's
            // own visibility check as the only guard.
            _note = e.Data;
            View.DisplayNote(_note, false);
            View.TakeFocus();
        }

        [EventSubscription("PersonNotesAdded", ThreadOption.UserInterface)]
        public void HandlePersonNotesAdded(object sender, EventArgs<INote> e)
        {
            // Skips this presenter's own publications and null notes.
            if (sender == this || e.Data == null)
                return;

            _note = e.Data;
            View.DisplayNote(_note, true);
        }

        [EventSubscription("PersonNotesChanged", ThreadOption.UserInterface)]
        public void HandlePersonNotesChanged(object sender, EventArgs<INote> e)
        {
            if (sender == this || e.Data == null)
                return;

            // Redraws only when the changed note has the current note's ID, and draws the stored
            // _note rather than e.Data.
            if (_note != null && e.Data.ID == _note.ID)
                View.DisplayNote(_note, true);
        }

        [EventSubscription("PersonNotesDeleted", ThreadOption.UserInterface)]
        public void HandlePersonNotesDeleted(object sender, EventArgs<NoteData> e)
        {
            if (sender == this)
                return;

            // When the current note is deleted elsewhere, it is dropped and the editor falls back
            // to the view's last note type.
            if (_note != null && e.Data.ID == _note.ID)
            {
                _note = null;
                View.DisplayNote(null, false);
            }
        }

        #endregion

        #region raise methods

        public void OnPersonNoteChanged(INote note)
        {
            // Null notes are ignored; otherwise the note becomes current before the event is
            // raised.
            if (note == null)
                return;
            _note = note;

            PersonNoteChanged.Raise(this, new EventArgs<INote>(note));
        }

        public void OnPersonNoteAdded(INote note)
        {
            if (note == null)
                return;
            _note = note;

            PersonNoteAdded.Raise(this, new EventArgs<INote>(note));
        }

        public void OnPersonNoteDeleted(INote note)
        {
            if (note == null)
                return;
            // A deleted note can no longer be current.
            _note = null;

            PersonNoteDeleted.Raise(this, new EventArgs<NoteData>(new NoteData(note)));
        }

        #endregion

        #region public and override methods

        public void DeleteNote(INote note)
        {
            if (note == null)
                return;

            // Nothing happens for notes without an owner. The note is removed from the owner's
            // Notes only when the owner is an INoteContainer, yet the deletion is published for
            // any non-null owner.
            object owner = note.Owner;
            if (owner != null)
            {
                INoteContainer noteContainer = owner as INoteContainer;
                if (noteContainer != null)
                    noteContainer.Notes.Delete(note);
                OnPersonNoteDeleted(note);
            }
        }

        public override void OnBuiltUp(string id)
        {
            WorkItem.Activated += new EventHandler(WorkItem_Activated);
        }

        public override void OnTearingDown()
        {
            WorkItem.Activated -= new EventHandler(WorkItem_Activated);
        }

        #endregion
    }
}
